/*
 * Owns the available wavelet families and the transform object, and performs decomposition and
 * reconstruction for the signal services. Families are loaded from the repository at construction,
 * and the default family is added when the user list is empty. SetFilter must be called before
 * WaveDec or WaveRec return anything, because until then the transform is null and both return
 * null. Changing the filter raises FilterChanged, which makes dependent services recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Helpers;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class WaveletService : IWaveletService
    {
        private WaveletTransform _wTransform;
        private readonly IRepository _rep;
        private readonly List<WaveletFamily> _allFamilies;

        public event EventHandler<FilterChangedEventArgs> FilterChanged;

        public WaveletService(IRepository rep)
        {
            _rep = rep;
            _allFamilies = _rep.GetUserFamilies();

            // GetUserFamilies must return a non-null list. If it is empty, it is filled with the
            // single default family.
            if (_allFamilies.Count == 0)
                _allFamilies.Add(_rep.GetDefaultFamily());
        }

        public void SetFilter(string familyName, string filterName)
        {
            var newFilter = ChooseFilter(familyName, filterName);
            // The first selection creates the transform; later selections reuse it and only swap
            // the filter.
            if (_wTransform == null)
                _wTransform = new WaveletTransform(newFilter);
            else
                _wTransform.ChangeFilter(newFilter);

            OnFilterChanged(_wTransform.Filter, _wTransform.Functions, familyName);
        }

        public IEnumerable<StateSample> WaveDec(IEnumerable<double> signal, uint endLevel)
        {
            if (_wTransform == null || signal == null)
                return null;

            // The level cap is the base-2 logarithm of the sample count, truncated by the cast to
            // uint. An endLevel above this cap yields null.
            var maxLevel = (uint)Math.Log(signal.Count(), 2);
            if (endLevel > maxLevel)
                return null;

            // The ranged result is flattened into tagged samples for the transform service.
            return SignalHelper.Map(_wTransform.WaveDec(signal.ToArray(), maxLevel, endLevel));
        }

        public IEnumerable<double> WaveRec(IEnumerable<StateSample> signal)
        {
            if (_wTransform == null || signal == null)
                return null;

            RangedSignal rSignal = SignalHelper.Map(signal);
            // A sample sequence that groups into zero ranges returns null instead of being
            // reconstructed.
            if (rSignal.RangeCount == 0)
                return null;
            return _wTransform.WaveRec(rSignal);
        }

        public Dictionary<string, HashSet<string>> GetFamilyAndFilterTitles()
        {
            // ToDictionary throws if two families share a name. Duplicate filter names within one
            // family collapse into one entry in the HashSet.
            return _allFamilies.ToDictionary(family => family.Name,
                                family => new HashSet<string>(family.WaveletFilters
                                            .Select(filter => filter.Name)));
        }

        private WaveletFilter ChooseFilter(string familyName, string filterName)
        {
            // Single throws InvalidOperationException when no family or filter has the name, or
            // when more than one does. Names should therefore come from GetFamilyAndFilterTitles.
            var selectedFamily = _allFamilies.Single(family => family.Name == familyName);
            return selectedFamily.WaveletFilters.Single(filter => filter.Name == filterName);
        }

        protected virtual void OnFilterChanged(WaveletFilter filter, WaveletFunctions functions, string familyName)
        {
            FilterChanged?.Invoke(this, new FilterChangedEventArgs(filter, functions, familyName));
        }
    }
}
