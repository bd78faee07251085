// Stand-in for the part of C1.WPF.DataFilter's filters that C1DataFilter applies and resets: the
// expression of a filter's current values (null when it sets no condition) and the clearing of
// those values. The full-text filter gives its text expression; a range filter keeps the items
// whose property lies between the bounds that are set.
using System;
using System.Collections.Generic;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.DataFilter
{
    public abstract partial class Filter
    {
        internal virtual FilterExpression GetExpression() => null;

        internal virtual void Reset()
        {
        }

        /// <summary>
        /// The value of the filtered property of <paramref name="item"/> as <typeparamref name="T"/>;
        /// null when it is missing or of another kind.
        /// </summary>
        internal T? GetValue<T>(object item) where T : struct
        {
            var value = item.GetPropertyValue<object>(PropertyName);
            if (value is T typed)
                return typed;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                try
                {
                    return (T)System.Convert.ChangeType(value, typeof(T));
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
                {
                }
            }
            return null;
        }
    }

    public abstract partial class NullableRangeFilter<T>
    {
        internal override FilterExpression GetExpression()
        {
            if (LowerValue == null && UpperValue == null)
                return null;
            T? lower = LowerValue, upper = UpperValue;
            return new FilterPredicateExpression(item =>
            {
                var value = GetValue<T>(item);
                return value.HasValue
                    && (!lower.HasValue || Comparer<T>.Default.Compare(value.Value, lower.Value) >= 0)
                    && (!upper.HasValue || Comparer<T>.Default.Compare(value.Value, upper.Value) <= 0);
            });
        }

        internal override void Reset()
        {
            LowerValue = null;
            UpperValue = null;
        }
    }

    public partial class RangeFilter
    {
        internal override FilterExpression GetExpression()
        {
            if (double.IsNaN(LowerValue) && double.IsNaN(UpperValue))
                return null;
            double lower = LowerValue, upper = UpperValue;
            return new FilterPredicateExpression(item =>
            {
                var value = GetValue<double>(item);
                return value.HasValue
                    && (double.IsNaN(lower) || value.Value >= lower)
                    && (double.IsNaN(upper) || value.Value <= upper);
            });
        }

        internal override void Reset()
        {
            LowerValue = double.NaN;
            UpperValue = double.NaN;
        }
    }

    public partial class FullTextFilter
    {
        internal override FilterExpression GetExpression() => Expression;

        internal override void Reset()
        {
            Text = null;
        }
    }
}
