/*
 * Contract for suppressing transform samples chosen by an ISuppressMode, with restoring inherited
 * from IRestoreService.
 */
using WTutor1D.ApplicationLogic.Services.ServiceClasses;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface ISuppressService : IRestoreService
    {
        void SuppressSignal(ISuppressMode mode);
    }
}
