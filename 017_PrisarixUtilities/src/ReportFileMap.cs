/*
 * Maps ten ReportFile members to CSV: the file name, size and type, the template and image ids,
 * and the update and create stamps.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class ReportFileMap : ClassMap<ReportFile> {

    public ReportFileMap() {

        Map(m => m.Id);
        Map(m => m.Name);
        Map(m => m.Size);
        Map(m => m.Type);
        Map(m => m.ReportItemTemplateId);
        Map(m => m.ReportItemImageId);
        Map(m => m.UpdatedAt);
        Map(m => m.UpdatedBy);
        Map(m => m.CreatedAt);
        Map(m => m.CreatedBy);
    }
}
