namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Represents Token in the expression
    /// </summary>
    public class Token
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="Token"/> class.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type.</param>
        public Token(object value, TKID id, TKTYPE type)
        {
            // The three values are stored as given, with no null or range checks; the properties
            // have no setters, so a token never changes after construction.
            Value = value;
            ID = id;
            Type = type;
        }
        /// <summary>
        /// Gets identifier of the token (read-only)
        /// </summary>
        public TKID ID { get; }
        /// <summary>
        /// Gets type of the token (read-only)
        /// </summary>
        public TKTYPE Type { get; }
        /// <summary>
        /// Gets value of the token (read-only)
        /// </summary>
        public object Value { get; }

    }
}
