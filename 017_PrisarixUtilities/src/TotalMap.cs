/*
 * Maps thirteen Total members to CSV and links each total to a table and a term by id.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class TotalMap : ClassMap<Total> {

    public TotalMap() {

        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.TableId);
        Map(m => m.TermId);
        Map(m => m.TotalType);
        Map(m => m.Title);
        Map(m => m.Description);
        Map(m => m.Script);
        Map(m => m.StringFormat);
        Map(m => m.IsEnabled);
        Map(m => m.IsEnabledLabelProperty);
        Map(m => m.IsEnabledTextBoxProperty);
        // UIEx is written as JSON and read back as UITotal.
        Map(m => m.UIEx).TypeConverter<JsonConverter<UITotal>>();
    }
}
