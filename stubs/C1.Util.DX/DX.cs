// Stand-in for the base types of the suite's DirectX interop layer (C1.Util.DX): the COM object
// wrapper, DXUtil, and the ColorF, RectF, Point2F, Size2F, Size2L, Matrix3x2, and Vector2 value types,
// with the members that C1.WPF.Rendering and C1.WPF.Document call; and the COM stream of
// C1.Util.DX.Storage. There is no DirectX device behind them: nothing is drawn.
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

        public ColorF(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public ColorF(System.Windows.Media.Color color) : this(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f)
        {
        }

        /// <summary>
        /// A packed 0xAARRGGBB value.
        /// </summary>
        public ColorF(uint argb) : this(((argb >> 16) & 0xFF) / 255f, ((argb >> 8) & 0xFF) / 255f, (argb & 0xFF) / 255f, ((argb >> 24) & 0xFF) / 255f)
        {
        }

        /// <summary>
        /// No colour: every channel, alpha included, is 0.
        /// </summary>
        public static readonly ColorF Empty = new ColorF();

        public static readonly ColorF White = new ColorF(1, 1, 1, 1);
        public static readonly ColorF Black = new ColorF(0, 0, 0, 1);
        public static readonly ColorF Red = new ColorF(1, 0, 0, 1);

        public bool IsEmpty => R == 0 && G == 0 && B == 0 && A == 0;

        public System.Windows.Media.Color ToColor()
        {
            return System.Windows.Media.Color.FromArgb(ToByte(A), ToByte(R), ToByte(G), ToByte(B));
        }

        static byte ToByte(float v) => (byte)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);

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

        public static readonly Point2F Empty = new Point2F();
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

    /// <summary>
    /// A size in whole pixels.
    /// </summary>
    public struct Size2L
    {
        public int Width;
        public int Height;

        public Size2L(int width, int height)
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

        public static Matrix3x2 Identity => new Matrix3x2(1, 0, 0, 1, 0, 0);

        public static Matrix3x2 Scale(float scale) => Scale(scale, scale);

        public static Matrix3x2 Scale(float scaleX, float scaleY) => new Matrix3x2(scaleX, 0, 0, scaleY, 0, 0);

        public static Matrix3x2 Translation(float x, float y) => new Matrix3x2(1, 0, 0, 1, x, y);

        /// <summary>
        /// A rotation by <paramref name="angle"/> degrees about the origin.
        /// </summary>
        public static Matrix3x2 Rotation(float angle) => Rotation(angle, new Point2F());

        /// <summary>
        /// <paramref name="a"/> followed by <paramref name="b"/>.
        /// </summary>
        public static Matrix3x2 Multiply(ref Matrix3x2 a, ref Matrix3x2 b)
        {
            return new Matrix3x2(
                a.M11 * b.M11 + a.M12 * b.M21,
                a.M11 * b.M12 + a.M12 * b.M22,
                a.M21 * b.M11 + a.M22 * b.M21,
                a.M21 * b.M12 + a.M22 * b.M22,
                a.M31 * b.M11 + a.M32 * b.M21 + b.M31,
                a.M31 * b.M12 + a.M32 * b.M22 + b.M32);
        }

        public static Matrix3x2 operator *(Matrix3x2 a, Matrix3x2 b) => Multiply(ref a, ref b);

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

        /// <summary>
        /// <paramref name="p"/> passed through <paramref name="m"/>.
        /// </summary>
        public static Point2F TransformPoint(ref Matrix3x2 m, Point2F p)
        {
            return new Point2F(p.X * m.M11 + p.Y * m.M21 + m.M31, p.X * m.M12 + p.Y * m.M22 + m.M32);
        }

        public static bool operator ==(Matrix3x2 a, Matrix3x2 b)
        {
            return a.M11 == b.M11 && a.M12 == b.M12 && a.M21 == b.M21 && a.M22 == b.M22 && a.M31 == b.M31 && a.M32 == b.M32;
        }

        public static bool operator !=(Matrix3x2 a, Matrix3x2 b) => !(a == b);

        public override bool Equals(object obj) => obj is Matrix3x2 m && this == m;

        public override int GetHashCode() => HashCode.Combine(M11, M12, M21, M22, M31, M32);
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The signed angle, in degrees, that turns <paramref name="a"/> onto <paramref name="b"/>.
        /// </summary>
        public static double AngleBetween(Vector2 a, Vector2 b)
        {
            double sin = a.X * b.Y - a.Y * b.X;
            double cos = a.X * b.X + a.Y * b.Y;
            return Math.Atan2(sin, cos) * (180.0 / Math.PI);
        }
    }
}

namespace C1.Util.DX.DXGI
{
    public enum Format
    {
        B8G8R8A8_UNorm = 87,
        B8G8R8A8_UNORM = 87,
        B8G8R8A8UNorm = 87,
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

namespace C1.Util.DX.Storage
{
    /// <summary>
    /// A COM IStream over a native stream pointer, written and positioned through it.
    /// </summary>
    public class ComStream : ComObject
    {
        System.Runtime.InteropServices.ComTypes.IStream _stream;

        public ComStream(IntPtr stream)
        {
            _stream = (System.Runtime.InteropServices.ComTypes.IStream)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(stream);
        }

        public void Write(IntPtr buffer, int count)
        {
            var data = new byte[count];
            System.Runtime.InteropServices.Marshal.Copy(buffer, data, 0, count);
            _stream.Write(data, count, IntPtr.Zero);
        }

        public void Seek(long offset, System.IO.SeekOrigin origin)
        {
            _stream.Seek(offset, (int)origin, IntPtr.Zero);
        }

        public override void Dispose()
        {
            if (_stream != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_stream);
                _stream = null;
            }
        }
    }
}
