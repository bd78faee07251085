using System;
using System.Collections.Generic;
using System.Text;

namespace C1.Chart.Plotters
{
    /// <summary>
    /// Renders a <see cref="ChartType.Histogram"/>.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class HistogramPlotter : BasePlotter
    {
        #region fields

        const double _interv = 1; //default values
        double _baseline;

        Dictionary<ISeries, double> dict = new Dictionary<ISeries, double>();
        #endregion
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramPlotter"/> class.
        /// </summary>
        /// <param name="chart">The <see cref="IChart"/> owner.</param>
        /// <param name="info">The <see cref="DataInfo"/> object.</param>
        public HistogramPlotter(IChart chart, DataInfo info)
            : base(chart, info)
        {
        }

        #endregion

        #region public

        /// <summary>
        /// Clears the plotting area (preparing to redraw).
        /// </summary>
        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Adjusts axis limits before plotting actually occurred (for functions like 'auto-min/max').
        /// </summary>
        /// <param name="plotRect">The plot rectangle.</param>
        /// <returns>
        /// The updated <see cref="_Rect"/>.
        /// </returns>
        public override _Rect AdjustLimits(_Rect plotRect)
        {
            var chart = Chart;

            // read actual data values (assuming Y properties)
            double minX = DataInfo.getMinX();
            double minY = DataInfo.getMinY();
            double maxX = DataInfo.getMaxX();
            double maxY = DataInfo.getMaxY();
            double delta = DataInfo.getDeltaX();
            if (delta <= 0)
                delta = _interv;

            // find baseline and length of bars 
            var lofs = chart.ChartType == ChartType.Histogram ? 0.0 : 0.5;
            if (chart.IsRotated())
            {

                _baseline = double.IsNaN(chart.AxisY.Origin) ? 0.0 : chart.AxisY.Origin;
                // On a log axis the baseline is not folded into the range, since extending to a
                // zero baseline could not be shown.
                if (double.IsNaN(chart.AxisY.LogBase))
                {
                    if (_baseline > maxY)
                        maxY = _baseline;
                    else if (_baseline < minY)
                        minY = _baseline;
                }
                // The width gets one extra delta so the last bar, which spans x to x+delta, fits
                // inside the limits.
                return new _Rect(minY, minX - lofs * delta, maxY - minY, maxX - minX + delta);
            }

            _baseline = double.IsNaN(chart.AxisX.Origin) ? 0.0 : chart.AxisX.Origin;
            if (double.IsNaN(Chart.AxisY.LogBase))
            {
                if (_baseline > maxY)
                    maxY = _baseline;
                else if (_baseline < minY)
                    minY = _baseline;
            }
            return new _Rect(minX - lofs * delta, minY, maxX - minX + delta, maxY - minY);
        }
		
        /// <summary>
        /// Get origin to draw a range histogram symbol.
        /// </summary>
        /// <param name="ser">Series containing the symbol rendered for the given data point.</param>
        /// <param name="origin">The default origin position.</param>
        /// <param name="i">Index of the data point in the series.</param>
        /// <param name="len">Total number of data points in the series.</param>
        /// <returns>The new origin position.</returns>
        public virtual double GetSymbolOrigin(ISeries ser, double origin, int i, int len)
        {
            return origin;
        }

        /// <summary>
        /// Gets the symbol style for a data point.
        /// </summary>
        /// <param name="ser">Series containing the symbol rendered for the givend data point.</param>
        /// <param name="i">Index of the data point in the series.</param>
        /// <param name="len">Total number of data points in the series.</param>
        /// <returns>The symbol style.</returns>
        public virtual _Style GetSymbolStyle(ISeries ser, int i, int len)
        {
            if (ser is IHistogramSeries || ser is IRangedHistogramSeries)
                return null;
            return ((IStyleProvider)ser).GetStyle("Symbol");
        }

        /// <summary>
        /// Actually renders the specified <see cref="XYDataSeries"/> on the provided <see cref="IRenderEngine"/>.
        /// </summary>
        /// <param name="engine">The <see cref="IRenderEngine"/>.</param>
        /// <param name="series">The <see cref="XYDataSeries"/> to render.</param>
        public override void PlotSeries(IRenderEngine engine, ISeries series)
        {
            #region prepare

            // check for interface IHistogramSeries
            var definedType = series.ChartType ?? (Chart != null ? (ChartType?)Chart.ChartType : null);
            if (definedType != ChartType.Histogram && definedType != ChartType.RangedHistogram)
                return;
            if ((definedType == ChartType.RangedHistogram) && !(series is IRangedHistogramSeries))
                return;

            // prepare data
            var hser = getHistogram(series);
            bool fPoly = false;
            bool fCurve = false;
            if (definedType != ChartType.RangedHistogram)
            {
                var ha = hser.HistogramAppearance;
                // The flag tests mask the appearance with AND, so a combined value of Histogram
                // and FrequencyPolygon sets both flags.
                fCurve = (ha & HistogramAppearance.Histogram) == HistogramAppearance.Histogram;
                fPoly = (ha & HistogramAppearance.FrequencyPolygon) == HistogramAppearance.FrequencyPolygon;
            }

            var hr = definedType == ChartType.RangedHistogram ? (IDistributionSeries)series : hser;

            // custom X labels
            double[] values = GetValues(series, 1, dict);

            string[] xlabels = definedType == ChartType.RangedHistogram ? ((IRangedHistogramSeries)hr).GetXLabels() : null;
            // Each value is paired with the label at the same index, so xlabels must be at least
            // as long as values. A repeated value makes Dictionary.Add throw.
            if (values != null && values.Length != 0 && xlabels != null && xlabels.Length != 0)
            {
                Dictionary<double, string> labels = new Dictionary<double, string>();
                for (int i = 0; i < values.Length; i++)
                {
                    labels.Add(values[i], xlabels[i]);
                }

                IAxis x = series.AxisX == null ? series.Chart.AxisX : series.AxisX;
                IAxis y = series.AxisY == null ? series.Chart.AxisY : series.AxisY;

                // On a rotated chart the categories run along the Y axis, so the labels go there.
                if (series.Chart.IsRotated())
                {
                    y.CustomLabels = labels;
                }
                else
                {
                    x.CustomLabels = labels;
                }
            }

           
            // series index
            int si = Chart.Series.IndexOf(series);

            // bar width, same as spacing between bars
            double width = 1;

            // offset!! where 0 is horizontal, +/-1 in bar widths
            double ofs = 0;

            // axes
            var xAxis = GetAxisX(series);
            var yAxis = GetAxisY(series);

            // spacing bar width (in plot units)
            var delta = width;

            // x-values
            double[] xv = GetValues(series, 0, dict);

            // y-values
            double[] yv = GetValues(series, 1, dict);

            if (xv == null)
                return; // invalid data or nothing to plot!!
            // fix timespan/datetime data
            xv = TransformValues(xv, AxisType.Y, series); // this is the depth axis
            yv = TransformValues(yv, AxisType.X, series); // this is the category axis

            var sri = Chart.Series.IndexOf(series);
            var sStyle = GetStyle(series); // get the style, non-selected
            var syStyle = GetSelectedSymStyle(series); // get the style, selected
            if (syStyle != null && syStyle.Fill == null)
                syStyle.Fill = Chart.GetColor(sri);
            var saltStyle = ((IStyleProvider)series).GetStyle("AltStyle");
            int sstyle = GetSelectedIndex(series);
            var clr = sStyle.Stroke;
            var fclr = sStyle.Fill;
            if (clr == null && fclr == null)
            {
                // if both are not present use one color for the entire series
                clr = fclr = Chart.GetColor(sri);
                fclr = AddTransparency(fclr);
            }
            else if (fclr == null && IsSelected(series))
            {
                // the only time no fill is present is when the line is selected, we want it transparent
                fclr = Chart.GetColor(sri);
                fclr = AddTransparency(fclr);
            }
            var th = sStyle.StrokeThickness;
            int len = xv.Length; // lengths of both must be same!!
            if (yv != null)
                len = Math.Min(len, yv.Length);

            var baseline = this._baseline;

            // calculation for frequency polygon and normal...
            var frqXArr = new List<double>();
            var frqYArr = new List<double>();
            // A NaN bin width means the width was computed during binning. It is then read from
            // the cache filled by GetValues, and stays 0 if no entry exists.
            var area = hr.BinWidth;
            if (double.IsNaN(area))
            {
                dict.TryGetValue(series, out area);
            }
            if (definedType == ChartType.Histogram)
            {
                // Only non-ranged histograms scale bars by the bin width. Ranged bars keep unit
                // width and are centered on their value.
                delta *= area; // non-ranged histogram always assume unit width
                width *= area;
            }

            // determine whether the data point uses symbols
            bool hasCustomSymbol = series.HasCustomSymbol;
            bool bRotated = Chart.IsRotated();

            #endregion


            _Rect clipRegion = GetClipRect(xAxis, yAxis);
            engine.SetClipRect(clipRegion);

            #region draw it

            double minBarLeft = double.MaxValue, maxBarRight = double.MinValue, maxBarBottom = double.MinValue, minBarTop = double.MaxValue; // ranged Bar max left n right
            if (!bRotated) // vertical bars
            {
                // The baseline is clamped to the visible value range, so bars never extend past
                // the plot edge toward an off-screen origin.
                if (baseline < yAxis.GetMin())
                    baseline = yAxis.GetMin();
                else if (baseline > yAxis.GetMax())
                    baseline = yAxis.GetMax();
                double Y0 = yAxis.Convert(baseline);
                double xmin = xAxis.GetMin();
                double xmax = xAxis.GetMax();
                for (int i = 0; i < len; i++)
                {
                    double xx = yv != null ? yv[i] : i;
                    double yy = xv[i];
                    // Polygon vertices sit at bin centers, i.e. the bin start plus half the bin
                    // width.
                    frqXArr.Add(xAxis.Convert(xx + area / 2));
                    frqYArr.Add(yAxis.Convert(yy));
                    // get the point-specific style
                    var syi = GetSymbolStyle(series, i, len);
                    if (syi != null)
                    {
                        // A point style replaces the running colors only when it sets a color.
                        // Once replaced, the colors carry over to the following points.
                        if (syi.Fill != null || syi.Stroke != null)
                        {
                            fclr = syi.Fill;
                            clr = syi.Stroke;
                            th = syi.StrokeThickness;
                        }
                    }

                    // draw
                    Y0 = yAxis.Convert(GetSymbolOrigin(series, baseline, i, len)); // transform to pixel?
                    engine.SetFill(fclr);
                    engine.SetStroke(clr);
                    engine.SetStrokeThickness(th);
                    if (fCurve || definedType == ChartType.RangedHistogram)
                    {
                        if (DataUtils.IsValid(xx, yy))
                        {
                            var off = definedType == ChartType.Histogram ? 0.0 : -0.5 * width;
                            double x0 = xx + off;
                            double x1 = xx + off + delta;

                            // A bar is skipped only when both of its edges are on the same side
                            // outside the axis range. A partly visible bar is still drawn and
                            // clipped.
                            if (x0 < xmin && x1 < xmin) { continue; } // clip xstart, xend
                            if (x0 > xmax && x1 > xmax) { continue; } // clip xstart, xend

                            x0 = xAxis.Convert(x0);
                            x1 = xAxis.Convert(x1);

                            if (!DataUtils.IsValid(x0) || !DataUtils.IsValid(x1)) { continue; }

                            var yval = yAxis.Convert(yy);
                            var rect = new _Rect(Math.Min(x0, x1), Math.Min(yval, Y0), Math.Abs(x1 - x0), Math.Abs(Y0 - yval));
                            // The bar is narrowed to ofs pixels, pulled toward its value position.
                            // With ofs at 0 this branch never runs.
                            if (ofs > 0)
                            { // trim to rect width
                                var wFix = ofs; // fixed width
                                var wPer = 1 - wFix / rect.Width; // percentage of original, need adjust
                                if (wPer < 0) wPer = 0;
                                var xFix = xAxis.Convert(xx);
                                rect.Left += (xFix - rect.Left) * wPer; // scale!!!
                                rect.Width = Math.Min(wFix, rect.Width);
                            }

                            var ha = new RectArea(rect);

                            // selected symbol style
                            var si2 = (syStyle != null) && (i == sstyle) ? syStyle : null; // selected style

                            // Negative values use the alternate style unless the point is the
                            // selected one.
                            if (saltStyle != null && si2 == null && yy < 0)
                                si2 = saltStyle;

                            if (hasCustomSymbol)
                                RenderRect(engine, series, i, 0.5 * (x0 + x1), yval, rect, si2);
                            else
                                DrawRect(engine, rect, si2);
                            // The union of drawn bar bounds becomes the frame for the normal
                            // curve.
                            if (maxBarBottom < rect.Bottom)
                                maxBarBottom = rect.Bottom; // for normal curve maximum calculation
                            if (minBarLeft > rect.Left)
                                minBarLeft = rect.Left;     // for normal curve maximum calculation
                            if (maxBarRight < rect.Right)
                                maxBarRight = rect.Right;   // for normal curve maximum calculation
                            if (minBarTop > rect.Top)
                                minBarTop = rect.Top;       // for normal curve maximum calculation                        
                            ha.Tag = new DataPoint(si, i, xx, yy);
                            HitTester.Add(ha, si);
                        }
                    }
                }
            }
            else // draw horizontal bars
            {
                if (baseline < xAxis.GetMin())
                    baseline = xAxis.GetMin();
                else if (baseline > xAxis.GetMax())
                    baseline = xAxis.GetMax();
                double X0 = xAxis.Convert(baseline);
                double ymin = yAxis.GetMin();
                double ymax = yAxis.GetMax();
                for (int i = 0; i < len; i++) // single bar
                {
                    double xx = yv != null ? yv[i] : i; // x is category (depth)
                    double yy = xv[i]; // y is value in category
                    frqXArr.Add(xAxis.Convert(yy));
                    frqYArr.Add(yAxis.Convert(xx + area / 2));
                    // get the point-specific style
                    X0 = xAxis.Convert(GetSymbolOrigin(series, baseline, i, len)); // transform to pixel?
                    var syi = GetSymbolStyle(series, i, len);
                    if (syi != null)
                    {
                        // Unlike the vertical branch, a point style here always replaces both
                        // colors, even when they are null. The stroke thickness stays at the
                        // series value.
                        fclr = syi.Fill;
                        clr = syi.Stroke;
                    }
                    engine.SetFill(fclr);
                    engine.SetStroke(clr);
                    engine.SetStrokeThickness(sStyle.StrokeThickness);
                    if (fCurve || definedType == ChartType.RangedHistogram)
                    {
                        if (DataUtils.IsValid(xx) && DataUtils.IsValid(yy))
                        {
                            var off = definedType == ChartType.Histogram ? 0.0 : -0.5 * width;
                            double y0 = xx + off;
                            double y1 = xx + off + delta;

                            if (y0 < ymin && y1 < ymin) { continue; } // clip ystart, yend
                            if (y0 > ymax && y1 > ymax) { continue; } // clip ystart, yend

                            y0 = yAxis.Convert(y0);
                            y1 = yAxis.Convert(y1);

                            var xval = xAxis.Convert(yy);
                            var rect = new _Rect(Math.Min(xval, X0), Math.Min(y0, y1), Math.Abs(X0 - xval), Math.Abs(y1 - y0));
                            // now enhance rect height
                            if (ofs > 0)
                            { // trim to rect width
                                var wFix = ofs; // fixed width
                                var wPer = 1 - wFix / rect.Height; // percentage of original, need adjust
                                if (wPer < 0) wPer = 0;
                                var xFix = yAxis.Convert(xx);
                                rect.Top += (xFix - rect.Top) * wPer; // scale!!!
                                rect.Height = Math.Min(wFix, rect.Height);
                            }
                            var ha = new RectArea(rect);

                            // selected symbol style
                            var si2 = (syStyle != null) && (i == sstyle) ? syStyle : null; // selected style                        

                            if (saltStyle != null && si2 == null && yy < 0)
                                si2 = saltStyle;

                            if (hasCustomSymbol)
                                RenderRect(engine, series, i, xval, 0.5 * (y0 + y1), rect, si2);
                            else
                                DrawRect(engine, rect, si2);
                            if (maxBarBottom < rect.Bottom)
                                maxBarBottom = rect.Bottom; // for normal curve maximum calculation
                            if (minBarLeft > rect.Left)
                                minBarLeft = rect.Left;     // for normal curve maximum calculation
                            if (maxBarRight < rect.Right)
                                maxBarRight = rect.Right;   // for normal curve maximum calculation
                            if (minBarTop > rect.Top)
                                minBarTop = rect.Top;       // for normal curve maximum calculation
                            ha.Tag = new DataPoint(si, i, yy, xx);
                            HitTester.Add(ha, si);
                        }
                    }
                }
            }
            #endregion

            #region draw frequency polygon

            if (fPoly)
            {
                var sty = getStyle(series, hser, "FrequencyPolygon");
                // The default color index is Series.Count, which is one past the last series, so
                // the polygon color differs from every series color.
                clr = sty.Stroke == null ? Chart.GetColor(Chart.Series.Count) : sty.Stroke;
                engine.SetStroke(clr);
                engine.SetStrokeThickness(sty.StrokeThickness);
                // yv is indexed here without a null check, so the frequency polygon relies on
                // binned position data being present.
                for (int i = 0; i < len; i++)
                {
                    DataPoint p = new DataPoint(si, i, yv[i], xv[i]);
                    IHitArea ar = new CircleArea(new _Point(frqXArr[i], frqYArr[i]), 0.5 * sStyle.StrokeThickness);
                    ar.Tag = p;
                    HitTester.Add(ar, si);
                }
                engine.DrawLines(frqXArr.ToArray(), frqYArr.ToArray());
                this.HitTester.Add(new LinesArea(frqXArr, frqYArr), si);
            }
            #endregion

            #region draw normal curve

            // The curve needs a bar extent that is not empty, so it is skipped when no bar was
            // drawn.
            if (definedType != ChartType.RangedHistogram && fCurve && maxBarRight > minBarLeft && maxBarBottom > minBarTop)
            {
                var sty = getStyle(series, hser, "NormalCurve");
                if (sty != null)
                {
                    engine.SetStroke(sty.Stroke == null ? Chart.GetColor(si) : sty.Stroke);
                    engine.SetStrokeThickness(sty.StrokeThickness);
                    drawNormalCurve(engine, new _Rect(minBarLeft, minBarTop, maxBarRight - minBarLeft, maxBarBottom - minBarTop), bRotated);
                }
            }
            #endregion

            // clear clipping
            engine.SetClipRect(null);
        }

        private void DrawRect(IRenderEngine engine, _Rect bounds, _Style style)
        {
            if (style != null)
            {
                engine.SetStroke(style.Stroke);
                engine.SetFill(style.Fill);
                engine.SetStrokeThickness(style.StrokeThickness);
            }
            engine.DrawRect(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
        }

        private void RenderRect(IRenderEngine engine, ISeries series, int pointIndex, double x, double y, _Rect bounds, _Style symbolStyle)
        {
            if (symbolStyle != null)
            {
                engine.SetStroke(symbolStyle.Stroke);
                engine.SetFill(symbolStyle.Fill);
                engine.SetStrokeThickness(symbolStyle.StrokeThickness);
            }
            // The series rendering hook can veto the default rectangle. The rendered callback
            // still runs either way.
            if (series.OnSymbolRendering(engine, pointIndex, x, y))
                engine.DrawRect(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
            series.OnSymbolRendered(engine, pointIndex, x, y);
        }
        #endregion

        #region private

        void drawNormalCurve(IRenderEngine dc, _Rect rect, bool rotated = false)
        {
            double wd = 0;
            double ori = 0;
            double height = 0;
            double top = 0;
            // The standard normal peak is 1/sqrt(2*pi), about 0.399, so the factor 2.5 scales the
            // peak to roughly the full bar height. For example, 100 pixels of bars give a curve
            // peak of about 99.7 pixels.
            double bornum = 2.5 / Math.Sqrt(2 * Math.PI);
            if (rotated)
            {
                bornum *= rect.Width;
                wd = rect.Height;
                ori = rect.Left;
                top = rect.Top;
            }
            else
            {
                bornum *= rect.Height;
                wd = rect.Width;
                ori = rect.Bottom;
                top = rect.Left;
            }
            height = top + wd;
            // At one pixel or less there are too few samples for the first and last fixed points
            // plus a middle, so nothing is drawn.
            int n = (int)Math.Floor(wd);
            if (n > 1) // draw only if delta is larger than 1
            {
                double[] valy = new double[n];
                double[] valx = new double[n];
                valy[0] = top;
                valx[0] = ori;
                valy[n - 1] = height = height - 1;
                valx[n - 1] = ori;
                // The 8 units of sigma are spread over wd pixels. With wd = 200, each step
                // advances 0.04 sigma.
                double mul = 8.0 / wd;
                double start = -4;
                double temp = 0;
                double y;
                int hwd = 1, cnt = n - 2;
                // Each pass fills one point from the front and its mirror from the back, so the
                // curve is symmetric. The loop stops when the two ends meet in the middle.
                while (height > top)
                {
                    start = start + mul;
                    temp = bornum * Math.Exp(-0.5 * start * start);
                    if (rotated)
                        temp = -temp;
                    y = ori - temp;
                    valy[hwd] = ++top;
                    valx[hwd++] = y;
                    valy[cnt] = height = height - 1;
                    valx[cnt--] = y;
                }
                if (rotated)
                    dc.DrawLines(valx, valy);
                else
                    dc.DrawLines(valy, valx);
            }
        }


        /// <summary>
        /// Calculates values of data array depending on histogramBinWidth and HistograzmCumulativeMode.
        /// </summary>
        /// <returns>Calculated values of Y axis.</returns>
        public static double[] GetValues(ISeries series, int dim, Dictionary<ISeries, double> dict = null)
        {
            // Series that already carry histogram data, or that set their own chart type, are
            // returned unbinned. Other series get their Y values binned here using the chart-level
            // options.
            if (series is IHistogramSeries || series.ChartType != null)
                return series.GetValues(dim);
            double[] yVals = series.GetValues(1);
            var hc = new HistogramCalculator();
            hc.CumulativeMode = series.Chart.GetOption<bool>("HistogramCumulativeMode", false);
            hc.BinWidth = series.Chart.GetOption<double>("HistogramBinWidth", double.NaN);
            hc.Calculate(yVals, yVals, ChartType.Histogram, null);
            if (dict != null)
            {
                // The computed bin width is cached per series so PlotSeries can use it as the bar
                // width when the series reports NaN.
                dict[series] = hc.BinWidth;
            }
            // Dimension 0 is the bin heights, either cumulative or plain, and dimension 1 is the
            // bin positions. Any other dimension gives null.
            if (dim == 0)
                return hc.CumulativeMode ? hc.CumulativeValues : hc.YVals;
            else if (dim == 1)
                return hc.XVals;
            return null;
        }

        IHistogramSeries getHistogram(ISeries series)
        {
            var hser = series as IHistogramSeries;
            if (hser == null)
                hser = new HistogramSeriesAdapter(series);
            return hser;
        }

        _Style getStyle(ISeries ser, IHistogramSeries psh, string style)
        {
            var hd = psh as HistogramSeriesAdapter;
            if (hd != null)
            {
                if (style == "NormalCurve")
                {
                    // For adapted series the curve shows only when the chart option allows it, and
                    // it prefers the alternate style.
                    if (hd.ShowNormalCurve)
                    {
                        var stormal = ((IStyleProvider)ser).GetStyle("AltStyle");
                        if (stormal == null)
                            stormal = ((IStyleProvider)ser).GetStyle(null);
                        return stormal;
                    }
                    return null;
                }
                else if (style == "FrequencyPolygon")
                {
                    var stormal = ((IStyleProvider)ser).GetStyle(null);
                    if (stormal.Stroke == null)
                        stormal.Stroke = Chart.GetColor(Chart.Series.IndexOf(ser));
                    return stormal;
                }
            }
            return ((IStyleProvider)ser).GetStyle(style);
        }
        #endregion
    }
}
