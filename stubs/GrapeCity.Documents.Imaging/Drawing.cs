// Stand-in for the image types and the drawing surface of GcImaging's GrapeCity.Documents.Drawing
// namespace, written from the calls of the suite's document and report engines. An image keeps
// the bytes it was made from (so that a report definition can write it back); it decodes and
// draws nothing, and its size is unknown (0). The surface keeps its transform and clips and draws
// nothing; pens and brushes keep their colours.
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
    /// A font made from its file's bytes; nothing is parsed.
    /// </summary>
    public class Font
    {
        readonly byte[] _data;

        Font(byte[] data)
        {
            _data = data;
        }

        public static Font FromArray(byte[] data, bool copyData) => new Font(copyData ? (byte[])data.Clone() : data);

        /// <summary>
        /// The font file's data.
        /// </summary>
        public byte[] Data => _data;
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
    /// A drawing surface; a renderer: it keeps its transform, resolution and clips, and draws
    /// nothing.
    /// </summary>
    public abstract class GcGraphics : IDisposable
    {
        readonly System.Collections.Generic.Stack<Clip> _clips = new System.Collections.Generic.Stack<Clip>();

        public System.Numerics.Matrix3x2 Transform { get; set; } = System.Numerics.Matrix3x2.Identity;

        /// <summary>
        /// The resolution (dpi) that lengths are given in.
        /// </summary>
        public float Resolution { get; set; } = 96f;

        public IPath CreatePath() => new GcPath();

        public Clip PushClip(IPath path) => Push(new Clip(this));

        public Clip PushClip(System.Drawing.RectangleF rect) => Push(new Clip(this));

        Clip Push(Clip clip)
        {
            _clips.Push(clip);
            return clip;
        }

        public virtual void FillRectangle(System.Drawing.RectangleF rect, System.Drawing.Color color)
        {
        }

        public virtual void FillRectangle(System.Drawing.RectangleF rect, Brush brush)
        {
        }

        public virtual void FillEllipse(System.Drawing.RectangleF rect, Brush brush)
        {
        }

        public virtual void FillPath(IPath path, Brush brush)
        {
        }

        public virtual void DrawLine(float x1, float y1, float x2, float y2, Pen pen)
        {
        }

        public virtual void DrawRectangle(System.Drawing.RectangleF rect, Pen pen)
        {
        }

        public virtual void DrawEllipse(System.Drawing.RectangleF rect, Pen pen)
        {
        }

        public virtual void DrawPath(IPath path, Pen pen)
        {
        }

        /// <summary>
        /// Draws <paramref name="image"/> into <paramref name="rect"/>, clipped to
        /// <paramref name="clipRect"/> when given.
        /// </summary>
        public virtual void DrawImage(IImage image, System.Drawing.RectangleF rect, System.Drawing.RectangleF? clipRect, ImageAlign align)
        {
        }

        /// <summary>
        /// Draws <paramref name="count"/> glyphs of <paramref name="font"/> placed by
        /// <paramref name="transform"/> (in em units).
        /// </summary>
        public virtual void DrawGlyphs(GrapeCity.Documents.Text.Font font, ushort[] glyphIndices, float[] advances, string[] texts, int count, System.Drawing.Color color, System.Numerics.Matrix3x2 transform)
        {
        }

        public virtual void DrawSvg(GrapeCity.Documents.Svg.GcSvgDocument svg, System.Drawing.RectangleF rect, float opacity)
        {
        }

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// A clip pushed on the graphics; disposing it pops it (and the clips pushed after it).
        /// </summary>
        public class Clip : IDisposable
        {
            GcGraphics _owner;

            internal Clip(GcGraphics owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                if (_owner == null)
                    return;
                while (_owner._clips.Count > 0 && !ReferenceEquals(_owner._clips.Pop(), this))
                {
                }
                _owner = null;
            }
        }

        /// <summary>
        /// The surface's path; a renderer: the figures are not kept.
        /// </summary>
        sealed class GcPath : IPath
        {
            public void SetFillMode(Enum fillMode)
            {
            }

            public void BeginFigure(System.Drawing.PointF point)
            {
            }

            public void EndFigure(Enum figureEnd)
            {
            }

            public void AddLine(System.Drawing.PointF point)
            {
            }

            public void AddArc(ArcSegment arc)
            {
            }

            public void AddBezier(System.Drawing.PointF p1, System.Drawing.PointF p2, System.Drawing.PointF endPoint)
            {
            }

            public void AddQuadraticBezier(System.Drawing.PointF p1, System.Drawing.PointF endPoint)
            {
            }

            public void Close()
            {
            }

            public void Dispose()
            {
            }
        }
    }

    /// <summary>
    /// A path of figures on a graphics. The document engine hands its own enums for the fill
    /// mode, the figure end and the arc's size and direction; they are taken as such.
    /// </summary>
    public interface IPath : IDisposable
    {
        void SetFillMode(Enum fillMode);
        void BeginFigure(System.Drawing.PointF point);
        void EndFigure(Enum figureEnd);
        void AddLine(System.Drawing.PointF point);
        void AddArc(ArcSegment arc);
        void AddBezier(System.Drawing.PointF p1, System.Drawing.PointF p2, System.Drawing.PointF endPoint);
        void AddQuadraticBezier(System.Drawing.PointF p1, System.Drawing.PointF endPoint);
        void Close();
    }

    /// <summary>
    /// An elliptical arc from the current point to <see cref="Point"/>.
    /// </summary>
    public struct ArcSegment
    {
        public System.Drawing.PointF Point { get; set; }
        public System.Drawing.SizeF Size { get; set; }
        public float RotationAngle { get; set; }
        public Enum ArcSize { get; set; }
        public Enum SweepDirection { get; set; }
    }

    public enum DashStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
    }

    public class Pen
    {
        public Pen(System.Drawing.Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public System.Drawing.Color Color { get; set; }
        public float Width { get; set; }
        public DashStyle DashStyle { get; set; }
        public float[] DashPattern { get; set; }
    }

    public abstract class Brush
    {
    }

    public class SolidBrush : Brush
    {
        public SolidBrush(System.Drawing.Color color)
        {
            Color = color;
        }

        public System.Drawing.Color Color { get; set; }
    }

    /// <summary>
    /// A gradient between two colours, along the line from the start to the end point (left to
    /// right when none is given).
    /// </summary>
    public class LinearGradientBrush : Brush
    {
        public LinearGradientBrush(System.Drawing.Color startColor, System.Drawing.PointF startPoint, System.Drawing.Color endColor, System.Drawing.PointF endPoint)
        {
            StartColor = startColor;
            StartPoint = startPoint;
            EndColor = endColor;
            EndPoint = endPoint;
        }

        public LinearGradientBrush(System.Drawing.Color startColor, System.Drawing.Color endColor)
            : this(startColor, new System.Drawing.PointF(0, 0), endColor, new System.Drawing.PointF(1, 0))
        {
        }

        public System.Drawing.Color StartColor { get; }
        public System.Drawing.PointF StartPoint { get; }
        public System.Drawing.Color EndColor { get; }
        public System.Drawing.PointF EndPoint { get; }
    }

    /// <summary>
    /// A gradient from the colour at the centre to the colour at the edge.
    /// </summary>
    public class RadialGradientBrush : Brush
    {
        public RadialGradientBrush(System.Drawing.Color centerColor, System.Drawing.Color edgeColor, System.Drawing.PointF center)
        {
            CenterColor = centerColor;
            EdgeColor = edgeColor;
            Center = center;
        }

        public System.Drawing.Color CenterColor { get; }
        public System.Drawing.Color EdgeColor { get; }
        public System.Drawing.PointF Center { get; }
    }

    /// <summary>
    /// How an image is placed in its rectangle.
    /// </summary>
    public class ImageAlign
    {
        ImageAlign(bool stretch)
        {
            Stretch = stretch;
        }

        /// <summary>
        /// Whether the image is stretched over the whole rectangle.
        /// </summary>
        public bool Stretch { get; }

        public static readonly ImageAlign StretchImage = new ImageAlign(true);
    }
}
