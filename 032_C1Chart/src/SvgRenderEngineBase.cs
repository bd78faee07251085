using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.ComponentModel;

namespace C1.Chart
{
	/// <summary>
	/// Implements <see cref="IRenderEngine2"/> to render SVG content.
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class SvgRenderEngineBase : IRenderEngine2
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="SvgRenderEngineBase"/> class. 
        /// </summary>
        /// <param name="w">Width.</param>
        /// <param name="h">Height.</param>
        public SvgRenderEngineBase(double w, double h)
		{
			// Width and height are rounded to 2 decimals, so the size attributes and the viewBox
			// match exactly.
			w = Round(w);
			h = Round(h);
			_doc = new XDocument();
			_svg = new XElement(svgNamespace + "svg");
			_svg.SetAttributeValue("width", w);
			_svg.SetAttributeValue("height", h);
			// Invariant culture keeps '.' as the decimal separator, which SVG requires whatever
			// the current locale.
			_svg.SetAttributeValue("viewBox", string.Format(System.Globalization.CultureInfo.InvariantCulture, "0 0 {0} {1}", w, h));
			_doc.Add(_svg);
		}

        /// <summary>
        /// Measures string with default font size
        /// </summary>
        /// <param name="s">String to measure.</param>
        /// <returns>The size of the string.</returns>
		public abstract _Size MeasureString(string s);

        /// <summary>
        /// Measures string
        /// </summary>
        /// <param name="s">String to measure.</param>
        /// <param name="layoutSize">The available size</param>
        /// <returns>The size of the string.</returns>
        public abstract _Size MeasureString(string s, _Size layoutSize);

        /// <summary>
        /// Sets stroke with custom color (hexadecimal number).
        /// </summary>
        /// <param name="color">Color (4-byte hexadecimal number).</param>
		public void SetStroke(int color)
		{
			_stroke = color;
		}

        /// <summary>
        /// Sets stroke.
        /// </summary>
        /// <param name="brush">Brush for stroke.</param>
        public abstract void SetStroke(object brush);

        /// <summary>
        /// Sets stroke width.
        /// </summary>
        /// <param name="thickness">Stroke width.</param>
		public void SetStrokeThickness(double thickness)
		{
			_strokeThickness = thickness;
		}

        /// <summary>
        /// Sets stroke pattern.
        /// </summary>
        /// <param name="pattern">Custom stroke pattern.</param>
		public void SetStrokePattern(double[] pattern)
		{
			_pattern = pattern;
		}

		/// <summary>
		/// Gets stroke pattern
		/// </summary>
		protected string GetPattern()
		{
			string pattern = "";
			if (_pattern != null)
			{
				// Dash lengths scale with stroke thickness, and a thickness of 0 or less counts as
				// 1. A pattern {2,1} at thickness 3 gives "6,3".
				double scale = _strokeThickness > 0 ? _strokeThickness : 1;
				var size = _pattern.Length;
				for (var i = 0; i < size; i++)
				{
					// A comma goes between entries but not after the last one. An empty pattern
					// array gives an empty string.
					string s = (i == size - 1) ? String.Empty : ",";
					pattern = pattern + (_pattern[i] * scale).ToString(System.Globalization.CultureInfo.InvariantCulture) + s;
				}
			}
			return pattern;
		}

        /// <summary>
        /// Sets fill.
        /// </summary>
        /// <param name="brush">Brush for fill.</param>
        public abstract void SetFill(object brush);

        /// <summary>
        /// Sets fill with custom color (hexadecimal number).
        /// </summary>
        /// <param name="color">Color (4-byte hexadecimal number).</param>
		public void SetFill(int color)
		{
			_fill = color;
		}

        /// <summary>
        /// Change the opacity of brushes. Uses the platform specific format for brush objects.
        /// </summary>
        /// <param name="brush">Brush to be changed the opacity.</param>
        /// <param name="opacity">The new opacity for brush. Valid values are in [0,1].</param>
        /// <returns>The new brush with given opacity.</returns>
		public object SetOpacity(object brush, double opacity)
		{
			return RenderUtils.SetOpacity(brush, opacity);
		}

        /// <summary>
        /// Sets font to render the string.
        /// </summary>
        /// <param name="font">Font object.</param>
        public abstract void SetFont(object font);

        /// <summary>
        /// Draws line.
        /// </summary>
        /// <param name="x1">X-coordinate of start point.</param>
        /// <param name="y1">Y-coordinate of start point.</param>
        /// <param name="x2">X-coordinate of finish point.</param>
        /// <param name="y2">Y-coordinate of finish point.</param>
		public void DrawLine(double x1, double y1, double x2, double y2)
		{
			var line = new XElement(svgNamespace + "line");
			line.SetAttributeValue("stroke", ArgbToHex(_stroke));
			line.SetAttributeValue("stroke-width", _strokeThickness);
			if (_pattern != null)
			{
				line.SetAttributeValue("stroke-dasharray", GetPattern());
			}
			line.SetAttributeValue("x1", RoundToString(x1));
			line.SetAttributeValue("x2", RoundToString(x2));
			line.SetAttributeValue("y1", RoundToString(y1));
			line.SetAttributeValue("y2", RoundToString(y2));
			AddClipPath(line);
			_svg.Add(line);
		}

        /// <summary>
        /// Rounds value and shorten it to 2 decimal places.
        /// </summary>
        /// <param name="value">Value to round.</param>
        /// <returns>Rounded value.</returns>
		protected double Round(double value)
		{
			return Math.Round(value, 2);
		}

        /// <summary>
        /// Rounds value and shorten it to 2 decimal places.
        /// </summary>
        /// <param name="value">Value to round.</param>
        /// <returns>Rounded value as a string.</returns>
		protected string RoundToString(double value)
		{
			return Round(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

        /// <summary>
        /// Draws connected lines.
        /// </summary>
        /// <param name="xs">X-coordinates.</param>
        /// <param name="ys">Y-coordinates.</param>
		public void DrawLines(double[] xs, double[] ys)
		{
			if (xs != null && ys != null)
			{
				// Only pairs present in both arrays are drawn. A longer array's extra entries are
				// ignored, and null or empty input adds no element.
				int count = Math.Min(xs.Length, ys.Length);
				if (count > 0)
				{
					var pl = new XElement(svgNamespace + "polyline");
					pl.SetAttributeValue("stroke", ArgbToHex(_stroke));
					pl.SetAttributeValue("stroke-width", _strokeThickness);
					if (_pattern != null)
					{
						pl.SetAttributeValue("stroke-dasharray", GetPattern());
					}
					// A polyline is always unfilled; only DrawPolygon uses the fill color.
					pl.SetAttributeValue("fill", "none");
					var builder = new StringBuilder();
					for (int i = 0; i < count; i++)
					{
						builder.Append(RoundToString(xs[i]) + "," + RoundToString(ys[i]) + " ");
					}
					pl.SetAttributeValue("points", builder);
					AddClipPath(pl);
					_svg.Add(pl);
				}
			}
		}

        /// <summary>
        /// Draws rectangle.
        /// </summary>
        /// <param name="x">X-coordinate of left upper corner.</param>
        /// <param name="y">Y-coordinate of left upper corner.</param>
        /// <param name="w">Width.</param>
        /// <param name="h">Height.</param>
        public void DrawRect(double x, double y, double w, double h)
		{
			var rect = new XElement(svgNamespace + "rect");
			rect.SetAttributeValue("fill", ArgbToHex(_fill));

            SetFillOpacity(rect);

            rect.SetAttributeValue("stroke", ArgbToHex(_stroke));
			rect.SetAttributeValue("stroke-width", _strokeThickness);
			if (_pattern != null)
			{
				rect.SetAttributeValue("stroke-dasharray", GetPattern());
			}
			rect.SetAttributeValue("x", RoundToString(x));
			rect.SetAttributeValue("y", RoundToString(y));
			// Positive widths below 0.05 are raised to 0.1, because rounding to 2 decimals could
			// otherwise turn a thin bar into 0 and make it vanish. Zero and negative widths pass
			// through unchanged.
			if (w > 0 && w < 0.05)
			{
				rect.SetAttributeValue("width", 0.1);
			}
			else
			{
				rect.SetAttributeValue("width", RoundToString(w));
			}
			if (h > 0 && h < 0.05)
			{
				rect.SetAttributeValue("height", 0.1);
			}
			else
			{
				rect.SetAttributeValue("height", RoundToString(h));
			}
			AddClipPath(rect);
			_svg.Add(rect);
			// lastElement points to the most recent rect, ellipse or pie/donut path, so callers
			// can add attributes to it afterwards; lines, polylines, polygons and text do not
			// update it.
			lastElement = rect;
		}

        /// <summary>
        /// Draws ellipse.
        /// </summary>
        /// <param name="cx">X-coordinate of the center.</param>
        /// <param name="cy">Y-coordinate of the center.</param>
        /// <param name="rx">Horizontal radius.</param>
        /// <param name="ry">Vertical radius.</param>
		public void DrawEllipse(double cx, double cy, double rx, double ry)
		{
			var ellipse = new XElement(svgNamespace + "ellipse");
			ellipse.SetAttributeValue("fill", ArgbToHex(_fill));

            SetFillOpacity(ellipse);

            ellipse.SetAttributeValue("stroke", ArgbToHex(_stroke));
			ellipse.SetAttributeValue("stroke-width", _strokeThickness);
			if (_pattern != null)
			{
				ellipse.SetAttributeValue("stroke-dasharray", GetPattern());
			}
			ellipse.SetAttributeValue("cx", RoundToString(cx));
			ellipse.SetAttributeValue("cy", RoundToString(cy));
			ellipse.SetAttributeValue("rx", RoundToString(rx));
			ellipse.SetAttributeValue("ry", RoundToString(ry));
			AddClipPath(ellipse);
			_svg.Add(ellipse);
			lastElement = ellipse;
		}

        /// <summary>
        /// Draws polygon.
        /// </summary>
        /// <param name="xs">X-coordinates.</param>
        /// <param name="ys">Y-coordinates.</param>
		public void DrawPolygon(double[] xs, double[] ys)
		{
			if (xs != null && ys != null)
			{
				int count = Math.Min(xs.Length, ys.Length);
				if (count > 0)
				{
					var polygon = new XElement(svgNamespace + "polygon");
					polygon.SetAttributeValue("stroke", ArgbToHex(_stroke));
					polygon.SetAttributeValue("stroke-width", _strokeThickness);
					if (_pattern != null)
					{
						polygon.SetAttributeValue("stroke-dasharray", GetPattern());
					}
					polygon.SetAttributeValue("fill", ArgbToHex(_fill));
					SetFillOpacity(polygon);
					var builder = new StringBuilder();
					for (int i = 0; i < count; i++)
					{
						builder.Append(RoundToString(xs[i]) + "," + RoundToString(ys[i]) + " ");
					}
					polygon.SetAttributeValue("points", builder.ToString());
					AddClipPath(polygon);
					_svg.Add(polygon);
				}
			}
		}

        /// <summary>
        /// Draw any visual element, which can be converted to byte array, as image in SVG chart body.
        /// </summary>
        /// <param name="source">Visual element to draw.</param>
        /// <param name="x">X-coordinate of start draw point.</param>
        /// <param name="y">Y-coordinate of start draw point.</param>
        /// <param name="w">Image width.</param>
        /// <param name="h">Image height.</param>
		public void DrawImage(object source, double x, double y, double w, double h)
		{
			var image = new XElement(svgNamespace + "image");
			image.SetAttributeValue("x", Round(x));
			image.SetAttributeValue("y", Round(y));
			image.SetAttributeValue("width", Round(w));
			image.SetAttributeValue("height", Round(h));
            image.SetAttributeValue("preserveAspectRatio", "none");

            var pixels = GetPixels(source);
			// When GetPixels returns null (the base class always does), no image element is added
			// at all.
			if (pixels != null)
			{
				var data = Convert.ToBase64String(pixels);
				image.SetAttributeValue("href", String.Format(@"data:image/png;base64,{0}", data));
				AddClipPath(image);
				_svg.Add(image);
			}
		}

        /// <summary>
        /// Draws string in specified location.
        /// </summary>
        /// <param name="s">String to draw.</param>
        /// <param name="pos">Location to draw.</param>
		public virtual void DrawString(string s, _Point pos)
		{
			if (string.IsNullOrEmpty(s))
			{
				return;
			}

			var text = new XElement(svgNamespace + "text");
            var size = MeasureString(s);

			// prepare text
			text.SetValue(s);
			text.SetAttributeValue("fill", ArgbToHex(GetTextColor()));
			text.SetAttributeValue("x", pos.X);
			// SVG places text by its baseline, while pos is the top of the text, so the font size
			// in pixels is added to move the baseline down.
			text.SetAttributeValue("y", pos.Y + _fontSizeInPixels);
			text.SetAttributeValue("font-size", GetFontSizeAttribute());
			text.SetAttributeValue("font-family", _fontFamily);
			AddClipPath(text);
			if (_fontItalic)
			{
				text.SetAttributeValue("font-style", "italic");
			}
			if (_fontBold)
			{
				text.SetAttributeValue("font-weight", "bold");
			}
			_svg.Add(text);
		}

        /// <summary>
        /// Draws string in specified area.
        /// </summary>
        /// <param name="s">String to draw.</param>
        /// <param name="area">Area to draw.</param>
        /// <param name="textWrapping">Specifies whether the text is allowed to wrap.</param>
        public void DrawString(string s, _Rect area, TextWrapping textWrapping = TextWrapping.NoWrap)
        {
            if (string.IsNullOrEmpty(s))
            {
                return;
            }

            //// WORKAROUND: for wrapping and ellipsis string
            var foreignObject = new XElement(svgNamespace + "switch");

            var parent = new XElement(svgNamespace + "foreignObject");
            parent.SetAttributeValue("x", area.Left);
            parent.SetAttributeValue("y", area.Top);
            parent.SetAttributeValue("width", area.Width);
            // The box is four times the area's height so wrapped lines are not cut off by the
            // foreignObject.
            parent.SetAttributeValue("height", area.Height * 4);

            var xhtml = "http://www.w3.org/1999/xhtml";
            var text = new XElement((XNamespace)xhtml + "p");

            // prepare text
            text.SetValue(s);
            var style = new Dictionary<string, string>();
            style.Add("color", ArgbToHex(GetTextColor()));
            style.Add("font-size", GetFontSizeAttribute());
            style.Add("font-family", _fontFamily);
            style.Add("margin", "0px");
            style.Add("padding", "0px");
            style.Add("-webkit-margin-before", "0px");
            style.Add("-webkit-margin-after", "0px");
            if (_fontItalic)
            {
                style.Add("font-style", "italic");
            }
            if (_fontBold)
            {
                style.Add("font-weight", "bold");
            }

            if (textWrapping == TextWrapping.Wrap)
            {
                style.Add("word-wrap", "break-word");
            }
            else
            {
                // Without wrapping the text is kept on a single line.
                style.Add("white-space", "nowrap");
            }

            StringBuilder builder = new StringBuilder();
            foreach (var item in style)
            {
                if (builder.Length != 0)
                {
                    builder.Append(";");
                }

                var key = item.Key;
                builder.Append(key + ":" + item.Value);
            }

            text.SetAttributeValue("style", builder.ToString());

            // add foreignObject
            foreignObject.Add(parent);
            parent.Add(text);

            _svg.Add(foreignObject);
        }

        /// <summary>
        /// Draws string rotated by specified angle.
        /// </summary>
        /// <param name="s">String to draw.</param>
        /// <param name="pos">The position</param>
        /// <param name="center">The rotation center.</param>
        /// <param name="angle">The rotation angle.</param>
        public virtual void DrawStringRotated(string s, _Point pos, _Point center, double angle)
		{
			if (string.IsNullOrEmpty(s))
			{
				return;
			}

			var text = new XElement(svgNamespace + "text");
			var size = MeasureString(s);

			// prepare text
			text.SetValue(s);
			text.SetAttributeValue("fill", ArgbToHex(GetTextColor()));
			text.SetAttributeValue("x", RoundToString(pos.X));
			text.SetAttributeValue("y", RoundToString(pos.Y));
			text.SetAttributeValue("font-size", GetFontSizeAttribute());
			text.SetAttributeValue("font-family", _fontFamily);
			// SVG rotates clockwise for positive angles, so the angle is negated to turn the text
			// the other way around center.
			text.SetAttributeValue("transform", string.Format(System.Globalization.CultureInfo.InvariantCulture, "rotate({0},{1},{2})", -angle, center.X, center.Y));

			if (clipId != null)
			{
				// The clip rectangle gets the opposite rotation because it sits inside the text's
				// rotated coordinate system. That brings it back to the unrotated clip area on
				// screen.
				var transformClipPath = string.Format(System.Globalization.CultureInfo.InvariantCulture,
					"rotate({0},{1},{2})", angle, center.X, center.Y);

				// for some text may be out of rendering rect after rotation, so we must create another clipPath.
				var id = CreateClipPath(clipRect.Value, transformClipPath);
				text.SetAttributeValue("clip-path", "url(#" + id + ")");
			}

			if (_fontItalic)
			{
				text.SetAttributeValue("font-style", "italic");
			}
			if (_fontBold)
			{
				text.SetAttributeValue("font-weight", "bold");
			}
			_svg.Add(text);
		}

        /// <summary>
        /// Returns the SVG string.
        /// </summary>
        /// <returns>SVG string.</returns>
		public override string ToString()
		{
			return _doc.ToString();
		}

		/// <summary>
		/// Clip paths are cached by rectangle so repeated calls with the same clip reuse one
		/// clipPath element. Clips created with a transform are not cached and always get their
		/// own clipPath element.
		/// </summary>
		private Dictionary<_Rect, string> clipPathDictionary = new Dictionary<_Rect, string>();

        /// <summary>
        /// Sets clip rectangle.
        /// </summary>
        /// <param name="clipRect">Clip rectangle coordinates.</param>
		public void SetClipRect(_Rect? clipRect)
        {
			// The clip set here applies to every element drawn afterwards until it is replaced or
			// cleared with null.
			if (clipRect != null)
			{
				// to avoid descender's length,can not directly draw string on edge.
				clipId = CreateClipPath(clipRect.Value);
			}
			else
			{
				clipId = null;
			}
            this.clipRect = clipRect;
        }

        /// <summary>
        /// Draws piece segment.
        /// </summary>
        /// <param name="cx">x-coordinate of center.</param>
        /// <param name="cy">y - coordinate of center.</param>
        /// <param name="radius">Radius.</param>
        /// <param name="angle">Angle to start draw the segment.</param>
        /// <param name="sweep">Angle to draw the segment.</param>
        public void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep)
        {
            var arc = new XElement(svgNamespace + "path");

            var centerPT = new _Point(Round(cx), Round(cy));
            var startArcPt = new _Point(Round(cx + Math.Cos(angle) * radius), Round(cy + Math.Sin(angle) * radius));
            var endArcPt = new _Point(Round(cx + Math.Cos(angle + sweep) * radius), Round(cy + Math.Sin(angle + sweep) * radius));

            radius = Round(radius);
            // The SVG large-arc flag must be 1 for sweeps over half a circle, or the renderer
            // picks the shorter arc.
            var isLargeArc = sweep > Math.PI ? 1 : 0;
            var data = string.Empty;

            // Note:Chrome/IE can't fill a path made from single arc command.
            // append this workaround to resolve the issue of Chrome/IE
            if (sweep >= Math.PI * 2)
            {
                data = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "M{0} {1} A{2} {3} 0 {4} 1 {5} {6} Z",
                    startArcPt.X, startArcPt.Y,
                    radius, radius,
                    isLargeArc,
                    startArcPt.X, startArcPt.Y + 0.1);
            }
            else
            {
                // The wedge runs center, out to the start of the arc, along the arc clockwise
                // (sweep flag 1), and closes back to the center.
                data = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "M{0} {1} L{2} {3} A{4} {5} 0 {6} 1 {7} {8} Z",
                    centerPT.X, centerPT.Y,
                    startArcPt.X, startArcPt.Y,
                    radius, radius,
                    isLargeArc,
                    endArcPt.X, endArcPt.Y);
            }

            arc.SetAttributeValue("d", data);
            arc.SetAttributeValue("fill", ArgbToHex(_fill));
            arc.SetAttributeValue("stroke", ArgbToHex(_stroke));
            arc.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                arc.SetAttributeValue("stroke-dasharray", GetPattern());
            }

            SetFillOpacity(arc);

            AddClipPath(arc);
            _svg.Add(arc);
            lastElement = arc;
        }

        /// <summary>
        /// Draws donut segment.
        /// </summary>
        /// <param name="cx">x-coordinate of center.</param>
        /// <param name="cy">y - coordinate of center.</param>
        /// <param name="radius">Radius.</param>
        /// <param name="innerRadius">Inner radius.</param>
        /// <param name="angle">Angle to start draw the segment.</param>
        /// <param name="sweep">Angle to draw the segment.</param>
        public void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep)
        {
            var arc = new XElement(svgNamespace + "path");

            var startArcPt = new _Point(Round(cx + Math.Cos(angle) * radius), Round(cy + Math.Sin(angle) * radius));
            var endArcPt = new _Point(Round(cx + Math.Cos(angle + sweep) * radius), Round(cy + Math.Sin(angle + sweep) * radius));

            var startArcInnerPt = new _Point(Round(cx + Math.Cos(angle) * innerRadius), Round(cy + Math.Sin(angle) * innerRadius));
            var endArcInnerPt = new _Point(Round(cx + Math.Cos(angle + sweep) * innerRadius), Round(cy + Math.Sin(angle + sweep) * innerRadius));

            radius = Round(radius);
            innerRadius = Round(innerRadius);
            var isLargeArc = sweep > Math.PI ? 1 : 0;
            var data = string.Empty;

            // Note:Chrome/IE can't fill a path made from single arc command.
            // append this workaround to resolve the issue of Chrome/IE
            // it also can't draw start point of a arc if it same with endpoint, so add 0.1
            if (sweep >= Math.PI * 2)
            {
                // The inner circle starts at angle 0 no matter what the start angle is. This point
                // is not rounded, unlike the others.
                endArcInnerPt = new _Point(cx + innerRadius, cy);
                data = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "M{0} {1}  A{2} {3} 0 {4} 1 {5} {6}z M{7} {8}  A{9} {10} 0 {11} 0 {12} {13} Z",

                    startArcPt.X, startArcPt.Y,
                    radius, radius,
                    isLargeArc,
                    startArcPt.X, startArcPt.Y + 0.1,
                    endArcInnerPt.X, endArcInnerPt.Y,
                    innerRadius, innerRadius,
                    isLargeArc,
                    endArcInnerPt.X, endArcInnerPt.Y + 0.1);
            }
            else
            {
                // A partial ring goes along the outer arc clockwise, straight in to the inner end,
                // back along the inner arc counterclockwise, and closes.
                data = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "M{0} {1}  A{2} {3} 0 {4} 1 {5} {6} L {7} {8}  A{9} {10} 0 {11} 0 {12} {13} Z",

                    startArcPt.X, startArcPt.Y,
                    radius, radius,
                    isLargeArc,
                    endArcPt.X, endArcPt.Y,
                    endArcInnerPt.X, endArcInnerPt.Y,
                    innerRadius, innerRadius,
                    isLargeArc,
                    startArcInnerPt.X, startArcInnerPt.Y);
            }

            arc.SetAttributeValue("d", data);
            arc.SetAttributeValue("fill", ArgbToHex(_fill));

            SetFillOpacity(arc);

            AddClipPath(arc);

            arc.SetAttributeValue("stroke", ArgbToHex(_stroke));
            arc.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                arc.SetAttributeValue("stroke-dasharray", GetPattern());
            }

            _svg.Add(arc);
            lastElement = arc;
        }

        /// <summary>
        /// Sets fill opacity
        /// </summary>
        /// <param name="el">Element</param>
        protected void SetFillOpacity(XElement el)
        {
            double opacity = GetOpacity(_fill);
            // fill-opacity is written only when it is below 1, so opaque fills keep the markup
            // short.
            if(opacity < 1)
            {
                el.SetAttributeValue("fill-opacity", opacity);
            }
        }

        /// <summary>
        /// Returns the text color.
        /// </summary>
        /// <returns></returns>
        protected int GetTextColor()
        {
            // A fill of 0 means no fill was set, so text falls back to the stroke color.
            if (_fill == 0)
            {
                return _stroke;
            }
            return _fill;
        }

		/// <summary>
		/// Gets font size attribute string
		/// </summary>
		/// <returns>Returns font size as string</returns>
		protected virtual string GetFontSizeAttribute()
		{
			return RoundToString(_fontSize) + (string.IsNullOrEmpty(_fontUnit) ? "px" : _fontUnit);
		}

        /// <summary>
        /// Draw HTML string
        /// </summary>
        /// <param name="s">String to draw</param>
        /// <param name="pos">Point of drawing</param>
        protected void DrawHtmlString(string s, _Point pos)
        {
            if (string.IsNullOrEmpty(s))
            {
                return;
            }

            var size = MeasureString(s);

            //// WORKAROUND: for wrapping and ellipsis string
            var foreignObject = new XElement(svgNamespace + "switch");

            var parent = new XElement(svgNamespace + "foreignObject");
            parent.SetAttributeValue("x", pos.X);
            parent.SetAttributeValue("y", pos.Y);
            parent.SetAttributeValue("width", size.Width);
            parent.SetAttributeValue("height", size.Height);

            var xhtml = "http://www.w3.org/1999/xhtml";
            var text = new XElement((XNamespace)xhtml + "pre");

            // prepare text
            text.SetValue(s);

            Dictionary<string, string> style = new Dictionary<string, string>
            {
                { "color", ArgbToHex(_fill) }
            };
            // The font size here is not rounded, unlike GetFontSizeAttribute. The text color comes
            // straight from _fill, with no fallback to stroke.
            style.Add("font-size", _fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + (string.IsNullOrEmpty(_fontUnit) ? "px" : _fontUnit));
            style.Add("font-family", _fontFamily);
            style.Add("margin", "0px");
            style.Add("padding", "0px");
            style.Add("-webkit-margin-before", "0px");
            style.Add("-webkit-margin-after", "0px");

            StringBuilder builder = new StringBuilder();
            foreach (var item in style)
            {
                if (builder.Length != 0)
                {
                    builder.Append(';');
                }

                builder.Append(item.Key + ":" + item.Value);
            }

            text.SetAttributeValue("style", builder.ToString());

            // add foreignObject
            foreignObject.Add(parent);
            parent.Add(text);

            _svg.Add(foreignObject);
        }

        /// <summary>Svg document.</summary>
        protected XDocument _doc;
        /// <summary>Svg root element.</summary>
        protected XElement _svg;
        /// <summary>Stroke color - xrgb numeric value: A:0xFF RGB:0xFFFFFF.</summary>
        protected int _stroke;
        /// <summary>Fill color - xrgb numeric value: A:0xFF RGB:0xFFFFFF.</summary>
        protected int _fill;
        /// <summary>Font info - italic.</summary>
        protected bool _fontItalic;
        /// <summary>Font info - bold.</summary>
        protected bool _fontBold;
        /// <summary>Font info - size.</summary>
        protected double _fontSize = 16;
        /// <summary>Font info - size in Pixels.</summary>
        protected double _fontSizeInPixels = 16;
        /// <summary>Font info - unit.</summary>
        protected string _fontUnit = "px";
        /// <summary>Stroke info - thickness.</summary>
        protected double _strokeThickness;
        /// <summary>Stroke info - pattern.</summary>
		protected double[] _pattern;
        /// <summary>Svg namespace.</summary>
        protected XNamespace svgNamespace = "http://www.w3.org/2000/svg";

		/// <summary>Clip index.</summary>
		protected int idxClip;

		/// <summary>Clip path id.</summary>
        protected string clipId;
        /// <summary>Current element.</summary>
        internal XElement lastElement;
		/// <summary>Font family name.</summary>
		protected string _fontFamily;
		/// <summary>Clip rect.</summary>
		protected _Rect? clipRect;

        /// <summary>
        /// Creates ClipPath with given <see cref="_Rect"/> and returns the identifier of created clipPath.
        /// </summary>
		protected string CreateClipPath(_Rect clipRect, string transform = null)
		{
			string clipPathId;
			// A cached id is returned only for clips without a transform; transformed clips are
			// always created anew.
			if (transform == null && clipPathDictionary.TryGetValue(clipRect, out clipPathId))
			{
				return clipPathId;
			}
			var clipPath = new XElement(svgNamespace + "clipPath");
			var rect = new XElement(svgNamespace + "rect");
			// The clip is widened by 1 on each side and rounded to whole pixels, so text
			// descenders and strokes drawn on the edge are not cut.
			rect.SetAttributeValue("x", Math.Round(clipRect.Left - 1));
			rect.SetAttributeValue("y", Math.Round(clipRect.Top - 1));
			rect.SetAttributeValue("width", Math.Round(clipRect.Width + 2));
			rect.SetAttributeValue("height", Math.Round(clipRect.Height + 2));

			if (transform != null)
			{
				rect.SetAttributeValue("transform", transform);
			}

			clipPath.Add(rect);
			// Ids come from a random number, so two clip paths could share an id; uniqueness is
			// not checked.
			clipPathId = "clip" + rnd.Next().ToString();
			clipPath.SetAttributeValue("id", clipPathId);			
			if (transform == null)
			{
				clipPathDictionary[clipRect] = clipPathId;
			}
			_svg.Add(clipPath);
			return clipPathId;
		}
		/// <summary>
		/// Rnd to use.
		/// </summary>
		protected static Random rnd = new Random();
        /// <summary>
        /// Definition element of the svg.
        /// </summary>
        protected XElement _defs;

        /// <summary>
        /// Adds ClipPath info to element.
        /// </summary>
		protected void AddClipPath(XElement el)
		{
			if (clipId != null)
			{
				el?.SetAttributeValue("clip-path", "url(#" + clipId + ")");
			}
		}

        /// <summary>
        /// Gets pixels as byte array.
        /// </summary>
        /// <param name="source">Image as object.</param>
        /// <returns>Byte array with image.</returns>
		protected virtual byte[] GetPixels(object source)
		{
			return null;
		}

        /// <summary>
        /// Converts a color to its hexadecimal string.
        /// </summary>
        /// <param name="argb">Color to convert.</param>
        /// <returns>The hexadecimal string of the color.</returns>
        protected abstract string ArgbToHex(int argb);

        /// <summary>
        /// Gets opacity of color
        /// </summary>
        /// <param name="argb">Color to get opacity</param>
        /// <returns>Opacity of color</returns>
        protected abstract double GetOpacity(int argb);
    }
}
