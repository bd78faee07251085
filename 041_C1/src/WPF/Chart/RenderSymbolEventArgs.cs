using C1.WPF;
using System.Windows;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Arguments for render symbol events.
    /// </summary>
    public class RenderSymbolEventArgs : C1.Chart.BaseRenderEventArgs
    {
        /// <summary>
        /// Kept so Item can be looked up only when a handler reads it, not for every symbol drawn.
        /// </summary>
        private C1.Chart.ISeries _ser;
        internal RenderSymbolEventArgs(C1.Chart.IRenderEngine engine, Series series, int index, Point point) : base(engine)
        {
            _ser = series;
            // Index is the position in the series data, used by Item to fetch the matching data
            // item.
            Index = index;
            // Point is relative to the chart's top-left corner, not to the plot area.
            Point = point;
        }

        /// <summary>
        /// Gets a <see cref="Point"/> representing the position of the symbol relative to the top-left corner of the chart.
        /// </summary>
        public Point Point { get; private set; }

        /// <summary>
        /// Gets the index of the item being rendered.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the data item being rendered.
        /// </summary>
        public object Item { get { return _ser.GetItem(Index); } }
    }
}
