/*
 * Holds the sampled scaling and wavelet functions for decomposition and reconstruction, as
 * WaveletTransform's cascade produces them.
 */
namespace WTutor1D.ApplicationLogic
{
    public class WaveletFunctions
    {
        public double[] DecScalFunction { get; set; }
        public double[] DecWaveFunction { get; set; }
        public double[] RecScalFunction { get; set; }
        public double[] RecWaveFunction { get; set; }
    }
}
