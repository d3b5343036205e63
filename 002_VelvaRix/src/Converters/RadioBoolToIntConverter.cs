using System;
using System.Windows.Data;
using System.Globalization;

namespace VelvaRix.Converters
{
    /// <summary>
    /// Binds one int to a group of radio buttons. Each button carries its own int as
    /// ConverterParameter.
    /// </summary>
    public class RadioBoolToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a boxed int, and parameter must print as an int, or this throws.
            // Example: value 2 with parameter "2" gives true.
            if ((int)value == int.Parse(parameter.ToString()))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// The checked button gives its parameter as an int; the button being unchecked changes
        /// nothing.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,CultureInfo culture)
        {
            return (bool)value ? int.Parse(parameter.ToString()) : Binding.DoNothing;
        }
    }
}
