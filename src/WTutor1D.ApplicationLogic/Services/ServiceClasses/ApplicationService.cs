/*
 * Keeps the settings in memory as a string dictionary loaded once from the repository. GetSetting
 * and SetSetting touch only that copy, and nothing reaches storage until FlushSettings writes the
 * whole dictionary back.
 */
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class ApplicationService : IApplicationService
    {
        private IRepository _rep;
        private Dictionary<string, string> _settings;

        public ApplicationService(IRepository rep)
        {
            _rep = rep;
            // A null from the repository becomes an empty dictionary, so later lookups and writes
            // never meet null.
            _settings = _rep.GetSettings() ?? new Dictionary<string, string>();
        }

        public string GetSetting(string key)
        {
            // A missing key gives null rather than throwing.
            return _settings.TryGetValue(key, out var value) ? value : null;
        }

        public void SetSetting(string key, string value)
        {
            _settings[key] = value;
        }

        public void FlushSettings()
        {
            _rep.SaveSettings(_settings);
        }
    }
}
