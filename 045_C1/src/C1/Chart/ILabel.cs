/*
 * Defines a label that pairs text with an image, each with its own alignment, arranged along a
 * Direction.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace C1.Chart
{
    /// <summary>
    /// Provides method prototypes for labels of <see cref="C1.Diagram.INode"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Naming", "CA1716")]
    public interface ILabel
    {
        Direction Direction { get; set; }
        /// <summary>
        /// Decides whether the image or the text comes first along Direction.
        /// </summary>
        LabelOrder Order { get; set; }
        string Text { get; set; }
        ContentAlignment TextAlignment { get; set; }
        object Image { get; set; }
        ContentAlignment ImageAlignment { get; set; }
        (double width, double height) ImageSize { get; set; }
    }
}
