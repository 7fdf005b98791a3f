/*
 * Pairs a range header with its samples; the array reference is stored as given, so a caller's
 * later changes to it show through.
 */
namespace WTutor1D.ApplicationLogic.SignalProcessing
{
    public class Range
    {
        public Range(RangeHeader header, double[] samples)
        {
            Header = header;
            Samples = samples;
        }

        public RangeHeader Header { get; }
        public double[] Samples { get; }
    }
}
