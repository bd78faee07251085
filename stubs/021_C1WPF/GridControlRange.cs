// Stand-in for C1.WPF.Grid's GridControlRange, which no file of the grid parts holds: a
// rectangle of cells given by its first row and column and its row and column counts, compared
// by value, as C1GridControl, the adapters and the application compute with it.
using System;
using System.Collections.Generic;

namespace C1.WPF.Grid
{
    public class GridControlRange
    {
        /// <summary>
        /// The range of no cells.
        /// </summary>
        public static readonly GridControlRange Empty = new GridControlRange(0, 0, 0, 0);

        /// <summary>
        /// The range of the single cell at <paramref name="row"/>, <paramref name="column"/>.
        /// </summary>
        public GridControlRange(int row, int column)
            : this(row, column, 1, 1)
        {
        }

        public GridControlRange(int row, int column, int rowsCount, int columnsCount)
        {
            Row = row;
            Column = column;
            RowsCount = rowsCount;
            ColumnsCount = columnsCount;
        }

        public int Row { get; }

        public int Column { get; }

        public int RowsCount { get; }

        public int ColumnsCount { get; }

        /// <summary>
        /// The last row of the range (Row - 1 when the range has no rows).
        /// </summary>
        public int Row2 => Row + RowsCount - 1;

        /// <summary>
        /// The last column of the range (Column - 1 when the range has no columns).
        /// </summary>
        public int Column2 => Column + ColumnsCount - 1;

        public bool IsEmpty => RowsCount <= 0 || ColumnsCount <= 0;

        public bool IsSingleCell => RowsCount == 1 && ColumnsCount == 1;

        /// <summary>
        /// The single cells of the range, row by row.
        /// </summary>
        public IEnumerable<GridControlRange> Cells
        {
            get
            {
                for (int row = Row; row <= Row2; row++)
                    for (int column = Column; column <= Column2; column++)
                        yield return new GridControlRange(row, column);
            }
        }

        /// <summary>
        /// The rows of the range, from the first.
        /// </summary>
        public IEnumerable<int> Rows
        {
            get
            {
                for (int row = Row; row <= Row2; row++)
                    yield return row;
            }
        }

        public bool ContainsRow(int row) => row >= Row && row <= Row2;

        public bool ContainsColumn(int column) => column >= Column && column <= Column2;

        public bool Contains(int row, int column) => ContainsRow(row) && ContainsColumn(column);

        public bool Contains(GridControlRange range) =>
            range != null && !range.IsEmpty && ContainsRow(range.Row) && ContainsRow(range.Row2) && ContainsColumn(range.Column) && ContainsColumn(range.Column2);

        /// <summary>
        /// Whether any of the <paramref name="count"/> rows from <paramref name="row"/> lies in
        /// the range.
        /// </summary>
        public bool IntersectsRows(int row, int count = 1) => count > 0 && RowsCount > 0 && row <= Row2 && row + count - 1 >= Row;

        public bool IntersectsColumns(int column, int count = 1) => count > 0 && ColumnsCount > 0 && column <= Column2 && column + count - 1 >= Column;

        public bool Intersects(GridControlRange range) =>
            range != null && IntersectsRows(range.Row, range.RowsCount) && IntersectsColumns(range.Column, range.ColumnsCount);

        /// <summary>
        /// The cells common to both ranges, or null when they have none.
        /// </summary>
        public GridControlRange Intersection(GridControlRange range)
        {
            if (!Intersects(range))
                return null;
            int row = Math.Max(Row, range.Row);
            int column = Math.Max(Column, range.Column);
            return new GridControlRange(row, column, Math.Min(Row2, range.Row2) - row + 1, Math.Min(Column2, range.Column2) - column + 1);
        }

        /// <summary>
        /// The smallest range that holds both ranges; this range when the other is null.
        /// </summary>
        public GridControlRange Union(GridControlRange range)
        {
            if (range == null)
                return this;
            int row = Math.Min(Row, range.Row);
            int column = Math.Min(Column, range.Column);
            return new GridControlRange(row, column, Math.Max(Row2, range.Row2) - row + 1, Math.Max(Column2, range.Column2) - column + 1);
        }

        public override bool Equals(object obj) =>
            obj is GridControlRange other && other.Row == Row && other.Column == Column && other.RowsCount == RowsCount && other.ColumnsCount == ColumnsCount;

        public override int GetHashCode() => HashCode.Combine(Row, Column, RowsCount, ColumnsCount);

        public static bool operator ==(GridControlRange r1, GridControlRange r2) =>
            ReferenceEquals(r1, r2) || (r1 is not null && r1.Equals(r2));

        public static bool operator !=(GridControlRange r1, GridControlRange r2) => !(r1 == r2);

        public override string ToString() =>
            IsSingleCell ? string.Format("({0},{1})", Row, Column) : string.Format("({0},{1})->({2},{3})", Row, Column, Row2, Column2);
    }
}
