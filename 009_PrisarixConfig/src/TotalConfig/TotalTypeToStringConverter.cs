/*
 * Turns a TotalTypes value into its display text for WPF bindings. Null gives an empty string, and
 * a value with no case gives a text containing the raw value. As a markup extension it returns
 * itself, so XAML can use it inline without declaring a resource.
 */
using Prisarix.Core.Entity;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Config.TotalConfig
{
    public class TotalTypeToStringConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                // A value outside the named members, such as a number cast to TotalTypes, matches
                // no case and falls through to the text that includes that number.
                switch ((TotalTypes)value)
                {
                    case TotalTypes.None:
                        return "指定無し";
                    case TotalTypes.Script:
                        return "スクリプト";
                    case TotalTypes.Count:
                        return "個数";
                    case TotalTypes.Sum:
                        return "合計";
                    case TotalTypes.Average:
                        return "平均";
                    case TotalTypes.Max:
                        return "最大値";
                    case TotalTypes.Min:
                        return "最小値";
                    case TotalTypes.Median:
                        return "中央値";
                    case TotalTypes.PopulationVariance:
                        return "母分散";
                    case TotalTypes.Variance:
                        return "分散";
                    case TotalTypes.PopulationStandardDeviation:
                        return "母標準偏差";
                    case TotalTypes.StandardDeviation:
                        return "標準偏差";
                }
                return $"未定義({value})";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source unchanged when the target is edited.
            return Binding.DoNothing;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
