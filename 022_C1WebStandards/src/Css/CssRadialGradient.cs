namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a radial gradient.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developer.mozilla.org/en-US/docs/Web/CSS/radial-gradient"/>.
    /// </remarks>
    public class CssRadialGradient : CssBackgroundImage
    {
        /// <summary>
        /// Crates a new instance of <see cref="CssRadialGradient"/>
        /// </summary>
        /// <param name="definition">Definition of the radial gradient.</param>
        /// <param name="gradientStops">Colors of the radial gradient.</param>
        /// <param name="repeating">If true, repeats the radial gradient.</param>
        public CssRadialGradient(CssRadialGradientDefinition definition, IReadOnlyList<CssGradientStop> gradientStops, bool repeating = false) : base(repeating ? CssBackgroundImageKind.RepeatingRadialGradient : CssBackgroundImageKind.RadialGradient)
        {
            // As with linear gradients, the stop list is stored as given.
            Definition = definition;
            GradientStops = gradientStops;
            Repeating = repeating;
        }

        /// <summary>
        /// Gets whether to repeat the radial gradient.
        /// </summary>
        public bool Repeating { get; private set; }
        
        /// <summary>
        /// Gets the <see cref="CssRadialGradientDefinition"/> of the radial gradient.
        /// </summary>
        public CssRadialGradientDefinition Definition { get; private set; }

        /// <summary>
        /// Gets the colors of the radial gradient.
        /// </summary>
        public IReadOnlyList<CssGradientStop> GradientStops { get; private set; }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssRadialGradient"/>.
        /// </summary>
        public override string ToString()
        {
            // A definition equal to default is omitted; since equality compares only Shape and Size,
            // the written form is also compared so that a position alone is still written.
            string definition = Definition != default(CssRadialGradientDefinition) || $"{Definition}" != $"{default(CssRadialGradientDefinition)}" ? $"{Definition}," : "";
            // Stops are written the same way as in linear gradients: offset only when set, joined
            // by commas without spaces.
            string stops = string.Join(",", GradientStops.Select(gs => gs.Offset != default ? $"{gs.Color} {gs.Offset}" : $"{gs.Color}").ToArray());
            return $"{(Repeating ? "repeating-" : "")}radial-gradient({definition}{stops})";
        }
    }
}
