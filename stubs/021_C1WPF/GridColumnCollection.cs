// Stand-in for C1.WPF.Grid's GridColumnCollection, which no file of the grid parts holds: the
// columns (or the row header columns) of a FlexGrid, reachable by index or by column name, with
// the default width and width limits that a column without its own takes from the grid.
using System.Linq;
using System.Windows;

namespace C1.WPF.Grid
{
    public class GridColumnCollection : GridRowColCollection<GridColumn>
    {
        public GridColumnCollection(FlexGrid grid)
        {
            Grid = grid;
        }

        public FlexGrid Grid { get; private set; }

        /// <summary>
        /// The column named <paramref name="columnName"/>; null when there is none.
        /// </summary>
        public GridColumn this[string columnName] => this.FirstOrDefault(c => c.ColumnName == columnName);

        /// <summary>
        /// Whether these are the grid's row header columns.
        /// </summary>
        private bool IsRowHeader => Grid != null && ReferenceEquals(this, Grid.RowHeaderColumns);

        /// <summary>
        /// The width of a column that sets none.
        /// </summary>
        internal GridLength ActualDefaultSize => Grid == null ? GridLength.Auto : IsRowHeader ? Grid.ActualDefaultRowHeaderColumnWidth : Grid.ActualDefaultColumnWidth;

        internal double ActualMinWidth => Grid?.ActualMinColumnWidth ?? 0d;

        internal double ActualMaxWidth => Grid?.ActualMaxColumnWidth ?? double.PositiveInfinity;

        protected override void OnAttached(GridColumn item, int index)
        {
            base.OnAttached(item, index);
            item.Columns = this;
        }

        protected override void OnDetached(GridColumn item)
        {
            base.OnDetached(item);
            item.Columns = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            Grid = null;
        }
    }
}
