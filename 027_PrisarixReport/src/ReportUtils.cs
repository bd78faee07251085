/*
 * Reads the ReportSetting configuration row through a short-lived context and deserializes it,
 * throwing if the row is missing or deserializes to null.
 */
using Prisarix.Core;
using Prisarix.Core.Setting;
using System.Text.Json;

namespace Prisarix.Report;

public class ReportUtils
{
    public ReportRootSetting GetReportRootSetting()
    {
        using var context = new PrisarixEntities();

        var reportRootSetting = JsonSerializer.Deserialize<ReportRootSetting>(context.Configurations.Where(x => x.Name == "ReportSetting").First().Value, Globals.JsonOptions) ?? throw new NullReferenceException();

        return reportRootSetting;
    }

}
