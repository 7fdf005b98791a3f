/*
 * Scales a rectangle about a fixed point, using either one ratio or a separate ratio for each
 * axis.
 */
using System.Windows;

namespace WTutor1D.PresentationLayer.GraphLib.Common.Auxiliary
{
    public static class CoordinateUtilities
    {
        public static Rect RectZoom(Rect rect, Point zoomCenter, double ratio)
        {
            return RectZoom(rect, zoomCenter, ratio, ratio);
        }
        public static Rect RectZoom(Rect rect, Point zoomCenter, double horizontalRatio, double verticalRatio)
        {
            // The zoom center keeps its relative position. For example, X from 0, width 10, center
            // 5 and ratio 0.5 give X 2.5 and width 5, that is 2.5..7.5.
            var newRect = new Rect
            {
                X = zoomCenter.X - ((zoomCenter.X - rect.X) * horizontalRatio),
                Y = zoomCenter.Y - ((zoomCenter.Y - rect.Y) * verticalRatio),
                Width = rect.Width * horizontalRatio,
                Height = rect.Height * verticalRatio
            };
            return newRect;
        }
    }
}
