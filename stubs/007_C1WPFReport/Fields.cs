// Stand-ins for C1.WPF.Report's field classes, which its report serializer registers under the
// saved names "Field" and "RtfField": this platform's text and rich-text fields, which are the
// engine's (C1.Report.Field, C1.Report.RtfField) as they stand.
namespace C1.WPF.Report
{
    public class Field : C1.Report.Field
    {
    }

    public class RtfField : C1.Report.RtfField
    {
    }
}
