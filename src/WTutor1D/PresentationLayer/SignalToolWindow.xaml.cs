/*
 * Dialog exposing two settings as dependency properties: a snapping mode and a way to lengthen the
 * signal. The OK button sets DialogResult to true, closing the dialog, after which the caller can
 * read both settings. The parent window reference is kept for use by the dialog.
 */
using System.Windows.Controls;
using System.Windows;
using WTutor1D.PresentationLayer.GraphLib.Charts;
using WTutor1D.ApplicationLogic.Services.ServiceClasses;

namespace WTutor1D.PresentationLayer
{ 
    public partial class SignalToolWindow : Window
    {
        public SignalToolWindow(MainWindow parentWindow)
        {
            this.ParentWindow = parentWindow;
            InitializeComponent();
        }
    
        public MainWindow ParentWindow { get; set; }

        /// <summary>
        /// Defaults to SnapMode.Nope until the user picks another mode.
        /// </summary>
        public static readonly DependencyProperty SnappingProperty = DependencyProperty.Register(
            "Snapping",
            typeof(SnapMode),
            typeof(SignalToolWindow),
            new PropertyMetadata(SnapMode.Nope)
            );
        public SnapMode Snapping
        {
            get { return (SnapMode)GetValue(SnappingProperty); }
            set { SetValue(SnappingProperty, value); }
        }

        /// <summary>
        /// Defaults to LengthenType.Zeros.
        /// </summary>
        public static readonly DependencyProperty SignalLengthenProperty = DependencyProperty.Register(
            "SignalLengthen",
            typeof(LengthenType),
            typeof(SignalToolWindow),
            new PropertyMetadata(LengthenType.Zeros)
        );
        public LengthenType SignalLengthen
        {
            get { return (LengthenType)GetValue(SignalLengthenProperty); }
            set { SetValue(SignalLengthenProperty, value); }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog
            // return true.
            this.DialogResult = true;
        }
    }
}
