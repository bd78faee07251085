// Stand-in for the suite's bitmap (C1.WPF.Bitmap.C1Bitmap) with the members the viewer calls: a
// bitmap of a pixel size, turned into a Direct2D bitmap of the DirectX stand-in (C1.Util.DX) to
// be drawn.
using System;
using C1.Util.DX;
using C1.Util.DX.Direct2D;

namespace C1.WPF.Bitmap
{
    public class C1Bitmap : IDisposable
    {
        public C1Bitmap(int pixelWidth, int pixelHeight)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
        }

        public int PixelWidth { get; }
        public int PixelHeight { get; }

        /// <summary>
        /// A Direct2D bitmap of the same size on <paramref name="context"/>; the caller owns it.
        /// </summary>
        public Bitmap1 ToD2DBitmap1(DeviceContext context)
        {
            return Bitmap1.Create(context, new Size2L(PixelWidth, PixelHeight), new BitmapProperties1 { DpiX = 96, DpiY = 96 });
        }

        public void Dispose()
        {
        }
    }
}
