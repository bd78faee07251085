namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents CSS global keywords.
    /// </summary>
    public sealed class CssGlobalValue : CssValue
    {
        internal CssGlobalValue(string keyword) : base(keyword) { }

        /// <summary>
        /// Tries to parse the text and convert to a <see cref="CssGlobalValue"/> instance.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <param name="value">On return, contains the <see cref="CssGlobalValue"/> instance.</param>
        /// <returns>true if <paramref name="text"/> in string format was converted successfully to a <see cref="CssGlobalValue"/>; otherwise, false.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssGlobalValue value)
        {
            // Surrounding whitespace is ignored, so " inherit " still matches.
            text = text.Trim();
            if (text.Length == 0)
            {
                value = null;
                return false;
            }

            // nameof supplies the keyword text, so these checks depend on the property names
            // matching the CSS keywords ignoring case.
            if (text.Equals(nameof(CssValue.Initial).AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = CssValue.Initial;
                return true;
            }

            if (text.Equals(nameof(CssValue.Inherit).AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = CssValue.Inherit;
                return true;
            }

            if (text.Equals(nameof(CssValue.Unset).AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = CssValue.Unset;
                return true;
            }

            if (text.Equals(nameof(CssValue.Revert).AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = CssValue.Revert;
                return true;
            }

            // "revert-layer" has a hyphen and cannot come from a member name, so it is spelled
            // out.
            if (text.Equals("revert-layer".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = CssValue.RevertLayer;
                return true;
            }

            // Empty or unrecognised text yields null and false; the caller decides how to fall
            // back.
            value = null;
            return false;
        }
    }
}
