/*
 * Snaps a value to a whole multiple of a step, rounding down, up, or to the nearest multiple.
 */
using System;

namespace VeltaZa.Model
{
    public static class Utils
    {
        /// <summary>
        /// 地味な小数計算を何とかするメソッド
        /// </summary>
        /// <param name="value"></param>
        /// <param name="multiple"></param>
        /// <returns></returns>
        public static double MultipleFloor(double value, double multiple)
        {
            // MultipleFloor(7.3, 0.5) gives floor(14.6) × 0.5 = 7.0. A multiple of 0 yields NaN.
            return Math.Floor(value / multiple) * multiple;
        }

        public static double MultipleCeil(double value, double multiple)
        {
            // MultipleCeil(7.3, 0.5) gives ceiling(14.6) × 0.5 = 7.5.
            return Math.Ceiling(value / multiple) * multiple;
        }

        public static double MultipleRound(double value, double multiple)
        {
            // Adding half a step before flooring sends ties upward. MultipleRound(7.25, 0.5) gives
            // floor(15.0) × 0.5 = 7.5, and MultipleRound(-7.25, 0.5) gives -7.0.
            return Utils.MultipleFloor(value + (multiple * 0.5), multiple);
        }
    }
}
