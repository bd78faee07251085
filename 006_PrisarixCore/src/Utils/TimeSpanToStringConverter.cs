/*
 * Converts between TimeSpan and text for WPF bindings. Output uses total hours, so spans over a
 * day stay in one hours field, and text is parsed back through TimeSpanUtils.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Core.Utils;

public class TimeSpanToStringConverter : MarkupExtension, IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        object returnVal;

        try
        {
            if (value == null)
            {
                returnVal = "";
            }
            else
            {
                var timeSpan = (TimeSpan)value;

                // TotalHours folds days into the hours, so 1 day 2:03:04 gives 26. Minutes and
                // seconds are made positive; without a parameter the sign is written once in front,
                // so -0:30:00 gives "-0:30:0".
                var sumHours = (int)timeSpan.TotalHours;
                var minute = Math.Abs(timeSpan.Minutes);
                var second = Math.Abs(timeSpan.Seconds);

                // With a parameter, TimeSpan.ToString first applies it as a custom format, and
                // then {SumHours} and {Sign} are replaced in the output. These placeholders only
                // work if they come through that formatting as literal text.
                returnVal = parameter == null
                    ? $"{(timeSpan < TimeSpan.Zero ? "-" : "")}{Math.Abs(sumHours)}:{minute}:{second}"
                    : timeSpan.ToString((string)parameter)
                        .Replace("{SumHours}", sumHours.ToString())
                        .Replace("{Sign}", timeSpan < TimeSpan.Zero ? "-" : "");
            }
        }
        catch (Exception)
        {
            // Any failure, such as a value that is not a TimeSpan or an invalid format parameter,
            // yields UnsetValue instead of throwing.
            returnVal = DependencyProperty.UnsetValue;
        }

        return returnVal;
    }

    /// <summary>
    /// 文字列からTimeSpanに変換
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (string.IsNullOrEmpty((string)value))
        {
            return null;
        }

        var timeSpan = new TimeSpan();

        // The default output round-trips. "-0:30:0" parses as hours, minutes and seconds with the
        // leading minus applied to each, giving minus 30 minutes.
        if (!TimeSpanUtils.GetTimeSpan((string)value, ref timeSpan))
        {
            return DependencyProperty.UnsetValue;
        }

        return timeSpan;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
