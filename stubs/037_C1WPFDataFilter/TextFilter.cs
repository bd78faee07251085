// Stand-in for C1.WPF.DataFilter's TextFilter, as the grid's column filter makes it for a text
// column of a virtualizing data collection. Without its editor, which can't be had here, it sets
// no condition.
namespace C1.WPF.DataFilter
{
    public class TextFilter : Filter
    {
    }
}
