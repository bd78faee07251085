using System.Collections.Generic;
using System.Linq;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Interface of expression engine.
    /// Includes methods and properties to get access to compiled expression.
    /// </summary>
    public interface IExpressionEngine
    {
        /// <summary>
        /// Gets expression related to fields.
        /// </summary>
        object DataSource { get; }

        /// <summary>
        /// Gets or sets current item number. Usually it should be used in AggregateFuncs expression like SUM, AVG, etc.
        /// Also it used when field are finding for evaluating expression.
        /// </summary>
        int CurrentIndex { get; set; }

        /// <summary>
        /// Gets syntax expression.
        /// </summary>
        string Expression { get; }

        /// <summary>
        /// Adds new error to errors list.
        /// </summary>
        /// <param name="position">Position from which errors are started.</param>
        /// <param name="length">Error length.</param>
        /// <param name="code">Initialize error with error code.</param>
        void AddError(int position, int length, ErrorType code);

        /// <summary>
        /// Gets field names found while compiled expression.
        /// </summary>
        IEnumerable<string> GetFieldNames();

        /// <summary>
        /// Clears errors.
        /// </summary>
        void ClearErrors();

        /// <summary>
        /// Parses expression.
        /// </summary>
        /// <param name="expression">Expression that have to be parsed</param>
        /// <returns>Expression that result of parsing.</returns>
        IExpression Parse(string expression);

        /// <summary>
        /// Gets errors were found during parsing.
        /// </summary>
        /// <returns>Errors if founded.</returns>
        IEnumerable<ErrorInfo> GetErrors();

        /// <summary>
        /// Gets items count that  are used in expression. Used for aggregation functions.
        /// </summary>
        /// <param name="expression">Expression evaluate.</param>
        /// <returns>Items count that are used in expression.</returns>
        int GetItemsCount(IExpression expression);

        /// <summary>
        /// Get value from binding path.
        /// </summary>
        /// <param name="bindingPath">Path to value.</param>
        /// <returns>Value.</returns>
        object GetValue(IEnumerable<object> bindingPath);
    }
}
