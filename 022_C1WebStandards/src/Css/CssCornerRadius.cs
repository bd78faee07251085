using System;
using System.Collections.Generic;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a background corner radius value.
    /// </summary>
    public class CssCornerRadius : CssValue
    {
        /// <summary>
        /// Represents an uniform, circular corner radius.
        /// </summary>
        public CssCornerRadius(CssCornerValue uniformLength)
            : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        /// <summary>
        /// Represents a corner radius with different sizes.
        /// </summary>
        /// <param name="topLeft">Top-left corner radius value.</param>
        /// <param name="topRight">Top-right corner radius value.</param>
        /// <param name="bottomRight">Bottom-right corner radius value.</param>
        /// <param name="bottomLeft">Bottom-left corner radius value.</param>
        public CssCornerRadius(CssCornerValue topLeft, CssCornerValue topRight, CssCornerValue bottomRight, CssCornerValue bottomLeft)
        {
            // The four-argument constructor is the only one that sets all corners; the uniform
            // constructor forwards here, so any new corner rule belongs in this body.
            this.TopLeft = topLeft;
            this.TopRight = topRight;
            this.BottomRight = bottomRight;
            this.BottomLeft = bottomLeft;
        }

        /// <summary>
        /// Keyword-only instances leave all four corners at their default value, so corner checks
        /// on a global value compare defaults, and ToString relies on the keyword test to skip
        /// them.
        /// </summary>
        CssCornerRadius(string keyword) : base(keyword) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerRadius"/> class using a global value.
        /// </summary>
        /// <param name="global">Global value.</param>
        public static implicit operator CssCornerRadius(CssGlobalValue global)
        {
            return new CssCornerRadius(global.Keyword);
        }

        /// <summary>
        /// Gets or sets the size of the bottom-left corner radius.
        /// </summary>
        public CssCornerValue BottomLeft { get; set; }

        /// <summary>
        /// Gets or sets the size of the top-left corner radius.
        /// </summary>
        public CssCornerValue TopLeft { get; set; }

        /// <summary>
        /// Gets or sets the size of the bottom-right corner radius.
        /// </summary>
        public CssCornerValue BottomRight { get; set; }

        /// <summary>
        /// Gets or sets the size of the top-right corner radius.
        /// </summary>
        public CssCornerValue TopRight { get; set; }

        /// <summary>
        /// Gets whether the corner radius is uniform in size for all corners.
        /// </summary>
        public bool IsUniform
        {
            get
            {
                // Equality here uses the CssCornerValue operator, which compares both horizontal
                // and vertical lengths, so two corners with equal widths but different heights are
                // not uniform.
                return this.TopLeft == this.BottomRight && this.TopLeft == this.TopRight && this.TopLeft == this.BottomLeft;
            }
        }

        /// <summary>
        /// Gets whether the corner radius is a circle for all corners.
        /// </summary>
        public bool IsCircle
        {
            get
            {
                // A corner counts as a circle when its horizontal and vertical lengths match, so
                // ToString can leave out the part after the slash when every corner passes this
                // test.
                return this.TopLeft.IsCircle && this.TopRight.IsCircle && this.BottomRight.IsCircle && this.BottomLeft.IsCircle;
            }
        }

        /// <summary>
        /// Gets whether the corner radius is zero for all corners.
        /// </summary>
        public bool IsZero
        {
            get
            {
                return this.TopLeft.IsZero && this.TopRight.IsZero && this.BottomRight.IsZero && this.BottomLeft.IsZero;
            }
        }

        /// <summary>
        /// Compares this instance with a specified value to determine whether they are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CssCornerRadius radius)
            {
                // Equals compares Keyword as well as corners, so two instances made from
                // different global values do not compare equal.
                return radius.Keyword == this.Keyword && radius.TopLeft == this.TopLeft && radius.TopRight == this.TopRight && radius.BottomRight == this.BottomRight && radius.BottomLeft == this.BottomLeft;
            }

            return false;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the four corner hashes is order-blind, so radii whose corners are only
            // rearranged hash alike; Equals still tells them apart.
            return this.TopLeft.GetHashCode() ^ this.TopRight.GetHashCode() ^ this.BottomRight.GetHashCode() ^ this.BottomLeft.GetHashCode();
        }

        /// <summary>
        /// Compares two corner radius instances for equality.
        /// </summary>
        public static bool operator ==(CssCornerRadius c1, CssCornerRadius c2)
        {
            // Both sides are cast to object so this check compares references and does not call
            // this operator again.
            if ((object)c1 == (object)c2)
            {
                return true;
            }

            if (((object)c1 == null) || ((object)c2 == null))
            {
                return false;
            }

            // Like Equals, this compares Keyword as well as corners.
            return c1.Keyword == c2.Keyword && c1.TopLeft == c2.TopLeft && c1.TopRight == c2.TopRight && c1.BottomRight == c2.BottomRight && c1.BottomLeft == c2.BottomLeft;
        }

        /// <summary>
        /// Compares two corner radius instances for inequality.
        /// </summary>
        public static bool operator !=(CssCornerRadius c1, CssCornerRadius c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerRadius"/> class.
        /// </summary>
        public static implicit operator CssCornerRadius(CssLength uniformLength)
        {
            return new CssCornerRadius((CssCornerValue)uniformLength);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerRadius"/> class.
        /// </summary>
        public static implicit operator CssCornerRadius(CssCornerValue uniformLength)
        {
            return new CssCornerRadius(uniformLength);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerRadius"/> class.
        /// </summary>
        public static implicit operator CssCornerRadius((CssCornerValue topLeft, CssCornerValue topRight, CssCornerValue bottomRight, CssCornerValue bottomLeft) cornerValues)
        {
            return new CssCornerRadius(cornerValues.topLeft, cornerValues.topRight, cornerValues.bottomRight, cornerValues.bottomLeft);
        }

        /// <summary>
        /// Parses a corner radius from a string into a new instance of the <see cref="CssCornerRadius"/> class.
        /// </summary>
        public static implicit operator CssCornerRadius(string cornerRadiusString)
        {
            // The parse result is discarded, so a failed parse returns null rather than throwing.
            TryParse(cornerRadiusString, out var result);
            return result;
        }

        /// <summary>
        /// Attempts to parse a corner radius from a string into a new instance of the <see cref="CssCornerRadius"/> class.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <param name="cornerRadius">When this method returns, contains a new instance of the <see cref="CssCornerRadius"/> class.</param>
        /// <returns>True if the text was parsed correctly.</returns>
        public static bool TryParse(string text, out CssCornerRadius cornerRadius)
        {
            // Global keywords are tested before splitting, so text such as a global keyword never
            // reaches the length parser.
            if (CssGlobalValue.TryParse(text.AsSpan(), out var global))
            {
                cornerRadius = (CssCornerRadius)global;
                return true;
            }

            // A slash divides horizontal radii from vertical radii; empty pieces are dropped, so
            // "10px /" gives one piece and parses as circular corners.
            string[] split = text?.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                // A null text leaves split null, so both length tests fail and the method returns
                // false.
                if (split?.Length == 1)
                {
                    var (topLeft, topRight, bottomRight, bottomLeft) = ParseCornerRadiusRow(split[0]);

                    cornerRadius = new CssCornerRadius(topLeft, topRight, bottomRight, bottomLeft);

                    return true;
                }
                else if (split?.Length == 2)
                {
                    // Each side expands separately to four values, then the pieces pair up per corner,
                    // e.g. "10px 20px / 5px" gives top-left (10px, 5px) and top-right (20px, 5px).
                    var (topLeft1, topRight1, bottomRight1, bottomLeft1) = ParseCornerRadiusRow(split[0]);
                    var (topLeft2, topRight2, bottomRight2, bottomLeft2) = ParseCornerRadiusRow(split[1]);

                    cornerRadius = new CssCornerRadius(
                        new CssCornerValue(topLeft1, topLeft2),
                        new CssCornerValue(topRight1, topRight2),
                        new CssCornerValue(bottomRight1, bottomRight2),
                        new CssCornerValue(bottomLeft1, bottomLeft2));

                    return true;
                }
            }
            catch (ArgumentException)
            {
                // A row with zero or more than four lengths falls through and returns false.
            }

            // Three or more slash pieces fall through to here and return false.
            cornerRadius = null;
            return false;
        }

        internal static CssCornerRadius Parse(string text)
        {
            if (TryParse(text, out var result))
            {
                return result;
            }

            return null;
        }

        internal static CssCornerRadius Create(double uniformRadius)
        {
            return Create(uniformRadius, uniformRadius, uniformRadius, uniformRadius);
        }

        internal static CssCornerRadius Create(double topLeft, double topRight, double bottomRight, double bottomLeft)
        {
            return new CssCornerRadius((CssCornerValue)topLeft, (CssCornerValue)topRight, (CssCornerValue)bottomRight, (CssCornerValue)bottomLeft);
        }

        /// <summary>
        /// Returns a string description of the corner radius.
        /// </summary>
        public override string ToString()
        {
            // Global-keyword instances are written as their keyword, since their corners hold no
            // parsed lengths.
            if (!string.IsNullOrWhiteSpace(this.Keyword))
            {
                return base.ToString();
            }

            if (this.IsUniform)
            {
                // All four corners are equal and circular, so one length is enough, e.g. "10px".
                if (this.IsCircle)
                {
                    return this.TopLeft.Horizontal.ToString();
                }

                // Uniform but elliptical corners write one horizontal and one vertical length,
                // e.g. "10px / 5px".
                return $"{this.TopLeft.Horizontal} / {this.TopLeft.Vertical}";
            }

            if (this.IsCircle)
            {
                // Corners differ but each is circular, so only the horizontal row is written, and
                // it reads back the same through the one-piece parse.
                return $"{this.TopLeft.Horizontal} {this.TopRight.Horizontal} {this.BottomRight.Horizontal} {this.BottomLeft.Horizontal}";
            }

            return $"{this.TopLeft.Horizontal} {this.TopRight.Horizontal} {this.BottomRight.Horizontal} {this.BottomLeft.Horizontal} / {this.TopLeft.Vertical} {this.TopRight.Vertical} {this.BottomRight.Vertical} {this.BottomLeft.Vertical}";
        }

        /// <summary>
        /// Expands one row of 1 to 4 lengths to the top-left, top-right, bottom-right, bottom-left
        /// order, e.g. "1px 2px 3px" gives (1px, 2px, 3px, 2px).
        /// </summary>
        private static (CssLength topLeft, CssLength topRight, CssLength bottomRight, CssLength bottomLeft) ParseCornerRadiusRow(string text)
        {
            // Splitting on single spaces with no options leaves empty pieces for repeated spaces;
            // the loop below skips any piece that does not parse as a length.
            var split = text?.Split(' ', StringSplitOptions.None);

            var values = new List<CssLength>();

            // Any token that does not parse is silently dropped instead of failing the whole row.
            foreach (var item in split)
            {
                if (CssLength.TryParse(item.AsSpan(), out var length))
                {
                    values.Add(length);
                }
            }

            if (values.Count == 1)
            {
                return (values[0].Value, values[0].Value, values[0].Value, values[0].Value);
            }

            if (values.Count == 2)
            {
                // With two values the first sets the top-left and bottom-right corners and the
                // second sets the top-right and bottom-left corners.
                return (values[0].Value, values[1].Value, values[0].Value, values[1].Value);
            }

            if (values.Count == 3)
            {
                return (values[0].Value, values[1].Value, values[2].Value, values[1].Value);
            }

            if (values.Count == 4)
            {
                return (values[0].Value, values[1].Value, values[2].Value, values[3].Value);
            }

            // Zero or more than four parsed lengths throw here; TryParse catches this and returns
            // false for such text.
            throw new ArgumentException(nameof(text));
        }
    }
}
