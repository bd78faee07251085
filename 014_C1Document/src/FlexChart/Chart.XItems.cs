using System.Collections.Generic;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// FlexChartCore is the base class for chart controls based on ChartEngine.
    /// </summary>
    public partial class Chart
    {
        /// <summary>
        /// Gets custom labels for X values.
        /// </summary>
        public List<object> XItems
        {
            // Null when no custom labels are set; the engine gets the same reference through
            // GetXItems.
            get { return _xitems; }
            set { _xitems = value; }
        }
    }
}
