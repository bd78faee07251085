// Stand-in for C1.WPF.Grid's GridTemplateColumn, which no file of the grid parts holds: a column
// whose cells show its CellTemplate, as the application's field view declares one in XAML (the
// template, header and width are GridColumn's).
namespace C1.WPF.Grid
{
    public class GridTemplateColumn : GridColumn
    {
    }
}
