using C1.Document;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Provides Excel native format for export components.
    /// </summary>
    public class XlsExportProvider : ExportProvider
    {
        /// <summary>
        /// Creates the export filter.
        /// </summary>
        /// <returns>The export filter.</returns>
        public override ExportFilter NewExporter()
        {
            // The same XlsFilter serves both spreadsheet formats. Here OpenXml is false, which
            // selects the older binary format.
            return new XlsFilter() { OpenXml = false };
        }

        /// <summary>
        /// Gets the format's default file extension.
        /// </summary>
        public override string DefaultExtension
        {
            get { return "xls"; }
        }

        /// <summary>
        /// Gets the format's display name.
        /// </summary>
        public override string FormatName
        {
            get { return Strings.ExportXls; }
        }

        /// <summary>
        /// Gets the kinds of document information that can be saved by this export component.
        /// </summary>
        public override DocumentInfoFields SupportedDocumentInfoFields
        {
            // Only the Author field of the document information is reported as supported by this
            // format.
            get { return DocumentInfoFields.Author; }
        }
    }

    /// <summary>
    /// Provides Office 2007 XML format for export components.
    /// </summary>
    public class XlsxExportProvider : XlsExportProvider
    {
        /// <summary>
        /// Creates the export filter.
        /// </summary>
        /// <returns>The export filter.</returns>
        public override ExportFilter NewExporter()
        {
            // Inherits the supported document info fields from XlsExportProvider. Only OpenXml =
            // true differs, selecting the newer XML-based format.
            return new XlsFilter() { OpenXml = true };
        }

        /// <summary>
        /// Gets the format's default file extension.
        /// </summary>
        public override string DefaultExtension
        {
            get { return "xlsx"; }
        }

        /// <summary>
        /// Gets the format's display name.
        /// </summary>
        public override string FormatName
        {
            get { return Strings.ExportXlsx; }
        }
    }
}
