using System;
using System.Collections.Generic;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Represent compiled expression.
    /// Expression that has <see cref="IExpression"/> representation better optimized and for evaluating it's uses less time.
    /// </summary>
    public interface IExpression : IComparable<IExpression>
    {
        /// <summary>
        /// Evaluates expression with using operator functions and field values on client.
        /// </summary>
        /// <returns>Result of expression evaluation.</returns>
        object Evaluate();

        /// <summary>
        /// Optimizes information about expression to make it evaluate faster with removing unused operator information and so on.
        /// </summary>
        /// <returns></returns>
        IExpression Optimize();

        /// <summary>
        /// Gets information about token. Used for building tree structure of expression.
        /// </summary>
        Token Token { get; }

        /// <summary>
        /// Gets list of expressions which are combine this expression and used for evaluating this expression.
        /// </summary>
        List<IExpression> Expressions { get; }

        /// <summary>
        /// Gets information about expression engine. which contains current expression.
        /// </summary>
        IExpressionEngine Engine { get; }
    }
}
