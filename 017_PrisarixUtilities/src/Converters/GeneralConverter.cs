/*
 * Binding converters that apply text transforms when a value flows back to the source.
 * GeneralConverter reads the ConverterParameter as a comma-separated list of transform names and
 * runs them left to right, each one receiving the previous result. TelToFormedTelConverter applies
 * only the phone formatting. Both pass values to the view unchanged and return UnsetValue on
 * failure, so the source is not updated.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Utilities.Converters
{
   /// <summary>
   /// 全般用のコンバーター。
   /// ConverterParameterで指定したコンバートを呼び出す
   /// </summary>
   public class GeneralConverter : MarkupExtension, IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         try
         {
            return (string)value;
         }
         catch (Exception)
         {
            return DependencyProperty.UnsetValue;
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Without a parameter there is no transform to run, so nothing is written back.
         if (parameter == null)
         {
            return DependencyProperty.UnsetValue;
         }

         try
         {
            // Names are trimmed and lower-cased, so "ToHankaku, FormedTel" first converts to
            // half-width and then hyphenates the phone number.
            var ps = ((string)parameter).Split(',')
                                        .Select(p => p.Trim().ToLower())
                                        .ToList();

            var str = (string)value;

            foreach (var p in ps)
            {
               // Unrecognized names match no case and leave the text as it is, and a repeated name
               // runs again.
               switch (p)
               {
                  case "formedtel":
                     str = FormedTelUtils.GetFormedTel(str);
                     break;
                  case "formedpostalcode":
                     str = FormedPostalCodeConverter.GetFormedPostalCode(str);
                     break;
                  case "tohiragana":
                     str = KanaEx.ToHiragana(str);
                     break;
                  case "tokatakana":
                     str = KanaEx.ToKatakana(str);
                     break;
                  case "tohankaku":
                     str = KanaEx.ToHankaku(str);
                     break;
                  case "tozenkaku":
                     str = KanaEx.ToZenkaku(str);
                     break;
                  case "tohankakukana":
                     str = KanaEx.ToHankakuKana(str);
                     break;
                  case "tozenkakukana":
                     str = KanaEx.ToZenkakuKana(str);
                     break;
               }
            }

            return str;
         }
         catch (Exception)
         {
            // A non-string parameter or value fails its cast and ends here.
            return DependencyProperty.UnsetValue;
         }

      }

      public override object ProvideValue(IServiceProvider serviceProvider)
      {
         return this;
      }
   }

   /// <summary>
   /// 電話番号全般用のコンバーター
   /// </summary>
   public class TelToFormedTelConverter : MarkupExtension, IValueConverter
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
            // Same result as the formedtel step of GeneralConverter, without needing a parameter.
            return FormedTelUtils.GetFormedTel(str);
         }
         catch (Exception)
         {
            return DependencyProperty.UnsetValue;
         }
      }

      public override object ProvideValue(IServiceProvider serviceProvider)
      {
         return this;
      }
   }
}
