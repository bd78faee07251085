using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.WPF.Grid
{
	/// <summary>
	/// A rectangle of cells with inclusive bounds; Row..Row2 and Column..Column2 both include their
	/// end indexes.
	/// </summary>
	public class GridCellRange
	{
		public GridCellRange(int row, int col)
		{
			Column = col;
			Row = row;
			Column2 = col;
			Row2 = row;
		}

		/// <summary>
		/// The corners may be given in any order; they are normalised so Row &lt;= Row2 and Column
		/// &lt;= Column2, e.g. (5,3,2,1) becomes rows 2..5 and columns 1..3.
		/// </summary>
		public GridCellRange(int row1, int col1, int row2, int col2)
		{
			Column = Math.Min(col1, col2);
			Row = Math.Min(row1, row2);
			Column2 = Math.Max(col1, col2);
			Row2 = Math.Max(row1, row2);
		}

		/// <summary>
		/// Copies the bounds into a new instance so the copy can be changed without affecting the
		/// source.
		/// </summary>
		public GridCellRange(GridCellRange range)
		{
			Column = range.Column;
			Column2 = range.Column2;
			Row = range.Row;
			Row2 = range.Row2;
		}

		/// <summary>
		/// Gets or sets the index of the first (left) column.
		/// </summary>
		public int Column
		{ get; set; }

		/// <summary>
		/// Gets or sets the index of the first (top) row.
		/// </summary>
		public int Row
		{ get; set; }

		/// <summary>
		/// Gets or sets the index of the last (right) column.
		/// </summary>
		public int Column2
		{ get; set; }

		/// <summary>
		/// Gets or sets the index of the last (bottom) row.
		/// </summary>
		public int Row2
		{ get; set; }

		/// <summary>
        /// Gets the number of rows in the range.
        /// </summary>
		public int RowsCount
		{
			get
			{
				// Bounds are inclusive, so rows 2..5 give 4.
				return Row2 - Row + 1;
			}
		}

		/// <summary>
		/// Gets the number of columns in the range.
		/// </summary>
		public int ColumnsCount
		{
			get
			{
				return Column2 - Column + 1;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the range has only one row.
		/// </summary>
		public bool IsSingleRow
		{
			get
			{
				return Row == Row2;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the range has only one column.
		/// </summary>
		public bool IsSingleColumn
		{
			get
			{
				return Column == Column2;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the range has only one cell.
		/// </summary>
		public bool IsSingleCell
		{
			get
			{
				return IsSingleRow && IsSingleColumn;
			}
		}

        /// <summary>
        /// Gets the list of all cells in the range.
        /// </summary>
        public IReadOnlyList<GridCellRange> Cells
        {
            get
            {
                // Cells are created on demand per index in row-major order; nothing is stored.
                return new C1.DataCollection.C1DelegateList<GridCellRange>(
                        () => RowsCount * ColumnsCount,
                        index =>
                        {
                            int columnCount = ColumnsCount;
                            // Example for a 2x3 range at (10,20): index 4 gives r = 1 and c = 1,
                            // i.e. cell (11,21).
                            int r = index / columnCount;
                            int c = index - columnCount * r;
                            return new GridCellRange(Row + r, Column + c);
                        });
            }
        }

		internal IEnumerable<int> Columns
		{
			get
			{
				for (int i = Column; i <= Column2; i++)
				{
					yield return i;
				}
			}
		}

		internal IEnumerable<int> Rows
		{
			get
			{
				for (int i = Row; i <= Row2; i++)
				{
					yield return i;
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether this <see cref="GridCellRange"/> intersects the
		/// specified cell range.
		/// </summary>
		/// <param name="range">The range to check.</param>
		/// <returns>True if the range intersects this range; otherwise, returns False.</returns>
		public bool Intersects(GridCellRange range)
		{
			if (range == null)
				return false;
			
			// Each axis overlaps when the other range starts inside this one or starts before it
			// and reaches into it; adjacent but non-overlapping ranges do not intersect.
			return ((range.Row >= Row && range.Row <= Row2) ||
				(range.Row < Row && range.Row2 >= Row)) &&
				((range.Column >= Column && range.Column <= Column2) ||
				(range.Column < Column && !(range.Column2 < Column)));
		}

		/// <summary>
		/// Gets a value indicating whether this range contains the specified range.
		/// </summary>
		/// <param name="rng">The range to check.</param>
		public bool Contains(GridCellRange rng)
		{
			// Checking the two corners is enough because both ranges keep their start <= end.
			return Contains(rng.Row, rng.Column) && Contains(rng.Row2, rng.Column2);
		}

		/// <summary>
		/// Gets a value indicating whether this range contains the specified pair of row and column indexes.
		/// </summary>
		public bool Contains(int row, int col)
		{
			return row >= Row && row <= Row2 && col >= Column && col <= Column2;
		}

		/// <summary>
		/// Gets a value indicating whether this range contains the specified row index.
		/// </summary>
		public bool ContainsRow(int row)
		{
			return row >= Row && row <= Row2;
		}

		/// <summary>
		/// Gets a value indicating whether this range contains the specified column index.
		/// </summary>
		public bool ContainsColumn(int col)
		{
			return col >= Column && col <= Column2;
		}
        
		/// <summary>
		/// Yields the parts of this range left after removing count rows starting at row: the part
		/// above and the part below, each only if not empty. Example: rows 2..9 without 4..5 yield
		/// 2..3 and 6..9.
		/// </summary>
		internal IEnumerable<GridCellRange> RemoveRows(int row, int count = 1)
		{
			if (row > Row)
			{
				yield return new GridCellRange(Row, Column, Math.Min(Row2, row - 1), Column2);
			}
			if (row + count <= Row2)
			{
				yield return new GridCellRange(Math.Max(Row, row + count), Column, Row2, Column2);
			}
		}
        
		public override string ToString()
		{
			if (!IsSingleCell)
			{
				return string.Format("({0},{1})->({2},{3})", Row, Column, Row2, Column2);
			}
			else
			{
				return string.Format("({0},{1})", Row, Column);
			}
		}

		public override bool Equals(object obj)
		{
			GridCellRange other = obj as GridCellRange;
			return other != null && other.Row == Row && other.Column == Column && other.Row2 == Row2 && other.Column2 == Column2;
		}

		public override int GetHashCode()
		{
			// XOR of the four bounds: equal ranges always share a hash, though different ranges
			// can collide too.
			return Row.GetHashCode() ^ Row2.GetHashCode() ^ Column.GetHashCode() ^ Column2.GetHashCode();
		}

		public static bool operator ==(GridCellRange r1, GridCellRange r2)
		{
			// Reference equality first lets two nulls compare equal; the object casts below avoid
			// calling this operator again.
			if (object.ReferenceEquals(r1, r2))
				return true;

			if ((object)r1 == null || (object)r2 == null)
				return false;

			return r1.Equals(r2);
		}

		public static bool operator !=(GridCellRange r1, GridCellRange r2)
		{
			return !(r1 == r2);
		}

		public static explicit operator GridCellRange(GridControlRange range)
		{
			if (range == null)
				return null;
			// GridControlRange stores a start plus counts, so the end index is start + count - 1;
			// 3 rows from row 4 end at row 6.
			return new GridCellRange(range.Row, range.Column) { Row2 = range.Row + range.RowsCount - 1, Column2 = range.Column + range.ColumnsCount - 1 };
		}

		public static implicit operator GridControlRange(GridCellRange range)
		{
			if (range == null)
				return null;
			return new GridControlRange(range.Row, range.Column, range.RowsCount, range.ColumnsCount);
		}

	}
}
