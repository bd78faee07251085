/*
 * Date expressions: fixed or partial dates, an unset marker, named days around today, first days
 * of nearby periods, and offsets by a count.
 */
namespace Prisarix.Core.Entity {
    public enum ExpressionDateTypes {
        SpecifiedDate,
        SpecifiedYear,
        SpecifiedMonth,
        SpecifiedDay,
        UnsetDate,
        /// <summary>
        /// Five relative days, running from two days before to two days after Today.
        /// </summary>
        DayBeforeYesterday,
        Yesterday,
        Today,
        Tomorrow,
        DayAfterTomorrow,
        /// <summary>
        /// Each period kind runs from two before to two after in this order; FirstDayThisWeek is 12
        /// and FirstDayThisMonth is 17.
        /// </summary>
        FirstDayTwoWeeksBefore,
        FirstDayLastWeek,
        FirstDayThisWeek,
        FirstDayNextWeek,
        FirstDayTwoWeeksAfter,
        FirstDayTwoMonthsBefore,
        FirstDayLastMonth,
        FirstDayThisMonth,
        FirstDayNextMonth,
        FirstDayTwoMonthsAfter,
        FirstDayTwoYearsBefore,
        FirstDayLastYear,
        FirstDayThisYear,
        FirstDayNextYear,
        FirstDayTwoYearsAfter,
        FirstDayTwoFiscalYearsBefore,
        FirstDayLastFiscalYear,
        FirstDayThisFiscalYear,
        FirstDayNextFiscalYear,
        FirstDayTwoFiscalYearsAfter,
        /// <summary>
        /// Offsets by a count N, with Before and After alternating for each unit; NDaysBefore is
        /// 30.
        /// </summary>
        NDaysBefore,
        NDaysAfter,
        NWeeksBefore,
        NWeeksAfter,
        NMonthsBefore,
        NMonthsAfter,
        NYearsBefore,
        NYearsAfter,
    }
}
