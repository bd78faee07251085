/*
 * Holds an opacity as either a number or a CSS-wide global keyword, and parses it from text.
 * TryParse trims the input and tries global keywords first, then a percentage, then a plain
 * number.
 */
using System.Globalization;

namespace C1.WebStandards.Css
{
    public class CssOpacity: CssValue
    {
        public CssOpacity(double value)
        {
            HasValue = true;
            Value = value;
        }

        private CssOpacity(string keyword): base(keyword)
        {
            // Keyword instances keep HasValue false and leave Value at its default of 0.
            HasValue = false;
        }

        public static implicit operator CssOpacity(CssGlobalValue global)
        {
            return new CssOpacity(global.Keyword);
        }

        public bool HasValue { get; }

        public double Value { get; }

        public static bool TryParse(ReadOnlySpan<char> text, out CssOpacity? opacity)
        {
            text = text.Trim();
            if (text.Length == 0)
            {
                opacity = null;
                return false;
            }
            else if (CssGlobalValue.TryParse(text, out var global))
            {
                opacity = (CssOpacity)global!;
                return true;
            }
            else if (text.EndsWith("%") && double.TryParse(text.Slice(0, text.Length - 1), NumberStyles.Number, CultureInfo.InvariantCulture, out var v))
            {
                // A percentage is divided by 100, so "50%" becomes 0.5. This branch runs before
                // the plain-number one because the trailing percent sign would make that parse
                // fail.
                opacity = new CssOpacity(v / 100);
                return true;
            }
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v >= 0 && v <= 1)
            {
                // Plain numbers are parsed with NumberStyles.Float, which allows exponents such as
                // "5e-1". They are kept only when they lie in 0 through 1, so "1.5" fails.
                opacity = new CssOpacity(v);
                return true;
            }
            else
            {
                opacity = null;
                return false;
            }
        }

        internal static CssOpacity? Parse(string arg)
        {
            if (TryParse(arg.AsSpan(), out var opacity)) {
                return opacity!;
            }
            return null;
        }

        public static implicit operator CssOpacity(double opacity)
        {
            return new CssOpacity(opacity);
        }
    }
}
