/*
 * Render object that holds a chart to draw; CreateSame returns a fresh instance with no chart set.
 */
using C1.Document.FlexChart;

namespace C1.Document
{
    public class RenderFlexChart : RenderObject
    {
        IDrawAndHitTest chart;

        public override object CreateSame()
        {
            return new RenderFlexChart();
        }

        public IDrawAndHitTest Chart
        {
            get { return chart; }
            set { chart = value; }
        }
    }
}
