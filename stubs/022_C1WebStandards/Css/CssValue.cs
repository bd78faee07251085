// Stand-in for C1.WebStandards.Css.CssValue (class of C1.WebStandards missing from the first commit),
// written from its callers in 022_C1WebStandards/src/Css.
namespace C1.WebStandards.Css
{
    /// <summary>
    /// Base class of the CSS values: a value written as a keyword, or one that its derived class formats.
    /// </summary>
    public abstract class CssValue
    {
        /// <summary>
        /// Creates a value that its derived class formats itself (no keyword).
        /// </summary>
        protected CssValue()
        {
        }

        /// <summary>
        /// Creates a value written as the given keyword.
        /// </summary>
        protected CssValue(string? keyword)
        {
            Keyword = keyword;
        }

        /// <summary>
        /// Gets the keyword of this value, or null when the value is not a keyword.
        /// </summary>
        public string? Keyword { get; }

        /// <summary>Gets the global keyword "initial".</summary>
        public static CssGlobalValue Initial { get; } = new CssGlobalValue("initial");

        /// <summary>Gets the global keyword "inherit".</summary>
        public static CssGlobalValue Inherit { get; } = new CssGlobalValue("inherit");

        /// <summary>Gets the global keyword "unset".</summary>
        public static CssGlobalValue Unset { get; } = new CssGlobalValue("unset");

        /// <summary>Gets the global keyword "revert".</summary>
        public static CssGlobalValue Revert { get; } = new CssGlobalValue("revert");

        /// <summary>Gets the global keyword "revert-layer".</summary>
        public static CssGlobalValue RevertLayer { get; } = new CssGlobalValue("revert-layer");

        /// <summary>
        /// Returns the keyword of this value.
        /// </summary>
        public override string? ToString()
        {
            return Keyword;
        }
    }
}
