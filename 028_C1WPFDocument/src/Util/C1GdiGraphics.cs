/*
 * Adapts the library's abstract drawing surface to a System.Drawing (GDI+) Graphics. The
 * constructor puts that Graphics in pixel units, so every coordinate passed in is a device pixel.
 * Fills, strokes, paths, clips and images are turned into GDI+ pens, brushes, GraphicsPath objects
 * and saved clip regions. Text is measured by a DirectWrite-based layout in 1/96-inch units (DIPs)
 * and then drawn here with GDI+ DrawString, which re-aligns its output to the DirectWrite glyph
 * advances. Paths, clip regions and images handed back to this class must be ones it created,
 * because each is cast to its private type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using Image = System.Drawing.Image;
using Pen = System.Drawing.Pen;
using Brush = System.Drawing.Brush;
using SolidBrush = System.Drawing.SolidBrush;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using Point = C1.Interop.Point;
using Rect = C1.Interop.Rect;
using Matrix = System.Drawing.Drawing2D.Matrix;
using LinearGradientBrush = System.Drawing.Drawing2D.LinearGradientBrush;
using PathGradientBrush = System.Drawing.Drawing2D.PathGradientBrush;
using ColorBlend = System.Drawing.Drawing2D.ColorBlend;
using MatrixOrder = System.Drawing.Drawing2D.MatrixOrder;
using LineCap = System.Drawing.Drawing2D.LineCap;
using DashCap = System.Drawing.Drawing2D.DashCap;
using LineJoinGdi = System.Drawing.Drawing2D.LineJoin;
using DashStyleGdi = System.Drawing.Drawing2D.DashStyle;
using FillModeGdi = System.Drawing.Drawing2D.FillMode;
using CombineModeGdi = System.Drawing.Drawing2D.CombineMode;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;

using C1.Util.DX.DirectWrite;
using C1.Util.DX;
using C1.Interop;
using C1.Util;
using C1.Document;
using C1.Document.Util;
using System.Security;

namespace C1.WPF.Document.Util
{
  /// <summary>
  /// Provides the GDI graphics functionality.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public class C1GdiGraphics : C1Graphics, IC1DXTextLayoutOwner
  {
    /// <summary>
    /// Orders gradient stops by ascending Position, with null stops sorted first. Both gradient
    /// builders sort a copied array of stops with it before mapping positions.
    /// </summary>
    private class GradientStopComparer : System.Collections.Generic.IComparer<GradientStop>
    {
      public int Compare(GradientStop x, GradientStop y)
      {
        if (x == null && y == null)
          return 0;

        if (x == null)
          return -1;

        if (y == null)
          return 1;

        return x.Position.CompareTo(y.Position);
      }
    }

    /// <summary>
    /// Image wrapper that holds a decoded GDI+ image and reports its size in this graphics' device
    /// pixels.
    /// </summary>
    private class NativeImage : INativeImage
    {
      private C1GdiGraphics _graphics;
      private System.Drawing.Image _image;
      private const float c_MaxScreenMetafileDPI = 200f;

      /// <summary>
      /// A C1Image supplies its raw data stream. Any other image is first converted and serialized
      /// to a stream, and Image.FromStream decodes it.
      /// </summary>
      public NativeImage(C1GdiGraphics graphics, GrapeCity.Documents.Drawing.IImage image)
      {
        _graphics = graphics;
        _image = System.Drawing.Image.FromStream(image is C1Image ? ((C1Image)image).GetData() : image.ToImage().ToStream());
      }

      /// <summary>
      /// Rescales the pixel size from the image's resolution to the target DPI. For example, a
      /// 192-pixel-wide bitmap at 96 DPI drawn on a 144 DPI graphics reports 192 / 96 * 144 = 288
      /// pixels.
      /// </summary>
      public C1.Interop.Size GetSize()
        {
          var size = _image.Size;

          if (_image is System.Drawing.Imaging.Metafile metafile)
          {
            // A metafile whose horizontal and vertical resolutions are both below 200 is measured
            // against the screen's logical DPI instead of its own reported resolution. If either
            // resolution is 200 or more, the generic formula below is used.
            if (metafile.HorizontalResolution < c_MaxScreenMetafileDPI && metafile.VerticalResolution < c_MaxScreenMetafileDPI)
            {
              float screenDpiX;
              float screenDpiY;

              Utils.GetScreenLogicalDpi(out screenDpiX, out screenDpiY);

              return new C1.Interop.Size(size.Width / screenDpiX * _graphics.DpiX, size.Height / screenDpiY * _graphics.DpiY);
            }
            else
              return new C1.Interop.Size(size.Width / _image.HorizontalResolution * _graphics.DpiX, size.Height / _image.VerticalResolution * _graphics.DpiY);
          }

          return new C1.Interop.Size(size.Width / _image.HorizontalResolution * _graphics.DpiX, size.Height / _image.VerticalResolution * _graphics.DpiY);
      }

        /// <summary>
        /// Stretches the whole image into the destination rectangle. Any scaling comes only from
        /// dstRect.
        /// </summary>
        public void Draw(Graphics graphics, Rect dstRect)
        {
          var rdst = ToRectangleF(dstRect);
          graphics.DrawImage(_image, rdst);
        }

        /// <summary>
        /// Nulling the field after disposal makes a second Dispose call do nothing.
        /// </summary>
        public void Dispose()
        {
          if (_image != null)
          {
            _image.Dispose();
            _image = null;
          }
        }
      }

    /// <summary>
    /// Wraps a GraphicsPath that is built through the sink returned by Open. The Fill flag is a
    /// single value for the whole path, so the most recent BeginFigure decides it.
    /// </summary>
    private class Path : IPath
    {
      private System.Drawing.Drawing2D.GraphicsPath _graphicsPath;

      /// <summary>
      /// Gets the graphics path for drawing.
      /// </summary>
      public System.Drawing.Drawing2D.GraphicsPath GraphicsPath
      {
        get { return _graphicsPath; }
      }

      /// <summary>
      /// Gets an indication if the path should be filled in FillMode.Alternate.
      /// </summary>
      /// <remarks>
      /// GDI+ graphics does not always correctly process beginning figures for really small figures. We detect if
      /// we need to fill the figure ourselves instead.
      /// </remarks>
      public bool Fill { get; internal set; }

      /// <summary>
      /// Initializes a new instance of Path class.
      /// </summary>
      public Path()
      {
        _graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
      }

      IPathSink IPath.Open()
      {
        return new PathSink(this);
      }

      /// <summary>
      /// Computes the bounds after applying the given affine matrix. Its elements are narrowed to
      /// float for GDI+.
      /// </summary>
      Rect IPath.GetBounds(C1.Interop.Matrix matrix)
      {
        var r = _graphicsPath.GetBounds(new System.Drawing.Drawing2D.Matrix(
          (float)matrix.M11, (float)matrix.M12,
          (float)matrix.M21, (float)matrix.M22,
          (float)matrix.OffsetX, (float)matrix.OffsetY));

        return new Rect(r.X, r.Y, r.Width, r.Height);
      }

      void IDisposable.Dispose()
      {
        _graphicsPath.Dispose();
      }
    }

    /// <summary>
    /// Turns figure commands into GraphicsPath segments. GDI+ needs an explicit start point for
    /// every segment, so the sink tracks the current point itself.
    /// </summary>
    private class PathSink : IPathSink
    {
      private const double RadiansPerDegree = Math.PI / 180;
      private const double DoublePI = Math.PI * 2;

      private Path _path;
      /// <summary>
      /// Current pen position in float pixels. Every segment starts here, and every Add method
      /// moves it to the segment's end.
      /// </summary>
      private PointF _pt;

      /// <summary>
      /// Initializes a new instance of PathSink class.
      /// </summary>
      /// <param name="path">The parent path.</param>
      public PathSink(Path path)
      {
        _path = path;
      }

      /// <summary>
      /// Sets the fill mode.
      /// </summary>
      public void SetFillMode(FillMode fillMode)
      {
        // Any fill mode other than these two leaves the path's current mode unchanged.
        switch (fillMode)
        {
          case FillMode.Alternate:
            _path.GraphicsPath.FillMode = FillModeGdi.Alternate;
            break;
          case FillMode.Winding:
            _path.GraphicsPath.FillMode = FillModeGdi.Winding;
            break;
        }
      }

      /// <summary>
      /// Begins figure from specified point.
      /// </summary>
      /// <param name="point">The point to start the figure from.</param>
      /// <param name="figureBegin">Specifies if the figure is filled or hollow.</param>
      public void BeginFigure(Point point, FigureBegin figureBegin)
      {
        // StartFigure keeps the next segment from being joined to the previous figure.
        _pt = ToPointF(point);
        _path.GraphicsPath.StartFigure();

        // GDI+ graphics does not always correctly filling figures if figure begin is Hollow.
        _path.Fill = figureBegin == FigureBegin.Filled;
      }

      /// <summary>
      /// Closes current figure.
      /// </summary>
      /// <param name="figureEnd">Specifies if the figure closed.</param>
      public void EndFigure(FigureEnd figureEnd)
      {
        // An open figure stays open. The next BeginFigure still starts a separate figure.
        if (figureEnd == FigureEnd.Closed)
          _path.GraphicsPath.CloseFigure();
      }

      /// <summary>
      /// Returns the counter-rotation from vector u to vector v in the range [0, 2π). For example,
      /// u=(1,0) and v=(0,1) give π/2, while u=(0,1) and v=(1,0) give 2π − π/2 = 3π/2.
      /// </summary>
      private static double CalculateVectorAngle(double ux, double uy, double vx, double vy)
      {
        var vectorStartAngle = Math.Atan2(uy, ux);
        var vectorEndAngle = Math.Atan2(vy, vx);

        if (vectorEndAngle >= vectorStartAngle)
          return vectorEndAngle - vectorStartAngle;
        else
          return DoublePI - (vectorStartAngle - vectorEndAngle);
      }

      /// <summary>
      /// Adds arc.
      /// </summary>
      /// <param name="arcSegment">Specifies arc segment options.</param>
      public void AddArc(ArcSegment arcSegment)
      {
        // Converts an elliptical arc given by its endpoints into a center-and-angle form. It then
        // approximates the arc with cubic Béziers of at most 90° each.
        var startPoint = _pt;
        var endPoint = ToPointF(arcSegment.Point);

        double rx = arcSegment.Size.Width;
        double ry = arcSegment.Size.Height;

        // An arc whose start and end coincide adds nothing, and the current point stays where it
        // is.
        if (startPoint == endPoint)
          return;

        // When both radii are zero, the arc collapses to a straight line to the end point.
        if (rx == 0.0f && ry == 0.0f)
        {
          _path.GraphicsPath.AddLine(startPoint, endPoint);
          return;
        }

        // (x1dash, y1dash) is half the start-to-end difference, rotated by −RotationAngle into the
        // ellipse's own axes.
        var sinPhi = Math.Sin(arcSegment.RotationAngle * RadiansPerDegree);
        var cosPhi = Math.Cos(arcSegment.RotationAngle * RadiansPerDegree);
        var x1dash = (cosPhi * (startPoint.X - endPoint.X) / 2.0) + (sinPhi * (startPoint.Y - endPoint.Y) / 2.0);
        var y1dash = (-sinPhi * (startPoint.X - endPoint.X) / 2.0) + (cosPhi * (startPoint.Y - endPoint.Y) / 2.0);
        var rxry = rx * ry;
        var rxy1 = rx * y1dash;
        var ryx1 = ry * x1dash;
        double sum_of_sq = rxy1 * rxy1 + ryx1 * ryx1; // sum of square
        // coe compares rx²ry² with rx²y1'² + ry²x1'². A negative value means the given radii are
        // too small for an ellipse to reach both endpoints.
        double coe = rxry * rxry - sum_of_sq;

        float rx_f = (float)rx;
        float ry_f = (float)ry;

        double cd;
        // Both radii are scaled up just enough, and the center falls on the chord midpoint. For
        // example, from (0,0) to (10,0) with rx=ry=2: x1'=−5, coe=16−100=−84, rdc=√(1+84/16)=2.5,
        // so the radii become 5 and the center is (5,0).
        if (coe < 0.0f)
        {
          float rdc = (float)Math.Sqrt(1.0 - coe / (rxry * rxry));
          rx_f *= rdc;
          ry_f *= rdc;
          cd = 0.0;
        }
        else
        {
          // Picks which of the two possible centers to use. The root is negated for
          // Large+Clockwise and for Small+Counterclockwise, and is positive for the other two
          // combinations.
          cd = (arcSegment.ArcSize == ArcSize.Large && arcSegment.SweepDirection == SweepDirection.Clockwise ||
                 arcSegment.ArcSize == ArcSize.Small && arcSegment.SweepDirection == SweepDirection.Counterclockwise ? -1.0 : 1.0) *
              Math.Sqrt((rxry * rxry - sum_of_sq) / sum_of_sq);
        }

        // Center in the rotated frame. The radii may already be scaled at this point.
        var cxdash = cd * rx_f * y1dash / ry_f;
        var cydash = -cd * ry_f * x1dash / rx_f;

        // Rotates the center back and shifts it by the chord midpoint to get user-space
        // coordinates.
        var cx = cosPhi * cxdash - sinPhi * cydash + (startPoint.X + endPoint.X) / 2.0;
        var cy = sinPhi * cxdash + cosPhi * cydash + (startPoint.Y + endPoint.Y) / 2.0;

        // theta1 is the start angle on the unit ellipse. dtheta is the sweep from the start vector
        // to the end vector, measured as a counter-rotation in [0, 2π).
        var theta1 = CalculateVectorAngle(1.0f, 0, (x1dash - cxdash) / rx_f, (y1dash - cydash) / ry_f);
        var dtheta = CalculateVectorAngle((x1dash - cxdash) / rx_f, (y1dash - cydash) / ry_f, (-x1dash - cxdash) / rx_f, (-y1dash - cydash) / ry_f);

        // A counterclockwise sweep is turned into the equivalent negative sweep, so the segment
        // loop steps in the requested direction.
        if (arcSegment.SweepDirection == SweepDirection.Counterclockwise && dtheta > 0)
          dtheta = dtheta - DoublePI;
        else if (arcSegment.SweepDirection == SweepDirection.Clockwise && dtheta < 0)
          dtheta = dtheta + DoublePI;

        // Splits the sweep into quarter turns or less. For example, a sweep of −π gives 2 segments
        // of −π/2 each. A zero sweep gives 0 segments and adds nothing.
        int segments = (int)Math.Ceiling(Math.Abs(dtheta / (Math.PI / 2)));

        var deltaTheta = dtheta / segments;
        // Length factor for the Bézier control arms, equal to 4/3·tan(Δ/4). For Δ = π/2 it is
        // 8/3·sin²(π/8)/sin(π/4) ≈ 0.5523.
        var t = 8.0 / 3 * Math.Sin(deltaTheta / 4) * Math.Sin(deltaTheta / 4) / Math.Sin(deltaTheta / 2);

        double startX = startPoint.X;
        double startY = startPoint.Y;

        // Each iteration emits one cubic from the previous end point to the point at theta2 on the
        // ellipse.
        for (int i = 0; i < segments; ++i)
        {
          var cosTheta1 = Math.Cos(theta1);
          var sinTheta1 = Math.Sin(theta1);
          var theta2 = theta1 + deltaTheta;
          var cosTheta2 = Math.Cos(theta2);
          var sinTheta2 = Math.Sin(theta2);

          double endpointX = cosPhi * rx_f * cosTheta2 - sinPhi * ry_f * sinTheta2 + cx;
          double endpointY = sinPhi * rx_f * cosTheta2 + cosPhi * ry_f * sinTheta2 + cy;

          // The first control point is the ellipse tangent at theta1 scaled by t. The second is
          // the reversed tangent at theta2, so the curve leaves and arrives along the ellipse.
          double dx1 = t * (-cosPhi * rx_f * sinTheta1 - sinPhi * ry_f * cosTheta1);
          double dy1 = t * (-sinPhi * rx_f * sinTheta1 + cosPhi * ry_f * cosTheta1);

          double dxe = t * (cosPhi * rx_f * sinTheta2 + sinPhi * ry_f * cosTheta2);
          double dye = t * (sinPhi * rx_f * sinTheta2 - cosPhi * ry_f * cosTheta2);

          _path.GraphicsPath.AddBezier((float)startX, (float)startY, (float)(startX + dx1), (float)(startY + dy1),
            (float)(endpointX + dxe), (float)(endpointY + dye), (float)endpointX, (float)endpointY);

          // The next segment starts from this segment's end, rounded to float exactly as it was
          // added. This keeps consecutive Béziers joined.
          theta1 = theta2;
          startX = (float)endpointX;
          startY = (float)endpointY;
        }

        // The current point becomes the computed end of the last segment, not arcSegment.Point
        // itself.
        _pt = new PointF((float)startX, (float)startY);
      }

      /// <summary>
      /// Adds line from the current point to the specified point.
      /// </summary>
      /// <param name="pointTo">The point to draw a line to.</param>
      public void AddLine(Point pointTo)
      {
        // Draws from the tracked point and moves the point to the line's end.
        var p = ToPointF(pointTo);
        _path.GraphicsPath.AddLine(_pt, p);
        _pt = p;
      }

      /// <summary>
      /// Adds the beizer.
      /// </summary>
      /// <param name="p1">The point at index 0.</param>
      /// <param name="p2">The point at index 1.</param>
      /// <param name="endPoint">The point at index 2.</param>
      public void AddBeizer(Point p1, Point p2, Point endPoint)
      {
        // p1 and p2 are the control points. The current point is the curve start, and endPoint
        // becomes the new current point.
        var p = ToPointF(endPoint);

        _path.GraphicsPath.AddBezier(_pt, ToPointF(p1), ToPointF(p2), p);
        _pt = p;
      }

      /// <summary>
      /// Emits a single cubic from the current point to p2. Its controls are p1 and the point
      /// (current + 2·p1 + p2) / 4, and the current point then moves to p2.
      /// </summary>
      public void AddQuadraticBeizer(Point p1, Point p2)
      {
        double c1X = (_pt.X / 4.0) + (p1.X / 2.0) + (p2.X / 4.0);
        double c1Y = (_pt.Y / 4.0) + (p1.Y / 2.0) + (p2.Y / 4.0);

        var p = ToPointF(p2);
        _path.GraphicsPath.AddBezier(_pt, ToPointF(p1), ToPointF(new Point(c1X, c1Y)), p);

        _pt = p;
      }

      /// <summary>
      /// Closes this sink and get ready for reuse.
      /// </summary>
      public void Close()
      {
      }

      public void Dispose()
      {
      }
    }

    /// <summary>
    /// Base clip that saves the Graphics' clip as RegionData in Set and restores it in Remove. Set
    /// must run before Remove on the same instance. Nested clips unwind correctly only when they
    /// are removed in the reverse order of setting.
    /// </summary>
    private abstract class ClipRegion : IClipRegion
    {
      private System.Drawing.Drawing2D.RegionData _data;

      /// <summary>
      /// The finalizer and the public Dispose both route through the virtual Dispose(bool). Here
      /// the base version releases nothing.
      /// </summary>
      ~ClipRegion()
      {
        Dispose(false);
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
      }

      /// <summary>
      /// Snapshots the current clip before subclasses intersect it, so Remove can bring back the
      /// exact prior region.
      /// </summary>
      public virtual void Set(Graphics graphics)
      {
        _data = graphics.Clip.GetRegionData();
      }

      /// <summary>
      /// Rebuilds a Region from the snapshot and replaces the whole clip with it. The temporary
      /// region is then disposed.
      /// </summary>
      public void Remove(Graphics graphics)
      {
        using (var region = new Region(_data))
        {
          graphics.SetClip(region, CombineModeGdi.Replace);
        }
      }
    }

    /// <summary>
    /// Clips to a path by intersecting it with the existing clip.
    /// </summary>
    private class PathClipRegion : ClipRegion
    {
      private IPath _path;

      public PathClipRegion(IPath path)
      {
        _path = path;
      }

      protected override void Dispose(bool disposing)
      {
        base.Dispose(disposing);
        // Drops the reference but does not dispose the path. The caller keeps ownership of the
        // path.
        _path = null;
      }

      public override void Set(Graphics graphics)
      {
        base.Set(graphics);
        // The cast requires a path created by this class's CreatePath. Any other IPath throws
        // InvalidCastException.
        graphics.SetClip(((Path)_path).GraphicsPath, CombineModeGdi.Intersect);
      }
    }

    /// <summary>
    /// Clips to an axis-aligned rectangle in the current coordinate space, intersected with the
    /// existing clip.
    /// </summary>
    private class RectClipRegion : ClipRegion
    {
      private Rect _bounds;

      public RectClipRegion(Rect bounds)
      {
        _bounds = bounds;
      }

      public override void Set(Graphics graphics)
      {
        base.Set(graphics);
        graphics.SetClip(ToRectangleF(_bounds), CombineModeGdi.Intersect);
      }
    }

    /// <summary>
    /// True only when the constructor created the DirectWrite factory itself, so only that factory
    /// is disposed in Dispose.
    /// </summary>
    private bool _disposeFactory;

    private System.Drawing.Graphics _graphics;

    private Factory _dwFactory;

    /// <summary>
    /// Last matrix assigned through Transform. The getter returns this value rather than reading
    /// the Graphics back.
    /// </summary>
    private C1.Interop.Matrix _transform;

    /// <summary>
    /// Configures the wrapped Graphics and obtains a DirectWrite factory. If dwFactory is null, a
    /// new shared factory is created and owned by this instance. Otherwise the caller's factory is
    /// borrowed.
    /// </summary>
    public C1GdiGraphics(System.Drawing.Graphics graphics, Factory dwFactory)
    {
      _graphics = graphics;
      // Pixel page units make DpiX/DpiY the scale between DIP values and drawing coordinates.
      _graphics.PageUnit = GraphicsUnit.Pixel;
      _graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

      if (dwFactory == null)
      {
        _dwFactory = Factory.Create(FactoryType.Shared);
        _disposeFactory = true;
      }
      else
      {
        _dwFactory = dwFactory;
        _disposeFactory = false;
      }

      _transform = C1.Interop.Matrix.Identity;

      // The text layout is created last, after the factory and transform fields are set.
      m_TextLayout = CreateTextLayout();
    }

    public C1GdiGraphics(System.Drawing.Graphics graphics) : this(graphics, null)
    {
    }

    private static RectangleF ToRectangleF(Rect r)
    {
      return new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
    }

    private static PointF ToPointF(Point p)
    {
      return new PointF((float)p.X, (float)p.Y);
    }

    /// <summary>
    /// Pixels to DIPs. For example, 150 px at 144 DPI is 150 / 144 * 96 = 100 DIP.
    /// </summary>
    private double ToDipX(double valuePix)
    {
      return valuePix / DpiX * 96;
    }

    private double ToDipY(double valuePix)
    {
      return valuePix / DpiY * 96;
    }

    /// <summary>
    /// DIPs to pixels, the inverse of ToDipX. For example, 100 DIP at 144 DPI is 150 px.
    /// </summary>
    private double FromDipX(double valuePix)
    {
      return valuePix / 96 * DpiX;
    }

    private double FromDipY(double valuePix)
    {
      return valuePix / 96 * DpiY;
    }

    /// <summary>
    /// Any style without a GDI+ counterpart becomes Custom.
    /// </summary>
    private static DashStyleGdi ToDashStyle(C1.Document.DashStyle style)
    {
      switch (style)
      {
        case C1.Document.DashStyle.Dash:
          return DashStyleGdi.Dash;
        case C1.Document.DashStyle.DashDot:
          return DashStyleGdi.DashDot;
        case C1.Document.DashStyle.DashDotDot:
          return DashStyleGdi.DashDotDot;
        case C1.Document.DashStyle.Dot:
          return DashStyleGdi.Dot;
        case C1.Document.DashStyle.Solid:
          return DashStyleGdi.Solid;

        default:
          return DashStyleGdi.Custom;
      }
    }

    /// <summary>
    /// Builds the transform that maps the top edge of rect onto a gradient axis at the given angle.
    /// The axis is long enough for the gradient to span the whole rectangle.
    /// </summary>
    private static Matrix GetMatrix(Rect rect, int angle)
    {
      // Brings the angle into range. For example, −90 becomes 270, 450 becomes 90, and −360
      // becomes 360, which the last quadrant branch still handles.
      if (angle < 0)
        angle = angle % 360 + 360;
      else
        angle %= 360;

      var matrix = new Matrix();
      var c = Math.Cos(angle * Math.PI / 180);
      var s = Math.Sin(angle * Math.PI / 180);

      // Where rect.Location lands after rotating about the origin.
      var xtemp = rect.X * c - rect.Y * s;
      var ytemp = rect.X * s + rect.Y * c;

      matrix.Rotate(angle, MatrixOrder.Append);

      double endAngle = 0;
      Point point = new Point();

      // xfrac is the diagonal's angle, and hypotenuse equals the diagonal length √(w²+h²).
      var xfrac = Math.Atan2(rect.Height, rect.Width);
      var hypotenuse = (rect.Height) / Math.Sin(xfrac);

      var thetaradian = angle * Math.PI / 180.0f;

      // Each quadrant picks the corner the gradient starts from and the angle between the diagonal
      // and the gradient direction.
      if (angle >= 0 && angle <= 90)
      {
        endAngle = xfrac - thetaradian;
        point = new Point(rect.Location.X, rect.Location.Y);
      }
      else if (angle > 90 && angle <= 180)
      {
        endAngle = Math.PI - xfrac - thetaradian;
        point = new Point(rect.Right, rect.Y);
      }
      else if (angle > 180 && angle <= 270)
      {
        endAngle = thetaradian - Math.PI - xfrac;
        point = new Point(rect.Right, rect.Bottom);
      }
      else if (angle > 270 && angle <= 360)
      {
        endAngle = 2 * Math.PI - xfrac - thetaradian;
        point = new Point(rect.X, rect.Bottom);
      }

      // Moves the rotated location onto the chosen corner.
      var xOffset = (float)(point.X - xtemp);
      var yOffset = (float)(point.Y - ytemp);

      matrix.Translate(xOffset, yOffset, MatrixOrder.Append);
      // Scales about the corner by the diagonal's projection on the gradient direction over the
      // width. At 0° the factor is 1. For a 100×100 square at 45°, endAngle is 0 and the factor is
      // 141.4/100 ≈ 1.414.
      var factor = (float)(hypotenuse * Math.Cos(endAngle) / rect.Width);
      matrix.Scale(factor, factor, MatrixOrder.Append);
      matrix.Translate((1 - factor) * (float)point.X, (1 - factor) * (float)point.Y, MatrixOrder.Append);

      return matrix;
    }

    /// <summary>
    /// Direction of p1→p2 in degrees, 0 to 360, measured from +X. For example, (0,0)→(0,10) gives
    /// 90.
    /// </summary>
    private static double CalculateAngle(PointF p1, PointF p2)
    {
      var point1 = new PointF(p2.X - p1.X, p2.Y - p1.Y);
      var point2 = new PointF(1, 0);

      var angle1 = Math.Acos((point2.X * point1.X + point2.Y * point1.Y) / (Math.Pow(point2.X * point2.X + point2.Y * point2.Y, 0.5) * Math.Pow(point1.X * point1.X + point1.Y * point1.Y, 0.5)));
      angle1 = angle1 * 180 / Math.PI;

      // A negative Y direction is reflected. For example, (0,0)→(0,−10) gives acos(0) = 90, which
      // becomes 270.
      if (point1.Y < point2.Y)
        angle1 = 360 - angle1;

      return angle1;
    }

    /// <summary>
    /// Maps the brush's relative start and end points into bounds and builds a GDI+ gradient along
    /// the covering axis from GetMatrix. It then remaps the stops so they fall between the user's
    /// start and end points.
    /// </summary>
    private static LinearGradientBrush GetLinearGradientBrush(C1LinearBrush brush, Rect bounds)
    {
      var start = new PointF
      {
        X = (float)(bounds.X + brush.StartPoint.X * bounds.Width),
        Y = (float)(bounds.Y + brush.StartPoint.Y * bounds.Height)
      };
      var end = new PointF
      {
        X = (float)(bounds.X + brush.EndPoint.X * bounds.Width),
        Y = (float)(bounds.Y + brush.EndPoint.Y * bounds.Height)
      };

      var angle = CalculateAngle(start, end);

      // The angle is truncated to whole degrees before the matrix is built.
      var matrix = GetMatrix(bounds, (int)angle);

      // The transformed top edge becomes the brush's gradient line.
      var rs = new PointF[2];

      rs[0] = new PointF((float)bounds.X, (float)bounds.Y);
      rs[1] = new PointF((float)bounds.Right, (float)bounds.Y);

      matrix.TransformPoints(rs);

      float left;
      float right;
      float st;
      float end1;

      // Near-vertical directions compare Y coordinates. All other directions compare X
      // coordinates.
      if ((angle >= 45 && angle < 135) || (angle >= 225 && angle < 315))
      {
        left = rs[0].Y;
        right = rs[1].Y;

        st = start.Y;
        end1 = end.Y;
      }
      else
      {
        left = rs[0].X;
        right = rs[1].X;

        st = start.X;
        end1 = end.X;
      }

      var falcuate = right - left;

      // Fractions along the gradient line where the user's start and end points fall. For example,
      // at 0° over X 0–100 with StartPoint.X 0.25 and EndPoint.X 0.75, falpha = 0.25 and f1alpha =
      // 0.75.
      var falpha = Math.Abs(st - left) / Math.Abs(falcuate);
      var f1alpha = Math.Abs(end1 - left) / Math.Abs(falcuate);

      var valpha = f1alpha - falpha;

      var count = brush.GradientStops.Count;
      var gradientStops = new GradientStop[count];
      brush.GradientStops.CopyTo(gradientStops, 0);
      System.Array.Sort(gradientStops, new GradientStopComparer());
      var colors = new System.Collections.Generic.List<System.Drawing.Color>();
      var positions = new System.Collections.Generic.List<float>();

      for (int i = 0; i < count; i++)
      {
        GradientStop stop = gradientStops[i];

        colors.Add(Utils.ToWinColor(stop.Color));
        // Compresses a stop at position p into that range. Continuing the example, stop 0.5 stays
        // at 0.5, and stops 0 and 1 go to 0.25 and 0.75.
        positions.Add(falpha + (float)stop.Position * valpha);
      }

      // The start and end colors apply only when there are no stops. Otherwise InterpolationColors
      // below replaces them.
      LinearGradientBrush brushet = new LinearGradientBrush(rs[0], rs[1], Utils.ToWinColor(brush.StartColor), Utils.ToWinColor(brush.EndColor));

      if (count > 0)
      {
        // The tail is padded with EndColor from f1alpha to 1. The next check pads the head with
        // StartColor from 0 to falpha. This way the areas outside the start-to-end span are filled
        // with the brush's end colors.
        if (positions[count - 1] != 1)
        {
          positions.Add(f1alpha);
          colors.Add(Utils.ToWinColor(brush.EndColor));
          positions.Add(1);
          colors.Add(Utils.ToWinColor(brush.EndColor));
        }

        if (positions[0] != 0)
        {
          positions.Insert(0, falpha);
          colors.Insert(0, Utils.ToWinColor(brush.StartColor));
          positions.Insert(0, 0);
          colors.Insert(0, Utils.ToWinColor(brush.StartColor));
        }

        brushet.InterpolationColors = new ColorBlend
        {
          Colors = colors.ToArray(),
          Positions = positions.ToArray()
        };
      }

      return brushet;
    }

    /// <summary>
    /// Builds an elliptical path gradient whose stop positions are measured from the center
    /// outward.
    /// </summary>
    private static PathGradientBrush GetRadialGradientBrush(C1RadialBrush brush, Rect bounds)
    {
      var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
      // Growing each side by 0.207 of the size makes the half-axes about 0.707 of width and
      // height. The inscribed ellipse of the grown rectangle then passes through the original
      // rectangle's corners.
      bounds.Inflate(bounds.Width * 0.207, bounds.Height * 0.207);
      graphicsPath.AddEllipse(ToRectangleF(bounds));

      var count = brush.GradientStops.Count;
      var gradientStops = new GradientStop[count];
      brush.GradientStops.CopyTo(gradientStops, 0);
      System.Array.Sort(gradientStops, new GradientStopComparer());
      var colors = new System.Collections.Generic.List<System.Drawing.Color>();
      var positions = new System.Collections.Generic.List<float>();

      for (int i = 0; i < count; i++)
      {
        GradientStop stop = gradientStops[i];
        // GDI+ blend positions run from the boundary (0) to the center (1), so each stop is
        // flipped and prepended. For example, red at 0 and blue at 1 become blue@0 and red@1,
        // which puts red at the center.
        colors.Insert(0, Utils.ToWinColor(stop.Color));
        positions.Insert(0, 1f - (float)stop.Position);
      }

      var brushet1 = new PathGradientBrush(graphicsPath);

      if (count > 0)
      {
        // Pads both ends to 0 and 1, repeating the nearest existing color.
        if (positions[count - 1] != 1)
        {
          positions.Add(1);
          colors.Add(colors[count - 1]);
        }

        if (positions[0] != 0)
        {
          positions.Insert(0, 0);
          colors.Insert(0, colors[0]);
        }

        var colorBlend = new ColorBlend();
        colorBlend.Colors = colors.ToArray();
        colorBlend.Positions = positions.ToArray();
        brushet1.InterpolationColors = colorBlend;
      }

      // The center fractions are applied to the inflated rectangle.
      var centerX = (float)(bounds.X + bounds.Width * brush.Center.X);

      var centerY = (float)(bounds.Y + bounds.Height * brush.Center.Y);

      brushet1.CenterPoint = new PointF(centerX, centerY);
      return brushet1;
    }

    /// <summary>
    /// Gradient fill of a path. The brush is sized to the path's untransformed bounds.
    /// </summary>
    protected override void InternalFillPath(C1.Document.C1Brush brush, IPath path)
    {
      var nativePath = (Path)path;
      var bounds = nativePath.GraphicsPath.GetBounds();
      var r = new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);

      if (brush is C1LinearBrush)
      {
        using (var b = GetLinearGradientBrush((C1LinearBrush)brush, r))
        {
          _graphics.FillPath(b, nativePath.GraphicsPath);
        }
      }
      else if (brush is C1RadialBrush)
      {
        using (var b = GetRadialGradientBrush((C1RadialBrush)brush, r))
        {
          _graphics.FillPath(b, nativePath.GraphicsPath);
        }
      }
      else
      {
        // Only linear and radial brushes are accepted here. Solid colors go through the public
        // Fill overloads.
        throw new ArgumentException("brush");
      }
    }

    protected override void InternalFillRectangle(C1.Document.C1Brush brush, Rect bounds)
    {
      if (brush is C1LinearBrush)
      {
        using (var b = GetLinearGradientBrush((C1LinearBrush)brush, bounds))
        {
          _graphics.FillRectangle(b, ToRectangleF(bounds));
        }
      }
      else if (brush is C1RadialBrush)
      {
        // The whole rectangle is first painted with SurroundColor, and then the radial gradient is
        // drawn over the same rectangle.
        var brushRect = ToRectangleF(bounds);
        using (var b = new SolidBrush((Utils.ToWinColor(((C1RadialBrush)brush).SurroundColor))))
        {
          _graphics.FillRectangle(b, brushRect);
        }

        using (var b = GetRadialGradientBrush((C1RadialBrush)brush, bounds))
        {
          _graphics.FillRectangle(b, brushRect);
        }
      }
      else
      {
        throw new ArgumentException("brush");
      }
    }

    /// <summary>
    /// Unknown cap styles fall back to Flat.
    /// </summary>
    private LineCap ToLineCap(CapStyle cs)
    {
      switch (cs)
      {
        case C1.Document.Util.CapStyle.Flat: return LineCap.Flat;
        case C1.Document.Util.CapStyle.Round: return LineCap.Round;
        case C1.Document.Util.CapStyle.Square: return LineCap.Square;
        case C1.Document.Util.CapStyle.Triangle: return LineCap.Triangle;
        default: return LineCap.Flat;
      }
    }

    /// <summary>
    /// GDI+ dash caps have no square form, so Square maps to Flat, as do unknown values.
    /// </summary>
    private DashCap ToDashCap(CapStyle cs)
    {
      switch (cs)
      {
        case C1.Document.Util.CapStyle.Flat: return DashCap.Flat;
        case C1.Document.Util.CapStyle.Round: return DashCap.Round;
        case C1.Document.Util.CapStyle.Square: return DashCap.Flat;
        case C1.Document.Util.CapStyle.Triangle: return DashCap.Triangle;
        default: return DashCap.Flat;
      }
    }

    private LineJoinGdi ToLineJoin(C1.Document.Util.LineJoin lj)
    {
      switch (lj)
      {
        case C1.Document.Util.LineJoin.Bevel: return LineJoinGdi.Bevel;
        case C1.Document.Util.LineJoin.Miter: return LineJoinGdi.Miter;
        case C1.Document.Util.LineJoin.Round: return LineJoinGdi.Round;
        case C1.Document.Util.LineJoin.MiterClipped: return LineJoinGdi.MiterClipped;
        default: return LineJoinGdi.Round;
      }
    }

    /// <summary>
    /// Returns a new pen that the caller must dispose. Every caller here does so with a using
    /// block.
    /// </summary>
    private System.Drawing.Pen CreatePen(System.Drawing.Color color, double lineWidth, PenStyle penStyle)
    {
      var pen = new Pen(Utils.ToWinColor(color), (float)lineWidth);
      pen.StartCap = ToLineCap(penStyle.StartCap);
      pen.EndCap = ToLineCap(penStyle.EndCap);
      pen.DashCap = ToDashCap(penStyle.DashCap);
      pen.LineJoin = ToLineJoin(penStyle.LineJoin);
      pen.MiterLimit = penStyle.MiterLimit;

      // An explicit dash pattern overrides DashStyle. DashOffset is applied in both cases.
      if (penStyle.DashPattern != null)
      {
        pen.DashStyle = DashStyleGdi.Custom;
        pen.DashPattern = penStyle.DashPattern;
      }
      else
      {
        pen.DashStyle = ToDashStyle(penStyle.DashStyle);
      }

      pen.DashOffset = penStyle.DashOffset;
      return pen;
    }

    protected override void InternalDrawEllipse(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
    {
      using (var pen = CreatePen(color, lineWidth, penStyle))
      {
        _graphics.DrawEllipse(pen, ToRectangleF(bounds));
      }
    }

    [CLSCompliant(false)]
    protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
    {
      return new NativeImage(this, image);
    }

    /// <summary>
    /// The bitmap is passed to the same wrapper as other images. Since it is not a C1Image, it is
    /// serialized through ToImage().ToStream().
    /// </summary>
    [CLSCompliant(false)]
    protected override INativeImage InternalCreateImage(GrapeCity.Documents.Imaging.GcBitmap image)
    {
      return new NativeImage(this, image);
    }

    /// <summary>
    /// Only images created by InternalCreateImage can be drawn.
    /// </summary>
    protected override void InternalDrawImage(INativeImage image, Rect dstRect)
    {
      ((NativeImage)image).Draw(_graphics, dstRect);
    }

    protected override void InternalSetClip(IClipRegion clipRegion)
    {
      ((ClipRegion)clipRegion).Set(_graphics);
    }

    protected override void InternalRemoveClip(IClipRegion clipRegion)
    {
      ((ClipRegion)clipRegion).Remove(_graphics);
    }

    /// <summary>
    /// A path whose last figure began as Filled is filled with a solid color, ignoring lineWidth
    /// and penStyle. Otherwise it is stroked.
    /// </summary>
    protected override void InternalDrawPath(IPath path, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
    {
      var p = (Path)path;

      if (p.Fill)
      {
        using (var solidBrush = new System.Drawing.SolidBrush(Utils.ToWinColor(color)))
        {
          _graphics.FillPath(solidBrush, p.GraphicsPath);
        }
      }
      else
      {
        using (var pen = CreatePen(color, lineWidth, penStyle))
        {
          _graphics.DrawPath(pen, p.GraphicsPath);
        }
      }
    }

    protected override void InternalDrawLine(double x1, double y1, double x2, double y2,
      System.Drawing.Color lineColor, double lineWidth, PenStyle penStyle)
    {
      using (var pen = CreatePen(lineColor, lineWidth, penStyle))
      {
        _graphics.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
      }
    }

    protected override void InternalDrawRectangle(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
    {
      using (var pen = CreatePen(color, lineWidth, penStyle))
      {
        _graphics.DrawRectangle(pen, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
      }
    }

    protected override void InternalFillEllipse(C1.Document.C1Brush brush, Rect bounds)
    {
      if (brush is C1LinearBrush)
      {
        using (var b = GetLinearGradientBrush((C1LinearBrush)brush, bounds))
        {
          _graphics.FillEllipse(b, ToRectangleF(bounds));
        }
      }
      else if (brush is C1RadialBrush)
      {
        using (var b = GetRadialGradientBrush((C1RadialBrush)brush, bounds))
        {
          _graphics.FillEllipse(b, ToRectangleF(bounds));
        }
      }
      else
      {
        throw new ArgumentException("brush");
      }
    }

    /// <summary>
    /// Disposes the DirectWrite factory only if this instance created it. This method does not
    /// dispose the wrapped Graphics.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);

      if (disposing && _disposeFactory && _dwFactory != null)
      {
        _dwFactory.Dispose();
        _dwFactory = null;
      }
    }

    public override C1TextLayout CreateTextLayout()
    {
      return new C1GdiTextLayout(this);
    }

    /// <summary>
    /// The solid-color overloads create a short-lived SolidBrush per call.
    /// </summary>
    public override void FillPath(System.Drawing.Color color, IPath path)
    {
      using (var solidBrush = new System.Drawing.SolidBrush(Utils.ToWinColor(color)))
      {
        _graphics.FillPath(solidBrush, ((Path)path).GraphicsPath);
      }
    }

    public override void FillRectangle(System.Drawing.Color color, Rect bounds)
    {
      using (var solidBrush = new System.Drawing.SolidBrush(Utils.ToWinColor(color)))
      {
        _graphics.FillRectangle(solidBrush, ToRectangleF(bounds));
      }
    }

    public override void FillEllipse(System.Drawing.Color color, Rect bounds)
    {
      using (var solidBrush = new System.Drawing.SolidBrush(Utils.ToWinColor(color)))
      {
        _graphics.FillEllipse(solidBrush, ToRectangleF(bounds));
      }
    }

    public override IPath CreatePath()
    {
      return new Path();
    }

    /// <summary>
    /// The clip has no effect until InternalSetClip runs it against the Graphics.
    /// </summary>
    public override IClipRegion CreateClipRegion(IPath graphicsPath)
    {
      return new PathClipRegion(graphicsPath);
    }

    public override IClipRegion CreateClipRegion(Rect bounds)
    {
      return new RectClipRegion(bounds);
    }

    /// <summary>
    /// Renders part of an RTF string into bounds with a rich-text control drawn onto the wrapped
    /// Graphics.
    /// </summary>
    public override void DrawRtf(object measureGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, System.Drawing.Color backColor)
    {
      float dpX = _graphics.DpiX;
      float dpY = _graphics.DpiY;

      // measureGraphics is only type-checked by the cast, which throws for a non-Graphics object.
      // Both drawing and measuring use _graphics.
      _ = (Graphics)measureGraphics;

      System.Drawing.Rectangle r = new System.Drawing.Rectangle();

      // Adding 0.5 before truncating rounds non-negative values to the nearest integer.
      r.X = (int)(Unit.Convert(bounds.X, C1.Document.UnitTypeEnum.Inch, dpX) + 0.5);
      r.Y = (int)(Unit.Convert(bounds.Y, C1.Document.UnitTypeEnum.Inch, dpY) + 0.5);
      r.Width = (int)(Unit.Convert(bounds.Width, C1.Document.UnitTypeEnum.Inch, dpX) + 0.5);
      r.Height = (int)(Unit.Convert(bounds.Height, C1.Document.UnitTypeEnum.Inch, dpY) + 0.5);
      // One extra pixel of height is added after rounding.
      r.Height++;

      using (var richTextBox = new C1RichText())
      {
        richTextBox.DetectUrls = detectUrls;
        // Passed by ref, so CheckRtf can replace the string before it is loaded.
        C1RichText.CheckRtf(ref rtf);
        richTextBox.SetRtf(rtf);
        richTextBox.Transparent = true;

        Rect rGdi = new Rect();

        rGdi.X = (int)(Unit.Convert(r.X, dpX, C1.Document.UnitTypeEnum.Pixel) + 0.5);
        rGdi.Y = (int)(Unit.Convert(r.Y, dpY, C1.Document.UnitTypeEnum.Pixel) + 0.5);
        rGdi.Width = (int)(Unit.Convert(r.Width, dpX, C1.Document.UnitTypeEnum.Pixel) + 0.5);
        rGdi.Height = (int)(Unit.Convert(r.Height, dpY, C1.Document.UnitTypeEnum.Pixel) + 0.5);

        richTextBox.DrawOrMeasure(_graphics, _graphics, rGdi, firstCharIndex, length, false);
      }
    }

    public override void SetSmoothingMode(SmoothingMode mode)
    {
      _graphics.SmoothingMode = mode;
    }

    public override SmoothingMode GetSmoothingMode()
    {
      return _graphics.SmoothingMode;
    }

    /// <summary>
    /// Advances from one glyph cluster to the next using the cluster map, which holds each
    /// character's first glyph index. For example, with map [0,0,1,3] and glyphCount 5, successive
    /// calls move (text, glyph) from (0,0) to (2,1), to (3,3), and then to (4,5).
    /// </summary>
    private unsafe void NextPos(int textLength, int glyphCount, short* cm, ref int textPos, ref int glyphPos)
    {
      var type = cm[textPos];
      ++textPos;
      while (textPos < textLength)
      {
        if (cm[textPos] != type)
        {
          glyphPos += cm[textPos] - type;
          break;
        }
        ++textPos;
      }
      // At the end of the text, the last cluster takes all remaining glyphs.
      if (textPos >= textLength)
        glyphPos = glyphCount;
    }

    /// <summary>
    /// Draws a DirectWrite glyph run with GDI+ DrawString. Text is drawn in spans, and each span is
    /// realigned with the DirectWrite advances whenever the GDI+ measurement drifts.
    /// </summary>
    public override unsafe void DrawGlyphRun(double baselineOriginX, double baselineOriginY,
      int glyphCount, IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets,
      IntPtr clusterMap, System.Drawing.Color foreColor, C1.Document.Util.IC1TextRangeBase format, C1TextLayout textLayout, string text)
    {
      var cm = (short*)clusterMap;
      var ga = (float*)glyphAdvances;
      // Layout coordinates arrive in DIPs and are converted to device pixels.
      baselineOriginX = FromDipX(baselineOriginX);
      baselineOriginY = FromDipY(baselineOriginY);

      // Converts the em size from DIPs to points. For example, 16 DIP becomes 12 pt.
      var font = new System.Drawing.Font(format.GdiFontName, (float)format.FontEmSize / 96f * 72f, ((IC1TextRange)format).GdiFontStyle, GraphicsUnit.Point);
      try
      {
        // A clone is used so that adding direction flags does not change the shared
        // GenericTypographic instance.
        using (var sf = (StringFormat)StringFormat.GenericTypographic.Clone())
        {
          using (var sb = new System.Drawing.SolidBrush(Utils.ToWinColor(foreColor)))
          {
            // Sideways text is drawn in one vertical DrawString, without per-cluster alignment.
            if (format.IsSideways)
            {
              sf.FormatFlags |= StringFormatFlags.DirectionVertical;
              _graphics.DrawString(text, font, sb, (float)baselineOriginX, (float)baselineOriginY, sf);
            }
            else
            {
              var x = (float)baselineOriginX;
              // The baseline offset is subtracted so the string's top sits where the baseline ends
              // up at baselineOriginY.
              var y = (float)(baselineOriginY - FromDipY(format.GetBaseLineOffset()));
              // An odd bidi level means right-to-left. In that case x moves leftward after each
              // drawn span.
              var rtl = format.BidiLevel % 2 != 0;

              if (rtl)
                sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

              var textPos = 0;
              var glyphPos = 0;
              var fromTextPos = 0;
              var fromGlyphPos = 0;
              // Spans accumulate from fromTextPos while each cluster's GDI+ width stays within 1
              // px of its DirectWrite advances.
              while (textPos < text.Length)
              {
                var toGlyphPos = glyphPos;
                var toTextPos = textPos;
                NextPos(text.Length, glyphCount, cm, ref toTextPos, ref toGlyphPos);
                // Measures just the current cluster, which is compared below with the sum of its
                // glyph advances.
                var mSize = _graphics.MeasureString(text.Substring(textPos, toTextPos - textPos), font, int.MaxValue, sf);

                var dWidth = 0f;
                for (int i = glyphPos; i < toGlyphPos; i++)
                {
                  dWidth += ga[i];
                }

                // The glyph advances are converted with FromDipX before being compared with the GDI+
                // measured width.
                dWidth = (float)FromDipX(dWidth);
                // we cannot be 100% sure that measurement is the same as it was when DirectWrite engine measured the text,
                // because we use GDI here instead of DirectWrite. Lets try to compare measurements and draw substring with
                // DirectWrite width if they are different.
                if (Math.Abs(mSize.Width - dWidth) > 1)
                {
                  // On a mismatch, everything pending up to and including this cluster is drawn at
                  // x. For example, if "a" and "b" match but "c" differs, "abc" is drawn at once
                  // and x moves by the DirectWrite advances of all three.
                  _graphics.DrawString(text.Substring(fromTextPos, toTextPos - fromTextPos), font, sb, x, y, sf);
                  dWidth = 0;
                  for (int i = fromGlyphPos; i < toGlyphPos; i++)
                  {
                    dWidth += ga[i];
                  }

                  dWidth = (float)FromDipX(dWidth);
                  if (rtl)
                    x -= dWidth;
                  else
                    x += dWidth;

                  // The next span starts after the drawn one, at the DirectWrite position.
                  fromTextPos = toTextPos;
                  fromGlyphPos = toGlyphPos;
                }

                textPos = toTextPos;
                glyphPos = toGlyphPos;
              }

              // Draws the remaining text, if any is still pending after the loop.
              if (fromTextPos < text.Length)
                _graphics.DrawString(text.Substring(fromTextPos), font, sb, x, y, sf);
            }
          }
        }
      }
      finally
      {
        font?.Dispose();
      }
    }

    public System.Drawing.Graphics Graphics
    {
      get { return _graphics; }
    }

    public override double DpiX
    {
      get { return _graphics.DpiX; }
    }

    public override double DpiY
    {
      get { return _graphics.DpiY; }
    }

    /// <summary>
    /// The setter narrows the matrix to float and replaces the Graphics' world transform. Graphics
    /// keeps its own copy, so the temporary matrix is disposed right away.
    /// </summary>
    public override C1.Interop.Matrix Transform
    {
      get
      {
        return _transform;
      }
      set
      {
        _transform = value;
        using (var m = new Matrix(
          (float)value.M11, (float)value.M12,
          (float)value.M21, (float)value.M22,
          (float)value.OffsetX, (float)value.OffsetY))
        {
          _graphics.Transform = m;
        }
      }
    }

    Factory IC1DXTextLayoutOwner.Factory
    {
      get { return _dwFactory; }
    }

    /// <summary>
    /// Font name used when text has none, with the shared fallback list below.
    /// </summary>
    string IC1DXTextLayoutOwner.DefaultFont
    {
      get { return "Arial"; }
    }

    string[] IC1DXTextLayoutOwner.FallbackFonts
    {
      get { return C1DXTextMeasurementContext.FallbackFonts; }
    }

    /// <summary>
    /// DirectWrite layout for this graphics. Before measuring or drawing, it converts its
    /// pixel-based sizes to DIPs, runs the base implementation, and converts them back.
    /// </summary>
    private class C1GdiTextLayout : C1DXTextLayout
    {
      public C1GdiTextLayout(C1GdiGraphics gdiGraphics) : base(gdiGraphics)
      {
      }

      public new C1GdiGraphics Owner
      {
        get { return (C1GdiGraphics)base.Owner; }
      }

      private double ToDipX(double valuePix)
      {
        return Owner.ToDipX(valuePix);
      }

      private double ToDipY(double valuePix)
      {
        return Owner.ToDipY(valuePix);
      }

      private double FromDipX(double valuePix)
      {
        return Owner.FromDipX(valuePix);
      }

      private double FromDipY(double valuePix)
      {
        return Owner.FromDipY(valuePix);
      }

      /// <summary>
      /// Converts indent, limits, overall size and each line's size from pixels to DIPs.
      /// </summary>
      private void ToDip()
      {
        TextIndent = ToDipX(TextIndent);
        if (MaxWidth.HasValue)
          MaxWidth = ToDipX(MaxWidth.Value);

        if (MaxHeight.HasValue)
          MaxHeight = ToDipY(MaxHeight.Value);

        Width = ToDipX(Width);
        Height = ToDipY(Height);

        // For vertically flowing lines, a line's width lies along Y and its height along X, so the
        // axes swap.
        if ((LinesFlowDirection & LinesFlowDirection.Horizontal) != 0)
        {
          foreach (var line in Lines)
          {
            line.Width = ToDipX(line.Width);
            line.Height = ToDipY(line.Height);
          }
        }
        else
        {
          foreach (var line in Lines)
          {
            line.Width = ToDipY(line.Width);
            line.Height = ToDipX(line.Height);
          }
        }
      }

      /// <summary>
      /// The exact inverse of ToDip. For example, Width 150 px at 144 DPI goes to 100 DIP and comes
      /// back to 150.
      /// </summary>
      private void FromDip()
      {
        TextIndent = FromDipX(TextIndent);
        if (MaxWidth.HasValue)
          MaxWidth = FromDipX(MaxWidth.Value);

        if (MaxHeight.HasValue)
          MaxHeight = FromDipY(MaxHeight.Value);

        Width = FromDipX(Width);
        Height = FromDipY(Height);

        if ((LinesFlowDirection & LinesFlowDirection.Horizontal) != 0)
        {
          foreach (var line in Lines)
          {
            line.Width = FromDipX(line.Width);
            line.Height = FromDipY(line.Height);
          }
        }
        else
        {
          foreach (var line in Lines)
          {
            line.Width = FromDipY(line.Width);
            line.Height = FromDipX(line.Height);
          }
        }
      }

      /// <summary>
      /// Each override brackets the base call with ToDip and FromDip. This keeps the properties in
      /// pixels between calls.
      /// </summary>
      public override void MeasureAutoSize()
      {
        ToDip();
        base.MeasureAutoSize();
        FromDip();
      }

      public override void MeasureLayout()
      {
        ToDip();
        base.MeasureLayout();
        FromDip();
      }

      /// <summary>
      /// The drawing origin is converted too, so DrawGlyphRun receives DIP coordinates and converts
      /// them back to pixels.
      /// </summary>
      public override void Draw(C1.Document.Util.C1Graphics graphics, double x, double y)
      {
        ToDip();
        base.Draw(graphics, ToDipX(x), ToDipY(y));
        FromDip();
      }

      public override bool ForceSpacesForJustify
      {
        get { return true; }
      }

      public override bool BuildCharMapWhenDrawGlyphRun
      {
        get { return true; }
      }

      public override bool UseTransformForSidewaysText
      {
        get { return false; }
      }
    }
  }
}
