/*
 * Holds the wavelet decomposition of the original signal at a chosen level, as samples tagged with
 * their ranges. It recomputes when the original signal changes (whole or one point), when the
 * filter changes, when the level is set, and when Restore is called. Nothing is computed until
 * SetLevel has been called once, because the level starts unset. A null decomposition keeps the
 * previous transform; this happens when no filter is set or the level is too deep.
 */
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class TransSignalService : GeneralSignalService<StateSample>, ITransSignalService<StateSample>
    {
        private uint? _currentLevel = null;
        /// <summary>
        /// The level offered to callers first. Reading it does not set _currentLevel.
        /// </summary>
        private const uint _startLevel = 1;

        private IOrigSignalService<double> _origSignalService;
        private IWaveletService _waveService;

        public TransSignalService(IOrigSignalService<double> origSignalService, IWaveletService waveService)
        {
            _origSignalService = origSignalService;
            _waveService = waveService;

            _origSignalService.SignalChanged += OrigSignalChangedHandler;
            _waveService.FilterChanged += FilterChangedHandler;
            _origSignalService.SignalPointChanged += OrigSignalPointChangedHandler;
        }

        public uint GetStartLevel()
        {
            return _startLevel;
        }

        public void SetLevel(uint newLevel)
        {
            _currentLevel = newLevel;
            RecomputeTransSignal();
        }

        /// <summary>
        /// Recomputes from the original signal, replacing any edits made directly to the transform.
        /// </summary>
        public void Restore() => RecomputeTransSignal();

        private void OrigSignalChangedHandler(object sender, SignalChangedEventArgs<double> e)
        {
            RecomputeTransSignal();
        }

        private void OrigSignalPointChangedHandler(object sender, SignalPointChangedEventArgs<double> e)
        {
            RecomputeTransSignal();
        }

        private void FilterChangedHandler(object sender, FilterChangedEventArgs e)
        {
            RecomputeTransSignal();
        }

        private void RecomputeTransSignal()
        {
            if (!_currentLevel.HasValue)
                return;

            // Storing the result raises SignalChanged, so subscribers such as the reconstruction
            // service run next.
            var transSignal = _waveService.WaveDec(_origSignalService.CurrentSignal, _currentLevel.Value);
            if(transSignal != null)
                this.SetSignal(transSignal);
        }
    }
}
