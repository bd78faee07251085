using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using C1.WPF.Core;
using C1.WPF.Input;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// <see cref="BaseEditor"/> that allows the user edit the value of an ImageSource property.
    /// </summary>
    public class ImageSourceEditor : StringEditor<ImageSource>
    {
        #region object model

        /// <inheritdoc />
        protected override IValueConverter Converter { get; } = new ImageSourceValueConverter();

        #endregion object model
    }

    /// <summary>
    /// A class that provides One-Way conversion from an ImageSource to a string.
    /// </summary>
    internal class ImageSourceValueConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var bitmap = value as BitmapImage;
            // A BitmapImage shows its source Uri; any other ImageSource falls back to ToString.
            return bitmap != null ? bitmap.UriSource :
                value.ToString();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The typed text becomes a new BitmapImage from the absolute Uri that UriEx builds
            // from it.
            return new BitmapImage(UriEx.GetAbsoluteUri(value as string));
        }

        #endregion IValueConverter
    }
}
