/*
 * Shared argument handling for function expressions: when an aggregate function has exactly one
 * argument, such as a range, that argument is evaluated and each item it yields becomes its own
 * argument expression.
 */
using C1.CalcEngine;
using C1.CalcEngine.ExpressionEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

internal abstract class FunctionExpressionBase : BaseFunctionExpression
{
    public FunctionExpressionBase(IExpressionEngine engine, string id, List<IExpression> expr) :
        base(engine, id, expr)
    {
    }

    public override List<IExpression> GetFunctionArgs(ItemType type)
    {
        if (Args != null && Args.Count == 1 && type == ItemType.AggregateFuncs)
        {
            var args = Args[0].Evaluate() as IEnumerable;
            // A single argument that does not evaluate to an enumerable is passed through
            // unchanged.
            if (args == null)
                return Args;
            var newArgs = new List<IExpression>();
            for (var i = 0; i < args.Cast<object>().Count(); i++)
            {
                newArgs.Add(new Expression(Engine, args.Cast<object>().ElementAt(i)));
            }
            // An enumerable with no items, e.g. a range yielding no cells, falls back to the
            // original argument.
            if(newArgs.Count > 0)
                return newArgs;
        }
        return Args;
    }
}
