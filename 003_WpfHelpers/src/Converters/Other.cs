/*
 * Holds two small one-way converters: one adds an integer parameter to an int value, and one
 * negates a bool. Both give null for input they cannot handle and throw on ConvertBack.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WpfHelpers.Converters
{

    public class AddConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Works only when the value is a boxed int and the parameter's text parses as an int. For
        /// example, value 5 with parameter "-2" gives 3.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (parameter != null && value is int)
                {
                    int toAdd = int.Parse(parameter.ToString());
                    return (int)value + toAdd;
                }
            }
            catch { }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class BoolInverseConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// A plain bool and a nullable bool with a value are both negated, e.g. true gives false. A
        /// null nullable bool or any other type gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return !((bool)value);
            }

            if (value is bool?)
            {
                bool? val = (bool?)value;
                if (val.HasValue)
                {
                    return !val.Value;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
