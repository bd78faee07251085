/*
 * A DataTable with a single object column that holds one collection item per row, and that always
 * creates its rows as ItemRow.
 */
using System.Data;

internal class ItemDataTable : DataTable
{
    public const string ItemColumnName = "CollectionItem";
    private readonly DataColumn _collectionItemColumn;

    internal ItemDataTable()
    {
        _collectionItemColumn = new DataColumn(ItemDataTable.ItemColumnName, typeof(object));
        Columns.Add(_collectionItemColumn);
    }

    public DataColumn ItemColumn
    {
        get { return _collectionItemColumn; }
    }

    public ItemRow NewItem()
    {
        return (ItemRow)NewRow();
    }

    /// <summary>
    /// Because of this override, every row the table creates is an ItemRow, which makes the cast in
    /// NewItem valid.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
    {
        return new ItemRow(builder);
    }
}
