/*
 * Event data for a language change: the language's name and its dictionary from text key to
 * translated text, as announced by ILanguageService.LanguageChanged.
 */
using System;
using System.Collections.Generic;

namespace WTutor1D.ApplicationLogic.AppEventArgs
{
    public class LanguageChangedEventArgs : EventArgs
    {
        public string LanguageName { get; }
        public Dictionary<string, string> Language { get; }

        public LanguageChangedEventArgs(string langName, Dictionary<string, string> newLanguage)
        {
            LanguageName = langName;
            Language = newLanguage;
        }
    }
}
