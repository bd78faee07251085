using C1.CalcEngine.ExpressionEngine;
using System.Collections.Generic;

/// <summary>
/// Encapsulates a range of cells (e.g. '=A1:B2')
/// </summary>
internal class RangeExpression : Expression
{
    #region Members
    private readonly string _id;
    private readonly string _sheetName;
    #endregion

    #region ctor
    /// <summary>
    /// Initializes a new instance of the <see cref="RangeExpression"/> class.
    /// </summary>
    /// <param name="engine">The engine.</param>
    /// <param name="id">The identifier.</param>
    /// <param name="sheetName">The name of the sheet</param>
    internal RangeExpression(IExpressionEngine engine, string id, string sheetName) : base(engine)
    {
        _id = id;
        _sheetName = sheetName;
    }
    #endregion

    /// <summary>
    /// Evaluates this expression and returns its value
    /// </summary>
    /// <returns>The value of this expression</returns>
    public override object Evaluate()
    {
        // Returns the sequence of cell values unevaluated, so aggregate functions can expand it.
        if (Engine.DataSource == null)
            return null;
        // The sequence is null when the sheet name is unknown.
        return Engine.GetValue(new List<object> { _sheetName, _id });
    }
}
