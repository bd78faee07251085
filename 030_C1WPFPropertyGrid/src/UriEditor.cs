using System;
using System.Globalization;
using System.Windows.Data;
using C1.WPF.Core;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// <see cref="BaseEditor"/> that allows the user edit the value of an Uri property.
    /// </summary>
    public class UriEditor : StringEditor<Uri>
    {
        #region object model

        /// <inheritdoc />
        protected override IValueConverter Converter { get; } = new UriValueConverter();

        #endregion object model
    }

    /// <summary>
    /// A class that provides One-Way conversion from an Uri to a string.
    /// </summary>
    internal class UriValueConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // A null Uri shows as an empty box rather than null text.
                return string.Empty;
            }

            return value.ToString();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Relative text is resolved to an absolute Uri by UriEx.
            return UriEx.GetAbsoluteUri(value as string);
        }

        #endregion IValueConverter
    }
}
