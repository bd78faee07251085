// Stand-in for C1.WPF.Rendering's RenderingHelper: the base of the canvas, native and Direct2D
// engines, with the members that they override. Drawing a frame needs nothing by default.
using System;
using System.Windows;

namespace C1.WPF.Rendering
{
    internal abstract class RenderingHelper : IDisposable
    {
        public abstract object SetCanvas(object canvas);

        public virtual void BeginDraw(bool redrawAll, object brush, Size arrangeSize)
        {
        }

        public virtual void EndDraw()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
