/*
 * Maps a date to an integer period key: the calendar year, a business year with a configured
 * start, or a business year combined with a quarter, chosen by the global period setting.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;

namespace Prisarix.Core.Utils
{
    public static class DateUtils
    {
        public static int GetPeriod(this DateTime d)
        {
            if (Globals.PeriodType == PeriodTypes.YearOnly)
            {
                return d.Year;
            }
            else if (Globals.PeriodType == PeriodTypes.BusinessYear)
            {
                return GetPeriodBusinessYear(d);
            }
            else
            {
                return GetPeriodQuarterCode(d);
            }
        }

        /// <summary>
        /// A date before the configured start day in its own calendar year counts toward the
        /// previous year; with an April 1 start, 2024-03-31 gives 2023.
        /// </summary>
        public static int GetPeriodBusinessYear(DateTime d)
        {
            var year = d.Year;
            var month = Globals.PeriodMonth;
            var day = Globals.PeriodDay;
            var branch = new DateTime(year, month, day);

            if (d >= branch) return year;
            else return year - 1;
        }

        public static int GetPeriodQuarterCode(DateTime d)
        {
            var year = d.Year;
            var month = Globals.PeriodMonth;

            var branch = new DateTime(year, month, 1);
            var businessYear = d >= branch ? year : year - 1;
            var businessQuarter = Globals.BusinessYearMonthDict[d.Month];

            // The start is always the 1st of the configured month, and the quarter is looked up by
            // calendar month; business year 2023 with quarter 2 gives 20232.
            return businessYear * 10 + businessQuarter;
        }
    }
}
