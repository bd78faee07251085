// Stand-in for C1.WPF.Rendering's ResourceManager: the Direct2D engine's device resources for a
// SwapChainPanel (factories, contexts, target bitmap). A plain stand-in over the C1.Util.DX
// stand-ins: the contexts draw nothing.
using System;
using C1.Util.DX.Direct2D;

namespace C1.WPF.Rendering
{
    internal class ResourceManager : IDisposable
    {
        public ResourceManager(SwapChainPanel panel)
        {
        }

        public Factory D2dFactory { get; } = new Factory();
        public C1.Util.DX.DirectWrite.Factory DwFactory { get; } = new C1.Util.DX.DirectWrite.Factory();
        public DeviceContext D2dContext { get; } = new DeviceContext();
        public C1.Util.DX.Direct3D11.DeviceContext D3dContext { get; } = new C1.Util.DX.Direct3D11.DeviceContext();

        /// <summary>
        /// The bitmap the device context draws into.
        /// </summary>
        public Bitmap Bitmap { get; } = new Bitmap();

        public float DPI => 96f;

        public void ResizeContent(double width, double height, bool force)
        {
        }

        /// <summary>
        /// Waits up to <paramref name="timeout"/> ms for the device to finish; nothing is pending.
        /// </summary>
        public void Wait(int timeout)
        {
        }

        public void Dispose()
        {
        }
    }
}
