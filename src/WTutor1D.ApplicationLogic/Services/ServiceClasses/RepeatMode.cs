/*
 * Lengthens a signal by tiling copies of it; the single shared instance holds no state.
 */
using System.Linq;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class RepeatMode : ILengthenMode
    {
        private static RepeatMode _instance = new RepeatMode();

        public static RepeatMode Create()
        {
            return _instance;
        }

        private RepeatMode() { }

        public double[] ChangeSignal(int newLength, double[] oldSignal)
        {
            // [a, b, c] to length 7 gives a, b, c, a, b, c, a; a shorter length truncates, and an
            // empty signal with a positive length throws.
            return Enumerable.Range(0, newLength).Select(i => oldSignal[i % oldSignal.Length]).ToArray();
        }
    }
}
