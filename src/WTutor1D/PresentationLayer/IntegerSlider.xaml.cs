/*
 * An integer stepper whose Value is held between MinValue and MaxValue through WPF value coercion.
 * Setting either bound re-coerces Value, and the two click handlers step Value by one while
 * coercion clamps the result. ValueChanged is raised from the property-changed callback, so owners
 * hear only of changes to the coerced, effective value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WTutor1D.PresentationLayer.Helpers;

namespace WTutor1D.PresentationLayer
{
    public partial class IntegerSlider : UserControl
    {
        /// <summary>
        /// Value defaults to 0, and OnValueCoerce runs before OnValueChanged, so every assigned
        /// value is clamped first.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(int),
            typeof(IntegerSlider),
            new PropertyMetadata(0, OnValueChanged, OnValueCoerce)
        );
        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Both bounds default to 0, so until they are set, any Value is coerced to 0.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            "MinValue",
            typeof(int),
            typeof(IntegerSlider),
            new PropertyMetadata(0, OnBoundsChanged)
        );
        public int MinValue
        {
            get { return (int)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            "MaxValue",
            typeof(int),
            typeof(IntegerSlider),
            new PropertyMetadata(0, OnBoundsChanged)
        );
        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public event EventHandler ValueChanged;

        public IntegerSlider()
        {
            InitializeComponent();
        }

        // Keeps Value between MinValue and MaxValue.
        protected static void OnBoundsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-running coercion clamps Value against the new bounds, e.g. Value 12 with MaxValue
            // lowered to 8 becomes 8.
            d.CoerceValue(ValueProperty);
        }

        /// <summary>
        /// With MinValue 2 and MaxValue 10, a base value of 15 yields 10 and -3 yields 2.
        /// </summary>
        private static object OnValueCoerce(DependencyObject d, object baseValue)
        {
            var slider = (IntegerSlider)d;
            return Helper.Clamp((int)baseValue, slider.MinValue, slider.MaxValue);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((IntegerSlider)d).ValueChanged?.Invoke(d, EventArgs.Empty);
        }

        protected virtual void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // At MinValue the decrement is clamped back to the same value, so no ValueChanged is
            // raised.
            Value--;
        }

        protected virtual void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {
            Value++;
        }
    }
}
