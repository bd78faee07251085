/*
 * Draws chart shapes and text straight into a WPF DrawingContext. Setter calls store the current
 * fill brush, stroke brush, dash array, thickness and font in fields, and each draw call reads
 * them at that moment, so setters must come before the draw they affect. The outline pen is built
 * lazily by GetPen through a CachedValue that every stroke setter invalidates, so a run of draws
 * can reuse one Pen until stroke state changes. SetCanvas has to run first, because it both sets
 * the context and creates that cache.
 */
using System;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Rendering
{
    internal class NativeRenderingEngine : RenderingHelper, IRenderingEngine
    {
        Brush _stroke;
        double _strokeThickness;
        double[] _strokeDashArray;
        double _opacity;
        Brush _fill;
        /// <summary>
        /// Created in SetCanvas with GetPen as its factory; each stroke setter calls Invalidate on
        /// it after changing a field the pen depends on.
        /// </summary>
        CachedValue<Pen> _pen;
        Core.C1Font _font;

        public DrawingContext DrawingContext { get; set; }
        /// <summary>
        /// Any object that is not a DrawingContext leaves DrawingContext null. Each call also
        /// replaces the pen cache with a new one, so a pen cached for a previous canvas is not
        /// reused. Returns null.
        /// </summary>
        public override object SetCanvas(object canvas)
        {
            DrawingContext = canvas as DrawingContext;
            _pen = new CachedValue<Pen>(GetPen);
            return null;
        }

        /// <summary>
        /// Returns null when no stroke brush is set, so calls that take a pen draw fill only. The
        /// dash array goes to DashStyle with offset 0, and WPF measures those dashes in multiples
        /// of the pen thickness.
        /// </summary>
        private Pen GetPen()
        {
            if (_stroke != null)
            {
                return new Pen
                {
                    Brush = _stroke, DashStyle = new DashStyle(_strokeDashArray, 0),
                    Thickness = _strokeThickness
                };
            }
            return null;
        }

        /// <summary>
        /// Angles are in radians from the positive x axis. pt1 and pt2 are the outer start and end,
        /// pt3 and pt4 the inner end and start. The outline goes from the inner start out to the
        /// outer start, along the outer arc, in to the inner end, and back along the inner arc.
        /// Example: center (0,0), radius 10, inner 5, angle 0, sweep π/2 gives pt4 (5,0), pt1
        /// (10,0), pt2 (0,10), pt3 (0,5).
        /// </summary>
        public void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep)
        {
            Point ptCenter = new Point(cx, cy);
            Size sz = new Size(radius, radius);
            Size szInner = new Size(innerRadius, innerRadius);
            var angle0 = angle;
            var angle1 = angle + sweep;

            //precalculate sines and cosines for both angles for faster calcs
            double cos0 = Math.Cos(angle0), sin0 = Math.Sin(angle0);
            double cos1 = Math.Cos(angle1), sin1 = Math.Sin(angle1);
            Point pt1 = new Point(ptCenter.X + sz.Width * cos0, ptCenter.Y + sz.Height * sin0);
            Point pt2 = new Point(ptCenter.X + sz.Width * cos1, ptCenter.Y + sz.Height * sin1);
            Point pt3 = new Point(ptCenter.X + szInner.Width * cos1, ptCenter.Y + szInner.Height * sin1);
            Point pt4 = new Point(ptCenter.X + szInner.Width * cos0, ptCenter.Y + szInner.Height * sin0);

            // Arcs over half a turn need the large-arc flag; the direction flag follows the sign
            // of sweep, and the inner arc gets the opposite flag because it travels back toward
            // the start angle.
            var largeArc = Math.Abs(sweep) > Math.PI ? 1 : 0;
            var isAntiClockwise = sweep >= 0 ? 1 : 0;

            var builder = new PathBuilder();
            builder.MoveTo(pt4.X, pt4.Y);
            builder.LineTo(pt1.X, pt1.Y);
            builder.ArcTo(radius, radius, 0, largeArc, isAntiClockwise, pt2.X, pt2.Y);
            builder.LineTo(pt3.X, pt3.Y);
            builder.ArcTo(innerRadius, innerRadius, 0, largeArc, 1 - isAntiClockwise, pt4.X, pt4.Y);
            var geo = builder.CreatePath();
            DrawingContextEx.DrawPath(DrawingContext, geo, _fill, _pen.Value);
        }

        public void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            DrawingContext.DrawEllipse(_fill, _pen.Value, new Point(cx, cy), rx, ry);
        }

        public void DrawImage(object source, double x, double y, double w, double h)
        {
            
        }

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            DrawingContext.DrawLine(_pen.Value, new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawLines(double[] xs, double[] ys)
        {
            
        }

        public void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep)
        {
            
        }

        public void DrawPolygon(double[] xs, double[] ys)
        {
            
        }

        public void DrawRect(double x, double y, double w, double h)
        {
            // A null pen is passed, so rectangles get fill but no outline whatever stroke is set.
            DrawingContext.DrawRectangle(_fill, null, new Rect(x, y, w, h));
        }

        public void DrawString(string s, Rect area, C1TextWrapping textWrapping = C1TextWrapping.None)
        {
            
        }

        public void DrawStringRotated(string s, Point pos, Point center, double angle)
        {
            
        }

        public Size MeasureString(string s)
        {
            // Measured with the font from the last SetFont call.
            return DrawingContextEx.MeasureText(DrawingContext, _font, s);
        }

        public void DrawString(string s, Point pos)
        {
            // The current fill brush colours the text.
            DrawingContextEx.DrawText(DrawingContext, _font, s, pos, _fill);
        }

        public Size MeasureString(string s, Size sz)
        {
            return new Size();
        }

        public void SetClipRect(Rect? rect)
        {
            
        }

        public void SetFill(object brush)
        {
            // Uses a Brush as is or wraps a Color in a new SolidColorBrush; any other value keeps
            // the previous fill.
            if (brush is Brush b)
            {
                _fill = b;
            }
            else if (brush is Color clr)
            {
                _fill = new SolidColorBrush(clr);
            }
        }

        public void SetFont(object font)
        {
            // A value that is not a C1Font clears the font.
            _font = font as Core.C1Font;
        }

        public object SetOpacity(object brush, double opacity)
        {
            _opacity = opacity;
            return 1;
        }

        public void SetStroke(object brush)
        {
            // A value that is not a Brush clears the stroke, so GetPen then returns no pen.
            _stroke = brush as Brush;
            _pen.Invalidate();
        }

        public void SetStrokePattern(double[] pattern)
        {
            _strokeDashArray = pattern;
            _pen.Invalidate();
        }

        public void SetStrokeThickness(double thickness)
        {
            _strokeThickness = thickness;
            _pen.Invalidate();
        }

        public void Unload()
        {
            
        }

        public void UpdateSize(Size arrangeSize)
        {
            
        }
    }
}
