/*
 * Draws financial series as candlesticks or high-low-open-close bars and sizes the plot area to
 * fit them. AdjustLimits widens the value range to cover every valid value of the series on the
 * main Y axis. It also pads the category range by half a symbol width on each side. PlotSeries
 * loads the high, x, low, open and close arrays into the shared fields, transforms them through
 * the axes and calls the Calculate hook. It then builds one FinItem per visible point with GetItem
 * and passes it to DrawSymbol, or to drawSymbolCustom when the series has a custom symbol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Chart.Plotters
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FinancialPlotter : BasePlotter
  {
    /// <summary>
    /// The per-series value arrays are reloaded on each PlotSeries call and read by GetItem;
    /// subclasses reach them through the protected properties, for example to derive values in
    /// Calculate.
    /// </summary>
    private double[] m_afHigh;
    private double[] m_afLow;
    private double[] m_afOpen;
    private double[] m_afClose;
    /// <summary>
    /// When true, symbol width is series.SymbolSize in pixels; when false it is the DataInfo x
    /// spacing in data units, converted through the axis in DrawSymbol.
    /// </summary>
    private bool m_bIsPixel = true;
    public bool IsPixel
    {
      get
      {
        return m_bIsPixel;
      }
      set
      {
        m_bIsPixel = value;
      }
    }    
    public FinancialPlotter(IChart chart, DataInfo dataInfo) : base(chart, dataInfo)
    {
      Flags = PlotterFlags.Candle;
    }

    /// <summary>
    /// The category range keeps the incoming extent, and the value range grows to cover the data.
    /// </summary>
    public override _Rect AdjustLimits(_Rect plotRect)
    {
      double xMin, yMin, xMax, yMax;
      // Rotated charts put the category axis vertically, so the rectangle's vertical extent is
      // treated as the category range and its horizontal extent as the value range.
      if (Chart.IsRotated())
      {
        xMin = plotRect.Top;
        yMin = plotRect.Left;
        xMax = plotRect.Bottom;
        yMax = plotRect.Right;
      }
      else
      {
        xMin = plotRect.Left;
        yMin = plotRect.Top;
        xMax = plotRect.Right;
        yMax = plotRect.Bottom;
      }

      DataInfo dataInfo = DataInfo;
      double dx = dataInfo.getDeltaX();
      var series = Chart.Series;
      int count = series.Count;
      int delta = 0;
      for (int iSeries = 0; iSeries < count; iSeries++)
      {
        var ss = series[iSeries];
        // Only series on the chart's main Y axis count; a null AxisY also means the main axis.
        if (ss.AxisY != null && ss.AxisY != Chart.AxisY)
          continue;
        double[] afX = ss.GetValues(2);
        double[] afY = ss.GetValues(3);
        double[] afY2 = ss.GetValues(4);
        // n starts at zero, so a series with no array 2 adds nothing; otherwise n is the shortest
        // non-null array, so index i is in range for all of them.
        int n = 0;
        if (afX != null)
          n = afX.Length;
        if (afY != null)
          n = Math.Min(n, afY.Length);
        if (afY2 != null)
          n = Math.Min(n, afY2.Length);
        if (n > 0)
        {
          // The largest symbol size over the counted series drives the horizontal padding below.
          int ssDelta = ss.SymbolSize; 
          if (ssDelta > delta)
            delta = ssDelta;
          for (int i = 0; i < n; i++)
          {
            var l = new System.Collections.Generic.List<double>();
            if (afX != null)
              l.Add(afX[i]);
            if (afY != null)
              l.Add(afY[i]);
            if (afY2 != null)
              l.Add(afY2[i]);
            foreach (double v in l)
              if (DataUtils.IsValid(v))
              {
                // The NaN checks let a NaN starting bound be replaced by the first valid value.
                if (double.IsNaN(yMin) || v < yMin)
                  yMin = v;
                if (double.IsNaN(yMax) || v > yMax)
                  yMax = v;
              }
          }
        }
      }

      double di = xMax - xMin;
      _Rect plotRectOld = Chart.GetPlotRect();
      // Padding is applied only once a plot rectangle with positive width exists, because it uses
      // that width in pixels.
      if (plotRectOld != _Rect.Empty && plotRectOld.Width > 0)
      {
        delta += 2;
        // The range grows so that delta pixels of the old width become padding, split equally on
        // both sides. Example: width 400, symbol 8, so delta 10 and di 10 give dii = 400/390*10 ≈
        // 10.256, and xMin moves left by about 0.128.
        double dii = plotRectOld.Width / (plotRectOld.Width - delta) * di;
        xMin -= 0.5 * (dii - di);
        di = dii;
      }
      
      // The rectangle is returned as left, top, width, height, with the axes swapped back for
      // rotated charts.
      if (!Chart.IsRotated())
        return new _Rect(xMin, yMin, di, yMax - yMin);
      return new _Rect(yMin, xMin, yMax - yMin, di);
    }

    /// <summary>
    /// Value slots are 0 high, 1 x, 2 low, 3 open and 4 close. Without highs nothing is drawn.
    /// </summary>
    public override void PlotSeries(IRenderEngine engine, ISeries series)
    {
      int seriesIndex = Chart.Series.IndexOf(series);
      var ax = GetAxisX(series);
      var ay = GetAxisY(series);
      m_afHigh = series.GetValues(0);
      double[] afX = series.GetValues(1);
      m_afLow = series.GetValues(2);
      m_afOpen = series.GetValues(3);
      m_afClose = series.GetValues(4);

      var dx = 1.0;
      var rotated = Chart.IsRotated();
      var outline = ((int)(Flags & PlotterFlags.Outline)) > 0;

      if (m_afHigh == null)
          return;

      m_afHigh = TransformValues(m_afHigh, AxisType.Y, series);
      m_afLow = TransformValues(m_afLow, AxisType.Y, series);
      m_afOpen = TransformValues(m_afOpen, AxisType.Y, series);
      m_afClose = TransformValues(m_afClose, AxisType.Y, series);
      afX = TransformValues(afX, AxisType.X, series);

      // Without x values in the series, the shared DataInfo x values are used; if those are also
      // missing, point indices act as x.
      if (afX == null)
      {
        var xVals = DataInfo.getXVals();
        if (xVals != null)
          afX = xVals.ToArray();
      }
      if (afX != null)
      {
        double delta = DataInfo.getDeltaX();
        // In data-unit mode, dx becomes the x spacing, so each symbol is one spacing wide.
        if (delta > 0 && m_bIsPixel == false)
          dx *= delta;
      }

      int n = m_afHigh.Length;
      bool hasX = true;
      // The point count is the number of highs, limited by the number of x values when x values
      // exist.
      if (afX == null)
      {
        hasX = false;
        afX = new double[n];
      }
      else
        n = Math.Min(n, afX.Length);
      // Calculate runs after the arrays are transformed and before any GetItem call, so a subclass
      // can fill or replace them for n points.
      Calculate(n);

      var symbolSize = m_bIsPixel ? series.SymbolSize : dx;
      var style = GetStyle(series);
      var selSymStyle = GetSelectedSymStyle(series);
      if (selSymStyle != null && selSymStyle.Fill == null)
          selSymStyle.Fill = Chart.GetColor(seriesIndex);
      var altStyle = ((IStyleProvider)series).GetStyle("AltStyle");
      var idxSelected = GetSelectedIndex(series);
      // The series style's stroke and fill win; the palette color for the series index is the
      // fallback.
      object s = style.Stroke != null ? style.Stroke : Chart.GetColor(seriesIndex);
      object f = style.Fill != null ? style.Fill : Chart.GetColor(seriesIndex);
      engine.SetStroke(s);
      engine.SetStrokeThickness(style.StrokeThickness);
      engine.SetStrokePattern(style.StrokePattern);
      // For rotated charts the category range comes from ay, which matches the axis swap done in
      // DrawSymbol.
      double xmin = rotated ? ay.GetMin() : ax.GetMin();
      double xmax = rotated ? ay.GetMax() : ax.GetMax();

      var customSym = series.HasCustomSymbol;
      var cliprect = GetClipRect(ax, ay);
      // The clip rectangle is widened by 10 pixels on each side horizontally, so symbols centred
      // near the edges are not cut off at their centre line.
      cliprect.Left -= 10;
      cliprect.Width += 20;
      engine.SetClipRect(cliprect);


      for (int i = 0; i < n; i++)
      {
        double xval = hasX ? afX[i] : i;
        // Points with an invalid x or an x outside the axis range are skipped.
        if (DataUtils.IsValid(xval) && xmin <= xval && xval <= xmax)
        {
          FinItem item = GetItem(i, xval);
          // A point with open at or above close gets the series fill. Otherwise, including when
          // open or close is NaN, it gets the alternate style, or no fill (hollow) when there is
          // none.
          if (altStyle != null)
          {
              engine.SetFill(item.Open >= item.Close ? f : altStyle.Fill);
              engine.SetStroke(item.Open >= item.Close ? s : altStyle.Stroke);
          }
          else
          {
              engine.SetFill(item.Open >= item.Close ? f : null);
              engine.SetStroke(s);
          }
          if (customSym)
            drawSymbolCustom(engine, series, ax, ay, seriesIndex, i, symbolSize, item, outline);
          else
            DrawSymbol(engine, ax, ay, seriesIndex, i, symbolSize, item, outline);
        }
      }

      engine.SetClipRect(null);
    }

    /// <summary>
    /// The isCandle argument selects a filled body with wicks; otherwise a vertical high-low line
    /// is drawn with an open tick to the left and a close tick to the right. The hit area tag
    /// carries the point's x and high.
    /// </summary>
    protected virtual void DrawSymbol(IRenderEngine engine, IAxis ax, IAxis ay, int si, int pi, 
      double w, FinItem item, bool isCandle)
    {
        double x = item.X, yHigh = item.High, yLow = item.Low, yOpen = item.Open, yClose = item.Close;
        RectArea r = null;
        var yTop = double.NaN;
        var yBottom = double.NaN;
        var x1 = double.NaN;
        var x2 = double.NaN;
        bool rotated = Chart.IsRotated(); 
        DataPoint DP = rotated ? new DataPoint(si, pi, yHigh, x) : new DataPoint(si, pi, x, yHigh);

        // After the swap, ax always converts the category and ay the value, whatever the
        // orientation; only the final drawing coordinates are swapped.
        if (rotated)
        {
            var tax = ay;
            ay = ax;
            ax = tax;
        }

        // In data-unit mode the symbol edges are converted separately, then ordered so that x1 <=
        // x2 even on a reversed axis.
        if (!m_bIsPixel)
        {
            x1 = ax.Convert(x - 0.5 * w);
            x2 = ax.Convert(x + 0.5 * w);
            if (x1 > x2)
            {
                double tmp = x1;
                x1 = x2;
                x2 = tmp;
            }
        }

        x = ax.Convert(x);
        if (m_bIsPixel)
        {
            x1 = x - 0.5 * w;
            x2 = x + 0.5 * w;
        }

        if (isCandle)
        {
            if (DataUtils.IsValid(yOpen, yClose))
            {
                yOpen = ay.Convert(yOpen);
                yClose = ay.Convert(yClose);
                yTop = Math.Min(yOpen, yClose);
                // The body is kept at least 1 pixel tall: open at 100.0 and close at 100.4 pixels
                // give a 1 pixel body starting at 100.0.
                double h = Math.Max(1, Math.Abs(yOpen - yClose));
                yBottom = yTop + h;
                if (rotated)
                {
                    engine.DrawRect(yTop, x1, yBottom - yTop, x2 - x1);
                    r = new RectArea(new _Rect(yTop, x1, yBottom - yTop, x2 - x1));
                }
                else
                {
                    engine.DrawRect(x1, yTop, x2 - x1, yBottom - yTop);
                    r = new RectArea(new _Rect(x1, yTop, x2 - x1, yBottom - yTop));
                }
                r.Tag = DP;
                HitTester.Add(r, si);
            }

            // Wicks are drawn only when a body was drawn, because they start from the body's
            // edges.
            if (DataUtils.IsValid(yHigh))
            {
                yHigh = ay.Convert(yHigh);
                if (!double.IsNaN(yTop))
                {
                    if (rotated)
                        engine.DrawLine(yBottom, x, yHigh, x);
                    else
                        engine.DrawLine(x, yTop, x, yHigh);
                }
            }
            if (DataUtils.IsValid(yLow))
            {
                yLow = ay.Convert(yLow);
                if (!double.IsNaN(yBottom))
                {
                    if (rotated)
                        engine.DrawLine(yTop, x, yLow, x);
                    else
                        engine.DrawLine(x, yBottom, x, yLow);
                }
            }
        }

        else
        {
            // The hit rectangle spans the symbol width and the full high-low range, even though
            // only a line is drawn.
            if (DataUtils.IsValid(yHigh, yLow))
            {
                yHigh = ay.Convert(yHigh);
                yLow = ay.Convert(yLow);
                yTop = Math.Min(yHigh, yLow);
                yBottom = yTop + Math.Abs(yHigh - yLow);
                if (rotated)
                {
                    engine.DrawLine(yLow, x, yHigh, x);
                    r = new RectArea(new _Rect(yTop, x1, yBottom - yTop, x2 - x1));
                }
                else
                {
                    engine.DrawLine(x, yLow, x, yHigh);
                    r = new RectArea(new _Rect(x1, yTop, x2 - x1, yBottom - yTop));
                }
                r.Tag = DP;
                HitTester.Add(r, si);
            }
            // The open tick runs from the left edge to the centre, and the close tick below runs
            // from the centre to the right edge.
            if (DataUtils.IsValid(yOpen))
            {
                yOpen = ay.Convert(yOpen);
                if (rotated)
                    engine.DrawLine(yOpen, x1, yOpen, x);
                else
                    engine.DrawLine(x1, yOpen, x, yOpen);
            }
            if (DataUtils.IsValid(yClose))
            {
                yClose = ay.Convert(yClose);
                if (rotated)
                    engine.DrawLine(yClose, x, yClose, x2);
                else
                    engine.DrawLine(x, yClose, x2, yClose);
            }
        }
    }

    /// <summary>
    /// The event anchor is the converted x and the midpoint of high and low. The default symbol is
    /// drawn only when OnSymbolRendering returns true, and OnSymbolRendered is raised in both
    /// cases.
    /// </summary>
    void drawSymbolCustom(IRenderEngine engine, ISeries series, IAxis ax, IAxis ay, int si, int pi, double w, FinItem item, bool isCandle)
    {
        double x = ax.Convert(item.X);
        double y = ay.Convert(0.5 * (item.High + item.Low));
        if (series.OnSymbolRendering(engine, pi, x, y))
            DrawSymbol(engine, ax, ay, si, pi, w, item, isCandle);
        series.OnSymbolRendered(engine, pi, x, y);
    }


    protected double[] Highs { get { return m_afHigh; } set { m_afHigh = value; } }
    protected double[] Lows { get { return m_afLow; } set { m_afLow = value; } }
    protected double[] Opens { get { return m_afOpen; } set { m_afOpen = value; } }
    protected double[] Closes { get { return m_afClose; } set { m_afClose = value; } }

    /// <summary>
    /// Missing low, open or close arrays give NaN fields, which the drawing code skips. Each
    /// non-null array must have an entry at index i.
    /// </summary>
    protected virtual FinItem GetItem(int i, double x)
    {
      return new FinItem { X = x, High = m_afHigh[i],
        Low = m_afLow != null ? m_afLow[i] : double.NaN,
        Open = m_afOpen != null ? m_afOpen[i] : double.NaN,
        Close = m_afClose != null ? m_afClose[i] : double.NaN,
      };
    }

    /// <summary>
    /// Does nothing by default; it is the hook for subclasses to derive values before drawing.
    /// </summary>
    protected virtual void Calculate(int len) { }
  }
}
