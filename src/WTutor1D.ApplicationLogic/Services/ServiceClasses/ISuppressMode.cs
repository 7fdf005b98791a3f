/*
 * Strategy contract that returns the positions of transform samples to suppress. NoneMode,
 * PercentageMode, RangeMode and ThresholdMode implement it.
 */
using System.Collections.Generic;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    public interface ISuppressMode
    {
        IEnumerable<int> GetIndices(IEnumerable<StateSample> signal);
    }
}
