/*
 * Shows an element when the bound value is non-null and hides it otherwise. The parameter chooses
 * the hidden state, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WpfHelpers.Converters
{
    /// <summary>
    ///     Convert into <see cref="Visibility" />
    /// </summary>
    public class NullToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null counts as empty here; an empty string or false still returns Visible.
            if (value == null)
            {
                // The check is exact and case-sensitive: only "Hidden" keeps the layout space, and
                // any other parameter or none gives Collapsed.
                if (parameter?.ToString() == "Hidden")
                    return Visibility.Hidden;
                else
                    return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
