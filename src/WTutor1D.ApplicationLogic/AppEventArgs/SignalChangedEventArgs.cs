/*
 * Event data holding a whole replacement signal. GeneralSignalService raises it with the sequence
 * it has just stored as current.
 */
using System;
using System.Collections.Generic;

namespace WTutor1D.ApplicationLogic.AppEventArgs
{
    public class SignalChangedEventArgs<TPoint> : EventArgs
    {
        public IEnumerable<TPoint> NewSignal { get; set; }

        public SignalChangedEventArgs(IEnumerable<TPoint> newSignal)
        {
            NewSignal = newSignal;
        }
    }
}
