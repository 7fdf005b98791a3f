/*
 * Suppression mode that selects every sample whose range header is among the chosen headers.
 * Create swaps the header set on one shared instance, so a later call changes what earlier holders
 * get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    public class RangeMode : ISuppressMode
    {
        private IEnumerable<RangeHeader> _selectedHeaders;
        private static RangeMode _instance = new RangeMode(Enumerable.Empty<RangeHeader>());

        public static RangeMode Create(IEnumerable<RangeHeader> selectedHeaders)
        {
            _instance._selectedHeaders = selectedHeaders;
            return _instance;
        }

        private RangeMode(IEnumerable<RangeHeader> selectedHeaders)
        {
            _selectedHeaders = selectedHeaders;
        }

        /// <summary>
        /// Positions are counted over the flat sample sequence, so they match the indices of the
        /// list passed in. The selected headers are searched once per sample, and an empty header
        /// set selects nothing.
        /// </summary>
        public IEnumerable<int> GetIndices(IEnumerable<StateSample> signal)
        {
            List<int> indices = new List<int>();
            int i = 0;
            foreach (var sample in signal)
            {
                if (_selectedHeaders.Contains(sample.RangeHeader))
                    indices.Add(i);
                i++;
            }
            return indices;
        }
    }
}
