using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a css border-collapse value.
    /// </summary>
    public class CssBorderCollapse : CssValue
    {
        private CssBorderCollapse(string? keyword) : base(keyword)
        {
        }

        /// <summary>
        /// Gets an instance representing the collapse value.
        /// </summary>
        public static CssBorderCollapse Collapse { get; } = new("collapse");

        /// <summary>
        /// Gets an instance representing the separate value.
        /// </summary>
        public static CssBorderCollapse Separate { get; } = new("separate");

        /// <summary>
        /// Converts a css global keyword to the css border collapse with all the properties of the supplied keyword
        /// </summary>
        /// <param name="global">The css global keyword.</param>
        public static implicit operator CssBorderCollapse(CssGlobalValue @global)
            => new(@global.Keyword);

        /// <summary>
        /// Order: global keywords, then collapse, then separate. Matching is case-insensitive and
        /// the text is not trimmed.
        /// </summary>
        public static bool TryParse(ReadOnlySpan<char> text, out CssBorderCollapse? borderCollapse)
        {
            if (CssGlobalValue.TryParse(text, out var result))
            {
                borderCollapse = (CssBorderCollapse?)result;
                return true;
            }

            if (text.Equals(Collapse.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderCollapse = Collapse;
                return true;
            }

            if (text.Equals(Separate.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderCollapse = Separate;
                return true;
            }

            borderCollapse = null;
            return false;
        }

        /// <summary>
        /// Returns null when the text does not match.
        /// </summary>
        internal static CssBorderCollapse? Parse(string text)
        {
            if (TryParse(text, out var result))
            {
                return result;
            }

            return null;
        }
    }
}
