// Stand-in for C1.WPF.Document's raster-image export base (RasterImageExportProvider,
// RasterImageFilter), written from the TIFF export that derives from it: the filter renders the
// pages of its range at a resolution into an image container written to the export's stream.
using System;
using System.IO;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Base class of the export formats that write pages as raster images.
    /// </summary>
    public abstract class RasterImageExportProvider : ExportProvider
    {
    }

    /// <summary>
    /// Base class of the filters that write pages as raster images.
    /// </summary>
    public abstract class RasterImageFilter : ExportFilter
    {
        /// <summary>
        /// The resolution (dpi) the pages are rendered at.
        /// </summary>
        public int Resolution { get; set; } = 96;

        /// <summary>
        /// The WIC container format the images are encoded in.
        /// </summary>
        internal abstract Guid GetContainerFormat();

        /// <summary>
        /// Whether the pages may be written one under another as a single image.
        /// </summary>
        internal abstract bool GetAllowLinear();

        internal abstract void Render(IExecutionContext context);

        /// <summary>
        /// The stream the image file is written to.
        /// </summary>
        internal Stream GetNewTargetStream() => GetMainStream();

        protected override void InternalExport(IExecutionContext context) => Render(context);
    }
}
