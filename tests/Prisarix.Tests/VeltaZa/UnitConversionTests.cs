/*
 * Checks that UnitUtils and TwipsUtils convert between millimetres and twips in both directions
 * and give the same results.
 */
using VeltaZa;
using Xunit;

namespace Prisarix.Tests.VeltaZa;

public class UnitConversionTests
{
    [Fact]
    public void Millimetres_and_twips_convert_both_ways_and_the_two_converters_agree()
    {
        // 1 inch = 25.4 mm = 1440 twips.
        Assert.Equal(25.4, UnitUtils.ConvertTwipToMM(1440), 6);
        Assert.Equal(1440, UnitUtils.ConvertMMToTwip(25.4), 6);
        // 10 mm is 10 / 25.4 × 1440 ≈ 566.929 twips.
        Assert.Equal(566.929, TwipsUtils.mmToTwip(10), 3);
        Assert.Equal(10, TwipsUtils.twipToMm(TwipsUtils.mmToTwip(10)), 9);
        // Both converters must agree to 4 decimal places for 297 mm.
        Assert.Equal(UnitUtils.ConvertMMToTwip(297), TwipsUtils.mmToTwip(297), 4);
    }
}
