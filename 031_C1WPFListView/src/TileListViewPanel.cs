/*
 * Lays out item containers as a grid of equal tiles on top of ListViewPanel's realization and
 * recycling. Rows and columns are derived from the viewport and the current tile size. In a
 * vertical list, indexes fill each row across the columns, and in a horizontal list, each column
 * down the rows. Measure realizes one viewport's worth of tiles starting at the first visible row
 * or column, and GetItemOffset turns an index into that row's or column's position. Arrange places
 * each container by its offset and its index modulo the cross count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.CodeGeneration;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Tile layout variant of ListViewPanel that reuses its container pool but replaces measuring,
    /// offsets and arrangement.
    /// </summary>
    [C1Layout]
    /// <summary>
    /// A panel that displays it's <see cref="ListViewItem"/> as a Tile.
    /// </summary>
    public class TileListViewPanel : ListViewPanel
    {
        /// <summary>
        /// Gets a value indicating the number of columns of the TileList that add to the horizontal direction.
        /// </summary>
        public int Columns { get; private set; } = 1;

        /// <summary>
        /// Gets a value indicating the number of rows of the TileList that add to the vertical direction.
        /// </summary>
        public int Rows { get; private set; } = 1;

        /// <summary>
        /// Tile size used for all grid math. It starts at the defaults and is replaced by a fixed
        /// ItemWidth or ItemHeight. Otherwise it only grows, to item 0's desired size.
        /// </summary>
        internal double ActualItemWidth = ListViewPanel.DEFAULT_ITEM_WIDTH;
        internal double ActualItemHeight = ListViewPanel.DEFAULT_ITEM_HEIGHT;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:TileListViewPanel" /> class.
        /// </summary>
        /// <param name="listview">C1ListView that contains this panel</param>
        public TileListViewPanel(C1TileListView listview) : base(listview)
        {
            Owner = listview;
        }

        /// <summary>
        /// The cross-axis count is floored and the scrolling-axis count is ceiled, so a partly
        /// visible row or column along the scrolling axis is still realized. Example: a vertical
        /// 400×300 viewport at Top 120 with 150×35 tiles gives 2 columns, 9 rows and start index
        /// floor(120/35) × 2 = 6, so items 6 through 23 are realized.
        /// </summary>
        private void MeasureItems(Size itemMeasureSize, double viewportStart, out double totalSize)
        {
            int count = Items.Count;
            int startIndex;
            int measured = 0;
            bool widthExists = !double.IsNaN(ItemWidth);
            bool heightExists = !double.IsNaN(ItemHeight);

            if (IsHorizontal)
            {
                Rows = Math.Max(1, (int)Math.Floor(Viewport.Height / ActualItemHeight));
                Columns = Math.Max(1, (int)Math.Ceiling(Viewport.Width / ActualItemWidth));
                startIndex = (int)Math.Floor(viewportStart / ActualItemWidth) * Rows;
            }
            else
            {
                Rows = Math.Max(1, (int)Math.Ceiling(Viewport.Height / ActualItemHeight));
                Columns = Math.Max(1, (int)Math.Floor(Viewport.Width / ActualItemWidth));
                startIndex = (int)Math.Floor(viewportStart / ActualItemHeight) * Columns;
            }
            int endIndex = startIndex + Rows * Columns;
            RecycleOutsideItems(startIndex, endIndex);

            // Realizes Rows × Columns consecutive indexes from startIndex and stops at the end of
            // the collection. The loop order does not affect which indexes are realized.
            for (int i = 0; i < Columns; i++)
            {
                for (int j = 0; j < Rows; j++)
                {
                    if (startIndex >= count)
                    {
                        break;
                    }
                    GetOrCreateItem(Items[startIndex], startIndex).Measure(itemMeasureSize);
                    measured++;
                    startIndex++;
                }
            }

            // Only when the lowest realized index is 0 does its desired size widen the tile size,
            // and only for dimensions that are not fixed.
            if (UsedItems.Any())
            {
                var sortedSet = new SortedSet<int>(UsedItems.Keys);

                // when index 0 is measured
                var container = UsedItems[sortedSet.First()];
                if (container.Index == 0)
                {
                    if (!widthExists)
                    {
                        ActualItemWidth = Math.Max(ActualItemWidth, container.DesiredSize.Width);
                    }
                    if (!heightExists)
                    {
                        ActualItemHeight = Math.Max(ActualItemHeight, container.DesiredSize.Height);
                    }
                }
            }

            RecycleOutsideItems(int.MinValue, endIndex);

            if (IsHorizontal)
            {
                // The extent is the number of columns or rows times the tile size. For example, 50
                // items in 2 columns at height 35 give 25 rows and a height of 875.
                int colNum = (int)Math.Ceiling(count / (double)Rows);
                totalSize = colNum * ActualItemWidth;
            }
            else
            {
                int rowNum = (int)Math.Ceiling(count / (double)Columns);
                totalSize = rowNum * ActualItemHeight;
            }
        }

        /// <summary>
        /// The base Reset runs first, then fixed item sizes override the tile size. Without a fixed
        /// size, the current tile size is kept.
        /// </summary>
        internal override void UpdateActualItemSize()
        {
            base.UpdateActualItemSize();

            if (!double.IsNaN(ItemWidth))
            {
                ActualItemWidth = ItemWidth;
            }
            if (!double.IsNaN(ItemHeight))
            {
                ActualItemHeight = ItemHeight;
            }
        }

        /// <summary>
        /// The offset is the index's row (vertical) or column (horizontal) times the tile size. For
        /// example, index 7 with 2 columns lies in row 3, at 3 × 35 = 105.
        /// </summary>
        internal override double GetItemOffset(int index)
        {
            if (IsHorizontal)
            { 
                return (int)Math.Floor((decimal)index / (decimal)Rows) * ActualItemWidth;
            }
            else
            {
                return (int)Math.Floor((decimal)index / (decimal)Columns) * ActualItemHeight;
            }
        }

        /// <summary>
        /// The extent reported here is the panel's actual size rather than the summed length cache.
        /// </summary>
        protected override double GetDesiredExtentWidth()
        {
            return ActualWidth;
        }

        protected override double GetDesiredExtentHeight()
        {
            return ActualHeight;
        }

        #region Layout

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
            var rect = Viewport;
            // An empty viewport or missing owner reports a zero size and realizes nothing.
            if (rect.IsEmpty || Owner == null)
            {
                return default;
            }
            // A fixed ItemWidth or ItemHeight replaces the available size when tiles are measured.
            Size itemSize = new Size(availableSize.Width, availableSize.Height);
            if (!double.IsNaN(ItemWidth))
            {
                itemSize.Width = ItemWidth;
            }
            if (!double.IsNaN(ItemHeight))
            {
                itemSize.Height = ItemHeight;
            }
            double totalSize;
            if (IsHorizontal)
            {
                MeasureItems(itemSize, viewportStart: Viewport.Left, out totalSize);
                // The desired size is the grid's total length along the scrolling axis and the
                // viewport's size across it.
                return new Size(totalSize, Viewport.Height);
            }
            else
            {

                MeasureItems(itemSize, viewportStart: Viewport.Top, out totalSize);
                return new Size(Viewport.Width, totalSize);
            }
        }

        private void ArrangeInternal(Size finalSize)
        {
            bool isHorizontal = IsHorizontal;
            // The number of tiles across the scrolling axis, which is what an index is taken
            // modulo to find its place in its row or column.
            int anothorLength = isHorizontal ? Rows : Columns;

            foreach (var itemContainer in Children.Cast<ListViewItemView>())
            {
                int index = itemContainer.Index;
                // For example, index 7 with 2 columns gives mod 1 and offset 105, so the tile goes
                // to (Padding.Left + 150, Padding.Top + 105) with the default sizes.
                int mod = index % anothorLength;
                double offset = GetItemOffset(index);

                // Every tile gets the same ActualItemWidth × ActualItemHeight, whatever its own
                // desired size.
                Rect finalRect = isHorizontal ?
                    new Rect(Padding.Left + offset, Padding.Top + mod * ActualItemHeight, ActualItemWidth, ActualItemHeight) :
                    new Rect(Padding.Left + mod * ActualItemWidth, Padding.Top + offset, ActualItemWidth, ActualItemHeight);
                itemContainer.Arrange(finalRect.Translate(-Offset.X, -Offset.Y));
            }
        }

        #endregion  
    }
}
