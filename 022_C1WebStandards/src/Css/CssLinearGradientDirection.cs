using System.Globalization;
using System.Text.RegularExpressions;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a linear gradient direction.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developer.mozilla.org/en-US/docs/Web/CSS/linear-gradient#values"/>.
    /// </remarks>
    public struct CssLinearGradientDirection
    {
        /// <summary>
        /// Keyword directions fix Angle at 0 so equality works on Kind alone for them.
        /// </summary>
        private CssLinearGradientDirection(CssLinearGradientDirectionKind kind)
        {
            Kind = kind;
            Angle = 0;
        }

        /// <summary>
        /// Creates a new instance of <see cref="CssLinearGradientDirection"/>.
        /// </summary>
        /// <param name="angle">Angle to gradient direction in degrees.</param>
        public CssLinearGradientDirection(double angle)
        {
            Kind = CssLinearGradientDirectionKind.Degrees;
            Angle = angle;
        }

        /// <summary>
        /// Gets the <see cref="CssLinearGradientDirectionKind"/>
        /// </summary>
        public CssLinearGradientDirectionKind Kind { get; }

        /// <summary>
        /// Gets the angle to gradient direction.
        /// </summary>
        public double Angle { get; }

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to top.
        /// </summary>
        public static CssLinearGradientDirection Top { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.Top);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to top right.
        /// </summary>
        public static CssLinearGradientDirection TopRight { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.TopRight);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to right.
        /// </summary>
        public static CssLinearGradientDirection Right { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.Right);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to bottom right.
        /// </summary>
        public static CssLinearGradientDirection BottomRight { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.BottomRight);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to bottom.
        /// </summary>
        public static CssLinearGradientDirection Bottom { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.Bottom);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to bottom left.
        /// </summary>
        public static CssLinearGradientDirection BottomLeft { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.BottomLeft);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to left.
        /// </summary>
        public static CssLinearGradientDirection Left { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.Left);

        /// <summary>
        /// Gets a <see cref="CssLinearGradientDirection"/> instance for linear gradient direction: to top left.
        /// </summary>
        public static CssLinearGradientDirection TopLeft { get; private set; } = new CssLinearGradientDirection(CssLinearGradientDirectionKind.TopLeft);

        /// <summary>
        /// Implicit type conversion from angle to gradient direction in degrees.
        /// </summary>
        public static implicit operator CssLinearGradientDirection(double lengthValue)
        {
            return new CssLinearGradientDirection(lengthValue);
        }

        /// <summary>
        /// Implicit type conversion from text representation of <see cref="CssLinearGradientDirection"/> to <see cref="CssLinearGradientDirection"/> instance.
        /// </summary>
        public static implicit operator CssLinearGradientDirection(string lengthString)
        {
            // An unparseable string leaves the default value, which has Angle 0 and the default
            // Kind.
            var color = new CssLinearGradientDirection();
            TryParse(lengthString, out color);
            return color;
        }

        /// <summary>
        /// The anchors bind only to their own alternative: "^...deg" needs the degrees at the
        /// start, "to ...$" needs the direction at the end, so trailing or leading text on the
        /// other side can still match. Degrees accept only whole non-negative numbers.
        /// </summary>
        private static Regex DIRECTION_VALUES_REGEX = new Regex(@"^(?<degrees>\d+)deg|to(\s(?<direction>top|bottom|right|left))+$", RegexOptions.Compiled);

        /// <summary>
        /// Tries to parse the text and convert to a <see cref="CssLinearGradientDirection"/> instance.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <param name="direction">On return, contains the <see cref="CssLinearGradientDirection"/> instance.</param>
        /// <returns>true if <paramref name="text"/> in string format was converted successfully to a <see cref="CssLinearGradientDirection"/>; otherwise, false.</returns>
        public static bool TryParse(string text, out CssLinearGradientDirection direction)
        {
            // Null, empty or whitespace text fails before the regex is run.
            if (string.IsNullOrWhiteSpace(text))
            {
                direction = default;
                return false;
            }

            text = text.Trim();

            var matches = DIRECTION_VALUES_REGEX.Matches(text);
            if (matches.Count > 0)
            {
                if (matches[0].Groups["degrees"].Success)
                {
                    // The degree digits come from \d+, so double.Parse sees only ASCII digits and
                    // does not depend on the culture.
                    direction = double.Parse(matches[0].Groups["degrees"].Captures[0].Value);
                    return true;
                }

                if (matches[0].Groups["direction"].Success)
                {
                    // Every repeated "to" word is captured, for example "to top right" gives
                    // ["top", "right"].
                    var matchDirection = matches[0].Groups["direction"].Captures.Cast<Capture>().Select(c => c.Value).ToList();
                    // One word maps to a side; direction words are matched case-sensitively, so
                    // "to Top" does not match here.
                    if (matchDirection.Count == 1)
                    {
                        if (matchDirection[0] == "top")
                        {
                            direction = Top;
                            return true;
                        }
                        if (matchDirection[0] == "right")
                        {
                            direction = Right;
                            return true;
                        }
                        if (matchDirection[0] == "bottom")
                        {
                            direction = Bottom;
                            return true;
                        }
                        if (matchDirection[0] == "left")
                        {
                            direction = Left;
                            return true;
                        }
                    }
                    else if (matchDirection.Count == 2)
                    {
                        // With two words the order does not matter, so "to right top" also maps to
                        // TopRight; pairs such as "top bottom" fall through and fail.
                        if (matchDirection.Contains("top") && matchDirection.Contains("right"))
                        {
                            direction = TopRight;
                            return true;
                        }
                        if (matchDirection.Contains("bottom") && matchDirection.Contains("right"))
                        {
                            direction = BottomRight;
                            return true;
                        }
                        if (matchDirection.Contains("bottom") && matchDirection.Contains("left"))
                        {
                            direction = BottomLeft;
                            return true;
                        }
                        if (matchDirection.Contains("top") && matchDirection.Contains("left"))
                        {
                            direction = TopLeft;
                            return true;
                        }
                    }
                }
            }

            // Failure returns an angle of 0, the same value the implicit string conversion yields
            // on bad input.
            direction = 0;
            return false;
        }

        /// <summary>
        /// Converts the specified string representation to its <see cref="CssLinearGradientDirection"/> equivalent and returns it.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <returns>A <see cref="CssLinearGradientDirection"/> equivalent to the text contained in <paramref name="text"/>, or <see langword="null"/> if it cannot be parsed.</returns>
        public static CssLinearGradientDirection? Parse(string text)
        {
            if (TryParse(text, out var direction))
            {
                return direction;
            }
            return null;
        }

        /// <summary>
        /// Indicates whether the specified instances are equal.
        /// </summary>
        public static bool operator ==(CssLinearGradientDirection c1, CssLinearGradientDirection c2)
        {
            // Kind is compared as well as Angle, so a keyword direction never equals a degree
            // direction even though both have Angle 0.
            return c1.Kind == c2.Kind && c1.Angle == c2.Angle;
        }

        /// <summary>
        /// Indicates whether the specified instances are not equal.
        /// </summary>
        public static bool operator !=(CssLinearGradientDirection c1, CssLinearGradientDirection c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CssLinearGradientDirection)
            {
                var c = (CssLinearGradientDirection)obj;
                return c.Kind == Kind && c.Angle == Angle;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return Kind.GetHashCode() ^ Angle.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssLinearGradientDirection"/>.
        /// </summary>
        public override string ToString()
        {
            switch (Kind)
            {
                case CssLinearGradientDirectionKind.Top:
                    return "to top";
                case CssLinearGradientDirectionKind.TopRight:
                    return "to top right";
                case CssLinearGradientDirectionKind.Right:
                    return "to right";
                case CssLinearGradientDirectionKind.BottomRight:
                    return "to bottom right";
                case CssLinearGradientDirectionKind.Bottom:
                    return "to bottom";
                case CssLinearGradientDirectionKind.BottomLeft:
                    return "to bottom left";
                case CssLinearGradientDirectionKind.Left:
                    return "to left";
                case CssLinearGradientDirectionKind.TopLeft:
                    return "to top left";
                // Degrees and any unknown Kind are written with the invariant culture so the
                // decimal separator is always a dot, for example 45.5 gives "45.5deg".
                case CssLinearGradientDirectionKind.Degrees:
                default:
                    return $"{Angle.ToString(CultureInfo.InvariantCulture)}deg";
            }
        }
    }
}
