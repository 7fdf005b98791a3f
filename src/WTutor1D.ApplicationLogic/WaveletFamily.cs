/*
 * A named group of wavelet filters, with plain settable properties.
 */
using System.Collections.Generic;

namespace WTutor1D.ApplicationLogic
{
    public class WaveletFamily
    {
        public string Name { get; set; }
        public IEnumerable<WaveletFilter> WaveletFilters { get; set; }
    }
}
