// Stand-in for C1.WPF.PropertyGrid's PropertySort, which no file of the part holds: the orders
// C1PropertyGrid.UpdateGroups sorts its properties in (NoSort, its default, keeps the generation
// order).
namespace C1.WPF.PropertyGrid
{
    public enum PropertySort
    {
        NoSort,
        Alphabetical,
        Categorized,
        CategorizedAlphabetical,
        CategorizedCustom,
        Custom,
    }
}
