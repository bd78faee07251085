using System;

namespace C1.CalcEngine
{
    /// <summary>
    /// Error types.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// Used when expression contains # that is not paired with another #.
        /// </summary>
        CanNotFindFinalDateDelimiter = 1,

        /// <summary>
        /// Used when expression contains " that is not paired with another ".
        /// </summary>
        CanNotFindFinalQuote = 2,

        /// <summary>
        /// Used when expression contains [ character that is not paired with ].
        /// </summary>
        CanNotFindFinalSquareBracket = 3,

        /// <summary>
        /// Used when expression is missing or is empty.
        /// </summary>
        ExpressionExpected = 4,

        /// <summary>
        /// Means that field with such name does not exist in the owner.
        /// </summary>
        FieldOrVariableDidNotFound = 5,

        /// <summary>
        /// Used when expected some word in expression but word is missing or is empty.
        /// </summary>
        IdentifierExpected = 6,

        /// <summary>
        /// Used when expression has syntax error.
        /// </summary>
        SyntaxError = 7,

        /// <summary>
        /// Used when operators or function has to few parameters.
        /// </summary>
        TooFewParameters = 8,

        /// <summary>
        /// Used when operators or function has to many parameters.
        /// </summary>
        TooManyParameters = 9,

        /// <summary>
        /// Used when expression has count of closed brackets that is not match to opened brackets count.
        /// </summary>
        UnbalancedParenthesis = 10,

        /// <summary>
        /// Used when unexpected error occurred.
        /// </summary>
        UnexpectedError = 11,

        /// <summary>
        /// Used when expression contains unexpected identifier.
        /// </summary>
        UnexpectedIdentifier = 12,

        /// <summary>
        /// Used when expression contains ( that is not paired with ).
        /// </summary>
        CanNotFindFinalBracket = 13,

        /// <summary>
        /// unhandled type for comparing.
        /// </summary>
        ComparisonError = 14,

        /// <summary>
        /// Used when expression contains date that is not in format like #10/08/2015#.
        /// </summary>
        IncorrectDateFormat = 15
    }

    /// <summary>
    /// Kinds of expression items.
    /// </summary>
    [Flags]
    public enum ItemType
    {
        /// <summary>
        /// No kind.
        /// </summary>
        None = 0,

        /// <summary>
        /// Field of the data source.
        /// </summary>
        Field = 2,

        /// <summary>
        /// Constant value.
        /// </summary>
        Constant = 4,

        /// <summary>
        /// Operator.
        /// </summary>
        Operator = 8,

        /// <summary>
        /// Aggregate functions like SUM, AVG, etc.
        /// </summary>
        AggregateFuncs = 16,

        /// <summary>
        /// Text functions.
        /// </summary>
        TextFuncs = 32,

        /// <summary>
        /// Date and time functions.
        /// </summary>
        DateTimeFuncs = 64,

        /// <summary>
        /// Logical functions.
        /// </summary>
        LogicalFuncs = 128,

        /// <summary>
        /// Math functions.
        /// </summary>
        MathFuncs = 256,

        /// <summary>
        /// Conversion functions.
        /// </summary>
        ConvertFuncs = 512
    }
}
