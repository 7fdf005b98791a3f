/*
 * Dialog that shows each predefined signal as a point series. When a plot is clicked, it closes
 * with a true result and passes that plot's values to the parent window's original-signal service.
 */
using Microsoft.Win32;
using System.Linq;
using System.Windows;
using WTutor1D.PresentationLayer.GraphLib.Charts;
using System.Windows.Input;
using WTutor1D.PresentationLayer.GraphLib.Common;
using System;
using WTutor1D.ApplicationLogic;

namespace WTutor1D.PresentationLayer
{
    public partial class PredefinedSignalsWindow : Window
    {
        public MainWindow ParentWindow { get; }
        public PredefinedSignalsWindow(MainWindow parentWindow)
        {
            this.ParentWindow = parentWindow;
            InitializeComponent();

            // Signals are grouped by their first tuple element, and each value becomes a Point at
            // its index. For example, values 0.5 and 2 give (0,0.5) and (1,2).
            this.AllSignals.ItemsSource = ParentWindow.manager.LoadSaveSignalService.LoadPredefSignals().
                GroupBy(t => t.Item1, t=> t.Item2.Select((y, x) => new Point(x, y)).ToList());
        }

        private void signalPlotter_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            Plotter plotter = (Plotter)sender;
            this.DialogResult = true;
            // First throws if the clicked plotter has no PointGraph. Only the Y values are passed
            // on, since X is just the index.
            var data = plotter.Children.OfType<PointGraph>().First().DataSource;
            ParentWindow.manager.OrigSignalService.SetSignal(data.Select(point => point.Y));
        }
    }
}
