/*
 * Works out axis limits for column and bar series and draws them, either upright or rotated, side
 * by side in clusters or stacked. On radar charts it draws them as pie or donut segments instead
 * of rectangles. AdjustLimits pads the category range by half a bar slot on each side and
 * stretches the value range to take in the origin and any per-point base values. PlotSeries is
 * then called once per series and turns each valid point into a pixel rectangle, draws it, and
 * registers a hit area. State shared across these calls: _originX set by AdjustLimits, per-axis
 * series counts and slot indexes in _serSeriesPerAxis, and running stack tops in stackPos/stackNeg
 * and stackGroupPos/stackGroupNeg; Clear resets all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace C1.Chart.Plotters
{
    /// <summary>
    /// Provides methods to draw vertical or horizontal bar charts.
    /// </summary>
    /// <remarks>
    /// This class is used internally by the chart, but 
    /// you may want to inherit from it and override some of its methods  to fine-tune 
    /// the rendering of charts in special cases.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ColumnPlotter : BasePlotter, IPlotter
    {
        /// <summary>
        /// Running tops of grouped stacks for values above zero. The outer key is the category
        /// value x, the inner key is the group number read from DataInfo.p_a, and the value is the
        /// sum stacked so far in that group. CalculateGroupStackedRect writes it and Clear empties
        /// it.
        /// </summary>
        protected Dictionary<double, Dictionary<int, double>> stackGroupPos = new Dictionary<double, Dictionary<int, double>>();
        /// <summary>
        /// Same as stackGroupPos but for values of zero or below, since every y that is not greater
        /// than zero takes the negative branch; these stacks grow downward from zero.
        /// </summary>
        protected Dictionary<double, Dictionary<int, double>> stackGroupNeg = new Dictionary<double, Dictionary<int, double>>();

        /// <summary>
        /// Cluster size used when no "ClusterSize" option is set: the bars of one category fill 70
        /// percent of the category slot. The code here only reads this shared instance.
        /// </summary>
        static ElementSize _clusterSize = new ElementSize() { SizeType = ElementSizeType.Percentage, Value = 70 };

        /// <summary>
        /// Starting value of clusterOverlap in PlotSeries, before the cluster size option replaces
        /// it.
        /// </summary>
        const double _defaultBarWidth = 0.7;

        /// <summary>
        /// Value-axis origin that unstacked bars grow from. AdjustLimits sets it from the axis
        /// Origin, with NaN read as 0, and PlotSeries clamps a copy of it into the visible axis
        /// range.
        /// </summary>
        double _originX;

        /// <summary>
        /// Table from SeriesPerAxisCalc, built lazily on first use. Row 0 holds how many column or
        /// bar series sit on each axis, which sets the slot width. Row 1 is read as the current
        /// series' slot within the cluster and is incremented at the end of PlotSeries, so series
        /// must be plotted in order within a pass.
        /// </summary>
        int[,] _serSeriesPerAxis;

        /// <summary>
        /// Constructs the plotter object.
        /// </summary>
        /// <param name="chart">The parent <see cref="IChart"/> object.</param>
        /// <param name="info">The <see cref="DataInfo"/> for the series' data.</param>
        public ColumnPlotter(IChart chart, DataInfo info)
            : base(chart, info)
        {

        }

        /// <summary>
        /// Whether the stacked column chart is normalized or relative. 
        /// If relative is true, all columns will have exactly the same height.
        /// </summary>
        public bool IsRelative { get; set; }

        /// <summary>
        /// Non-null only when the parent chart implements IRadarChart; that switches bar spacing in
        /// AdjustLimits and segment drawing in PlotSeries.
        /// </summary>
        private IRadarChart RadarChart
        {
            get { return Chart as IRadarChart; }
        }

        /// <summary>
        /// Clear the DataInfo
        /// </summary>
        public override void Clear()
        {
            // Dropping the table makes the next AdjustLimits or PlotSeries recount the series per
            // axis and restart the slot indexes from the new table.
            base.Clear();
            _serSeriesPerAxis = null;

            // Grouped stacks must start from zero again, or bars from the previous pass would sit
            // on top of old totals.
            stackGroupPos.Clear();
            stackGroupNeg.Clear();
        }

        /// <summary>
        /// Returns the data-space rectangle (left, top, width, height) the axes must cover.
        /// Example, upright: categories 1 to 5 with bar width 1 give left 0.5 and width 5, so the
        /// first and last bars are not cut in half.
        /// </summary>
        _Rect IPlotter.AdjustLimits(_Rect limits, DataType? xType, DataType? yType)
        {
            var chart = Chart;

            // Built lazily here or in PlotSeries, whichever runs first after Clear.
            if (_serSeriesPerAxis == null)
            {
                _serSeriesPerAxis = SeriesPerAxisCalc(new ChartType[] { ChartType.Column, ChartType.Bar });
            }

            // Zero means no column or bar series use this axis column, so the limits pass through
            // unchanged.
            int thisSeriesOnAxis = chart.IsRotated() ? _serSeriesPerAxis[0, 1] : _serSeriesPerAxis[0, 0];  // number of series on current axis
            if (thisSeriesOnAxis == 0)
                return limits;

            // Maps the limits into category (x) and value (y) terms. When rotated, categories run
            // vertically, so Top and Bottom bound x, and Left and Right bound y; the return
            // statements map them back.
            double xmin, ymin, xmax, ymax;
            if (chart.IsRotated())
            {
                xmin = limits.Top;
                ymin = limits.Left;
                xmax = limits.Bottom;
                ymax = limits.Right;
            }
            else
            {
                xmin = limits.Left;
                ymin = limits.Top;
                xmax = limits.Right;
                ymax = limits.Bottom;
            }

            // Bar width here is the category spacing in axis units. If the shared spacing is not
            // positive, the largest per-series spacing is used, and failing that 1. Example: all
            // spacings 0 give width 1, so 0.5 is added on each side.
            double barWidth = DataInfo.getDeltaX();
            // bar mode
            if (barWidth <= 0)
            {
                for (int i = 0; i < chart.Series.Count; i++)
                    barWidth = Math.Max(barWidth, DataInfo.getDeltaX(i));
                if (barWidth <= 0)
                    barWidth = 1;
            }
            // On radar charts categories become angles around a closed circle, so no padding is
            // added.
            if (RadarChart != null)
            {
                barWidth = 0;
            }
            // change range of values
            for (int num = 0; num < chart.Series.Count; num++)
            {
                // A series without its own ChartType takes the chart's type.
                var ser = chart.Series[num];
                var charttype = ser.ChartType ?? chart.ChartType;
                if (charttype == ChartType.Column || charttype == ChartType.Bar)
                {
                    // True means the series has a non-empty third value array that PlotSeries uses
                    // as each bar's base, so those bases must also fall inside the value range.
                    if (ShouldSkipCalculation(ser))
                        ser.GetValues(2).ToList().ForEach(v => { if (v < ymin) ymin = v; else if (v > ymax) ymax = v; });
                }
            }

            // Bars grow from the origin, so the value range is stretched to include it, except on
            // logarithmic or date axes. Example: values 5 to 9 with origin 0 give ymin 0.
            if (chart.IsRotated())
            {
                bool isDateTime = (yType.HasValue && yType.Value == DataType.Date);
                // In rotated mode the origin is read from AxisY; in upright mode it is read from
                // AxisX.
                _originX = double.IsNaN(chart.AxisY.Origin) ? 0 : chart.AxisY.Origin;
                if (double.IsNaN(chart.AxisY.LogBase) && !isDateTime)
                {
                    if (_originX > ymax)
                        ymax = _originX;
                    else if (_originX < ymin)
                        ymin = _originX;
                }

                // Rotated result: the value range runs horizontally, and the category range,
                // padded by half a bar width on each side, runs vertically.
                return new _Rect(ymin, xmin - 0.5 * barWidth, ymax - ymin, xmax - xmin + barWidth);
            }
            else
            {
                bool isDateTime = (xType.HasValue && xType.Value == DataType.Date);
                _originX = double.IsNaN(chart.AxisX.Origin) ? 0 : chart.AxisX.Origin;
                if (double.IsNaN(Chart.AxisY.LogBase) && !isDateTime)
                {
                    if (_originX > ymax)
                        ymax = _originX;
                    else if (_originX < ymin)
                        ymin = _originX;
                }
                // Upright result, the same padding applied to the horizontal category range.
                // Example: xmin 0, xmax 10, barWidth 2 give left -1 and width 12.
                return new _Rect(xmin - 0.5 * barWidth,
                    ymin, xmax - xmin + barWidth, ymax - ymin);
            }
        }

        /// <summary>
        /// Gets Symbol's origin for each column.
        /// </summary>
        /// <param name="ser"></param>
        /// <param name="origin"></param>
        /// <param name="i"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        /// <remarks> 
        /// This method may be overridden, and if overridden, should return desired symbol's origin X/Y for DataPoint <paramref name="ser"/> [i]
        /// </remarks>
        public virtual double GetSymbolOrigin(ISeries ser, double origin, int i, int len)
        {
            // The default returns the shared origin for every point. PlotSeries converts the
            // result on the value axis as the bar's base, but a valid third value for the point
            // replaces it.
            return origin;
        }

        /// <summary>
        /// Gets Custom Symbol Style for each column.
        /// </summary>
        /// <param name="ser"></param>
        /// <param name="i"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        /// <remarks> 
        /// This method may be overridden, and if overridden, should return <see cref="_Style" /> with style to use for Item with index = <paramref name="i"/>
        /// If no custom style is need just return <c>null</c>
        /// </remarks>
        public virtual _Style GetSymbolStyle(ISeries ser, int i, int len)
        {
            // Null keeps the series fill and stroke for point i; a non-null style replaces both,
            // even when one of them is null.
            return null;
        }

        /// <summary>
        /// Returns true only when IsRelative is off and the series has at least one third value.
        /// Callers read true as "bars have per-point base values".
        /// </summary>
        bool ShouldSkipCalculation(ISeries ser)
        {
            // Relative stacked charts ignore per-point base values.
            if (IsRelative)
                return false;

            // Third value array of the series; null or empty yields false.
            var values = ser.GetValues(2);
            if (values != null && values.Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Draws one series and adds one hit area per drawn point. It relies on _originX from
        /// AdjustLimits and on the slot index in _serSeriesPerAxis row 1, which it advances at the
        /// end so the next series on the same axis takes the next slot in the cluster.
        /// </summary>
        public override void PlotSeries(IRenderEngine engine, ISeries series)
        {
            // Defaults used when the chart type is neither Column nor Bar: the series fills the
            // whole cluster as slot 0, and axisNum -1 keeps the slot table untouched.
            int thisSeriesOnAxis = 0; // number of series on current axis
            int seriesIndex = 0;
            bool isCustomChartType = false;
            var sers = GetSeries();
            // Index among all series; used for palette colors, hit areas, group lookup and
            // per-series spacing.
            int serNum = sers.IndexOf(series);  // series number in the whole set
            double clusterOverlap = _defaultBarWidth;       // for single column axis
            double maxBarWidth = 0;
            double barWidth;
            IAxis axisX = GetAxisX(series);	// axis for X dimension
            IAxis axisY = GetAxisY(series);   // axis for Y dimension

            int axisNum;
            // when the chart type is neither Column nor Bar, the series overrides it
            if (Chart.ChartType != ChartType.Column && Chart.ChartType != ChartType.Bar)
            {
                // The chart itself is another type, so this series is a column or bar series mixed
                // into it and gets the full cluster width.
                thisSeriesOnAxis = 1;
                seriesIndex = 0;
                isCustomChartType = true;
                axisNum = -1;
            }
            else
            {
                // Create _serSeriesPerAxis - number of Columns Series per axis
                if (_serSeriesPerAxis == null)
                {
                    _serSeriesPerAxis = SeriesPerAxisCalc(new ChartType[] { ChartType.Column, ChartType.Bar });
                }

                // Axis column in the table: the series' own axis index, or 0 for rotated and 1 for
                // upright when it uses the default axis. An axis missing from GetAxes gives -1 and
                // leaves the count at 0.
                if (Chart.IsRotated())
                    axisNum = series.AxisX == null? 0 : Chart.GetAxes().IndexOf(series.AxisX);
                else
                    axisNum = series.AxisY == null ? 1 : Chart.GetAxes().IndexOf(series.AxisY);

                if (axisNum >= 0)
                {
                    thisSeriesOnAxis = _serSeriesPerAxis[0, axisNum];  // number of series on current axis
                    seriesIndex = _serSeriesPerAxis[1, axisNum];
                }
			}

            // Change code to handle series with and without XValue.
            int clusterCount = DataInfo.p_b;
            // With several stack groups from DataInfo.p_b, counts the distinct group numbers in
            // DataInfo.p_a whose series pass the chart type test. That count is how many
            // sub-columns each category is split into when stacked, with at least 1.
            if (clusterCount > 1)
            {
                int i = 0;
                foreach (var sIdx in DataInfo.p_a.Select(p => p.Value).Distinct())
                {
                    if (DataInfo.p_a.Where(p => p.Value == sIdx).Select(p => p.Key).All(p => !sers[p].ChartType.HasValue && Chart.ChartType == ChartType.Column || Chart.ChartType == ChartType.Bar))
                        i++;
                }
                clusterCount = i > 0 ? i : 1;
            }

            // compute bar width (in axis units, except for bar mode)
            ElementSize clusterSize = GetOption("ClusterSize", _clusterSize);

            // A percentage size sets the cluster's fraction of the category slot, for example 70
            // gives 0.7. A fixed size instead fills the slot fully and later trims each bar to
            // that many pixels.
            if (clusterSize.SizeType == ElementSizeType.Percentage)
            {
                maxBarWidth = 0;
                clusterOverlap = clusterSize.Value / 100.0;
            }
            else
            {
                maxBarWidth = clusterSize.Value;
                clusterOverlap = 1;
            }

            // Relative stacking always fills the whole slot with no pixel limit.
            if (IsRelative)
            {
                maxBarWidth = 0;
                clusterOverlap = 1;
            }

            // Each series' slot width as a fraction of the category. Example: 0.7 shared by 2
            // series gives 0.35 each.
            barWidth = clusterOverlap / thisSeriesOnAxis;

            // Index 0 holds the bar values and index 1 the category positions; when index 1 is
            // null, category i is the point index.
            double[] xs = series.GetValues(0);
            double[] ys = series.GetValues(1);
            bool hasxv = ShouldSkipCalculation(series);
            double[] xvs = null;
            if (hasxv)
            {
                xvs = series.GetValues(2);  // can be done in the loop but performance gain is minimal
            }

            // A series without values draws nothing and, returning early, does not advance its
            // slot index.
            if (xs == null)
                return;

            // The axis types are swapped on purpose, because the values run along the value axis
            // and the positions along the category axis.
            xs = TransformValues(xs, AxisType.Y, series); // use AxisType.Y to convert x for bar chart
            ys = TransformValues(ys, AxisType.X, series);

            // Fractions of a slot become axis units by multiplying by the category spacing: one
            // series uses its own spacing, several share the common one, and the gap between the
            // first two positions is the fallback. Example: dates 7 apart with a 0.7 cluster give
            // a cluster 4.9 units wide.
            if (ys != null)
            {
                // bar mode only
                double deltax = thisSeriesOnAxis == 1 ? DataInfo.getDeltaX(serNum) : DataInfo.getDeltaX();
                if (deltax <= 0 && ys.Length > 1)
                    deltax = Math.Abs(ys[1] - ys[0]);
                if(deltax > 0)
                {
                    clusterOverlap *= deltax;
                    barWidth *= deltax;
                }
            }

            // styles:
            int num = sers.IndexOf(series);
            _Style style = GetStyle(series);

            // interactive mode:
            _Style sstl = GetSelectedSymStyle(series);
            // A selection style without a fill takes the series' palette color, so a selected bar
            // keeps its color and only changes stroke.
            if (sstl != null && sstl.Fill == null)
                sstl.Fill = Chart.GetColor(num);

            // Alternate style, applied below to points with negative values that are not selected.
            _Style altstyle = ((IStyleProvider)series).GetStyle("AltStyle");

            int selectedIndex = GetSelectedIndex(series);

            // Fallbacks: with neither stroke nor fill the palette color serves as the stroke and,
            // passed through AddTransparency, as the fill. With only a stroke, the fill still
            // comes from the palette.
            object strokeObj = style.Stroke;
            object fillObj = style.Fill;
            if (strokeObj == null && fillObj == null)
            {
                strokeObj = fillObj = Chart.GetColor(num);
                fillObj = AddTransparency(fillObj);
            }
            else if (fillObj == null)
            {
                fillObj = Chart.GetColor(num);
                fillObj = AddTransparency(fillObj);
            }

            // Only indexes present in both arrays are drawn.
            int count = xs.Length;
            if (ys != null)
                count = Math.Min(count, ys.Length);

            // Working copy of the origin, clamped below to the visible axis range so bars start at
            // a visible edge.
            double origin = _originX;
            Stacking stack = Chart.Stacking;
            bool isStacked = stack != Stacking.None;
            bool isStacked100pc = stack == Stacking.Stacked100pc;

            // Series of a custom chart type are never stacked, even on a stacked chart.
            if (IsCustomChartType(series) || isCustomChartType)
                isStacked = isStacked100pc = false;

            // Custom-symbol series hand each bar to the series' rendering hooks instead of drawing
            // a plain rectangle.
            bool hasSymbols = series.HasCustomSymbol;

            bool isRotated = Chart.IsRotated();
            bool isRadar = Chart is IRadarChart;

            // Clipping keeps partly visible bars inside the plot area; it is cleared after the
            // loops.
            _Rect clipRect = GetClipRect(axisX, axisY);
            engine.SetClipRect(clipRect);
            if (!isRotated)
            {
                // Example: axis 10 to 50 with origin 0 clamps to 10, so bars start at the bottom
                // edge.
                if (origin < axisY.GetMin())
                    origin = axisY.GetMin();
                else if (origin > axisY.GetMax())
                    origin = axisY.GetMax();

                // Pixel position of the base line; recomputed per point below.
                double y0 = axisY.Convert(origin);
                double xMin = axisX.GetMin();
                double xMax = axisX.GetMax();
                double yMin = axisY.GetMin();

                for (int i = 0; i < count; i++)
                {
                    // Category position, or the point index when there are no category values.
                    double x = ys != null ? ys[i] : i;
                    double y = xs[i];
                    _Style symStyle = GetSymbolStyle(series, i, count);

                    // A custom symbol style replaces the fill and stroke for this point only.
                    object pointFill = fillObj, pointStroke = strokeObj;
                    // The replacement covers this point only; the next point starts again from the
                    // series colors.
                    if (symStyle != null)
                    {
                        pointFill = symStyle.Fill;
                        pointStroke = symStyle.Stroke;
                    }

                    // Base for this point comes from GetSymbolOrigin, and a valid third value
                    // overrides it, so each bar can start at its own level.
                    y0 = axisY.Convert(GetSymbolOrigin(series, origin, i, count));

                    // xvs is non-null whenever hasxv is true, because both come from the same
                    // check.
                    if (hasxv)
                    {
                        double xv = xvs[i];
                        if (DataUtils.IsValid(xv))
                        {
                            y0 = axisY.Convert(xv);
                        }
                    }

                    engine.SetFill(pointFill);
                    engine.SetStroke(pointStroke);
                    engine.SetStrokeThickness(style.StrokeThickness);
                    engine.SetStrokePattern(style.StrokePattern);
                    // Points that fail DataUtils.IsValid draw nothing and add no hit area.
                    if (DataUtils.IsValid(x, y))
                    {
                        if (isStacked)
                        {	// stacked render
                            double t;
                            // Stacked bars take the whole cluster width centered on x. The bar is
                            // drawn when its span overlaps [xMin, xMax] at least in part.
                            double xt = x - 0.5 * clusterOverlap;
                            double xt1 = x + 0.5 * clusterOverlap;
                            // Because xt is below xt1, this test amounts to xt1 at or above xMin
                            // and xt at or below xMax.
                            if ((xt >= xMin || xt1 >= xMin) && (xt <= xMax || xt1 <= xMax))
                            {
                                xt = axisX.Convert(xt);
                                xt1 = axisX.Convert(xt1);
                                if (DataUtils.IsValid(xt, xt1))
                                {
                                    double yt = 0;
                                    double yt1 = 0;  // vertical coordinates
                                    if (isStacked100pc)
                                    {
                                        // normalize
                                        if (clusterCount > 1)
                                        {
                                            // Normalizes the value against the sum of absolute
                                            // values at x, within the series' group when there are
                                            // groups. Example: 2, -3 and 5 at one x become 0.2,
                                            // -0.3 and 0.5. A zero or NaN sum gives 0.
                                            int seriesGroup = 0;
                                            DataInfo.p_a.TryGetValue(serNum, out seriesGroup);
                                            double t2 = DataInfo.getStackedAbsSum(seriesGroup, x);
                                            y = double.IsNaN(t2) || t2 == 0 ? 0 : y / t2;
                                        }
                                        else
                                        {
                                            double t2 = DataInfo.getStackedAbsSum(x);
                                            y = double.IsNaN(t2) || t2 == 0 ? 0 : y / t2;
                                        }
                                    }

                                    // t ends up as the stack top before this point, so the hit tag
                                    // t + y records the new top.
                                    t = 0;
                                    _Rect rc = _Rect.Empty;
                                    // Grouped stacks read the previous top here for the tag, and
                                    // CalculateGroupStackedRect then builds the rectangle and
                                    // stores the new top. This order matters, because reading
                                    // after the call would return the updated sum.
                                    if (clusterCount > 1)
                                    {
                                        Dictionary<int, double> group = null;
                                        int seriesGroup = 0;
                                        Dictionary<int, int> tmp = DataInfo.p_a;
                                        if (tmp != null)
                                            tmp.TryGetValue(serNum, out seriesGroup);
                                        if (y > 0)
                                        {
                                            stackGroupPos.TryGetValue(x, out group);
                                            if (group != null)
                                                group.TryGetValue(seriesGroup, out t);
                                        }
                                        else
                                        {
                                            stackGroupNeg.TryGetValue(x, out group);
                                            if (group != null)
                                                group.TryGetValue(seriesGroup, out t);
                                        }
                                        rc = CalculateGroupStackedRect(axisY, x, y, xt, xt1, serNum, clusterCount);
                                    }
                                    else
                                    {
                                        // A single stack per category: positive values stack
                                        // upward in stackPos and the rest downward in stackNeg.
                                        // Example at one x: 3 covers 0 to 3, then 2 covers 3 to 5,
                                        // then -1 covers 0 to -1.
                                        if (y > 0)
                                        {	// handle positive values
                                            stackPos.TryGetValue(x, out t);
                                            yt = axisY.Convert(t);		// handle the log. scale
                                            yt1 = axisY.Convert(t + y);	// handle the log. scale
                                            // Storing the new top makes the next series at this x
                                            // start where this one ends.
                                            stackPos[x] = t + y;
                                        }
                                        else
                                        {	// handle negative negative values
                                            stackNeg.TryGetValue(x, out t);
                                            yt = axisY.Convert(t);		// handle the log. scale
                                            yt1 = axisY.Convert(t + y);	// handle the log. scale
                                            stackNeg[x] = t + y;
                                        }

                                        // Min and Abs keep width and height positive whichever way
                                        // the axes run.
                                        rc = new _Rect(Math.Min(xt, xt1), Math.Min(yt, yt1), Math.Abs(xt1 - xt), Math.Abs(yt1 - yt));
                                    }
                                    // A fixed pixel width trims the bar to maxBarWidth while
                                    // keeping its center. Example: left 100, width 40, max 10 give
                                    // realWidth 0.75, center 120, new left 115 and width 10. Bars
                                    // already narrower are left unchanged, because realWidth is
                                    // clamped to 0.
                                    if (maxBarWidth > 0)
                                    {
                                        double realWidth = 1 - maxBarWidth / rc.Width; //avoid the gaps in DataPoint
                                        if (realWidth < 0)
                                            realWidth = 0;
                                        double realCenter = rc.Left + 0.5 * rc.Width;
                                        rc.Left = rc.Left + (realCenter - rc.Left) * realWidth;
                                        rc.Width = Math.Min(maxBarWidth, rc.Width);
                                    }

                                    // The selection style applies only to the selected index;
                                    // otherwise negative values take the alternate style when one
                                    // exists.
                                    _Style sty = sstl != null && i == selectedIndex ? sstl : null;
                                    if (altstyle != null && sty == null && y < 0)
                                        sty = altstyle;

                                    // Radar charts draw a donut segment, and DrawClusteredDonutBar
                                    // registers its own hit area, so no rectangle hit area is
                                    // added here.
                                    if (isRadar)
                                    {
                                        DrawClusteredDonutBar(engine, rc, sty, x, clusterOverlap, new DataPoint(serNum, i, x, t + y));
                                    }
                                    else
                                    {
                                        // The hit area covers the trimmed rectangle, so hits match
                                        // what is drawn.
                                        RectArea ar = new RectArea(rc);
                                        if (hasSymbols)
                                        {
                                            // The symbol is anchored at the bar's horizontal
                                            // center and at the far end of this stacked segment.
                                            DrawCustomSymbol(engine, series, i, 0.5 * (xt + xt1), yt1, rc, sty);
                                        }
                                        else
                                        {
                                            DrawRect(engine, rc, sty);
                                        }

                                        // The tag reports the cumulative top, not the single
                                        // value.
                                        ar.Tag = new DataPoint(serNum, i, x, t + y);
                                        HitTester.Add(ar, serNum);
                                    }
                                }
                            }
                        }
                        else
                        {	// not stacked render
                            // Unstacked bars sit side by side: the cluster starts at x minus half
                            // its width, and this series takes slot seriesIndex. Example: x 2,
                            // cluster 0.7, slot 0.35 and seriesIndex 1 give 2.0 to 2.35.
                            double x0 = x - 0.5 * clusterOverlap + seriesIndex * barWidth;
                            double x1 = x - 0.5 * clusterOverlap + (seriesIndex + 1) * barWidth;
                            // Same partial-visibility test as the stacked branch.
                            if ((x0 >= xMin || x1 >= xMin) && (x0 <= xMax || x1 <= xMax))
                            {
                                x0 = axisX.Convert(x0);
                                x1 = axisX.Convert(x1);
                                // Values below the value axis minimum are not drawn.
                                if (DataUtils.IsValid(x0) && DataUtils.IsValid(x1) && y >= yMin)
                                {
                                    double t1 = axisY.Convert(y);	// handle the log. scale

                                    // The rectangle spans from the base y0 to the value t1 in
                                    // either direction, so negative bars hang below the origin.
                                    _Rect rc = new _Rect(Math.Min(x0, x1), Math.Min(t1, y0), Math.Abs(x1 - x0), Math.Abs(y0 - t1));

                                    // With a fixed pixel size, each series gets maxBarWidth
                                    // divided by the series count, and its left edge moves by the
                                    // fraction realWidth toward the category's pixel position.
                                    if (maxBarWidth > 0)
                                    {
                                        double barw = maxBarWidth / thisSeriesOnAxis;
                                        double realWidth = 1 - barw / rc.Width;
                                        if (realWidth < 0)
                                            realWidth = 0;
                                        double realCenter = axisX.Convert(x);
                                        rc.Left = rc.Left + (realCenter - rc.Left) * realWidth;
                                        rc.Width = Math.Min(barw, rc.Width);
                                    }

                                    _Style sty = sstl != null && i == selectedIndex ? sstl : null;
                                    if (altstyle != null && sty == null && y < 0)
                                        sty = altstyle;

                                    if (isRadar)
                                    {
                                        DrawClusteredPieBar(engine, rc, sty, x, clusterOverlap, seriesIndex, new DataPoint(serNum, i, x, y));
                                    }
                                    else
                                    {
                                        RectArea ar = new RectArea(rc);
                                        if (hasSymbols)
                                            DrawCustomSymbol(engine, series, i, 0.5 * (x0 + x1), t1, rc, sty);
                                        else
                                            DrawRect(engine, rc, sty);

                                        // With base values the tag reports the rectangle's top
                                        // edge converted back to data units, instead of y.
                                        if (hasxv)
                                            ar.Tag = new DataPoint(serNum, i, x, axisY.ConvertBack(rc.Top));
                                        else
                                            ar.Tag = new DataPoint(serNum, i, x, y);
                                        HitTester.Add(ar, serNum);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {	// rotated render
                // Rotated mode: values run horizontally, so the origin is clamped to the X axis
                // range.
                if (origin < axisX.GetMin())
                    origin = axisX.GetMin();
                else if (origin > axisX.GetMax())
                    origin = axisX.GetMax();

                // Pixel position of the base line, replaced per point below by the symbol origin
                // or the third value.
                double x0 = axisX.Convert(origin);
                double xMin = axisX.GetMin();
                double yMin = axisY.GetMin();
                double yMax = axisY.GetMax();

                for (int i = 0; i < count; i++)
                {
                    // Same roles as upright mode: x is the category position and y the bar value.
                    double x = ys != null ? ys[i] : i;
                    double y = xs[i];

                    // Same base selection as the upright loop, on the horizontal axis.
                    x0 = axisX.Convert(GetSymbolOrigin(series, origin, i, count));

                    if (hasxv)
                    {
                        double xv = xvs[i];
                        if (DataUtils.IsValid(xv))
                        {
                            x0 = axisX.Convert(xv);
                        }
                    }

                    _Style symStyle = GetSymbolStyle(series, i, count);
                    object pointFill = fillObj, pointStroke = strokeObj;
                    if (symStyle != null)
                    {
                        pointFill = symStyle.Fill;
                        pointStroke = symStyle.Stroke;
                    }

                    engine.SetFill(pointFill);
                    engine.SetStroke(pointStroke);
                    engine.SetStrokeThickness(style.StrokeThickness);
                    engine.SetStrokePattern(style.StrokePattern);
                    if (DataUtils.IsValid(x, y))
                    {
                        if (isStacked)
                        {	// stacked render
                            double t;
                            // Category spans now run vertically and are tested against the Y axis
                            // range.
                            double yt = x - 0.5 * clusterOverlap;
                            double yt1 = x + 0.5 * clusterOverlap;
                            // Draws only when the vertical span overlaps the Y axis range.
                            if ((yt >= yMin || yt1 >= yMin) && (yt <= yMax || yt1 <= yMax))
                            {
                                yt = axisY.Convert(yt);
                                yt1 = axisY.Convert(yt1);
                                double xt = 0;
                                double xt1 = 0;  // horizontal coordinates
                                // Same 100 percent normalization as upright mode.
                                if (isStacked100pc)
                                {
                                    // normalize
                                    if (clusterCount > 1)
                                    {
                                        int seriesGroup = -1;
                                        DataInfo.p_a.TryGetValue(serNum, out seriesGroup);
                                        double t2 = DataInfo.getStackedAbsSum(seriesGroup, x);
                                        y = double.IsNaN(t2) || t2 == 0 ? 0 : y / t2;
                                    }
                                    else
                                    {
                                        double t2 = DataInfo.getStackedAbsSum(x);
                                        y = double.IsNaN(t2) || t2 == 0 ? 0 : y / t2;
                                    }
                                }

                                // Previous stack top, so the tag below records t + y.
                                t = 0;
                                _Rect rc = _Rect.Empty;
                                // Previous top is read before the call, which updates the stored
                                // sum.
                                if (clusterCount > 1)
                                {
                                    Dictionary<int, double> group = null;
                                    int seriesGroup = 0;
                                    Dictionary<int, int> tmp = DataInfo.p_a;
                                    if (tmp != null)
                                        tmp.TryGetValue(serNum, out seriesGroup);
                                    if (y > 0)
                                    {
                                        stackGroupPos.TryGetValue(x, out group);
                                        if (group != null)
                                            group.TryGetValue(seriesGroup, out t);
                                    }
                                    else
                                    {
                                        stackGroupNeg.TryGetValue(x, out group);
                                        if (group != null)
                                            group.TryGetValue(seriesGroup, out t);
                                    }
                                    // The rotated flag makes the helper lay groups out from the
                                    // larger coordinate of the category span.
                                    rc = CalculateGroupStackedRect(axisX, x, y, yt, yt1, serNum, clusterCount, true);
                                }
                                else
                                {
                                    // Positive values extend the stack in one direction and the
                                    // rest in the other, with totals shared across series at the
                                    // same x.
                                    if (y > 0)
                                    {	// handle positive values
                                        stackPos.TryGetValue(x, out t);
                                        xt = axisX.Convert(t);		// handle the log. scale
                                        xt1 = axisX.Convert(t + y);	// handle the log. scale
                                        stackPos[x] = t + y;
                                    }
                                    else
                                    {	// handle negative negative values
                                        stackNeg.TryGetValue(x, out t);
                                        xt = axisX.Convert(t);		// handle the log. scale
                                        xt1 = axisX.Convert(t + y);	// handle the log. scale
                                        stackNeg[x] = t + y;
                                    }

                                    // Horizontal extent from the stack values, vertical extent
                                    // from the category span.
                                    rc = new _Rect(Math.Min(xt, xt1), Math.Min(yt, yt1), Math.Abs(xt1 - xt), Math.Abs(yt1 - yt));
                                }

                                // Trims the bar's height instead of its width to maxBarWidth,
                                // keeping the same center; trace as in upright mode.
                                if (maxBarWidth > 0)
                                {
                                    double realHeight = 1 - maxBarWidth / rc.Height; //avoid the gaps in DataPoint
                                    if (realHeight < 0)
                                        realHeight = 0;
                                    double realCenter = rc.Top + 0.5 * rc.Height;
                                    rc.Top += (realCenter - rc.Top) * realHeight;
                                    rc.Height = Math.Min(maxBarWidth, rc.Height);
                                }

                                RectArea ar = new RectArea(rc);
                                _Style sty = sstl != null && i == selectedIndex ? sstl : null;
                                if (altstyle != null && sty == null && y < 0)
                                    sty = altstyle;
                                // Symbols anchor at the segment's end on the value axis and at the
                                // vertical center.
                                if (hasSymbols)
                                {
                                    DrawCustomSymbol(engine, series, i, xt1, 0.5 * (yt + yt1), rc, sty);
                                }
                                else
                                {
                                    DrawRect(engine, rc, sty);
                                }

                                // Rotated tags list the value first and the category second, the
                                // reverse of upright mode.
                                ar.Tag = new DataPoint(serNum, i, t + y, x);
                                HitTester.Add(ar, serNum);
                            }
                        }
                        else
                        {	// not stacked render
                            // Slot layout is the same as upright mode but along the vertical axis.
                            double yt = x - 0.5 * clusterOverlap + seriesIndex * barWidth;
                            double yt1 = x - 0.5 * clusterOverlap + (seriesIndex + 1) * barWidth;
                            if ((yt >= yMin || yt1 >= yMin) && (yt <= yMax || yt1 <= yMax))
                            {
                                yt = axisY.Convert(yt);
                                yt1 = axisY.Convert(yt1);
                                // Values below the X axis minimum are skipped.
                                if (y >= xMin)
                                {
                                    double t1 = axisX.Convert(y);	// handle the log. scale

                                    // Spans from the base x0 to the value t1 horizontally,
                                    // covering negative values too.
                                    _Rect rc = new _Rect(Math.Min(t1, x0), Math.Min(yt, yt1), Math.Abs(x0 - t1), Math.Abs(yt1 - yt));

                                    // Each series gets maxBarWidth divided by the series count in
                                    // pixels of height, with its top moved toward the category's
                                    // pixel position.
                                    if (maxBarWidth > 0)
                                    {
                                        double barh = maxBarWidth / thisSeriesOnAxis;
                                        double realHeight = 1 - barh / rc.Height; //avoid the gaps in DataPoint
                                        if (realHeight < 0)
                                            realHeight = 0;
                                        double realCenter = axisY.Convert(x); ;
                                        rc.Top += (realCenter - rc.Top) * realHeight;
                                        rc.Height = Math.Min(barh, rc.Height);
                                    }

                                    RectArea ar = new RectArea(rc);

                                    _Style sty = sstl != null && i == selectedIndex ? sstl : null;
                                    if (altstyle != null && sty == null && y < 0)
                                        sty = altstyle;

                                    if (hasSymbols)
                                        DrawCustomSymbol(engine, series, i, t1, 0.5 * (yt + yt1), rc, sty);
                                    else
                                        DrawRect(engine, rc, sty);

                                    // With base values, the tag takes the rectangle's right edge
                                    // converted back to data units.
                                    if (hasxv)
                                        ar.Tag = new DataPoint(serNum, i, axisX.ConvertBack(rc.Right), x);
                                    else
                                        ar.Tag = new DataPoint(serNum, i, y, x);
                                    HitTester.Add(ar, serNum);
                                }
                            }
                        }
                    }
                }
            }

            // Clears the clip so later drawing by other plotters is not limited to this plot area.
            engine.SetClipRect(null);

            // Moves the slot index to the next series on this axis; skipped for mixed-in series
            // and for axes not found.
            if (!isCustomChartType && axisNum >= 0)
                _serSeriesPerAxis[1, axisNum]++;
        }

        #region Adjust Limits
        /// <summary>
        /// Builds one grouped-stack rectangle and advances that group's running top. The series'
        /// group comes from DataInfo.p_a, and tmpIdx is that group's position among the distinct
        /// group numbers. The category span is cut into dCount equal sub-columns. Example, upright:
        /// span 100 to 170 px, dCount 2, tmpIdx 1 give a sub-column from 135, 35 px wide.
        /// </summary>
        _Rect CalculateGroupStackedRect(IAxis axis, double centerx, double y, double start, double end, int serNum, int dCount, bool isRotated = false)
        {
            _Rect resultRct = _Rect.Empty;
            double x_init = 0;
            double x_final = 0;
            double t = 0;

            // A series missing from the map keeps group 0 as set by TryGetValue.
            Dictionary<int, int> gd = DataInfo.p_a;
            int ser = 0;
            gd.TryGetValue(serNum, out ser);
            // Picks which sub-column of the category this group occupies.
            int tmpIdx = gd.Values.Distinct().ToList().IndexOf(ser);

            Dictionary<int, double> group = null;
            // Positive values and all others keep separate tops per category and group, so they
            // stack in opposite directions.
            if (y > 0)
            {
                stackGroupPos.TryGetValue(centerx, out group);
                if (group != null)
                    group.TryGetValue(ser, out t);
                x_init = axis.Convert(t);
                x_final = axis.Convert(t + y);
                // Creates the inner map the first time a category appears.
                if (!stackGroupPos.Keys.Contains(centerx)) stackGroupPos.Add(centerx, new Dictionary<int, double>());
                stackGroupPos[centerx][ser] = t + y;
            }
            else
            {
                stackGroupNeg.TryGetValue(centerx, out group);
                if (group != null)
                    group.TryGetValue(ser, out t);
                x_init = axis.Convert(t);
                x_final = axis.Convert(t + y);
                if (!stackGroupNeg.Keys.Contains(centerx)) stackGroupNeg.Add(centerx, new Dictionary<int, double>());
                stackGroupNeg[centerx][ser] = t + y;
            }
            // Rotated: the segment runs along the value axis and the sub-column is counted from
            // the larger end of the span. Upright: it is counted from the smaller end.
            if (isRotated)
                resultRct = new _Rect(Math.Min(x_init, x_final), Math.Max(start, end) - Math.Abs(end - start) / dCount * (tmpIdx + 1), Math.Abs(x_final - x_init), Math.Abs(end - start) / dCount);
            else
                resultRct = new _Rect(Math.Min(start, end) + Math.Abs(end - start) / dCount * tmpIdx, Math.Min(x_init, x_final), Math.Abs(end - start) / dCount, Math.Abs(x_final - x_init));
            return resultRct;
        }
        #endregion

        #region Render Chart

        /// <summary>
        /// A non-null style overrides the fill and stroke set earlier for the point, for selection
        /// or the alternate style.
        /// </summary>
        private void DrawRect(IRenderEngine engine, _Rect rect, _Style style)
        {
            if (style != null)
            {
                engine.SetFill(style.Fill);
                style.SetStroke(engine);
            }
            DrawRect(engine, rect);
        }

        /// <summary>
        /// Every plain or symbol bar goes through this hook, so overriding it changes how each bar
        /// is drawn.
        /// </summary>
        protected virtual void DrawRect(IRenderEngine engine, _Rect rect)
        {
            engine.DrawRect(rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// The style is applied before the hooks run, so the default rectangle uses it too.
        /// </summary>
        private void DrawCustomSymbol(IRenderEngine engine, ISeries ser, int i, double x, double y, _Rect rect, _Style style)
        {
            if (style != null)
            {
                engine.SetFill(style.Fill);
                style.SetStroke(engine);
            }
            // The default rectangle is drawn only when OnSymbolRendering returns true.
            bool rendered = ser.OnSymbolRendering(engine, i, x, y);
            if (rendered)
            {
                DrawRect(engine, rect);
            }
            // Always called after the rendering step, whether or not the rectangle was drawn.
            ser.OnSymbolRendered(engine, i, x, y);
        }

        /// <summary>
        /// Draws an unstacked radar bar as a wedge from the chart center with radius rect.Height.
        /// The engine must implement IRenderEngine2, or the cast throws.
        /// </summary>
        private void DrawClusteredPieBar(IRenderEngine engine, _Rect rect, _Style style, double x, double barWidth, int clusterIndex, DataPoint dp)
        {
            if (style != null)
            {
                engine.SetFill(style.Fill);
                style.SetStroke(engine);
            }

            IRadarChart rc = RadarChart;

            // Each later slot gets a narrower angular width: barWidth raised to clusterIndex + 1.
            // Example: 0.7 gives 0.7, 0.49 and 0.343 for slots 0, 1 and 2, so the wedges nest
            // around the same category angle.
            double idx = Math.Pow(barWidth, clusterIndex + 1);
            double startAngle = rc.ConvertAngle(x - 0.5 * idx);
            double endAngle = rc.ConvertAngle(x + 0.5 * idx);
            // Reversed charts swap the two angles.
            if (rc.Reversed)
            {
                double tmp = startAngle;
                startAngle = endAngle;
                endAngle = tmp;
            }
            // Sweep is the signed difference of the converted angles.
            double sweepAngle = endAngle - startAngle;

            ((IRenderEngine2)engine).DrawPieSegment(rc.Center.X, rc.Center.Y, rect.Height, startAngle, sweepAngle);
            // The hit area uses the same geometry as the drawn wedge, tagged with the point.
            PieSegmentHitArea seg = new PieSegmentHitArea(rc.Center, rect.Height, startAngle, sweepAngle);
            seg.Tag = dp;
            HitTester.Add(seg, dp.SeriesIndex);
        }

        private void DrawClusteredDonutBar(IRenderEngine engine, _Rect rect, _Style style, double x, double barWidth, DataPoint dp)
        {
            if (style != null)
            {
                engine.SetFill(style.Fill);
                style.SetStroke(engine);
            }

            IRadarChart rc = RadarChart;

            // The whole cluster width becomes the angular span, centered on the category.
            double startAngle = rc.ConvertAngle(x - 0.5 * barWidth);
            double endAngle = rc.ConvertAngle(x + 0.5 * barWidth);

            double sweepAngle = endAngle - startAngle;

            double cx = rc.Center.X;
            double cy = rc.Center.Y;

            // Radii are the distances from the center's y to the rectangle's edges. Example:
            // center y 200, top 80 and bottom 150 give outer 120 and inner 50.1.
            double outerRadius = cy - rect.Top;
            double innerRadius = cy - rect.Bottom + 0.1;

            ((IRenderEngine2)engine).DrawDonutSegment(cx, cy, outerRadius, innerRadius, startAngle, sweepAngle);
            // The hit area matches the drawn ring segment and carries the point with its
            // cumulative value.
            DonutSegmentHitArea seg = new DonutSegmentHitArea(rc.Center, outerRadius, innerRadius, startAngle, sweepAngle);
            seg.Tag = dp;
            HitTester.Add(seg, dp.SeriesIndex);
        }

        #endregion
    }
}
