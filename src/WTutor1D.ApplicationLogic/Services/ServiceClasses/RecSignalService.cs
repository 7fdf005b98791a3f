/*
 * Keeps the reconstructed signal in step with the transformed signal. Its constructor subscribes
 * to both change events of the transform service. On either event it runs the inverse wavelet
 * transform on the current transform, stores the result and raises its own SignalChanged. A null
 * reconstruction, as happens before any filter is set or for an empty transform, leaves the
 * previous signal in place.
 */
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class RecSignalService : GeneralSignalService<double>
    {
        private ITransSignalService<StateSample> _transSignalService;
        private IWaveletService _waveService;

        public RecSignalService(ITransSignalService<StateSample> transSignalService, IWaveletService waveService)
        {
            _transSignalService = transSignalService;
            _waveService = waveService;
            _transSignalService.SignalChanged += TransSignalChangedHandler;
            _transSignalService.SignalPointChanged += TransSignalPointChangedHandler;
        }

        private void TransSignalChangedHandler(object sender, SignalChangedEventArgs<StateSample> e)
        {
            RecomputeRecSignal();
        }

        private void TransSignalPointChangedHandler(object sender, SignalPointChangedEventArgs<StateSample> e)
        {
            RecomputeRecSignal();
        }

        private void RecomputeRecSignal()
        {
            var recSignal = _waveService.WaveRec(_transSignalService.CurrentSignal);
            if (recSignal != null)
                SetSignal(recSignal);
        }
    }
}
