/*
 * Computes the multilevel decomposition and reconstruction, and samples the scaling and wavelet
 * functions again whenever the filter changes. WaveDec repeatedly splits the approximation into
 * half-length detail and approximation, inserting each new range at the front. WaveRec walks the
 * ranges in that same order, doubling the approximation with each detail. The constructor calls
 * ChangeFilter, so Filter and Functions are set before any transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic
{
    // The periodic discrete wavelet transform of a signal whose length is a power of two.
    public class WaveletTransform
    {
        /// <summary>
        /// The samples end up 1/64 apart, and each refinement roughly doubles the array length.
        /// </summary>
        private const int CascadeIterations = 6;

        public WaveletTransform(WaveletFilter filter)
        {
            ChangeFilter(filter);
        }

        public WaveletFilter Filter { get; private set; }
        public WaveletFunctions Functions { get; private set; }

        /// <summary>
        /// Recomputes all four functions on every change, so Functions always matches Filter.
        /// </summary>
        public void ChangeFilter(WaveletFilter filter)
        {
            Filter = filter;
            Functions = new WaveletFunctions
            {
                DecScalFunction = Cascade(filter.DecLowPassCoeffs, filter.DecLowPassCoeffs),
                DecWaveFunction = Cascade(filter.DecLowPassCoeffs, filter.DecHighPassCoeffs),
                RecScalFunction = Cascade(filter.RecLowPassCoeffs, filter.RecLowPassCoeffs),
                RecWaveFunction = Cascade(filter.RecLowPassCoeffs, filter.RecHighPassCoeffs)
            };
        }

        // Ranges A(endLevel), D(endLevel), ..., D(1); level 0 is the signal itself as one approximation.
        public RangedSignal WaveDec(double[] signal, uint maxLevel, uint endLevel)
        {
            var ranges = new List<SignalProcessing.Range>();
            var approx = signal;
            // Level k analyses the level k-1 approximation; an endLevel of 0 skips the loop and
            // returns the signal alone as A0.
            for (uint level = 1; level <= endLevel; level++)
            {
                // The detail is computed from approx before approx is replaced. Inserting at the
                // front builds D1, then D2 D1, then A2 D2 D1. A length of 8 gives D1 with 4
                // samples, then D2 and A2 with 2 each; an odd length n gives floor(n/2)
                // coefficients.
                ranges.Insert(0, new SignalProcessing.Range(new RangeHeader(RangeType.Detail, level), Analyse(approx, Filter.DecHighPassCoeffs)));
                approx = Analyse(approx, Filter.DecLowPassCoeffs);
            }

            ranges.Insert(0, new SignalProcessing.Range(new RangeHeader(RangeType.Approx, endLevel), approx));
            return new RangedSignal(ranges);
        }

        public double[] WaveRec(RangedSignal signal)
        {
            // Ranges[0] is the approximation, and the details follow from the coarsest level down,
            // as WaveDec builds them. A2 and D2 with 2 samples each give 4, and D1 with 4 samples
            // then gives 8.
            var approx = signal.Ranges[0].Samples;
            foreach (var detail in signal.Ranges.Skip(1))
            {
                // A fresh zero array into which both halves are added.
                var result = new double[2 * approx.Length];
                AddSynthesis(result, approx, Filter.RecLowPassCoeffs);
                AddSynthesis(result, detail.Samples, Filter.RecHighPassCoeffs);
                approx = result;
            }

            return approx;
        }

        // c[i] = sum of filter[k] * x[(2i + 1 - k) mod n]: the circular convolution, every second sample kept.
        private static double[] Analyse(double[] signal, IList<double> filter)
        {
            var result = new double[signal.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                for (int k = 0; k < filter.Count; k++)
                {
                    // For i = 0 and 4 taps, k = 0..3 reads x[1], x[0], x[n-1] and x[n-2]; indices
                    // below 0 wrap to the end.
                    result[i] += filter[k] * signal[Mod(2 * i + 1 - k, signal.Length)];
                }
            }

            return result;
        }

        // The transpose of Analyse with the reversed reconstruction filter, which inverts it.
        private static void AddSynthesis(double[] result, double[] coeffs, IList<double> filter)
        {
            for (int i = 0; i < coeffs.Length; i++)
            {
                for (int k = 0; k < filter.Count; k++)
                {
                    // The += accumulates, so the low-pass and high-pass parts sum in the same
                    // result array.
                    result[Mod(2 * i + 1 - k, result.Length)] += filter[filter.Count - 1 - k] * coeffs[i];
                }
            }
        }

        /// <summary>
        /// In C#, % keeps the dividend's sign, so -1 % 8 is -1; adding n and taking % again gives
        /// 7.
        /// </summary>
        private static int Mod(int value, int n) => ((value % n) + n) % n;

        // The cascade algorithm: samples of the function at spacing 2^-CascadeIterations,
        // so that the samples times the spacing sum to its integral.
        private static double[] Cascade(IList<double> lowPass, IList<double> firstFilter)
        {
            var samples = firstFilter.ToArray();
            // Starting from firstFilter counts as the first iteration, so the loop refines
            // CascadeIterations - 1 times.
            for (int i = 1; i < CascadeIterations; i++)
            {
                // Upsampling by two gives 2L - 1 samples, and convolving with N taps adds N - 1,
                // so a length-L array becomes 2L + N - 2.
                var refined = new double[2 * samples.Length + lowPass.Count - 2];
                for (int j = 0; j < samples.Length; j++)
                {
                    for (int k = 0; k < lowPass.Count; k++)
                    {
                        refined[2 * j + k] += samples[j] * lowPass[k];
                    }
                }

                samples = refined;
            }

            // Haar example: 5 refinements of [1/√2, 1/√2] give 64 samples of (1/√2)^6 = 1/8 each,
            // and times 2^3 = 8 each becomes 1, the box function on [0, 1].
            var scale = Math.Pow(2, CascadeIterations / 2.0);
            return samples.Select(s => s * scale).ToArray();
        }
    }
}
