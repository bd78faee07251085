/*
 * Virtualizing panel that realizes item containers only for the part of the list inside Viewport
 * and stacks them one after another along the list's orientation. A C1LengthList caches one length
 * per item along that axis. Every entry starts at DefaultSize, and each entry is overwritten once
 * its item has been measured. UsedItems maps item indexes to realized containers, and released
 * containers wait in a queue for reuse. Measure recycles the containers outside the viewport,
 * realizes and measures the visible indexes, then recycles again. Arrange places every child at
 * its cached offset, shifted by the scroll Offset. OnItemsChanged keeps the length cache and the
 * UsedItems keys in step with changes to the collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.DataCollection;
using C1.WPF.Core;
using C1.CodeGeneration;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Stacks realized item containers along Orientation, reusing containers as items scroll in and
    /// out of the viewport.
    /// </summary>
    [C1Layout]
    /// <summary>
    /// A panel that displays it's <see cref="ListViewItem"/> as a List.
    /// </summary>
    public class ListViewPanel : Panel, IScrollViewerLargeScrolling
    {
        /// <summary>
        /// Scroll offset. Arrange subtracts it from every child rect, so the children move without
        /// the length cache changing.
        /// </summary>
        private Point _offset;

        /// <summary>
        /// Default item width
        /// </summary>
        internal const double DEFAULT_ITEM_WIDTH = 150;
        /// <summary>
        /// Default item height
        /// </summary>
        internal const double DEFAULT_ITEM_HEIGHT = 35;

        /// <summary>
        /// While this is Rect.Empty, measuring realizes no containers and only reports the cached
        /// totals.
        /// </summary>
        Rect _viewport = Rect.Empty;
        /// <summary>
        /// One length per item along the scrolling axis, in item order, and the source of every
        /// offset and of the total extent. A Reset rebuilds it with Items.Count entries of
        /// DefaultSize.
        /// </summary>
        C1LengthList _itemsDesiredLength;
        /// <summary>
        /// Largest cross-axis size seen while measuring. It only grows during measure, so Remove,
        /// Replace and Reset set it back to 0 to let the panel shrink again.
        /// </summary>
        double _maxDesiredCrossLength;

        /// <summary>
        /// Currently used(in viewport) items
        /// </summary>
        internal Dictionary<int, ListViewItemView> UsedItems { get; set; } = new Dictionary<int, ListViewItemView>();
        /// <summary>
        /// Containers released by RecycleItems. They stay in Children, hidden and non-interactive,
        /// until GetOrCreateItem hands them out again.
        /// </summary>
        Queue<ListViewItemView> _recycleItems = new Queue<ListViewItemView>();

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ListViewPanel" /> class.
        /// </summary>
        /// <param name="listView">C1ListView that contains this panel</param>
        public ListViewPanel(C1ListView listView)
        {
            // Owner must be set before InvalidateCachedData runs, because the Reset it triggers
            // reads Items.Count and DefaultSize through Owner.
            Owner = listView;
            // should be initialized before items changed 
            InvalidateCachedData();
        }

        /// <summary>
        /// Gets the current owner <see cref="C1ListView"/> instance or null if there is no owner
        /// </summary>
        public C1ListView Owner
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the collection of items displayed in the <see cref="ListViewPanel"/>.
        /// </summary>
        public ListViewItemsCollection Items => Owner?.Items;

        /// <summary>
        /// Gets a value indicating the orientation of the list.
        /// </summary>
        public Orientation Orientation => Owner.Orientation;

        /// <summary>
        /// Gets a value indicating whether the list is horizontal.
        /// </summary>
        protected bool IsHorizontal => Orientation == Orientation.Horizontal;

        internal double ItemWidth => Owner.ItemWidth;
        internal double ItemHeight => Owner.ItemHeight;

        /// <summary>
        /// Gets a <see cref="Padding"/> indicating the padding(distance between the border and the contents of the <see cref="C1ListView"/>
        /// </summary>
        public Thickness Padding => Owner.Padding;

        internal Rect Viewport
        {
            get { return _viewport; }
            set
            {
                if (value != _viewport)
                {
                    _viewport = value;
                }
            }
        }

        /// <summary>
        /// Viewport expressed in U/V terms for the current Orientation. The U component is the axis
        /// that item offsets are measured along.
        /// </summary>
        internal UVRect UVViewport => new UVRect(Orientation, Viewport);

        /// <summary>
        /// Gets the range of items that are visible at the moment.
        /// </summary>
        public virtual (int start, int end) VisibleRange
        {
            get
            {
                // Both ends use floor, so start is the item containing the leading edge and end is
                // the item containing the trailing edge.
                int start = GetItemAtPosition(UVViewport.LeadingU, floor: true);
                int end = GetItemAtPosition(UVViewport.TrailingU, floor: true);
                return (start, end);
            }
        }

        #region IScrollInfo

        /// <summary>
        /// Gets a value that represents the width of the extent.
        /// </summary>
        /// <remarks>This property has no use in custom panel implementation, it exists only due to the requeirements of <see cref="IScrollInfo"/> interface.</remarks>
        public double ExtentWidth => GetDesiredExtentWidth();

        /// <summary>
        /// Gets a value that represents the height of the extent.
        /// </summary>
        /// <remarks>This property has no use in custom panel implementation, it exists only due to the requeirements of <see cref="IScrollInfo"/> interface.</remarks>
        public double ExtentHeight => GetDesiredExtentHeight();

        /// <summary>
        /// Gets the extent width.
        /// </summary>
        /// <returns>Extent width value.</returns>
        /// <remarks>This method has no use in custom panel implementation, it exists only due to the requeirements of <see cref="IScrollInfo"/> interface.</remarks>
        protected virtual double GetDesiredExtentWidth()
        {
            // A vertical list reports its measured width, and only the scrolling axis reports the
            // summed item lengths.
            if (!IsHorizontal) return DesiredSize.Width;
            return _itemsDesiredLength.TotalLength;
        }

        /// <summary>
        /// Gets the extent height.
        /// </summary>
        /// <returns>Extent height value.</returns>
        /// <remarks>This method has no use in custom panel implementation, it exists only due to the requeirements of <see cref="IScrollInfo"/> interface.</remarks>
        protected virtual  double GetDesiredExtentHeight()
        {
            if (IsHorizontal) return DesiredSize.Height;
            return _itemsDesiredLength.TotalLength;
        }

        /// <summary>
        /// Gets or sets the scroll offset.
        /// </summary>
        /// <exclude/>
        public Point Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
                // Every assignment invalidates measure, even when the value is the same.
                InvalidateMeasure();
            }
        }
        #endregion

        #region Items
        /// <summary>
        /// Estimated item length along the scrolling axis. It seeds the length cache and gives the
        /// first guess in GetItemAtPosition. A vertical list with ItemHeight NaN or 0 gets 35, and
        /// a horizontal list without a positive ItemWidth gets 150.
        /// </summary>
        private double DefaultSize
        {
            get
            {
                if (!IsHorizontal)
                {
                    if (!double.IsNaN(ItemHeight)
                        && ItemHeight > 0)
                    {
                        return ItemHeight;
                    }
                    return DEFAULT_ITEM_HEIGHT;
                }
                else
                {
                    if (!double.IsNaN(ItemWidth)
                        && ItemWidth > 0)
                    {
                        return ItemWidth;
                    }
                    return DEFAULT_ITEM_WIDTH;
                }
            }
        }

        /// <summary>
        /// A container already realized for itemIndex is returned as is, without being prepared
        /// again. Otherwise a recycled container is reused, or a new one is created and added to
        /// Children once. The container is then indexed, registered in UsedItems and prepared with
        /// the data.
        /// </summary>
        internal virtual ListViewItemView GetOrCreateItem(ListViewItem data, int itemIndex)
        {
            if (!UsedItems.TryGetValue(itemIndex, out var container))
            {
                if (_recycleItems.TryDequeue(out container))
                {
                    // prepared to reuse
                    container.SetAlpha(1);
                    container.SetUserInteractionEnabled(true);
                }
                else
                {
                    container = Owner.CreateItem();
                    Children.Add(container);
                }
                container.Index = itemIndex;
                UsedItems[container.Index] = container;
                Owner.PrepareItem(itemIndex, container, data);
            }
            return container;
        }

        /// <summary>
        /// Recycles every container outside the range of items that touch the current viewport.
        /// </summary>
        internal void RecycleOutsideItems()
        {
            int start = GetItemAtPosition(UVViewport.LeadingU, floor: true);
            int end = GetItemAtPosition(UVViewport.TrailingU, floor: true);
            RecycleOutsideItems(start, end);
        }

        /// <summary>
        /// Both bounds are inclusive, so RecycleOutsideItems(3, 7) keeps indexes 3 through 7
        /// realized.
        /// </summary>
        internal void RecycleOutsideItems(int from, int to)
        {
            RecycleItems(index => index < from || index > to);
        }

        internal void RecycleInsideItems(int from, int to)
        {
            RecycleItems(index => index >= from && index <= to);
        }

        void RecycleAllItems()
        {
            RecycleItems(index => true);
        }

        /// <summary>
        /// Works on a snapshot of UsedItems because matching entries are removed during the loop. A
        /// released container gets Index -1, is hidden and disabled, and is handed to
        /// Owner.ReleaseItem. The Contains check keeps a container from being queued twice. The
        /// container stays in Children.
        /// </summary>
        internal void RecycleItems(Predicate<int> predicate)
        {
            foreach (var usedItem in UsedItems.Values.ToArray())
            {
                var index = usedItem.Index;
                if (predicate(index))
                {
                    UsedItems.Remove(index);
                    usedItem.Index = -1;
                    usedItem.SetAlpha(0);
                    usedItem.SetUserInteractionEnabled(false);
                    // prepare item for use in new listView
                    Owner.ReleaseItem(usedItem);
                    if (!_recycleItems.Contains(usedItem))
                    {
                        _recycleItems.Enqueue(usedItem);
                    }
                    Owner.OnItemContainerUnloaded(usedItem);
                }
            }
        }        

        /// <summary>
        /// Yields indexes from the item at the leading edge, adding up cached lengths until the
        /// running end passes the trailing edge. The crossing item is still yielded. With lengths
        /// of 35 and U from 50 to 120, it yields 1, 2 and 3, and stops once item 3's end reaches
        /// 140.
        /// </summary>
        IEnumerable<int> EnumerateItems()
        {
            var start = GetItemAtPosition(UVViewport.LeadingU, floor: true);
            var offset = GetItemOffset(start);
            foreach (var index in Enumerable.Range(start, Items.Count - start))
            {
                yield return (index);
                var length = GetItemLength(index);
                offset += length;
                if (offset > UVViewport.TrailingU)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Finds first item that has item's offset smaller or equal to <paramref name="position"/>.
        /// </summary>
        internal int GetItemAtPosition(double position, bool floor)
        {
            // The first guess is position divided by DefaultSize. From there the method walks
            // forward or backward over the cached lengths, which covers guesses that are off once
            // items have measured sizes. With floor set, it returns the item whose span contains
            // the position, and a boundary belongs to the earlier item. Without floor, it returns
            // the first item that starts beyond the position. A position past the end gives count,
            // and one before the start gives 0.
            int count = Items.Count;
            int index = MathEx.Between(0, count, (int)Math.Floor(position / DefaultSize), included: true);
            double offset = GetItemOffset(index);
            if (position >= offset)
            {
                // Forward walk. With lengths of 35 and position 50, the guess is 1, offset 35 ≤
                // 50, and 35 + 35 ≥ 50, so floor returns 1.
                for (int i = index; i < count; i++)
                {
                    double length = GetItemLength(i);
                    if (floor && (offset + length >= position))
                    {
                        return i;
                    }
                    offset += length;
                    if (!floor && offset > position)
                    {
                        return i + 1;
                    }
                }
                return count;
            }
            // Backward walk, used when the guess lands too far. If item 0 measured 100 and
            // DefaultSize is 35, position 50 guesses 1 at offset 100, steps back to offset 0 and
            // returns 0.
            for (int i = index; i > 0; i--)
            {
                var length = GetItemLength(i - 1);
                if (!floor && offset - length <= position)
                {
                    return i;
                }
                offset -= length;
                if (floor && offset <= position)
                {
                    return i - 1;
                }
            }
            return 0;
        }

        internal double GetItemLength(int index)
        {
            return _itemsDesiredLength[index];
        }

        /// <summary>
        /// Virtual so that the tile panel can return grid offsets. EnumerateItems,
        /// GetItemAtPosition and ArrangeInternal all get their offsets through this method.
        /// </summary>
        internal virtual double GetItemOffset(int index)
        {
            return _itemsDesiredLength.GetOffset(MathEx.Between(0, _itemsDesiredLength.Count, index, included: true));
        }

        /// <summary>
        /// The cross extent is the larger of the final cross size and the viewport's cross length,
        /// so the rect fills at least the visible cross space.
        /// </summary>
        internal Rect GetItemPosition(int index, Size finalSize)
        {
            var offset = GetItemOffset(index);
            var length = GetItemLength(index);
            UVSize uvFinal = new UVSize(Orientation, finalSize);
            UVRect finalPosition = new UVRect()
            {
                LeadingPoint = new UVSize(Orientation)
                {
                    U = offset,
                    V = 0
                },
                TrailingPoint = new UVSize(Orientation)
                {
                    U = offset + length,
                    V = Math.Max(uvFinal.V, UVViewport.LenghtV)
                }
            };
            return finalPosition.Rect;
        }

        /// <summary>
        /// Returns null for an index that has no realized container, including recycled ones.
        /// </summary>
        internal ListViewItemView GetViewByIndex(int index)
        {
            if (UsedItems.TryGetValue(index, out var container))
            {
                return container;
            }
            return null;
        }

        #endregion

        #region Layout

        /// <summary>
        /// Resets all measuring related values to allow first measure pass
        /// </summary>
        private void InvalidateCachedData()
        {
            // UsedItems is cleared before the Reset inside UpdateActualItemSize, so that Reset
            // recycles nothing. The queue is emptied afterwards because Children.Clear has already
            // dropped every container.
            UsedItems.Clear();
            Children.Clear();
            UpdateActualItemSize();
            _recycleItems.Clear();
        }

        internal virtual void UpdateActualItemSize()
        {
            // Rebuilds the length cache through a Reset. The tile panel overrides this to also
            // apply fixed item sizes.
            OnItemsChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        internal void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // Keys at or above the insertion point move up by count, highest first, so
                        // a moved key never lands on one not yet moved. Inserting 2 at 4 with 4
                        // and 5 realized moves 5 to 7, then 4 to 6.
                        _itemsDesiredLength.InsertRange(e.NewStartingIndex, e.NewItems.Count);
                        var index = e.NewStartingIndex;
                        var count = e.NewItems.Count;

                        foreach (var key in UsedItems.Keys.Where(key => key >= index).OrderByDescending(key => key).ToList())
                        {
                            if (UsedItems.TryGetValue(key, out var view))
                            {
                                UsedItems.Remove(key);
                                view.Index = key + count;
                                UsedItems.Add(key + count, view);
                            }
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        // The removed range is recycled first. Then the keys after it move down by
                        // count, lowest first, to avoid collisions. Removing 2 items at 3 turns
                        // realized 5 and 6 into 3 and 4.
                        _maxDesiredCrossLength = 0;
                        _itemsDesiredLength.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
                        RecycleInsideItems(e.OldStartingIndex, e.OldStartingIndex + e.OldItems.Count - 1);

                        var index = e.OldStartingIndex;
                        var count = e.OldItems.Count;

                        foreach (var key in UsedItems.Keys.Where(key => key >= index + count).OrderBy(key => key).ToList())
                        {
                            if (UsedItems.TryGetValue(key, out var view))
                            {
                                UsedItems.Remove(key);
                                view.Index = key - count;
                                UsedItems.Add(key - count, view);
                            }
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    _maxDesiredCrossLength = 0;
                    // With equal counts, the indexes stay put, so only the replaced range loses
                    // its cached lengths and containers, and the new data is prepared on the next
                    // measure. With unequal counts, later indexes shift, so every container is
                    // recycled.
                    if (e.OldItems.Count == e.NewItems.Count)
                    {
                        _itemsDesiredLength.ClearRange(e.NewStartingIndex, e.NewItems.Count);
                        RecycleInsideItems(e.NewStartingIndex, e.NewStartingIndex + e.NewItems.Count - 1);
                    }
                    else
                    {
                        _itemsDesiredLength.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
                        _itemsDesiredLength.InsertRange(e.NewStartingIndex, e.NewItems.Count);

                        RecycleAllItems();
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    {
                        // The moved block's containers are taken out. The keys between the old and
                        // new places shift by count against the move, and the block is then put
                        // back at key + delta. Moving 1 item from 2 to 5 shifts 3..5 to 2..4, in
                        // ascending order, and puts 2 at 5. With sign < 0, the shift goes the
                        // other way in descending order.
                        _itemsDesiredLength.MoveRange(e.OldStartingIndex, e.NewStartingIndex, e.NewItems.Count);

                        var newIndex = e.NewStartingIndex;
                        var oldIndex = e.OldStartingIndex;
                        var count = e.NewItems.Count;

                        var delta = newIndex - oldIndex;
                        var sign = Math.Sign(delta);

                        var affectedPairs = UsedItems.Where(pair => pair.Key >= oldIndex && pair.Key < oldIndex + count).ToList();
                        var affectedKeys = UsedItems.Keys.Where(key => sign > 0
                                                                        ? (key >= oldIndex + count && key < newIndex + count)
                                                                        : (key >= oldIndex + delta && key < oldIndex)).ToList();
                        // sorting must be performend to avoid removal an item which is already at its place
                        if (sign < 0)
                        {
                            affectedKeys = affectedKeys.OrderByDescending(key => key).ToList();
                        }
                        else
                        {
                            affectedKeys = affectedKeys.OrderBy(key => key).ToList();
                        }

                        // remove all affected items from map
                        foreach (var pair in affectedPairs)
                        {
                            UsedItems.Remove(pair.Key);
                        }

                        // rearranging
                        foreach (var key in affectedKeys)
                        {
                            if (UsedItems.TryGetValue(key, out var view))
                            {
                                UsedItems.Remove(key);
                                var newKey = key - sign * count;
                                view.Index = newKey;
                                UsedItems.Add(newKey, view);
                            }
                        }

                        // set and reorder affected items
                        foreach (var pair in affectedPairs)
                        {
                            pair.Value.Index = pair.Key + delta;
                            UsedItems.Add(pair.Key + delta, pair.Value);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Reset:
                    _maxDesiredCrossLength = 0;
                    // Every item gets DefaultSize until it is measured.
                    _itemsDesiredLength = new C1LengthList(Items.Count, DefaultSize, 1000);
                    RecycleAllItems();
                    UsedItems = new Dictionary<int, ListViewItemView>();
                    break;
            }

            // Every change ends with a new measure, so containers are realized again for the
            // updated indexes.
            InvalidateMeasure();
        }

        /// <summary>
        /// Recycled containers are prepared again by GetOrCreateItem on the next measure. For
        /// example, Refresh(4, 2) re-prepares items 4 and 5.
        /// </summary>
        internal void Refresh(int itemIndex, int count = 1)
        {
            RecycleItems(index => index >= itemIndex && index < itemIndex + count);
            InvalidateMeasure();
        }

        internal void RefreshAll()
        {
            RecycleAllItems();
            InvalidateMeasure();
        }
        
        internal void UpdateIsSelected()
        {
            // Recycled children have Index -1 and are skipped. Only containers still registered in
            // UsedItems get the owner's checked and check-box state.
            foreach (var view in Children.Cast<ListViewItemView>().ToArray())
            {
                int index = view.Index;

                if (index >= 0)
                {
                    var cont = GetViewByIndex(index);
                    if (cont != null)
                    {
                        cont.IsSelected = Owner.IsChecked(index);
                        cont.ShowCheckBox = Owner.ShowCheckBox(index);
                    }
                }
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return MeasureInternal(availableSize, double.IsFinite(availableSize.Width), double.IsFinite(availableSize.Height));
        }

        private Size BaseMeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            return base.MeasureOverride(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            ArrangeInternal(finalSize);
            return finalSize;
        }

        private void BaseArrangeInternal(Size finalSize)
        {
            base.ArrangeOverride(finalSize);
        }

        private Size MeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            if (!Viewport.IsEmpty && Owner != null)
            {
                // A fixed ItemWidth or ItemHeight replaces the available size as the constraint
                // each container is measured with.
                Size measureSize = new Size(availableSize.Width, availableSize.Height);
                if (!double.IsNaN(ItemWidth))
                {
                    measureSize.Width = ItemWidth;
                }
                if (!double.IsNaN(ItemHeight))
                {
                    measureSize.Height = ItemHeight;
                }
                var uvAvailable = new UVSize(Orientation, measureSize);
                // Recycling before the loop frees containers for the items about to be realized.
                RecycleOutsideItems();
                if (uvAvailable.V.IsFinite())
                {
                    // A finite cross size is kept as a floor for the reported cross length.
                    _maxDesiredCrossLength = Math.Max(uvAvailable.V, _maxDesiredCrossLength);
                }
                foreach (int itemIndex in EnumerateItems())
                {
                    var container = GetOrCreateItem(Items[itemIndex], itemIndex);
                    container.Measure(measureSize);
                    UVSize desiredSize = new UVSize(Orientation, container.DesiredSize);
                    _maxDesiredCrossLength = Math.Max(_maxDesiredCrossLength, desiredSize.V);

                    // A finite U constraint is recorded as the item's length. For example, a
                    // vertical list with ItemHeight 40 stores 40 for each item. An infinite U uses
                    // the container's desired size instead.
                    _itemsDesiredLength.SetItem(itemIndex, uvAvailable.U.IsFinite() ? uvAvailable.U : desiredSize.U);
                }
                // Recycles again, because the lengths just recorded can move items out of the
                // viewport.
                RecycleOutsideItems();
            }
            // The desired size is the summed cached lengths along U and the largest cross length,
            // whether or not any container was realized.
            var total = new UVSize(Orientation);
            total.U = _itemsDesiredLength.TotalLength;
            total.V = _maxDesiredCrossLength;
            return total.Size;
        }

        private void ArrangeInternal(Size finalSize)
        {
            double w, h, offset;
            bool widthExists = !double.IsNaN(ItemWidth);
            bool heightExists = !double.IsNaN(ItemHeight);
            // The scrollbar thickness is subtracted from each child's cross size, so stretched
            // items do not run under the scrollbar.
            double scrollbarSize = 0;
            // scrollbarSize is only needed if HorizontalContentAlignment is stretch
            if (this.Owner.HorizontalContentAlignment == HorizontalAlignment.Stretch)
                scrollbarSize = this.Owner.ScrollViewer.GetScrollBarSize(!IsHorizontal);

            foreach (var itemContainer in Children.Cast<ListViewItemView>())
            {
                // Every child is placed, including hidden recycled ones, at the offset its current
                // Index gives.
                offset = GetItemOffset(itemContainer.Index);
                if (IsHorizontal)
                {
                    // The width is the fixed ItemWidth, or else the desired width. The height is
                    // the fixed ItemHeight, or else the larger of the desired height and the final
                    // height, so items fill the panel's cross size.
                    w = widthExists ? ItemWidth : itemContainer.DesiredSize.Width;
                    h = heightExists ? ItemHeight : Math.Max(itemContainer.DesiredSize.Height, finalSize.Height);
                    // Width and height are at least 1 after the scrollbar is subtracted; the
                    // scroll offset is applied by moving each rect.
                    Rect finalRect = new Rect(Padding.Left + offset, Padding.Top, Math.Max(1, w), Math.Max(1, h - scrollbarSize));
                    itemContainer.Arrange(finalRect.Translate(-Offset.X, -Offset.Y));
                    offset += itemContainer.ActualWidth;
                }
                else
                {
                    // The width is the fixed ItemWidth, or else the wider of the viewport and the
                    // final size, so rows span the visible width. The height comes from ItemHeight
                    // or the desired height.
                    w = widthExists ? ItemWidth : Math.Max(Viewport.Width, finalSize.Width);
                    h = heightExists ? ItemHeight : itemContainer.DesiredSize.Height;
                    Rect finalRect = new Rect(Padding.Left, Padding.Top + offset, Math.Max(1, w - scrollbarSize), Math.Max(1, h));
                    itemContainer.Arrange(finalRect.Translate(-Offset.X, -Offset.Y));
                    offset += itemContainer.ActualHeight;
                }
            }
        }

        #endregion
    }
}
