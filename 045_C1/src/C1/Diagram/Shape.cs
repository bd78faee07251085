using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Defines the shapes available for nodes.
    /// </summary>
    public enum Shape
    {
        /// <summary>
        /// Sets the default (Rectangle) shape for a node.
        /// </summary>
        Default,
        /// <summary>
        /// No shape.
        /// </summary>
        None,
        /// <summary>
        /// Rectangle.
        /// </summary>
        Rectangle,
        /// <summary>
        /// RoundedRectangle.
        /// </summary>
        RoundedRectangle,
        /// <summary>
        /// Circle.
        /// </summary>
        Circle,
        /// <summary>
        /// Ellipse.
        /// </summary>
        Ellipse,
        /// <summary>
        /// Rhombus.
        /// </summary>
        Rhombus,
        /// <summary>
        /// Diamond.
        /// </summary>
        Diamond,
        /// <summary>
        /// Hexagon.
        /// </summary>
        Hexagon,
        /// <summary>
        /// Octagon.
        /// </summary>
        Octagon,
        /// <summary>
        /// House.
        /// </summary>
        House,
    }
}
