namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a radius of either a circle, or an ellipse.
    /// </summary>
    public struct CssCornerValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerValue"/> struct.
        /// </summary>
        public CssCornerValue(CssLength length)
            : this(length, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerValue"/> struct.
        /// </summary>
        public CssCornerValue(CssLength horizontal, CssLength vertical)
        {
            // Both lengths are fixed at construction and cannot change afterwards, which keeps the
            // hash code stable.
            this.Horizontal = horizontal;
            this.Vertical = vertical;
        }

        /// <summary>
        /// Gets the horizontal corner radius.
        /// </summary>
        public CssLength Horizontal { get; }

        /// <summary>
        /// Gets the vertical corner radius.
        /// </summary>
        public CssLength Vertical { get; }

        /// <summary>
        /// Gets whether the corner value is zero in size.
        /// </summary>
        public bool IsZero
        {
            get
            {
                // Zero means both axes equal a zero length, so a corner with one zero axis is not
                // zero.
                return this.Horizontal == (CssLength)0d && this.Vertical == (CssLength)0d;
            }
        }

        /// <summary>
        /// Gets whether the corner value is circle-shaped.
        /// </summary>
        public bool IsCircle
        {
            get
            {
                // Circular means both axes are equal; the one-length constructor and the implicit
                // conversions always produce circular corners.
                return this.Horizontal == this.Vertical;
            }
        }

        /// <summary>
        /// Gets whether the corner value is a absolutely sized, and not relative to element size.
        /// </summary>
        public bool IsAbsolute
        {
            get
            {
                // The corner is absolute only when both axes are absolute lengths.
                return this.Horizontal.IsAbsolute && this.Vertical.IsAbsolute;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerValue"/> class.
        /// </summary>
        public static implicit operator CssCornerValue(double length)
        {
            return new CssCornerValue((CssLength)length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerValue"/> class.
        /// </summary>
        public static implicit operator CssCornerValue(CssLength length)
        {
            return new CssCornerValue(length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssCornerValue"/> class.
        /// </summary>
        public static implicit operator CssCornerValue((CssLength x, CssLength y) cornerValue)
        {
            return new CssCornerValue(cornerValue.x, cornerValue.y);
        }

        /// <summary>
        /// Compares if two CssCornerValue values are equal to each other.
        /// </summary>
        /// <param name="c1">CssCornerValue 1</param>
        /// <param name="c2">Another CssCornerValue, which should be compared to this one.</param>
        /// <returns>True, if both CssCornerValue values are equal.</returns>
        public static bool operator ==(CssCornerValue c1, CssCornerValue c2)
        {
            // Both axes must match; the comparison relies on CssLength equality.
            return c1.Horizontal == c2.Horizontal && c1.Vertical == c2.Vertical;
        }

        /// <summary>
        /// Compares if two CssCornerValue values are different from each other.
        /// </summary>
        /// <param name="c1">CssCornerValue 1</param>
        /// <param name="c2">Another CssCornerValue, which should be compared to this one.</param>
        /// <returns>False, if both CssCornerValue values are equal.</returns>
        public static bool operator !=(CssCornerValue c1, CssCornerValue c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Compares this instance with a specified value to determine whether they are equal.
        /// </summary>
        /// <param name="obj">Value to be compared with the current corner value.</param>
        /// <returns>True, if both values are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is CssCornerValue cornerValue)
            {
                if (cornerValue.Horizontal == this.Horizontal && cornerValue.Vertical == this.Vertical)
                {
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Null-conditional access gives an unset length a hash of zero, so a default struct
            // can still be hashed.
            return (this.Horizontal?.GetHashCode() ?? 0) ^ (this.Vertical?.GetHashCode() ?? 0);
        }
    }
}
