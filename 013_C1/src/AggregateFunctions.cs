using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using C1.Document;
using C1.Report;
using Strings = C1.Report.Strings;
using C1.Report.ScriptEngine;

internal class AggregateDescriptor
{
  public string Name;
  public Func<ReportScriptContextBase, AggregateFunctionBase> Factory;
  public bool HasArgument;

  /// <summary>
  /// Each descriptor is compared by reference as part of the cache key, so each must stay a single
  /// static instance.
  /// </summary>
  public static readonly AggregateDescriptor Sum = new AggregateDescriptor
  {
    Name = "Sum",
    Factory = (scriptContext) => new SumAggregate() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Min = new AggregateDescriptor
  {
    Name = "Min",
    Factory = (scriptContext) => new MinAggregate() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Max = new AggregateDescriptor
  {
    Name = "Max",
    Factory = (scriptContext) => new MaxAggregate() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Avg = new AggregateDescriptor
  {
    Name = "Avg",
    Factory = (scriptContext) => new AvgAggregate() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Count = new AggregateDescriptor
  {
    Name = "Count",
    Factory = (scriptContext) => new CountAggregate() { context = scriptContext }
  };

  public static readonly AggregateDescriptor CountDistinct = new AggregateDescriptor
  {
    Name = "CountDistinct",
    Factory = (scriptContext) => new CountDistinctAggregate() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Range = new AggregateDescriptor
  {
    Name = "Range",
    Factory = (scriptContext) => new RangeFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Var = new AggregateDescriptor
  {
    Name = "Var",
    Factory = (scriptContext) => new SampleVarianceFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor VarP = new AggregateDescriptor
  {
    Name = "VarP",
    Factory = (scriptContext) => new PopulationVarianceFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor StDev = new AggregateDescriptor
  {
    Name = "StDev",
    Factory = (scriptContext) => new SampleStdDevFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor StDevP = new AggregateDescriptor
  {
    Name = "StDevP",
    Factory = (scriptContext) => new PopulationStdDevFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Median = new AggregateDescriptor
  {
    Name = "Median",
    Factory = (scriptContext) => new MedianFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Mode = new AggregateDescriptor
  {
    Name = "Mode",
    Factory = (scriptContext) => new ModeFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor NthLargest = new AggregateDescriptor
  {
    Name = "NthLargest",
    HasArgument = true,
    Factory = (scriptContext) => new SmallestValueFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor NthSmallest = new AggregateDescriptor
  {
    Name = "NthSmallest",
    HasArgument = true,
    Factory = (scriptContext) => new LargestValueFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor NthMostFrequent = new AggregateDescriptor
  {
    Name = "NthMostFrequent",
    HasArgument = true,
    Factory = (scriptContext) => new NthModeFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Percentile = new AggregateDescriptor
  {
    Name = "Percentile",
    HasArgument = true,
    Factory = (scriptContext) => new PercentileFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Covariance = new AggregateDescriptor
  {
    Name = "Covariance",
    HasArgument = true,
    Factory = (scriptContext) => new AverageFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor Correlation = new AggregateDescriptor
  {
    Name = "Correlation",
    HasArgument = true,
    Factory = (scriptContext) => new CorrelationFunction() { context = scriptContext }
  };

  public static readonly AggregateDescriptor WeightedAvg = new AggregateDescriptor
  {
    Name = "WeightedAvg",
    HasArgument = true,
    Factory = (scriptContext) => new WeightedAverageFunction() { context = scriptContext }
  };

  /// <summary>
  /// This is the name lookup list. A factory bound to a function name exposes that function to
  /// scripts.
  /// </summary>
  public static readonly AggregateDescriptor[] All = new[] { Sum, Min, Max, Avg, Count, CountDistinct, Range, Var, VarP, StDev, StDevP, Median, Mode, NthLargest, NthSmallest, NthMostFrequent, Percentile, Covariance, Correlation, WeightedAvg };
}

/// <summary>
/// Abstract base class that implements all steps that should be taken to implement
/// Scripting object model that represents aggregate function. It is responsibility of concrete implementations to override proper methods to make calculation.
/// </summary>
internal abstract class AggregateFunctionBase
{
  public ReportScriptContextBase context;

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public abstract AggregateDescriptor Descriptor { get; }

  DataScope TryGetDataScopeByParameter(DataScope dataScope, object parameter)
  {
    if (parameter == null)
      return dataScope;

    DataScope tmp;
    var name = parameter as string;
    if (name != null)
    {
      tmp = dataScope;
      while (tmp != null && String.Compare(tmp.Name, name, StringComparison.OrdinalIgnoreCase) != 0)
        tmp = tmp.Parent;
    }
    else
    {
      tmp = dataScope;
      while (tmp != null && tmp.Source != parameter)
        tmp = tmp.Parent;
    }

    if (tmp == null)
      throw new ScriptSyntaxException(Strings.ScriptEngineDataScopeNotFound, parameter);
    return tmp;
  }

  void DropCellFunctionState(ReportScriptContextBase scriptContext)
  {
    var report = scriptContext.Report;
    if (!report.BehaviorOptions.EnableAggregatesOnReportFields)
      return;

    foreach (FieldBase field in report.Fields)
    {
      if (field.Section == SectionTypeEnum.Detail)
        field.ResetState();
    }
  }

  /// <summary>
  /// Should be overridden to perform specific calculation of aggregate function.
  /// </summary>
  /// <param name="scriptContext">Scripting context to use.</param>
  /// <param name="dataHandler">Data handler to be used to enumerate records in scope.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument.</param>
  /// <param name="arg3">Filter expression.</param>
  /// <returns>Resulting value.</returns>
  protected abstract object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3);

  /// <summary>
  /// Scripting object model that represents aggregate functions.
  /// </summary>
  public object Value(Expression arg1)
  {
    return Value(arg1, null, null, null);
  }

  public object Value(Expression arg1, Expression arg2)
  {
    return Value(arg1, arg2, null, null);
  }

  public object Value(Expression arg1, Expression arg2, Expression arg3)
  {
    return Value(arg1, arg2, arg3, null);
  }

  protected AggregateFunctionBase()
  {
  }

  public object Value(Expression arg1, Expression arg2, Expression arg3, Expression arg4)
  {
    // The script argument order differs by function. Without an extra argument, the order is
    // (expr, scope, filter). With one, it is (expr, arg, filter, scope). Here they are mapped to
    // (expr, arg, scope, filter).
    if (Descriptor.HasArgument)
      return GetAggregate(context, arg1, arg2, arg4, arg3);
    else
      return GetAggregate(context, arg1, null, arg2, arg3);
  }

  /// <summary>
  /// Function that returns result of aggregate function associated with specified descriptor.
  /// </summary>
  /// <param name="scriptContext">Runtime context.</param>
  /// <param name="arg1">Expression.</param>
  /// <param name="arg2">Function specific argument.</param>
  /// <param name="arg3"><see cref="DataScope"/> to override.</param>
  /// <param name="arg4">Expression to filter.</param>
  /// <returns>Result of specified function with specified parameters.</returns>
  public object GetAggregate(ReportScriptContextBase scriptContext, Expression arg1, Expression arg2, Expression arg3, Expression arg4)
  {
    DataScope dataScope = scriptContext.DataScope;
    if (arg3 != null)
      dataScope = TryGetDataScopeByParameter(dataScope, arg3.Evaluate());

    // With no data scope, the aggregate result is null.
    if (dataScope == null)
      return null;

    // cache values for only on aggregate table and return cached values if we have ones
    var key = new CacheKey()
    {
      Descriptor = Descriptor,
      FirstText = arg1.Text,
      SecondText = arg2 == null ? String.Empty : arg2.Text,
      ThirdText = arg4 == null ? String.Empty : arg4.Text,
    };

    object retVal;
    if (dataScope.GetFunctionDefinitionValue(key, out retVal))
      return retVal;

    // The bookmark holder restores the record position on dispose, so the caller's current record
    // survives the full scan.
    using (new BookmarkHolder(dataScope.DataHandler))
    {
      dataScope.DataHandler.MoveFirst();
      retVal = ComputeAggregate(scriptContext, dataScope.DataHandler, arg1, arg2, arg4);
    }

    dataScope.SetFunctionDefinitionValue(key, retVal);
    return retVal;
  }

  protected bool PassesFilter(Expression condition)
  {
    if (condition == null)
      return true;

    bool result;
    // A filter result that cannot be read as a boolean lets the record through.
    if (!ScriptEngineContext.TryAsBool(condition.Evaluate(), out result))
      return true;

    return result;
  }

  /// <summary>
  /// Collects metadata required for calculation of average function.
  /// </summary>
  /// <param name="scriptContext">Report runtime.</param>
  /// <param name="dataHandler">Data handler associated with current record stream.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="condition">Optional expression which is evaluated to test wheter processing of record is needed.</param>
  /// <param name="itemCount">Count of processed items.</param>
  /// <param name="sum">Sum of proccesed items.</param>
  /// <param name="sumsq">Sum of squares of proccesed items.</param>
  protected void AccumulateStats(ReportScriptContextBase scriptContext, DataHandler dataHandler,
    Expression arg1, Expression condition, out int itemCount, out double sum, out double sumsq)
  {
    itemCount = 0;
    sum = 0;
    sumsq = 0;

    dataHandler.MoveFirst();
    while (!dataHandler.EOF())
    {
      // Detail-section field state is reset for each record so that field-based aggregates are
      // evaluated fresh.
      DropCellFunctionState(scriptContext);
      double item;
      // Values that are not numeric are skipped and do not count. Parsing uses the report
      // culture, as the other aggregates do.
      if (PassesFilter(condition) && ScriptEngine.TryToDbl(arg1.Evaluate(), scriptContext.Culture, false, out item))
      {
        // number
        itemCount++;
        sum += item;
        sumsq += item * item;
      }
      dataHandler.MoveNext();
    }
  }

  /// <summary>
  /// Iterates through data associated with function and collects data items together.
  /// </summary>
  /// <param name="scriptContext">Report runtime.</param>
  /// <param name="dataHandler">Data handler associated with current record stream.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument (for functions like: Covariance, Correlation, WeightedAvg).</param>
  /// <param name="condition">Optional expression which is evaluated to test wheter processing of record is needed.</param>
  /// <param name="itemCount">Count of processed items.</param>
  /// <param name="sum">Sum of products of deviations of both arguments from their averages.</param>
  /// <param name="sumx">Sum of squared deviations of first argument.</param>
  /// <param name="sumy">Sum of squared deviations of second argument.</param>
  protected void AccumulateCovariance(ReportScriptContextBase scriptContext, DataHandler dataHandler,
    Expression arg1, Expression arg2, Expression condition, out int itemCount, out double sum, out double sumx, out double sumy)
  {
    var xListItems = new List<double>();
    var yListItems = new List<double>();
    dataHandler.MoveFirst();
    while (!dataHandler.EOF())
    {
      DropCellFunctionState(scriptContext);
      if (PassesFilter(condition))
      {
        double x;
        var res1 = ScriptEngine.TryToDbl(arg1.Evaluate(), scriptContext.Culture, false, out x);
        double y;
        var res2 = ScriptEngine.TryToDbl(arg2.Evaluate(), scriptContext.Culture, false, out y);
        if (res1 && res2)
        {
          xListItems.Add(x);
          yListItems.Add(y);
        }
      }
      dataHandler.MoveNext();
    }
    // Two passes are made. Values are collected first, and then deviations from the means are
    // summed. Only records where both values are numeric are counted. For x = 1, 3 and y = 2, 6,
    // the means are 2 and 4. That gives sum = (-1)(-2) + (1)(2) = 4, sumx = 2 and sumy = 8.
    sum = 0;
    sumx = 0;
    sumy = 0;
    itemCount = xListItems.Count;
    if (itemCount == 0)
      return;

    var averageX = xListItems.Average();
    var averageY = yListItems.Average();

    for (int i = 0; i < itemCount; ++i)
    {
      var tmp = xListItems[i] - averageX;
      var tmp1 = yListItems[i] - averageY;
      sum += tmp * tmp1;
      sumx += tmp * tmp;
      sumy += tmp1 * tmp1;
    }
  }

  private class CacheKey
  {
    public AggregateDescriptor Descriptor;
    public string FirstText;
    public string SecondText;
    public string ThirdText;

    public override int GetHashCode()
    {
      // The descriptor hash is the reference hash, and this matches the ReferenceEquals used in
      // Equals.
      return Descriptor.GetHashCode() ^ FirstText.GetHashCode() ^ SecondText.GetHashCode() ^ ThirdText.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      var other = obj as CacheKey;
      return other != null && ReferenceEquals(Descriptor, other.Descriptor) && FirstText == other.FirstText && SecondText == other.SecondText && ThirdText == other.ThirdText;
    }
  }
}

/// <summary>
/// Scripting object model that represents Sum(). Supports filters and overriding table (e.g. Summary and ReportFooter sections).
/// </summary>
internal class SumAggregate : AggregateFunctionBase
{
  protected override object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3)
  {
    double sum, sumsq;
    int itemCount;
    AccumulateStats(scriptContext, dataHandler, arg1, arg3, out itemCount, out sum, out sumsq);
    return sum;
  }

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public override AggregateDescriptor Descriptor
  {
    get { return AggregateDescriptor.Sum; }
  }
}

/// <summary>
/// Scripting object model that represents Min(). Supports filters and overriding table (e.g. Summary and ReportFooter sections).
/// </summary>
internal class MinAggregate : AggregateFunctionBase
{
  /// <summary>
  /// Calculates minimal value of items; numbers take precedence over dates, dates over strings.
  /// </summary>
  /// <param name="scriptContext">Scripting context to use.</param>
  /// <param name="dataHandler">Data handler to be used to enumerate records in scope.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument.</param>
  /// <param name="arg3">Filter expression.</param>
  /// <returns>Resulting value.</returns>
  protected override object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3)
  {
    var foundNumber = false;
    var foundDateTime = false;
    string minString = null;
    var minDateTime = new DateTime();
    var min = double.MaxValue;
    int itemCount = 0;

    dataHandler.MoveFirst();
    while (!dataHandler.EOF())
    {
      if (PassesFilter(arg3))
      {
        var item = arg1.Evaluate();
        if (!item.IsNull())
        {
          itemCount++;
          if (item is DateTime)
          {
            // The first date is taken unconditionally, because the default DateTime would
            // otherwise compare as the minimum.
            if (!foundDateTime || DateTime.Compare(minDateTime, (DateTime)item) > 0)
              minDateTime = (DateTime)item;
            foundDateTime = true;
          }
          else
          {
            double itemdouble;
            if (ScriptEngine.TryToDbl(item, scriptContext.Culture, false, out itemdouble))
            {
              // number
              if (itemdouble < min)
                min = itemdouble;
              foundNumber = true;
            }
            else
            {
              // string
              string itemString = item.ToString();
              // Strings are compared with the report culture's rules, not ordinally.
              if (minString == null || scriptContext.Culture.CompareInfo.Compare(minString, itemString) > 0)
                minString = itemString;
            }
          }
        }
      }
      dataHandler.MoveNext();
    }
    if (itemCount == 0)
      return 0;
    if (foundNumber)
      return min;
    if (foundDateTime)
      return minDateTime;
    return minString;
  }

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public override AggregateDescriptor Descriptor
  {
    get { return AggregateDescriptor.Min; }
  }
}

/// <summary>
/// Scripting object model that represents Max(). Supports filters and overriding table (e.g. Summary and ReportFooter sections).
/// </summary>
internal class MaxAggregate : AggregateFunctionBase
{
  /// <summary>
  /// Calculates maximal value of items; numbers take precedence over dates, dates over strings.
  /// </summary>
  /// <param name="scriptContext">Scripting context to use.</param>
  /// <param name="dataHandler">Data handler to be used to enumerate records in scope.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument.</param>
  /// <param name="arg3">Filter expression.</param>
  /// <returns>Resulting value.</returns>
  protected override object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3)
  {
    var foundNumber = false;
    var foundDateTime = false;
    string maxString = null;
    var maxDateTime = new DateTime();
    var max = double.MinValue;
    int itemCount = 0;

    dataHandler.MoveFirst();
    while (!dataHandler.EOF())
    {
      if (PassesFilter(arg3))
      {
        var item = arg1.Evaluate();

        if (!item.IsNull())
        {
          itemCount++;
          if (item is DateTime)
          {
            if (!foundDateTime || DateTime.Compare(maxDateTime, (DateTime)item) < 0)
              maxDateTime = (DateTime)item;
            foundDateTime = true;
          }
          else
          {
            double itemdouble;
            if (ScriptEngine.TryToDbl(item, scriptContext.Culture, false, out itemdouble))
            {
              // number
              if (itemdouble > max)
                max = itemdouble;
              foundNumber = true;
            }
            else
            {
              // string
              string itemString = item.ToString();
              if (maxString == null || scriptContext.Culture.CompareInfo.Compare(maxString, itemString) < 0)
                maxString = itemString;
            }
          }
        }
      }
      dataHandler.MoveNext();
    }
    if (itemCount == 0)
      return 0;
    if (foundNumber)
      return max;
    if (foundDateTime)
      return maxDateTime;
    return maxString;
  }

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public override AggregateDescriptor Descriptor
  {
    get { return AggregateDescriptor.Max; }
  }
}
/// <summary>
/// Scripting object model that represents Avg(). Supports filters and overriding table (e.g. Summary and ReportFooter sections).
/// </summary>
internal class AvgAggregate : AggregateFunctionBase
{
  /// <summary>
  /// Calculates average of items in floating point numbers.
  /// </summary>
  /// <param name="scriptContext">Scripting context to use.</param>
  /// <param name="dataHandler">Data handler to be used to enumerate records in scope.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument.</param>
  /// <param name="arg3">Filter expression.</param>
  /// <returns>Resulting value.</returns>
  protected override object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3)
  {
    double sum, sumsq;
    int itemCount;
    AccumulateStats(scriptContext, dataHandler, arg1, arg3, out itemCount, out sum, out sumsq);
    // An empty set gives 0.0, which avoids dividing by zero.
    return itemCount == 0 ? (double)0 : (sum / itemCount);
  }

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public override AggregateDescriptor Descriptor
  {
    get { return AggregateDescriptor.Avg; }
  }
}
/// <summary>
/// Scripting object model that represents Count(). Supports filters and overriding table (e.g. Summary and ReportFooter sections).
/// </summary>
internal class CountAggregate : AggregateFunctionBase
{
  /// <summary>
  /// Calculates count of items.
  /// </summary>
  /// <param name="scriptContext">Scripting context to use.</param>
  /// <param name="dataHandler">Data handler to be used to enumerate records in scope.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument.</param>
  /// <param name="arg3">Filter expression.</param>
  /// <returns>Resulting value.</returns>
  protected override object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3)
  {
    int itemCount = 0;

    dataHandler.MoveFirst();
    while (!dataHandler.EOF())
    {
      if (PassesFilter(arg3))
      {
        var item = arg1.Evaluate();
        // Both null and DBNull are excluded from the count.
        if (item != null && item != DBNull.Value)
          itemCount++;
      }
      dataHandler.MoveNext();
    }
    return itemCount;
  }

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public override AggregateDescriptor Descriptor
  {
    get { return AggregateDescriptor.Count; }
  }
}

/// <summary>
/// Scripting object model that represents CountDistinct(). Supports filters and overriding table (e.g. Summary and ReportFooter sections).
/// </summary>
internal class CountDistinctAggregate : AggregateFunctionBase
{
  /// <summary>
  /// Calculates count of different items.
  /// </summary>
  /// <param name="scriptContext">Scripting context to use.</param>
  /// <param name="dataHandler">Data handler to be used to enumerate records in scope.</param>
  /// <param name="arg1">First argument.</param>
  /// <param name="arg2">Second argument.</param>
  /// <param name="arg3">Filter expression.</param>
  /// <returns>Resulting value.</returns>
  protected override object ComputeAggregate(ReportScriptContextBase scriptContext, DataHandler dataHandler, Expression arg1, Expression arg2, Expression arg3)
  {
    var ht = new System.Collections.Hashtable();
    dataHandler.MoveFirst();
    while (!dataHandler.EOF())
    {
      if (PassesFilter(arg3))
      {
        var item = arg1.Evaluate();
        if (item != null && item != DBNull.Value)
          ht[item] = item;
      }
      dataHandler.MoveNext();
    }
    return ht.Count;
  }

  /// <summary>
  /// Gets descriptor of the function.
  /// </summary>
  public override AggregateDescriptor Descriptor
  {
    get { return AggregateDescriptor.CountDistinct; }
  }
}
