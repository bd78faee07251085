/*
 * Computes a grid aggregate over one column's cells in a single pass. The pass keeps a count, a
 * running decimal sum, a sum of squares and the smallest and largest comparable values, then
 * returns whichever result the requested GridAggregate needs. TryConvertToDecimal decides which
 * cells add to the sums, while count, min and max also take cells it cannot convert.
 */
using System;
using System.Collections.Generic;

namespace C1.WPF.Grid
{
    internal static class Tally
    {
        /// <summary>
        /// Uses the aggregate set on the column itself.
        /// </summary>
        internal static IComparable GetValue(GridColumn c, IEnumerable<GridRow> rows)
        {
            var totalFunc = c.Aggregate;
            return GetValue(c, rows, totalFunc);
        }

        internal static IComparable GetValue(GridColumn column, IEnumerable<GridRow> rows, GridAggregate agg)
        {
            var count = 0;
            var total = decimal.Zero;
            var totalSquared = decimal.Zero;
            IComparable min = null, max = null;

            // Squares are summed only for the variance and deviation aggregates.
            var isSqureRequired = false;
            switch (agg)
            {
                case GridAggregate.Std:
                case GridAggregate.StdPop:
                case GridAggregate.Var:
                case GridAggregate.VarPop:
                    isSqureRequired = true;
                    break;
            }

            foreach (var row in rows)
            {
                var cell = row.GetCellValue(GridCellType.Cell, column);

                if (Object.Equals(cell, System.String.Empty))
                {
                    cell = null;
                }

                // Booleans become 1 or 0, so true, true, false sum to 2 and average to 0.667.
                if (cell is bool)
                {
                    cell = (bool)cell == true ? 1 : 0;
                }

                if (cell != null)
                {
                    if (cell is IComparable c)
                    {
                        if (min == null || c.CompareTo(min) < 0) min = c;
                        if (max == null || c.CompareTo(max) > 0) max = c;
                    }

                    // A non-empty cell that is not numeric still counts: 2 and the text x average
                    // to 2 / 2 = 1.
                    if (TryConvertToDecimal(cell, out decimal val))
                    {
                        total += val;
                        if (isSqureRequired)
                        {
                            totalSquared += val * val;
                        }
                    }

                    // Null and empty cells are not counted, so Average divides by the filled
                    // cells only: 2, 4 and one empty cell give 6 / 2 = 3.
                    count++;
                }
            }

            // Zero counted cells give a mean of zero instead of a division by zero.
            var mean = count == 0 ? 0 : total / count;

            switch (agg)
            {
                case GridAggregate.Average:
                    return mean;
                case GridAggregate.Count:
                    return count;
                case GridAggregate.Maximum:
                    return max;
                case GridAggregate.Minimum:
                    return min;
                case GridAggregate.Range:
                    // Range needs both extremes convertible, so text extremes such as 3 and 7 give
                    // 4, while no counted cells give null.
                    if(TryConvertToDecimal(max, out var maxValue) && TryConvertToDecimal(min, out var minValue))
                    {
                        return maxValue - minValue;
                    }
                    return null;
                case GridAggregate.Sum:
                    return total;
                case GridAggregate.VarPop:
                    // Population variance is the mean of squares minus the squared mean: for 1, 2,
                    // 3 that is 14/3 − 4 ≈ 0.667. Fewer than two counted cells give zero.
                    return count <= 1 ? decimal.Zero : (totalSquared / count) - (mean * mean);
                case GridAggregate.StdPop:
                    // The square root is taken in double, so the result carries double precision:
                    // 1, 2, 3 give about 0.816.
                    return count <= 1 ? decimal.Zero : (decimal)Math.Sqrt((double)((totalSquared / count) - (mean * mean)));
                case GridAggregate.Var:
                    // Sample variance scales the population variance by count / (count − 1): for
                    // 1, 2, 3 that is 0.667 × 3 / 2 = 1.
                    return count <= 1 ? decimal.Zero : (((totalSquared / count) - (mean * mean)) * count / (count - 1));
                case GridAggregate.Std:
                    return count <= 1 ? decimal.Zero : (decimal)Math.Sqrt((double)(((totalSquared / count) - (mean * mean)) * count / (count - 1)));
            }
            // Any other aggregate, such as None or Custom, yields null.
            return null;
        }

        /// <summary>
        /// Decimals pass through, other numeric types go through Convert.ToDecimal and strings
        /// through decimal.TryParse in the current culture; anything else, and null, reports false
        /// with zero.
        /// </summary>
        private static bool TryConvertToDecimal(object val, out decimal result)
        {
            if (val == null)
            {
                result = decimal.Zero;
                return false;
            }

            if (val is decimal)
            {
                result = (decimal)val;
                return true;
            }

            var valType = val.GetType();

            if (Core.TypeEx.IsNumeric(valType))
            {
                result = Convert.ToDecimal(val);
                return true;
            }

            if (valType == typeof(String) && decimal.TryParse((string)val, out result))
            {
                return true;
            }

            result = decimal.Zero;
            return false;
        }
    }
}
