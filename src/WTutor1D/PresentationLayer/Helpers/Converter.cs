/*
 * Turns consecutive range lengths into the boundary positions that enclose them.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;

namespace WTutor1D.PresentationLayer.Helpers
{
    /// <summary>
    /// Provides conversion methods for presented data.
    /// </summary>
    public static class Converter
    {
        public static double[] ConvertRangesToBounds(int[] ranges)
        {
            List<double> bounds = new List<double>();
            // Starting at -0.5 puts every bound halfway between integer positions: ranges {2,3}
            // give {-0.5, 1.5, 4.5}, and an empty array gives just {-0.5}.
            double bound = -0.5;
            bounds.Add(bound);
            for (int i = 0; i < ranges.Length; i++)
            {
                bound += ranges[i];
                bounds.Add(bound);
            }
            return bounds.ToArray();
        }
    }
}
