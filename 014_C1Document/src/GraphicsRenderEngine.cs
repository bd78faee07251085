/*
 * Adapts chart drawing calls onto a C1Graphics surface by keeping the current fill brush, pen
 * color, thickness, dash pattern, font settings and clip regions as mutable state. The Set methods
 * change that state and the Draw and Measure methods read it, so a caller must set fill, stroke
 * and font before the primitives that should use them. Every text operation reuses the graphics
 * object's single shared text layout, reset through BuildTextLayout on each call. Clips from
 * SetClipRect pile up until a null rectangle or Dispose releases them.
 */
using C1.Chart;
using C1.Document.Util;
using C1.Interop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using C1.Util;
using Point = C1.Interop.Point;

namespace C1.Document
{
    internal class GraphicsRenderEngine : ICustomRenderEngine
    {
        /// <summary>
        /// Target surface; also supplies the shared text layout and path objects.
        /// </summary>
        C1Graphics _graphics;
        /// <summary>
        /// Copied into every text layout built here.
        /// </summary>
        bool _gdiCompatible;
        /// <summary>
        /// Null means no fill; otherwise only a C1SolidBrush is ever assigned here, which DrawRect
        /// relies on when it casts.
        /// </summary>
        C1Brush _brush;
        /// <summary>
        /// Defaults to the zero color until SetStroke is called.
        /// </summary>
        Color _penColor;
        /// <summary>
        /// Starts at 0, so DrawLine, DrawLines, DrawEllipse and DrawRect draw nothing until
        /// SetStrokeThickness gives a positive value.
        /// </summary>
        double _penThickness; // allow fractional thickness, otherwise thin zoomed out lines disappear
        /// <summary>
        /// Null means a solid line; otherwise a float copy of the dash values from
        /// SetStrokePattern.
        /// </summary>
        float[] _penPattern;
        /// <summary>
        /// Carries font and text color for all strings; SetFont edits it in place and SetFill also
        /// sets its ForeColor.
        /// </summary>
        C1TextFormat _textFormat;
        /// <summary>
        /// Created on the first SetClipRect and set back to null once its clips are disposed.
        /// </summary>
        List<C1Graphics.Clip> _clipRegions;

        public GraphicsRenderEngine(C1Graphics graphics, bool gdiCompatible)
        {
            _graphics = graphics;
            _gdiCompatible = gdiCompatible;
            _brush = new C1SolidBrush(C1Colors.Black);
            _textFormat = new C1TextFormat();
            _textFormat.BackColor = C1Colors.Transparent;
            _textFormat.Culture = CultureInfo.CurrentUICulture;
            _textFormat.FontName = "Segoe UI";
            _textFormat.FontSize = 12;
            _textFormat.FontStretch = C1FontStretch.Normal;
            _textFormat.FontStyle = C1FontStyle.Normal;
            _textFormat.FontWeight = C1FontWeight.Normal;
            _textFormat.ForeColor = C1Colors.Black;
            _textFormat.TextDecoration = C1TextDecoration.None;
        }
        /// <summary>
        /// The layout belongs to the graphics object and is shared, so every property is reset here
        /// to stop settings such as MaxWidth or WordWrap from an earlier call leaking into this
        /// one. The returned layout is only valid until the next call to this method.
        /// </summary>
        C1TextLayout BuildTextLayout(string s)
        {
            var layout = _graphics.TextLayout;
            layout.Clear();
            layout.MaxHeight = null;
            layout.MaxWidth = null;
            layout.GdiCompatible = _gdiCompatible;
            layout.Highlight = null;
            layout.VerticalLines = false;
            layout.WordWrap = false;
            layout.RightToLeft = false;
            layout.NewParagraph = true;
            layout.JustifyLastLine = false;
            layout.LinesAlign = AlignVertEnum.Top;
            layout.LineSpacing = 1;
            layout.TextAlign = AlignHorzEnum.Near;
            layout.TextAngle = 0;
            layout.TextIndent = 0;
            layout.WritingMode = WritingMode.Horizontal;
            layout.TextFitMode = TextFitMode.None;
            layout.AddText(s, _textFormat);
            return layout;
        }
        /// <summary>
        /// Disposes the clips last-added first, so nested clips unwind in the reverse order
        /// SetClipRect pushed them.
        /// </summary>
        void ClearClipRegions()
        {
            if (_clipRegions != null)
            {
                for (int i = _clipRegions.Count - 1; i >= 0; i--)
                {
                    _clipRegions[i].Dispose();
                }
                _clipRegions = null;
            }
        }
        #region IDisposable
        public void Dispose()
        {
            ClearClipRegions();
        }
        #endregion
        #region ICustomRenderEngine
        /// <summary>
        /// Objects that are not an IImage are ignored without error.
        /// </summary>
        public void DrawImage(object source, double x, double y, double w, double h)
        {
            var img = source as GrapeCity.Documents.Drawing.IImage;
            if (img != null)
            {
                _graphics.DrawImage(img, new Rect(x, y, w, h));
            }
        }
        /// <summary>
        /// Turns center and radii into a bounding box: cx=10, rx=4 gives left 6 and width 8. A zero
        /// thickness skips the fill as well as the outline.
        /// </summary>
        public void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            if (_penThickness <= 0)
                return;
            // Fill comes first so the outline is drawn on top of it.
            Rect rect = new Rect(cx - rx, cy - ry, rx * 2, ry * 2);
            if (_brush != null)
            {
                _graphics.FillEllipse(_brush, rect);
            }
            if (_penPattern == null)
            {
                _graphics.DrawEllipse(rect, _penColor, _penThickness);
            }
            else
            {
                _graphics.DrawEllipse(rect, _penColor, _penThickness, _penPattern);
            }
        }
        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            if (_penThickness <= 0)
                return;
            if (_penPattern == null)
            {
                _graphics.DrawLine(x1, y1, x2, y2, _penColor, _penThickness);
            }
            else
            {
                _graphics.DrawLine(x1, y1, x2, y2, _penColor, _penThickness, _penPattern);
            }
        }
        /// <summary>
        /// Needs at least two points; the figure is hollow and left open, so it is stroked and
        /// never filled.
        /// </summary>
        public void DrawLines(double[] xs, double[] ys)
        {
            if (_penThickness <= 0)
                return;
            if (xs.Length <= 1 || ys.Length <= 1) return;
            using (var path = _graphics.CreatePath())
            {
                using (var sink = path.Open())
                {
                    sink.BeginFigure(new Point(xs[0], ys[0]), FigureBegin.Hollow);
                    for (int i = 1; i < xs.Length; i++)
                    {
                        sink.AddLine(new Point(xs[i], ys[i]));
                    }
                    sink.EndFigure(FigureEnd.Open);
                    sink.Close();
                }
                if (_penPattern == null)
                {
                    _graphics.DrawPath(path, _penColor, _penThickness);
                }
                else
                {
                    _graphics.DrawPath(path, _penColor, _penThickness, _penPattern);
                }
            }
        }
        /// <summary>
        /// Unlike the other shapes this has no thickness check, so a polygon with zero thickness
        /// can still be filled. The figure is closed, joining the last point back to the first.
        /// </summary>
        public void DrawPolygon(double[] xs, double[] ys)
        {
            if (xs.Length <= 1 || ys.Length <= 1) return;
            using (var path = _graphics.CreatePath())
            {
                using (var sink = path.Open())
                {
                    sink.BeginFigure(new Point(xs[0], ys[0]), FigureBegin.Filled);
                    for (int i = 1; i < xs.Length; i++)
                    {
                        sink.AddLine(new Point(xs[i], ys[i]));
                    }
                    sink.EndFigure(FigureEnd.Closed);
                    sink.Close();
                }
                // The outline is stroked before the fill is painted.
                if (_penPattern == null)
                {
                    _graphics.DrawPath(path, _penColor, _penThickness);
                }
                else
                {
                    _graphics.DrawPath(path, _penColor, _penThickness, _penPattern);
                }
                if (_brush != null)
                {
                    _graphics.FillPath(_brush, path);
                }
            }
        }
        /// <summary>
        /// Fills with the brush, then adds an outline only when the pen color differs from the fill
        /// color; with no brush only the outline is drawn.
        /// </summary>
        public void DrawRect(double x, double y, double w, double h)
        {
            if (_penThickness <= 0)
                return;
            var rect = new Rect(x, y, w, h);
            if (_brush != null)
            {
                _graphics.FillRectangle(_brush, rect);
                if (!C1Colors.AreColorsEqual(_penColor, ((C1SolidBrush)_brush).Color))
                {
                    if (_penPattern == null)
                    {
                        _graphics.DrawRectangle(rect, _penColor, _penThickness);
                    }
                    else
                    {
                        _graphics.DrawRectangle(rect, _penColor, _penThickness, _penPattern);
                    }
                }
            }
            else
            {
                if (_penPattern == null)
                {
                    _graphics.DrawRectangle(rect, _penColor, _penThickness);
                }
                else
                {
                    _graphics.DrawRectangle(rect, _penColor, _penThickness, _penPattern);
                }
            }
        }
        /// <summary>
        /// Wrap limits width to the area and clips to it; NoWrap neither wraps nor builds a clip;
        /// any other value clips to the area without wrapping.
        /// </summary>
        public void DrawString(string s, _Rect area, TextWrapping textWrapping = 0)
        {
            C1TextLayout textLayout = BuildTextLayout(s);
            Rect? clip = null;
            if (textWrapping == TextWrapping.Wrap)
            {
                textLayout.MaxWidth = area.Width;
                textLayout.WordWrap = true;
            }
            if (textWrapping != TextWrapping.NoWrap)
            {
                clip = new Rect(area.Left, area.Top, area.Width, area.Height);
            }
            // Disposing the clip object at the end of the block releases the clip once the text is
            // drawn.
            using (_graphics.SetClip(clip))
            {
                textLayout.MeasureAndDraw(_graphics, area.Left, area.Top);
            }

        }
        public void DrawString(string s, _Point pos)
        {
            C1TextLayout textLayout = BuildTextLayout(s);
            textLayout.MeasureAndDraw(_graphics, pos.X, pos.Y);
        }
        /// <summary>
        /// Measures first so Height is known, then draws with the text's bottom at pos.Y.
        /// </summary>
        public void DrawStringRotated(string s, _Point pos, _Point center, double angle)
        {
            var textLayout = BuildTextLayout(s);
            textLayout.MeasureAutoSize();
            textLayout.MeasureLayout();
            var oldTransform = _graphics.Transform; // save old transform
            // Rotates by the negated angle around center and composes it with the existing
            // transform.
            var newTransform = C1Graphics.GetRotatedMatrix(-(float)angle, center.X, center.Y);
            newTransform = newTransform.Multiply(oldTransform);
            _graphics.Transform = newTransform;
            textLayout.Draw(_graphics, pos.X, pos.Y - textLayout.Height);
            // Restores the saved transform so the rotation does not affect later drawing.
            _graphics.Transform = oldTransform;
        }
        /// <summary>
        /// Unconstrained, single-line measure of s in the current font.
        /// </summary>
        public _Size MeasureString(string s)
        {
            var textLayout = BuildTextLayout(s);
            textLayout.MeasureAutoSize();
            return new _Size(textLayout.Width, textLayout.Height);
        }
        /// <summary>
        /// Only size.Width is used, as the wrapping width; the returned height can exceed
        /// size.Height.
        /// </summary>
        public _Size MeasureString(string s, _Size size)
        {
            var textLayout = BuildTextLayout(s);
            textLayout.MaxWidth = size.Width;
            textLayout.WordWrap = true;
            textLayout.MeasureAutoSize();
            return new _Size(textLayout.Width, textLayout.Height);
        }
        /// <summary>
        /// A non-null rectangle pushes another clip and keeps it; null disposes every clip pushed
        /// so far.
        /// </summary>
        public void SetClipRect(_Rect? rect)
        {
            if (rect != null)
            {
                var r = rect.Value;
                var clip = _graphics.SetClip(new Rect(r.Left, r.Top, r.Width, r.Height));
                if (_clipRegions == null)
                {
                    _clipRegions = new List<C1Graphics.Clip>();
                }
                _clipRegions.Add(clip);
            }
            else
            {
                ClearClipRegions();
            }
        }
        /// <summary>
        /// Null or an ARGB int of 0 removes the fill and resets text color to black. Any other int
        /// sets both the text color and a new solid brush. Values of other types leave the state
        /// unchanged.
        /// </summary>
        public void SetFill(object brush)
        {
            if (brush == null)
            {
                _brush = null;
                _textFormat.ForeColor = C1Colors.Black;
                return;
            }
            if (brush is int)
            {
                int argb = (int)brush;
                if (argb == 0)
                {
                    _brush = null;
                    _textFormat.ForeColor = C1Colors.Black;
                    return;
                }
                _textFormat.ForeColor = C1Colors.FromArgb(argb);
                _brush = new C1SolidBrush(_textFormat.ForeColor);
            }
        }
        /// <summary>
        /// The C1.Util.Font branch replaces name, size, style, weight and decorations; the chart
        /// font branch changes only name and size and keeps the rest.
        /// </summary>
        public void SetFont(object font)
        {
            if (font is C1.Util.Font)
            {
                var f = (C1.Util.Font)font;
                _textFormat.FontName = f.Name;
                _textFormat.FontSize = f.Size;
                _textFormat.FontStyle = f.Italic ? C1FontStyle.Italic : C1FontStyle.Normal;
                _textFormat.FontWeight = f.Bold ? C1FontWeight.Bold : C1FontWeight.Normal;
                // Cleared first so flags from a previous font do not carry over before strikeout
                // and underline are OR-ed in.
                _textFormat.TextDecoration = C1TextDecoration.None;
                if (f.Strikeout)
                {
                    _textFormat.TextDecoration |= C1TextDecoration.Strikeout;
                }
                if (f.Underline)
                {
                    _textFormat.TextDecoration |= C1TextDecoration.Underline;
                }
                return;
            }
            if (font is C1.Chart.Standard.Font)
            {
                var f = (C1.Chart.Standard.Font)font;
                _textFormat.FontName = f.FontName;
                _textFormat.FontSize = (float)f.FontSize;
            }
        }
        /// <summary>
        /// Returns a new ARGB int with alpha replaced and nothing changed in engine state: opacity
        /// 0.5 gives (byte)127.5, which is 127. Non-int brushes come back unchanged.
        /// </summary>
        public object SetOpacity(object brush, double opacity)
        {
            if (brush is int)
            {
                byte a, r, g, b;
                C1Colors.FromArgb((int)brush, out a, out r, out g, out b);
                return C1Colors.ToArgb((byte)(255 * opacity), r, g, b);
            }
            return brush;
        }
        /// <summary>
        /// Null or 0 gives a transparent pen; other non-int values leave the pen color as it is.
        /// </summary>
        public void SetStroke(object brush)
        {
            if (brush == null)
            {
                _penColor = C1Colors.Transparent;
                return;
            }
            if (brush is int)
            {
                int argb = (int)brush;
                _penColor = argb != 0 ? C1Colors.FromArgb(argb) : C1Colors.Transparent;
            }
        }
        /// <summary>
        /// Copies the values into a float array, since the draw calls take floats.
        /// </summary>
        public void SetStrokePattern(double[] pattern)
        {
            if (pattern == null)
            {
                _penPattern = null;
                return;
            }
            _penPattern = new float[pattern.Length];
            for (int i = 0; i < pattern.Length; i++)
            {
                _penPattern[i] = (float)pattern[i];
            }
        }
        public void SetStrokeThickness(double thickness)
        {
            _penThickness = thickness;
        }
        #endregion
        #region IRenderEngine
        /// <summary>
        /// Keeps no per-chart state, so attaching and detaching do nothing.
        /// </summary>
        public void Attach(IChart chart)
        {
        }
        public void Detach()
        {
        }
        #endregion
    }
}
