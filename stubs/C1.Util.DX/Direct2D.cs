// Stand-in for the Direct2D part of the suite's DirectX interop layer (C1.Util.DX.Direct2D):
// factory, render targets, brushes, stroke styles, geometries and bitmaps, with the members that
// C1.WPF.Rendering and C1.WPF.Document call. A plain stand-in: render targets keep their transform,
// antialias mode and target, accept every drawing call and draw nothing.
using System;

namespace C1.Util.DX.Direct2D
{
    /// <summary>
    /// Imitates the Direct2D factory, resources and render targets so that callers' calls go
    /// through and nothing is drawn. Render targets keep their transform and antialias mode, and a
    /// device context also keeps its target and device. Resources are plain objects that hold at
    /// most a color, transform, size or resolution.
    /// </summary>
    public class Factory : ComObject
    {
        /// <summary>
        /// The desktop's resolution; there is no display behind the stand-in, so the default 96 dpi.
        /// </summary>
        public void GetDesktopDpi(out float dpiX, out float dpiY)
        {
            dpiX = 96;
            dpiY = 96;
        }
    }

    public enum AlphaMode
    {
        Premultiplied = 1,
        Ignore = 3,
    }

    public struct PixelFormat
    {
        public DXGI.Format Format;
        public AlphaMode AlphaMode;

        public PixelFormat(DXGI.Format format, AlphaMode alphaMode)
        {
            Format = format;
            AlphaMode = alphaMode;
        }
    }

    public struct RenderTargetProperties
    {
        public PixelFormat PixelFormat;
    }

    public struct BitmapProperties
    {
        public PixelFormat PixelFormat;
        public float DpiX;
        public float DpiY;

        public BitmapProperties(PixelFormat pixelFormat, float dpiX, float dpiY)
        {
            PixelFormat = pixelFormat;
            DpiX = dpiX;
            DpiY = dpiY;
        }
    }

    public struct BrushProperties
    {
    }

    public struct LinearGradientBrushProperties
    {
        public Point2F StartPoint;
        public Point2F EndPoint;
    }

    public struct GradientStop
    {
        public ColorF Color;
        public float Position;
    }

    public struct Ellipse
    {
        public Point2F Point;
        public float RadiusX;
        public float RadiusY;

        public Ellipse(Point2F point, float radiusX, float radiusY)
        {
            Point = point;
            RadiusX = radiusX;
            RadiusY = radiusY;
        }
    }

    // The sweep, arc size and caps below are given as Direct2D's enums by the rendering engine and
    // as the document engine's (C1.Document.Util) by the document graphics; the stand-in keeps
    // either value.
    public struct ArcSegment
    {
        public Point2F Point;
        public Size2F Size;
        public float RotationAngle;
        public Enum SweepDirection;
        public Enum ArcSize;
    }

    public struct BezierSegment
    {
        public Point2F Point1;
        public Point2F Point2;
        public Point2F Point3;
    }

    public struct QuadraticBezierSegment
    {
        public Point2F Point1;
        public Point2F Point2;
    }

    public struct StrokeStyleProperties
    {
        public Enum StartCap;
        public Enum EndCap;
        public Enum DashCap;
        public DashStyle DashStyle;
        public LineJoin LineJoin;
        public float MiterLimit;
        public float DashOffset;
    }

    public enum CapStyle
    {
        Flat = 0,
        Square = 1,
        Round = 2,
        Triangle = 3,
    }

    public enum BitmapInterpolationMode
    {
        Linear = 1,
    }

    public enum AntialiasMode
    {
        PerPrimitive = 0,
        Aliased = 1,
    }

    public enum DrawTextOptions
    {
        None = 0,
        Clip = 2,
    }

    public enum DashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }

    public enum LineJoin
    {
        Miter = 0,
        Bevel = 1,
        Round = 2,
        MiterOrBevel = 3,
    }

    public enum FigureBegin
    {
        Filled = 0,
        Hollow = 1,
    }

    public enum FigureEnd
    {
        Open = 0,
        Closed = 1,
    }

    public enum FillMode
    {
        Alternate = 0,
    }

    public enum SweepDirection
    {
        CounterClockwise = 0,
        Clockwise = 1,
    }

    public enum ArcSize
    {
        Small = 0,
        Large = 1,
    }

    public class Image : ComObject
    {
    }

    /// <summary>
    /// A bitmap of a pixel size at a resolution; the stand-in holds no pixels.
    /// </summary>
    public class Bitmap : Image
    {
        internal Size2L PixelSize;
        internal float DpiX = 96, DpiY = 96;

        public Size2L GetPixelSize() => PixelSize;

        public void GetDpi(out float dpiX, out float dpiY)
        {
            dpiX = DpiX;
            dpiY = DpiY;
        }

        /// <summary>
        /// The size in DIPs (1/96 inch).
        /// </summary>
        public Size2F GetSize() => new Size2F(PixelSize.Width * 96f / DpiX, PixelSize.Height * 96f / DpiY);
    }

    public class Brush : ComObject
    {
    }

    public class SolidColorBrush : Brush
    {
        public ColorF Color { get; set; }

        public void SetColor(ColorF color)
        {
            Color = color;
        }

        public static SolidColorBrush Create(RenderTarget renderTarget, ColorF color)
        {
            return new SolidColorBrush { Color = color };
        }
    }

    public class LinearGradientBrush : Brush
    {
        public Matrix3x2 Transform { get; set; }
    }

    public class GradientStopCollection : ComObject
    {
        public static GradientStopCollection Create(RenderTarget renderTarget, GradientStop[] stops)
        {
            // The stops are dropped, unlike Direct2D, where the collection holds them for the
            // brushes made with it.
            return new GradientStopCollection();
        }
    }

    public class StrokeStyle : ComObject
    {
        public static StrokeStyle Create(Factory factory, ref StrokeStyleProperties properties, float[] dashes = null)
        {
            // The properties and dash array are ignored, unlike Direct2D, where the stroke style
            // keeps its caps, join and dashes.
            return new StrokeStyle();
        }
    }

    public class Geometry : ComObject
    {
        /// <summary>
        /// The stand-in keeps no figures, so the bounds are empty.
        /// </summary>
        public RectF GetBounds()
        {
            return default;
        }

        public RectF GetBounds(Matrix3x2 worldTransform)
        {
            return default;
        }
    }

    public class PathGeometry : Geometry
    {
        public static PathGeometry Create(Factory factory)
        {
            return new PathGeometry();
        }

        public GeometrySink Open()
        {
            return new GeometrySink();
        }
    }

    /// <summary>
    /// Takes the figures of a path geometry. The fill mode and figure begin and end come as
    /// Direct2D's enums from the rendering engine and as the document engine's from the document
    /// graphics.
    /// </summary>
    public class GeometrySinkNative : ComObject
    {
        public void SetFillMode(Enum fillMode)
        {
        }

        public void BeginFigure(Point2F startPoint, Enum figureBegin)
        {
        }

        public void AddLine(Point2F point)
        {
        }

        public void AddArc(ArcSegment arc)
        {
        }

        public void AddBezier(BezierSegment bezier)
        {
        }

        public void AddQuadraticBezier(QuadraticBezierSegment bezier)
        {
        }

        public void EndFigure(Enum figureEnd)
        {
        }

        public void Close()
        {
        }
    }

    public class GeometrySink : GeometrySinkNative
    {
        public void AddLines(Point2F[] points)
        {
        }
    }

    /// <summary>
    /// A render target that accepts every drawing call and draws nothing; only the transform is
    /// kept, so that it reads back as set.
    /// </summary>
    public class RenderTarget : ComObject
    {
        private Matrix3x2 _transform = new Matrix3x2(1, 0, 0, 1, 0, 0);
        private AntialiasMode _antialiasMode;
        internal Factory1 D2DFactory;

        public Matrix3x2 Transform
        {
            get => _transform;
            set => _transform = value;
        }

        public void SetTransform(ref Matrix3x2 transform)
        {
            _transform = transform;
        }

        public void GetTransform(ref Matrix3x2 transform)
        {
            transform = _transform;
        }

        public Factory GetFactory()
        {
            return D2DFactory;
        }

        public void BeginDraw()
        {
        }

        /// <summary>
        /// Whether drawing ended well; the stand-in's always does.
        /// </summary>
        public bool EndDraw(bool throwOnError)
        {
            return true;
        }

        public bool EndDraw()
        {
            return true;
        }

        public void SetAntialiasMode(AntialiasMode mode)
        {
            _antialiasMode = mode;
        }

        public AntialiasMode GetAntialiasMode()
        {
            return _antialiasMode;
        }

        /// <summary>
        /// Clears the target to <paramref name="color"/>, or to transparent when null.
        /// </summary>
        public void Clear(ColorF? color)
        {
        }

        public void PushLayer(ref LayerParameters layerParameters, Layer layer)
        {
        }

        public void PopLayer()
        {
        }

        public GradientStopCollection CreateGradientStopCollection(GradientStop[] stops, int count, Gamma gamma, ExtendMode extendMode)
        {
            return new GradientStopCollection();
        }

        public RadialGradientBrush CreateRadialGradientBrush(ref RadialGradientBrushProperties properties, BrushProperties? brushProperties, GradientStopCollection stops)
        {
            return new RadialGradientBrush();
        }

        public void PushAxisAlignedClip(RectF clipRect, AntialiasMode mode)
        {
        }

        public void PopAxisAlignedClip()
        {
        }

        public LinearGradientBrush CreateLinearGradientBrush(LinearGradientBrushProperties properties, BrushProperties? brushProperties, GradientStopCollection stops)
        {
            return new LinearGradientBrush();
        }

        public Bitmap CreateBitmapFromWicBitmap(WIC.BitmapSource source, BitmapProperties properties)
        {
            // Only the resolution is taken, not the pixel size. GetPixelSize therefore gives 0 by
            // 0, and so does GetSize, whereas Direct2D sizes the bitmap from the WIC source.
            return new Bitmap { DpiX = properties.DpiX, DpiY = properties.DpiY };
        }

        public void DrawBitmap(Bitmap bitmap, float opacity, BitmapInterpolationMode mode)
        {
        }

        public void DrawBitmap(Bitmap bitmap, RectF destination, float opacity, BitmapInterpolationMode mode)
        {
        }

        public void DrawBitmap(Bitmap bitmap, RectF destination, float opacity, BitmapInterpolationMode mode, RectF source)
        {
        }

        public void DrawLine(Point2F p0, Point2F p1, Brush brush, float strokeWidth, StrokeStyle strokeStyle)
        {
        }

        public void DrawRectangle(RectF rect, Brush brush, float strokeWidth, StrokeStyle strokeStyle)
        {
        }

        public void FillRectangle(RectF rect, Brush brush)
        {
        }

        public void DrawEllipse(Ellipse ellipse, Brush brush, float strokeWidth, StrokeStyle strokeStyle)
        {
        }

        public void FillEllipse(Ellipse ellipse, Brush brush)
        {
        }

        public void DrawGeometry(Geometry geometry, Brush brush, float strokeWidth, StrokeStyle strokeStyle)
        {
        }

        public void FillGeometry(Geometry geometry, Brush brush)
        {
        }

        public void DrawTextLayout(Point2F origin, DirectWrite.TextLayout layout, Brush brush, DrawTextOptions options = DrawTextOptions.None)
        {
        }
    }

    public class DeviceContext : RenderTarget
    {
        private Image _target;
        private Device _device;

        public static DeviceContext Create(Device device, DeviceContextOptions options)
        {
            return new DeviceContext { _device = device, D2DFactory = device.D2DFactory };
        }

        public void SetTarget(Image image)
        {
            _target = image;
        }

        public Image GetTarget()
        {
            return _target;
        }

        public Device GetDevice()
        {
            return _device;
        }

        public GdiInteropRenderTarget QueryGdiInterop()
        {
            return new GdiInteropRenderTarget();
        }

        public void DrawImage(Image image, InterpolationMode interpolationMode, CompositeMode compositeMode)
        {
        }

        public void DrawGdiMetafile(GdiMetafile metafile)
        {
        }

        /// <summary>
        /// Draws a DirectWrite glyph run (passed as a pointer to its native structure).
        /// </summary>
        public void DrawGlyphRun(Point2F baselineOrigin, IntPtr glyphRun, Brush foregroundBrush, DirectWrite.MeasuringMode measuringMode)
        {
        }
    }

    public class WicRenderTarget : RenderTarget
    {
        public static WicRenderTarget Create(Factory factory, WIC.Bitmap bitmap, RenderTargetProperties properties)
        {
            // The factory, bitmap and properties are ignored and D2DFactory stays null. GetFactory
            // on this target therefore gives null, unlike Direct2D, which gives the factory that
            // made it.
            return new WicRenderTarget();
        }
    }
}
