/*
 * FlexRadar specialises Chart for radar plots. It hides the X axis, puts the Y axis on the right,
 * and substitutes a RadarRenderer through the Renderer override, so the base HitTest and _Render
 * draw radar output. Its own RadarChartType hides the base ChartType. The re-implemented
 * IChart.ChartType and RadarSeries' ISeries.ChartType both translate radar types into engine chart
 * types and ignore writes. The IRadarChart members forward geometry and conversion to the radar
 * renderer, and CreateSeries produces RadarSeries.
 */
using C1.Chart;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// Re-listing IChart lets the explicit ChartType and CreateSeries here replace the base class's
    /// implementations when the engine calls through the interface.
    /// </summary>
    public class FlexRadar : Chart, IRadarChart, IChart
    {
        // fields
        private RadarRenderer radarRenderer;

        // constructor
        public FlexRadar()
        {
            AxisX.Position = Position.None;
            AxisY.Position = Position.Right;
            // Renderer returns this field directly with no lazy creation, so it must exist before
            // any render or hit test.
            radarRenderer = new RadarRenderer(this);
        }

        /// <summary>
        /// Gets or sets the type of the radar chart.
        /// </summary>
        public new RadarChartType ChartType { get; set; }

        /// <summary>
        /// Gets or sets the start angle of the radar chart.
        /// </summary>
        public double StartAngle { get; set; }

        /// <summary>
        /// Gets or sets whether the radar chart is drawn in reversed direction.
        /// </summary>
        public bool Reversed { get; set; }

        // non-serializable
        internal override ChartRenderer Renderer
        {
            get
            {
                return radarRenderer;
            }
        }

        #region IRadarChart
        _Point IRadarChart.Center
        {
            get { return radarRenderer.Center; }
        }

        double IRadarChart.Radius
        {
            get { return radarRenderer.Radius; }
        }

        /// <summary>
        /// Every listed radar type maps to its engine type. Any other value maps to Scatter, and
        /// the setter ignores writes, so only the public ChartType controls this.
        /// </summary>
        ChartType IChart.ChartType
        {
            get
            {
                switch (ChartType)
                {
                    case RadarChartType.Area:
                        return C1.Chart.ChartType.Area;
                    case RadarChartType.Scatter:
                        return C1.Chart.ChartType.Scatter;
                    case RadarChartType.LineSymbols:
                        return C1.Chart.ChartType.LineSymbols;
                    case RadarChartType.Line:
                        return C1.Chart.ChartType.Line;
                    case RadarChartType.Column:
                        return C1.Chart.ChartType.Column;
                    default:
                        return C1.Chart.ChartType.Scatter;
                }
            }
            set { } // To be ignored
        }

        _Point IRadarChart.Convert(_Point point)
        {
            // Both axes are passed, so the renderer can place a data point by angle and radius.
            return radarRenderer.Convert(point, AxisX, AxisY);
        }

        double IRadarChart.ConvertAngle(double angle)
        {
            return radarRenderer.ConvertAngle(angle);
        }

        bool IRadarChart.IsPolar
        {
            get { return radarRenderer.IsPolar; }
        }

        /// <summary>
        /// Series created by the engine are RadarSeries, so their ISeries.ChartType uses the
        /// mapping below.
        /// </summary>
        ISeries IChart.CreateSeries()
        {
            return new RadarSeries();
        }
        #endregion
    }

    /// <summary>
    /// Represents a series of values drawn in a radar chart.
    /// </summary>
    public partial class RadarSeries : Series, ISeries
    {
        #region ISeries support
        ChartType? ISeries.ChartType
        {
            get
            {
                // Unlike the chart mapping, Column, null and unlisted values all give null here,
                // so the series reports no type of its own.
                switch (ChartType)
                {
                    case RadarChartType.Area:
                        return C1.Chart.ChartType.Area;
                    case RadarChartType.Scatter:
                        return C1.Chart.ChartType.Scatter;
                    case RadarChartType.LineSymbols:
                        return C1.Chart.ChartType.LineSymbols;
                    case RadarChartType.Line:
                        return C1.Chart.ChartType.Line;
                }

                return null;
            }
            set { } // To be ignored
        }
        #endregion
    }
}
