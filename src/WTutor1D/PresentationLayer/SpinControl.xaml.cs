/*
 * A numeric spin box: a text box plus increase and decrease buttons, editing a value rounded to
 * two decimals and kept at zero or above. Text is committed on focus loss or Return, and invalid
 * text reverts to the last value. Every assignment to Value raises ValueChanged. The mouse
 * handlers make the first click focus the box and select its text instead of placing the caret.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WTutor1D.PresentationLayer
{
    /// <summary>
    /// Interaction logic for SpinControl.xaml
    /// </summary>
    public partial class SpinControl : UserControl
    {
        public SpinControl()
        {
            InitializeComponent();
            
            // Going through the property fills the text box, and raises ValueChanged before anyone
            // can have subscribed.
            this.Value = 0;
        }

        private void ParentWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.textBox.LostFocus -= TextBox_LostFocus;
        }

        double _value;
        public double Value
        {
            get { return _value; }

            // Rounding comes before the clamp, so -0.004 rounds to 0 and 1.236 becomes 1.24. The
            // event fires on every set, even when the value is unchanged.
            set
            {
                _value = Math.Round(value, 2);
                if (_value < 0)
                {
                    _value = 0;
                }
                textBox.Text = _value.ToString();
                OnValueChanged();
            }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateValueFromTextBox();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UpdateValueFromTextBox();
                textBox.SelectAll();
            }
        }

        private void UpdateValueFromTextBox()
        {
            // Parsing uses the current culture. On failure, the text is reset from _value and
            // ValueChanged is not raised.
            if (Double.TryParse(textBox.Text, out double result))
            {
                this.Value = result;
            }
            else
            {
                textBox.Text = _value.ToString();
            }
        }

        private void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Rounding absorbs floating drift, so 0.2 + 0.1 is stored as 0.3. Decreasing from 0.05
            // gives -0.05, which clamps to 0.
            Value += 0.1;
        }

        private void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            Value -= 0.1;
        }

        private void SelectAddress(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.SelectAll();
            }
        }

        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                // Only an unfocused box swallows the click and takes focus, so the first click
                // does not move the caret; later clicks behave normally.
                if (!tb.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    tb.Focus();
                }
            }
        }

        private void SelectAddress(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
