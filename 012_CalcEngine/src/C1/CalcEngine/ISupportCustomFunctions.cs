using System;
using System.Collections.Generic;
using C1.CalcEngine.ExpressionEngine;

namespace C1.CalcEngine
{
    /// <summary>
    /// Should be implemented by classes that support custom functions.
    /// </summary>
    public interface ISupportCustomFunctions
    {
        /// <summary>
        /// Adds new function to class so you can use it in expression.
        /// </summary>
        /// <param name="items">List of expression items to add new function to.</param>
        /// <param name="function">Function to execute. Should be function with List&lt;object&gt; and return object.</param>
        /// <param name="minArgsCount">Minimum arguments count for this function.</param>
        /// <param name="maxArgsCount">Maximum arguments count for this function.</param>
        void AddFunction(List<ExpressionItem> items, Func<List<object>, object> function, int minArgsCount, int maxArgsCount);
    }
}
