/*
 * Lengthens a signal by reflecting it back and forth; the single shared instance holds no state.
 */
using System.Linq;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    internal class MirrorMode : ILengthenMode
    {
        private static MirrorMode _instance = new MirrorMode();

        public static MirrorMode Create()
        {
            return _instance;
        }

        private MirrorMode() { }

        public double[] ChangeSignal(int newLength, double[] oldSignal)
        {
            // x0..x(n-1), x(n-1)..x0, x0..x(n-1), ...
            int n = oldSignal.Length;
            // Example: [a, b, c] to length 8 gives i % 6 = 0..5, 0, 1, which reads a, b, c, c, b,
            // a, a, b, so each edge sample appears twice. A shorter newLength keeps the first
            // samples, and an empty signal with a positive length throws on the modulo.
            return Enumerable.Range(0, newLength)
                .Select(i => i % (2 * n))
                .Select(j => j < n ? oldSignal[j] : oldSignal[2 * n - 1 - j])
                .ToArray();
        }
    }
}
