// Stand-in for C1.WPF.Core's DefaultValueConverter: converts a value to the type asked for; to
// text through a format (the converter parameter, when it is a string) that subclasses may
// change, as the grid's data map and the property grid use it.
using System;
using System.Globalization;
using System.Windows.Data;

namespace C1.WPF.Core
{
    public class DefaultValueConverter : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(string))
                return GetFormattedString(value, parameter as string);
            return value.Convert(targetType);
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Convert(targetType);
        }

        /// <summary>
        /// The text of <paramref name="value"/> in <paramref name="format"/>; null for a null value.
        /// </summary>
        protected virtual string GetFormattedString(object value, string format)
        {
            return value.Convert<string>(format);
        }
    }
}
