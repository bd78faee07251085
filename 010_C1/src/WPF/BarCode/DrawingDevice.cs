/*
 * Adapts barcode drawing calls to an IRenderingEngine that paints onto a WPF Canvas. Each drawing
 * call sets fill, stroke and thickness on the engine before issuing its shape, so no shape depends
 * on what the previous call left set. Without a canvas, every drawing method returns at once,
 * while MeasureString still measures through the engine. The fill color is read from a callback on
 * each use, and the solid brushes are cached until the color changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.BarCode;
using C1.WPF.Core;
using C1.WPF.Rendering;

#pragma warning disable IDE1006

namespace C1.WPF.BarCode
{
    internal class DrawingDevice: DrawingDeviceBase, IDrawingDevice
    {
        private readonly IRenderingEngine _engine;
        private readonly Canvas _canvas;
        private SolidColorBrush _brush;
        private Color _color = Colors.Black;
        private Color _strokeColor;
        private SolidColorBrush _strokeBrush;

#pragma warning disable CA1805 // Do not initialize unnecessarily
        /// <summary>
        /// Fallback font used when no font is passed to the constructor.
        /// </summary>
        private readonly C1Font _font = C1Font.Create(
                       () => double.NaN,
                       () => null,
                       () => null,
                       () => null);
#pragma warning restore CA1805 // Do not initialize unnecessarily
        /// <summary>
        /// Default color source, so fills and text are black unless a callback is supplied.
        /// </summary>
        private readonly Func<Color> _getColor = () => Colors.Black;

        public DrawingDevice(IRenderingEngine engine): base(BarCodeDirection.LeftToRight,Rect.Empty)
        {
            _engine = engine;
        }

        public DrawingDevice(IRenderingEngine engine, Canvas canvas) : this(engine)
        {
            _canvas = canvas;
            // The canvas is attached to the engine before the transform is applied to it.
            _engine.SetCanvas(_canvas);

            UpdateCanvas();
        }

        public DrawingDevice(IRenderingEngine engine, Canvas canvas, C1Font font, Func<Color> getColor) : this(engine, canvas)
        {
            _font = font;
            _getColor = getColor;
        }

        public void BeginDraw(Brush brush, Size arrangeSize)
        {
            if (_canvas == null)
            {
                return;
            }
            _engine.BeginDraw(true, brush, arrangeSize);
        }

        public void EndDraw()
        {
            if (_canvas == null)
            {
                return;
            }
            _engine.EndDraw();
        }

        public Size MeasureString(string text)
        {
            // The font is set before measuring so the result matches what DrawString renders.
            _engine.SetFont(_font);
            return _engine.MeasureString(text);
        }

        public void FillRectangle(Rect bounds)
        {
            if (_canvas == null)
            {
                return;
            }
            _engine.SetFill(Brush);
            // Zero stroke thickness, so the filled rectangle gets no outline.
            _engine.SetStrokeThickness(0);
            _engine.DrawRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }
        public void DrawRectangle(Rect bounds, int strokeThickness, Color stroke)
        {
            if (_canvas == null)
            {
                return;
            }
            // A null fill draws the outline only, using a brush cached per stroke color.
            _engine.SetFill(null);
            _engine.SetStroke(GetStrokeBrush(stroke));
            _engine.SetStrokeThickness(strokeThickness);
            _engine.DrawRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        public void DrawString(string text, Point point)
        {
            if (_canvas == null)
            {
                return;
            }
            _engine.SetFont(_font);
            _engine.SetStrokeThickness(0);
            _engine.SetFill(Brush);
            _engine.DrawString(text, point);
        }

        public void FillPolygon(Point[] bounds)
        {
            if (_canvas == null)
            {
                return;
            }
            _engine.SetStrokeThickness(0);
            _engine.SetFill(Brush);
            // The engine takes separate X and Y arrays in point order.
            var xs = bounds.Select(p => p.X);
            var ys = bounds.Select(p => p.Y);
            _engine.DrawPolygon(xs.ToArray(), ys.ToArray());
        }
        public void DrawEllipse(Point center, double rx, double ry, double width)
        {
            if (_canvas == null)
            {
                return;
            }
            // Ellipses are stroked in the fill color at the given width and are not filled.
            _engine.SetStroke(Brush);
            _engine.SetStrokeThickness(width);
            _engine.SetFill(null);
            _engine.DrawEllipse(center.X, center.Y, rx, ry);
        }

        private SolidColorBrush Brush
        {
            get
            {
                // The callback runs on every access, but a new brush is made only when the color
                // differs from the cached one or no brush exists yet.
                var color = _getColor();
                if (_color != color || _brush == null)
                {
                    _color = color;
                    _brush = new SolidColorBrush(_color);
                }

                return _brush;
            }
        }

        private void UpdateCanvas()
        {
            if (_canvas != null)
            {
                // The base class's Transform becomes the canvas RenderTransform. SetBounds repeats
                // this after the base has updated its bounds.
                _canvas.RenderTransform = Transform;
            }
        }
        private SolidColorBrush GetStrokeBrush(Color stroke)
        {
            if (_strokeColor != stroke || _strokeBrush == null)
            {
                _strokeColor = stroke;
                _strokeBrush = new SolidColorBrush(stroke);
            }

            return _strokeBrush;
        }
        public override void SetBounds(BarCodeDirection direction, Rect bounds)
        {
            base.SetBounds(direction, bounds);
            UpdateCanvas();
        }
    }
}
