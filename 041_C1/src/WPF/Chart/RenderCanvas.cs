/*
 * Draws a chart onto a WPF canvas during the arrange pass, using a Direct2D or canvas-based render
 * engine picked from the chart's render mode. A redraw happens only when the arranged size differs
 * from the last drawn size or Dirty is set, and both Loaded and a lost front buffer set Dirty.
 * Each redraw binds the helper to this canvas, wraps rendering in BeginDraw/EndDraw, and centers
 * the chart when it reports its own measured size. Switching modes or unloading disposes the
 * helper, so the next arrange creates a new one.
 */
using C1.Chart;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.WPF.Rendering;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Defines a canvas that is used to render chart.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenderCanvas : System.Windows.Controls.Canvas
    {
        /// <summary>
        /// Size of the last completed render; Empty at start so the first arrange with a chart
        /// always draws.
        /// </summary>
        private Size last = Size.Empty;
        /// <summary>
        /// engine and renderHelper are the same object in both handled modes, seen through the
        /// drawing interface and the lifecycle interface respectively.
        /// </summary>
        private IRenderingEngine renderHelper = null;
        private RenderMode currentRenderMode;
        private IRenderEngine engine = null;
        /// <summary>
        /// Swap chain panel returned by SetCanvas, if any; kept so its buffer event can be
        /// unsubscribed before the next bind.
        /// </summary>
        SwapChainPanel panel = null;

        /// <summary>
        /// Gets or sets the renderer used to draw the chart.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ChartRendererBase ChartRenderer { get; set; }

        /// <summary>
        /// Gets or sets the chart.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IChartBase Chart { get; set; }

        /// <summary>
        /// Gets a value indicating whether the canvas should be re-arranged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Dirty { get; set; }

        /// <summary>
        /// Gets the <see cref="IRenderEngine"/> used to render the chart.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IRenderEngine RenderEngine
        {
            get { return engine; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderCanvas"/> class.
        /// </summary>
        public RenderCanvas()
        {
            // Forces a redraw after (re)loading even if the size has not changed since the last
            // render.
            Loaded += (s, a) => { Dirty = true; InvalidateArrange(); };
            Unloaded += RenderCanvas_Unloaded;
        }

        private RenderMode RenderMode
        {
            // Charts other than FlexChart, or a null Chart, fall back to the default mode.
            get { return (Chart as FlexChart)?.RenderMode ?? RenderMode.Default; }
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass of layout.
        /// </summary>
        /// <param name="arrangeSize">The size that this object should use to arrange its child elements.</param>
        /// <returns>The actual size that is used after the element is arranged in layout..</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            if (arrangeSize != last || Dirty)
            {
                if (ChartRenderer != null && Chart != null)
                {
                    var mode = RenderMode;
                    // A mode change drops the old engine, disposes its helper and clears the child
                    // elements before the new engine draws.
                    if (currentRenderMode != mode)
                    {
                        currentRenderMode = mode;
                        engine = null;
                        if (renderHelper != null)
                        {
                            (renderHelper as IDisposable)?.Dispose();
                            renderHelper = null;
                        }
                        Children.Clear();
                    }
                    // Also recreates the helper after Unloaded nulled it while the mode stayed the
                    // same.
                    if (engine == null || renderHelper == null)
                    {
                        switch (mode)
                        {
                            case RenderMode.Direct2D:
                                {
                                    var e = new Direct2DRenderEngine(false);
                                    engine = e;
                                    renderHelper = e;
                                }
                                break;
                            case RenderMode.Default:
                                {
                                    var e = new CanvasRenderEngine();
                                    engine = e;
                                    renderHelper = e;
                                    break;
                                }
                        }
                    }

                    // remove event handler
                    if (panel != null)
                    {
                        // Unsubscribing first keeps the handler from being attached twice when
                        // SetCanvas returns the same panel.
                        panel.IsFrontBufferAvailableChanged -= Panel_IsFrontBufferAvailableChanged;
                    }
                    this.panel = renderHelper.SetCanvas(this) as SwapChainPanel;
                    // add event handler
                    if(panel != null)
                    {
                        panel.IsFrontBufferAvailableChanged += Panel_IsFrontBufferAvailableChanged;
                    }

                    renderHelper.BeginDraw(true, Background, new Size(arrangeSize.Width, arrangeSize.Height));

                    // Example: arranged 400x300 with a measured chart of 200x100 gives an origin
                    // of (100, 100), centering the chart.
                    if (Chart is ISizeProvider p)
                    {
                        var newSize = p.Measure(engine);
                        ChartRenderer.RenderChart(Chart, engine,
                            0.5 * (arrangeSize.Width - newSize.Width),
                            0.5 * (arrangeSize.Height - newSize.Height),
                            newSize.Width, newSize.Height);
                    }
                    else
                    {
                        ChartRenderer.RenderChart(Chart, engine, 0, 0, arrangeSize.Width, arrangeSize.Height);
                    }

                    renderHelper.EndDraw();
                    last = arrangeSize;
                }
                // Dirty is cleared even when nothing was drawn, but last is kept, so a later
                // arrange at a new size still retries.
                Dirty = false;
            }
            return base.ArrangeOverride(arrangeSize);
        }

        private void Panel_IsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Losing the front buffer marks the chart for redraw; the handler detaches itself and
            // is attached again when the next render rebinds the panel.
            if ((bool)e.NewValue == false)
            {
                Dirty = true;
                panel.IsFrontBufferAvailableChanged -= Panel_IsFrontBufferAvailableChanged;
            }
        }

        private void RenderCanvas_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching makes this cleanup run only once, even if the canvas is loaded and
            // unloaded again.
            Unloaded -= RenderCanvas_Unloaded;
            if (renderHelper != null)
            {
                (renderHelper as IDisposable)?.Dispose();
                renderHelper = null;
            }
        }
    }
}
