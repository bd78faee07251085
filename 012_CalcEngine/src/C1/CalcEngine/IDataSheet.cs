namespace C1.CalcEngine
{
    /// <summary>
    /// Interface of a named sheet of data whose values can be read by column and row.
    /// </summary>
    public interface IDataSheet
    {
        /// <summary>
        /// Gets value of the cell.
        /// </summary>
        /// <param name="col">Column index.</param>
        /// <param name="row">Row index.</param>
        /// <returns>Cell value.</returns>
        object GetValue(int col, int row);

        /// <summary>
        /// Gets or sets sheet name.
        /// </summary>
        string Name { get; set; }
    }
}
