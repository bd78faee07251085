namespace C1.Diagram
{
    /// <summary>
    /// Specifies the method used to route edges between nodes in the <see cref="FlexDiagram"/> control.
    /// </summary>
    public enum EdgeRouting
    {
        /// <summary>
        /// The calculated path of each edge between nodes is a spline.
        /// </summary>
        Spline,
        /// <summary>
        /// The calculated path of each edge between nodes is a spline, optimized by bundling.
        /// </summary>
        SplineBundling,
        /// <summary>
        /// The calculated path of each edge between nodes is a straight line.
        /// </summary>
        StraightLine,
        /// <summary>
        /// The calculated path of each edge between nodes is a spline.
        /// </summary>
        SugiyamaSplines,
        /// <summary>
        /// The calculated path of each edge between nodes is Rectilinear.
        /// </summary>
        Rectilinear,
        /// <summary>
        /// The path of each edge is rectilinear to the center of a target node.
        /// </summary>
        RectilinearToCenter,
        /// <summary>
        /// The calculated path of each edge between nodes is a straight line.
        /// </summary>
        None,
    }
}
