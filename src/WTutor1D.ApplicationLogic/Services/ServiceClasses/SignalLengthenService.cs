/*
 * Resizes the original signal with the strategy selected by Type. It looks the strategy up among
 * three shared mode instances and stores the result back through the original-signal service.
 */
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.Services.ServiceContracts;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class SignalLengthenService : ISignalLengthenService
    {
        private IOrigSignalService<double> _origSignalService;
        /// <summary>
        /// A Type with no entry here makes SetLength throw KeyNotFoundException.
        /// </summary>
        private Dictionary<LengthenType, ILengthenMode> _modes = new Dictionary<LengthenType, ILengthenMode>
        {
            [LengthenType.Zeros] = ZerosMode.Create(),
            [LengthenType.Repeat] = RepeatMode.Create(),
            [LengthenType.Mirror] = MirrorMode.Create()
        };

        public LengthenType Type { get; set; }

        public SignalLengthenService(IOrigSignalService<double> origSignalService)
        {
            _origSignalService = origSignalService;
        }

        public void SetLength(int newLength)
        {
            // Works from the current signal as it stands, so calls compound. In all three modes a
            // length at or below the current one keeps the first samples, so lengthening and then
            // shortening back returns the original.
            _origSignalService.SetSignal(_modes[Type].ChangeSignal(newLength, _origSignalService.CurrentSignal.ToArray()));
        }
    }
}
