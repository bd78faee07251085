// Stand-in for the suite's conversions of its geometry values to System.Drawing's single-precision
// ones, which the PDF graphics call.
using System.Drawing;

namespace C1.Interop
{
    public static class DrawingExtensions
    {
        public static PointF ToPointF(this Point p) => new PointF((float)p.X, (float)p.Y);

        public static RectangleF ToRectangleF(this Rect r) => new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
    }
}
