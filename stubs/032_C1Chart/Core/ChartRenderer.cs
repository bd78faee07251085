// Stand-in for the chart core's ChartRenderer: lays out and draws a chart with axes (FlexChart,
// FlexRadar through RadarRenderer, C1.Document's chart), written from its callers. It is a
// renderer: titles, legend, axes (AxisRenderer) and series (the plotters) are laid out and drawn
// simply, one plot area; hit testing, conversions and tooltips work on what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Chart.Plotters;

namespace C1.Chart
{
    public class ChartRenderer : ChartRendererBase
    {
        readonly Dictionary<string, BasePlotter> _plotters = new Dictionary<string, BasePlotter>();
        readonly DataInfo _dataInfo = new DataInfo();
        _Rect _plotRect;

        public ChartRenderer(IChart chart) : base(chart)
        {
            HitTester = new HitTester();
        }

        protected IChart Chart
        {
            get { return (IChart)ChartBase; }
        }

        /// <summary>
        /// The area of the plot at the last drawing.
        /// </summary>
        public _Rect PlotRect
        {
            get { return _plotRect; }
        }

        /// <summary>
        /// The areas of the points drawn at the last drawing.
        /// </summary>
        public HitTester HitTester { get; }

        #region rendering

        public void RenderChart(IChartBase chart, IRenderEngine engine, double w, double h)
        {
            RenderChart(chart, engine, 0, 0, w, h);
        }

        public override void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
        {
            if (w <= 0 || h <= 0)
                return;
            var ch = Chart;
            HitTester.Clear();
            ch.OnRendering(engine, w, h);
            ch.OnRenderingData(engine);

            var rect = new _Rect(x, y, w, h);
            var margin = ch.GetMargin();
            if (DataUtils.IsValid(margin.Left) && DataUtils.IsValid(margin.Top) && DataUtils.IsValid(margin.Right) && DataUtils.IsValid(margin.Bottom))
                rect = margin.Apply(rect);
            rect = DrawTitle(engine, rect, ch.Header, false);
            rect = DrawTitle(engine, rect, ch.Footer, true);

            var series = VisibleSeries(true);
            _dataInfo.Analyse(series);
            UpdateLimits(series);
            Layout(engine, rect, new _Size(w, h));

            if (ch.Legend.Position != Position.None && LegendRect.Width > 0)
                ch.Legend.Render(engine, LegendPosition, LegendRect);

            var axes = ch.GetAxes();
            bool axesOnTop = ch.GetOption("AxesOnTop", false);
            if (!axesOnTop)
                RenderAxes(engine, axes);
            RenderSeries(engine, series);
            if (axesOnTop)
                RenderAxes(engine, axes);
            RenderDataLabels(engine, series);
            ch.OnRendered(engine, w, h);
        }

        void RenderAxes(IRenderEngine engine, IList<IAxis> axes)
        {
            if (Chart is IRadarChart)
            {
                RenderPolarAxes(engine, axes);
                return;
            }
            foreach (var axis in axes)
            {
                if (axis.Position != Position.None)
                    axis.Render(engine);
            }
        }

        internal virtual void RenderPolarAxes(IRenderEngine engine, IList<IAxis> axes)
        {
        }

        void RenderSeries(IRenderEngine engine, IList<ISeries> series)
        {
            foreach (var plotter in _plotters.Values)
                plotter.Clear();
            foreach (var s in series)
            {
                if (!s.OnRendering(engine))
                {
                    s.OnRendered(engine);
                    continue;
                }
                var plotter = GetPlotter(s) as BasePlotter;
                plotter?.PlotSeries(engine, s);
                s.OnRendered(engine);
            }
        }

        /// <summary>
        /// Draws the data labels of the series (the series' own or the chart's) above their points.
        /// </summary>
        void RenderDataLabels(IRenderEngine engine, IList<ISeries> series)
        {
            var ch = Chart;
            bool rotated = ch.IsRotated();
            for (int si = 0; si < series.Count; si++)
            {
                var s = series[si];
                var label = s.DataLabel ?? ch.DataLabel;
                if (label == null || string.IsNullOrEmpty(label.Content) || label.Position == LabelPosition.None)
                    continue;
                var ys = s.GetValues(0);
                if (ys == null)
                    continue;
                var xs = s.GetValues(1);
                var ax = s.AxisX ?? ch.AxisX;
                var ay = s.AxisY ?? ch.AxisY;
                var style = label.GetStyle(null);
                engine.SetFill(style?.Stroke);
                engine.SetFont(style?.Font);
                int index = ch.Series.IndexOf(s);
                for (int i = 0; i < ys.Length; i++)
                {
                    double vx = xs != null ? (i < xs.Length ? xs[i] : double.NaN) : i;
                    double vy = ys[i];
                    if (!DataUtils.IsValid(vx, vy))
                        continue;
                    double px = rotated ? ax.Convert(vy) : ax.Convert(vx);
                    double py = rotated ? ay.Convert(vx) : ay.Convert(vy);
                    if (!DataUtils.IsValid(px, py) || !_plotRect.Contains(px, py))
                        continue;
                    var hti = new HitTestInfo(ch, new _Point(px, py), ChartElement.SeriesSymbol);
                    hti.SetData(ch.Series[index], i);
                    var text = new Keywords(hti).Replace(label.Content);
                    int alignH = label.Position == LabelPosition.Left ? 2 : label.Position == LabelPosition.Right ? 0 : 1;
                    int alignV = label.Position == LabelPosition.Top ? 2 : label.Position == LabelPosition.Bottom ? 0 : 1;
                    px += alignH == 2 ? -label.Offset : alignH == 0 ? label.Offset : 0;
                    py += alignV == 2 ? -label.Offset : alignV == 0 ? label.Offset : 0;
                    if (!ch.OnLabelRendering(engine, ref text, s, i, ref px, ref py))
                        continue;
                    RenderUtils.RenderText(engine, text, new _Point(px, py), alignH, alignV, null, label.Border ? label.GetStyle("Border") : null);
                    ch.OnLabelRendered(engine, text, s, i, px, py);
                }
            }
        }

        #endregion

        #region layout

        /// <summary>
        /// Lays out the legend, the axes and the plot in the area left by the titles.
        /// </summary>
        public virtual void Layout(IRenderEngine engine, _Rect rect, _Size size)
        {
            var ch = Chart;
            if (ch.Legend.Position != Position.None)
                rect = MeasureLegend(engine, ch.Legend, rect);

            var ax = ch.AxisX;
            var ay = ch.AxisY;
            double hx = ax.Position == Position.None ? 0 : ax.GetHeight(engine, rect.Width);
            double hy = ay.Position == Position.None ? 0 : ay.GetHeight(engine, rect.Height);
            bool xTop = ax.Position == Position.Top;
            bool yRight = ay.Position == Position.Right;

            var plot = new _Rect(rect.Left + (yRight ? 0 : hy), rect.Top + (xTop ? hx : 0), rect.Width - hy, rect.Height - hx);
            var pm = ch.GetPlotMargin();
            if (DataUtils.IsValid(pm.Left))
                plot.Left = rect.Left + pm.Left;
            if (DataUtils.IsValid(pm.Top))
                plot.Top = rect.Top + pm.Top;
            if (DataUtils.IsValid(pm.Right))
                plot.Width = rect.Right - pm.Right - plot.Left;
            else
                plot.Width = (yRight ? rect.Right - hy : rect.Right) - plot.Left;
            if (DataUtils.IsValid(pm.Bottom))
                plot.Height = rect.Bottom - pm.Bottom - plot.Top;
            else
                plot.Height = (xTop ? rect.Bottom : rect.Bottom - hx) - plot.Top;
            // room for the labels at the ends of the axes
            plot.Top += 0.5 * ay.AnnoSize.Height;
            plot.Height -= 0.5 * ay.AnnoSize.Height;
            plot.Width -= 0.5 * ax.AnnoSize.Width;
            plot.Width = Math.Max(0, plot.Width);
            plot.Height = Math.Max(0, plot.Height);
            _plotRect = plot;

            ax.Layout(new _Rect(plot.Left, xTop ? plot.Top - hx : plot.Bottom, plot.Width, hx), plot);
            ay.Layout(new _Rect(yRight ? plot.Right : plot.Left - hy, plot.Top, plot.Height, hy), plot);
            foreach (var axis in ch.GetAxes().Skip(2))
            {
                if (axis.AxisType == AxisType.X)
                    axis.Layout(new _Rect(plot.Left, plot.Bottom, plot.Width, 0), plot);
                else
                    axis.Layout(new _Rect(plot.Right, plot.Top, plot.Height, 0), plot);
            }
        }

        /// <summary>
        /// Sets the plot area of a radar chart: the square around its circle.
        /// </summary>
        protected void SetPlotRect()
        {
            var radar = Chart as IRadarChart;
            if (radar != null)
            {
                var c = radar.Center;
                var r = radar.Radius;
                _plotRect = new _Rect(c.X - r, c.Y - r, 2 * r, 2 * r);
            }
        }

        /// <summary>
        /// Sets the limits of the axes from the data of their series: the category axis is the
        /// axis X, or Y on a rotated chart; string x values are categories numbered from 0.
        /// </summary>
        void UpdateLimits(IList<ISeries> series)
        {
            var ch = Chart;
            bool rotated = ch.IsRotated();
            List<string> labels = null;
            List<double> labelValues = null;
            var xitems = ch.GetXItems();
            if (xitems != null && xitems.Count > 0 && !(xitems[0] is double) && !(xitems[0] is DateTime))
            {
                labels = xitems.Select(o => o?.ToString() ?? string.Empty).ToList();
                labelValues = Enumerable.Range(0, labels.Count).Select(i => (double)i).ToList();
            }

            var limits = new Dictionary<IAxis, double[]>();
            var types = new Dictionary<IAxis, DataType?>();
            foreach (var s in series)
            {
                var ys = s.GetValues(0);
                if (ys == null)
                    continue;
                var xs = s.GetValues(1);
                var categoryAxis = rotated ? (s.AxisY ?? ch.AxisY) : (s.AxisX ?? ch.AxisX);
                var valueAxis = rotated ? (s.AxisX ?? ch.AxisX) : (s.AxisY ?? ch.AxisY);
                types[categoryAxis] = xs != null ? s.GetDataType(1) : DataType.Number;
                if (!types.ContainsKey(valueAxis))
                    types[valueAxis] = s.GetDataType(0);
                for (int i = 0; i < ys.Length; i++)
                {
                    Extend(limits, categoryAxis, xs != null ? (i < xs.Length ? xs[i] : double.NaN) : i);
                    Extend(limits, valueAxis, ys[i]);
                }
                var rect = s.GetDataRect(new _Rect());
                if (rect.HasValue)
                {
                    Extend(limits, valueAxis, rect.Value.Top);
                    Extend(limits, valueAxis, rect.Value.Bottom);
                }
            }
            StackLimits(series, limits, rotated);

            // the plotters widen the limits of the chart's axes for what they draw around points
            double[] lx, ly;
            limits.TryGetValue(ch.AxisX, out lx);
            limits.TryGetValue(ch.AxisY, out ly);
            if (lx != null && ly != null)
            {
                var box = new _Rect(lx[0], ly[0], lx[1] - lx[0], ly[1] - ly[0]);
                foreach (var type in series.Select(s => s.ChartType ?? ch.ChartType).Distinct())
                {
                    var plotter = GetPlotter(type);
                    if (plotter != null)
                        box = plotter.AdjustLimits(box, types.ContainsKey(ch.AxisX) ? types[ch.AxisX] : null, types.ContainsKey(ch.AxisY) ? types[ch.AxisY] : null);
                }
                limits[ch.AxisX] = new[] { box.Left, box.Right };
                limits[ch.AxisY] = new[] { box.Top, box.Bottom };
            }

            foreach (var axis in ch.GetAxes())
            {
                double[] l;
                limits.TryGetValue(axis, out l);
                DataType? type;
                types.TryGetValue(axis, out type);
                bool category = labels != null && axis == (rotated ? ch.AxisY : ch.AxisX);
                axis.UpdateActualLimits(type ?? DataType.Number, l != null ? l[0] : 0, l != null ? l[1] : 1,
                    category ? labels : null, category ? labelValues : null);
            }
        }

        static void Extend(Dictionary<IAxis, double[]> limits, IAxis axis, double value)
        {
            if (!DataUtils.IsValid(value))
                return;
            double[] l;
            if (!limits.TryGetValue(axis, out l))
                limits[axis] = l = new[] { value, value };
            l[0] = Math.Min(l[0], value);
            l[1] = Math.Max(l[1], value);
        }

        /// <summary>
        /// Stacked series reach the sums of their values (0..1 for 100% stacking).
        /// </summary>
        void StackLimits(IList<ISeries> series, Dictionary<IAxis, double[]> limits, bool rotated)
        {
            var ch = Chart;
            if (ch.Stacking == Stacking.None)
                return;
            var pos = new Dictionary<double, double>();
            var neg = new Dictionary<double, double>();
            IAxis valueAxis = rotated ? ch.AxisX : ch.AxisY;
            foreach (var s in series)
            {
                var type = s.ChartType ?? ch.ChartType;
                if (s.ChartType.HasValue && s.ChartType != ch.ChartType || !(type == ChartType.Column || type == ChartType.Bar || type == ChartType.Area))
                    continue;
                var ys = s.GetValues(0);
                var xs = s.GetValues(1);
                if (ys == null)
                    continue;
                for (int i = 0; i < ys.Length; i++)
                {
                    double x = xs != null ? (i < xs.Length ? xs[i] : double.NaN) : i;
                    double y = ys[i];
                    if (!DataUtils.IsValid(x, y))
                        continue;
                    if (ch.Stacking == Stacking.Stacked100pc)
                    {
                        double sum = _dataInfo.getStackedAbsSum(x);
                        y = sum > 0 ? y / sum : 0;
                    }
                    var d = y >= 0 ? pos : neg;
                    double t;
                    d.TryGetValue(x, out t);
                    d[x] = t + y;
                    Extend(limits, valueAxis, t + y);
                }
            }
            Extend(limits, valueAxis, 0);
        }

        #endregion

        #region plotters

        /// <summary>
        /// The plotter of the series' chart type (the chart's type when the series has none).
        /// </summary>
        protected virtual IPlotter GetPlotter(ISeries series = null)
        {
            var type = series != null ? series.ChartType : null;
            return GetPlotter(type ?? Chart.ChartType);
        }

        protected IPlotter GetPlotter(ChartType chartType)
        {
            string key;
            switch (chartType)
            {
                case ChartType.Column:
                case ChartType.Bar:
                    key = "Column";
                    break;
                case ChartType.Funnel:
                    key = "Funnel";
                    break;
                case ChartType.Histogram:
                case ChartType.RangedHistogram:
                    key = "Histogram";
                    break;
                default:
                    key = "Base";
                    break;
            }
            BasePlotter plotter;
            if (!_plotters.TryGetValue(key, out plotter))
            {
                switch (key)
                {
                    case "Column":
                        plotter = new ColumnPlotter(Chart, _dataInfo);
                        break;
                    case "Funnel":
                        plotter = new FunnelPlotter(Chart, _dataInfo);
                        break;
                    case "Histogram":
                        plotter = new HistogramPlotter(Chart, _dataInfo);
                        break;
                    default:
                        plotter = new BasePlotter(Chart, _dataInfo);
                        break;
                }
                plotter.HitTester = HitTester;
                _plotters[key] = plotter;
            }
            return plotter;
        }

        #endregion

        #region hit testing and conversions

        /// <summary>
        /// The screen position of a data point (x, y in data units) on the axes.
        /// </summary>
        public virtual _Point Convert(_Point pt, IAxis ax, IAxis ay)
        {
            return Chart.IsRotated() ? new _Point(ax.Convert(pt.Y), ay.Convert(pt.X)) : new _Point(ax.Convert(pt.X), ay.Convert(pt.Y));
        }

        /// <summary>
        /// The data values (x, y) at a point of the chart (of the plot area when usePlotArea).
        /// </summary>
        public _Point PointToData(double x, double y, bool usePlotArea)
        {
            if (usePlotArea)
            {
                x += _plotRect.Left;
                y += _plotRect.Top;
            }
            var ch = Chart;
            double vx = ch.AxisX.ConvertBack(x), vy = ch.AxisY.ConvertBack(y);
            return ch.IsRotated() ? new _Point(vy, vx) : new _Point(vx, vy);
        }

        public HitTestInfo HitTest(_Point pt)
        {
            return HitTest(pt, true, true);
        }

        /// <summary>
        /// The element at a point, and the nearest drawn point (and its series) in the plot area;
        /// lines count only when testLines.
        /// </summary>
        public HitTestInfo HitTest(_Point pt, bool testLines, bool testLegend)
        {
            var ch = Chart;
            var hit = new HitTestInfo(ch, pt, ChartElement.None);
            if (HeaderRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Header;
            }
            else if (FooterRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Footer;
            }
            else if (testLegend && LegendRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Legend;
                int index = ch.Legend.HitTest(pt.X, pt.Y);
                if (index >= 0 && index < ch.Series.Count)
                    hit.SetData(ch.Series[index], -1);
            }
            else
            {
                hit.ChartElement = _plotRect.Contains(pt.X, pt.Y) ? ChartElement.PlotArea : ChartElement.ChartArea;
                SetNearest(hit, pt, -1, testLines);
            }
            return hit;
        }

        /// <summary>
        /// The nearest drawn point of one series.
        /// </summary>
        public HitTestInfo HitTest(_Point pt, int seriesIndex, bool testLines)
        {
            var hit = new HitTestInfo(Chart, pt, ChartElement.PlotArea);
            SetNearest(hit, pt, seriesIndex, testLines);
            return hit;
        }

        void SetNearest(HitTestInfo hit, _Point pt, int seriesIndex, bool testLines)
        {
            int si;
            double distance;
            var area = HitTester.Find(pt, seriesIndex, out si, out distance);
            if (area == null)
                return;
            if (area is LinesArea && !testLines)
                return;
            var series = Chart.Series;
            var dp = area.Tag as DataPoint;
            if (si >= 0 && si < series.Count)
            {
                hit.SetData(series[si], dp != null ? dp.PointIndex : -1);
                hit.Distance = distance;
                if (dp != null && distance == 0)
                    hit.ChartElement = ChartElement.SeriesSymbol;
            }
        }

        /// <summary>
        /// The tooltip text of a hit: the template with the values of the hit put in.
        /// </summary>
        public string GetContent(HitTestInfo hti, string binding, string template, ChartType chartType)
        {
            if (hti == null || string.IsNullOrEmpty(template))
                return null;
            return new Keywords(hti).Replace(template);
        }

        #endregion

        /// <summary>
        /// The series that are drawn (forPlot) or listed in the legend.
        /// </summary>
        IList<ISeries> VisibleSeries(bool forPlot)
        {
            var ch = Chart;
            var animated = ch as IAnimatedChart;
            return ch.Series.Where(s =>
                (forPlot ? s.Visibility == SeriesVisibility.Visible || s.Visibility == SeriesVisibility.Plot
                         : s.Visibility == SeriesVisibility.Visible || s.Visibility == SeriesVisibility.Legend)
                && (animated == null || animated.IsVisible(s))).ToList();
        }
    }
}
