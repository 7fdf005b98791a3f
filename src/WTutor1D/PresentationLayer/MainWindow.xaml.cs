/*
 * Code-behind of the main window that links the ServiceManager's services to a Bindings object
 * used as data context. The constructor subscribes to the services' change events, fills the
 * language, family and length choices, and then starts the services. From then on the service
 * events write new data into Bindings or the range list. User actions flow the other way: graph
 * drags, slider moves, family and filter choices, suppression options and menu commands call into
 * the services, whose events bring the results back. Settings are flushed when the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WTutor1D.ApplicationLogic;
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Services;
using WTutor1D.ApplicationLogic.Services.ServiceClasses;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.PresentationLayer
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the services the window calls and listens to.
        /// </summary>
        internal readonly ServiceManager manager = new ServiceManager();
        private readonly Bindings bindings = new Bindings();

        public MainWindow()
        {
            // Assigned before InitializeComponent, so the controls created from XAML find Bindings
            // as their data context from the start.
            DataContext = bindings;
            InitializeComponent();

            // Handlers are attached before the start calls below, so the first language, filter
            // and signal events already reach Bindings.
            manager.LanguageService.LanguageChanged += (sender, e) => bindings.CurrentLanguage = e.Language;
            manager.WaveletService.FilterChanged += (sender, e) =>
            {
                bindings.Filter = e.WaveletFilter;
                bindings.Functions = e.WaveletFunctions;
            };
            manager.OrigSignalService.SignalChanged += OrigSignalChanged;
            manager.TransSignalService.SignalChanged += TransSignalChanged;
            manager.RecSignalService.SignalChanged += (sender, e) => bindings.ReconSignal = e.NewSignal;
            // The point events are not followed: a new DataSource for the graph being dragged would end the drag.

            bindings.LanguageTitles = manager.LanguageService.GetLanguageTitles();
            // Maps each family name to its set of filter names; FamilyBox_SelectionChanged reads
            // the pair's Value as the filter list.
            bindings.FamiliesWithFilters = manager.WaveletService.GetFamilyAndFilterTitles();
            // Bounds are set before the start signal arrives, so OrigSignalChanged's length
            // assignment is coerced into them.
            SignalLengthSlider.MinValue = manager.OrigSignalService.MinLength;
            SignalLengthSlider.MaxValue = manager.OrigSignalService.MaxLength;
            LevelSlider.Value = (int)manager.TransSignalService.GetStartLevel();

            manager.LanguageService.SetStartLanguage();
            // Selects the first family, whose first filter goes to WaveletService.SetFilter.
            FamilyBox.SelectedIndex = 0;
            manager.TransSignalService.SetLevel(manager.TransSignalService.GetStartLevel());
            // The start signal is loaded last, once language, filter and level are in place.
            manager.LoadSaveSignalService.SetStartSignal();
        }

        private void OrigSignalChanged(object sender, SignalChangedEventArgs<double> e)
        {
            // A new list each time, so that a restored signal replaces the dragged points.
            bindings.OrigSignal = e.NewSignal.ToList();
            // The length check in SignalLengthSlider_ValueChanged keeps this assignment from
            // changing the signal again.
            SignalLengthSlider.Value = bindings.OrigSignal.Count();
        }

        private void TransSignalChanged(object sender, SignalChangedEventArgs<StateSample> e)
        {
            bindings.TransSignal = e.NewSignal;
            // One header per range, in order of first appearance, e.g. A1 then D1 at level one.
            var headers = e.NewSignal.Select(sample => sample.RangeHeader).Distinct().ToList();
            // The list is replaced only when the ranges differ, since a new ItemsSource would drop
            // the ranges selected for RangeMode.
            if (!headers.SequenceEqual(RangesList.Items.Cast<RangeHeader>()))
            {
                RangesList.ItemsSource = headers;
            }
        }

        private void OrigGraph_PointChanged(object sender, ItemEventArgs<Point> e)
        {
            // Convert.ToInt32 rounds the dragged X to the nearest sample index, halves going to
            // the even index, e.g. 2.5 gives 2.
            manager.OrigSignalService.SetSignal(Convert.ToInt32(e.Item.X), e.Item.Y);
        }

        private void TransGraph_PointChanged(object sender, ItemEventArgs<Point> e)
        {
            var index = Convert.ToInt32(e.Item.X);
            // The coefficient keeps its range header, so a drag changes only its value.
            var header = manager.TransSignalService.CurrentSignal.ElementAt(index).RangeHeader;
            manager.TransSignalService.SetSignal(index, new StateSample(e.Item.Y, header));
        }

        private void FamilyBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing index 0 raises FilterBox_SelectionChanged, which sends that family's first
            // filter to WaveletService.
            FilterBox.ItemsSource = ((KeyValuePair<string, HashSet<string>>)FamilyBox.SelectedItem).Value;
            FilterBox.SelectedIndex = 0;
        }

        private void FilterBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem can be null, e.g. while the filter list is replaced and its selection
            // cleared.
            if (FilterBox.SelectedItem != null)
            {
                var family = (KeyValuePair<string, HashSet<string>>)FamilyBox.SelectedItem;
                manager.WaveletService.SetFilter(family.Key, (string)FilterBox.SelectedItem);
            }
        }

        private void LevelSlider_ValueChanged(object sender, EventArgs e)
        {
            manager.TransSignalService.SetLevel((uint)LevelSlider.Value);
        }

        private void SignalLengthSlider_ValueChanged(object sender, EventArgs e)
        {
            // The slider follows the signal's length too: only a new length changes the signal.
            if (IsLoaded && SignalLengthSlider.Value != manager.OrigSignalService.CurrentSignal.Count())
            {
                manager.SignalLengthenService.SetLength(SignalLengthSlider.Value);
            }
        }

        private void Suppression_Changed(object sender, EventArgs e)
        {
            // The choices take their first values while the window is made, before the services start.
            if (!IsLoaded)
            {
                return;
            }

            // With no option checked NoneMode is used, which marks no sample as suppressed.
            ISuppressMode mode = NoneMode.Create();
            if (radioPercentage.IsChecked == true)
            {
                // The same SuppressionValue serves as percentage or as threshold, depending on the
                // checked option.
                mode = PercentageMode.Create(SuppressionValue.Value);
            }
            else if (radioThreshold.IsChecked == true)
            {
                mode = ThresholdMode.Create(SuppressionValue.Value);
            }
            else if (radioRanges.IsChecked == true)
            {
                // Suppresses whole ranges picked in RangesList, such as D1.
                mode = RangeMode.Create(RangesList.SelectedItems.Cast<RangeHeader>().ToList());
            }

            manager.SuppressService.SuppressSignal(mode);
        }

        private void buttonRestoreOriginal_Click(object sender, RoutedEventArgs e)
        {
            manager.OrigSignalService.Restore();
        }

        private void buttonRestoreTransformed_Click(object sender, RoutedEventArgs e)
        {
            manager.SuppressService.Restore();
        }

        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog();
            // ShowDialog returns a nullable bool; anything but true means no file was confirmed.
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }

            var signal = manager.LoadSaveSignalService.LoadSignal(dialog.FileName);
            // LoadSignal gives null for files it cannot read or whose signal it refuses.
            if (signal == null)
            {
                // The message text comes from the current language's translations under the key
                // messageOpenFailed.
                MessageBox.Show(this, bindings.CurrentLanguage?["messageOpenFailed"]);
                return;
            }

            manager.OrigSignalService.SetSignal(signal);
        }

        private void menuSave_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog();
            if (dialog.ShowDialog(this) == true)
            {
                // Only the original signal is saved.
                manager.LoadSaveSignalService.SaveSignal(dialog.FileName, manager.OrigSignalService.CurrentSignal.ToArray());
            }
        }

        private void menuPredefinedSignals_Click(object sender, RoutedEventArgs e)
        {
            new PredefinedSignalsWindow(this) { Owner = this }.ShowDialog();
        }

        private void menuSignalTools_Click(object sender, RoutedEventArgs e)
        {
            var tools = new SignalToolWindow(this)
            {
                Owner = this,
                Snapping = OrigGraph.Snapping,
                SignalLengthen = manager.SignalLengthenService.Type
            };
            // Settings change only when the dialog is confirmed; both graphs take the same
            // snapping.
            if (tools.ShowDialog() == true)
            {
                OrigGraph.Snapping = tools.Snapping;
                TransGraph.Snapping = tools.Snapping;
                manager.SignalLengthenService.Type = tools.SignalLengthen;
            }
        }

        private void menuLanguageItem_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's header is the language title passed to SetLanguage.
            manager.LanguageService.SetLanguage((string)((MenuItem)sender).Header);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Writes the settings gathered during the session, such as the chosen language, so the
            // next start reads them.
            manager.ApplicationService.FlushSettings();
        }
    }
}
