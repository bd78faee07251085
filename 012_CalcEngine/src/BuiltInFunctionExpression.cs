/*
 * Runs a built-in function call by building its argument list through GetFunctionArgs, using the
 * definition's function type, and passing that list to the definition's delegate.
 */
using C1.CalcEngine.ExpressionEngine;
using System.Collections.Generic;

internal class BuiltInFunctionExpression : FunctionExpressionBase
{
    #region members
    private readonly FunctionDefinition _def;
    #endregion

    #region ctor
    public BuiltInFunctionExpression(IExpressionEngine engine, string id, FunctionDefinition fnDef,
        List<IExpression> expr) :
        base(engine, id, expr)
    {
        _def = fnDef;
    }
    #endregion

    public override object Evaluate()
    {
        var args = GetFunctionArgs(_def.FunctionType);

        // The delegate receives argument expressions, not their evaluated values.
        return _def.Function(args);
    }
}
