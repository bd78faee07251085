// Stand-ins for the svg value types of C1.WebStandards missing from the first commit (the
// enumerations and SvgMatrixTransform), written from their callers in 022_C1WebStandards/src/Svg.
using System.Globalization;

namespace C1.WebStandards.Svg
{
    public enum SvgPreserveAspectRatioAlign
    {
        None,
        XMinYMin,
        XMidYMin,
        XMaxYMin,
        XMinYMid,
        XMidYMid,
        XMaxYMid,
        XMinYMax,
        XMidYMax,
        XMaxYMax,
    }

    public enum SvgPreserveAspectRatioMeetOrSlice
    {
        Meet,
        Slice,
    }

    public enum SvgUnits
    {
        UserSpaceOnUse,
        ObjectBoundingBox,
    }

    public enum SvgGradientSpreadMethod
    {
        Pad,
        Reflect,
        Repeat,
    }

    public enum SvgCommandKind
    {
        Move,
        Line,
        Cubic,
        Quad,
        Arc,
        Close,
    }

    public enum SvgCommandCoordinates
    {
        Absolute,
        Relative,
    }

    /// <summary>
    /// An svg transform matrix (a b c d e f): x' = a*x + c*y + e, y' = b*x + d*y + f.
    /// </summary>
    public struct SvgMatrixTransform
    {
        public SvgMatrixTransform(double a, double b, double c, double d, double e, double f)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            E = e;
            F = f;
        }

        public double A { get; }

        public double B { get; }

        public double C { get; }

        public double D { get; }

        public double E { get; }

        public double F { get; }

        public static SvgMatrixTransform Identity { get; } = new SvgMatrixTransform(1, 0, 0, 1, 0, 0);

        public static SvgMatrixTransform CreateMatrix(double a, double b, double c, double d, double e, double f)
        {
            return new SvgMatrixTransform(a, b, c, d, e, f);
        }

        public static SvgMatrixTransform CreateTranslateMatrix(double x, double y)
        {
            return new SvgMatrixTransform(1, 0, 0, 1, x, y);
        }

        public static SvgMatrixTransform CreateScaleMatrix(double x, double y)
        {
            return new SvgMatrixTransform(x, 0, 0, y, 0, 0);
        }

        /// <summary>
        /// Rotation by the angle in degrees, about the point (cx, cy) when both are given (not NaN),
        /// otherwise about the origin.
        /// </summary>
        public static SvgMatrixTransform CreateRotationMatrix(double angle, double cx, double cy)
        {
            var radians = angle.ConvertDegreesToRadians();
            var cos = Math.Cos(radians);
            var sin = Math.Sin(radians);
            var rotation = new SvgMatrixTransform(cos, sin, -sin, cos, 0, 0);
            if (double.IsNaN(cx) || double.IsNaN(cy))
            {
                return rotation;
            }

            return Multiply(Multiply(CreateTranslateMatrix(cx, cy), rotation), CreateTranslateMatrix(-cx, -cy));
        }

        public static SvgMatrixTransform CreateSkewXMatrix(double angle)
        {
            return new SvgMatrixTransform(1, 0, Math.Tan(angle.ConvertDegreesToRadians()), 1, 0, 0);
        }

        public static SvgMatrixTransform CreateSkewYMatrix(double angle)
        {
            return new SvgMatrixTransform(1, Math.Tan(angle.ConvertDegreesToRadians()), 0, 1, 0, 0);
        }

        /// <summary>
        /// Returns m1 * m2: the transform that applies m2 first, then m1 (as svg lists "m1 m2").
        /// </summary>
        public static SvgMatrixTransform Multiply(SvgMatrixTransform m1, SvgMatrixTransform m2)
        {
            return new SvgMatrixTransform(
                m1.A * m2.A + m1.C * m2.B,
                m1.B * m2.A + m1.D * m2.B,
                m1.A * m2.C + m1.C * m2.D,
                m1.B * m2.C + m1.D * m2.D,
                m1.A * m2.E + m1.C * m2.F + m1.E,
                m1.B * m2.E + m1.D * m2.F + m1.F);
        }

        public override string ToString()
        {
            return string.Create(CultureInfo.InvariantCulture, $"matrix({A} {B} {C} {D} {E} {F})");
        }
    }
}
