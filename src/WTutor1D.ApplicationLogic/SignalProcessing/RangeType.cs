/*
 * The two kinds of range a transform signal is divided into, Approx and Detail.
 */
namespace  WTutor1D.ApplicationLogic.SignalProcessing 
{
    public enum RangeType { Approx, Detail }
}
