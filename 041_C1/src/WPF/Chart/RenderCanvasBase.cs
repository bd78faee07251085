/*
 * Draws a renderer's output onto this canvas through a canvas render engine during the arrange
 * pass, but only when the arranged size changes or Dirty is set.
 */
using C1.Chart;
using C1.WPF.Rendering;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Defines a canvas that is used to render Gauges.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenderCanvasBase : System.Windows.Controls.Canvas
    {
        internal C1.Chart.IRenderer Renderer { get; set; }
        internal bool Dirty { get; set; }
        private Size last = Size.Empty;
        private CanvasRenderEngine engine = new CanvasRenderEngine();
        public RenderCanvasBase()
        {
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Width and height are truncated to whole numbers for Render; last is only updated
            // when a Renderer exists, so a missing one is retried on the next size change.
            if (arrangeSize != last || Dirty)
            {
                if (Renderer != null)
                {
                    engine.SetCanvas(this);

                    Renderer.Render(engine, (int)arrangeSize.Width, (int)arrangeSize.Height);

                    last = arrangeSize;
                }
                Dirty = false;
            }
            return base.ArrangeOverride(arrangeSize);
        }
    }
}
