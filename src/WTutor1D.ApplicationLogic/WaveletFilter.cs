/*
 * Holds a named wavelet's four coefficient lists: decomposition and reconstruction, each low-pass
 * and high-pass. WaveletTransform reads them for analysis, synthesis and the cascade.
 */
using System.Collections.Generic;

namespace WTutor1D.ApplicationLogic
{
    public class WaveletFilter
    {
        public string Name { get; set; }
        public IList<double> DecLowPassCoeffs { get; set; }
        public IList<double> DecHighPassCoeffs { get; set; }
        public IList<double> RecLowPassCoeffs { get; set; }
        public IList<double> RecHighPassCoeffs { get; set; }
    }
}
