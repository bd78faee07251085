/*
 * Holds a stroke dash offset as the none keyword, a CSS-wide global or a single CssLength.
 * TryParse tries the global and none keywords on the untrimmed text before delegating to
 * CssLength.TryParse, which trims and accepts a number with an optional unit.
 */
namespace C1.WebStandards.Css
{
    public class CssStrokeDashOffset : CssValue
    {
        #region Fixed values
        public static CssStrokeDashOffset None { get; } = new CssStrokeDashOffset("none");
        #endregion

        private CssStrokeDashOffset(string keyword) : base(keyword)
        {
        }

        public CssStrokeDashOffset(CssLength value)
        {
            Value = value;
        }

        /// <summary>
        /// Keyword instances leave Value null.
        /// </summary>
        public CssLength Value { get; }


        public static implicit operator CssStrokeDashOffset(CssGlobalValue global)
        {
            return new CssStrokeDashOffset(global.Keyword);
        }

        public static implicit operator CssStrokeDashOffset(string text)
        {
            return Parse(text);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssStrokeDashOffset? strokeDashOffset)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                strokeDashOffset = (CssStrokeDashOffset)global!;
                return true;
            }
            else if (text.Equals(None.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeDashOffset = None;
                return true;
            }
            else if (CssLength.TryParse(text, out var length))
            {
                // A bare number takes px, so "4.5" becomes an offset wrapping 4.5px.
                strokeDashOffset = new CssStrokeDashOffset(length!);
                return true;
            }
            else
            {
                strokeDashOffset = null;
                return false;
            }
        }

        internal static CssStrokeDashOffset? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var strokeDashOffset))
            {
                return strokeDashOffset!;
            }
            return null;
        }

        public override string? ToString()
        {
            // The comparison uses CssLength's != operator, which handles a null operand. A set
            // Value prints as the length; otherwise the base supplies the keyword text.
            if (Value != null)
            {
                return Value.ToString();
            }
            return base.ToString();
        }
    }
}
