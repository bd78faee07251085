// Stand-in for the base types of the suite's DirectX interop layer (C1.Util.DX): the COM object
// wrapper, DXUtil, and the ColorF, RectF, Point2F, Size2F and Matrix3x2 value types, with the
// members that C1.WPF.Rendering calls. There is no DirectX device behind them: nothing is drawn.
using System;

namespace C1.Util.DX
{
    /// <summary>
    /// A wrapped DirectX object; the stand-in holds no native resource.
    /// </summary>
    public abstract partial class ComObject : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    public static partial class DXUtil
    {
        /// <summary>
        /// Disposes the object, if any, and clears the reference.
        /// </summary>
        public static void Dispose<T>(ref T obj) where T : class, IDisposable
        {
            obj?.Dispose();
            obj = null;
        }

        /// <summary>
        /// Frees the native pointers of disposed objects; the stand-in keeps none.
        /// </summary>
        public static void FreeDisposedShadowPointers()
        {
        }

        /// <summary>
        /// Copies <paramref name="count"/> items from unmanaged memory at <paramref name="source"/>
        /// into <paramref name="data"/>, starting at <paramref name="offset"/>.
        /// </summary>
        public static void Read<T>(IntPtr source, T[] data, int offset, int count) where T : struct
        {
            var size = System.Runtime.InteropServices.Marshal.SizeOf<T>();
            for (int i = 0; i < count; i++)
                data[offset + i] = System.Runtime.InteropServices.Marshal.PtrToStructure<T>(source + i * size);
        }
    }

    public struct ColorF
    {
        public float R;
        public float G;
        public float B;
        public float A;

        /// <summary>
        /// Channels 0..255 scaled to 0..1.
        /// </summary>
        public static ColorF FromArgb(int a, int r, int g, int b)
        {
            return new ColorF { A = a / 255f, R = r / 255f, G = g / 255f, B = b / 255f };
        }

        /// <summary>
        /// A packed 0xAARRGGBB value.
        /// </summary>
        public static ColorF FromArgb(int argb)
        {
            return FromArgb((argb >> 24) & 0xFF, (argb >> 16) & 0xFF, (argb >> 8) & 0xFF, argb & 0xFF);
        }
    }

    public struct RectF
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF(float x, float y, float width, float height)
        {
            Left = x;
            Top = y;
            Right = x + width;
            Bottom = y + height;
        }

        public float X => Left;
        public float Y => Top;
        public float Width => Right - Left;
        public float Height => Bottom - Top;
        public bool HasSpace => Right > Left && Bottom > Top;
    }

    public struct Point2F
    {
        public float X;
        public float Y;

        public Point2F(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Size2F
    {
        public float Width;
        public float Height;

        public Size2F(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }

    public struct Matrix3x2
    {
        public float M11, M12, M21, M22, M31, M32;

        public Matrix3x2(float m11, float m12, float m21, float m22, float m31, float m32)
        {
            M11 = m11;
            M12 = m12;
            M21 = m21;
            M22 = m22;
            M31 = m31;
            M32 = m32;
        }

        /// <summary>
        /// A rotation by <paramref name="angle"/> degrees (clockwise on screen) about
        /// <paramref name="center"/>.
        /// </summary>
        public static Matrix3x2 Rotation(float angle, Point2F center)
        {
            double rad = angle * Math.PI / 180.0;
            float cos = (float)Math.Cos(rad);
            float sin = (float)Math.Sin(rad);
            return new Matrix3x2(cos, sin, -sin, cos,
                center.X - center.X * cos + center.Y * sin,
                center.Y - center.X * sin - center.Y * cos);
        }
    }
}

namespace C1.Util.DX.DXGI
{
    public enum Format
    {
        B8G8R8A8_UNorm = 87,
    }
}

namespace C1.Util.DX.Direct3D11
{
    /// <summary>
    /// The Direct3D device context; the stand-in has no queued work to flush.
    /// </summary>
    public class DeviceContext : ComObject
    {
        public void Flush()
        {
        }
    }
}
