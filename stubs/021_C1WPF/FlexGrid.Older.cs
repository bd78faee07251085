// Stand-in for the members of an older C1.WPF.Grid FlexGrid that the application's report view
// sets in XAML, joined to the current grid: whether the user may reorder columns (column
// dragging), whether the user may sort (AllowSorting), the alignment of the column headers (that
// of each column header, set on the columns there and on those added later) and the bottom rows
// (the column footer rows).
using System.Collections.Specialized;
using System.Windows;

namespace C1.WPF.Grid
{
    public partial class FlexGrid
    {
        private HorizontalAlignment? _columnHeaderHorizontalAlignment;

        public bool CanUserReorderColumns
        {
            get { return (AllowDragging & GridAllowDragging.Columns) == GridAllowDragging.Columns; }
            set { AllowDragging = value ? AllowDragging | GridAllowDragging.Columns : AllowDragging & ~GridAllowDragging.Columns; }
        }

        public bool CanUserSort
        {
            get { return AllowSorting; }
            set { AllowSorting = value; }
        }

        public HorizontalAlignment ColumnHeaderHorizontalAlignment
        {
            get { return _columnHeaderHorizontalAlignment ?? HorizontalAlignment.Left; }
            set
            {
                _columnHeaderHorizontalAlignment = value;
                foreach (var column in Columns)
                    column.HeaderHorizontalAlignment = value;
            }
        }

        public GridRowCollection BottomRows => ColumnFooterRows;

        /// <summary>
        /// Gives columns added to the grid the column header alignment set on the grid.
        /// </summary>
        private void ApplyColumnHeaderAlignment(NotifyCollectionChangedEventArgs e)
        {
            if (_columnHeaderHorizontalAlignment.HasValue && e.NewItems != null)
                foreach (GridColumn column in e.NewItems)
                    column.HeaderHorizontalAlignment = _columnHeaderHorizontalAlignment.Value;
        }
    }
}
