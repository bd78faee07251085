namespace C1.Schedule
{
    /// <summary>
    /// Specifies the fill styles for the <see cref="C1BrushInfo"/> objects.
    /// </summary>
    public enum C1BrushStyleEnum
    {
        /// <summary>
        /// Transparent. Nothing drawns in the closed figure.
        /// </summary>
        Transparent,
        /// <summary>
        /// Solid fill.
        /// </summary>
        Solid,
        /// <summary>
        /// Upward diagonal stripes.
        /// </summary>
        BackwardDiagonal,
        /// <summary>
        /// Vertical and horizontal stripes in equal boldness, crossing each other.
        /// </summary>
        Cross,
        /// <summary>
        /// Upward diagonal stripes and downward diagonal stripes, crossing each other.
        /// </summary>
        DiagonalCross,
        /// <summary>
        /// Downward diagonal stripes.
        /// </summary>
        ForwardDiagonal,
        /// <summary>
        /// Horizontal stripes.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Vertical stripes.
        /// </summary>
        Vertical,
        /// <summary>
        /// Wave-looking pattern.
        /// </summary>
        Wave,
        /// <summary>
        /// Zigzag-looking pattern.
        /// </summary>
        ZigZag,
        /// <summary>
        /// Diagonal stripes with in a 20 percent interval.
        /// </summary>
        Percent20,
        /// <summary>
        /// Forward diagonal gradient stripes.
        /// </summary>
        GradientForwardDiagonal,
        /// <summary>
        /// Backward diagonal gradient stripes.
        /// </summary>
        GradientBackwardDiagonal,
        /// <summary>
        /// Vertical gradient stripes.
        /// </summary>
        GradientVertical,
        /// <summary>
        /// Horizontal gradient stripes.
        /// </summary>
        GradientHorizontal,
        /// <summary>
        /// Dashes.
        /// </summary>
        Dash,
        /// <summary>
        /// Dots.
        /// </summary>
        Dot,
        /// <summary>
        /// Short hatch strokes.
        /// </summary>
        Hashing,
    }
}
