// Stand-in for C1.WPF.Core's TypeEx: what kind of value a type holds (numeric, integral, date,
// time), its type without Nullable<>, and the least and largest values of a numeric type, as the
// grid's columns and filters ask them.
using System;

namespace C1.WPF.Core
{
    internal static partial class TypeEx
    {
        public static Type GetNonNullableType(this Type type) => type == null ? null : Nullable.GetUnderlyingType(type) ?? type;

        public static bool IsNullableType(this Type type) => type != null && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null);

        public static bool IsNumericIntegral(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort)
                || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong);
        }

        public static bool IsNumericNonIntegral(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(float) || type == typeof(double) || type == typeof(decimal);
        }

        public static bool IsNumeric(this Type type) => type != null && (type.IsNumericIntegral() || type.IsNumericNonIntegral());

        /// <summary>
        /// Whether the type holds a date, a time or both.
        /// </summary>
        public static bool IsDateTime(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(DateOnly) || type == typeof(TimeOnly) || type == typeof(TimeSpan);
        }

        /// <summary>
        /// Whether the type holds a date (with or without a time of day).
        /// </summary>
        public static bool IsDate(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(DateOnly);
        }

        /// <summary>
        /// Whether the type holds a time of day or a duration only.
        /// </summary>
        public static bool IsTime(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(TimeOnly) || type == typeof(TimeSpan);
        }

        public static double GetMinValue(this Type type) => GetLimit(type.GetNonNullableType(), "MinValue", double.MinValue);

        public static double GetMaxValue(this Type type) => GetLimit(type.GetNonNullableType(), "MaxValue", double.MaxValue);

        private static double GetLimit(Type type, string name, double fallback)
        {
            var field = type?.GetField(name);
            if (field == null || !type.IsNumeric())
                return fallback;
            return System.Convert.ToDouble(field.GetValue(null));
        }
    }
}
