namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Provides information about PDF file format.
    /// </summary>
    public class PdfExportProvider : ExportProvider
    {
        /// <summary>
        /// Creates new instance of the exporter object for PDF format.
        /// </summary>
        public override ExportFilter NewExporter()
        {
            // A new filter is created on each call, so exports do not share filter state.
            return new PdfFilter();
        }

        /// <summary>
        /// Gets default extension for PDF format.
        /// </summary>
        public override string DefaultExtension
        {
            // Given without the leading dot.
            get { return "pdf"; }
        }

        /// <summary>
        /// Gets formatted name for PDF format.
        /// </summary>
        public override string FormatName
        {
            get { return Strings.ExportPdf; }
        }

        /// <summary>
        /// Gets the document info fields supported.
        /// </summary>
        public override DocumentInfoFields SupportedDocumentInfoFields
        {
            get
            {
                // These are the fields that PdfFilter.BeginDocument writes into the PDF document
                // info.
                return DocumentInfoFields.Title 
                 | DocumentInfoFields.Author
                 | DocumentInfoFields.Subject
                 | DocumentInfoFields.Creator
                 | DocumentInfoFields.Keywords
                 | DocumentInfoFields.Producer;
            }
        }
    }
}
