using System;
using System.ComponentModel;

namespace C1.WPF.Document
{
    /// <summary>
    /// Describes the radii of a ractangle's corners.
    /// </summary>
    public struct CornerRadius
    {
        /// <summary>
        /// The default corner radius value.
        /// </summary>
        public static readonly CornerRadius Default;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CornerRadius"/> struct using a specified uniform radius.
        /// </summary>
        /// <param name="all">The radius, applied to all corners.</param>
        public CornerRadius(double all)
        {
            // Constructors write the fields directly and bypass the negative checks in the
            // property setters, so a negative radius can enter only through a constructor.
            topLeftx = topLefty = topRightx = topRighty = bottomLeftx = bottomLefty = bottomRightx = bottomRighty = all;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CornerRadius"/> struct using specified horizontal and vertical radii.
        /// </summary>
        /// <param name="allX">The X-radius.</param>
        /// <param name="allY">The Y-radius.</param>
        public CornerRadius(double allX, double allY)
        {
            // Each corner has separate X and Y radii, allowing elliptical corners. For example,
            // CornerRadius(4, 2) gives every corner X = 4 and Y = 2, so All returns null while
            // AllX returns 4 and AllY returns 2.
            topLeftx = topRightx = bottomRightx = bottomLeftx = allX;
            topLefty = topRighty = bottomLefty = bottomRighty = allY;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CornerRadius"/> struct using specified radii for each corner.
        /// </summary>
        /// <param name="topLeftX">The X-radius of the top left corner.</param>
        /// <param name="topLeftY">The Y-radius of the top left corner.</param>
        /// <param name="topRightX">The X-radius of the top right corner.</param>
        /// <param name="topRightY">The Y-radius of the top right corner.</param>
        /// <param name="bottomLeftX">The X-radius of the bottom left corner.</param>
        /// <param name="bottomLeftY">The Y-radius of the bottom left corner.</param>
        /// <param name="bottomRightX">The X-radius of the bottom right corner.</param>
        /// <param name="bottomRightY">The Y-radius of the bottom right corner.</param>
        public CornerRadius(double topLeftX, double topLeftY, double topRightX, double topRightY, double bottomLeftX, double bottomLeftY, double bottomRightX, double bottomRightY)
        {
            topLeftx = topLeftX;
            topLefty = topLeftY;
            topRightx = topRightX;
            topRighty = topRightY;
            bottomLeftx = bottomLeftX;
            bottomLefty = bottomLeftY;
            bottomRightx = bottomRightX;
            bottomRighty = bottomRightY;
        }

        #region init
        /// <summary>
        /// Goes through the setters, so a negative radius throws ArgumentException. In that case,
        /// corners assigned earlier in this method keep their new values.
        /// </summary>
        private void SetAllX(double radius)
        {
            TopLeftX = radius;
            TopRightX = radius;
            BottomLeftX = radius;
            BottomRightX = radius;
        }
        private void SetAllY(double radius)
        {
            TopLeftY = radius;
            TopRightY = radius;
            BottomLeftY = radius;
            BottomRightY = radius;
        }
        #endregion init

        /// <summary>
        /// Gets or sets the X-radius of the top left corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="TopLeftX"/> of the top left
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double TopLeftX
        {
            get { return topLeftx; }
            set
            {
                // NaN passes this check because comparisons with NaN are false. The same is true
                // of every other corner setter.
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                topLeftx = value;
            }
        }
        /// <summary>
        /// Gets or sets the Y-radius of the top left corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="TopLeftY"/> of the top left
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double TopLeftY
        {
            get { return topLefty; }
            set
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                topLefty = value;
            }
        }
        /// <summary>
        /// Gets or sets the X-radius of the top right corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="TopRightX"/> of the top right
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double TopRightX
        {
            get { return topRightx; }
            set
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                topRightx = value;
            }
        }
        /// <summary>
        /// Gets or sets the Y-radius of the top right corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="TopRightY"/> of the top right
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double TopRightY
        {
            get { return topRighty; }
            set
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                topRighty = value;
            }
        }
        /// <summary>
        /// Gets or sets the X-radius of the bottom right corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="BottomRightX"/> of the bottom right
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double BottomRightX
        {
            get { return bottomRightx; }
            set 
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                bottomRightx = value;
            }
        }
        /// <summary>
        /// Gets or sets the Y-radius of the bottom right corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="BottomRightY"/> of the bottom right
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double BottomRightY
        {
            get { return bottomRighty; }
            set 
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                bottomRighty = value;
            }
        }
        /// <summary>
        /// Gets or sets the X-radius of the bottom left corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="BottomLeftX"/> of the bottom left
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double BottomLeftX
        {
            get { return bottomLeftx; }
            set 
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                bottomLeftx = value;
            }
        }
        /// <summary>
        /// Gets or sets the Y-radius of the bottom left corner.
        /// </summary>
        /// <value>
        /// A double representing the <see cref="BottomLeftY"/> of the bottom left
        /// corner of this <see cref="CornerRadius"/>. The CornerRadius will not
        /// acceept this value if it is less than zero. The default value is zero.
        /// </value>
        /// <exception cref="ArgumentException">The corner radius is set to a negative value.</exception>
        [DefaultValue(0)]
        public double BottomLeftY
        {
            get { return bottomLefty; }
            set 
            {
                if (value < 0.0)
                {
                    throw new ArgumentException();
                }
                bottomLefty = value;
            }
        }
        /// <summary>
        /// Gets or sets the uniform corner radius.
        /// </summary>
        /// <value>
        /// A nullable double representing the radii of all of the corners.
        /// </value>
        public double? All
        {
            get
            {
                // Compares two nullable values: if both are null they count as equal, and All
                // returns null anyway through AllX. With X = 3 and Y = 3 on every corner, All
                // returns 3; with X = 3 and Y = 5, it returns null.
                if (AllX == AllY)
                {
                    return AllX;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // Assigning null is ignored rather than clearing anything, so reading null back
                // does not mean null was stored. The same holds for AllX and AllY.
                if (value != null)
                {
                    // X is set before Y, so if the value is negative the X setter throws first and
                    // no Y radius is touched.
                    SetAllX(value.Value);
                    SetAllY(value.Value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the uniform X-radius.
        /// </summary>
        /// <value>
        /// A nullable double representing the X-radii of all of the corners.
        /// </value>
        public double? AllX
        {
            get
            {
                // Exact double equality is used, so radii that differ only by rounding make AllX
                // null.
                if (TopLeftX != TopRightX || TopLeftX != BottomLeftX || TopLeftX != BottomRightX)
                {
                    return null;
                }
                else
                {
                    return TopLeftX;
                }
            }

            set
            {
                if (value != null)
                {
                    SetAllX(value.Value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the uniform Y-radius.
        /// </summary>
        /// <value>
        /// A nullable double representing the Y-radii of all of the corners.
        /// </value>
        public double? AllY
        {
            get
            {
                if ((TopLeftY != TopRightY) || (TopLeftY != BottomLeftY) || (TopLeftY != BottomRightY))
                {
                    return null;
                }
                else
                {
                    return TopLeftY;
                }
            }

            set
            {
                if (value != null)
                {
                    SetAllY(value.Value);
                }
            }
        }

        /// <summary>Return a string representation of this <see cref="CornerRadius"/>.</summary>
        /// <returns>
        /// A <see cref="String"/> representation of this <see cref="CornerRadius"/>.
        /// </returns>
        public override String ToString()
        {
            // The text format is defined by the serializer, so any parser of this string has to
            // stay in step with it.
            return Serialization.C1Serializer.CornerRadiusToString(this);
        }
        /// <summary>
        /// Default(CornerRadius), which is also the static Default field, has all eight radii at
        /// zero.
        /// </summary>
        private double topLeftx;
        private double topLefty;
        private double topRightx;
        private double topRighty;
        private double bottomLeftx;
        private double bottomLefty;
        private double bottomRightx;
        private double bottomRighty;
    }
}
