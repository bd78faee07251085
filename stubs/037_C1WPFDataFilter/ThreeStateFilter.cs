// Stand-in for C1.WPF.DataFilter's ThreeStateFilter, as the grid's column filter makes it for a
// bool column: a check box whose third state stands for null. Without its editor, which can't be
// had here, it sets no condition.
namespace C1.WPF.DataFilter
{
    public class ThreeStateFilter : Filter
    {
        public bool IsThreeState { get; set; }
    }
}
