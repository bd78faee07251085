// Stand-in for C1.WPF.Document's string resources, with the string its files read.
namespace C1.WPF.Document
{
    internal static class Strings
    {
        /// <summary>
        /// The print job's name when the document has none.
        /// </summary>
        internal static string DefaultPrintJobName => "Document";

        // the export formats' display names
        internal static string ExportCsv => "CSV";
        internal static string ExportXls => "Excel 97";
        internal static string ExportXlsx => "Excel";
        internal static string ExportPdf => "PDF";
        internal static string ExportTiff => "TIFF";

        /// <summary>
        /// A page could not be drawn for printing; {0} is the printer (or document).
        /// </summary>
        internal static string PrintError => "Printing to {0} failed: a page could not be drawn.";
    }
}
