/*
 * Converts lengths between twips and millimetres by wrapping the value in the document library's
 * Unit and converting it; for example, 1440 twips, one inch, gives about 25.4 mm.
 */
using C1.Document;
using System;
using System.Reactive.Linq;

namespace VeltaZa;
public static class UnitUtils
{
    /// <summary>
    /// twipをミリメートルに変換
    /// </summary>
    /// <param name="valueTwip"></param>
    /// <returns></returns>
    public static double ConvertTwipToMM(double valueTwip)
    {
        Unit unit = new Unit(valueTwip, UnitTypeEnum.Twip);

        return unit.Convert(UnitTypeEnum.Millimeter);
    }

    /// <summary>
    /// ミリメートルをtwipに変換
    /// </summary>
    /// <param name="valueMM"></param>
    /// <returns></returns>
    public static double ConvertMMToTwip(double valueMM)
    {
        Unit unit = new Unit(valueMM, UnitTypeEnum.Millimeter);

        return unit.Convert(UnitTypeEnum.Twip);
    }
}
