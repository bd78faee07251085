/*
 * Report aggregate functions over the rows of a DataHandler; each subclass overrides
 * ComputeAggregate and identifies itself through Descriptor. The loops shown rewind with MoveFirst
 * and advance with MoveNext until EOF, keeping only rows where PassesFilter accepts havingExpr.
 * Each evaluated value is converted with ScriptEngine.TryToDbl using nullAsZero false, so null and
 * non-numeric values are skipped rather than counted as zero. The variance, deviation and
 * covariance-based classes use the outputs of AccumulateStats or AccumulateCovariance and return
 * null when too few rows qualify. ArrayStatisticBase collects filtered values into an array, and
 * the two comparers give ascending or descending orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Report;
using C1.Report.ScriptEngine;
using C1.Report.Util;

class RangeFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        // Min and max start at opposite extremes so that the first accepted value replaces both,
        // while count tells empty input apart from a zero range. For example, values 3, 7 and 5
        // give 7 - 3 = 4.
        double max = double.MinValue;
        double min = double.MaxValue;
        int count = 0;

        dh.MoveFirst();
        while (dh.EOF() == false)
        {
            double dbl;
            if (PassesFilter(havingExpr) &&
                ScriptEngine.TryToDbl(columnExpr.Evaluate(), context.Culture, false, out dbl))
            {
                count++;
                if (dbl < min) min = dbl;
                if (dbl > max) max = dbl;
            }
            dh.MoveNext();
        }

        // Returns null when no row passed the filter with a numeric value.
        return count > 0 ? (object)(max - min) : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Range; }
    }
}

class SampleVarianceFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        int n; 
        double mean, variance;
        AccumulateStats(context, dh, columnExpr, havingExpr, out n, out mean, out variance);
        // This sample form divides by n - 1 and so needs at least two values; with fewer values
        // the result is null.
        return n > 1 ? (variance - mean * mean / n) / (n - 1) : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Var; }
    }
}

class PopulationVarianceFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        int n;
        double mean, variance;
        AccumulateStats(context, dh, columnExpr, havingExpr, out n, out mean, out variance);
        // This population form divides by n and needs only one value.
        return n > 0 ? (variance - mean * mean / n) / n : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.VarP; }
    }
}

class AverageFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        int n;
        double sumXY, sumXX, sumYY;
        AccumulateCovariance(context, dh, columnExpr, columnExpr2, havingExpr, out n, out sumXY, out sumXX, out sumYY);
        // Reports under the Covariance descriptor and returns sumXY divided by the pair count n,
        // or null when no pairs were accumulated.
        return n != 0 ? sumXY / n : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Covariance; }
    }
}

class CorrelationFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        int n;
        double sumXY, sumXX, sumYY;
        AccumulateCovariance(context, dh, columnExpr, columnExpr2, havingExpr, out n, out sumXY, out sumXX, out sumYY);

        if (n == 0)
        {
            return null;
        }

        // A zero sumXX or sumYY would make the denominator zero, so null is returned instead of
        // dividing.
        if (sumXX == 0 || sumYY == 0)
        {
            return null;
        }

        return sumXY / Math.Sqrt(sumXX * sumYY);
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Correlation; }
    }
}

class SampleStdDevFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        int n; 
        double mean, variance;
        AccumulateStats(context, dh, columnExpr, havingExpr, out n, out mean, out variance);
        // Takes the square root of the same sample expression that SampleVarianceFunction returns,
        // and gives null below two values.
        return n > 1 ? Math.Sqrt((variance - mean * mean / n) / (n - 1)) : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.StDev; }
    }
}

class PopulationStdDevFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        int n;
        double mean, variance;
        AccumulateStats(context, dh, columnExpr, havingExpr, out n, out mean, out variance);
        // Takes the square root of the population expression, and gives null when there are no
        // values.
        return n > 0 ? Math.Sqrt((variance - mean * mean / n) / n) : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.StDevP; }
    }
}

class MedianFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        List<double> list = new List<double>();
        dh.MoveFirst();
        while (dh.EOF() == false)
        {
            double v;
            if (PassesFilter(havingExpr) &&
                ScriptEngine.TryToDbl(columnExpr.Evaluate(), context.Culture, false, out v))
            {
                list.Add(v);
            }
            dh.MoveNext();
        }

        return MedianValue(list.ToArray());
    }

    private static object MedianValue(double[] list)
    {
        // Sorts the array in place, then picks the middle. For 1, 2, 3, 4 the two middle entries
        // give (2 + 3) / 2 = 2.5, and for 1, 2, 3 the result is list[1] = 2. An empty array gives
        // null.
        Array.Sort(list);
        int n = list.Length;
        if (n == 0)
        {
            return null;
        }
        else if (n % 2 == 0)
        {
            double a = list[(n / 2) - 1];
            double b = list[(n / 2)];
            return (a + b) / 2;
        }
        else
        {
            return list[n / 2];
        }
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.Median; }
    }
}

/// <summary>
/// Common base class for functions computed from the array of column values.
/// </summary>
abstract class ArrayStatisticBase : AggregateFunctionBase
{
    /// <summary>
    /// Rewinds to the first row before evaluating nExpr, so an argument that varies by row is read
    /// from that row only. Because nullAsZero is false, a null argument makes this fail. The cursor
    /// is left at the first row, and CollectValues rewinds again in any case.
    /// </summary>
    protected bool TryEvaluateScalar(ReportScriptContextBase context, DataHandler dh, Expression nExpr, out double k)
    {
        dh.MoveFirst();

        return ScriptEngine.TryToDbl(nExpr.Evaluate(), context.Culture, false, out k);
    }

    /// <summary>
    /// Gets a list of values.
    /// </summary>
    /// <param name="context">Execution context.</param>
    /// <param name="dh">Data handler..</param>
    /// <param name="valueExpr">Expression to get values.</param>
    /// <param name="havingExpr">HAVING expression to check row validity.</param>
    /// <param name="values">Collected values.</param>
    protected void CollectValues(ReportScriptContextBase context, DataHandler dh, 
        Expression valueExpr, Expression havingExpr,
        out double[] values)
    {
        // Uses the same filtered walk as the other aggregates, leaving out rows whose value does
        // not convert, so the array can be shorter than the row count.
        List<double> list1 = new List<double>();
        dh.MoveFirst();
        while (dh.EOF() == false)
        {
            double v1;
            if (PassesFilter(havingExpr) &&
                ScriptEngine.TryToDbl(valueExpr.Evaluate(), context.Culture, false, out v1))
            {
                list1.Add(v1);
            }
            dh.MoveNext();
        }

        values = list1.ToArray();
    }
}

class DoubleComparer : IComparer<double>
{
    public static readonly DoubleComparer Ascending = new DoubleComparer(SortDirection.Ascending);
    public static readonly DoubleComparer Descending = new DoubleComparer(SortDirection.Descending);

    private readonly SortDirection m_direction;

    public DoubleComparer(SortDirection direction)
    {
        m_direction = direction;
    }

    public int Compare(double x, double y)
    {
        // Applies direction by negating the difference, then reduces the sign to -1, 0 or 1:
        // Compare(2, 5) gives -1 ascending and 1 descending.
        double delta = x - y;
        if (m_direction == SortDirection.Descending)
        {
            delta = delta * -1;
        }
        return delta < 0 ? -1 : delta > 0 ? 1 : 0;
    }
}

class IntComparer : IComparer<int>
{
    public static readonly IntComparer Ascending = new IntComparer(SortDirection.Ascending);
    public static readonly IntComparer Descending = new IntComparer(SortDirection.Descending);

    private readonly SortDirection m_direction;
    
    public IntComparer(SortDirection direction)
    {
        m_direction = direction;
    }

    public int Compare(int x, int y)
    {
        // Reduces the sign the same way as DoubleComparer, but on an int difference.
        int delta = x - y;
        if (m_direction == SortDirection.Descending)
        {
            delta = delta * -1;
        }
        return delta < 0 ? -1 : delta > 0 ? 1 : 0;
    }
}
