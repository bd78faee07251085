// Stand-in for C1.WPF.Rendering's SwapChainPanel: the element that shows the Direct2D engine's
// surface on its canvas. A plain stand-in: there is no surface to show, and the front buffer is
// always available.
using System.Windows;

namespace C1.WPF.Rendering
{
    internal class SwapChainPanel : FrameworkElement
    {
        public bool IsFrontBufferAvailable => true;

        /// <summary>
        /// Raised when the front buffer is lost or comes back; never, with no device.
        /// </summary>
        public event DependencyPropertyChangedEventHandler IsFrontBufferAvailableChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Shows the frame drawn since the last call.
        /// </summary>
        public void Present()
        {
        }
    }
}
