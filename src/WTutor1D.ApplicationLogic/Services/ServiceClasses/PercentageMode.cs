/*
 * Suppression mode that picks a given percentage of the samples with the smallest magnitudes.
 * Create overwrites the percentage on one shared instance, so a later Create changes what earlier
 * holders get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    public class PercentageMode : ISuppressMode
    {
        private double _percentage;
        private static PercentageMode _instance = new PercentageMode(0);

        public static PercentageMode Create(double percentage)
        {
            _instance._percentage = percentage;
            return _instance;
        }

        private PercentageMode(double percentage)
        {
            _percentage = percentage;
        }

        public IEnumerable<int> GetIndices(IEnumerable<StateSample> signal)
        {
            // For example, 8 samples at 30% give (int)2.4 = 2, so the two smallest absolute values
            // are chosen. Ties keep input order because OrderBy is stable.
            return signal.Select((val, i) => (Index: i, Sample: val))
                .OrderBy(tuple => Math.Abs(tuple.Sample.Value))
                .Take((int)((_percentage / 100.0) * signal.Count()))
                .Select(t => t.Index);
        }
    }
}
