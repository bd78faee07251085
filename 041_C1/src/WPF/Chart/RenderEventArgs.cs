namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents the method that will handle rendering events raised by an <see cref="FlexChart"/>.
    /// </summary>
    /// <param name="sender">The <see cref="FlexChart"/> that raised the event.</param>
    /// <param name="e">The <see cref="RenderEventArgs"/> containing the event data.</param>
    public delegate void RenderEventHandler(object sender, RenderEventArgs e);

    /// <summary>
    /// Represents the method that will handle rendering events raised by an <see cref="FlexChart"/>.
    /// </summary>
    /// <param name="sender">The <see cref="FlexChart"/> that raised the event.</param>
    /// <param name="e">The <see cref="RenderAxisEventArgs"/> containing the event data.</param>
    public delegate void RenderAxisEventHandler(object sender, RenderAxisEventArgs e);

    /// <summary>
    /// Represents the method that will handle rendering events raised by an <see cref="FlexChart"/>.
    /// </summary>
    /// <param name="sender">The <see cref="FlexChart"/> that raised the event.</param>
    /// <param name="e">The <see cref="RenderSeriesEventArgs"/> containing the event data.</param>
    public delegate void RenderSeriesEventHandler(object sender, RenderSeriesEventArgs e);

    /// <summary>
    /// Represents the method that will handle rendering events raised for data symbols in an <see cref="FlexChart"/>.
    /// </summary>
    /// <param name="sender">The <see cref="FlexChart"/> that raised the event.</param>
    /// <param name="e">The <see cref="RenderSymbolEventArgs"/> containing the event data.</param>
    public delegate void RenderSymbolEventHandler(object sender, RenderSymbolEventArgs e);

    /// <summary>
    /// Represents the method that will handle rendering events raised for data labels in an <see cref="FlexChart"/>.
    /// </summary>
    /// <param name="sender">The <see cref="FlexChart"/> that raised the event.</param>
    /// <param name="e">The <see cref="RenderDataLabelEventArgs"/> containing the event data.</param>
    public delegate void RenderDataLabelEventHandler(object sender, RenderDataLabelEventArgs e);

    /// <summary>
    /// Arguments for render events.
    /// </summary>
    public class RenderEventArgs : C1.Chart.BaseRenderEventArgs
    {
        /// <summary>
        /// Size is copied in at construction and read-only afterwards, so handlers cannot resize
        /// the chart through these args.
        /// </summary>
        private double w;
        private double h;
        internal RenderEventArgs(C1.Chart.IRenderEngine engine, double w, double h) : base(engine)
        {
            this.w = w;
            this.h = h;
        }

        /// <summary>
        /// Gets the width of the chart.
        /// </summary>
        public double Width { get { return w; } }

        /// <summary>
        /// Gets the height of the chart.
        /// </summary>
        public double Height { get { return h; } }
    }
}
