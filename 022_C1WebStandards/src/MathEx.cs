/*
 * Small numeric helpers: DateTime minimum and maximum by tick count, a modulo that folds negative
 * remainders back into range, the maximum of a parameter list, clamping for int, double, float and
 * DateTime, and conversion between degrees and radians.
 */
using System;

namespace C1.WebStandards
{
    internal static class MathEx
    {
        /// <summary>
        /// The result is built from the smaller tick count alone, so it is a new DateTime whose
        /// Kind comes from that constructor rather than from either input.
        /// </summary>
        public static DateTime Min(DateTime date1, DateTime date2) => new DateTime(Math.Min(date1.Ticks, date2.Ticks));

        public static DateTime Max(DateTime date1, DateTime date2) => new DateTime(Math.Max(date1.Ticks, date2.Ticks));

        /// <summary>
        /// C# % keeps the sign of x, so a negative remainder is shifted up by m. AbsMod(-7, 3) gets
        /// -1 and returns 2. For positive m the result lies in 0..m-1. A zero m throws
        /// DivideByZeroException.
        /// </summary>
        public static int AbsMod(int x, int m)
        {
            var res = x % m;

            if (res >= 0)
            {
                return res;
            }

            return res + m;
        }

        internal static double Max(params double[] values)
        {
            if (values.Length < 1)
            {
                throw new ArgumentException("values should have at least one element");
            }

            // Seeded with the most negative finite double so the first element always replaces it.
            // A NaN element carries through Math.Max into the result.
            double max = double.MinValue;
            foreach (var d in values)
            {
                max = Math.Max(max, d);
            }

            return max;
        }

        internal static int Max(params int[] values)
        {
            if (values.Length < 1)
            {
                throw new ArgumentException("values should have at least one element");
            }

            int max = int.MinValue;
            foreach (var d in values)
            {
                max = Math.Max(max, d);
            }

            return max;
        }

        /// <summary>
        /// Clamps value into min..max. The flag only matters when min exceeds max: Between(5, 3, 4)
        /// returns 3, and with maxPriority false it returns 5.
        /// </summary>
        internal static int Between(int min, int max, int value, bool maxPriority = true)
        {
            if (maxPriority)
            {
                return Math.Min(max, Math.Max(min, value));
            }

            return Math.Max(min, Math.Min(max, value));
        }

        internal static double Between(double min, double max, double value, bool maxPriority = true)
        {
            if (maxPriority)
            {
                return Math.Min(max, Math.Max(min, value));
            }

            return Math.Max(min, Math.Min(max, value));
        }

        internal static float Between(float min, float max, float value, bool maxPriority = true)
        {
            if (maxPriority)
            {
                return Math.Min(max, Math.Max(min, value));
            }

            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>
        /// Same clamp for dates, using the tick-based Min and Max above, so the result has the Kind
        /// those produce.
        /// </summary>
        internal static DateTime Between(DateTime min, DateTime max, DateTime value, bool maxPriority = true)
        {
            if (maxPriority)
            {
                return Min(max, Max(min, value));
            }

            return Max(min, Min(max, value));
        }

        public static double Ceiling(double value)
        {
            return Math.Ceiling(value);
        }

        public static double Floor(double value)
        {
            return Math.Floor(value);
        }

        public static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }
    }
}
