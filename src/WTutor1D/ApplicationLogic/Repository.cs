/*
 * Wraps one DataStorage created with the repository. Getters and setters expose its signals,
 * current wavelet family and filter, level, cascade iteration count and coefficient ranges.
 * Families and filters are mapped to application types when read. Selection is by name, and the
 * family must be chosen first, because SetCurrentFilter and SetFirstFilterInFamily search the
 * current family. The Point setters write one sample into the array the storage returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WTutor1D.DataLayer;
using WTutor1D.ApplicationLogic.Helpers;

namespace WTutor1D.ApplicationLogic
{
    public class Repository
    {
        private DataStorage dataStorage;

        public Repository()
        {
            dataStorage = new DataLayer.DataStorage();
        }

        public double[] GetOriginalSignal()
        {
            return dataStorage.OriginalSignal;
        }

        public double[] GetTransformedSignal()
        {
            return dataStorage.TransformedSignal;
        }

        public double[] GetReconstructedSignal()
        {
            return dataStorage.ReconstructedSignal;
        }

        public void SetOriginalSignal(double[] signal)
        {
            dataStorage.OriginalSignal = signal;
        }

        public void SetTransformedSignal(Point point)
        {
            // X is truncated to an index, so 2.7 writes sample 2; an index outside the array
            // throws.
            dataStorage.TransformedSignal[(int)point.X] = point.Y;
        }

        public void SetTransformedSignal(double[] signal)
        {
            dataStorage.TransformedSignal = signal;
        }

        public void SetReconstructedSignal(Point point)
        {
            // Indexes by truncated X, the same as the transformed-signal overload.
            dataStorage.ReconstructedSignal[(int)point.X] = point.Y;
        }

        public void SetReconstructedSignal(double[] signal)
        {
            dataStorage.ReconstructedSignal = signal;
        }

        public IEnumerable<WaveletFamily> GetAllWaveletFamilies()
        {
            // Select is deferred, so the mapping runs again on each enumeration of the result.
            return dataStorage.XMLWaveletFamilies.Select(p => RepositoryMapper.Map(p));
        }

        public WaveletFilter GetCurrentFilter()
        {
            return RepositoryMapper.Map(dataStorage.CurrentFilter);
        }

        public WaveletFamily GetCurrentFamily()
        {
            return RepositoryMapper.Map(dataStorage.CurrentFamily);
        }

        public void SetCurrentFilter(string filterName)
        {
            var currentFamily = dataStorage.CurrentFamily;
            // First throws InvalidOperationException when no filter in the current family has the
            // name; with duplicate names the first one wins.
            dataStorage.CurrentFilter = currentFamily.Filters.Where(p => p.FilterName == filterName).First();
        }

        public void SetCurrentFamily(string familyName)
        {
            // Single throws when no family, or more than one family, has the name.
            dataStorage.CurrentFamily = dataStorage.XMLWaveletFamilies.Single(p => p.FamilyName == familyName);
        }

        public void SetFirstFilterInFamily()
        {
            // First throws when the current family has no filters.
            dataStorage.CurrentFilter = dataStorage.CurrentFamily.Filters.First();
        }

        public void SetFirstFamily()
        {
            // Throws when no families were loaded.
            dataStorage.CurrentFamily = dataStorage.XMLWaveletFamilies.First();
        }

        public byte GetLevel()
        {
            return dataStorage.Level;
        }

        public void SetLevel(byte level)
        {
            dataStorage.Level = level;
        }

        public byte GetCascAlgIterations()
        {
            return dataStorage.CascAlgIterations;
        }

        public void SetCascAlgIterations(byte it)
        {
            dataStorage.CascAlgIterations = it;
        }

        public int[] GetRanges()
        {
            return dataStorage.CoefficientRanges;
        }

        public void SetRanges(int[] ranges)
        {
            dataStorage.CoefficientRanges = ranges;
        }

        /// <summary>
        /// Parses the folder on every call; nothing is kept in DataStorage.
        /// </summary>
        public List<Dictionary<string, string>> GetLanguages(string langFolder)
        {
            return XMLParser.ParseLanguages(langFolder);
        }
    }
}
