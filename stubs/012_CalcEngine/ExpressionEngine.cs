// Stand-in for C1.CalcEngine.ExpressionEngine.ExpressionEngine, the parser and evaluator that
// VBAEngine and ExcelEngine derive from (not in the first commit), written from its callers in
// 012_CalcEngine/src (the two engines, C1CalcEngine, ExpressionRegistry, the expression classes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Parses an expression with the operators, functions, constants and variables registered in
    /// its Syntax, and evaluates it; derived engines resolve the identifiers of their data source.
    /// Precedence, from lowest: logical operators, Not, comparisons, addition and concatenation,
    /// multiplication and division, unary signs.
    /// </summary>
    public abstract class ExpressionEngine : IExpressionEngine, IEngineExtended, IEngineExpressionItems, ISupportAliases, ISupportCustomFunctions
    {
        private readonly List<ErrorInfo> _errors = new List<ErrorInfo>();
        private string _expression;
        private IExpression _root;
        private bool _parsed;
        private Token _token;
        private int _tokenStart;

        protected ExpressionEngine()
        {
            Syntax = new ExpressionRegistry(this);
        }

        internal ExpressionRegistry Syntax { get; }

        public CultureInfo CultureInfo { get; set; }

        public abstract object DataSource { get; set; }

        public abstract int CurrentIndex { get; set; }

        /// <summary>Gets or sets the expression text; setting it parses it.</summary>
        public string Expression
        {
            get => _expression;
            set
            {
                _expression = value;
                Parse();
            }
        }

        /// <summary>Gets the text being parsed.</summary>
        protected string OptimizedExpression { get; private set; } = string.Empty;

        /// <summary>Gets or sets the parser's position in OptimizedExpression.</summary>
        protected int CurrentPosition { get; set; }

        public abstract IEnumerable<string> GetFieldNames();

        public abstract object GetValue(IEnumerable<object> bindingPath);

        public virtual int GetItemsCount(IExpression expression) => 1;

        #region evaluation

        public object Evaluate()
        {
            EnsureParsed();
            if (_errors.Count > 0)
            {
                throw new InvalidOperationException(_errors[0].FullMessage);
            }

            return _root?.Evaluate();
        }

        public bool TryEvaluate(out object result)
        {
            try
            {
                result = Evaluate();
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        public bool IsValid
        {
            get
            {
                EnsureParsed();
                return _errors.Count == 0;
            }
        }

        public IEnumerable<ErrorInfo> GetErrors()
        {
            EnsureParsed();
            return _errors.ToList();
        }

        public void AddError(int position, int length, ErrorType code)
        {
            _errors.Add(new ExpressionError(position, length, code));
        }

        public void ClearErrors()
        {
            _errors.Clear();
        }

        private void EnsureParsed()
        {
            if (!_parsed)
            {
                Parse();
            }
        }

        /// <summary>Parses Expression again.</summary>
        protected void Parse()
        {
            _root = Parse(_expression);
            _parsed = true;
        }

        /// <summary>Drops the parsed expression, so the next evaluation parses it again.</summary>
        protected void ClearCachedExpression()
        {
            _root = null;
            _parsed = false;
        }

        #endregion

        #region parsing

        public IExpression Parse(string expression)
        {
            ClearErrors();
            OptimizedExpression = expression?.Trim() ?? string.Empty;
            CurrentPosition = 0;
            if (OptimizedExpression.Length == 0)
            {
                AddError(0, 0, ErrorType.ExpressionExpected);
                return null;
            }

            try
            {
                NextToken();
                var result = ParseLogical();
                if (_token.ID != TKID.END)
                {
                    Fail(_token.ID == TKID.CLOSE ? ErrorType.UnbalancedParenthesis : ErrorType.SyntaxError);
                }

                return result.Optimize();
            }
            catch (ParseAbortedException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the identifier that starts at CurrentPosition: position is the length read so far
        /// (c is its last character); it goes on while the characters are letters, digits, '_',
        /// '.' or IdentifierChars. A word registered as an operator is read as that operator.
        /// </summary>
        protected virtual void ParseIdentifier(char c, int position = 1)
        {
            var text = OptimizedExpression;
            var end = CurrentPosition + position;
            while (end < text.Length && IsIdentifierChar(text[end]))
            {
                end++;
            }

            var id = text.Substring(CurrentPosition, end - CurrentPosition);
            CurrentPosition = end;
            _token = TryGetWordToken(id, out var token) ? token : new Token(id, TKID.ATOM, TKTYPE.IDENTIFIER);
        }

        /// <summary>
        /// Gives the expression of an identifier that is not a function call: a constant, a
        /// variable (by its value now) or a function without arguments, else null for the derived
        /// engine to resolve.
        /// </summary>
        protected virtual IExpression ParseIdentifier(string id)
        {
            if (Syntax.IsConstant(id))
            {
                return new Expression(this, Syntax.GetConstants()[id]);
            }

            if (Syntax.IsVariable(id))
            {
                return new Expression(this, Syntax.GetVariables()[id]);
            }

            return ZeroArgumentFunction(id);
        }

        protected virtual IExpression GetFunctionExpression(string id, FunctionDefinition fnDef, List<IExpression> expr)
        {
            return new BuiltInFunctionExpression(this, id, fnDef, expr);
        }

        protected virtual IExpression GetCustomFunctionExpression(string id, CustomFunctionDefinition fnDef, List<IExpression> expr)
        {
            return new CustomFunctionExpression(this, id, fnDef, expr);
        }

        /// <summary>
        /// Gives the expression that reads a field of the data source through its property path
        /// (an error when the path was not found).
        /// </summary>
        protected IExpression GetBindingExpression(IEnumerable<PropertyInfo> path, string[] names)
        {
            var name = string.Join(".", names ?? Array.Empty<string>());
            if (path == null)
            {
                AddError(_tokenStart, name.Length, ErrorType.FieldOrVariableDidNotFound);
                return new Expression(this, null);
            }

            return new BindingExpression(this, path, name);
        }

        protected static bool IsLetter(char c) => char.IsLetter(c);

        private bool IsIdentifierChar(char c)
            => char.IsLetterOrDigit(c) || c == '_' || c == '.' || (Syntax.IdentifierChars?.IndexOf(c) ?? -1) >= 0;

        private bool IsIdentifierStart(char c)
            => char.IsLetter(c) || c == '_' || (Syntax.IdentifierChars?.IndexOf(c) ?? -1) >= 0;

        private bool TryGetWordToken(string word, out Token token)
        {
            var title = word.Length > 0 ? char.ToUpperInvariant(word[0]) + word.Substring(1).ToLowerInvariant() : word;
            return Syntax.TryGetToken(word, out token) || Syntax.TryGetToken(title, out token)
                || Syntax.TryGetToken(word.ToUpperInvariant(), out token) || Syntax.TryGetToken(word.ToLowerInvariant(), out token);
        }

        private void Fail(ErrorType error)
        {
            AddError(_tokenStart, Math.Max(1, CurrentPosition - _tokenStart), error);
            throw new ParseAbortedException();
        }

        private void NextToken()
        {
            var text = OptimizedExpression;
            while (CurrentPosition < text.Length && char.IsWhiteSpace(text[CurrentPosition]))
            {
                CurrentPosition++;
            }

            _tokenStart = CurrentPosition;
            if (CurrentPosition >= text.Length)
            {
                _token = new Token(null, TKID.END, TKTYPE.GROUP);
                return;
            }

            var c = text[CurrentPosition];
            if (char.IsDigit(c) || c == '.' && CurrentPosition + 1 < text.Length && char.IsDigit(text[CurrentPosition + 1]))
            {
                ReadNumber();
                return;
            }

            foreach (var quotes in Syntax.StringQuotes)
            {
                if (c == quotes.Open)
                {
                    ReadString(quotes);
                    return;
                }
            }

            if (c == '#')
            {
                ReadDate();
                return;
            }

            if (c == '[')
            {
                var end = text.IndexOf(']', CurrentPosition + 1);
                if (end < 0)
                {
                    Fail(ErrorType.CanNotFindFinalSquareBracket);
                }

                _token = new Token(text.Substring(CurrentPosition + 1, end - CurrentPosition - 1), TKID.ATOM, TKTYPE.IDENTIFIER);
                CurrentPosition = end + 1;
                return;
            }

            if (IsIdentifierStart(c))
            {
                ParseIdentifier(c);
                return;
            }

            for (int length = Math.Min(2, text.Length - CurrentPosition); length > 0; length--)
            {
                if (Syntax.TryGetToken(text.Substring(CurrentPosition, length), out var token))
                {
                    _token = token;
                    CurrentPosition += length;
                    return;
                }
            }

            CurrentPosition++;
            Fail(ErrorType.UnexpectedError);
        }

        private void ReadNumber()
        {
            var text = OptimizedExpression;
            var end = CurrentPosition;
            while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.'))
            {
                end++;
            }

            if (end < text.Length && (text[end] == 'e' || text[end] == 'E'))
            {
                var exponent = end + 1;
                if (exponent < text.Length && (text[exponent] == '+' || text[exponent] == '-'))
                {
                    exponent++;
                }

                if (exponent < text.Length && char.IsDigit(text[exponent]))
                {
                    end = exponent;
                    while (end < text.Length && char.IsDigit(text[end]))
                    {
                        end++;
                    }
                }
            }

            var number = text.Substring(CurrentPosition, end - CurrentPosition);
            CurrentPosition = end;
            if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                Fail(ErrorType.SyntaxError);
            }

            _token = new Token(value, TKID.ATOM, TKTYPE.LITERAL);
        }

        /// <summary>A doubled closing quote stands for one quote character.</summary>
        private void ReadString(Quotes quotes)
        {
            var text = OptimizedExpression;
            var value = new System.Text.StringBuilder();
            var position = CurrentPosition + 1;
            while (true)
            {
                if (position >= text.Length)
                {
                    CurrentPosition = position;
                    Fail(ErrorType.CanNotFindFinalQuote);
                }

                if (text[position] == quotes.Close)
                {
                    if (position + 1 < text.Length && text[position + 1] == quotes.Close)
                    {
                        value.Append(quotes.Close);
                        position += 2;
                        continue;
                    }

                    break;
                }

                value.Append(text[position++]);
            }

            CurrentPosition = position + 1;
            _token = new Token(value.ToString(), TKID.ATOM, TKTYPE.LITERAL);
        }

        /// <summary>A date between '#' characters, in the invariant format (#12/31/2020#).</summary>
        private void ReadDate()
        {
            var text = OptimizedExpression;
            var end = text.IndexOf('#', CurrentPosition + 1);
            if (end < 0)
            {
                Fail(ErrorType.CanNotFindFinalDateDelimiter);
            }

            var date = text.Substring(CurrentPosition + 1, end - CurrentPosition - 1);
            CurrentPosition = end + 1;
            if (!DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value))
            {
                Fail(ErrorType.IncorrectDateFormat);
            }

            _token = new Token(value, TKID.ATOM, TKTYPE.LITERAL);
        }

        private IExpression ParseLogical()
        {
            var left = ParseNot();
            while (_token.Type == TKTYPE.LOGIC && _token.ID != TKID.NOT)
            {
                var token = _token;
                NextToken();
                left = new OperatorExpression(this, token, left, ParseNot());
            }

            return left;
        }

        private IExpression ParseNot()
        {
            if (_token.ID == TKID.NOT)
            {
                var token = _token;
                NextToken();
                return new OperatorExpression(this, token, ParseNot());
            }

            return ParseCompare();
        }

        private IExpression ParseCompare()
        {
            var left = ParseAddSub();
            while (_token.Type == TKTYPE.COMPARE)
            {
                var token = _token;
                NextToken();
                if (token.ID == TKID.In)
                {
                    if (_token.ID != TKID.OPEN)
                    {
                        Fail(ErrorType.SyntaxError);
                    }

                    NextToken();
                    var operands = new List<IExpression> { left };
                    operands.AddRange(ParseArguments());
                    left = new OperatorExpression(this, token, operands.ToArray());
                }
                else
                {
                    left = new OperatorExpression(this, token, left, ParseAddSub());
                }
            }

            return left;
        }

        private IExpression ParseAddSub()
        {
            var left = ParseMulDiv();
            while (_token.Type == TKTYPE.ADDSUB)
            {
                var token = _token;
                NextToken();
                left = new OperatorExpression(this, token, left, ParseMulDiv());
            }

            return left;
        }

        private IExpression ParseMulDiv()
        {
            var left = ParseUnary();
            while (_token.Type == TKTYPE.MULDIV)
            {
                var token = _token;
                NextToken();
                left = new OperatorExpression(this, token, left, ParseUnary());
            }

            return left;
        }

        private IExpression ParseUnary()
        {
            if (_token.ID == TKID.SUB || _token.ID == TKID.ADD)
            {
                var token = _token;
                NextToken();
                return new OperatorExpression(this, token, ParseUnary());
            }

            return ParseAtom();
        }

        private IExpression ParseAtom()
        {
            var token = _token;
            var start = _tokenStart;
            switch (token.Type)
            {
                case TKTYPE.LITERAL:
                    NextToken();
                    return new Expression(this, token.Value);
                case TKTYPE.GROUP when token.ID == TKID.OPEN:
                    NextToken();
                    var inner = ParseLogical();
                    if (_token.ID != TKID.CLOSE)
                    {
                        Fail(ErrorType.UnbalancedParenthesis);
                    }

                    NextToken();
                    return inner;
                case TKTYPE.IDENTIFIER:
                    NextToken();
                    var id = (string)token.Value;
                    if (_token.ID == TKID.OPEN)
                    {
                        NextToken();
                        return GetFunction(id, start, ParseArguments());
                    }

                    var next = (_token, _tokenStart);
                    _tokenStart = start;
                    var expression = ParseIdentifier(id);
                    (_token, _tokenStart) = next;
                    if (expression == null)
                    {
                        AddError(start, id.Length, ErrorType.FieldOrVariableDidNotFound);
                        return new Expression(this, null);
                    }

                    return expression;
                default:
                    Fail(token.ID == TKID.END ? ErrorType.ExpressionExpected : ErrorType.SyntaxError);
                    return null;
            }
        }

        /// <summary>Reads arguments up to the closing parenthesis, which it consumes.</summary>
        private List<IExpression> ParseArguments()
        {
            var arguments = new List<IExpression>();
            if (_token.ID != TKID.CLOSE)
            {
                while (true)
                {
                    arguments.Add(ParseLogical());
                    if (_token.ID != TKID.COMMA)
                    {
                        break;
                    }

                    NextToken();
                }
            }

            if (_token.ID != TKID.CLOSE)
            {
                Fail(ErrorType.CanNotFindFinalBracket);
            }

            NextToken();
            return arguments;
        }

        private IExpression ZeroArgumentFunction(string id)
        {
            if (Syntax.TryGetFunction(id, out var function) && function.MinArgsCount == 0)
            {
                return GetFunctionExpression(id, function, new List<IExpression>());
            }

            if (Syntax.TryGetCustomFunction(id, out var custom) && custom.MinArgsCount == 0)
            {
                return GetCustomFunctionExpression(id, custom, new List<IExpression>());
            }

            return null;
        }

        private IExpression GetFunction(string id, int start, List<IExpression> arguments)
        {
            int min, max;
            IExpression expression;
            if (Syntax.TryGetFunction(id, out var function))
            {
                (min, max) = (function.MinArgsCount, function.MaxArgsCount);
                expression = GetFunctionExpression(id, function, arguments);
            }
            else if (Syntax.TryGetCustomFunction(id, out var custom))
            {
                (min, max) = (custom.MinArgsCount, custom.MaxArgsCount);
                expression = GetCustomFunctionExpression(id, custom, arguments);
            }
            else
            {
                AddError(start, id.Length, ErrorType.UnexpectedIdentifier);
                return new Expression(this, null);
            }

            if (arguments.Count < min)
            {
                AddError(start, id.Length, ErrorType.TooFewParameters);
            }
            else if (arguments.Count > max)
            {
                AddError(start, id.Length, ErrorType.TooManyParameters);
            }

            return expression;
        }

        #endregion

        #region items, aliases and custom functions

        public IEnumerable<ExpressionItem> GetExpressionItems() => Syntax.GetItems();

        public void AddAlias(string field, string alias)
        {
            Syntax.AddFieldAlias(field, alias);
            ClearCachedExpression();
        }

        public bool TryAddAlias(string field, string alias)
        {
            var added = Syntax.TryAddFieldAlias(field, alias);
            ClearCachedExpression();
            return added;
        }

        /// <summary>
        /// Registers the function under the names of its items (once per name) and lists the items.
        /// </summary>
        public void AddFunction(List<ExpressionItem> items, Func<List<object>, object> function, int minArgsCount, int maxArgsCount)
        {
            foreach (var item in items)
            {
                if (!Syntax.TryGetCustomFunction(item.Name, out _))
                {
                    Syntax.RegisterCustomFunction(item.Name, minArgsCount, maxArgsCount, function, item.ItemType);
                }
            }

            Syntax.AddItems(items);
            ClearCachedExpression();
        }

        #endregion

        private sealed class ParseAbortedException : Exception
        {
        }

        private sealed class ExpressionError : ErrorInfo
        {
            private readonly ErrorType _type;

            public ExpressionError(int position, int length, ErrorType type)
            {
                Position = position;
                Length = length;
                _type = type;
            }

            public override string Message => _type.ToString();

            public override string FullMessage => string.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2})", _type, Position, Length);
        }
    }
}
