/*
 * Limits a proposed visible data rectangle. Apply clamps its size between MinimalSize and
 * MaximumSize around its center, shifts it to lie within Border, and then clips it to Border.
 */
using WTutor1D.PresentationLayer.Helpers;
using System.Windows;

namespace WTutor1D.PresentationLayer.GraphLib.ViewportRestrictions
{
    public class ViewportRestriction : FrameworkElement, IViewportRestriction
    {
        /// <summary>
        /// The data rectangle the viewport must stay inside. Apply returns the shifted rectangle
        /// intersected with it.
        /// </summary>
        public static readonly DependencyProperty BorderProperty = DependencyProperty.Register
        (
            "Border",
            typeof(Rect),
            typeof(ViewportRestriction),
            new PropertyMetadata(new Rect())
        );

        public Rect Border
        {
            get
            {
                return (Rect)GetValue(BorderProperty);
            }
            set
            {
                SetValue(BorderProperty, value);
            }
        }

        // Viewport size
        public static readonly DependencyProperty MinimalSizeProperty = DependencyProperty.Register
        (
            "MinimalSize",
            typeof(Size),
            typeof(ViewportRestriction),
            new PropertyMetadata(new Size())
        );

        public Size MinimalSize
        {
            get
            {
                return (Size)GetValue(MinimalSizeProperty);
            }
            set
            {
                SetValue(MinimalSizeProperty, value);
            }
        }

        /// <summary>
        /// Defaults to double.MaxValue on both axes, so only MinimalSize limits the size until this
        /// is set.
        /// </summary>
        public static readonly DependencyProperty MaximumSizeProperty = DependencyProperty.Register
        (
            "MaximumSize",
            typeof(Size),
            typeof(ViewportRestriction),
            new PropertyMetadata(new Size(double.MaxValue, double.MaxValue))
        );

        public Size MaximumSize
        {
            get
            {
                return (Size)GetValue(MaximumSizeProperty);
            }
            set
            {
                SetValue(MaximumSizeProperty, value);
            }
        }

        // from IViewportRestriction
        public Rect Apply(Rect newDataRect)
        {
            // Resize
            var newSize = new Size
               (
                   Helper.Clamp(newDataRect.Width, MinimalSize.Width, MaximumSize.Width),
                   Helper.Clamp(newDataRect.Height, MinimalSize.Height, MaximumSize.Height)
               );

            // Resizing keeps the center: ResizeCentered moves the top-left corner by half the size
            // change.
            newDataRect = newDataRect.ResizeCentered(newSize);

            // Reposition
            if (newDataRect.Left < Border.Left)
            {
                // Only one side per axis is corrected. A rectangle wider than Border is aligned to
                // one edge, and the final intersection trims the rest.
                newDataRect.Offset(Border.Left - newDataRect.Left, 0);
            }
            else if (newDataRect.Right > Border.Right)
            {
                newDataRect.Offset(Border.Right - newDataRect.Right, 0);
            }
            if (newDataRect.Top < Border.Top)
            {
                newDataRect.Offset(0, Border.Top - newDataRect.Top);
            }
            else if (newDataRect.Bottom > Border.Bottom)
            {
                newDataRect.Offset(0, Border.Bottom - newDataRect.Bottom);
            }

            // Example with Border at 0,0 size 10x10 and input at 8,2 size 4x4: the size stays, the
            // right edge 12 exceeds 10, so the rectangle shifts to 6,2 and the intersection leaves
            // it unchanged.
            return Rect.Intersect(newDataRect, Border);
        }
    }

    public static class RectExtensions
    {
        /// <summary>
        /// Example: rectangle 0,0 size 10x6 resized to 4x4 has center 5,3, which gives the top-left
        /// corner 3,1.
        /// </summary>
        public static Rect ResizeCentered(this Rect rect, Size newSize)
        {
            return new Rect(rect.TopLeft + new Vector(rect.Width / 2, rect.Height / 2) - new Vector(newSize.Width / 2, newSize.Height / 2), newSize);
        }

    }
}
