/*
 * Event data for a single-sample edit: the position that changed and its new value, raised after
 * GeneralSignalService has replaced that one point.
 */
using System;

namespace WTutor1D.ApplicationLogic.AppEventArgs
{
    public class SignalPointChangedEventArgs<TPoint> : EventArgs
    {
        public int Index { get; set; }
        public TPoint NewValue { get; set; }

        public SignalPointChangedEventArgs(int index, TPoint newValue)
        {
            Index = index;
            NewValue = newValue;
        }
    }
}
