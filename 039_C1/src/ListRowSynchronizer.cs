/*
 * Keeps an ItemDataTable whose rows follow an external list by position: row i stands for list
 * item i.
 */
using System;
using System.Collections;
using System.ComponentModel;
using C1.Schedule;

/// <summary>
/// Provides binder between built-in appointment collection class
/// and <see cref="ItemDataTable" /> and <see cref="ItemRow" />.
/// </summary>
internal class ListRowSynchronizer
{
    /// <summary>
    /// Fills the table with one blank row per list item; the item column stays DBNull until
    /// SetItemObject sets it.
    /// </summary>
    public void SyncRows(IList list)
    {
        _table.Clear();

        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            _table.Rows.Add(_table.NewItem());
        }
    }

    /// <summary>
    /// Applies one list change to the table and returns the affected row, or null when the event is
    /// null, its indexes are out of range, or its type is not handled. removeMapping is set only
    /// when an added item's row already exists.
    /// </summary>
    public ItemRow ApplyListChangeTracked(ListChangedEventArgs ev, IList list, out bool removeMapping)
    {
        removeMapping = false;

        if (ev == null)
        {
            return null;
        }

        ItemRow result = null;

        switch (ev.ListChangedType)
        {
            case ListChangedType.ItemAdded:
                // NewIndex may equal the row count, so appending at the end is allowed; it must
                // also lie inside the list, which already contains the new item.
                if (ev.NewIndex >= 0 && ev.NewIndex <= _table.Rows.Count &&
                    list != null && ev.NewIndex < list.Count)
                {
                    // The table is behind the list only when it has not seen this addition yet.
                    // Example: the list has 3 items, the table has 2 rows and NewIndex is 2, so a
                    // row is inserted at the end.
                    if (_table.Rows.Count < list.Count)
                    {
                        result = _table.NewItem();
                        _table.Rows.InsertAt(result, ev.NewIndex);
                        // AcceptChanges marks the inserted row as Unchanged instead of Added.
                        result.AcceptChanges();
                    }
                    else
                    {
                        // the row for this index already exists, so the
                        // mapping between the item and the row can't be relied on
                        removeMapping = true;
                        result = (ItemRow)_table.Rows[ev.NewIndex];
                    }
                }
                break;

            case ListChangedType.ItemChanged:
                if (IsValidRowIndex(ev.NewIndex))
                {
                    result = (ItemRow)_table.Rows[ev.NewIndex];
                }
                break;

            case ListChangedType.ItemDeleted:
                if (IsValidRowIndex(ev.NewIndex))
                {
                    // The returned row is a detached copy holding the deleted row's values, so the
                    // caller can still read the item. Its Position is -1, so SetItemObject ignores
                    // it.
                    result = _table.NewItem();
                    result.ItemArray = _table.Rows[ev.NewIndex].ItemArray;
                    _table.Rows.RemoveAt(ev.NewIndex);
                }
                break;

            case ListChangedType.ItemMoved:
                if (IsValidRowIndex(ev.OldIndex) &&
                    IsValidRowIndex(ev.NewIndex))
                {
                    if (ev.NewIndex != ev.OldIndex)
                    {
                        // The row is removed before the new one is inserted, so NewIndex counts
                        // against the shortened table. Example: rows [a,b,c], OldIndex 0, NewIndex
                        // 2 becomes [b,c] and then [b,c,a].
                        ItemRow row = (ItemRow)_table.Rows[ev.OldIndex];
                        object[] arrOrig = row.ItemArray;
                        _table.Rows.Remove(row);
                        // The moved row comes back as a new ItemRow object, so references to the
                        // old row no longer match it.
                        result = _table.NewItem();
                        result.ItemArray = arrOrig;
                        _table.Rows.InsertAt(result, ev.NewIndex);
                        result.AcceptChanges();
                    }
                    else
                    {
                        result = (ItemRow)_table.Rows[ev.NewIndex];
                    }
                }
                break;
            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// Same as ApplyListChangeTracked, but the removeMapping flag is discarded.
    /// </summary>
    public ItemRow ApplyListChange(ListChangedEventArgs ev, IList list)
    {
        bool removeMapping;
        return ApplyListChangeTracked(ev, list, out removeMapping);
    }

    /// <summary>
    /// Only rows that belong to the table take the item; a null row or a detached row is ignored.
    /// </summary>
    public void SetItemObject(BasePersistableObject app, ItemRow row)
    {
        if (row == null)
        {
            return;
        }

        if (row.Position >= 0)
        {
            row.ItemObject = app;
        }
    }

    public ItemRow GetRowAt(int index)
    {
        if (IsValidRowIndex(index))
        {
            return ((ItemRow)_table.Rows[index]);
        }
        return null;
    }

    public bool IsValidRowIndex(int index)
    {
        return index >= 0 && index < _table.Rows.Count;
    }

    #region privates
    private readonly ItemDataTable _table = new ItemDataTable();
    #endregion privates

    private ItemDataTable AppointmentTable
    {
        get { return _table; }
    }
}
