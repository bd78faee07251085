#if !SILVERLIGHT
#endif
using System.Windows;
using C1.Chart;
using C1.WPF;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents radar chart.
    /// </summary>
    [System.Windows.Markup.ContentProperty("Series")]
    public class FlexRadar : FlexChart, IRadarChart, IChart
    {
        /// <summary>
        /// Identifies the <see cref="ChartType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty = PropertyHelper.Register("ChartType", typeof(RadarChartType), typeof(FlexRadar), RadarChartType.Line, PropertyChanged);

        /// <summary>
        /// Identifies the <see cref="StartAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty = PropertyHelper.Register("StartAngle", typeof(double), typeof(FlexRadar), 0.0, PropertyChanged);

        /// <summary>
        /// Identifies the <see cref="Reversed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ReversedProperty = PropertyHelper.Register("Reversed", typeof(bool), typeof(FlexRadar), false, PropertyChanged);

        private RadarRenderer _radarRenderer;

        #region IRadarChart

        _Point IRadarChart.Center
        {
            get { return _radarRenderer.Center; }
        }

        double IRadarChart.Radius
        {
            get { return _radarRenderer.Radius; }
        }

        ChartType IChart.ChartType
        {
            get
            {
                switch (this.ChartType)
                {
                    case RadarChartType.LineSymbols:
                        return C1.Chart.ChartType.LineSymbols;
                    case RadarChartType.Area:
                        return C1.Chart.ChartType.Area;
                    case RadarChartType.Column:
                        return C1.Chart.ChartType.Column;
                    case RadarChartType.Scatter:
                        return C1.Chart.ChartType.Scatter;
                    case RadarChartType.Line:
                    default:
                        return C1.Chart.ChartType.Line;
                }
            }

            set { }
        }

        internal override ChartRenderer CreateChartRenderer()
        {
            _radarRenderer = new RadarRenderer(this);
            return _radarRenderer;
        }

        _Point IRadarChart.Convert(_Point pt)
        {
            return _radarRenderer.Convert(pt, AxisX, AxisY);
        }

        double IRadarChart.ConvertAngle(double val)
        {
            return _radarRenderer.ConvertAngle(val);
        }

        bool IRadarChart.IsPolar
        {
            get { return _radarRenderer.IsPolar; }
        }

        #endregion

        /// <summary>
        /// Gets or sets a value that indicates the chart type of chart.
        /// </summary>
        public RadarChartType ChartType
        {
            get { return (RadarChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the rotation angle of chart from the horizontal line.
        /// </summary>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the x datas will be drawn clockwise or counter clockwise.
        /// </summary>
        public bool Reversed
        {
            get { return (bool)GetValue(ReversedProperty); }
            set { SetValue(ReversedProperty, value); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="FlexRadar"/>.
        /// </summary>
        public FlexRadar()
        {
        }
    }
}
