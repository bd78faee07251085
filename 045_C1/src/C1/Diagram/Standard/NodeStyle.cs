using System.ComponentModel;
using C1.Chart;
using C1.Chart.Standard;

namespace C1.Diagram.Standard
{
    /// <summary>
    /// Defines the style (appearance) of the <see cref="Node"/> in the diagram.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NodeStyle : ChartStyle, INodeStyle
    {
        /// <summary>
        /// Gets or sets the shape of a node.
        /// </summary>
        [DefaultValue(Shape.Rectangle)]
        public Shape Shape { get; set; } = Shape.Rectangle;
    }
}
