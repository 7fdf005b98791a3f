/*
 * Strategy contract that turns an old signal into one of a requested new length.
 */
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal interface ILengthenMode
    {
        double[] ChangeSignal(int newLength, double[] oldSignal);
    }
}
