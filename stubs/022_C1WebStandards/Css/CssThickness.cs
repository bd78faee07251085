// Stand-in for C1.WebStandards.Css.CssThickness (class of C1.WebStandards missing from the first commit),
// written from its callers: CssStyle (margin, padding, border widths) and 044 FlexGrid.DO.
namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents the four side lengths of a css margin, padding or border width.
    /// </summary>
    public class CssThickness : CssValue
    {
        /// <summary>
        /// Creates a thickness from its side lengths, in the order left, top, right, bottom.
        /// </summary>
        public CssThickness(CssLength left, CssLength top, CssLength right, CssLength bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        private CssThickness(string keyword) : base(keyword)
        {
        }

        public CssLength Left { get; }

        public CssLength Top { get; }

        public CssLength Right { get; }

        public CssLength Bottom { get; }

        /// <summary>
        /// Reads a global keyword or the css shorthand of 1 to 4 lengths (top, right, bottom, left);
        /// returns null when the text does not match.
        /// </summary>
        internal static CssThickness Parse(string text)
        {
            if (CssGlobalValue.TryParse(text.AsSpan(), out var global))
            {
                return new CssThickness(global.Keyword);
            }

            var parts = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var lengths = new List<CssLength>();
            foreach (var part in parts)
            {
                if (!CssLength.TryParse(part.AsSpan(), out var length))
                {
                    return null;
                }
                lengths.Add(length);
            }

            switch (lengths.Count)
            {
                case 1:
                    return new CssThickness(lengths[0], lengths[0], lengths[0], lengths[0]);
                case 2:
                    return new CssThickness(lengths[1], lengths[0], lengths[1], lengths[0]);
                case 3:
                    return new CssThickness(lengths[1], lengths[0], lengths[1], lengths[2]);
                case 4:
                    return new CssThickness(lengths[3], lengths[0], lengths[1], lengths[2]);
            }

            return null;
        }

        /// <summary>
        /// Writes the sides in css order: top, right, bottom, left.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Keyword))
            {
                return base.ToString();
            }

            return $"{Top} {Right} {Bottom} {Left}";
        }
    }
}
