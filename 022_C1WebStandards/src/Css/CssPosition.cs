/*
 * Represents a position value as either one of five shared keyword instances or a wrapped CSS-wide
 * global keyword. TryParse checks globals first, then compares the untrimmed text against each
 * fixed keyword ignoring case. Parse turns a failure into null.
 */
namespace C1.WebStandards.Css
{
    public class CssPosition: CssValue
    {
        #region Fixed values
        public static CssPosition Static { get; } = new CssPosition("static");
        public static CssPosition Relative { get; } = new CssPosition("relative");
        public static CssPosition Fixed { get; } = new CssPosition("fixed");
        public static CssPosition Absolute { get; } = new CssPosition("absolute");
        public static CssPosition Sticky { get; } = new CssPosition("sticky");
        #endregion

        /// <summary>
        /// The constructor is private, so no keyword outside the fixed set and the globals can be
        /// built.
        /// </summary>
        private CssPosition(string keyword) : base(keyword)
        {
        }


        public static implicit operator CssPosition(CssGlobalValue global)
        {
            // Each call makes a new instance carrying the global's keyword, so globals are never
            // the shared objects.
            return new CssPosition(global.Keyword);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssPosition? position)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                position = (CssPosition)global!;
                return true;
            }

            // A match returns the static instance itself, so "STICKY" parses to the very object
            // held by Sticky.
            if (text.Equals(Static.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                position = Static;
                return true;
            }

            if (text.Equals(Relative.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                position = Relative;
                return true;
            }

            if (text.Equals(Fixed.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                position = Fixed;
                return true;
            }

            if (text.Equals(Absolute.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                position = Absolute;
                return true;
            }

            if (text.Equals(Sticky.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                position = Sticky;
                return true;
            }

            // Any other text, including text with leading or trailing spaces, fails with a null
            // result.
            position = null;
            return false;
        }

        internal static CssPosition? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var positon))
            {
                return positon!;
            }
            return null;
        }
    }
}
