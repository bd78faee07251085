/*
 * Converts both ways between DayOfWeek values and their Japanese day names for WPF bindings, with
 * a switch for each direction.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prisarix
{
    [ValueConversion(typeof(DayOfWeek), typeof(string))]
    public class DayOfWeekConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The is test also fails for null, so null and any value that is not a DayOfWeek fall
            // through to UnsetValue.
            if (value != null && value is DayOfWeek)
            {
                switch ((DayOfWeek)value)
                {
                    case DayOfWeek.Sunday:
                        return "日曜日";
                    case DayOfWeek.Monday:
                        return "月曜日";
                    case DayOfWeek.Tuesday:
                        return "火曜日";
                    case DayOfWeek.Wednesday:
                        return "水曜日";
                    case DayOfWeek.Thursday:
                        return "木曜日";
                    case DayOfWeek.Friday:
                        return "金曜日";
                    case DayOfWeek.Saturday:
                        return "土曜日";
                }
            }
            // Returning DependencyProperty.UnsetValue makes the binding use its FallbackValue, or
            // the property default, in place of a name.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The text must match one of the seven names exactly, so blank or differently written
            // input reaches UnsetValue.
            if (value != null && value is string)
            {
                switch ((string)value)
                {
                    case "日曜日":
                        return DayOfWeek.Sunday;
                    case "月曜日":
                        return DayOfWeek.Monday;
                    case "火曜日":
                        return DayOfWeek.Tuesday;
                    case "水曜日":
                        return DayOfWeek.Wednesday;
                    case "木曜日":
                        return DayOfWeek.Thursday;
                    case "金曜日":
                        return DayOfWeek.Friday;
                    case "土曜日":
                        return DayOfWeek.Saturday;
                }
            }
            // When ConvertBack returns UnsetValue, the binding writes no value back to the source.
            return DependencyProperty.UnsetValue;
        }
    }
}
