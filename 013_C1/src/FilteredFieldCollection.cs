/*
 * Presents a filtered view over the report's single RenderFields list: subclasses define
 * MatchesFilter, and indexing and Count walk RenderFields taking the matches in order. Adding sets
 * the field's ParentReport and appends it to RenderFields; removing clears ParentReport and
 * removes it; without a report these operations do nothing or return zero.
 */
using System;
using C1.Report;

internal abstract class FilteredFieldCollection : FieldCollection
{
    internal abstract bool MatchesFilter(FieldBase item);

    internal override void AddSerialized(object item)
    {
        // Serialized adds are refused outright.
        throw new InvalidOperationException();
    }

    internal override void AddItem(FieldBase item)
    {
        FlexReport fd = Report;
        item.ParentReport = fd;
        if (fd != null)
        {
            fd.RenderFields.Add(item);
        }
    }

    internal override void RemoveItemAt(int index)
    {
        FlexReport fd = Report;
        if (fd != null)
        {
            // The filtered index is first turned into the field, which is then removed from the
            // shared list.
            FieldBase item = this[index];
            if (item != null)
            {
                item.ParentReport = null;
                fd.RenderFields.Remove(item);
            }
        }
    }

    internal override void ClearItems()
    {
        FlexReport fd = Report;
        if (fd == null)
        {
            return;
        }
        // Walks backwards so RemoveAt does not shift entries not yet visited; only matching fields
        // are removed, the others stay.
        for (int i = fd.RenderFields.Count - 1; i >= 0; i--)
        {
           if (MatchesFilter(fd.RenderFields[i]))
           {
               fd.RenderFields[i].ParentReport = null;
               fd.RenderFields.RemoveAt(i);
           }
        }
    }

    public override FieldBase this[int index]
    {
        get 
        { 
            if(index < 0)
            {
                throw new ArgumentException(String.Format(Strings.IndexOutOfRange, index));
            }
            FlexReport fl = Report;
            if (fl == null)
            {
                throw new ArgumentException(String.Format(Strings.IndexOutOfRange, index)); 
            }
            // Counts matches only. Example: RenderFields [A match, B no, C match], index 1 returns
            // C after a linear scan.
            int i = -1;
            foreach (FieldBase item in fl.RenderFields)
            {
                if (MatchesFilter(item))
                {
                    i++;
                    if(i == index)
                    {
                        return item;
                    }
                }
            }
            // A negative index, a missing report, or an index at or past the match count all end
            // in ArgumentException.
            throw new ArgumentException(String.Format(Strings.IndexOutOfRange, index)); 
        }
    }

    public override int Count
    {
        get
        {
            FlexReport fd = Report;
            if (fd == null)
            {
                return 0;
            }
            // Recounted on each call by scanning all of RenderFields.
            int count_result = 0;
            foreach (FieldBase item in fd.RenderFields)
            {
                if (MatchesFilter(item))
                {
                    count_result++;
                }
            }
            return count_result;
        }
    }
}
