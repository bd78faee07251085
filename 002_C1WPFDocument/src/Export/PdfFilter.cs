/*
 * Writes a document to PDF through the GcPdf library. BeginDocument builds a GcPdfDocument from
 * the filter's options, copies the document info and sets up encryption. ExportPage opens the
 * output stream on the first page, then adds one PDF page per document page and draws it through a
 * single shared C1GcGraphics wrapper that is rebound to each page. EndDocument walks the outlines
 * and finishes the file, and CloseDocument releases the document and the graphics. BeginDocument
 * creates the _doc and _g fields that every later call uses, so it must run first.
 */
using System;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using C1.WPF.Document.Util;
using System.Drawing;
using DG = GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Text;
using DI = GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Pdf.Security;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Provides ability for exporting document using Pdf file format.
    /// </summary>
    public class PdfFilter : GraphicsFilter
    {
        /// <summary>
        /// Read only when PdfACompatible is false, because PDF/A conformance is set in its place.
        /// </summary>
        bool _embedFonts;
        bool _useOutlines = true;
        bool _useCompression = true;
        bool _pdfA = true;
        /// <summary>
        /// Stays null until the PdfSecurityOptions getter is first read; BeginDocument sets up
        /// encryption only when this field is non-null.
        /// </summary>
        PdfSecurityOptions _pdfSecOpts;

        /// <summary>
        /// Counts the pages written since BeginDocument; zero tells ExportPage to start the output
        /// stream.
        /// </summary>
        int _page;

        DG.GcPdfDocument _doc = null;
        C1Graphics _g = null;

        internal override void BeginDocument()
        {
            _page = 0;

            _doc = new DG.GcPdfDocument(Utils.GcBundleKey);
            // PDF/A and full font embedding exclude each other here: with PdfACompatible set, the
            // FontEmbedMode branch is skipped whatever EmbedFonts holds.
            if (PdfACompatible)
            {
                _doc.ConformanceLevel = DG.PdfAConformanceLevel.PdfA2b;
            }
            else if (EmbedFonts)
            {
                _doc.FontEmbedMode = DG.FontEmbedMode.EmbedFullFont;
            }

            _doc.CompressionLevel = UseCompression ? CompressionLevel.Optimal : CompressionLevel.NoCompression;

            // document info
            var di = _doc.DocumentInfo;
            // Producer could not equal to null.
            var srcDi = DocumentInfo != null ? DocumentInfo : Document.DocumentInfo;
            // DocumentInfo set on the filter takes precedence over the document's own. Producer is
            // filled even when there is no info source, falling back to a fixed name when the
            // source has none or an empty one.
            di.Producer = string.IsNullOrEmpty(srcDi?.Producer) ? "VelteNor FlexReport" : srcDi.Producer;
            if (srcDi != null)
            {
                di.Title = srcDi.Title;
                di.Author = srcDi.Author;
                di.Subject = srcDi.Subject;
                // join keywords
                string[] kwds = srcDi.Keywords;
                if (kwds != null && kwds.Length > 0)
                {
                    var sb = new StringBuilder();
                    // Each keyword may hold several entries separated by tabs or line breaks.
                    // Every piece is trimmed, blank pieces are dropped and the rest are joined
                    // with a comma and a space, so {"a\tb", " c "} gives "a, b, c". If no piece
                    // remains, Keywords is left unset.
                    foreach (var kwd in kwds)
                    {
                        foreach (var k in kwd.Split('\t', '\n', '\r'))
                        {
                            var q = k.Trim();
                            if (q != string.Empty)
                            {
                                if (sb.Length > 0)
                                    sb.Append(", ");
                                sb.Append(q);
                            }
                        }
                    }
                    if (sb.Length > 0)
                        di.Keywords = sb.ToString();
                }
                di.Creator = srcDi.Creator;
            }

            if (_pdfSecOpts != null)
            {
                DG.Security.Security sc = _doc.Security;
                var pso = PdfSecurityOptions;
                SecurityHandlerBase h = null;
                // Both 128-bit types use the revision 4 handler and differ only in choosing AES or
                // RC4. Permission to edit content wins over permission to edit annotations, and
                // with neither the editing flags are zero.
                if (pso.EncryptionType == PdfEncryptionType.Aes128 || pso.EncryptionType == PdfEncryptionType.Standard128)
                {
                    h = new DG.Security.StandardSecurityHandlerRev4()
                    {
                        EncryptionAlgorithm = pso.EncryptionType == PdfEncryptionType.Aes128
                        ? DG.Security.EncryptionAlgorithm.AES : DG.Security.EncryptionAlgorithm.RC4,
                        EncryptStrings = true,
                        PrintingPermissions = pso.AllowPrint
                        ? DG.Security.PrintingPermissions.AllowPrintingAll : DG.Security.PrintingPermissions.AllowPrintingNone,
                        CopyContent = pso.AllowCopyContent,
                        EditingPermissions = pso.AllowEditContent ? DG.Security.EditingPermissions.AllowEditContents
                        : pso.AllowEditAnnotations ? DG.Security.EditingPermissions.AllowEditAnnotations : 0,
                        OwnerPassword = pso.OwnerPassword,
                        UserPassword = pso.UserPassword
                    };
                }
                else if (pso.EncryptionType == PdfEncryptionType.Standard40)
                {
                    // enable encryption only if needed
                    if (!(string.IsNullOrEmpty(pso.OwnerPassword) && string.IsNullOrEmpty(pso.UserPassword)))
                    {
                        // With both passwords null or empty, h stays null here.
                        h = new DG.Security.StandardSecurityHandlerRev2()
                        {
                            OwnerPassword = pso.OwnerPassword,
                            UserPassword = pso.UserPassword
                        };
                    }
                }
                // Encryption types other than the three handled above also reach this point with h
                // null.
                sc.EncryptHandler = h;
            }

            // Created without native graphics; ExportPage binds it to each new page.
            _g = new C1GcGraphics(null);
        }

        internal override void CloseDocument()
        {
            _doc.FontCollection?.Clear();
            _doc.Clear();
            // After this _g is null, so ExportPage cannot draw again until BeginDocument creates a
            // new wrapper.
            _g.Dispose();
            _g = null;
        }

        private void WriteOutlines(OutlineNodeCollection collection)
        {
            foreach (OutlineNode n in collection)
            {
                // Children of a node whose link target is not a C1LinkTarget are not visited.
                if (n.LinkTarget is C1LinkTarget)
                {
                    var lt = (C1LinkTarget)n.LinkTarget;
                    var bm = lt.Bookmark;
                    if (n.HasChildren)
                    {
                        WriteOutlines(n.Children);
                    }
                }
            }
        }

        internal override void EndDocument()
        {
            WriteOutlines(this.Document.Outlines);
            _doc.EndDoc();
        }

        internal override void ExportPage(C1Page page)
        {
            // The stream is opened on the first exported page, so GetStream is called once per
            // document.
            if (_page == 0)
            {
                _doc.StartDoc(GetStream());
            }

            // Each page gets its own size, converted from the document's measurement units to
            // points; for example, 8.5 inches becomes 612 points.
            _doc.PageSize = new SizeF(
                (float)Unit.Convert(page.FullWidth, this.Document.MeasurementUnits, UnitTypeEnum.Point),
                (float)Unit.Convert(page.FullHeight, Document.MeasurementUnits, UnitTypeEnum.Point));
            // The shared wrapper is rebound to the new page's graphics, given its resolution and
            // reset before drawing, so state left from the previous page does not carry over.
            var p = _doc.NewPage();
            ((C1GcGraphics)_g).NativeGraphics = p.Graphics;
            ((C1GcGraphics)_g).NativeGraphics.Resolution = ((C1GcGraphics)_g).Resolution;
            ((C1GcGraphics)_g).ResetState();
            page.Draw(_g, new System.Windows.Point(0, 0), null, null, DrawAttrs.Default);
            _page++;
        }

        internal string FormatDouble(double val)
        {
            // Keeps up to three decimals and always uses a period as the separator: 1.23456 gives
            // "1.235" and 2.0 gives "2".
            return val.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets a value indicating whether this filter can export the specified range type.
        /// </summary>
        /// <param name="rangeType">The rangeType.</param>
        public override bool CanExportRange(OutputRangeType rangeType)
        {
            // Every range type is accepted.
            return true;
        }

        /// <summary>
        /// Gets or sets if embed all fonts used by the document.
        /// </summary>
        public bool EmbedFonts
        {
            get
            {
                return _embedFonts;
            }
            set
            {
                _embedFonts = value;
            }
        }

        /// <summary>
        /// Gets or sets flag indicating whether to include document outlines.
        /// </summary>
        public bool UseOutlines
        {
            get
            {
                return _useOutlines;
            }
            set
            {
                _useOutlines = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to construct the file as PDF/A compliant.
        /// </summary>
        public bool PdfACompatible
        {
            get
            {
                return _pdfA;
            }
            set
            {
                _pdfA = value;
            }
        }

        /// <summary>
        /// Gets or sets flag indicating whether to compress the output.
        /// </summary>
        public bool UseCompression
        {
            get
            {
                return _useCompression;
            }
            set
            {
                _useCompression = value;
            }
        }


        /// <summary>
        /// Gets options determining the security settings of the exported PDF file.
        /// </summary>
        public PdfSecurityOptions PdfSecurityOptions
        {
            get
            {
                // Reading this property is what enables encryption, because it creates the options
                // object that BeginDocument checks for.
                if (_pdfSecOpts == null)
                {
                    _pdfSecOpts = new PdfSecurityOptions();
                }

                return _pdfSecOpts;
            }
        }

        /// <summary>
        /// Gets the <see cref="ExportProvider"/> associated with <see cref="ExportFilter"/>.
        /// </summary>
        public override ExportProvider ExportProvider
        {
            get { return ExportProvider.PdfExportProvider; }
        }
    }
}
