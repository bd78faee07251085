/*
 * Describes a paint as a fixed keyword, a CSS-wide global, a color or a url() reference, and Kind
 * records which of these it is. TryParse trims the text and tries, in order, globals, the three
 * keywords, CssColor and finally the url() form. ToString rebuilds text from whichever part Kind
 * selects.
 */
namespace C1.WebStandards.Css
{
    public class CssPaint : CssValue
    {
        #region Fixed values
        public static CssPaint None { get; } = new CssPaint("none", CssPaintKind.Keyword);
        public static CssPaint ContextFill { get; } = new CssPaint("context-fill", CssPaintKind.Keyword);
        public static CssPaint ContextStroke { get; } = new CssPaint("context-stroke", CssPaintKind.Keyword);
        #endregion

        public CssPaintKind Kind { get; internal set; }

        /// <summary>
        /// Color is set only by the color constructor and Url only by the url constructor, so each
        /// stays null for the other kinds.
        /// </summary>
        public CssColor? Color { get; internal set; }

        public string? Url { get; internal set; }

        private CssPaint(string keyword, CssPaintKind kind): base(keyword)
        {
            Kind = kind;
        }

        /// <summary>
        /// Neither this constructor nor the url one passes a keyword to the base.
        /// </summary>
        private CssPaint(CssColor color)
        {
            Kind = CssPaintKind.Color;
            Color = color;
        }

        private CssPaint(string url)
        {
            Kind = CssPaintKind.Url;
            Url = url;
        }

        public static implicit operator CssPaint(CssGlobalValue global)
        {
            return new CssPaint(global.Keyword, CssPaintKind.Global);
        }

        public static implicit operator CssPaint(CssColor color)
        {
            return new CssPaint(color);
        }

        /// <summary>
        /// Parses the text as a <c>CssPaint</c> object.
        /// </summary>
        /// <returns>return <c>true</c> if success otherwise <c>false</c>.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssPaint? paint)
        {
            text = text.Trim();
            if (text.Length == 0)
            {
                paint = null;
                return false;
            }
            else if (CssGlobalValue.TryParse(text, out var global))
            {
                paint = (CssPaint)global!;
                return true;
            }
            else if (text.Equals(None.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                // Keywords are checked before CssColor, so "none" always yields the shared None
                // instance.
                paint = None;
                return true;
            }
            else if (text.Equals(ContextFill.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                paint = ContextFill;
                return true;
            }
            else if (text.Equals(ContextStroke.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                paint = ContextStroke;
                return true;
            }
            else if (CssColor.TryParse(text, out var color))
            {
                // Any text that CssColor accepts is taken as a color before the url() form is
                // considered.
                paint = new CssPaint(color!);
                return true;
            }
            else if (text.StartsWith("url(", StringComparison.OrdinalIgnoreCase) && text.EndsWith(")"))
            {
                // Slicing from index 4 drops "url(", and the length minus 5 also drops the closing
                // parenthesis. For "url( #g )" the stored Url is "#g", and any quotes inside the
                // parentheses are kept.
                var url = text.Slice(4, text.Length - 5).Trim().ToString();
                paint = new CssPaint(url);
                return true;
            }
            else
            {
                paint = null;
                return false;
            }
        }

        internal static CssPaint? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var color))
            {
                return color!;
            }
            return null;
        }

        public override string? ToString()
        {
            // The Color kind prints the color's own text, and the Url kind rewraps the stored
            // reference, so "#g" prints as "url(#g)". Keywords and globals use the base text.
            if (Kind == CssPaintKind.Color)
            {
                return Color?.ToString();
            }
            else if (Kind == CssPaintKind.Url)
            {
                return $"url({Url})";
            }
            return base.ToString();
        }
    }
}
