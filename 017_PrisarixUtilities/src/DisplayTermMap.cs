/*
 * Maps 26 DisplayTerm members to CSV columns in the order of the Map calls, with the nested Common
 * and UIEx objects written as JSON strings.
 */
using CsvHelper.Configuration;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Utilities;
public sealed class DisplayTermMap : ClassMap<DisplayTerm> {

    public DisplayTermMap() {

        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.DisplayTermType);
        Map(m => m.InfoType);
        Map(m => m.TermType);
        Map(m => m.TermName);
        Map(m => m.Title);
        Map(m => m.IsEnabledDetail);
        Map(m => m.IsEnabledList);
        Map(m => m.OrderOnList);
        Map(m => m.IsEnabledHistory);
        Map(m => m.XAMLControlType);
        // CsvHelper quotes a field that contains commas, quotes or line breaks, so XAML and script
        // text each stay in one field.
        Map(m => m.DisplayXAML);
        Map(m => m.IsEnabledScript);
        Map(m => m.Script);
        Map(m => m.Path);
        Map(m => m.StringFormat);
        Map(m => m.TargetNullValue);
        Map(m => m.FallbackValue);
        Map(m => m.RelationType);
        Map(m => m.RelationIndex);
        Map(m => m.IMEType);
        Map(m => m.Description);
        Map(m => m.Common).TypeConverter<JsonConverter<CommonProperty>>();
        Map(m => m.UIEx).TypeConverter<JsonConverter<UIDisplayTerm>>();
        // DisplaySetId is mapped after the JSON columns, so it is the last column when writing.
        Map(m => m.DisplaySetId);
    }
}
