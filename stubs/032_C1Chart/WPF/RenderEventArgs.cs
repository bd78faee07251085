// Stand-in for C1.WPF.Chart's RenderAxisEventArgs and RenderSeriesEventArgs, the event data that
// the delegates RenderAxisEventHandler and RenderSeriesEventHandler (RenderEventArgs.cs) name.
using C1.Chart;

namespace C1.WPF.Chart
{
    public class RenderAxisEventArgs : BaseRenderEventArgs
    {
        internal RenderAxisEventArgs(IRenderEngine engine) : base(engine)
        {
        }
    }

    public class RenderSeriesEventArgs : BaseRenderEventArgs
    {
        internal RenderSeriesEventArgs(IRenderEngine engine) : base(engine)
        {
        }
    }
}
