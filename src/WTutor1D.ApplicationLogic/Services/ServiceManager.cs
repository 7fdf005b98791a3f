/*
 * The constructor builds each service after the ones it takes, so OrigSignalService and
 * WaveletService exist before TransSignalService, which RecSignalService and SuppressService then
 * share. All services share one Repository, and each property returns the same instance for the
 * manager's lifetime.
 */
using WTutor1D.ApplicationLogic.Services.ServiceClasses;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services
{
    // Creates the repository and every service, and hands each the collaborators it asks for.
    public class ServiceManager
    {
        public ServiceManager()
        {
            var rep = new Repository();
            ApplicationService = new ApplicationService(rep);
            // Built after ApplicationService, because it reads and writes the Language setting
            // through it.
            LanguageService = new LanguageService(rep, ApplicationService);
            WaveletService = new WaveletService(rep);
            OrigSignalService = new OrigSignalService(rep);
            // Takes the same original-signal and wavelet instances that other services hold, so
            // all of them see one state.
            TransSignalService = new TransSignalService(OrigSignalService, WaveletService);
            RecSignalService = new RecSignalService(TransSignalService, WaveletService);
            LoadSaveSignalService = new LoadSaveSignalService(rep, OrigSignalService);
            // Gets the same TransSignalService instance that RecSignalService was given.
            SuppressService = new SuppressService(TransSignalService);
            SignalLengthenService = new SignalLengthenService(OrigSignalService);
        }

        public IOrigSignalService<double> OrigSignalService { get; }
        public ITransSignalService<StateSample> TransSignalService { get; }
        public ISignalService<double> RecSignalService { get; }
        public IWaveletService WaveletService { get; }
        public ILoadSaveSignalService LoadSaveSignalService { get; }
        public ISuppressService SuppressService { get; }
        public ISignalLengthenService SignalLengthenService { get; }
        public ILanguageService LanguageService { get; }
        public IApplicationService ApplicationService { get; }
    }
}
