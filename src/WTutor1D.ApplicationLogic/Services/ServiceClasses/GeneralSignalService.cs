/*
 * Base class that holds one current signal and announces changes to it. Both SetSignal overloads
 * pass through a virtual SignalChanging hook, store the hook's result, and only then raise an
 * event. Subclasses can therefore validate or copy the data before it is stored and before
 * listeners run. Other services chain off these events: the transform service listens to the
 * original signal, and the reconstruction service listens to the transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.AppEventArgs;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal abstract class GeneralSignalService<TPoint> : ISignalService<TPoint>
    {
        private IEnumerable<TPoint> _currentSignal;
        public IEnumerable<TPoint> CurrentSignal { get => _currentSignal; }

        public event EventHandler<SignalChangedEventArgs<TPoint>> SignalChanged;
        public event EventHandler<SignalPointChangedEventArgs<TPoint>> SignalPointChanged;

        public void SetSignal(IEnumerable<TPoint> newSignal)
        {
            _currentSignal = SignalChanging(newSignal);
            OnSignalChanged(_currentSignal);
        }

        /// <summary>
        /// A signal must be set first, because the default hook calls ToArray on the stored
        /// sequence, which throws on null. An index outside the signal throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetSignal(int index, TPoint newValue)
        {
            _currentSignal = SignalChanging(index, newValue, _currentSignal);
            OnSignalPointChanged(index, newValue);
        }

        protected virtual IEnumerable<TPoint> SignalChanging(IEnumerable<TPoint> newSignal)
        {
            return newSignal;
        }

        /// <summary>
        /// Copies the old sequence into a new array before replacing the element, so the previously
        /// stored sequence object is left untouched.
        /// </summary>
        protected virtual IEnumerable<TPoint> SignalChanging(int index, TPoint newValue, IEnumerable<TPoint> oldSignal)
        {
            var signal = oldSignal.ToArray();
            signal[index] = newValue;
            return signal;
        }

        /// <summary>
        /// If there are no subscribers, the null-conditional call raises nothing.
        /// </summary>
        protected virtual void OnSignalChanged(IEnumerable<TPoint> newSignal)
        {
            SignalChanged?.Invoke(this, new SignalChangedEventArgs<TPoint>(newSignal));
        }

        protected virtual void OnSignalPointChanged(int index, TPoint newValue)
        {
            SignalPointChanged?.Invoke(this, new SignalPointChangedEventArgs<TPoint>(index, newValue));
        }
    }
}
