/*
 * Represents a stroke line cap as one of three shared keyword instances or a wrapped CSS-wide
 * global keyword. Text reaches it through TryParse, Parse or the implicit string conversion, and
 * each of these checks globals before the fixed keywords.
 */
namespace C1.WebStandards.Css
{
    public class CssStrokeLineCap: CssValue
    {
        #region Fixed values
        public static CssStrokeLineCap Butt { get; } = new CssStrokeLineCap("butt");
        public static CssStrokeLineCap Round { get; } = new CssStrokeLineCap("round");
        public static CssStrokeLineCap Square { get; } = new CssStrokeLineCap("square");
        #endregion

        private CssStrokeLineCap(string keyword) : base(keyword)
        {
        }


        public static implicit operator CssStrokeLineCap(CssGlobalValue global)
        {
            return new CssStrokeLineCap(global.Keyword);
        }

        public static implicit operator CssStrokeLineCap(string text)
        {
            // Returns Parse's result, so unrecognised text converts to null.
            return Parse(text);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssStrokeLineCap? strokeLineCap)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                strokeLineCap = (CssStrokeLineCap)global!;
                return true;
            }

            // Matching ignores case but not whitespace, so "ROUND" succeeds and " round" does not.
            if (text.Equals(Butt.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeLineCap = Butt;
                return true;
            }

            if (text.Equals(Round.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeLineCap = Round;
                return true;
            }

            if (text.Equals(Square.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeLineCap = Square;
                return true;
            }

            // The out value is null whenever the method returns false.
            strokeLineCap = null;
            return false;
        }

        internal static CssStrokeLineCap? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var strokeLineCap))
            {
                return strokeLineCap!;
            }
            return null;
        }
    }
}
