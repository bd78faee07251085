// Stand-in for GcImaging's Windows bridge (GrapeCity.Documents.Imaging.GcBitmapExt): a GcBitmap as
// a Direct2D bitmap of the same pixel size and resolution.
using C1.Util.DX;
using C1.Util.DX.Direct2D;

namespace GrapeCity.Documents.Imaging
{
    public static class GcBitmapExt
    {
        public static Bitmap ToD2DBitmap(GcBitmap bitmap, DeviceContext context)
        {
            var properties = new BitmapProperties1(
                new PixelFormat(C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, AlphaMode.Premultiplied),
                bitmap.HorizontalResolution, bitmap.VerticalResolution, BitmapOptions.None);
            return Bitmap1.Create(context, new Size2L(bitmap.PixelWidth, bitmap.PixelHeight), properties);
        }
    }
}
