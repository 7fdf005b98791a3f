/*
 * Zeroes the transformed-signal coefficients that a suppress mode selects and flags them as
 * Suppressed, then writes the signal back.
 */
using System.Linq;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class SuppressService : ISuppressService
    {
        private ITransSignalService<StateSample> _transSignalService;

        public SuppressService(ITransSignalService<StateSample> transSignalService)
        {
            _transSignalService = transSignalService;
        }

        public void SuppressSignal(ISuppressMode mode)
        {
            // Restore is called before the signal is read, so the mode picks its indices from the
            // restored state.
            _transSignalService.Restore();
            var signal = _transSignalService.CurrentSignal.ToArray();
            foreach (var index in mode.GetIndices(signal))
            {
                // Each sample becomes a new one with value zero that keeps its range header, so it
                // stays in its range; a repeated index just writes the same sample again.
                signal[index] = new StateSample(0, signal[index].RangeHeader) { Suppressed = true };
            }

            // The modified copy is written back in one call.
            _transSignalService.SetSignal(signal);
        }

        public void Restore() => _transSignalService.Restore();
    }
}
