/*
 * Turns a bool or null into one of up to three texts given in the parameter, separated by '|', for
 * one-way bindings.
 */
using System;
using System.Windows.Data;

namespace WpfHelpers.Converters
{
    public class BoolToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is bool || value == null)
            {
                if(parameter is string)
                {
                    bool? boolValue = value as bool?;
                    // With parameter "Yes|No|Unknown", true gives Yes, false No and null Unknown;
                    // with "Yes" alone, false and null give an empty string.
                    string[] array = ((string)parameter).Split('|');

                    if (boolValue == true)
                        return array[0];
                    else if (boolValue == false && array.Length > 1)
                        return array[1];
                    else if (boolValue == null && array.Length > 2)
                        return array[2];
                    else
                        return "";
                }

            }
            // Any other value type, or a non-string parameter, yields null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
