/*
 * Redraws parts of a chart plotter from point or coordinate sequences: a line graph, the data
 * behind an existing marker-point graph, and vertical marker lines. Line graphs and vertical lines
 * are removed and rebuilt on each call, so repeated calls don't stack. The marker graph must
 * already be on the plotter, and only its data is swapped.
 */
using Gat.Controls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace WTutor1D.PresentationLayer
{
    public class GraphIllustrator
    {
        public static void DrawLineGraph(ChartPlotter plotter, IEnumerable<Point> points)
        {
            // A default Point, (0,0), is put in front, so the drawn line always starts at the
            // origin; input (1,2),(2,3) is drawn as (0,0), (1,2), (2,3).
            points = new Point[] { new Point() }.Concat(points);
            plotter.Children.RemoveAll(typeof(LineGraph));
            IEnumerable<double> xs = points.Select(p => p.X);
            IEnumerable<double> ys = points.Select(p => p.Y);
            var xDataSource = xs.AsXDataSource();
            var yDataSource = ys.AsYDataSource();
            var compositeDS = xDataSource.Join(yDataSource);
            plotter.AddLineGraph(compositeDS, Colors.Blue, 2);
            plotter.LegendVisible = false;
            plotter.FitToView();
        }

        public static void DrawPointGraph(ChartPlotter plotter, IEnumerable<Point> points)
        {
            var eds = (plotter.Children.Where(p => p is MarkerPointsGraph).First() as MarkerPointsGraph).DataSource as EnumerableDataSource<Point>;
            // Reset input data source for EnumerableDataSourceDescription
            eds.Data = points;
            // Notify plotter that data source has been changed
            eds.RaiseDataChanged();
        }

        public static void DrawVerticalLines(IEnumerable<double> xCoordinates, ChartPlotter toPlotter)
        {
            DeleteVerticalLines(toPlotter);
            toPlotter.Children.AddMany(
                xCoordinates.Select(p => new VerticalLine { Value = p }));
        }

        static void DeleteVerticalLines(ChartPlotter fromPlotter)
        {
            fromPlotter.Children.RemoveAll(typeof(VerticalLine));
        }
    }
}
