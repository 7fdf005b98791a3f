/*
 * xUnit tests that drive the ServiceManager's services the way the main window does and check the
 * original, transformed and reconstructed signals. WriteFiles puts the shipped filters, a
 * 16-sample start signal and two minimal languages into the temporary working directory, and Start
 * calls the services in the window's start order. Most tests then change one thing through a
 * service and compare the services' CurrentSignal with values worked out by hand for the Haar
 * filter. Values that pass through the transform are compared with a tolerance, others exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic;
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Services;
using WTutor1D.ApplicationLogic.Services.ServiceClasses;
using WTutor1D.ApplicationLogic.SignalProcessing;
using WTutor1D.DataLayer.Accessors;
using Xunit;

namespace WTutor1D.Tests
{
    public class ServiceTests : TestDirectory
    {
        /// <summary>
        /// Sixteen samples, a power of two, rising 1..8 then falling 8..1; at level one its Haar
        /// pairs (1,2), (3,4) and so on differ by 1 each.
        /// </summary>
        private static readonly double[] StartSignal = { 1, 2, 3, 4, 5, 6, 7, 8, 8, 7, 6, 5, 4, 3, 2, 1 };

        private static void WriteFiles()
        {
            CopyShipped("Filters");
            WriteSignal("Signals/StartSignal", StartSignal);
            foreach (var (name, file) in new[] { ("English", "Languages/English.xml"), ("Slovak", "Languages/Slovak.xml") })
            {
                // Each language translates only menuFile, as "<name> file".
                Write(file, $"<lang xmlns=\"http://www.wtutor.example/WTutor1D/languages\" header=\"{name}\">" +
                    $"<trans key=\"menuFile\" value=\"{name} file\" /></lang>");
            }
        }

        // Starts the services in the order the main window does.
        private static ServiceManager Start(ServiceManager manager = null)
        {
            // A ready manager can be passed in, so that handlers attached before starting see the
            // start events.
            manager = manager ?? new ServiceManager();
            manager.LanguageService.SetStartLanguage();
            // Like FamilyBox at index 0: the first family and its first filter.
            var family = manager.WaveletService.GetFamilyAndFilterTitles().First();
            manager.WaveletService.SetFilter(family.Key, family.Value.First());
            manager.TransSignalService.SetLevel(manager.TransSignalService.GetStartLevel());
            manager.LoadSaveSignalService.SetStartSignal();
            return manager;
        }

        private static double[] Values(ServiceManager manager) => manager.TransSignalService.CurrentSignal.Select(s => s.Value).ToArray();

        /// <summary>
        /// Range names such as A1 and D1, one per range in order.
        /// </summary>
        private static IEnumerable<string> Headers(ServiceManager manager) =>
            manager.TransSignalService.CurrentSignal.Select(s => s.RangeHeader.ToString()).Distinct();

        /// <summary>
        /// Elementwise comparison with tolerance 1e-9.
        /// </summary>
        private static void AssertClose(IEnumerable<double> expected, IEnumerable<double> actual) =>
            Assert.Equal(expected, actual, (a, b) => Math.Abs(a - b) < 1e-9);

        [Fact]
        public void StartShowsTheStartSignalItsTransformAndReconstruction()
        {
            WriteFiles();
            var manager = Start();

            var titles = manager.WaveletService.GetFamilyAndFilterTitles();
            Assert.Equal(new[] { "Haar", "Daubechies" }, titles.Keys);
            Assert.Equal(new[] { "db2", "db3", "db4" }, titles["Daubechies"]);
            Assert.Equal(StartSignal, manager.OrigSignalService.CurrentSignal);
            // The start level gives one decomposition level: approximation A1, then detail D1.
            Assert.Equal(new[] { "A1", "D1" }, Headers(manager));
            // The untouched transform reconstructs the start signal.
            AssertClose(StartSignal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void StartWithoutUsableFilesTakesTheDefaults()
        {
            // Once with no files at all, once with a start signal of refused length 3.
            foreach (var startSignal in new[] { null, new double[] { 1, 2, 3 } })
            {
                if (startSignal != null)
                    WriteSignal("Signals/StartSignal", startSignal);
                var manager = new ServiceManager();
                // Without language files no LanguageChanged may be raised.
                manager.LanguageService.LanguageChanged += (s, e) => Assert.Fail("No language to set.");
                Start(manager);

                // In both runs the built-in default start signal is used.
                Assert.Equal(new SignalAccessor().GetDefaultStartSignal(), manager.OrigSignalService.CurrentSignal);
                // Without a filters folder only the built-in Haar family is offered.
                Assert.Equal("haar", manager.WaveletService.GetFamilyAndFilterTitles()["Haar"].Single());
            }
        }

        [Fact]
        public void FilterChangeRecomputesTransformKeepingReconstruction()
        {
            WriteFiles();
            var manager = Start();
            FilterChangedEventArgs changed = null;
            manager.WaveletService.FilterChanged += (s, e) => changed = e;
            var before = Values(manager);

            manager.WaveletService.SetFilter("Daubechies", "db3");

            Assert.Equal(("db3", "Daubechies"), (changed.WaveletFilter.Name, changed.WaveletFamilyName));
            // The scaling function's samples, summed and divided by 64, give an integral of 1.
            Assert.Equal(1, changed.WaveletFunctions.RecScalFunction.Sum() / 64, 9);
            // The db3 coefficients differ from Haar's, yet the reconstruction still equals the
            // start signal.
            Assert.NotEqual(before, Values(manager));
            AssertClose(StartSignal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void LevelSetsTheRangesAndALevelTooHighIsIgnored()
        {
            WriteFiles();
            var manager = Start();

            // Level 3 on 16 samples gives A3, D3, D2, D1 with 2, 2, 4 and 8 coefficients.
            manager.TransSignalService.SetLevel(3);
            var level3 = manager.TransSignalService.CurrentSignal;
            // 16 samples allow at most level 4, as log2 16 = 4; level 5 is ignored, leaving the
            // very same CurrentSignal instance.
            manager.TransSignalService.SetLevel(5);

            Assert.Equal(new[] { 2, 2, 4, 8 }, level3.GroupBy(s => s.RangeHeader).Select(g => g.Count()));
            Assert.Same(level3, manager.TransSignalService.CurrentSignal);
            AssertClose(StartSignal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void DraggingAnOriginalPointIsFollowedAndRestored()
        {
            WriteFiles();
            var manager = Start();

            // Sample 3 is set to 10; the reconstruction must equal the changed signal.
            manager.OrigSignalService.SetSignal(3, 10.0);

            var dragged = StartSignal.ToArray();
            dragged[3] = 10;
            AssertClose(dragged, manager.RecSignalService.CurrentSignal);

            manager.OrigSignalService.Restore();
            Assert.Equal(StartSignal, manager.OrigSignalService.CurrentSignal);
            AssertClose(StartSignal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void DraggingACoefficientIsFollowedAndRestored()
        {
            WriteFiles();
            var manager = Start();
            var decomposition = Values(manager);
            var first = manager.TransSignalService.CurrentSignal.First();

            // Haar: raising A1's first coefficient by √2 adds √2 · 1/√2 = 1 to samples 0 and 1 of
            // the reconstruction.
            manager.TransSignalService.SetSignal(0, new StateSample(first.Value + Math.Sqrt(2), first.RangeHeader));

            var expected = StartSignal.ToArray();
            expected[0] += 1;
            expected[1] += 1;
            AssertClose(expected, manager.RecSignalService.CurrentSignal);
            // Changing a coefficient keeps the ranges.
            Assert.Equal(new[] { "A1", "D1" }, Headers(manager));

            // Restore returns the coefficients to the decomposition of the original signal.
            manager.TransSignalService.Restore();
            AssertClose(decomposition, Values(manager));
            AssertClose(StartSignal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void SuppressionZeroesAndMarksExactlyTheModesSamples()
        {
            WriteFiles();
            var manager = Start();
            var decomposition = Values(manager);
            // At level one A1 holds indices 0 to 7 and D1 indices 8 to 15.
            var details = Enumerable.Range(8, 8);

            // Applies a mode, then checks that exactly the expected indices are marked Suppressed
            // and zeroed while all others keep their value.
            void Check(ISuppressMode mode, IEnumerable<int> expected)
            {
                manager.SuppressService.SuppressSignal(mode);
                var signal = manager.TransSignalService.CurrentSignal.ToArray();
                Assert.Equal(expected, Enumerable.Range(0, 16).Where(i => signal[i].Suppressed));
                Assert.Equal(decomposition.Select((v, i) => expected.Contains(i) ? 0 : v), signal.Select(s => s.Value));
            }

            // With Haar every D1 coefficient has magnitude 1/√2 ≈ 0.71, the smallest eight of
            // sixteen, so 50 percent suppresses D1.
            Check(PercentageMode.Create(50), details);
            // A1 is (x0 + x1)/√2: 3/√2 ≈ 2.12 at indices 0 and 7, the others from 7/√2 ≈ 4.95 up,
            // so threshold 3 adds those two to D1.
            Check(ThresholdMode.Create(3), new[] { 0, 7 }.Concat(details));
            // NoneMode undoes the earlier marks: nothing is suppressed.
            Check(NoneMode.Create(), new int[0]);
            Check(RangeMode.Create(new[] { new RangeHeader(RangeType.Detail, 1) }), details);
            // With D1 zeroed each pair becomes its mean, e.g. 1, 2 give 1.5, 1.5: sample i
            // averages StartSignal[i - i % 2] and the one after it.
            AssertClose(StartSignal.Select((v, i) => (StartSignal[i - i % 2] + StartSignal[i - i % 2 + 1]) / 2), manager.RecSignalService.CurrentSignal);

            // Restore clears every Suppressed flag and brings the original coefficients back.
            manager.SuppressService.Restore();
            Assert.DoesNotContain(manager.TransSignalService.CurrentSignal, s => s.Suppressed);
            AssertClose(decomposition, Values(manager));
            AssertClose(StartSignal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void SignalLengthChangesByTheChosenMode()
        {
            WriteFiles();
            var manager = Start();
            var signal = new double[] { 1, 2, 3, 4 };

            // Each call resets the original signal to 1, 2, 3, 4 before changing its length.
            double[] Lengthen(LengthenType type, int length)
            {
                manager.OrigSignalService.SetSignal(signal);
                manager.SignalLengthenService.Type = type;
                manager.SignalLengthenService.SetLength(length);
                return manager.OrigSignalService.CurrentSignal.ToArray();
            }

            // Zeros pads with zeros, Repeat tiles copies, Mirror alternates the signal with its
            // reverse, and a length of 2 keeps the first two samples.
            Assert.Equal(new double[] { 1, 2, 3, 4, 0, 0, 0, 0 }, Lengthen(LengthenType.Zeros, 8));
            Assert.Equal(new double[] { 1, 2, 3, 4, 1, 2, 3, 4 }, Lengthen(LengthenType.Repeat, 8));
            Assert.Equal(new double[] { 1, 2, 3, 4, 4, 3, 2, 1, 1, 2, 3, 4, 4, 3, 2, 1 }, Lengthen(LengthenType.Mirror, 16));
            Assert.Equal(new double[] { 1, 2 }, Lengthen(LengthenType.Mirror, 2));
            // Length 6 throws ArgumentException and leaves the signal as set just before.
            Assert.Throws<ArgumentException>(() => Lengthen(LengthenType.Zeros, 6));
            Assert.Equal(signal, manager.OrigSignalService.CurrentSignal);
            AssertClose(signal, manager.RecSignalService.CurrentSignal);
        }

        [Fact]
        public void LoadGivesOnlyValidSignals()
        {
            WriteFiles();
            // valid has 8 samples, refused 3, malformed holds a non-number, and missing does not
            // exist; the last three load as null.
            WriteSignal("valid", 1, 2, 3, 4, 5, 6, 7, 8);
            WriteSignal("refused", 1, 2, 3);
            Write("malformed", "1\nx\n");
            var manager = Start();

            Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6, 7, 8 }, manager.LoadSaveSignalService.LoadSignal("valid"));
            Assert.Null(manager.LoadSaveSignalService.LoadSignal("refused"));
            Assert.Null(manager.LoadSaveSignalService.LoadSignal("malformed"));
            Assert.Null(manager.LoadSaveSignalService.LoadSignal("missing"));
        }

        [Fact]
        public void SavedSignalLoadsBack()
        {
            WriteFiles();
            var manager = Start();
            // Negative, fractional and tiny values must survive saving and loading exactly.
            var signal = new[] { 0.125, -3, 1e-7, 42 };

            // SaveSignal reports success with true.
            Assert.True(manager.LoadSaveSignalService.SaveSignal("saved", signal));
            Assert.Equal(signal, manager.LoadSaveSignalService.LoadSignal("saved"));
        }

        [Fact]
        public void PredefinedSignalsLeaveOutRefusedLengths()
        {
            WriteFiles();
            // Odd_3 has length 3, which is refused, so only Ramp up remains.
            WriteSignal("Signals/Ramp_up_4", 1, 2, 3, 4);
            WriteSignal("Signals/Odd_3", 1, 2, 3);
            var manager = Start();

            var signal = manager.LoadSaveSignalService.LoadPredefSignals().Single();

            Assert.Equal("Ramp up", signal.Item1);
            Assert.Equal(new double[] { 1, 2, 3, 4 }, signal.Item2);
        }

        [Fact]
        public void LanguageIsSetAndKeptForTheNextStart()
        {
            WriteFiles();
            // Collects the LanguageChanged events of every start below, in order.
            var changes = new List<LanguageChangedEventArgs>();
            ServiceManager StartListening()
            {
                var started = new ServiceManager();
                started.LanguageService.LanguageChanged += (s, e) => changes.Add(e);
                return Start(started);
            }

            var manager = StartListening();
            Assert.Equal(new[] { "English", "Slovak" }, manager.LanguageService.GetLanguageTitles().OrderBy(t => t));
            // The first start raises exactly one change, to one of the present languages.
            Assert.Contains(changes.Single().LanguageName, manager.LanguageService.GetLanguageTitles());

            manager.LanguageService.SetLanguage("Slovak");
            Assert.Equal(("Slovak", "Slovak file"), (changes[1].LanguageName, changes[1].Language["menuFile"]));
            // Flushing stores the choice, so the next start raises Slovak.
            manager.ApplicationService.FlushSettings();

            StartListening();
            Assert.Equal("Slovak", changes[2].LanguageName);

            // With the Slovak file gone, the next start takes English, the only language left.
            System.IO.File.Delete("Languages/Slovak.xml");
            StartListening();
            Assert.Equal("English", changes[3].LanguageName);
        }

        [Fact]
        public void FlushedSettingIsReadByTheNextStart()
        {
            // A setting set and flushed by one manager is read by a new one; a key never set gives
            // null.
            var manager = new ServiceManager();
            manager.ApplicationService.SetSetting("key", "value");
            manager.ApplicationService.FlushSettings();

            var next = new ServiceManager();
            Assert.Equal("value", next.ApplicationService.GetSetting("key"));
            Assert.Null(next.ApplicationService.GetSetting("other"));
        }
    }
}
