/*
 * Represents an overflow value as either one of five shared keyword instances or a wrapped
 * CSS-wide global keyword. TryParse tries CssGlobalValue first and then each fixed keyword with a
 * case-insensitive ordinal comparison, without trimming. Parse returns null wherever TryParse
 * fails.
 */
namespace C1.WebStandards.Css
{
    public class CssOverflow : CssValue
    {
        #region Fixed values
        public static CssOverflow Visible { get; } = new CssOverflow("visible");
        public static CssOverflow Hidden { get; } = new CssOverflow("hidden");
        public static CssOverflow Clip { get; } = new CssOverflow("clip");
        public static CssOverflow Scroll { get; } = new CssOverflow("scroll");
        public static CssOverflow Auto { get; } = new CssOverflow("auto");
        #endregion

        /// <summary>
        /// The constructor is private, so values come only from the fixed instances, the global
        /// conversion or parsing.
        /// </summary>
        private CssOverflow(string keyword) : base(keyword)
        {
        }


        public static implicit operator CssOverflow(CssGlobalValue global)
        {
            // Each conversion creates a new instance holding the global's keyword.
            return new CssOverflow(global.Keyword);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssOverflow? overflow)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                // This goes through the implicit conversion above, so a global yields a new
                // object. Fixed keywords instead return their shared instances, so "HIDDEN"
                // returns Hidden itself.
                overflow = (CssOverflow)global!;
                return true;
            }

            if (text.Equals(Visible.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                overflow = Visible;
                return true;
            }

            if (text.Equals(Hidden.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                overflow = Hidden;
                return true;
            }

            if (text.Equals(Clip.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                overflow = Clip;
                return true;
            }

            if (text.Equals(Scroll.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                overflow = Scroll;
                return true;
            }

            if (text.Equals(Auto.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                overflow = Auto;
                return true;
            }

            // Unrecognised or padded text, such as " auto", ends here with a null result.
            overflow = null;
            return false;
        }

        internal static CssOverflow? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var overflow))
            {
                return overflow!;
            }
            return null;
        }
    }
}
