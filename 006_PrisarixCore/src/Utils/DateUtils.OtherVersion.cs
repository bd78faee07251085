/*
 * Works out the accounting period a date falls in, using the period settings held by the shared
 * PeriodMain.Instance. GetPeriod reads the configured PeriodType and hands off to one of three
 * rules: calendar year, business year, or quarter.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using System;

namespace Prisarix.Core.Utils;

/// <summary>
/// 日付ユーティリティ
/// </summary>
public static class DateUtils
{
    /// <summary>
    /// 会計期を取得する
    /// </summary>
    public static int GetPeriod(DateTime d)
    {
        if (PeriodMain.Instance.PeriodSetting.PeriodType == PeriodTypes.Year)
            return d.Year;
        else if (PeriodMain.Instance.PeriodSetting.PeriodType == PeriodTypes.BusinessYear)
            return GetPeriodBusinessYear(d);
        return GetPeriodQuarter(d);
    }

    /// <summary>
    /// 会計期を取得する
    /// </summary>
    public static int GetPeriodBusinessYear(DateTime d)
    {
        int year = d.Year;
        int month = PeriodMain.Instance.PeriodSetting.Month;
        int day = PeriodMain.Instance.PeriodSetting.Day;
        // The business year starts on the configured Month/Day of d's own calendar year. With a
        // 4/1 start, 2024-02-10 is before 2024-04-01 and gives 2023, while 2024-04-01 00:00 is not
        // earlier and gives 2024.
        DateTime businessYearStart = new DateTime(year, month, day);
        if (d < businessYearStart)
            return year - 1;
        else
        {
            return year;
        }
    }

    /// <summary>
    /// 会計四半期を取得する
    /// </summary>
    public static int GetPeriodQuarter(DateTime d)
    {
        int year = d.Year;
        int month = PeriodMain.Instance.PeriodSetting.Month;
        // Only the configured month is used here; the quarter boundary year always starts on day 1
        // of that month.
        DateTime base1 = new DateTime(year, month, 1);
        int basePeriod1 = d < base1 ? year - 1 : year;
        int quarter = PeriodMain.Instance.PeriodSetting.BusinessYearMonthDict[d.Month];
        // The year is shifted one decimal place and the quarter number is added, so year 2023 with
        // quarter 4 gives 20234.
        var period = basePeriod1 * 10 + quarter;
        return period;
    }
}
