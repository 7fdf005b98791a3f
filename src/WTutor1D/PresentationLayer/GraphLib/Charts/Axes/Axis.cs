/*
 * Draws an axis beside the plot. On each viewport change it picks round tick values across the
 * visible data range, converts them to screen positions, lays out a text label centred on each,
 * and then raises ScreenTicksChanged. Bottom placement uses the horizontal extent and Left the
 * vertical one. HorizontalAxis and VerticalAxis fix the placement and the strip's thickness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WTutor1D.PresentationLayer.GraphLib.Common;

namespace WTutor1D.PresentationLayer.GraphLib.Charts.Axes
{
    public abstract class Axis : SideElement
    {
        protected Axis(Placement placement) : base(placement)
        {
            // Labels near the ends can extend past the strip, and clipping keeps them inside it.
            ClipToBounds = true;
        }

        // In ascending DataTick.
        public TickInfo[] Ticks { get; private set; } = new TickInfo[0];

        public event EventHandler ScreenTicksChanged;

        protected override void OnMediatorAttached()
        {
            base.OnMediatorAttached();
            Mediator.RegisterElement(this);
        }

        protected override void ViewportChanged(object sender, EventArgs e)
        {
            var viewport = Mediator.Viewport;
            var horizontal = Placement == Placement.Bottom;
            // The vertical range runs from Visible.Top to Visible.Bottom, the smallest to the
            // largest shown value, because the viewport's data rectangle has y growing upward.
            Ticks = RoundTicks(horizontal ? viewport.Visible.Left : viewport.Visible.Top, horizontal ? viewport.Visible.Right : viewport.Visible.Bottom)
                .Select(tick => new TickInfo
                {
                    DataTick = tick,
                    ScreenTick = horizontal ? viewport.DataToScreen(new Point(tick, 0)).X : viewport.DataToScreen(new Point(0, tick)).Y
                })
                .ToArray();

            _drawingCanvas.Children.Clear();
            foreach (var tick in Ticks)
            {
                var label = new TextBlock { Text = tick.DataTick.ToString("0.###") };
                // Measuring with unlimited space gives the label's natural size before layout,
                // which is needed to centre it on its tick.
                label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                if (horizontal)
                {
                    // Only one coordinate is set, so the other stays at the canvas default of 0:
                    // bottom labels sit at the top of the strip, and left labels at its left edge.
                    Canvas.SetLeft(label, tick.ScreenTick - (label.DesiredSize.Width / 2));
                }
                else
                {
                    Canvas.SetTop(label, tick.ScreenTick - (label.DesiredSize.Height / 2));
                }
                _drawingCanvas.Children.Add(label);
            }

            // Raised after Ticks has been replaced, so handlers read the new ticks.
            ScreenTicksChanged?.Invoke(this, EventArgs.Empty);
        }

        // Round numbers from min to max, 1, 2 or 5 times a power of ten apart: four to ten of them.
        private static IEnumerable<double> RoundTicks(double min, double max)
        {
            var range = max - min;
            // !(range > 0) also catches NaN, so an empty, reversed or NaN range yields no ticks.
            if (!(range > 0) || double.IsInfinity(range)) { yield break; }

            // For 0 to 3.7, range / 10 = 0.37 rounds up to step 1; 3.7 / 1 is at least 2 but below
            // 4, so the step is halved to 0.5, giving eight ticks from 0 to 3.5. A range of 45
            // gives step 10, and 0 to 45 gives five ticks.
            var step = Math.Pow(10, Math.Ceiling(Math.Log10(range / 10)));
            step /= range / step >= 4 ? 1 : range / step >= 2 ? 2 : 5;
            // Starts at the first multiple of step at or above min, and computes each value as i *
            // step, so rounding errors don't pile up as they would with repeated addition.
            for (var i = Math.Ceiling(min / step); i * step <= max; i++)
            {
                yield return i * step;
            }
        }
    }

    public class HorizontalAxis : Axis
    {
        public HorizontalAxis() : base(Placement.Bottom)
        {
            Height = 20;
        }
    }

    public class VerticalAxis : Axis
    {
        public VerticalAxis() : base(Placement.Left)
        {
            Width = 40;
        }
    }
}
