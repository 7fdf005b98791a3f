/*
 * Contract for decomposing values into tagged samples and reconstructing them, listing families
 * with their filter names, and selecting a filter. Each filter selection is announced through
 * FilterChanged.
 */
using System;
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.AppEventArgs;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface IWaveletService
    {
        IEnumerable<StateSample> WaveDec(IEnumerable<double> signal, uint endLevel);
        IEnumerable<double> WaveRec(IEnumerable<StateSample> signal);
        Dictionary<string, HashSet<string>> GetFamilyAndFilterTitles();
        void SetFilter(string familyName, string filterName);
        event EventHandler<FilterChangedEventArgs> FilterChanged;
    }
}
