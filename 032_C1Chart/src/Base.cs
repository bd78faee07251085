/*
 * Lays out the fixed parts of a chart around the plot area. ChartRendererBase gives derived
 * renderers two layout steps: DrawTitle for the header or footer, and MeasureLegend for the
 * legend. Each step takes the space still free, records the rectangle it claimed in a property,
 * and returns the smaller rectangle left over. A renderer chains them by feeding each result into
 * the next call, so the order of calls decides which part gets space first. Title styles come from
 * the IChartBase given to the constructor. BaseRenderEventArgs carries the render engine into
 * cancellable rendering events.
 */
namespace C1.Chart
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides a base for all events involved in rendering.
    /// </summary>
    public class BaseRenderEventArgs : CancelEventArgs
    {
        //--------------------------------------------------------------------
        #region ** fields

        private IRenderEngine _engine;

        #endregion
        //--------------------------------------------------------------------
        #region ** ctor

        public BaseRenderEventArgs(IRenderEngine engine)
        {
            // The engine is only stored here; handlers read it through Engine, and the inherited
            // Cancel flag is how they answer back to whoever raised the event.
            _engine = engine;
        }

        #endregion
        //--------------------------------------------------------------------
        #region ** object model

        /// <summary>
        /// Gets the rendering engine.
        /// </summary>
        public IRenderEngine Engine
        {
            get { return _engine; }
        }

        #endregion
    }

    /// <summary>
    /// Base for chart renderers. It holds the layout results of the legend and title steps and
    /// leaves the actual drawing to overrides of RenderChart, which is empty here.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ChartRendererBase
    {
        //--------------------------------------------------------------------
        #region ** fields
        private IChartBase _chartBase;
        /// <summary>
        /// Rectangles claimed by the last MeasureLegend and DrawTitle calls. They stay set until
        /// the next call for the same part overwrites them; DrawTitle first resets its own one to
        /// empty.
        /// </summary>
        private _Rect _legendRect, _headerRect, _footerRect;
        private Position _legendPosition;
        /// <summary>
        /// Share of the free width (side legends) or free height (top and bottom legends) offered
        /// to the legend, so a large legend cannot take the whole area in that direction.
        /// </summary>
        private const double DEFAULT_RATIO = 0.67d;
        #endregion

        #region ** ctor
        /// <summary>
        /// The chart base is the source of styles for DrawTitle; it can later be replaced through
        /// the protected ChartBase property.
        /// </summary>
        public ChartRendererBase(IChartBase chartBase)
        {
            _chartBase = chartBase;
        }
        #endregion

        #region ** properties
        public _Rect LegendRect
        {
            get
            {
                return _legendRect;
            }
            protected set
            {
                _legendRect = value;
            }
        }

        public _Rect HeaderRect
        {
            get
            {
                return _headerRect;
            }
            protected set
            {
                _headerRect = value;
            }
        }

        public _Rect FooterRect
        {
            get
            {
                return _footerRect;
            }
            protected set
            {
                _footerRect = value;
            }
        }

        public Position LegendPosition
        {
            get
            {
                return _legendPosition;
            }
            protected set
            {
                _legendPosition = value;
            }
        }

        protected IChartBase ChartBase
        {
            get
            {
                return _chartBase;
            }
            set
            {
                _chartBase = value;
            }
        }
        #endregion

        #region ** methods

        /// <summary>
        /// Override point for choosing where the legend goes. It receives the free width and height
        /// and, by default, lets the legend pick its position from the room available.
        /// </summary>
        protected virtual Position GetLegendPosition(ILegend legend, double w, double h)
        {
            return legend.GetPosition(w, h);
        }

        /// <summary>
        /// Measures the size of the legend.
        /// </summary>
        /// <param name="engine">The render engine.</param>
        /// <param name="legend">The legend to measure.</param>
        /// <param name="rect">Available rectangle.</param>
        /// <returns>
        /// The available rectangle minus the space required for the legend.
        /// </returns>
        protected _Rect MeasureLegend(IRenderEngine engine, ILegend legend, _Rect rect)
        {
            // x and y start as the full free size and are reduced by the legend's extent; at the
            // end they become the width and height of the returned rectangle.
            double x = rect.Width, y = rect.Height;
            // The position is stored first because both switches below, and later readers of
            // LegendPosition, depend on it.
            this.LegendPosition = GetLegendPosition(legend, x, y);

            // Adjust legend width to keep chart pretty when the legend is horizontal and big
            double legendX = x, legendY = y;
            switch (this.LegendPosition)
            {
                case Position.Left:
                case Position.Right:
                case Position.LeftTop:
                case Position.LeftBottom:
                case Position.RightTop:
                case Position.RightBottom:
                    // Side legends may use at most 67% of the width; for a 600-wide area that is
                    // 402.
                    legendX = DEFAULT_RATIO * x;
                    break;
                case Position.Top:
                case Position.Bottom:
                case Position.TopLeft:
                case Position.TopRight:
                case Position.BottomLeft:
                case Position.BottomRight:
                    legendY = DEFAULT_RATIO * y;
                    break;
            }

            // The legend measures itself within the limited box, and the switch below still clamps
            // the result in case the desired size exceeds it.
            var sizeLegend = legend.GetDesiredSize(engine, legendX, legendY);

            // The legend's top-left corner is computed relative to the free rectangle before that
            // rectangle is shrunk.
            _Point posLegend = new _Point();
            switch (this.LegendPosition)
            {
                // Example: a 600x400 area and a legend wanting 500x100. The width is clamped to
                // 402, so x drops to 198 and the legend sits at Left+198, centred vertically at
                // Top+150. rect.Left stays where it is, so the plot keeps the left 198 units.
                case Position.Right:
                    sizeLegend.Width = Math.Min(sizeLegend.Width, legendX);
                    x -= sizeLegend.Width;
                    sizeLegend.Height = Math.Min(sizeLegend.Height, rect.Height);
                    posLegend = new _Point(rect.Left + x, rect.Top + 0.5 * (y - sizeLegend.Height));
                    break;
                // Left positions also move rect.Left past the legend, so the remaining area starts
                // after it; right positions only reduce the width.
                case Position.Left:
                    sizeLegend.Width = Math.Min(sizeLegend.Width, legendX);
                    x -= sizeLegend.Width;
                    sizeLegend.Height = Math.Min(sizeLegend.Height, rect.Height);
                    posLegend = new _Point(rect.Left, rect.Top + 0.5 * (y - sizeLegend.Height));
                    rect.Left += sizeLegend.Width;
                    break;
                // Top positions also move rect.Top down past the legend. Bottom positions only
                // reduce the height, so the legend lands in the freed strip at Top+y.
                case Position.Top:
                    sizeLegend.Height = Math.Min(sizeLegend.Height, legendY);
                    y -= sizeLegend.Height;
                    posLegend = new _Point(rect.Left + 0.5 * (x - sizeLegend.Width), rect.Top);
                    rect.Top += sizeLegend.Height;
                    break;
                case Position.Bottom:
                    sizeLegend.Height = Math.Min(sizeLegend.Height, legendY);
                    y -= sizeLegend.Height;
                    posLegend = new _Point(rect.Left + 0.5 * (x - sizeLegend.Width), rect.Top + y);
                    break;
                case Position.TopLeft:
                    sizeLegend.Height = Math.Min(sizeLegend.Height, legendY);
                    y -= sizeLegend.Height;
                    posLegend = new _Point(rect.Left, rect.Top);
                    rect.Top += sizeLegend.Height;
                    break;
                case Position.TopRight:
                    sizeLegend.Height = Math.Min(sizeLegend.Height, legendY);
                    y -= sizeLegend.Height;
                    posLegend = new _Point(rect.Left + x - sizeLegend.Width, rect.Top);
                    rect.Top += sizeLegend.Height;
                    break;
                case Position.BottomLeft:
                    sizeLegend.Height = Math.Min(sizeLegend.Height, legendY);
                    y -= sizeLegend.Height;
                    posLegend = new _Point(rect.Left, rect.Top + y);
                    break;
                case Position.BottomRight:
                    sizeLegend.Height = Math.Min(sizeLegend.Height, legendY);
                    y -= sizeLegend.Height;
                    posLegend = new _Point(rect.Left + x - sizeLegend.Width, rect.Top + y);
                    break;
                // The side-corner positions pin the legend to the top or bottom edge instead of
                // centring it vertically.
                case Position.LeftTop:
                    sizeLegend.Width = Math.Min(sizeLegend.Width, legendX);
                    x -= sizeLegend.Width;
                    sizeLegend.Height = Math.Min(sizeLegend.Height, rect.Height);
                    posLegend = new _Point(rect.Left, rect.Top);
                    rect.Left += sizeLegend.Width;
                    break;
                case Position.LeftBottom:
                    sizeLegend.Width = Math.Min(sizeLegend.Width, legendX);
                    x -= sizeLegend.Width;
                    sizeLegend.Height = Math.Min(sizeLegend.Height, rect.Height);
                    posLegend = new _Point(rect.Left, rect.Top + y - sizeLegend.Height);
                    rect.Left += sizeLegend.Width;
                    break;
                case Position.RightTop:
                    sizeLegend.Width = Math.Min(sizeLegend.Width, legendX);
                    x -= sizeLegend.Width;
                    sizeLegend.Height = Math.Min(sizeLegend.Height, rect.Height);
                    posLegend = new _Point(rect.Left + x, rect.Top);
                    break;
                case Position.RightBottom:
                    sizeLegend.Width = Math.Min(sizeLegend.Width, legendX);
                    x -= sizeLegend.Width;
                    sizeLegend.Height = Math.Min(sizeLegend.Height, rect.Height);
                    posLegend = new _Point(rect.Left + x, rect.Top + y - sizeLegend.Height);
                    break;
            }

            // The recorded legend rectangle uses the same coordinates as the rectangle passed in.
            this.LegendRect = new _Rect(posLegend.X, posLegend.Y, sizeLegend.Width, sizeLegend.Height);
            // Width and height are applied after Left or Top were shifted, so the returned
            // rectangle covers just the space beside the legend.
            rect.Width = x;
            rect.Height = y;
            return rect;
        }

        /// <summary>
        /// Draws the chart title.
        /// </summary>
        /// <param name="engine">The render engine.</param>
        /// <param name="rect">Available rectangle.</param>
        /// <param name="title">The title to render.</param>
        /// <returns>The available rectangle minus the space required for the title.</returns>
        protected _Rect DrawTitle(IRenderEngine engine, _Rect rect, string title, bool isFooter, bool draw = true)
        {
            // The size stays zero when there is no title, so nothing is reserved and the rectangle
            // comes back unchanged.
            _Size size = new _Size();
            // The rectangle for this part is cleared first, so an empty title does not leave the
            // previous header or footer rectangle behind.
            if (isFooter)
            {
                this.FooterRect = _Rect.Empty;
            }
            else
            {
                this.HeaderRect = _Rect.Empty;
            }
            if (!String.IsNullOrEmpty(title))
            {
                // The unnamed style is the default. The Header or Footer style, when present, is
                // combined with it.
                _Style s0 = this.ChartBase.GetStyle(null);
                _Style s = this.ChartBase.GetStyle(isFooter ? "Footer" : "Header");
                if (s == null)
                {
                    s = s0;
                }
                else
                {
                    // Title text is painted with the Stroke colour, so a style that gives only a
                    // Fill still gets its text coloured by that Fill.
                    if (s.Stroke == null)
                    {
                        s.Stroke = s.Fill;
                    }
                    s = s.Combine(s0);
                }
                // Optional border style; its stroke thickness is reserved on every side of the
                // text.
                _Style b = this.ChartBase.GetStyle(isFooter ? "FooterBorder" : "HeaderBorder");

                engine.SetFont(s.Font);
                // The font must be set before measuring, so that the measured size matches what is
                // drawn later.
                size = engine.MeasureString(title);

                // Only HAlign.Left and HAlign.Right are matched explicitly; any other value
                // centres the title.
                int pos = s.HAlign;
                // dx is the border thickness (0 without a border style) and m is a fixed 2-unit
                // margin inside it.
                double dx = 0, m = 2;
                if (b != null)
                {
                    dx = b.StrokeThickness;
                }
                // Example: text measuring 100x20 with a 1-unit border gives a height of 20+2+4 =
                // 26 and a width of 106.
                double height = size.Height + 2 * dx + 2 * m;
                double width = size.Width + 2 * dx + 2 * m;
                // The title's height is taken from the free rectangle for both header and footer;
                // only the header also moves Top down.
                rect.Height -= height;

                // actual render
                if (isFooter)
                {
                    // Footer boxes start at rect.Bottom after the height was reduced, which is the
                    // strip just removed from the bottom.
                    if (pos == HAlign.Left)
                    {
                        this.FooterRect = new _Rect(rect.Left, rect.Bottom, width, height);
                    }
                    else if (pos == HAlign.Right)
                    {
                        // Right alignment puts the box flush with the right edge: Left + Width -
                        // width.
                        this.FooterRect = new _Rect(rect.Left + rect.Width - width, rect.Bottom, width, height);
                    }
                    else
                    {
                        this.FooterRect = new _Rect(rect.Left + 0.5 * (rect.Width - width), rect.Bottom, width, height);
                    }
                    // With draw set to false the method only reserves space and records the
                    // rectangle, so a caller can lay out without painting.
                    if (draw)
                    {
                        if (b != null)
                        {
                            engine.SetFill(b.Fill);

                            engine.SetStroke(b.Stroke);
                            engine.SetStrokePattern(b.StrokePattern);
                            engine.SetStrokeThickness(b.StrokeThickness);
                            // The box is inset by half the thickness and shrunk by the full
                            // thickness, so a stroke centred on this path fits within the recorded
                            // rectangle.
                            engine.DrawRect(this.FooterRect.Left + 0.5 * dx, this.FooterRect.Top + 0.5 * dx, this.FooterRect.Width - dx, this.FooterRect.Height - dx);
                        }
                        // The text colour comes from the title style's Stroke, set as fill before
                        // RenderText.
                        engine.SetFill(s.Stroke);

                        // Text box placed inside the border and margin, with the measured text
                        // size; alignment anchors on its left edge, centre or right edge.
                        _Rect rTitle3 = new _Rect(this.FooterRect.Left + dx + m, this.FooterRect.Top + dx + m, size.Width, size.Height);
                        if (pos == HAlign.Left)
                        {
                            // The third argument is 0, 1 or 2, paired here with the left, centred
                            // and right anchor points.
                            RenderUtils.RenderText(engine, title, new _Point(rTitle3.Left, rTitle3.Top), 0, 0, null, null);
                        }
                        else if (pos == HAlign.Right)
                        {
                            RenderUtils.RenderText(engine, title, new _Point(rTitle3.Right, rTitle3.Top), 2, 0, null, null);
                        }
                        else
                        {
                            RenderUtils.RenderText(engine, title, new _Point(rTitle3.Left + 0.5 * rTitle3.Width, rTitle3.Top), 1, 0, null, null);
                        }
                    }
                }
                else
                {
                    // Header placement mirrors the footer but starts at rect.Top.
                    if (pos == HAlign.Left)
                    {
                        this.HeaderRect = new _Rect(rect.Left, rect.Top, width, height);
                    }
                    else if (pos == HAlign.Right)
                    {
                        this.HeaderRect = new _Rect(rect.Left + rect.Width - width, rect.Top, width, height);
                    }
                    else
                    {
                        this.HeaderRect = new _Rect(rect.Left + 0.5 * (rect.Width - width), rect.Top, width, height);
                    }
                    if (draw)
                    {
                        if (b != null)
                        {
                            engine.SetFill(b.Fill);

                            engine.SetStroke(b.Stroke);
                            engine.SetStrokePattern(b.StrokePattern);
                            engine.SetStrokeThickness(b.StrokeThickness);
                            engine.DrawRect(this.HeaderRect.Left + 0.5 * dx, this.HeaderRect.Top + 0.5 * dx, this.HeaderRect.Width - dx, this.HeaderRect.Height - dx);
                        }
                        engine.SetFill(s.Stroke);

                        _Rect rTitle = new _Rect(this.HeaderRect.Left + dx + m, this.HeaderRect.Top + dx + m, size.Width, size.Height);
                        if (pos == HAlign.Left)
                        {
                            RenderUtils.RenderText(engine, title, new _Point(rTitle.Left, rTitle.Top), 0, 0, null, null);
                        }
                        else if (pos == HAlign.Right)
                        {
                            RenderUtils.RenderText(engine, title, new _Point(rTitle.Right, rTitle.Top), 2, 0, null, null);
                        }
                        else
                        {
                            RenderUtils.RenderText(engine, title, new _Point(rTitle.Left + 0.5 * rTitle.Width, rTitle.Top), 1, 0, null, null);
                        }
                    }
                    // Top moves down only after the header is placed, so the returned rectangle
                    // starts below the header.
                    rect.Top += height;
                }
            }
            // For a footer, Top is unchanged and only the height has shrunk.
            return rect;
        }
        #endregion

        #region ** rendering
        /// <summary>
        /// Renders the chart within the specified rectangle.
        /// </summary>
        /// <param name="engine">Render engine.</param>
        /// <param name="chart">Chart to render.</param>
        /// <param name="x">Top-left X-value of rectangle.</param>
        /// <param name="y">Top-left Y-value of rectangle.</param>
        /// <param name="w">Width of rectangle.</param>
        /// <param name="h">Height of rectangle.</param>
        public virtual void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
        {
        }
        #endregion
    }
}
