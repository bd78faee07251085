/*
 * Defines a diagram edge: its two end nodes, the arrow style at each end and its text.
 */
using System.ComponentModel;
using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Provides method prototypes for <see cref="FlexDiagram"/> edges.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IEdge : IDiagramElement
    {
        INode Source { get; set; }
        INode Target { get; set; }
        ArrowStyle SourceArrow { get; set; }
        ArrowStyle TargetArrow { get; set; }
        string Text { get; set; }


        /// <summary>
        /// These are read-only counterparts of SourceArrow and TargetArrow. ArrowRenderer.Draw
        /// throws for Default and None.
        /// </summary>
        ArrowStyle ActualSourceArrow { get; }
        ArrowStyle ActualTargetArrow { get; }
    }
}
