// Stand-in for the members of C1.WPF.Core's ObjectEx and ExpressionEx that the grid calls (the
// rest is in ObjectEx.cs and ObjectEx.Values.cs): converting a value to a type
// (with a display format for text), and building expressions and compiled getters for a property
// path ("A.B", "Items[2]", "Values[key]") of an item type.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Data;

namespace C1.WPF.Core
{
    internal static partial class ObjectEx
    {
        /// <summary>
        /// <paramref name="value"/> as <typeparamref name="T"/>; text is made with
        /// <paramref name="format"/> where the value is formattable. A null gives default(T).
        /// </summary>
        public static T Convert<T>(this object value, string format = null)
        {
            if (value is T typed && (typeof(T) != typeof(string) || string.IsNullOrEmpty(format)))
                return typed;
            if (value == null)
                return default(T);
            if (typeof(T) == typeof(string))
            {
                var text = value is IFormattable formattable && !string.IsNullOrEmpty(format)
                    ? formattable.ToString(format, CultureInfo.CurrentCulture)
                    : System.Convert.ToString(value, CultureInfo.CurrentCulture);
                return (T)(object)text;
            }
            return (T)value.Convert(typeof(T));
        }

        /// <summary>
        /// <paramref name="value"/> converted to <paramref name="type"/> (nullable types take the
        /// converted underlying value, a null or empty text gives null); the value unchanged when
        /// it already is of the type or cannot be converted.
        /// </summary>
        public static object Convert(this object value, Type type)
        {
            if (type == null || type == typeof(object))
                return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is string s && s.Length == 0 && target != typeof(string))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            try
            {
                if (target.IsEnum)
                    return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
                if (target == typeof(DateTimeOffset) && value is DateTime dateTime)
                    return new DateTimeOffset(dateTime);
                if (target == typeof(DateTime) && value is DateTimeOffset dateTimeOffset)
                    return dateTimeOffset.DateTime;
                if (target == typeof(DateOnly) && value is DateTime date)
                    return DateOnly.FromDateTime(date);
                if (target == typeof(TimeOnly) && value is TimeSpan time)
                    return TimeOnly.FromTimeSpan(time);
                if (target == typeof(TimeSpan) && value is TimeOnly timeOnly)
                    return timeOnly.ToTimeSpan();
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                    return System.Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                var converter = TypeDescriptor.GetConverter(target);
                if (converter.CanConvertFrom(value.GetType()))
                    return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException || e is NotSupportedException)
            {
            }
            return value;
        }
    }

    internal static partial class ExpressionEx
    {
        /// <summary>
        /// A compiled getter of the property path of items of <paramref name="itemType"/>; it
        /// gives null where the path breaks on a null or fails.
        /// </summary>
        public static Func<object, object> CreateBindingFunction(Type itemType, string path)
        {
            var parameter = Expression.Parameter(typeof(object), "item");
            var body = Expression.Convert(parameter, itemType).GetPropertyPathExpression(path, true);
            var lambda = Expression.Lambda<Func<object, object>>(
                Expression.TryCatch(Expression.Convert(body, typeof(object)), Expression.Catch(typeof(Exception), Expression.Constant(null))),
                parameter);
            return lambda.Compile();
        }

        /// <summary>
        /// The expression that reads the property path ("A.B", "Items[2]", "Values[key]") of
        /// <paramref name="instance"/>. With <paramref name="nullSafe"/> a null on the way gives
        /// the default value of the path's type instead of failing.
        /// </summary>
        public static Expression GetPropertyPathExpression(this Expression instance, string path, bool nullSafe = false)
        {
            if (string.IsNullOrEmpty(path) || path == ".")
                return instance;
            var steps = ParsePath(instance, path);
            if (!nullSafe)
                return steps.Aggregate(instance, (current, step) => step(current));
            return BuildNullSafe(instance, steps, 0);
        }

        /// <summary>
        /// The assignment of <paramref name="value"/> (converted to the property's type) to the
        /// property path of <paramref name="instance"/>; null when the last step cannot be written.
        /// </summary>
        public static Expression GetPropertyPathSetterExpression(this Expression instance, string path, Expression value)
        {
            if (string.IsNullOrEmpty(path) || path == ".")
                return null;
            var target = instance.GetPropertyPathExpression(path, false);
            bool writable = target is MemberExpression member
                ? (member.Member as PropertyInfo)?.CanWrite ?? member.Member is FieldInfo
                : target is IndexExpression index && index.Indexer?.CanWrite == true;
            if (!writable)
                return null;
            return Expression.Assign(target, Expression.Convert(value, target.Type));
        }

        private static Expression BuildNullSafe(Expression current, Func<Expression, Expression>[] steps, int index)
        {
            if (index == steps.Length)
                return current;
            var next = steps[index](current);
            var rest = BuildNullSafe(next, steps, index + 1);
            if (current.Type.IsValueType && Nullable.GetUnderlyingType(current.Type) == null)
                return rest;
            var resultType = rest.Type;
            return Expression.Condition(
                Expression.Equal(current, Expression.Constant(null, current.Type)),
                Expression.Default(resultType),
                rest);
        }

        private static Func<Expression, Expression>[] ParsePath(Expression instance, string path)
        {
            var steps = new System.Collections.Generic.List<Func<Expression, Expression>>();
            foreach (var part in path.Split('.'))
            {
                var name = part;
                var bracket = name.IndexOf('[');
                var member = bracket >= 0 ? name.Substring(0, bracket) : name;
                if (member.Length > 0)
                {
                    var memberName = member;
                    steps.Add(e => Expression.PropertyOrField(e, memberName));
                }
                while (bracket >= 0)
                {
                    var end = name.IndexOf(']', bracket);
                    var key = name.Substring(bracket + 1, end - bracket - 1);
                    steps.Add(e => Index(e, key));
                    bracket = name.IndexOf('[', end);
                }
            }
            return steps.ToArray();
        }

        private static Expression Index(Expression instance, string key)
        {
            if (instance.Type.IsArray && int.TryParse(key, out var arrayIndex))
                return Expression.ArrayIndex(instance, Expression.Constant(arrayIndex));
            var indexers = instance.Type.GetProperties().Where(p => p.GetIndexParameters().Length == 1).ToArray();
            var byInt = indexers.FirstOrDefault(p => p.GetIndexParameters()[0].ParameterType == typeof(int));
            if (byInt != null && int.TryParse(key, out var intKey))
                return Expression.Property(instance, byInt, Expression.Constant(intKey));
            var byString = indexers.FirstOrDefault(p => p.GetIndexParameters()[0].ParameterType == typeof(string));
            if (byString != null)
                return Expression.Property(instance, byString, Expression.Constant(key.Trim('"', '\'')));
            throw new ArgumentException($"'{instance.Type.Name}' has no indexer for '{key}'.");
        }
    }
}
