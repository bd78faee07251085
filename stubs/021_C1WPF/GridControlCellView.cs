// Stand-in for C1.WPF.Grid's GridControlCellView, which no file of the grid parts holds: the view
// of one cell (or merged range) that the grid panels place, with the range it shows, its holder
// in the panel, how often it is selected, an optional content element laid out inside the
// padding, and the drawing steps (background, background adorners, selection overlay, borders,
// content) that GridCellView and GridTextCellView extend.
using System;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridControlCellView : C1View
    {
        /// <summary>
        /// Identifies the <see cref="SelectedBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyPropertyEx.Register<GridControlCellView, Brush>(
            nameof(SelectedBackground), null, null, (c, o, n) => c.InvalidateDrawing());

        private FrameworkElement _content;
        private FrameworkElement _editor;
        private int _selectedTimes;
        private Brush _mouseOverBrush;
        private Rect? _contentBounds;

        public GridControlCellView()
        {
            Holder = new GridControlCellHolder(this);
            SizeChanged += (s, e) => OnSizeChanged();
        }

        /// <summary>
        /// The range of cells this view shows; null while it shows none.
        /// </summary>
        public GridControlRange Range { get; internal set; }

        /// <summary>
        /// The place of this view in its panel.
        /// </summary>
        public GridControlCellHolder Holder { get; }

        /// <summary>
        /// The brush laid over the background of a selected cell.
        /// </summary>
        public Brush SelectedBackground
        {
            get { return (Brush)GetValue(SelectedBackgroundProperty); }
            set { SetValue(SelectedBackgroundProperty, value); }
        }

        /// <summary>
        /// How many selected ranges hold this cell; 0 when it is not selected.
        /// </summary>
        public int SelectedTimes
        {
            get { return _selectedTimes; }
            set
            {
                if (_selectedTimes != value)
                {
                    _selectedTimes = value;
                    InvalidateDrawing();
                }
            }
        }

        /// <summary>
        /// The brush that marks the cell as under the mouse; null when it is not.
        /// </summary>
        internal Brush MouseOverBrush
        {
            get { return _mouseOverBrush; }
            set
            {
                if (_mouseOverBrush != value)
                {
                    _mouseOverBrush = value;
                    InvalidateDrawing();
                }
            }
        }

        /// <summary>
        /// The element shown inside the cell's padding; null to draw the content instead.
        /// </summary>
        public FrameworkElement Content
        {
            get { return _content; }
            set
            {
                if (_content == value)
                    return;
                if (_content != null)
                {
                    RemoveVisualChild(_content);
                    RemoveLogicalChild(_content);
                }
                _content = value;
                if (_content != null)
                {
                    AddLogicalChild(_content);
                    AddVisualChild(_content);
                }
                InvalidateMeasure();
                InvalidateDrawing();
            }
        }

        /// <summary>
        /// The content shown while the cell is not edited: the cell's Content.
        /// </summary>
        public FrameworkElement ReadOnlyContent => Content;

        /// <summary>
        /// The editor open on the cell; it covers the cell and hides its content.
        /// </summary>
        internal FrameworkElement Editor
        {
            get { return _editor; }
            set
            {
                if (_editor == value)
                    return;
                if (_editor != null)
                {
                    RemoveVisualChild(_editor);
                    RemoveLogicalChild(_editor);
                }
                _editor = value;
                if (_editor != null)
                {
                    AddLogicalChild(_editor);
                    AddVisualChild(_editor);
                }
                if (_content != null)
                    _content.Visibility = _editor != null ? Visibility.Hidden : Visibility.Visible;
                InvalidateMeasure();
                InvalidateDrawing();
            }
        }

        /// <summary>
        /// The space between the cell's edges and its content.
        /// </summary>
        public virtual Thickness ContentPadding => Padding;

        /// <summary>
        /// The area of the content: the cell less its borders and content padding.
        /// </summary>
        public Rect ContentBounds
        {
            get
            {
                if (!_contentBounds.HasValue)
                {
                    var rect = new Rect(0, 0, ActualWidth, ActualHeight);
                    _contentBounds = Inset(Inset(rect, BorderThickness), ContentPadding);
                }
                return _contentBounds.Value;
            }
        }

        /// <summary>
        /// Whether OnRenderContent draws something.
        /// </summary>
        protected virtual bool NeedsRenderContent => false;

        /// <summary>
        /// Redraws the cell.
        /// </summary>
        internal void InvalidateDrawing()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Builds the parts of the cell that its template does not hold; true when the cell has
        /// them.
        /// </summary>
        internal virtual bool BuildVisualTree()
        {
            return true;
        }

        /// <summary>
        /// Builds the cell's parts once its template is applied, and lays it out again.
        /// </summary>
        internal void BuildVisualTreeCore()
        {
            if (BuildVisualTree())
                InvalidateMeasure();
        }

        /// <summary>
        /// Releases what BuildVisualTree built.
        /// </summary>
        internal virtual void DiscardVisualTree()
        {
        }

        internal virtual void OnSizeChanged()
        {
            SetContentBoundsChanged();
        }

        internal virtual void OnContentBoundsChanged()
        {
        }

        /// <summary>
        /// Places the content again after ContentPadding changed.
        /// </summary>
        internal void OnContentPaddingChanged()
        {
            SetContentBoundsChanged();
            InvalidateMeasure();
        }

        protected virtual void OnFlowDirectionChanged()
        {
        }

        protected virtual void OnRenderBackground(DrawingContext drawingContext, Rect backgroundArea)
        {
            if (Background != null)
                drawingContext.DrawRectangle(Background, null, backgroundArea);
            if (SelectedTimes > 0 && SelectedBackground != null)
                drawingContext.DrawRectangle(SelectedBackground, null, backgroundArea);
            if (MouseOverBrush != null)
                drawingContext.DrawRectangle(MouseOverBrush, null, backgroundArea);
        }

        protected virtual void OnRenderBackgroundAdorners(DrawingContext drawingContext, Rect backgroundArea)
        {
        }

        protected virtual void OnRenderContent(DrawingContext drawingContext, Rect contentArea)
        {
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == FlowDirectionProperty)
                OnFlowDirectionChanged();
            else if (e.Property == PaddingProperty || e.Property == BorderThicknessProperty)
                SetContentBoundsChanged();
        }

        protected override void OnBackgroundChanged()
        {
            InvalidateDrawing();
        }

        protected override void OnBorderBrushChanged()
        {
            InvalidateDrawing();
        }

        protected override int VisualChildrenCount => base.VisualChildrenCount + (_content != null ? 1 : 0) + (_editor != null ? 1 : 0);

        protected override Visual GetVisualChild(int index)
        {
            if (index < base.VisualChildrenCount)
                return base.GetVisualChild(index);
            index -= base.VisualChildrenCount;
            if (_content != null)
            {
                if (index == 0)
                    return _content;
                index--;
            }
            return _editor;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var size = base.MeasureOverride(constraint);
            if (_content != null)
            {
                var padding = ContentPadding;
                var border = BorderThickness;
                var extra = new Size(padding.Left + padding.Right + border.Left + border.Right, padding.Top + padding.Bottom + border.Top + border.Bottom);
                _content.Measure(new Size(Math.Max(0, constraint.Width - extra.Width), Math.Max(0, constraint.Height - extra.Height)));
                size = new Size(Math.Max(size.Width, _content.DesiredSize.Width + extra.Width), Math.Max(size.Height, _content.DesiredSize.Height + extra.Height));
            }
            _editor?.Measure(constraint);
            return size;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            SetContentBoundsChanged();
            _content?.Arrange(ContentBounds);
            _editor?.Arrange(new Rect(0, 0, arrangeBounds.Width, arrangeBounds.Height));
            return size;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var area = new Rect(0, 0, ActualWidth, ActualHeight);
            OnRenderBackground(drawingContext, area);
            OnRenderBackgroundAdorners(drawingContext, area);
            var border = BorderThickness;
            if (BorderBrush != null)
            {
                if (border.Left > 0)
                    drawingContext.DrawRectangle(BorderBrush, null, new Rect(0, 0, border.Left, area.Height));
                if (border.Top > 0)
                    drawingContext.DrawRectangle(BorderBrush, null, new Rect(0, 0, area.Width, border.Top));
                if (border.Right > 0)
                    drawingContext.DrawRectangle(BorderBrush, null, new Rect(Math.Max(0, area.Width - border.Right), 0, border.Right, area.Height));
                if (border.Bottom > 0)
                    drawingContext.DrawRectangle(BorderBrush, null, new Rect(0, Math.Max(0, area.Height - border.Bottom), area.Width, border.Bottom));
            }
            if (NeedsRenderContent && _editor == null)
                OnRenderContent(drawingContext, ContentBounds);
        }

        private void SetContentBoundsChanged()
        {
            _contentBounds = null;
            OnContentBoundsChanged();
        }

        private static Rect Inset(Rect rect, Thickness thickness)
        {
            return new Rect(rect.Left + thickness.Left, rect.Top + thickness.Top,
                Math.Max(0, rect.Width - thickness.Left - thickness.Right), Math.Max(0, rect.Height - thickness.Top - thickness.Bottom));
        }
    }

    /// <summary>
    /// The place of a cell view in its panel: where it is laid out, whether it waits for reuse
    /// (recycled) and whether an animation holds it in place (frozen).
    /// </summary>
    public class GridControlCellHolder
    {
        internal GridControlCellHolder(GridControlCellView cell)
        {
            Cell = cell;
        }

        public GridControlCellView Cell { get; }

        public bool IsRecycled { get; internal set; }

        public bool IsFrozen { get; internal set; }

        /// <summary>
        /// The cell's rectangle in its panel.
        /// </summary>
        public Rect Position { get; internal set; }

        /// <summary>
        /// What kind of cell the adapter made; a recycled cell is reused only for the same kind.
        /// </summary>
        internal object CellKind { get; set; }
    }

    /// <summary>
    /// The target type of the grid control's default cell style.
    /// </summary>
    public class GridControlCell : GridControlCellView
    {
    }

    /// <summary>
    /// The target type of the grid control's default selection style.
    /// </summary>
    public class GridControlSelectionCell : GridControlCellView
    {
    }

    /// <summary>
    /// The target type of the grid control's default cursor style.
    /// </summary>
    public class GridControlCursorCell : GridControlCellView
    {
    }
}
