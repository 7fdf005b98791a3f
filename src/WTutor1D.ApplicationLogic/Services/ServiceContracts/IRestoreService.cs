/*
 * Contract for services that can return their signal to a kept earlier state.
 */
namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface IRestoreService
    {
        void Restore();
    }
}
