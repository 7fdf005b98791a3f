/*
 * Contract for reading and writing string settings by key, plus a FlushSettings step.
 */
namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface IApplicationService
    {
        string GetSetting(string key);
        void SetSetting(string key, string value);
        void FlushSettings();
    }
}
