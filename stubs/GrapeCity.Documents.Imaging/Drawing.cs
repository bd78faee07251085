// Stand-in for the image types of GcImaging's GrapeCity.Documents.Drawing namespace, written from
// the calls of the suite's document and report engines. An image keeps the bytes it was made
// from (so that a report definition can write it back); it decodes and draws nothing, and its
// size is unknown (0).
using System;
using System.IO;

namespace GrapeCity.Documents.Drawing
{
    public enum ImageEncoding
    {
        Png,
        Jpeg,
    }

    public interface IImage : IDisposable
    {
        bool Disposed { get; }
        int Width { get; }
        int Height { get; }
        float HorizontalResolution { get; }
        float VerticalResolution { get; }
        GrapeCity.Documents.Imaging.FlipRotateAction Rotation { get; }
        GrapeCity.Documents.Imaging.Exif.ExifProfile ExifProfile { get; }
        GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(out bool isNew);
        GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(bool applyRotation, out bool isNew);
        void ToGcBitmap(GrapeCity.Documents.Imaging.GcBitmap bitmap);
    }

    public class Image : IImage
    {
        readonly byte[] _bytes;

        protected Image(byte[] bytes)
        {
            _bytes = bytes;
        }

        /// <summary>
        /// The encoded bytes the image was made from.
        /// </summary>
        public byte[] Bytes => _bytes;

        public bool Disposed { get; private set; }
        public int Width => 0;
        public int Height => 0;
        public float HorizontalResolution => 96f;
        public float VerticalResolution => 96f;
        public GrapeCity.Documents.Imaging.FlipRotateAction Rotation => GrapeCity.Documents.Imaging.FlipRotateAction.None;
        public GrapeCity.Documents.Imaging.Exif.ExifProfile ExifProfile => null;

        /// <summary>
        /// No image is decoded here: the bitmap is empty.
        /// </summary>
        public GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(out bool isNew)
        {
            isNew = true;
            return new GrapeCity.Documents.Imaging.GcBitmap();
        }

        public GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(bool applyRotation, out bool isNew) => ToGcBitmap(out isNew);

        public void ToGcBitmap(GrapeCity.Documents.Imaging.GcBitmap bitmap)
        {
        }

        public static Image FromBytes(byte[] bytes) => new Image(bytes);

        /// <summary>
        /// The format of the encoded bytes: PNG unless they start as a JPEG does.
        /// </summary>
        public ImageEncoding Encoding => _bytes != null && _bytes.Length > 2 && _bytes[0] == 0xFF && _bytes[1] == 0xD8 ? ImageEncoding.Jpeg : ImageEncoding.Png;

        public MemoryStream ToStream() => new MemoryStream(_bytes ?? new byte[0]);

        public static Image FromStream(Stream stream, bool disposeStream, int frameIndex) => FromStream(stream);

        public static Image FromStream(Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return new Image(ms.ToArray());
            }
        }

        public static Image FromFile(string fileName) => new Image(File.ReadAllBytes(fileName));

        public void Dispose()
        {
            Disposed = true;
        }
    }
}

namespace GrapeCity.Documents.Text
{
    public enum TextAlignment
    {
        Leading,
        Trailing,
        Center,
        Justified,
        Distributed,
    }

    /// <summary>
    /// The fonts a document draws with, beside the system's; none are loaded here.
    /// </summary>
    public class FontCollection
    {
        public void Clear()
        {
        }
    }
}

namespace GrapeCity.Documents.Drawing
{
    public static class Extensions
    {
        /// <summary>
        /// <paramref name="point"/> transformed by <paramref name="matrix"/>.
        /// </summary>
        public static System.Drawing.PointF Transform(System.Numerics.Matrix3x2 matrix, System.Drawing.PointF point)
        {
            var v = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(point.X, point.Y), matrix);
            return new System.Drawing.PointF(v.X, v.Y);
        }
    }
}

namespace GrapeCity.Documents.Common
{
    /// <summary>
    /// A 3x2 affine matrix (M11..M32).
    /// </summary>
    public struct Matrix
    {
        public float M11, M12, M21, M22, M31, M32;

        public Matrix(float m11, float m12, float m21, float m22, float m31, float m32)
        {
            M11 = m11; M12 = m12; M21 = m21; M22 = m22; M31 = m31; M32 = m32;
        }

        public Matrix(double m11, double m12, double m21, double m22, double m31, double m32)
            : this((float)m11, (float)m12, (float)m21, (float)m22, (float)m31, (float)m32)
        {
        }

        /// <summary>
        /// This matrix followed by a scaling.
        /// </summary>
        public Matrix Scale(float sx, float sy) => new Matrix(M11 * sx, M12 * sy, M21 * sx, M22 * sy, M31 * sx, M32 * sy);
    }
}

namespace GrapeCity.Documents.Drawing
{
    /// <summary>
    /// A drawing surface; a renderer: nothing is drawn.
    /// </summary>
    public abstract class GcGraphics : IDisposable
    {
        public virtual void FillRectangle(System.Drawing.RectangleF rect, System.Drawing.Color color)
        {
        }

        public virtual void DrawSvg(GrapeCity.Documents.Svg.GcSvgDocument svg, System.Drawing.RectangleF rect, float opacity)
        {
        }

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
