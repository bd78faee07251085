using C1.Chart;
using C1.Chart.Standard;
using System.ComponentModel;

#nullable disable

namespace C1.Diagram.Standard
{
    /// <summary>
    /// Defines the edge (link) style
    /// </summary>
    public class EdgeStyle : ChartStyle, IEdgeStyle
    {
        /// <summary>
        /// Gets or sets the shape of a start cap used in the edge.
        /// </summary>
        [DefaultValue(ArrowStyle.None)]
        public ArrowStyle SourceArrow { get; set; } = ArrowStyle.None;

        /// <summary>
        /// Gets or sets the shape of a end cap used in the edge.
        /// </summary>
        [DefaultValue(ArrowStyle.None)]
        public ArrowStyle TargetArrow { get; set; } = ArrowStyle.None;
    }
}
