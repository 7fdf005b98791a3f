/*
 * xUnit tests of WaveletTransform on the shipped filters, mapped from the stored families into
 * WaveletFilter objects. They check perfect reconstruction at every level, the order and size of
 * decomposition ranges, known Haar coefficients, zero details for constant signals, and the
 * integrals of the sampled scaling and wavelet functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic;
using WTutor1D.ApplicationLogic.Helpers;
using WTutor1D.DataLayer.Accessors;
using Xunit;

namespace WTutor1D.Tests
{
    public class WaveletTransformTests : TestDirectory
    {
        private static List<WaveletFilter> ShippedFilters()
        {
            CopyShipped("Filters");
            // Families in Index order, so the filters come as haar, db2, db3, db4.
            return new FilterAccessor().GetUserFamilies().OrderBy(f => f.Index)
                .SelectMany(f => RepositoryMapper.Map(f).WaveletFilters).ToList();
        }

        /// <summary>
        /// A non-constant test signal: a sine scaled by 3 plus a sawtooth of period 5.
        /// </summary>
        private static double[] TestSignal(int length) => Enumerable.Range(0, length).Select(i => Math.Sin(i) * 3 + i % 5).ToArray();

        [Fact]
        public void EveryShippedFilterReconstructsEveryLevel()
        {
            var filters = ShippedFilters();
            Assert.Equal(new[] { "haar", "db2", "db3", "db4" }, filters.Select(f => f.Name));
            foreach (var filter in filters)
            {
                var transform = new WaveletTransform(filter);
                // The maximum level is log2 of the length, 4 for 16 and 6 for 64; level 0 is
                // tested too.
                foreach (var (length, maxLevel) in new[] { (16, 4u), (64, 6u) })
                {
                    var signal = TestSignal(length);
                    for (uint level = 0; level <= maxLevel; level++)
                    {
                        var reconstructed = transform.WaveRec(transform.WaveDec(signal, maxLevel, level));
                        Assert.Equal(signal, reconstructed, (a, b) => Math.Abs(a - b) < 1e-9);
                    }
                }
            }
        }

        [Fact]
        public void RangesAreOrderedFromCoarsestApproximationToFinestDetail()
        {
            // db2 at level 3 on 16 samples.
            var ranges = new WaveletTransform(ShippedFilters()[1]).WaveDec(TestSignal(16), 4, 3);

            Assert.Equal(4, ranges.RangeCount);
            Assert.Equal(new[] { "A3", "D3", "D2", "D1" }, ranges.Ranges.Select(r => r.Header.ToString()));
            Assert.Equal(new[] { 2, 2, 4, 8 }, ranges.Ranges.Select(r => r.Samples.Length));
        }

        [Fact]
        public void TransformGivesKnownCoefficients()
        {
            var filters = ShippedFilters();
            // Haar on 1, 3, 5, 7 at level one: approximations (1 + 3)/√2 = 2√2 and (5 + 7)/√2 =
            // 6√2.
            var haar = new WaveletTransform(filters[0]).WaveDec(new double[] { 1, 3, 5, 7 }, 2, 1);

            Assert.Equal(new[] { 2 * Math.Sqrt(2), 6 * Math.Sqrt(2) }, haar.Ranges[0].Samples, (a, b) => Math.Abs(a - b) < 1e-12);
            // Details are ±(3 - 1)/√2 = ±√2; only the magnitude is checked, leaving the sign open.
            Assert.All(haar.Ranges[1].Samples, d => Assert.Equal(Math.Sqrt(2), Math.Abs(d), 12));

            foreach (var filter in filters)
            {
                // A constant signal gives zero detail coefficients for each filter, at every level
                // up to 4.
                var constant = new WaveletTransform(filter).WaveDec(Enumerable.Repeat(2.5, 16).ToArray(), 4, 4);
                Assert.All(constant.Ranges.Skip(1).SelectMany(r => r.Samples), d => Assert.Equal(0, d, 9));
            }
        }

        [Fact]
        public void CascadeGivesScalingFunctionsOfIntegralOne()
        {
            var filters = ShippedFilters();
            var haar = new WaveletTransform(filters[0]).Functions.RecScalFunction;
            // Haar's scaling function is 1 on every sample.
            Assert.All(haar, s => Assert.Equal(1, s, 12));

            // Haar's scaling function fills [0, 1): its sample count gives the spacing.
            foreach (var functions in filters.Select(f => new WaveletTransform(f).Functions))
            {
                // Dividing by Haar's sample count turns each sum into an integral: 1 for the
                // scaling functions, 0 for the wavelet.
                Assert.Equal(1, functions.RecScalFunction.Sum() / haar.Length, 9);
                Assert.Equal(1, functions.DecScalFunction.Sum() / haar.Length, 9);
                Assert.Equal(0, functions.RecWaveFunction.Sum() / haar.Length, 9);
            }
        }
    }
}
