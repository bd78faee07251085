// Stand-in for C1.WPF.Grid's GridGroupRow, which no file of the grid parts holds: a row that
// heads the rows below it, either a group of the grid's grouped data (it shows the group header
// across the row) or a node of hierarchical data (it shows its own item). Collapsing it hides the
// rows below it; it is expandable when it has any.
using System.Globalization;
using System.Linq;
using System.Windows;
using C1.DataCollection;

namespace C1.WPF.Grid
{
    public class GridGroupRow : GridRow
    {
        private bool _isCollapsed;

        public GridGroupRow()
        {
        }

        /// <summary>
        /// The row of a group of grouped data, grouped by <paramref name="groupName"/>.
        /// </summary>
        internal GridGroupRow(IDataCollectionGroup<object, object> group, string groupName)
        {
            GroupCollection = group;
            Group = group.Group;
            GroupName = groupName;
            IsReadOnly = true;
        }

        /// <summary>
        /// The row of a node of hierarchical data: the item at <paramref name="dataIndex"/>.
        /// </summary>
        internal GridGroupRow(IDataCollection<object> collection, int dataIndex)
            : base(collection, dataIndex)
        {
        }

        /// <summary>
        /// The items of the group; null for a node of hierarchical data.
        /// </summary>
        internal IDataCollectionGroup<object, object> GroupCollection { get; }

        /// <summary>
        /// Whether the row heads a group of grouped data (not a node of hierarchical data).
        /// </summary>
        internal bool IsGroup => GroupCollection != null;

        /// <summary>
        /// The value the group's items share.
        /// </summary>
        public object Group { get; }

        /// <summary>
        /// The property path the data is grouped by.
        /// </summary>
        public string GroupName { get; }

        /// <summary>
        /// The group's value as text.
        /// </summary>
        public string GroupText => Group?.ToString() ?? string.Empty;

        /// <summary>
        /// How many data items the group holds, in all its sub-groups.
        /// </summary>
        public int ItemsCount => GroupCollection == null ? ChildRows.Count(r => r.IsDataRow()) : CountItems(GroupCollection);

        private static int CountItems(IDataCollection<object> collection) =>
            collection.Sum(item => item is IDataCollectionGroup<object, object> sub ? CountItems(sub) : 1);

        /// <summary>
        /// Whether there are rows below the row to show or hide.
        /// </summary>
        public bool IsExpandable => ChildRows.Any();

        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set
            {
                if (_isCollapsed == value)
                    return;
                var children = ChildRows.ToArray();
                var factory = Grid?.TopCellFactory;
                var change = children.Length > 0 ? GridCellFactoryNotifyChange.CreateVisibilityChange(GridRowColType.Cell, Index + 1, children.Length, !value, Rows.AnimationsEnabled) : null;
                if (factory != null && change != null)
                    factory.OnRowsChanging(change);
                _isCollapsed = value;
                if (factory != null && change != null)
                    factory.OnRowsChanged(change);
                if (Grid != null && Index >= 0)
                    Grid.Refresh(null, new GridCellRange(Index, -1));
                OnPropertyChanged(nameof(IsCollapsed));
            }
        }

        /// <summary>
        /// Sets the collapsed state without telling the grid, while the rows are being built.
        /// </summary>
        internal void SetCollapsed(bool isCollapsed) => _isCollapsed = isCollapsed;

        /// <summary>
        /// The rows below this one that belong to it.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<GridRow> ChildRows
        {
            get
            {
                if (Rows == null || Index < 0)
                    yield break;
                for (int i = Index + 1; i < Rows.Count && Rows[i].Level > Level; i++)
                    yield return Rows[i];
            }
        }

        internal override bool IsDataRow() => !IsGroup && base.IsDataRow();

        protected internal override object GetCellValue(GridCellType cellType, GridColumn column)
        {
            if (!IsGroup || cellType != GridCellType.Cell)
                return base.GetCellValue(cellType, column);
            var converter = Grid?.ActualGroupHeaderConverter;
            return converter != null ? converter.Convert(GroupText, typeof(string), this, CultureInfo.CurrentCulture) : GroupText;
        }

        protected internal override string GetCellText(GridCellType cellType, GridColumn column) =>
            IsGroup && cellType == GridCellType.Cell ? GetCellValue(cellType, column)?.ToString() ?? string.Empty : base.GetCellText(cellType, column);

        protected internal override GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range, GridColumn column)
        {
            if (IsGroup && cellType == GridCellType.Cell && Grid != null && Grid.Columns.Count > 0)
                return new GridCellRange(range.Row, 0, range.Row, Grid.Columns.Count - 1);
            return base.GetMergedRange(cellType, range, column);
        }

        protected internal override bool AllowEditing(GridColumn column) => !IsGroup && base.AllowEditing(column);

        protected override Style GetCellStyle() => IsGroup && Grid != null ? Grid.ActualGroupRowStyle : base.GetCellStyle();
    }
}
