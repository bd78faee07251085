using C1.CalcEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Provides functionality to help bind expressions to excel sheets
/// </summary>
internal class SheetResolver
{
    /// <summary>
    /// Gets or sets the data source in which it can be read by the engine
    /// </summary>
    public object DataSource { get; internal set; } //Could be a worksheet or workbook
    /// <summary>
    /// Gets all sheet names
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> GetSheetNames() {
        if (DataSource is IEnumerable<IDataSheet> sheets)
        {
            return sheets.Select(x => x.Name);
        }
        else if(DataSource is IDataSheet sheet)
        {
            return new List<string> { sheet.Name };
        }
        return new List<string>();
    }
    /// <summary>
    /// Gets the values of the referenced cells
    /// </summary>
    /// <param name="sheetName">The sheet name</param>
    /// <param name="indexes">The cell addresses</param>
    /// <returns></returns>
    public IEnumerable<object> GetSheetValues(string sheetName, IEnumerable<CellAddress> indexes)
    {
        if(indexes == null)
            return null;

        sheetName = sheetName?.ToLower();
        object workDataSource = DataSource;
        if (DataSource is IEnumerable<IDataSheet> dataSheets)
        {
            // Sheet names are matched without regard to case. When no sheet matches,
            // workDataSource becomes null and the method returns null.
            workDataSource = dataSheets.FirstOrDefault(x => x.Name.ToLower() == sheetName);
        }
        if (workDataSource is IDataSheet dataSheet)
        {
            // With a single sheet, an empty sheet name matches it, and so does its own name in any
            // case; any other name gives null.
            if (string.IsNullOrEmpty(sheetName) || sheetName == dataSheet.Name?.ToLower())
            {
                // The values are read lazily, so each enumeration reads the sheet again.
                return indexes.Select(x => dataSheet.GetValue(x.Column, x.Row));
            }
        }
        return null;
    }
}
