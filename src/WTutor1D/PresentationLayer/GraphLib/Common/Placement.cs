/*
 * The side of the plot an element sits on: Left for the vertical axis, Bottom for the horizontal
 * one.
 */
namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    public enum Placement
    {
        Left,
        Bottom
    }
}
