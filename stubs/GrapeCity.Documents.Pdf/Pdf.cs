// Stand-in for GcPdf's document (GrapeCity.Documents.Pdf: GcPdfDocument, Page, GcPdfGraphics,
// DocumentInfo), written from the PDF export filter's calls. A renderer: the document keeps its
// settings and pages, the page graphics draw nothing, and no PDF is written.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;

namespace GrapeCity.Documents.Pdf
{
    public enum PdfAConformanceLevel
    {
        None,
        PdfA2b,
    }

    public enum FontEmbedMode
    {
        EmbedSubset,
        EmbedFullFont,
    }

    /// <summary>
    /// The document info dictionary of a PDF.
    /// </summary>
    public class DocumentInfo
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Keywords { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }
    }

    /// <summary>
    /// The graphics of a PDF page; a renderer: it draws nothing.
    /// </summary>
    public class GcPdfGraphics : GrapeCity.Documents.Drawing.GcGraphics
    {
    }

    public class Page
    {
        internal Page(SizeF size)
        {
            Size = size;
        }

        public SizeF Size { get; }

        public GcPdfGraphics Graphics { get; } = new GcPdfGraphics();
    }

    /// <summary>
    /// A PDF document, started on a stream and ended when its pages are done.
    /// </summary>
    public class GcPdfDocument
    {
        readonly List<Page> _pages = new List<Page>();
        Stream _stream;

        /// <summary>
        /// The library takes its licence key here; none can be had, and nothing is written with
        /// or without one.
        /// </summary>
        public GcPdfDocument(string licenseKey)
        {
        }

        public PdfAConformanceLevel ConformanceLevel { get; set; }
        public FontEmbedMode FontEmbedMode { get; set; }
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Optimal;
        public DocumentInfo DocumentInfo { get; } = new DocumentInfo();
        public Security.Security Security { get; } = new Security.Security();
        public GrapeCity.Documents.Text.FontCollection FontCollection { get; set; }

        /// <summary>
        /// The size (in points) of the pages that <see cref="NewPage"/> adds.
        /// </summary>
        public SizeF PageSize { get; set; } = new SizeF(612, 792);

        public IReadOnlyList<Page> Pages => _pages;

        public Page NewPage()
        {
            var page = new Page(PageSize);
            _pages.Add(page);
            return page;
        }

        /// <summary>
        /// Starts writing the document to <paramref name="stream"/>; no PDF is written here.
        /// </summary>
        public void StartDoc(Stream stream)
        {
            _stream = stream;
        }

        public void EndDoc()
        {
            _stream?.Flush();
            _stream = null;
        }

        public void Clear()
        {
            _pages.Clear();
        }
    }
}
