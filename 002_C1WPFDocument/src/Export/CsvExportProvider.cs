namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Provides information about CSV file format.
    /// </summary>
    public class CsvExportProvider : ExportProvider
    {
        /// <summary>
        /// Creates new instance of the exporter object for CSV format.
        /// </summary>
        public override ExportFilter NewExporter()
        {
            // A new filter is created on each call, so exports do not share filter state.
            return new CsvFilter();
        }

        /// <summary>
        /// Gets default extension for CSV format.
        /// </summary>
        public override string DefaultExtension
        {
            // Given without the leading dot.
            get { return "csv"; }
        }

        /// <summary>
        /// Gets formatted name for CSV format.
        /// </summary>
        public override string FormatName
        {
            get { return Strings.ExportCsv; }
        }

        /// <summary>
        /// Gets the document info fields supported.
        /// </summary>
        public override DocumentInfoFields SupportedDocumentInfoFields
        {
            get
            {
                // Author is the only document info field offered for CSV.
                return DocumentInfoFields.Author;
            }
        }
    }
}
