/*
 * Extension methods that move a date back to midnight on the first day of its week, month, year or
 * fiscal year.
 */
namespace Prisarix.Search
{
    /// <summary>
    /// 期間の初日を求める拡張メソッド（検索の相対日付で使う）
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// その週の初日（日曜日）の0時
        /// </summary>
        public static DateTime BeginOfWeek(this DateTime d)
        {
            // DayOfWeek counts Sunday as 0, so a Wednesday goes back three days and a Sunday
            // stays.
            return d.Date.AddDays(-(int)d.DayOfWeek);
        }

        /// <summary>
        /// その月の1日の0時
        /// </summary>
        public static DateTime BeginOfMonth(this DateTime d)
        {
            return new DateTime(d.Year, d.Month, 1);
        }

        /// <summary>
        /// その年の1月1日の0時
        /// </summary>
        public static DateTime BeginOfYear(this DateTime d)
        {
            return new DateTime(d.Year, 1, 1);
        }

        /// <summary>
        /// その日を含む年度の初日の0時（年度は month 月 day 日に始まる）
        /// </summary>
        public static DateTime BeginOfNendo(this DateTime d, int month, int day)
        {
            // A February 29 start throws in common years.
            var begin = new DateTime(d.Year, month, day);
            // With an April 1 start, 2024-03-31 precedes begin and gives 2023-04-01.
            return d.Date < begin ? begin.AddYears(-1) : begin;
        }
    }
}
