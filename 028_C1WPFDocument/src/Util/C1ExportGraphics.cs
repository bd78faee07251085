using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using C1.Document.Util;
using C1.Interop;
using GrapeCity.Documents.Drawing;
using ExternalException = System.Runtime.InteropServices.ExternalException;
using GdiColor = System.Drawing.Color;
using GdiImage = System.Drawing.Image;
using Image = GrapeCity.Documents.Drawing.Image;
using Rect = C1.Interop.Rect;
using Size = C1.Interop.Size;

namespace C1.WPF.Document.Util
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class C1ExportGraphics : C1.Document.Util.C1ExportGraphics
    {
        /// <summary>
        /// Returns null only when the bitmap fallback yields no bytes; realSize is set on both
        /// paths and gives the size the rendered text really needs.
        /// </summary>
        internal static IImage GetRtfImage(Graphics measurementGraphics, string rtf, int firstCharIndex, int length,
            Rect bounds, bool detectUrls, out Size realSize)
        {
            byte[] imageBytes = null;

            try
            {
                // try to create metafile for best result, fall back to bitmaps if that fails.
                var rtfMetafile = C1RichText.GetRtfMetafile(measurementGraphics,
                    rtf, firstCharIndex, length, bounds, detectUrls);

                realSize = (Size)rtfMetafile.Size;
                return new C1Image(rtfMetafile);
            }
            catch (ExternalException)
            {
                imageBytes = C1RichText.GetRtfImageBytes(measurementGraphics,
                       rtf, firstCharIndex, length, bounds, detectUrls, out realSize);

                // No bytes means nothing to draw, and DrawRtf then skips drawing.
                return imageBytes == null ? null : Image.FromBytes(imageBytes);
            }
        }

        internal static void DrawRtf(C1.Document.Util.C1Graphics g, Graphics measurementGraphics, string rtf, int firstCharIndex, int length,
            Rect bounds, bool detectUrls, GdiColor backColor)
        {
            var image = GetRtfImage(measurementGraphics,
                       rtf, firstCharIndex, length, bounds, detectUrls, out var realSize);

            // see what bounds we'll really need to render the whole thing
            bounds.Size = realSize;

            if (image != null)
            {
                // Width and height are scaled by the system resolution factors, while X and Y keep
                // the values that came in. With a factor of 1.5, a 100 x 40 measurement is drawn
                // at 150 x 60.
                Utils.GetSystemResolutionScaleFactors(out var factorX, out var factorY);
                var bnds = new Rect(bounds.X, bounds.Y, bounds.Width * factorX, bounds.Height * factorY);
                // StretchImage fills the scaled rectangle exactly, so the image is resized instead
                // of being aligned inside the box.
                g.DrawImage(image, bnds, null, C1.Document.ImageAlign.StretchImage);
            }
        }

        /// <summary>
        /// Draw formatted RTF in the given bounds. If the measurementGraphics is null - use any graphics.
        /// </summary>
        /// <param name="measurementGraphics">Graphics for RTF and string measurements.</param>
        /// <param name="rtf">Valid Rtf code.</param>
        /// <param name="firstCharIndex">Zero-based index of the first character to be drawn.</param>
        /// <param name="length">Number of characters to draw.</param>
        /// <param name="bounds">Bounds.</param>
        /// <param name="detectUrls">Detect URLs using RichtEditBox.</param>
        /// <param name="backColor">RTF render back color.</param>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds,
            bool detectUrls, GdiColor backColor)
        {
            DrawRtf(this, (Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public C1ExportGraphics() : base((GcGraphics)null) { }
    }

    internal partial class MemBlock : IDisposable
    {
        public int ItemSize;
        public IntPtr Ptr;
        public int Length;

        public MemBlock(int length, int itemSize)
        {
            ItemSize = itemSize;
            // The size is in bytes, length times itemSize. The product is an int, so large values
            // overflow before allocation. The memory is unmanaged.
            Ptr = Marshal.AllocHGlobal(length * itemSize);
            Length = length;
        }

        /// <summary>
        /// Grows only: a smaller or equal request leaves both the block and Length unchanged, and
        /// growing keeps the existing contents.
        /// </summary>
        public void CheckLength(int length)
        {
            if (Length >= length)
                return;

            Length = length;
            // The reallocation can move the block, so an IntPtr taken earlier through the implicit
            // conversion or + is stale afterwards.
            Ptr = Marshal.ReAllocHGlobal(Ptr, (IntPtr)(Length * ItemSize));
        }

        public T[] ToArray<T>() where T : struct
        {
            var data = new T[Length];
            // Reads Length items of T. T's size is expected to equal ItemSize, because the read is
            // sized by T and not by ItemSize.
            C1.Util.DX.DXUtil.Read<T>(Ptr, data, 0, Length);
            return data;
        }

        public static implicit operator IntPtr(MemBlock v) => v.Ptr;
        /// <summary>
        /// The offset is counted in items, not bytes. With ItemSize 8, block + 3 points 24 bytes
        /// past Ptr.
        /// </summary>
        public static IntPtr operator +(MemBlock v1, int v2) => v1.Ptr + v2 * v1.ItemSize;
    }
}
