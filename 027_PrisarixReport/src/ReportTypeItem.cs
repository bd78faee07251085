/*
 * Plain data for report-type entries kept in ReportRootSetting, and a pairing of an export type
 * with its display title.
 */
using Prisarix.Core.Entity;

namespace Prisarix.Report;

public class ReportTypeItem
{
    public int Id { get; set; }
    public int Order { get; set; }
    public string Title { get; set; } = "";
    public bool IsDefault { get; set; }
    public bool IsLocked { get; set; }
}

public class ReportExportTypeItem
{
    public ReportExportTypes ReportExportType { get; set; }
    public string Title { get; set; } = "";

}
