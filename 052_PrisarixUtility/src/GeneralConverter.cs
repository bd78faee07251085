/*
 * Binding converter that shows the bound string as is and, on write-back, runs it through a chain
 * of text operations named in the ConverterParameter. Each step takes the previous step's output,
 * so the order written in the parameter is the order applied. The formatting steps reuse
 * FormedTelUtils and FormedPostalCodeConverter.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using CSharp.Japanese.Kanaxs;

namespace Prisarix.Utility {
    public class GeneralConverter : MarkupExtension, IValueConverter {
        public object Convert(object value , Type targetType , object parameter , CultureInfo culture) {
            // A non-string value makes the cast throw, and UnsetValue is returned instead, so the
            // binding falls back rather than failing.
            try {
                return (string)value;
            } catch( Exception ) {
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value , Type targetType , object parameter , CultureInfo culture) {
            // Without a parameter nothing is written back to the source.
            if( parameter == null ) {
                return DependencyProperty.UnsetValue;
            }

            try {
                // Names are trimmed and lower-cased, so "ToHankaku, FormedTel" becomes tohankaku
                // then formedtel: ToHankaku runs first and GetFormedTel works on its result.
                var parameterList = ((string)parameter).Split(',').Select(p => p.Trim().ToLower()).ToList();
                string result = (string)value;
                foreach( var p in parameterList ) {
                    // Unrecognised names match no case and are skipped silently. A name listed
                    // twice is applied twice.
                    switch( p ) {
                        case "formedtel":
                        result = FormedTelUtils.GetFormedTel(result);
                        break;
                        case "formedpostalcode":
                        result = FormedPostalCodeConverter.GetFormedPostalCode(result);
                        break;
                        case "tohiragana":
                        result = result.ToHiragana();
                        break;
                        case "tokatakana":
                        result = result.ToKatakana();
                        break;
                        case "tohankaku":
                        result = result.ToHankaku();
                        break;
                        case "tozenkaku":
                        result = result.ToZenkaku();
                        break;
                        case "tohankakukana":
                        result = result.ToHankakuKana();
                        break;
                        case "tozenkakukana":
                        result = result.ToZenkakuKana();
                        break;
                    }
                }
                return result;
            } catch( Exception ) {
                // An exception in any step discards the work of earlier steps and leaves the
                // source unchanged.
                return DependencyProperty.UnsetValue;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }

}
