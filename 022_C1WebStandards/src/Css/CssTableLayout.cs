/*
 * Represents the table-layout keywords as shared instances and converts text into them. TryParse
 * tries a CSS-wide global keyword first, which yields a new instance wrapping that keyword. It
 * then compares the text against auto and fixed, ignoring case.
 */
using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Value of the css table-layout property.
    /// </summary>
    public class CssTableLayout : CssValue
    {
        /// <summary>
        /// The constructor is private, so values come only from the static keywords, a global
        /// value, or parsing.
        /// </summary>
        private CssTableLayout(string keyword) : base(keyword)
        { }

        /// <summary>
        /// Auto.
        /// </summary>
        public static CssTableLayout Auto { get; } = new CssTableLayout("auto");

        /// <summary>
        /// Fixed.
        /// </summary>
        public static CssTableLayout Fixed { get; } = new CssTableLayout("fixed");

        /// <summary>
        /// GlobalValue.
        /// </summary>
        public static implicit operator CssTableLayout(CssGlobalValue global)
        => new CssTableLayout(global.Keyword);

        /// <summary>
        /// Parses from a string.
        /// </summary>
        /// <param name="text">String.</param>
        /// <param name="tableLayout">Parsed value.</param>
        /// <returns>TRUE when the conversion succeeds.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssTableLayout? tableLayout)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                tableLayout = (CssTableLayout)global;
                return true;
            }
            // The whole text must match with no trimming, e.g. "FIXED" returns the shared Fixed
            // instance but " fixed" matches nothing.
            if (text.Equals(Auto.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                tableLayout = Auto;
                return true;
            }
            if (text.Equals(Fixed.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                tableLayout = Fixed;
                return true;
            }
            
            tableLayout = null;
            return false;
        }

        /// <summary>
        /// Returns null for unrecognised text, which the CssStyle getters treat as an entry that
        /// did not parse; a null string converts to an empty span before matching.
        /// </summary>
        internal static CssTableLayout? Parse(string? text)
        => TryParse(text, out var cssTableLayout) ? cssTableLayout : null;
    }
}
