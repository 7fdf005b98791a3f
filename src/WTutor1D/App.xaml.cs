using System;
using System.IO;
using System.Windows;

namespace WTutor1D.PresentationLayer
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // The data layer reads Filters, Languages, Signals and Settings.xml relative to the working directory:
            // they lie beside the program, however it is started.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            base.OnStartup(e);
        }
    }
}
