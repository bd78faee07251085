// Stand-in for the date helpers that C1.WPF.Calendar calls (DateTimeEx, DayOfWeekEx): the first
// day of a date's month, year and decade, the last day of its month, the months between two dates,
// and the name of a day of the week in a format.
using System;
using System.Globalization;

namespace C1.WPF.Calendar
{
    internal static class DateTimeEx
    {
        internal static DateTime GetFirstDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        internal static DateTime GetLastDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        internal static DateTime GetFirstDayOfYear(this DateTime date)
        {
            return new DateTime(date.Year, 1, 1);
        }

        /// <summary>
        /// January 1 of the year that ends in 0 on or before the date's year (year 1 for the first
        /// decade, which has no year 0).
        /// </summary>
        internal static DateTime GetFirstDayOfDecade(this DateTime date)
        {
            return new DateTime(Math.Max(1, date.Year / 10 * 10), 1, 1);
        }

        /// <summary>
        /// The number of months from the month of <paramref name="to"/> to the month of
        /// <paramref name="from"/> (negative when <paramref name="from"/> is earlier).
        /// </summary>
        internal static int GetMonthDiff(DateTime from, DateTime to)
        {
            return (from.Year - to.Year) * 12 + from.Month - to.Month;
        }
    }

    internal static class DayOfWeekEx
    {
        /// <summary>
        /// The name of the day in a date format ("ddd", "dddd" ...) of
        /// <paramref name="formatInfo"/>; with no format, its shortest name.
        /// </summary>
        internal static string ToString(DayOfWeek dayOfWeek, string format, DateTimeFormatInfo formatInfo)
        {
            formatInfo = formatInfo ?? CultureInfo.CurrentCulture.DateTimeFormat;
            if (string.IsNullOrWhiteSpace(format))
                return formatInfo.GetShortestDayName(dayOfWeek);
            // 2000-01-02 was a Sunday: the day in that week that falls on dayOfWeek.
            return new DateTime(2000, 1, 2).AddDays((int)dayOfWeek).ToString(format, formatInfo);
        }
    }
}
