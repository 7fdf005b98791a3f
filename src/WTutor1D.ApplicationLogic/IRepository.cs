/*
 * Storage contract for signals, settings, wavelet families and languages. LoadSaveSignalService,
 * OrigSignalService and WaveletService take it in their constructors.
 */
using System;
using System.Collections.Generic;

namespace WTutor1D.ApplicationLogic
{
    interface IRepository
    {
        double[] GetSignal(string path);
        double[] GetStartSignal();
        double[] GetDefaultStartSignal();
        bool SaveSignal(string path, double[] signal);
        Dictionary<string, string> GetSettings();
        void SaveSettings(Dictionary<string, string> settings);
        List<WaveletFamily> GetUserFamilies();
        WaveletFamily GetDefaultFamily();
        Dictionary<string, Dictionary<string, string>> GetUserLanguages();
        IEnumerable<Tuple<string, double[]>> GetPredefinedSignals();
    }
}
