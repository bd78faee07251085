namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a linear gradient.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developer.mozilla.org/en-US/docs/Web/CSS/linear-gradient"/>.
    /// </remarks>
    public class CssLinearGradient : CssBackgroundImage
    {
        /// <summary>
        /// Crates a new instance of <see cref="CssLinearGradient"/>
        /// </summary>
        /// <param name="direction">Direction of the linear gradient.</param>
        /// <param name="gradientStops">Colors of the linear gradient.</param>
        /// <param name="repeating">If true, repeats the linear gradient.</param>
        public CssLinearGradient(CssLinearGradientDirection direction, IReadOnlyList<CssGradientStop> gradientStops, bool repeating = false) : base(repeating ? CssBackgroundImageKind.RepeatingLinearGradient : CssBackgroundImageKind.LinearGradient)
        {
            // GradientStops is stored as given; changes made to the list after construction show
            // in ToString.
            Direction = direction;
            GradientStops = gradientStops;
            Repeating = repeating;
        }

        /// <summary>
        /// Gets whether to repeat the linear gradient.
        /// </summary>
        public bool Repeating { get; private set; }

        /// <summary>
        /// Gets the <see cref="CssLinearGradientDirection"/> of the linear gradient.
        /// </summary>
        public CssLinearGradientDirection Direction { get; private set; }

        /// <summary>
        /// Gets the colors of the linear gradient.
        /// </summary>
        public IReadOnlyList<CssGradientStop> GradientStops { get; private set; }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssLinearGradient"/>.
        /// </summary>
        public override string ToString()
        {
            // A default direction is treated as "no direction" and omitted; since default has
            // Angle 0, an explicit 0deg direction is also left out when its Kind equals the
            // default Kind.
            string direction = Direction != default(CssLinearGradientDirection) ? $"{Direction}," : "";
            // Stops are joined with commas and no spaces; an offset is written only when it
            // differs from default, for example "red 20%" versus "red".
            string stops = string.Join(",", GradientStops.Select(gs => gs.Offset != default ? $"{gs.Color} {gs.Offset}" : $"{gs.Color}").ToArray());
            return $"{(Repeating ? "repeating-" : "")}linear-gradient({direction}{stops})";
        }
    }

    /// <summary>
    /// Represents a stop of linear gradient or radial gradient.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developer.mozilla.org/en-US/docs/Web/CSS/linear-gradient#color_stops" />.
    /// </remarks>
    public struct CssGradientStop
    {
        /// <summary>
        /// Creates a new instance of <see cref="CssGradientStop"/>:
        /// </summary>
        /// <param name="offset">Position of color on the axis of a gradient.</param>
        /// <param name="color">>Color of gradient color stop.</param>
        public CssGradientStop(CssLength offset, CssColor color)
        {
            // A null offset equals default and so is omitted when the gradient is written.
            Offset = offset;
            Color = color;
        }

        /// <summary>
        /// Gets the position of color on the axis of a gradient.
        /// </summary>
        public CssLength Offset { get; private set; }

        /// <summary>
        /// Gets the color of color stop.
        /// </summary>
        public CssColor Color { get; private set; }
    }
}
