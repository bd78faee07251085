using System;
using C1.Report;
using Xunit;

namespace Prisarix.Tests.Report;

public class NewReportTemplateTests
{
    [Fact]
    public void The_new_report_template_beside_the_program_holds_one_report()
    {
        // The path that ReportMain.AddReportItem uploads; the viewer loads the template's first report.
        var path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + "/ReportFiles/NewReport.flxr";

        Assert.Equal(new[] { "レポート 1" }, FlexReport.GetReportList(path));
    }
}
