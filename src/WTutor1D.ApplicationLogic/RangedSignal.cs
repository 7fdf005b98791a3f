/*
 * Holds a signal split into ranges, copying the given sequence into a new list once, so later
 * changes to the source collection don't reach Ranges.
 */
using System.Collections.Generic;
using System.Linq;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic
{
    public class RangedSignal
    {
        public RangedSignal(IEnumerable<Range> ranges)
        {
            Ranges = ranges.ToList();
        }

        public List<Range> Ranges { get; }
        public int RangeCount => Ranges.Count;
    }
}
