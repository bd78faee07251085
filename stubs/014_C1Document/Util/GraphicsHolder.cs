// Stand-in for the suite's document engine's holder of a GDI+ graphics for measuring
// (C1.Document.Util.GraphicsHolder): a graphics on the screen or on a small bitmap, disposed with
// the holder.
using System;
using System.Drawing;

namespace C1.Document.Util
{
    public sealed class GraphicsHolder : IDisposable
    {
        Bitmap _bitmap;

        GraphicsHolder(Graphics graphics, Bitmap bitmap)
        {
            Graphics = graphics;
            _bitmap = bitmap;
        }

        public Graphics Graphics { get; private set; }

        public float DpiX => Graphics.DpiX;
        public float DpiY => Graphics.DpiY;

        /// <summary>
        /// A graphics on the screen.
        /// </summary>
        public static GraphicsHolder FromScreen() => new GraphicsHolder(Graphics.FromHwnd(IntPtr.Zero), null);

        /// <summary>
        /// A graphics on a 1 x 1 bitmap, at the screen's resolution.
        /// </summary>
        public static GraphicsHolder FromBitmap()
        {
            var bitmap = new Bitmap(1, 1);
            return new GraphicsHolder(Graphics.FromImage(bitmap), bitmap);
        }

        public void Dispose()
        {
            Graphics?.Dispose();
            Graphics = null;
            _bitmap?.Dispose();
            _bitmap = null;
        }
    }
}
