/*
 * Keeps signal data and settings in a repository and runs a wavelet transform on them, returning
 * the results as chart points. Changes to the original signal, the level or the filter all go
 * through UpdateOriginalSignal(double[]). That method stores the signal, decomposes it at the
 * current level, saves the resulting ranges and reconstructs from the coefficients. Edits to a
 * single coefficient skip decomposition and only reconstruct.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;

using WTutor1D.DataLayer;
using WTutor1D.ApplicationLogic.Helpers;

namespace WTutor1D.ApplicationLogic
{
    public class Facade
    {
        private Repository db;
        private WaveletTransform wt;

        /// <summary>
        /// Settings must be stored before the transform is built, because it reads the current
        /// filter and iteration count; the first signal is then decomposed and reconstructed at
        /// once.
        /// </summary>
        public Facade(byte cascAlgIter, byte level, double[] originalSignal)
        {
            db = new Repository();

            db.SetCascAlgIterations(cascAlgIter);
            db.SetLevel(level);
            db.SetFirstFamily();
            db.SetFirstFilterInFamily();

            wt = new WaveletTransform(db.GetCurrentFilter(), db.GetCascAlgIterations());

            UpdateOriginalSignal(originalSignal);
        }



        public List<Dictionary<string, string>> LoadLanguages(string langFolder)
        {
           return db.GetLanguages(langFolder);
        }

        public IEnumerable<Point> GetOriginalSignal()
        {
            return Converter.ConvertToPoints(db.GetOriginalSignal(), 1);
        }

        public IEnumerable<Point> GetTransformedSignal()
        {
            return Converter.ConvertToPoints(db.GetTransformedSignal(), 1);
        }

        public int[] GetSignalRanges()
        {
            return db.GetRanges();
        }

        public IEnumerable<Point> GetReconstructedSignal()
        {
            return Converter.ConvertToPoints(db.GetReconstructedSignal(), 1);
        }

        public (Point[], Point[], Point[], Point[]) GetFilterFunctions()
        {
            var (decScalFunc, recScalFunc, decWaveFunc, recWaveFunc) = (wt.DecScalFunction, wt.RecScalFunction, wt.DecWaveFunction, wt.RecWaveFunction);

            // Each cascade iteration doubles the resolution, so 3 iterations give 8 samples per
            // unit interval and an x step of 0.125.
            int samplesPerInterval = (int)Math.Pow(2, db.GetCascAlgIterations());
            double intervalSize = 1.0 / samplesPerInterval;

            return (
                 Converter.ConvertToPoints(decScalFunc, intervalSize),
                 Converter.ConvertToPoints(recScalFunc, intervalSize),
                 Converter.ConvertToPoints(decWaveFunc, intervalSize),
                 Converter.ConvertToPoints(recWaveFunc, intervalSize)
                   );
        }

        public IEnumerable<WaveletFamily> GetAllFamilies()
        {
            return db.GetAllWaveletFamilies();
        }

        public (Point[], Point[], Point[], Point[]) GetFilterCoefficients()
        {
           return  (
                Converter.ConvertToPoints(wt.Filter.DecLowPassCoeffs, 1),
                Converter.ConvertToPoints(wt.Filter.RecLowPassCoeffs, 1),
                Converter.ConvertToPoints(wt.Filter.DecHighPassCoeffs, 1),
                Converter.ConvertToPoints(wt.Filter.RecHighPassCoeffs, 1)
                );
        }

        public WaveletFamily GetCurrentFamily()
        {
            return db.GetCurrentFamily();
        }

        public byte GetLevel()
        {
            return db.GetLevel();
        }

        public void UpdateOriginalSignal(Point point)
        {
            var origSignal = db.GetOriginalSignal();
            // X is truncated to an index, and an X outside the signal throws before anything is
            // stored.
            origSignal[(int)point.X] = point.Y;
            UpdateOriginalSignal(origSignal);
        }

        public void UpdateOriginalSignal(double[] signal)
        {
            db.SetOriginalSignal(signal);            
            // The level is read back from the repository, so SetLevel must store it before calling
            // this.
            var (coeffTab, ranges) = wt.WaveDec(db.GetOriginalSignal(), db.GetLevel());
            db.SetRanges(ranges);
            UpdateTransformedSignal(coeffTab);
        }

        /// <summary>
        /// Editing one coefficient reconstructs without decomposing again, so the reconstruction
        /// shows the edit while the original signal stays as it was.
        /// </summary>
        public void UpdateTransformedSignal(Point point)
        {
            var transformedSignal = db.GetTransformedSignal();
            transformedSignal[(int)point.X] = point.Y;
            UpdateTransformedSignal(transformedSignal);
        }

        private void UpdateTransformedSignal(double[] signal)
        {
            db.SetTransformedSignal(signal);
            // Reconstruction reuses the ranges saved by the last WaveDec call together with these
            // coefficients.
            db.SetReconstructedSignal(wt.WaveRec(db.GetTransformedSignal(), db.GetRanges()));
        }  

        public void SetLevel(byte level)
        {
            db.SetLevel(level);
            // The stored original is decomposed again, so the coefficients and the reconstruction
            // match the new level.
            UpdateOriginalSignal(db.GetOriginalSignal()); 
        }        

        public void SetFilter(string filterName)
        {
            db.SetCurrentFilter(filterName);
            // Both the repository and the transform hold the filter, so both must change before
            // recomputing.
            wt.ChangeFilter(db.GetCurrentFilter());
            UpdateOriginalSignal(db.GetOriginalSignal());
            
        }
      
        /// <summary>
        /// Switching family selects its first filter, then follows the same path as SetFilter.
        /// </summary>
        public void SetFamily(string familyName)
        {
            db.SetCurrentFamily(familyName);
            db.SetFirstFilterInFamily();
            var filterName = db.GetCurrentFilter().Name;
            
            SetFilter(filterName);
        }
 
    }
}
