/*
 * Lengthens a signal by padding it with zeros; the single shared instance holds no state.
 */
using System.Linq;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class ZerosMode : ILengthenMode
    {
        private static ZerosMode _instance = new ZerosMode();

        public static ZerosMode Create()
        {
            return _instance;
        }

        private ZerosMode() { }

        public double[] ChangeSignal(int newLength, double[] oldSignal)
        {
            // Appending newLength zeros is always enough, and Take then trims: [a, b] to 4 gives
            // a, b, 0, 0, and to 1 gives a.
            return oldSignal.Concat(Enumerable.Repeat(0.0, newLength)).Take(newLength).ToArray();
        }
    }
}
