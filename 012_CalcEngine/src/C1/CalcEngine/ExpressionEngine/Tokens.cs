/*
 * Declares the token identifiers and token types that IExpressionSyntax.RegisterToken takes
 * together, one of each, when a token key is registered.
 */
namespace C1.CalcEngine.ExpressionEngine
{
    #region Type of tokens
    /// <summary>
    /// Token identifiers.
    /// </summary>
    public enum TKID
    {
        /// <summary>
        /// Members get implicit values from 0 in declaration order, so GreaterThan is 0 and ATOM is
        /// 26; inserting or reordering shifts every later value.
        /// </summary>
        GreaterThan,
        LessThan,
        GreaterOrEqual,
        LessOrEqual,
        Equal,
        NotEqual,

        ADD,
        SUB,
        CONCAT,

        MUL,
        DIV,
        DIVINT,
        MOD,

        AND,
        BAND,
        LogicalOr,
        BitwiseOr,
        XOR,
        NOT,

        LIKE,
        In,

        OPEN,
        CLOSE,
        END,

        COMMA,
        DOT,

        ATOM,
    }

    /// <summary>
    /// Token types.
    /// </summary>
    public enum TKTYPE
    {
        /// <summary>
        /// Implicit values run from 0 for COMPARE to 6 for LOGIC, in declaration order.
        /// </summary>
        COMPARE,
        ADDSUB,
        MULDIV,
        GROUP,
        LITERAL,
        IDENTIFIER,
        LOGIC
    }
    #endregion
}
