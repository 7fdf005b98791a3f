/*
 * Implements the repository contract by forwarding to four data-layer accessors, one each for
 * signals, settings, filters and languages, and converting their results with RepositoryMapper.
 * Signal arrays pass straight through, settings are mapped in both directions, and families and
 * languages are only read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.Helpers;
using WTutor1D.DataLayer.Accessors;

namespace WTutor1D.ApplicationLogic
{
    internal class Repository : IRepository
    {
        private readonly SignalAccessor _signalAccessor = new SignalAccessor();
        private readonly SettingsAccessor _settingsAccessor = new SettingsAccessor();
        private readonly FilterAccessor _filterAccessor = new FilterAccessor();
        private readonly LanguageAccessor _languageAccessor = new LanguageAccessor();

        public double[] GetSignal(string path) => _signalAccessor.GetSignal(path);

        public double[] GetStartSignal() => _signalAccessor.GetStartSignal();

        public double[] GetDefaultStartSignal() => _signalAccessor.GetDefaultStartSignal();

        /// <summary>
        /// The accessor takes the signal before the path, the reverse of this method's order.
        /// </summary>
        public bool SaveSignal(string path, double[] signal) => _signalAccessor.SaveSignal(signal, path);

        public IEnumerable<Tuple<string, double[]>> GetPredefinedSignals() => _signalAccessor.LoadPredefinedSignals();

        public Dictionary<string, string> GetSettings() => RepositoryMapper.Map(_settingsAccessor.GetSettings());

        public void SaveSettings(Dictionary<string, string> settings) => _settingsAccessor.SetSettings(RepositoryMapper.Map(settings));

        public List<WaveletFamily> GetUserFamilies()
        {
            // Families are sorted by their stored Index before mapping, so the list follows that
            // field and not the order they were loaded in.
            return _filterAccessor.GetUserFamilies().OrderBy(family => family.Index)
                .Select(family => RepositoryMapper.Map(family)).ToList();
        }

        public WaveletFamily GetDefaultFamily() => RepositoryMapper.Map(_filterAccessor.GetDefaultFamily());

        public Dictionary<string, Dictionary<string, string>> GetUserLanguages()
        {
            // Keys the result by each language's Header; two languages with the same header make
            // ToDictionary throw.
            return _languageAccessor.GetUserLanguages().ToDictionary(lang => lang.Header, lang => RepositoryMapper.Map(lang));
        }
    }
}
