namespace C1.Chart
{
    /// <summary>
    /// Specifies the style of an arrow at the end of an edge.
    /// </summary>
    public enum ArrowStyle
    {
        /// <summary>
        /// The default arrow style.
        /// </summary>
        Default,
        /// <summary>
        /// No arrow.
        /// </summary>
        None,
        /// <summary>
        /// Normal arrow.
        /// </summary>
        Normal,
        /// <summary>
        /// Tee arrow.
        /// </summary>
        Tee,
        /// <summary>
        /// Diamond arrow.
        /// </summary>
        Diamond,
        /// <summary>
        /// Generalization arrow.
        /// </summary>
        Generalization,
    }
}
