// Stand-in for C1.WPF.DataFilter's typed range filters, as the grid's column filter makes them for
// number, date, date-and-offset, date-only, time-only and time-span columns: the range filters of
// Filters.cs under the names the grid uses.
namespace C1.WPF.DataFilter
{
    public class NumericFilter : RangeFilter
    {
    }

    public class DateTimeFilter : DateTimeRangeFilter
    {
    }

    public class DateTimeOffsetFilter : DateTimeOffsetRangeFilter
    {
    }

    public class DateOnlyFilter : DateOnlyRangeFilter
    {
    }

    public class TimeOnlyFilter : TimeOnlyRangeFilter
    {
    }

    public class TimeSpanFilter : TimeSpanRangeFilter
    {
    }
}
