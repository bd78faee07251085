#nullable enable
#pragma warning disable CS8762 // Parameter must have a non-null value when exiting in some condition.
#pragma warning disable CS8767 // Parameter nullability doesn't match (i.e. implicit interface implementation)
#pragma warning disable CS0618 // Obsolete members
#pragma warning disable CS0108, CS0114, CS0109, CS1591, CS8632
using System;
using C1.WPF.Core;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
namespace C1.WPF.Grid
{
    /// <summary>
    /// Handles <see cref="GridCellView"/>'s generation and binding depending on corresponding <see cref="FlexGrid"/>'s state.
    /// </summary>
    /// <remarks>
    /// <see cref="GridCellFactory"/> is responsible for the following operations:
    /// 1) generate <see cref="GridCellView"/> according to current <see cref="FlexGrid"/>'s state (selection, errors, trees, etc)
    /// 2) bind <see cref="GridCellView"/> to corresponding <see cref="GridRow"/> and <see cref="GridColumn"/>
    /// 3) initialize editor (see: <see cref="GridRow.CreateCellEditor(GridColumn)"/>, <see cref="GridRow.OnEditEnded(GridCellRange, GridColumn, FrameworkElement, bool)"/>)
    /// 4) handle mouse and keyboard events (also see <see cref="GridControlAdapter"/> class)
    /// 5) handle scrolling: traslate mouse dragging and wheel events to telling adapter to update its state
    /// </remarks>
    /// <seelaso cref="GridControlAdapter"/>
    public class GridCellFactory
    {
        /// <inheritdoc cref='GridCellFactory.GridCellFactory()'/>
        public GridCellFactory()
        {
            // Custom cells are enabled by default only for this exact type; a subclass starts with
            // AllowCustomCells false and must set it itself to get custom cells from rows.
            AllowCustomCells = GetType() == typeof(GridCellFactory);
        }

        /// <summary>
        /// Assigned by the owning adapter; members that go through Grid dereference it without a
        /// null check, so they must not run before the factory is attached.
        /// </summary>
        internal GridAdapter Adapter { get; set; }

        /// <summary>
        /// Gets <see cref="FlexGrid"/> to wich this instance belongs.
        /// </summary>
        public FlexGrid? Grid { get { return Adapter?.Grid; } }

        /// <summary>
        /// When set, change notifications are forwarded along this chain instead of directly to
        /// Adapter, so only the end of the chain talks to the adapter.
        /// </summary>
        internal GridLinkedCellFactory Previous { get; set; }

        #region Merged regions

        /// <summary>
        /// Returns cell type and range for the given cell type and range of the resulting grid (after merged regions are removed from the model).
        /// </summary>
        /// <remarks>
        /// The method returns a parameter unit since by default there are no merged regions.
        /// </remarks>
        /// <param name="cellType">Cell type of the resulting grid (after merged regions are removed from the model).</param>
        /// <param name="range">Cell range of the resulting grid (after merged regions are removed from the model).</param>
        /// <seelaso cref="GetFromModelRange(GridCellType, GridCellRange)"/>
        internal virtual (GridCellType cellType, GridCellRange range) GetModelRange(GridCellType cellType, GridCellRange range)
        {
            // Identity mapping: with no merged regions, resulting-grid and model coordinates
            // coincide, so overrides must keep the two methods as exact inverses.
            return (cellType, range);
        }

        /// <summary>
        /// Returns cell type and range for the given cell type and range of the model (after merged regions are added to the resulting grid).
        /// </summary>
        /// <remarks>
        /// The method returns a parameter unit since by default there are no merged regions.
        /// </remarks>
        /// <param name="cellType">Cell type of the grid model (after merged regions are added to the resulting grid).</param>
        /// <param name="range">Cell range of the grid model (after merged regions are added to the resulting grid).</param>
        /// <seelaso cref="GetModelRange(GridCellType, GridCellRange)"/>
        internal virtual (GridCellType cellType, GridCellRange range) GetFromModelRange(GridCellType cellType, GridCellRange range)
        {
            // Identity mapping, the inverse of GetModelRange; a subclass that overrides one must
            // override the other consistently.
            return (cellType, range);
        }

        #endregion

        #region Changes

        /// <summary>
        /// Should be called from inherited classes to handle <see cref="GridControlAdapter.ColumnsChanging"/> / <see cref="GridControlAdapter.RowsRemoving"/> event notifications.
        /// </summary>
        /// <param name="change">The event notification.</param>
        protected internal virtual void OnColumnsChanging(GridCellFactoryNotifyChange change)
        {
            // Forward to the previous factory in the chain if there is one; only the last link
            // reaches the adapter, so each notification is delivered once.
            if (Previous != null)
                Previous.OnColumnsChanging(change);
            else
                Adapter.OnColumnsChanging(change);
        }

        /// <summary>
        /// Should be called from inherited classes to handle <see cref="GridControlAdapter.ColumnsChanged"/> / <see cref="GridControlAdapter.RowsInserted"/> event notifications.
        /// </summary>
        /// <param name="change">The event notification.</param>
        protected internal virtual void OnColumnsChanged(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
                Previous.OnColumnsChanged(change);
            else
                Adapter.OnColumnsChanged(change);
        }

        /// <summary>
        /// Should be called from inherited classes to handle <see cref="GridControlAdapter.RowsChanging"/> / <see cref="GridControlAdapter.RowsRemoving"/> event notifications.
        /// </summary>
        /// <param name="change">The event notification.</param>
        protected internal virtual void OnRowsChanging(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
                Previous.OnRowsChanging(change);
            else
                Adapter.OnRowsChanging(change);
        }

        /// <summary>
        /// Should be called from inherited classes to handle <see cref="GridControlAdapter.RowsChanged"/> / <see cref="GridControlAdapter.RowsInserted"/> event notifications.
        /// </summary>
        /// <param name="change">The event notification.</param>
        protected internal virtual void OnRowsChanged(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
                Previous.OnRowsChanged(change);
            else
                Adapter.OnRowsChanged(change);
        }

        #endregion

        #region Messages

        /// <inheritdoc cref="GridControlAdapter.CellsColumnsCount"/>
        public virtual int CellsColumnsCount { get { return Grid.Cells.VisibleColumnsCount; } }
        /// <inheritdoc cref="GridControlAdapter.CellsRowsCount"/>
        public virtual int CellsRowsCount { get { return Grid.Cells.VisibleRowsCount; } }
        /// <inheritdoc cref="GridControlAdapter.RowHeaderColumnsCount"/>
        public virtual int RowHeaderColumnsCount { get { return Grid.RowHeaders.VisibleColumnsCount; } }
        /// <inheritdoc cref="GridControlAdapter.RowHeaderColumnsCount"/>
        public virtual int ColumnHeaderRowsCount { get { return Grid.ColumnHeaders.VisibleRowsCount; } }
        /// <inheritdoc cref="GridControlAdapter.RowHeaderColumnsCount"/>
        public virtual int ColumnFooterRowsCount { get { return Grid.ColumnFooters.VisibleRowsCount; } }

        #endregion

        #region Cell visual state

        /// <summary>
        /// Gets or sets a value determining whether this instance can generate custom cells.
        /// </summary>
        /// <remarks>
        /// When this propery is set to <c>True</c>, adapter first tries to create call cell using custom cell factory
        /// implementation (inherited from GridCellFactory class). Otherwise, if this method returns <c>False</c> then
        /// predefined cell factory implementation will be used.
        /// </remarks>
        public bool AllowCustomCells { get; set; }

        /// <summary>
        /// Gets or sets a value determining whether this instance can call <see cref="GridRow.CreateToggleButton"/> method.
        /// </summary>
        /// <remarks>
        /// When this method returns <c>True</c>, cell factory calls <see cref="GridRow.CreateToggleButton"/> and delegates toggle button's generation to grid row.
        /// Otherwise, cell factory creates predefined toggle button.
        /// </remarks>
        public bool AllowCustomToggleButton { get; set; }

        /// <summary>
        /// Gets default column's information.
        /// </summary>
        public virtual GridControlAdapter.ColumnInfo GetDefaultColumn()
        {
            return new GridControlAdapter.ColumnInfo(new GridLength(GridColumn.DEFAULT_COLUMN_WIDTH), Grid.ActualMinColumnWidth, Grid.ActualMaxColumnWidth, true);
        }

        /// <summary>
        /// Gets default row's information.
        /// </summary>
        public virtual GridControlAdapter.RowInfo GetDefaultRow()
        {
            // Fallback of 35 is used when the grid's default row height is Auto or Star, because a
            // row info needs a concrete pixel value here.
            double defaultHeight = 35;
            if (Grid.ActualDefaultRowHeight.IsAbsolute)
                defaultHeight = Grid.ActualDefaultRowHeight.Value;

            return new GridControlAdapter.RowInfo(new GridLength(defaultHeight), Grid.ActualMinRowHeight, Grid.ActualMaxRowHeight, true);
        }

        /// <summary>
        /// Gets column width according to column's <see cref="GridColumn.ActualDefaultWidth"/> property.
        /// </summary>
        protected internal virtual GridControlAdapter.ColumnInfo GetColumnInfo(GridRowColType columnType, int column)
        {
            var cc = Grid.GetColumn(columnType, column);
            return new GridControlAdapter.ColumnInfo(cc.ActualDefaultWidth, cc.ActualMinWidth, cc.ActualMaxWidth, cc.IsVisible);
        }

        /// <summary>
        /// Gets row height according to row's <see cref="GridRow.ActualDefaultHeight"/> property.
        /// </summary>
        protected internal virtual GridControlAdapter.RowInfo GetRowInfo(GridRowColType rowType, int row)
        {
            var rr = Grid.GetRow(rowType, row);
            return new GridControlAdapter.RowInfo(rr.ActualDefaultHeight, rr.ActualMinHeight, rr.ActualMaxHeight, rr.ActualIsVisible);
        }

        /// <summary>
        /// Gets merged region which includes a cell specified with <paramref name="cellType"/> and <paramref name="range"/> parameters.
        /// </summary>
        /// <remarks>
        /// The method returns unit range since by default there are no merged regions.
        /// </remarks>
        /// <param name="cellType">Cell type.</param>
        /// <param name="range">Cell range.</param>
        protected internal virtual GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range)
        {
            return Grid.MergeManager.GetMergedRange(cellType, range);
        }

        /// <summary>
        /// Determines whether <see cref="GridControlAdapter"/> can call <see cref="SetColumnWidth"/> method
        /// when user finishes column's resizing.
        /// </summary>
        /// <remarks>
        /// The method returns <c>False</c> to prevent resizing to have effect.
        /// </remarks>
        /// <param name="columnType">Column header type</param>
        /// <param name="column">Column index</param>
        protected internal virtual bool CanSetColumnWidth(GridRowColType columnType, int column)
        {
            return GridAllowResizingEx.Has(Grid.AllowResizing, GridAllowResizing.Columns)
                && Grid.GetColumn(columnType, column).AllowResizing;
        }

        /// <summary>
        /// Changes column width.
        /// </summary>
        /// <remarks>
        /// The method is called when user finishes column resizing.
        /// It tryes to set column's <see cref="GridColumn.Width"/> property value to the given width.
        /// If <paramref name="width"/> is <c>double.Nan</c> value, <see cref="GridLength.Auto"/> is used.
        /// </remarks>
        /// <param name="columnType">Column header type</param>
        /// <param name="column">Column index.</param>
        /// <param name="width">New column width.</param>
        protected internal virtual void SetColumnWidth(GridRowColType columnType, int column, double width)
        {
            Grid.GetColumn(columnType, column).Width = double.IsNaN(width) ? GridLength.Auto : new GridLength(width);
        }

        /// <summary>
        /// Determines whether <see cref="GridControlAdapter"/> can call <see cref="SetRowHeight"/> method
        /// when user finishes row's resizing.
        /// </summary>
        /// <remarks>
        /// The method returns <c>False</c> to prevent resizing to have effect.
        /// </remarks>
        /// <param name="rowType">Row header type</param>
        /// <param name="row">Row index</param>
        protected internal virtual bool CanSetRowHeight(GridRowColType rowType, int row)
        {
            return Grid.GetRow(rowType, row).ActualAllowResizing;
        }

        /// <summary>
        /// Changes row height.
        /// </summary>
        /// <remarks>
        /// The method is called when user finishes row resizing.
        /// It tryes to set row's <see cref="GridRow.Height"/> property value to the given height.
        /// If <paramref name="height"/> is <c>double.Nan</c> value, <see cref="GridLength.Auto"/> is used.
        /// </remarks>
        /// <param name="rowType">Row header type</param>
        /// <param name="row">Row index.</param>
        /// <param name="height">New row height.</param>
        protected internal virtual void SetRowHeight(GridRowColType rowType, int row, double height)
        {
            Grid.GetRow(rowType, row).Height = double.IsNaN(height) ? GridLength.Auto : new GridLength(height);
        }

        /// <summary>
        /// Determines whether <see cref="GridControlAdapter"/> can save desired cell or header height
        /// when <see cref="GridCellView.MeasureOverride(System.Windows.Size)"/> method is called for cell or header.
        /// </summary>
        /// <remarks>
        /// The method returns <c>True</c> to allow <see cref="FlexGrid"/> to cache measured cell or header
        /// size for AutoSizeMode.Opportunistic stretch feature.
        /// </remarks>
        /// <param name="cellType">Cell type. Note, that regular cell is supported at the moment.</param>
        /// <param name="range">Cell range. Note, that regular cell is supported at the moment.</param>
        protected internal virtual bool SaveDesiredCellSize(GridCellType cellType, GridCellRange range)
        {
            // Regular cells are governed by the Cells flag; every other cell type (headers,
            // footers, corners) falls through to the Headers flag.
            if (cellType == GridCellType.Cell)
                return (Grid.ActualAutoSizeMode & GridAutoSizeMode.Cells) == GridAutoSizeMode.Cells;
            return (Grid.ActualAutoSizeMode & GridAutoSizeMode.Headers) == GridAutoSizeMode.Headers;
        }

        /// <summary>
        /// Determines number of <see cref="FlexGrid"/>'s rows which forms presenter's frozen part.
        /// </summary>
        /// <returns></returns>
        public virtual int GetFrozenRows()
        {
            // Column header rows are always frozen; the user's FrozenRows is clamped to
            // 0..CellsRowsCount. Example: 1 header row, 10 data rows, FrozenRows 15 gives 1 + 10 =
            // 11.
            return ColumnHeaderRowsCount + MathEx.Between(0, CellsRowsCount, Grid.FrozenRows);
        }

        /// <summary>
        /// Determines number of <see cref="FlexGrid"/>'s bottom rows which forms presenter's frozen part.
        /// </summary>
        /// <returns></returns>
        public virtual int GetFrozenBottomRows()
        {
            // The bottom range excludes rows already frozen at the top, so top and bottom frozen
            // parts never overlap. Example: 10 rows, FrozenRows 7, FrozenBottomRows 5 gives
            // footers + 3.
            return ColumnFooterRowsCount + MathEx.Between(0, CellsRowsCount - Grid.FrozenRows, Grid.FrozenBottomRows, false);
        }

        /// <summary>
        /// Determines number of <see cref="FlexGrid"/>'s columns which forms presenter's frozen part.
        /// </summary>
        /// <returns></returns>
        public virtual int GetFrozenColumns()
        {
            // Row header columns are always frozen on the left, plus FrozenColumns clamped to the
            // visible cell columns.
            return RowHeaderColumnsCount + MathEx.Between(0, CellsColumnsCount, Grid.FrozenColumns);
        }

        /// <summary>
        /// Determines number of <see cref="FlexGrid"/>'s right columns which forms presenter's right frozen part.
        /// </summary>
        /// <returns></returns>
        public virtual int GetFrozenRightColumns()
        {
            // GetFrozenColumns includes row header columns, so the space left for right-frozen
            // columns is reduced by them too; footers are not added here, unlike the bottom rows.
            return MathEx.Between(0, CellsColumnsCount - GetFrozenColumns(), Grid.FrozenRightColumns, false);
        }

        /// <inheritdoc cref="GridControlAdapter.IsTopFreezingSeparatorVisible"/>
        public virtual bool IsTopFreezingSeparatorVisible()
        {
            // The separator appears only if at least one data row is actually frozen; header rows
            // alone do not show it.
            return Math.Min(CellsRowsCount, Grid.FrozenRows) > 0;
        }

        /// <inheritdoc cref="GridControlAdapter.IsBottomFreezingSeparatorVisible"/>
        public virtual bool IsBottomFreezingSeparatorVisible()
        {
            // Mirrors GetFrozenBottomRows without footers: rows already frozen at the top do not
            // count toward the bottom separator.
            return Math.Min(CellsRowsCount - Grid.FrozenRows, Grid.FrozenBottomRows) > 0;
        }

        /// <inheritdoc cref="GridControlAdapter.IsLeftFreezingSeparatorVisible"/>
        public virtual bool IsLeftFreezingSeparatorVisible()
        {
            return Math.Min(CellsColumnsCount, Grid.FrozenColumns) > 0;
        }

        /// <inheritdoc cref="GridControlAdapter.IsRightFreezingSeparatorVisible"/>
        public virtual bool IsRightFreezingSeparatorVisible()
        {
            // Goes through Grid.Adapter so the result reflects any override of
            // GetFrozenRightColumns in the active factory chain.
            return Grid.Adapter.GetFrozenRightColumns() > 0;
        }

        /// <summary>
        /// Applies state to a cell.
        /// </summary>
        /// <param name="cellType">A cell type.</param>
        /// <param name="range">A cell range.</param>
        /// <param name="cell">A cell to change the state.</param>
        /// <param name="internalBorders">Internal borders for cell.</param>
        public virtual void PrepareCell(GridCellType cellType, GridCellRange range, GridCellView cell, Thickness internalBorders)
        {
            // Borders are applied before the style and before the row's PrepareCell so that either
            // can still override them.
            ApplyBorders(cellType, cell, internalBorders);

            // Regular cells are not styled here; their style comes from elsewhere, and
            // ApplySelectionState later merges selection on top of cell.Style.
            if (cellType != GridCellType.Cell)
            {
                ApplyCellStyle(cellType, cell);
            }

            var rrct = cellType.GetRowType();
            var ccct = cellType.GetColumnType();
            var rr = Grid.GetRow(rrct, range.Row);
            var cc = Grid.GetColumn(ccct, range.Column);
            // Tree lines are rebuilt on every prepare; non-tree cells get an empty array so
            // recycled cells never keep lines from a previous use.
            cell.TreeLines = NeedTreeLines(Grid, cellType, rr, cc) ? CreateTreeLines(Grid, rr).ToList() : Array.Empty<GridTreeLine>();
            // The row gets its turn after the factory's defaults, so row-specific preparation wins
            // over borders, header styles and tree lines.
            rr.PrepareCell(cellType, cc, cell, internalBorders);

            // Error highlighting applies only to data rows; header and footer rows never show
            // error styles or tooltips.
            if (rrct == GridRowColType.Cell)
            {
                // The tooltip is cleared first because cells are recycled; without this an error
                // tooltip would stay on a cell whose row is now valid.
                SetToolTip(cell, null);
                if (Grid.ShowErrors && rr.HasErrors)
                {
                    if (cellType == GridCellType.RowHeader)
                    {
                        // Cascade combines the error style with the existing one rather than
                        // replacing it, so earlier styling is kept where the error style does not
                        // set a value.
                        cell.Style = StyleEx.Cascade(Grid.ActualRowHeaderErrorStyle, cell.Style);
                        SetToolTip(cell, GetErrorsMessage(rr.GetErrors()));
                    }
                    else if (rr.HasColumnErrors(cc))
                    {
                        cell.Style = StyleEx.Cascade(Grid.ActualErrorStyle, cell.Style);
                        SetToolTip(cell, GetErrorsMessage(rr.GetColumnErrors(cc)));
                    }
                    else
                        cell.Style = StyleEx.Cascade(Grid.ActualRowErrorStyle, cell.Style);
                }
            }
        }

        private void SetToolTip(GridCellView cell, string? tooltip)
        {
            // Null, empty or whitespace-only messages remove the tooltip instead of showing an
            // empty one.
            if(string.IsNullOrWhiteSpace(tooltip))
            {
                cell.ToolTip = null;
                return;
            }            
            var toolTip = new ToolTip()
            {
                Content = tooltip,
                Style = Grid.ErrorToolTipStyle
            };
            cell.ToolTip = toolTip;
        }

        internal void ApplyBorders(GridCellType cellType, GridCellView cell, Thickness internalBorders)
        {
            double gridLinesWidth = Grid.GridLinesWidth;
            if (cellType == GridCellType.Cell)
            {
                // Each side width is the grid line width or 0; Multiply by internalBorders then
                // scales the sides per cell, so a 0 factor hides a border shared with a neighbour.
                var hgl = Grid.GridLinesVisibility.Has(GridLinesVisibility.Horizontal);
                var vgl = Grid.GridLinesVisibility.Has(GridLinesVisibility.Vertical);
                cell.BorderBrush = Grid.GridLinesBrush;
                cell.BorderThickness = ThicknessEx.Create(hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0, hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0)
                                                  .Multiply(internalBorders);
            }
            else if (cellType == GridCellType.ColumnHeader)
            {
                var hgl = Grid.ColumnHeaderGridLinesVisibility.Has(GridLinesVisibility.Horizontal);
                var vgl = Grid.ColumnHeaderGridLinesVisibility.Has(GridLinesVisibility.Vertical);
                // A header-specific brush of null falls back to the general grid lines brush.
                cell.BorderBrush = Grid.ColumnHeaderGridLinesBrush ?? Grid.GridLinesBrush;
                cell.BorderThickness = ThicknessEx.Create(hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0, hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0)
                                                  .Multiply(internalBorders);
            }
            else if (cellType == GridCellType.ColumnFooter)
            {
                var hgl = Grid.ColumnFooterGridLinesVisibility.Has(GridLinesVisibility.Horizontal);
                var vgl = Grid.ColumnFooterGridLinesVisibility.Has(GridLinesVisibility.Vertical);
                cell.BorderBrush = Grid.ColumnFooterGridLinesBrush ?? Grid.GridLinesBrush;
                cell.BorderThickness = ThicknessEx.Create(hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0, hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0)
                                                  .Multiply(internalBorders);
            }
            else if (cellType == GridCellType.RowHeader)
            {
                var hgl = Grid.RowHeaderGridLinesVisibility.Has(GridLinesVisibility.Horizontal);
                var vgl = Grid.RowHeaderGridLinesVisibility.Has(GridLinesVisibility.Vertical);
                cell.BorderBrush = Grid.RowHeaderGridLinesBrush ?? Grid.GridLinesBrush;
                cell.BorderThickness = ThicknessEx.Create(hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0, hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0)
                                                  .Multiply(internalBorders);
            }
            else if (cellType == GridCellType.TopLeft)
            {
                var hgl = Grid.TopLeftHeaderGridLinesVisibility.Has(GridLinesVisibility.Horizontal);
                var vgl = Grid.TopLeftHeaderGridLinesVisibility.Has(GridLinesVisibility.Vertical);
                // Top-left corner falls back first to the column header brush, then to the general
                // brush, so it matches the headers it sits beside.
                cell.BorderBrush = Grid.TopLeftHeaderGridLinesBrush ?? Grid.ColumnHeaderGridLinesBrush ?? Grid.GridLinesBrush;
                cell.BorderThickness = ThicknessEx.Create(hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0, hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0)
                                                  .Multiply(internalBorders);
            }
            else if (cellType == GridCellType.BottomLeft)
            {
                var hgl = Grid.BottomLeftHeaderGridLinesVisibility.Has(GridLinesVisibility.Horizontal);
                var vgl = Grid.BottomLeftHeaderGridLinesVisibility.Has(GridLinesVisibility.Vertical);
                // Bottom-left corner falls back first to the column footer brush, then to the
                // general brush.
                cell.BorderBrush = Grid.BottomLeftHeaderGridLinesBrush ?? Grid.ColumnFooterGridLinesBrush ?? Grid.GridLinesBrush;
                cell.BorderThickness = ThicknessEx.Create(hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0, hgl ? gridLinesWidth : 0, vgl ? gridLinesWidth : 0)
                                                  .Multiply(internalBorders);
            }
        }

        internal void ApplyCellStyle(GridCellType cellType, GridCellView cell)
        {
            if (cellType == GridCellType.Cell)
                cell.SetStyle(Grid.ActualCellStyle);
            else if (cellType == GridCellType.ColumnHeader)
                cell.SetStyle(Grid.ActualColumnHeaderStyle);
            else if (cellType == GridCellType.ColumnFooter)
                cell.SetStyle(Grid.ActualColumnFooterStyle);
            else if (cellType == GridCellType.RowHeader)
                cell.SetStyle(Grid.ActualRowHeaderStyle);
            else if (cellType == GridCellType.TopLeft)
                cell.SetStyle(Grid.ActualTopLeftHeaderStyle);
            else if (cellType == GridCellType.BottomLeft)
                cell.SetStyle(Grid.ActualBottomLeftHeaderStyle);
        }

        /// <inheritdoc cref="GridControlAdapter.AllowCustomCell"/>
        public virtual bool AllowCustomCell(GridCellType cellType, GridCellRange range)
        {
            if (!AllowCustomCells)
                return false;

            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            return rr.AllowCustomCell(cellType, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.GetCellKind"/>
        public virtual object GetCellKind(GridCellType cellType, GridCellRange range)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            return rr.GetCellKind(cellType, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.CreateCell"/>
        public virtual GridCellView CreateCell(GridCellType cellType, GridCellRange range, object cellKind)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            return rr.CreateCell(cellType, cellKind, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.BindCell"/>
        public virtual void BindCell(GridCellType cellType, GridCellRange range, GridCellView cell)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            rr.BindCell(cell, cellType, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.UnbindCell"/>
        public virtual void UnbindCell(GridCellType cellType, GridCellRange range, GridCellView cell)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            rr.UnbindCell(cell, cellType, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.GetCellContentType"/>
        public virtual object GetCellContentType(GridCellType cellType, GridCellRange range)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            return rr.GetCellContentType(cellType, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.CreateCellContent"/>
        public virtual FrameworkElement CreateCellContent(GridCellType cellType, GridCellRange range, object cellContentType)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            return rr.CreateCellContent(cellType, cc, cellContentType);
        }

        /// <inheritdoc cref="GridControlAdapter.BindCellContent"/>
        public virtual void BindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            rr.BindCellContent(cellContent, cellType, cc);
        }

        /// <inheritdoc cref="GridControlAdapter.UnbindCellContent"/>
        public virtual void UnbindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            var rr = Grid.GetRow(cellType, range.Row);
            var cc = Grid.GetColumn(cellType, range.Column);
            rr.UnbindCellContent(cellContent, cellType, cc);
        }

        /// <summary>
        /// Applies selection (cursor, editing) state to the given cell.
        /// </summary>
        /// <param name="cellType">A cell type.</param>
        /// <param name="range">A cell range.</param>
        /// <param name="cell">A cell to change the state.</param>
        protected internal virtual void ApplySelectionState(GridCellType cellType, GridCellRange range, GridCellView cell)
        {
            if (cellType == GridCellType.Cell)
            {
                // A cell counts once for each selected range that contains it; the count is stored
                // even when 0 so recycled cells lose a previous selection state.
                int times = Grid.GetSelectedTimes(range);
                bool cursor = range.Intersects(Grid.CursorRange);
                cell.SelectedTimes = times;
                if (times > 0)
                {
                    // A fresh style is built so the shared cell style object is not modified; the
                    // current cell style is merged first and the selection style last so selection
                    // values win.
                    Style dynStyle = new Style(typeof(GridCellView));
                    dynStyle.Merge(cell.Style);
                    // The cursor cell gets the cursor style instead of the selection style, never
                    // both.
                    if (cursor)
                        dynStyle.Merge(Grid.ActualCursorStyle);
                    else
                        dynStyle.Merge(Grid.ActualSelectionStyle);
                    cell.SetStyle(dynStyle);
                }
            }
            else if (cellType == GridCellType.ColumnHeader)
            {
                // A header spanning several columns (a merged range) is shown as selected as
                // strongly as its most selected column; -1 as the row asks for column selection.
                int times = range.Columns.Max(c => Grid.GetSelectedTimes(-1, c));
                cell.SelectedTimes = times;
                if (times > 0)
                {
                    Style dynStyle = new Style(typeof(GridCellView));
                    dynStyle.Merge(cell.Style);
                    dynStyle.Merge(Grid.ActualColumnHeaderSelectedStyle);
                    cell.SetStyle(dynStyle);
                }
            }
            else if (cellType == GridCellType.ColumnFooter)
            {
                int times = range.Columns.Max(c => Grid.GetSelectedTimes(-1, c));
                cell.SelectedTimes = times;
                if (times > 0)
                {
                    Style dynStyle = new Style(typeof(GridCellView));
                    dynStyle.Merge(cell.Style);
                    dynStyle.Merge(Grid.ActualColumnFooterSelectedStyle);
                    cell.SetStyle(dynStyle);
                }
            }
            else if (cellType == GridCellType.RowHeader)
            {
                // -1 as the column asks for row selection; a merged row header takes the maximum
                // over its rows.
                int times = range.Rows.Max(r => Grid.GetSelectedTimes(r, -1));
                cell.SelectedTimes = times;
                if (times > 0)
                {
                    Style dynStyle = new Style(typeof(GridCellView));
                    dynStyle.Merge(cell.Style);
                    dynStyle.Merge(Grid.ActualRowHeaderSelectedStyle);
                    cell.SetStyle(dynStyle);
                }
            }
        }
        internal static bool NeedTreeLines(FlexGrid grid, GridCellType cellType, GridRow row, GridColumn column)
        {
            // Tree lines are drawn only in the tree column of data cells, and only for nested rows
            // or group rows; top-level plain rows get none.
            return cellType == GridCellType.Cell
                && column.Index == grid.ActualTreeColumnIndex
                && (row.Level > 0 || row is GridGroupRow);
        }

        internal static IReadOnlyList<GridTreeLine> CreateTreeLines(FlexGrid grid, GridRow row)
        {
            var level = row.Level;
            var lines = new List<GridTreeLine>();
            var showLines = grid.ActualTreeLinesMode is not GridTreeLinesMode.None;
            // AllCells adds a trailing element even for rows without an expander, so cell content
            // lines up across levels; FirstCell skips it.
            var includeEmptyCells = grid.ActualTreeIndentMode is GridTreeIndentMode.AllCells; // else FirstCell
            var expandable = false;
            var expanded = false;
            if (row is GridGroupRow grow)
            {
                expandable = grow.IsExpandable;
                // A collapsed group counts as not expanded, and a group that cannot expand never
                // counts as expanded.
                expanded = expandable && !grow.IsCollapsed;
            }
            var mode = grid.ActualTreeLinesMode;
            if (mode is not GridTreeLinesMode.Connected)
            {
                // Classic or None: 
                // - Classic: group rows have Default (Minus/Plus); data-rows have Vertical in all levels
                //            + None in indent cells and the cell after the last level. 
                // - None: all rows have none
                if (level == 0)
                {
                    if (expanded)
                        lines.Add(GridTreeLine.None);
                    else if (expandable || includeEmptyCells)
                        lines.Add(GridTreeLine.None);
                }
                else if (expanded)
                    lines.Add(GridTreeLine.None);
                else if (expandable)
                    lines.Add(GridTreeLine.None);
                else if (includeEmptyCells)
                    lines.Add(GridTreeLine.None);
                // One entry per level is inserted in front, so the result has level entries plus
                // at most one trailing entry. Example: level 2 expandable row gives Default,
                // Default, None.
                for (int i = level; i >= 1; i--)
                    lines.Insert(0, showLines ? GridTreeLine.Default : GridTreeLine.None);
            }
            else
            {
                // Connected:
                // - Patterns: Vertical, Connect, EndElbow, NEElbow, Tee, End 
                // - expanded EndElbow, NEElbow, Tee
                // - expandable Minus/Plus
                // - indent cells: None
                // - cells after the level depth: End or None
                var parent = row.Parent as GridGroupRow;
                // isLastInParent describes the parent; the loop uses it for the levels above and
                // then shifts it one ancestor up each pass.
                var isLastInParent = parent?.IsLastVisibleInParent ?? false;
                if (level == 0)
                {
                    if (expanded)
                        lines.Add(GridTreeLine.EndElbow);
                    else if (expandable || includeEmptyCells)
                        lines.Add(GridTreeLine.None);
                }
                else if (expanded)
                    lines.Add(GridTreeLine.EndR1C1);
                else if (expandable)
                    lines.Add(GridTreeLine.MinusR0C1);
                else if (includeEmptyCells)
                    lines.Add(GridTreeLine.End);
                for (int i = level; i >= 1; i--)
                {
                    if (!showLines)
                        lines.Insert(0, GridTreeLine.None);
                    else
                    {
                        // The innermost level connects to the row itself: an elbow if it is the
                        // last visible sibling, otherwise a tee that continues downward.
                        if (i == level)
                        {
                            if (row.IsLastVisibleInParent)
                                lines.Insert(0, GridTreeLine.NorthEastElbow);
                            else
                                lines.Insert(0, GridTreeLine.Tee);
                        }
                        else
                        {
                            // For outer levels, a vertical line is drawn only while that ancestor
                            // has further siblings below; after the last one the column stays
                            // empty.
                            if (isLastInParent)
                                lines.Insert(0, GridTreeLine.None);
                            else
                                lines.Insert(0, GridTreeLine.Vertical);
                        }
                        // Advanced only when lines are shown; with lines off every entry is None,
                        // so the ancestor walk is not needed.
                        isLastInParent = parent?.IsLastVisibleInParent ?? false;
                        parent = parent?.Parent;
                    }
                }
            }
            return lines;
        }

        private static string? GetErrorsMessage(IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> errors)
        {
            // Each ValidationResult is turned into text with its ToString and one is placed per
            // line; no errors give an empty string, which SetToolTip turns into no tooltip.
            return string.Join(Environment.NewLine, errors);
        }
        #endregion

        #region Data stuff

        /// <inheritdoc cref="GridControlAdapter.GetCellText"/>        
        public virtual string? GetCellText(GridCellType cellType, GridCellRange range)
        {
            return Grid.GetCellText(cellType, range);
        }

        /// <inheritdoc cref="GridControlAdapter.SetCellValue"/>
        public virtual void SetCellValue(GridCellType cellType, GridCellRange range, object? value)
        {
            Grid.SetCellValue(cellType, range, value);
        }

        #endregion

        #region Selection stuff

        /// <inheritdoc cref="GridControlAdapter.SelectionMode"/>
        protected internal virtual GridSelectionMode SelectionMode { get { return Grid.SelectionMode; } }

        /// <inheritdoc cref="GridControlAdapter.GetSelectedTimes(GridControlRange)"/>
        public virtual int GetSelectedTimes(GridControlRange range)
        {
            // A negative Row means a column header query and a negative Column a row header query;
            // each counts only in modes that select whole columns or rows, or single cells.
            if (Grid.SelectedRanges == null)
                return 0;
            else if (range.Row < 0)
            {
                if (!SelectionMode.IsCellSelection() && !SelectionMode.IsColumnSelection())
                    return 0;
                return ((C1GridControl)Grid).SelectedRanges.Count(r => r.ContainsColumn(range.Column));
            }
            else if (range.Column < 0)
            {
                if (!SelectionMode.IsCellSelection() && !SelectionMode.IsRowSelection())
                    return 0;
                return ((C1GridControl)Grid).SelectedRanges.Count(r => r.ContainsRow(range.Row));
            }
            else if (range != null)
                return ((C1GridControl)Grid).SelectedRanges.Count(r => r.Intersects(range));
            return 0;
        }

        /// <inheritdoc cref="GridControlAdapter.GetSelectionRange(GridControlRange)"/>
        public virtual GridControlRange GetSelectionRange(GridControlRange rng)
        {
            // Null means no selection is possible; modes not listed, including None, also give
            // null.
            if (rng == null)
                return null;

            switch (SelectionMode)
            {
                case GridSelectionMode.None:
                    break;
                case GridSelectionMode.Cell:
                    return new GridControlRange(rng.Row, rng.Column);
                case GridSelectionMode.CellRange:
                    return rng;
                case GridSelectionMode.Row:
                    // Row-type modes stretch the range over all navigable columns, column-type
                    // modes over all navigable rows; ListBox and MultiColumns behave like RowRange
                    // and ColumnRange.
                    return new GridControlRange(rng.Row, Adapter.NavigableRange.Column, 1, Adapter.NavigableRange.ColumnsCount);
                case GridSelectionMode.RowRange:
                    return new GridControlRange(rng.Row, Adapter.NavigableRange.Column, rng.RowsCount, Adapter.NavigableRange.ColumnsCount);
                case GridSelectionMode.Column:
                    return new GridControlRange(Adapter.NavigableRange.Row, rng.Column, Adapter.NavigableRange.RowsCount, 1);
                case GridSelectionMode.ColumnRange:
                    return new GridControlRange(Adapter.NavigableRange.Row, rng.Column, Adapter.NavigableRange.RowsCount, rng.ColumnsCount);
                case GridSelectionMode.MultiRange:
                    return rng;
                case GridSelectionMode.ListBox:
                    return new GridControlRange(rng.Row, Adapter.NavigableRange.Column, rng.RowsCount, Adapter.NavigableRange.ColumnsCount);
                case GridSelectionMode.MultiColumns:
                    return new GridControlRange(Adapter.NavigableRange.Row, rng.Column, Adapter.NavigableRange.RowsCount, rng.ColumnsCount);
            }
            return null;
        }

        /// <inheritdoc cref="GridControlAdapter.RefreshSelectedRange(GridControlRange[])"/>        
        public virtual void RefreshSelectedRanges(IReadOnlyList<GridControlRange> ranges)
        {
            // The list must hold at least one range; single-range modes only use the first one.
            var range = ranges[0];
            var selectionMode = SelectionMode;
            switch (selectionMode)
            {
                case GridSelectionMode.MultiRange:
                    foreach (var r in ranges)
                    {
                        // Both the rows and the columns of each range are refreshed so row and
                        // column headers update their selected state along with the cells.
                        Grid.Refresh(new GridControlRange(r.Row, 0, r.RowsCount, Grid.Adapter.ColumnsCount));
                        Grid.Refresh(new GridControlRange(0, r.Column, Grid.Adapter.RowsCount, r.ColumnsCount));
                    }
                    break;
                case GridSelectionMode.Cell:
                case GridSelectionMode.CellRange:
                    Grid.Refresh(new GridControlRange(range.Row, 0, range.RowsCount, Grid.Adapter.ColumnsCount));
                    Grid.Refresh(new GridControlRange(0, range.Column, Grid.Adapter.RowsCount, range.ColumnsCount));
                    break;
                case GridSelectionMode.Row:
                case GridSelectionMode.RowRange:
                    Grid.Refresh(new GridControlRange(range.Row, 0, range.RowsCount, Grid.Adapter.ColumnsCount));
                    break;
                case GridSelectionMode.ListBox:
                    foreach (var r in ranges)
                        Grid.Refresh(new GridControlRange(r.Row, 0, r.RowsCount, Grid.Adapter.ColumnsCount));
                    break;
                case GridSelectionMode.MultiColumns:
                    foreach (var r in ranges)
                        Grid.Refresh(new GridControlRange(0, r.Column, Grid.Adapter.RowsCount, r.ColumnsCount));
                    break;
                case GridSelectionMode.ColumnRange:
                case GridSelectionMode.Column:
                    Grid.Refresh(new GridControlRange(0, range.Column, Grid.Adapter.RowsCount, range.ColumnsCount));
                    break;
            }
        }

        /// <inheritdoc cref="GridControlAdapter.IsSelectionEnabled"/>
        public virtual bool IsSelectionEnabled { get { return SelectionMode != GridSelectionMode.None; } }

        /// <inheritdoc cref="GridControlAdapter.IsMultipleSelection"/>
        public virtual bool IsMultipleSelection { get { return SelectionMode.IsMultiple(); } }

        /// <inheritdoc cref="GridControlAdapter.IsMultiRangeSelection"/>
        public virtual bool IsMultiRangeSelection { get { return SelectionMode.IsMultiRange(); } }

        /// <inheritdoc cref="GridControlAdapter.IsCellSelection"/>
        public virtual bool IsCellSelection { get { return SelectionMode.IsCellSelection(); } }

        /// <inheritdoc cref="GridControlAdapter.IsRowSelection"/>
        public virtual bool IsRowSelection { get { return SelectionMode.IsRowSelection(); } }

        /// <inheritdoc cref="GridControlAdapter.IsColumnSelection"/>
        public virtual bool IsColumnSelection { get { return SelectionMode.IsColumnSelection(); } }

        #endregion

        #region MouseOver stuff

        /// <inheritdoc cref="GridControlAdapter.IsMouseOverEnabled"/>
        public virtual bool IsMouseOverEnabled { get { return true; } }

        /// <inheritdoc cref="GridControlAdapter.GetHoverRange(int, int)"/>
        public virtual GridControlRange GetHoverRange(int hoverRow, int hoverColumn)
        {
            switch (Grid.ActualMouseOverMode)
            {
                case GridMouseOverMode.Cell: return new GridControlRange(hoverRow, hoverColumn);
                // Column and Row modes highlight the whole line across all adapter rows or
                // columns; other modes give null, meaning no hover highlight.
                case GridMouseOverMode.Column: return new GridControlRange(0, hoverColumn, Adapter.RowsCount, 1);
                case GridMouseOverMode.Row: return new GridControlRange(hoverRow, 0, 1, Adapter.ColumnsCount);
                default: return null;
            }
        }

        #endregion

        #region Editing

        /// <inheritdoc cref="GridControlAdapter.AllowEditing"/>        
        public virtual bool AllowEditing(GridCellRange range)
        {
            // A read-only grid stops editing before rows or columns are looked up; otherwise the
            // row decides per column.
            if (Grid.IsReadOnly)
                return false;

            // Indexes go straight into Rows and Columns, so the range must be in data-cell
            // coordinates, not including header rows or columns.
            var row = Grid.Rows[range.Row];
            var column = Grid.Columns[range.Column];
            return row.AllowEditing(column);
        }

        /// <inheritdoc cref="GridControlAdapter.CreateCellEditor"/>        
        public virtual FrameworkElement CreateCellEditor(GridCellRange range)
        {
            var row = Grid.Rows[range.Row];
            var column = Grid.Columns[range.Column];
            return row.CreateCellEditor(column);
        }

        /// <inheritdoc cref="GridControlAdapter.OnEditEnded"/>        
        public virtual void OnEditEnded(GridCellRange range, FrameworkElement editor, bool editCancelled)
        {
            var row = Grid.Rows[range.Row];
            var column = Grid.Columns[range.Column];
            row.OnEditEnded(range, column, editor, editCancelled);
        }

        #endregion

        #region Moving/resizing stuff

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to start column's dragging.
        /// </summary>
        /// <remarks>
        /// This method always returns <c>False</c> when current column is order or select column.
        /// </remarks>
        protected internal virtual bool CanDragColumn(GridRowColType rowType, int row, GridRowColType columnType, int column)
        {
            // Both the grid flag and the pointer position matter: a column drag can only start
            // from a column header, not from a data row.
            if ((Grid.AllowDragging & GridAllowDragging.Columns) != GridAllowDragging.Columns)
                return false;
            if (rowType != GridRowColType.Cell)
                return false;
            return Grid.CanDragColumn(columnType, column);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to drop column to a new location.
        /// </summary>
        protected internal virtual bool CanDropColumn(GridRowColType columnType, int from, int to)
        {
            return Grid.CanDropColumn(columnType, from, to);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to start row's dragging.
        /// </summary>
        /// <remarks>
        /// This method always returns <c>False</c> when current row is order or select column.
        /// </remarks>
        protected internal virtual bool CanDragRow(GridRowColType rowType, int row, GridRowColType columnType, int column)
        {
            // A row drag can only start from a row header, not from a data column, and only when
            // row dragging is allowed on the grid.
            if ((Grid.AllowDragging & GridAllowDragging.Rows) != GridAllowDragging.Rows)
                return false;
            if (columnType != GridRowColType.Cell)
                return false;
            return Grid.CanDragRow(rowType, row);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to drop row to a new location.
        /// </summary>
        protected internal virtual bool CanDropRow(GridRowColType rowType, int from, int to)
        {
            return Grid.CanDropRow(rowType, from, to);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to drop column to a new location.
        /// </summary>
        /// <remarks>
        /// This method collects event objects and fires <see cref="GridControlAdapter.DropColumnAsync"/> event.
        /// </remarks>
        protected internal virtual Task DropColumnAsync(GridRowColType columnType, int from, int to)
        {
            return Grid.DropColumnAsync(columnType, from, to);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to drop row to a new location.
        /// </summary>
        /// <remarks>
        /// This method collects event objects and fires <see cref="GridControlAdapter.DropRowAsync"/> event.
        /// </remarks>
        protected internal virtual Task DropRowAsync(GridRowColType rowType, int from, int to)
        {
            return Grid.DropRowAsync(rowType, from, to);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to raise <see cref="FlexGrid.ResizingColumn"/> event.
        /// </summary>
        protected internal virtual void OnResizingColumn(GridCellRangeEventArgs e)
        {
            Grid.OnResizingColumn(e);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to raise <see cref="FlexGrid.ResizingRow"/> event.
        /// </summary>
        protected internal virtual void OnResizingRow(GridCellRangeEventArgs e)
        {
            Grid.OnResizingRow(e);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to raise <see cref="FlexGrid.ResizedColumn"/> event.
        /// </summary>
        protected internal virtual void OnResizedColumn(GridCellRangeEventArgs e)
        {
            Grid.OnResizedColumn(e);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to raise <see cref="FlexGrid.ResizedRow"/> event.
        /// </summary>
        protected internal virtual void OnResizedRow(GridCellRangeEventArgs e)
        {
            Grid.OnResizedRow(e);
        }

        /// <summary>
        /// This method allows <see cref="GridControlAdapter"/> to raise <see cref="FlexGrid.ScrollTipRequested"/> event.
        /// </summary>
        protected internal virtual void OnScrollTipShown(GridScrollTipEventArgs e)
        {
            Grid.OnScrollTipShown(e);
        }

        /// <inheritdoc/>
        internal virtual RowOrColumnMajor GetAutomationRowOrColumnMajor() => RowOrColumnMajor.RowMajor;

        #endregion

        #region GestureEvents
        /// <summary>
        /// Raises the <see cref="C1GridControl.CellTapped"/> event.
        /// </summary>
        /// <param name="e">A <see cref="GridControlTapEventArgs"/> that contains the event data.</param>
        protected internal virtual void OnCellTapped(GridControlTapEventArgs e)
        {
            ((C1GridControl)Grid).OnCellTapped(e);
        }

        /// <summary>
        /// Raises the <see cref="C1GridControl.CellDoubleTapped"/> event.
        /// </summary>
        /// <param name="e">A <see cref="GridControlTapEventArgs"/> that contains the event data.</param>
        protected internal virtual void OnCellDoubleTapped(GridControlTapEventArgs e)
        {
            ((C1GridControl)Grid).OnCellDoubleTapped(e);
        }

        /// <summary>
        /// Raises the <see cref="C1GridControl.CellLongPressed"/> event.
        /// </summary>
        /// <param name="e">A <see cref="GridControlTapEventArgs"/> that contains the event data.</param>
        protected internal virtual void OnCellLongPressed(GridControlTapEventArgs e)
        {
            ((C1GridControl)Grid).OnCellLongPressed(e);
        }
        #endregion

        #region input stuff

        /// <inheritdoc cref="GridControlAdapter.OnCellPointerEntered"/>
        protected internal virtual void OnCellPointerEntered(GridControlInputEventArgs e)
        {
            Grid.OnCellPointerEntered(e);
        }

        /// <inheritdoc cref="GridControlAdapter.OnCellPointerExited"/>
        protected internal virtual void OnCellPointerExited(GridControlInputEventArgs e)
        {
            Grid.OnCellPointerExited(e);
        }

        /// <inheritdoc cref="GridControlAdapter.OnKeyDown"/>
        protected internal virtual bool OnKeyDown(KeyEventArgs e)
        {
            return Grid.HandleKeyDown(e);
        }

        #endregion
    }
}
