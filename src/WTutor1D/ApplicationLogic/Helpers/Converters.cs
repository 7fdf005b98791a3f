/*
 * Turns an array of values into points whose x is the index scaled by a step.
 */
using System;
using System.Linq;
using System.Windows;


namespace WTutor1D.ApplicationLogic.Helpers
{
    public static class Converter
    {
        public static Point[] ConvertToPoints(double[] yCoordinates, double range)
        {
            var xCoordinates = Enumerable.Range(0, yCoordinates.Length);

            // With a step of 0.5, values [4, 7] become (0, 4) and (0.5, 7).
            return yCoordinates.Zip(xCoordinates, (y, x) => {
                return new Point(x * range, y);
            }).ToArray();
        }
    }
}
