namespace C1.Diagram
{
    /// <summary>
    /// Specifies the part of the diagram.
    /// </summary>
    public enum DiagramPart
    {
        /// <summary>
        /// No diagram part 
        /// </summary>
        None,
        /// <summary>
        /// Header
        /// </summary>
        Header,
        /// <summary>
        /// Footer
        /// </summary>
        Footer,
        /// <summary>
        /// Legend
        /// </summary>
        Legend,
        /// <summary>
        /// Node
        /// </summary>
        Node,
        /// <summary>
        /// Edge
        /// </summary>
        Edge,
        /// <summary>
        /// Label of edge
        /// </summary>
        EdgeLabel
    };
}
