/*
 * A chart overlay drawn on CentralElement's canvas that marks consecutive ranges along the x axis
 * with vertical dividers and one label per range. Ranges come from either an explicit RangeLabel
 * list or a StateSample signal chunked by range header. Setting either property redraws from that
 * source. A viewport change redraws from Signal when it is set, and otherwise from Ranges. Each
 * redraw clears the canvas first, so the two sources never overlap on screen.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Shapes;
using WTutor1D.PresentationLayer.GraphLib.Common;
using System;
using WTutor1D.ApplicationLogic;
using WTutor1D.ApplicationLogic.Extensions;

namespace WTutor1D.PresentationLayer
{
    public class RangeElement : CentralElement
    {
        public static readonly DependencyProperty RangesProperty = DependencyProperty.Register(
           "Ranges",
           typeof(IEnumerable<RangeLabel>),
           typeof(RangeElement),
           new PropertyMetadata(OnRangesChanged)
        );

        public IEnumerable<RangeLabel> Ranges
        {
            get { return (IEnumerable<RangeLabel>)GetValue(RangesProperty); }
            set { SetValue(RangesProperty, value); }
        }

        private static void OnRangesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RangeElement)d).UpdateRangesRepresentation();
        }

        public static readonly DependencyProperty SignalProperty = DependencyProperty.Register(
            "Signal",
            typeof(IEnumerable<StateSample>),
            typeof(RangeElement),
            new PropertyMetadata(OnSignalChanged)
        );

        public IEnumerable<StateSample> Signal
        {
            get { return (IEnumerable<StateSample>)GetValue(SignalProperty); }
            set { SetValue(SignalProperty, value); }
        }

        private static void OnSignalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RangeElement)d).UpdateUIRepresentation();
        }

        public void UpdateRangesRepresentation()
        {
            _drawingCanvas.Children.Clear();
            if (this.Ranges == null)
            {
                return;
            }
            // Null and empty inputs leave the canvas cleared, with no divider drawn.
            if (this.Ranges.Count() == 0)
            {
                return;
            }

            // Boundaries sit at half-integers, so each sample index falls inside its range.
            // Lengths 2 and 3 draw lines at -0.5, 1.5 and 4.5, covering indices 0–1 and 2–4.
            double x = -0.5;
            double x1 = x;
            DrawVerticalLine(x);

            foreach (RangeLabel range in Ranges)
            {
                x1 = x;
                x += range.Length;
                DrawVerticalLine(x);

                // The label starts at the screen position of the range's left edge. Its width is
                // the range's data length converted to screen units.
                Point point = Mediator.Viewport.DataToScreen(new Point(x1, 0));
                FrameworkElement label = range.Label;
                Canvas.SetLeft(label, point.X);
                label.Width = Mediator.Viewport.DataToScreen(new Size(x - x1, 0)).Width;
                _drawingCanvas.Children.Add(label);
            }
        }

        /// <summary>
        /// Loaded once per RangeElement; supplies the divider line and label resources used in
        /// every redraw.
        /// </summary>
        private ResourceDictionary dict = new ResourceDictionary {
            Source = new Uri("/WTutor1D;component/Resources.xaml", UriKind.Relative)
        };

        public void UpdateUIRepresentation()
        {
            _drawingCanvas.Children.Clear();
            if (this.Signal == null)
            {
                return;
            }
            if (this.Signal.Count() == 0)
            {
                return;
            }

            double x = -0.5;
            double x1 = x;
            DrawVerticalLine(x);

            // Each chunk is keyed by range header under RangeEqualityComparer. It becomes one
            // range whose width is its sample count, and its key becomes the label's data context.
            foreach (var range in Signal.ChunkBy(sp => sp.RangeHeader, RangeEqualityComparer.Instance))
            {
                x1 = x;
                x += range.Count();
                DrawVerticalLine(x);

                Border label = (Border)dict["labelElement"];
                label.DataContext = range.Key;

                Point point = Mediator.Viewport.DataToScreen(new Point(x1, 0));
                Canvas.SetLeft(label, point.X);
                label.Width = Mediator.Viewport.DataToScreen(new Size(x - x1, 0)).Width;

                _drawingCanvas.Children.Add(label);
            }
        }

        private void DrawVerticalLine(double value)
        {
            Line verticalLine = (Line)dict["verticalLine"];

            // The line spans the visible data area from top to bottom at the given x. Its screen
            // endpoints are passed to the line resource as a pair in its DataContext.
            Point p1 = Mediator.Viewport.DataToScreen(new Point(value, Mediator.Viewport.Visible.Top));
            Point p2 = Mediator.Viewport.DataToScreen(new Point(value, Mediator.Viewport.Visible.Bottom));

            verticalLine.DataContext = new Tuple<Point, Point>(p1, p2);
            _drawingCanvas.Children.Add(verticalLine);

        }

        /// <summary>
        /// All positions are screen coordinates computed at draw time, so panning or zooming needs
        /// a full redraw. Signal takes priority over Ranges.
        /// </summary>
        protected override void ViewportChanged(object sender, EventArgs e)
        {
            if (this.Signal == null)
            {
                UpdateRangesRepresentation();
                return;
            }
            UpdateUIRepresentation();
        }

    }
}
