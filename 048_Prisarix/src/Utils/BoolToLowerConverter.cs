/*
 * Two WPF value converters for XAML bindings map a string to a bool: one yields true when the
 * string is null or empty, and the other yields the inverse. Each is a markup extension that hands
 * out one shared, lazily created instance, and neither supports converting back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Utils
{
    [ValueConversion(typeof(string), typeof(bool))]
    public class StringNullOrEmptyToBoolConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Created on the first access to Instance and reused afterwards.
        /// </summary>
        private static IValueConverter _instance;

        public static IValueConverter Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new StringNullOrEmptyToBoolConverter();

                return _instance;
            }
        }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is neither null nor a string yields UnsetValue, so the binding falls
            // back; null counts as empty and gives true.
            if (value != null && (value is not string))
            {
                return DependencyProperty.UnsetValue;
            }

            return String.IsNullOrEmpty(value as string);
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Markup extension use returns the shared instance rather than this object.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Instance;
        }
    }

    [ValueConversion(typeof(string), typeof(bool))]
    public class StringNullOrEmpty2ToBoolConverter : MarkupExtension, IValueConverter
    {
        private static IValueConverter _instance;

        public static IValueConverter Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new StringNullOrEmpty2ToBoolConverter();

                return _instance;
            }
        }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && (value is not string))
            {
                return DependencyProperty.UnsetValue;
            }

            // This is the inverse of the other converter: "abc" gives true, while "" or null gives
            // false; non-strings still yield UnsetValue.
            return ! String.IsNullOrEmpty(value as string);
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Instance;
        }
    }
}
