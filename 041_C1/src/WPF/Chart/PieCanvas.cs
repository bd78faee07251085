using C1.Chart;
using System.Windows.Controls;
using System.Windows;
using C1.WPF.Core;
using C1.WPF.Rendering;
using System.ComponentModel;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Defines a canvas that is used to render Doughnut chart.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PieCanvas : System.Windows.Controls.Canvas
    {
        internal C1.Chart.PieRenderer PieRenderer { get; set; }
        internal IPieChart Chart { get; set; }
        internal bool Dirty { get; set; }
        private Size last = Size.Empty;
        private CanvasRenderEngine engine = new CanvasRenderEngine();
        public PieCanvas()
            : base()
        {
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass of layout.
        /// </summary>
        /// <param name="arrangeSize">The size that this object should use to arrange its child elements.</param>
        /// <returns>The actual size that is used after the element is arranged in layout..</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Redraws only when the size changed or Dirty is set.
            if (arrangeSize != last || Dirty)
            {
                if (PieRenderer != null && Chart != null)
                {
                    // The canvas is attached again on each redraw, before rendering.
                    engine.SetCanvas(this);

                    // The size is cut to whole pixels; 120.7 becomes 120.
                    PieRenderer.Render(engine, (int)arrangeSize.Width, (int)arrangeSize.Height);
                    // last is updated only after a real render, so a missing renderer or chart
                    // allows a retry at the same size.
                    last = arrangeSize;
                }
                Dirty = false;
            }
            return base.ArrangeOverride(arrangeSize);
        }
    }
}
