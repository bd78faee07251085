// Stand-ins for the path commands of C1.WebStandards missing from the first commit (SvgLineCommand,
// SvgCubicCommand, SvgQuadCommand, SvgArcCommand), written from their callers in
// 022_C1WebStandards/src/Svg (SvgParser.ParsePathData, the basic shapes).
using System.Numerics;

namespace C1.WebStandards.Svg
{
    public class SvgLineCommand : SvgCommand
    {
        public SvgLineCommand(SvgCommandCoordinates coordinates, float x, float y) :
            base(SvgCommandKind.Line, coordinates)
        {
            X = x;
            Y = y;
        }

        public float X { get; }

        public float Y { get; }

        public override string ToString()
        {
            return FormattableString.Invariant($"{(Coordinates == SvgCommandCoordinates.Absolute ? 'L' : 'l')}{X} {Y}");
        }

        public override void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox)
        {
            current = Coordinates == SvgCommandCoordinates.Absolute ? new Vector2(X, Y) : current + new Vector2(X, Y);
            bbox.Include(current);
        }
    }

    /// <summary>
    /// A cubic Bézier curve: control points (X1, Y1), (X2, Y2), end point (X, Y).
    /// </summary>
    public class SvgCubicCommand : SvgCommand
    {
        public SvgCubicCommand(SvgCommandCoordinates coordinates, float x1, float y1, float x2, float y2, float x, float y) :
            base(SvgCommandKind.Cubic, coordinates)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            X = x;
            Y = y;
        }

        public float X1 { get; }

        public float Y1 { get; }

        public float X2 { get; }

        public float Y2 { get; }

        public float X { get; }

        public float Y { get; }

        public override string ToString()
        {
            return FormattableString.Invariant($"{(Coordinates == SvgCommandCoordinates.Absolute ? 'C' : 'c')}{X1} {Y1} {X2} {Y2} {X} {Y}");
        }

        public override void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox)
        {
            var offset = Coordinates == SvgCommandCoordinates.Absolute ? Vector2.Zero : current;
            var p0 = current;
            var p1 = offset + new Vector2(X1, Y1);
            var p2 = offset + new Vector2(X2, Y2);
            var p3 = offset + new Vector2(X, Y);
            bbox.Include(p0, p3);

            // The extremes lie where a coordinate's derivative is zero: a quadratic in t per axis.
            foreach (var t in CurveMath.CubicExtremes(p0.X, p1.X, p2.X, p3.X).Concat(CurveMath.CubicExtremes(p0.Y, p1.Y, p2.Y, p3.Y)))
            {
                var u = 1 - t;
                bbox.Include(u * u * u * p0 + 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t * p3);
            }

            current = p3;
        }
    }

    /// <summary>
    /// A quadratic Bézier curve: control point (X1, Y1), end point (X, Y).
    /// </summary>
    public class SvgQuadCommand : SvgCommand
    {
        public SvgQuadCommand(SvgCommandCoordinates coordinates, float x1, float y1, float x, float y) :
            base(SvgCommandKind.Quad, coordinates)
        {
            X1 = x1;
            Y1 = y1;
            X = x;
            Y = y;
        }

        public float X1 { get; }

        public float Y1 { get; }

        public float X { get; }

        public float Y { get; }

        public override string ToString()
        {
            return FormattableString.Invariant($"{(Coordinates == SvgCommandCoordinates.Absolute ? 'Q' : 'q')}{X1} {Y1} {X} {Y}");
        }

        public override void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox)
        {
            var offset = Coordinates == SvgCommandCoordinates.Absolute ? Vector2.Zero : current;
            var p0 = current;
            var p1 = offset + new Vector2(X1, Y1);
            var p2 = offset + new Vector2(X, Y);
            bbox.Include(p0, p2);

            foreach (var t in new[] { CurveMath.QuadExtreme(p0.X, p1.X, p2.X), CurveMath.QuadExtreme(p0.Y, p1.Y, p2.Y) })
            {
                if (t > 0 && t < 1)
                {
                    var u = 1 - t;
                    bbox.Include(u * u * p0 + 2 * u * t * p1 + t * t * p2);
                }
            }

            current = p2;
        }
    }

    /// <summary>
    /// An elliptical arc to (X, Y) with radii RX, RY, the x axis rotated by XAxisRotation degrees.
    /// </summary>
    public class SvgArcCommand : SvgCommand
    {
        public SvgArcCommand(SvgCommandCoordinates coordinates, float rx, float ry, float xAxisRotation, bool largeArc, bool sweep, float x, float y) :
            base(SvgCommandKind.Arc, coordinates)
        {
            RX = rx;
            RY = ry;
            XAxisRotation = xAxisRotation;
            LargeArc = largeArc;
            Sweep = sweep;
            X = x;
            Y = y;
        }

        /// <summary>
        /// The flags as read from path data: any value but 0 sets the flag.
        /// </summary>
        public SvgArcCommand(SvgCommandCoordinates coordinates, float rx, float ry, float xAxisRotation, int largeArc, int sweep, float x, float y) :
            this(coordinates, rx, ry, xAxisRotation, largeArc != 0, sweep != 0, x, y)
        {
        }

        public float RX { get; }

        public float RY { get; }

        public float XAxisRotation { get; }

        public bool LargeArc { get; }

        public bool Sweep { get; }

        public float X { get; }

        public float Y { get; }

        public override string ToString()
        {
            return FormattableString.Invariant($"{(Coordinates == SvgCommandCoordinates.Absolute ? 'A' : 'a')}{RX} {RY} {XAxisRotation} {(LargeArc ? 1 : 0)} {(Sweep ? 1 : 0)} {X} {Y}");
        }

        public override void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox)
        {
            var start = current;
            var end = Coordinates == SvgCommandCoordinates.Absolute ? new Vector2(X, Y) : current + new Vector2(X, Y);
            bbox.Include(start, end);
            current = end;

            double rx = Math.Abs(RX), ry = Math.Abs(RY);
            if (rx == 0 || ry == 0 || start == end)
            {
                return;
            }

            // Center parameterization (SVG implementation notes, F.6.5).
            var phi = ((double)XAxisRotation).ConvertDegreesToRadians();
            double cos = Math.Cos(phi), sin = Math.Sin(phi);
            double dx = (start.X - end.X) / 2.0, dy = (start.Y - end.Y) / 2.0;
            double x1 = cos * dx + sin * dy, y1 = -sin * dx + cos * dy;
            var lambda = x1 * x1 / (rx * rx) + y1 * y1 / (ry * ry);
            if (lambda > 1)
            {
                rx *= Math.Sqrt(lambda);
                ry *= Math.Sqrt(lambda);
            }

            var num = rx * rx * ry * ry - rx * rx * y1 * y1 - ry * ry * x1 * x1;
            var den = rx * rx * y1 * y1 + ry * ry * x1 * x1;
            var coef = Math.Sqrt(Math.Max(0, num / den)) * (LargeArc == Sweep ? -1 : 1);
            double cx1 = coef * rx * y1 / ry, cy1 = -coef * ry * x1 / rx;
            double cx = cos * cx1 - sin * cy1 + (start.X + end.X) / 2.0;
            double cy = sin * cx1 + cos * cy1 + (start.Y + end.Y) / 2.0;

            var theta1 = Math.Atan2((y1 - cy1) / ry, (x1 - cx1) / rx);
            var delta = Math.Atan2((-y1 - cy1) / ry, (-x1 - cx1) / rx) - theta1;
            if (Sweep && delta < 0)
            {
                delta += 2 * Math.PI;
            }
            else if (!Sweep && delta > 0)
            {
                delta -= 2 * Math.PI;
            }

            // Angles where x or y of the rotated ellipse is extreme, each with its opposite.
            var tx = Math.Atan2(-ry * sin, rx * cos);
            var ty = Math.Atan2(ry * cos, rx * sin);
            foreach (var angle in new[] { tx, tx + Math.PI, ty, ty + Math.PI })
            {
                if (CurveMath.IsInSweep(angle, theta1, delta))
                {
                    var ex = cx + rx * Math.Cos(angle) * cos - ry * Math.Sin(angle) * sin;
                    var ey = cy + rx * Math.Cos(angle) * sin + ry * Math.Sin(angle) * cos;
                    bbox.Include(new Vector2((float)ex, (float)ey));
                }
            }
        }
    }

    internal static class CurveMath
    {
        /// <summary>
        /// Returns the t in (0, 1) where the derivative of the cubic Bézier coordinate is zero.
        /// </summary>
        internal static IEnumerable<float> CubicExtremes(float p0, float p1, float p2, float p3)
        {
            // Derivative / 3 = a*t^2 + b*t + c.
            double a = -p0 + 3 * p1 - 3 * p2 + p3;
            double b = 2 * (p0 - 2 * p1 + p2);
            double c = p1 - p0;
            var roots = new List<double>();
            if (Math.Abs(a) < 1e-12)
            {
                if (Math.Abs(b) > 1e-12)
                {
                    roots.Add(-c / b);
                }
            }
            else
            {
                var disc = b * b - 4 * a * c;
                if (disc >= 0)
                {
                    var sq = Math.Sqrt(disc);
                    roots.Add((-b + sq) / (2 * a));
                    roots.Add((-b - sq) / (2 * a));
                }
            }

            return roots.Where(t => t > 0 && t < 1).Select(t => (float)t);
        }

        /// <summary>
        /// Returns the t where the derivative of the quadratic Bézier coordinate is zero (NaN if none).
        /// </summary>
        internal static float QuadExtreme(float p0, float p1, float p2)
        {
            var den = p0 - 2 * p1 + p2;
            return den == 0 ? float.NaN : (p0 - p1) / den;
        }

        /// <summary>
        /// Whether the angle lies on the arc that starts at start and turns by delta (either sign).
        /// </summary>
        internal static bool IsInSweep(double angle, double start, double delta)
        {
            var twoPi = 2 * Math.PI;
            var from = delta >= 0 ? start : start + delta;
            var offset = (angle - from) % twoPi;
            if (offset < 0)
            {
                offset += twoPi;
            }

            return offset <= Math.Abs(delta);
        }
    }
}
