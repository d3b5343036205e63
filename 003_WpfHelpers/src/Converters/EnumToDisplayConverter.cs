/*
 * Turns an enum value into the Name of the DisplayAttribute on its matching enum member, found by
 * reflection over the enum type's fields. When no attributed member matches, it falls back to the
 * text "E(...)". Non-enum input gives null, and converting back is not supported.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace WpfHelpers.Converters
{
    /// <summary>
    ///     Convert an <see cref="Enum" /> to the name of its <see cref="DisplayAttribute" /> or to "E(value)" when it has none.
    /// </summary>
    public class EnumToDisplayConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Enum)
            {
                // Fields are matched by their value cast to int, so the first attributed member
                // with the same number wins, even if it is an alias. The attribute null check
                // comes before GetValue(null), so fields without a DisplayAttribute are never
                // read.
                var displayAttr = value.GetType().GetFields()
                    .Select(x => new
                    {
                        att = x.GetCustomAttributes(false).OfType<DisplayAttribute>().FirstOrDefault(),
                        member = x,
                    })
                    .Where(x => x.att != null && (int) x.member.GetValue(null) == (int) value).FirstOrDefault();

                if (displayAttr != null)
                    return displayAttr.att.GetName() ?? "";
                else
                    return string.Format("E({0})", value);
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
