/*
 * Computes the smallest rectangle that holds every point of a sequence, for use in autoscaling.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace WTutor1D.PresentationLayer.GraphLib.Common.Auxiliary
{
    public static class BoundsHelper
    {
        public static Rect GetViewportBounds(IEnumerable<Point> dataPoints)
        {
            if (dataPoints == null) { return Rect.Empty; }

            var minX = double.PositiveInfinity;
            var maxX = double.NegativeInfinity;
            var minY = double.PositiveInfinity;
            var maxY = double.NegativeInfinity;

            foreach (Point p in dataPoints)
            {
                minX = Math.Min(minX, p.X);
                maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y);
                maxY = Math.Max(maxY, p.Y);
            }

            var bounds = Rect.Empty;

            // An empty sequence leaves minX infinite and gives Rect.Empty, as null input does.
            // Points (1, 5) and (3, 2) give X 1..3 and Y 2..5.
            if (!double.IsInfinity(minX))
            {
                bounds = new Rect(new Point(minX, minY), new Point(maxX, maxY));
            }
            return bounds;
        }
    }
}
