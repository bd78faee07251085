/*
 * Lays out and draws the chart legend, handing measuring, drawing and hit testing to a
 * LegendRenderer that the owning chart creates. Property setters invalidate the chart only when
 * the value actually changes. When drawn through a CanvasRenderEngine, the legend paints onto its
 * own canvas, which is then attached to the engine's current canvas. It also keeps the position
 * and rectangle so that it can redraw itself alone when its scroll bar moves. A vertical WPF
 * ScrollBar is created on first need, placed on the chart's render canvas when the renderer asks
 * for it, and removed when the items fit. Styles are read from and written to the chart's legend,
 * legend title and group header style properties.
 */
using C1.Chart;
using C1.WPF.Core;
using System;
using System.Linq;
using System.Windows;
using WpfPoint = System.Windows.Point;
using WpfRect = System.Windows.Rect;
using WpfSize = System.Windows.Size;
using Orientation = C1.Chart.Orientation;
using TextWrapping = C1.Chart.TextWrapping;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;

namespace C1.WPF.Chart
{
    // Legend.
    internal class Legend : IScrollableLegend
    {
        // ** fields

        LegendRenderer _renderer;
        FlexChartBase _chart;
        Position _position = Position.Right;
        string _title;
        Orientation _orientation;
        bool _reversed;
        int _itemMaxWidth;
        TextWrapping _textWrapping;
        LegendScrollBars _scrollBars;
        ScrollBar _scrollBar;
        /// <summary>
        /// Fallback size from the system scroll bar metrics, used when the scroll bar has no
        /// explicit Width or Height (NaN).
        /// </summary>
        _Size defaultScrollBarSize = new _Size(SystemParameters.VerticalScrollBarWidth, SystemParameters.HorizontalScrollBarHeight);
        /// <summary>
        /// Private canvas that receives the legend drawing, so the legend can be redrawn without
        /// redrawing the whole chart.
        /// </summary>
        Canvas legCanvas = new Canvas();
        /// <summary>
        /// Engine from the last Render call; it becomes null when that call used a different engine
        /// type, which makes InvalidateLegend fall back to a full chart invalidation.
        /// </summary>
        CanvasRenderEngine cnvRenderEngine;

        // ** ctor

        internal Legend(FlexChartBase chart)
        {
            _chart = chart;
            // The renderer receives this legend so it can call back into the scroll bar members of
            // IScrollableLegend.
            _renderer = chart.CreateLegendRenderer(this);
        }

        // ** object model

        /// <summary>
        /// Gets or sets the position of a chart legend.
        /// </summary>
        public Position Position
        {
            get
            {
                return _position;
            }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the title of the legend.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the direction of layout used to arrange legend elements.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                if (_orientation != value)
                {
                    _orientation = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display legend elements in reverse order. 
        /// </summary>
        public bool Reversed
        {
            get
            {
                return _reversed;
            }
            set
            {
                if (_reversed != value)
                {
                    _reversed = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of a legend element (in pixels).
        /// </summary>
        public int ItemMaxWidth
        {
            get
            {
                return _itemMaxWidth;
            }
            set
            {
                if (_itemMaxWidth != value)
                {
                    _itemMaxWidth = value;
                    _chart.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the way that a legend wraps the text.
        /// </summary>
        public TextWrapping TextWrapping
        {
            get
            {
                return _textWrapping;
            }
            set
            {
                if (_textWrapping != value)
                {
                    _textWrapping = value;
                    _chart.Invalidate();
                }
            }
        }

        // ** impl
        public Position GetPosition(double w, double h)
        {
            return _renderer.GetPosition(w, h);
        }

        // desired size in absolute coordinates
        public _Size GetDesiredSize(IRenderEngine engine, double w, double h)
        {
            // With no position the legend takes no space, and the renderer is not asked for a
            // size.
            if (GetPosition(w, h) == Position.None)
                return new _Size();
            return _renderer.GetDesiredSize(engine, w, h);
        }

        // render in given rectangle
        public void Render(IRenderEngine engine, Position pos, _Rect rect)
        {
            cnvRenderEngine = engine as CanvasRenderEngine;
            if (cnvRenderEngine != null)
            {
                // This guards against nested calls, such as InvalidateLegend reaching Render while
                // a render is still running; a nested call simply returns.
                if (rendering)
                    return;
                rendering = true;
                // Drawing is redirected into legCanvas, and the previous canvas returned here is
                // restored right after the renderer finishes.
                var prnt = cnvRenderEngine.SetCanvas(legCanvas, true);
                _renderer.Render(engine, pos, rect);
                // Saved so that InvalidateLegend can repeat this render with the same placement.
                this.pos = pos;
                this.rect = rect;
                cnvRenderEngine.SetCanvas(prnt, false);

                // A WPF element can have only one parent, so the legend canvas is detached from
                // any earlier parent canvas before being added to the current one.
                if (!prnt.Children.Contains(legCanvas))
                {
                    if (legCanvas.Parent != null)
                    {
                        (legCanvas.Parent as Canvas).Children.Remove(legCanvas);
                    }
                    prnt.Children.Add(legCanvas);
                }
                // Forces layout at once so the new legend visuals are measured and arranged before
                // control returns.
                legCanvas.UpdateLayout();
                rendering = false;
                return;
            }
            else
                _renderer.Render(engine, pos, rect);
        }

        // hit test: legend item index
        public int HitTest(double x, double y)
        {
            // Returns the index reported by the renderer for the point.
            return _renderer.HitTest(new _Point(x, y));
        }

        // ** IStyleProvider

        public _Style GetStyle(string name = null)
        {
            // No border style is supplied for the legend.
            if (name == "Border")
                return null;
            else
            {
                // The chart's own style is the base layer. For the title or group header the
                // layers are combined in the order item style, legend style, chart style, skipping
                // any layer that is null.
                var style = (_chart as IStyleProvider).GetStyle();
                if (name == "Title" || name == "GroupHeader")
                {
                    _Style st = null;
                    var itemStyle = name == "Title" ? _chart.LegendTitleStyle : _chart.LegendGroupHeaderStyle;
                    var chartStyle = _chart.LegendStyle;
                    if (itemStyle == null)
                    {
                        st = chartStyle == null ? style : chartStyle.ToStyle().Combine(style);
                    }
                    else
                    {
                        st = chartStyle == null ? itemStyle.ToStyle().Combine(style) : itemStyle.ToStyle().Combine(chartStyle.ToStyle()).Combine(style);
                    }
                    return st;
                }
                if (_chart.LegendStyle != null)
                {
                    return _chart.LegendStyle.ToStyle().Combine(style);
                }
                return style;
            }
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            // A null style clears the matching chart property; any name other than Title or
            // GroupHeader writes LegendStyle.
            var chartStyle = style != null ? new ChartStyle(style) : null;

            if (name == "Title")
            {
                _chart.LegendTitleStyle = chartStyle;
            }
            else if (name == "GroupHeader")
            {
                _chart.LegendGroupHeaderStyle = chartStyle;
            }
            else
            {
                _chart.LegendStyle = chartStyle;
            }
        }

        private void Invalidate()
        {
            _chart.Invalidate();
        }

        /// <summary>
        /// Gets or sets a value indicating how the scrollbar in Legend behaves.
        /// </summary>
        public LegendScrollBars ScrollBars
        {
            get
            {
                return this._scrollBars;
            }
            set
            {
                if (_scrollBars != value)
                {
                    _scrollBars = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Shows a horizontal or vertical scrollbar in Legend.
        /// </summary>
        /// <param name="rect">A <see cref="_Rect"/> that specify the position and size of the scrollbar.</param>
        /// <param name="min">An integer specifying the position of the elements in the legend where the scrolling starts.</param>
        /// <param name="max">An integer specifying the position of the elements in the legend where the scrolling ends.</param>
        /// <param name="largeChange">An integer indicating how much to scroll the elements when clicking on the track of the scrollbar.</param>
        void IScrollableLegend.ShowScrollBar(_Rect rect, int min, int max, int largeChange)
        {
            // When max does not exceed one page, all items fit and the bar is hidden; for example,
            // max 5 with largeChange 5 hides it.
            if (max <= largeChange)
            {
                (this as IScrollableLegend).HideScrollBar();
                return;
            }
            if (_scrollBar == null)
            {
                _scrollBar = CreateScrollBar();
            }
            // The bar is added to the chart's render canvas only once and then only repositioned.
            var container = _chart != null ? _chart.RenderCanvasInternal : null;
            if (container != null && !container.Children.Contains(_scrollBar))
            {
                container.Children.Add(_scrollBar);
            }
            _scrollBar.Minimum = min;
            // The value range covers the first visible position of each page. For example, min 0,
            // max 12 and largeChange 5 give values 0 to 7, with a thumb sized to a viewport of 5.
            _scrollBar.Maximum = max - largeChange;
            _scrollBar.SmallChange = 1;
            _scrollBar.LargeChange = largeChange;
            _scrollBar.ViewportSize = largeChange;
            Canvas.SetLeft(_scrollBar, rect.Left);
            Canvas.SetTop(_scrollBar, rect.Top);
            _scrollBar.Width = rect.Width;
            _scrollBar.Height = rect.Height;
        }

        private ScrollBar CreateScrollBar()
        {
            // The bar is always vertical, whatever the legend Orientation is.
            var sb = new ScrollBar() { Orientation = System.Windows.Controls.Orientation.Vertical };
            if (_chart != null)
            {
                sb.Style = _chart.LegendScrollBarStyle;
            }
            // Scrolling redraws only the legend through InvalidateLegend when a canvas engine was
            // last used.
            sb.ValueChanged += (s, e) =>
            {
                InvalidateLegend();
            };
            return sb;
        }

        /// <summary>
        /// Hides the scrollbar in Legend
        /// </summary>
        private void HideScrollBar()
        {
            if (_scrollBar != null)
            {
                // Only detaches the bar from the canvas; the instance and its Value are kept for
                // reuse.
                var container = _chart != null ? _chart.RenderCanvasInternal : null;
                if (container != null && container.Children.Contains(_scrollBar))
                {
                    container.Children.Remove(_scrollBar);
                }
            }
        }

        void IScrollableLegend.HideScrollBar()
        {
            HideScrollBar();
        }

        int IScrollableLegend.ScrollPosition
        {
            get
            {
                // Reports 0 until a scroll bar exists.
                return _scrollBar != null ? (int)_scrollBar.Value : 0;
            }
            set
            {
                if (_scrollBar != null)
                {
                    _scrollBar.Value = value;
                }
            }
        }

        _Size IScrollableLegend.ScrollBarSize
        {
            get
            {
                // Creates the bar if needed so its size can be reported, without adding it to any
                // canvas.
                if (_scrollBar == null)
                {
                    _scrollBar = CreateScrollBar();
                }
                return new _Size(
                    double.IsNaN(_scrollBar.Width) ? defaultScrollBarSize.Width : _scrollBar.Width,
                    double.IsNaN(_scrollBar.Height) ? defaultScrollBarSize.Height : _scrollBar.Height);
            }
        }

        internal void OnMouseWheel(int delta)
        {
            var sb = _scrollBar;
            // Wheel input is applied only while the bar is attached to a parent, that is, while it
            // is shown.
            if (sb != null && sb.Parent != null)
            {
                // Deltas are accumulated, and each full notch of 120 moves the bar one SmallChange
                // step. Positive deltas scroll up toward Minimum and negative ones scroll down
                // toward Maximum. For example, 240 gives two steps up, while 60 only stays
                // pending.
                wheelDelta += delta;
                while (Math.Abs(wheelDelta) >= 120)
                {
                    if (wheelDelta > 0)
                    {
                        wheelDelta -= 120;
                        sb.Value = Math.Max(sb.Minimum, sb.Value - sb.SmallChange);
                    }
                    else
                    {
                        wheelDelta += 120;
                        sb.Value = Math.Min(sb.Maximum, sb.Value + sb.SmallChange);
                    }
                }
            }
        }

        internal _Rect Rect
        {
            get
            {
                return _renderer.Rect;
            }
        }

        private bool rendering = false;
        private Position pos;
        private _Rect rect;
        /// <summary>
        /// Holds the wheel delta left over after whole 120-unit notches have been applied, carried
        /// into the next call.
        /// </summary>
        int wheelDelta = 0;

        private void InvalidateLegend()
        {
            // Redraws only the legend canvas with the saved position and rectangle when the last
            // render used a canvas engine; otherwise the whole chart is invalidated.
            if (cnvRenderEngine != null)
            {
                Render(cnvRenderEngine, pos, rect);
            }
            else if (_chart != null)
            {
                _chart.Invalidate();
            }
        }
    }
}
