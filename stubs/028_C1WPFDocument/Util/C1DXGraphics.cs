// The rest of C1.WPF.Document's DirectX graphics (C1DXGraphics): the graphics that makes and owns
// its own factories, device and device context, for drawing off screen (BeginGetImage/EndGetImage)
// and for the DirectWrite text layout of the export graphics. Its callers (the export graphics,
// the HTML graphics, the TIFF export) create it without arguments.
using C1.Util.DX.Direct2D;
using C1.Util.DX.WIC;
using DXDirectWrite = C1.Util.DX.DirectWrite;

namespace C1.WPF.Document.Util
{
    public partial class C1DXGraphics
    {
        public C1DXGraphics()
        {
            _disposeDeviceContext = true;
            _disposeFactories = true;
            _factory = Factory1.Create(FactoryType.SingleThreaded);
            _dwFactory = DXDirectWrite.Factory.Create(DXDirectWrite.FactoryType.Shared);
            _imagingFactory = ImagingFactory2.Create();
            _device = Device.Create(_factory);
            _context = DeviceContext.Create(_device, DeviceContextOptions.None);
            Init();
        }
    }
}
