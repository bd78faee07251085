/*
 * Draws a cell's text directly onto the drawing context with a cached FormattedText, instead of
 * hosting a text element, whenever the cell has non-blank Text and no Content. Layout values are
 * kept in nullable fields and computed lazily on first read: FormattedText, then TextWidth and
 * TextHeight, then ActualTextBounds and TextStartingPoint. The property change handlers and the
 * size, bounds, font, foreground and flow direction hooks clear only the caches their input feeds,
 * then request a redraw or a new measure. The next render or measure rebuilds whatever was
 * cleared. A lazily created theme is held for the control and disposed with it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a <see cref="GridCellView"/> for displaying a single-line or multi-line text.
    /// </summary>
    [C1Control(GenerateTheme = true)]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class GridTextCellView : GridCellView
    {
        #region ctor

        static GridTextCellView()
        {
            // Points DefaultStyleKey at this type so WPF looks up the theme style keyed by
            // GridTextCellView instead of the base cell style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GridTextCellView), new FrameworkPropertyMetadata(typeof(GridTextCellView)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridTextCellView"/> class.
        /// </summary>
        public GridTextCellView()
        {
            // Wrapping the lookup in Lazy defers ThemeEx.ForContext until Theme is first read, so
            // a cell that never uses its theme never creates one.
            _getThemeFunc = new Lazy<ThemeEx>(() => ThemeEx.ForContext(this));
            SA3.LicenseHelper.Validate(typeof(GridTextCellView), this);
        }

        #endregion

        #region ** UI Life Cycle

        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Called when the visual tree containing this object has changed, invoke 
        /// base.OnApplyTemplate followed by application logic
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IsUIInitialized = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                    // The theme is disposed only if it was actually created; checking
                    // IsValueCreated first avoids building a theme just to dispose it.
                    if (_getThemeFunc != null && _getThemeFunc.IsValueCreated)
                    {
                        _getThemeFunc.Value.Dispose();
                    }
                    _getThemeFunc = null;
                }
            }
            // The base Dispose is called on every pass, also after an earlier dispose, so it runs
            // its own IsDisposed check.
            base.Dispose(disposing);
        }

        #endregion

        #region Options

        /// <summary>
        /// Gets or sets the text to display in the <see cref="GridCellView"/>.
        /// </summary>
        [C1DependencyProperty(OnChangedNeedsValues = true)]
        private string _text;

        /// <summary>
        /// Gets or sets the margin between the cell content and the text.
        /// </summary>
        [C1DependencyProperty(OnChangedNeedsValues = true)]
        private Thickness _textMargin;

        /// <summary>
        /// Gets or sets the horizontal alignment of the text inside the cell.
        /// </summary>
        [C1DependencyProperty]
        private HorizontalAlignment _horizontalTextAlignment;

        /// <summary>
        /// Gets or sets the vertical alignment of the text inside the cell.
        /// </summary>
        [C1DependencyProperty]
        private VerticalAlignment _verticalTextAlignment;

        partial void OnTextChanged(string oldValue, string newValue)
        {
            // invalidate layout
            _textStartingPoint = null;
            _formattedText = null;
            _textWidth = null;
            // Height is cleared only when the old or the new text has a line break, so a change
            // from one single-line text to another reuses the cached height. The width and the
            // formatted text are always rebuilt.
            if (oldValue?.Contains('\n') == true || newValue?.Contains('\n') == true)
            {
                _textHeight = null;
            }
            // InvalidateMeasure is needed because MeasureOverride adds TextWidth and TextHeight to
            // the desired size when the available size is not finite.
            InvalidateMeasure();
            this.InvalidateDrawing();
        }

        partial void OnTextMarginChanged(Thickness oldValue, Thickness newValue)
        {
            // The caches are cleared before the equality check, so even a same-value notification
            // recomputes bounds and position on next use; only the redraw is skipped.
            _textStartingPoint = null;
            _actualTextBounds = null;
            if (oldValue == newValue)
            {
                return;
            }
            this.InvalidateDrawing();
        }

        partial void OnHorizontalTextAlignmentChanged()
        {
            // Alignment affects only where text starts, not its size, so the formatted text and
            // its metrics stay cached.
            _textStartingPoint = null;
            this.InvalidateDrawing();
        }

        partial void OnVerticalTextAlignmentChanged()
        {
            _textStartingPoint = null;
            this.InvalidateDrawing();
        }

        #endregion

        #region Members

        private Rect? _actualTextBounds;

        private Point? _textStartingPoint;

        /// <summary>
        /// FlowDirection is passed into the FormattedText constructor, so every text-derived cache
        /// is dropped along with the starting point.
        /// </summary>
        protected override void OnFlowDirectionChanged()
        {
            // invalidate layout
            _textStartingPoint = null;
            _formattedText = null;
            _textWidth = null;
            _textHeight = null;
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Foreground is baked into FormattedText when it is built, but width, height and position
        /// do not depend on the brush, so only the formatted text is rebuilt.
        /// </summary>
        protected override void OnForegroundChanged()
        {
            // invalidate visuals
            _formattedText = null;
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Font family, style, weight, stretch and size all go into the Typeface and size of
        /// FormattedText, so the text and both of its measured dimensions are rebuilt.
        /// </summary>
        protected override void OnFontChanged()
        {
            // invalidate layout
            _formattedText = null;
            _textWidth = null;
            _textHeight = null;
            this.InvalidateDrawing();
        }

        internal override void OnSizeChanged()
        {
            base.OnSizeChanged();
            // ActualTextBounds derives from ContentBounds, so a size change must drop it and the
            // starting point that is computed from it.
            _actualTextBounds = null;
            _textStartingPoint = null;
        }

        internal override void OnContentBoundsChanged()
        {
            _actualTextBounds = null;
            _textStartingPoint = null;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only ContentPadding is handled here; every other property name falls through to the
            // default branch after the base handling.
            switch (propertyName)
            {
                case nameof(ContentPadding):
                    _actualTextBounds = null;
                    _textStartingPoint = null;
                    this.InvalidateDrawing();
                    break;
                default:
                    break;
            }
        }

        private Rect ActualTextBounds
        {
            get
            {
                // Example: ContentBounds (0,0,100,20) with TextMargin (4,2,4,2) gives left 4, top
                // 2, right 96, bottom 18, so Rect(4,2,92,16). When margins exceed the content, as
                // with width 6 and side margins of 4, right minus left is -2 and Math.Max clamps
                // the width to 0 so Rect never receives a negative size.
                if (!_actualTextBounds.HasValue)
                {
                    var left = ContentBounds.Left + TextMargin.Left;
                    var top = ContentBounds.Top + TextMargin.Top;
                    var right = ContentBounds.Right - TextMargin.Right;
                    var bottom = ContentBounds.Bottom - TextMargin.Bottom;
                    var width = Math.Max(0, right - left);
                    var height = Math.Max(0, bottom - top);
                    _actualTextBounds = new Rect(left, top, width, height);
                }

                return _actualTextBounds.Value;
            }
        }

        private Point TextStartingPoint
        {
            get
            {
                if (!_textStartingPoint.HasValue)
                {
                    var left = ActualTextBounds.Left;
                    var top = ActualTextBounds.Top;
                    var hAlign = HorizontalTextAlignment;
                    var vAlign = VerticalTextAlignment;

                    // With bounds left 4, width 92 and TextWidth 40, Center gives 4 + (92 - 40) /
                    // 2 = 30 and Right gives 96 - 40 = 56. Any other alignment keeps the left edge
                    // at 4, and text wider than the bounds starts left of them and is cut by the
                    // clip in OnRenderContent.
                    if (hAlign == HorizontalAlignmentEx.Center)
                    {
                        left = ActualTextBounds.Left + (ActualTextBounds.Width - TextWidth) / 2d;
                    }
                    else if (hAlign == HorizontalAlignmentEx.Right)
                    {
                        left = ActualTextBounds.Right - TextWidth;
                    }

                    // Vertical placement follows the same rule with TextHeight and the bounds' top
                    // and bottom; any value other than Center or Bottom keeps the top edge.
                    if (vAlign == VerticalAlignmentEx.Center)
                    {
                        top = ActualTextBounds.Top + (ActualTextBounds.Height - TextHeight) / 2d;
                    } else if (vAlign == VerticalAlignmentEx.Bottom)
                    {
                        top = ActualTextBounds.Bottom - TextHeight;
                    }

                    _textStartingPoint = new Point(left, top);
                }

                return _textStartingPoint.Value;
            }
        }

        private FormattedText FormattedText
        {
            get
            {
                if (_formattedText == null)
                {
                    // The constructor takes the text, CurrentUICulture, FlowDirection, a Typeface
                    // from the four font properties, FontSize and Foreground. It is reached only
                    // after MeasureOverride or NeedsRenderContent has confirmed Text is non-blank,
                    // so a null Text is never passed in.
                    _formattedText = new FormattedText(Text, CultureInfo.CurrentUICulture, FlowDirection, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground);
                }

                return _formattedText;
            }
        }

        private FormattedText _formattedText;

        private double TextHeight
        {
            get
            {
                if (!_textHeight.HasValue)
                {
                    // FormattedText.Height covers every line of the text, which is why only texts
                    // with line breaks force it to be recomputed.
                    _textHeight = FormattedText.Height;
                }

                return _textHeight.Value;
            }
        }

        private double? _textHeight;

        private double TextWidth
        {
            get
            {
                if (!_textWidth.HasValue)
                {
                    // WidthIncludingTrailingWhitespace is used so trailing spaces count toward the
                    // width used for right and center alignment.
                    _textWidth = FormattedText.WidthIncludingTrailingWhitespace;
                }

                return _textWidth.Value;
            }
        }

        private double? _textWidth;

        protected override Size MeasureOverride(Size availableSize)
        {
            var measuredSize = base.MeasureOverride(availableSize);

            // Text only adds to the measured size when it is non-blank, there is no Content, and
            // SizeEx.IsFinite reports the available size as not finite. Example: base 10x4,
            // margins (4,2,4,2) and text 40x16 give Min(available width, 10+8+40 = 58) by
            // Min(available height, 4+4+16 = 24), so a finite dimension still caps the result.
            if (!string.IsNullOrWhiteSpace(Text) && Content == null && !SizeEx.IsFinite(availableSize))
            {
                measuredSize = new Size(
                    Math.Min(availableSize.Width, measuredSize.Width + TextMargin.Left + TextMargin.Right + TextWidth),
                    Math.Min(availableSize.Height, measuredSize.Height + TextMargin.Top + TextMargin.Bottom + TextHeight));
            }

            return measuredSize;
        }

        /// <summary>
        /// Content takes precedence: when Content is set, the text is neither measured nor drawn.
        /// </summary>
        protected override bool NeedsRenderContent => !string.IsNullOrWhiteSpace(Text) && Content == null;

        protected override void OnRenderContent(DrawingContext drawingContext, Rect contentArea)
        {
            base.OnRenderContent(drawingContext, contentArea);

            // The ActualTextBounds rectangle is pushed for the outer block so text that overflows
            // its bounds is cut off. Leaving each using block releases what it pushed.
            using (DrawingContextEx.Push(drawingContext, null, new RectangleGeometry(ActualTextBounds), null , 1d))
            {
                Transform transform = new TranslateTransform(TextStartingPoint.X, TextStartingPoint.Y);

                if (this.IsRTL())
                {
                    // FormattedText does not support reading order, it does not measure appropriately
                    var group = new TransformGroup();
                    // TransformGroup applies its children in order, so the text is first mirrored
                    // about x = 0 and then moved to the starting point.
                    group.Children.Add(new ScaleTransform(-1, 1));
                    group.Children.Add(transform);
                    transform = group;
                }

                using (DrawingContextEx.Push(drawingContext, transform, null, null, 1d))
                {
                    // The text is drawn at the origin because the pushed transform already carries
                    // the starting point, along with the mirror for right-to-left layout.
                    drawingContext.DrawText(FormattedText, new Point());
                }
            }
        }

        internal ThemeEx Theme => _getThemeFunc.Value;

        /// <summary>
        /// This is set to null during Dispose, after the theme has been disposed if it was ever
        /// created.
        /// </summary>
        private Lazy<ThemeEx> _getThemeFunc;
        #endregion
    }
}
