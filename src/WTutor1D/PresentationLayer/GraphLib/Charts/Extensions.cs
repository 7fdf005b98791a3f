/*
 * Converts between an element's Canvas top-left position and its centre, using ActualWidth and
 * ActualHeight, so the result is only right once the element has been laid out.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WTutor1D.PresentationLayer.GraphLib.Charts
{
    public static class Extension
    {
        // Finds the center of the element
        public static Point GetScreenCenterPosition(this FrameworkElement element)
        {
            var size = new Size(element.ActualWidth, element.ActualHeight);
            // Canvas.GetLeft returns NaN when Left was never set, and the centre is then NaN too.
            var localPosition = new Point(Canvas.GetLeft(element), Canvas.GetTop(element));
            return new Point(
                    localPosition.X + (size.Width / 2), localPosition.Y + (size.Height / 2)
                    );
        }

        // Sets the center of the element
        public static void SetScreenCenterPosition(this FrameworkElement element, Point center)
        {
            var size = new Size(element.ActualWidth, element.ActualHeight);
            // A 10 by 6 element centred at (50, 20) gets Left 45 and Top 17.
            var localPosition = new Point(center.X - (size.Width / 2), center.Y - (size.Height / 2));
            Canvas.SetLeft(element, localPosition.X);
            Canvas.SetTop(element, localPosition.Y);
        }

        /// <summary>
        /// Uses only the element's size, so topLeft can be any position, not just the element's
        /// current one.
        /// </summary>
        public static Point ConvertTopLeftToCenter(this FrameworkElement element, Point topLeft)
        {
            var size = new Size(element.ActualWidth, element.ActualHeight);
            return new Point(topLeft.X + (size.Width / 2), topLeft.Y + (size.Height / 2));
        }

        /// <summary>
        /// Absolute difference of two numbers; no element is involved.
        /// </summary>
        public static double Distance(double val1, double val2)
        {
            return Math.Abs(val1 - val2);
        }
    }
}
