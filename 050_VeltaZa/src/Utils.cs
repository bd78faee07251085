/*
 * Rounds values to multiples of a step: down, up, or to the nearest with halves going up, e.g.
 * MultipleRound(7.5, 5) = floor(10/5)*5 = 10. A zero step gives NaN.
 */
using System;

namespace VeltaZa;

public static class Utils
{
    // 指定した倍数で切り捨て
    public static double MultipleFloor(double value, double multiple)
    {
        return Math.Floor(value / multiple) * multiple;
    }

    // 指定した倍数で切り上げ
    public static double MultipleCeil(double value, double multiple)
    {
        return Math.Ceiling(value / multiple) * multiple;
    }

    // 指定した倍数で切り上げ・切り下げ
    public static double MultipleRound(double value, double multiple)
    {
        return Utils.MultipleFloor(value + (multiple * 0.5), multiple);
    }
}
