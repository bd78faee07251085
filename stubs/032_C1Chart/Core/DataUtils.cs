// Stand-in for the chart core's data helpers (C1.Chart DataUtils, BindingUtils, MathUtils,
// TimeTicks): reading bound values from data items, numbers and OLE dates, and the date steps of
// date axes, written from their callers (AxisRenderer, the series, FlexChart, FlexPie, the tree
// map and diagram binders).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace C1.Chart
{
    public static class DataUtils
    {
        /// <summary>
        /// True for a number that can be plotted (not NaN or infinite).
        /// </summary>
        public static bool IsValid(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static bool IsValid(double value1, double value2)
        {
            return IsValid(value1) && IsValid(value2);
        }

        public static double ToOADate(DateTime date)
        {
            return date.ToOADate();
        }

        public static DateTime FromOADate(double value)
        {
            return DateTime.FromOADate(value);
        }

        /// <summary>
        /// A value as a number: dates as OLE dates, text parsed in the invariant culture; NaN for
        /// null and for what is no number.
        /// </summary>
        public static double ToDouble(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return double.NaN;
                case double d:
                    return d;
                case DateTime dt:
                    return dt.ToOADate();
                case DateTimeOffset dto:
                    return dto.DateTime.ToOADate();
                case string s:
                    double result;
                    return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : double.NaN;
                case IConvertible c:
                    try
                    {
                        return c.ToDouble(CultureInfo.InvariantCulture);
                    }
                    catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
                    {
                        return double.NaN;
                    }
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// The value of a property path ("Name" or "Address.City") of an item: a public property,
        /// a dictionary key or a column of a data row; null when the item has none.
        /// </summary>
        public static object GetValue(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path))
            {
                return null;
            }
            object value = item;
            foreach (var name in path.Split('.'))
            {
                value = GetMember(value, name.Trim());
                if (value == null)
                {
                    break;
                }
            }
            return value;
        }

        static object GetMember(object item, string name)
        {
            switch (item)
            {
                case DataRowView rowView:
                    return rowView.Row.Table.Columns.Contains(name) ? rowView[name] : null;
                case DataRow row:
                    return row.Table.Columns.Contains(name) ? row[name] : null;
                case IDictionary<string, object> dictionary:
                    object value;
                    return dictionary.TryGetValue(name, out value) ? value : null;
                case IDictionary dictionary:
                    return dictionary.Contains(name) ? dictionary[name] : null;
            }
            var descriptor = TypeDescriptor.GetProperties(item).Find(name, false);
            if (descriptor != null)
            {
                return descriptor.GetValue(item);
            }
            var property = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return property != null && property.GetIndexParameters().Length == 0 ? property.GetValue(item) : null;
        }

        /// <summary>
        /// The paths of a comma-separated binding, trimmed; none for an empty binding.
        /// </summary>
        public static string[] SplitBindings(string binding)
        {
            if (string.IsNullOrEmpty(binding))
            {
                return new string[0];
            }
            return binding.Split(',').Select(s => s.Trim()).ToArray();
        }
    }

    public static class BindingUtils
    {
        /// <summary>
        /// The items of a data source: the source itself when it is a collection (a table gives
        /// its rows' view); null for anything else.
        /// </summary>
        public static IEnumerable GetCollection(object dataSource)
        {
            switch (dataSource)
            {
                case null:
                case string _:
                    return null;
                case DataTable table:
                    return table.DefaultView;
                case IListSource listSource:
                    return listSource.GetList();
                case IEnumerable enumerable:
                    return enumerable;
                default:
                    return null;
            }
        }
    }

    public static class MathUtils
    {
        /// <summary>
        /// An angle in degrees brought into 0..360.
        /// </summary>
        public static double ClampAngle(double angle)
        {
            angle %= 360;
            if (angle < 0)
            {
                angle += 360;
            }
            return angle;
        }
    }

    /// <summary>
    /// The steps and label formats of date axes (values are OLE dates).
    /// </summary>
    public static class TimeTicks
    {
        static readonly TimeSpan[] NiceSpans =
        {
            TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(15), TimeSpan.FromSeconds(30),
            TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(15), TimeSpan.FromMinutes(30),
            TimeSpan.FromHours(1), TimeSpan.FromHours(3), TimeSpan.FromHours(6), TimeSpan.FromHours(12),
            TimeSpan.FromDays(1), TimeSpan.FromDays(2), TimeSpan.FromDays(7), TimeSpan.FromDays(14),
            TimeSpan.FromDays(30), TimeSpan.FromDays(90), TimeSpan.FromDays(180), TimeSpan.FromDays(365),
        };

        /// <summary>
        /// The label format for dates between min and max: the shorter the range, the finer the
        /// format.
        /// </summary>
        public static string GetDateFormat(double max, double min)
        {
            double days = Math.Abs(max - min);
            if (days > 365 * 2)
                return "yyyy";
            if (days > 60)
                return "MMM yyyy";
            if (days > 2)
                return "d";
            if (days > 1.0 / 24)
                return "g";
            return "T";
        }

        /// <summary>
        /// The smallest of the usual date steps not shorter than the span; whole years beyond a
        /// year.
        /// </summary>
        public static TimeSpan GetNiceSpan(TimeSpan span, string format)
        {
            foreach (var nice in NiceSpans)
            {
                if (nice >= span)
                {
                    return nice;
                }
            }
            return TimeSpan.FromDays(365 * Math.Ceiling(span.TotalDays / 365));
        }

        /// <summary>
        /// The date rounded down (or up) to a multiple of the step in days; NaN for no step.
        /// </summary>
        public static double RoundDate(double value, double stepDays, bool up)
        {
            if (!(stepDays > 0) || !DataUtils.IsValid(value))
            {
                return double.NaN;
            }
            var steps = value / stepDays;
            return (up ? Math.Ceiling(steps) : Math.Floor(steps)) * stepDays;
        }
    }
}
