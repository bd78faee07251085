// Stand-in for C1.WPF.Core's ObjectEx and ExpressionEx helpers: reading a value along a property
// path, and the property path of a lambda, as BindingEx calls them (the members the grid adds are
// in ObjectEx.Grid.cs).
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Data;

namespace C1.WPF.Core
{
    internal static partial class ObjectEx
    {
        /// <summary>
        /// Reads the value at a dotted property path ("A.B.C") of <paramref name="source"/>, then
        /// passes it through the converter, if any, to <typeparamref name="T"/> (converted to it
        /// when the converter gives another type). A null on the way gives default(T).
        /// </summary>
        public static T GetPropertyValue<T>(this object source, string path, IValueConverter converter = null, object converterParameter = null, CultureInfo culture = null)
        {
            object value = source;
            if (!string.IsNullOrEmpty(path) && path != ".")
            {
                foreach (var name in path.Split('.'))
                {
                    if (value == null)
                        break;
                    var property = value.GetType().GetProperty(name);
                    if (property == null)
                        throw new ArgumentException($"'{value.GetType().Name}' has no property '{name}'.", nameof(path));
                    value = property.GetValue(value);
                }
            }
            if (converter != null)
                value = converter.Convert(value, typeof(T), converterParameter, culture ?? CultureInfo.CurrentCulture);
            return value is T typed ? typed : value.Convert<T>();
        }
    }

    internal static partial class ExpressionEx
    {
        /// <summary>
        /// The dotted member path of a lambda such as x => x.A.B ("A.B").
        /// </summary>
        public static string GetPropertyPath<T>(this Expression<Func<T, object>> expression)
        {
            var body = expression.Body;
            if (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            string path = null;
            while (body is MemberExpression member)
            {
                path = path == null ? member.Member.Name : member.Member.Name + "." + path;
                body = member.Expression;
            }
            if (path == null || !(body is ParameterExpression))
                throw new ArgumentException("The expression is not a property path.", nameof(expression));
            return path;
        }
    }
}
