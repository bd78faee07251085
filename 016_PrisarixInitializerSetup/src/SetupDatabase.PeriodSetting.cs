/*
 * Builds the default period-filter configuration during database setup. It creates one
 * PeriodSetting holding three lists of filter items (calendar years, business years and quarters),
 * serializes it to JSON and queues it as a single Configuration row. SetPeriodSetting relies on
 * the class's shared static counters: it advances configId to get the row's Id, and sets periodId
 * and periodOrder back to zero between lists. Every entry is built by GetNewPeriodFilterItem from
 * a label, a filter type, a year-or-quarter type, and optionally a number and a flag. All three
 * lists share one layout: an "all" entry, relative years, multi-year spans, an "unset" entry, then
 * explicit years from 2100 down to 1950, with "-" entries between the groups.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using System.Linq;
using System.Text.Json;
using DBPeriodFilterTypes = Prisarix.Core.Entity.PeriodFilterTypes;
using DBPeriodYQTypes = Prisarix.Core.Entity.PeriodYQTypes;
using Entity = Prisarix.Core.Entity;
using PeriodSetting = Prisarix.Core.Entity.PeriodSetting;

namespace Prisarix.Initializer.Setup
{
    public partial class SetupDatabase : ISetupDatabase
    {
        #region -- 通常期間表定義  --
        /// <summary>
        /// Adds exactly one Configuration entity to the given context and returns nothing.
        /// SaveChanges is not called here, so the row reaches the database only when the caller
        /// saves the context. Calling it twice on the same context queues two rows named
        /// PeriodSetting, each with its own configId value.
        /// </summary>
        private static void SetPeriodSetting(Core.PrisarixEntities context)
        {
            // configId is incremented before it is used, so the new row takes the next value after
            // the last configuration built on this class. Moving this line below the entity
            // creation would reuse the previous row's Id.
            configId++;

            // 通常期間定義
            PeriodSetting normalPeriod = new PeriodSetting();

            #region -- 決算年マスター --
            // Every list starts with "全て" (all), which is typed All/Other rather than Year. Its
            // place at the front of the list is part of the layout the other two lists repeat.
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "全て",
                DBPeriodFilterTypes.All,
                DBPeriodYQTypes.Other
            ));
            // The one-argument overload builds a "-" entry. It is placed between groups here and
            // in the same positions in the other two lists, so the three lists keep a parallel
            // shape.
            normalPeriod.PeriodYearList.Add(
                GetNewPeriodFilterItem("-"));

            // Relative calendar years, listed from the furthest ahead to the furthest back: year
            // after next, next year, this year, last year, the year before last. Each uses its own
            // filter type and the Year type, with no number attached.
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "再来年",
                DBPeriodFilterTypes.YearAfterNext,
                DBPeriodYQTypes.Year));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "来年",
                DBPeriodFilterTypes.NextYear,
                DBPeriodYQTypes.Year));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "今年",
                DBPeriodFilterTypes.ThisYear,
                DBPeriodYQTypes.Year));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "昨年",
                DBPeriodFilterTypes.LastYear,
                DBPeriodYQTypes.Year));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "一昨年",
                DBPeriodFilterTypes.YearBeforeLast,
                DBPeriodYQTypes.Year));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem("-"));

            // Multi-year spans all share the Years filter type. Only the fourth argument tells
            // them apart, and it matches the count in the label. For example, "5年分" carries 5. The
            // spans run 2 through 10, then 15, 20, 25 and 30, which is thirteen entries in all.
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "2年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                2));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "3年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                3));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "4年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                4));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "5年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                5));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "6年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                6));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "7年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                7));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "8年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                8));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "9年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                9));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "10年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                10));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "15年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                15));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "20年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                20));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "25年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                25));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "30年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                30));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem("-"));

            // "未設定" (unset) is the second entry typed Other instead of Year. It sits between two
            // "-" entries, apart from both the spans and the explicit years.
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                "未設定",
                DBPeriodFilterTypes.Unset,
                DBPeriodYQTypes.Other
            ));
            normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem("-"));

            // Counts down from 2100 to 1950 inclusive, so 151 explicit years are added, newest
            // first. With the entries above, the calendar-year list holds 1 + 1 + 5 + 1 + 13 + 1 +
            // 1 + 1 + 151 = 175 items.
            for (int j = 2100; j >= 1950; j--)
            {
                // Here the label is the bare year, such as "2024", and the fourth argument is the
                // year itself. The fifth argument is true only for 2022 through 2026 inclusive
                // (five entries) and false for the other 146. For example, 2026 gives true and
                // 2027 gives false.
                normalPeriod.PeriodYearList.Add(GetNewPeriodFilterItem(
                    j.ToString(),
                    DBPeriodFilterTypes.YearNumber,
                    DBPeriodYQTypes.Year,
                    j,
                    ((j >= 2022) && (j <= 2026)) ? true : false
                ));
            }

            // Sets the shared periodId and periodOrder fields back to zero before the
            // business-year list is built. Anything GetNewPeriodFilterItem derives from them for
            // this list therefore starts from zero instead of continuing after the 175
            // calendar-year entries.
            periodId = 0;
            periodOrder = 0;

            // The business-year list copies the calendar-year list entry for entry: same filter
            // types, numbers and flags, and the same count of 175. Only the labels differ, taking
            // the fiscal-year suffix 年度.
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
               "全て",
               DBPeriodFilterTypes.All,
               DBPeriodYQTypes.Other
            ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem("-"));

            // The relative business years use the same filter types as the calendar list
            // (YearAfterNext down to YearBeforeLast). The labels carry the 年度 suffix, so a
            // consumer tells the two lists apart by the list they sit in, not by the filter type.
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "再来年度",
                DBPeriodFilterTypes.YearAfterNext,
                DBPeriodYQTypes.Year
            ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "来年度",
                DBPeriodFilterTypes.NextYear,
                DBPeriodYQTypes.Year
            ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "今年度",
                DBPeriodFilterTypes.ThisYear,
                DBPeriodYQTypes.Year
            ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "昨年度",
                DBPeriodFilterTypes.LastYear,
                DBPeriodYQTypes.Year
            ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "一昨年度",
                DBPeriodFilterTypes.YearBeforeLast,
                DBPeriodYQTypes.Year
             ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem("-"));

            // These span entries are identical to the calendar-year spans, from 2 up to 30 years,
            // and keep the Years/Year types.
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "2年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                2));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "3年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                3));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "4年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                4));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "5年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                5));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "6年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                6));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "7年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                7));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "8年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                8));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "9年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                9));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "10年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                10));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "15年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                15));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "20年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                20));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "25年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                25));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "30年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                30));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem("-"));

            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                "未設定",
                DBPeriodFilterTypes.Unset,
                DBPeriodYQTypes.Other
            ));
            normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem("-"));

            // The same 2100-to-1950 countdown as above, but the label is formatted as "{j}年度". For
            // example, j = 2024 gives "2024年度". The 2022 to 2026 flag range is unchanged.
            for (int j = 2100; j >= 1950; j--)
            {
                normalPeriod.PeriodBusinessYearList.Add(GetNewPeriodFilterItem(
                    $"{j}年度",
                    DBPeriodFilterTypes.YearNumber,
                    DBPeriodYQTypes.Year,
                    j,
                    ((j >= 2022) && (j <= 2026)) ? true : false
                ));
            }
            #endregion

            // Sets the counters back to zero again so the quarter list also starts fresh. Without
            // this reset it would carry on from the 175 business-year entries.
            periodId = 0;
            periodOrder = 0;

            #region -- 四半期マスター --
            // The quarter list is the only one with quarter-typed entries. They appear only in the
            // relative-year group. The spans, the unset entry and the explicit years keep the Year
            // or Other type.
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
               "全て",
               DBPeriodFilterTypes.All,
               DBPeriodYQTypes.Other
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem("-"));

            // Each relative business year expands into four entries, Q1 to Q4, with the same
            // filter type and DBPeriodYQTypes.Q1 through Q4. Five years times four quarters gives
            // 20 entries, ordered from year after next back to the year before last, and Q1 to Q4
            // within each year.
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "再来年度Q1",
                DBPeriodFilterTypes.YearAfterNext,
                DBPeriodYQTypes.Q1
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "再来年度Q2",
                DBPeriodFilterTypes.YearAfterNext,
                DBPeriodYQTypes.Q2
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "再来年度Q3",
                DBPeriodFilterTypes.YearAfterNext,
                DBPeriodYQTypes.Q3
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "再来年度Q4",
                DBPeriodFilterTypes.YearAfterNext,
                DBPeriodYQTypes.Q4
            ));

            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "来年度Q1",
                DBPeriodFilterTypes.NextYear,
                DBPeriodYQTypes.Q1
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "来年度Q2",
                DBPeriodFilterTypes.NextYear,
                DBPeriodYQTypes.Q2
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "来年度Q3",
                DBPeriodFilterTypes.NextYear,
                DBPeriodYQTypes.Q3
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "来年度Q4",
                DBPeriodFilterTypes.NextYear,
                DBPeriodYQTypes.Q4
            ));

            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "今年度Q1",
                DBPeriodFilterTypes.ThisYear,
                DBPeriodYQTypes.Q1
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "今年度Q2",
                DBPeriodFilterTypes.ThisYear,
                DBPeriodYQTypes.Q2
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "今年度Q3",
                DBPeriodFilterTypes.ThisYear,
                DBPeriodYQTypes.Q3
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "今年度Q4",
                DBPeriodFilterTypes.ThisYear,
                DBPeriodYQTypes.Q4
            ));

            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "昨年度Q1",
                DBPeriodFilterTypes.LastYear,
                DBPeriodYQTypes.Q1
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "昨年度Q2",
                DBPeriodFilterTypes.LastYear,
                DBPeriodYQTypes.Q2
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "昨年度Q3",
                DBPeriodFilterTypes.LastYear,
                DBPeriodYQTypes.Q3
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "昨年度Q4",
                DBPeriodFilterTypes.LastYear,
                DBPeriodYQTypes.Q4
            ));

            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "一昨年度Q1",
                DBPeriodFilterTypes.YearBeforeLast,
                DBPeriodYQTypes.Q1
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "一昨年度Q2",
                DBPeriodFilterTypes.YearBeforeLast,
                DBPeriodYQTypes.Q2
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "一昨年度Q3",
                DBPeriodFilterTypes.YearBeforeLast,
                DBPeriodYQTypes.Q3
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "一昨年度Q4",
                DBPeriodFilterTypes.YearBeforeLast,
                DBPeriodYQTypes.Q4
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem("-"));

            // The spans repeat the thirteen Years entries of the other lists. They stay typed
            // Year, not by quarter, so picking a span in this list selects whole years.
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "2年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                2));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "3年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                3));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "4年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                4));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "5年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                5));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "6年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                6));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "7年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                7));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "8年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                8));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "9年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                9));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "10年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                10));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "15年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                15));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "20年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                20));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "25年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                25));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "30年分",
                DBPeriodFilterTypes.Years,
                DBPeriodYQTypes.Year,
                30));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem("-"));

            // The unset entry and its surrounding "-" entries mirror the other two lists. With the
            // 20 quarter entries, the quarter list totals 1 + 1 + 20 + 1 + 13 + 1 + 1 + 1 + 151 =
            // 190 items.
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                "未設定",
                DBPeriodFilterTypes.Unset,
                DBPeriodYQTypes.Other
            ));
            normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem("-"));

            // Explicit years in the quarter list use the business-year label "{j}年度" and the Year
            // type, with the same 2022 to 2026 flag. No per-quarter entries exist for a numbered
            // year.
            for (int j = 2100; j >= 1950; j--)
            {
                normalPeriod.PeriodQuarterList.Add(GetNewPeriodFilterItem(
                    $"{j}年度",
                    DBPeriodFilterTypes.YearNumber,
                    DBPeriodYQTypes.Year,
                    j,
                    ((j >= 2022) && (j <= 2026)) ? true : false
                ));
            }
            #endregion

            // Month and Day are both fixed at 1. They are stored on the setting and travel inside
            // the serialized JSON along with the three lists.
            normalPeriod.Month = 1;
            normalPeriod.Day = 1;

            // The whole setting, with all three lists, is stored as one JSON string in Value using
            // the shared Globals.JsonOptions. Whatever reads it back must use compatible options
            // to get the same objects. Name comes from nameof on the alias, which yields the text
            // "PeriodSetting", and Id is the configId value advanced at the start.
            Entity.Configuration entityConfiguration = new Entity.Configuration
            {
                Id = configId,
                Name = nameof(PeriodSetting),
                Value = JsonSerializer.Serialize(normalPeriod, Globals.JsonOptions)
            };

            // Adding the entity only queues it on the context. The entity's Id is the value set
            // above, so a clash with another configuration's Id would surface only when the
            // context is saved.
            context.Configurations.Add(entityConfiguration);
        }
        #endregion
    }
}
