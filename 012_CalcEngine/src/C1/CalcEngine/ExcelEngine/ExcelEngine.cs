using C1.CalcEngine.ExpressionEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace C1.CalcEngine.ExcelEngine
{
    /// <summary>
    /// Provides functionality to evaluate Excel formulas
    /// </summary>
	public class ExcelEngine : ExpressionEngine.ExpressionEngine, IEngine
    {
        #region Members
        private readonly SheetResolver _bindingHelper;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelEngine"/> class.
        /// </summary>
        public ExcelEngine() 
        {
            var syntax = new ExcelSyntax();
            syntax.RegisterFuncs(Syntax);
            _bindingHelper = new SheetResolver();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gets or sets the data source (a sheet or a list of sheets)
        /// </summary>
        public override object DataSource
        {
            get
            {
                return _bindingHelper.DataSource;
            }

            set
            {
                // Field registration and reparsing run only when a different object is assigned;
                // assigning the same instance again does nothing.
                if (_bindingHelper.DataSource != value)
                {
                    _bindingHelper.DataSource = value;
                    // Sheet names are registered again before the reparse, so sheet prefixes in
                    // the current expression resolve against the new source.
                    Syntax.RegisterFields();
                    if (!string.IsNullOrEmpty(Expression))
                        Parse();
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the current data row
        /// </summary>
        public override int CurrentIndex { get; set; }

        /// <summary>
        /// Returns a list of all field names (e.g. sheet names)
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<string> GetFieldNames()
        {
            return _bindingHelper.GetSheetNames();
        }

        /// <summary>
        /// Gets the values referenced by the binding path
        /// </summary>
        /// <returns>The value of the field referenced by the binding path</returns>
        public override object GetValue(IEnumerable<object> bindingPath)
        {
            // The binding path is expected to be [sheet name, cell or range id]; a null or empty
            // id gives null values.
            return _bindingHelper.GetSheetValues(bindingPath.ElementAt(0)?.ToString(),
                GetBindingIndexes(bindingPath.ElementAt(1)?.ToString()));
        }

        /// <summary>
        /// Skips a quoted sheet name (e.g. 'Sheet 1'!A1) before parsing the identifier
        /// </summary>
        /// <param name="c">The current char being parsed</param>
        /// <param name="position">The position after the token</param>
        protected override void ParseIdentifier(char c, int position = 1)
        {
            if (c == '\'')
            {
                // Moves past the closing quote of a quoted sheet name, so spaces inside the name
                // do not end the identifier.
                for (position = position; CurrentPosition + position < OptimizedExpression.Length && OptimizedExpression[CurrentPosition + position] != '\''; position++);
                position++;

                // A quote that is never closed, or a quoted name with nothing after it, is
                // reported as a missing identifier.
                if (CurrentPosition + position >= OptimizedExpression.Length)
                {
                    AddError(CurrentPosition, 1, ErrorType.IdentifierExpected);
                    return;
                }

                c = OptimizedExpression[CurrentPosition + position];
            }
            base.ParseIdentifier(c, position);
        }

        /// <summary>
        /// Returns the instance of <see cref="ExpressionEngine.IExpression"/> that represents the data identifier.
        /// </summary>
        /// <param name="id">The identifier. It may contain [SheetName]! as a prefix.</param>
        /// <returns>The expression</returns>
        protected override IExpression ParseIdentifier(string id)
        {
            var expr = base.ParseIdentifier(id);
            if (expr == null)
            {
                // values can be single value(A1, Sheet!A1) or an aggregate(e.g. A1:B1, A2:B1, A1:C2)
                var index = id.IndexOf('!');
                var sheetName = string.Empty;
                var newId = id;
                if (index != -1)
                {
                    var sheet = id.Substring(0, index);
                    sheetName = Syntax.GetFieldName(sheet);
                    newId = id.Substring(index + 1);
                }
                // With no data source, a name that is not a cell reference stays unresolved, and
                // null is returned to the caller.
                if (DataSource != null)
                {
                    // The check runs on the full id, sheet prefix included, while the error length
                    // uses the id without the prefix. An expression is still returned after the
                    // error is added.
                    if (!IsRange(id) && !IsCellReference(id))
                        AddError(0, newId.Length, ErrorType.SyntaxError);
                    if (newId.Contains(':'))
                        return new RangeExpression(this, newId, sheetName);
                    else
                        return new CellExpression(this, newId, sheetName);
                }
            }
            return expr;
        }

        /// <summary>
        /// Gets the <see cref="ExpressionEngine.IExpression"/> instance which encapsulates the function
        /// </summary>
        /// <param name="id">The identifier (e.g. Sin, Round)</param>
        /// <param name="fnDef">The <see cref="ExpressionEngine.FunctionDefinition"/> that contains parameter info implementation of the function</param>
        /// <param name="expr">The list of parameters passed to the function</param>
        /// <returns>The <see cref="ExpressionEngine.IExpression"/> instance</returns>
        protected override IExpression GetFunctionExpression(string id, FunctionDefinition fnDef, List<IExpression> expr)
        {
            return new BuiltInFunctionExpression(this, id, fnDef, expr);
        }
        /// <summary>
        /// Gets the <see cref="ExpressionEngine.IExpression"/> instance which encapsulates the function
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="fnDef">The <see cref="ExpressionEngine.CustomFunctionDefinition"/> that contains parameter info implementation of the function</param>
        /// <param name="expr">The list of parameters passed to the function</param>
        /// <returns>The <see cref="ExpressionEngine.IExpression"/> instance</returns>
        protected override IExpression GetCustomFunctionExpression(string id, CustomFunctionDefinition fnDef, List<IExpression> expr)
        {
            return new CustomFunctionExpression(this, id, fnDef, expr);
        }

        private bool IsRange(string cellReference)
        {
            var pattern = @"^(('.+'!)|(\w+!))?\$?[A-Za-z]+\$?[0-9]+:\$?[A-Za-z]+\$?[0-9]+$";
            var reg = new Regex(pattern, RegexOptions.IgnoreCase);
            return reg.IsMatch(cellReference);
        }

        private bool IsCellReference(string cellReference)
        {
            var pattern = @"^(('.+'!)|(\w+!))?\$?[A-Za-z]+\$?[0-9]+$";
            var reg = new Regex(pattern, RegexOptions.IgnoreCase);
            return reg.IsMatch(cellReference);
        }

        private IEnumerable<CellAddress> GetBindingIndexes(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            var index = id.IndexOf(':');
            // A colon at position zero is not counted as a range, so the whole string is passed to
            // GetCoordinates.
            if (index > 0) //range of cells
            {
                var idxs = new List<CellAddress>();
                var start = GetCoordinates(id.Substring(0, index));
                var end = GetCoordinates(id.Substring(index + 1));
                // Addresses are listed column by column, so A1:B2 yields A1, A2, B1, B2. When the
                // start lies after the end in either direction, that loop never runs and the list
                // is empty.
                for (var col = start.Column; col <= end.Column; col++)
                {
                    for (var row = start.Row; row <= end.Row; row++)
                    {
                        idxs.Add(new CellAddress() { Column = col, Row = row });
                    }
                }
                return idxs;
            }
            return new List<CellAddress>() { GetCoordinates(id) };
        }

        private CellAddress GetCoordinates(string cellAddress)
        {
            // Upper-casing lets the letter arithmetic below work for lower-case input, and
            // removing '$' makes absolute references resolve to the same cell as relative ones.
            var cellAdr = cellAddress.ToUpper().Replace("$", string.Empty);

            var numCharPos = 0;
            while (IsLetter(cellAdr[numCharPos])) numCharPos++;
            var columnName = cellAdr.Substring(0, numCharPos);
            var coordinates = new CellAddress();
            // The last letter supplies the zero-based remainder: "C" gives 2.
            coordinates.Column = columnName[columnName.Length-1] - 'A';
            for (int i = 0; i < columnName.Length - 1; i++)
            {
                // Leading letters are one-based ('A' minus '@' is 1) while the last letter is
                // zero-based, so "AB" gives 1*26 + 1 = 27 and "A" gives 0.
                coordinates.Column += (columnName[i] - '@') * (int)Math.Pow(26, columnName.Length - 1 - i);
            }
            // Rows are one-based in the reference and zero-based in CellAddress, so "B3" becomes
            // row 2.
            coordinates.Row = int.Parse(cellAdr.Substring(columnName.Length)) - 1;
            return coordinates;
        }
        #endregion
    }
}
