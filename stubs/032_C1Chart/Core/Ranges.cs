// Stand-in for the chart core's value ranges and axis grouping contracts (C1.Chart IRange,
// DoubleRange, TimeRange, IAxisGroupProvider, IAxisGroupHeaderProvider, CategoryGroup), written
// from AxisRenderer, the series' axis grouping and the box-and-whisker helper.
using System;
using System.Collections.Generic;

namespace C1.Chart
{
    /// <summary>
    /// A named range of axis values.
    /// </summary>
    public interface IRange
    {
        string Name { get; }
        double Min { get; }
        double Max { get; }
    }

    public class DoubleRange : IRange
    {
        public DoubleRange(string name, double min, double max)
        {
            Name = name;
            Min = min;
            Max = max;
        }

        public string Name { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }

        /// <summary>
        /// The name with those of the groups it lies in, when it was shortened for display.
        /// </summary>
        public string FullName { get; set; }
    }

    /// <summary>
    /// A range of dates (values are OLE dates).
    /// </summary>
    public class TimeRange : IRange
    {
        public TimeRange(string name, DateTime min, DateTime max)
        {
            Name = name;
            Min = DataUtils.ToOADate(min);
            Max = DataUtils.ToOADate(max);
        }

        public string Name { get; }
        public double Min { get; }
        public double Max { get; }
    }

    /// <summary>
    /// Gives the group levels of an axis for its range of values (level 0 holds the labels).
    /// </summary>
    public interface IAxisGroupProvider
    {
        int GetLevels(IRange range);
        IEnumerable<IRange> GetRanges(IRange range, int level);
    }

    /// <summary>
    /// A group provider that also names its levels.
    /// </summary>
    public interface IAxisGroupHeaderProvider : IAxisGroupProvider
    {
        string GetHeader(int level);
    }

    /// <summary>
    /// The values that share a category.
    /// </summary>
    public class CategoryGroup<TKey, TValues>
    {
        public CategoryGroup(TKey category, TValues values)
        {
            Categroy = category;
            Values = values;
        }

        public TKey Categroy { get; }
        public TValues Values { get; }
    }
}
