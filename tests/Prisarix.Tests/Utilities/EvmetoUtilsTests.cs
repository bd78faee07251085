using System;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.Utilities;

/// <summary>
/// Era dates and memorial dates through EvmetoUtils: from Meiji 6 (1873) on through the
/// Japanese calendar, before it through the embedded day table (Wareki.csv, EraCalcYear.csv).
/// </summary>
[Collection("Core database")]
public class EvmetoUtilsTests
{
    public EvmetoUtilsTests()
    {
        // EvmetoUtils resolves TableMain when the class is first used; other tests may have set
        // a container without it.
        var container = new Container();
        container.Register<TableMain>(Reuse.Singleton);
        ContainerLocator.Container = container;
    }

    [Theory]
    [InlineData(1912, 7, 29, "明治45年7月29日")]
    [InlineData(1912, 7, 30, "大正元年7月30日")]
    [InlineData(1926, 12, 25, "昭和元年12月25日")]
    [InlineData(1989, 1, 7, "昭和64年1月7日")]
    [InlineData(1989, 1, 8, "平成元年1月8日")]
    [InlineData(2019, 5, 1, "令和元年5月1日")]
    public void GregorianDateFromMeiji6OnGivesTheEraOfThatDay(int year, int month, int day, string expected)
    {
        Assert.Equal(expected, EvmetoUtils.GetWarekiDateFromGregorianDate(new DateTime(year, month, day), false));
    }

    [Theory]
    [InlineData(1868, 1, 25, "明治1年1月1日")]
    [InlineData(1868, 6, 11, "明治1年閏4月21日")]
    [InlineData(1868, 10, 23, "明治1年9月8日")]
    [InlineData(1871, 8, 29, "明治4年7月14日")]
    [InlineData(1872, 12, 31, "明治5年12月2日")]
    public void GregorianDateBeforeMeiji6IsReadFromTheDayTable(int year, int month, int day, string expected)
    {
        Assert.Equal(expected, EvmetoUtils.GetWarekiDateFromGregorianDate(new DateTime(year, month, day), false));
    }

    [Fact]
    public void GregorianDateOutsideTheDayTableGivesNothing()
    {
        Assert.Equal("", EvmetoUtils.GetWarekiDateFromGregorianDate(new DateTime(1850, 1, 1), false));
    }

    [Theory]
    [InlineData("明治", 1, "閏4", 21, "18680611")]
    [InlineData("明治", 3, "閏10", 1, "18701123")]
    [InlineData("明治", 5, "12", 2, "18721231")]
    [InlineData("昭和", 64, "1", 7, "19890107")]
    [InlineData("令和", 1, "5", 1, "20190501")]
    public void EraDateGivesTheGregorianDate(string era, int year, string month, int day, string expected)
    {
        var (result, isSouthernCourt) = EvmetoUtils.FindGregorianDatefromWarekiDate(era, year, month, day);

        Assert.Equal(expected, result);
        Assert.False(isSouthernCourt);
    }

    [Fact]
    public void EraDateThatIsNoDayGivesNothing()
    {
        // Meiji 1 had no leap fifth month.
        Assert.Equal("", EvmetoUtils.FindGregorianDatefromWarekiDate("明治", 1, "閏5", 1).Item1);
    }

    [Fact]
    public void MemorialDateFromMeiji6OnIsOneMonthLaterClampedToTheMonthEnd()
    {
        var (wareki, date) = EvmetoUtils.GetShogakkiofWarekiandGregorian("令和", 5, "1", 31, false);

        Assert.Equal(new DateOnly(2023, 2, 28), date);
        Assert.Equal("令和5年2月28日", wareki);
    }

    [Fact]
    public void MemorialDateBeforeMeiji6FallsInTheLeapMonthThatFollows()
    {
        // Meiji 1: the fourth month is followed by the leap fourth month.
        var (wareki, date) = EvmetoUtils.GetShogakkiofWarekiandGregorian("明治", 1, "4", 10, false);

        Assert.Equal("明治1年閏4月10日", wareki);
        Assert.Equal(new DateOnly(1868, 5, 31), date);
    }

    [Fact]
    public void MemorialDateBeforeMeiji6OfADayMissingNextMonthTakesItsLastDay()
    {
        // 明治2年6月30日 (1869-08-07): the seventh month of Meiji 2 has 29 days.
        var (wareki, date) = EvmetoUtils.GetShogakkiofWarekiandGregorian("明治", 2, "6", 30, false);

        Assert.Equal("明治2年7月29日", wareki);
        Assert.Equal(new DateOnly(1869, 9, 5), date);
    }
}
