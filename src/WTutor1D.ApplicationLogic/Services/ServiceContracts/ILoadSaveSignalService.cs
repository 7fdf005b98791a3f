/*
 * Contract for loading predefined or file signals, installing the start signal, and saving a
 * signal to a path with a success flag.
 */
using System;
using System.Collections.Generic;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface ILoadSaveSignalService
    {
        IEnumerable<Tuple<string, double[]>> LoadPredefSignals();
        double[] LoadSignal(string path);
        void SetStartSignal();
        bool SaveSignal(string path, double[] signal);
    }
}
