/*
 * Compares range headers with the struct's own Equals and GetHashCode, which for a struct compare
 * field by field; Instance is one shared comparer.
 */
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic
{
    public class RangeEqualityComparer : IEqualityComparer<RangeHeader>
    {
        public static RangeEqualityComparer Instance { get; } = new RangeEqualityComparer();

        public bool Equals(RangeHeader x, RangeHeader y) => x.Equals(y);

        public int GetHashCode(RangeHeader header) => header.GetHashCode();
    }
}
