using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Util;
using GrapeCity.Documents.Drawing;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Point = C1.Interop.Point;
using Size = C1.Interop.Size;
using Image = System.Drawing.Image;

namespace C1.WPF.Document.Util
{
    /// <summary>
    /// Represents HTML graphics.
    /// </summary>
    public class C1HtmlGraphics : C1.Document.Util.C1HtmlGraphics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="C1HtmlGraphics"/> class.
        /// </summary>
        /// <param name="doc">The HTML text will be written to this document.</param>
        /// <param name="page">The device independent page.</param>
        /// <param name="imageFolder">Images will be saved here.</param>
        /// <param name="singleFile">Whether or not save html and images in a single file.</param>
        /// <param name="drawSpecialSymbols">A value is indicating whether special html symbols should be drawn.</param>
        /// <param name="svgGlyphs">Whether or not export glyphs as svg in single file mode.</param>
        public C1HtmlGraphics(XmlWriter doc, C1Page page, string imageFolder, bool singleFile, bool drawSpecialSymbols = false, bool svgGlyphs = false)
            : base(doc, page, imageFolder, singleFile, drawSpecialSymbols, svgGlyphs)
        {
        }

        /// <summary>
        /// Created lazily on the first CreateTextLayout call and released in Dispose; it also
        /// supplies the shared text layout.
        /// </summary>
        private protected C1DXGraphics m_DXGraphics;

        /// <summary>
        /// Creates a new <see cref="C1TextLayout"/>.
        /// </summary>
        /// <returns>The new <see cref="C1TextLayout"/>.</returns>
        public override C1TextLayout CreateTextLayout()
        {
            // The DirectWrite graphics and its layout are built once and reused, so every call
            // returns the same layout instance.
            if (m_DXGraphics == null)
            {
                m_DXGraphics = new C1DXGraphics();
                m_TextLayout = m_DXGraphics.TextLayout;
            }
            return m_TextLayout;
        }

        /// <summary>
        /// Callback function that the lower-level <see cref="C1TextLayout.Draw"/> method calls to render a run of glyphs.
        /// This callback has no drawing context, so the app's implementation must produce glyph outlines.
        /// </summary>
        /// <param name="baselineOriginX">The x-coordinate of the first glyph origin.
        /// Note that the position is in device-independent units (1/96th inch) and is relative to the upper-left corner of the composition space.</param>
        /// <param name="baselineOriginY">The y-coordinate of the first glyph origin.
        /// Note that the position is in device - independent units(1/96th inch) and is relative to the upper-left corner of the composition space.</param>
        /// <param name="glyphCount">The number of glyph offsets.</param>
        /// <param name="glyphIndices">A pointer to an array of glyph indices.
        /// This is an index of the glyph in the font.</param>
        /// <param name="glyphAdvances">A pointer to an array of glyph advance widths,
        /// which may be null if no glyph offset is needed.</param>
        /// <param name="glyphOffsets">A pointer to an array of glyph offsets.</param>
        /// <param name="clusterMap">A pointer to an array that maps clusters to glyphs.
        /// The array index is the text position offset.The value of each array item is the zero-based index of the first glyph in the cluster.
        /// The number of array items is equal to the text length.
        /// This parameter is optional (NULL) for the cases that only one glyph will be drawn at a time.</param>
        /// <param name="foreColor">The Foreground color.</param>
        /// <param name="format">The <see cref="IC1TextRangeBase"/>.</param>
        /// <param name="textLayout">The <see cref="C1TextLayout"/>.</param>
        /// <param name="text">The text.</param>
        public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount, IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap, Color foreColor, IC1TextRangeBase format, C1TextLayout textLayout, string text)
        {
            // The format must be an IC1TextRange; otherwise the cast yields null and the call
            // throws.
            var subset = DXFontSubSet.GetFontSubSet((format as IC1TextRange).GetFontFace());
            var italic = format.DWFontStyle == C1.Document.C1FontStyle.Italic || format.DWFontStyle == C1.Document.C1FontStyle.Oblique;
            var bold = false;
            // Medium weight and above count as bold, so Medium, SemiBold, Bold and ExtraBold all
            // set the flag; Normal and lighter weights do not.
            if (format.DWFontWeight == C1.Document.C1FontWeight.Medium || format.DWFontWeight == C1.Document.C1FontWeight.SemiBold ||
                format.DWFontWeight == C1.Document.C1FontWeight.Bold || format.DWFontWeight == C1.Document.C1FontWeight.ExtraBold)
                bold = true;
            // When the requested style differs from the subset's own face, the subset is re-keyed
            // so later output refers to the bold or italic variant.
            if (italic != subset.FontItalic || bold != subset.FontBold)
                subset.FontKey = new C1.Util.FontKey(subset.FontName, bold, italic);

            //glyphs
            float[] glyphAds = new float[glyphCount];
            // Copies exactly glyphCount advances, so glyphAdvances must be non-null here and hold
            // at least that many floats.
            Marshal.Copy(glyphAdvances, glyphAds, 0, glyphCount);

            Point p = new Interop.Point(baselineOriginX, baselineOriginY);
            C1TextDecoration deco = C1TextDecoration.None;
            string fontFamilyName = subset.FontFamilyName;

            float fontSize = format.FontEmSize;

            C1FontWeight fontWeight = format.DWFontWeight;
            C1FontStretch fontStretch = format.DWFontStretch;
            // Italic is taken from the subset, either its declared style or its core face, rather
            // than from the run's requested style.
            bool fontItalic = subset.FontItalic || subset.CoreFontItalic;
            byte[] panose = subset.Panose;

            var isSideways = format.IsSideways;

            // The run is written as text with per-glyph advances; the bidi level carries
            // direction, and no decoration is emitted.
            base.DrawText(p, text, fontFamilyName, fontSize, fontWeight,
                fontStretch, fontItalic, deco,
                foreColor,
                glyphAds, panose, isSideways, (int)format.BidiLevel, 0);
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed before the DirectWrite graphics is released.
            base.Dispose(disposing);
            if (disposing)
            {
                if (m_DXGraphics != null)
                {
                    m_DXGraphics.Dispose();
                    m_DXGraphics = null;
                }
            }
        }

        protected override string GetHtmlColor(Color color)
        {
            // An empty color maps to "none" so the attribute paints nothing instead of producing
            // an invalid color string.
            return color == Color.Empty ? "none" : ColorTranslator.ToHtml(color);
        }

        /// <summary>
        /// Save given image according to the required way(singleFile or not).
        /// </summary>
        /// <param name="img">The image.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="pageNo">The page no.</param>
        /// <param name="ordinal">The ordinal.</param>
        /// <param name="singleFile">if set to <c>true</c> [single file].</param>
        /// <returns>The image file name.</returns>
        protected override string SaveImage(INativeImage img, string folder, int pageNo, int ordinal, bool singleFile)
        {
            C1Image image = img as C1Image;
            if (image != null)
            {
                // In single-file mode the image is embedded as a PNG data URI and nothing is
                // written to disk.
                if (singleFile)
                    return string.Format("data:image/png;base64,{0}", System.Convert.ToBase64String(image.ToPngBytes()));

                Image sysImg = Utils.ToSysImage(image);
                // Names follow image_p{page}_{ordinal:D3}.{ext}, for example page 2, ordinal 7,
                // Png gives image_p2_007.Png.
                var fileName = string.Format("image_p{0}_{1:D3}.{2}", pageNo, ordinal, GetExtension(image));
                // The path is joined with a backslash, while the returned reference uses a forward
                // slash and only the folder's last name, so the HTML links relative to its own
                // location.
                var path = string.Format("{0}\\{1}", folder, fileName);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                sysImg.Save(path);
                return string.Format("{0}/{1}", Path.GetFileName(folder), fileName);
            }

            // Images that are not C1Image fall back to the base implementation.
            return base.SaveImage(img, folder, pageNo, ordinal, singleFile);
        }
        private string GetExtension(C1Image image)
        {
            // EMF files are saved with a png extension instead of the format name.
            if (image.Format == C1ImageFormat.Emf)
                return "png";
            return image.Format.ToString();
        }
        [System.CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(IImage image)
        {
            return new C1Image(image);
        }

        private void CustomDrawBackground(C1GdiGraphics gdiGraphics,RenderFragment rf, ref FragmentDrawParams fdp, Size gs, Point offset, float dpiX, float dpiY)
        {
            // Bounds are scaled from the export resolution (DpiX, DpiY) to the bitmap resolution
            // (dpiX, dpiY) after being shifted to the bitmap origin.
            Rect r = Convert(Rect.Offset(fdp.BackgroundBoundsPx, offset), DpiX, DpiY, dpiX, dpiY);
            Rect? clip = null;
            if (fdp.BackgroundClipRectPx.HasValue)
            {
                Rect cr = Convert(Rect.Offset(fdp.BackgroundClipRectPx.Value, offset), DpiX, DpiY, dpiX, dpiY);
                clip = cr;
            }

            // A style background is drawn as given; without one the whole bitmap is filled, and a
            // transparent back color becomes white so the rasterized fragment is opaque.
            if (rf.RenderObject.Style.HasBackground())
                gdiGraphics.DrawBackground(r, clip, rf.RenderObject.Style);
            else
            {
                Color backColor = GetBackColor(rf);
                if (C1Colors.IsTransparent(backColor))
                    backColor = C1Colors.White;
                gdiGraphics.FillRectangle(backColor, new Rect(0, 0, gs.Width, gs.Height));
            }
        }

        private void CustomDrawRenderImage(RenderImageFragment rif, C1Image image, ref FragmentDrawParams fdp)
        {
            Size gs;
            Point offset;
            // The clip rectangle, when present, limits the bitmap; the offset moves its top-left
            // corner to (0,0).
            if (fdp.BackgroundClipRectPx.HasValue)
            {
                gs = fdp.BackgroundClipRectPx.Value.Size;
                offset = new Point(-fdp.BackgroundClipRectPx.Value.X, -fdp.BackgroundClipRectPx.Value.Y);
            }
            else
            {
                gs = fdp.BackgroundBoundsPx.Size;
                offset = new Point(-fdp.BackgroundBoundsPx.X, -fdp.BackgroundBoundsPx.Y);
            }

            float dpiX, dpiY;
            // The screen resolution of a bitmap-compatible graphics sets the raster density.
            using (GraphicsHolder gh = GraphicsHolder.FromBitmap())
            {
                dpiX = gh.DpiX;
                dpiY = gh.DpiY;
            }

            // For example, a 192×96 area at DpiX 96 with screen dpi 144 gives a 288×144 bitmap.
            Size scaledSize = new Size(gs.Width / DpiX * dpiX, gs.Height / DpiY * dpiY);

            using (Bitmap bmp = new Bitmap((int)Math.Round(scaledSize.Width), (int)Math.Round(scaledSize.Height)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (C1GdiGraphics gdiGraphics = new C1GdiGraphics(g))
                    {
                        CustomDrawBackground(gdiGraphics, rif,ref fdp, scaledSize, offset, dpiX, dpiY);

                        var r = Convert(Rect.Offset(fdp.ContentBoundsPx, offset), DpiX, DpiY, dpiX, dpiY);

                        // The metafile is stretched over the content bounds on top of the
                        // background.
                        gdiGraphics.DrawImage(image, r, default(Rect?), ImageAlign.StretchImage);
                    }
                }

                using (C1Image nativeImage = new C1Image(bmp))
                {
                    // The bitmap is placed back at the fragment's original position and size, in
                    // export units.
                    Rect dest = new Rect(-offset.X, -offset.Y, gs.Width, gs.Height);
                    InternalDrawImage(nativeImage, dest);
                }
            }
        }

        private void CustomDrawRenderRtf(RenderRtfFragment rrf, ref FragmentDrawParams fdp)
        {
            Size gs;
            Point offset;
            if (fdp.BackgroundClipRectPx.HasValue)
            {
                gs = fdp.BackgroundClipRectPx.Value.Size;
                offset = new Point(-fdp.BackgroundClipRectPx.Value.X, -fdp.BackgroundClipRectPx.Value.Y);
            }
            else
            {
                gs = fdp.BackgroundBoundsPx.Size;
                offset = new Point(-fdp.BackgroundBoundsPx.X, -fdp.BackgroundBoundsPx.Y);
            }

            float dpiX, dpiY;
            using (GraphicsHolder gh = GraphicsHolder.FromBitmap())
            {
                dpiX = gh.DpiX;
                dpiY = gh.DpiY;
            }

            Size scaledSize = new Size(gs.Width / DpiX * dpiX, gs.Height / DpiY * dpiY);

            using (Bitmap bmp = new Bitmap((int)Math.Round(scaledSize.Width), (int)Math.Round(scaledSize.Height)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // RTF is drawn through a graphics built on the bitmap's device context; the
                    // HDC must be released after that graphics is disposed and before the bitmap
                    // is used.
                    using (Graphics g1 = Graphics.FromHdc(g.GetHdc()))
                    {
                        using (C1GdiGraphics gdiGraphics = new C1GdiGraphics(g1))
                        {
                            CustomDrawBackground(gdiGraphics, rrf, ref fdp, scaledSize, offset, dpiX, dpiY);

                            var r = Convert(Rect.Offset(fdp.ContentBoundsPx, offset), DpiX, DpiY, dpiX, dpiY);

                            // The back color comes from the fragment's own style and is passed to
                            // the RTF renderer.
                            var bkColor = ((IC1Background)rrf.RenderObject.Style).GetColor();
                            gdiGraphics.DrawRtf(gdiGraphics.Graphics, rrf.RenderObject.Rtf, rrf.FirstCharIndex, rrf.Length, r, rrf.RenderObject.DetectUrls, bkColor);
                        }
                    }
                    g.ReleaseHdc();
                }

                using (C1Image nativeImage = new C1Image(bmp))
                {
                    Rect dest = new Rect(-offset.X, -offset.Y, gs.Width, gs.Height);
                    InternalDrawImage(nativeImage, dest);
                }
            }
        }

        /// <summary>
        /// Custom draw the <see cref="RenderFragment"/> to HTML.
        /// </summary>
        /// <param name="rf">The fragment to draw.</param>
        /// <param name="fdp">Parameters for fragment paint.</param>
        /// <returns>True if custom draw is supported, else False.</returns>
        public override bool CustomDraw(RenderFragment rf, ref FragmentDrawParams fdp)
        {
            RenderImageFragment rif = rf as RenderImageFragment;
            if (rif != null)
            {
                var image = rif.RenderObject.Image as C1Image;
                // Only EMF images are rasterized here; other images and non-image fragments return
                // false and are drawn the default way.
                if (image == null || image.Format != C1ImageFormat.Emf)
                    return false;

                CustomDrawRenderImage(rif, image, ref fdp);
                return true;
            }

            RenderRtfFragment rrf = rf as RenderRtfFragment;
            // RTF fragments are always rasterized, so they are always handled here.
            if(rrf != null)
            {
                CustomDrawRenderRtf(rrf, ref fdp);
                return true;
            }

            return false;
        }
    }
}
