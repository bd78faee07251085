namespace C1.WebStandards.Css
{


    /// <summary>
    /// Represents an area of grid item in a grid element.
    /// </summary>
    public class CssGridArea : CssValue
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CssGridArea"/> class.
        /// </summary>
        /// <param name="row">The row placement of the grid item.</param>
        /// <param name="column">The column placement of the grid item.</param>
        /// <param name="rowSpan">The row span of the grid item.</param>
        /// <param name="columnSpan">The column span of the grid item.</param>
        public CssGridArea(int row, int column, int rowSpan = 1, int columnSpan = 1)
        {
            // Spans default to 1, which ToString treats as "not spanned".
            Row = row;
            Column = column;
            RowSpan = rowSpan;
            ColumnSpan = columnSpan;
        }
        /// <summary>
        /// Keyword instances leave all numbers at 0; the keyword is what sets them apart.
        /// </summary>
        private CssGridArea(string keyword) : base(keyword) { }

        /// <summary>
        /// Implicit type conversion from global CSS values (initial, inherit, unset, etc.).
        /// This allows assigning global keyword values to CssGridArea properties.
        /// </summary>
        public static implicit operator CssGridArea(CssGlobalValue global)
        {
            return new CssGridArea(global.Keyword);
        }

        /// <summary>
        /// Gets the row placement.
        /// </summary>
        public int Row { get; }
        /// <summary>
        /// Gets the column placement.
        /// </summary>
        public int Column { get; }
        /// <summary>
        /// Gets the row span.
        /// </summary>
        public int RowSpan { get; }

        /// <summary>
        /// Gets the column span.
        /// </summary>
        public int ColumnSpan { get; }

        /// <summary>
        /// Implicit type conversion from a string that represents the area in text format.
        /// This allows assigning area as string value from CSS text.
        /// </summary>
        /// <example>
        /// <code>
        /// CssGridArea area = "3 / 2 / 3 / 2";
        /// </code>
        /// </example>
        public static implicit operator CssGridArea(string areaString)
        {
            // Remains null if the text does not parse.
            var span = null as CssGridArea;
            TryParse(areaString, out span);
            return span;
        }

        /// <summary>
        /// Tries to parse a string as a <see cref="CssGridArea"/> instance.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <param name="span">On return, contains the <see cref="CssGridArea"/> instance.</param>
        /// <returns>true if <paramref name="text"/> in string format was converted successfully to a <see cref="CssGridArea"/>; otherwise, false.</returns>
        public static bool TryParse(string text, out CssGridArea span)
        {
            // Null text throws here on AsSpan is not guaranteed; a null string gives an empty
            // span, and the Split call below then needs a non-null string.
            if (CssGlobalValue.TryParse(text.AsSpan(), out var global))
            {
                span = (CssGridArea)global;
                return true;
            }

            // Empty pieces are dropped, so "3//2" reads as two parts.
            var splits = text.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (splits.Length > 0)
            {
                // A single part is kept as a keyword as written, untrimmed, for example "auto" or
                // " 3 ".
                if (splits.Length == 1)
                {
                    span = new CssGridArea(splits[0]);
                    return true;
                }

                // Row and column must be integers; int parsing allows surrounding whitespace, so
                // "3 / 2" works.
                if (int.TryParse(splits[0], out var row)
                    && int.TryParse(splits[1], out var column))
                {
                    var rowSpan = 1;
                    var columnSpan = 1;

                    // Spans are read only when exactly four parts are given; with three parts the
                    // third is ignored.
                    if (splits.Length == 4)
                    {
                        var spanIndex = splits[2].IndexOf("span");
                        if (spanIndex >= 0)
                        {
                            // The text after "span" is parsed; if that fails, TryParse sets the
                            // span to 0, not 1.
                            int.TryParse(splits[2].Substring(spanIndex + 4), out rowSpan);
                        }
                        spanIndex = splits[3].IndexOf("span");
                        if (spanIndex >= 0)
                        {
                            int.TryParse(splits[3].Substring(spanIndex + 4), out columnSpan);
                        }
                    }

                    span = new CssGridArea(row, column, rowSpan, columnSpan);
                    return true;
                }
            }

            span = null;
            return false;
        }

        /// <summary>
        /// Converts the specified text representation of a <see cref="CssGridArea"/> to its <see cref="CssGridArea"/> equivalent. 
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <returns>
        /// A <see cref="CssGridArea"/> equivalent to the text contained in <paramref name="text"/>.
        /// </returns>
        public static CssGridArea Parse(string text)
        {
            if (TryParse(text, out var span))
            {
                return span;
            }
            return null;
        }

        /// <summary>
        /// Indicates whether the specified instances are equal.
        /// </summary>
        public static bool operator ==(CssGridArea c1, CssGridArea c2)
        {
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }
            if (c1 is null || c2 is null)
            {
                return false;
            }
            return c1.Row == c2.Row && c1.Column == c2.Column && c1.RowSpan == c2.RowSpan && c1.ColumnSpan == c2.ColumnSpan && c1.Keyword == c2.Keyword;
        }

        /// <summary>
        /// Indicates whether the specified instances are not equal.
        /// </summary>
        public static bool operator !=(CssGridArea c1, CssGridArea c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Defers to the operator, so keyword and all four numbers must match.
            return obj is CssGridArea && (CssGridArea)obj == this;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Keyword is not hashed; keyword instances all hash to 0 yet stay unequal by keyword.
            return Row.GetHashCode() ^ Column.GetHashCode() ^ RowSpan.GetHashCode() ^ ColumnSpan.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssGridArea"/>.
        /// </summary>
        public override string ToString()
        {
            // Keyword instances are written as their keyword and ignore the numbers.
            if (!string.IsNullOrEmpty(Keyword))
            {
                return base.ToString();
            }

            // Both spans are written once either differs from 1, for example 3, 2, 1, 2 gives "3 /
            // 2 / span 1 / span 2".
            if(ColumnSpan != 1 || RowSpan != 1)
            {
                return $"{Row} / {Column} / span {RowSpan} / span {ColumnSpan}";
            }

            return $"{Row} / {Column}";
        }
    }
}
