/*
 * Computes the numeric lower and upper bounds that a period filter selects and writes them to the
 * two ref parameters. The period type comes from a PeriodMain setting resolved once from the
 * container. For year and business-year modes the bounds are plain years counted from the current
 * year. For quarter mode they are year*10+quarter numbers counted from the current business year.
 * Relative filter types shift the base year by -2 to +2, Years spans several years ending now, and
 * any other type treats NumParameter as an explicit year.
 */
using System;
using Prisarix.Core.Entity;


namespace Prisarix.Utils
{
    /// <summary>
    /// メイン画面用のStaticメソッドを一箇所に。
    /// </summary>
    public class Main2Utils
    {
        /// <summary>
        /// The setting object is resolved when Main2Utils is constructed, so the container must
        /// already be set up by then. PeriodSetting is read on each call, not cached.
        /// </summary>
        private readonly Prisarix.Core.Setting.PeriodMain _periodMain
          = DryIoc.Resolver.Resolve<Prisarix.Core.Setting.PeriodMain>(Core.Service.ContainerLocator.Container);


        /// <summary>
        /// 指定期間を数値表記した場合の最大と最小を算出。
        /// HistoryとReportの２箇所で使用する際に使用。
        /// </summary>
        public void GetMinPeriodNum_MaxPeriodNum(PeriodFilterItem periodFilterItem,  ref int minYear, ref int maxYear) {
            //リボンにある表示は期首ではなく期末な観点により、期末でカウントする。
            if (_periodMain.PeriodSetting.PeriodType != PeriodTypes.Quarter)
            {
                // For years and business years the range is in plain years, as the records store
                // them: the calendar year or the business year of the current date.
                var now = DateTime.Now;
                // In business-year mode the base year comes from DateUtils.GetPeriodBusinessYear;
                // in plain-year mode it is the calendar year of the current date.
                int year = _periodMain.PeriodSetting.PeriodType == PeriodTypes.BusinessYear ? Core.Utils.DateUtils.GetPeriodBusinessYear(now) : now.Year;
                if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.YearAfterNext) {
                    minYear = year + 2;
                    maxYear = year + 2;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.NextYear) {
                    minYear = year + 1;
                    maxYear = year + 1;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.ThisYear) {
                    minYear = year;
                    maxYear = year;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.LastYear) {
                    minYear = year - 1;
                    maxYear = year - 1;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.YearBeforeLast) {
                    minYear = year - 2;
                    maxYear = year - 2;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.Years) {
                    //2年指定を通常の年で使うので
                    minYear = year - periodFilterItem.NumParameter.Value + 1;
                    // Example: year 2024 and NumParameter 3 give minYear 2022 and maxYear 2024, so
                    // the count includes the current year.
                    maxYear = year;
                } else {
                    // Any filter type not matched above, including ones added later, reads
                    // NumParameter as the exact year, giving a one-year range.
                    minYear = periodFilterItem.NumParameter.Value;
                    maxYear = periodFilterItem.NumParameter.Value;
                }
            }
            else
            {
                // Quarters are stored as year*10 plus the quarter from 1 to 4, so the ranges
                // compare against year-quarter numbers.
                int year = Core.Utils.DateUtils.GetPeriodBusinessYear(DateTime.Now);
                // The slot maps a single quarter selection onto the encoding. Any unlisted type
                // gets slot 0.
                int c = periodFilterItem.PeriodYQType switch {
                    PeriodYQTypes.Q1 => 1,
                    PeriodYQTypes.Q2 => 2,
                    PeriodYQTypes.Q3 => 3,
                    PeriodYQTypes.Q4 => 4,
                    PeriodYQTypes.Year => 4,
                    _ => 0,
                };

                //リボンにある表示は期首ではなく期末な観点により、期末でカウントする。
                if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.YearAfterNext) {
                    // Example: business year 2024, NextYear and Q4 give (2025)*10+4 = 20254
                    // for both bounds.
                    minYear = (year + 2) * 10 + c;
                    // For a PeriodYQType of Year, c is 4, so the bound is the last quarter of that
                    // year. An unlisted type gives c = 0, producing year*10, which sorts just
                    // below that year's Q1.
                    maxYear = (year + 2) * 10 + c;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.NextYear) {
                    minYear = (year + 1) * 10 + c;
                    maxYear = (year + 1) * 10 + c;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.ThisYear) {
                    minYear = year * 10 + c;
                    maxYear = year * 10 + c;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.LastYear) {
                    minYear = (year - 1) * 10 + c;
                    maxYear = (year - 1) * 10 + c;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.YearBeforeLast) {
                    minYear = (year - 2) * 10 + c;
                    maxYear = (year - 2) * 10 + c;
                } else if (periodFilterItem.PeriodFilterType == PeriodFilterTypes.Years) {
                    //2年指定を通常の年で使うので
                    minYear = ((year - periodFilterItem.NumParameter.Value + 1) * 10) + 1;
                    // The Years filter ignores c and spans from Q1 of the first year to Q4 of the
                    // current one. Example: business year 2024 and NumParameter 2 give 20231 to
                    // 20244.
                    maxYear = (year * 10) + 4;
                } else {
                    //指定年はそのまま
                    minYear = ((periodFilterItem.NumParameter.Value) * 10) + 1;
                    // An explicit year also ignores c and covers the whole year. Example:
                    // NumParameter 2022 gives 20221 to 20224.
                    maxYear = ((periodFilterItem.NumParameter.Value) * 10) + 4;
                }
            }   
        }
    }
}
