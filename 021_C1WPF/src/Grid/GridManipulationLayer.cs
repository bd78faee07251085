/*
 * Draws overlay visuals on top of the grid: four freezing separators, a resize line while a row or
 * column is being resized, and, during a row or column drag, a cover band, the view being dragged
 * and "displaced" views that slide toward the slots they will take. InitializeUI builds the fixed
 * children. StartDraggingColumn or StartDraggingRow adds the drag children and subscribes
 * OnRendering to C1RenderThread.Rendering, and StopDragging undoes both. While a drag runs,
 * MeasureInternal asks the grid which slots are displaced and creates, reuses or recycles views to
 * match. ArrangeInternal sets each view's TargetScreenOffset, and OnRendering moves
 * CurrentScreenOffset a fraction of the way toward it each frame and clips it. Sizes are divided
 * by ZoomScale because the layer itself is render-scaled.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a <see cref="Panel"/> used to place additional elements (such as a resizing line and cell dragging elements) 
    /// to the panel located over the top of the <see cref="C1GridControl"/>.
    /// </summary>
    [C1Layout]
    public class GridManipulationLayer : Panel, IDisposable
    {
        /// <summary>
        /// Displaced views that are out of use, hidden with alpha 0 and flagged IsRecycled. They
        /// stay children of the panel, and GetOrCreateView takes from here before creating a new
        /// view.
        /// </summary>
        private Queue<GridRowColumnView> _recycledRowColViews = new Queue<GridRowColumnView>();

        #region ** fields

        const double DRAGGING_SHADOW_BLUR_RADIUS = 9;
        const double DRAGGING_SHADOW_OPACITY = 0.7f;
        /// <summary>
        /// Easing divisor used by OnRendering: each frame a separator or displaced view moves one
        /// sixth of its remaining distance. For example, with 60 units left it moves 10, and it
        /// snaps once it is within 1 unit.
        /// </summary>
        const double DISPLACED_DECELERATION = 6;
        /// <summary>
        /// Z-order, from bottom to top: displaced views, frozen displaced views, separators, resize
        /// line, dragged view. This keeps the dragged view above everything and the separators
        /// above sliding content.
        /// </summary>
        const int DISPLACED_ZINDEX = 2;
        const int DISPLACED_FROZEN_ZINDEX = 3;
        const int FREEZING_SEPARATOR_ZINDEX = 4;
        const int RESIZE_LINE_ZINDEX = 5;
        const int DRAGGING_ZINDEX = 6;
        
        /// <summary>
        /// Index of the row or column whose edge is being resized; null when no resize is in
        /// progress. Changes go through the properties below so the resize line is shown or hidden.
        /// </summary>
        private int? _resizingColumn;
        private int? _resizingRow;

        #endregion

        #region ** disposable

        /// <summary>
        /// This public method is added to support the IDisposable pattern and 
        /// should not be called explicitly (user code) or overridden in derived classes.
        /// </summary>
        /// <remarks>
        /// The Dispose method leaves the <see cref="GridManipulationLayer"/> in an unusable state. 
        /// After calling the Dispose, you must release all references to the GridManipulationLayer so the garbage collector can reclaim the memory that was allocated for it.
        /// </remarks>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// This method actually disposes the object.
        /// </summary>
        /// <param name="disposing">
        /// If true, the method has been called directly or indirectly by a user's code.  Managed and unmanaged resources will be disposed.
        /// If false, the method has been called by the runtime from inside the finalizer and you should not reference other objects.  Only unmanaged resources can be disposed.
        /// </param>
        protected void Dispose(bool disposing)
        {
            // The render handler is detached before anything else, so no later frame callback runs
            // OnRendering against disposed or nulled children.
            this.IsDisposed = true;            
            C1RenderThread.Rendering -= this.OnRendering;

            if (disposing)
            {
                // clean up managed resources:
                ResizingLine?.Dispose();
                DragCoverView?.Dispose();
                DraggingRowColumnView?.Dispose();
                // After this Grid is null, so members that dereference Grid directly throw; only
                // ScrollViewer uses a null-conditional access.
                this.Grid = null;
                this.ResizingLine = null;
                this.DragCoverView = null;
                this.DraggingRowColumnView = null;

                TopFreezingSeparator?.Dispose();
                BottomFreezingSeparator?.Dispose();
                LeftFreezingSeparator?.Dispose();
                RightFreezingSeparator?.Dispose();

                TopFreezingSeparator = null;
                BottomFreezingSeparator = null;
                LeftFreezingSeparator = null;
                RightFreezingSeparator = null;
            }
        }

        /// <summary>
        /// Gets a value which indicating whether the object is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        #endregion

        #region ** initializing

        /// <summary>
        /// Must run before the first measure or arrange, because those passes and the Update
        /// methods dereference Grid, the separators and the drag views without null checks.
        /// </summary>
        internal void InitializeUI(C1GridControl grid)
        {
            this.Grid = grid;

            TopFreezingSeparator = new GridFreezingSeparator
            {
                IsVertical = false
            };
            BottomFreezingSeparator = new GridFreezingSeparator
            {
                IsVertical = false
            };
            LeftFreezingSeparator = new GridFreezingSeparator
            {
                IsVertical = true
            };
            RightFreezingSeparator = new GridFreezingSeparator
            {
                IsVertical = true
            };

            // Turns off user interaction for the whole overlay, so the layer does not take part in
            // input handling over the grid.
            ViewEx.SetUserInteractionEnabled(this, false);

            ViewEx.SetZIndex(RightFreezingSeparator, FREEZING_SEPARATOR_ZINDEX);
            ViewEx.SetZIndex(LeftFreezingSeparator, FREEZING_SEPARATOR_ZINDEX);
            ViewEx.SetZIndex(TopFreezingSeparator, FREEZING_SEPARATOR_ZINDEX);
            ViewEx.SetZIndex(BottomFreezingSeparator, FREEZING_SEPARATOR_ZINDEX);

            RightFreezingSeparator.RenderTransform = new TranslateTransform();
            LeftFreezingSeparator.RenderTransform = new TranslateTransform();
            TopFreezingSeparator.RenderTransform = new TranslateTransform();
            BottomFreezingSeparator.RenderTransform = new TranslateTransform();

            ViewEx.AddChild(this, RightFreezingSeparator);
            ViewEx.AddChild(this, LeftFreezingSeparator);
            ViewEx.AddChild(this, TopFreezingSeparator);
            ViewEx.AddChild(this, BottomFreezingSeparator);

            // These calls read Grid and Adapter, so they can only run after Grid is assigned above
            // and the separators exist.
            UpdateFreezingLinesBrushes();
            UpdateFreezingLinesVisibility();
            UpdateFreezingLinesPosition();

            // The resize line is created here but only added as a child by ShowResizingLine when a
            // resize starts.
            ResizingLine = new C1Border();
            ViewEx.SetZIndex(ResizingLine, RESIZE_LINE_ZINDEX);
            UpdateResizingLineColor();

            // The cover and the dragged view are created once and reused for every drag;
            // AddDraggingElements and RemoveDraggingElements only attach and detach them.
            DragCoverView = new C1Border();
            DraggingRowColumnView = new GridRowColumnView();

            RenderTransform = new ScaleTransform();

            DraggingRowColumnView.InitializeUI(Grid);

            // The cast throws InvalidCastException unless the theme's ForegroundBrush is a
            // SolidColorBrush. With zero depth and direction the shadow is a glow centred around
            // the dragged view.
            DraggingRowColumnView.Effect = new DropShadowEffect()
            {
                Color = ((SolidColorBrush)Grid.Theme.ForegroundBrush).Color,
                Opacity = DRAGGING_SHADOW_OPACITY,
                Direction = 0,
                ShadowDepth = 0
            };
            // The blur starts at full radius; each drag start then animates it up again from zero.
            this.SetDraggingRowColumnShadowRadius(DraggingRowColumnView, DRAGGING_SHADOW_BLUR_RADIUS);

            ViewEx.SetZIndex(DraggingRowColumnView, DRAGGING_ZINDEX);
            UpdateDragCoverViewColor();
        }

        /// <summary>
        /// Gets a parent of this layer.
        /// </summary>
        public C1GridControl Grid { get; private set; }

        /// <summary>
        /// Null-conditional so UpdateViewport can test for a missing scroll viewer; the other
        /// shortcuts below throw if Grid is null.
        /// </summary>
        private C1ScrollViewer ScrollViewer => Grid?.ScrollViewer;
        private double ZoomScale => Grid.ZoomScale;
        private double GridLinesWidth => Grid.GridLinesWidth;
        private GridControlAdapter Adapter => Grid.Adapter;
        /// <summary>
        /// The setter acts only on a real change: it adds or removes the resize line and requests a
        /// new arrange, where ArrangeInternal positions the line.
        /// </summary>
        internal int? ResizingColumn 
        { 
            get => _resizingColumn;
            set
            {
                if (_resizingColumn != value)
                {
                    _resizingColumn = value;
                    ShowResizingLine(_resizingColumn.HasValue);
                    InvalidateArrange();
                }
            }
        }
        /// <summary>
        /// Same as ResizingColumn. If both values are set, ArrangeInternal places the line for the
        /// column.
        /// </summary>
        internal int? ResizingRow 
        { 
            get => _resizingRow;
            set
            {
                if (_resizingRow != value)
                {
                    _resizingRow = value;
                    ShowResizingLine(_resizingRow.HasValue);
                    InvalidateArrange();
                }
            }
        }
        internal GridFreezingSeparator RightFreezingSeparator { get; set; }
        internal GridFreezingSeparator LeftFreezingSeparator { get; set; }
        internal GridFreezingSeparator TopFreezingSeparator { get; set; }
        internal GridFreezingSeparator BottomFreezingSeparator { get; set; }
        internal C1Border ResizingLine { get; private set; }
        internal C1Border DragCoverView { get; private set; }
        internal GridRowColumnView DraggingRowColumnView { get; set; }

        internal void InvalidateLayer()
        {
            InvalidateMeasure();
        }

        /// <summary>
        /// Updates value of the view zoom.
        /// </summary>
        internal void UpdateZoom()
        {
            // Scales the whole layer by the grid zoom. This is why measure, arrange and offset
            // calculations divide screen values by ZoomScale to work in unscaled layer units.
            ViewEx.SetRenderScale(this, ZoomScale);
        }

        internal void UpdateFreezingLinesPosition()
        {
            // While dragging, OnRendering owns the separator offsets and eases them every frame,
            // so this direct placement is skipped.
            if (IsDragging)
            {
                return;
            }

            // Subtracting half the grid-line width centres each separator on its grid line.
            var halfLine = Grid.GridLinesWidth / 2d;

            var availableWidth = Grid.ScrollViewer.ViewportWidth / ZoomScale;
            var availableHeight = Grid.ScrollViewer.ViewportHeight / ZoomScale;

            var minLeft = Grid.GetDisplacedFrozenHeight() - halfLine;
            var minTop = Math.Max(minLeft, availableHeight - Grid.GetDisplacedFrozenBottomHeight() - halfLine);
            var minRight = Math.Min(Grid.GetDisplacedFrozenWidth() - halfLine, availableWidth);
            var minBottom = Math.Max(minRight, availableWidth - Grid.GetDisplacedFrozenRightWidth() - halfLine);

            LeftFreezingSeparator.Offset = minRight;
            TopFreezingSeparator.Offset = minLeft;
            BottomFreezingSeparator.Offset = minTop;
            RightFreezingSeparator.Offset = minBottom;
        }

        internal void UpdateFreezingLinesVisibility()
        {
            ViewEx.SetVisible(TopFreezingSeparator, Adapter.IsTopFreezingSeparatorVisible());
            ViewEx.SetVisible(BottomFreezingSeparator, Adapter.IsBottomFreezingSeparatorVisible());
            ViewEx.SetVisible(LeftFreezingSeparator, Adapter.IsLeftFreezingSeparatorVisible());
            ViewEx.SetVisible(RightFreezingSeparator, Adapter.IsRightFreezingSeparatorVisible());
        }

        /// <summary>
        /// The desired size returned by ViewEx.GetMeasureSize is discarded; the call only runs the
        /// child's measure pass.
        /// </summary>
        private void Measure(FrameworkElement view, Size availableSize)
        {
            ViewEx.GetMeasureSize(view, availableSize);
        }

        /// <summary>
        /// Includes recycled views too, since they stay children; only views created by
        /// GetOrCreateView are flagged IsDisplaced there.
        /// </summary>
        private IEnumerable<GridRowColumnView> GetDisplacedRowColumnViews()
        {
            return ViewEx.Children(this).OfType<GridRowColumnView>().Where(rc => rc.IsDisplaced);
        }

        private void RecycleUnusedColumnRow(GridRowColumnView rowColView)
        {
            // The guard keeps a view from being queued twice, which would let GetOrCreateView hand
            // the same view out for two slots.
            if (!rowColView.IsRecycled)
            {
                ViewEx.SetAlpha(rowColView, 0);

                rowColView.IsRecycled = true;
                _recycledRowColViews.Enqueue(rowColView);
            }
        }

        private GridRowColumnView GetOrCreateView(bool isColumn, int index)
        {
            // Lookup order: first a live displaced view already showing this index, then a
            // recycled one, and only then a new view. Reusing the live view keeps its animation
            // state.
            GridRowColumnView rowColView = GetDisplacedRowColumnViews().FirstOrDefault(child => child.Index == index && !child.IsRecycled);

            if (rowColView == null)
            {
                if (_recycledRowColViews.Count > 0)
                {
                    rowColView = _recycledRowColViews.Dequeue();
                    rowColView.IsRecycled = false;
                    // Clearing the current offset makes ArrangeInternal seed it from the index's
                    // real screen position. Otherwise the view would slide in from where its
                    // previous index was.
                    rowColView.CurrentScreenOffset = null;
                    ViewEx.SetAlpha(rowColView, 1);
                }
                else
                {
                    rowColView = new GridRowColumnView()
                    {
                        IsDisplaced = true
                    };
                    rowColView.InitializeUI(Grid);

                    // A new view starts with an empty clip, so nothing of it shows until
                    // OnRendering computes its real clip.
                    ViewEx.SetClipToRect(rowColView, new Rect(0, 0, 0, 0));
                    ViewEx.AddChild(this, rowColView);
                }
            }

            // Reused and new views alike are rebound here to the requested axis and index.
            rowColView.SetData(isColumn, index, 1);

            return rowColView;
        }

        private static void Arrange(FrameworkElement view, Rect rect)
        {
            view.Arrange(rect);
        }

        /// <summary>
        /// Runs once per rendered frame during a drag. It eases the two separators on the drag axis
        /// toward their targets, then eases every displaced view toward TargetScreenOffset and
        /// clips it.
        /// </summary>
        private void OnRendering(object sender, EventArgs e)
        {
            var halfLine = this.Grid.GridLinesWidth / 2d;

            // The near separator's target is the displaced frozen size; an unset offset starts at
            // the target. Example: target 100, current 40, delta 60 gives 40 + 60/6 = 50 this
            // frame.
            var minOffset = this.IsDraggingColumn ? this.Grid.GetDisplacedFrozenWidth() : this.Grid.GetDisplacedFrozenHeight();
            var currentLeftSeparator = (this.IsDraggingColumn ? LeftFreezingSeparator.Offset : TopFreezingSeparator.Offset) ?? minOffset;
            var deltaMinOffset = minOffset - currentLeftSeparator;
            var newMinOffset = Math.Abs(deltaMinOffset) > 1 ? (currentLeftSeparator + (deltaMinOffset / DISPLACED_DECELERATION)) : minOffset;

            var availableOffset = (this.IsDraggingColumn ? this.Grid.ScrollViewer.ViewportWidth : this.Grid.ScrollViewer.ViewportHeight) / this.ZoomScale;
            var maxOffset = this.IsDraggingColumn ? this.Grid.GetDisplacedFrozenRightWidth() : this.Grid.GetDisplacedFrozenBottomHeight();
            // The far separator's target is the viewport length minus the far frozen size and half
            // a line. It is bounded below by the near separator's current position, not its new
            // one, so the two never cross.
            var minMaxOffset = Math.Max(currentLeftSeparator, availableOffset - maxOffset - halfLine);
            var currentRightSeparator = (this.IsDraggingColumn ? RightFreezingSeparator.Offset : BottomFreezingSeparator.Offset) ?? minMaxOffset;
            var deltaMinMaxOffset = minMaxOffset - currentRightSeparator;
            var newMinMaxOffset = Math.Abs(deltaMinMaxOffset) > 1 ? (currentRightSeparator + (deltaMinMaxOffset / DISPLACED_DECELERATION)) : minMaxOffset;

            if (this.IsDraggingColumn)
            {
                this.LeftFreezingSeparator.Offset = newMinOffset;
                this.RightFreezingSeparator.Offset = newMinMaxOffset;
            }
            else
            {
                this.TopFreezingSeparator.Offset = newMinOffset;
                this.BottomFreezingSeparator.Offset = newMinMaxOffset;
            }

            var displaced = this.GetDisplacedRowColumnViews();

            foreach (var d in displaced)
            {
                // Same easing per view. Example: target 200, current 260 gives 260 + (-60)/6 =
                // 250. Once within 1 unit it snaps to 200.
                var currentOffset = d.CurrentScreenOffset ?? d.TargetScreenOffset;
                var deltaOffset = d.TargetScreenOffset - currentOffset;
                var newOffset = Math.Abs(deltaOffset) > 1 ? (currentOffset + (deltaOffset / DISPLACED_DECELERATION)) : d.TargetScreenOffset;

                d.CurrentScreenOffset = newOffset;
                var offset = this.IsDraggingColumn
                    ? newOffset
                    : newOffset;

                d.Offset = offset;

                // Non-frozen views are clipped in their own coordinates to the band between the
                // two eased separators, so sliding content does not paint over the frozen areas.
                // Example: offset 80, near separator 100 gives a clip start of 20.
                if (!d.TargetFrozen)
                {
                    if (this.IsDraggingColumn)
                    {
                        var clip = Math.Max(0, newMinOffset - d.Offset);
                        // The far edge comes from the far separator relative to the view, bounded
                        // by MathEx.Between to the view's width; the clip length is never
                        // negative.
                        var max = MathEx.Between(0, d.GetActualWidth(), newMinMaxOffset - d.Offset, true);
                        var rect = new Rect(clip, 0, Math.Max(0, max - clip), d.GetActualHeight());
                        d.SetClipToRect(rect);
                    }
                    else
                    {
                        var clip = Math.Max(0, newMinOffset - d.Offset);
                        var max = MathEx.Between(0, d.GetActualHeight(), newMinMaxOffset - d.Offset, true);
                        var rect = new Rect(0, clip, d.GetActualWidth(), Math.Max(0, max - clip));
                        d.SetClipToRect(rect);
                    }
                }
                else if (this.IsDraggingColumn)
                {
                    var clip = MathEx.Between(0, d.GetActualWidth(), -d.Offset, true);
                    var max = MathEx.Between(0, d.GetActualWidth(), availableOffset - d.Offset, true);
                    var rect = new Rect(clip, 0, Math.Max(0, max - clip), d.GetActualHeight());
                    d.SetClipToRect(rect);
                }
                else
                {
                    var clip = MathEx.Between(0, d.GetActualHeight(), -d.Offset, true);
                    var max = MathEx.Between(0, d.GetActualHeight(), availableOffset - d.Offset, true);
                    var rect = new Rect(0, clip, d.GetActualWidth(), Math.Max(0, max - clip));
                    d.SetClipToRect(rect);
                }
            }
        }

        /// <summary>
        /// Updates color of the IndicatorForeground.
        /// </summary>
        internal void UpdateResizingLineColor()
        {
            // Falls back to the theme accent when no selection adorner brush is set.
            ResizingLine.Background = this.Grid.SelectionAdornerBorderBrush ?? this.Grid.Theme.AccentBackground;
        }

        /// <summary>
        /// The line is attached only while resizing and detached otherwise; arrange is requested so
        /// it gets placed at once.
        /// </summary>
        private void ShowResizingLine(bool visible)
        {
            if (visible)
            {
                ViewEx.AddChild(this, ResizingLine);
                InvalidateArrange();
            }
            else
            {
                ViewEx.RemoveChild(this, ResizingLine);
            }
        }

        /// <summary>
        /// Drag state lives on the grid; the layer only reads it and holds no drag flags of its
        /// own.
        /// </summary>
        private bool IsDragging => this.Grid.IsDragging;
        private bool IsDraggingColumn => this.Grid.IsColumnDragging;
        private int? DraggingIndex => this.Grid.DraggingIndex;
        private int DropIndex => this.Grid.DropIndex;
        private int MinDisplacedRowColumn => this.Grid.MinDisplacedRowColumn;
        private int MaxDisplacedRowColumn => this.Grid.MaxDisplacedRowColumn;

        /// <summary>
        /// The cover is added before the dragged view, and both must be children before the first
        /// measure of a drag.
        /// </summary>
        private void AddDraggingElements()
        {
            ViewEx.AddChild(this, this.DragCoverView);
            ViewEx.AddChild(this, this.DraggingRowColumnView);
        }

        private void RemoveDraggingElements()
        {
            ViewEx.RemoveChild(this, this.DragCoverView);
            ViewEx.RemoveChild(this, this.DraggingRowColumnView);

            // The queue is emptied together with the removal of every displaced child, so the next
            // drag starts with no leftover views. ToArray copies the list first because the
            // children collection changes inside the loop.
            _recycledRowColViews.Clear();            

            foreach (var d in GetDisplacedRowColumnViews().ToArray())
            {
                ViewEx.RemoveChild(this, d);
            }
        }

        internal void UpdateDragCoverViewColor()
        {
            // Both use the grid background. The cover then hides the original cells under the
            // displaced band, and the dragged view is opaque over what it passes.
            DragCoverView.Background = Grid.Background;
            DraggingRowColumnView.Background = Grid.Background;
        }

        internal void InvalidateViewport()
        {
            // During a drag the panel viewports must follow scrolling before remeasure. Otherwise
            // OnRendering is not running, so the separators are placed directly.
            if (IsDragging)
            {
                UpdateViewport();
                InvalidateLayer();
            }
            else
            {
                InvalidateLayer();
                UpdateFreezingLinesPosition();
            }
        }

        /// <summary>
        /// Keeps the dragged view and every displaced view scrolled like the grid during a drag; it
        /// does nothing if there is no scroll viewer or no drag.
        /// </summary>
        internal void UpdateViewport()
        {
            if (ScrollViewer != null && IsDragging)
            {
                // ignore frozen columns/rows when dragging.
                var frozenHeight = ScrollViewer.GetFrozenHeight();
                var frozenRightWidth = ScrollViewer.GetFrozenRightWidth();

                var frozenWidth = ScrollViewer.GetFrozenWidth();
                var frozenBottomHeight = ScrollViewer.GetFrozenBottomHeight();

                var availableWidth = ScrollViewer.ViewportWidth / ZoomScale;
                var availableWidthMinusRight = Math.Max(0, availableWidth - frozenWidth - frozenRightWidth);
                var availableHeight = ScrollViewer.ViewportHeight / ZoomScale;
                var availableHeightMinusBottom = Math.Max(0, availableHeight - frozenHeight - frozenBottomHeight);

                var verticalOffset = ScrollViewer.VerticalOffset / ZoomScale;
                var horizontalOffset = ScrollViewer.HorizontalOffset / ZoomScale;

                // For a column drag, the cells viewport starts at the vertical scroll position and
                // spans the viewport height minus the top and bottom frozen sizes. Example: height
                // 600 at zoom 1.5 is 400, minus 30 and 20 leaves 350. Headers and footers get the
                // full unscrolled height.
                if (IsDraggingColumn)
                {
                    var width = Adapter.GetExtentWidth(DraggingRowColumnView.CellsPanel.DisplayRange);
                    DraggingRowColumnView.CellsPanel.Viewport = new Rect(0, verticalOffset, width, availableHeightMinusBottom);
                    DraggingRowColumnView.HeadersPanel.Viewport = new Rect(0, 0, width, availableHeight);
                    DraggingRowColumnView.FootersPanel.Viewport = new Rect(0, 0, width, availableHeight);
                    DraggingRowColumnView.CrossOffset = verticalOffset;
                    foreach (var d in GetDisplacedRowColumnViews())
                    {
                        d.CellsPanel.Viewport = new Rect(0, verticalOffset, width, availableHeightMinusBottom);
                        d.HeadersPanel.Viewport = new Rect(0, 0, width, availableHeight);
                        d.FootersPanel.Viewport = new Rect(0, 0, width, availableHeight);
                        d.CrossOffset = verticalOffset;
                    }
                }
                else
                {
                    // The row case mirrors the column case on the other axis, using horizontal
                    // scroll and frozen widths.
                    var height = Adapter.GetExtentHeight(DraggingRowColumnView.CellsPanel.DisplayRange);
                    DraggingRowColumnView.CellsPanel.Viewport = new Rect(horizontalOffset, 0, availableWidthMinusRight, height);
                    DraggingRowColumnView.HeadersPanel.Viewport = new Rect(0, 0, availableWidth, height);
                    DraggingRowColumnView.FootersPanel.Viewport = new Rect(0, 0, availableWidth, height);
                    DraggingRowColumnView.CrossOffset = horizontalOffset;
                    foreach (var d in GetDisplacedRowColumnViews())
                    {
                        d.CellsPanel.Viewport = new Rect(horizontalOffset, 0, availableWidthMinusRight, height);
                        d.HeadersPanel.Viewport = new Rect(0, 0, availableWidth, height);
                        d.FootersPanel.Viewport = new Rect(0, 0, availableWidth, height);
                        d.CrossOffset = horizontalOffset;
                    }
                }
            }
        }

        /// <summary>
        /// These forwarding methods pass grid changes to the overlay's views only while a drag is
        /// active; otherwise they do nothing.
        /// </summary>
        internal void UpdateDisplayRanges()
        {
            if (IsDragging)
            {
                InvalidateMeasure();
                DraggingRowColumnView.UpdateDisplayRanges();
                foreach (var d in GetDisplacedRowColumnViews())
                {
                    d.UpdateDisplayRanges();
                }
            }
        }

        /// <summary>
        /// Forwards a refresh of the given range, or of everything when range is null, to the
        /// dragged and displaced views and remeasures the layer.
        /// </summary>
        internal void Refresh(GridControlRange range = null, bool recycleCells = true)
        {
            if (IsDragging)
            {
                InvalidateMeasure();
                DraggingRowColumnView.Refresh(range, recycleCells);
                foreach (var d in GetDisplacedRowColumnViews())
                {
                    d.Refresh(range, recycleCells);
                }
            }
        }

        internal void MoveRows(GridControlRange range, int count) // range - data cell range
        {
            if (IsDragging)
            {
                InvalidateMeasure();
                DraggingRowColumnView.MoveRows(range, count);
                foreach (var d in GetDisplacedRowColumnViews())
                {
                    d.MoveRows(range, count);
                }
            }
        }

        internal void MoveColumns(GridControlRange range, int count) // range - data cell range
        {
            if (IsDragging)
            {
                InvalidateMeasure();
                DraggingRowColumnView.MoveColumns(range, count);
                foreach (var d in GetDisplacedRowColumnViews())
                {
                    d.MoveColumns(range, count);
                }
            }
        }

        internal void Freeze(GridControlRange range)
        {
            if (IsDragging)
            {
                DraggingRowColumnView.Freeze(range);
                foreach (var d in GetDisplacedRowColumnViews())
                {
                    d.Freeze(range);
                }
            }
        }

        /// <summary>
        /// Unlike the neighbouring forwarding methods, this one is not gated on IsDragging.
        /// </summary>
        internal void Unfreeze()
        {
            DraggingRowColumnView.Unfreeze();
            foreach (var d in GetDisplacedRowColumnViews())
            {
                d.Unfreeze();
            }
        }

        /// <summary>
        /// This is a lazy iterator: the IsDragging check runs on first enumeration, not when the
        /// method is called. It includes cells of recycled displaced views.
        /// </summary>
        internal IEnumerable<FrameworkElement> GetAllCells()
        {
            if (!IsDragging) yield break;

            foreach (var c in DraggingRowColumnView.GetAllCells())
            {
                yield return c;
            }
            foreach (var d in GetDisplacedRowColumnViews())
            {
                foreach (var c in d.GetAllCells())
                {
                    yield return c;
                }
            }
        }

        #region ** dragging columns

        /// <summary>
        /// Order matters. Elements are added and bound first, then UpdateViewport needs the grid to
        /// already report IsDragging. UpdateLayout then forces a synchronous layout, so sizes exist
        /// before the first OnRendering frame.
        /// </summary>
        internal void StartDraggingColumn(int col)
        {
            AddDraggingElements();
            DraggingRowColumnView.SetData(true, col, 1);
            DraggingRowColumnView.DisplacementCount = 0; // will cause re-measure anyway

            UpdateViewport();
            UpdateLayout();
            InvalidateLayer();

            // Each start subscribes once; StopDragging must follow before another start, or the
            // handler would run twice per frame.
            C1RenderThread.Rendering += OnRendering;

            // The shadow grows from 0 to full blur over 300 ms. The animation is not awaited, so
            // the drag proceeds at once.
            C1Animation.AnimateAsync(TimeSpan.FromMilliseconds(300), TimeSpan.Zero, easing: C1Easing.CircleIn, action: (p) =>
            {
                this.SetDraggingRowColumnShadowRadius(DraggingRowColumnView, DRAGGING_SHADOW_BLUR_RADIUS * (float)p);
            }, end: null);
        }

        /// <summary>
        /// Updates offset of the view during dragging process.
        /// </summary>
        /// <param name="offset"></param>
        internal void UpdateColumnDraggingOffset(double offset)
        {
            // The caller's offset is in screen pixels; dividing by zoom gives layer units for the
            // render-scaled view.
            this.DraggingRowColumnView.Offset = offset / ZoomScale;
        }

        internal void SwapColumns(int targetCol)
        {
            // Displacement is the signed distance from the original index to the drop index.
            // Example: dragging column 2 over drop index 5 gives 3. DraggingIndex must be set, or
            // .Value throws.
            this.DraggingRowColumnView.DisplacementCount = DropIndex - DraggingIndex.Value;
            this.InvalidateViewport();
        }

        /// <summary>
        /// Animates the dragged column from its current offset to the screen position of its
        /// displaced slot over 300 ms. Callers can await the task before calling StopDragging.
        /// </summary>
        internal Task DropColumnAsync()
        {
            var currentX = DraggingRowColumnView.Offset;
            var d = Grid.GetColumnScreenOffsetFromDisplacedIndex(DraggingRowColumnView.DisplacedIndex, true) / ZoomScale;
            var delta = d - currentX;

            // The radius is read at drop time, so a drop during the start animation fades from the
            // partial radius rather than from full blur.
            var currentShadow = this.GetDraggingRowColumnShadowRadius(DraggingRowColumnView);
            return C1Animation.AnimateAsync(TimeSpan.FromMilliseconds(300), TimeSpan.Zero, easing: C1Easing.CircleOut, action: (p) =>
            {
                // Linear interpolation in the eased progress. Example: current 120, target 200, p
                // = 0.5 gives 160.
                var x = currentX + p * delta;
                DraggingRowColumnView.Offset = x;
                this.SetDraggingRowColumnShadowRadius(DraggingRowColumnView, currentShadow * (1f - (float)p));
            }, end: null);
        }

        #endregion

        #region ** dragging rows

        internal void StartDraggingRow(int row)
        {
            // Row counterpart of StartDraggingColumn, with the same ordering and subscription
            // rules.
            AddDraggingElements();
            DraggingRowColumnView.SetData(false, row, 1);
            DraggingRowColumnView.DisplacementCount = 0; // will cause re-measure anyway

            UpdateViewport();
            UpdateLayout();
            InvalidateLayer();

            C1RenderThread.Rendering += OnRendering;

            C1Animation.AnimateAsync(TimeSpan.FromMilliseconds(300), TimeSpan.Zero, easing: C1Easing.CircleIn, action: (p) =>
            {
                this.SetDraggingRowColumnShadowRadius(DraggingRowColumnView, DRAGGING_SHADOW_BLUR_RADIUS * (float)p);
            }, end: null);
        }

        /// <summary>
        /// Updates offset of the view during dragging process.
        /// </summary>
        /// <param name="offset"></param>
        internal void UpdateRowDraggingOffset(double offset)
        {
            this.DraggingRowColumnView.Offset = offset / ZoomScale;
        }

        internal void SwapRows(int targetRow)
        {
            // Same signed displacement as SwapColumns, on rows.
            this.DraggingRowColumnView.DisplacementCount = DropIndex - DraggingIndex.Value;
            this.InvalidateViewport();
        }

        internal Task DropRowAsync()
        {
            var currentY = DraggingRowColumnView.Offset;
            // Same drop animation as DropColumnAsync, on the vertical axis.
            var d = Grid.GetRowScreenOffsetFromDisplacedIndex(DraggingRowColumnView.DisplacedIndex, true) / ZoomScale;
            var delta = d - currentY;

            var currentShadow = this.GetDraggingRowColumnShadowRadius(DraggingRowColumnView);
            return C1Animation.AnimateAsync(TimeSpan.FromMilliseconds(300), TimeSpan.Zero, easing: C1Easing.CircleOut, action: (p) =>
            {
                var y = currentY + p * delta;
                DraggingRowColumnView.Offset = y;
                this.SetDraggingRowColumnShadowRadius(DraggingRowColumnView, currentShadow * (1f - (float)p));
            }, end: null);
        }

        #endregion

        internal void StopDragging()
        {
            // Unsubscribing first stops OnRendering from touching views that are about to be
            // removed. Offset is reset so the next drag starts from zero.
            C1RenderThread.Rendering -= OnRendering;
            DraggingRowColumnView.Offset = 0;
            RemoveDraggingElements();
            DraggingRowColumnView.CellsPanel.Refresh(null, true);
            DraggingRowColumnView.HeadersPanel.Refresh(null, true);
        }

        double GetDraggingRowColumnShadowRadius(FrameworkElement view)
        {
            // Falls back to the constant when the view has no DropShadowEffect.
            return (view.Effect as DropShadowEffect)?.BlurRadius ?? DRAGGING_SHADOW_BLUR_RADIUS;
        }

        void SetDraggingRowColumnShadowRadius(FrameworkElement view, double blurRadius)
        {
            // Requires the view to carry a DropShadowEffect; otherwise effect is null and the
            // assignment throws. InitializeUI installs one on the dragged view.
            var effect = view.Effect as DropShadowEffect;
            effect.BlurRadius = blurRadius;
        }

        /// <summary>
        /// Updates color of the freezing lines.
        /// </summary>
        internal void UpdateFreezingLinesBrushes()
        {
            // FrozenLinesBrush wins when set; otherwise the separators use the ordinary grid-line
            // brush.
            LeftFreezingSeparator.Background = Grid.FrozenLinesBrush ?? Grid.GridLinesBrush;
            RightFreezingSeparator.Background = Grid.FrozenLinesBrush ?? Grid.GridLinesBrush;
            TopFreezingSeparator.Background = Grid.FrozenLinesBrush ?? Grid.GridLinesBrush;
            BottomFreezingSeparator.Background = Grid.FrozenLinesBrush ?? Grid.GridLinesBrush;
        }

        #endregion

        #region ** base panel overriding

        /// <summary>
        /// Measures the size required to contain the <see cref="GridManipulationLayer"/> child elements.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The size and finiteness flags are passed along, but MeasureInternal replaces the
            // size with the grid viewport.
            return MeasureInternal(availableSize, double.IsFinite(availableSize.Width), double.IsFinite(availableSize.Height));
        }

        private Size BaseMeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Arranges the <see cref="GridManipulationLayer"/> child elements.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Reports the full given size, while the actual child rectangles come from the grid
            // viewport inside ArrangeInternal.
            ArrangeInternal(finalSize);
            return finalSize;
        }

        private void BaseArrangeInternal(Size finalSize)
        {
            base.ArrangeOverride(finalSize);
        }

        #endregion

        #region internal base panel overriding
        private Size MeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            // The layer always measures against the grid viewport in unscaled units, whatever its
            // parent offers.
            availableSize = new Size(Grid.ViewportWidth / ZoomScale, Grid.ViewportHeight / ZoomScale);
            
            Measure(TopFreezingSeparator, availableSize);
            Measure(BottomFreezingSeparator, availableSize);
            Measure(LeftFreezingSeparator, availableSize);
            Measure(RightFreezingSeparator, availableSize);

            // For a column drag, restrictedColRowWidth is the viewport height.
            // restrictedColRowHeight is that height minus the top-left panel height, floored at 0.
            // Example: 600 - 40 = 560 for the scrolled cells viewport. Rows swap the axes.
            var restrictedColRowSize = Adapter.GetExtentSize(Grid.TopLeftPanel.DisplayRange);
            var restrictedColRowWidth = (IsDraggingColumn ? Grid.ViewportHeight : Grid.ViewportWidth) / ZoomScale;
            var restrictedColRowHeight = Math.Max(0, restrictedColRowWidth - (IsDraggingColumn ? restrictedColRowSize.Height : restrictedColRowSize.Width));
            
            var screenOffset = (IsDraggingColumn ? Grid.VerticalOffset : Grid.HorizontalOffset) / ZoomScale;
            
            Measure(DragCoverView, availableSize);

            // Takes displaced cells in the viewport, keeps the component on the drag axis, drops
            // duplicate slots, and pairs each slot with the source index shown there.
            var displaced = Grid.GetDisplacedRowsAndColumnsInViewport().Select(p => IsDraggingColumn ? p.column : p.row).Distinct().Select(slot => (Index: Grid.GetIndexFromDisplacedIndex(slot), Displaced: slot)).ToList();

            // Views whose index left the displaced set are recycled before new ones are requested,
            // so this same pass can reuse them.
            foreach (var rowColView in GetDisplacedRowColumnViews())
            {
                if (displaced.All(p => p.Index != rowColView.Index))
                {
                    RecycleUnusedColumnRow(rowColView);
                }
            }

            if (IsDragging)
            {
                Measure(DraggingRowColumnView, availableSize);
            }

            foreach (var d in displaced)
            {
                // Signed slot shift. Example: index 4 shown in slot 3 gives -1.
                var offset = d.Displaced - d.Index;

                var rowColView = GetOrCreateView(IsDraggingColumn, d.Index);
                rowColView.DisplacementCount = offset;

                if (IsDraggingColumn)
                {
                    var width = Adapter.GetColumnRenderWidth(d.Index);
                    // Each displaced column gets its own render width; its cells viewport is
                    // scrolled by the cross-axis offset and shortened by the top-left panel size.
                    rowColView.CellsPanel.Viewport = new Rect(0, screenOffset, width, restrictedColRowHeight);
                    rowColView.HeadersPanel.Viewport = new Rect(0, 0, width, restrictedColRowWidth);
                    rowColView.FootersPanel.Viewport = new Rect(0, 0, width, restrictedColRowWidth);
                }
                else
                {
                    var height = Adapter.GetRowRenderHeight(d.Index);
                    rowColView.CellsPanel.Viewport = new Rect(screenOffset, 0, restrictedColRowHeight, height);
                    rowColView.HeadersPanel.Viewport = new Rect(0, 0, restrictedColRowWidth, height);
                    rowColView.FootersPanel.Viewport = new Rect(0, 0, restrictedColRowWidth, height);
                }
                Measure(rowColView, availableSize);
            }

            // Desired size is zero; the layer claims no space, and ArrangeInternal places children
            // against the viewport.
            return new Size(0, 0); /* return desired size */
        }

        private void ArrangeInternal(Size finalSize)
        {
            // Arrangement, like measure, works against the viewport in unscaled units.
            finalSize = new Size(Grid.ViewportWidth / ZoomScale, Grid.ViewportHeight / ZoomScale);
            int frozenColumns = Adapter.GetFrozenColumns();
            int frozenRows = Adapter.GetFrozenRows();
            double gridLinesWidth = Math.Max(0, Grid.GridLinesWidth);

            // Separators are arranged at the origin with full length and line thickness; where
            // each one appears comes from its Offset.
            Arrange(TopFreezingSeparator, new Rect(0, 0, finalSize.Width, gridLinesWidth));
            Arrange(BottomFreezingSeparator, new Rect(0, 0, finalSize.Width, gridLinesWidth));

            Arrange(LeftFreezingSeparator, new Rect(0, 0, gridLinesWidth, finalSize.Height));
            Arrange(RightFreezingSeparator, new Rect(0, 0, gridLinesWidth, finalSize.Height));

            double verticalOffset = Grid.VerticalOffset / ZoomScale;
            double horizontalOffset = Grid.HorizontalOffset / ZoomScale;

            if (ResizingColumn.HasValue)
            {
                var isFrozen = ResizingColumn.Value < frozenColumns;                
                var x = Adapter.GetColumnOffset(ResizingColumn.Value + 1) - gridLinesWidth / 2d - (isFrozen ? 0 : horizontalOffset);

                Arrange(ResizingLine, new Rect(x, 0, gridLinesWidth, finalSize.Height));
            }
            else if (ResizingRow.HasValue)
            {
                var isFrozen = ResizingRow.Value < frozenRows;
                var y = Adapter.GetRowOffset(ResizingRow.Value + 1) - gridLinesWidth / 2d - (isFrozen ? 0 : verticalOffset);

                Arrange(ResizingLine, new Rect(0, y, finalSize.Width, gridLinesWidth));
            }

            // A negative MinDisplacedRowColumn means nothing is displaced, so the drag band is not
            // laid out.
            if (MinDisplacedRowColumn >= 0)
            {
                var displaced = GetDisplacedRowColumnViews().ToArray();

                var restrictedColRowSize = Adapter.GetExtentSize(DraggingRowColumnView.CellsPanel.DisplayRange);
                var restrictedColRow = new Rect(new Point(Adapter.GetColumnOffset(DraggingRowColumnView.CellsPanel.DisplayRange.Column), Adapter.GetRowOffset(DraggingRowColumnView.CellsPanel.DisplayRange.Row)), restrictedColRowSize);

                Rect dragCoverViewRect;
                Rect draggingViewRect;
                if (IsDraggingColumn)
                {
                    // The cover spans from the first to the last displaced column on screen, with
                    // its start and width floored at 0.
                    double x = Grid.GetColumnScreenOffset(MinDisplacedRowColumn, true) / ZoomScale;
                    double x2 = Grid.GetColumnScreenOffset(MaxDisplacedRowColumn, false) / ZoomScale;

                    dragCoverViewRect = new Rect(Math.Max(0, x), 0, Math.Max(0, x2 - x), finalSize.Height);

                    draggingViewRect = new Rect(0, restrictedColRow.Y - verticalOffset, restrictedColRow.Width, restrictedColRow.Height);
                }
                else
                {
                    double y = Grid.GetRowScreenOffset(MinDisplacedRowColumn, true) / ZoomScale;
                    double y2 = Grid.GetRowScreenOffset(MaxDisplacedRowColumn, false) / ZoomScale;

                    dragCoverViewRect = new Rect(0, Math.Max(0, y), finalSize.Width, Math.Max(0, y2 - y));

                    draggingViewRect = new Rect(restrictedColRow.X - horizontalOffset, 0, restrictedColRow.Width, restrictedColRow.Height);
                }
                Arrange(DragCoverView, dragCoverViewRect);

                if (IsDraggingColumn)
                {
                    // The dragged view is arranged at the origin; its on-screen position comes
                    // from Offset, set by the Update...DraggingOffset methods and the drop
                    // animation.
                    Arrange(DraggingRowColumnView, new Rect(0, 0, draggingViewRect.Width, finalSize.Height));
                }
                else
                {
                    Arrange(DraggingRowColumnView, new Rect(0, 0, finalSize.Width, draggingViewRect.Height));
                }


                foreach (var d in displaced)
                {
                    Rect rect;
                    double screenOffset;

                    if (IsDraggingColumn)
                    {
                        // Displaced views are also arranged at the origin, and OnRendering
                        // positions them through Offset. screenOffset here is where the index sits
                        // now.
                        rect = new Rect(new Point(), new Size(Adapter.GetColumnRenderWidth(d.Index), finalSize.Height));
                        screenOffset = Grid.GetColumnScreenOffset(d.Index, true, false) / ZoomScale;
                    }
                    else
                    {
                        rect = new Rect(new Point(), new Size(finalSize.Width, Adapter.GetRowRenderHeight(d.Index)));
                        screenOffset = Grid.GetRowScreenOffset(d.Index, true, false) / ZoomScale;
                    }
                    Arrange(d, rect);

                    // The target is the screen position of the view's displaced slot; OnRendering
                    // eases toward it frame by frame.
                    d.TargetScreenOffset = IsDraggingColumn
                        ? Grid.GetColumnScreenOffsetFromDisplacedIndex(d.DisplacedIndex, true) / ZoomScale
                        : Grid.GetRowScreenOffsetFromDisplacedIndex(d.DisplacedIndex, true) / ZoomScale;

                    d.CrossOffset = IsDraggingColumn ? verticalOffset : horizontalOffset;

                    // Views headed into the frozen region draw above the scrolling displaced
                    // views.
                    ViewEx.SetZIndex(d, d.TargetFrozen ? DISPLACED_FROZEN_ZINDEX : DISPLACED_ZINDEX);

                    // Seeded only when unset, so a view first slides from its original position,
                    // and views already moving are not restarted by later arranges.
                    if (!d.CurrentScreenOffset.HasValue)
                    {
                        d.CurrentScreenOffset = screenOffset;
                    }
                }
            }
        }
        #endregion
    }

    
}
