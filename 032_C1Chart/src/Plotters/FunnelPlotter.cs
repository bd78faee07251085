/*
 * Draws the first series of the chart as a funnel, or as a stack of centred rectangles, with one
 * segment per data point. AdjustLimits only reports the data extents. PlotSeries clamps the neck
 * options to the range 0 to 1, then walks the points from top to bottom and advances a running
 * position (plotX, plotY, plotW) as each segment is drawn. In funnel mode each segment's area is
 * proportional to its value; m_calctR and m_calctArea solve for how far the sloped part of the
 * outline reaches. drawSymStyle sets the colors for each segment before it is drawn.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart.Plotters
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FunnelPlotter : ColumnPlotter
  {
    public FunnelPlotter(IChart chart, DataInfo dataInfo) :  base(chart, dataInfo)
    {
    }

    /// <summary>
    /// The limits are the raw data extents from DataInfo, swapped for rotated charts; no padding is
    /// added.
    /// </summary>
    public override _Rect AdjustLimits(_Rect plotRect)
    {
      var di = DataInfo;
      var xMin = di.getMinX();
      var yMin = di.getMinY();
      var xMax = di.getMaxX();
      var yMax = di.getMaxY();
      if (Chart.IsRotated())
        return new _Rect(yMin, xMin, yMax - yMin, xMax - xMin);
      return new _Rect(xMin, yMin, xMax - xMin, yMax - yMin);
    }

    public override void PlotSeries(IRenderEngine engine, ISeries series)
    {
        /*
        Funnel charts typically display stages of a sales pipeline and show 
        potential revenue for each stage. Thus, data only needs two arrays: stages and revenue. 
        The first data series is used to provide data for the funnel chart.
        */

        var si = Chart.Series.IndexOf(series);
        // Only the series at index 0 is drawn; every later series returns here.
        if (si > 0)
            return;

        var algn = Chart.GetOption("Neck"); // ignored. Always top.

        var vy = series.GetValues(1); // stages
        var vx = series.GetValues(0); // revenue

        # region Calculate values

        var pr = this.Chart.GetPlotRect();

        // Neck width and height are fractions of the plot area, clamped to the range 0 to 1.
        var neckw = GetOption<double>("FunnelNeckWidth");
        neckw = Math.Max(Math.Min(1, neckw), 0);

        var neckh = GetOption<double>("FunnelNeckHeight");
        neckh = Math.Max(Math.Min(1, neckh), 0);

        var funtype = (FunnelChartType)Chart.GetOption("FunnelType");
        
        var neckOutW = neckw * pr.Width; // Absolute neck out width.
        var bYRev = Chart.AxisY.Reversed;

        if (vx == null)
            return;

        // A zero neck width is replaced by 1 pixel, because segment heights in the neck are
        // computed as area divided by this width.
        neckOutW = neckOutW != 0 ? neckOutW : 1;
        double plotX = pr.Left;
        double plotY = pr.Top;
        double plotW = pr.Width;
        double plotH = pr.Height;

        #region Data initialization

        // The point count is the shorter of the two arrays; without stages, the point index is
        // used instead.
        var len = vx.Length;
        if (vy != null)
            len = Math.Min(len, vy.Length);
        
        // The total counts only valid values and serves as the denominator for each segment's
        // share of the area.
        double totalv = 0;
        for (var i = 0; i < len; i ++)
            totalv += DataUtils.IsValid(vx[i]) ? vx[i] : 0;
        #endregion

        #endregion
        #region Plotting

        double rOS, rW, rJoinY, rJoinDelta;

        var selIdx = GetSelectedIndex(series);
        var selSS = GetSelectedSymStyle(series);
        var altStyle = ((IStyleProvider)series).GetStyle("AltStyle");
        var style = GetStyle(series);
        // In rectangle mode every row has the same height, plotH/len. Rows are centred under the
        // previous row, and their width is scaled so that the largest value fills the plot width.
        if (funtype == FunnelChartType.Rectangle)
        {
            neckw = plotH / len;
            neckOutW = plotW;

            double? unitW = null;
            for (var i = 0; i < len; i++)
            {
                // A reversed Y axis walks the data from last to first, so the top row shows the
                // last point.
                var j = bYRev ? len - i - 1 : i;
                var yy = vy != null ? vy[j] : j;
                var xx = vx[j];

                drawSymStyle(engine, style, selSS, altStyle, xx, j, selIdx);

                if (DataUtils.IsValid(yy) && DataUtils.IsValid(xx))
                {
                    // The scale is computed once, at the first valid row. Rows with invalid values
                    // are skipped without advancing plotY, so they leave no gap.
                    if (unitW == null)
                        unitW = (plotW / vx.Max());
                    var cw = unitW.Value * xx;
                    // Each row is centred under the previous one. Example: width 300 and maximum
                    // 100 make value 100 span 300 pixels; a following value of 50 spans 150
                    // pixels, and plotX moves right by 75.
                    plotX += (neckOutW - cw) / 2;
                    engine.DrawRect(plotX, plotY, cw, neckw);
                    var rr = new ShapeHitArea(new _Point(plotX, plotY), cw, neckw, cw, neckw, false);
                    plotY += neckw;
                    neckOutW = cw;

                    rr.Tag = new DataPoint(si, j, yy, xx);
                    this.HitTester.Add(rr, si);
                }
            }
        }
        else
        {
            // rOS is the neck's left edge, rJoinY is where the sloped sides meet the neck, and
            // rJoinDelta is how far each side moves inward per pixel of height. Example: a 400×300
            // plot with neck width 0.25 and neck height 0.4 gives rOS = left+150, rJoinY = top+180
            // and rJoinDelta ≈ 0.833.
            rOS = plotX + plotW * (1 - neckw) / 2; // Start with center.
            rJoinY = plotY + plotH * (1 - neckh);
            rJoinDelta = (1 - neckw) * plotW / 2 / ((plotH) * (1 - neckh));

            // A neck height of 1 leaves no sloped part, so the slope is not finite. The whole
            // funnel then starts at the neck, and every segment takes the rectangle branch.
            if (double.IsNaN(rJoinDelta) || double.IsInfinity(rJoinDelta))
            {
                // Putting the whole picture to the neck and discontinue.
                plotW = neckOutW;
                plotX = rOS;
                plotY = rJoinY;
            }

            // The cylinder volume, from the top to the bottom.
            var vol = (pr.Width * neckw * pr.Height) + (pr.Width * (1 - neckw) / 2 * pr.Height * (1 - neckh));

            // vol is the area of the whole funnel outline: the neck column over the full height
            // plus the two side triangles of the sloped part. Each valid point gets a share of it
            // equal to its share of totalv.
            for (var i = 0; i < len; i++)
            {
                var yy = vy != null ? vy[i] : i;
                var xx = vx[i];
                double[] x = null, y = null;

                drawSymStyle(engine, style, selSS, altStyle, xx, i, selIdx);

                if (DataUtils.IsValid(yy) && DataUtils.IsValid(xx))
                {
                    IHitArea rect;
                    var dv = vol * xx / totalv; // top-down

                    // While the current width exceeds the neck, the segment starts in the sloped
                    // part.
                    if (plotW > neckOutW)
                    {
                        // Side joint
                        rW = m_calctR(plotW, dv, rJoinDelta);
                        // If height overlaping neck height, side does not join, then calculate not joint path.
                        if (plotY + rW < rJoinY)
                        {
                            // The segment is a trapezoid whose width shrinks by borderW on each
                            // side. The running left edge and width move inward for the next
                            // segment.
                            var borderW = rJoinDelta * rW;
                            x = new[] {plotX, plotX + borderW, plotX + plotW - borderW, plotX + plotW};

                            // For a reversed Y axis, y coordinates are mirrored inside the plot
                            // rectangle, so the funnel narrows upward from the bottom.
                            double baseLine = plotY;
                            if (bYRev)
                                baseLine = pr.Bottom - plotY + pr.Top;

                            y = bYRev
                                    ? new[] {baseLine, baseLine - rW, baseLine - rW, baseLine}
                                    : new[] {plotY, plotY + rW, plotY + rW, plotY};
                            rect = new ShapeHitArea(new _Point(plotX, bYRev ? baseLine - rW : plotY),
                                plotW, rW, plotW - borderW*2, 0, bYRev);
                            // total != neck bottom's width, modify neck out width.
                            plotW -= 2*borderW;
                            plotX += borderW;
                            plotY += rW;
                        }
                        else
                        {
                            // The segment crosses into the neck. The sloped part down to rJoinY
                            // takes its area, and the rest becomes a rectangle of height delta
                            // inside the neck, which gives a six-point outline.
                            rW = rJoinY - plotY;
                            var borderW = rJoinDelta*rW; // Out neck section's width given height neck out width.
                            dv -= m_calctArea(plotW, rJoinDelta, rW);
                            
                            var delta = dv/neckOutW;
                            var ys = plotY;
                            if (bYRev)
                                ys = pr.Bottom - plotY + pr.Top;

                            x = new[] { plotX, plotX + borderW, plotX + borderW, plotX + borderW + neckOutW, plotX + borderW + neckOutW, plotX + plotW };
                            y = bYRev
                                    ? new[] { ys, ys - rW, ys - rW - delta, ys - rW - delta, ys - rW, ys }
                                    : new[] { plotY, plotY + rW, plotY + rW + delta, plotY + rW + delta, plotY + rW, plotY };
                            rect = new ShapeHitArea(new _Point(plotX, bYRev ? ys - rW - delta : plotY),
                                plotW, rW + delta, neckOutW, delta, false);
                            // From here on the width equals the neck width, so later segments take
                            // the rectangle branch.
                            plotW = neckOutW;
                            plotX += borderW;
                            plotY = plotY + rW + delta;
                        }
                        engine.DrawPolygon(x, y);
                    }
                    else
                    {
                        // Inside the neck, each segment is a rectangle whose height is its area
                        // divided by the neck width. The reversed case mirrors the top edge and
                        // subtracts the height, so the rectangle grows upward.
                        var delta = dv / neckOutW;
                        var yOffset = plotY;
                        if (bYRev)
                            yOffset = pr.Bottom - plotY + pr.Top - delta;

                        engine.DrawRect(plotX, yOffset, plotW, delta);
                        rect = new ShapeHitArea(new _Point(plotX, yOffset), neckOutW, delta, neckOutW, delta, false);
                        plotY += delta;
                    }

                    rect.Tag = new DataPoint(si, i, yy, xx);
                    this.HitTester.Add(rect, si);
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Area of a slice of height h whose sides move inward by dRatio per unit height, starting from
    /// width wAll. This equals wAll*h - dRatio*h².
    /// </summary>
    private double m_calctArea(double wAll, double dRatio, double h)
    {
      var w = dRatio*h;
      return w*h + (wAll - 2*w)*h;
    }

    /// <summary>
    /// Solves dRatio*h² - wAll*h + area = 0 for the smaller root: the slice height that encloses
    /// the given area. Example: wAll 400, ratio 5/6 and area 20000 give about 56.7. A negative
    /// discriminant is clamped to 0, which gives the height where the sides would meet.
    /// </summary>
    private double m_calctR(double wAll, double area, double nRatio)
    {
      var x = Math.Pow(wAll/2/nRatio, 2) - area/nRatio;
      return wAll/2/nRatio - Math.Sqrt(x >= 0 ? x : 0);
    }

    /// <summary>
    /// The series style's stroke and fill apply, with the palette color for the point index as the
    /// fallback, so each segment can get its own color. The selected style overrides them for the
    /// selected index; otherwise the alternate style applies to negative values.
    /// </summary>
    private void drawSymStyle(IRenderEngine engine, _Style style, _Style symStyle, _Style altStyle, double xval, int i, int selIdx)
    {
        object stroke = style != null && style.Stroke != null ? style.Stroke : Chart.GetColor(i);
        object fill = style != null && style.Fill != null ? style.Fill : Chart.GetColor(i);
        engine.SetStroke(stroke);
        engine.SetFill(fill);
        if (style != null)
        {
            engine.SetStrokeThickness(style.StrokeThickness);
            engine.SetStrokePattern(style.StrokePattern);
        }

        _Style x = symStyle != null && i == selIdx ? symStyle : null;
        if (xval < 0 && x == null && altStyle != null)
            x = altStyle;
        if (x != null)
        {
            if (x.Stroke != null) engine.SetStroke(x.Stroke);
            if (x.Fill != null) engine.SetFill(x.Fill);
            engine.SetStrokePattern(x.StrokePattern);
            engine.SetStrokeThickness(x.StrokeThickness);
        }
    }
  }
}
