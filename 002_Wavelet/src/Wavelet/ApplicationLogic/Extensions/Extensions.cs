using System;
using System.Collections.Generic;
using System.Linq;

namespace WTutor1D.ApplicationLogic.Helpers
{
    public static class Extensions
    {
        public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> collection)
        {
            return collection.Take(collection.Count() - 1);
        }
    }
}
