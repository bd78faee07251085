/*
 * Draws charts and shapes in WPF by adding a new Shape, TextBlock or Image child to a target
 * Canvas for each draw call, instead of painting pixels. The setters store the current stroke,
 * fill, dash pattern, thickness, font and clip rectangle in fields, and every later Draw call
 * copies that state into the element it creates. SetCanvas must run before any drawing, because
 * each Draw call adds to the stored canvas. BeginDraw and UpdateSize clear the canvas, so a redraw
 * rebuilds the whole element tree from scratch.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using C1.WPF.Core;

namespace C1.WPF.Rendering
{
    internal class CanvasRenderingEngine : RenderingHelper, IRenderingEngine
    {
        /// <summary>
        /// Target canvas that every Draw call adds children to; it stays null until SetCanvas is
        /// called.
        /// </summary>
        private Canvas _cnv;
        /// <summary>
        /// Off-screen TextBlock that is used only by MeasureString and is never added to the
        /// canvas; its font and wrapping settings carry over from one measurement to the next.
        /// </summary>
        private TextBlock _tb = new TextBlock();

        /// <summary>
        /// Brushes and the dash collection are shared by reference: each element drawn under the
        /// same state holds the same instance, and the setters replace the field rather than change
        /// the instance.
        /// </summary>
        private Brush _stroke;
        private DoubleCollection _strokePattern;

        private Brush _fill = new SolidColorBrush(Colors.Black);
        private XamlFont _font;
        private double _thickness = 1;
        /// <summary>
        /// Current clip in canvas coordinates; null means no clipping. Each Draw call builds its
        /// own RectangleGeometry from this Rect, so elements drawn earlier keep the clip they had
        /// when they were drawn.
        /// </summary>
        private RectangleGeometry _clip;

        public bool UseDevicePixels { get; set; }

        /// <summary>
        /// Only elements created after UseDevicePixels changes pick up the new value; elements
        /// already on the canvas keep their setting.
        /// </summary>
        private void UpdateUseDevicePixels(UIElement element)
        {
            element.SnapsToDevicePixels = UseDevicePixels;
        }
        /// <summary>
        /// Starts as true, which makes DrawLines take the ClippingEngine path whenever a clip is
        /// set.
        /// </summary>
        private bool CUSTOM_CLIPPING = true;
        private PenLineJoin LINE_JOIN = PenLineJoin.Bevel;
        

        /// <summary>
        /// Replaces the target and empties it, then returns the new canvas. The overload below does
        /// the opposite and returns the previous canvas.
        /// </summary>
        public override object SetCanvas(object cnv)
        {
            _cnv = (Canvas)cnv;
            _cnv.Children.Clear();
            return _cnv;
        }

        /// <summary>
        /// Swaps the target and returns the previous one, so a caller can draw into another canvas
        /// for a while and then restore the old one. Clearing is optional here.
        /// </summary>
        public Canvas SetCanvas(Canvas cnv, bool clear)
        {
            var oldCnv = this._cnv;

            if (clear)
                cnv.Children.Clear();

            this._cnv = cnv;
            
            return oldCnv;
        }

        public void SetStroke(int color)
        {
            _stroke = new SolidColorBrush(ColorEx.FromArgb(color));
        }

        /// <summary>
        /// Leaves engine state alone and returns a value with opacity applied. A SolidColorBrush
        /// comes back as a new brush with the same colour and its Opacity set. A packed int has its
        /// alpha scaled, so alpha 200 at opacity 0.5 becomes 100. Any other object is returned
        /// unchanged.
        /// </summary>
        public object SetOpacity(object brush, double opacity)
        {
            SolidColorBrush old = brush as SolidColorBrush;
            if (old != null)
            {
                SolidColorBrush scb = new SolidColorBrush(old.Color);
                scb.Opacity = opacity;
                brush = scb;
            }
            else if (brush is int)
            {
                Color c = ColorEx.FromArgb((int)brush);
                c.A = (byte)(c.A * opacity);
                brush = ColorEx.ToArgb(c);
            }
            return brush;
        }

        /// <summary>
        /// Takes a packed ARGB int, a Color or a Brush. Any other object, null included, sets the
        /// stroke to null through the as-cast, so later shapes are drawn without an outline.
        /// </summary>
        public void SetStroke(object color)
        {
            if (color is int)
            {
                SetStroke((int)color);
            }
            else if (color is Color)
            {
                _stroke = new SolidColorBrush((Color)color);
            }
            else
            {
                _stroke = color as Brush;
            }
        }

        /// <summary>
        /// Copies the array, so changing the caller's array afterwards has no effect. Passing null
        /// turns dashing off for later shapes.
        /// </summary>
        public void SetStrokePattern(double[] pattern)
        {
            if (pattern != null)
            {
                _strokePattern = new DoubleCollection();
                foreach (double d in pattern)
                    _strokePattern.Add(d);
            }
            else
                _strokePattern = null;
        }

        /// <summary>
        /// The fill is always set to the given brush, even when the canvas is not cleared. On a
        /// full redraw the background rectangle uses that brush for both fill and stroke, and the
        /// stroke stays at that brush afterwards.
        /// </summary>
        public override void BeginDraw(bool redrawAll, object brush, Size arrangeSize)
        {
            SetFill(brush);
            if (redrawAll)
            {
                _cnv.Children.Clear();

                // The canvas may not have been laid out yet and so report a zero ActualWidth. With
                // ActualWidth 0 and an arrange width of 300, the background is 300 wide; if both
                // are 0 it is 1.
                double w = Math.Max(_cnv.ActualWidth, Math.Max(1, arrangeSize.Width));
                double h = Math.Max(_cnv.ActualHeight, Math.Max(1, arrangeSize.Height));
                SetFill(brush);
                SetStroke(brush);
                DrawRect(0, 0, w, h);
            }
        }

        /// <summary>
        /// Follows the same rules as SetStroke: int, Color or Brush. Any other value gives a null
        /// fill, which DrawRect, DrawEllipse and the segment methods treat as no fill.
        /// </summary>
        public void SetFill(object color)
        {
            if (color is int)
            {
                SetFill((int)color);
            }
            else if (color is Color)
            {
                _fill = new SolidColorBrush((Color)color);
            }
            else
            {
                _fill = color as Brush;
            }
        }

        /// <summary>
        /// A XamlFont is stored as it is, and a C1Font is turned into a XamlFont with a FontFamily
        /// built from its family name. Any other argument, null included, leaves the current font
        /// unchanged.
        /// </summary>
        public void SetFont(object font)
        {
            var fnt = font as XamlFont;
            if (fnt != null)
            {
                _font = fnt;
            }
            else
            {
                var c1fnt = font as C1Font;
                if (c1fnt != null)
                {
                    var family = c1fnt.FontFamily == null ? null : new FontFamily(c1fnt.FontFamily);
                    _font = new XamlFont()
                    {
                        FontFamily = family,
                        FontSize = c1fnt.FontSize,
                        FontStyle = c1fnt.FontStyle,
                        FontWeight = c1fnt.FontWeight
                    };
                }
            }
        }
    
        public void SetStrokeThickness(double thickness)
        {
            _thickness = thickness;
        }

        public void SetFill(int color)
        {
            _fill = new SolidColorBrush(ColorEx.FromArgb(color));
        }

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            // Line is placed with absolute canvas coordinates and no Canvas.Left or Top, so the
            // clip rect below can be used as it is without shifting.
            Line line = new Line() { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, StrokeThickness = _thickness, Stroke = _stroke };
            UpdateUseDevicePixels(line);
            if (_strokePattern != null)
                line.StrokeDashArray = GetStrokePattern();
            if (_clip != null)
                line.Clip = new RectangleGeometry() { Rect = _clip.Rect };
            _cnv.Children.Add(line);
        }
        
        /// <summary>
        /// xs and ys are read in parallel by index up to xs.Length, so ys must be at least as long
        /// as xs.
        /// </summary>
        public void DrawLines(double[] xs, double[] ys)
        {
            // With a clip set, the clip rect and the points go to
            // ClippingEngine.CreateClippedPolyLines, and each shape it returns gets the current
            // stroke, thickness, bevel join and dash pattern. These shapes get no device-pixel
            // setting and no Clip property in this method.
            if (CUSTOM_CLIPPING && _clip != null)
            {
                var rect = _clip.Rect;
                var lines = ClippingEngine.CreateClippedPolyLines(xs, ys, new Rect(rect.X, rect.Y, rect.Width, rect.Height));

                foreach(var line in lines)
                {
                    line.StrokeThickness = _thickness;
                    line.Stroke = _stroke;
                    line.StrokeLineJoin = LINE_JOIN;
                    if (_strokePattern != null)
                        line.StrokeDashArray = GetStrokePattern();
                    _cnv.Children.Add(line);
                }
            }
            else
            {
                // Without a clip, the whole point list becomes one Polyline.
                var pts = new PointCollection();
                var n = xs.Length;
                for (int i = 0; i < n; i++)
                {
                    pts.Add(new Point(xs[i], ys[i]));
                }
                var pl = new Polyline() { StrokeThickness = _thickness, Stroke = _stroke, StrokeLineJoin = LINE_JOIN };
                UpdateUseDevicePixels(pl);
                if (_strokePattern != null)
                    pl.StrokeDashArray = GetStrokePattern();
                pl.Points = pts;
                if (_clip != null)
                    pl.Clip = new RectangleGeometry() { Rect = _clip.Rect };
                _cnv.Children.Add(pl);
            }
            
        }

        /// <summary>
        /// Builds one filled Polygon from the parallel xs and ys arrays, where ys must be at least
        /// as long as xs. WPF closes the shape from the last point back to the first.
        /// </summary>
        public void DrawPolygon(double[] xs, double[] ys)
        {
            var pts = new PointCollection();
            var n = xs.Length;
            for (int i = 0; i < n; i++)
            {
                pts.Add(new Point(xs[i], ys[i]));
            }
            var pg = new Polygon() { StrokeThickness = _thickness, Stroke = _stroke, Fill = _fill };
            UpdateUseDevicePixels(pg);
            if (_strokePattern != null)
                pg.StrokeDashArray = GetStrokePattern();
            pg.Points = pts;
            if (_clip != null)
                pg.Clip = new RectangleGeometry() { Rect = _clip.Rect };
            _cnv.Children.Add(pg);
        }

        /// <summary>
        /// Accepts an ImageSource or a Stream. For any other source the Image is still added, but
        /// it has no picture.
        /// </summary>
        public void DrawImage(object source, double x, double y, double w, double h)
        {
            Image img = new Image() { Width = w, Height = h };
            UpdateUseDevicePixels(img);
            Canvas.SetLeft(img, x);
            Canvas.SetTop(img, y);
            if (source is ImageSource)
            {
                img.Source = source as ImageSource;
            }
            else if (source is Stream)
            {
                // The stream is disposed when this block ends. BitmapCacheOption.OnLoad makes
                // EndInit read the whole bitmap first, so the image stays valid after disposal.
                using (Stream stream = source as Stream)
                {
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.StreamSource = stream;
                    bmp.EndInit();
                    img.Source = bmp;
                }
            }
            // The Image is placed with Canvas.Left and Top, so its clip is given in its own
            // coordinates: the clip origin is shifted by minus (x, y).
            if (_clip != null)
                img.Clip = new RectangleGeometry() { Rect = new Rect(_clip.Rect.Left - x, _clip.Rect.Top - y, _clip.Rect.Width, _clip.Rect.Height) };
            _cnv.Children.Add(img);
        }

        public void DrawRect(double x, double y, double w, double h)
        {
            // A negative width or height draws nothing, while zero is still drawn. WPF throws on a
            // negative Width, so this check must come before the Rectangle is built.
            if (w < 0 || h < 0)
                return;
            Rectangle rt = new Rectangle() { Width = w, Height = h, StrokeThickness = _thickness, Stroke = _stroke };
            UpdateUseDevicePixels(rt);
            if (_fill != null)
                rt.Fill = _fill;
            if (_strokePattern != null)
                rt.StrokeDashArray = GetStrokePattern();
            Canvas.SetLeft(rt, x);
            Canvas.SetTop(rt, y);
            // Moves the canvas-space clip into the rectangle's local space. A clip at (10,10) with
            // the rectangle at (30,20) becomes a local clip at (-20,-10), with the same size.
            if (_clip != null)
                rt.Clip = new RectangleGeometry() { Rect = new Rect(_clip.Rect.Left - x, _clip.Rect.Top - y, _clip.Rect.Width, _clip.Rect.Height) };
            _cnv.Children.Add(rt);
        }

        public void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            // cx and cy are the centre, but the element is placed by its top-left corner at
            // (cx-rx, cy-ry), so the clip is shifted by that corner and not by the centre.
            Ellipse el = new Ellipse() { Width = rx * 2, Height = ry * 2, Stroke = _stroke, StrokeThickness = _thickness };
            UpdateUseDevicePixels(el);
            if (_strokePattern != null)
                el.StrokeDashArray = GetStrokePattern();
            if (_fill != null)
                el.Fill = _fill;
            if (_clip != null)
                el.Clip = new RectangleGeometry() { Rect = new Rect(_clip.Rect.Left - cx + rx, _clip.Rect.Top - cy + ry, _clip.Rect.Width, _clip.Rect.Height) };
            Canvas.SetLeft(el, cx - rx);
            Canvas.SetTop(el, cy - ry);
            _cnv.Children.Add(el);
        }

        /// <summary>
        /// Measures with unbounded space, which gives the natural single-line size unless an
        /// earlier call to the overload below left wrapping turned on in _tb.
        /// </summary>
        public Size MeasureString(string s)
        {
            UpdateFont(_tb);
            _tb.Text = s;
            _tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return new Size(_tb.DesiredSize.Width, _tb.DesiredSize.Height);
        }

        /// <summary>
        /// Switches the shared _tb to wrapping, so text wider than layoutSize.Width breaks into
        /// lines and the returned height grows to fit.
        /// </summary>
        public Size MeasureString(string s, Size layoutSize)
        {
            UpdateFont(_tb);
            _tb.TextWrapping = TextWrapping.Wrap;
            _tb.Text = s;
            _tb.Measure(new Size(layoutSize.Width, layoutSize.Height));
            return new Size(_tb.DesiredSize.Width, _tb.DesiredSize.Height);
        }

        /// <summary>
        /// Font values that are not set fall back to the TextBlock defaults through ClearValue. A
        /// null family, or a size of 0 or NaN, is cleared rather than applied, because WPF rejects
        /// a zero or NaN FontSize.
        /// </summary>
        private void UpdateFont(TextBlock tb)
        {
            if (_font != null)
            {
                if (_font.FontFamily != null)
                    tb.FontFamily = _font.FontFamily;
                else
                    tb.ClearValue(TextBlock.FontFamilyProperty);
                if (_font.FontSize != 0 && !double.IsNaN(_font.FontSize))
                    tb.FontSize = _font.FontSize;
                else
                    tb.ClearValue(TextBlock.FontSizeProperty);
                tb.FontStyle = _font.FontStyle;
                tb.FontWeight = _font.FontWeight;
                tb.FontStretch = _font.FontStretch;
            }
            else
            {
                tb.ClearValue(TextBlock.FontFamilyProperty);
                tb.ClearValue(TextBlock.FontSizeProperty);
                tb.ClearValue(TextBlock.FontStyleProperty);
                tb.ClearValue(TextBlock.FontWeightProperty);
                tb.ClearValue(TextBlock.FontStretchProperty);
            }
        }

        private DoubleCollection GetStrokePattern()
        {
            return _strokePattern;
        }

        /// <summary>
        /// Text is painted with the fill brush, not the stroke. pos is the top-left corner of the
        /// text block.
        /// </summary>
        public void DrawString(string s, Point pos)
        {
            TextBlock tb = new TextBlock()
            {
                Text = s,
                Foreground = _fill,
                Margin = new Thickness(),
            };
            UpdateUseDevicePixels(tb);
            UpdateFont(tb);
            Canvas.SetLeft(tb, pos.X);
            Canvas.SetTop(tb, pos.Y);
            if (_clip != null)
                tb.Clip = new RectangleGeometry() { Rect = new Rect(_clip.Rect.Left - pos.X, _clip.Rect.Top - pos.Y, _clip.Rect.Width, _clip.Rect.Height) };
            _cnv.Children.Add(tb);
        }

        /// <summary>
        /// Only the width is fixed from area, so the text can run below area.Bottom. Truncate is
        /// mapped to NoWrap, the same as None.
        /// </summary>
        public void DrawString(string s, Rect area, C1TextWrapping textWrapping = C1TextWrapping.None)
        {
            TextBlock tb = new TextBlock()
            {
                Text = s,
                Foreground = _fill,
                Margin = new Thickness(),
                Width = area.Width,
            };

            switch (textWrapping)
            {
                case C1TextWrapping.None:
                    tb.TextWrapping = TextWrapping.NoWrap;
                    break;
                case C1TextWrapping.Wrap:
                    tb.TextWrapping = TextWrapping.Wrap;
                    break;
                case C1TextWrapping.Truncate:
                    tb.TextWrapping = TextWrapping.NoWrap;
                    break;
            }

            UpdateUseDevicePixels(tb);
            UpdateFont(tb);
            Canvas.SetLeft(tb, area.Left);
            Canvas.SetTop(tb, area.Top);
            if (_clip != null)
                tb.Clip = new RectangleGeometry() { Rect = new Rect(_clip.Rect.Left - area.Left, _clip.Rect.Top - area.Top, _clip.Rect.Width, _clip.Rect.Height) };
            _cnv.Children.Add(tb);
        }

        /// <summary>
        /// Places the text so that pos is its bottom-left corner: it is measured, then moved up by
        /// its height. angle is in degrees, and RotateAt gets the negated angle, so a positive
        /// angle turns the text counter-clockwise on screen.
        /// </summary>
        public void DrawStringRotated(string s, Point pos, Point center, double angle)
        {
            TextBlock tb = new TextBlock() { Text = s, Foreground = _fill };
            UpdateUseDevicePixels(tb);
            UpdateFont(tb);
            // Measuring uses the shared _tb with the current font, so the height fits the font
            // applied to tb above.
            Size size = MeasureString(s);

            // apply matrix transform and clip
            tb.RenderTransform = new MatrixTransform() {Matrix = RotateAt(center.X - pos.X, center.Y - pos.Y + size.Height, -angle)};
            double x = pos.X;
            double y = pos.Y - size.Height;
            if (_clip != null)
            {
                // The clip is rotated by +angle, which cancels the element's -angle render
                // transform, so on screen the clip stays an axis-aligned rectangle that matches
                // the canvas clip.
                tb.Clip = new RectangleGeometry()
                {
                    Rect = new Rect(_clip.Rect.X - x, _clip.Rect.Y - y, _clip.Rect.Width, _clip.Rect.Height),
                    Transform = new MatrixTransform() {Matrix = RotateAt(center.X - pos.X, center.Y - pos.Y + size.Height, angle)},
                };
            }

            Canvas.SetLeft(tb, pos.X);
            Canvas.SetTop(tb, pos.Y - size.Height);
            _cnv.Children.Add(tb);
        }

        /// <summary>
        /// Adds the caller's element as it is. WPF throws if the element already has a parent
        /// panel. Its Clip is replaced only when a clip is set.
        /// </summary>
        public void DrawUIElement(UIElement element, double x, double y)
        {
            if (_clip != null)
                element.Clip = new RectangleGeometry()
                {
                    Rect = new Rect(_clip.Rect.X - x, _clip.Rect.Y - y, _clip.Rect.Width, _clip.Rect.Height)
                };
            Canvas.SetLeft(element, x);
            Canvas.SetTop(element, y);
            _cnv.Children.Add(element);
        }

        /// <summary>
        /// A null rectangle, or one with a zero or negative width or height, turns clipping off
        /// completely instead of hiding everything.
        /// </summary>
        public void SetClipRect(Rect? rect)
        {
            if (rect != null && rect.Value.Width > 0 && rect.Value.Height > 0)
            {
                _clip = new RectangleGeometry()
                {
                    Rect = new Rect(rect.Value.Left, rect.Value.Top, rect.Value.Width, rect.Value.Height)
                };
            }
            else
            {
                _clip = null;
            }
        }

        /// <summary>
        /// Angles are in radians with y pointing down, so a clockwise sweep goes clockwise on
        /// screen. With angle 0 and sweep π/2, p1 is (cx+r, cy) and p2 is (cx, cy+r).
        /// </summary>
        public void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep)
        {
            if (radius <= 0)
            {
                return; // nothing to draw
            }
            double rx = radius, ry = radius;

            Point c = new Point(cx, cy);
            // full ellipse only
            bool full = sweep == Math.PI * 2;
            // A sweep of exactly 2π would put the arc's end point on its start point, and an arc
            // between two equal points draws nothing. Taking off 0.001 keeps the two points apart.
            if (sweep == Math.PI * 2) sweep = 2 * Math.PI - .001;
            double a0 = angle, a1 = angle + sweep;
            var p0 = c;
            var p1 = new Point(c.X + rx * Math.Cos(a0), c.Y + ry * Math.Sin(a0)); // start
            var p2 = new Point(c.X + rx * Math.Cos(a1), c.Y + ry * Math.Sin(a1)); // end

            // define the geometry
            var figure = new PathFigure
            {
                StartPoint = p0,
                IsClosed = true,
                IsFilled = true,
                Segments = new PathSegmentCollection(),
            };
            var line0 = new LineSegment() { Point = p1 };
            var arc = new ArcSegment()
            {
                Point = p2,
                Size = new Size(rx, ry),
                IsLargeArc = sweep > Math.PI,
                SweepDirection = SweepDirection.Clockwise,
            };
            var line1 = new LineSegment() { Point = p0 };

            // A full circle has no wedge edges: the figure starts on the rim at p1 and holds only
            // the arc. A partial slice starts at the centre, goes out to p1, along the arc, and
            // back to the centre.
            if (!full)
            {
                figure.Segments.Add(line0);
            }
            else
            {
                figure.StartPoint = p1;
            }
            figure.Segments.Add(arc);
            if (!full)
            {
                figure.Segments.Add(line1);
            }

            var path = new PathGeometry();
            path.Figures.Add(figure);

            // create path for the pie segment
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path() { Stroke = this._stroke, StrokeThickness = this._thickness };
            UpdateUseDevicePixels(p);
            p.Data = path;
            if (_fill != null)
                p.Fill = _fill;
            if (_strokePattern != null)
                p.StrokeDashArray = GetStrokePattern();
            if (_clip != null)
                p.Clip = new RectangleGeometry() { Rect = _clip.Rect };
            _cnv.Children.Add(p);
        }

        /// <summary>
        /// Traces one closed ring sector: from the inner start point out to the outer rim,
        /// clockwise along the outer arc, in to the inner rim, then counter-clockwise back. With
        /// innerRadius 0 the inner arc shrinks to the centre and the result looks like a pie slice.
        /// </summary>
        public void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep)
        {
            if (radius <= 0)
            {
                return; // nothing to draw
            }
            if (innerRadius < 0)
            {
                innerRadius = 0;
            }

            // define points for donut segment in cartesian coordinates
            Point c = new Point(cx, cy);
            double rx = radius, ry = radius;
            double srx = innerRadius, sry = innerRadius;

            // avoid rendering artifacts, don't make it a full donut
            if (sweep == Math.PI * 2) sweep = 2 * Math.PI - .001;
            double a0 = angle, a1 = angle + sweep;
            var p1 = new Point(c.X + rx * Math.Cos(a0), c.Y + ry * Math.Sin(a0)); // outer arc start
            var p2 = new Point(c.X + rx * Math.Cos(a1), c.Y + ry * Math.Sin(a1)); // outer arc end
            var p3 = new Point(c.X + srx * Math.Cos(a1), c.Y + sry * Math.Sin(a1)); // inner arc start
            var p4 = new Point(c.X + srx * Math.Cos(a0), c.Y + sry * Math.Sin(a0)); // inner arc end
            
            // define the donut segment
            var line1 = new LineSegment() { Point = p1 };
            var arc1 = new ArcSegment()
            {
                Point = p2,
                Size = new Size(rx, ry),
                IsLargeArc = sweep > Math.PI,
                SweepDirection = SweepDirection.Clockwise,
            };
            var line2 = new LineSegment() { Point = p3 };
            var arc2 = new ArcSegment()
            {
                Point = p4,
                Size = new Size(srx, sry),
                IsLargeArc = sweep > Math.PI,
                SweepDirection = SweepDirection.Counterclockwise,
            };
            var figure = new PathFigure
            {
                StartPoint = p4,
                IsClosed = true,
                IsFilled = true,
                Segments = new PathSegmentCollection(),
            };
            figure.Segments.Add(line1);
            figure.Segments.Add(arc1);
            figure.Segments.Add(line2);
            figure.Segments.Add(arc2);
            var path = new PathGeometry();
            path.Figures.Add(figure);

            // create path for the donut segment
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path() { Stroke = this._stroke, StrokeThickness = this._thickness };
            UpdateUseDevicePixels(p);
            p.Data = path;
            if (this._fill != null)
            {
                p.Fill = this._fill;
            }
            if (this._strokePattern != null)
            {
                p.StrokeDashArray = GetStrokePattern();
            }
            if (_clip != null)
            {
                p.Clip = new RectangleGeometry() { Rect = _clip.Rect };
            }
            _cnv.Children.Add(p);
        }

        /// <summary>
        /// angle is in degrees and is reduced modulo 360, with the sign kept: 450 becomes 90 and
        /// -450 becomes -90. The translation keeps the centre fixed. At 90°, tx = cx + cy and ty =
        /// cy - cx, and (cx, cy) maps back onto itself.
        /// </summary>
        public static Matrix RotateAt(double centerX, double centerY, double angle)
        {
            angle = angle % 360.0;
            angle = angle * (Math.PI / 180.0);
            // these equations are from comp.graphics.algorithms FAQ
            double sin = (double)Math.Sin(angle);
            double cos = (double)Math.Cos(angle);
            double tx = centerX * (1 - cos) + centerY * sin;
            double ty = centerY * (1 - cos) - centerX * sin;

            return new Matrix(cos, sin, -sin, cos, tx, ty);
        }

        /// <summary>
        /// Ignores the new size and only empties the canvas, so the caller has to draw everything
        /// again.
        /// </summary>
        public void UpdateSize(Size arrangeSize)
        {
            _cnv.Children.Clear();
        }

        public void Unload()
        {
        }
    }
}
