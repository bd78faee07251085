namespace C1.Diagram
{
    /// <summary>
    /// Specifies the layout direction of a diagram. The direction defines the strategy for placing the nodes 
    /// and for drawing the edges to avoid crossing.
    /// </summary>
    public enum DiagramDirection
    {
        /// <summary>
        /// Nodes are arranged from top to bottom and edges travel from sources at or near the top to targets at or near the bottom.
        /// </summary>
        TopBottom,

        /// <summary>
        /// Nodes are arranged from left to right and edges travel from sources at or near the left to targets at or near the right.
        /// </summary>
        LeftRight,

        /// <summary>
        /// Nodes are arranged from bottom to top and edges travel from sources at or near the bottom to targets at or near the top.
        /// </summary>
        BottomTop,

        /// <summary>
        /// Nodes are arranged from right to left and edges travel from sources at or near the right to targets at or near the left.
        /// </summary>
        RightLeft,
    }
}
