// Stand-in for C1.WPF.Grid's GridRowColumnHeader, which no file of the grid parts holds: a row
// that shows a header content (text or an element) in its first data column and nothing in the
// other cells,
// as the application's report view puts such rows in the header and bottom bands in XAML.
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Grid
{
    public class GridRowColumnHeader : GridRow
    {
        public GridRowColumnHeader()
        {
            AllowDragging = false;
            IsReadOnly = true;
        }

        public object HeaderContent { get; set; }

        internal override bool IsDataRow() => false;

        private static bool ShowsHeader(GridCellType cellType, GridColumn column) =>
            cellType.GetColumnType() == GridRowColType.Cell && column.Index == 0;

        protected internal override object GetCellContentType(GridCellType cellType, GridColumn column) =>
            ShowsHeader(cellType, column) ? typeof(GridRowColumnHeader) : typeof(object);

        protected internal override FrameworkElement CreateCellContent(GridCellType cellType, GridColumn column, object cellContentType) =>
            cellContentType as System.Type == typeof(GridRowColumnHeader) ? new ContentPresenter() : null;

        protected internal override void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn column)
        {
            if (cellContent is ContentPresenter presenter)
                presenter.Content = HeaderContent;
        }

        protected internal override void UnbindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn column)
        {
            if (cellContent is ContentPresenter presenter)
                presenter.Content = null;
        }

        protected internal override bool AllowEditing(GridColumn column) => false;
    }
}
