namespace  WTutor1D.ApplicationLogic.SignalProcessing 
{
    public enum RangeType { A, D }
}
