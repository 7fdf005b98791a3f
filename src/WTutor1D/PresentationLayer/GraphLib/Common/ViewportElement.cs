/*
 * Holds the output rectangle in pixels, which follows the element's size, and the visible data
 * rectangle, and converts points and sizes between them. Every change to Visible passes through
 * the optional Restriction and raises PropertyChanged. Those changes come from fitting to the
 * content when the mediator reports new content bounds, from wheel zoom, and from dragging with
 * the left button. Visible.Top is the smallest shown y value, and it maps to the bottom of the
 * output.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WTutor1D.PresentationLayer.GraphLib.Common.Auxiliary;
using WTutor1D.PresentationLayer.GraphLib.ViewportRestrictions;

namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    // Maps data to the screen for one plotter, y growing upward.
    public class ViewportElement : CentralElement, INotifyPropertyChanged
    {
        private Rect _output = new Rect();
        /// <summary>
        /// Starts as the unit square, so Visible's width and height are never zero before content
        /// arrives; Output stays empty until the first SizeChanged.
        /// </summary>
        private Rect _visible = new Rect(0, 0, 1, 1);
        /// <summary>
        /// Set only while the left button is held; null means no drag is in progress.
        /// </summary>
        private Point? _dragStart;

        public ViewportElement()
        {
            // The empty plot area takes the mouse for zooming and panning.
            _elementPanel.Background = Brushes.Transparent;
            // Output always starts at (0, 0) in the element's own coordinates, with the new size.
            SizeChanged += (sender, e) => Output = new Rect(e.NewSize);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IViewportRestriction Restriction { get; set; }

        // The screen rectangle of the graph panel.
        public Rect Output
        {
            get
            {
                return _output;
            }
            private set
            {
                _output = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Output)));
            }
        }

        // The data rectangle shown.
        public Rect Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                // Restriction may return a different rectangle than the one requested; without
                // one, the value is stored as given.
                _visible = Restriction?.Apply(value) ?? value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Visible)));
            }
        }

        public Point DataToScreen(Point point)
        {
            // With Output 200 by 100 and Visible at (0, 0) sized 10 by 5, data (5, 1) maps to
            // screen (100, 80): 5 of 10 across, and 1 of 5 up from the bottom.
            return new Point(
                Output.Left + ((point.X - Visible.Left) * Output.Width / Visible.Width),
                Output.Bottom - ((point.Y - Visible.Top) * Output.Height / Visible.Height));
        }

        public Size DataToScreen(Size size)
        {
            // Sizes are only scaled, with no offset or flip, so heights stay positive.
            return new Size(size.Width * Output.Width / Visible.Width, size.Height * Output.Height / Visible.Height);
        }

        public Point ScreenToData(Point point)
        {
            // The inverse of DataToScreen: screen (100, 80) gives back (5, 1) in the example
            // above.
            return new Point(
                Visible.Left + ((point.X - Output.Left) * Visible.Width / Output.Width),
                Visible.Top + ((Output.Bottom - point.Y) * Visible.Height / Output.Height));
        }

        protected override void OnMediatorAttached()
        {
            base.OnMediatorAttached();
            Mediator.RegisterElement(this);
            // Refits whenever the content bounds change, which replaces any zoom or pan the user
            // has made.
            Mediator.ContentBoundsChanged += (sender, e) => FitToView();
        }

        private void FitToView()
        {
            // Unites the bounds of all registered elements, starting from Rect.Empty, so with no
            // elements the result stays empty and Visible is left unchanged.
            var bounds = Mediator.GetElementBounds().Aggregate(Rect.Empty, Rect.Union);
            if (bounds.IsEmpty) { return; }

            // Room around the content, and for a flat signal.
            bounds.Inflate(Math.Max(bounds.Width * 0.05, 0.5), Math.Max(bounds.Height * 0.1, 0.5));
            // For content from 0 to 63 across and -1 to 1 up, the inflation adds 3.15 on each side
            // in x, and 0.5 in y, because 10% of 2 is 0.2, below the 0.5 floor.
            Visible = bounds;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // A positive Delta gives factor 0.9 and any other gives 1/0.9, so one step in and one
            // step out cancel; RectZoom receives the data point under the pointer.
            Visible = CoordinateUtilities.RectZoom(Visible, ScreenToData(e.GetPosition(this)), e.Delta > 0 ? 0.9 : 1 / 0.9);
            e.Handled = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _dragStart = e.GetPosition(this);
            // Capturing keeps move and release events coming while the pointer is outside the
            // element.
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!_dragStart.HasValue) { return; }

            var position = e.GetPosition(this);
            // Shifts Visible by the data distance from the current pointer position to the
            // previous one, opposite to the drag, so the content follows the pointer.
            Visible = Rect.Offset(Visible, ScreenToData(_dragStart.Value) - ScreenToData(position));
            // Each move is measured from the previous position, so the same stretch of a drag is
            // never applied twice.
            _dragStart = position;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            _dragStart = null;
            ReleaseMouseCapture();
        }
    }
}
