/*
 * Loads and saves raw signals through the repository, accepting only lengths that the
 * original-signal service calls valid. Predefined signals with bad lengths are dropped, and a
 * loaded file of bad length yields null. The start signal falls back to the repository default
 * when the stored one is missing or invalid. SetStartSignal pushes the result into the
 * original-signal service, which starts the chain of recomputations in the listening services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class LoadSaveSignalService : ILoadSaveSignalService
    {
        private IRepository _rep;
        private IOrigSignalService<double> _origSignalService;

        internal LoadSaveSignalService(IRepository rep, IOrigSignalService<double> origSignalService)
        {
            _rep = rep;
            _origSignalService = origSignalService;
        }

        public IEnumerable<Tuple<string, double[]>> LoadPredefSignals()
        {
            return _rep.GetPredefinedSignals().Where(t => _origSignalService.IsValidLength(t.Item2.Length));
        }

        public double[] LoadSignal(string path)
        {
            var signal = _rep.GetSignal(path);
            if (signal == null) return null;
            // For example, a 48-sample file is rejected here because 48 is not a power of two.
            if (!_origSignalService.IsValidLength(signal.Length)) return null;
            
            return signal;
        }

        public void SetStartSignal()
        {
            var startSignal = LoadStartSignal();
            _origSignalService.SetSignal(startSignal);
        }

        private double[] LoadStartSignal()
        {
            var signal = _rep.GetStartSignal();
            // The default start signal is not length-checked here. OrigSignalService.SetSignal
            // throws ArgumentException if its length is invalid.
            if (signal == null || !_origSignalService.IsValidLength(signal.Length))
                signal = _rep.GetDefaultStartSignal();
            return signal;
        }

        public bool SaveSignal(string path, double[] signal)
        {
            return _rep.SaveSignal(path, signal);
        }
    }
}
