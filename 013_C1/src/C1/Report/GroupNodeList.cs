/*
 * Builds a tree of grouped records in which each GroupNode holds one group value and a child list
 * that is either another GroupNodeList (a deeper grouping level) or a BookmarkList of record
 * bookmarks at the leaves. Record counts and first and last bookmarks recurse through
 * IGroupNodeList until they reach those leaves. FindObjectIndex looks up a group value with a
 * linear scan for unsorted lists or a binary search for sorted ones.
 */
using C1.Report.ScriptEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Report
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GroupNode
    {
        public GroupNode(GroupNodeList parentList)
        {
            ParentList = parentList;
        }
        public GroupNodeList ParentList;
        public IGroupNodeList List;
        public bool Filtered;
        public object SortExpressionValue;
        public object Value;
        /// <summary>
        /// True only when the child list is another grouping level rather than a BookmarkList leaf.
        /// </summary>
        public bool HasSubGroups
        {
            get { return List is GroupNodeList; }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GroupNodeList : List<GroupNode>, IGroupNodeList
    {
        public GroupNode GetNode(int index)
        {
            return this[index];
        }
        public int GetRecordCount()
        {
            int count = 0;
            foreach (var node in this)
            {
                count += node.List.GetRecordCount();
            }
            return count;
        }
        /// <summary>
        /// Assumes a non-empty list; the first record of the first group is found by descending
        /// through each level's first node.
        /// </summary>
        public int GetFirstRecord()
        {
            return this[0].List.GetFirstRecord();
        }
        public int GetLastRecord()
        {
            return this[Count - 1].List.GetLastRecord();
        }
        /// <summary>
        /// Counts levels by following only the first node at each level down to a leaf, so the list
        /// must be non-empty.
        /// </summary>
        public int GetLevelCount()
        {
            int count = 1;
            var node = this[0];
            while (node.HasSubGroups)
            {
                count++;
                node = ((GroupNodeList)node.List)[0];
            }
            return count;
        }
        /// <summary>
        /// On a miss, index is where v would be inserted to keep the order. For example, with
        /// ascending values 10, 20, 30 and v = 25, the search probes index 1 (20 &lt; 25, so head
        /// becomes 2), then index 2 (30 &gt; 25, so tail becomes 1), and returns index 2. For an
        /// unsorted miss, index ends at Count.
        /// </summary>
        public bool FindObjectIndex(ReportScriptContextBase sc, object v, SortEnum sort, out int index)
        {
            if (Count == 0)
            {
                index = 0;
                return false;
            }
            if (sort == SortEnum.None)
            {
                index = 0;
                while (index < Count)
                {
                    if (sc.ScriptEngine.Compare(this[index].Value, v) == 0)
                    {
                        return true;
                    }
                    index++;
                }
                return false;
            }

            int head = 0;
            int tail = Count - 1;
            while (true)
            {
                index = (tail - head) / 2 + head;
                int res = sc.ScriptEngine.Compare(this[index].Value, v);
                // Negating the result lets the same ascending loop search a descending list.
                if (sort == SortEnum.Descending) 
                    res = -res;
                if (res == 0) 
                    return true;
                else if (res < 0) 
                    head = index + 1;
                else 
                    tail = index - 1;
                if (head > tail) break;
            }
            index = head;
            return false;
        }
    }

    public class BookmarkList : List<int>, IGroupNodeList
    {
        public int GetRecordCount()
        {
            return Count;
        }
        public int GetFirstRecord()
        {
            return this[0];
        }
        public int GetLastRecord()
        {
            return this[Count - 1];
        }
        /// <summary>
        /// Leaves hold bookmarks, not nodes, so there is nothing to return here.
        /// </summary>
        public GroupNode GetNode(int index)
        {
            throw new NotImplementedException("Should never be here");
        }
    }
}
