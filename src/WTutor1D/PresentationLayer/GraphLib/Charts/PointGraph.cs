/*
 * Draws each data point as a round marker and lets the user drag a marker up or down to change
 * that point's Y value. UpdateUIRepresentation rebuilds all markers from DataSource, sizes them
 * from the viewport scale and colors them from BrushMap by position. The mouse handlers share
 * dragStart and mouse capture: a press records the grab offset, each move snaps and clamps the
 * marker's center, writes the converted point back into DataSource and raises PointChanged, and a
 * release ends the drag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;
using WTutor1D.PresentationLayer.GraphLib.Charts.Axes;
using WTutor1D.PresentationLayer.Helpers;

namespace WTutor1D.PresentationLayer.GraphLib.Charts
{
    public class PointGraph : Graph
    {
        public PointGraph()
        {
            // So that the points do not jitter back and forth
            UseLayoutRounding = false;
            SnapsToDevicePixels = false;
        }
        /// <summary>
        /// Defaults to true. When false, all four mouse handlers return at once, so markers neither
        /// change the cursor nor move.
        /// </summary>
        public static readonly DependencyProperty DraggableGraphProperty = DependencyProperty.Register
        (
            "DraggableGraph",
            typeof(bool),
            typeof(PointGraph),
            new PropertyMetadata(true)
        );
        public bool DraggableGraph
        {
            get
            {
                return (bool)GetValue(DraggableGraphProperty);
            }
            set
            {
                SetValue(DraggableGraphProperty, value);
            }
        }
        /// <summary>
        /// Brushes are matched to points by list position. Assigning a new list redraws the
        /// markers, but editing the current list in place does not.
        /// </summary>
        public static readonly DependencyProperty BrushMapProperty = DependencyProperty.Register
        (
            "BrushMap",
            typeof(List<Brush>),
            typeof(PointGraph),
            new PropertyMetadata(OnBrushMapChanged)
        );



        public List<Brush> BrushMap
        {
            get
            {
                return (List<Brush>)GetValue(BrushMapProperty);
            }
            set
            {
                SetValue(BrushMapProperty, value);
            }
        }
        private static void OnBrushMapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pg = (PointGraph)d;
            pg.UpdateUIRepresentation();
        }

        /// <summary>
        /// ApplySnapToGrid reads this on every drag step. A mode other than Nope, SnapToGrid or
        /// SnapToZero makes it throw NotSupportedException.
        /// </summary>
        public SnapMode Snapping { get; set; }
        public Brush MarkerBrush { get; set; }

        readonly Path path = new Path()
        {
            Fill = Brushes.Red,
        };
        readonly Brush _defaultBrush = Brushes.DarkBlue;

        readonly List<Ellipse> _drawnEllipses = new List<Ellipse>();

        protected override void UpdateUIRepresentation()
        {
            if (Mediator.Viewport == null) { return; }
            var outputRect = Mediator.Viewport.Output;
            if (outputRect.Width == 0 || outputRect.Height == 0) { return; }
            if (outputRect.IsEmpty) { return; }
            if (Visibility != Visibility.Visible) { return; }

            // Every redraw discards the old ellipses and builds new ones with fresh handlers.
            _drawingCanvas.Children.Clear();
            _drawnEllipses.Clear();
            // The marker diameter is 0.7 data units converted to screen by the viewport, then
            // clamped to 0..8 pixels. For example, at 20 pixels per unit 0.7 gives 14, which is
            // clamped to 8. Only the width is used, for both axes, so markers stay circular.
            var dataSize = new Size(0.7, 0);
            var screenSize = Mediator.Viewport.DataToScreen(dataSize);
            var maxSize = new Size(8, 8); var minSize = new Size(0, 0);
            var size = new Size(
                    Helper.Clamp(screenSize.Width, minSize.Width, maxSize.Width),
                    Helper.Clamp(screenSize.Height, minSize.Height, maxSize.Height)
                );
            // A null DataSource is checked only after the canvas is cleared, so it leaves an empty
            // canvas.
            if (DataSource == null) { return; }
            int i = 0;
            foreach (var item in DataSource)
            {
                var scrPos = Mediator.Viewport.DataToScreen(item);
                var ellipse = new Ellipse() { Width = size.Width, Height = size.Width, };
                // Point i takes BrushMap[i] while the map has that many entries, and MarkerBrush
                // otherwise. A null result falls back to MarkerBrush and then to DarkBlue.
                ellipse.Fill = BrushMap != null && i < BrushMap.Count ? BrushMap[i] : MarkerBrush;
                if (ellipse.Fill == null)
                {
                    ellipse.Fill = MarkerBrush ?? _defaultBrush;
                }
                ellipse.PreviewMouseDown += Ellipse_PreviewMouseDown;
                ellipse.PreviewMouseMove += Ellipse_PreviewMouseMove;
                ellipse.PreviewMouseUp += Ellipse_PreviewMouseUp;
                ellipse.IsMouseDirectlyOverChanged += Ellipse_IsMouseDirectlyOverChanged;
                // Shifts the marker by half its size so that its center sits on the point.
                Canvas.SetTop(ellipse, scrPos.Y - (ellipse.Height / 2));
                Canvas.SetLeft(ellipse, scrPos.X - (ellipse.Width / 2));
                _drawingCanvas.Children.Add(ellipse);
                ellipse.ToolTip = string.Format("[{0}, {1}]", item.X, item.Y.ToString("0.#####"));
                _drawnEllipses.Add(ellipse);

                i++;
            }
        }

        private void Ellipse_IsMouseDirectlyOverChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!DraggableGraph) { return; }
            // Shows the vertical-resize cursor while the pointer is directly over a marker and
            // clears it when the pointer leaves.
            if ((bool)e.NewValue)
            {
                Cursor = Cursors.ScrollNS;
            }
            else
            {
                ClearValue(CursorProperty);
            }
        }

        /// <summary>
        /// Holds the pointer position inside the grabbed marker, taken at the press. It is null
        /// when no drag is in progress, and mouse moves then do nothing.
        /// </summary>
        Point? dragStart = null;


        private void Ellipse_PreviewMouseDown(object sender, MouseButtonEventArgs args)
        {
            if (!DraggableGraph) { return; }
            var ellipse = (UIElement)sender;
            dragStart = args.GetPosition(ellipse);
            // Capture keeps move and up events coming to this marker even if the pointer leaves it
            // during a fast drag.
            ellipse.CaptureMouse();
            args.Handled = true;
        }
        private Point ApplySnapToGrid(Point newCenterPosition)
        {
            if (Snapping == SnapMode.Nope)
            {
                return newCenterPosition;
            }
            TickInfo[] ticks;
            if (Snapping == SnapMode.SnapToGrid)
            {
                // The search below stops at the first tick whose ScreenTick is larger than the
                // pointer's Y, so the ticks must run from top to bottom on screen.
                ticks = Mediator.GetVerticalTicks().Reverse().ToArray();
            }
            else if (Snapping == SnapMode.SnapToZero)
            {
                var zeroPoint = new Point(0d, 0d);
                var zeroScreen = Mediator.Viewport.DataToScreen(zeroPoint);
                // SnapToZero uses a single tick at the screen height of data Y = 0.
                ticks = new[]{new TickInfo()
                {
                    DataTick = zeroPoint.Y,
                    ScreenTick = zeroScreen.Y
                }};
            }
            else
            {
                throw new NotSupportedException("Unknown snap mode.");
            }
            // Without a vertical axis, GetVerticalTicks returns an empty array and the position
            // passes through unchanged.
            if (ticks.Length == 0) { return newCenterPosition; }
            var index = 0;
            for (index = 0; index < ticks.Length; ++index)
            {
                var tick = ticks[index];
                if (newCenterPosition.Y < tick.ScreenTick)
                {
                    break;
                }
            }
            int indexMin = 0, indexMax = ticks.Length - 1;
            // Compares the tick just below the pointer with the tick just above it, with both
            // indexes clamped to the array ends. Beyond the last tick, both entries are the last
            // tick. Example: ticks at 100, 150 and 200 with Y = 155 give index 2, the pair (200,
            // 150), and 150 is the nearer one.
            var pair = (ticks[Helper.Clamp(index, indexMin, indexMax)].ScreenTick, ticks[Helper.Clamp(index - 1, indexMin, indexMax)].ScreenTick);
            double yTick;
            if (Extension.Distance(pair.Item1, newCenterPosition.Y) < Extension.Distance(pair.Item2, newCenterPosition.Y))
            {
                yTick = pair.Item1;
            }
            else
            {
                yTick = pair.Item2;
            }
            // Snapping happens only within 7 pixels: Y = 155 moves to 150, while Y = 160 stays
            // where it is.
            double snapDisplacementOffset = 7d;
            if (Extension.Distance(newCenterPosition.Y, yTick) < snapDisplacementOffset)
            {
                newCenterPosition.Y = yTick;
                return newCenterPosition;
            }
            else
            {
                return newCenterPosition;
            }
        }
        private void Ellipse_PreviewMouseMove(object sender, MouseEventArgs args)
        {
            if (!DraggableGraph) { return; }
            if (dragStart.HasValue && args.LeftButton == MouseButtonState.Pressed)
            {
                var ellipse = (Shape)sender;
                Point mousePosition = args.GetPosition(this);
                // X stays at the marker's current left edge, so drags are vertical only. The new
                // top is the pointer Y minus the grab offset recorded at the press.
                Point topLeftEllipse = new Point(Canvas.GetLeft(ellipse), mousePosition.Y - dragStart.Value.Y);
                var centerOfEll = ellipse.ConvertTopLeftToCenter(topLeftEllipse);
                centerOfEll = ApplySnapToGrid(centerOfEll);
                // Snapping runs before this clamp, which keeps the whole marker inside this
                // control's height.
                if (centerOfEll.Y < 0 + (ellipse.ActualHeight / 2))
                {
                    centerOfEll.Y = 0 + (ellipse.ActualHeight / 2);
                }
                else if (centerOfEll.Y > ActualHeight - ellipse.ActualHeight / 2)
                {
                    centerOfEll.Y = ActualHeight - (ellipse.ActualHeight / 2);
                }
                var newPos = Mediator.Viewport.ScreenToData(centerOfEll);

                ellipse.SetScreenCenterPosition(centerOfEll);
                // The rounded data X is used as the list index, so each point's X must equal its
                // position in DataSource. Writing into the list in place bypasses the DataSource
                // setter, so OnDataSourceChanged does not run.
                DataSource[Convert.ToInt32(newPos.X)] = newPos;
                ellipse.ToolTip = string.Format("[{0}, {1}]", newPos.X, newPos.Y.ToString("0.#####"));
                PointChanged?.Invoke(this, new ItemEventArgs<Point>(newPos));

            }
            args.Handled = true;
        }

        private void Ellipse_PreviewMouseUp(object sender, MouseButtonEventArgs args)
        {
            if (!DraggableGraph) { return; }
            var ellipse = (UIElement)sender;
            // Clearing dragStart ends the drag, so moves are ignored until the next press.
            dragStart = null;
            ellipse.ReleaseMouseCapture();
            args.Handled = true;
        }
        /// <summary>
        /// Raised on every move step of a drag, carrying the new point in data coordinates.
        /// </summary>
        public event EventHandler<ItemEventArgs<Point>> PointChanged;
    }
}
