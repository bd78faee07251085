/*
 * Binding converter for postal codes: values go to the view unchanged, and text written back is
 * rewritten as three digits, a hyphen and four digits when it is exactly seven digits.
 * GetFormedPostalCode is static so GeneralConverter can reuse it, and ProvideValue returns this
 * instance so the converter can be used as a markup extension.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Prisarix.Utilities.Converters;

namespace Prisarix.Utilities.Converters
{
   public class FormedPostalCodeConverter : MarkupExtension, IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         return (string)value;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         try
         {
            var str = (string)value;
            return GetFormedPostalCode(str);
         }
         catch (Exception)
         {
            // A value that is not a string fails the cast and ends here, so the binding leaves the
            // source property untouched.
            return DependencyProperty.UnsetValue;
         }
      }

      public override object ProvideValue(IServiceProvider serviceProvider)
      {
         return this;
      }

      /// <summary>
      /// 郵便番号整形
      /// </summary>
      /// <param name="postalCode"></param>
      /// <returns></returns>
      public static string GetFormedPostalCode(string postalCode)
      {
         // 7桁の半角数字以外は対象外
         var str = KanaEx.ToHankaku(postalCode);
         var digit = OtherUtils.GetdigitFromString(str);
         if (str.Length != digit.Length)
         {
            // The text is returned exactly as passed, not in its half-width form, whenever it is
            // not seven plain digits.
            return postalCode;
         }

         if (str.Length != 7)
         {
            return postalCode;
         }

         // 3桁 - 4桁
         return str.Left(3) + "-" + str.Right(4);
      }
   }
}
