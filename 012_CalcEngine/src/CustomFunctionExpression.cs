/*
 * Runs a custom function call by expanding its arguments through GetFunctionArgs and giving the
 * definition's delegate their evaluated values.
 */
using C1.CalcEngine.ExpressionEngine;
using System.Collections.Generic;
using System.Linq;

internal class CustomFunctionExpression : FunctionExpressionBase
{
    #region members
    private readonly CustomFunctionDefinition _def;
    #endregion

    #region ctor
    public CustomFunctionExpression(IExpressionEngine engine, string id, CustomFunctionDefinition fnDef,
        List<IExpression> expr) :
        base(engine, id, expr)
    {
        _def = fnDef;
    }
    #endregion

    public override object Evaluate()
    {
        var args = GetFunctionArgs(_def.FunctionType);
        // Unlike the built-in path, each argument is evaluated here, so the delegate sees plain
        // values in argument order.
        return _def.Function(args.Select(x => x.Evaluate()).ToList());
    }
}
