// Stand-ins for C1.WebStandards.Css.CssVerticalAlign and CssWhiteSpace (classes of C1.WebStandards
// missing from the first commit), written from their callers: CssStyle and 044 FlexGrid.DO.
namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a css vertical-align value: a keyword, a global keyword or a length.
    /// </summary>
    public class CssVerticalAlign : CssValue
    {
        static readonly string[] Keywords = { "baseline", "sub", "super", "text-top", "text-bottom", "middle", "top", "bottom" };

        private CssVerticalAlign(string keyword) : base(keyword)
        {
        }

        /// <summary>
        /// Returns null when the text is no vertical-align value.
        /// </summary>
        internal static CssVerticalAlign Parse(string text)
        {
            var value = text.Trim();
            if (CssGlobalValue.TryParse(value.AsSpan(), out var global))
            {
                return new CssVerticalAlign(global.Keyword);
            }

            foreach (var keyword in Keywords)
            {
                if (value.Equals(keyword, StringComparison.OrdinalIgnoreCase))
                {
                    return new CssVerticalAlign(keyword);
                }
            }

            return CssLength.TryParse(value.AsSpan(), out var length) ? new CssVerticalAlign(length.ToString()) : null;
        }
    }

    /// <summary>
    /// Represents a css white-space value.
    /// </summary>
    public class CssWhiteSpace : CssValue
    {
        static readonly string[] Keywords = { "normal", "nowrap", "pre", "pre-wrap", "pre-line", "break-spaces" };

        private CssWhiteSpace(string keyword) : base(keyword)
        {
        }

        /// <summary>
        /// Gets a CssWhiteSpace instance with the nowrap value.
        /// </summary>
        public static CssWhiteSpace NoWrap { get; } = new CssWhiteSpace("nowrap");

        /// <summary>
        /// Returns null when the text is no white-space value.
        /// </summary>
        internal static CssWhiteSpace Parse(string text)
        {
            var value = text.Trim();
            if (CssGlobalValue.TryParse(value.AsSpan(), out var global))
            {
                return new CssWhiteSpace(global.Keyword);
            }

            if (value.Equals(NoWrap.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                return NoWrap;
            }

            foreach (var keyword in Keywords)
            {
                if (value.Equals(keyword, StringComparison.OrdinalIgnoreCase))
                {
                    return new CssWhiteSpace(keyword);
                }
            }

            return null;
        }
    }
}
