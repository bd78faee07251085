/*
 * Wraps a CSS-wide global keyword for the stroke miter limit. TryParse succeeds only for text that
 * CssGlobalValue.TryParse accepts, and gives null and false for anything else.
 */
namespace C1.WebStandards.Css
{
    public class CssStrokeMiterLimit: CssValue
    {
        private CssStrokeMiterLimit(string keyword) : base(keyword)
        {
        }

        public static implicit operator CssStrokeMiterLimit(CssGlobalValue global)
        {
            return new CssStrokeMiterLimit(global.Keyword);
        }

        public static implicit operator CssStrokeMiterLimit(string text)
        {
            // The string conversion yields null for any text that is not a global keyword.
            return Parse(text);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssStrokeMiterLimit? strokeMiterLimit)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                strokeMiterLimit = (CssStrokeMiterLimit)global!;
                return true;
            }

            strokeMiterLimit = null;
            return false;
        }

        internal static CssStrokeMiterLimit? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var strokeMiterLimit))
            {
                return strokeMiterLimit!;
            }
            return null;
        }
    }
}
