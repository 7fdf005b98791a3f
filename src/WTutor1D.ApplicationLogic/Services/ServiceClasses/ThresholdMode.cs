/*
 * Suppression mode that selects samples whose absolute value is strictly below a threshold. Create
 * resets the threshold on one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    public class ThresholdMode : ISuppressMode
    {
        private double _threshold;
        private static ThresholdMode _instance = new ThresholdMode(0);

        public static ThresholdMode Create(double threshold)
        {
            _instance._threshold = threshold;
            return _instance;
        }

        private ThresholdMode(double threshold)
        {
            _threshold = threshold;
        }

        public IEnumerable<int> GetIndices(IEnumerable<StateSample> signal)
        {
            // For example, threshold 0.5 selects -0.3 and 0.2 but not 0.5. A threshold of 0 or
            // below selects nothing.
            return signal.Select((val, i) => (Index: i, Sample: val))
                .Where(t => Math.Abs(t.Sample.Value) < _threshold)
                .Select(t => t.Index);
        }
    }
}
