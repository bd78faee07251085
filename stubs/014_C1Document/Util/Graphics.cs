// Stand-in for the drawing surface of the suite's document engine (C1.Document.Util.C1Graphics),
// written from the calls of the chart render engine: lines, shapes, paths, images, text, clips and
// the transform. A renderer: the base surface keeps its transform and clip state and draws nothing;
// the platform graphics derive from it.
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

    /// <summary>
    /// A path of figures made of lines.
    /// </summary>
    public class C1GraphicsPath : IPath
    {
        public List<List<C1.Interop.Point>> Figures { get; } = new List<List<C1.Interop.Point>>();

        public Sink Open() => new Sink(this);

        IPathSink IPath.Open() => Open();

        public void Dispose()
        {
        }

        public class Sink : IPathSink
        {
            readonly C1GraphicsPath _path;
            List<C1.Interop.Point> _figure;

            internal Sink(C1GraphicsPath path) => _path = path;

            public void BeginFigure(C1.Interop.Point start, FigureBegin begin)
            {
                _figure = new List<C1.Interop.Point> { start };
                _path.Figures.Add(_figure);
            }

            public void AddLine(C1.Interop.Point point) => _figure?.Add(point);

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
        public virtual C1TextLayout TextLayout { get; } = new C1TextLayout();

        public virtual Matrix Transform { get; set; } = Matrix.Identity;

        public virtual double DpiX => 96;
        public virtual double DpiY => 96;

        readonly Stack<Clip> _clips = new Stack<Clip>();

        public static Matrix GetRotatedMatrix(float angle, double centerX, double centerY)
        {
            var m = Matrix.Identity;
            m.Translate(-centerX, -centerY);
            m.Rotate(angle);
            m.Translate(centerX, centerY);
            return m;
        }

        public virtual C1GraphicsPath CreatePath() => new C1GraphicsPath();

        /// <summary>
        /// Clips drawing to <paramref name="rect"/> until the returned clip is disposed; a null rect
        /// adds no clip.
        /// </summary>
        public virtual Clip SetClip(Rect? rect)
        {
            var clip = new Clip(this, rect);
            _clips.Push(clip);
            return clip;
        }

        public virtual void DrawLine(double x1, double y1, double x2, double y2, Color color, double width, float[] pattern = null)
        {
        }

        public virtual void DrawRectangle(Rect rect, Color color, double width, float[] pattern = null)
        {
        }

        public virtual void FillRectangle(C1Brush brush, Rect rect)
        {
        }

        public virtual void DrawEllipse(Rect rect, Color color, double width, float[] pattern = null)
        {
        }

        public virtual void FillEllipse(C1Brush brush, Rect rect)
        {
        }

        public virtual void DrawPath(C1GraphicsPath path, Color color, double width, float[] pattern = null)
        {
        }

        public virtual void FillPath(C1Brush brush, C1GraphicsPath path)
        {
        }

        public virtual void DrawImage(GrapeCity.Documents.Drawing.IImage image, Rect rect)
        {
        }

        /// <summary>
        /// Draws the part <paramref name="srcRect"/> of the image (all of it when null) into
        /// <paramref name="dstRect"/> as <paramref name="align"/> places it.
        /// </summary>
        public virtual void DrawImage(GrapeCity.Documents.Drawing.IImage image, Rect dstRect, Rect? srcRect, ImageAlign align)
        {
        }

        /// <summary>
        /// Draws formatted RTF in <paramref name="bounds"/>, measured on <paramref name="measureGraphics"/>.
        /// </summary>
        public virtual void DrawRtf(object measureGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, Color backColor)
        {
        }

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }

        public class Clip : IDisposable
        {
            readonly C1Graphics _owner;

            internal Clip(C1Graphics owner, Rect? rect)
            {
                _owner = owner;
                Rect = rect;
            }

            public Rect? Rect { get; }

            public void Dispose()
            {
                if (_owner._clips.Count > 0 && ReferenceEquals(_owner._clips.Peek(), this))
                    _owner._clips.Pop();
            }
        }
    }
}
