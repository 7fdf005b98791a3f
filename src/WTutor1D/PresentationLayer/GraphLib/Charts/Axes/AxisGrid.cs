/*
 * Keeps one set of grid lines per axis placement, and each call to OnTicksChanged replaces that
 * placement's lines. Left ticks give horizontal lines across the full width, and any other
 * placement gives vertical lines across the full height.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Shapes;
using WTutor1D.PresentationLayer.GraphLib.Common;

namespace WTutor1D.PresentationLayer.GraphLib.Charts.Axes
{
    // Draws a line at each tick of the axes.
    public class AxisGrid : CentralElement
    {
        private readonly Dictionary<Placement, List<Line>> _lines = new Dictionary<Placement, List<Line>>();

        public AxisGrid()
        {
            // Lets mouse input pass through the grid to the elements beneath it.
            IsHitTestVisible = false;
        }

        protected override void OnMediatorAttached()
        {
            base.OnMediatorAttached();
            Mediator.RegisterElement(this);
        }

        public void OnTicksChanged(TickInfo[] ticks, Placement placement)
        {
            // Only this placement's old lines are removed; the other axis's lines stay.
            if (_lines.TryGetValue(placement, out var oldLines))
            {
                oldLines.ForEach(line => _drawingCanvas.Children.Remove(line));
            }

            // Lengths come from ActualWidth and ActualHeight at the time of the call, so a resize
            // alone doesn't stretch existing lines.
            _lines[placement] = ticks.Select(tick => placement == Placement.Left
                ? new Line { X1 = 0, X2 = ActualWidth, Y1 = tick.ScreenTick, Y2 = tick.ScreenTick, Stroke = Brushes.LightGray }
                : new Line { X1 = tick.ScreenTick, X2 = tick.ScreenTick, Y1 = 0, Y2 = ActualHeight, Stroke = Brushes.LightGray })
                .ToList();
            _lines[placement].ForEach(line => _drawingCanvas.Children.Add(line));
        }
    }
}
