using System.Text;
using System.Text.RegularExpressions;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a radial gradient definition.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developer.mozilla.org/en-US/docs/Web/CSS/radial-gradient"/>.
    /// </remarks>
    public struct CssRadialGradientDefinition
    {
        /// <summary>
        /// Creates a new instance of <see cref="CssRadialGradientDefinition"/>
        /// </summary>
        public CssRadialGradientDefinition(CssRadialGradientShape? shape, CssRadialGradientSize? size, CssLength positionX, CssLength positionY)
        {
            Shape = shape;
            Size = size;
            PositionX = positionX;
            PositionY = positionY;
        }

        /// <summary>
        /// Gets the shape of the radial gradient.
        /// </summary>
        public CssRadialGradientShape? Shape { get; }

        /// <summary>
        /// Gets the size of the radial gradient.
        /// </summary>
        public CssRadialGradientSize? Size { get; }

        /// <summary>
        /// Gets the horizontal axis of the center.
        /// </summary>
        public CssLength PositionX { get; }

        /// <summary>
        /// Gets the vertical axis of the center.
        /// </summary>
        public CssLength PositionY { get; }

        /// <summary>
        /// Implicit type conversion from text representation of <see cref="CssRadialGradientDefinition"/> to <see cref="CssRadialGradientDefinition"/> instance.
        /// </summary>
        public static implicit operator CssRadialGradientDefinition(string radialDefinitionString)
        {
            // An unparseable string leaves the default, with no shape, size or position.
            var color = new CssRadialGradientDefinition();
            TryParse(radialDefinitionString, out color);
            return color;
        }

        /// <summary>
        /// Every part is optional, so text made only of whitespace still matches; an explicit
        /// position is two length tokens separated by single spaces, and "at" must be followed by one
        /// space.
        /// </summary>
        private static Regex RADIAL_DEFINITION_REGEX = new Regex(@"^\s*(?<shape>circle|ellipse)?\s*(?<size>farthest-corner|closest-side|closest-corner|farthest-side)?\s*(at (?<position>center|(?<positionx>[\w.%-]*) (?<positiony>[\w.%-]*)))?$", RegexOptions.Compiled);

        /// <summary>
        /// Tries to parse the text and convert to a <see cref="CssRadialGradientDefinition"/> instance.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <param name="definition">On return, contains the <see cref="CssRadialGradientDefinition"/> instance.</param>
        /// <returns>true if <paramref name="text"/> in string format was converted successfully to a <see cref="CssRadialGradientDefinition"/>; otherwise, false.</returns>
        public static bool TryParse(string text, out CssRadialGradientDefinition definition)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                definition = default;
                return false;
            }

            // The text is not trimmed first; the regex allows leading whitespace but nothing after
            // the position.
            var match = RADIAL_DEFINITION_REGEX.Match(text);
            if (match.Success)
            {
                var shapeValue = match.Groups["shape"];
                var sizeValue = match.Groups["size"];

                CssRadialGradientShape? shape = null;
                // An absent group has an empty value, which falls to default and leaves the shape
                // null.
                switch (shapeValue.Value)
                {
                    case "ellipse":
                        shape = CssRadialGradientShape.Ellipse;
                        break;

                    case "circle":
                        shape = CssRadialGradientShape.Circle;
                        break;

                    default:
                        break;
                }

                CssRadialGradientSize? size = null;
                switch (sizeValue.Value)
                {
                    case "farthest-corner":
                        size = CssRadialGradientSize.FarthestCorner;
                        break;

                    case "closest-side":
                        size = CssRadialGradientSize.ClosestSide;
                        break;

                    case "closest-corner":
                        size = CssRadialGradientSize.ClosestCorner;
                        break;

                    case "farthest-side":
                        size = CssRadialGradientSize.FarthestSide;
                        break;

                    default:
                        break;
                }

                CssLength positionX = null;
                CssLength positionY = null;
                var positionValue = match.Groups["position"];
                if (positionValue.Success)
                {
                    // "center" is stored as 50% on both axes, so it is written back as "at 50%
                    // 50%".
                    if (positionValue.Value == "center")
                    {
                        positionX = new CssLength(50, CssLengthUnit.Percent);
                        positionY = new CssLength(50, CssLengthUnit.Percent);
                    }
                    else
                    {
                        var positionXValue = match.Groups["positionx"];
                        if (positionXValue.Success)
                        {
                            // A token that cannot be parsed as a length leaves that axis null;
                            // ToString later writes 50% for it.
                            CssLength.TryParse(positionXValue.Value.AsSpan(), out positionX);
                        }

                        var positionYValue = match.Groups["positiony"];
                        if (positionYValue.Success)
                        {
                            CssLength.TryParse(positionYValue.Value.AsSpan(), out positionY);
                        }
                    }
                }

                // Any matching text succeeds, even when every part came out null.
                definition = new CssRadialGradientDefinition(shape, size, positionX, positionY);
                return true;
            }

            definition = default;
            return false;
        }

        /// <summary>
        /// Converts the specified string representation to its <see cref="CssRadialGradientDefinition"/> equivalent and returns it.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <returns>A <see cref="CssRadialGradientDefinition"/> equivalent to the text contained in <paramref name="text"/>, or <see langword="null"/> if it cannot be parsed.</returns>
        public static CssRadialGradientDefinition? Parse(string text)
        {
            if (TryParse(text, out var definition))
            {
                return definition;
            }
            return null;
        }

        /// <summary>
        /// Indicates whether the specified instances are equal.
        /// </summary>
        public static bool operator ==(CssRadialGradientDefinition c1, CssRadialGradientDefinition c2)
        {
            // Position is not compared, so two definitions that differ only in centre are equal.
            return c1.Shape == c2.Shape && c1.Size == c2.Size;
        }

        /// <summary>
        /// Indicates whether the specified instances are not equal.
        /// </summary>
        public static bool operator !=(CssRadialGradientDefinition c1, CssRadialGradientDefinition c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CssRadialGradientDefinition definition)
            {
                return definition.Shape == Shape && definition.Size == Size;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same fields as equality, so hashing stays consistent with it.
            return Shape.GetHashCode() ^ Size.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssRadialGradientDefinition"/>.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (Shape.HasValue)
            {
                // Any shape value other than Circle is written as "ellipse".
                sb.Append(Shape == CssRadialGradientShape.Circle ? "circle" : "ellipse");
            }

            if (Size.HasValue)
            {
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }

                switch (Size.Value)
                {
                    case CssRadialGradientSize.FarthestCorner:
                        sb.Append("farthest-corner");
                        break;

                    case CssRadialGradientSize.ClosestSide:
                        sb.Append("closest-side");
                        break;

                    case CssRadialGradientSize.ClosestCorner:
                        sb.Append("closest-corner");
                        break;

                    case CssRadialGradientSize.FarthestSide:
                        sb.Append("farthest-side");
                        break;

                    default:
                        break;
                }
            }

            // A missing axis is written as 50%, so a definition with only X set gives, for
            // example, "at 10px 50%".
            if (PositionX != default || PositionY != default)
            {
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }

                sb.Append($"at {(PositionX ?? new CssLength(50, CssLengthUnit.Percent))} {(PositionY ?? new CssLength(50, CssLengthUnit.Percent))}");
            }

            return sb.ToString();
        }
    }
}
