using System;
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Utils;
using Xunit;

namespace Prisarix.Tests.App;

/// <summary>
/// The list's period filter as Main2Utils turns it into a range of period codes, against the code
/// a record dated in that period stores (Period1 = DateUtils.GetPeriod of its date). The business
/// year starts in April. ContainerLocator.Container is shared, so this joins the collection of the
/// other tests that set it.
/// </summary>
[Collection("Core database")]
public class PeriodFilterTests
{
    private static (int Min, int Max) Range(PeriodTypes type, PeriodFilterTypes filter, PeriodYQTypes yq)
    {
        var periodMain = new PeriodMain { PeriodSetting = new PeriodSetting { PeriodType = type, Month = 4, Day = 1 } };
        periodMain.SetGlobalsParametersFromSettings();
        var container = new Container();
        container.RegisterInstance(periodMain);
        ContainerLocator.Container = container;
        int min = int.MinValue, max = int.MaxValue;
        new Main2Utils().GetMinPeriodNum_MaxPeriodNum(new PeriodFilterItem { PeriodFilterType = filter, PeriodYQType = yq }, ref min, ref max);
        return (min, max);
    }

    [Fact]
    public void Quarter_and_business_year_filters_match_the_stored_codes()
    {
        var quarter = Range(PeriodTypes.Quarter, PeriodFilterTypes.ThisYear, PeriodYQTypes.Q1);
        int year = DateUtils.GetPeriodBusinessYear(DateTime.Now);
        int q1 = new DateTime(year, 5, 10).GetPeriod();
        Assert.Equal((q1, q1), quarter);
        quarter = Range(PeriodTypes.Quarter, PeriodFilterTypes.LastYear, PeriodYQTypes.Q3);
        int q3 = new DateTime(year - 1, 11, 10).GetPeriod();
        Assert.Equal((q3, q3), quarter);

        var businessYear = Range(PeriodTypes.BusinessYear, PeriodFilterTypes.ThisYear, PeriodYQTypes.Year);
        int today = DateTime.Now.GetPeriod();
        Assert.Equal((today, today), businessYear);
    }
}
