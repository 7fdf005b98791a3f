/*
 * Extends IntegerSlider so the buttons halve and double the value instead of stepping it. It also
 * sets the minimum's default to 1 and coerces any lower minimum up to 1.
 */
using System.Windows;

namespace WTutor1D.PresentationLayer
{
    public class BinaryIntegerSlider : IntegerSlider
    {
        static BinaryIntegerSlider()
        {
            IntegerSlider.MinValueProperty.OverrideMetadata(
                typeof(BinaryIntegerSlider),
                new PropertyMetadata(1, OnBoundsChanged, OnMinValueCoerce)
            );
        }

        protected override void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Integer division rounds down, so 5 becomes 2 and 1 becomes 0.
            Value /= 2;
        }

        protected override void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {
            Value *= 2;
        }

        private static object OnMinValueCoerce(DependencyObject d, object baseValue)
        {
            int value = (int)baseValue;
            // Any minimum below 1, including zero and negatives, is raised to 1.
            if (value < 1)
            {
                value = 1;
            }

            return value;
        }
    }
}
