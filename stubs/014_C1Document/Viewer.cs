// Stand-in for the parts of the suite's document engine (C1.Document) that its viewer
// (C1.WPF.Viewer) calls: report locations and source contexts for back/forward navigation.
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
