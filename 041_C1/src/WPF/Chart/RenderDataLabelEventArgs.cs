using System.Windows;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Arguments for render data label events.
    /// </summary>
    public class RenderDataLabelEventArgs : RenderSymbolEventArgs
    {
        /// <summary>
        /// Gets or sets the text of the data label.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Takes the series as the interface and casts it to Series for the base class, so a series
        /// of any other type throws InvalidCastException here.
        /// </summary>
        internal RenderDataLabelEventArgs(C1.Chart.IRenderEngine engine, string text, C1.Chart.ISeries series, int index, Point point)
            : base(engine, (Series)series, index, point)
        {
            Text = text;
        }
    }
}
