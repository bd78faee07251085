/*
 * Wraps a report property that holds either a literal value or a script expression, and evaluates
 * the expression lazily through an owner that supplies the script context. Setting Expression or
 * Value switches the mode, clears cached state and notifies the owner. Reading Value evaluates the
 * expression when needed and caches the result. A parsed expression is reused unless it depends on
 * two-pass identifiers, in which case it is parsed again on each evaluation. Three subclasses
 * supply typed formatting, conversion, default comparison and serialization for strings, objects
 * and enums, plus implicit conversions from text in which a leading = marks an expression.
 */
using System;
using C1.Report.ScriptEngine;
using C1.Document.Serialization;
using System.Globalization;
using System.ComponentModel;
using C1.Document;

namespace C1.Report
{
    // Used to wrap properties that correspond to scripts.
    /// <summary>
    /// Represents a value of the report definition that may be dependent on two pass processing identifier.
    /// </summary>
    public abstract class ScriptValue<T> : IC1Serializable, IScriptValue, IValueProvider
    {
        /// <summary>
        /// Text that begins with ExpressionPrefix is read as an expression, and LiteralPrefix
        /// placed before it escapes a literal. Example: "=Total" becomes the expression Total,
        /// while "'=Total" becomes the literal string =Total.
        /// </summary>
        internal static string ExpressionPrefix = "=";
        internal static string LiteralPrefix = "'";

        /// <summary>
        /// Property names used by Serialize and Deserialize; exactly one of them is written per
        /// value.
        /// </summary>
        internal const string ExpressionKey = "Expression";
        internal const string ValueKey = "Value";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptValue{T}"/> class.
        /// </summary>
        internal ScriptValue()
        {
            _isExpression = false;
            // Starts in literal mode with nothing pending, so a new value returns default(T)
            // without evaluating anything.
            _needsRecalculation = true;
            currentValue = default(T);
        }

        /// <summary>
        /// Supplies the script context and receives change notifications; while it is null,
        /// expressions evaluate to default(T) and changes go unreported.
        /// </summary>
        private IScriptContextProvider _provider;

        /// <summary>
        /// Gets or sets an owner.
        /// </summary>
        public IScriptContextProvider Owner
        {
            get { return _provider; }
            set { _provider = value; }
        }

        /// <summary>
        /// _needsRecalculation is false when the Value getter must call Evaluate and true when
        /// currentValue can be returned as is. Evaluate sets it to true, while setting or resetting
        /// an expression sets it to false.
        /// </summary>
        private bool _isExpression;
        private bool _needsRecalculation;

        private string _expression = null;
        /// <summary>
        /// _badExpression records a failed parse, so Evaluate returns default(T) without parsing
        /// again until the expression is changed, cleared, deinitialized or reassigned.
        /// </summary>
        private ExpressionInfo _exprInfo;  // cached expression info.
        private bool _badExpression;

        /// <summary>
        /// Holds the literal in literal mode and the last evaluation result in expression mode.
        /// </summary>
        internal T currentValue;

        internal abstract string FormatValue(T val);

        private void OnChanged()
        {
            if (_provider != null)
            {
                _provider.OnChanged(this);
            }
        }

        /// <summary>
        /// The base cast throws InvalidCastException when val is not a T; subclasses replace it
        /// with their own conversion.
        /// </summary>
        internal virtual T ConvertValue(object val)
        {
            return (T)val;
        }

        internal bool ReferencesParameter(ReportParameter param)
        {
            // Only expressions are checked, so a literal that equals the parameter's name does not
            // count as a reference.
            return _isExpression && StringParser.ContainsIdent(_expression, param.Name);
        }

        /// <summary>
        /// Deinitializes a core engine.
        /// </summary>
        public void Deinit()
        {
            // Unlike ResetValue, this also drops the parsed expression and the failed-parse mark,
            // so the next read parses the text again.
            ResetValue();
            _exprInfo = null;
            _badExpression = false;
        }

        /// <summary>
        /// Recalcalculates this instance.
        /// </summary>
        public void ResetValue()
        {
            // Literal values are left untouched. For an expression, the cached result is discarded
            // so the next read evaluates again. A two-pass expression also loses its parse;
            // HasTwoPassExpression is checked before _exprInfo is cleared.
            if (_isExpression)
            {
                _needsRecalculation = false;
                currentValue = default(T);
                if (HasTwoPassExpression)
                {
                    _exprInfo = null;
                }
            }
        }

        /// <summary>
        /// Clears this instance to default value.
        /// </summary>
        public void Clear()
        {
            // Returns the value to an empty literal whose current value is default(T), with no
            // evaluation pending.
            _expression = null;
            _exprInfo = null;
            _badExpression = false;
            _isExpression = false;
            _needsRecalculation = true;
            currentValue = default(T);
        }

        /// <summary>
        /// Assignes third party value.
        /// </summary>
        /// <param name="value">A new value.</param>
        /// <returns>true if the new value had been set; otherwise false.</returns>
        public bool SetProp(ScriptValue<T> value)
        {
            // Null is rejected rather than treated as clearing the value.
            if (value == null)
            {
                throw new ArgumentException();
            }

            // Passing this same instance changes nothing and returns false, so callers know not to
            // raise a change.
            if (this.Equals(value))
            {
                return false;
            }

            // AssignFrom copies the state but not the owner, and it raises no change itself; the
            // caller decides whether to notify.
            AssignFrom(value);
            return true;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerialize(T defValue)
        {
            // A literal is compared with defValue by the subclass. An expression is serialized
            // whenever its text is non-empty, whatever it evaluates to.
            if (!_isExpression)
            {
                return DiffersFromDefault(defValue);
            }

            return !string.IsNullOrEmpty(_expression);
        }

        internal void Evaluate() // throws
        {
            // Without an owner there is no script context, so the expression cannot be evaluated.
            if (_provider == null || string.IsNullOrEmpty(_expression))
            {
                currentValue = default(T);
            }
            else if (_badExpression)
            {
                currentValue = default(T);
            }
            else
            {
                // A cached parse is reused unless it depends on two-pass identifiers; those are
                // parsed again on every call.
                if (_exprInfo == null || _exprInfo.DependOnTwoPassIdentifiers)
                {
                    _exprInfo = _provider.ScriptContext.Parse(_expression);
                    // A null parse result marks the expression as bad and yields default(T).
                    // Exceptions from Evaluate or ConvertValue below still reach the caller.
                    if (_exprInfo == null)
                    {
                        _badExpression = true;
                        currentValue = default(T);
                        _needsRecalculation = true;

                        // don't throw an exception here
                        return;
                    }
                }

                object val;
                _provider.ScriptContext.Evaluate(_exprInfo.Expression, default(T), out val);
                currentValue = ConvertValue(val);
            }

            // Marks currentValue as current, so the Value getter stops calling Evaluate until
            // something resets the value.
            _needsRecalculation = true;
        }

        /// <summary>
        /// Copies the state of the specified instance to this instance.
        /// </summary>
        /// <param name="source">The source value.</param>
        public void AssignFrom(ScriptValue<T> source)
        {
            _isExpression = source._isExpression;
            _needsRecalculation = source._needsRecalculation;
            _expression = source._expression;
            _badExpression = source._badExpression;
            currentValue = source.currentValue;
            // The parse is not copied; it is rebuilt on the next evaluation against this
            // instance's own owner.
            _exprInfo = null;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this instance holds an expression or a value.
        /// </summary>
        public bool IsExpression
        {
            get
            {
                return _isExpression;
            }

            set
            {
                // Only a real change does any work. Turning expression mode on clears the current
                // value and schedules evaluation; turning it off changes only the flag. The
                // expression text is kept either way.
                if (_isExpression != value)
                {
                    _isExpression = value;

                    if (_isExpression)
                    {
                        currentValue = default(T);
                        _needsRecalculation = false;
                    }

                    OnChanged();
                }
            }
        }

        internal bool HasTwoPassExpression
        {
            get
            {
                // Returns false, not an error, before the first successful parse.
                return _exprInfo != null && _exprInfo.DependOnTwoPassIdentifiers;
            }
        }

        internal Expression CompiledExpression
        {
            get
            {
                // Meaningful only after a successful parse has cached _exprInfo.
                return _exprInfo.Expression;
            }
        }

        /// <summary>
        /// Gets or sets an expression.
        /// </summary>
        public string Expression
        {
            get
            {
                return _expression;
            }

            set
            {
                // Assigning the same text does nothing. Any new text, even null or empty, switches
                // to expression mode and schedules evaluation; an empty expression then evaluates
                // to default(T).
                if (_expression != value)
                {
                    _expression = value;
                    _exprInfo = null;
                    _badExpression = false;
                    _needsRecalculation = false;
                    _isExpression = true;
                    currentValue = default(T);

                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets the calculated value according to <see cref="Expression"/> property value.
        /// </summary>
        public T Value
        {
            get
            {
                // The first read after a change evaluates; later reads return currentValue until a
                // reset or a new expression.
                if (!_needsRecalculation)
                {
                    Evaluate();
                }

                return currentValue;
            }

            set
            {
                // In expression mode, any assignment switches to a literal even if it equals the
                // last result. In literal mode, an equal value is ignored and no change is raised.
                if (_isExpression || !C1.Document.Utils.AreObjectsEqual(currentValue, value))
                {
                    _needsRecalculation = true;
                    _isExpression = false;
                    currentValue = value;

                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets a calculated value.
        /// </summary>
        public string ValueAsString
        {
            get
            {
                // Reading Value here may trigger an evaluation.
                return FormatValue(Value);
            }
        }

        /// <summary>
        /// Converts this instance to the <see cref="System.String"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents the current instance.
        /// </returns>
        public override string ToString()
        {
            // Uses the stored value without evaluating. An expression is shown with its prefix, so
            // "=Total" survives a round trip through the implicit conversions.
            if (!_isExpression)
                return FormatValue(currentValue);
            return ExpressionPrefix + _expression;
        }

        /// <summary>
        /// Converts a value of the <see cref="ScriptValue{T}"/> to a string.
        /// </summary>
        /// <param name="value">A source value.</param>
        public static implicit operator string(ScriptValue<T> value)
        {
            return value.ToString();
        }

        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            // The expression text goes under Expression; otherwise the subclass writes the typed
            // literal under Value.
            if (_isExpression)
            {
                writer.WriteString(ExpressionKey, _expression);
            }
            else
            {
                WriteValue(writer);
            }
        }

        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            // Only the first property is read; if there is none, the current state is left
            // unchanged.
            if (!reader.ReadProp())
                return;

            // Any property name other than Expression is read as the literal value.
            if (reader.PropName == ExpressionKey)
            {
                _expression = reader.ReadString();
                _isExpression = true;
                _needsRecalculation = false;
                currentValue = default(T);
            }
            else
            {
                currentValue = ReadValue(reader);

                _isExpression = false;
                _needsRecalculation = true;
                _expression = null;
            }

            // Both branches drop the parse cache and the failure mark, so the next evaluation
            // starts fresh.
            _exprInfo = null;
            _badExpression = false;
        }

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }

        #region IScriptValue members.

        void IScriptValue.SetValue(object value, ScriptEngine.ScriptEngine engine)
        {
            string expr = (value as string);
            // Only strings starting with ExpressionPrefix become expressions, with the prefix cut
            // off. Every other value, including other strings, goes through ConvertValue and
            // becomes a literal. Example: "=A+1" sets the expression A+1.
            if (!string.IsNullOrEmpty(expr) && expr.StartsWith(ExpressionPrefix))
            {
                this.Expression = expr.Substring(1);
            }
            else
            {
                this.Value = ConvertValue(value);
            }
        }

        object IValueProvider.GetValue()
        {
            return Value;
        }

        #endregion

        internal abstract bool DiffersFromDefault(T value);
        internal abstract void WriteValue(C1WriterBase writer);
        internal abstract T ReadValue(C1ReaderBase reader);
    }

    /// <summary>
    /// Represents a string value of the report definition that may be dependent on two pass processing identifier.
    /// </summary>
    public class ScriptStringValue : ScriptValue<string>
    {
        internal override string FormatValue(string val)
        {
            // Null and empty strings pass through unchanged.
            if (string.IsNullOrEmpty(val))
                return val;
            // A literal that starts with = gets LiteralPrefix in front, so "=x" formats as "'=x"
            // and is not read back as an expression.
            if (val.StartsWith(ExpressionPrefix))
                return LiteralPrefix + val;
            return val;
        }

        internal override string ConvertValue(object val)
        {
            // A non-null result is converted with ToString, so a number becomes its text; null
            // stays null.
            return val != null ? val.ToString() : null;
        }

        internal override bool DiffersFromDefault(string value)
        {
            // Null and empty count as equal: with a null default, a current value of "" does not
            // differ.
            if (string.IsNullOrEmpty(value))
                return !string.IsNullOrEmpty(currentValue);
            return currentValue != value;
        }

        internal override void WriteValue(C1WriterBase writer)
        {
            writer.WriteString(ValueKey, currentValue);
        }

        internal override string ReadValue(C1ReaderBase reader)
        {
            return reader.ReadString();
        }

        /// <summary>
        /// Converts a string to value of the <see cref="ScriptStringValue"/>.
        /// </summary>
        /// <param name="value">A source string value.</param>
        public static implicit operator ScriptStringValue(string value)
        {
            // Empty input gives an empty literal instance rather than null.
            if (string.IsNullOrEmpty(value))
            {
                return new ScriptStringValue();
            }

            if (value.StartsWith(ExpressionPrefix))
            {
                var expr = value.Substring(1);
                return new ScriptStringValue() { Expression = expr };
            }

            // Reached only when the expression case did not match. Just the first character is
            // dropped, so "'=5" becomes the literal "=5"; text starting with ' that is not
            // followed by = is kept whole.
            if (value.StartsWith(LiteralPrefix + ExpressionPrefix))
            {
                var value2 = value.Substring(1);
                return new ScriptStringValue() { Value = value2 };
            }

            return new ScriptStringValue() { Value = value };
        }
    }

    /// <summary>
    /// Represents a object value of the report definition that may be dependent on two pass processing identifier.
    /// </summary>
    public class ScriptObjectValue : ScriptValue<object>
    {
        internal override string FormatValue(object val)
        {
            if (val != null)
            {
                // The invariant culture keeps the output independent of the current culture.
                return ScriptEngine.ScriptEngineContext.ValueToString(val, CultureInfo.InvariantCulture);
            }

            return null;
        }

        internal override object ConvertValue(object val)
        {
            return val;
        }

        internal override bool DiffersFromDefault(object value)
        {
            // Uses Utils.AreObjectsEqual, so a null literal with a null default is not serialized.
            return !C1.Document.Utils.AreObjectsEqual(currentValue, value);
        }

        internal override void WriteValue(C1WriterBase writer)
        {
            writer.WriteObject(ValueKey, currentValue, false, true, false);
        }

        internal override object ReadValue(C1ReaderBase reader)
        {
            return reader.ReadObject();
        }

        /// <summary>
        /// Converts a string to value of the <see cref="ScriptObjectValue"/>.
        /// </summary>
        /// <param name="value">A source value.</param>
        public static implicit operator ScriptObjectValue(string value)
        {
            // Follows the same rules as the string variant. A literal produced here stays a string
            // and is not converted to another type.
            if (string.IsNullOrEmpty(value))
            {
                return new ScriptObjectValue();
            }

            if (value.StartsWith(ExpressionPrefix))
            {
                var expr = value.Substring(1);
                return new ScriptObjectValue() { Expression = expr };
            }

            if (value.StartsWith(LiteralPrefix + ExpressionPrefix))
            {
                var value2 = value.Substring(1);
                return new ScriptObjectValue() { Value = value2 };
            }

            return new ScriptObjectValue() { Value = value };
        }
    }

    /// <summary>
    /// Represents a enum value of the report definition that may be dependent on two pass processing identifier.
    /// </summary>
    /// <typeparam name="T">Enum type.</typeparam>
    public class ScriptEnumValue<T> : ScriptValue<T>
        where T : struct
    {
        internal override string FormatValue(T val)
        {
            return val.ToString();
        }

        internal override T ConvertValue(object val)
        {
            // Three forms are accepted: a T itself, a name parsed ignoring case, or a number
            // truncated to int that must match a defined member. Anything else throws.
            if (val is T)
            {
                return (T)val;
            }

            string strVal = val as string;
            if (strVal != null)
            {
                T enumVal;
                if (Enum.TryParse<T>(strVal, true, out enumVal))
                {
                    return enumVal;
                }

                // A string that fails to parse throws here and is never tried as a number.
                throw new Exception(String.Format(C1.Document.Strings.InvalidString, strVal, typeof(T)));
            }

            double num;
            if (C1.Document.Utils.TryAsNumber(val, out num))
            {
                // The cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1; the result
                // must still be a defined member.
                var id = (int)num;
                if (Enum.IsDefined(typeof(T), id))
                {
                    return (T)Enum.ToObject(typeof(T), id);
                }
            }

            throw new Exception(string.Format(Strings.InvalidValue, C1.Document.Utils.ValueToString(val), typeof(T)));
        }

        internal override bool DiffersFromDefault(T value)
        {
            // Value equality, so a literal equal to the given default is not serialized.
            return !currentValue.Equals(value);
        }

        internal override void WriteValue(C1WriterBase writer)
        {
            writer.WriteObject(ValueKey, currentValue, false, true, false);
        }

        internal override T ReadValue(C1ReaderBase reader)
        {
            // The stored object is cast straight to T; an object of any other type throws
            // InvalidCastException.
            return (T)reader.ReadObject();
        }

        /// <summary>
        /// Converts a value of string type to value of the <see cref="ScriptEnumValue{T}"/>.
        /// </summary>
        /// <param name="value">A source string value.</param>
        public static implicit operator ScriptEnumValue<T>(string value)
        {
            // Unlike the string and object variants, empty input throws, because this type has no
            // empty literal.
            if (string.IsNullOrEmpty(value))
            {
                throw new Exception(string.Format(C1.Document.Strings.InvalidString, value, typeof(T)));
            }

            if (value.StartsWith(ExpressionPrefix))
            {
                var expr = value.Substring(1);
                return new ScriptEnumValue<T>() { Expression = expr };
            }

            T val;
            // This overload of Enum.TryParse is case-sensitive, unlike the one in ConvertValue.
            // Text that differs from a member name only in letter case is rejected here but
            // accepted there.
            if (Enum.TryParse<T>(value, out val))
            {
                return new ScriptEnumValue<T>() { Value = val };
            }

            throw new Exception(string.Format(C1.Document.Strings.InvalidString, value, typeof(T)));
        }

        /// <summary>
        /// Converts an enum value to value of the <see cref="ScriptEnumValue{T}"/>.
        /// </summary>
        /// <param name="value">A source enum value.</param>
        public static implicit operator ScriptEnumValue<T>(T value)
        {
            return new ScriptEnumValue<T>() { Value = value };
        }
    }
}
