/*
 * Converts between a RangedSignal made of ranges and a flat sequence of StateSample values, each
 * tagged with its range header. Services can then handle samples one by one and rebuild the ranges
 * when they reconstruct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.Extensions;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Helpers
{
    class SignalHelper
    {
        public static IEnumerable<StateSample> Map(RangedSignal signal)
        {
            return signal.Ranges.SelectMany(range => range.Samples,
                (range, sample) => new StateSample(sample, range.Header));
        }

        /// <summary>
        /// Groups samples by header using ChunkBy with RangeEqualityComparer, then builds one Range
        /// per group from the sample values.
        /// </summary>
        public static RangedSignal Map(IEnumerable<StateSample> signal)
        {
            return new RangedSignal(signal.ChunkBy(sample => sample.RangeHeader, RangeEqualityComparer.Instance)
                .Select(g => new SignalProcessing.Range(g.Key, g.Select(s => s.Value).ToArray())));
        }
    }
}
