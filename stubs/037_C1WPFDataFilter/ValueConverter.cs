// Stand-in for C1.WPF.DataFilter's ValueConverter: the conversions between the editors' values
// (DateTime, TimeSpan) and the filters' (DateOnly, TimeOnly, DateTimeOffset); null stays null.
using System;

namespace C1.WPF.DataFilter
{
    internal static class ValueConverter
    {
        public static DateOnly? ToDateOnly(DateTime? value) => value.HasValue ? DateOnly.FromDateTime(value.Value) : null;

        public static DateTime? ToDateTime(DateOnly? value) => value?.ToDateTime(TimeOnly.MinValue);

        public static TimeOnly? ToTimeOnly(TimeSpan? value) => value.HasValue ? TimeOnly.FromTimeSpan(value.Value) : null;

        public static TimeSpan? ToTimeSpan(TimeOnly? value) => value?.ToTimeSpan();

        /// <summary>
        /// Reads a wall-clock time as being in <paramref name="offset"/>.
        /// </summary>
        public static DateTimeOffset? ToDateTimeOffset(DateTime? value, TimeSpan offset)
            => value.HasValue ? new DateTimeOffset(DateTime.SpecifyKind(value.Value, DateTimeKind.Unspecified), offset) : null;
    }
}
