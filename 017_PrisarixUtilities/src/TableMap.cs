/*
 * Maps eleven Table members to CSV and keeps the display-set, comb and condition ids as plain
 * columns.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class TableMap : ClassMap<Table> {

    public TableMap() {

        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.InfoType);
        Map(m => m.Title);
        Map(m => m.Description);
        Map(m => m.GridDisplaySetId);
        Map(m => m.HistoryDisplaySetId);
        Map(m => m.CombTableId);
        Map(m => m.ConditionRootId);
        Map(m => m.CombDisplaySetId);
        // Ex becomes a single JSON field and is read back as TableExtra.
        Map(m => m.Ex).TypeConverter<JsonConverter<TableExtra>>();
    }
}
