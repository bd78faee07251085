// Stand-in for C1.WPF.Rendering's ClippingEngine: cuts a polyline to a clip rectangle for the
// canvas engine, which then needs no clip geometry on the pieces.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace C1.WPF.Rendering
{
    internal static class ClippingEngine
    {
        /// <summary>
        /// The parts of the polyline (xs[i], ys[i]) inside <paramref name="clip"/>, each as one
        /// polyline; a part ends where the line leaves the rectangle.
        /// </summary>
        public static List<Polyline> CreateClippedPolyLines(double[] xs, double[] ys, Rect clip)
        {
            var lines = new List<Polyline>();
            PointCollection current = null;
            for (int i = 1; i < xs.Length; i++)
            {
                var p0 = new Point(xs[i - 1], ys[i - 1]);
                var p1 = new Point(xs[i], ys[i]);
                if (!ClipSegment(ref p0, ref p1, clip, out bool startCut, out bool endCut))
                {
                    current = null;
                    continue;
                }
                if (current == null || startCut)
                {
                    current = new PointCollection { p0 };
                    lines.Add(new Polyline { Points = current });
                }
                current.Add(p1);
                if (endCut)
                {
                    current = null;
                }
            }
            return lines;
        }

        /// <summary>
        /// Liang-Barsky: shortens the segment to its part inside the rectangle; false when none is.
        /// </summary>
        private static bool ClipSegment(ref Point p0, ref Point p1, Rect r, out bool startCut, out bool endCut)
        {
            double dx = p1.X - p0.X, dy = p1.Y - p0.Y;
            double t0 = 0, t1 = 1;
            startCut = endCut = false;
            if (!Clip(-dx, p0.X - r.Left, ref t0, ref t1) || !Clip(dx, r.Right - p0.X, ref t0, ref t1) ||
                !Clip(-dy, p0.Y - r.Top, ref t0, ref t1) || !Clip(dy, r.Bottom - p0.Y, ref t0, ref t1))
            {
                return false;
            }
            var start = p0;
            if (t1 < 1)
            {
                p1 = new Point(start.X + t1 * dx, start.Y + t1 * dy);
                endCut = true;
            }
            if (t0 > 0)
            {
                p0 = new Point(start.X + t0 * dx, start.Y + t0 * dy);
                startCut = true;
            }
            return true;
        }

        private static bool Clip(double p, double q, ref double t0, ref double t1)
        {
            if (p == 0)
            {
                return q >= 0;
            }
            double t = q / p;
            if (p < 0)
            {
                if (t > t1) return false;
                if (t > t0) t0 = t;
            }
            else
            {
                if (t < t0) return false;
                if (t < t1) t1 = t;
            }
            return true;
        }
    }
}
