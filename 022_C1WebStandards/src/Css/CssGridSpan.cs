namespace C1.WebStandards.Css
{

    /// <summary>
    /// Represents a span of row/column in grid element.
    /// </summary>
    public class CssGridSpan : CssValue
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CssGridSpan"/> class.
        /// </summary>
        /// <param name="index">The row/column index of the grid element.</param>
        /// <param name="span">The span value of the row/column.</param>
        public CssGridSpan(int index, int span)
        {
            // Span is not checked; the parser can produce 0 or negative values.
            Index = index;
            Span = span;
        }
        /// <summary>
        /// Keyword instances leave Index and Span at 0.
        /// </summary>
        private CssGridSpan(string keyword) : base(keyword) { }

        /// <summary>
        /// Implicit type conversion from global CSS values (initial, inherit, unset, etc.).
        /// This allows assigning global keyword values to CssGridSpan properties.
        /// </summary>
        public static implicit operator CssGridSpan(CssGlobalValue global)
        {
            return new CssGridSpan(global.Keyword);
        }

        /// <summary>
        /// Gets the index of the row/column in the grid.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Gets the span of the grid element.
        /// </summary>
        public int Span { get; }

        /// <summary>
        /// Implicit type conversion from the index specifies the starting position where the grid element should belongs to.
        /// </summary>
        /// <example>
        /// <code>
        /// CssGridSpan span = 2;
        /// </code>
        /// </example>
        public static implicit operator CssGridSpan(int index)
        {
            return new CssGridSpan(index, 1);
        }

        /// <summary>
        /// Implicit type conversion from a string that represents the grid span in text format.
        /// This allows assigning grid span as string value from CSS text.
        /// </summary>
        /// <example>
        /// <code>
        /// CssGridSpan span = "2 / span 3";
        /// </code>
        /// </example>
        public static implicit operator CssGridSpan(string spanString)
        {
            // The starting value is overwritten by TryParse, so bad text yields null, not index 0.
            var span = new CssGridSpan(0, 1);
            TryParse(spanString, out span);
            return span;
        }

        /// <summary>
        /// Tries to parse a string as a <see cref="CssGridSpan"/> instance.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <param name="span">On return, contains the <see cref="CssGridSpan"/> instance.</param>
        /// <returns>true if <paramref name="text"/> in string format was converted successfully to a <see cref="CssGridSpan"/>; otherwise, false.</returns>
        public static bool TryParse(string text, out CssGridSpan span)
        {
            // Global keywords win over numeric parsing; a null string would fail at Split below.
            if (CssGlobalValue.TryParse(text.AsSpan(), out var global))
            {
                span = (CssGridSpan)global;
                return true;
            }

            var splits = text.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            // The first part must be an integer index; non-numeric starts such as "auto" fail.
            if (splits.Length > 0 && int.TryParse(splits[0], out var index))
            {

                var gridSpan = 1;
                if (splits.Length > 1) // span: [ [ span? && [ <''grid-row-start''> | <''grid-column-start''> ] ] | auto ] /
                {
                    var spanIndex = splits[1].IndexOf("span");
                    if (spanIndex >= 0)
                    {
                        // "span N" gives the span directly; if the number fails to parse the span
                        // becomes 0.
                        int.TryParse(splits[1].Substring(spanIndex + 4), out gridSpan);
                    }
                    else if (int.TryParse(splits[1], out var value))
                    {
                        // A plain end line is turned into a span by subtraction, for example "2 /
                        // 5" gives span 3; an end that cannot be expressed as a span keeps the text.
                        if (value <= index || (index < 0) != (value < 0))
                        {
                            span = new CssGridSpan(text.Trim());
                            return true;
                        }
                        gridSpan = value - index;
                    }
                }

                span = new CssGridSpan(index, gridSpan);
                return true;
            }

            span = null;
            return false;
        }

        /// <summary>
        /// Converts the specified text representation of a <see cref="CssGridSpan"/> to its <see cref="CssGridSpan"/> equivalent. 
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <returns>
        /// A <see cref="CssGridSpan"/> equivalent to the text contained in <paramref name="text"/>.
        /// </returns>
        public static CssGridSpan Parse(string text)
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
        public static bool operator ==(CssGridSpan c1, CssGridSpan c2)
        {
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }
            if (c1 is null || c2 is null)
            {
                return false;
            }
            return c1.Index == c2.Index && c1.Span == c2.Span && c1.Keyword == c2.Keyword;
        }

        /// <summary>
        /// Indicates whether the specified instances are not equal.
        /// </summary>
        public static bool operator !=(CssGridSpan c1, CssGridSpan c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is CssGridSpan)
            {
                var c = (CssGridSpan)obj;
                return (c.Index == Index) && (c.Span == Span) && (c.Keyword == Keyword);
            }

            return false;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Keyword is not hashed, but equal instances still share a hash since equality is
            // stricter.
            return Index.GetHashCode() ^ Span.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssGridSpan"/>.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Keyword))
            {
                return base.ToString();
            }

            // Span 1 is written as the bare index, for example 2 gives "2", matching the int
            // conversion.
            if(Span == 1)
            {
                return Index.ToString();
            }

            return $"{Index} / span {Span}";
        }
    }
}
