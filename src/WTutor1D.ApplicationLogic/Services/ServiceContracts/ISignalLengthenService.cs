/*
 * Contract for resizing the signal to a new length using the strategy selected by Type.
 */
using System;
using WTutor1D.ApplicationLogic.Services.ServiceClasses;

namespace WTutor1D.ApplicationLogic.Services.ServiceContracts
{
    public interface ISignalLengthenService
    {
        LengthenType Type { get; set; }
        void SetLength(int newLength);
    }
}
