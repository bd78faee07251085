// Stand-in for the parts of the suite's document engine (C1.Document) that its viewer
// (C1.WPF.Viewer) calls: report locations, source contexts for back/forward navigation, page links,
// the drill-through action and the report-server document source.
namespace C1.Document
{
    /// <summary>
    /// Where a server report is found; a navigation entry keeps it to reopen that report.
    /// </summary>
    public abstract class SSRSReportLocationBase
    {
    }

    /// <summary>
    /// The state of a document source (for example the drill-through report shown) that it
    /// hands out in GetContext and takes back in SetContext.
    /// </summary>
    public abstract class C1DocumentSourceContext
    {
    }
}

namespace C1.Document
{
    /// <summary>
    /// The progress of a long operation of a document source, raised through its LongOperation
    /// event.
    /// </summary>
    public class LongOperationEventArgs : System.EventArgs
    {
        public LongOperationEventArgs(double complete, bool canCancel)
        {
            Complete = complete;
            CanCancel = canCancel;
        }

        /// <summary>
        /// The part done, from 0 to 1.
        /// </summary>
        public double Complete { get; }

        public bool CanCancel { get; }

        /// <summary>
        /// Set by a handler to stop the operation (only when CanCancel).
        /// </summary>
        public bool Cancel { get; set; }
    }

    public delegate void LongOperationEventHandler(object sender, LongOperationEventArgs e);
}

namespace C1.Document
{
    /// <summary>
    /// The pages that a document source has just generated: Count pages from StartIndex on.
    /// </summary>
    public class PagesLoadedEventArgs : System.EventArgs
    {
        public PagesLoadedEventArgs(int startIndex, int count)
        {
            StartIndex = startIndex;
            Count = count;
        }

        public int StartIndex { get; }

        public int Count { get; }
    }

    /// <summary>
    /// The end of an asynchronous export; Error holds the exception if it failed.
    /// </summary>
    public class ExportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        public ExportCompletedEventArgs(System.Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }
}

namespace C1.Document
{
    /// <summary>
    /// A link to a page of the document (as "#page" links of server reports give).
    /// </summary>
    public class C1LinkTargetPage : C1LinkTargetBase
    {
        public C1LinkTargetPage(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        public int PageIndex { get; }
    }

    /// <summary>
    /// The action of a server report's link that opens another report (drill-through).
    /// </summary>
    public class SSRSOpenReportAction : C1DocumentAction
    {
        public SSRSOpenReportAction(SSRSReportLocationBase location)
        {
            Location = location;
        }

        public SSRSReportLocationBase Location { get; }
    }
}

namespace C1.Document
{
    /// <summary>
    /// A document source that shows a report of a report server (SSRS) at DocumentLocation, in
    /// the form the viewer's pane names it. No report-server client can be had, so the source
    /// fetches no pages: its document stays empty.
    /// </summary>
    public class C1SSRSDocumentSource : C1DocumentSource
    {
        public SSRSReportLocationBase DocumentLocation { get; set; }

        public override bool IsGenerateAllowed() => base.IsGenerateAllowed() && DocumentLocation != null;

        protected override void InternalGenerate(IExecutionContext context)
        {
        }
    }
}
