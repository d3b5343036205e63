/*
 * Maps true to Visible and anything else to Collapsed, or to Hidden when the parameter is the
 * string "Hidden"; the static method lets code outside bindings share the rule.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace WpfHelpers.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {

        public static object GetVisibility(object value, object parameter)
        {
            Visibility visibility = Visibility.Collapsed;

            // Checked before the type test, so a non-bool value also falls back to the chosen
            // hidden state.
            if ((string)parameter == "Hidden")
                visibility = Visibility.Hidden;

            if (!(value is bool))
                return visibility;

            if ((bool)value)
                return Visibility.Visible;

            return visibility;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return GetVisibility(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
