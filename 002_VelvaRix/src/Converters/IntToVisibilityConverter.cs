/*
 * Turns an integer bound value into a WPF Visibility, showing the element only when the value
 * matches the converter parameter, with 1 and 2 as the only values that can match; ConvertBack
 * returns null.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace VelvaRix.Converters
{
    public class IntToVisibilityConverter : IValueConverter
    {
        private int val;

        public object Convert(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture)
        {
            int param = System.Convert.ToInt32(parameter);
            // The value must be a boxed int or this cast throws; with parameter "1", value 1 gives
            // Visible and value 2 or 3 gives Collapsed.
            val = (int)value;
            if (param == 1 && val == 1)
            {
                return Visibility.Visible;
            }
            else if (param == 1 && val == 2)
            {
                return Visibility.Collapsed;
            }
            else if (param == 2 && val == 2)
            {
                return Visibility.Visible;
            }
            else if (param == 2 && val == 1)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType,object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
