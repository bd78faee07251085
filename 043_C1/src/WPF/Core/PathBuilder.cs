/*
 * Builds a WPF StreamGeometry from SVG-style path commands, absolute and relative. The constructor
 * opens the geometry's context, and MoveTo or RMoveTo must begin a figure before segments are
 * added. The line, curve and arc methods append segments; CreatePath then closes the context and
 * freezes the geometry, after which nothing more can be added. The current point and the start of
 * the current figure are kept to resolve relative commands and Close.
 */
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal class PathBuilder
    {
        /// <summary>
        /// The end of the last command; relative commands add their offsets to it.
        /// </summary>
        private double _currentX, _currentY;
        /// <summary>
        /// The start of the current figure, set by MoveTo and RMoveTo, which Close returns to.
        /// </summary>
        private double _subPathStartX, _subPathStartY;
        /// <summary>
        /// Passed as isSmoothJoin to every segment, and every segment is also stroked.
        /// </summary>
        private readonly bool IsSmoothJoin = true;

        private StreamGeometry _streamGeometry;
        private StreamGeometryContext _streamGeometryContext;

        public PathBuilder()
        {
            _streamGeometry = new StreamGeometry();
            _streamGeometryContext = _streamGeometry.Open();
        }

        public void MoveTo(double x, double y)
        {
            // The figure is filled and left open; Close adds an explicit line back rather than
            // marking it closed.
            _streamGeometryContext.BeginFigure(new Point(x, y), true, false);
            _currentX = x;
            _currentY = y;
            _subPathStartX = _currentX;
            _subPathStartY = _currentY;
        }

        public void RMoveTo(double dx, double dy)
        {
            _streamGeometryContext.BeginFigure(new Point(_currentX + dx, _currentY + dy), true, false);
            _currentX += dx;
            _currentY += dy;
            _subPathStartX = _currentX;
            _subPathStartY = _currentY;
        }

        public void LineTo(double x, double y)
        {
            _streamGeometryContext.LineTo(new Point(x, y), true, IsSmoothJoin);
            _currentX = x;
            _currentY = y;
        }

        public void RLineTo(double dx, double dy)
        {
            // Example: from (10,5), RLineTo(3,-2) ends at (13,3).
            _streamGeometryContext.LineTo(new Point(_currentX + dx, _currentY + dy), true, IsSmoothJoin);
            _currentX += dx;
            _currentY += dy;
        }

        public void CubicTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            _streamGeometryContext.BezierTo(new Point(x1, y1), new Point(x2, y2), new Point(x3, y3), true, IsSmoothJoin);
            _currentX = x3;
            _currentY = y3;
        }

        /// <summary>
        /// All three points are offsets from the point before the curve, not from one another.
        /// </summary>
        public void RCubicTo(double dx1, double dy1, double dx2, double dy2, double dx3, double dy3)
        {
            _streamGeometryContext.BezierTo(new Point(_currentX + dx1, _currentY + dy1), new Point(_currentX + dx2, _currentY + dy2), new Point(_currentX + dx3, _currentY + dy3), true, IsSmoothJoin);
            _currentX += dx3;
            _currentY += dy3;
        }

        public void QuadTo(double x1, double y1, double x2, double y2)
        {
            _streamGeometryContext.QuadraticBezierTo(new Point(x1, y1), new Point(x2, y2), true, IsSmoothJoin);
            _currentX = x2;
            _currentY = y2;
        }

        public void RQuadTo(double dx1, double dy1, double dx2, double dy2)
        {
            _streamGeometryContext.QuadraticBezierTo(new Point(_currentX + dx1, _currentY + dy1), new Point(_currentX + dx2, _currentY + dy2), true, IsSmoothJoin);
            _currentX += dx2;
            _currentY += dy2;
        }
        public void Close()
        {
            _streamGeometryContext.LineTo(new Point(_subPathStartX, _subPathStartY), true, IsSmoothJoin);
            _currentX = _subPathStartX;
            _currentY = _subPathStartY;
        }

        public void RArcTo(double rx, double ry, double theta, int largeArcFlag, int sweepFlag, double dx, double dy)
        {
            ArcTo(rx, ry, theta, largeArcFlag, sweepFlag, _currentX + dx, _currentY + dy);
        }

        /// <summary>
        /// Maps SVG arc flags: a sweepFlag of 1 gives a clockwise sweep and any other value
        /// counterclockwise, and a largeArcFlag of 1 picks the large arc. theta is the ellipse's
        /// rotation in degrees.
        /// </summary>
        public void ArcTo(double rx, double ry, double theta, int largeArcFlag, int sweepFlag, double x, double y)
        {
            Size size = new Size(rx, ry);
            SweepDirection sweepDirection = sweepFlag == 1 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
            _streamGeometryContext.ArcTo(new Point(x, y), size, theta, largeArcFlag == 1, sweepDirection, true, IsSmoothJoin);
            _currentX = x;
            _currentY = y;
        }

        /// <summary>
        /// Closing the context commits the figures, and freezing makes the geometry read-only, so
        /// call this once and last.
        /// </summary>
        public StreamGeometry CreatePath()
        {
            _streamGeometryContext.Close();
            _streamGeometry.Freeze();
            return _streamGeometry;
        }
    }
}
