// Stand-in for C1.WPF.Report's FlexReport: the report component of the WPF platform, which the
// application's print preview (027 FlexReportMain) creates. It is the engine's report
// (C1.Report.FlexReport, whose constructor checks the licence) read and written through this
// platform's serializer (Serialization.C1ReportSerializer: its fields and its image reader).
namespace C1.WPF.Report
{
    public class FlexReport : C1.Report.FlexReport
    {
        public FlexReport()
        {
            m_serializer = new Serialization.C1ReportSerializer();
        }
    }
}
