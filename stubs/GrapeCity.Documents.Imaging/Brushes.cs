// Stand-in for GcImaging's brushes and pen (GrapeCity.Documents.Drawing: Brush, SolidBrush,
// LinearGradientBrush, RadialGradientBrush, Pen): the colours and points a fill or stroke is made
// with, which they keep.
using System.Drawing;

namespace GrapeCity.Documents.Drawing
{
    public abstract class Brush
    {
    }

    public class SolidBrush : Brush
    {
        public SolidBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    /// <summary>
    /// A gradient between two colours, from a start point to an end point given as fractions of the
    /// filled area (left to right when not given).
    /// </summary>
    public class LinearGradientBrush : Brush
    {
        public LinearGradientBrush(Color startColor, Color endColor)
            : this(startColor, new PointF(0, 0), endColor, new PointF(1, 0))
        {
        }

        public LinearGradientBrush(Color startColor, PointF startPoint, Color endColor, PointF endPoint)
        {
            StartColor = startColor;
            StartPoint = startPoint;
            EndColor = endColor;
            EndPoint = endPoint;
        }

        public Color StartColor { get; set; }
        public PointF StartPoint { get; set; }
        public Color EndColor { get; set; }
        public PointF EndPoint { get; set; }
    }

    /// <summary>
    /// A gradient from a colour at the centre (a fraction of the filled area) to a colour at its
    /// edge.
    /// </summary>
    public class RadialGradientBrush : Brush
    {
        public RadialGradientBrush(Color centerColor, Color edgeColor, PointF center)
        {
            CenterColor = centerColor;
            EdgeColor = edgeColor;
            Center = center;
        }

        public Color CenterColor { get; set; }
        public Color EdgeColor { get; set; }
        public PointF Center { get; set; }
    }

    /// <summary>
    /// How lines are stroked.
    /// </summary>
    public class Pen
    {
    }
}
