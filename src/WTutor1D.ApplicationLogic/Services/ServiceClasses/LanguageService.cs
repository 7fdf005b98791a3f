/*
 * Loads every language table once at construction and switches between them. It stores the chosen
 * name as the Language setting and raises LanguageChanged with that language's strings.
 * SetStartLanguage restores the saved choice, and falls back to the first loaded language when
 * none is saved or the saved one is no longer present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class LanguageService : ILanguageService
    {
        private const string LanguageKey = "Language";

        private Dictionary<string, Dictionary<string, string>> _languages;
        private IApplicationService _appService;

        public event EventHandler<LanguageChangedEventArgs> LanguageChanged;

        public LanguageService(IRepository rep, IApplicationService appService)
        {
            _languages = rep.GetUserLanguages();
            _appService = appService;
        }

        public HashSet<string> GetLanguageTitles()
        {
            // Returns a copy of the names, so callers can't change the stored keys through it.
            return new HashSet<string>(_languages.Keys);
        }

        public void SetLanguage(string langName)
        {
            _appService.SetSetting(LanguageKey, langName);
            // An unknown name throws KeyNotFoundException here, after the setting has been
            // written.
            OnLanguageChanged(langName, _languages[langName]);
        }

        public void SetStartLanguage()
        {
            // With no languages there is nothing to fall back on, so no event is raised.
            if (_languages.Count == 0)
                return;

            var langName = _appService.GetSetting(LanguageKey);
            // First() takes whichever key the dictionary enumerates first.
            SetLanguage(langName != null && _languages.ContainsKey(langName) ? langName : _languages.Keys.First());
        }

        protected virtual void OnLanguageChanged(string langName, Dictionary<string, string> language)
        {
            LanguageChanged?.Invoke(this, new LanguageChangedEventArgs(langName, language));
        }
    }
}
