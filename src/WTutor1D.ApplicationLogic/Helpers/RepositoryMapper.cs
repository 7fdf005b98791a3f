/*
 * Converts the data layer's XML schema objects into application objects: wavelet families,
 * filters, language dictionaries and settings dictionaries. Each Map overload handles one type.
 * Settings map in both directions, so they can be read and then written back.
 */
using System.Collections.Generic;
using System.Linq;
using WTutor1D.DataLayer;
using WTutor1D.DataLayer.Schemas;

namespace WTutor1D.ApplicationLogic.Helpers
{
    public static class RepositoryMapper
    {
        /// <summary>
        /// Filters are projected with a deferred Select, so the mapping runs again each time
        /// WaveletFilters is enumerated.
        /// </summary>
        public static WaveletFamily Map(XmlFamily from) => new WaveletFamily
        {
            Name = from.FamilyName,
            WaveletFilters = from.Filters.Select(p => Map(p))
        };

        /// <summary>
        /// Only the low-pass decomposition coefficients are copied into a new list. The other three
        /// are assigned directly from the XML object.
        /// </summary>
        public static WaveletFilter Map(XmlFilter from) => new WaveletFilter
        {
            Name = from.FilterName,
            DecLowPassCoeffs = from.LowPassDecFilter.ToList(),
            DecHighPassCoeffs = from.HighPassDecFilter,
            RecLowPassCoeffs = from.LowPassRecFilter,
            RecHighPassCoeffs = from.HighPassRecFilter
        };

        /// <summary>
        /// A repeated translation key makes ToDictionary throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> Map(XmlLanguage from) =>
            from.Translations.ToDictionary(t => t.Key, t => t.Value);

        /// <summary>
        /// A null input yields null rather than an empty dictionary. The reverse overload below
        /// does the same.
        /// </summary>
        public static Dictionary<string, string> Map(XmlSettings from)
        {
            if (from == null)
                return null;
            return from.Settings.ToDictionary(xmlSetting => xmlSetting.Key, xmlSetting => xmlSetting.Value);
        }

        public static XmlSettings Map(Dictionary<string, string> from)
        {
            if (from == null)
                return null;
            return new XmlSettings
            {
                Settings = from.Select(pair => new XmlSetting() { Key = pair.Key, Value = pair.Value })
                .ToArray()
            };
        }
    }
}
