/*
 * Gives each radar series an optional radar chart type of its own.
 */
using C1.Chart;

namespace C1.Document.FlexChart
{
    public partial class RadarSeries
    {
        public virtual RadarChartType? ChartType { get; set; }
    }
}
