/*
 * Implements a pass-through cell factory. Every count, layout, cell-lifecycle, editing, keyboard
 * and drag-and-drop member hands its call unchanged to the factory held in Next, so a subclass can
 * override only what it wants to alter and delegate the rest. Most members dereference Next
 * directly and need it set before the grid calls them. PrepareCell, the four cell-content members,
 * CreateCellEditor and OnKeyDown instead check for null and fall back to doing nothing or
 * returning typeof(object), null or false.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Threading.Tasks;

namespace C1.WPF.Grid
{
	/// <summary>
	/// A linked cell factory forwards the GridCellFactory methods to
	/// another cell factory.
	/// This class can be used for chaining cell factories.
	/// </summary>
	public class GridLinkedCellFactory : GridCellFactory
	{
		/// <summary>
		/// The factory that receives each forwarded call. The setter is internal, so only code in
		/// this assembly links a chain; pointing one linked factory's Next at another linked
		/// factory extends the chain.
		/// </summary>
		internal GridCellFactory Next { get; set; }

		/// <summary>
		/// All count properties report Next's values, so a plain link adds no rows, columns,
		/// headers or footers of its own.
		/// </summary>
		public override int CellsColumnsCount
		{
			get { return Next.CellsColumnsCount; }
		}

		public override int CellsRowsCount
		{
			get { return Next.CellsRowsCount; }
		}

		public override int RowHeaderColumnsCount
		{
			get { return Next.RowHeaderColumnsCount; }
		}

		public override int ColumnHeaderRowsCount
		{
			get { return Next.ColumnHeaderRowsCount; }
		}

		public override int ColumnFooterRowsCount
		{
			get { return Next.ColumnFooterRowsCount; }
		}

		/// <summary>
		/// Row and column info are fetched from Next with the same type and index, so a plain link
		/// does not remap indices.
		/// </summary>
		protected internal override GridControlAdapter.ColumnInfo GetColumnInfo(GridRowColType columnType, int column)
		{
			return Next.GetColumnInfo(columnType, column);
		}

		protected internal override GridControlAdapter.RowInfo GetRowInfo(GridRowColType rowType, int row)
		{
			return Next.GetRowInfo(rowType, row);
		}

        /// <summary>
        /// Merged, model and from-model ranges pass through unchanged, so a plain link maps a range
        /// to exactly what Next returns.
        /// </summary>
        protected internal override GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range)
		{
			return Next.GetMergedRange(cellType, range);
		}

        internal override (GridCellType cellType, GridCellRange range) GetModelRange(GridCellType cellType, GridCellRange range)
        {
            return Next.GetModelRange(cellType, range);
        }

        internal override (GridCellType cellType, GridCellRange range) GetFromModelRange(GridCellType cellType, GridCellRange range)
        {
            return Next.GetFromModelRange(cellType, range);
        }

        /// <summary>
        /// This factory's own AllowCustomCells setting is tested first. When it is false, Next is
        /// not consulted and custom cells are refused whatever Next would say.
        /// </summary>
        public override bool AllowCustomCell(GridCellType cellType, GridCellRange range)
        {
            if (!AllowCustomCells)
            {
                return false;
            }
            return Next.AllowCustomCell(cellType, range);
        }

		/// <summary>
		/// Selection mode and the size checks and writes go straight to Next; the link keeps no
		/// size or selection state of its own.
		/// </summary>
		protected internal override GridSelectionMode SelectionMode
		{
			get { return Next.SelectionMode; }
		}

		protected internal override bool CanSetColumnWidth(GridRowColType columnType, int column)
		{
			return Next.CanSetColumnWidth(columnType, column);
		}

		protected internal override bool CanSetRowHeight(GridRowColType rowType, int row)
		{
			return Next.CanSetRowHeight(rowType, row);
		}

		protected internal override void SetColumnWidth(GridRowColType columnType, int column, double width)
		{
			Next.SetColumnWidth(columnType, column, width);
		}

		protected internal override void SetRowHeight(GridRowColType rowType, int row, double height)
		{
			Next.SetRowHeight(rowType, row, height);
		}

		protected internal override bool SaveDesiredCellSize(GridCellType cellType, GridCellRange range)
		{
			return Next.SaveDesiredCellSize(cellType, range);
		}

		/// <summary>
		/// With no Next, preparing a cell does nothing. CreateCell, BindCell and UnbindCell, by
		/// contrast, dereference Next directly.
		/// </summary>
		public override void PrepareCell(GridCellType cellType, GridCellRange range, GridCellView cell, Thickness internalBorders)
		{
			if (Next != null)
			{
				Next.PrepareCell(cellType, range, cell, internalBorders);
			}
		}

		public override object GetCellKind(GridCellType cellType, GridCellRange range)
		{
			return Next.GetCellKind(cellType, range);
		}

		public override GridCellView CreateCell(GridCellType cellType, GridCellRange range, object cellKind)
		{
			return Next.CreateCell(cellType, range, cellKind);
		}

		public override void BindCell(GridCellType cellType, GridCellRange range, GridCellView cell)
		{
			Next.BindCell(cellType, range, cell);
		}

		public override void UnbindCell(GridCellType cellType, GridCellRange range, GridCellView cell)
		{
			Next.UnbindCell(cellType, range, cell);
		}

		/// <summary>
		/// With no Next, the content type falls back to typeof(object), and CreateCellContent below
		/// returns null, so no content element is produced.
		/// </summary>
		public override object GetCellContentType(GridCellType cellType, GridCellRange range)
		{
			if (Next != null)
			{
				return Next.GetCellContentType(cellType, range);
			}
			else
			{
				return typeof(object);
			}
		}

		public override FrameworkElement CreateCellContent(GridCellType cellType, GridCellRange range, object cellContentType)
		{
			if (Next != null)
			{
				return Next.CreateCellContent(cellType, range, cellContentType);
			}
			else
			{
				return null;
			}
		}

		public override void BindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
		{
			if (Next != null)
			{
				Next.BindCellContent(cellType, range, cellContent);
			}
		}

		public override void UnbindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
		{
			if (Next != null)
			{
				Next.UnbindCellContent(cellType, range, cellContent);
			}
		}

		/// <summary>
		/// Editing permission and edit-end handling are decided entirely by Next.
		/// </summary>
		public override bool AllowEditing(GridCellRange range)
		{
			return Next.AllowEditing(range);
		}

		/// <summary>
		/// With no Next, no editor element is created and null is returned.
		/// </summary>
		public override FrameworkElement CreateCellEditor(GridCellRange range)
		{
			if (Next != null)
			{
				return Next.CreateCellEditor(range);
			}
			else
			{
				return null;
			}
		}

		public override void OnEditEnded(GridCellRange range, FrameworkElement editor, bool editCancelled)
		{
			Next.OnEditEnded(range, editor, editCancelled);
		}

		/// <summary>
		/// A missing Next reports the key as unhandled instead of throwing.
		/// </summary>
		protected internal override bool OnKeyDown(KeyEventArgs e)
		{
			return Next?.OnKeyDown(e) ?? false;
		}

		/// <summary>
		/// Drag and drop checks and the asynchronous drops return Next's result or task as is, so
		/// awaiting DropRowAsync or DropColumnAsync awaits Next's work.
		/// </summary>
		protected internal override bool CanDragRow(GridRowColType rowType, int row, GridRowColType columnType, int column)
		{
			return Next.CanDragRow(rowType, row, columnType, column);
		}

		protected internal override bool CanDragColumn(GridRowColType rowType, int row, GridRowColType columnType, int column)
		{
			return Next.CanDragColumn(rowType, row, columnType, column);
		}

		protected internal override bool CanDropRow(GridRowColType rowType, int from, int to)
		{
			return Next.CanDropRow(rowType, from, to);
		}

		protected internal override bool CanDropColumn(GridRowColType columnType, int from, int to)
		{
			return Next.CanDropColumn(columnType, from, to);
		}

		protected internal override Task DropRowAsync(GridRowColType rowType, int from, int to)
		{
			return Next.DropRowAsync(rowType, from, to);
		}

		protected internal override Task DropColumnAsync(GridRowColType columnType, int from, int to)
		{
			return Next.DropColumnAsync(columnType, from, to);
		}
	}
}
