/*
 * Lays out calendar slots in a grid of equal cells and keeps a pool of slot presenters keyed by
 * the kind the adapter reports for each slot. Refresh marks the panel stale and invalidates
 * measure. The next measure pass asks the subclass for its slots, recycles presenters whose slots
 * disappeared, and then reuses, dequeues or creates presenters and binds them through the adapter.
 * Arrange places each non-recycled presenter by its row and column, lets indices outside the grid
 * spill past the edges, and records how far they spill in Overflow. Disposal releases holders,
 * clears the pools and disposes every child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    /// <summary>
    /// Provides a base panel that arranges calendar slots in a grid of rows and columns
    /// and recycles the slot presenters by their kind.
    /// </summary>
    [C1Control(CheckLicense = false, SetDefaultStyleKey = false), C1Layout]
    public abstract class CalendarSlotsPanel<S> : Panel, IDependencyObject
        where S : CalendarSlotInfo
    {
        /// <summary>
        /// Supplies the slot infos for the next rebuild; it is called only in a measure pass after
        /// Refresh, and its items become keys of _usedSlots.
        /// </summary>
        protected abstract IEnumerable<S> GetSlots();

        /// <summary>
        /// Hidden, unbound holders waiting for reuse, one queue per recycling key returned by
        /// Adapter.GetSlotKind.
        /// </summary>
        private Dictionary<object, Queue<SlotHolder>> _recyclingQueues = new Dictionary<object, Queue<SlotHolder>>();
        /// <summary>
        /// Maps each currently shown slot info to the holder of its presenter.
        /// </summary>
        private Dictionary<S, SlotHolder> _usedSlots = new Dictionary<S, SlotHolder>();
        /// <summary>
        /// Set by RefreshSlots; while false, measure skips the rebuild and only measures the
        /// existing children.
        /// </summary>
        private bool _needsRefresh;

        /// <summary>
        /// Gets a <see cref="C1Calendar"/> instance owning the panel.
        /// </summary>
        public C1Calendar Calendar { get; internal set; }

        public CalendarAdapter Adapter
        {
            get { return Calendar.Adapter; }
        }

        public Thickness Overflow { get; private set; }

        /// <summary>
        /// Picks the overflow on the start side of the calendar's orientation: the left edge for
        /// horizontal, the top edge otherwise.
        /// </summary>
        public double StartOverflow
        {
            get
            {
                if (Calendar.Orientation == System.Windows.Controls.Orientation.Horizontal)
                {
                    return Overflow.Left;
                }
                else
                {
                    return Overflow.Top;
                }
            }
        }

        public double EndOverflow
        {
            get
            {
                if (Calendar.Orientation == System.Windows.Controls.Orientation.Horizontal)
                {
                    return Overflow.Right;
                }
                else
                {
                    return Overflow.Bottom;
                }
            }
        }

        /// <summary>
        /// With keepSlots true nothing is unbound, so the next measure only binds slots that lack a
        /// bound presenter; otherwise every used slot is unbound first and all of them are prepared
        /// and bound again.
        /// </summary>
        public void Refresh(bool keepSlots = false)
        {
            RefreshSlots(keepSlots ? Array.Empty<S>() : _usedSlots.Keys.ToArray());
        }

        private void RefreshSlots(params S[] slots)
        {
            foreach (var item in slots)
            {
                // Slots not in use are ignored; unbinding clears IsBound so MeasureInternal
                // rebinds the presenter instead of skipping it.
                if (_usedSlots.TryGetValue(item, out var holder))
                {
                    Adapter.UnbindSlot(holder.Slot, holder.SlotInfo, holder.RecyclingKey);
                    holder.IsBound = false;
                }
            }
            _needsRefresh = true;
            InvalidateMeasure();
        }

        /// <summary>
        /// Creates the queue on first use of a kind so later lookups for that key share it.
        /// </summary>
        private Queue<SlotHolder> GetRecyclingQueue(object cellContentType)
        {
            if (!_recyclingQueues.TryGetValue(cellContentType, out var queue))
            {
                queue = new Queue<SlotHolder>();
                _recyclingQueues.Add(cellContentType, queue);
            }
            return queue;
        }

        private void RecycleSlot(SlotHolder holder)
        {
            // The IsRecycled check keeps a holder from being enqueued twice.
            if (!holder.IsRecycled)
            {
                var slot = holder.Slot;
                // A null key marks a presenter that is not pooled, so it is removed from the panel
                // instead of being hidden.
                if (holder.RecyclingKey == null)
                {
                    this.RemoveChild(slot);
                }
                else
                {
                    if (holder.IsBound)
                    {
                        Adapter.UnbindSlot(slot, holder.SlotInfo, holder.RecyclingKey);
                    }
                    holder.IsBound = false;

                    var recyclingQueue = GetRecyclingQueue(holder.RecyclingKey);

                    holder.IsRecycled = true;
                    // Pooled presenters stay as children but are made transparent and
                    // non-interactive; ArrangeInternal skips them through IsRecycled.
                    slot.SetAlpha(0);
                    slot.SetUserInteractionEnabled(false);
                    recyclingQueue.Enqueue(holder);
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

        #region Rows

        /// <summary>
        /// Defaults to 1; the row count divides the available height in measure and the final
        /// height in arrange.
        /// </summary>
        public static readonly DependencyProperty RowsProperty = DependencyPropertyEx.Register<CalendarSlotsPanel<S>, int>(nameof(Rows), 1, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Gets or sets the number of rows in the panel.
        /// </summary>
        public int Rows
        {
            get { return (int)GetValue(RowsProperty); }
            set { SetValue(RowsProperty, value); }
        }

        #endregion

        #region Columns

        /// <summary>
        /// Defaults to 1; divides the width the same way Rows divides the height.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyPropertyEx.Register<CalendarSlotsPanel<S>, int>(nameof(Columns), 1, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Gets or sets the number of columns in the panel.
        /// </summary>
        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        #endregion

        private Size MeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            // The rebuild runs only after Refresh; it first recycles presenters whose slot info is
            // no longer returned by GetSlots.
            if (_needsRefresh)
            {
                var slotInfos = GetSlots().ToArray();
                foreach (var item in _usedSlots.ToArray())
                {
                    if (!slotInfos.Contains(item.Key))
                    {
                        RecycleSlot(item.Value);
                        _usedSlots.Remove(item.Key);
                    }
                }

                foreach (var slotInfo in slotInfos)
                {
                    SlotHolder holder;
                    CalendarSlotPresenter slot = null;
                    // A slot already in use keeps its holder and takes the new row and column; if
                    // it is still bound, nothing else is done for it, not even the kind check.
                    if (_usedSlots.TryGetValue(slotInfo, out holder))
                    {
                        holder.SlotInfo.Column = slotInfo.Column;
                        holder.SlotInfo.Row = slotInfo.Row;
                        if (holder.IsBound)
                        {
                            continue;
                        }
                        slot = holder.Slot;
                    }

                    // The kind is the pool key; a null kind is never looked up in a pool.
                    var recyclingKey = Adapter.GetSlotKind(slotInfo);
                    // A kept presenter created for another kind is recycled and replaced.
                    if (holder != null && !Equals(holder.RecyclingKey, recyclingKey))
                    {
                        RecycleSlot(holder);
                        holder = null;
                        slot = null;
                    }
                    // Only a slot without a presenter looks in the pool; a dequeued presenter is
                    // made visible and interactive again.
                    if (slot == null && recyclingKey != null)
                    {
                        var recyclingQueue = GetRecyclingQueue(recyclingKey);
                        if (recyclingQueue.Count > 0)
                        {
                            holder = recyclingQueue.Dequeue();
                            slot = holder.Slot;
                            slot.SetAlpha(1);
                            slot.SetUserInteractionEnabled(true);
                        }
                    }

                    // When neither a kept nor a pooled holder exists, the adapter creates a
                    // presenter for this kind, and holder and presenter are linked both ways
                    // before it becomes a child.
                    if (holder == null)
                    {
                        holder = new SlotHolder
                        {
                            RecyclingKey = recyclingKey,
                        };
                        slot = Adapter.CreateSlot(slotInfo, recyclingKey);
                        slot.Holder = holder;
                        holder.Slot = slot;
                        this.AddChild(slot);
                    }
                    // Every kept, pooled or new presenter is prepared and bound the same way, then
                    // stored under the new slot info.
                    holder.IsRecycled = false;
                    holder.SlotInfo = slotInfo;
                    Adapter.PrepareSlot(slot, slotInfo);
                    Adapter.BindSlot(slot, slotInfo, recyclingKey);
                    holder.IsBound = true;
                    _usedSlots[slotInfo] = holder;
                }
                _needsRefresh = false;
            }

            // Each cell gets an equal share: 700 wide with 7 columns gives 100 per cell, and if
            // the widest child wants 80 the panel asks for 80 × 7 = 560. With an infinite width,
            // the result is the widest child times the column count.
            var slotWidth = double.IsInfinity(availableSize.Width) ? double.PositiveInfinity : availableSize.Width / Columns;
            var slotHeight = double.IsInfinity(availableSize.Height) ? double.PositiveInfinity : availableSize.Height / Rows;
            var maxWidth = 0.0;
            var maxHeight = 0.0;
            // Pooled presenters are still children, so they are measured too and can raise the
            // maxima.
            foreach (CalendarSlotPresenter item in this.Children())
            {
                var slotSize = item.GetMeasureSize(new Size(slotWidth, slotHeight));
                maxWidth = Math.Max(maxWidth, slotSize.Width);
                maxHeight = Math.Max(maxHeight, slotSize.Height);
            }
            return new Size(
                Math.Min(slotWidth, maxWidth) * Columns,
                Math.Min(slotHeight, maxHeight) * Rows);
        }

        private void ArrangeInternal(Size finalSize)
        {
            // With layout rounding, the totals are floored so that the whole-pixel cell sizes from
            // GetItemSize add up exactly to the total.
            var totalWidth = UseLayoutRounding ? Math.Floor(finalSize.Width) : finalSize.Width;
            var totalHeight = UseLayoutRounding ? Math.Floor(finalSize.Height) : finalSize.Height;

            // The extents start at 0, so overflow appears only for rows or columns outside the
            // grid's own range.
            var minRow = 0;
            var maxRow = 0;
            var minColumn = 0;
            var maxColumn = 0;
            foreach (CalendarSlotPresenter item in this.Children())
            {
                if (!item.Holder.IsRecycled)
                {
                    var row = item.Slot.Row;
                    var column = item.Slot.Column;
                    minRow = Math.Min(minRow, row);
                    maxRow = Math.Max(maxRow, row);
                    minColumn = Math.Min(minColumn, column);
                    maxColumn = Math.Max(maxColumn, column);

                    var bounds = new Rect(
                        GetItemOffset(totalWidth, Columns, column),
                        GetItemOffset(totalHeight, Rows, row),
                        GetItemSize(totalWidth, Columns, column),
                        GetItemSize(totalHeight, Rows, row));
                    item.Arrange(bounds);
                }
            }

            // Overflow is how far the outermost cells reach past the panel edges. With width 700,
            // 7 columns and no rounding, a slot in column 9 ends at offset(10) = 1000, giving an
            // end overflow of 300; one in column −1 starts at −100, giving a start overflow of
            // 100.
            var startOverflow = Math.Max(0, -GetItemOffset(totalWidth, Columns, minColumn));
            var endOverflow = Math.Max(0, GetItemOffset(totalWidth, Columns, maxColumn + 1) - totalWidth);
            var topOverflow = Math.Max(0, -GetItemOffset(totalHeight, Rows, minRow));
            var bottomOverflow = Math.Max(0, GetItemOffset(totalHeight, Rows, maxRow + 1) - totalHeight);

            Overflow = ThicknessEx.Create(startOverflow, topOverflow, endOverflow, bottomOverflow);
        }

        /// <summary>
        /// With layout rounding, every cell is floor(total / count) long except the last one in
        /// each group of count cells, which takes the remainder; 703 over 7 gives six cells of 100
        /// and one of 103.
        /// </summary>
        private double GetItemSize(double totalLength, int itemsCount, int index)
        {
            if (UseLayoutRounding)
            {
                var size = Math.Floor(totalLength / itemsCount);
                if (MathEx.AbsMod(index, itemsCount) == itemsCount - 1)
                {
                    return totalLength - size * (itemsCount - 1);
                }
                else
                {
                    return size;
                }
            }
            else
            {
                return totalLength / itemsCount;
            }
        }

        /// <summary>
        /// Indices past the grid continue into whole extra lengths: floor(index / count) full
        /// totals plus the position within the group. Without rounding, 7 columns over 700 put
        /// index 9 at 900.
        /// </summary>
        private double GetItemOffset(double totalLength, int itemsCount, int index)
        {
            if (UseLayoutRounding)
            {
                var size = Math.Floor(totalLength / itemsCount);
                return Math.Floor((double)index / itemsCount) * totalLength
                    + MathEx.AbsMod(index, itemsCount) * size;
            }
            else
            {
                return totalLength / itemsCount * index;
            }
        }

        /// <summary>
        /// Recomputes IsMouseOver from the adapter for every child, pooled ones included; a
        /// presenter whose flag changes redraws through its property callback.
        /// </summary>
        internal void UpdateMouseOver()
        {
            foreach (CalendarSlotPresenter item in this.Children())
            {
                item.IsMouseOver = Adapter.IsMouseOverSlot(item.Slot);
            }
        }

        #region Intialization

        #region IsUIInitialized

        private bool IsUIInitialized { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new <see cref="CalendarSlotsPanel{S}"/> instance.
        /// </summary>
        public CalendarSlotsPanel()
        {
            InitializeModel();
        }
        
        /// <summary>
        /// Ensures that resources are freed and other cleanup operations are performed 
        /// when the garbage collector reclaims the <see cref="CalendarSlotsPanel{S}"/> instance.
        /// </summary>
        ~CalendarSlotsPanel()
        {
            // The finalizer passes false, so only IsDisposed is set and no managed cleanup runs.
            Dispose(false);
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            var _ = IsUIInitialized;

            base.OnApplyTemplate();

            IsUIInitialized = true;
        }

        #region Disposable

        /// <summary>
        /// Gets a value indicating whether the <see cref="CalendarSlotsPanel{S}"/> instance has been disposed of.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases all resources used by the <see cref="CalendarSlotsPanel{S}"/> instance.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize after a full dispose keeps the finalizer from running later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="CalendarSlotsPanel{S}"/> instance 
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing) // release managed resources if any
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    // Managed cleanup runs at most once because of the IsDisposed check.
                    FinalizeModel();
                }

                IsDisposed = true;
            }
        }

        #endregion

        #region Model

        private void InitializeModel()
        {
        }

        /// <summary>
        /// Detaches from the calendar, disposes the holders in use and pooled (which only drops
        /// their presenter reference), then disposes every child presenter and clears the children.
        /// </summary>
        private void FinalizeModel()
        {
            Calendar = null;

            if (_usedSlots != null)
            {
                foreach (var item in _usedSlots.Values)
                {
                    item.Dispose();
                }
                _usedSlots.Clear();
                _usedSlots = null;
            }
            if (_recyclingQueues != null)
            {
                foreach (var item in _recyclingQueues.Values)
                {
                    foreach (var holder in item)
                    {
                        holder.Dispose();
                    }
                    item.Clear();
                }
                _recyclingQueues.Clear();
                _recyclingQueues = null;
            }
            foreach (CalendarSlotPresenter item in this.Children())
            {
                ((C1View)item).Dispose();
            }
            this.ClearChildren();
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Links one presenter with the slot info it shows, the pool key it was created for, and
    /// whether it is currently bound or parked in a pool.
    /// </summary>
    internal class SlotHolder : IDisposable
    {
        public object RecyclingKey { get; internal set; }

        public CalendarSlotPresenter Slot { get; internal set; }

        public bool IsRecycled { get; internal set; }

        public CalendarSlotInfo SlotInfo { get; internal set; }

        public bool IsBound { get; internal set; }

        /// <summary>
        /// Only drops the presenter reference; the panel disposes the presenter itself in
        /// FinalizeModel.
        /// </summary>
        public void Dispose()
        {
            Slot = null;
        }
    }
}
