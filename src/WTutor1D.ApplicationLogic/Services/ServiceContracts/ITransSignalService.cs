/*
 * Signal service for the transformed signal, with a start level and a setter for the decomposition
 * level.
 */
namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface ITransSignalService<TPoint> : ISignalService<TPoint>, IRestoreService
    {
        uint GetStartLevel();
        void SetLevel(uint level);
    }
}
