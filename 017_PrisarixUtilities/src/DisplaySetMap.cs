/*
 * Maps DisplaySet to CSV: seven plain columns come first, then two object members stored as JSON
 * text.
 */
using CsvHelper.Configuration;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Utilities;
public sealed class DisplaySetMap : ClassMap<DisplaySet> {

    public DisplaySetMap() {

        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.InfoType);
        Map(m => m.Title);
        Map(m => m.Description);
        Map(m => m.IsEnabled);
        Map(m => m.CombLayoutType);
        // Ex and UIEx go through JsonConverter, so each of these columns holds one whole
        // serialized object.
        Map(m => m.Ex).TypeConverter<JsonConverter<DisplaySetExtra>>();
        Map(m => m.UIEx).TypeConverter<JsonConverter<UIDisplaySet>>();
    }
}
