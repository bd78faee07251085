// Stand-in for the filter expressions of the C1.DataCollection assembly (not in the first
// commit), written from their callers: 029 C1ToolStrip, 030 C1PropertyGrid, 037, 044 (FlexGrid
// filter row, full-text filtering, column filters).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace C1.DataCollection
{
    public enum FilterOperation
    {
        /// <summary>The text of the value contains the operand.</summary>
        Contains,

        /// <summary>The value equals one of the operand's items.</summary>
        IsIn,
    }

    public enum FilterCombination
    {
        And,
        Or,
    }

    /// <summary>
    /// Base class of the filter expressions: an item passes a filter when the expression is true for it.
    /// </summary>
    public abstract class FilterExpression
    {
        internal abstract bool Matches(object item);

        /// <summary>
        /// Builds the full-text filter of a query: each word (or the whole query when spaces are not
        /// read as "and") must be contained in at least one of the fields.
        /// </summary>
        public static FilterExpression FromString(string query, string[] fields, bool treatSpacesAsAndOperator, bool matchCase, bool matchWholeWord)
        {
            if (string.IsNullOrWhiteSpace(query) || fields == null || fields.Length == 0)
            {
                return null;
            }

            var terms = treatSpacesAsAndOperator
                ? query.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                : new[] { query.Trim() };
            var parts = terms
                .Select(term => Combine(FilterCombination.Or, fields.Select(field => (FilterExpression)new FilterTextExpression(field, FilterOperation.Contains, term, matchCase, matchWholeWord))))
                .ToList();
            return Combine(FilterCombination.And, parts);
        }

        internal static FilterExpression Combine(FilterCombination combination, IEnumerable<FilterExpression> expressions)
        {
            var list = expressions.Where(e => e != null).ToList();
            if (list.Count == 0)
            {
                return null;
            }

            return list.Count == 1 ? list[0] : new FilterNaryExpression(combination, list);
        }

        /// <summary>
        /// Reads the value at a dotted property path of an item (null when a step is missing).
        /// </summary>
        internal static object GetValue(object item, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return item;
            }

            var value = item;
            foreach (var name in path.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }

                var property = TypeDescriptor.GetProperties(value).Find(name, false);
                if (property == null)
                {
                    return null;
                }

                value = property.GetValue(value);
            }

            return value;
        }
    }

    /// <summary>
    /// Applies an operation to the value at a property path.
    /// </summary>
    public class FilterOperationExpression : FilterExpression
    {
        public FilterOperationExpression(string filterPath, FilterOperation filterOperation, object value)
        {
            FilterPath = filterPath;
            FilterOperation = filterOperation;
            Value = value;
        }

        public string FilterPath { get; }

        public FilterOperation FilterOperation { get; }

        public object Value { get; }

        internal override bool Matches(object item)
        {
            var value = GetValue(item, FilterPath);
            switch (FilterOperation)
            {
                case FilterOperation.IsIn:
                    return Value is IEnumerable values && !(Value is string)
                        ? values.Cast<object>().Any(v => Equals(v, value))
                        : Equals(Value, value);
                default:
                    return TextMatches(Convert.ToString(value, CultureInfo.CurrentCulture), Convert.ToString(Value, CultureInfo.CurrentCulture), false, false);
            }
        }

        /// <summary>
        /// Whether the text contains the operand, as a whole word when asked.
        /// </summary>
        internal static bool TextMatches(string text, string operand, bool matchCase, bool matchWholeWord)
        {
            if (string.IsNullOrEmpty(operand))
            {
                return true;
            }

            if (text == null)
            {
                return false;
            }

            if (matchWholeWord)
            {
                var options = matchCase ? RegexOptions.CultureInvariant : RegexOptions.CultureInvariant | RegexOptions.IgnoreCase;
                return Regex.IsMatch(text, @"(?<!\w)" + Regex.Escape(operand) + @"(?!\w)", options);
            }

            return text.IndexOf(operand, matchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }

    /// <summary>
    /// A text operation with its case and whole-word rules.
    /// </summary>
    public class FilterTextExpression : FilterOperationExpression
    {
        public FilterTextExpression(string filterPath, FilterOperation filterOperation, string value, bool matchCase, bool matchWholeWord)
            : base(filterPath, filterOperation, value)
        {
            MatchCase = matchCase;
            MatchWholeWord = matchWholeWord;
        }

        public bool MatchCase { get; }

        public bool MatchWholeWord { get; }

        internal override bool Matches(object item)
        {
            if (FilterOperation != FilterOperation.Contains)
            {
                return base.Matches(item);
            }

            return TextMatches(Convert.ToString(GetValue(item, FilterPath), CultureInfo.CurrentCulture), (string)Value, MatchCase, MatchWholeWord);
        }
    }

    /// <summary>
    /// Combines expressions with "and" or "or".
    /// </summary>
    public class FilterNaryExpression : FilterExpression
    {
        public FilterNaryExpression(FilterCombination filterCombination, IEnumerable<FilterExpression> expressions)
        {
            FilterCombination = filterCombination;
            Expressions = expressions.ToList().AsReadOnly();
        }

        public FilterCombination FilterCombination { get; }

        public IReadOnlyList<FilterExpression> Expressions { get; }

        internal override bool Matches(object item)
        {
            return FilterCombination == FilterCombination.And
                ? Expressions.All(e => e.Matches(item))
                : Expressions.Any(e => e.Matches(item));
        }
    }

    /// <summary>
    /// Filters by a predicate on the item.
    /// </summary>
    public class FilterPredicateExpression : FilterExpression
    {
        public FilterPredicateExpression(Func<object, bool> predicate)
        {
            Predicate = predicate;
        }

        public Func<object, bool> Predicate { get; }

        internal override bool Matches(object item)
        {
            return Predicate(item);
        }
    }

    /// <summary>
    /// Works on the part of a filter that belongs to one property path (a column's filter): an
    /// expression is in scope when all its operations have that path. Each accepts a null filter.
    /// </summary>
    public static class FilterExpressionExtensions
    {
        public static FilterExpression GetExpresssionInScope(this FilterExpression expression, string scope)
        {
            if (expression == null)
            {
                return null;
            }

            if (IsInScope(expression, scope))
            {
                return expression;
            }

            if (expression is FilterNaryExpression nary && nary.FilterCombination == FilterCombination.And)
            {
                return nary.Expressions.FirstOrDefault(e => IsInScope(e, scope));
            }

            return null;
        }

        public static FilterExpression RemoveExpressionInScope(this FilterExpression expression, string scope)
        {
            if (expression == null || IsInScope(expression, scope))
            {
                return null;
            }

            if (expression is FilterNaryExpression nary && nary.FilterCombination == FilterCombination.And)
            {
                return FilterExpression.Combine(FilterCombination.And, nary.Expressions.Where(e => !IsInScope(e, scope)));
            }

            return expression;
        }

        public static FilterExpression ReplaceExpressionInScope(this FilterExpression expression, string scope, FilterExpression newExpression)
        {
            var rest = expression.RemoveExpressionInScope(scope);
            if (newExpression == null)
            {
                return rest;
            }

            var parts = rest is FilterNaryExpression nary && nary.FilterCombination == FilterCombination.And
                ? nary.Expressions.Append(newExpression)
                : new[] { rest, newExpression };
            return FilterExpression.Combine(FilterCombination.And, parts);
        }

        /// <summary>
        /// Gives back the query text of a full-text filter over the fields (the reverse of
        /// FilterExpression.FromString), or an empty string.
        /// </summary>
        public static string QueryFromExpression(this FilterExpression expression, string[] fields)
        {
            var terms = new List<string>();
            CollectTerms(expression, fields ?? Array.Empty<string>(), terms);
            return string.Join(" ", terms);
        }

        private static void CollectTerms(FilterExpression expression, string[] fields, List<string> terms)
        {
            if (expression is FilterNaryExpression nary)
            {
                foreach (var child in nary.Expressions)
                {
                    CollectTerms(child, fields, terms);
                }
            }
            else if (expression is FilterOperationExpression operation && operation.FilterOperation == FilterOperation.Contains
                && fields.Contains(operation.FilterPath) && operation.Value is string term && !terms.Contains(term))
            {
                terms.Add(term);
            }
        }

        internal static bool IsInScope(FilterExpression expression, string scope)
        {
            switch (expression)
            {
                case FilterOperationExpression operation:
                    return operation.FilterPath == scope;
                case FilterNaryExpression nary:
                    return nary.Expressions.Count > 0 && nary.Expressions.All(e => IsInScope(e, scope));
                default:
                    return false;
            }
        }
    }
}
