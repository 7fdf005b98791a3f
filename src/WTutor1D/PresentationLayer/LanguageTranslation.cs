/*
 * Switches the main window's visible texts between languages, each held as a string-to-string
 * dictionary keyed by control name. The constructor collects the window's translatable controls
 * and builds a built-in default dictionary. ChangeLanguage then picks a dictionary, fills its gaps
 * from the default, appends colons and slider values to four labels, and writes each entry into
 * the matching control's content, header or text. Each dictionary is identified by its "langName"
 * entry, and GetAllLanguageTitles lists those names for choosing a language.
 */
using Gat.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;

namespace WTutor1D.PresentationLayer
{
    class LanguageTranslation
    {
        /// <summary>
        /// Window whose named controls and sliders are read; its controls are collected once, in
        /// the constructor.
        /// </summary>
        private MainWindow win;
        private List<Object> translatedControls;
        private Dictionary<string, string> defaultLanguage;
        private List<Dictionary<string, string>> availableLanguages;
        /// <summary>
        /// Computed once in the constructor; if the list starts empty, only the default language is
        /// used.
        /// </summary>
        private bool atLeastOneAvailableLang;

        public LanguageTranslation(MainWindow win, List<Dictionary<string, string>> availableLangs)
        {
            this.win = win;
            this.translatedControls = RegisterTranslatingElements();
            defaultLanguage = GetDefaultLanguage();
            // A null list is treated like an empty one, leaving only the default language.
            if (availableLangs == null)
                availableLanguages = new List<Dictionary<string, string>>();
            else
                availableLanguages = availableLangs;
            atLeastOneAvailableLang = availableLanguages.Count > 0;
        }

        public void ChangeLanguage(string newLanguage)
        {
            // GetLanguage returns a fresh copy, so the suffixes added next don't build up in the
            // stored dictionaries across calls.
            var lang = GetLanguage(newLanguage);
            AdjustTranslationTitles(lang);
            translatedControls.ForEach((o) => SetLabel(o, lang));
        }

        public Dictionary<string, string> GetLanguage(string langName)
        {
            if (atLeastOneAvailableLang)
            {
                Dictionary<string, string> langRead;
                try
                {
                    // Single throws InvalidOperationException when no dictionary, or more than
                    // one, has this name; both cases fall back to the default.
                    langRead = availableLanguages.Single(d => d["langName"] == langName);
                }
                catch (InvalidOperationException)
                {
                    // invalid file, fallback to default language
                    return new Dictionary<string, string>(defaultLanguage);
                }
                // Missing keys are added into the stored dictionary itself, so a partial
                // translation becomes complete for later calls and every key of the default can be
                // looked up.
                foreach (var pair in defaultLanguage)
                    if (!langRead.ContainsKey(pair.Key)) // lang file does not have all translated titles
                        langRead.Add(pair.Key, pair.Value); // fallback mix
                return new Dictionary<string, string>(langRead);
            }
            return new Dictionary<string, string>(defaultLanguage);
        }

        public List<string> GetAllLanguageTitles()
        {
            // Titles come in list order; with no available dictionary the only choice is the
            // default's "Default".
            if (atLeastOneAvailableLang)
                return availableLanguages.Select(d => d["langName"]).ToList();
            return new List<string> { defaultLanguage["langName"] };
        }

        /// <summary>
        /// Mutates the given dictionary, so it must be a copy. For example, a signal-length slider
        /// at 10 gives "Signal length: 1024", and a level slider at 3.7 gives "Level of detail: 3",
        /// since both casts truncate.
        /// </summary>
        private void AdjustTranslationTitles(Dictionary<string, string> dict)
        {
            dict["labelWaveletFamily"] += ":";
            dict["labelWaveletFilter"] += ":";
            dict["labelSignalLength"] += ": " + (int)Math.Pow(2, win.SignalLengthSlider.Value);
            dict["labelLevelOfDetail"] += ": " + (int)win.LevelSlider.Value;
        }

        private void SetLabel(Object item, Dictionary<string, string> lang)
        {
            // Types are compared exactly, so a subclass of one of these types matches no branch
            // and keeps its text. Each branch looks the text up by the control's Name, so that
            // Name must be a key of the dictionary or the indexer throws KeyNotFoundException.
            var type = item.GetType();
            if (type == typeof(Label))
            {
                var temp = item as Label;
                temp.Content = lang[temp.Name];
            }
            else if (type == typeof(MenuItem))
            {
                var temp = item as MenuItem;
                temp.Header = lang[temp.Name];
            }
            else if (type == typeof(Run))
            {
                var temp = item as Run;
                temp.Text = lang[temp.Name];
            }
            else if (type == typeof(TabItem))
            {
                var temp = item as TabItem;
                temp.Header = lang[temp.Name];
            }
            else if (type == typeof(TextBlock))
            {
                var temp = item as TextBlock;
                temp.Text = lang[temp.Name];
            }
            else if (type == typeof(Bold))
            {
                // The bold element must contain exactly one Run, which receives the text; Single
                // throws otherwise.
                var temp = item as Bold;
                (temp.Inlines.Single(i => i is Run) as Run).Text = lang[temp.Name];
            }
            else if (type == typeof(About))
            {
                var temp = item as About;
                var aboutParts = lang["AboutWindow"].Split('*');
                temp.AdditionalNotes = "Copyright © Jane Doe";
                temp.Copyright = aboutParts[0];
                temp.Version = aboutParts[1] + ": 1.0.0";
                temp.Description = aboutParts[2] + Environment.NewLine + aboutParts[3] + Environment.NewLine
                    + "Dynamic Data Display: http://dynamicdatadisplay.codeplex.com/" + Environment.NewLine
                    + "WPF About Box: http://aboutbox.codeplex.com/";
            }
        }

        private Dictionary<string, string> GetDefaultLanguage()
        {
            // Keys equal the Name of each registered control. "langName" is also needed, because
            // GetLanguage and GetAllLanguageTitles index it, and so is "AboutWindow", whose value
            // is split on '*'. A translation may lack keys, since missing ones are taken from
            // here.
            var defLanguageDict = new Dictionary<string, string> {
                // Mandatory entry
                { "langName", "Default" },
                // Context Menus Items
                { "contextMenuFitToView", "Fit to view" },
                // Menu Items
                { "AboutWindow", "Faculty of Informatics, Example University 2017*Version*Interactive One-Dimensional Wavelet Tool*Used libraries" },
                { "menuFile", "File" },
                { "menuOpen", "Open" },
                { "menuExit", "Exit" },
                { "menuView", "View" },
                { "menuFullScreen", "Full Screen" },
                { "menuFitToView", "Fit to View" },
                { "menuLanguage", "Language" },
                { "menuHelp", "Help" },
                { "menuManual", "Manual" },
                { "menuAbout", "About" },
                // Headings
                { "labelOriginalSignal", "Original Signal" },
                { "labelTransformedSignal", "Transformed Signal" },
                { "labelReconstructedSignal", "Reconstructed Signal" },
                { "labelSignalLength", "Signal length" },
                { "labelLevelOfDetail", "Level of detail" },
                { "tabItemFilters", "Filters" },
                { "tabItemFunctions", "Functions" },
                { "labelDecScalFunction", "Decomposition Scaling Function" },
                { "labelDecWaveFunction", "Decomposition Wavelet Function" },
                { "labelDecLowPassFilter", "Lowpass Filter" },
                { "labelDecHighPassFilter", "Highpass Filter" },
                { "labelRecScalFunction", "Reconstruction Scaling Function" },
                { "labelRecWaveFunction", "Reconstruction Wavelet Function" },
                { "labelRecLowPassFilter", "Lowpass Filter" },
                { "labelRecHighPassFilter", "Highpass Filter" },
                { "labelWaveletFamily", "Wavelet Family" },
                { "labelWaveletFilter", "Wavelet Filter" },
            };
            return defLanguageDict;
        }

        private List<Object> RegisterTranslatingElements()
        {
            // Takes the first item of a context menu stored in the window's resources.
            Func<string, MenuItem> getMenuItem = (key) =>
            {
                return (win.Resources[key] as System.Windows.Controls.ContextMenu).Items[0] as MenuItem;
            };
            // List of labels which contents are supposed to be translated
            var translatedControls = new List<Object> {
                // Menus
                win.AboutWindow,
                win.menuFile,
                win.menuOpen,
                win.menuExit,
                win.menuView,
                win.menuFitToView,
                win.menuFullScreen,
                win.menuLanguage,
                win.menuHelp,
                win.menuManual,
                win.menuAbout,
                // Labels on ZoomAndPanImages
                win.labelOriginalSignal,
                win.labelTransformedSignal,
                win.labelReconstructedSignal,
                // Fit to view menu item in context menu
                getMenuItem("ContextMenuResource"),
                // Sliders
                win.labelSignalLength,
                win.labelLevelOfDetail,
                // Wavelet family+filter
                win.labelWaveletFamily,
                win.labelWaveletFilter,
                // Tab headers
                win.tabItemFilters,
                win.tabItemFunctions,
                // Filters and functions labels
                win.labelDecScalFunction,
                win.labelDecWaveFunction,
                win.labelDecLowPassFilter,
                win.labelDecHighPassFilter,
                win.labelRecScalFunction,
                win.labelRecWaveFunction,
                win.labelRecLowPassFilter,
                win.labelRecHighPassFilter
            };
            return translatedControls;
        }
    }
}
