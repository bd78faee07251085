// Stand-in for C1.WPF.Document's GraphicsFilter, the base of the exporters that draw each page on
// a graphics (the PDF filter), written from that filter's overrides: the export begins the
// document, hands each page of the range to ExportPage, ends the document and closes it.
using System.IO;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Base class for filters that export a document page by page through a graphics.
    /// </summary>
    public abstract class GraphicsFilter : ExportFilter
    {
        internal abstract void BeginDocument();

        internal abstract void ExportPage(C1Page page);

        internal abstract void EndDocument();

        /// <summary>
        /// Frees what BeginDocument made; runs after EndDocument, or after a failed page.
        /// </summary>
        internal abstract void CloseDocument();

        /// <summary>
        /// The stream the document is written to.
        /// </summary>
        internal Stream GetStream() => GetMainStream();

        /// <summary>
        /// Whether the filter can export the pages that <paramref name="rangeType"/> selects.
        /// </summary>
        public virtual bool CanExportRange(OutputRangeType rangeType) => true;

        protected override void InternalExport(IExecutionContext context)
        {
            var pages = Pages ?? Document.Pages;
            BeginDocument();
            try
            {
                for (int i = 0; i < pages.Count; i++)
                {
                    if (Range == null || Range.Contains(i + 1))
                        ExportPage(pages[i]);
                }
                EndDocument();
            }
            finally
            {
                CloseDocument();
            }
        }
    }
}
