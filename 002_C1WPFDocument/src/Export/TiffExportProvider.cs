/*
 * Exports a document's pages as a multi-page TIFF. TiffExportProvider advertises the format with
 * its "tiff" extension and creates a TiffFilter, whose Render override calls RenderTiff.
 * RenderTiff draws each page of the selected range into a Direct2D bitmap at the filter's
 * Resolution and writes it as one frame of a single WIC TIFF encoder over the target stream. The
 * Monochrome flag chooses CCITT Group 4 or Zip compression per frame and is read during rendering,
 * so it must be set before export starts.
 */
using System;
using System.IO;
using C1.Document;
using C1.Util.DX.Direct2D;
using C1.Util.DX.WIC;
using C1.Util.DX;
using C1.WPF.Document.Util;
using C1.Util.DX.Storage;
using C1.Util.DX.DXGI;
using C1.WPF.Document.Export.Fragments;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Provides TIFF format for export components.
    /// </summary>
    public class TiffExportProvider : RasterImageExportProvider
    {
        /// <summary>
        /// Creates the export filter.
        /// </summary>
        /// <returns>The export filter.</returns>
        public override ExportFilter NewExporter()
        {
            return new TiffFilter();
        }

        /// <summary>
        /// Gets the format's default file extension.
        /// </summary>
        public override string DefaultExtension
        {
            get { return "tiff"; }
        }

        /// <summary>
        /// Gets the format's display name.
        /// </summary>
        public override string FormatName
        {
            get { return Strings.ExportTiff; }
        }
    }

    /// <summary>
    /// Converts documents to TIFF format.
    /// </summary>
    public class TiffFilter : RasterImageFilter
    {
        /// <summary>
        /// Monochrome output is the default, so CCITT Group 4 compression is used unless Monochrome
        /// is set to false.
        /// </summary>
        private const bool DefaultMonochrome = true;

        bool _monochrome = DefaultMonochrome;

        void RenderTiff(IExecutionContext context)
        {
            using (C1DXGraphics g = new C1DXGraphics())
            {
                var stream = GetNewTargetStream();

                var type = ContainerFormatGuids.Tiff;

                WicStream wicStream = null;
                BitmapEncoder encoder = null;
                BitmapFrameEncode frameEncode = null;
                ImageEncoder imageEncoder = null;

                try
                {
                    // One encoder wraps the whole target stream, and each page becomes a separate
                    // frame of it, which makes the output multi-page.
                    wicStream = WicStream.Create(g.ImagingFactory, stream);
                    encoder = BitmapEncoder.Create(g.ImagingFactory, type);
                    encoder.Initialize(wicStream);

                    float dpix, dpiy;
                    // Direct2D draws in units of the desktop DPI, so that DPI is used for the
                    // bitmap properties and, further down, to scale drawing up to Resolution.
                    g.Factory.GetDesktopDpi(out dpix, out dpiy);

                    var bitmapProperties = new BitmapProperties1(new C1.Util.DX.Direct2D.PixelFormat(Format.B8G8R8A8UNorm, C1.Util.DX.Direct2D.AlphaMode.Premultiplied), dpix, dpiy, BitmapOptions.Target);

                    // Range yields 1-based page numbers within 1..Pages.Count, hence the minus one
                    // when indexing Pages. pageCount and pageNo supply the progress fraction.
                    int pageCount = Range.GetPageCount(1, Pages.Count);
                    int pageNo = 1;
                    var pageIndexes = Range.GetEnumerator(1, Pages.Count);
                    DrawAttrs att = DrawAttrs.Whiten;
                    while (pageIndexes.MoveNext())
                    {
                        // start new frame
                        var page = Pages[pageIndexes.Current - 1];
                        frameEncode = BitmapFrameEncode.Create(encoder);
                        // Compression is set before the frame is initialized: CCITT Group 4 is a
                        // bilevel scheme, while Zip is lossless for color pages.
                        if (_monochrome)
                        {
                            frameEncode.Options.TiffCompressionMethod = TiffCompressionOption.Ccitt4;
                        }
                        else 
                        {
                            frameEncode.Options.TiffCompressionMethod = TiffCompressionOption.Zip;
                        }

                        frameEncode.Initialize();

                        float w = (float)Unit.Convert(page.FullWidth, page.Document.MeasurementUnits, Resolution);
                        float h = (float)Unit.Convert(page.FullHeight, page.Document.MeasurementUnits, Resolution);

                        // The page size is converted from document units to pixels at Resolution
                        // and rounded to the nearest pixel, so 816.6 becomes (int)817.1 = 817.
                        var size = new Size2L((int)(w + 0.5), (int)(h + 0.5));
                        var bitmap = Bitmap1.Create(
                            g.Context,
                            size,
                            bitmapProperties);

                        g.Context.SetTarget(bitmap);

                        g.Context.BeginDraw();
                        // Scales by Resolution over the desktop DPI, so 300 over 96 gives 3.125
                        // and a page drawn in desktop units fills the bitmap sized for Resolution.
                        // The transform is reset to identity right after drawing.
                        var m = Matrix3x2.Scale(Resolution / dpix, Resolution / dpiy);
                        g.Context.Transform = m;

                        page.Draw(g, Utils.ZeroPoint, null, null, att);
                        g.Context.Transform = Matrix3x2.Identity;
                        // If EndDraw reports failure, the bitmap is released and no further pages
                        // are written, but the finally block still runs.
                        if (!g.Context.EndDraw())
                        {
                            bitmap.Dispose();
                            return;
                        }

                        imageEncoder = ImageEncoder.Create(g.ImagingFactory, g.Device);

                        // Resolution is passed as both DPI values so the frame records the export
                        // resolution rather than the desktop DPI.
                        var im = new ImageParameters(bitmapProperties.PixelFormat, Resolution, Resolution, 0, 0, (int)size.Width, (int)size.Height);

                        imageEncoder.WriteFrame(bitmap, frameEncode, im);
                        frameEncode.Commit();

                        // The frame and image encoders are disposed and set to null after each
                        // page, so the finally block does not dispose them a second time.
                        frameEncode.Dispose();
                        frameEncode = null;

                        imageEncoder.Dispose();
                        imageEncoder = null;

                        bitmap.Dispose();
                        // check if operation should be cancelled
                        context.LongOperationThrowIfCancelled(pageNo / (double)pageCount);
                        // pageNo counts the pages finished, so the fraction passed to the
                        // cancellation check is pageNo / pageCount, e.g. page 3 of 4 gives 0.75.
                        pageNo++;
                    }
                }
                finally
                {
                    // The encoder is committed before the remaining encoders and the WIC stream
                    // are disposed, also when the loop exits early or an exception propagates.
                    if (encoder != null)
                    {
                        encoder.Commit();
                    }
                    if (imageEncoder != null)
                    {
                        imageEncoder.Dispose();
                    }
                    if (frameEncode != null)
                    {
                        frameEncode.Dispose();
                    }
                    if (encoder != null)
                    {
                        encoder.Dispose();
                    }
                    if (wicStream != null)
                    {
                        wicStream.Dispose();
                    }
                }
            }
        }

        internal override Guid GetContainerFormat()
        {
            return ContainerFormatGuids.Tiff;
        }

        internal override bool GetAllowLinear()
        {
            return false;
        }

        internal override void Render(IExecutionContext context)
        {
            RenderTiff(context);
        }

        /// <summary>
        /// Gets the export provider.
        /// <para>Overrides <see cref="ExportFilter.ExportProvider"/>.</para>
        /// </summary>
        public override ExportProvider ExportProvider
        {
            get { return C1.Document.Export.ExportProvider.TiffExportProvider; }
        }

        /// <summary>
        /// Gets or sets whether monochrome bitmap is generated.
        /// Set it to false for color bitmap.
        /// </summary>
        public bool Monochrome
        {
            get { return _monochrome; }
            set { _monochrome = value; }
        }
    }
}
