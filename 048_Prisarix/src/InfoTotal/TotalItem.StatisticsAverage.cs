/*
 * Turns a term identifier into one formatted average over the records that
 * SelectorInfoInterfaceList returns, as part of the partial TotalItem class. The switch sends each
 * term down one of three paths. Nullable numeric properties go to LINQ Average. One group of
 * nullable properties is filtered to the values that are present and handed to
 * CoreUtil.DateTimeAverage. Another group is filtered the same way and handed to CoreUtil.Mean.
 * The selection is read once per call and shared by whichever branch runs, and any term the switch
 * does not list gives an empty string.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.InfoTotal
{
    public partial class TotalItem : NotifyBase, IDisposable
    {
        #region String get Methods
        /// <summary>
        /// 【单值字段】取得用户选择的属性的平均值
        /// </summary>
        /// <param name="termShortName">属性</param>
        /// <param name="format">格式</param>
        /// <returns></returns>        
        private string GetAverageOnTermName(TermNames termShortName, string format)
        {
            // Fetched once before the switch so every branch works on the same list of selected
            // records; each branch then walks it a single time. If this list were null, the LINQ
            // calls below would throw ArgumentNullException, because Enumerable extension methods
            // reject a null source.
            List<InfoInterface> selectorList = SelectorInfoInterfaceList();
            // Each case pairs one TermNames value with the InfoInterface property of the same
            // name. Adding a term means adding a case in the group that matches the property's
            // type. A term with no case falls through to default and yields an empty string.
            switch (termShortName)
            {
                // Numeric group. The ?. on the result only compiles because the property is a
                // nullable number. Enumerable.Average over nullable values skips nulls and divides
                // only by the count of non-null entries.
                case TermNames.ShortName_AverageAimAmount:
                    // Worked example: the values 10, null and 20 give (10 + 20) / 2 = 15, and a
                    // format of "0.00" turns that into "15.00". When the list is empty or every
                    // value is null, Average returns null, ?. skips ToString, and the method
                    // returns null rather than the empty string of the default branch.
                    return selectorList.Average(v => v.AverageAimAmount)?.ToString(format);
                case TermNames.ShortName_AverageBalance:
                    // ToString(format) uses the current thread culture, so the same format string
                    // can give different decimal and group separators under different regional
                    // settings. A numeric format string that .NET cannot parse raises
                    // FormatException.
                    return selectorList.Average(v => v.AverageBalance)?.ToString(format);
                case TermNames.ShortName_AverageClickCounts:
                    // If a property here is int? or long?, Average returns double?. Counts of 1
                    // and 2 then average to 1.5, and the format string alone decides how many
                    // decimals are shown.
                    return selectorList.Average(v => v.AverageClickCounts)?.ToString(format);
                case TermNames.ShortName_AverageClickPrice:
                    return selectorList.Average(v => v.AverageClickPrice)?.ToString(format);
                case TermNames.ShortName_AverageCloseDeadAmount:
                    return selectorList.Average(v => v.AverageCloseDeadAmount)?.ToString(format);
                case TermNames.ShortName_AverageConsumption:
                    return selectorList.Average(v => v.AverageConsumption)?.ToString(format);
                case TermNames.ShortName_AverageConsumptionRate:
                    // The rate is a plain unweighted mean of the per-record values and is not
                    // recomputed from summed totals. Records with rates 0.1 and 0.5 give 0.3,
                    // however much activity each record had.
                    return selectorList.Average(v => v.AverageConsumptionRate)?.ToString(format);
                case TermNames.ShortName_AverageCPC:
                    return selectorList.Average(v => v.AverageCPC)?.ToString(format);
                case TermNames.ShortName_AverageCTR:
                    // Like the rate above, CTR and CPC come out as a per-record mean, so every
                    // selected record that has a value counts equally.
                    return selectorList.Average(v => v.AverageCTR)?.ToString(format);
                case TermNames.ShortName_AverageExposeCounts:
                    return selectorList.Average(v => v.AverageExposeCounts)?.ToString(format);
                case TermNames.ShortName_AverageFrozenAmount:
                    return selectorList.Average(v => v.AverageFrozenAmount)?.ToString(format);
                case TermNames.ShortName_AverageIntentionCounts:
                    return selectorList.Average(v => v.AverageIntentionCounts)?.ToString(format);
                case TermNames.ShortName_AverageIsClosed:
                    // This term takes the same numeric path as the others: whatever number each
                    // record holds is averaged, and records holding null are left out of both the
                    // sum and the count.
                    return selectorList.Average(v => v.AverageIsClosed)?.ToString(format);
                case TermNames.ShortName_AverageLoseCounts:
                    return selectorList.Average(v => v.AverageLoseCounts)?.ToString(format);
                case TermNames.ShortName_AverageNowConsumption:
                    return selectorList.Average(v => v.AverageNowConsumption)?.ToString(format);
                case TermNames.ShortName_AverageNowRemainPassengerFlow:
                    return selectorList.Average(v => v.AverageNowRemainPassengerFlow)?.ToString(format);
                case TermNames.ShortName_AverageNowRemainYuyueAmount:
                    return selectorList.Average(v => v.AverageNowRemainYuyueAmount)?.ToString(format);
                case TermNames.ShortName_AveragePassengerFlow:
                    return selectorList.Average(v => v.AveragePassengerFlow)?.ToString(format);
                case TermNames.ShortName_AveragePayCost:
                    return selectorList.Average(v => v.AveragePayCost)?.ToString(format);
                case TermNames.ShortName_AveragePayCost1:
                    // The numbered variants 1 to 4 are separate properties. Each is averaged on
                    // its own, and nothing here combines them.
                    return selectorList.Average(v => v.AveragePayCost1)?.ToString(format);
                case TermNames.ShortName_AveragePayCost2:
                    return selectorList.Average(v => v.AveragePayCost2)?.ToString(format);
                case TermNames.ShortName_AveragePayCost3:
                    return selectorList.Average(v => v.AveragePayCost3)?.ToString(format);
                case TermNames.ShortName_AveragePayCost4:
                    return selectorList.Average(v => v.AveragePayCost4)?.ToString(format);
                case TermNames.ShortName_AveragePayInterval:
                    // The unsuffixed AveragePayInterval uses the numeric Average path, while
                    // AveragePayInterval1 to 4 further down go through CoreUtil.Mean. A new
                    // interval term must go in the branch that fits its property's type.
                    return selectorList.Average(v => v.AveragePayInterval)?.ToString(format);
                case TermNames.ShortName_AveragePayNum:
                    return selectorList.Average(v => v.AveragePayNum)?.ToString(format);
                case TermNames.ShortName_AveragePayNum1:
                    return selectorList.Average(v => v.AveragePayNum1)?.ToString(format);
                case TermNames.ShortName_AveragePayNum2:
                    return selectorList.Average(v => v.AveragePayNum2)?.ToString(format);
                case TermNames.ShortName_AveragePayNum3:
                    return selectorList.Average(v => v.AveragePayNum3)?.ToString(format);
                case TermNames.ShortName_AveragePayNum4:
                    return selectorList.Average(v => v.AveragePayNum4)?.ToString(format);
                case TermNames.ShortName_AveragePlanCloseCount:
                    return selectorList.Average(v => v.AveragePlanCloseCount)?.ToString(format);
                case TermNames.ShortName_AveragePrice:
                    return selectorList.Average(v => v.AveragePrice)?.ToString(format);
                case TermNames.ShortName_AverageRemainPassengerFlow:
                    return selectorList.Average(v => v.AverageRemainPassengerFlow)?.ToString(format);
                case TermNames.ShortName_AverageRemainYuyueAmount:
                    return selectorList.Average(v => v.AverageRemainYuyueAmount)?.ToString(format);
                case TermNames.ShortName_AverageSignCounts:
                    return selectorList.Average(v => v.AverageSignCounts)?.ToString(format);
                case TermNames.ShortName_AverageValidClicksCount:
                    return selectorList.Average(v => v.AverageValidClicksCount)?.ToString(format);
                case TermNames.ShortName_AverageWin1Counts:
                    return selectorList.Average(v => v.AverageWin1Counts)?.ToString(format);
                case TermNames.ShortName_AverageWin2Counts:
                    return selectorList.Average(v => v.AverageWin2Counts)?.ToString(format);
                case TermNames.ShortName_AverageWin3Counts:
                    return selectorList.Average(v => v.AverageWin3Counts)?.ToString(format);
                case TermNames.ShortName_AverageWin4Counts:
                    return selectorList.Average(v => v.AverageWin4Counts)?.ToString(format);
                case TermNames.ShortName_AverageWinCounts:
                    // Last case of the numeric group; every case from here down builds an explicit
                    // list before averaging.
                    return selectorList.Average(v => v.AverageWinCounts)?.ToString(format);
                // Second group, nullable properties passed to CoreUtil.DateTimeAverage. Where must
                // run before Select, because reading .Value on an empty Nullable throws
                // InvalidOperationException. Records without a value are therefore dropped from
                // the list entirely rather than counted as some default.
                case TermNames.ShortName_AverageDate:
                    // ToList hands the helper a concrete list whose Count is the number of records
                    // that have this value. For example, three selected records with one null give
                    // a two-element list. The format string goes to the helper along with the
                    // list, so formatting happens there and not through ToString here.
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageDate != null).Select(v => v.AverageDate.Value).ToList(), format);
                case TermNames.ShortName_AverageEndTime:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageEndTime != null).Select(v => v.AverageEndTime.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstVisittime:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageFirstVisittime != null).Select(v => v.AverageFirstVisittime.Value).ToList(), format);
                case TermNames.ShortName_AverageLastVisitTime:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageLastVisitTime != null).Select(v => v.AverageLastVisitTime.Value).ToList(), format);
                case TermNames.ShortName_AverageNextPayDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageNextPayDate != null).Select(v => v.AverageNextPayDate.Value).ToList(), format);
                case TermNames.ShortName_AveragePayDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePayDate != null).Select(v => v.AveragePayDate.Value).ToList(), format);
                case TermNames.ShortName_AveragePayDate1:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePayDate1 != null).Select(v => v.AveragePayDate1.Value).ToList(), format);
                case TermNames.ShortName_AveragePayDate2:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePayDate2 != null).Select(v => v.AveragePayDate2.Value).ToList(), format);
                case TermNames.ShortName_AveragePayDate3:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePayDate3 != null).Select(v => v.AveragePayDate3.Value).ToList(), format);
                case TermNames.ShortName_AveragePayDate4:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePayDate4 != null).Select(v => v.AveragePayDate4.Value).ToList(), format);
                case TermNames.ShortName_AveragePayLastTime:
                    // Same filter, project and materialise sequence as the other date terms. Only
                    // the property read differs, so changing one case does not affect its
                    // neighbours.
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePayLastTime != null).Select(v => v.AveragePayLastTime.Value).ToList(), format);
                case TermNames.ShortName_AveragePlanCloseDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AveragePlanCloseDate != null).Select(v => v.AveragePlanCloseDate.Value).ToList(), format);
                case TermNames.ShortName_AverageStartTime:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageStartTime != null).Select(v => v.AverageStartTime.Value).ToList(), format);
                case TermNames.ShortName_AverageCreateTime:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageCreateTime != null).Select(v => v.AverageCreateTime.Value).ToList(), format);
                case TermNames.ShortName_AverageUpdateTime:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageUpdateTime != null).Select(v => v.AverageUpdateTime.Value).ToList(), format);
                case TermNames.ShortName_AverageSignDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageSignDate != null).Select(v => v.AverageSignDate.Value).ToList(), format);
                case TermNames.ShortName_AverageCloseDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageCloseDate != null).Select(v => v.AverageCloseDate.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstPayDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageFirstPayDate != null).Select(v => v.AverageFirstPayDate.Value).ToList(), format);
                case TermNames.ShortName_AverageWinDate:
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageWinDate != null).Select(v => v.AverageWinDate.Value).ToList(), format);
                case TermNames.ShortName_AverageLoseDate:
                    // Last case routed to CoreUtil.DateTimeAverage; the cases below keep the same
                    // null filter but call a different helper.
                    return CoreUtil.DateTimeAverage(selectorList.Where(v => v.AverageLoseDate != null).Select(v => v.AverageLoseDate.Value).ToList(), format);
                // Third group, nullable properties passed to CoreUtil.Mean with the format. Each
                // record lacking a value is excluded before the call, so the helper only ever sees
                // present values.
                case TermNames.ShortName_AverageStay:
                    // For example, five selected records of which two have null here give a
                    // three-element list. Whatever averaging and formatting CoreUtil.Mean applies
                    // then runs over those three values only.
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageStay != null).Select(v => v.AverageStay.Value).ToList(), format);
                case TermNames.ShortName_AverageStay1:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageStay1 != null).Select(v => v.AverageStay1.Value).ToList(), format);
                case TermNames.ShortName_AverageStay2:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageStay2 != null).Select(v => v.AverageStay2.Value).ToList(), format);
                case TermNames.ShortName_AverageStay3:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageStay3 != null).Select(v => v.AverageStay3.Value).ToList(), format);
                case TermNames.ShortName_AverageStay4:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageStay4 != null).Select(v => v.AverageStay4.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstStay:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageFirstStay != null).Select(v => v.AverageFirstStay.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstStay1:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageFirstStay1 != null).Select(v => v.AverageFirstStay1.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstStay2:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageFirstStay2 != null).Select(v => v.AverageFirstStay2.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstStay3:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageFirstStay3 != null).Select(v => v.AverageFirstStay3.Value).ToList(), format);
                case TermNames.ShortName_AverageFirstStay4:
                    // The First, Last and numbered Stay variants each read a distinct property.
                    // They are never merged, so the same selection can yield different averages
                    // per variant.
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageFirstStay4 != null).Select(v => v.AverageFirstStay4.Value).ToList(), format);
                case TermNames.ShortName_AverageLastStay:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageLastStay != null).Select(v => v.AverageLastStay.Value).ToList(), format);
                case TermNames.ShortName_AverageLastStay1:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageLastStay1 != null).Select(v => v.AverageLastStay1.Value).ToList(), format);
                case TermNames.ShortName_AverageLastStay2:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageLastStay2 != null).Select(v => v.AverageLastStay2.Value).ToList(), format);
                case TermNames.ShortName_AverageLastStay3:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageLastStay3 != null).Select(v => v.AverageLastStay3.Value).ToList(), format);
                case TermNames.ShortName_AverageLastStay4:
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageLastStay4 != null).Select(v => v.AverageLastStay4.Value).ToList(), format);
                case TermNames.ShortName_AverageTotalStay:
                    // The total-stay term follows the same pattern, so records missing a total are
                    // left out instead of pulling the mean toward zero.
                    return CoreUtil.Mean(selectorList.Where(v => v.AverageTotalStay != null).Select(v => v.AverageTotalStay.Value).ToList(), format);
                case TermNames.ShortName_AveragePayInterval1:
                    return CoreUtil.Mean(selectorList.Where(v => v.AveragePayInterval1 != null).Select(v => v.AveragePayInterval1.Value).ToList(), format);
                case TermNames.ShortName_AveragePayInterval2:
                    return CoreUtil.Mean(selectorList.Where(v => v.AveragePayInterval2 != null).Select(v => v.AveragePayInterval2.Value).ToList(), format);
                case TermNames.ShortName_AveragePayInterval3:
                    return CoreUtil.Mean(selectorList.Where(v => v.AveragePayInterval3 != null).Select(v => v.AveragePayInterval3.Value).ToList(), format);
                case TermNames.ShortName_AveragePayInterval4:
                    // Last explicit case; every listed term above returns directly, so no case
                    // falls into the next.
                    return CoreUtil.Mean(selectorList.Where(v => v.AveragePayInterval4 != null).Select(v => v.AveragePayInterval4.Value).ToList(), format);
                // Any TermNames value not named above ends here, including terms that have no
                // averaging meaning in this method.
                default:
                    // An empty string, unlike the possible null from the numeric group, so code
                    // that shows this result has to cope with both an empty and a null value.
                    return "";
            }
        }
        #endregion
    }
}
