/*
 * Maps a bool to a WPF colour chosen by a "trueColor|falseColor" converter parameter, returned as
 * a Color or a solid brush depending on the requested target type. The binding-facing Convert
 * passes everything except the culture to a static Convert, and ConvertBack is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace WpfHelpers.Converters
{
    public class BoolToColorConverter : IValueConverter
    {
        /// <summary>
        /// Starts from Transparent, so a non-bool value, a missing parameter, or false with no
        /// second token all yield a transparent result. For example, parameter "Green|Red" gives
        /// Green for true and Red for false, while parameter "Green" gives Transparent for false.
        /// The target type is compared exactly, so only Color and Brush get a value and any other
        /// type, even SolidColorBrush, gets null.
        /// </summary>
        public static object Convert(object value, Type targetType, object parameter)
        {
            Color src = Colors.Transparent;
            if ((value is bool) || (value is bool?))
            {
                if (parameter is string)
                {
                    bool? val = (value as bool?);
                    // Each token goes through ColorConverter.ConvertFromString, so it can be a
                    // named colour or a hex string; a token it cannot parse makes this method
                    // throw.
                    string[] tok = parameter.ToString().Split('|');
                    if (val == true)
                        src = (Color)ColorConverter.ConvertFromString(tok[0]);
                    else if (tok.Length > 1)
                        src = (Color)ColorConverter.ConvertFromString(tok[1]);
                }

            }
            if (targetType == typeof(Color))
                return (src);
            if (targetType == typeof(Brush))
                return (new SolidColorBrush(src));
            return (null);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }

        
    }
}
