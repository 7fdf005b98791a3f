/*
 * Carries the newly selected filter, its wavelet functions and its family name. WaveletService
 * raises it after each SetFilter call, and the transform service recomputes when it arrives.
 */
using System;

namespace WTutor1D.ApplicationLogic.AppEventArgs
{
    public class FilterChangedEventArgs : EventArgs
    {
        public WaveletFilter WaveletFilter { get; }
        public WaveletFunctions WaveletFunctions { get; }
        public string WaveletFamilyName { get; }

        public FilterChangedEventArgs(WaveletFilter filter, WaveletFunctions functions, string waveletFamilyName)
        {
            WaveletFilter = filter;
            WaveletFamilyName = waveletFamilyName;
            WaveletFunctions = functions;
        }
    }
}
