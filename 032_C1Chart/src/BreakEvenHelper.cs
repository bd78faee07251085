/*
 * Draws a break-even analysis from the series' SalesPrice, VariableCost and FixedCost. The
 * break-even quantity is FixedCost divided by (SalesPrice minus VariableCost). GetValues samples
 * ten quantities and their revenues across 0 to 1.17 times that quantity, and Render takes the
 * last sample as the right edge of every shape. Render fills the profit, loss and safety-margin
 * triangles, then strokes six lines, looking up each style by name. The legend methods expose nine
 * entries whose indices follow the same order: three areas, then six lines.
 */
using System;
using System.Text;

namespace C1.Chart
{
    /// <summary>
    /// Implements the methods required to do break even Calculations.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class BreakEvenHelper
    {

        // series to be rendered
        private IBreakEven _series;

        /// <summary>
        /// The series name.
        /// </summary>
        public static string SeriesName = "Profit Area,Loss Area,Safety Margin,Sales Revenue,Total Cost,Fixed Cost,Variable Cost,Marginal Profit,Break Even";

        /// <summary>
        /// The profit area color.
        /// </summary>
        public static int ProfitAreaColor = -16744448;

        /// <summary>
        /// The loss area color.
        /// </summary>
        public static int LossAreaColor = -2130771968;

        /// <summary>
        /// The safety margin color.
        /// </summary>
        public static int SafetyMarginColor = -7278960;

        /// <summary>
        /// The sales revenue color.
        /// </summary>
        public static int SalesRevenueColor = -16777077;

        /// <summary>
        /// The total cost color.
        /// </summary>
        public static int TotalCostColor = -65536;

        /// <summary>
        /// The fixed cost color.
        /// </summary>
        public static int FixedCostColor = -8355712;

        /// <summary>
        /// The variable cost color.
        /// </summary>
        public static int VariableCostColor = -5658199;

        /// <summary>
        /// The marginal profit color.
        /// </summary>
        public static int MarginalProfitColor = -16751616;

        /// <summary>
        /// The break even color.
        /// </summary>
        public static int BreakEvenColor = -5192482;

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakEvenHelper"/> class.
        /// </summary>
        /// <param name="series">The series.</param>
        public BreakEvenHelper(IBreakEven series)
        {
            // Only the series is kept; every value is read from it again on each call, so changes
            // to the series show on the next render.
            _series = series;
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <param name="dim">The dim.</param>
        /// <returns></returns>
        public double[] GetValues(int dim)
        {
            // Contribution per unit; if it is zero or negative no break-even point exists, and
            // null tells Render to draw nothing.
            double d = _series.SalesPrice - _series.VariableCost;
            if (d <= 0)
            {
                return null;
            }

            // d2 is the break-even quantity and d3 stretches the range 30% past it. Example: price
            // 10, variable cost 6, fixed cost 400 gives d = 4, d2 = 100, d3 = 130.
            double d2 = _series.FixedCost / d;
            double d3 = 1.3d * d2;
            double[] result = new double[10];
            // Ten samples at i*d3/10, so the first is 0 and the last is 0.9*d3 (117 in the
            // example), not d3 itself.
            for (int i = 0; i < 10; i++)
            {
                if (dim == 0)
                {
                    // dim 0 gives revenue at each sampled quantity: 0, 130, ... 1170 in the
                    // example.
                    result[i] = (double)i * d3 / 10d * _series.SalesPrice;
                }
                else if (dim == 1)
                {
                    // dim 1 gives the quantities themselves: 0, 13, ... 117. Any other dim leaves
                    // all ten entries at zero.
                    result[i] = (double)i * d3 / 10d;
                }
            }
            return result;
        }

        /// <summary>
        /// Renders the specified engine.
        /// </summary>
        /// <param name="eng">The engine.</param>
        public void Render(IRenderEngine eng)
        {
            IChart chart = _series.Chart;
            IAxis ax = chart.AxisX;
            IAxis ay = chart.AxisY;

            // x samples are quantities and y samples are revenues; Render relies on the first and
            // last entries only.
            double[] xvals = GetValues(1);
            double[] yvals = GetValues(0);

            // Both arrays are null together when price does not exceed variable cost. Returning
            // here happens before clipping is set, so no clip needs undoing.
            if (xvals == null || yvals == null)
            {
                return;
            }

            // Drawing is clipped to the plot area of the two axes until the clip is cleared at the
            // end.
            _Rect clipRect = CoreExtensions.GetClipRect(chart, ax, ay);
            eng.SetClipRect(clipRect);

            double salesPriceMinusVarCost = _series.SalesPrice - _series.VariableCost;
            // x2 is the break-even quantity again (100 in the example), and x2*SalesPrice is the
            // break-even revenue (1000).
            double x2 = _series.FixedCost / (salesPriceMinusVarCost);
            // Total cost at the last sample, because the last y equals SalesPrice times the last
            // x: 400 + 1170 - 4*117 = 1102, the same as 400 + 6*117.
            double dy2 = _series.FixedCost + yvals[yvals.Length - 1] - salesPriceMinusVarCost * xvals[xvals.Length - 1];

            // draw profit
            var style = _series.GetStyle(null);
            // Areas are filled only when their style has a Fill; fill is reset to null afterwards
            // so the following lines draw without one.
            if (style != null && style.Fill != null)
            {
                eng.SetFill(style.Fill);
                // Profit triangle between the revenue and total-cost lines right of break-even:
                // (117,1170), (100,1000), (117,1102) in the example.
                eng.DrawPolygon(
                    new double[]
                        {
                            ax.Convert(xvals[xvals.Length - 1]), ax.Convert(x2), ax.Convert(xvals[xvals.Length - 1])
                        },
                    new double[]
                        {
                            ay.Convert(yvals[yvals.Length - 1]),
                            ay.Convert(x2 * _series.SalesPrice), 
                            ay.Convert(dy2)
                        });
                eng.SetFill(null);
            }

            // draw loss
            style = _series.GetStyle("AltStyle");
            if (style != null && style.Fill != null)
            {
                eng.SetFill(style.Fill);
                // Loss triangle between the revenue and total-cost lines left of break-even:
                // (0,0), (100,1000), (0,400).
                eng.DrawPolygon(
                    new double[] { ax.Convert(xvals[0]), ax.Convert(x2), ax.Convert(xvals[0]) },
                    new double[] { 
                        ay.Convert(0),
                        ay.Convert(x2 * _series.SalesPrice),
                        ay.Convert(_series.FixedCost) 
                    });
                eng.SetFill(null);
            }

            // draw safety margin
            style = _series.GetStyle("SafetyMargin");

            _Style salesStyle = _series.GetStyle("SalesRevenue");
            _Style costStyle = _series.GetStyle("TotalCost");
            _Style fixedCostStyle = _series.GetStyle("FixedCost");
            _Style varCostStyle = _series.GetStyle("VariableCost");
            _Style mProfitStyle = _series.GetStyle("MarginalProfit");
            _Style breakEvenStyle = _series.GetStyle("BreakEven");
            if (style != null && style.Fill != null)
            {
                eng.SetFill(style.Fill);
                // Safety-margin triangle between the marginal-profit line and the fixed-cost line,
                // which meet at break-even: (117,468), (100,400), (117,400).
                eng.DrawPolygon(
                    new double[]
                        {
                            ax.Convert(xvals[xvals.Length - 1]), ax.Convert(x2), ax.Convert(xvals[xvals.Length - 1])
                        },
                    new double[]
                        {
                            ay.Convert(xvals[xvals.Length - 1] * salesPriceMinusVarCost),
                            ay.Convert(_series.FixedCost), 
                            ay.Convert(_series.FixedCost)
                        });
                eng.SetFill(null);
            }

            // draw sales revenue
            if (salesStyle != null)
            {
                SetPen(eng, salesStyle);
                // Revenue line from the origin to the last revenue sample.
                eng.DrawLine(ax.Convert(0), ay.Convert(0), ax.Convert(xvals[xvals.Length - 1]), ay.Convert(yvals[yvals.Length - 1]));
            }

            // draw total cost
            if (costStyle != null)
            {
                SetPen(eng, costStyle);
                // Total cost starts at FixedCost for zero quantity and ends at dy2.
                eng.DrawLine(ax.Convert(xvals[0]), ay.Convert(_series.FixedCost), ax.Convert(xvals[xvals.Length - 1]), ay.Convert(dy2));
            }

            // draw fixed cost
            if (fixedCostStyle != null)
            {
                SetPen(eng, fixedCostStyle);
                eng.DrawLine(ax.Convert(xvals[0]), ay.Convert(_series.FixedCost), ax.Convert(xvals[xvals.Length - 1]), ay.Convert(_series.FixedCost));
            }

            // draw variable cost
            if (varCostStyle != null)
            {
                SetPen(eng, varCostStyle);
                // Variable cost grows from zero at VariableCost per unit.
                eng.DrawLine(
                    ax.Convert(xvals[0]),
                    ay.Convert(0d),
                    ax.Convert(xvals[xvals.Length - 1]),
                    ay.Convert(xvals[xvals.Length - 1]  * _series.VariableCost));
            }

            // draw marginal profit
            if (mProfitStyle != null)
            {
                SetPen(eng, mProfitStyle);
                // Marginal profit grows at price minus variable cost per unit and crosses the
                // fixed-cost line at the break-even quantity.
                eng.DrawLine(
                    ax.Convert(xvals[0]),
                    ay.Convert(0d),
                    ax.Convert(xvals[xvals.Length - 1]),
                    ay.Convert(xvals[xvals.Length - 1] * (_series.SalesPrice - _series.VariableCost)));
            }

            // draw break-even point
            if (breakEvenStyle != null)
            {
                SetPen(eng, breakEvenStyle);
                // Two guide lines meet at the break-even point: one down to the quantity axis, one
                // across to the value axis.
                eng.DrawLine(ax.Convert(x2), ay.Convert(0d), ax.Convert(x2), ay.Convert(x2 * _series.SalesPrice));
                eng.DrawLine(ax.Convert(0d), ay.Convert(x2 * _series.SalesPrice), ax.Convert(x2), ay.Convert(x2 * _series.SalesPrice));
            }
            // Clipping is cleared so later drawing with the same engine is not confined to this
            // plot area.
            eng.SetClipRect(null);
        }

        /// <summary>
        /// Sets the pen.
        /// </summary>
        /// <param name="engine">The engine.</param>
        /// <param name="style">The style.</param>
        private void SetPen(IRenderEngine engine, _Style style)
        {
            engine.SetStroke(style.Stroke);
            // A zero or negative thickness falls back to 3 units.
            engine.SetStrokeThickness(style.StrokeThickness > 0 ? style.StrokeThickness : 3d);
            engine.SetStrokePattern(style.StrokePattern);
        }

        /// <summary>
        /// Gets the length of the legend item.
        /// </summary>
        /// <returns></returns>
        public int GetLegendItemLength()
        {
            // Nine entries, matching the three areas and six lines drawn by Render.
            return 9;
        }

        /// <summary>
        /// Gets the name of the legend item.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        public string GetLegendItemName(int i)
        {
            string text = null;
            // A name with commas is split into per-entry names; a name without commas is returned
            // for every index.
            if (!String.IsNullOrEmpty(_series.Name))
            {
                if (_series.Name.IndexOf(",") >= 0)
                {
                    string[] arr = _series.Name.Split(',');
                    // An index past the last comma-separated part gives null, as does an empty or
                    // null name.
                    if (arr != null && arr.Length - 1 >= i)
                    {
                        text = arr[i].Trim();
                    }
                }
                else
                {
                    text = _series.Name;
                }
            }

            return text;
        }

        /// <summary>
        /// Gets the type of the legend item chart.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public ChartType GetLegendItemChartType(int index)
        {
            // Indices 0 to 2 are the filled areas; 3 to 8 are lines.
            if (index >= 3)
            {
                return ChartType.Line;
            }

            return ChartType.Area;
        }

        /// <summary>
        /// Gets the legend item style.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public _Style GetLegendItemStyle(int index)
        {
            _Style s = null;
            // Line entries return their style as is; the three area entries fall through to the
            // adjustments below.
            switch (index)
            {
                case 0:
                    s = _series.GetStyle(null);
                    break;
                case 1:
                    s = _series.GetStyle("AltStyle");
                    break;
                case 2:
                    s = _series.GetStyle("SafetyMargin");
                    break;
                case 3:
                    return _series.GetStyle("SalesRevenue");
                case 4:
                    return _series.GetStyle("TotalCost");
                case 5:
                    return _series.GetStyle("FixedCost");
                case 6:
                    return _series.GetStyle("VariableCost");
                case 7:
                    return _series.GetStyle("MarginalProfit");
                case 8:
                    return _series.GetStyle("BreakEven");
            }
            
            if (s == null)
            {
                return null;
            }

            if (s.Fill == null)
            {
              // An area style without a fill gets Fill 0, and its Stroke is cleared so the entry
              // draws as a fill without an outline.
              s.Fill = 0;
            }

            s.Stroke = null;
            return s;
        }
    }
}
