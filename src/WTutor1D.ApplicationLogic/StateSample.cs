/*
 * Holds one transformed coefficient with the range it belongs to. Value and RangeHeader are fixed,
 * and only Suppressed can change after construction.
 */
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic
{
    public class StateSample
    {
        public StateSample(double value, RangeHeader header)
        {
            Value = value;
            RangeHeader = header;
        }

        public double Value { get; }
        public RangeHeader RangeHeader { get; }
        public bool Suppressed { get; set; }
    }
}
