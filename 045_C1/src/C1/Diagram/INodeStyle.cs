using System.ComponentModel;

namespace C1.Diagram
{
    /// <summary>
    /// Defines the style (appearance) of the <see cref="Node"/> in the diagram.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public interface INodeStyle
    {
        /// <summary>
        /// Gets or sets the shape of a node.
        /// </summary>
        Shape Shape { get; set; }
    }
}
