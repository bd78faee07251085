/*
 * Holds a stroke dash array as the none keyword, a CSS-wide global, or a list of CssLength values.
 * TryParse splits other text on commas and spaces and parses each piece with CssLength.TryParse.
 * ToString writes the list back separated by spaces.
 */
namespace C1.WebStandards.Css
{
    public class CssStrokeDashArray: CssValue
    {
        #region Fixed values
        public static CssStrokeDashArray None { get; } = new CssStrokeDashArray("none");
        #endregion

        private CssStrokeDashArray(string keyword) : base(keyword)
        {
            // Keyword instances get an empty list, so Values is not null for them.
            Values = Array.Empty<CssLength>();
        }

        public CssStrokeDashArray(IReadOnlyList<CssLength> values)
        {
            Values = values;
        }

        public IReadOnlyList<CssLength> Values { get; }


        public static implicit operator CssStrokeDashArray(CssGlobalValue global)
        {
            return new CssStrokeDashArray(global.Keyword);
        }

        public static implicit operator CssStrokeDashArray(string text)
        {
            return Parse(text);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssStrokeDashArray? strokeDashArray)
        {
            if (CssGlobalValue.TryParse(text, out var global))
            {
                strokeDashArray = (CssStrokeDashArray)global!;
                return true;
            }
            else if (text.Equals(None.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                strokeDashArray = None;
                return true;
            }
            else
            {
                char[] splitter = { ',', ' ' };

                var list = new List<CssLength>();
                // RemoveEmptyEntries drops the gaps left by ", " or repeated spaces. For "5, 10 x"
                // the pieces are "5", "10" and "x".
                var parts = text.ToString().Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                foreach(var part in parts)
                {
                    // Pieces that are not lengths are skipped, so the example above yields 5px and
                    // 10px.
                    if (CssLength.TryParse(part.AsSpan(), out var length))
                    {
                        list.Add(length!);
                    }
                }

                // Parsing fails only when no piece parsed as a length.
                if (list.Count > 0)
                {
                    strokeDashArray= new CssStrokeDashArray(list);
                    return true;
                }
            }

            strokeDashArray = null;
            return false;
        }

        internal static CssStrokeDashArray? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var strokeDashArray))
            {
                return strokeDashArray!;
            }
            return null;
        }

        public override string? ToString()
        {
            // A keyword instance prints its keyword. Otherwise the list is joined with single
            // spaces, so the input "5,10" prints as "5px 10px".
            if (!string.IsNullOrWhiteSpace(Keyword))
            {
                return base.ToString();
            }

            return string.Join(' ', Values.Select(value => value.ToString()).ToArray());
        }
    }
}
