/*
 * One tick: its value in data units and its pixel position along the axis.
 */
namespace WTutor1D.PresentationLayer.GraphLib.Charts.Axes
{
    public struct TickInfo
    {
        public double DataTick { get; set; }
        public double ScreenTick { get; set; }
    }
}
