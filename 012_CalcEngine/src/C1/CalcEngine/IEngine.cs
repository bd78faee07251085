using System.Collections.Generic;
using System.Globalization;

namespace C1.CalcEngine
{
    /// <summary>
    /// Interface of calculation engine which can evaluate expressions
    /// and provide access to the dependent data.
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Gets or sets current culture which is used by EvaluateExpression.
        /// </summary>
        CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// Gets or sets the expression source which can provide 
        /// field values included in the expression.
        /// </summary>
        object DataSource { get; set; }

        /// <summary>
        /// Gets or sets current item number used with #Count# or aggregates like #Sum#.
        /// </summary>
        int CurrentIndex { get; set; }

        /// <summary>
        /// Gets or sets a syntax of expression as string.
        /// </summary>
        string Expression { get; set; }

        /// <summary>
        /// Evaluates expression. Returns value of type specified by type property.
        /// Throws an exception if the expression is invalid.
        /// Use IsValid and GetErrors methods to avoid exceptions.
        /// </summary>
        object Evaluate();

        /// <summary>
        /// Like <see cref="Evaluate"/> but returns false instead of throwing exceptions.
        /// </summary>
        /// <param name="result">Result of the expression calculation.</param>
        /// <returns>true if calculated successfully, false supposed that TryEvaluate throw an exception.</returns>
        bool TryEvaluate(out object result);

        /// <summary>
        /// Returns true if expression does not have syntax errors.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets syntax errors if any.
        /// </summary>
        IEnumerable<ErrorInfo> GetErrors();
    }

    /// <summary>
    /// Interface of engine expression items.
    /// </summary>
    public interface IEngineExpressionItems
    {
        /// <summary>
        /// Gets syntax items in expression.
        /// </summary>
        IEnumerable<ExpressionItem> GetExpressionItems();
    }
}
