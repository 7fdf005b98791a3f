/*
 * xUnit tests for the data layer's readers and writers, each run in a fresh temporary working
 * directory from TestDirectory. They check the built-in Haar family and start signal, loading of
 * filter families, predefined signals, settings and languages from folders, the skipping of
 * invalid files, and the JSON helper's round trip.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using WTutor1D.DataLayer;
using WTutor1D.DataLayer.Accessors;
using WTutor1D.DataLayer.Helpers;
using WTutor1D.DataLayer.Schemas;
using Xunit;

namespace WTutor1D.Tests
{
    public class DataLayerTests : TestDirectory
    {
        [Fact]
        public void DefaultFamilyAndStartSignalLoadFromResources()
        {
            var family = new FilterAccessor().GetDefaultFamily();
            Assert.Equal(("Haar", 0), (family.FamilyName, family.Index));
            Assert.Equal("haar", family.Filters.Single().FilterName);
            // Haar's reconstruction low-pass filter is 1/√2 twice.
            Assert.Equal(new[] { 0.7071067811865476, 0.7071067811865476 }, family.Filters[0].LowPassRecFilter);

            var signal = new SignalAccessor().GetDefaultStartSignal();
            Assert.InRange(signal.Length, 2, 64);
            // A power of two has a single set bit, so length & (length - 1) is 0: 8 & 7 = 0, while
            // 6 & 5 = 4.
            Assert.Equal(0, signal.Length & (signal.Length - 1));
        }

        [Fact]
        public void ShippedFiltersLoadAndInvalidFilesAreSkipped()
        {
            // Beside the shipped files go three invalid ones: a Haar copy with
            // synthesisHighPassFilter renamed, one in another XML namespace, and one that is not
            // XML.
            CopyShipped("Filters");
            var haar = File.ReadAllText("Filters/Haar.xml");
            Write("Filters/Broken.xml", haar.Replace("synthesisHighPassFilter", "other"));
            Write("Filters/OtherNamespace.xml", haar.Replace("WTutor1D/filters", "WTutor1D/other"));
            Write("Filters/NoXml.xml", "no xml");

            var families = new FilterAccessor().GetUserFamilies().OrderBy(f => f.Index).ToList();

            // Only the two shipped families remain, ordered by their Index values.
            Assert.Equal(new[] { "Haar", "Daubechies" }, families.Select(f => f.FamilyName));
            Assert.Equal(new[] { "db2", "db3", "db4" }, families[1].Filters.Select(f => f.FilterName));
            // Every decomposition low-pass filter is the reconstruction low-pass filter reversed.
            Assert.All(families.SelectMany(f => f.Filters), f => Assert.Equal(f.LowPassRecFilter.Reverse(), f.LowPassDecFilter));
        }

        [Fact]
        public void PredefinedSignalsTakeNameAndLengthFromFileName()
        {
            // Names end in _length; only Ramp_up_4 holds as many values as its name says,
            // No_length has no length, StartSignal is kept out and Not_numbers_2 holds no numbers.
            WriteSignal("Signals/Ramp_up_4", 1, 2, 3.5, 4);
            WriteSignal("Signals/Too_short_4", 1, 2, 3);
            WriteSignal("Signals/No_length", 1, 2);
            WriteSignal("Signals/StartSignal", 1, 2);
            Write("Signals/Not_numbers_2", "a" + System.Environment.NewLine + "b");

            var signal = new SignalAccessor().LoadPredefinedSignals().Single();

            // Underscores in the file name become spaces.
            Assert.Equal("Ramp up", signal.Item1);
            Assert.Equal(new[] { 1, 2, 3.5, 4 }, signal.Item2);
        }

        [Fact]
        public void SettingsWrittenAreReadBack()
        {
            var accessor = new SettingsAccessor();
            // With no settings written yet, GetSettings gives null.
            Assert.Null(accessor.GetSettings());

            accessor.SetSettings(new XmlSettings { Settings = new[] { new XmlSetting { Key = "Language", Value = "English" } } });

            // A new accessor must read the settings back from storage.
            var setting = new SettingsAccessor().GetSettings().Settings.Single();
            Assert.Equal(("Language", "English"), (setting.Key, setting.Value));
        }

        [Fact]
        public void JsonHelperRoundTripsAndRejectsMalformedJson()
        {
            var json = JsonHelper.Serialize(new XmlSetting { Key = "k", Value = "v" });

            Assert.Equal("v", JsonHelper.Deserialize<XmlSetting>(json).Value);
            // Truncated JSON yields null instead of throwing.
            Assert.Null(JsonHelper.Deserialize<XmlSetting>("{ \"Key\": "));
        }

        [Fact]
        public void ShippedLanguagesHoldEveryKeyTheWindowsShow()
        {
            CopyShipped("Languages");
            var windows = Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Shipped", "Windows"), "*.xaml*", SearchOption.AllDirectories);
            // Collects keys used as CurrentLanguage["key"] or CurrentLanguage?[key] in the shipped
            // window files, e.g. messageOpenFailed.
            var keys = windows.SelectMany(path => Regex.Matches(File.ReadAllText(path), @"CurrentLanguage\??\[""?(\w+)"))
                .Select(match => match.Groups[1].Value).Distinct().ToList();

            var languages = new LanguageAccessor().GetUserLanguages();

            Assert.Equal(new[] { "English", "Slovenčina" }, languages.Select(l => l.Header).OrderBy(h => h));
            Assert.Contains("messageOpenFailed", keys);
            // Every language must translate every collected key.
            Assert.All(languages, lang => Assert.Empty(keys.Except(lang.Translations.Select(t => t.Key))));
        }

        [Fact]
        public void DataStorageHoldsDefaultHaarOrTheFamiliesItsFolderHolds()
        {
            // With no filters folder beside the test binaries, DataStorage holds only the built-in
            // Haar family.
            var family = new DataStorage().XMLWaveletFamilies.Single();

            Assert.Equal("Haar", family.FamilyName);
            Assert.Equal("haar", family.Filters.Single().FilterName);

            // Files that are no xml, or do not deserialize, are skipped.
            var folder = Path.Combine(System.AppContext.BaseDirectory, "filters");
            try
            {
                // The folder lies under AppContext.BaseDirectory, not the temporary working
                // directory, so finally deletes it for later tests.
                CopyShipped("Filters", folder);
                File.WriteAllText(Path.Combine(folder, "NoXml.xml"), "no xml");
                File.WriteAllText(Path.Combine(folder, "OtherNamespace.xml"),
                    File.ReadAllText(Path.Combine(folder, "Haar.xml")).Replace("WTutor1D/filters", "WTutor1D/other"));

                // The default schema, then the folder's own.
                Assert.Equal(new[] { "Haar", "Daubechies" }, new DataStorage().XMLWaveletFamilies.Select(f => f.FamilyName));
                // The result must stay the same once the folder holds its own copy of the schema.
                File.Copy(Path.Combine(System.AppContext.BaseDirectory, "Shipped", "filters_schema.xsd"), Path.Combine(folder, "filters_schema.xsd"));
                Assert.Equal(new[] { "Haar", "Daubechies" }, new DataStorage().XMLWaveletFamilies.Select(f => f.FamilyName));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
