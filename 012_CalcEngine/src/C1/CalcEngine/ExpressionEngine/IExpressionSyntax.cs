using System;
using System.Collections.Generic;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Interface of syntax expression.
    /// 
    /// Usually this is an expression which defines type of compiled expression.
    /// For example "TkVARIABLE" this value will have "TkVARIABLE" representation.
    /// </summary>
    public interface IExpressionSyntax
    {
        /// <summary>
        /// Gets or sets identifier chars in expression. Identifier are using to add field names with chars that need to be in escape sequence,
        /// access fields names and so on.
        /// </summary>
        string IdentifierChars { get; set; }

        /// <summary>
        /// Gets list of values that shows what are available quotes in expression.
        /// </summary>
        List<Quotes> StringQuotes { get; }

        /// <summary>
        /// Adds new expression item to the list of expression items.
        /// In other words this is expression that is using to resolve expression syntax to the <see cref="IExpression"/> syntax.
        /// </summary>
        /// <param name="item">Item to add.</param>
        void AddItem(ExpressionItem item);

        /// <summary>
        /// Gets name of field.
        /// </summary>
        /// <param name="fieldName">Field name.</param>
        /// <returns>Field with escape sequence if needs.</returns>
        string GetFieldName(string fieldName);

        /// <summary>
        /// Clears items in expression "library".
        /// To be sure that you have only expression items you need to add after this operation.
        /// </summary>
        void ClearItems();

        /// <summary>
        /// Registers new variable.
        /// </summary>
        /// <param name="key">Variable name.</param>
        /// <param name="value">Variable value. Will be casted on evaluate expression step.</param>
        void RegisterVariable(string key, object value);
        
        /// <summary>
        /// Registers new constant.
        /// </summary>
        /// <param name="key">Constant name.</param>
        /// <param name="value">Constant value.</param>
        void RegisterConstant(string key, object value);

        /// <summary>
        /// Registers fields.
        /// </summary>
        void RegisterFields();

        /// <summary>
        /// Registers token.
        /// </summary>
        /// <param name="key">Token key.</param>
        /// <param name="tokenId">Token identifier.</param>
        /// <param name="tokenType">Token type.</param>
        void RegisterToken(object key, TKID tokenId, TKTYPE tokenType);

        /// <summary>
        /// Registers custom functions that has different (with difference more than one count) min and max arguments count.
        /// </summary>
        /// <param name="functionName">Function name.</param>
        /// <param name="minArgsCount">Minimum arguments count.</param>
        /// <param name="maxArgsCount">Maximum arguments count.</param>
        /// <param name="function">Executing function.</param>
        /// <param name="functionType">Function type.</param>
        void RegisterFunction(string functionName, int minArgsCount, int maxArgsCount, Func<List<IExpression>, object> function, ItemType functionType);

        /// <summary>
        /// Registers custom function that has specific arguments count.
        /// </summary>
        /// <param name="functionName">Function name.</param>
        /// <param name="argsCount">Arguments count.</param>
        /// <param name="function">Executing function.</param>
        /// <param name="functionType">Function type.</param>
        void RegisterFunction(string functionName, int argsCount, Func<List<IExpression>, object> function, ItemType functionType);
    }
}
