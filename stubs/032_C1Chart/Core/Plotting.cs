// Stand-in for the chart core's plotting base (C1.Chart DataInfo, IPlotter, PlotterFlags,
// C1.Chart.Plotters.BasePlotter), written from the plotters of 032 (column, financial, funnel,
// histogram) and from ChartRenderer. DataInfo gathers the limits, x spacing and stacking of the
// series' data; BasePlotter gives the plotters their axes, styles, options and hit tester, and
// draws the line, area and scatter types itself (lines through the points, symbols at them).
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// The data of a chart's series as the plotters need it. The obfuscated names are those the
    /// plotters use: p_a maps a series index to its stacking group, p_b is the number of groups.
    /// </summary>
    public class DataInfo
    {
        double _minX = double.NaN, _maxX = double.NaN, _minY = double.NaN, _maxY = double.NaN;
        double _deltaX;
        readonly Dictionary<int, double> _seriesDeltaX = new Dictionary<int, double>();
        readonly Dictionary<double, double> _stackedAbsSum = new Dictionary<double, double>();
        readonly Dictionary<int, Dictionary<double, double>> _groupStackedAbsSum = new Dictionary<int, Dictionary<double, double>>();
        List<double> _xVals;

        public Dictionary<int, int> p_a = new Dictionary<int, int>();
        public int p_b;

        /// <summary>
        /// Reads the values of the series (dimension 0 is y, 1 is x; the point index when there
        /// is no x).
        /// </summary>
        public void Analyse(IList<ISeries> series)
        {
            var xs = new SortedSet<double>();
            bool hasX = false;
            for (int si = 0; si < series.Count; si++)
            {
                var ser = series[si];
                var ys = ser.GetValues(0);
                if (ys == null)
                    continue;
                var xv = ser.GetValues(1);
                hasX |= xv != null;
                int group = ser.StackingGroup < 0 ? 0 : ser.StackingGroup;
                p_a[si] = group;
                Dictionary<double, double> groupSums;
                if (!_groupStackedAbsSum.TryGetValue(group, out groupSums))
                    _groupStackedAbsSum[group] = groupSums = new Dictionary<double, double>();
                var serXs = new SortedSet<double>();
                for (int i = 0; i < ys.Length; i++)
                {
                    double x = xv != null ? (i < xv.Length ? xv[i] : double.NaN) : i;
                    double y = ys[i];
                    if (!DataUtils.IsValid(x))
                        continue;
                    xs.Add(x);
                    serXs.Add(x);
                    _minX = double.IsNaN(_minX) ? x : Math.Min(_minX, x);
                    _maxX = double.IsNaN(_maxX) ? x : Math.Max(_maxX, x);
                    if (!DataUtils.IsValid(y))
                        continue;
                    _minY = double.IsNaN(_minY) ? y : Math.Min(_minY, y);
                    _maxY = double.IsNaN(_maxY) ? y : Math.Max(_maxY, y);
                    double sum;
                    _stackedAbsSum.TryGetValue(x, out sum);
                    _stackedAbsSum[x] = sum + Math.Abs(y);
                    groupSums.TryGetValue(x, out sum);
                    groupSums[x] = sum + Math.Abs(y);
                }
                _seriesDeltaX[si] = MinDelta(serXs);
            }
            p_b = p_a.Values.Distinct().Count();
            _deltaX = MinDelta(xs);
            _xVals = hasX ? xs.ToList() : null;
        }

        static double MinDelta(SortedSet<double> values)
        {
            double delta = 0;
            double? prev = null;
            foreach (var v in values)
            {
                if (prev.HasValue && (delta == 0 || v - prev.Value < delta))
                    delta = v - prev.Value;
                prev = v;
            }
            return delta;
        }

        /// <summary>
        /// The smallest distance between two x values of all series; 0 when there is none.
        /// </summary>
        public double getDeltaX()
        {
            return _deltaX;
        }

        public double getDeltaX(int seriesIndex)
        {
            double delta;
            return _seriesDeltaX.TryGetValue(seriesIndex, out delta) ? delta : 0;
        }

        public double getMinX()
        {
            return _minX;
        }

        public double getMaxX()
        {
            return _maxX;
        }

        public double getMinY()
        {
            return _minY;
        }

        public double getMaxY()
        {
            return _maxY;
        }

        /// <summary>
        /// The sum of the absolute values of all series at an x value.
        /// </summary>
        public double getStackedAbsSum(double x)
        {
            double sum;
            return _stackedAbsSum.TryGetValue(x, out sum) ? sum : double.NaN;
        }

        /// <summary>
        /// The sum of the absolute values of the series of a stacking group at an x value.
        /// </summary>
        public double getStackedAbsSum(int group, double x)
        {
            Dictionary<double, double> sums;
            double sum;
            return _groupStackedAbsSum.TryGetValue(group, out sums) && sums.TryGetValue(x, out sum) ? sum : double.NaN;
        }

        /// <summary>
        /// The x values of all series, sorted; null when the series have none of their own.
        /// </summary>
        public List<double> getXVals()
        {
            return _xVals;
        }
    }

    /// <summary>
    /// A plotter that widens the axis limits itself.
    /// </summary>
    public interface IPlotter
    {
        _Rect AdjustLimits(_Rect limits, DataType? xType, DataType? yType);
    }

    [Flags]
    public enum PlotterFlags
    {
        None = 0,
        Candle = 1,
        Outline = 2,
    }
}

namespace C1.Chart.Plotters
{
    /// <summary>
    /// The base of the plotters: draws the series of one chart type.
    /// </summary>
    public class BasePlotter : IPlotter
    {
        protected Dictionary<double, double> stackPos = new Dictionary<double, double>();
        protected Dictionary<double, double> stackNeg = new Dictionary<double, double>();

        public BasePlotter(IChart chart, DataInfo info)
        {
            Chart = chart;
            DataInfo = info;
            HitTester = new HitTester();
        }

        public IChart Chart { get; }

        public DataInfo DataInfo { get; }

        public PlotterFlags Flags { get; set; }

        /// <summary>
        /// Collects the areas of the drawn points.
        /// </summary>
        public HitTester HitTester { get; set; }

        /// <summary>
        /// Prepares for a new drawing: the stacks start empty.
        /// </summary>
        public virtual void Clear()
        {
            stackPos.Clear();
            stackNeg.Clear();
        }

        /// <summary>
        /// The data limits (x, y, width, height) widened for what the plotter draws around the
        /// points; as they are by default.
        /// </summary>
        public virtual _Rect AdjustLimits(_Rect plotRect)
        {
            return plotRect;
        }

        _Rect IPlotter.AdjustLimits(_Rect limits, DataType? xType, DataType? yType)
        {
            return AdjustLimits(limits);
        }

        /// <summary>
        /// Draws a series as lines (Line, LineSymbols, Area) and symbols (LineSymbols, Scatter,
        /// Bubble).
        /// </summary>
        public virtual void PlotSeries(IRenderEngine engine, ISeries series)
        {
            var ys = TransformValues(series.GetValues(0), AxisType.Y, series);
            if (ys == null)
                return;
            var xs = TransformValues(series.GetValues(1), AxisType.X, series);
            var ax = GetAxisX(series);
            var ay = GetAxisY(series);
            var chartType = series.ChartType ?? Chart.ChartType;
            bool rotated = Chart.IsRotated();
            int si = GetSeries().IndexOf(series);
            var style = GetStyle(series);
            object stroke = style.Stroke ?? Chart.GetColor(si);
            object fill = style.Fill ?? stroke;

            var px = new List<double>();
            var py = new List<double>();
            var points = new List<int>();
            for (int i = 0; i < ys.Length; i++)
            {
                double x = xs != null ? (i < xs.Length ? xs[i] : double.NaN) : i;
                double y = ys[i];
                if (!DataUtils.IsValid(x, y))
                    continue;
                double cx = rotated ? ax.Convert(y) : ax.Convert(x);
                double cy = rotated ? ay.Convert(x) : ay.Convert(y);
                if (!DataUtils.IsValid(cx, cy))
                    continue;
                px.Add(cx);
                py.Add(cy);
                points.Add(i);
            }

            engine.SetClipRect(GetClipRect(ax, ay));
            if (chartType == ChartType.Area && px.Count > 1)
            {
                var valueAxis = rotated ? ax : ay;
                double baseline = valueAxis.Convert(Math.Max(valueAxis.GetMin(), Math.Min(valueAxis.GetMax(), 0)));
                var polyX = new List<double>(px);
                var polyY = new List<double>(py);
                if (rotated)
                {
                    polyX.Add(baseline);
                    polyY.Add(py[py.Count - 1]);
                    polyX.Add(baseline);
                    polyY.Add(py[0]);
                }
                else
                {
                    polyX.Add(px[px.Count - 1]);
                    polyY.Add(baseline);
                    polyX.Add(px[0]);
                    polyY.Add(baseline);
                }
                engine.SetFill(AddTransparency(fill));
                engine.SetStroke(null);
                engine.DrawPolygon(polyX.ToArray(), polyY.ToArray());
            }
            if (chartType == ChartType.Line || chartType == ChartType.LineSymbols || chartType == ChartType.Area)
            {
                engine.SetStroke(stroke);
                engine.SetStrokeThickness(double.IsNaN(style.StrokeThickness) ? 1 : style.StrokeThickness);
                engine.SetStrokePattern(style.StrokePattern);
                engine.DrawLines(px.ToArray(), py.ToArray());
                HitTester.Add(new LinesArea(px.ToArray(), py.ToArray()), si);
            }
            bool symbols = chartType == ChartType.LineSymbols || chartType == ChartType.Scatter || chartType == ChartType.Bubble;
            double size = series.SymbolSize > 0 ? series.SymbolSize : 10;
            var symbolStyle = ((IStyleProvider)series).GetStyle("Symbol") ?? style;
            for (int k = 0; k < px.Count; k++)
            {
                int i = points[k];
                if (symbols || series.HasCustomSymbol)
                {
                    engine.SetFill(symbolStyle.Fill ?? fill);
                    engine.SetStroke(symbolStyle.Stroke ?? stroke);
                    engine.SetStrokeThickness(1);
                    if (series.OnSymbolRendering(engine, i, px[k], py[k]) && symbols)
                        engine.DrawEllipse(px[k], py[k], 0.5 * size, 0.5 * size);
                    series.OnSymbolRendered(engine, i, px[k], py[k]);
                }
                double x = xs != null ? xs[i] : i;
                HitTester.Add(new CircleArea(new _Point(px[k], py[k]), 0.5 * size) { Tag = new DataPoint(si, i, x, ys[i]) }, si);
            }
            engine.SetClipRect(null);
        }

        /// <summary>
        /// The series of the chart (those being animated while an animation runs).
        /// </summary>
        protected IList<ISeries> GetSeries()
        {
            var animated = Chart as IAnimatedChart;
            if (animated != null && animated.IsAnimating)
            {
                var series = animated.GetSeries();
                if (series != null)
                    return series;
            }
            return Chart.Series;
        }

        protected IAxis GetAxisX(ISeries series)
        {
            return series.AxisX ?? Chart.AxisX;
        }

        protected IAxis GetAxisY(ISeries series)
        {
            return series.AxisY ?? Chart.AxisY;
        }

        /// <summary>
        /// The plot area between the limits of the series' axes.
        /// </summary>
        protected _Rect GetClipRect(IAxis axisX, IAxis axisY)
        {
            return CoreExtensions.GetClipRect(Chart, axisX, axisY);
        }

        protected T GetOption<T>(string name, T defaultValue = default(T))
        {
            return Chart.GetOption(name, defaultValue);
        }

        /// <summary>
        /// The values as shown at this moment of an animation; as they are otherwise.
        /// </summary>
        protected double[] TransformValues(double[] values, AxisType axisType, ISeries series)
        {
            var animated = Chart as IAnimatedChart;
            if (values != null && animated != null && animated.IsAnimating)
                return animated.TransformValues(values, axisType, series);
            return values;
        }

        /// <summary>
        /// The series' style (a copy, so the plotter may change it).
        /// </summary>
        protected _Style GetStyle(ISeries series)
        {
            var style = ((IStyleProvider)series).GetStyle(null);
            return style != null ? style.Clone() : new _Style { StrokeThickness = 1 };
        }

        protected bool IsSelected(ISeries series)
        {
            return series != null && Chart.SelectedSeries == series;
        }

        /// <summary>
        /// The chart's selection style for the points of the selected series; null for others.
        /// </summary>
        protected _Style GetSelectedSymStyle(ISeries series)
        {
            if (!IsSelected(series))
                return null;
            return Chart.GetStyle("Selected")?.Clone();
        }

        /// <summary>
        /// The selected point of the series; -1 when none is (the chart tells no point).
        /// </summary>
        protected int GetSelectedIndex(ISeries series)
        {
            return -1;
        }

        /// <summary>
        /// A fill made partly transparent, as columns and areas are drawn.
        /// </summary>
        protected object AddTransparency(object fill)
        {
            var metrics = Chart as IMetricProvider;
            if (metrics != null && metrics.GetMetric("CustomPalette") == 1)
                return fill;
            return RenderUtils.SetOpacity(fill, 0.7);
        }

        /// <summary>
        /// Whether the series is drawn as another type than the chart's.
        /// </summary>
        protected bool IsCustomChartType(ISeries series)
        {
            return series.ChartType.HasValue && series.ChartType.Value != Chart.ChartType;
        }

        /// <summary>
        /// For each axis of the chart (by its index in GetAxes): [0, axis] the number of series of
        /// the given types drawn against it, [1, axis] a counter of the series plotted so far,
        /// starting at 0. Series without an axis of their own count on the chart's axis X (index
        /// 0, rotated) or Y (index 1).
        /// </summary>
        protected int[,] SeriesPerAxisCalc(ChartType[] chartTypes)
        {
            var axes = Chart.GetAxes();
            var result = new int[2, Math.Max(axes.Count, 2)];
            bool rotated = Chart.IsRotated();
            foreach (var series in Chart.Series)
            {
                var type = series.ChartType ?? Chart.ChartType;
                if (!chartTypes.Contains(type))
                    continue;
                int index = rotated
                    ? (series.AxisX == null ? 0 : axes.IndexOf(series.AxisX))
                    : (series.AxisY == null ? 1 : axes.IndexOf(series.AxisY));
                if (index >= 0)
                    result[0, index]++;
            }
            return result;
        }
    }
}
