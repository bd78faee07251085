using System.Collections.Generic;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Provides logical functions
    /// </summary>
    /// <remarks>
    /// No member shall throw exceptions as these functions will ultimately be used 
    /// thru expression parsing.
    /// </remarks>
    public static class LogicalFunctions
    {
        /// <summary>
        /// Determines if a given parameter is null. This function applies only to objects configured for expression evaluation
        /// </summary>
        /// <param name="source">Must be a type derived from <see cref="object"/> (everything is in .NET!).</param>
        /// <returns>A <see cref="bool"/> value.</returns>
        public static object IsNull(List<IExpression> source)
        {
            return source[0].Evaluate() == null;
        }

        /// <summary>
        /// Returns one of two parts, depending on the evaluation of an expression.
        /// </summary>
        /// <param name="source">Any type derived from <see cref="object"/> (everything is in .NET!).</param>
        /// <returns>One of the two parts.</returns>
        public static object Iif(List<IExpression> source)
        {
            return (Expression.GetBool(source[0]) ? source[1].Evaluate() : source[2].Evaluate());
        }
    }
}
