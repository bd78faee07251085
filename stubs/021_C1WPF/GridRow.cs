// Stand-in for C1.WPF.Grid's GridRow, which no file of the grid parts holds: a row of a FlexGrid.
// A bound row shows an item of the grid's data collection (by its index there); a header,
// footer or free row holds its own item, or none. The row's cells are made, bound, prepared,
// edited and read by the column they are in, through the row's virtual methods, which
// GridBoundRow, GridFilterRow, GridDetailRow, the group row and the new row override.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridRow : GridRowCol
    {
        private object _dataItem;
        private GridLength _height = GridLength.Auto;
        private double _minHeight = double.NaN;
        private double _maxHeight = double.NaN;
        private bool _isVisible = true;

        public GridRow()
        {
        }

        /// <summary>
        /// A row that shows the item at <paramref name="dataIndex"/> of
        /// <paramref name="collection"/>.
        /// </summary>
        public GridRow(IDataCollection<object> collection, int dataIndex)
        {
            DataCollection = collection;
            DataIndex = dataIndex;
        }

        [Obsolete("Use GridRow(IDataCollection<object>, int) instead.")]
        public GridRow(object dataItem)
        {
            _dataItem = dataItem;
        }

        /// <summary>
        /// The collection of rows that holds the row.
        /// </summary>
        public GridRowCollection Rows { get; internal set; }

        /// <summary>
        /// The grid that shows the row.
        /// </summary>
        public FlexGrid Grid => Rows?.Grid;

        /// <summary>
        /// The data collection whose item the row shows; null for a row of its own.
        /// </summary>
        public IDataCollection<object> DataCollection { get; internal set; }

        /// <summary>
        /// The index of the row's item in DataCollection.
        /// </summary>
        public int DataIndex { get; internal set; } = -1;

        /// <summary>
        /// The item the row shows.
        /// </summary>
        public virtual object DataItem
        {
            get
            {
                if (DataCollection != null && DataIndex >= 0 && DataIndex < DataCollection.Count)
                    return DataCollection[DataIndex];
                return _dataItem;
            }
            set
            {
                _dataItem = value;
                OnPropertyChanged(nameof(DataItem));
            }
        }

        /// <summary>
        /// Whether the cells of the row may show custom cells.
        /// </summary>
        public bool AllowCustomCells { get; set; }

        /// <summary>
        /// The background of the row's data cells; the column's or the grid's when null.
        /// </summary>
        public Brush Background
        {
            get { return _background; }
            set { SetBrush(ref _background, value, GridRowColType.Cell); }
        }

        public Brush Foreground
        {
            get { return _foreground; }
            set { SetBrush(ref _foreground, value, GridRowColType.Cell); }
        }

        /// <summary>
        /// The background of the row's header cell; the grid's when null.
        /// </summary>
        public Brush HeaderBackground
        {
            get { return _headerBackground; }
            set { SetBrush(ref _headerBackground, value, GridRowColType.Header); }
        }

        public Brush HeaderForeground
        {
            get { return _headerForeground; }
            set { SetBrush(ref _headerForeground, value, GridRowColType.Header); }
        }

        private Brush _background, _foreground, _headerBackground, _headerForeground;

        private void SetBrush(ref Brush field, Brush value, GridRowColType columnType, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            field = value;
            Refresh(columnType);
            OnPropertyChanged(propertyName);
        }

        public bool IsReadOnly { get; set; }

        public bool AllowResizing { get; set; } = true;

        public bool AllowDragging { get; set; } = true;

        public bool AllowMerging { get; set; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    OnPropertyChanging(nameof(IsVisible));
                    NotifyVisibility(true, value);
                    _isVisible = value;
                    NotifyVisibility(false, value);
                    OnPropertyChanged(nameof(IsVisible));
                }
            }
        }

        /// <summary>
        /// Whether the row is shown: visible, with every group or tree node above it expanded.
        /// </summary>
        internal bool ActualIsVisible => IsVisible && (Parent == null || Parent.ActualIsVisible && !Parent.IsCollapsed);

        /// <summary>
        /// The depth of the row in the groups or tree it is in; 0 at the top.
        /// </summary>
        public int Level { get; internal set; }

        /// <summary>
        /// The group or tree node the row is in; null at the top.
        /// </summary>
        public GridGroupRow Parent { get; internal set; }

        /// <summary>
        /// Whether the row is the last visible row of its parent group or tree node.
        /// </summary>
        internal bool IsLastVisibleInParent
        {
            get
            {
                if (Rows == null)
                    return false;
                for (int i = Index + 1; i < Rows.Count; i++)
                {
                    var row = Rows[i];
                    if (row.Level < Level)
                        return true;
                    if (row.Level == Level && row.Parent == Parent && row.IsVisible)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Whether the row was added by the user (it shows no item of the grid's data).
        /// </summary>
        internal bool IsUser => DataCollection == null && !(this is GridGroupRow) && !(this is GridNewRow);

        /// <summary>
        /// The values of the cells of a row that shows no item, by column.
        /// </summary>
        internal Dictionary<GridColumn, object> UnboundValues { get; } = new Dictionary<GridColumn, object>();

        /// <summary>
        /// Whether the row is a column header, footer or content row.
        /// </summary>
        internal GridRowColType Type
        {
            get
            {
                var grid = Grid;
                if (grid != null && ReferenceEquals(Rows, grid.ColumnHeaderRows))
                    return GridRowColType.Header;
                if (grid != null && ReferenceEquals(Rows, grid.ColumnFooterRows))
                    return GridRowColType.Footer;
                return GridRowColType.Cell;
            }
        }

        /// <summary>
        /// The editing state of the row, as its row header shows it.
        /// </summary>
        internal GridRowEditingState EditingState => Grid != null && Type == GridRowColType.Cell ? Grid.GetRowEditingState(Index) : GridRowEditingState.Normal;

        internal bool ActualAllowResizing => AllowResizing && Grid != null && Grid.AllowResizing.Has(GridAllowResizing.Rows);

        /// <summary>
        /// The height the row takes when it sets none: the grid's default for its band.
        /// </summary>
        internal GridLength ActualDefaultHeight => GridLengthEx.Cascade(() => Height, () => Grid == null ? GridLength.Auto
            : Type == GridRowColType.Cell ? Grid.ActualDefaultRowHeight : Grid.ActualDefaultColumnHeaderRowHeight);

        /// <summary>
        /// The height the row takes in its band; 0 while it is hidden.
        /// </summary>
        public double ActualHeight => Grid == null ? 0d : Grid.GetRowRenderHeight(Type, Index);

        internal double ActualMinHeight => MinHeight >= 0 ? MinHeight : Grid?.ActualMinRowHeight ?? 0d;

        internal double ActualMaxHeight => MaxHeight >= 0 ? MaxHeight : Grid?.ActualMaxRowHeight ?? double.PositiveInfinity;

        /// <summary>
        /// Tells the grid that the row is about to show or hide (<paramref name="before"/>), or did.
        /// </summary>
        private void NotifyVisibility(bool before, bool isVisible)
        {
            var factory = Grid?.TopCellFactory;
            if (factory == null || Index < 0)
                return;
            var change = GridCellFactoryNotifyChange.CreateVisibilityChange(Type, Index, 1, isVisible, Rows.AnimationsEnabled);
            if (before)
                factory.OnRowsChanging(change);
            else
                factory.OnRowsChanged(change);
        }

        /// <summary>
        /// The height of the row; Auto for the grid's default row height.
        /// </summary>
        public GridLength Height
        {
            get { return _height; }
            set
            {
                if (!GridLengthEx.IsSame(_height, value))
                {
                    _height = value;
                    if (Grid != null && Index >= 0)
                        Grid.TopCellFactory?.OnRowsChanged(GridCellFactoryNotifyChange.CreateDimensionChange(Type, Index));
                    OnPropertyChanged(nameof(Height));
                }
            }
        }

        /// <summary>
        /// The least height of the row; NaN for the grid's.
        /// </summary>
        public double MinHeight
        {
            get { return _minHeight; }
            set
            {
                _minHeight = value;
                OnPropertyChanged(nameof(MinHeight));
            }
        }

        /// <summary>
        /// The largest height of the row; NaN for the grid's.
        /// </summary>
        public double MaxHeight
        {
            get { return _maxHeight; }
            set
            {
                _maxHeight = value;
                OnPropertyChanged(nameof(MaxHeight));
            }
        }

        /// <summary>
        /// Called when the row joins a grid.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Called when the row leaves its grid.
        /// </summary>
        protected virtual void OnDetached()
        {
        }

        internal void Attach(GridRowCollection rows, int index)
        {
            Rows = rows;
            Index = index;
            if (Grid != null)
                OnAttached();
        }

        internal void Detach()
        {
            if (Grid != null)
                OnDetached();
            Rows = null;
            Index = -1;
        }

        /// <summary>
        /// Whether the row shows an item of the data (not a header, group, detail or new row).
        /// </summary>
        internal virtual bool IsDataRow() => DataItem != null;

        protected internal virtual object GetCellKind(GridCellType cellType, GridColumn column) => column.GetCellKind(cellType, this);

        protected internal virtual GridCellView CreateCell(GridCellType cellType, object cellKind, GridColumn column) => column.CreateCell(cellType, cellKind, this);

        protected internal virtual void BindCell(GridCellView cell, GridCellType cellType, GridColumn column) => column.BindCell(cellType, cell, this);

        protected internal virtual void UnbindCell(GridCellView cell, GridCellType cellType, GridColumn column) => column.UnbindCell(cellType, cell, this);

        /// <summary>
        /// Styles the cell; the row's own brushes win over those of the column.
        /// </summary>
        protected internal virtual void PrepareCell(GridCellType cellType, GridColumn column, GridCellView cell, Thickness internalBorders)
        {
            if (cellType == GridCellType.Cell)
                cell.SetStyle(GetCellStyle());
            column.PrepareCell(cellType, this, cell, internalBorders);
            var background = cellType == GridCellType.Cell ? Background : cellType == GridCellType.RowHeader ? HeaderBackground : null;
            var foreground = cellType == GridCellType.Cell ? Foreground : cellType == GridCellType.RowHeader ? HeaderForeground : null;
            if (background != null)
                cell.Background = background;
            if (foreground != null)
                cell.Foreground = foreground;
        }

        protected internal virtual object GetCellContentType(GridCellType cellType, GridColumn column) => column.GetCellContentType(cellType, this);

        protected internal virtual FrameworkElement CreateCellContent(GridCellType cellType, GridColumn column, object cellContentType) =>
            column.CreateCellContent(cellType, cellContentType, this);

        protected internal virtual void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn column) =>
            column.BindCellContent(cellContent, cellType, this);

        protected internal virtual void UnbindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn column) =>
            column.UnbindCellContent(cellContent, cellType, this);

        protected internal virtual GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range, GridColumn column) =>
            column.GetMergedRange(cellType, range, this);

        protected internal virtual object GetCellValue(GridCellType cellType, GridColumn column) => column.GetCellValue(cellType, this);

        protected internal virtual T GetCellDisplayValue<T>(GridCellType cellType, GridColumn column) => column.GetCellDisplayValue<T>(cellType, this);

        protected internal virtual string GetCellText(GridCellType cellType, GridColumn column) => column.GetCellText(cellType, this);

        protected internal virtual void SetCellValue(GridCellType cellType, GridColumn column, object value) => column.SetCellValue(cellType, this, value);

        /// <summary>
        /// The value that <paramref name="editor"/> holds for the cell of <paramref name="column"/>.
        /// </summary>
        protected internal virtual object GetEditorValue(GridColumn column, FrameworkElement editor) => column.GetEditorValue(this, editor);

        /// <summary>
        /// Redraws the row's cells in the columns of <paramref name="columnType"/> (one of them
        /// when <paramref name="column"/> is given).
        /// </summary>
        public void Refresh(GridRowColType columnType, int column = -1)
        {
            Grid?.Refresh(Type.Create(columnType), new GridCellRange(Index, column));
        }

        protected internal virtual FrameworkElement CreateCellEditor(GridColumn column) => column.CreateCellEditor(this);

        protected internal virtual void OnEditEnded(GridCellRange range, GridColumn column, FrameworkElement editor, bool editCancelled) =>
            column.OnEditEnded(range, this, editor, editCancelled);

        /// <summary>
        /// The style of the row's content cells: the grid's row style, or its alternating row style
        /// on odd rows.
        /// </summary>
        protected virtual Style GetCellStyle() =>
            Grid == null ? null : Index % 2 == 1 ? Grid.ActualAlternatingRowStyle : Grid.ActualRowStyle;

        /// <summary>
        /// Whether the cell of <paramref name="column"/> in this row may be edited.
        /// </summary>
        protected internal virtual bool AllowEditing(GridColumn column) => !IsReadOnly && column.AllowEditing(this);

        /// <summary>
        /// Whether the cell of <paramref name="column"/> may show a custom cell.
        /// </summary>
        protected internal virtual bool AllowCustomCell(GridCellType cellType, GridColumn column) => AllowCustomCells;

        #region errors

        /// <summary>
        /// Whether the row's item reports errors (through INotifyDataErrorInfo or
        /// IDataErrorInfo).
        /// </summary>
        public bool HasErrors => GetErrors().Any();

        /// <summary>
        /// The errors of the row's item as a whole.
        /// </summary>
        public IEnumerable<ValidationResult> GetErrors() => GetErrors(string.Empty);

        public bool HasColumnErrors(GridColumn column) => column != null && GetColumnErrors(column).Any();

        /// <summary>
        /// The errors of the property that <paramref name="column"/> shows.
        /// </summary>
        public IEnumerable<ValidationResult> GetColumnErrors(GridColumn column) =>
            column == null || string.IsNullOrEmpty(column.Binding) ? Enumerable.Empty<ValidationResult>() : GetErrors(column.Binding);

        private IEnumerable<ValidationResult> GetErrors(string propertyName)
        {
            var item = DataItem;
            var members = string.IsNullOrEmpty(propertyName) ? null : new[] { propertyName };
            if (item is INotifyDataErrorInfo notify)
            {
                if (!notify.HasErrors)
                    return Enumerable.Empty<ValidationResult>();
                return (notify.GetErrors(members == null ? null : propertyName) ?? new object[0]).Cast<object>()
                    .Select(e => e as ValidationResult ?? (string.IsNullOrEmpty(e?.ToString()) ? null : new ValidationResult(e.ToString(), members)))
                    .Where(e => e != null).ToArray();
            }
            if (item is IDataErrorInfo info)
            {
                var error = members == null ? info.Error : info[propertyName];
                return string.IsNullOrEmpty(error) ? Enumerable.Empty<ValidationResult>() : new[] { new ValidationResult(error, members) };
            }
            return Enumerable.Empty<ValidationResult>();
        }

        #endregion
    }
}
