/*
 * Signal service for the original signal. It can restore a kept signal and exposes the allowed
 * length bounds and a length check.
 */
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface IOrigSignalService<TPoint> : ISignalService<TPoint>, IRestoreService
    {
        int MinLength { get; }
        int MaxLength { get; }
        bool IsValidLength(int length);
    }
}
