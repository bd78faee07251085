using System;
using System.Windows;

namespace C1.WPF.Grid
{
  /// <summary>
  /// Represents a "panel" of cells such as Cell, RowHeader ColumnHeader, TopLeft, BottomLeft, etc.
  /// </summary>
  public partial class GridPanel : IDisposable
  {
    /// <summary>
    /// Rows and columns belong to the grid that created this panel; the panel only keeps
    /// references, and Dispose drops them without touching the grid.
    /// </summary>
    internal GridPanel(FlexGrid grid, GridCellType cellType, GridRowCollection rows, GridColumnCollection columns)
    {
      Grid = grid;
      CellType = cellType;
      Rows = rows;
      Columns = columns;
    }

    /// <summary>
    /// Gets the associated <see cref="FlexGrid"/>.
    /// </summary>
    public FlexGrid Grid { get; private set; }

    /// <summary>
    /// Gets the <see cref="GridCellType"/> the cell is associated with.
    /// </summary>
    public GridCellType CellType { get; private set; }

    /// <summary>
    /// Gets the collection of rows.
    /// </summary>
    public GridRowCollection Rows { get; private set; }

    /// <summary>
    /// Gets the collection of columns.
    /// </summary>
    public GridColumnCollection Columns { get; private set; }

    /// <summary>
    /// Gets or sets the value at the specified cell.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="col">The column.</param>
    public object this[GridRow row, GridColumn col]
    {
      // Row and column objects are passed straight through, so the grid resolves them within this
      // panel's cell type.
      get => Grid.GetCellValue(CellType, row, col);
      set => Grid.SetCellValue(CellType, row, col, value);
    }

    /// <summary>
    /// Gets or sets the value at the specified cell.
    /// </summary>
    /// <param name="row">The index of the row.</param>
    /// <param name="col">The index of the column.</param>
    public object this[int row, int col]
    {
      // Indices are wrapped in a single-cell range; they are taken in this panel's own
      // coordinates, not the grid's overall row and column numbering.
      get => Grid.GetCellValue(CellType, new GridCellRange(row, col));
      set => Grid.SetCellValue(CellType, new GridCellRange(row, col), value);
    }

    /// <summary>
    /// Gets the text at the specified cell.
    /// </summary>
    /// <param name="row">The index of the row.</param>
    /// <param name="col">The index of the column.</param>
    public string GetCellText(int row, int col)
    {
      return Grid.GetCellText(CellType, new GridCellRange(row, col));
    }

    /// <summary>
    /// Gets the content of the range as a string.
    /// </summary>
    /// <param name="range">The cell range.</param>
    public string GetCellText(GridCellRange range)
    {
      return Grid.GetCellText(CellType, range);
    }

    /// <summary>
    /// Prepares the grid panel for garbage collection.
    /// </summary>
    public void Dispose()
    {
      // Only references are cleared; after this, any member that reads Grid, Rows or Columns will
      // throw a null reference exception.
      Grid = null;
      Rows = null;
      Columns = null;
    }

    /// <summary>
    /// Gets the <see cref="GridCellRange"/> that is visible in the viewport.
    /// </summary>
    /// <remarks>
    /// Returns the visible range of cell in the grid. For example, when the horizontal scroll of the grid is hidden,
    /// ViewRange will include all of the columns in the grid.
    /// </remarks>
    public GridCellRange ViewRange
    {
      get
      {
        switch (CellType)
        {
          case GridCellType.Cell:
          default:
            // The control's view range is in control coordinates and must be converted to the
            // model range before it can be returned as a GridCellRange.
            var range = ((C1GridControl)Grid).ViewRange;
            var modelRange = (GridControlRange)(Grid.Adapter as GridAdapter).ConvertToModelRange(range).Item2;
            // An empty or missing converted range yields null rather than an empty range, so
            // callers must check for null.
            if (modelRange?.IsEmpty ?? true)
            {
              return null;
            }
            return (GridCellRange)modelRange;
          case GridCellType.ColumnHeader:
          case GridCellType.ColumnFooter:
            var colRange = ((C1GridControl)Grid).ViewRange;
            var modelColRange = (GridControlRange)(Grid.Adapter as GridAdapter).ConvertToModelRange(colRange).Item2;
            // Column headers and footers scroll only horizontally, so every header row is included
            // and only the visible column span comes from the viewport.
            if (modelColRange != null && Rows.Count > 0 && modelColRange.ColumnsCount > 0)
            {
              // For example, 2 header rows with visible columns 5 to 9 give the range (0, 5, 1,
              // 9).
              return new GridCellRange(0, modelColRange.Column, Rows.Count - 1, modelColRange.Column2);
            }
            return null;
          case GridCellType.RowHeader:
            var rowRange = ((C1GridControl)Grid).ViewRange;
            var modelRowRange = (GridControlRange)(Grid.Adapter as GridAdapter).ConvertToModelRange(rowRange).Item2;
            // Row headers scroll only vertically, so every header column is included and only the
            // visible row span comes from the viewport.
            if (modelRowRange != null && Columns.Count > 0 && modelRowRange.RowsCount > 0)
            {
              return new GridCellRange(modelRowRange.Row, 0, modelRowRange.Row2, Columns.Count - 1);
            }
            return null;
          case GridCellType.TopLeft:
          case GridCellType.BottomLeft:
            // The corner panels do not scroll, so the whole panel is in view whenever it has at
            // least one row and one column.
            if (Rows.Count > 0 && Columns.Count > 0)
            {
              return new GridCellRange(0, 0, Rows.Count - 1, Columns.Count - 1);
            }
            return null;
        }
      }
    }

    internal GridCellRange DisplayRange
    {
      get
      {
        // With no visible rows or columns this gives an end index of -1, for example (0, 0, -1, 2)
        // when headers are hidden.
        return new GridCellRange(0, 0, VisibleRowsCount - 1, VisibleColumnsCount - 1);
      }
    }
    /// <summary>
    /// Gets the number of visible columns
    /// based on the headers visibility value.
    /// </summary>
    public int VisibleColumnsCount
    {
      get
      {
        // Only the row header panel collapses to zero columns when row headers are hidden; every
        // other panel reports all of its columns.
        if (CellType == GridCellType.RowHeader && !Grid.ActualHeadersVisibility.Has(GridHeadersVisibility.Row))
        {
          return 0;
        }

        return Columns.Count;
      }
    }

    /// <summary>
    /// Gets the number of visible rows
    /// based on the headers visibility value.
    /// </summary>
    public int VisibleRowsCount
    {
      get
      {
        // Only the column header panel collapses to zero rows when column headers are hidden;
        // every other panel reports all of its rows.
        if (CellType == GridCellType.ColumnHeader && !Grid.ActualHeadersVisibility.Has(GridHeadersVisibility.Column))
        {
          return 0;
        }

        return Rows.Count;
      }
    }

    /// <summary>
    /// Gets a value that determines how many columns at the left edge of the grid are 'frozen'.
    /// Corresponding value will be 0, if CellType is not explicitly <see cref="GridCellType.Cell"/>.
    /// </summary>
    public int FrozenColumns
    {
      // Freezing applies only to the main cell area; header, footer and corner panels always
      // report 0.
      get => CellType == GridCellType.Cell ? Grid.ActualFrozenColumns : 0;
    }

    /// <summary>
    /// Gets a value that determines how many rows at the top of the grid are 'frozen'.
    /// Corresponding value will be 0, if CellType is not explicitly <see cref="GridCellType.Cell"/>.
    /// </summary>
    public int FrozenRows
    {
      get => CellType == GridCellType.Cell ? Grid.ActualFrozenRows : 0;
    }

    /// <summary>
    /// Gets a value that determines how many rows at the bottom of the grid are 'frozen'.
    /// Corresponding value will be 0, if CellType is not explicitly <see cref="GridCellType.Cell"/>.
    /// </summary>
    public int FrozenBottomRows
    {
      get => CellType == GridCellType.Cell ? Grid.ActualFrozenBottomRows : 0;
    }
  }
}
