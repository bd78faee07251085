/*
 * Defines a diagram node: title and content labels, shape, legend item, appearance, margin and a
 * rectangle that may be null.
 */
using System.ComponentModel;
using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Provides method prototypes for <see cref="FlexDiagram"/> nodes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface INode : IDiagramElement
    {
        // elements
        ILabel Title { get; }
        ILabel Content { get; }

        // appearance
        Shape Shape { get; set; }
        string LegendItem { get; set; }
        NodeAppearance Appearance { get; set; }

        (double left, double top, double right, double bottom) Margin { get; }
        (double x, double y, double width, double height)? GetRect();

        /// <summary>
        /// This is read-only, alongside the settable Shape. FlexDiagram's NodeStyle defaults Shape
        /// to Rectangle.
        /// </summary>
        Shape ActualShape { get; }
    }
}
