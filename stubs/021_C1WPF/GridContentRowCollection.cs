// Stand-in for C1.WPF.Grid's GridContentRowCollection, which no file of the grid parts holds: the
// content rows of a FlexGrid, made from its data collection. Each item gets a bound row; grouped
// data gets a group row per group (above or below its rows, as GroupRowPosition says) with the
// group's rows under it; hierarchical data (ChildItemsPath) gets a node row per item with
// children, collapsed unless the tree starts expanded; a detail row follows each data row when a
// detail provider asks for one; and the new row sits at the top or bottom while the grid lets the
// user add items. Changes of flat data move, add and remove rows one by one; other changes rebuild
// the rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridContentRowCollection : GridRowCollection
    {
        private IDataCollection<object> _source;
        private Func<GridRow, GridRow> _createDetails;
        private GridTreeExpandMode _treeExpandMode = GridTreeExpandMode.Expanded;

        public GridContentRowCollection(FlexGrid grid)
            : base(grid)
        {
            NewRow = new GridNewRow();
        }

        /// <summary>
        /// The row where the user adds an item.
        /// </summary>
        public GridNewRow NewRow { get; }

        /// <summary>
        /// The deepest level of the groups of grouped data; -1 when the data is not grouped.
        /// </summary>
        internal int MaxGroupLevel => this.OfType<GridGroupRow>().Where(g => g.IsGroup).Select(g => g.Level).DefaultIfEmpty(-1).Max();

        /// <summary>
        /// Shows the items of <paramref name="source"/> (none when null).
        /// </summary>
        internal void Load(IDataCollection<object> source)
        {
            if (_source != null)
                _source.CollectionChanged -= OnSourceCollectionChanged;
            _source = source;
            if (_source != null)
                _source.CollectionChanged += OnSourceCollectionChanged;
            Rebuild();
        }

        /// <summary>
        /// The index of the row that shows <paramref name="dataItem"/>; -1 when none does.
        /// </summary>
        internal int IndexOfItem(object dataItem)
        {
            for (int i = 0; i < Count; i++)
            {
                var row = this[i];
                if (row.IsDataRow() && Equals(row.DataItem, dataItem))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Makes a detail row after each data row with <paramref name="createDetails"/> (none when
        /// null).
        /// </summary>
        internal void SetCreateDetails(Func<GridRow, GridRow> createDetails)
        {
            _createDetails = createDetails;
            Rebuild();
        }

        internal void SetTreeExpandMode(GridTreeExpandMode mode)
        {
            _treeExpandMode = mode;
            Rebuild();
        }

        internal void UpdateGroupRowPosition() => Rebuild();

        internal void UpdateGroupSummariesPosition() => Rebuild();

        /// <summary>
        /// Shows the new row where NewRowPosition says, while the grid lets the user add items;
        /// hides it otherwise.
        /// </summary>
        internal void UpdateNewRowVisibility()
        {
            var wanted = WantedNewRowIndex();
            var current = IndexOf(NewRow);
            if (current == wanted)
                return;
            if (current >= 0)
                Remove(NewRow);
            if (wanted >= 0)
                Insert(wanted == int.MaxValue ? Count : wanted, NewRow);
        }

        /// <summary>
        /// 0 for a new row at the top, int.MaxValue for one at the bottom, -1 for none.
        /// </summary>
        private int WantedNewRowIndex()
        {
            if (Grid == null || Grid.IsReadOnly || Grid.IsInitializing || _source == null)
                return -1;
            switch (Grid.NewRowPosition)
            {
                case GridNewRowPosition.Top:
                    return 0;
                case GridNewRowPosition.Bottom:
                    return int.MaxValue;
                default:
                    return -1;
            }
        }

        private bool IsFlat => _createDetails == null
            && (Grid == null || Grid.ActualChildItemsPaths.Length == 0)
            && (_source == null || !_source.GetGroupDescriptions().Any());

        private int FirstDataRow => WantedNewRowIndex() == 0 && Count > 0 && ReferenceEquals(this[0], NewRow) ? 1 : 0;

        /// <summary>
        /// Makes the rows again from the data.
        /// </summary>
        internal void Rebuild()
        {
            var rows = new List<GridRow>();
            var newRowIndex = WantedNewRowIndex();
            if (newRowIndex == 0)
                rows.Add(NewRow);
            if (_source != null)
                AddRows(rows, _source, 0, null);
            if (newRowIndex == int.MaxValue)
                rows.Add(NewRow);
            Reset(rows);
        }

        private void AddRows(List<GridRow> rows, IDataCollection<object> collection, int level, GridGroupRow parent)
        {
            var groupPaths = _source.GetGroupDescriptions();
            var childPaths = Grid?.ActualChildItemsPaths ?? Array.Empty<string>();
            for (int i = 0; i < collection.Count; i++)
            {
                var item = collection[i];
                if (item is IDataCollectionGroup<object, object> group)
                {
                    var groupRow = new GridGroupRow(group, level < groupPaths.Count ? groupPaths[level].GroupPath : null) { Level = level, Parent = parent };
                    bool below = Grid != null && Grid.GroupRowPosition == GridGroupRowPosition.BelowData;
                    if (!below)
                        rows.Add(groupRow);
                    AddRows(rows, group, level + 1, groupRow);
                    if (below)
                        rows.Add(groupRow);
                    continue;
                }

                var children = childPaths.Length > 0 ? GetChildren(item, childPaths[Math.Min(level, childPaths.Length - 1)]) : null;
                GridRow row;
                GridGroupRow node = null;
                if (children != null && children.Count > 0)
                {
                    node = new GridGroupRow(collection, i) { Level = level, Parent = parent };
                    node.SetCollapsed(_treeExpandMode != GridTreeExpandMode.Expanded);
                    row = node;
                }
                else
                {
                    row = new GridBoundRow(collection, i) { Level = level, Parent = parent };
                }
                rows.Add(row);
                if (_createDetails != null && _createDetails(row) is GridRow detail)
                {
                    detail.Level = level;
                    detail.Parent = parent;
                    rows.Add(detail);
                }
                if (node != null)
                    AddRows(rows, children, level + 1, node);
            }
        }

        /// <summary>
        /// The child items of <paramref name="item"/> at the property path, as a data collection.
        /// </summary>
        private static IDataCollection<object> GetChildren(object item, string path)
        {
            if (item == null)
                return null;
            var value = item.GetPropertyValue<object>(path.Trim());
            return value is IEnumerable enumerable && !(value is string) ? enumerable.Cast<object>().ToList().AsDataCollection() : null;
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!IsFlat)
            {
                Rebuild();
                return;
            }
            int offset = FirstDataRow;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0 && e.NewItems != null:
                    for (int i = 0; i < e.NewItems.Count; i++)
                        Insert(offset + e.NewStartingIndex + i, new GridBoundRow(_source, e.NewStartingIndex + i));
                    UpdateDataIndexes(offset);
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0 && e.OldItems != null:
                    for (int i = 0; i < e.OldItems.Count; i++)
                        RemoveAt(offset + e.OldStartingIndex);
                    UpdateDataIndexes(offset);
                    break;
                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0:
                    Move(offset + e.OldStartingIndex, offset + e.NewStartingIndex);
                    UpdateDataIndexes(offset);
                    break;
                case NotifyCollectionChangedAction.Replace when e.NewStartingIndex >= 0:
                    Grid?.Refresh(null, new GridCellRange(offset + e.NewStartingIndex, -1));
                    break;
                default:
                    Rebuild();
                    break;
            }
        }

        /// <summary>
        /// Points each bound row again at the item of its place in the data.
        /// </summary>
        private void UpdateDataIndexes(int offset)
        {
            for (int i = offset; i < Count; i++)
            {
                var row = this[i];
                if (row.DataCollection == _source)
                    row.DataIndex = i - offset;
            }
        }

        public override void Dispose()
        {
            if (_source != null)
                _source.CollectionChanged -= OnSourceCollectionChanged;
            _source = null;
            base.Dispose();
        }
    }
}
