// Stand-in for the chart core's annotation contracts (C1.Chart.Annotation): how an annotation is
// attached to the chart, and the shapes that the WPF annotations (041 Annotation/*) implement.
using System.Collections.Generic;

namespace C1.Chart.Annotation
{
    /// <summary>
    /// How the position of an annotation is given: in pixels, as an offset from a data point, in
    /// data values, or as a fraction of the plot.
    /// </summary>
    public enum AnnotationAttachment
    {
        Absolute,
        DataIndex,
        DataCoordinate,
        Relative,
    }

    /// <summary>
    /// An annotation drawn as a shape with text inside.
    /// </summary>
    public interface IShape
    {
    }

    public interface IRectangle : IShape
    {
    }

    public interface ISquare : IShape
    {
    }

    /// <summary>
    /// A polygon annotation: its vertices and the point its text is centred on (none for the
    /// polygon's own centre).
    /// </summary>
    public interface IPolygon : IShape
    {
        List<_Point> Points { get; }
        _Point? ContentCenter { get; set; }
    }

    /// <summary>
    /// An annotation drawn as text.
    /// </summary>
    public interface IText
    {
    }
}
