using System;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for the <see cref="C1FlexGrid.ScrollTipProviding"/> event.
    /// </summary>
    public class GridScrollTipEventArgs : ScrollToolTipEventArgs
    {
        /// <summary>
        /// Row and column lookups are wrapped in Lazy, so each function runs at most once, and only
        /// if a handler reads one of those properties.
        /// </summary>
        private Lazy<(GridRowColType RowType, int Row)> _getRowFunc;
        private Lazy<(GridRowColType ColumnType, int Column)> _getColumnFunc;

        internal GridScrollTipEventArgs(object content, Func<(GridRowColType RowType, int Row)> getRowFunc, Func<(GridRowColType, int)> getColumnFunc,
            Func<Point> scrollPosition, Orientation orientation)
            : base(content, scrollPosition, orientation)
        {
            // Reading RowType and Row shares one evaluation, so both values come from the same row
            // lookup.
            _getRowFunc = new Lazy<(GridRowColType RowType, int Row)>(getRowFunc);
            // Column and ColumnType likewise share one evaluation; a null function would surface
            // as an exception on first read, not here.
            _getColumnFunc = new Lazy<(GridRowColType ColumnType, int Column)>(getColumnFunc);
        }

        /// <summary>
        /// Gets the <see cref="GridRowColType"/> of the row to be displayed with a tooltip.
        /// </summary>
        public GridRowColType RowType => _getRowFunc.Value.RowType;

        /// <summary>
        /// Gets the row index to be displayed with a tooltip.
        /// </summary>
        public int Row => _getRowFunc.Value.Row;

        /// <summary>
        /// Gets the <see cref="GridRowColType"/> of the column to be displayed with a tooltip.
        /// </summary>
        public GridRowColType ColumnType => _getColumnFunc.Value.ColumnType;

        /// <summary>
        /// Gets the column index to be displayed with a tooltip.
        /// </summary>
        public int Column => _getColumnFunc.Value.Column;
    }
}
