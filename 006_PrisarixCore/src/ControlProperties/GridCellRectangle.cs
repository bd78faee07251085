/*
 * Describes one grid cell by its column and row numbers and a colour string, with a memberwise
 * copy.
 */
namespace Prisarix.Core.ControlProperties;

public class GridCellRectangle : NotifyBase
{
    public int ColumnNumber { get; set; }
    public int RowNumber { get; set; }
    public string Color { get; set; }

    public GridCellRectangle ShallowCopy()
    {
        return (GridCellRectangle)this.MemberwiseClone();
    }
}
