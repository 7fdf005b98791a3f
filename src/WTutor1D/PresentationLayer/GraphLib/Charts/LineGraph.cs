/*
 * Draws the data as one polyline. Each viewport or data change maps every point to screen
 * coordinates and replaces the polyline's points, and the autoscaling bounds are widened
 * horizontally.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WTutor1D.PresentationLayer.GraphLib.Charts
{
    public class LineGraph : Graph
    {
        private readonly Polyline polyline = new Polyline()
        {
            Stroke = Brushes.BlueViolet,
            StrokeThickness = 2,
        };

        public LineGraph()
        {
            _drawingCanvas.Children.Add(polyline);
        }

        protected override void UpdateUIRepresentation()
        {
            // If any guard fails, the method returns early and the line drawn last stays as it
            // was.
            if (Mediator.Viewport == null) { return; }
            if (DataSource == null) { return; }
            var outputRect = Mediator.Viewport.Output;
            if (outputRect.Width == 0 || outputRect.Height == 0) { return; }
            if (outputRect.IsEmpty) { return; }
            if (Visibility != Visibility.Visible) { return; }

            var points = DataSource.Select(p => Mediator.Viewport.DataToScreen(p)).ToList();
            polyline.Points = new PointCollection(points);
        }

        /// <summary>
        /// Adds 20 data units on the left and on the right of the bounds computed by Graph, and
        /// leaves the height unchanged.
        /// </summary>
        public override Rect GetContentBounds()
        {
            // Lines join points within one graph
            return Rect.Inflate(base.GetContentBounds(), 20, 0);
        }
    }
}
