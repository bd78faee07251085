// Stand-in for the CSV and Excel exporters of the suite's document engine, which the export
// providers create. Exporters are renderers: a filter receives the document and writes nothing.
using C1.Document.Export;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Converts documents to CSV.
    /// </summary>
    public class CsvFilter : ExportFilter
    {
    }

    /// <summary>
    /// Converts documents to Excel; OpenXml selects the xlsx format over the binary xls.
    /// </summary>
    public class XlsFilter : ExportFilter
    {
        public bool OpenXml { get; set; }
    }
}
