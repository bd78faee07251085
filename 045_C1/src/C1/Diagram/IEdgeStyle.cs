using System.ComponentModel;
using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Defines the style (appearance) of the edge in the diagram.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public interface IEdgeStyle
    {
        /// <summary>
        /// Gets or sets the arrow style for the start (source) of the edge.
        /// </summary>
        ArrowStyle SourceArrow { get; set; }

        /// <summary>
        /// Gets or sets the arrow style for the end (target) of the edge.
        /// </summary>
        ArrowStyle TargetArrow { get; set; }
    }
}
