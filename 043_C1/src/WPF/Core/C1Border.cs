using System;
using System.Collections;
using C1.CodeGeneration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// The <see cref="C1Border"/> control provides a styled border around another <see cref="FrameworkElement"/>.
    /// </summary>
    [TemplatePart(Name = "ContentPresenter", Type = typeof(ContentPresenter))]
    [ContentProperty("Content")]
    [C1Control(CheckLicense = false, NeedsInitializeStatic = true)]
    [C1Layout]
    [C1TemplatePart(Name = "ContentPresenter", Type = typeof(ContentPresenter))]
    public partial class C1Border : C1View
    {
        //build a visual tree
        private bool _hasTemplate;
        private FrameworkElement _content;
        private bool _isVisualTreeBuilt;
        private bool _isBuildingVisualTree;
        private ContentPresenter _elementContentPresenter;
        /// <summary>
        /// Gets or sets the <see cref="FrameworkElement"/> to display within a border.
        /// </summary>
        public FrameworkElement Content
        {
            get { return _content; }
            set
            {
                if (_content != value)
                    OnContentChanged(_content, value);
            }
        }

        /// <summary>
        /// The old tree is discarded before _content is replaced, so the old element is the one
        /// removed from the visual and logical trees. The rebuild then attaches the new element.
        /// </summary>
        private void OnContentChanged(FrameworkElement oldContent, FrameworkElement newContent)
        {
            DiscardVisualTreeCore();
            _content = newContent;
            BuildVisualTreeCore();
            InvalidateMeasure();
            OnForegroundChanged();
            OnFontChanged();
        }

        internal void DiscardVisualTreeCore()
        {
            if (!_isVisualTreeBuilt)
                return;
            DiscardVisualTree();
            _isVisualTreeBuilt = false;
        }

        /// <summary>
        /// Undoes BuildVisualTree step for step. The template case only detaches the content from
        /// the presenter, because the presenter belongs to the template.
        /// </summary>
        internal virtual void DiscardVisualTree()
        {
            if (_hasTemplate)
            {
                if (_elementContentPresenter != null)
                    _elementContentPresenter.Content = null;
            }
            else
            {
                if (_elementContentPresenter != null)
                    _elementContentPresenter.Content = null;
                else
                    RemoveVisualChild(_content);
                RemoveLogicalChild(_content);
            }
        }

        /// <summary>
        /// The guard stops re-entry. VisualChildrenCount calls this method, and adding children may
        /// query that count again while a build is already in progress. The build is marked done
        /// only when BuildVisualTree succeeds.
        /// </summary>
        internal void BuildVisualTreeCore()
        {
            if (_isVisualTreeBuilt || _isBuildingVisualTree)
                return;
            try
            {
                _isBuildingVisualTree = true;
                if (BuildVisualTree())
                    _isVisualTreeBuilt = true;
            }
            finally
            {
                _isBuildingVisualTree = false;
            }
        }

        internal virtual bool BuildVisualTree()
        {
            // With a template, content can only be placed once the template's ContentPresenter
            // exists. Returning false leaves the tree unbuilt, so a later call such as the one
            // from OnApplyTemplate retries it.
            if (_hasTemplate)
            {
                if (_elementContentPresenter != null)
                {
                    _elementContentPresenter.Content = _content;
                    return true;
                }
                return false;
            }
            // Without a template, the content becomes a direct visual child unless a
            // rounded-corner presenter is in use. In both cases it stays this control's logical
            // child.
            if (_elementContentPresenter != null)
                _elementContentPresenter.Content = _content;
            else
                AddVisualChild(_content);
            AddLogicalChild(_content);
            return true;
        }

        #region Border
        /// <summary>
        /// Identifies the <see cref="BorderAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BorderAlignmentProperty =
            DependencyPropertyEx.Register<C1Border, BorderAlignment>(nameof(BorderAlignment), BorderAlignment.Inner, null, (c, o, n) => c.OnBorderAlignmentChanged());

        private Rect? _borderOuterBounds, _borderInnerBounds;
        internal Rect BorderOuterBounds
        {
            get
            {
                if (_borderOuterBounds == null)
                {
                    _borderOuterBounds = GetBorderArea(BorderThickness, BorderAlignment, this.GetActualWidth(), this.GetActualHeight(), UseLayoutRounding);
                }
                return _borderOuterBounds.Value;
            }
        }

        internal Rect BorderInnerBounds
        {
            get
            {
                if (_borderInnerBounds == null)
                {
                    var r = BorderOuterBounds;
                    // The inner bounds are the outer stroke rectangle shrunk by the thickness on
                    // each side. Inflating by the negated thickness moves every edge inward.
                    r.Inflate(BorderThickness.Opposite());
                    _borderInnerBounds = r;
                }
                return _borderInnerBounds.Value;
            }
        }

        /// <summary>
        /// Returns the rectangle the border stroke is drawn in, relative to this element's layout
        /// box. With Inner the stroke stays inside the box. With Center it straddles the edge, and
        /// with Outer it lies wholly outside. Example: BorderThickness 3 with Center and layout
        /// rounding gives left/top 2 (ceiling of 1.5) and right/bottom 1 (floor of 1.5). A 100x50
        /// box then yields Rect(-2, -2, 103, 53).
        /// </summary>
        internal static Rect GetBorderArea(Thickness borderThickness, BorderAlignment alignment, double width, double height, bool useLayoutRounding)
        {
            Rect border;

            switch (alignment)
            {
                case BorderAlignment.Inner:
                default:
                    border = new Rect(0, 0, width, height);
                    break;
                case BorderAlignment.Center:
                    var left = borderThickness.Left / 2;
                    var top = borderThickness.Top / 2;
                    var right = borderThickness.Right / 2;
                    var bottom = borderThickness.Bottom / 2;
                    // Left/top are rounded up and right/bottom rounded down, so the two halves
                    // still add up to the whole thickness on each axis. Here 2 + 1 = 3, and both
                    // edges land on whole pixels.
                    if (useLayoutRounding)
                    {
                        left = MathEx.Ceiling(left);
                        top = MathEx.Ceiling(top);
                        right = MathEx.Floor(right);
                        bottom = MathEx.Floor(bottom);
                    }
                    border = new Rect(-left, -top, width + left + right, height + top + bottom);
                    break;
                case BorderAlignment.Outer:
                    border = new Rect(-borderThickness.Left, -borderThickness.Top,
                        width + borderThickness.Left + borderThickness.Right,
                        height + borderThickness.Top + borderThickness.Bottom);
                    break;
            }

            return border;
        }

        //== border margin and layout:
        // We can't use ArrangeOverride in C1Border to adjust border's size as we do in ControlTemplate/Border
        // to achieve "Center" or "Outer" border alignment,
        // because in that case border will be clipped by parent, and we will have to do it as ControlTemplate/Border.
        // So we have to use trick with creating internal (invisible) border in MeasureOverride/ArrangeOverride,
        // and shrink actual border area so that actual "external" border will be places "Center" or "Outer". 
        //==

        private static Thickness GetBorderMargin(Thickness borderThickness, BorderAlignment alignment, bool useLayoutRounding)
        {
            Thickness margin;

            switch (alignment)
            {
                case BorderAlignment.Inner:
                default:
                    margin = borderThickness;
                    break;
                case BorderAlignment.Center:
                    // Mirrors the Center case of GetBorderArea and must stay in step with it. The
                    // margin is the part of the stroke that falls inside the box. Example:
                    // thickness 3 with rounding gives a margin of 1 on left/top (3 - 2) and 2 on
                    // right/bottom (3 - 1). Without rounding the margin is 1.5 on every side.
                    var left = borderThickness.Left / 2;
                    var top = borderThickness.Top / 2;
                    var right = borderThickness.Right / 2;
                    var bottom = borderThickness.Bottom / 2;
                    if (useLayoutRounding)
                    {
                        left = MathEx.Ceiling(left);
                        top = MathEx.Ceiling(top);
                        right = MathEx.Floor(right);
                        bottom = MathEx.Floor(bottom);
                    }
                    // Inner keeps the full thickness as margin, and Outer gives an empty one.
                    // Measure and arrange both subtract this margin, so the drawn stroke never
                    // overlaps the arranged content.
                    margin = new Thickness(borderThickness.Left - left, borderThickness.Top - top,
                        borderThickness.Right - right, borderThickness.Bottom - bottom);
                    break;
                case BorderAlignment.Outer:
                    // With Outer the whole stroke is drawn outside the layout box, so content gets
                    // the full box and no margin is reserved.
                    margin = new Thickness();
                    break;
            }

            return margin;
        }

        // We need it because if there are rounded corners, we need to clip background to the inner border,
        // so in that case we need to create ContentPresenter element and manually clip it according to the BorderThickness and Corners.

        private bool NeedsClippingBackground
        {
            // Any non-zero corner radius needs the background clipped to the inner path and the
            // child hosted in a clippable presenter.
            get { return CornerRadius != new CornerRadius(); }
        }
        #endregion //Border
        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        /// <returns>
        /// The number of visual child elements for this element.
        /// </returns>
        protected override int VisualChildrenCount
        {
            get
            {
                // Builds the tree lazily, so WPF sees the content child when it first walks the
                // visuals even before any layout pass.
                BuildVisualTreeCore();
                if (_hasTemplate)
                    return base.VisualChildrenCount;
                return _elementContentPresenter == null && _content == null ? 0 : 1;
            }
        }

        /// <summary>
        /// Provides the ability to derived classes to
        /// internally add a logical child element.
        /// </summary>
        public void AddLogicalChildInternal(object child)
        {
            AddLogicalChild(child);
        }

        /// <summary>
        /// Removes a logical child and invalidates
        /// the parent element's measure.
        /// </summary>
        public void RemoveLogicalChildInternal(object child)
        {
            RemoveLogicalChild(child);
        }

        /// <summary>
        /// When implemented in a derived class, returns class-specific <see cref="T:System.Windows.Media.Visual" />
        /// child at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in
        /// the collection.</param>
        /// <returns>
        /// The requested <see cref="T:System.Windows.Media.Visual" /> child of the parent element.
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            if (_hasTemplate)
                return base.GetVisualChild(index);
            // Without a template there is at most one child, so the index is not consulted.
            return _elementContentPresenter ?? _content;
        }

        /// <summary>
        /// Returns an enumerator of any content hosted directly inside this border.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                return GetLogicalChildren().GetEnumerator();
            }
        }

        private IEnumerable GetLogicalChildren()
        {
            if (_content != null)
                yield return _content;
        }

        /// <summary>
        /// Implements basic measure-pass layout system behavior for Border.
        /// </summary>
        /// <param name="availableSize">The available size that parent can give to the child.
        /// This is soft constraint. Child can be larger than available size.</param>
        /// <returns>The Border's desired size. In case of parent can give to it more space than Border desires,
        /// it will be aligned inside parent</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (_hasTemplate)
                return base.MeasureOverride(availableSize);

            // The border's internal margin is subtracted before the content is measured, and added
            // back to the result. Infinite sizes pass through unchanged so that size-to-content
            // still works. The result is clamped between 0 and the available size.
            var margin = GetBorderMargin(BorderThickness, BorderAlignment, UseLayoutRounding);

            var insideAvailable = new Size(
                DoubleEx.IsFinite(availableSize.Width) ? Math.Max(0d, availableSize.Width - margin.Left - margin.Right) : availableSize.Width,
                DoubleEx.IsFinite(availableSize.Height) ? Math.Max(0d, availableSize.Height - margin.Top - margin.Bottom) : availableSize.Height);

            var insideDesired = GetInsideMeasureSize(insideAvailable, double.IsFinite(insideAvailable.Width), double.IsFinite(insideAvailable.Height));

            return new Size(
                MathEx.Between(0d, availableSize.Width, insideDesired.Width + margin.Left + margin.Right, true),
                MathEx.Between(0d, availableSize.Height, insideDesired.Height + margin.Top + margin.Bottom, true));
        }

        /// <summary>
        /// Implements basic arrange-pass layout system behavior for Border.
        /// </summary>
        /// <param name="finalSize">The size reserved for this element by the
        /// parent's layout.</param>
        /// <returns>The actual size that is used for rendering.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_hasTemplate)
                return base.ArrangeOverride(finalSize);

            var margin = GetBorderMargin(BorderThickness, BorderAlignment, UseLayoutRounding);

            // The content is arranged inside the rectangle left after removing the border margin.
            // Sizes are clamped at 0 when the border is larger than finalSize.
            LayoutInside(new Rect(margin.Left, margin.Top,
                Math.Max(0d, finalSize.Width - (margin.Left + margin.Right)),
                Math.Max(0d, finalSize.Height - (margin.Top + margin.Bottom))));

            return finalSize;
        }

        /// <summary>
        /// Called when the size of a layout element changes.
        /// </summary>
        /// <param name="sizeInfo">Provides old and new size information if either the
        /// <see cref="P:System.Windows.FrameworkElement.ActualWidth" /> or
        /// <see cref="P:System.Windows.FrameworkElement.ActualHeight" /> property changes.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            OnSizeChanged();

            this.InvalidateDrawing();
        }

        internal virtual void OnContentBoundsChanged() { }

        internal virtual void OnSizeChanged()
        {
            // Every cached rectangle depends on ActualWidth/ActualHeight, so all of them are
            // dropped on resize. They are recomputed on next access.
            _borderOuterBounds = null;
            _borderInnerBounds = null;
            InvalidateContentBounds();
        }

        internal Rect ContentBounds
        {
            get
            {
                if (_contentBounds == null)
                {
                    var r = BorderInnerBounds;
                    // The content area is the inner border area shrunk further by ContentPadding.
                    r.Inflate(ContentPadding.Opposite());
                    _contentBounds = r;
                }
                return _contentBounds.Value;
            }
        }

        private void InvalidateContentBounds()
        {
            _contentBounds = null;
            OnContentBoundsChanged();
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.Render" /> event occurs.
        /// </summary>
        /// <param name="drawingContext">An object used to draw custom content.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // The stroke is skipped entirely when every side is zero. Negative corner radii are
            // clamped to 0 before drawing.
            if (BorderThickness.IsZero() == false)
                drawingContext.DrawBorder(BorderOuterBounds, ActualBorderBrush, BorderThickness, CornerRadius.Max(0));

            var contentClip = NeedsClippingBackground ? DrawingContextEx.GetBorderInnerPath(this.BorderOuterBounds, this.BorderThickness, this.CornerRadius) : null;

            // Background and custom content are painted only when the area inside the stroke has
            // positive width and height. A border thicker than the element therefore draws just
            // its stroke.
            if (BorderInnerBounds.Width > 0 && BorderInnerBounds.Height > 0)
            {
                using (drawingContext.Push(null, contentClip))
                    OnRenderBackground(drawingContext, BorderInnerBounds);
                // Custom content is clipped to ContentBounds, so a derived OnRenderContent cannot
                // paint over the padding or the border.
                if (NeedsRenderContent && ContentBounds.Width > 0 && ContentBounds.Height > 0)
                {
                    var contentArea = new RectangleGeometry(ContentBounds);
                    using (drawingContext.Push(null, contentArea))
                        OnRenderContent(drawingContext, ContentBounds);
                }
            }

            if (_elementContentPresenter != null)
            {
                // When corners are rounded, the content presenter is clipped to a path that
                // follows the inner edge of the border. Each corner radius is reduced by half the
                // adjacent stroke thickness and clamped at zero. Every point is then shifted up
                // and left by ContentPadding, because the presenter's own origin sits inside the
                // padding.
                if (CornerRadius != new CornerRadius(0.0))
                {
                    Func<Point, Point> deflatedPoint = (p) => new Point(p.X - ContentPadding.Left, p.Y - ContentPadding.Top);
                    // The clip is built in presenter coordinates but sized to the presenter plus
                    // its padding on both sides. Example: a presenter 80 wide with padding 10 left
                    // and right gives a clip figure 100 wide that starts at x = -10.
                    double actualWidth = _elementContentPresenter.ActualWidth + ContentPadding.Left + ContentPadding.Right;
                    double actualHeight = _elementContentPresenter.ActualHeight + ContentPadding.Top + ContentPadding.Bottom;
                    StreamGeometry contentPresenterStreamGeometry = new StreamGeometry();
                    using (StreamGeometryContext sgc = contentPresenterStreamGeometry.Open())
                    {
                        // The figure starts just after the top-left arc and runs clockwise through
                        // top-right, bottom-right and bottom-left. It closes with the top-left
                        // arc, ending back on this start point.
                        sgc.BeginFigure(deflatedPoint(new Point(CornerRadius.TopLeft - BorderThickness.Left / 2, 0)), true, true);

                        double horizontalRadius = Math.Max(0.0, CornerRadius.TopRight - BorderThickness.Right / 2);
                        double verticalRadius = Math.Max(0.0, CornerRadius.TopRight - BorderThickness.Top / 2);
                        sgc.LineTo(deflatedPoint(new Point(actualWidth - horizontalRadius, 0)), false, true);
                        sgc.ArcTo(deflatedPoint(new Point(actualWidth, CornerRadius.TopRight - BorderThickness.Top / 2)), new Size(verticalRadius, horizontalRadius), 90, false, SweepDirection.Clockwise, false, true);

                        horizontalRadius = Math.Max(0.0, CornerRadius.BottomRight - BorderThickness.Right / 2);
                        verticalRadius = Math.Max(0.0, CornerRadius.BottomRight - BorderThickness.Bottom / 2);
                        sgc.LineTo(deflatedPoint(new Point(actualWidth, actualHeight - verticalRadius)), false, true);
                        sgc.ArcTo(deflatedPoint(new Point(actualWidth - (CornerRadius.BottomRight - BorderThickness.Right / 2), actualHeight)), new Size(verticalRadius, horizontalRadius), 90, false, SweepDirection.Clockwise, false, true);

                        horizontalRadius = Math.Max(0.0, CornerRadius.BottomLeft - BorderThickness.Left / 2);
                        verticalRadius = Math.Max(0.0, CornerRadius.BottomLeft - BorderThickness.Bottom / 2);
                        sgc.LineTo(deflatedPoint(new Point(horizontalRadius, actualHeight)), false, true);
                        sgc.ArcTo(deflatedPoint(new Point(0, actualHeight - (CornerRadius.BottomLeft - BorderThickness.Bottom / 2))), new Size(verticalRadius, horizontalRadius), 90, false, SweepDirection.Clockwise, false, true);

                        horizontalRadius = Math.Max(0.0, CornerRadius.TopLeft - BorderThickness.Left / 2);
                        verticalRadius = Math.Max(0.0, CornerRadius.TopLeft - BorderThickness.Top / 2);
                        sgc.LineTo(deflatedPoint(new Point(0, verticalRadius)), false, true);
                        sgc.ArcTo(deflatedPoint(new Point(CornerRadius.TopLeft - BorderThickness.Left / 2, 0)), new Size(verticalRadius, horizontalRadius), 90, false, SweepDirection.Clockwise, false, true);
                    }
                    // Freezing makes the geometry read-only. A new geometry is built on every
                    // render rather than reused.
                    contentPresenterStreamGeometry.Freeze();
                    this._elementContentPresenter.Clip = contentPresenterStreamGeometry;
                }
                else
                {
                    this._elementContentPresenter.Clip = null;
                }
            }
        }

        /// <summary>
        /// Get padding (internal spacing) between content and border of the control
        /// </summary>
        public virtual Thickness ContentPadding
        {
            get
            {
                return Padding;
            }
        }

        /// <summary>
        /// Indicates all cached padding-related values have to be recalculated.
        /// </summary>
        protected void OnContentPaddingChanged()
        {
            InvalidateContentBounds();
        }

        #region Content Layout

        private Rect? _contentBounds;

        private Brush ActualBackground
        {
            get
            {
                // A null cache is refilled from Background on each access. OnBackgroundChanged
                // resets it.
                if (_actualBackground == null)
                    _actualBackground = this.Background;
                return _actualBackground;
            }
        }
        private Brush _actualBackground;
        private Brush ActualBorderBrush
        {
            get
            {
                if (_actualBorderBrush == null)
                    _actualBorderBrush = this.BorderBrush;
                return _actualBorderBrush;
            }
        }
        private Brush _actualBorderBrush;
        #endregion //Content Layout

        /// <summary>
        /// Gets size needed for content inside border.
        /// </summary>
        protected virtual Size GetInsideMeasureSize(Size insideAvailableSize, bool exactWidth, bool exactHeight)
        {
            var contentPadding = ContentPadding;
            var contentAvailableSize = new Size(
                DoubleEx.IsFinite(insideAvailableSize.Width) ? Math.Max(0d, insideAvailableSize.Width - contentPadding.Left - contentPadding.Right) : insideAvailableSize.Width,
                DoubleEx.IsFinite(insideAvailableSize.Height) ? Math.Max(0d, insideAvailableSize.Height - contentPadding.Top - contentPadding.Bottom) : insideAvailableSize.Height);

            var contentDesired = GetContentMeasureSize(contentAvailableSize, exactWidth, exactHeight);

            return new Size(
                contentDesired.Width + contentPadding.Left + contentPadding.Right,
                contentDesired.Height + contentPadding.Top + contentPadding.Bottom);
        }

        /// <summary>
        /// Gets size of content area inside Border.
        /// </summary>
        protected virtual Size GetContentMeasureSize(Size contentAvailableSize, bool exactWidth, bool exactHeight)
        {
            // The rounded-corner presenter is measured in place of the bare content whenever it is
            // present. An empty border reports zero content size.
            var content = _elementContentPresenter ?? _content;
            if (content == null)
                return new Size(0d, 0d);
            return content.GetMeasureSize(contentAvailableSize, true, true);
        }

        /// <summary>
        /// Layouts Content presenter inside area within borders.
        /// </summary>
        protected virtual void LayoutInside(Rect insideFinalSize)
        {
            LayoutContent(insideFinalSize.Inset(ContentPadding));
        }

        /// <summary>
        /// Layouts Content presenter in content area within borders and paddings.
        /// </summary>
        protected virtual void LayoutContent(Rect contentFinalSize)
        {
            var content = _elementContentPresenter ?? _content;
            if (content != null)
                content.Arrange(contentFinalSize);
        }

        /// <summary>
        /// Called when background area is rendered.
        /// </summary>
        protected virtual void OnRenderBackground(DrawingContext drawingContext, Rect backgroundArea)
        {
            drawingContext.DrawRectangle(ActualBackground, null, backgroundArea);
        }

        /// <summary>
        /// Indicates if content area is rendered.
        /// </summary>
        protected virtual bool NeedsRenderContent
        {
            get { return false; }
        }

        /// <summary>
        /// Called when content area is rendered.
        /// </summary>
        protected virtual void OnRenderContent(DrawingContext drawingContext, Rect contentArea)
        {
            return;
        }

        // it is interested if user provide own Template, so no need to take care about visual tree building
        private static void OnTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as C1Border).OnTemplateChanged(e.OldValue, e.NewValue);
        }

        private void OnTemplateChanged(object oldValue, object newValue)
        {
            DiscardVisualTreeCore();
            // The tree is torn down while _hasTemplate still describes how it was built. Only then
            // is the flag switched to the new template state.
            _hasTemplate = Template != null;
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Controls.Border.Background" /> property value changes.
        /// </summary>
        protected override void OnBackgroundChanged()
        {
            _actualBackground = null;
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Called when <see cref="P:System.Windows.Controls.Control.Padding" /> is changed.
        /// </summary>
        protected override void OnPaddingChanged()
        {
            InvalidateContentBounds();
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Called when <see cref="P:System.Windows.Controls.Border.BorderThickness" /> is changed.
        /// </summary>
        protected override void OnBorderThicknessChanged()
        {
            // The border thickness changes the cached bounds and the margin, so both a remeasure
            // and a redraw are needed.
            InvalidateContentBounds();
            _borderInnerBounds = null;
            _borderOuterBounds = null;
            InvalidateMeasure();
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Controls.Border.BorderBrush" /> property value changes.
        /// </summary>
        protected override void OnBorderBrushChanged()
        {
            _actualBorderBrush = null;
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Controls.Border.CornerRadius" /> property value changes.
        /// </summary>
        protected override void OnCornerRadiusChanged()
        {
            // With no template, the child is hosted directly while corners are square. A
            // ContentPresenter is put in between only when corners are rounded, so it can carry
            // the clip. This swap keeps exactly one visual child, either the presenter or the
            // content. Content is detached from the old presenter before that presenter is
            // dropped.
            if (!_hasTemplate)
            {
                if (!NeedsClippingBackground && _elementContentPresenter != null)
                {
                    RemoveVisualChild(_elementContentPresenter);
                    _elementContentPresenter.Content = null;
                    _elementContentPresenter = null;
                    AddVisualChild(_content);
                }
                if (NeedsClippingBackground && _elementContentPresenter == null)
                {
                    RemoveVisualChild(_content);
                    _elementContentPresenter = new ContentPresenter();
                    AddVisualChild(_elementContentPresenter);
                    _elementContentPresenter.Content = _content;
                }
            }
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Invoked when the <see cref="BorderAlignmentProperty"/> is changed.
        /// </summary>
        protected virtual void OnBorderAlignmentChanged()
        {
            // The alignment moves the stroke rectangle, and with it the inner and content bounds.
            // The layout margin changes too, yet only a redraw is requested here.
            InvalidateContentBounds();
            _borderInnerBounds = null;
            _borderOuterBounds = null;
            this.InvalidateDrawing();
        }
    }
}
