/*
 * Represents the text-align keywords as shared instances and converts text into them, including
 * the CSS-wide global keywords. Both conversions from string end in TryParse, which checks the
 * global keywords before the seven alignment keywords.
 */
using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Value of the css "text-align" property.
    /// </summary>
    public class CssTextAlign : CssValue
    {
        /// <summary>
        /// The constructor is private, so values come only from the static keywords, a global
        /// value, or parsing.
        /// </summary>
        private CssTextAlign(string keyword) : base(keyword)
        { }

        /// <summary>
        /// Start.
        /// </summary>
        public static CssTextAlign Start { get; } = new CssTextAlign("start");

        /// <summary>
        /// End.
        /// </summary>
        public static CssTextAlign End { get; } = new CssTextAlign("end");

        /// <summary>
        /// Left.
        /// </summary>
        public static CssTextAlign Left { get; } = new CssTextAlign("left");

        /// <summary>
        /// Right.
        /// </summary>
        public static CssTextAlign Right { get; } = new CssTextAlign("right");

        /// <summary>
        /// Center.
        /// </summary>
        public static CssTextAlign Center { get; } = new CssTextAlign("center");

        /// <summary>
        /// Justify.
        /// </summary>
        public static CssTextAlign Justify { get; } = new CssTextAlign("justify");

        /// <summary>
        /// MatchParent.
        /// </summary>
        public static CssTextAlign MatchParent { get; } = new CssTextAlign("match-parent");

        /// <summary>
        /// GlobalValue.
        /// </summary>
        public static implicit operator CssTextAlign(CssGlobalValue global)
        => new CssTextAlign(global.Keyword);

        /// <summary>
        /// Creates from a string.
        /// </summary>
        public static implicit operator CssTextAlign(string text) => Parse(text);

        /// <summary>
        /// Parses from a string.
        /// </summary>
        /// <param name="text">String.</param>
        /// <param name="textAlign">Parsed value.</param>
        /// <returns>TRUE when the conversion succeeds.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssTextAlign textAlign)
        {
            // Global keywords are checked first, so their text never reaches the alignment
            // comparisons. A matching global keyword produces a fresh instance rather than a
            // shared one.
            if (CssGlobalValue.TryParse(text, out var global))
            {
                textAlign = (CssTextAlign)global;
                return true;
            }
            // Comparisons ignore case but need the whole text to match, e.g. "CENTER" returns the
            // shared Center instance, while " center" with a leading space matches nothing because
            // no trimming happens here.
            if (text.Equals(Start.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = Start;
                return true;
            }
            if (text.Equals(End.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = End;
                return true;
            }
            if (text.Equals(Left.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = Left;
                return true;
            }
            if (text.Equals(Right.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = Right;
                return true;
            }
            if (text.Equals(Center.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = Center;
                return true;
            }
            if (text.Equals(Justify.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = Justify;
                return true;
            }
            if (text.Equals(MatchParent.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                textAlign = MatchParent;
                return true;
            }
            
            // Unknown text ends here, and Parse turns the failure into null. The implicit string
            // conversion passes that null on, so assigning an unknown string to CssStyle.TextAlign
            // removes the property.
            textAlign = null;
            return false;
        }

        /// <summary>
        /// A null string converts to an empty span before matching.
        /// </summary>
        internal static CssTextAlign? Parse(string? text)
        => TryParse(text, out var cssTextAlign) ? cssTextAlign : null;
    }
}
