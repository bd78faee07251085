// Stand-in for the ellipse-part geometry of the document engine's shapes (C1.Document.EllipsePartShape),
// written from the GcPdf graphics, which fills an ellipse as four quarter arcs starting at the
// left middle point of its bounds: angles run clockwise from that point, in degrees.
using System;
using C1.Document.Util;
using C1.Interop;

namespace C1.Document
{
    public static class EllipsePartShape
    {
        /// <summary>
        /// The arc of the ellipse inscribed in <paramref name="bounds"/> from
        /// <paramref name="startAngle"/> to <paramref name="endAngle"/>, drawn from the point at the
        /// start angle.
        /// </summary>
        public static ArcSegment GetArcSegment(Rect bounds, double startAngle, double endAngle)
        {
            double rx = bounds.Width / 2, ry = bounds.Height / 2;
            double a = endAngle * Math.PI / 180;
            return new ArcSegment
            {
                Point = new Point(bounds.X + rx - rx * Math.Cos(a), bounds.Y + ry - ry * Math.Sin(a)),
                Size = new Size(rx, ry),
                RotationAngle = 0,
                SweepDirection = SweepDirection.Clockwise,
                ArcSize = Math.Abs(endAngle - startAngle) > 180 ? ArcSize.Large : ArcSize.Small,
            };
        }
    }
}
