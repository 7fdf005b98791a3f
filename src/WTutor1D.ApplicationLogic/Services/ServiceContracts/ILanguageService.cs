/*
 * Contract for listing language names and for choosing a language or the start language. Each
 * choice is announced through LanguageChanged along with its text dictionary.
 */
using System;
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.AppEventArgs;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface ILanguageService
    {
        HashSet<string> GetLanguageTitles();
        void SetLanguage(string langName);
        void SetStartLanguage();
        event EventHandler<LanguageChangedEventArgs> LanguageChanged;
    }
}
