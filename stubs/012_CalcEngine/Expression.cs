// Stand-ins for C1.CalcEngine.IEngineExtended and the expression classes of C1.CalcEngine
// (Expression, BaseFunctionExpression and the operator, variable and binding expressions), not in
// the first commit, written from their callers in 012_CalcEngine/src (the function classes,
// CellExpression, RangeExpression, FunctionExpressionBase, the engines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace C1.CalcEngine
{
    /// <summary>
    /// Marks an engine that evaluates through the full expression engine.
    /// </summary>
    public interface IEngineExtended : IEngine
    {
    }
}

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// A node of a parsed expression; as such, a constant value. Derived classes compute their value.
    /// </summary>
    public class Expression : IExpression
    {
        private readonly object _value;

        public Expression(IExpressionEngine engine)
            : this(engine, null)
        {
        }

        public Expression(IExpressionEngine engine, object value)
        {
            Engine = engine;
            _value = value;
            Token = new Token(value, TKID.ATOM, TKTYPE.LITERAL);
        }

        internal Expression(IExpressionEngine engine, Token token, List<IExpression> expressions)
        {
            Engine = engine;
            Token = token;
            Expressions.AddRange(expressions);
        }

        public IExpressionEngine Engine { get; }

        public Token Token { get; }

        public List<IExpression> Expressions { get; } = new List<IExpression>();

        public virtual object Evaluate() => _value;

        public virtual IExpression Optimize() => this;

        public int CompareTo(IExpression other) => Compare(Evaluate(), other?.Evaluate(), GetCulture(this));

        #region value conversions

        internal static CultureInfo GetCulture(IExpression expression)
            => (expression?.Engine as IEngine)?.CultureInfo ?? CultureInfo.InvariantCulture;

        public static double GetDouble(IExpression expression) => ToDouble(expression.Evaluate(), GetCulture(expression));

        public static string GetString(IExpression expression) => ToText(expression.Evaluate(), GetCulture(expression));

        public static bool GetBool(IExpression expression) => ToBool(expression.Evaluate(), GetCulture(expression));

        public static DateTime GetDateTime(IExpression expression)
        {
            var value = expression.Evaluate();
            switch (value)
            {
                case null:
                    return DateTime.MinValue;
                case DateTime date:
                    return date;
                case string text:
                    return DateTime.Parse(text, GetCulture(expression));
                default:
                    return OADateConverter.FromOADate(ToDouble(value, GetCulture(expression)));
            }
        }

        public static TimeSpan GetTimeSpan(IExpression expression)
        {
            var value = expression.Evaluate();
            switch (value)
            {
                case null:
                    return TimeSpan.Zero;
                case TimeSpan span:
                    return span;
                case string text:
                    return TimeSpan.Parse(text, GetCulture(expression));
                default:
                    return TimeSpan.FromDays(ToDouble(value, GetCulture(expression)));
            }
        }

        internal static double ToDouble(object value, CultureInfo culture)
        {
            switch (value)
            {
                case null:
                    return 0;
                case bool b:
                    return b ? 1 : 0;
                case DateTime date:
                    return date.ToOADate();
                case TimeSpan span:
                    return span.TotalDays;
                case string text:
                    return double.Parse(text, NumberStyles.Any, culture);
                default:
                    return Convert.ToDouble(value, culture);
            }
        }

        internal static string ToText(object value, CultureInfo culture)
        {
            return value == null ? string.Empty : Convert.ToString(value, culture);
        }

        internal static bool ToBool(object value, CultureInfo culture)
        {
            switch (value)
            {
                case null:
                    return false;
                case bool b:
                    return b;
                case string text:
                    return bool.TryParse(text, out var parsed) ? parsed : ToDouble(text, culture) != 0;
                default:
                    return ToDouble(value, culture) != 0;
            }
        }

        internal static bool IsNumber(object value)
            => value is double || value is float || value is decimal || value is int || value is long || value is short
            || value is byte || value is sbyte || value is uint || value is ulong || value is ushort || value is bool;

        /// <summary>
        /// Compares two values: numbers as numbers, dates and times as such, others as text.
        /// </summary>
        internal static int Compare(object left, object right, CultureInfo culture)
        {
            if (left == null || right == null)
            {
                return left == null ? (right == null ? 0 : -1) : 1;
            }

            if (IsNumber(left) && IsNumber(right))
            {
                return ToDouble(left, culture).CompareTo(ToDouble(right, culture));
            }

            if (left is DateTime || right is DateTime)
            {
                return ToDate(left, culture).CompareTo(ToDate(right, culture));
            }

            if (left is TimeSpan l && right is TimeSpan r)
            {
                return l.CompareTo(r);
            }

            return string.Compare(ToText(left, culture), ToText(right, culture), culture, CompareOptions.None);
        }

        private static DateTime ToDate(object value, CultureInfo culture)
        {
            return value is DateTime date ? date : value is string text ? DateTime.Parse(text, culture) : OADateConverter.FromOADate(ToDouble(value, culture));
        }

        #endregion
    }

    /// <summary>
    /// A function call: its name and its argument expressions.
    /// </summary>
    public abstract class BaseFunctionExpression : Expression
    {
        protected BaseFunctionExpression(IExpressionEngine engine, string id, List<IExpression> args)
            : base(engine, new Token(id, TKID.ATOM, TKTYPE.IDENTIFIER), args ?? new List<IExpression>())
        {
            Args = args ?? new List<IExpression>();
        }

        public List<IExpression> Args { get; }

        /// <summary>Gets the arguments that the function of the given kind receives.</summary>
        public virtual List<IExpression> GetFunctionArgs(ItemType type) => Args;

        public abstract override object Evaluate();
    }

    /// <summary>
    /// An operator applied to one or two operands.
    /// </summary>
    internal sealed class OperatorExpression : Expression
    {
        public OperatorExpression(IExpressionEngine engine, Token token, params IExpression[] operands)
            : base(engine, token, operands.ToList())
        {
        }

        public override IExpression Optimize()
        {
            for (int i = 0; i < Expressions.Count; i++)
            {
                Expressions[i] = Expressions[i].Optimize();
            }

            return this;
        }

        public override object Evaluate()
        {
            var culture = GetCulture(this);
            if (Expressions.Count == 1)
            {
                var operand = Expressions[0].Evaluate();
                switch (Token.ID)
                {
                    case TKID.SUB:
                        return -ToDouble(operand, culture);
                    case TKID.NOT:
                        return !ToBool(operand, culture);
                    default:
                        return ToDouble(operand, culture);
                }
            }

            var left = Expressions[0].Evaluate();
            switch (Token.ID)
            {
                case TKID.AND:
                    return ToBool(left, culture) && ToBool(Expressions[1].Evaluate(), culture);
                case TKID.LogicalOr:
                    return ToBool(left, culture) || ToBool(Expressions[1].Evaluate(), culture);
                case TKID.In:
                    return Expressions.Skip(1).Any(e => Compare(left, e.Evaluate(), culture) == 0);
            }

            var right = Expressions[1].Evaluate();
            switch (Token.ID)
            {
                case TKID.ADD:
                    if (left is DateTime date && right is TimeSpan span)
                        return date + span;
                    if (left is string || right is string)
                        return IsNumeric(left, culture) && IsNumeric(right, culture) ? ToDouble(left, culture) + ToDouble(right, culture) : ToText(left, culture) + ToText(right, culture);
                    return ToDouble(left, culture) + ToDouble(right, culture);
                case TKID.SUB:
                    if (left is DateTime d1 && right is DateTime d2)
                        return d1 - d2;
                    if (left is DateTime d && right is TimeSpan s)
                        return d - s;
                    return ToDouble(left, culture) - ToDouble(right, culture);
                case TKID.CONCAT:
                    return ToText(left, culture) + ToText(right, culture);
                case TKID.MUL:
                    return ToDouble(left, culture) * ToDouble(right, culture);
                case TKID.DIV:
                    return ToDouble(left, culture) / ToDouble(right, culture);
                case TKID.DIVINT:
                    return Math.Truncate(Math.Round(ToDouble(left, culture)) / Math.Round(ToDouble(right, culture)));
                case TKID.MOD:
                    return ToDouble(left, culture) % ToDouble(right, culture);
                case TKID.XOR:
                    return ToBool(left, culture) ^ ToBool(right, culture);
                case TKID.BAND:
                    return (long)ToDouble(left, culture) & (long)ToDouble(right, culture);
                case TKID.BitwiseOr:
                    return (long)ToDouble(left, culture) | (long)ToDouble(right, culture);
                case TKID.Equal:
                    return Compare(left, right, culture) == 0;
                case TKID.NotEqual:
                    return Compare(left, right, culture) != 0;
                case TKID.LessThan:
                    return Compare(left, right, culture) < 0;
                case TKID.LessOrEqual:
                    return Compare(left, right, culture) <= 0;
                case TKID.GreaterThan:
                    return Compare(left, right, culture) > 0;
                case TKID.GreaterOrEqual:
                    return Compare(left, right, culture) >= 0;
                case TKID.LIKE:
                    return Like(ToText(left, culture), ToText(right, culture));
                default:
                    throw new InvalidOperationException(Token.ID.ToString());
            }
        }

        private static bool IsNumeric(object value, CultureInfo culture)
            => IsNumber(value) || value is string text && double.TryParse(text, NumberStyles.Any, culture, out _);

        /// <summary>
        /// The Like pattern: * any text, ? one character, # one digit, [list] / [!list] one character of / not of the list.
        /// </summary>
        private static bool Like(string text, string pattern)
        {
            var regex = new System.Text.StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                var c = pattern[i];
                switch (c)
                {
                    case '*':
                        regex.Append(".*");
                        break;
                    case '?':
                        regex.Append('.');
                        break;
                    case '#':
                        regex.Append("[0-9]");
                        break;
                    case '[':
                        var end = pattern.IndexOf(']', i + 1);
                        if (end < 0)
                            goto default;
                        var list = pattern.Substring(i + 1, end - i - 1);
                        regex.Append(list.StartsWith("!") ? "[^" + Regex.Escape(list.Substring(1)) + "]" : "[" + Regex.Escape(list) + "]");
                        i = end;
                        break;
                    default:
                        regex.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }

            return Regex.IsMatch(text, regex.Append('$').ToString(), RegexOptions.Singleline);
        }
    }

    /// <summary>
    /// A field of the data source, read at the engine's current index. As an argument of an
    /// aggregate it gives the field's values for every item of the source.
    /// </summary>
    internal sealed class BindingExpression : Expression, IEnumerable
    {
        private readonly List<object> _path;

        public BindingExpression(IExpressionEngine engine, IEnumerable<PropertyInfo> path, string name)
            : base(engine, new Token(name, TKID.ATOM, TKTYPE.IDENTIFIER), new List<IExpression>())
        {
            _path = path.Cast<object>().ToList();
        }

        public override object Evaluate() => Engine.GetValue(_path);

        public IEnumerator GetEnumerator()
        {
            var current = Engine.CurrentIndex;
            var values = new List<object>();
            try
            {
                var count = Engine.GetItemsCount(this);
                for (int i = 0; i < count; i++)
                {
                    Engine.CurrentIndex = i;
                    values.Add(Evaluate());
                }
            }
            finally
            {
                Engine.CurrentIndex = current;
            }

            return values.GetEnumerator();
        }
    }
}
