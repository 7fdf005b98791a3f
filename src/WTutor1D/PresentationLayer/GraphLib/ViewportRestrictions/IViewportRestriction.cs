/*
 * Takes a proposed data rectangle and returns an adjusted one.
 */
using System.Windows;

namespace WTutor1D.PresentationLayer.GraphLib.ViewportRestrictions
{
    public interface IViewportRestriction
    {
        Rect Apply(Rect newDataRect);
    }
}
