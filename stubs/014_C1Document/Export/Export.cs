// Stand-in for the export layer of the suite's document engine (C1.Document.Export: ExportFilter
// and ExportProvider), written from the report engine's calls and the Word export filter.
// Exporters are renderers: a filter receives the document and its pages, and writes nothing.
using System.Collections.Generic;
using System.IO;

namespace C1.Document.Export
{
    public abstract class ExportFilter : System.IDisposable
    {
        public virtual void Dispose()
        {
        }

        public C1Document Document { get; set; }
        public List<C1Page> Pages { get; set; }
        public C1PageSettings PageSettings { get; set; }
        public DocumentInfo DocumentInfo { get; set; }
        public int? MaxPageNumber { get; set; }
        public bool Paginated { get; set; } = true;

        /// <summary>
        /// Whether the filter writes the document as pages.
        /// </summary>
        public virtual bool IsPaginated() => Paginated;
        public bool Paged { get; set; } = true;
        public bool Preview { get; set; }
        public string FileName { get; set; }
        public OutputRange Range { get; set; }

        /// <summary>
        /// The files that the export wrote.
        /// </summary>
        public List<string> OutputFiles { get; } = new List<string>();

        /// <summary>
        /// The format the filter writes; the filters of a provider of their own override it.
        /// </summary>
        public virtual ExportProvider ExportProvider => null;

        /// <summary>
        /// The stream of the main output file; exporters here write nothing, so it is a memory
        /// stream.
        /// </summary>
        protected Stream GetMainStream() => new MemoryStream();

        /// <summary>
        /// Writes the document; an exporter without output writes nothing.
        /// </summary>
        protected virtual void InternalExport(IExecutionContext context)
        {
        }

        public void FinishExport()
        {
        }

        public void Export(IExecutionContext context) => InternalExport(context);
    }

    /// <summary>
    /// Which pages an export writes.
    /// </summary>
    public enum OutputRangeType
    {
        All,
        PageRange,
    }

    /// <summary>
    /// An export format that a document source offers.
    /// </summary>
    public class ExportProvider
    {
        string _formatName;
        string _defaultExtension;

        protected ExportProvider()
        {
        }

        ExportProvider(string formatName, string defaultExtension)
        {
            _formatName = formatName;
            _defaultExtension = defaultExtension;
        }

        public virtual string FormatName => _formatName;
        public virtual string DefaultExtension => _defaultExtension;

        /// <summary>
        /// The document info fields the format writes.
        /// </summary>
        public virtual DocumentInfoFields SupportedDocumentInfoFields => DocumentInfoFields.None;

        /// <summary>
        /// A new exporter for the format; the engine's own formats are renderers that write nothing.
        /// </summary>
        public virtual ExportFilter NewExporter() => new RendererFilter();

        sealed class RendererFilter : ExportFilter
        {
        }

        public static readonly ExportProvider PdfExportProviderC1Pdf = new ExportProvider("PDF", "pdf");
        public static readonly ExportProvider PdfExportProvider = new ExportProvider("PDF", "pdf");
        public static readonly ExportProvider HtmlExportProvider = new ExportProvider("HTML", "html");
        public static readonly ExportProvider DocxExportProvider = new ExportProvider("Word", "docx");
        public static readonly ExportProvider RtfExportProvider = new ExportProvider("RTF", "rtf");
        public static readonly ExportProvider XlsxExportProvider = new ExportProvider("Excel", "xlsx");
        public static readonly ExportProvider XlsExportProvider = new ExportProvider("Excel 97", "xls");
        public static readonly ExportProvider BmpExportProvider = new ExportProvider("BMP", "bmp");
        public static readonly ExportProvider PngExportProvider = new ExportProvider("PNG", "png");
        public static readonly ExportProvider JpegExportProvider = new ExportProvider("JPEG", "jpg");
        public static readonly ExportProvider GifExportProvider = new ExportProvider("GIF", "gif");
        public static readonly ExportProvider TiffExportProvider = new ExportProvider("TIFF", "tiff");
        public static readonly ExportProvider CsvExportProvider = new ExportProvider("CSV", "csv");
    }
}
