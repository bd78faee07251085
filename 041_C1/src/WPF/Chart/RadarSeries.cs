using C1.Chart;
using System.Windows;

namespace C1.WPF.Chart
{
    /// <summary>
    /// The <see cref="RadarSeries"/> class represents an FlexRadar series.
    /// </summary>
    public class RadarSeries : Series
    {
        /// <summary>
        /// The <see cref="DependencyProperty"/> object that backs the <see cref="ChartType"/> property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            PropertyHelper.Register("ChartType", typeof(RadarChartType), typeof(RadarSeries), RadarChartType.Scatter, OnPropertyChanged);

        /// <summary>
        /// Gets or sets the radar chart type used to render the series.
        /// </summary>
        public RadarChartType ChartType
        {
            get { return (RadarChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        protected override ChartType? GetChartType()
        {
            // Only a locally set ChartType is mapped, including one set by a binding. The metadata
            // default (Scatter) or a style value returns null, so this series imposes no type.
            if (ReadLocalValue(ChartTypeProperty) != DependencyProperty.UnsetValue)
            {
                switch (ChartType)
                {
                    case RadarChartType.Area:
                        return C1.Chart.ChartType.Area;
                    case RadarChartType.Scatter:
                        return C1.Chart.ChartType.Scatter;
                    case RadarChartType.Line:
                        return C1.Chart.ChartType.Line;
                    case RadarChartType.LineSymbols:
                        return C1.Chart.ChartType.LineSymbols;
                }
            }
            // Enum values not listed above also return null.
            return null;
        }
    }
}
