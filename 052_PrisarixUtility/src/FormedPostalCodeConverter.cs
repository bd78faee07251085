/*
 * Binding converter that shows the bound string unchanged and, on write-back, reshapes a
 * seven-digit postal code into three digits, a hyphen and four digits. Any other input is written
 * back as typed. ProvideValue returns the instance, so it can be used inline in XAML.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using CSharp.Japanese.Kanaxs;

namespace Prisarix.Utility {
    public class FormedPostalCodeConverter : MarkupExtension, IValueConverter {
        public object Convert(object value , Type targetType , object parameter , CultureInfo culture) {
            return (string)value;
        }

        public object ConvertBack(object value , Type targetType , object parameter , CultureInfo culture) {
            try {
                // A non-string value makes the cast throw, and the catch turns that into
                // UnsetValue, so the source keeps its old value.
                return GetFormedPostalCode((string)value);
            } catch( Exception ) {
                return DependencyProperty.UnsetValue;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }

        public static string GetFormedPostalCode(string postalCode) {
            var str = postalCode.ToHankaku();
            var str2 = str.GetdigitFromString();
            // A length difference means GetdigitFromString dropped characters. In that case the
            // caller's original text is returned, not the converted copy.
            if( str.Length != str2.Length ) {
                return postalCode;
            }

            if( str.Length != 7 ) {
                return postalCode;
            }

            return str.Left(3) + "-" + str.Right(4);
        }
    }
}
