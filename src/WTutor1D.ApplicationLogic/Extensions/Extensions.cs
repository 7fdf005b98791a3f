/*
 * Adds two LINQ-style helpers. One drops the last element of a sequence. The other splits a
 * sequence into runs of consecutive items that share a key, where GroupBy would merge equal keys
 * from anywhere in the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WTutor1D.ApplicationLogic.Extensions
{
    public static class Extensions
    {
        public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> collection)
        {
            // Enumerates the source twice, once to count and once to take; an empty source gives
            // Take(-1), which yields nothing.
            return collection.Take(collection.Count() - 1);
        }

        public static IEnumerable<IGrouping<TKey, TSource>> ChunkBy<TSource, TKey>(this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            Chunk<TKey, TSource> chunk = null;
            foreach (var item in source)
            {
                var key = keySelector(item);
                // A key equal to an earlier run but not to the current one starts a new chunk, so
                // keys A, A, B, A give three chunks.
                if (chunk == null || !comparer.Equals(chunk.Key, key))
                {
                    if (chunk != null)
                        yield return chunk;
                    chunk = new Chunk<TKey, TSource>(key);
                }
                chunk.Add(item);
            }

            // The loop never yields the last run, so it is yielded here; an empty source yields no
            // chunk at all.
            if (chunk != null)
                yield return chunk;
        }

        /// <summary>
        /// A list that carries its run's key, so each chunk is both the items and their IGrouping.
        /// </summary>
        private class Chunk<TKey, TSource> : List<TSource>, IGrouping<TKey, TSource>
        {
            public Chunk(TKey key) => Key = key;

            public TKey Key { get; }
        }
    }
}
