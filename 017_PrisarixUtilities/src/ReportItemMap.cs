/*
 * Maps fourteen ReportItem members to CSV columns in the order of the Map calls.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class ReportItemMap : ClassMap<ReportItem> {

    public ReportItemMap() {

        Map(m => m.Id);
        Map(m => m.ReportExportType);
        Map(m => m.ReportTypeId);
        Map(m => m.Order);
        Map(m => m.Title);
        Map(m => m.Description);
        Map(m => m.IsEnabled);
        Map(m => m.IsLocked);
        Map(m => m.TableId);
        // Ex is stored as one JSON field, placed between TableId and the audit columns, and is
        // read back as ReportExtra.
        Map(m => m.Ex).TypeConverter<JsonConverter<ReportExtra>>();
        Map(m => m.UpdatedAt);
        Map(m => m.UpdatedBy);
        Map(m => m.CreatedAt);
        Map(m => m.CreatedBy);
    }
}
