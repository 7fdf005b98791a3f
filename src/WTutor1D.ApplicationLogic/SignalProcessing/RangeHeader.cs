namespace WTutor1D.ApplicationLogic.SignalProcessing
{
    public struct RangeHeader
    {
        public RangeHeader(RangeType type, uint level)
        {
            Type = type;
            Level = level;
        }

        public RangeType Type { get; }
        public uint Level { get; }

        // The label of the range in the window, for example A2 or D1.
        public override string ToString() => (Type == RangeType.Approx ? "A" : "D") + Level;
    }
}
