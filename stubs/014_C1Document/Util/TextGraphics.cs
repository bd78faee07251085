// Stand-in for the members of the suite's document drawing surface (C1.Document.Util.C1Graphics) and
// its path interfaces (IPath, IPathSink) that the platform text layouts call to draw text
// (C1.WPF.Document's C1DXTextLayout): solid fills, styled lines, the rotation matrix, glyph runs.
// A renderer: the base surface draws nothing; the platform graphics override these.
using System;
using System.Drawing;
using C1.Interop;
using Point = C1.Interop.Point;

namespace C1.Document.Util
{
    /// <summary>
    /// A geometry made of figures.
    /// </summary>
    public interface IPath : IDisposable
    {
        IPathSink Open();
    }

    /// <summary>
    /// Writes the figures of a path.
    /// </summary>
    public interface IPathSink : IDisposable
    {
        void BeginFigure(Point start, FigureBegin begin);
        void AddLine(Point point);
        void EndFigure(FigureEnd end);
        void Close();
    }

    public partial class C1Graphics
    {
        /// <summary>
        /// The matrix that turns by the angle of (<paramref name="cos"/>, <paramref name="sin"/>)
        /// about (<paramref name="centerX"/>, <paramref name="centerY"/>).
        /// </summary>
        public static Matrix GetRotatedMatrix(double cos, double sin, double centerX, double centerY)
        {
            return new Matrix(cos, sin, -sin, cos, centerX - centerX * cos + centerY * sin, centerY - centerX * sin - centerY * cos);
        }

        public virtual void FillRectangle(Color color, Rect rect)
        {
            FillRectangle(new C1SolidBrush(color), rect);
        }

        public virtual void FillPath(C1Brush brush, IPath path)
        {
            if (path is C1GraphicsPath graphicsPath)
                FillPath(brush, graphicsPath);
        }

        public virtual void DrawLine(double x1, double y1, double x2, double y2, Color color, double width, DashStyle dashStyle)
        {
        }

        /// <summary>
        /// Draws a run of laid-out glyphs with its baseline origin at (x, y), in device pixels:
        /// <paramref name="glyphCount"/> glyph indices with their advances and offsets, and the
        /// cluster map of <paramref name="text"/>. Nothing is drawn here.
        /// </summary>
        public virtual void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount,
            IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap,
            Color foreColor, IC1TextRangeBase range, C1TextLayout textLayout, string text)
        {
        }
    }
}
