// Stand-in for the Direct2D part of the suite's DirectX interop layer (C1.Util.DX.Direct2D):
// factory, render targets, brushes, stroke styles, geometries and bitmaps, with the members that
// C1.WPF.Rendering calls. A plain stand-in: render targets accept every call and draw nothing.
using System;

namespace C1.Util.DX.Direct2D
{
    public class Factory : ComObject
    {
    }

    public enum AlphaMode
    {
        Premultiplied = 1,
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

    public struct ArcSegment
    {
        public Point2F Point;
        public Size2F Size;
        public SweepDirection SweepDirection;
        public ArcSize ArcSize;
    }

    public struct StrokeStyleProperties
    {
        public DashStyle DashStyle;
        public LineJoin LineJoin;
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
        Custom = 5,
    }

    public enum LineJoin
    {
        Miter = 0,
        Bevel = 1,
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

    public class Bitmap : Image
    {
    }

    public class Brush : ComObject
    {
    }

    public class SolidColorBrush : Brush
    {
        public ColorF Color { get; set; }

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
            return new GradientStopCollection();
        }
    }

    public class StrokeStyle : ComObject
    {
        public static StrokeStyle Create(Factory factory, ref StrokeStyleProperties properties, float[] dashes = null)
        {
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

    public class GeometrySink : ComObject
    {
        public void SetFillMode(FillMode fillMode)
        {
        }

        public void BeginFigure(Point2F startPoint, FigureBegin figureBegin)
        {
        }

        public void AddLine(Point2F point)
        {
        }

        public void AddLines(Point2F[] points)
        {
        }

        public void AddArc(ArcSegment arc)
        {
        }

        public void EndFigure(FigureEnd figureEnd)
        {
        }

        public void Close()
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

        public Matrix3x2 Transform => _transform;

        public void SetTransform(ref Matrix3x2 transform)
        {
            _transform = transform;
        }

        public void BeginDraw()
        {
        }

        public void EndDraw(bool throwOnError)
        {
        }

        public void SetAntialiasMode(AntialiasMode mode)
        {
        }

        public void Clear(ColorF color)
        {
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
            return new Bitmap();
        }

        public void DrawBitmap(Bitmap bitmap, float opacity, BitmapInterpolationMode mode)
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
        public void SetTarget(Image image)
        {
        }
    }

    public class WicRenderTarget : RenderTarget
    {
        public static WicRenderTarget Create(Factory factory, WIC.Bitmap bitmap, RenderTargetProperties properties)
        {
            return new WicRenderTarget();
        }
    }
}
