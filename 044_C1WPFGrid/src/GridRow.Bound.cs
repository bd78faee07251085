using System;
using C1.DataCollection;

namespace C1.WPF.Grid
{
  /// <summary>
  /// Represents a bound row of <see cref="FlexGrid" />.
  /// </summary>
  public class GridBoundRow : GridRow
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="GridBoundRow" /> class.
    /// </summary>
    /// <param name="collection"></param>
    /// <param name="dataIndex"></param>
    public GridBoundRow(IDataCollection<object> collection, int dataIndex) : base(collection, dataIndex)
    {
      // Custom cells are allowed only on the exact GridBoundRow type, so derived classes keep them
      // off unless they turn them on.
      AllowCustomCells = GetType() == typeof(GridBoundRow);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GridBoundRow" /> class.
    /// </summary>
    /// <param name="dataItem"></param>
    [Obsolete("Use GridRow instead.")]
    public GridBoundRow(object dataItem) : base(dataItem)
    {
      // The same exact-type check as the other constructor.
      AllowCustomCells = GetType() == typeof(GridBoundRow);
    }
  }
}
