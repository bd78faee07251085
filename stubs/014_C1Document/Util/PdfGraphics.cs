// Stand-in for the document engine's graphics over the older PDF library
// (C1.Document.Util.C1PdfGraphics), written from the WPF PDF graphics that derives from it: it
// keeps the transform as a 3x2 matrix, and its paths and clip regions carry the GDI+ points and
// point types that the PDF library clips with. A renderer: lines, shapes and images draw nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using C1.Interop;
using C1.Win.Pdf;

namespace C1.Document.Util
{
    public class C1PdfGraphics : C1ExportGraphics
    {
        /// <summary>
        /// The PDF document drawn on.
        /// </summary>
        protected C1PdfDocument m_pdf;

        Matrix3x2 _matrix = Matrix3x2.Identity;

        [CLSCompliant(false)]
        public C1PdfGraphics(C1PdfDocument pdf) : base(pdf)
        {
            m_pdf = pdf;
        }

        /// <summary>
        /// The current transform.
        /// </summary>
        protected Matrix3x2 Matrix => _matrix;

        public override C1.Interop.Matrix Transform
        {
            get => new C1.Interop.Matrix(_matrix.M11, _matrix.M12, _matrix.M21, _matrix.M22, _matrix.M31, _matrix.M32);
            set => _matrix = new Matrix3x2((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY);
        }

        /// <summary>
        /// Begins drawing placed by the current transform; the PDF library here takes no transform.
        /// </summary>
        public void BeginTransform()
        {
        }

        public void EndTransform()
        {
        }

        public override IPath CreatePath() => new PdfPath();

        public override IClipRegion CreateClipRegion(Rect bounds) => new RectClipRegion(bounds);

        public override IClipRegion CreateClipRegion(IPath graphicsPath) => new PathClipRegion((PdfPath)graphicsPath);

        /// <summary>
        /// A path as GDI+ points and point types: 0 starts a figure, 1 is a line, 3 a Bezier point,
        /// and 0x80 closes the figure at its last point. Arcs go straight to their end point.
        /// </summary>
        protected class PdfPath : IPath, IPathSink
        {
            readonly List<PointF> _points = new List<PointF>();
            readonly List<byte> _types = new List<byte>();
            PointF _current;

            public PointF[] Points => _points.ToArray();

            public byte[] Types => _types.ToArray();

            public FillMode FillMode { get; private set; }

            public IPathSink Open() => this;

            public Rect GetBounds(C1.Interop.Matrix matrix)
            {
                if (_points.Count == 0)
                    return Rect.Empty;
                double x0 = double.MaxValue, y0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue;
                foreach (var p in _points)
                {
                    var t = matrix.Transform(new C1.Interop.Point(p.X, p.Y));
                    x0 = Math.Min(x0, t.X);
                    y0 = Math.Min(y0, t.Y);
                    x1 = Math.Max(x1, t.X);
                    y1 = Math.Max(y1, t.Y);
                }
                return new Rect(x0, y0, x1 - x0, y1 - y0);
            }

            void Add(C1.Interop.Point p, byte type)
            {
                _current = new PointF((float)p.X, (float)p.Y);
                _points.Add(_current);
                _types.Add(type);
            }

            public void SetFillMode(FillMode fillMode) => FillMode = fillMode;

            public void BeginFigure(C1.Interop.Point point, FigureBegin figureBegin) => Add(point, 0);

            public void EndFigure(FigureEnd figureEnd)
            {
                if (figureEnd == FigureEnd.Closed && _types.Count > 0)
                    _types[_types.Count - 1] |= 0x80;
            }

            public void AddArc(ArcSegment arcSegment) => Add(arcSegment.Point, 1);

            public void AddLine(C1.Interop.Point pointTo) => Add(pointTo, 1);

            public void AddBeizer(C1.Interop.Point p1, C1.Interop.Point p2, C1.Interop.Point endPoint)
            {
                Add(p1, 3);
                Add(p2, 3);
                Add(endPoint, 3);
            }

            /// <summary>
            /// The quadratic curve as the cubic Bezier with the same shape.
            /// </summary>
            public void AddQuadraticBeizer(C1.Interop.Point p1, C1.Interop.Point p2)
            {
                var p0 = _current;
                Add(new C1.Interop.Point(p0.X + 2.0 / 3 * (p1.X - p0.X), p0.Y + 2.0 / 3 * (p1.Y - p0.Y)), 3);
                Add(new C1.Interop.Point(p2.X + 2.0 / 3 * (p1.X - p2.X), p2.Y + 2.0 / 3 * (p1.Y - p2.Y)), 3);
                Add(p2, 3);
            }

            public void Close()
            {
            }

            public void Dispose()
            {
            }
        }

        protected class PathClipRegion : IClipRegion
        {
            public PathClipRegion(PdfPath path)
            {
                Path = path;
            }

            public PdfPath Path { get; }

            public void Dispose()
            {
            }
        }

        protected class RectClipRegion : IClipRegion
        {
            public RectClipRegion(Rect bounds)
            {
                Bounds = bounds;
            }

            public Rect Bounds { get; }

            public void Dispose()
            {
            }
        }
    }
}
