namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a single filter function instance.
    /// </summary>
    public class CssFilterFunction : CssFunction
    {
        /// <summary>
        /// Gets the parameters of this filter with a string value.
        /// </summary>
        public string Arguments { get; internal set; }

        /// <summary>
        /// Arguments are kept as the raw text between the parentheses and are not parsed further.
        /// </summary>
        internal CssFilterFunction(string name, string arguments)
        {
            this.Name = name;
            this.Arguments = arguments;
        }

        /// <summary>
        /// Gets a string description of the item.
        /// </summary>
        public override string ToString()
        {
            // Writes the name and the raw arguments back in function form, e.g. "blur(2px)".
            return this.Name + "(" + this.Arguments + ")";
        }
    }
}
