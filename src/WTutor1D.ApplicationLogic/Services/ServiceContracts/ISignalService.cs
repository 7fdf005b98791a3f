/*
 * Contract for a service holding a current signal that can be replaced whole or one point at a
 * time. Each kind of change has its own event, so listeners can recompute.
 */
using System;
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.AppEventArgs;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface ISignalService<TPoint>
    {
        IEnumerable<TPoint> CurrentSignal { get; }
        void SetSignal(IEnumerable<TPoint> signal);
        void SetSignal(int index, TPoint value);
        event EventHandler<SignalChangedEventArgs<TPoint>> SignalChanged;
        event EventHandler<SignalPointChangedEventArgs<TPoint>> SignalPointChanged;
    }
}
