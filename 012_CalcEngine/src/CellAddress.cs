/// <summary>
/// Both coordinates are zero-based, so A1 is column 0, row 0.
/// </summary>
internal class CellAddress
{
    /// <summary>
    /// Get or sets the zero-based column of the cell
    /// </summary>
    public int Column { get; set; }
    /// <summary>
    /// Get or sets the zero-based row of the cell
    /// </summary>
    public int Row { get; set; }
}
