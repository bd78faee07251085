/*
 * A table row that holds one persistable item in the item column and can report its own index in
 * the table.
 */
using System;
using System.Data;
using C1.Schedule;

internal class ItemRow : DataRow
{
    internal ItemRow(DataRowBuilder builder)
        : base(builder)
    {
    }

    public ItemDataTable OwnerTable
    {
        get { return (ItemDataTable)Table; }
    }

    public BasePersistableObject ItemObject
    {
        get
        {
            // A column holding DBNull, which is the case for rows added blank by SyncRows, is
            // reported as null.
            object item = OwnerTable != null ? this[OwnerTable.ItemColumn] : this[ItemDataTable.ItemColumnName];
            if (item != DBNull.Value)
            {
                return ((BasePersistableObject)item);
            }
            else
            {
                return null;
            }
        }
        set
        {
            if (OwnerTable != null)
            {
                this[OwnerTable.ItemColumn] = value;
            }
            else
            {
                this[ItemDataTable.ItemColumnName] = value;
            }
        }
    }

    /// <summary>
    /// Returns -1 for a row that is not in any table's Rows collection, such as a row that was
    /// created but never added, or one that was removed.
    /// </summary>
    public int Position
    {
        get 
        {
            if (Table == null)
            {
                return -1;
            }
            return Table.Rows.IndexOf(this);
        }
    }
}
