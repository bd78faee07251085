/*
 * Represents a stroke line join as one of three shared keyword instances or a wrapped CSS-wide
 * global keyword. TryParse, Parse and the implicit string conversion all resolve globals first and
 * then the fixed keywords, ignoring case.
 */
namespace C1.WebStandards.Css
{
    public class CssStrokeLineJoin: CssValue
    {
        #region Fixed values
        public static CssStrokeLineJoin Bevel { get; } = new CssStrokeLineJoin("bevel");
        public static CssStrokeLineJoin Miter { get; } = new CssStrokeLineJoin("miter");
        public static CssStrokeLineJoin Round { get; } = new CssStrokeLineJoin("round");
        #endregion

        private CssStrokeLineJoin(string keyword) : base(keyword)
        {
        }


        public static implicit operator CssStrokeLineJoin(CssGlobalValue global)
        {
            return new CssStrokeLineJoin(global.Keyword);
        }

        public static implicit operator CssStrokeLineJoin(string text)
        {
            // Returns Parse's result, so text that is not a known keyword converts to null.
            return Parse(text);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssStrokeLineJoin? strokeLineJoin)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                strokeLineJoin = (CssStrokeLineJoin)global!;
                return true;
            }

            // A match returns the shared static instance, so "MITER" yields the same object as
            // Miter.
            if (text.Equals(Bevel.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeLineJoin = Bevel;
                return true;
            }

            if (text.Equals(Miter.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeLineJoin = Miter;
                return true;
            }

            if (text.Equals(Round.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeLineJoin = Round;
                return true;
            }

            // Unmatched text, including padded text, ends here with a null result.
            strokeLineJoin = null;
            return false;
        }

        internal static CssStrokeLineJoin? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var strokeLineJoin))
            {
                return strokeLineJoin!;
            }
            return null;
        }
    }
}
