#if !DISABLE_INTERNAL
using System.Collections.Generic;
using C1.CalcEngine.ExpressionEngine;

internal static class LogicalFunctions
{
    /// <summary>
    /// Logical And function.
    /// </summary>
    public static object And(List<IExpression> p)
    {
        bool ret = true;
        foreach (var expr in p)
            ret = ret && Expression.GetBool(expr);
        return ret;
    }

    /// <summary>
    /// Logical Or function.
    /// </summary>
    public static object Or(List<IExpression> p)
    {
        bool ret = false;
        foreach (var expr in p)
            ret = ret || Expression.GetBool(expr);
        return ret;
    }

    /// <summary>
    /// Logical Not function.
    /// </summary>
    public static object Not(List<IExpression> p)
    {
        return !Expression.GetBool(p[0]);
    }

    /// <summary>
    /// If function.
    /// </summary>
    public static object If(List<IExpression> p)
    {
        return !Expression.GetBool(p[0]) ? p[2].Evaluate() : p[1].Evaluate();
    }

    /// <summary>
    /// True function.
    /// </summary>
    public static object True(List<IExpression> p)
    {
        return true;
    }

    /// <summary>
    /// False function.
    /// </summary>
    public static object False(List<IExpression> p)
    {
        return false;
    }
}
#endif
