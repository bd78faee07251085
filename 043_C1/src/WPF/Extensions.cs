/*
 * Adds extension methods for affine transforms: multiplying two WPF matrices, mapping points
 * through a WPF Matrix or a System.Numerics Matrix3x2, and finding the axis-aligned bounds of a
 * transformed rectangle. The rectangle result is returned wrapped in RectWrapper.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Numerics;
using SmartAssembly.Attributes;

namespace C1.WPF
{
    [DoNotObfuscateType]
    public static class Extensions
    {
        /// <summary>
        /// Computes left × right in row-vector form, so applying the result equals applying left
        /// and then right. For example, take left translating by 5 in x and right scaling by 2: the
        /// result has OffsetX = 5·2 = 10 and M11 = 2. It maps x = 1 to 12, the same as (1 + 5)·2.
        /// </summary>
        public static void Multiply(this Matrix left, ref Matrix right, out Matrix result)
        {
            result = new Matrix();
            result.M11 = left.M11 * right.M11 + left.M12 * right.M21;
            result.M12 = left.M11 * right.M12 + left.M12 * right.M22;
            result.M21 = left.M21 * right.M11 + left.M22 * right.M21;
            result.M22 = left.M21 * right.M12 + left.M22 * right.M22;
            result.OffsetX = left.OffsetX * right.M11 + left.OffsetY * right.M21 + right.OffsetX;
            result.OffsetY = left.OffsetX * right.M12 + left.OffsetY * right.M22 + right.OffsetY;
        }

        public static Matrix Multiply(this Matrix left, Matrix right)
        {
            var result = new Matrix();
            // Delegates to the ref/out overload; the parameter copy is what gets passed by ref, so
            // the caller's matrix is not touched.
            left.Multiply(ref right, out result);
            return result;
        }

        public static Point Transform(this Matrix matrix, double x, double y)
        {
            return matrix.Transform(new Point(x, y));
        }

        public static System.Drawing.PointF Transform(this System.Numerics.Matrix3x2 m, float x, float y)
        {
            var p = Vector2.Transform(new Vector2(x, y), m);
            return new System.Drawing.PointF(p.X, p.Y);
        }

        public static System.Drawing.PointF Transform(this System.Numerics.Matrix3x2 matrix, System.Drawing.PointF p)
        {
            var pt = Vector2.Transform(new Vector2(p.X, p.Y), matrix);
            return new System.Drawing.PointF(pt.X, pt.Y);
        }

        /// <summary>
        /// Maps all four corners because a rotation or skew can move any of them to the extremes,
        /// then takes the min and max of x and y. For example, a 90° rotation of a 2×1 rectangle
        /// gives a 1×2 box.
        /// </summary>
        public static RectWrapper Transform(this System.Numerics.Matrix3x2 matrix, System.Drawing.RectangleF r)
        {
            var ptLeftBottom = matrix.Transform(new System.Drawing.PointF(r.Left, r.Bottom));
            var ptLeftTop = matrix.Transform(new System.Drawing.PointF(r.Left, r.Top));
            var ptRightTop = matrix.Transform(new System.Drawing.PointF(r.Right, r.Top));
            var ptRightBottom = matrix.Transform(new System.Drawing.PointF(r.Right, r.Bottom));

            float minX = (float)Math.Min(Math.Min(Math.Min(ptLeftBottom.X, ptLeftTop.X), ptRightTop.X), ptRightBottom.X);
            float minY = (float)Math.Min(Math.Min(Math.Min(ptLeftBottom.Y, ptLeftTop.Y), ptRightTop.Y), ptRightBottom.Y);

            float maxX = (float)Math.Max(Math.Max(Math.Max(ptLeftBottom.X, ptLeftTop.X), ptRightTop.X), ptRightBottom.X);
            float maxY = (float)Math.Max(Math.Max(Math.Max(ptLeftBottom.Y, ptLeftTop.Y), ptRightTop.Y), ptRightBottom.Y);

            return new RectWrapper(new System.Drawing.RectangleF(minX, minY, maxX - minX, maxY - minY));
        }
    }

    public struct RectWrapper
    {
        public System.Drawing.RectangleF Rect { get; private set; }

        public RectWrapper(System.Drawing.RectangleF rect)
        {
            Rect = rect;
        }

        public System.Drawing.RectangleF ToRect()
        {
            return Rect;
        }
    }
}
