/*
 * Pairs a range's length in samples with the element drawn as its label.
 */
using System.Windows;
using WTutor1D.ApplicationLogic;

namespace WTutor1D.PresentationLayer
{
    public struct RangeLabel
    {
        public int Length { get; set; }
        public FrameworkElement Label { get; set; }
    }
}
