/*
 * Packs the first three bound values into one Tuple so that a single binding target, such as a
 * command parameter, can carry them. Fewer than three values throws, and ConvertBack is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Prisarix.InfoGrid
{
    public class ButtonOnGridConverter : IMultiValueConverter
    {
        public object Convert(object[] values,
            Type targetType, object parameter, CultureInfo culture)
        {
            return new Tuple<object, object, object>(
                              values[0], values[1], values[2]);
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
