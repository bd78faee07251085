/*
 * Parses and runs a small VBScript-like language for report expressions and scripts. SkipSpaces,
 * called through GetToken, reads the source text one token at a time. A recursive-descent parser
 * turns those tokens into Expression trees and a linked chain of Statement nodes, which the caller
 * then evaluates or executes against this engine. All parsing state lives in instance fields
 * (_expr, _index, _token, _match), so an engine parses one text at a time, and each public Parse
 * call resets that state first. Identifiers resolve to declared procedures first, then Context
 * objects, then the variable table that Reset seeds with VB constants; Compare and its helpers
 * supply ordering and membership rules.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using C1.Document;

namespace C1.Report.ScriptEngine
{
    /// <summary>
    /// <see cref="ScriptEngine"/> executes expressions, individual statements and recursive script functions.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ScriptEngine
    {
        //-----------------------------------------------------------------------
        #region ** object model

        /// <summary>
        ///  Gets a user expression.
        /// </summary>
        /// <param name="expr">The expresion.</param>
        /// <returns>Object value.</returns>
        public virtual object GetObjectValue(UserExpression expr)
        {
            // Virtual hook around reading a user expression's value; the base version only
            // delegates to the expression.
            return expr.GetObjectValue();
        }
        /// <summary>
        /// Sets a user expression value.
        /// </summary>
        /// <param name="expr">The expresion.</param>
        /// <param name="val">The value to be set.</param>
        public virtual void SetObjectValue(UserExpression expr, object val)
        {
            // Virtual hook around writing a user expression's value; the base version only
            // delegates to the expression.
            expr.SetObjectValue(val);
        }
        void AddVariable(string name, object value)
        {
            // Dictionary.Add throws on a duplicate key, and keys here compare case-insensitively,
            // so each name can be added only once after the table is cleared.
            ConstantSymbol v = new ConstantSymbol(name, value);
            _varTbl.Add(name, v);
        }
        /// <summary>
        /// Clears all of the results of previous operations.
        /// </summary>
        public virtual void Reset()
        {
            // Clearing drops every variable created by earlier scripts as well as the constants,
            // which are added again below. The constructor does not call Reset, so a new engine
            // has no constants until Reset runs.
            _varTbl.Clear();

            // insert literals
            AddVariable("vbCr", "\r");                  //                = Chr(13)
            AddVariable("vbCrLf", "\r\n");              //              = Chr(13) & Chr(10)
            AddVariable("vbLf", "\n");                  //                = Chr(10)
            AddVariable("vbFormFeed", "\f");            //        = Chr(12)
            AddVariable("vbNewLine", "\r\n");           //      = Chr(13) & Chr(10)
            AddVariable("vbNullChar", "\0");            //           = Chr(0)
            AddVariable("vbTab", "\t");                 //                = Chr(9)
            AddVariable("vbVerticalTab", "\v");         //        = Chr(11)
            // Color Constants
            AddVariable("vbBlack", 0x0);
            // Color values keep red in the low byte and blue in the high byte, so vbYellow (red
            // plus green) is 0xffff and vbCyan (green plus blue) is 0xffff00.
            AddVariable("vbRed", 0xff);
            AddVariable("vbGreen", 0xff00);
            AddVariable("vbYellow", 0xffff);
            AddVariable("vbBlue", 0xff0000);
            AddVariable("vbMagenta", 0xff00ff);
            AddVariable("vbCyan", 0xffff00);
            AddVariable("vbWhite", 0xffffff);
            // VarType Constants
            AddVariable("vbEmpty",      0);     // Uninitialized (default)
            AddVariable("vbNull",       1);     // Contains no valid data
            AddVariable("vbInteger",    2);     // Integer subtype
            AddVariable("vbLong",       3);     // Long subtype
            AddVariable("vbSingle",     4);     // Single subtype
            AddVariable("vbDouble",     5);     // Double subtype
            AddVariable("vbCurrency",   6);     // Currency subtype
            AddVariable("vbDate",       7);     // Date subtype
            AddVariable("vbString",     8);     // String subtype
            AddVariable("vbObject",     9);     // Object subtype
            AddVariable("vbError",      10);     // Error subtype
            AddVariable("vbBoolean",    11);    // Boolean subtype
            AddVariable("vbVariant",    12);    // Variant (used only with arrays of variants)
            AddVariable("vbDataObject", 13);    // Data access object
            AddVariable("vbDecimal",    14);    // Decimal subtype
            AddVariable("vbByte",       17);    // Byte subtype
            AddVariable("vbArray",      8192);  // Array
            // MsgBox Constants
            AddVariable("vbOKOnly",             0);             // Display OK button only.
            AddVariable("vbOKCancel",           1);             // Display OK and Cancel buttons.
            AddVariable("vbAbortRetryIgnore",   2);             // Display Abort, Retry, and Ignore buttons.
            AddVariable("vbYesNoCancel",        3);             // Display Yes, No, and Cancel buttons.
            AddVariable("vbYesNo",              4);             // Display Yes and No buttons.
            AddVariable("vbRetryCancel",        5);             // Display Retry and Cancel buttons.
            AddVariable("vbCritical",           16);            // Display Critical Message icon.
            AddVariable("vbQuestion",           32);            // Display Warning Query icon.
            AddVariable("vbExclamation",        48);            // Display Warning Message icon.
            AddVariable("vbInformation",        64);            // Display Information Message icon.
            AddVariable("vbDefaultButton1",     0);             // First button is default.
            AddVariable("vbDefaultButton2",     256);           // Second button is default.
            AddVariable("vbDefaultButton3",     512);           // Third button is default.
            AddVariable("vbDefaultButton4",     768);           // Fourth button is default.
            AddVariable("vbApplicationModal",   0);             // Application modal; the user must respond to the message box before continuing work in the current application.
            AddVariable("vbSystemModal",        4096);
        }
        /// <summary>
        /// Gets or sets whether <see cref="ScriptEngine"/> automatic retrieval of variables and parameters result or not.
        /// </summary>
        public bool EvaluateTags
        {
            get { return _conText; }
            set { _conText = value; }
        }
        /// <summary>
        /// Resolves an identifier for the tokenizer. A procedure wins over a Context object, and
        /// any other name becomes a variable, so an unknown name is never an error here. The first
        /// reference creates a VariableSymbol, and later lookups of the same name, in any letter
        /// case, return that same symbol.
        /// </summary>
        object GetObjectByName(string name)
        {
            // Try to find a procedure
            ProcedureEntry pe = GetProcedureByName(name);
            if (pe != null)
                return pe;

            // Try to extract from context
            if (this.Context != null)
            {
                object rv = this.Context.GetObjectByName(name);
                if (rv != null)
                    return rv;
            }

            // Finally, try to define a variable
            Symbol ret;
            if (!_varTbl.TryGetValue(name, out ret))
            {
                ret = new VariableSymbol(name);
                _varTbl.Add(name, ret);
            }
            return ret;
        }
        void AddProcedureExpression(ProcedureEntry v)
        {
            // Module procedures are keyed as "Module.Name" and global ones by the bare name. A
            // later declaration with the same key replaces the earlier one. Setting
            // _procTableHasChanged makes ParseStatement run a second pass.
            string name = (!_isGlobal ? _moduleName + "." : "") + v.ProcedureName.Name;
            _procTbl[name] = v;
            _procTableHasChanged = true;
        }
        ProcedureEntry GetProcedureByName(string name)
        {
            // Tries the current module's key first, so a module procedure hides a global one of
            // the same name. With module "M", "Foo" tries "M.Foo" and then "Foo"; the result is
            // null when neither exists.
            string nameWithScope = _moduleName + "." + name;
            ProcedureEntry rv;
            if (_procTbl.TryGetValue(nameWithScope, out rv))
                return rv;
            _procTbl.TryGetValue(name, out rv);
            return rv;
        }
        #endregion

        //------------------------------------------------------------------------
        #region ** API

        /// <summary>
        /// Retrieves a string array containing names and parametres of <see cref="ScriptEngine"/> SUB procedures
        /// ( if this has been defined in the script).
        /// </summary>
        public string[] GetSubs()
        {
            return GetSubs(false);
        }
        /// <summary>
        /// Retrieves a string array containing names and parametres of <see cref="ScriptEngine"/> SUB procedures
        /// ( if this has been defined in the script).
        /// </summary>
        /// <param name="globalsOnly">Only return procedures declared outside of a module.</param>
        public string[] GetSubs(bool globalsOnly)
        {
            return GetProcedures(GetProcedureMode.Subs, globalsOnly);
        }
        /// <summary>
        /// Retrieves a string array containing names and parametres of <see cref="ScriptEngine"/> FUNCTION procedures
        /// ( if this has been defined in the script).
        /// </summary>
        public string[] GetFunctions()
        {
            return GetFunctions(false);
        }
        /// <summary>
        /// Retrieves a string array containing names and parametres of <see cref="ScriptEngine"/> FUNCTION procedures
        /// ( if this has been defined in the script).
        /// </summary>
        /// <param name="globalsOnly">Only return procedures declared outside of a module.</param>
        public string[] GetFunctions(bool globalsOnly)
        {
            return GetProcedures(GetProcedureMode.Functions, globalsOnly);

        }
        /// <summary>
        /// Retrieves a string array containing a mix of names and parametres of <see cref="ScriptEngine"/> SUB or FUNCTION
        /// procedures (if they have been defined in the script).
        /// </summary>
        /// <param name="mode">What to return, Subs, Functions, or Everything.</param>
        /// <param name="globalsOnly">Only return procedures declared outside of a module.</param>
        public string[] GetProcedures(GetProcedureMode mode, bool globalsOnly)
        {
            List<string> procNames = new List<string>();
            foreach (var pair in _procTbl)
            {
                // Because == is left-associative, the second test reads (mode == Functions) ==
                // IsFunction. Functions mode therefore keeps functions, Subs mode keeps
                // non-functions, and All keeps everything.
                if (mode == GetProcedureMode.All || mode == GetProcedureMode.Functions == pair.Value.IsFunction)
                {
                    string name = null;
                    var fullName = pair.Key;
                    // Keys without a dot are global procedures and are always listed. Dotted keys
                    // are listed only when globalsOnly is false and the text before the last dot
                    // equals the current module name.
                    if (!fullName.Contains("."))
                        name = fullName;
                    else if (!globalsOnly)
                    {
                        var i = fullName.LastIndexOf('.');
                        if (fullName.Substring(0, i) == _moduleName)
                            name = fullName.Substring(i + 1);
                    }
                    if (name != null)
                    {
                        var p = pair.Value.ProcedureName;
                        // The signature shows only the arity, as commas. A three-parameter
                        // procedure Foo is listed as "Foo(,,)", and a procedure with zero or one
                        // parameter as "Foo()".
                        var parms = p.Parms == null ? 0 : p.Parms.Count;
                        var str = name + "(";
                        for (var j = 0; j < parms - 1; j++)
                            str += ",";
                        str += ")";
                        procNames.Add(str);
                    }
                }
            }

            return procNames.ToArray();
        }

        /// <summary>
        /// Parses a script expression.
        /// </summary>
        /// <param name="script">The script holding the expression.</param>
        public Expression ParseExpression(Script script)
        {
            // Module and scope come from the script, so identifier and procedure lookups made
            // while parsing use that script's keys.
            _moduleName = script.ModuleName;
            _isGlobal = script.IsGlobal;
            _expr = script.Expression.Trim();
            // A leading '=' is accepted, so "=1+2" parses the same as "1+2".
            if (_expr.StartsWith("="))
                _expr = _expr.Substring(1);
            _len = _expr.Length;
            _index = 0;
            _match = string.Empty;
            // ParseExpression() reads the first token itself. Afterwards the whole text must be
            // consumed; trailing text such as the 2 in "1 2" raises a syntax error.
            Expression rv = ParseExpression();
            if (_token.id != TKID.END)
                ThrowException();
            return rv;
        }

        /// <summary>
        /// Evaluates an expression and returns its value.
        /// </summary>
        /// <param name="strExpression">The expression to evaluate.</param>
        public virtual object Evaluate(string strExpression)
        {
            // Parses and evaluates in one call; the parsed tree is not kept, so each call parses
            // the text again.
            return ParseExpression(new Script(strExpression)).Evaluate();
        }

        /// <summary>
        /// Parses a script made of statements.
        /// </summary>
        /// <param name="script">The script to parse.</param>
        /// <param name="checkSyntaxOnly">Whether the procedure table should be kept as it was before parsing.</param>
        public Statement ParseStatement(Script script, bool checkSyntaxOnly)
        {
            _moduleName = script.ModuleName;
            _isGlobal = script.IsGlobal;
            // Colon-separated statements and single-line If statements are normalized first, so
            // the parser sees one statement per line and an EndIf for each single-line If.
            _expr = PrepareStatement(script.Expression);
            _len = _expr.Length;
            _index = 0;
            _match = string.Empty;
            _procTableHasChanged = false;

            // savedProcTbl starts empty. A global script always begins with a fresh procedure
            // table. For a syntax-only check of a module script, savedProcTbl instead holds a copy
            // of the current table, so declarations found while checking can be discarded.
            var savedProcTbl = new Dictionary<string, ProcedureEntry>(StringComparer.OrdinalIgnoreCase);
            if (_isGlobal)
                _procTbl = new Dictionary<string, ProcedureEntry>(StringComparer.OrdinalIgnoreCase);
            else if (checkSyntaxOnly)
                savedProcTbl = new Dictionary<string, ProcedureEntry>(_procTbl, StringComparer.OrdinalIgnoreCase);

            Statement rv = null;
            try
            {
                // The first token must be read before ParseStatement, which dispatches on _token.
                GetToken();
                rv = ParseStatement();

                // procedures were declared: parse again so calls to them are resolved
                if (_procTableHasChanged)
                {
                    // The rewind resets the cursor but not the tables. In the second pass, names
                    // declared anywhere in the script therefore resolve to their ProcedureEntry
                    // instead of the VariableSymbol that a forward call produced in the first
                    // pass.
                    _index = 0;
                    _match = string.Empty;
                    GetToken();
                    rv = ParseStatement();
                }
                if (_token.id != TKID.END)
                    ThrowException(Strings.ScriptEngineUnexpectedEndOfExpression);
            }
            finally
            {
                // Runs even when parsing throws, so with checkSyntaxOnly set the procedure table
                // is replaced by savedProcTbl in every case.
                if (checkSyntaxOnly)
                    _procTbl = savedProcTbl;
            }
            return rv;
        }

        /// <summary>
        /// Executes a script statement.
        /// </summary>
        /// <param name="strStatement">The statement to execute.</param>
        public virtual void Execute(string strStatement)
        {
            Execute(new Script(strStatement));
        }

        /// <summary>
        /// Executes a script.
        /// </summary>
        /// <param name="script">The script to execute.</param>
        public virtual void Execute(Script script)
        {
            // Parses with checkSyntaxOnly false, so procedures declared by the script stay
            // registered after it runs.
            ParseStatement(script, false).Execute(this);
        }
        #endregion

        #region ** Context interface

        /// <summary>
        /// Gets or sets the context object that will provide parameters and calculated fields when the
        /// engine compiles an expression.
        /// </summary>
        public ScriptEngineContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// Gets the culture defined in the context object, or the current culture if no context is defined.
        /// </summary>
        public CultureInfo Culture
        {
            // Used for hex and date literals and for enum comparison.
            get { return _context != null ? _context.Culture : CultureInfo.CurrentCulture; }
        }

        /// <summary>
        /// Attempts to convert a value to a double, performing all the necessary conversions.
        /// </summary>
        /// <param name="o">The value to be converted.</param>
        public static bool TryToDbl(object o, CultureInfo culture, bool nullAsZero, out double value)
        {
            // The static overload needs no engine and takes the culture explicitly. The instance
            // conversions below all go through _context, so Context must be set before they are
            // called.
            return ScriptEngineContext.TryToDbl(o, culture, nullAsZero, out value);
        }

        /// <summary>
        /// Attempts to convert a value to a double, performing all the necessary conversions.
        /// </summary>
        /// <param name="o">The value to be converted.</param>
        public bool TryToDbl(object o, bool nullAsZero, out double value)
        {
            return _context.TryToDbl(o, nullAsZero, out value);
        }

        public bool TryToInt(object o, bool nullAsZero, out int value)
        {
            return _context.TryToInt(o, nullAsZero, out value);
        }

        public bool TryToDateTime(object o, out DateTime value)
        {
            return _context.TryToDateTime(o, out value);
        }

        /// <summary>
        /// Converts a value to a double, performing all the necessary conversions; throws an exception on failure.
        /// </summary>
        /// <param name="o">The value to be converted.</param>
        public double ToDbl(object o)
        {
            return _context.ToDbl(o, true);
        }

        /// <summary>
        /// Converts a value to an int, performing all the necessary conversions; throws an exception on failure.
        /// </summary>
        /// <param name="o">The value to be converted.</param>
        public int ToInt(object o)
        {
            return _context.ToInt(o, true);
        }

        public DateTime ToDateTime(object o)
        {
            return _context.ToDateTime(o);
        }

        /// <summary>
        /// Converts an object value to a string using the format property.
        /// </summary>
        public string ValueToString(object v)
        {
            return _context.ValueToString(v);
        }
        #endregion

        #region ** static stuff

        /// <summary>
        /// Compares two script engine values and returns -1, 0 or +1 depending on whether <paramref name="o1"/> is less than, equal to, or greater than <paramref name="o2"/>.
        /// </summary>
        /// <remarks>
        /// Ensures that null values sort before non-null values.
        /// </remarks>
        public int Compare(object o1, object o2)
        {
            // null and DBNull are treated alike, so both sort before any non-array value and
            // compare equal to each other. Compare(null, 5) is -1 and Compare(5, DBNull.Value) is
            // 1.
            if (o1 == null) o1 = DBNull.Value;
            if (o2 == null) o2 = DBNull.Value;
            if (o1 == DBNull.Value && !o1.GetType().IsArray && !o2.GetType().IsArray)
            {
                if (o2 != DBNull.Value)
                    return -1;
                return 0;
            }
            else if (o2 == DBNull.Value && !o1.GetType().IsArray && !o2.GetType().IsArray)
            {
                return o1 != DBNull.Value ? 1 : 0;
            }
            else if(o1 == o2)
            {
                // Reached only when both sides are the same reference. Equal boxed values that are
                // distinct objects go on to the typed checks below.
                return 0;
            }
            var t1 = o1.GetType();
            var t2 = o2.GetType();
            // An array on either side turns the comparison into a membership test. The result is 0
            // when some element matches the other value and -1 otherwise, so it never reports
            // greater-than. The array side is cast to object[].
            if (t1.IsArray)
            {
                int cmpArray;
                CompareArray((object[])o1, o2, out cmpArray);
                return cmpArray;
            }
            if (t2.IsArray)
            {
                int cmpArray;
                CompareArray((object[])o2, o1, out cmpArray);
                return cmpArray;
            }

            int cmp;
            // The typed checks run in a fixed order: numbers, dates, strings, enums, and finally
            // IComparable on the left value. A string on one side only is compared,
            // culture-sensitively, with the ToString() text of the other side.
            if (CompareNumbers(o1, o2, out cmp)) return cmp;
            if (CompareDates(o1, o2, out cmp)) return cmp;
            if (t1 == typeof(string))
            {
                CompareStrings(o1, o2.ToString(), out cmp);
                return cmp;
            }
            if (t2 == typeof(string))
            {
                CompareStrings(o1.ToString(), o2, out cmp);
                return cmp;
            }
            if (CompareEnums(o1, o2, t1, t2, out cmp)) return cmp;
            // The last step casts the left value to IComparable and lets its CompareTo decide.
            return ((IComparable)o1).CompareTo(o2);
        }

        /// <summary>
        /// Scans the elements for the first one equal to o under number, date, string or enum
        /// rules; a null element matches only DBNull. The bool result tells whether a match was
        /// found, and cmp is 0 on a match and -1 otherwise. For { 1, 2, 3 } and 2.0, the number
        /// check on the second element gives 0.
        /// </summary>
        bool CompareArray(object[] arr, object o, out int cmp)
        {
            foreach (var arrItem in arr)
            {
                if (arrItem == null)
                {
                    if (o is DBNull)
                    {
                        cmp = 0;
                        return true;
                    }
                    continue;
                }
                if (CompareNumbers(arrItem, o, out cmp))
                {
                    if (cmp == 0) //item from array is equal to the object
                        return true;
                }
                if (CompareDates(arrItem, o, out cmp))
                {
                    if (cmp == 0) //item from array is equal to the object
                        return true;
                }
                // Both directions are tried because CompareStrings succeeds only when both
                // arguments are strings. This pair matches a string element against o's text; the
                // next pair matches a string o against the element's text.
                if (this.CompareStrings(arrItem, o.ToString(), out cmp))
                {
                    if (cmp == 0) //item from array is equal to the object
                        return true;
                }
                if (this.CompareStrings(o, arrItem.ToString(), out cmp))
                {
                    if (cmp == 0) //item from array is equal to the object
                        return true;
                }
                if (this.CompareEnums(arrItem, o, arrItem.GetType(), o.GetType(), out cmp))
                {
                    if (cmp == 0) //item from array is equal to the object
                        return true;
                }
            }
            cmp = -1;
            return false;
        }

        bool CompareNumbers(object o, object o2, out int cmp)
        {
            double n, n2;
            if (C1.Document.Utils.TryAsNumber(o, out n) && C1.Document.Utils.TryAsNumber(o2, out n2))
            {
                // Math.Sign maps the difference to -1, 0 or 1: 3 against 5 gives -2, so the result
                // is -1.
                cmp = Math.Sign(n - n2);
                return true;
            }
            // On failure cmp is -1 and false is returned; every caller checks the bool before
            // using cmp.
            cmp = -1;
            return false;
        }

        bool CompareDates(object o, object o2, out int cmp)
        {
            if (o is DateTime)
            {
                DateTime dt = (DateTime)o;
                if (o2 is DateTime)
                {
                    DateTime dt2 = (DateTime)o2;
                    cmp = dt.CompareTo(dt2);
                    return true;
                }
            }
            cmp = -1;
            return false;
        }

        bool CompareStrings(object o, object o2, out int cmp)
        {
            var s = o as string; //avoid boxing
            if (s != null)
            {
                var s2 = o2 as string;
                if (s2 != null)
                {
                    // Culture-sensitive, using the thread's current culture rather than the
                    // engine's Culture property.
                    cmp = String.Compare(s, s2, StringComparison.CurrentCulture);
                    return true;
                }
            }
            cmp = -1;
            return false;
        }

        bool CompareEnums(object o, object o2, Type t1, Type t2, out int cmp)
        {
            // Both values must be enums. Each is converted to double with the engine's Culture, so
            // enums compare by their underlying numbers and not by name.
            if (C1.Document.Utils.IsEnum(t1) && C1.Document.Utils.IsEnum(t2))
            {
                //compare double values
                double dbl = Convert.ToDouble(o, Culture);
                double dbl2 = Convert.ToDouble(o2, Culture);
                cmp = Math.Sign(dbl - dbl2);
                return true;
            }
            cmp = -1;
            return false;
        }

        #endregion

        //-----------------------------------------------------------------------
        #region ** private stuff

        // splits colon-separated statements into lines and closes single-line If statements
        string PrepareStatement(string text)
        {
            // Only text that contains a colon is rescanned. Colons outside quotes become line
            // breaks, and text from a ' outside quotes to the end of the line is dropped. A line
            // break ends both quote and comment state, so x = 1 : y = "a:b" ' note becomes two
            // lines and the colon inside the string stays.
            if (text.IndexOf(':') > -1)
            {
                StringBuilder sb = new StringBuilder();
                bool inQuotes = false;
                bool inComment = false;
                for (int i = 0; i < text.Length; i++)
                {
                    char ch = text[i];
                    if (ch == '\'' && !inQuotes)
                        inComment = true;
                    if (ch == '"')
                        inQuotes = !inQuotes;
                    if (ch == '\r' || ch == '\n')
                        inComment = inQuotes = false;
                    if (!inComment)
                    {
                        if (ch == ':' && !inQuotes)
                            sb.Append("\r\n");
                        else
                            sb.Append(ch);
                    }
                }
                text = sb.ToString();
            }
            // The appended line break lets the pattern match an If on the last line. A line with
            // text after Then gets " EndIf", anything from a ' onward is dropped, and the line
            // breaks that follow collapse into one "\r\n". "If a Then b = 1" becomes "If a Then b
            // = 1 EndIf". "End If" then becomes "EndIf", so both spellings reach the tokenizer as
            // one word.
            text = ifMultiLineRegex.Replace(text + "\r\n", "${stmt} EndIf\r\n");
            text = endIfRegex.Replace(text, "EndIf");
            return text;
        }

        Statement ParseStatement()
        {
            // Starts the chain with an empty head node; the parsed statements hang off its Next.
            return ParseStatement(new Statement());
        }

        /// <summary>
        /// Parses the statement at the current token, recursively parses the ones after it onto
        /// that statement's Next, and then links it as parent.Next, so a block becomes a singly
        /// linked list. The chain ends at a token that MoreTokens reports as a terminator, or at
        /// any token no branch handles, such as ElseIf or End Sub, which is left for the caller to
        /// check.
        /// </summary>
        Statement ParseStatement(Statement parent)
        {
            // assignment or procedure call
            if (_token.id == TKID.USER)
            {
                AssignStatement assign = new AssignStatement();
                // ParseAtom(false) skips the argument-count check for this name.
                assign.Target = ParseAtom(false) as UserExpression;
                if (assign.Target == null)
                    ThrowException(Strings.ScriptEnginelvalueExpected);
                // An '=' after the name makes an assignment, as in "x = 1". Otherwise the
                // statement is a call, as in "DoWork(1)": Value holds the expression and Target is
                // null.
                if (_token.id == TKID.EQ)
                {
                    // ParseExpression reads the token after '=' itself, which consumes the '='.
                    assign.Value = ParseExpression();
                }
                else
                {
                    assign.Value = assign.Target;
                    assign.Target = null;
                }
                if (MoreTokens())
                    ParseStatement(assign);
                parent.Next = assign;
                return parent;
            }

            // constant declaration
            if (_token.id == TKID.CONST)
            {
                // Const needs a name that currently resolves to a VariableSymbol, followed by '='.
                // A name bound to a procedure, a Context object or a constant from Reset is
                // rejected. The symbol is flagged IsConstant before its value is parsed.
                GetToken();
                AssignStatement assign = new AssignStatement();
                assign.Target = ParseAtom() as UserExpression;
                if (assign.Target == null || _token.id != TKID.EQ)
                    ThrowException(Strings.ScriptEngineInvalidConstantDeclaration);
                VariableSymbol variable = assign.Target.UserObject as VariableSymbol;
                if (variable == null)
                    ThrowException(Strings.ScriptEngineInvalidConstantDeclaration);
                variable.IsConstant = true;
                assign.Value = ParseExpression();
                if (MoreTokens())
                    ParseStatement(assign);
                parent.Next = assign;
                return parent;
            }

            // variable declarations are skipped
            if (_token.id == TKID.DIM)
            {
                // Dim lines are discarded up to the line end, so declared names come into being
                // only when first referenced.
                GetCommentToken();
                return ParseStatement(parent);
            }

            if (_token.id == TKID.MSGBOX)
            {
                AssignStatement assign = new AssignStatement();
                // MsgBox is parsed as an atom and kept as the value of an assignment with no
                // target, like a call.
                assign.Value = ParseAtom();
                if (MoreTokens())
                    ParseStatement(assign);
                parent.Next = assign;
                return parent;
            }

            if (_token.id == TKID.IF)
            {
                IfStatement ifStmt = new IfStatement();
                // Conditions and Statements are parallel lists, with one block per condition,
                // added in source order.
                ifStmt.Conditions.Add(ParseExpression());
                if (_token.id != TKID.THEN)
                    ThrowException(Strings.ScriptEngineThenExpected);
                GetToken();
                ifStmt.Statements.Add(ParseStatement());
                while (_token.id == TKID.ELSEIF)
                {
                    ifStmt.Conditions.Add(ParseExpression());
                    // The token after each ElseIf condition is skipped without being checked
                    // against Then.
                    GetToken();
                    ifStmt.Statements.Add(ParseStatement());
                }
                if (_token.id == TKID.ELSE)
                {
                    // Else is stored as one more branch whose condition is the keyword token for
                    // true, so it is always the last entry.
                    ifStmt.Conditions.Add(new Expression(this, _keywordTbl["true"]));
                    GetToken();
                    ifStmt.Statements.Add(ParseStatement());
                }
                if (_token.id != TKID.ENDIF)
                    ThrowException(Strings.ScriptEngineEndIfExpected);
                GetToken();
                if (MoreTokens())
                    ParseStatement(ifStmt);
                parent.Next = ifStmt;
                return parent;
            }

            if (_token.id == TKID.WHILE)
            {
                WhileStatement loop = new WhileStatement();
                // The body is parsed from the token after the condition up to the required Wend.
                loop.Condition = ParseExpression();
                loop.Body = ParseStatement();
                if (_token.id != TKID.WEND)
                    ThrowException(Strings.ScriptEngineWendExpected);
                GetToken();
                if (MoreTokens())
                    ParseStatement(loop);
                parent.Next = loop;
                return parent;
            }

            if (_token.id == TKID.FOR)
            {
                ForStatement loop = new ForStatement();
                GetToken();
                // The For header is parsed as an ordinary statement and must yield exactly one
                // assignment, such as "i = 1" in "For i = 1 To 10". It stops at To because no
                // statement branch starts with that token.
                Statement init = ParseStatement();
                if (init.Next is AssignStatement && init.Next.Next == null)
                    loop.Init = (AssignStatement)init.Next;
                if (loop.Init == null)
                    ThrowException(Strings.ScriptEngineAssignmentAfterForExpected);
                if (_token.id != TKID.TO)
                    ThrowException(Strings.ScriptEngineToExpected);
                loop.Limit = ParseExpression();
                // Step is parsed only when the Step keyword follows the limit.
                if (_token.id == TKID.STEP)
                    loop.Step = ParseExpression();
                loop.Body = ParseStatement();
                if (_token.id != TKID.NEXT)
                    ThrowException(Strings.ScriptEngineNextExpected);
                // Anything after Next on the same line, such as the loop variable, is skipped.
                GetCommentToken();
                if (MoreTokens())
                    ParseStatement(loop);
                parent.Next = loop;
                return parent;
            }

            if (_token.id == TKID.CALL)
            {
                // "Call Name(args)" is stored like a bare call: Value holds the target expression
                // and Target is cleared.
                AssignStatement assign = new AssignStatement();
                GetToken();
                assign.Target = ParseAtom() as UserExpression;
                if (assign.Target == null)
                    ThrowException(Strings.ScriptEnginelvalueExpected);
                assign.Value = assign.Target;
                assign.Target = null;
                if (MoreTokens())
                    ParseStatement(assign);
                parent.Next = assign;
                return parent;
            }

            if (_token.id == TKID.SUB)
            {
                // The procedure is registered before its body is parsed, so recursive calls in the
                // body resolve to it. ParseParameters(true) allows ByRef or ByVal on each
                // parameter. proc.Name comes from _match, which GetToken sets from the identifier
                // token's object.
                ProcedureStatement proc = new ProcedureStatement();
                GetToken();
                if (_token.id != TKID.USER)
                    ThrowException(Strings.ScriptEngineNameOfSubExpected);
                proc.Name = _match;
                proc.Parms = ParseParameters(true);
                AddProcedureExpression(new ProcedureEntry(proc, false));
                GetToken();
                proc.Body = ParseStatement();
                // The body stops at End Sub because no branch handles that token; GetIdent has
                // already joined "End Sub" into one word.
                if (_token.id != TKID.ENDSUB)
                    ThrowException(Strings.ScriptEngineEndSubExpected);
                GetToken();
                if (MoreTokens())
                    ParseStatement(proc);
                parent.Next = proc;
                return parent;
            }

            if (_token.id == TKID.FUNCTION)
            {
                // Same as Sub, except that the entry is flagged as a function; GetProcedures uses
                // that flag to separate the two kinds.
                ProcedureStatement proc = new ProcedureStatement();
                GetToken();
                if (_token.id != TKID.USER)
                    ThrowException(Strings.ScriptEngineNameOfFunctionExpected);
                proc.Name = _match;
                proc.Parms = ParseParameters(true);
                AddProcedureExpression(new ProcedureEntry(proc, true));
                GetToken();
                proc.Body = ParseStatement();
                if (_token.id != TKID.ENDFUNCTION)
                    ThrowException(Strings.ScriptEngineEndFunctionExpected);
                GetToken();
                if (MoreTokens())
                    ParseStatement(proc);
                parent.Next = proc;
                return parent;
            }

            // Any other token adds nothing and stays current for the caller.
            return parent;
        }

        void ThrowException()
        {
            ThrowException(Strings.ScriptEngineSyntaxError);
        }

        void ThrowException(string msg)
        {
            ThrowException(msg, null);
        }

        void ThrowException(string msg, object arg)
        {
            int line, position;
            // The position is taken from the character before the cursor, because the cursor has
            // already moved past the failing token. msg is a format string whose {0} is filled by
            // arg, such as the builtin or procedure with a wrong argument count. _match supplies
            // the text of the last literal or identifier.
            GetErrorPosition(_index - 1, out line, out position);
            throw new ScriptSyntaxException(string.Format(msg, arg), this._match, position, line);
        }

        void GetErrorPosition(int errIndex, out int lpos, out int lineNo)
        {
            // ignore white space
            while (errIndex > 0 && char.IsWhiteSpace(this._expr, errIndex))
                errIndex--;

            // navigate
            lpos = 1;
            lineNo = 1;
            for (int i = 0; i < errIndex; i++)
            {
                if (this._expr[i] == '\n')
                {
                    lineNo++;
                    lpos = 1;
                }
                else
                {
                    lpos++;
                }
            }
        }

        bool MoreTokens()
        {
            // These tokens close a block or the text. Returning false stops the caller from
            // chaining more statements, and the token is left for the enclosing If, For, While or
            // the top-level ParseStatement to check.
            switch (this._token.id)
            {
                case TKID.ELSE:
                case TKID.ENDIF:
                case TKID.NEXT:
                case TKID.WEND:
                case TKID.END: return false;
                default: return true;
            }
        }

        /// <summary>
        /// Unlike ParseAtom, this reads a fresh token first, so callers invoke it while positioned
        /// on the token just before the expression, such as an operator, keyword or comma.
        /// </summary>
        Expression ParseExpression()
        {
            GetToken();
            return ParseEqual();
        }

        Expression ParseEqual()
        {
            // Precedence runs from ParseEqual (TKTYPE.EQUAL, loosest) through the COMPARE, ADDSUB,
            // MULDIV and POWER token types down to unary operators and atoms. Each level loops, so
            // operators at one level associate left: a - b - c builds (a - b) - c.
            Expression x = ParseAndOr();
            while (_token.type == TKTYPE.EQUAL)
            {
                Token tk = _token;
                GetToken();
                Expression y = ParseAndOr();
                x = new BinaryExpression(this, tk, x, y);
            }
            return x;
        }

        Expression ParseAndOr()
        {
            Expression x = ParseCompare();
            while (_token.type == TKTYPE.COMPARE)
            {
                Token tk = _token;
                GetToken();
                Expression y = ParseCompare();
                x = new BinaryExpression(this, tk, x, y);
            }
            return x;
        }

        Expression ParseCompare()
        {
            Expression x = ParseAddSub();
            while (_token.type == TKTYPE.ADDSUB)
            {
                Token tk = _token;
                GetToken();
                Expression y = ParseAddSub();
                x = new BinaryExpression(this, tk, x, y);
            }
            return x;
        }

        Expression ParseAddSub()
        {
            Expression x = ParseMulDiv();
            while (_token.type == TKTYPE.MULDIV)
            {
                Token tk = _token;
                GetToken();
                Expression y = ParseMulDiv();
                x = new BinaryExpression(this, tk, x, y);
            }
            return x;
        }

        Expression ParseMulDiv()
        {
            Expression x = ParsePower();
            // POWER tokens also associate left here: a ^ b ^ c builds (a ^ b) ^ c.
            while (_token.type == TKTYPE.POWER)
            {
                Token tk = _token;
                GetToken();
                Expression y = ParsePower();
                x = new BinaryExpression(this, tk, x, y);
            }
            return x;
        }

        Expression ParsePower()
        {
            // A unary +, - or Not applies only to the atom that follows, so it binds tighter than
            // any binary operator: "-a * b" is (-a) * b and "Not x = y" is (Not x) = y.
            if (_token.id == TKID.ADD ||
                _token.id == TKID.SUBTRACT ||
                _token.id == TKID.NOT)
            {
                Token tk = _token;
                GetToken();
                return new UnaryExpression(this, tk, ParseAtom());
            }
            else if (_token.id == TKID.MUL)
            {
                // A '*' in operand position must be followed by a group token such as ')', and it
                // yields a WildcardExpression. That group token is not consumed here; it is left
                // for the caller.
                GetToken();
                if (_token.type != TKTYPE.GROUP)
                    ThrowException();
                return new WildcardExpression(this);
            }
            else
            {
                return ParseAtom();
            }
        }

        Expression ParseAtom()
        {
            return ParseAtom(true);
        }

        /// <summary>
        /// Derived engines may override this to return another ParmExpression subtype; ParseAtom
        /// creates every builtin call through it.
        /// </summary>
        protected virtual ParmExpression CreateParmExpression(Token tk, ArrayList parms)
        {
            return new ParmExpression(this, tk, parms);
        }

        /// <summary>
        /// Builds one operand from the current token and then reads the token after it, so on
        /// return _token is the first token past the operand. With parseArgs false, the
        /// argument-count checks are skipped.
        /// </summary>
        Expression ParseAtom(bool parseArgs)
        {
            Expression atom;

            switch (_token.type)
            {
                // literal token
                case TKTYPE.LIT:
                    atom = new Expression(this, _token);
                    break;

                // builtin function token
                case TKTYPE.BUILTIN:
                    {
                        Token tk = _token;
                        ArrayList parms = ParseParameters();
                        if (parseArgs)
                        {
                            // A minParms or maxParms of -1 means no limit. An empty "()" counts as
                            // zero arguments because ParseParameters returns null for it.
                            int parmsCount = parms == null ? 0 : parms.Count;
                            if (tk.minParms != -1 && parmsCount < tk.minParms)
                            {
                                ThrowException(Strings.ScriptEngineExceptionMissingParameters, tk.userObject);
                            }
                            if (tk.maxParms != -1 && parmsCount > tk.maxParms)
                            {
                                ThrowException(Strings.ScriptEngineExceptionTooManyParameters, tk.userObject);
                            }
                        }
                        atom = CreateParmExpression(tk, parms);
                    }
                    break;

                // reference token
                case TKTYPE.USER:
                    {
                        Token tk = _token;

                        // get a Member Expression, which looks like Member(parms).Member(parms)
                        ArrayList parms = ParseMemberExpr();
                        // With no member chain, the call arguments are wrapped as the single
                        // element of parms, so Foo(1, 2) gives [[1, 2]] and a bare Foo gives null.
                        if (parms == null)
                        {
                            ArrayList funcArgs = ParseParameters();
                            // Calls to script procedures must pass exactly as many arguments as
                            // declared; Foo(a, b) against a three-parameter declaration throws the
                            // missing-parameters error.
                            if (parseArgs && tk.userObject is ProcedureEntry)
                            {
                                var p = ((ProcedureEntry)tk.userObject).ProcedureName;
                                int parmsCount = funcArgs == null ? 0 : funcArgs.Count;
                                int definedParmsCount = p.Parms == null ? 0 : p.Parms.Count;
                                if (definedParmsCount > parmsCount)
                                {
                                    ThrowException(Strings.ScriptEngineExceptionMissingParameters, tk.userObject);
                                }
                                else if (definedParmsCount < parmsCount)
                                {
                                    ThrowException(Strings.ScriptEngineExceptionTooManyParameters, tk.userObject);
                                }
                            }
                            if (funcArgs != null)
                            {
                                parms = new ArrayList();
                                parms.Add(funcArgs);
                            }
                        }
                        atom = new UserExpression(this, tk, parms);
                        break;
                    }
                //
                // parenthesized expression
                case TKTYPE.GROUP:
                    // A parenthesized expression restarts at ParseEqual and must end with ')'. A
                    // ')' in operand position, or any other group token, raises its own error.
                    if (_token.id == TKID.CLOSE)
                        ThrowException(Strings.ScriptEngineUnbalancedParenthesis);
                    if (_token.id != TKID.OPEN)
                        ThrowException(Strings.ScriptEngineExpressionExpected);
                    GetToken();
                    atom = ParseEqual();
                    if (_token.id != TKID.CLOSE)
                        ThrowException(Strings.ScriptEngineUnbalancedParenthesis);
                    break;

                default:
                    ThrowException();
                    return null;
            }

            // Consumes the operand's last token: the literal, the name, the ')' of its arguments,
            // or the group's ')'. After a member chain, ParseMemberExpr has rewound the cursor, so
            // this reads the token that follows the chain.
            GetToken();
            return atom;
        }

        void GetToken()
        {
            // SkipSpaces does the scanning into _token. This wrapper copies the text of literal
            // and identifier tokens into _match for names and error messages, and reads again
            // after a line-continuation token, so parse methods never see one.
            SkipSpaces();

            // see if we got an identifier
            if (_token.type == TKTYPE.LIT || _token.type == TKTYPE.USER)
            {
                if (_token.userObject != null)
                {
                    _match = _token.userObject.ToString();
                }
            }

            // check for a stream of colons
            if (_token.id == TKID.LINECONT)
            {
                GetToken();
            }
        }

        /// <summary>
        /// ASCII hex digits only, in either letter case.
        /// </summary>
        static bool IsHexDigit(char ch)
        {
            if (ch >= '0' && ch <= '9')
                return true;
            if (ch >= 'a' && ch <= 'f')
                return true;
            if (ch >= 'A' && ch <= 'F')
                return true;
            return false;
        }

        // get the next token to process
        void SkipSpaces()
        {
            // skip leading spaces
            while (this._index < this._len && this._expr[this._index] <= ' ')
                this._index++;

            // get out if done
            if (this._index < this._len && this._expr[this._index] == '\'')
            {
                // A ' starts a comment: the rest of the line is skipped and the token after it is
                // read instead.
                GetCommentToken();
                return;
            }
            if (this._index >= this._len)
            {
                // Past the end, the token is END of type GROUP, and reading again returns END
                // again, so every parse loop can stop on it.
                this._token.type = TKTYPE.GROUP;
                this._token.id = TKID.END;
                this._token.userObject = null;
                return;
            }

            int rem;
            string s;

            // get the next token and skip it
            char ch = this._expr[this._index];
            // &H or &h starts a hex integer, and a trailing '&' after the digits is dropped, so
            // "&HFF" and "&HFF&" both yield 255. A '&' not followed by H falls through to the
            // symbol table.
            if (ch == '&' && this._index + 1 < this._len) // hex number
            {
                if (this._expr[this._index + 1] == 'H' || this._expr[this._index + 1] == 'h')
                {
                    this._index += 2;
                    rem = this._index;
                    while (this._index < this._len && IsHexDigit(this._expr[this._index]))
                        this._index++;
                    if (this._index == rem)
                        ThrowException(Strings.ScriptEngineExceptionInvalidHEXNumber);
                    s = this._expr.Substring(rem, this._index - rem);
                    if (this._index < this._len && this._expr[this._index] == '&')
                        this._index++;
                    this._token.type = TKTYPE.LIT;
                    this._token.id = TKID.NUMBER;
                    // Hex parsing into int reads eight digits as two's complement, so &HFFFFFFFF
                    // yields -1, and more than eight significant digits overflow.
                    this._token.userObject = int.Parse(s, NumberStyles.HexNumber, Culture);
                    return;
                }
            }
            // Symbols are tried only when the character is not a letter or digit, and not a '.'
            // starting a number such as .5. Only '<' and '>' can join the next character, as in
            // "<=", and only when that two-character text is in the symbol table.
            if (!(char.IsLetterOrDigit(ch) || (ch == '.' && this._index + 1 < this._len && char.IsDigit(this._expr[this._index + 1]))))
            {
                // check for tokens
                Token tk;
                if (_symbolTbl.TryGetValue(ch.ToString(), out tk))
                {
                    this._token = tk;
                    this._index++;
                    if (this._index < this._len && (ch == '<' || ch == '>'))
                        if (_symbolTbl.TryGetValue(_expr.Substring(_index - 1, 2), out tk))
                        {
                            this._token = tk;
                            this._index++;
                        }
                    return;
                }
            }

            // check for numbers
            if (char.IsDigit(ch) || ch == '+' || ch == '-' || ch == '.')
            {
                // The scan accepts digits, one '.', and one E or e with an optional sign; no dot
                // is allowed after the exponent. "1.5e-3" gives 0.0015. The text is parsed with
                // the invariant culture, so '.' is always the decimal point.
                bool hasDot = false;
                bool hasExp = false;

                rem = 0;
                for (; rem + this._index < this._len; rem++)
                {
                    ch = this._expr[this._index + rem];
                    if (char.IsDigit(ch))
                        continue;
                    else if (ch == '.' && !hasDot)
                        hasDot = true;
                    else if ((ch == 'E' || ch == 'e') && !hasExp)
                    {
                        hasExp = hasDot = true;
                        ch = this._expr[this._index + rem + 1];
                        if (ch == '+' || ch == '-')
                            rem++;
                    }
                    else
                        break;
                }
                s = this._expr.Substring(this._index, rem);
                this._index += rem;
                this._token.type = TKTYPE.LIT;
                this._token.id = TKID.NUMBER;
                this._token.userObject = double.Parse(s, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                return;
            }

            // check for quoted values
            if (ch == '"')
            {
                // Two quotes in a row inside a string are an escaped quote, so "say ""hi""" yields
                // say "hi". A missing closing quote raises the match-quote error.
                rem = 1;
                for (; rem + this._index < this._len; rem++)
                {
                    ch = this._expr[this._index + rem];
                    if (ch == '"')
                    {
                        char chNext = rem + this._index >= this._len-1 ? '\0' : this._expr[this._index + rem + 1];
                        if (chNext != '"')
                            break;
                        rem++;
                    }
                }
                if (ch != '"')
                    ThrowException(Strings.ScriptEngineExceptionMatchQuote);
                s = this._expr.Substring(this._index + 1, rem - 1);
                this._index += rem + 1;
                this._token.type = TKTYPE.LIT;
                this._token.id = TKID.STRING;
                this._token.userObject = s.Replace("\"\"", "\"");
                return;
            }

            // check for dates
            if (ch == '#')
            {
                // A date literal runs to the next '#' and is parsed with the engine's Culture, so
                // the accepted day and month order follows that culture.
                rem = 1;
                for (; rem + this._index < this._len; rem++)
                {
                    ch = this._expr[this._index + rem];
                    if (ch == '#')
                    {
                        break;
                    }
                }
                if (ch != '#')
                    ThrowException(Strings.ScriptEngineExceptionMatchDateDelimiter);
                s = this._expr.Substring(this._index + 1, rem - 1);
                this._index += rem + 1;
                this._token.type = TKTYPE.LIT;
                this._token.id = TKID.DATE;
                this._token.userObject = DateTime.Parse(s, Culture);
                return;
            }

            // check for identifiers
            bool quoted;
            // Bracketed identifiers skip the keyword lookup, so [End] can name a variable; all
            // other identifiers are tried as keywords first.
            var ident = GetIdent(out quoted);
            if (ident == null)
                ThrowException();
            if (!quoted && _keywordTbl.TryGetValue(ident, out this._token))
            {
                return;
            }
            this._token.type = TKTYPE.USER;
            this._token.id = TKID.USER;
            // Non-keyword names resolve through GetObjectByName, which registers unknown names as
            // variables.
            this._token.userObject = GetObjectByName(ident);
            if (this._token.userObject == null)
                ThrowException();
        }

        /// <summary>
        /// Skips to the line break and leaves it for SkipSpaces to skip as white space, then reads
        /// the next token.
        /// </summary>
        private void GetCommentToken()
        {
            while (this._index < this._len)
            {
                if (this._expr[this._index] == '\r' || this._expr[this._index] == '\n')
                    break;
                this._index++;
            }
            GetToken();
        }

        /// <summary>
        /// Get the next identifier on the current expression.
        /// </summary>
        private string GetIdent(out bool quoted)
        {
            // Starts at the current character without skipping spaces, which lets ParseMemberExpr
            // read the name right after a '.'. A "[...]" name may contain any character from space
            // upward except ']'; a control character or a missing ']' yields null.
            var ch = this._expr[this._index];
            quoted = false;

            // get quoted identifiers
            if (ch == '[')
            {
                int rem = 1;
                for (; rem + this._index < this._len; rem++)
                {
                    ch = this._expr[this._index + rem];
                    if (ch < ' ')
                        return null;
                    if (ch == ']')
                    {
                        var ident = this._expr.Substring(this._index + 1, rem - 1);
                        this._index += rem + 1;
                        quoted = true;
                        return ident;
                    }
                }
                return null;
            }

            // get non-quoted identifiers
            if (!char.IsLetter(ch) && ch != '_')
                return null;

            // Plain names start with a letter or '_' and continue with letters, digits or '_'.
            int k = 1;
            for (; k + this._index < this._len; k++)
            {
                ch = this._expr[this._index + k];
                if (!char.IsLetterOrDigit(ch) && ch != '_')
                    break;
            }
            string ret = this._expr.Substring(this._index, k);
            this._index += k;
            // When "end" is followed by one space and then "sub" or "function", the two words are
            // returned as one identifier such as "End Sub", keeping the source letter case.
            // Otherwise the cursor returns to just after "end".
            if (CompareIdent(ret, "end") == 0 &&
                this._expr[this._index] == ' ')
            {
                int idx = this._index;
                this._index++;
                string sn = GetIdent(out quoted);
                if (CompareIdent(sn, "sub") == 0 || CompareIdent(sn, "function") == 0)
                {
                    ret += " " + sn;
                }
                else
                {
                    this._index = idx;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets a list of parameters.
        /// </summary>
        private ArrayList ParseParameters()
        {
            return ParseParameters(false);
        }

        /// <summary>
        /// Gets a list of parameters.
        /// </summary>
        private ArrayList ParseParameters(bool byref)
        {
            // Looks one token ahead. When that token is not '(', the cursor and token are restored
            // and null is returned, so a name without parentheses consumes nothing.
            int savPos = this._index;
            Token savToken = this._token;

            GetToken();
            if (this._token.id != TKID.OPEN)
            {
                this._index = savPos;
                this._token = savToken;
                return null;
            }

            // See if there's a closing paren (procedure called with no parentheses or parameters).
            savPos = _index;
            // A ')' right after '(' means an empty list: null is returned with ')' as the current
            // token, for ParseAtom to consume.
            GetToken();
            if (this._token.id == TKID.CLOSE)
            {
                return null;
            }

            // parse chain of parameters
            this._index = savPos; // rewind before checking for ByRef and ByVal
            var parms = new ArrayList();
            int argType = ParseByVal(byref);
            savPos = _index;
            var argExpr = ParseExpression();
            // Each argument keeps its source text. _index is one past the ',' or ')' that ended
            // the argument, so the -1 drops that delimiter; for "(a + b, c)" the texts are "a + b"
            // and "c".
            argExpr.Text = this._expr.Substring(savPos, _index - savPos - 1).Trim();
            argExpr.RefType = argType;
            parms.Add(argExpr);

            // Arguments continue while a ',' follows; the list must end at ')', and that ')' stays
            // the current token.
            while (_token.id == TKID.COMMA)
            {
                argType = ParseByVal(byref);
                savPos = _index;
                argExpr = ParseExpression();
                argExpr.Text = this._expr.Substring(savPos, _index - savPos - 1).Trim();
                argExpr.RefType = argType;
                parms.Add(argExpr);
            }

            // done, return parameter array
            if (this._token.id != TKID.CLOSE)
                ThrowException();

            return parms;
        }

        // returns 0 when no modifier is given, 1 for ByRef and 2 for ByVal
        private int ParseByVal(bool optional)
        {
            int argType = 0;

            // A modifier is looked for only when declaring parameters (optional true). When the
            // next token is not ByRef or ByVal, the cursor and token are restored and 0 is
            // returned.
            if (optional)
            {
                var i = _index;
                Token savToken = this._token;

                GetToken();
                if (this._token.id == TKID.BYREF || this._token.id == TKID.BYVAL)
                {
                    argType = this._token.id == TKID.BYREF ? 1 : 2;
                }
                else
                {
                    this._index = i;
                    this._token = savToken;
                }
            }
            return argType;
        }

        /// <summary>
        /// Gets a chain of member accesses (.Member(parms).Member(parms)).
        /// </summary>
        private ArrayList ParseMemberExpr()
        {
            // Returns null, with the cursor and token restored, when the next token is not a
            // member access. Otherwise parms alternates names and argument lists, so a.b(1).c
            // gives ["b", [1], "c"]. After the loop the cursor goes back to just before the first
            // non-member token, so ParseAtom's final GetToken reads it again.
            int savPos = this._index;
            Token savToken = this._token;

            GetToken();
            if (this._token.id != TKID.MEMBER)
            {
                this._index = savPos;
                this._token = savToken;
                return null;
            }
            ArrayList parms = new ArrayList();
            while (this._token.id == TKID.MEMBER)
            {
                bool quoted;
                var ident = this.GetIdent(out quoted);
                if (ident == null)
                    ThrowException();
                parms.Add(ident);

                var funcArgs = ParseParameters();
                if (funcArgs != null)
                    parms.Add(funcArgs);
                savPos = this._index;

                GetToken();
            }
            this._index = savPos;
            return parms;
        }

        #endregion

        public static int CompareIdent(string ident1, string ident2)
        {
            // Ordinal and case-insensitive, the same rule as the comparer of the procedure and
            // variable tables.
            return String.Compare(ident1, ident2, StringComparison.OrdinalIgnoreCase);
        }

        public static string FormatValue(object value)
        {
            // Shows a value with its runtime type for messages: a double 5 gives
            // "5(System.Double)", and null or DBNull gives the shared Null text.
            if (value == null || value == DBNull.Value)
                return C1.Document.Strings.Null;
            return string.Format("{0}({1})", value, value.GetType().FullName);
        }

        /// <summary>
        /// Selects which procedures GetProcedures lists.
        /// </summary>
        public enum GetProcedureMode {
            All,
            Subs,
            Functions
        }

        #region Fields

        /// <summary>
        /// Text being parsed, after the '=' strip or statement preparation; _len caches its length
        /// and _index is the scan cursor.
        /// </summary>
        string _expr;
        int _len;
        int _index;
        /// <summary>
        /// _token is the current token that every parse method dispatches on; _match holds the text
        /// of the latest literal or identifier token.
        /// </summary>
        Token _token;
        string _match;
        /// <summary>
        /// Scope of the script being parsed: module procedures are keyed with _moduleName and
        /// global ones without it.
        /// </summary>
        string _moduleName;
        bool _isGlobal;
        /// <summary>
        /// Set when a Sub or Function is registered; it makes ParseStatement parse the text a
        /// second time.
        /// </summary>
        bool _procTableHasChanged;
        ScriptEngineContext _context;
        /// <summary>
        /// Backing field of EvaluateTags.
        /// </summary>
        bool _conText;

        /// <summary>
        /// Source list of Function and Sub procedures.
        /// Used for getting function and sub procedure data.
        /// </summary>
        private Dictionary<string, ProcedureEntry> _procTbl = new Dictionary<string, ProcedureEntry>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Source list of constants and variables.
        /// </summary>
        private Dictionary<string, Symbol> _varTbl = new Dictionary<string, Symbol>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The token tables are shared by all engines. SkipSpaces looks up one- and two-character
        /// symbols in _symbolTbl and identifiers in _keywordTbl.
        /// </summary>
        static readonly Dictionary<string, Token> _symbolTbl = Token.SymbolTbl;
        static readonly Dictionary<string, Token> _keywordTbl = Token.KeywordTbl;

        #endregion

        /// <summary>
        /// Patterns used by PrepareStatement to close single-line If statements and to join "End
        /// If".
        /// </summary>
        static Regex ifMultiLineRegex;
        static Regex endIfRegex;

        /// <summary>
        /// The patterns are built once for the type, with RegexOptions.Compiled, and shared by all
        /// engines.
        /// </summary>
        static ScriptEngine()
        {
            // Close single-line If-Then statements with an EndIf.
            ifMultiLineRegex = new Regex(@"(?<stmt>if[ \t]+.*[ \t]+then[ \t]+[^'\n\r]+)[^\n\r]*[\n\r]+", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // Replace "End If" with "EndIf"
            endIfRegex = new Regex(@"end if", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
        }

        #region ** properties

        /// <summary>
        /// Creates a new instance of the <see cref="ScriptEngine"/>.
        /// </summary>
        public ScriptEngine()
        {
        }
        #endregion
    }
}
