using System;
using System.Collections.Generic;
using System.Linq;
using C1.Report;
using C1.Report.ScriptEngine;
using C1.Report.Util;

/// <summary>
/// Returns the most frequent value in a range.
/// </summary>
class ModeFunction : ArrayStatisticBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression nExpr, Expression havingExpr)
    {
        double[] list;
        CollectValues(context, dh, columnExpr, havingExpr, out list);
        if (list.Length == 0)
        {
            return null;
        }

        // Rank 1 is the most frequent value. Ties go to the value seen first.
        return NthModeFunction.GetNthMode(list, 1);
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Mode; }
    }
}

/// <summary>
/// Returns the Nth most frequent value in a range.
/// </summary>
class NthModeFunction : ArrayStatisticBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression nExpr, Expression havingExpr)
    {
        double k;
        if (!TryEvaluateScalar(context, dh, nExpr, out k))
        {
            // no (or invalid) value given k
            return null;
        }
        // The rank truncates toward zero, so 2.7 becomes rank 2.
        int k2 = (int)k;

        double[] list;
        CollectValues(context, dh, columnExpr, havingExpr, out list);
        return GetNthMode(list, k2);
    }

    internal static object GetNthMode(double[] data, int rank)
    {
        if (data.Length == 0 || rank < 1)
        {
            return null;
        }

        // An ordered dictionary keeps first-seen order, which the stable OrderBy relies on for
        // breaking ties.
        OrderedDictionary<double, int> counts = new OrderedDictionary<double, int>();
        foreach (double v in data)
        {
            if (counts.ContainsKey(v))
            {
                counts[v] += 1;
            }
            else
            {
                counts[v] = 1;
            }
        }

        // values ordered by frequency, most frequent first; ties keep their first occurrence order
        KeyValuePair<double, int>[] ranked = counts.OrderBy(pair => pair.Value, IntComparer.Descending).ToArray();
        // The rank must not exceed the number of distinct values. For example, 1, 1, 2 has only
        // two ranks.
        if (rank < 1 || rank > ranked.Length)
        {
            return null;
        }

        return ranked[rank - 1].Key;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.NthMostFrequent; }
    }
}

/// <summary>
/// Returns the Nth highest value in a range.
/// </summary>
class SmallestValueFunction : ArrayStatisticBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression nExpr, Expression havingExpr)
    {
        double k;
        if (!TryEvaluateScalar(context, dh, nExpr, out k))
        {
            // no (or invalid) value given k
            return null;
        }
        int k2 = (int)k;

        double[] list;
        CollectValues(context, dh, columnExpr, havingExpr, out list);
        if (list.Length == 0 || k2 < 1 || k2 > list.Length)
        {
            // empty list or invalid rank: return null
            return null;
        }

        // Sorts the collected array in place, so index k2 - 1 holds the k-th largest value.
        Array.Sort(list, DoubleComparer.Descending);
        return list[k2 - 1];
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.NthLargest; }
    }
}

/// <summary>
/// Returns the Nth lowest value in a range.
/// </summary>
class LargestValueFunction : ArrayStatisticBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression nExpr, Expression havingExpr)
    {
        double k;
        if (!TryEvaluateScalar(context, dh, nExpr, out k))
        {
            // no (or invalid) value given k
            return null;
        }
        int k2 = (int)k;

        double[] list;
        CollectValues(context, dh, columnExpr, havingExpr, out list);
        if (list.Length == 0 || k2 < 1 || k2 > list.Length)
        {
            // empty list or invalid rank: return null
            return null;
        }

        // Sorting in ascending order means rank 1 is the smallest value. Registered as
        // NthSmallest.
        Array.Sort(list, DoubleComparer.Ascending);
        return list[k2 - 1];
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.NthSmallest; }
    }
}

/// <summary>
/// Retrieves a named aggregation calculation for an arbitrary percentile
/// </summary>
class PercentileFunction : ArrayStatisticBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression kExpr, Expression havingExpr)
    {
        // evaluate global argument (percent)
        double percent;
        if (!TryEvaluateScalar(context, dh, kExpr, out percent))
        {
            return null;
        }
        // bounds check
        if (percent < 0 || percent > 100)
        {
            return null;
        }

        // get the column data
        double[] list;
        CollectValues(context, dh, columnExpr, havingExpr, out list);

        return CalcStateBasedPickerByMethod(list, percent);
    }

    /// <summary>
    /// Calculates the percentile of the supplied values.
    /// </summary>
    /// <param name="data">The column data</param>
    /// <param name="percent">The argument/percentile</param>
    /// <returns>Calculated percentile (or null)</returns>
    private object CalcStateBasedPickerByMethod(double[] data, double percent)
    {
        int n = data.Length;
        if (n == 0)
        {
            // empty values
            return null;
        }
        else if (n == 1)
        {
            // A single value is every percentile.
            return data[0];
        }

        // sort list in ascending order
        Array.Sort(data, DoubleComparer.Ascending);

        // find approximate index in array
        double approx = percent / 100.0 * (n + 1);
        int index;

        // check whether approx is integer, given precision limits:
        if (IsInteger(approx, out index))
        {
            // An integral position is clamped to 1 through n. For example, 0 percent gives
            // position 0, which is raised to 1.
            if (index < 1)
            {
                index = 1;
            }
            if (index > n)
            {
                index = n;
            }
            return data[index - 1];
        }

        // if results are non-integral, then take the mean 
        // of the nearest two values.
        index = (int)approx;
        if (index < 1)
        {
            return data[0];
        }
        else if (index >= n)
        {
            return data[n - 1];
        }

        // This is the plain mean of the two neighbours, not a linear interpolation. Both 2.1 and
        // 2.9 give the same result.
        return (data[index - 1] + data[index]) / 2;
    }

    private bool IsInteger(double value, out int index)
    {
        // Rounds to the nearest integer, then accepts it only within 1e-10, which absorbs floating
        // point error from the multiplication.
        index = (int)(value + 0.5);
        return Math.Abs(value - index) < 1e-10;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Percentile; }
    }
}
