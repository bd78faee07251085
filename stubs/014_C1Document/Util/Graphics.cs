// Stand-in for the drawing surface of the suite's document engine (C1.Document.Util.C1Graphics),
// written from the calls of the chart render engine and of the platform graphics that derive from
// it (DirectX, GDI+, export): lines, shapes, paths, images, text, clips and the transform. A
// renderer: the public calls build the pen, clip region or native image and hand them to the
// Internal* members that a platform graphics overrides; the base surface itself draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Interop;

namespace C1.Document.Util
{
    public enum FigureBegin
    {
        Filled,
        Hollow,
    }

    public enum FigureEnd
    {
        Open,
        Closed,
    }

    public enum FillMode
    {
        Alternate,
        Winding,
    }

    public enum ArcSize
    {
        Small,
        Large,
    }

    public enum SweepDirection
    {
        CounterClockwise,
        Clockwise,
    }

    public enum CapStyle
    {
        Flat,
        Square,
    }

    public enum LineJoin
    {
        Miter,
        Bevel,
        Round,
    }

    /// <summary>
    /// Antialiasing of drawn shapes; the values are those of GDI+.
    /// </summary>
    public enum SmoothingMode
    {
        Default = 0,
        HighSpeed = 1,
        HighQuality = 2,
        None = 3,
        AntiAlias = 4,
    }

    /// <summary>
    /// An elliptical arc from the current point to <see cref="Point"/>.
    /// </summary>
    public struct ArcSegment
    {
        public C1.Interop.Point Point;
        public C1.Interop.Size Size;
        public float RotationAngle;
        public SweepDirection SweepDirection;
        public ArcSize ArcSize;
    }

    /// <summary>
    /// How lines are stroked. The defaults are those of a plain pen: flat caps, square dash caps,
    /// mitered joins with a limit of 10.
    /// </summary>
    public class PenStyle
    {
        public C1.Document.DashStyle DashStyle { get; set; } = C1.Document.DashStyle.Solid;
        public float[] DashPattern { get; set; }
        public float DashOffset { get; set; }
        public CapStyle StartCap { get; set; } = CapStyle.Flat;
        public CapStyle EndCap { get; set; } = CapStyle.Flat;
        public CapStyle DashCap { get; set; } = CapStyle.Square;
        public LineJoin LineJoin { get; set; } = LineJoin.Miter;
        public float MiterLimit { get; set; } = 10;
    }

    /// <summary>
    /// A path of figures, built through the sink that <see cref="Open"/> returns.
    /// </summary>
    public interface IPath : IDisposable
    {
        IPathSink Open();
        Rect GetBounds(Matrix matrix);
    }

    public interface IPathSink : IDisposable
    {
        void SetFillMode(FillMode fillMode);
        void BeginFigure(C1.Interop.Point point, FigureBegin figureBegin);
        void EndFigure(FigureEnd figureEnd);
        void AddArc(ArcSegment arcSegment);
        void AddLine(C1.Interop.Point pointTo);
        void AddBeizer(C1.Interop.Point p1, C1.Interop.Point p2, C1.Interop.Point endPoint);
        void AddQuadraticBeizer(C1.Interop.Point p1, C1.Interop.Point p2);
        void Close();
    }

    /// <summary>
    /// A clip area made by a graphics for itself (<see cref="C1Graphics.CreateClipRegion(Rect)"/>).
    /// </summary>
    public interface IClipRegion : IDisposable
    {
    }

    /// <summary>
    /// An image prepared for drawing on one graphics; its size is in that graphics' pixels.
    /// </summary>
    public interface INativeImage : IDisposable
    {
        C1.Interop.Size GetSize();
    }

    /// <summary>
    /// The base surface's path: it keeps the points of its figures (curves by their end points).
    /// </summary>
    public class C1GraphicsPath : IPath
    {
        public List<List<C1.Interop.Point>> Figures { get; } = new List<List<C1.Interop.Point>>();

        public IPathSink Open() => new Sink(this);

        public Rect GetBounds(Matrix matrix)
        {
            double x0 = double.MaxValue, y0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue;
            foreach (var figure in Figures)
                foreach (var p in figure)
                {
                    var t = matrix.Transform(p);
                    x0 = Math.Min(x0, t.X);
                    y0 = Math.Min(y0, t.Y);
                    x1 = Math.Max(x1, t.X);
                    y1 = Math.Max(y1, t.Y);
                }
            return x0 > x1 ? Rect.Empty : new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        public void Dispose()
        {
        }

        public class Sink : IPathSink
        {
            readonly C1GraphicsPath _path;
            List<C1.Interop.Point> _figure;

            internal Sink(C1GraphicsPath path) => _path = path;

            public void SetFillMode(FillMode fillMode)
            {
            }

            public void BeginFigure(C1.Interop.Point start, FigureBegin begin)
            {
                _figure = new List<C1.Interop.Point> { start };
                _path.Figures.Add(_figure);
            }

            public void AddLine(C1.Interop.Point point) => _figure?.Add(point);

            public void AddArc(ArcSegment arcSegment) => _figure?.Add(arcSegment.Point);

            public void AddBeizer(C1.Interop.Point p1, C1.Interop.Point p2, C1.Interop.Point endPoint) => _figure?.Add(endPoint);

            public void AddQuadraticBeizer(C1.Interop.Point p1, C1.Interop.Point p2) => _figure?.Add(p2);

            public void EndFigure(FigureEnd end)
            {
                if (end == FigureEnd.Closed && _figure != null && _figure.Count > 0)
                    _figure.Add(_figure[0]);
                _figure = null;
            }

            public void Close()
            {
            }

            public void Dispose()
            {
            }
        }
    }

    public partial class C1Graphics : IDisposable
    {
        /// <summary>
        /// The layout this graphics measures and draws text with; made by <see cref="CreateTextLayout"/>
        /// when a derived graphics has not set it.
        /// </summary>
        protected C1TextLayout m_TextLayout;

        public virtual C1TextLayout TextLayout => m_TextLayout ?? (m_TextLayout = CreateTextLayout());

        public virtual C1TextLayout CreateTextLayout() => new C1TextLayout();

        public virtual Matrix Transform { get; set; } = Matrix.Identity;

        public virtual double DpiX => 96;
        public virtual double DpiY => 96;

        /// <summary>
        /// Whether this graphics draws for a printer.
        /// </summary>
        public bool Printing { get; set; }

        /// <summary>
        /// A length in <paramref name="unit"/> as pixels of this graphics, horizontally.
        /// </summary>
        public double ToPixelsX(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, unit, DpiX);

        public double ToPixelsY(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, unit, DpiY);

        /// <summary>
        /// A horizontal length in pixels of this graphics as <paramref name="unit"/>.
        /// </summary>
        public double FromPixelsX(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, DpiX, unit);

        public double FromPixelsY(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, DpiY, unit);

        public static Matrix GetRotatedMatrix(float angle, double centerX, double centerY)
        {
            var m = Matrix.Identity;
            m.Translate(-centerX, -centerY);
            m.Rotate(angle);
            m.Translate(centerX, centerY);
            return m;
        }

        /// <summary>
        /// A rotation given by its cosine and sine about (<paramref name="centerX"/>, <paramref name="centerY"/>).
        /// </summary>
        public static Matrix GetRotatedMatrix(double cos, double sin, double centerX, double centerY)
        {
            return new Matrix(cos, sin, -sin, cos,
                centerX - centerX * cos + centerY * sin,
                centerY - centerX * sin - centerY * cos);
        }

        #region Paths and clips

        public virtual IPath CreatePath() => new C1GraphicsPath();

        public virtual IClipRegion CreateClipRegion(Rect bounds) => new ClipRegion(bounds, null);

        public virtual IClipRegion CreateClipRegion(IPath graphicsPath) => new ClipRegion(null, graphicsPath);

        /// <summary>
        /// Clips drawing to <paramref name="rect"/> until the returned clip is disposed; a null rect
        /// adds no clip.
        /// </summary>
        public Clip SetClip(Rect? rect)
        {
            if (rect == null)
                return new Clip(this, null, false);
            var region = CreateClipRegion(rect.Value);
            InternalSetClip(region);
            return new Clip(this, region, true);
        }

        /// <summary>
        /// Clips drawing to <paramref name="clipRegion"/> until the returned clip is disposed; the
        /// region stays the caller's.
        /// </summary>
        public Clip SetClip(IClipRegion clipRegion)
        {
            InternalSetClip(clipRegion);
            return new Clip(this, clipRegion, false);
        }

        protected virtual void InternalSetClip(IClipRegion clipRegion)
        {
        }

        protected virtual void InternalRemoveClip(IClipRegion clipRegion)
        {
        }

        #endregion

        #region Lines and shapes

        public void DrawLine(double x1, double y1, double x2, double y2, Color color, double width, float[] pattern = null)
        {
            InternalDrawLine(x1, y1, x2, y2, color, width, new PenStyle { DashPattern = pattern });
        }

        public void DrawLine(double x1, double y1, double x2, double y2, Color color, double width, C1.Document.DashStyle lineStyle)
        {
            InternalDrawLine(x1, y1, x2, y2, color, width, new PenStyle { DashStyle = lineStyle });
        }

        public void DrawRectangle(Rect rect, Color color, double width, float[] pattern = null)
        {
            InternalDrawRectangle(rect, color, width, new PenStyle { DashPattern = pattern });
        }

        public void DrawEllipse(Rect rect, Color color, double width, float[] pattern = null)
        {
            InternalDrawEllipse(rect, color, width, new PenStyle { DashPattern = pattern });
        }

        public void DrawPath(IPath path, Color color, double width, float[] pattern = null)
        {
            InternalDrawPath(path, color, width, new PenStyle { DashPattern = pattern });
        }

        /// <summary>
        /// A solid brush fills through <see cref="FillRectangle(Color, Rect)"/>, any other through
        /// <see cref="InternalFillRectangle"/>.
        /// </summary>
        public void FillRectangle(C1Brush brush, Rect rect)
        {
            if (brush is C1SolidBrush solid)
                FillRectangle(solid.Color, rect);
            else if (brush != null)
                InternalFillRectangle(brush, rect);
        }

        public void FillEllipse(C1Brush brush, Rect rect)
        {
            if (brush is C1SolidBrush solid)
                FillEllipse(solid.Color, rect);
            else if (brush != null)
                InternalFillEllipse(brush, rect);
        }

        public void FillPath(C1Brush brush, IPath path)
        {
            if (brush is C1SolidBrush solid)
                FillPath(solid.Color, path);
            else if (brush != null)
                InternalFillPath(brush, path);
        }

        public virtual void FillRectangle(Color color, Rect bounds)
        {
        }

        public virtual void FillEllipse(Color color, Rect bounds)
        {
        }

        public virtual void FillPath(Color color, IPath path)
        {
        }

        protected virtual void InternalDrawLine(double x1, double y1, double x2, double y2, Color lineColor, double lineWidth, PenStyle penStyle)
        {
        }

        protected virtual void InternalDrawRectangle(Rect bounds, Color color, double lineWidth, PenStyle penStyle)
        {
        }

        protected virtual void InternalDrawEllipse(Rect bounds, Color color, double lineWidth, PenStyle penStyle)
        {
        }

        protected virtual void InternalDrawPath(IPath path, Color color, double lineWidth, PenStyle penStyle)
        {
        }

        protected virtual void InternalFillRectangle(C1Brush brush, Rect bounds)
        {
        }

        protected virtual void InternalFillEllipse(C1Brush brush, Rect bounds)
        {
        }

        protected virtual void InternalFillPath(C1Brush brush, IPath path)
        {
        }

        public virtual void SetSmoothingMode(SmoothingMode mode)
        {
        }

        public virtual SmoothingMode GetSmoothingMode() => SmoothingMode.Default;

        /// <summary>
        /// Fills <paramref name="bounds"/> with the style's brush, or else its back colour, inside
        /// <paramref name="clip"/>.
        /// </summary>
        public void DrawBackground(Rect bounds, Rect? clip, Style style)
        {
            using (SetClip(clip))
            {
                if (style.Brush != null)
                    FillRectangle(style.Brush, bounds);
                else
                    FillRectangle(style.BackColor, bounds);
            }
        }

        #endregion

        #region Images

        public void DrawImage(GrapeCity.Documents.Drawing.IImage image, Rect rect)
        {
            DrawImage(image, rect, null, ImageAlign.StretchImage);
        }

        /// <summary>
        /// Draws the image into <paramref name="dstRect"/> as <paramref name="align"/> places it:
        /// stretched on the axes it stretches (keeping the aspect ratio if asked), else at its own
        /// size, aligned. <paramref name="srcRect"/>, when given, is the part of the image to show,
        /// in its pixels.
        /// </summary>
        public void DrawImage(GrapeCity.Documents.Drawing.IImage image, Rect dstRect, Rect? srcRect, ImageAlign align)
        {
            if (image == null)
                return;
            using (var native = InternalCreateImage(image))
            {
                if (native == null)
                    return;
                var size = native.GetSize();
                double w = align.StretchHorz ? dstRect.Width : size.Width;
                double h = align.StretchVert ? dstRect.Height : size.Height;
                if (align.KeepAspectRatio && align.StretchHorz && align.StretchVert && size.Width > 0 && size.Height > 0)
                {
                    var scale = Math.Min(dstRect.Width / size.Width, dstRect.Height / size.Height);
                    w = size.Width * scale;
                    h = size.Height * scale;
                }
                double x = dstRect.X, y = dstRect.Y;
                if (align.AlignHorz == ImageAlignHorzEnum.Center)
                    x += (dstRect.Width - w) / 2;
                else if (align.AlignHorz == ImageAlignHorzEnum.Right)
                    x += dstRect.Width - w;
                if (align.AlignVert == ImageAlignVertEnum.Center)
                    y += (dstRect.Height - h) / 2;
                else if (align.AlignVert == ImageAlignVertEnum.Bottom)
                    y += dstRect.Height - h;
                var dest = new Rect(x, y, w, h);
                if (srcRect.HasValue && srcRect.Value.Width > 0 && srcRect.Value.Height > 0)
                {
                    // The whole image is drawn scaled so that the source part fills dest.
                    var s = srcRect.Value;
                    var kx = w / s.Width;
                    var ky = h / s.Height;
                    var whole = new Rect(x - s.X * kx, y - s.Y * ky, size.Width * kx, size.Height * ky);
                    using (SetClip(dest))
                        InternalDrawImage(native, whole);
                }
                else
                    InternalDrawImage(native, dest);
            }
        }

        [CLSCompliant(false)]
        protected virtual INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image) => null;

        [CLSCompliant(false)]
        protected virtual INativeImage InternalCreateImage(GrapeCity.Documents.Imaging.GcBitmap image) => null;

        protected virtual void InternalDrawImage(INativeImage image, Rect dstRect)
        {
        }

        /// <summary>
        /// Draws formatted RTF in <paramref name="bounds"/>, measured on <paramref name="measureGraphics"/>.
        /// </summary>
        public virtual void DrawRtf(object measureGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, Color backColor)
        {
        }

        #endregion

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// An active clip; disposing it removes the clip (and the region, if it was made for it).
        /// </summary>
        public class Clip : IDisposable
        {
            C1Graphics _owner;
            readonly bool _ownsRegion;

            internal Clip(C1Graphics owner, IClipRegion region, bool ownsRegion)
            {
                _owner = owner;
                Region = region;
                _ownsRegion = ownsRegion;
            }

            public IClipRegion Region { get; }

            public void Dispose()
            {
                if (_owner == null)
                    return;
                if (Region != null)
                {
                    _owner.InternalRemoveClip(Region);
                    if (_ownsRegion)
                        Region.Dispose();
                }
                _owner = null;
            }
        }

        /// <summary>
        /// The base surface's clip region: a rectangle or a path.
        /// </summary>
        class ClipRegion : IClipRegion
        {
            public ClipRegion(Rect? bounds, IPath path)
            {
                Bounds = bounds;
                Path = path;
            }

            public Rect? Bounds { get; }
            public IPath Path { get; }

            public void Dispose()
            {
            }
        }
    }
}
