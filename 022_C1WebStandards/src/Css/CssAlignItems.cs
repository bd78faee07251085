using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents the CSS align-items keyword value.
    /// </summary>
    public class CssAlignItems : CssValue
    {
        private CssAlignItems(string keyword) : base(keyword)
        {
        }

        /// <summary>
        /// Gets a CssAlignItems instance with the stretch property.
        /// </summary>
        public static CssAlignItems Stretch { get; } = new CssAlignItems("stretch");

        /// <summary>
        /// Gets a CssAlignItems instance with the center value.
        /// </summary>
        public static CssAlignItems Center { get; } = new CssAlignItems("center");

        /// <summary>
        /// Gets a CssAlignItems instance with the flex-start value.
        /// </summary>
        public static CssAlignItems FlexStart { get; } = new CssAlignItems("flex-start");

        /// <summary>
        /// Gets a CssAlignItems instance with the flex-end value.
        /// </summary>
        public static CssAlignItems FlexEnd { get; } = new CssAlignItems("flex-end");

        /// <summary>
        /// Gets a CssAlignItems instance with the baseline value.
        /// </summary>
        public static CssAlignItems Baseline { get; } = new CssAlignItems("baseline");

        /// <summary>
        /// Converts a css global keyword to the css align-items with all the properties of the supplied keyword
        /// </summary>
        /// <param name="global">The css global keyword.</param>
        public static implicit operator CssAlignItems(CssGlobalValue global)
        {
            // Each conversion creates a new instance that carries the global keyword. It is never
            // one of the shared static values above.
            return new CssAlignItems(global.Keyword);
        }

        /// <summary>
        /// Global keywords are checked first, then the five values. The match is case-insensitive
        /// and must cover the whole text, because the text is not trimmed, so " center" fails.
        /// </summary>
        public static bool TryParse(ReadOnlySpan<char> text, out CssAlignItems alignItems )
        {
            if (CssGlobalValue.TryParse(text, out var result))
            {
                // The cast calls the implicit conversion above, so the result holds the global
                // keyword.
                alignItems = (CssAlignItems)result;
                return true;
            }

            if(text.Equals(Stretch.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                alignItems = Stretch;
                return true;
            }

            if (text.Equals(Center.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                alignItems = Center;
                return true;
            }

            if (text.Equals(FlexStart.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                alignItems = FlexStart;
                return true;
            }

            if (text.Equals(FlexEnd.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                alignItems = FlexEnd;
                return true;
            }

            if (text.Equals(Baseline.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                alignItems = Baseline;
                return true;
            }

            alignItems = null;
            return false;
        }

        /// <summary>
        /// Returns null instead of throwing when the text does not match.
        /// </summary>
        internal static CssAlignItems Parse(string text)
        {
            if (TryParse(text, out var result))
            {
                return result;
            }

            return null;
        }
    }
}
