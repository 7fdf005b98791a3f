/*
 * Suppression mode that selects no positions for any input. The private constructor and Create
 * make every caller share one instance.
 */
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    public class NoneMode : ISuppressMode
    {
        private static NoneMode _instance = new NoneMode();

        public static NoneMode Create()
        {
            return _instance;
        }

        private NoneMode() { }

        public IEnumerable<int> GetIndices(IEnumerable<StateSample> signal)
        {
            return new int[] { };
        }
    }
}
