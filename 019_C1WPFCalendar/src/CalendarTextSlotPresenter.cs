/*
 * Draws a single string inside a calendar slot's content area, using a WPF FormattedText built
 * from Text and the inherited font, flow-direction and foreground settings. The FormattedText and
 * its measured width and height are cached in fields and rebuilt lazily. Each property-change
 * handler clears the caches its property affects and requests a redraw, and text changes also
 * request a new measure. Measuring reports the text size plus TextMargin, while rendering aligns
 * the text inside the margins, clips to that box and mirrors it for right-to-left layout.
 */
using System;
using System.Windows;
using System.Windows.Media;
using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    /// <summary>
    /// Presents the text content of a <see cref="CalendarSlotInfo"/>.
    /// </summary>
    [C1ControlAttribute(GenerateTheme = true, CheckLicense = false)]
    public class CalendarTextSlotPresenter : CalendarSlotPresenter
    {
        /// <summary>
        /// Cached layout of Text; null means it is rebuilt on the next read of the FormattedText
        /// property. The two nullable sizes below cache its measurements the same way.
        /// </summary>
        private FormattedText _formattedText;
        private double? _textHeight;
        private double? _textWidth;
        #region DepProperties

        #region public partial void OnTextChanged(string oldValue, string newValue)

        /// <summary>
        /// Registered with a null default; a change clears the cached text and width and
        /// re-measures, because the text decides the desired size.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyPropertyEx.Register<CalendarTextSlotPresenter, string>(nameof(Text), (string)null,
             null,
             (c, o, n) => c.OnTextChanged(),
             null, false);

        /// <summary>
        /// Gets or sets the text to display.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private void OnTextChanged()
        {
            _formattedText = null;
            _textWidth = null;

            InvalidateMeasure();
            ViewEx.InvalidateDrawing(this);
        }
        #endregion

        #region public partial void OnHorizontalTextAlignmentChanged()

        public static readonly DependencyProperty HorizontalTextAlignmentProperty = DependencyPropertyEx.Register<CalendarTextSlotPresenter, HorizontalAlignment>(nameof(HorizontalTextAlignment), HorizontalAlignmentEx.Center,
             null,
             (c, o, n) => c.OnHorizontalTextAlignmentChanged(),
             null, false);

        /// <summary>
        /// Gets or sets the horizontal alignment of the text.
        /// </summary>
        public HorizontalAlignment HorizontalTextAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }

        /// <summary>
        /// Alignment only moves the text inside the already measured box, so no cache is cleared
        /// and no re-measure is requested, only a redraw.
        /// </summary>
        private void OnHorizontalTextAlignmentChanged()
        {
            ViewEx.InvalidateDrawing(this);
        }
        #endregion

        #region public partial void OnVerticalTextAlignmentChanged()

        public static readonly DependencyProperty VerticalTextAlignmentProperty = DependencyPropertyEx.Register<CalendarTextSlotPresenter, VerticalAlignment>(nameof(VerticalTextAlignment), VerticalAlignmentEx.Center,
             null,
             (c, o, n) => c.OnVerticalTextAlignmentChanged(),
             null, false);

        /// <summary>
        /// Gets or sets the vertical alignment of the text.
        /// </summary>
        public VerticalAlignment VerticalTextAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalTextAlignmentProperty); }
            set { SetValue(VerticalTextAlignmentProperty, value); }
        }

        private void OnVerticalTextAlignmentChanged()
        {
            ViewEx.InvalidateDrawing(this);
        }
        #endregion

        #region public partial void OnTextMarginChanged(Thickness oldValue, Thickness newValue)

        public static readonly DependencyProperty TextMarginProperty = DependencyPropertyEx.Register<CalendarTextSlotPresenter, Thickness>(nameof(TextMargin), default,
             null,
             (c, o, n) => c.OnTextMarginChanged(),
             null, false);

        /// <summary>
        /// Gets or sets the margin around the text.
        /// </summary>
        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

        private void OnTextMarginChanged()
        {
            ViewEx.InvalidateDrawing(this);
        }
        #endregion
        #endregion DepProperties

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarTextSlotPresenter"/> class.
        /// </summary>
        public CalendarTextSlotPresenter()
        {
            // ThemeEx.ForContext(this) runs only on the first read of Theme, and Dispose checks
            // IsValueCreated so a theme that was never read is never built.
            _getThemeFunc = new Lazy<ThemeEx>(() => ThemeEx.ForContext(this));
        }

        static CalendarTextSlotPresenter()
        {
            // Makes WPF look up the default style keyed by this type rather than the base
            // presenter's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CalendarTextSlotPresenter), new FrameworkPropertyMetadata(typeof(CalendarTextSlotPresenter)));
        }
        #endregion Ctor

        /// <summary>
        /// The foreground brush is baked into the FormattedText, so it must be rebuilt, but glyph
        /// sizes do not change and the cached width and height stay valid.
        /// </summary>
        protected override void OnForegroundChanged()
        {
            _formattedText = null;
            ViewEx.InvalidateDrawing(this);
        }

        /// <summary>
        /// Font and flow direction can change glyph metrics, so all three caches are cleared.
        /// </summary>
        protected override void OnFontChanged()
        {
            _formattedText = null;
            _textWidth = null;
            _textHeight = null;
            ViewEx.InvalidateDrawing(this);
        }

        protected override void OnFlowDirectionChanged()
        {
            _formattedText = null;
            _textWidth = null;
            _textHeight = null;
            ViewEx.InvalidateDrawing(this);
        }

        /// <summary>
        /// Built on first use with the current UI culture and a typeface made from the four font
        /// properties, then reused until a change handler resets the field.
        /// </summary>
        private FormattedText FormattedText =>
            _formattedText ?? (_formattedText = new FormattedText(
                Text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch),
                FontSize,
                Foreground));

        private double TextHeight
        {
            get
            {
                if (!_textHeight.HasValue)
                {
                    _textHeight = FormattedText.Height;
                }

                return _textHeight.Value;
            }
        }

        private double TextWidth
        {
            get
            {
                if (!_textWidth.HasValue)
                {
                    _textWidth = FormattedText.WidthIncludingTrailingWhitespace;
                }

                return _textWidth.Value;
            }
        }

        /// <summary>
        /// Ignores the available size and the exact-size flags and always asks for the text size
        /// plus the margins; for example, text 14 by 16 with a margin of 2 on every side gives 18
        /// by 20.
        /// </summary>
        protected override Size GetContentMeasureSize(Size contentAvailableSize, bool exactWidth, bool exactHeight)
        {
            return new Size(
                // Margins: 
                TextMargin.Left + TextMargin.Right + TextWidth,
                TextMargin.Top + TextMargin.Bottom + TextHeight);
        }

        /// <summary>
        /// Text made only of whitespace, or a non-null Content, skips this drawing.
        /// </summary>
        protected override bool NeedsRenderContent => !string.IsNullOrWhiteSpace(Text) && Content == null;

        protected override void OnRenderContent(DrawingContext drawingContext, Rect contentArea)
        {
            double contentLeft = contentArea.Left + TextMargin.Left,
                contentTop = contentArea.Top + TextMargin.Top,
                contentRight = contentArea.Right - TextMargin.Right,
                contentBottom = contentArea.Bottom - TextMargin.Bottom;

            // The drawing box is contentArea shrunk by TextMargin; its width and height are
            // clamped at zero when the margins are larger than the area.
            double contentWidth = Math.Max(0, contentRight - contentLeft),
                contentHeight = Math.Max(0, contentBottom - contentTop);

            double textX = contentLeft, textY = contentTop;

            // Horizontal align:
            HorizontalAlignment hAlign = HorizontalTextAlignment;
            VerticalAlignment vAlign = VerticalTextAlignment;
            // Values other than Center and Right keep textX at the left edge. Example: an area 0
            // to 100 wide, margins of 4 and TextWidth 30 give contentLeft 4 and contentWidth 92,
            // so Center puts textX at 4 + (92 - 30) / 2 = 35 and Right puts it at 96 - 30 = 66.
            // Text wider than the box starts before the left edge.
            if (hAlign == HorizontalAlignmentEx.Center)
            {
                // Calculate TextX

                textX = contentLeft + (contentWidth - TextWidth) / 2;
            }
            else if (hAlign == HorizontalAlignmentEx.Right)
            {
                // Calculate TextX

                textX = contentRight - TextWidth;
            }

            // Vertical align:

            if (vAlign == VerticalAlignmentEx.Center)
            {
                // Vertical placement follows the same rule with TextHeight; values other than
                // Center and Bottom leave textY at the top edge.
                textY = contentTop + (contentHeight - TextHeight) / 2;
            }
            else if (vAlign == VerticalAlignmentEx.Bottom)
            {
                textY = contentBottom - TextHeight;
            }

            // Clipping to the margin box hides any part of the text that overflows after
            // alignment; the final Pop removes this clip.
            drawingContext.PushClip(new RectangleGeometry(new Rect(contentLeft, contentTop, contentWidth, contentHeight)));

            if (this.IsRTL())
            {
                // When IsRTL - the text is already reversed, so it is mirrored back here.

                drawingContext.PushTransform(new ScaleTransform(-1, 1));
                // The scale negates x, so the origin -textX lands back at textX while the glyphs
                // are mirrored; the inner Pop removes only this transform before the clip is
                // popped.
                drawingContext.DrawText(FormattedText, new Point(-textX, textY));
                drawingContext.Pop();
            }
            else
            {
                drawingContext.DrawText(FormattedText, new Point(textX, textY));
            }

            drawingContext.Pop();
        }

        #region Overrides

        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// The assert expects the template to be applied at most once while the flag is set;
        /// Dispose clears the flag again.
        /// </summary>
        public override void OnApplyTemplate()
        {
            System.Diagnostics.Debug.Assert(!IsUIInitialized);

            base.OnApplyTemplate();

            IsUIInitialized = true;
        }

        private Lazy<ThemeEx> _getThemeFunc;

        /// <summary> 
        /// Gets the <see cref="ThemeEx" /> for this control instance.
        /// </summary>
        internal ThemeEx Theme
        {
            get
            {
                return _getThemeFunc.Value;
            }
        }

        /// <summary>
        /// Cleanup is skipped when IsDisposed is already true and runs only for explicit disposal;
        /// only a theme that was actually created is disposed, the field is then dropped, and the
        /// base Dispose is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Cleanup UI
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    // Dispose managed resources.
                    if (_getThemeFunc != null && _getThemeFunc.IsValueCreated)
                    {
                        _getThemeFunc.Value.Dispose();
                    }
                    _getThemeFunc = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion Overrides
    }
}
