// Stand-in for C1.WPF.DataFilter's ChecklistFilter, as the grid's column filter makes it for a
// data-mapped or enum column: the list of values to pick from (the items given, shown by one
// member and matched by another). No picking can be done without the filter editor, which can't
// be had here, so the filter sets no condition.
using System.Collections;

namespace C1.WPF.DataFilter
{
    public class ChecklistFilter : Filter
    {
        /// <param name="autoGenerateItems">Whether the values come from the data rather than from ItemsSource.</param>
        public ChecklistFilter(string propertyName, bool autoGenerateItems)
        {
            PropertyName = propertyName;
            AutoGenerateItems = autoGenerateItems;
        }

        public bool AutoGenerateItems { get; }

        public IEnumerable ItemsSource { get; set; }

        public string DisplayMemberPath { get; set; }

        public string ValueMemberPath { get; set; }
    }
}
