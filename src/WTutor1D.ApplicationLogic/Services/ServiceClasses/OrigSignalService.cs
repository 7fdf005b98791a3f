/*
 * Holds the user's original signal and rejects any signal whose length is not a power of two
 * between 2 and 64. Each accepted whole signal is kept as a backup, which Restore reinstates.
 * Point edits go through the base hook and do not replace the backup, so Restore undoes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class OrigSignalService : GeneralSignalService<double>, IRestoreService, IOrigSignalService<double>
    {
        private IRepository _rep;
        private IEnumerable<double> _signalBackup;

        public int MinLength { get; } = 2;
        public int MaxLength { get; } = 64;

        public OrigSignalService(IRepository rep) => _rep = rep;

        public void Restore() => SetSignal(_signalBackup);

        public bool IsValidLength(int length)
        {
            return length >= MinLength && length <= MaxLength && IsPower2(length);
        }

        private bool IsPower2(int number)
        {
            // For 16, 16 & 15 is 0, so it passes; for 12, 12 & 11 is 8, so it fails. Zero also
            // passes this test, but MinLength excludes it.
            return (number & (number - 1)) == 0;
        }

        protected override IEnumerable<double> SignalChanging(IEnumerable<double> newSignal)
        {
            if (!IsValidLength(newSignal.Count()))
                throw new ArgumentException("Original signal has invalid length.");

            _signalBackup = newSignal;
            return newSignal;
        }
    }
}
