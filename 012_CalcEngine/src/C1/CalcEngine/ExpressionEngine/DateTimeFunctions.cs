using System;
using System.Collections.Generic;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Provides functions for date and time
    /// </summary>
    /// <remarks>
    /// No member shall throw exceptions as these functions will ultimately be used 
    /// thru expression parsing.
    /// </remarks>
    public static class DateTimeFunctions
    {
        /// <summary>
        /// Gets the specified number of days added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddDays(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).AddDays(Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the specified number of hours added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddHours(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).AddHours(Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the specified number of milliseconds added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddMilliSeconds(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).AddMilliseconds(Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the specified number of minutes added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddMinutes(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).AddMinutes(Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the specified number of months added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddMonths(List<IExpression> source)
        {
            // The count is cast to int, truncating toward zero: 1.9 adds one month. AddMonths
            // clamps the day, so Jan 31 plus 1 gives the last day of February.
            return Expression.GetDateTime(source[0]).AddMonths((int)Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the specified number of seconds added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddSeconds(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).AddSeconds(Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the specified number of ticks added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddTicks(List<IExpression> source)
        {
            // A double count is truncated to whole ticks.
            return Expression.GetDateTime(source[0]).AddTicks((long)Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets specified time interval added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="TimeSpan"/> number.]</param>
        public static object AddTimeSpan(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Add(Expression.GetTimeSpan(source[1]));
        }

        /// <summary>
        /// Gets the specified number of years added to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> and an <see cref="double"/> number.]</param>
        public static object AddYears(List<IExpression> source)
        {
            // Truncated like AddMonths. Feb 29 plus 1 year gives Feb 28.
            return Expression.GetDateTime(source[0]).AddYears((int)Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Gets the number of days between two <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/>.]</param>
        public static object DateDiffDay(List<IExpression> source)
        {
            DateTime date1 = Expression.GetDateTime(source[0]), date2 = Expression.GetDateTime(source[1]);

            // Counts whole days of date2 minus date1, negative when date2 is earlier. Partial days
            // are dropped.
            return (date2 - date1).Days;
        }

        /// <summary>
        /// Gets the number of hours between two <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/>.]</param>
        public static object DateDiffHour(List<IExpression> source)
        {
            DateTime date1 = Expression.GetDateTime(source[0]), date2 = Expression.GetDateTime(source[1]);

            // Counts whole hours of date2 minus date1, truncated toward zero: a gap of 1 day 2 hours
            // returns 26. The Minutes, Seconds and Milliseconds variants below
            // behave the same way.
            return (int)(date2 - date1).TotalHours;
        }

        /// <summary>
        /// Gets the number of milliseconds between two <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/>.]</param>
        public static object DateDiffMilliSecond(List<IExpression> source)
        {
            DateTime date1 = Expression.GetDateTime(source[0]), date2 = Expression.GetDateTime(source[1]);

            return (long)(date2 - date1).TotalMilliseconds;
        }

        /// <summary>
        /// Gets the number of minutes between two <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/>.]</param>
        public static object DateDiffMinute(List<IExpression> source)
        {
            DateTime date1 = Expression.GetDateTime(source[0]), date2 = Expression.GetDateTime(source[1]);

            return (long)(date2 - date1).TotalMinutes;
        }

        /// <summary>
        /// Gets the number of seconds between two <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/>.]</param>
        public static object DateDiffSecond(List<IExpression> source)
        {
            DateTime date1 = Expression.GetDateTime(source[0]), date2 = Expression.GetDateTime(source[1]);

            return (long)(date2 - date1).TotalSeconds;
        }

        /// <summary>
        /// Gets the number of ticks between two <see cref="DateTime"/>.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/>.]</param>
        public static object DateDiffTick(List<IExpression> source)
        {
            DateTime date1 = Expression.GetDateTime(source[0]), date2 = Expression.GetDateTime(source[1]);

            // Ticks is the full difference, like the hour, minute, second and millisecond
            // variants.
            return (date2 - date1).Ticks;
        }

        /// <summary>
        /// Gets the date component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetDate(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Date;
        }

        /// <summary>
        /// Gets the day component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetDay(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Day;
        }

        /// <summary>
        /// Gets the day of a week component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetDayOfWeek(List<IExpression> source)
        {
            // Returns the DayOfWeek enum value, not an integer.
            return Expression.GetDateTime(source[0]).DayOfWeek;
        }

        /// <summary>
        /// Gets the day of a year component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetDayOfYear(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).DayOfYear;
        }

        /// <summary>
        /// Gets the hour component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetHour(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Hour;
        }

        /// <summary>
        /// Gets the milliseconds component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetMilliSecond(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Millisecond;
        }

        /// <summary>
        /// Gets the minutes component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetMinute(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Minute;
        }

        /// <summary>
        /// Gets the month component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetMonth(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Month;
        }

        /// <summary>
        /// Gets the seconds component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetSecond(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Second;
        }

        /// <summary>
        /// Gets the time of day component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetTimeOfDay(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).TimeOfDay;
        }

        /// <summary>
        /// Gets the year component of a date.
        /// </summary>
        /// <param name="source">Must be a <see cref="DateTime"/> number.]</param>
        public static object GetYear(List<IExpression> source)
        {
            return Expression.GetDateTime(source[0]).Year;
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> that is set to the current 
        /// date and time on this computer, expressed as the 
        /// Coordinated Universal Time
        /// </summary>
        public static object UtcNow(List<IExpression> source)
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> that is set to the current 
        /// date and time on this computer
        /// </summary>
        public static object Now(List<IExpression> source)
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> that is set to the current 
        /// date on this computer
        /// </summary>
        public static object Today(List<IExpression> source)
        {
            return DateTime.Today;
        }
    }
}
