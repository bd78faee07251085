/*
 * Supplies the SVG engine's default lifecycle members: SetCanvas returns its argument unchanged,
 * while the size, begin and end draw, and unload hooks do nothing unless a subclass overrides
 * them.
 */
using System.Windows;
namespace C1.WPF.Rendering
{
internal abstract partial class SvgRenderingEngineBase : IRenderingEngine
{
        public virtual object SetCanvas(object canvas)
        {
            return canvas;
        }
        public virtual void UpdateSize(Size arrangeSize)
        {

        }
        public virtual void BeginDraw(bool redrawAll, object brush, Size arrangeSize)
        {

        }
        public virtual void EndDraw()
        {
          
        }
        public virtual void Unload()
        {
        }
}

}
