// Stand-in for the expression and statement tree of the suite's report script language
// (C1.Report.ScriptEngine: Expression and its kinds, Statement and its kinds, symbols, procedure
// entries), written from the parser (ScriptEngine) that builds them and the report's callers. It
// evaluates for real: literals, names (through the engine's GetObjectValue), operators, If/While/
// For/assignment statements, script procedures and calls of the context's objects (aggregates);
// the page values (Page, Pages, GroupPage, GroupPages) are bound to the first pass's fragment
// for the second pass. Built-in functions are not provided (their names resolve as variables).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace C1.Report.ScriptEngine
{
    public class ScriptSyntaxException : Exception
    {
        public ScriptSyntaxException(string message, object match = null) : this(message, match?.ToString(), 0, 0)
        {
        }

        public ScriptSyntaxException(string message, string match, int position, int line) : base(message)
        {
            Match = match;
            Position = position;
            Line = line;
        }

        public string Match { get; }
        public int Position { get; }
        public int Line { get; }
    }

    /// <summary>
    /// A literal, and the base of the other expressions.
    /// </summary>
    public class Expression
    {
        protected readonly ScriptEngine _engine;
        protected readonly Token _token;

        public Expression(ScriptEngine engine, Token token)
        {
            _engine = engine;
            _token = token;
        }

        /// <summary>
        /// The source text of the expression (set for arguments).
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// How an argument is passed (by value or by reference).
        /// </summary>
        public int RefType { get; set; }

        public virtual object Evaluate() => _token.userObject;

        /// <summary>
        /// Keeps the values of the first rendering pass that the second pass needs (a page value
        /// bound to its fragment); a literal keeps nothing.
        /// </summary>
        public virtual void PrepareForSecondPass(object firstPassData, ScriptEngine secondPassEngine)
        {
        }

        public override string ToString() => Text ?? Convert.ToString(_token.userObject);
    }

    public class BinaryExpression : Expression
    {
        readonly Expression _x;
        readonly Expression _y;

        public BinaryExpression(ScriptEngine engine, Token token, Expression x, Expression y) : base(engine, token)
        {
            _x = x;
            _y = y;
        }

        public override void PrepareForSecondPass(object firstPassData, ScriptEngine secondPassEngine)
        {
            _x.PrepareForSecondPass(firstPassData, secondPassEngine);
            _y.PrepareForSecondPass(firstPassData, secondPassEngine);
        }

        public override object Evaluate()
        {
            object a = _x.Evaluate();
            object b = _y.Evaluate();
            switch (_token.id)
            {
                case TKID.CONCAT:
                    return _engine.ValueToString(a) + _engine.ValueToString(b);
                case TKID.ADD:
                    if (a is string || b is string)
                    {
                        if (_engine.TryToDbl(a, true, out double da) && _engine.TryToDbl(b, true, out double db))
                            return da + db;
                        return _engine.ValueToString(a) + _engine.ValueToString(b);
                    }
                    if (a is DateTime dt)
                        return dt.AddDays(_engine.ToDbl(b));
                    return _engine.ToDbl(a) + _engine.ToDbl(b);
                case TKID.SUBTRACT:
                    if (a is DateTime d1 && b is DateTime d2)
                        return (d1 - d2).TotalDays;
                    if (a is DateTime d3)
                        return d3.AddDays(-_engine.ToDbl(b));
                    return _engine.ToDbl(a) - _engine.ToDbl(b);
                case TKID.MUL:
                    return _engine.ToDbl(a) * _engine.ToDbl(b);
                case TKID.DIV:
                    return _engine.ToDbl(a) / _engine.ToDbl(b);
                case TKID.IDIV:
                    return Math.Truncate(_engine.ToDbl(a) / _engine.ToDbl(b));
                case TKID.MOD:
                    return _engine.ToDbl(a) % _engine.ToDbl(b);
                case TKID.POWER:
                    return Math.Pow(_engine.ToDbl(a), _engine.ToDbl(b));
                case TKID.EQ:
                    return _engine.Compare(a, b) == 0;
                case TKID.NE:
                    return _engine.Compare(a, b) != 0;
                case TKID.LT:
                    return _engine.Compare(a, b) < 0;
                case TKID.LE:
                    return _engine.Compare(a, b) <= 0;
                case TKID.GT:
                    return _engine.Compare(a, b) > 0;
                case TKID.GE:
                    return _engine.Compare(a, b) >= 0;
                case TKID.AND:
                    return a is bool ba && b is bool bb ? (object)(ba && bb) : _engine.ToInt(a) & _engine.ToInt(b);
                case TKID.OR:
                    return a is bool oa && b is bool ob ? (object)(oa || ob) : _engine.ToInt(a) | _engine.ToInt(b);
                case TKID.XOR:
                    return a is bool xa && b is bool xb ? (object)(xa ^ xb) : _engine.ToInt(a) ^ _engine.ToInt(b);
                case TKID.LIKE:
                    return Like(_engine.ValueToString(a), _engine.ValueToString(b));
                default:
                    return null;
            }
        }

        /// <summary>
        /// The VB pattern match: * any text, ? one character, # one digit.
        /// </summary>
        static bool Like(string text, string pattern)
        {
            var re = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".").Replace("\\#", "[0-9]").Replace("#", "[0-9]") + "$";
            return Regex.IsMatch(text ?? string.Empty, re, RegexOptions.IgnoreCase);
        }
    }

    public class UnaryExpression : Expression
    {
        readonly Expression _x;

        public UnaryExpression(ScriptEngine engine, Token token, Expression x) : base(engine, token)
        {
            _x = x;
        }

        public override object Evaluate()
        {
            object a = _x.Evaluate();
            switch (_token.id)
            {
                case TKID.NOT:
                    return a is bool b ? (object)!b : ~_engine.ToInt(a);
                case TKID.SUBTRACT:
                    return -_engine.ToDbl(a);
                default:
                    return a;
            }
        }
    }

    /// <summary>
    /// The '*' argument of an aggregate (all records).
    /// </summary>
    public class WildcardExpression : Expression
    {
        public WildcardExpression(ScriptEngine engine) : base(engine, default(Token))
        {
        }

        public override object Evaluate() => null;
    }

    /// <summary>
    /// A name, with its member chain and call arguments: a variable, a constant, a script
    /// procedure or an object that the context gives.
    /// </summary>
    public class UserExpression : Expression
    {
        readonly ArrayList _parms;

        public UserExpression(ScriptEngine engine, Token token, ArrayList parms) : base(engine, token)
        {
            _parms = parms;
        }

        public object UserObject => _token.userObject;

        public ArrayList Parms => _parms;

        public override object Evaluate() => _engine.GetObjectValue(this);

        /// <summary>
        /// What a page value is bound to for the second pass (the page of the first pass's fragment,
        /// in the report or in its group area).
        /// </summary>
        object _bound;

        public override void PrepareForSecondPass(object firstPassData, ScriptEngine secondPassEngine)
        {
            if (UserObject is IObjectHasProvisional provisional)
                _bound = provisional.BindArgument(secondPassEngine, firstPassData);
            else if (UserObject is GroupPageFunctionBase groupPage)
            {
                var args = _parms != null && _parms.Count > 0 ? _parms[0] as ArrayList : null;
                var values = new List<object>();
                if (args != null)
                    foreach (Expression a in args)
                        values.Add(a.Evaluate());
                _bound = groupPage.EvaluateGroupPage(secondPassEngine, firstPassData, values.ToArray());
            }
        }

        /// <summary>
        /// The value of the name: a symbol's value, a procedure's result, a value provider's
        /// value, a call of an object's Value (an aggregate such as Count(Text1) takes its
        /// arguments as expressions), or the object itself; a page value as a tag is its display
        /// text.
        /// </summary>
        public object GetObjectValue()
        {
            var o = _bound ?? UserObject;
            if (_engine.EvaluateTags && o is IObjectHasProvisional provisional)
                return provisional.DisplayText();
            switch (o)
            {
                case Symbol s:
                    return s.Value;
                case ProcedureEntry p:
                    var args = _parms != null && _parms.Count > 0 ? _parms[0] as ArrayList : null;
                    return p.Invoke(_engine, args);
                case IValueProvider v:
                    return v.GetValue();
                default:
                    var callArgs = _parms != null && _parms.Count > 0 ? _parms[0] as ArrayList : null;
                    var value = callArgs == null ? null : o?.GetType().GetMethods().FirstOrDefault(m => m.Name == "Value"
                        && m.GetParameters().Length == callArgs.Count
                        && m.GetParameters().All(parameter => parameter.ParameterType == typeof(Expression)));
                    return value != null ? value.Invoke(o, System.Reflection.BindingFlags.DoNotWrapExceptions, null, callArgs.ToArray(), null) : o;
            }
        }

        public void SetObjectValue(object value)
        {
            if (UserObject is Symbol s)
                s.Value = value;
        }
    }

    /// <summary>
    /// A call of a built-in function.
    /// </summary>
    public class ParmExpression : UserExpression
    {
        public ParmExpression(ScriptEngine engine, Token token, ArrayList parms) : base(engine, token, parms)
        {
        }
    }

    /// <summary>
    /// A statement; statements are chained through Next.
    /// </summary>
    public class Statement
    {
        public Statement Next { get; set; }

        /// <summary>
        /// Runs this statement and the ones chained after it.
        /// </summary>
        public void Execute(ScriptEngine engine)
        {
            for (var s = this; s != null; s = s.Next)
                s.ExecuteOne(engine);
        }

        protected virtual void ExecuteOne(ScriptEngine engine)
        {
        }
    }

    public class AssignStatement : Statement
    {
        public UserExpression Target { get; set; }
        public Expression Value { get; set; }

        protected override void ExecuteOne(ScriptEngine engine)
        {
            object v = Value?.Evaluate();
            if (Target != null)
                engine.SetObjectValue(Target, v);
        }
    }

    public class IfStatement : Statement
    {
        public List<Expression> Conditions { get; } = new List<Expression>();
        public List<Statement> Statements { get; } = new List<Statement>();

        protected override void ExecuteOne(ScriptEngine engine)
        {
            for (int i = 0; i < Conditions.Count; i++)
            {
                if (ScriptEngineContext.TryAsBool(Conditions[i].Evaluate(), out bool b) && b)
                {
                    Statements[i]?.Execute(engine);
                    return;
                }
            }
        }
    }

    public class WhileStatement : Statement
    {
        public Expression Condition { get; set; }
        public Statement Body { get; set; }

        protected override void ExecuteOne(ScriptEngine engine)
        {
            while (ScriptEngineContext.TryAsBool(Condition.Evaluate(), out bool b) && b)
                Body?.Execute(engine);
        }
    }

    public class ForStatement : Statement
    {
        public AssignStatement Init { get; set; }
        public Expression Limit { get; set; }
        public Expression Step { get; set; }
        public Statement Body { get; set; }

        protected override void ExecuteOne(ScriptEngine engine)
        {
            Init.Execute(engine);
            double step = Step == null ? 1 : engine.ToDbl(Step.Evaluate());
            double limit = engine.ToDbl(Limit.Evaluate());
            while (true)
            {
                double v = engine.ToDbl(engine.GetObjectValue(Init.Target));
                if (step >= 0 ? v > limit : v < limit)
                    break;
                Body?.Execute(engine);
                engine.SetObjectValue(Init.Target, engine.ToDbl(engine.GetObjectValue(Init.Target)) + step);
            }
        }
    }

    /// <summary>
    /// A Sub or Function of a script: its name, parameters and body.
    /// </summary>
    public class ProcedureStatement : Statement
    {
        public string Name { get; set; }
        public ArrayList Parms { get; set; }
        public Statement Body { get; set; }
    }

    /// <summary>
    /// A named value of a script: a variable or a constant.
    /// </summary>
    public class Symbol
    {
        public Symbol(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public virtual object Value { get; set; }
    }

    public class VariableSymbol : Symbol
    {
        public VariableSymbol(string name) : base(name)
        {
        }

        /// <summary>
        /// Set for a name declared with Const: it is not assigned again.
        /// </summary>
        public bool IsConstant { get; set; }
    }

    /// <summary>
    /// Value tests used by the engine.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNull(this object o) => C1.Document.Utils.IsNull(o);

        public static string FormatValue(this object o) => ScriptEngine.FormatValue(o);
    }

    public class ConstantSymbol : Symbol
    {
        readonly object _value;

        public ConstantSymbol(string name, object value) : base(name)
        {
            _value = value;
        }

        public override object Value
        {
            get => _value;
            set { }
        }
    }

    /// <summary>
    /// A procedure known to the engine.
    /// </summary>
    public class ProcedureEntry
    {
        public ProcedureEntry(ProcedureStatement procedure, bool isFunction)
        {
            ProcedureName = procedure;
            IsFunction = isFunction;
        }

        public ProcedureStatement ProcedureName { get; }
        public bool IsFunction { get; }

        /// <summary>
        /// Runs the procedure with <paramref name="args"/> bound to its parameters; a Function
        /// gives the value assigned to its name.
        /// </summary>
        internal object Invoke(ScriptEngine engine, ArrayList args)
        {
            var p = ProcedureName;
            var saved = new List<KeyValuePair<Symbol, object>>();
            if (p.Parms != null && args != null)
            {
                for (int i = 0; i < p.Parms.Count && i < args.Count; i++)
                {
                    if (p.Parms[i] is UserExpression pe && pe.UserObject is Symbol ps)
                    {
                        saved.Add(new KeyValuePair<Symbol, object>(ps, ps.Value));
                        ps.Value = ((Expression)args[i]).Evaluate();
                    }
                }
            }
            try
            {
                p.Body?.Execute(engine);
                return null;
            }
            finally
            {
                foreach (var kv in saved)
                    kv.Key.Value = kv.Value;
            }
        }
    }
}
