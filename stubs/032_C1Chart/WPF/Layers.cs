// Stand-in for C1.WPF.Chart's chart contracts of behaviors and layers (IBehavior, IChartLayer,
// IAnnotationLayer), and RenderMode, written from FlexChart and the behaviors: a behavior is
// attached to a chart, a layer is drawn over it (an annotation layer by the chart itself, other
// layers as controls on the chart's layer canvas).
using C1.Chart;

namespace C1.WPF.Chart
{
    /// <summary>
    /// How the chart is drawn: on a canvas of WPF shapes, or with Direct2D.
    /// </summary>
    public enum RenderMode
    {
        Default,
        Direct2D,
    }

    public interface IBehavior
    {
        IChart Chart { get; set; }
        void OnAttach();
        void OnDetach();
    }

    public interface IChartLayer
    {
        IChart Chart { get; set; }
    }
}

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// A layer of annotations, drawn by the chart rather than added to its layer canvas.
    /// </summary>
    public interface IAnnotationLayer : IChartLayer
    {
    }
}

namespace C1.WPF.Chart.Interaction
{
    /// <summary>
    /// The directions in which a gesture zooms or moves the chart.
    /// </summary>
    public enum GestureMode
    {
        None,
        X,
        Y,
        XY,
    }
}
