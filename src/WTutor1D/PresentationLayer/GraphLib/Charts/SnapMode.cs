/*
 * An enum of three snap choices; it holds no behaviour of its own.
 */
namespace WTutor1D.PresentationLayer.GraphLib.Charts
{
    public enum SnapMode
    {
        Nope,
        SnapToGrid,
        SnapToZero
    }
}
