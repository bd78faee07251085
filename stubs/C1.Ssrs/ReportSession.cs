// Stand-in for the suite's report-server session (C1.Ssrs.ReportSession): the viewer's pane names
// the type only so that the assembly loads with it (FlexViewerPane's static constructor); no
// member is called.
namespace C1.Ssrs
{
    public class ReportSession
    {
    }
}
