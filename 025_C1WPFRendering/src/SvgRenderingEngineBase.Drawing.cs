/*
 * Writes drawing calls out as SVG markup: each draw method builds one element and appends it to
 * the root svg element of an XDocument, so document order is call order and later elements paint
 * over earlier ones. Stroke and fill colours, dash pattern, thickness, font and clip are fields
 * set by the setters and read at draw time, so setters must precede the draw they affect. Colours
 * are ARGB integers turned into text and opacity by the subclass through ArgbToHex and GetOpacity,
 * and a fill can be overridden by a string such as the reference CreateLinearGradient returns.
 * Clip regions become clipPath elements with random ids that later elements point to, and ToString
 * serializes the whole document.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace C1.WPF.Rendering
{
    internal abstract partial class SvgRenderingEngineBase
    {
        /// <summary>
        /// Stroke colour as a packed ARGB integer, converted by ArgbToHex each time an element is
        /// written.
        /// </summary>
        protected int _stroke;
        protected int _fill;
        /// <summary>
        /// When non-empty this replaces _fill in GetFillString, for example with a gradient url
        /// reference.
        /// </summary>
        protected string _fillString;
        protected int idxClip = 0;
        protected double _strokeThickness;
        /// <summary>
        /// Default size 16; DrawString also adds it to y to move from a top coordinate to the text
        /// baseline.
        /// </summary>
        protected double _fontSize = 16;
        protected double[] _pattern; // dash pattern
        protected XDocument _doc;
        protected XElement _svg;
        /// <summary>
        /// Id of the clipPath made by the last SetClipRect call with a value; null means new
        /// elements are not clipped.
        /// </summary>
        protected string clipId;
        protected string _fontUnit = "px";
        protected string _fontFamily;
        /// <summary>
        /// Set by the line, polyline, rect, ellipse, polygon, pie and donut methods to the element
        /// they appended, so a caller can add attributes to it through LastElement.
        /// </summary>
        protected XElement _lastElement;
        /// <summary>
        /// Kept so DrawStringRotated can build a rotated copy of the current clip.
        /// </summary>
        protected Rect? clipRect = null;
        /// <summary>
        /// Created on the first gradient and then reused, so all gradients share one defs element.
        /// </summary>
        protected XElement defs;
        /// <summary>
        /// Static and shared by every instance; supplies the numeric part of clip and gradient ids.
        /// </summary>
        protected static Random rnd = new Random();

        protected XNamespace xn = "http://www.w3.org/2000/svg";
        protected XNamespace xnx = "http://www.w3.org/1999/xhtml";
        /// <summary>
        /// Width and height are rounded to two decimals, and the viewBox starts at 0,0 with the
        /// same size so one user unit equals one output unit. The invariant format keeps a dot as
        /// the decimal separator whatever the current culture.
        /// </summary>
        public SvgRenderingEngineBase(double w, double h)
        {
            _doc = new XDocument();
            _svg = new XElement(xn + "svg");

            w = Round(w);
            h = Round(h);
            _svg.SetAttributeValue("width", w);
            _svg.SetAttributeValue("height", h);
            _svg.SetAttributeValue("viewBox", FormattableString.Invariant($"0 0 {w} {h}"));
            _doc.Add(_svg);
        }

        public XElement LastElement { get { return _lastElement; } }
        public void SetStroke(int color)
        {
            _stroke = color;
        }

        public void SetStrokeThickness(double thickness)
        {
            _strokeThickness = thickness;
        }

        public void SetStrokePattern(double[] pattern)
        {
            _pattern = pattern;
        }

        /// <summary>
        /// Scales each dash entry by the stroke thickness, treating zero or negative thickness as
        /// 1, and joins them with commas. Example: pattern {2,1} with thickness 3 gives "6,3". With
        /// no pattern the result is empty.
        /// </summary>
        protected string GetPattern()
        {
            string result = "";
            if (_pattern != null)
            {
                double thickness = _strokeThickness > 0 ? _strokeThickness : 1;
                int n = _pattern.Length;
                for (int i = 0; i < n; i++)
                {
                    string zpt = i == n - 1 ? string.Empty : ",";
                    result += (_pattern[i] * thickness).ToString(CultureInfo.InvariantCulture) + zpt;
                }
            }
            return result;
        }

        public void SetFill(int color)
        {
            _fill = color;
        }

        public abstract Size MeasureString(string s);
        public abstract Size MeasureString(string s, Size layoutSize);
        public abstract void SetStroke(object brush);
        public abstract void SetFill(object brush);
        public abstract object SetOpacity(object brush, double opacity);
        public abstract void SetFont(object font);

        /// <summary>
        /// Writes a line element with the current stroke; fill does not apply. Endpoints are
        /// rounded to two decimals.
        /// </summary>
        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            var path = new XElement(xn + "line");
            path.SetAttributeValue("stroke", ArgbToHex(_stroke));
            path.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                path.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            path.SetAttributeValue("x1", RoundToString(x1));
            path.SetAttributeValue("x2", RoundToString(x2));
            path.SetAttributeValue("y1", RoundToString(y1));
            path.SetAttributeValue("y2", RoundToString(y2));
            AddClipPath(path);
            _svg.Add(path);
            _lastElement = path;
        }

        /// <summary>
        /// Rounds to two decimals; for example 3.14159 becomes 3.14.
        /// </summary>
        protected double Round(double value)
        {
            return Math.Round(value, 2);
        }

        /// <summary>
        /// Invariant culture keeps a coordinate such as 3.14 from being written as 3,14 under
        /// cultures that use a comma decimal separator.
        /// </summary>
        protected string RoundToString(double value)
        {
            return Round(value).ToString(CultureInfo.InvariantCulture);
        }
        protected abstract string ArgbToHex(int argb);

        /// <summary>
        /// Only the first min(xs.Length, ys.Length) points are used; extra entries in the longer
        /// array are ignored.
        /// </summary>
        public void DrawLines(double[] xs, double[] ys)
        {
            if (xs == null || ys == null)
                return;

            var n = Math.Min(xs.Length, ys.Length);
            // With null or empty input nothing is added and LastElement keeps its previous
            // element.
            if (n <= 0)
                return;

            var path = new XElement(xn + "polyline");
            path.SetAttributeValue("stroke", ArgbToHex(_stroke));
            path.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                path.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            // A polyline is an open stroke, so fill is set to none rather than the current fill.
            path.SetAttributeValue("fill", "none");
            var sb = new StringBuilder();
            for (var i = 0; i < n; i++)
            {
                // Each point becomes "x,y " followed by a space, forming the SVG points list.
                sb.Append(RoundToString(xs[i]) + "," + RoundToString(ys[i]) + " ");
            }
            path.SetAttributeValue("points", sb);
            AddClipPath(path);
            _svg.Add(path);
            _lastElement = path;
        }

        /// <summary>
        /// Draws with the current fill and stroke; position and size are written rounded to two
        /// decimals.
        /// </summary>
        public void DrawRect(double x, double y, double w, double h)
        {
            var xe = new XElement(xn + "rect");
            xe.SetAttributeValue("fill", GetFillString());
            SetFillOpacity(xe);
            xe.SetAttributeValue("stroke", ArgbToHex(_stroke));
            xe.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                xe.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            xe.SetAttributeValue("x", RoundToString(x));
            xe.SetAttributeValue("y", RoundToString(y));
            // Positive sizes below 0.05 are raised to 0.1 so a thin bar stays visible; a width of
            // 0.004, for instance, would otherwise round to 0.
            if (w > 0 && w < 0.05)
            {
                xe.SetAttributeValue("width", 0.1);
            }
            else
            {
                xe.SetAttributeValue("width", RoundToString(w));
            }
            if (h > 0 && h < 0.05)
            {
                xe.SetAttributeValue("height", 0.1);
            }
            else
            {
                xe.SetAttributeValue("height", RoundToString(h));
            }
            AddClipPath(xe);
            _svg.Add(xe);
            _lastElement = xe;
        }

        public void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            var path = new XElement(xn + "ellipse");
            path.SetAttributeValue("fill", GetFillString());
            SetFillOpacity(path);
            path.SetAttributeValue("stroke", ArgbToHex(_stroke));
            path.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                path.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            path.SetAttributeValue("cx", RoundToString(cx));
            path.SetAttributeValue("cy", RoundToString(cy));
            path.SetAttributeValue("rx", RoundToString(rx));
            path.SetAttributeValue("ry", RoundToString(ry));
            AddClipPath(path);
            _svg.Add(path);
            _lastElement = path;
        }

        /// <summary>
        /// Same point handling as DrawLines, but the polygon closes itself and takes the current
        /// fill and fill opacity.
        /// </summary>
        public void DrawPolygon(double[] xs, double[] ys)
        {
            if (xs == null || ys == null)
                return;

            var n = Math.Min(xs.Length, ys.Length);
            if (n <= 0)
                return;

            var path = new XElement(xn + "polygon");
            path.SetAttributeValue("stroke", ArgbToHex(_stroke));
            path.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                path.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            path.SetAttributeValue("fill", GetFillString());
            SetFillOpacity(path);
            var sb = new StringBuilder();
            for (var i = 0; i < n; i++)
            {
                sb.Append(RoundToString(xs[i]) + "," + RoundToString(ys[i]) + " ");
            }
            path.SetAttributeValue("points", sb.ToString());
            AddClipPath(path);
            _svg.Add(path);
            _lastElement = path;
        }

        /// <summary>
        /// The base GetPixels returns null, so here no image element is appended; when a subclass
        /// returns bytes they are embedded as a base64 PNG data URI in href. LastElement is not
        /// updated.
        /// </summary>
        public virtual void DrawImage(object source, double x, double y, double w, double h)
        {
            var path = new XElement(xn + "image");
            path.SetAttributeValue("x", RoundToString(x));
            path.SetAttributeValue("y", RoundToString(y));
            path.SetAttributeValue("width", RoundToString(w));
            path.SetAttributeValue("height", RoundToString(h));
            var rawData = GetPixels(source);
            if (rawData != null)
            {
                string strData = Convert.ToBase64String(rawData);
                path.SetAttributeValue("href", string.Format("data:image/png;base64,{0}", strData));
               _svg.Add(path);
            }
            AddClipPath(path);
        }

        /// <summary>
        /// The rectangle is grown by one unit on every side and rounded to whole units, so
        /// Rect(10.4, 20, 100, 50) becomes x 9, y 19, width 102, height 52. The clipPath is
        /// appended to the svg element and its id, "clip" plus a random number, is returned for url
        /// references. The optional transform is applied to the rectangle.
        /// </summary>
        protected string CreateClipPath(Rect clipRect, string transform = null)
        {
            var cl = new XElement(xn + "clipPath");
            var rc = new XElement(xn + "rect");
            rc.SetAttributeValue("x", Math.Round(clipRect.Left - 1));
            rc.SetAttributeValue("y", Math.Round(clipRect.Top - 1));
            rc.SetAttributeValue("width", Math.Round(clipRect.Width + 2));
            rc.SetAttributeValue("height", Math.Round(clipRect.Height + 2));
            if (transform != null)
            {
                rc.SetAttributeValue("transform", transform );
            }
            cl.Add(rc);
            var id = "clip" + rnd.Next().ToString();
            cl.SetAttributeValue("id", id);
            _svg.Add(cl);
            return id;
        }
        /// <summary>
        /// Links the element to the active clip through url(#id); with no active clip it is left
        /// unclipped.
        /// </summary>
        protected void AddClipPath(XElement el)
        {
            if (clipId != null)
            {
                el?.SetAttributeValue("clip-path", "url(#" + clipId + ")");
            }
        }

        /// <summary>
        /// Returns the bytes to embed for an image source; DrawImage labels them as PNG data.
        /// </summary>
        protected virtual byte[] GetPixels(object source)  
        {
            return null;
        }

        /// <summary>
        /// SVG places text by its baseline, so y is moved down by the font size to treat pos as the
        /// top: pos.Y 10 with font size 16 gives y 26. Null or empty strings add nothing.
        /// </summary>
        public virtual void DrawString(string s, Point pos)
        {
            if (string.IsNullOrEmpty(s))
                return;
            var xs = new XElement(xn + "text");
            var size = MeasureString(s);
            xs.SetValue(s);
            xs.SetAttributeValue("fill", GetFillString());
            xs.SetAttributeValue("x", pos.X);
            xs.SetAttributeValue("y", pos.Y + _fontSize);
            // The size carries the font unit, falling back to px when the unit is empty.
            xs.SetAttributeValue("font-size", _fontSize.ToString(CultureInfo.InvariantCulture) + (!string.IsNullOrEmpty(_fontUnit) ? _fontUnit : "px"));
            xs.SetAttributeValue("font-family", _fontFamily);
            AddClipPath(xs);
            _svg.Add(xs);
        }

        /// <summary>
        /// Uses a switch holding a foreignObject with an XHTML paragraph, so the renderer lays out
        /// the text within the area width. The styles below are joined into one CSS string
        /// "key:value;key:value". Wrap lets long words break onto new lines; any other value keeps
        /// the text on one line. This element gets no clip and does not change LastElement.
        /// </summary>
        public void DrawString(string s, Rect area, C1TextWrapping textWrapping = C1TextWrapping.None)
        {
            if (string.IsNullOrEmpty(s))
                return;

            var xs = new XElement(xn + "switch");
            var fo = new XElement(xn + "foreignObject");
            fo.SetAttributeValue("x", area.Left);
            fo.SetAttributeValue("y", area.Top);
            fo.SetAttributeValue("width", area.Width);
            fo.SetAttributeValue("height", area.Height * 4); // to draw part of char under the rect
            var xp = new XElement(xnx + "p");
            xp.SetValue(s);

            var sty = new Dictionary<string,string>();
            sty.Add("color", GetFillString());
            sty.Add("font-size", _fontSize.ToString(CultureInfo.InvariantCulture) + (!string.IsNullOrEmpty(_fontUnit) ? _fontUnit : "px"));
            sty.Add("font-family", _fontFamily);
            sty.Add("margin", "0px");
            sty.Add("padding", "0px");
            // Zero margins and padding, including the WebKit block margins, keep the paragraph's
            // first line at the top of the area.
            sty.Add("-webkit-margin-before", "0px");
            sty.Add("-webkit-margin-after", "0px");
            if (textWrapping == C1TextWrapping.Wrap)
            {
                sty.Add("word-wrap", "break-word");
            }
            else
            {
                sty.Add("white-space", "nowrap");   
            }
            var strs = new StringBuilder();
            foreach (var st in sty)
            {
                if (strs.Length != 0)
                    strs.Append(';');
                strs.Append(st.Key + ":" + st.Value);
            }
            xp.SetAttributeValue("style", strs.ToString());
            xs.Add(fo);
            fo.Add(xp);
            _svg.Add(xs);
        }

        /// <summary>
        /// Text is rotated about center by -angle degrees; SVG's rotate turns clockwise on a y-down
        /// screen, so a positive angle here turns the text anticlockwise. Unlike the other
        /// DrawString, pos is used as the baseline unchanged and the font size is written without a
        /// unit.
        /// </summary>
        public virtual void DrawStringRotated(string s, Point pos, Point center, double angle)
        {
            if (string.IsNullOrEmpty(s))
                return;
            var xs = new XElement(xn + "text");
            string transform = string.Format(CultureInfo.InvariantCulture, "rotate({0},{1},{2})", -angle, center.X, center.Y);
            var size = MeasureString(s);
            xs.SetValue(s);
            xs.SetAttributeValue("fill", GetFillString());
            xs.SetAttributeValue("x", pos.X);
            xs.SetAttributeValue("y", pos.Y);
            xs.SetAttributeValue("font-size", _fontSize);
            xs.SetAttributeValue("font-family", _fontFamily);
            xs.SetAttributeValue("transform", transform);
            
            // The clip-path is resolved in the rotated coordinates of the text, so the clip
            // rectangle gets the opposite rotation to cancel it and stay aligned with the
            // unrotated area. A new clipPath is appended on every such call.
            if (clipId != null)
            {
                transform = string.Format(CultureInfo.InvariantCulture, "rotate({0},{1},{2})", angle, center.X, center.Y);
                // As the center is always at the middle of the area, we can create a clipping area the same way - no need to transform it
                var id = CreateClipPath(clipRect.Value, transform);
                xs.SetAttributeValue("clip-path", "url(#" + id + ")");
            }
            _svg.Add(xs);
        }

        /// <summary>
        /// Serializes the whole document, including any defs and clipPath elements.
        /// </summary>
        public override string ToString()
        {
            return _doc.ToString();
        }

        /// <summary>
        /// Each rectangle adds a new clipPath that all later elements reference; null stops
        /// clipping for later elements, while those already written keep their clip.
        /// </summary>
        public void SetClipRect(Rect? clipRect)
        {
           
            this.clipRect = clipRect;
            if (clipRect.HasValue)
            {
                clipId = CreateClipPath(clipRect.Value);
            }
            else
            {
                clipId = null;
            }
        }

        /// <summary>
        /// Angles are in radians. The path moves to the center, draws a line to the start point,
        /// arcs to the end point and closes back to the center. The sweep flag is fixed at 1, so
        /// the arc runs toward increasing angle. Example: center (50,50), radius 40, angle 0, sweep
        /// π/2 gives "M50 50 L90 50 A40 40 0 0 1 50 90 Z".
        /// </summary>
        public void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep)
        {
            var xs = new XElement(xn + "path");
            Point ptCenter = new Point(Round(cx), Round(cy));
            Point ptStart = new Point(Round(cx + Math.Cos(angle) * radius), Round(cy + Math.Sin(angle) * radius));
            Point ptEnd = new Point(Round(cx + Math.Cos(angle + sweep) * radius), Round(cy + Math.Sin(angle + sweep) * radius));
            radius = Round(radius);
            // The large-arc flag is needed once the sweep passes half a turn.
            var largeArc = sweep > Math.PI ? 1 : 0;
            string str = string.Empty;
            // A full turn or more is drawn as a circle alone, with no radius line to the center.
            if (sweep >= Math.PI * 2)
            {
                // NOTE: the ptEnd == ptStart so the arc is hidden, make it more a circle
                str = string.Format(CultureInfo.InvariantCulture, "M{0} {1} A{2} {3} 0 {4} 1 {5} {6} Z",
                  ptStart.X, ptStart.Y, radius, radius, largeArc, ptStart.X, ptStart.Y + 0.1);
            }
            else
            {
                str = string.Format(CultureInfo.InvariantCulture, "M{0} {1} L{2} {3} A{4} {5} 0 {6} 1 {7} {8} Z",
                 ptCenter.X, ptCenter.Y, ptStart.X, ptStart.Y, radius, radius, largeArc, ptEnd.X, ptEnd.Y);
            }
            xs.SetAttributeValue("d", str);
            
            xs.SetAttributeValue("fill", GetFillString());
            xs.SetAttributeValue("stroke", ArgbToHex(_stroke));
            xs.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                xs.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            AddClipPath(xs);
            SetFillOpacity(xs);
            _svg.Add(xs);
            _lastElement = xs;
        }

        /// <summary>
        /// The outline runs along the outer arc from start to end, in along a line to the inner end
        /// point, back along the inner arc with the opposite sweep flag to the inner start, and
        /// closes. Coordinates are rounded to two decimals.
        /// </summary>
        public void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep)
        {
            var xs = new XElement(xn + "path");
            Point ptStart = new Point(Round(cx + Math.Cos(angle) * radius), Round(cy + Math.Sin(angle) * radius));
            Point ptEnd = new Point(Round(cx + Math.Cos(angle + sweep) * radius), Round(cy + Math.Sin(angle + sweep) * radius));
            Point ptStartInner = new Point(Round(cx + Math.Cos(angle ) * innerRadius), Round(cy + Math.Sin(angle ) * innerRadius));
            Point ptEndInner = new Point(Round(cx + Math.Cos(angle + sweep) * innerRadius), Round(cy + Math.Sin(angle + sweep) * innerRadius));
            radius = Round(radius);
            innerRadius = Round(innerRadius);
            var largeArc = sweep > Math.PI ? 1 : 0;
            string str = string.Empty;
            // A full ring becomes two circular subpaths, the outer one and an inner one starting
            // at (cx + innerRadius, cy). They run in opposite directions, so SVG's default nonzero
            // fill rule leaves the inner disc unfilled.
            if (sweep >= Math.PI * 2)
            {
                // NOTE: the ptEnd == ptStart so the arc is hidden, make it more a circle
                ptEndInner = new Point(cx + innerRadius, cy);
                str = string.Format(CultureInfo.InvariantCulture, "M{0} {1}  A{2} {3} 0 {4} 1 {5} {6}z M{7} {8}  A{9} {10} 0 {11} 0 {12} {13} Z",
                ptStart.X, ptStart.Y, radius, radius, largeArc, ptStart.X, ptStart.Y + 0.1, //empty arc
                ptEndInner.X, ptEndInner.Y, innerRadius, innerRadius, largeArc, ptEndInner.X, ptEndInner.Y + 0.1);
            }
            else
            {
                str = string.Format(CultureInfo.InvariantCulture, "M{0} {1}  A{2} {3} 0 {4} 1 {5} {6} L {7} {8}  A{9} {10} 0 {11} 0 {12} {13} Z",
                 ptStart.X, ptStart.Y, radius, radius, largeArc, ptEnd.X, ptEnd.Y, // first arc
                  ptEndInner.X, ptEndInner.Y, innerRadius, innerRadius, largeArc, ptStartInner.X, ptStartInner.Y);// second arc
            }
            xs.SetAttributeValue("d", str);
            xs.SetAttributeValue("fill", GetFillString());
            SetFillOpacity(xs);
            xs.SetAttributeValue("stroke", ArgbToHex(_stroke));
            xs.SetAttributeValue("stroke-width", _strokeThickness);
            if (_pattern != null)
            {
                xs.SetAttributeValue("stroke-dasharray", GetPattern());
            }
            AddClipPath(xs);
            _svg.Add(xs);
            _lastElement = xs;
        }

        /// <summary>
        /// A non-empty _fillString takes priority over the ARGB fill colour.
        /// </summary>
        protected virtual string GetFillString()
        {
            if (!string.IsNullOrEmpty(_fillString))
            { 
                return _fillString; 
            }
            return ArgbToHex(_fill);
        }

        protected abstract double GetOpacity(int argb);
        /// <summary>
        /// Opacity comes from the alpha of _fill through the subclass; fully opaque fills write no
        /// fill-opacity attribute.
        /// </summary>
        protected void SetFillOpacity(XElement el)
        {
            double alpha = GetOpacity(_fill);
            if (alpha < 1)
            {
                el.SetAttributeValue("fill-opacity", alpha);
            }
        }

        /// <summary>
        /// Adds a linearGradient with a fresh "lg" id under defs and returns url(#id), ready to use
        /// as a fill value. Stops are paired by index up to the shorter array, and positions are
        /// fractions written as percentages, so 0.25 becomes "25%". With no gradientUnits set, SVG
        /// reads the end points as fractions of the filled shape's bounding box.
        /// </summary>
        protected string CreateLinearGradient(Point startPoint, Point endPoint, int[] clrs, double[] positions)
        {
            
            var id = "lg" + rnd.Next().ToString();
            if (defs == null)
            {
                defs = new XElement(xn + "defs");
                // AddFirst puts defs ahead of the shapes already in the document.
                _svg.AddFirst(defs);
            }
            var lg = new XElement(xn + "linearGradient");
            lg.SetAttributeValue("id", id);
            lg.SetAttributeValue("x1", startPoint.X);
            lg.SetAttributeValue("y1", startPoint.Y);
            lg.SetAttributeValue("x2", endPoint.X);
            lg.SetAttributeValue("y2", endPoint.Y);
            var n = Math.Min(clrs.Length, positions.Length);
            for(int i = 0; i < n; i++)
            {
                var st = new XElement(xn + "stop");
                st.SetAttributeValue("stop-color", ArgbToHex(clrs[i]));
                st.SetAttributeValue("offset", FormattableString.Invariant($"{100 * positions[i]}%"));
                lg.Add(st);
            }
            defs.Add(lg);
            return "url(#" + id + ")";
        }
    }
}
