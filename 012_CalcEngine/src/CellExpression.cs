using C1.CalcEngine.ExpressionEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Encapsulates the simple  binding value (e.g. '=A1')
/// </summary>
internal class CellExpression : Expression
{
    #region Members
    private readonly string _id;
    private readonly string _sheetName;
    #endregion

    #region ctor
    /// <summary>
    /// Initializes a new instance of the <see cref="CellExpression"/> class.
    /// </summary>
    /// <param name="engine">The engine.</param>
    /// <param name="id">The identifier.</param>
    /// <param name="sheetName">The name of the sheet</param>
    internal CellExpression(IExpressionEngine engine, string id, string sheetName) : base(engine)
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
        // Without a data source the reference has no value, and null is returned rather than an
        // error.
        if (Engine.DataSource == null)
            return null;
        // The lookup always yields a sequence, so only its first element is returned. With no
        // matching sheet the result is null.
        var values = Engine.GetValue(new List<object> { _sheetName, _id });
        if(values is IEnumerable enumerable)
        {
            return enumerable.Cast<object>().FirstOrDefault();
        }

        return values;
    }
}
