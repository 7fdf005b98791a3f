/*
 * Three one-way WPF value converters turn signal data into what the charts bind to. One gives the
 * base-2 logarithm of a positive integer. One turns a sequence into Points, using each item's
 * position as X. One gives a brush per transformed sample, chosen by its state. ConvertBack throws
 * in each, so bindings using them must be one-way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using WTutor1D.ApplicationLogic;
using WTutor1D.ApplicationLogic.SignalProcessing;

namespace WTutor1D.PresentationLayer
{
    /*
     * In contrast to straight values visualization, shrink the scale logarithmically  
     */
    public class LogarithmicConverter : IValueConverter
    {
        /// <summary>
        /// Null and non-Int32 inputs give null, and zero or negative integers give 0. Otherwise the
        /// log is rounded to the nearest integer, so 8 gives 3 and 12 gives 4, since log2 12 is
        /// about 3.585.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            if (value is Int32)
            {
                int x = (int)value;
                if (x <= 0)
                {
                    return 0;
                }

                return System.Convert.ToInt32(Math.Log(x, 2)); 
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /*
     * Point graph requires 'Points', so adapt signal to them. 
     */
    public class PointSignalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Each sample's index becomes X and its Value becomes Y, so samples with values 2.0
            // and -1.5 give (0,2) and (1,-1.5).
            if (value is IEnumerable<StateSample>)
            {
                return ((IEnumerable<StateSample>)value).
                    Select((sp, i) => new Point(i, sp.Value)).
                    ToList();
            }

            // Plain double sequences are indexed the same way; any other input type yields null.
            if (value is IEnumerable<Double>)
            {
                return ((IEnumerable<Double>)value).
                    Select((p, i) => new Point(i, p)).
                    ToList();
            }
            

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class PointTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Suppressed samples are always red, whatever their range. Otherwise the range
            // header's type picks the colour: Approx is brown and Detail is green. Any other type
            // throws NotSupportedException while ToList runs, so the binding fails at conversion
            // time.
            if (value is IEnumerable<StateSample>)
            {
                return ((IEnumerable<StateSample>)value).
                    Select<StateSample, System.Windows.Media.Brush>(
                    sp => sp.Suppressed ? System.Windows.Media.Brushes.Red :
                    sp.RangeHeader.Type switch {
                        RangeType.Approx => System.Windows.Media.Brushes.Brown,
                        RangeType.Detail => System.Windows.Media.Brushes.Green,
                        _ => throw new NotSupportedException("Unknown point state type")
                    }).
                    ToList();
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
