/*
 * Maps the pane's appearance and thumbnail-view dependency properties onto internal fields and
 * onto the drawing objects that render pages and thumbnails. It also shows the print dialog and
 * turns its result into the range, direction and page size used for printing. Each brush or layout
 * property has three parts: a public wrapper over GetValue/SetValue, a static change callback that
 * casts the dependency object to FlexViewerPane, and an internal setter. The internal setter
 * stores the value, updates the viewer, panel or thumb elements, repaints where needed and raises
 * PropertyChanged under the public name. AllowThumbView, ThumbViewMode and ThumbViewActive work
 * together to decide when the thumbnail view replaces the page view.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Printing;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.WPF.DxToolkit;
using C1.Util.DX;
using C1.Document;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Represents a control which displays multi-paged formatted documents
    /// including features like pagination, zooming, text searching, printing,
    /// bookmark generation for PDF export.
    /// </summary>
    /// <remarks>
    /// <para>This control can be used to display documents
    /// when they are set as the document of <see cref="FlexViewerPane"/>.</para>
    /// <para>See also the 'FlexViewer' sample application that demonstrates the usage of this class.
    /// It is located in the Samples subdirectory of your installation directory.</para>
    /// </remarks>
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        #region Internal methods
        // shows print settings dialog, initializes print settings, returns false if print canceled.
        private bool ShowPrintDialog()
        {
            // The dialog starts from the queue and ticket kept from the last confirmed run, so the
            // user's earlier printer and settings are reused. Its default range covers every page,
            // 1 to _pageCount.
            var dlg = new PrintDialog()
            {
                MinPage = 1,
                MaxPage = (uint)_pageCount,
                PrintQueue = _printQueue,
                PrintTicket = _printTicket,
                UserPageRangeEnabled = true,
                PageRangeSelection = PageRangeSelection.UserPages,
                PageRange = new PageRange(1, _pageCount),
            };
            // ShowDialog returns a nullable bool. Null or false counts as a cancel and returns
            // false before any stored print field is touched.
            var res = dlg.ShowDialog();
            if (!res.HasValue || !res.Value)
                return false;
            // Without a user page range, the whole document is printed.
            _printPageFrom = 1;
            _printPageTo = _pageCount;
            if (dlg.PageRangeSelection == PageRangeSelection.UserPages)
            {
                // Only the upper bound is clamped to the page count. For example, 2..50 on a
                // 12-page document becomes 2..12.
                _printPageFrom = dlg.PageRange.PageFrom;
                _printPageTo = dlg.PageRange.PageTo;
                if (_printPageTo > _pageCount)
                    _printPageTo = _pageCount;
            }
            // The chosen queue and ticket are saved so the next call opens with them.
            _printQueue = dlg.PrintQueue;
            var pt = dlg.PrintTicket;
            _printTicket = pt;

            // _printPageDelta is the step between printed pages. It stays +1 unless the ticket
            // asks for reverse order.
            _printPageDelta = 1;
            if (pt.PageOrder.HasValue)
            {
                switch (pt.PageOrder.Value)
                {
                    case PageOrder.Unknown:
                        break;
                    case PageOrder.Standard:
                        break;
                    case PageOrder.Reverse:
                        // Reverse order swaps the bounds and steps backwards. For example, 2..12
                        // becomes from 12 to 2 with a step of -1. Unknown and Standard keep the
                        // ascending range.
                        _printPageDelta = -1;
                        int t = _printPageFrom;
                        _printPageFrom = _printPageTo;
                        _printPageTo = t;
                        break;
                }
            }
            // Without both a media width and a media height, the method returns false, even though
            // the user confirmed the dialog and the range, queue and ticket have already been
            // stored.
            var ms = pt.PageMediaSize;
            if (!ms.Width.HasValue || !ms.Height.HasValue)
                return false;
            // Media size is copied as float in portrait terms. The orientation switch below then
            // swaps it for landscape.
            _printPageWidth = (float)ms.Width.Value;
            _printPageHeight = (float)ms.Height.Value;
            var or = pt.PageOrientation;
            if (or.HasValue)
            {
                // Both landscape orientations swap the sides. For example, a media size of 816 by
                // 1056 becomes 1056 wide by 816 high. Portrait, reverse portrait and a missing
                // orientation keep the media size as given.
                switch (or.Value)
                {
                    case System.Printing.PageOrientation.Portrait:
                    case System.Printing.PageOrientation.ReversePortrait:
                        break;
                    case System.Printing.PageOrientation.Landscape:
                    case System.Printing.PageOrientation.ReverseLandscape:
                        float tmp = _printPageWidth;
                        _printPageWidth = _printPageHeight;
                        _printPageHeight = tmp;
                        break;
                }
            }
            return true;
        }
        #endregion
        #region PageAreaBackground

        /// <summary>
        /// Background brush for page area.
        /// </summary>
        public SolidColorBrush PageAreaBackground
        {
            // The "as" cast yields null when the stored value is not a SolidColorBrush.
            get { return GetValue(PageAreaBackgroundProperty) as SolidColorBrush; }
            set { SetValue(PageAreaBackgroundProperty, value); }
        }

        /// <summary>
        /// A null brush, or one that is not a SolidColorBrush, falls back to def_PageAreaBackColor,
        /// so the internal color always has a value.
        /// </summary>
        private static void OnPageAreaBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).PageAreaBackColor = brush != null ? brush.GetSolidColor() : def_PageAreaBackColor;
        }

        /// <summary>
        /// The page-area color is forced opaque. It is pushed to the page viewer only while
        /// paginated; when not paginated, the viewer's back color comes from PageFillColor instead.
        /// </summary>
        internal Color PageAreaBackColor
        {
            get { return _pageAreaBackColor; }
            set
            {
                // Color is a struct, so raising the alpha changes only this copy. For example,
                // #80FF0000 is stored as #FFFF0000, and the inequality check compares the opaque
                // value.
                if (value.A < 255) value.A = 255;
                if (_pageAreaBackColor != value)
                {
                    _pageAreaBackColor = value;
                    if (_paginated)
                        _pageViewer.BackColor = new ColorF(value);
                    // Notification uses the public brush name, so bindings to PageAreaBackground
                    // refresh even though only the internal color changed.
                    OnPropertyChanged(nameof(PageAreaBackground));
                }
            }
        }
        #endregion
        #region PageBackground

        /// <summary>
        /// Background brush for page.
        /// </summary>
        public SolidColorBrush PageBackground
        {
            get { return GetValue(PageBackgroundProperty) as SolidColorBrush; }
            set { SetValue(PageBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_PageFillColor.
        /// </summary>
        private static void OnPageBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).PageFillColor = brush != null ? brush.GetSolidColor() : def_PageFillColor;
        }

        /// <summary>
        /// The page fill color is forced opaque like the page-area color. It is also baked into
        /// thumbnail images, so a change has to discard those before repainting.
        /// </summary>
        internal Color PageFillColor
        {
            get { return _pageFillColor; }
            set
            {
                // Alpha is raised to 255 on the local copy before comparing, so colors that differ
                // only in transparency count as equal.
                if (value.A < 255) value.A = 255;
                if (_pageFillColor != value)
                {
                    // clear thumb cache
                    ClearThumbsToDraw();
                    _pageFillColor = value;
                    // Thumb images are cleared after the new color is stored, so thumbnails
                    // redrawn later pick up the new fill. Pending thumbs to draw were dropped
                    // first.
                    ClearThumbImages(_thumbPanel.Elements);
                    // When not paginated, the page viewer's background takes the page fill color.
                    // This is the opposite of PageAreaBackColor's condition.
                    if (!_paginated)
                        _pageViewer.BackColor = new ColorF(value);
                    // Only the panel that is currently shown is invalidated: the thumb panel in
                    // thumb view, the page panel otherwise.
                    if (ThumbViewActiveInternal)
                        _thumbPanel.Invalidate();
                    else
                        _pagePanel.Invalidate();
                    OnPropertyChanged(nameof(PageBackground));
                }
            }
        }
        #endregion
        #region LoadingPageForeground

        /// <summary>
        /// Brush used for drawing the 'Loading...' mark on unpaginated preview page.
        /// </summary>
        public SolidColorBrush LoadingPageForeground
        {
            get { return GetValue(LoadingPageForegroundProperty) as SolidColorBrush; }
            set { SetValue(LoadingPageForegroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_LoadingPageForeColor.
        /// </summary>
        private static void OnLoadingPageForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).LoadingPageForeColor = brush != null ? brush.GetSolidColor() : def_LoadingPageForeColor;
        }

        /// <summary>
        /// Unlike the page colors, alpha is kept as given here.
        /// </summary>
        internal Color LoadingPageForeColor
        {
            get { return _loadingPageForeColor; }
            set
            {
                if (_loadingPageForeColor != value)
                {
                    _loadingPageForeColor = value;
                    // The page panel is repainted only while Generating is true. Otherwise the new
                    // color is simply stored for later drawing.
                    if (Generating)
                        _pagePanel.Invalidate();
                    OnPropertyChanged(nameof(LoadingPageForeground));
                }
            }
        }
        #endregion
        #region FindMatchHighlightBrush

        /// <summary>
        /// Brush for highlighting matches found by Find.
        /// </summary>
        public SolidColorBrush FindMatchHighlightBrush
        {
            get { return GetValue(FindMatchHighlightBrushProperty) as SolidColorBrush; }
            set { SetValue(FindMatchHighlightBrushProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_FindMatchHighlightColor.
        /// </summary>
        private static void OnFindMatchHighlightBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).FindMatchHighlightColor = brush != null ? brush.GetSolidColor() : def_FindMatchHighlightColor;
        }

        /// <summary>
        /// The color is copied into the _findMatchHighlight object through ToDrawingColor, and that
        /// object is what drawing code reads. Alpha is not forced.
        /// </summary>
        internal Color FindMatchHighlightColor
        {
            get { return _findMatchHighlightColor; }
            set
            {
                if (_findMatchHighlightColor != value)
                {
                    _findMatchHighlightColor = value;
                    _findMatchHighlight.BackColor = value.ToDrawingColor();
                    // A repaint happens only when a search manager exists and holds found
                    // positions, because otherwise nothing on screen uses this color.
                    if (_textSearchManager != null && _textSearchManager.HasFoundPositions())
                        _pagePanel.Invalidate();
                    OnPropertyChanged(nameof(FindMatchHighlightBrush));
                }
            }
        }
        #endregion
        #region ActiveFindMatchHighlightBrush

        /// <summary>
        /// Brush for highlighting current match found by Find.
        /// </summary>
        public SolidColorBrush ActiveFindMatchHighlightBrush
        {
            get { return GetValue(ActiveFindMatchHighlightBrushProperty) as SolidColorBrush; }
            set { SetValue(ActiveFindMatchHighlightBrushProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ActiveFindMatchHighlightColor.
        /// </summary>
        private static void OnActiveFindMatchHighlightBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ActiveFindMatchHighlightColor = brush != null ? brush.GetSolidColor() : def_ActiveFindMatchHighlightColor;
        }

        /// <summary>
        /// This mirrors FindMatchHighlightColor but feeds _activeFindMatchHighlight, which is used
        /// for the current match.
        /// </summary>
        internal Color ActiveFindMatchHighlightColor
        {
            get { return _activeFindMatchHighlightColor; }
            set
            {
                if (_activeFindMatchHighlightColor != value)
                {
                    _activeFindMatchHighlightColor = value;
                    _activeFindMatchHighlight.BackColor = value.ToDrawingColor();
                    // The repaint condition is the same as for the other find highlight: there
                    // must be a search manager with found positions.
                    if (_textSearchManager != null && _textSearchManager.HasFoundPositions())
                        _pagePanel.Invalidate();
                    OnPropertyChanged(nameof(ActiveFindMatchHighlightBrush));
                }
            }
        }
        #endregion
        #region SelectionHighlightBrush

        /// <summary>
        /// Brush for highlighting text selection.
        /// </summary>
        public SolidColorBrush SelectionHighlightBrush
        {
            get { return GetValue(SelectionHighlightBrushProperty) as SolidColorBrush; }
            set { SetValue(SelectionHighlightBrushProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_SelectionHighlightColor.
        /// </summary>
        private static void OnSelectionHighlightBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).SelectionHighlightColor = brush != null ? brush.GetSolidColor() : def_SelectionHighlightColor;
        }

        /// <summary>
        /// The color is copied into _selectionHighlight for drawing. Alpha is kept as given.
        /// </summary>
        internal Color SelectionHighlightColor
        {
            get { return _selectionHighlightColor; }
            set
            {
                if (_selectionHighlightColor != value)
                {
                    _selectionHighlightColor = value;
                    _selectionHighlight.BackColor = value.ToDrawingColor();
                    // The page panel is repainted only when a text selection exists.
                    if (_selectedRange != null)
                        _pagePanel.Invalidate();
                    OnPropertyChanged(nameof(SelectionHighlightBrush));
                }
            }
        }
        #endregion

        #region Thumbs View

        #region TouchGripBackground

        /// <summary>
        /// Background brush for Touch Grip.
        /// </summary>
        public SolidColorBrush TouchGripBackground
        {
            get { return GetValue(TouchGripBackgroundProperty) as SolidColorBrush; }
            set { SetValue(TouchGripBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_TouchGripBackColor.
        /// </summary>
        private static void OnTouchGripBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).TouchGripBackColor = brush != null ? brush.GetSolidColor() : def_TouchGripBackColor;
        }

        /// <summary>
        /// The setter only stores the value and notifies. Nothing is invalidated or pushed to a
        /// drawing object here.
        /// </summary>
        internal Color TouchGripBackColor
        {
            get { return _touchGripBackColor; }
            set
            {
                if (_touchGripBackColor != value)
                {
                    _touchGripBackColor = value;
                    OnPropertyChanged(nameof(TouchGripBackground));
                }
            }
        }
        #endregion
        #region TouchGripBorder

        /// <summary>
        /// Border brush for Touch Grip.
        /// </summary>
        public SolidColorBrush TouchGripBorderBrush
        {
            get { return GetValue(TouchGripBorderBrushProperty) as SolidColorBrush; }
            set { SetValue(TouchGripBorderBrushProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_TouchGripBorderColor.
        /// </summary>
        private static void OnTouchGripBorderBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).TouchGripBorderColor = brush != null ? brush.GetSolidColor() : def_TouchGripBorderColor;
        }

        /// <summary>
        /// Like the grip background, this setter only stores the value and raises PropertyChanged.
        /// </summary>
        internal Color TouchGripBorderColor
        {
            get { return _touchGripBorderColor; }
            set
            {
                if (_touchGripBorderColor != value)
                {
                    _touchGripBorderColor = value;
                    OnPropertyChanged(nameof(TouchGripBorderBrush));
                }
            }
        }
        #endregion
        #region ThumbAreaBackground

        /// <summary>
        /// Background brush for area where thumbnails contained in.
        /// </summary>
        public SolidColorBrush ThumbAreaBackground
        {
            get { return GetValue(ThumbAreaBackgroundProperty) as SolidColorBrush; }
            set { SetValue(ThumbAreaBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ThumbAreaBackColor.
        /// </summary>
        private static void OnThumbAreaBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ThumbAreaBackColor = brush != null ? brush.GetSolidColor() : def_ThumbAreaBackColor;
        }

        /// <summary>
        /// The color goes straight to the thumb viewer's BackColor without forcing alpha. It is not
        /// baked into thumb images, so no cache is cleared.
        /// </summary>
        internal Color ThumbAreaBackColor
        {
            get { return _thumbAreaBackColor; }
            set
            {
                if (_thumbAreaBackColor != value)
                {
                    _thumbAreaBackColor = value;
                    _thumbViewer.BackColor = new ColorF(value);
                    OnPropertyChanged(nameof(ThumbAreaBackground));
                }
            }
        }
        #endregion
        #region ThumbHotBackground

        /// <summary>
        /// Background brush for thumbnail in Mouse Over state.
        /// </summary>
        public SolidColorBrush ThumbHotBackground
        {
            get { return GetValue(ThumbHotBackgroundProperty) as SolidColorBrush; }
            set { SetValue(ThumbHotBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ThumbBackColorHot.
        /// </summary>
        private static void OnThumbHotBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ThumbBackColorHot = brush != null ? brush.GetSolidColor() : def_ThumbBackColorHot;
        }

        /// <summary>
        /// The hover background is used when painting the thumb panel. That panel is invalidated
        /// whether or not thumb view is active.
        /// </summary>
        internal Color ThumbBackColorHot
        {
            get { return _thumbBackColorHot; }
            set
            {
                if (_thumbBackColorHot != value)
                {
                    _thumbBackColorHot = value;
                    _thumbPanel.Invalidate();
                    OnPropertyChanged(nameof(ThumbHotBackground));
                }
            }
        }
        #endregion
        #region ThumbSelectedBackground

        /// <summary>
        /// Background brush for selected thumbnail.
        /// </summary>
        public SolidColorBrush ThumbSelectedBackground
        {
            get { return GetValue(ThumbSelectedBackgroundProperty) as SolidColorBrush; }
            
            set { SetValue(ThumbSelectedBackgroundProperty, value); }
        }

        private static void OnThumbSelectedBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            // A missing or non-solid brush falls back to def_ThumbBackColorSelected before the
            // value is assigned.
            Color color = brush != null ? brush.GetSolidColor() : def_ThumbBackColorSelected;
            ((FlexViewerPane)d).ThumbBackColorSelected = color;
        }

        /// <summary>
        /// The selected-thumb background triggers a thumb panel repaint on every actual change.
        /// </summary>
        internal Color ThumbBackColorSelected
        {
            get { return _thumbBackColorSelected; }
            set
            {
                if (_thumbBackColorSelected != value)
                {
                    _thumbBackColorSelected = value;
                    _thumbPanel.Invalidate();
                    OnPropertyChanged(nameof(ThumbSelectedBackground));
                }
            }
        }
        #endregion
        #region ThumbPressedBackground

        /// <summary>
        /// Background brush for thumbnail in Pressed state.
        /// </summary>
        public SolidColorBrush ThumbPressedBackground
        {
            get { return GetValue(ThumbPressedBackgroundProperty) as SolidColorBrush; }
            set { SetValue(ThumbPressedBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ThumbBackColorPressed.
        /// </summary>
        private static void OnThumbPressedBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ThumbBackColorPressed = brush != null ? brush.GetSolidColor() : def_ThumbBackColorPressed;
        }

        /// <summary>
        /// The pressed-state background follows the same store, invalidate and notify order as the
        /// other thumb colors.
        /// </summary>
        internal Color ThumbBackColorPressed
        {
            get { return _thumbBackColorPressed; }
            set
            {
                if (_thumbBackColorPressed != value)
                {
                    _thumbBackColorPressed = value;
                    _thumbPanel.Invalidate();
                    OnPropertyChanged(nameof(ThumbPressedBackground));
                }
            }
        }
        #endregion
        #region ThumbPageBackground

        /// <summary>
        /// Background brush for area containing preview of thumbnail's related page. 
        /// </summary>
        public SolidColorBrush ThumbPageBackground
        {
            get { return GetValue(ThumbPageBackgroundProperty) as SolidColorBrush; }
            set { SetValue(ThumbPageBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ThumbPageBackColor.
        /// </summary>
        private static void OnThumbPageBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ThumbPageBackColor = brush != null ? brush.GetSolidColor() : def_ThumbPageBackColor;
        }

        /// <summary>
        /// The thumb panel is only invalidated here. Cached thumb images are not cleared, unlike
        /// with PageFillColor.
        /// </summary>
        internal Color ThumbPageBackColor
        {
            get { return _thumbPageBackColor; }
            set
            {
                if (_thumbPageBackColor != value)
                {
                    _thumbPageBackColor = value;
                    _thumbPanel.Invalidate();
                    OnPropertyChanged(nameof(ThumbPageBackground));
                }
            }
        }
        #endregion
        #region ThumbPageNumBackground

        /// <summary>
        /// Background brush for area containing thumbnail page number. 
        /// </summary>
        public SolidColorBrush ThumbPageNumBackground
        {
            get { return GetValue(ThumbPageNumBackgroundProperty) as SolidColorBrush; }
            set { SetValue(ThumbPageNumBackgroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ThumbPageNumBackColor.
        /// </summary>
        private static void OnThumbPageNumBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ThumbPageNumBackColor = brush != null ? brush.GetSolidColor() : def_ThumbPageNumBackColor;
        }

        /// <summary>
        /// This is the background behind each thumbnail's page number. A change repaints the thumb
        /// panel.
        /// </summary>
        internal Color ThumbPageNumBackColor
        {
            get { return _thumbPageNumBackColor; }
            set
            {
                if (_thumbPageNumBackColor != value)
                {
                    _thumbPageNumBackColor = value;
                    _thumbPanel.Invalidate();
                    OnPropertyChanged(nameof(ThumbPageNumBackground));
                }
            }
        }
        #endregion
        #region ThumbPageNumForeground

        /// <summary>
        /// Foreground brush for thumbnail page number.
        /// </summary>
        public SolidColorBrush ThumbPageNumForeground
        {
            get { return GetValue(ThumbPageNumForegroundProperty) as SolidColorBrush; }
            set { SetValue(ThumbPageNumForegroundProperty, value); }
        }

        /// <summary>
        /// A missing or non-solid brush falls back to def_ThumbPageNumForeColor.
        /// </summary>
        private static void OnThumbPageNumForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var brush = e.NewValue as SolidColorBrush;
            ((FlexViewerPane)d).ThumbPageNumForeColor = brush != null ? brush.GetSolidColor() : def_ThumbPageNumForeColor;
        }

        /// <summary>
        /// This is the text color of thumbnail page numbers. A change repaints the thumb panel.
        /// </summary>
        internal Color ThumbPageNumForeColor
        {
            get { return _thumbPageNumForeColor; }
            set
            {
                if (_thumbPageNumForeColor != value)
                {
                    _thumbPageNumForeColor = value;
                    _thumbPanel.Invalidate();
                    OnPropertyChanged(nameof(ThumbPageNumForeground));
                }
            }
        }
        #endregion

        /// <summary>
        /// This exposes the thumb scroll viewer, whose Content stays null until thumb view is first
        /// opened.
        /// </summary>
        internal DxScrollViewer ThumbViewer
        {
            get { return _thumbViewer; }
        }

        /// <summary>
        /// This exposes the thumb panel, whose Elements the layout setters below cast to
        /// ThumbElement.
        /// </summary>
        internal ThumbFlowPanel ThumbPanel
        {
            get { return _thumbPanel; }
        }


        #region ThumbViewAllowed property

        /// <summary>
        /// This property is used to determine if thumbs view can be switched active. 
        /// </summary>
        public bool AllowThumbView
        {
            get { return (bool)GetValue(AllowThumbViewProperty); }
            set { SetValue(AllowThumbViewProperty, value); }
        }

        /// <summary>
        /// The new bool is forwarded to the internal setter, which can open or close thumb view.
        /// </summary>
        private static void OnAllowThumbViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).AllowThumbViewInternal = (bool)e.NewValue;
        }

        /// <summary>
        /// This property is used to verify if thumbs view can be switched active.
        /// </summary>
        internal bool AllowThumbViewInternal
        {
            // This returns the cached flag, not the dependency property value.
            get
            {
                return _allowThumbView;
            }
            set
            {
                // There is no equality check, so PropertyChanged is raised on every assignment.
                _allowThumbView = value;
                // Thumb view is switched only when there are pages, the document is paginated and
                // ThumbViewMode is on. For example, with ThumbViewMode true, setting
                // AllowThumbView to false closes the thumb view; with ThumbViewMode false, it
                // changes nothing visible.
                if (_hasPages && _paginated && ThumbViewModeInternal)
                    ThumbViewActiveInternal = value;
                OnPropertyChanged(nameof(AllowThumbView));
            }
        }
        #endregion
        #region ThumbViewMode

        /// <summary>
        /// Determines if initial document state is in thumbs view (<see cref="ThumbViewActive"/> = true).
        /// </summary>
        public bool ThumbViewMode
        {
            get { return (bool)GetValue(ThumbViewModeProperty); }
            set { SetValue(ThumbViewModeProperty, value); }
        }

        /// <summary>
        /// The new bool is forwarded to the internal setter, which applies it only when thumb view
        /// is allowed.
        /// </summary>
        private static void OnThumbViewModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbViewModeInternal = (bool)e.NewValue;
        }

        internal bool ThumbViewModeInternal
        {
            get
            {
                return _thumbViewMode;
            }

            set
            {
                // This is the mirror of AllowThumbViewInternal. The mode can turn thumb view on or
                // off only when there are pages, the document is paginated and AllowThumbView is
                // true.
                _thumbViewMode = value;
                if (_hasPages && _paginated && AllowThumbViewInternal)
                    ThumbViewActiveInternal = value;
                OnPropertyChanged(nameof(ThumbViewMode));
            }
        }
        #endregion
        #region ThumbViewActive

        /// <summary>
        /// Determines if thumbs view is showed.
        /// </summary>
        public bool ThumbViewActive
        {
            // The setter is internal, so outside code reads this state but changes it only through
            // ThumbViewMode or AllowThumbView.
            get { return (bool)GetValue(ThumbViewActiveProperty); }
            internal set { SetValue(ThumbViewActiveProperty, value); }
        }

        /// <summary>
        /// This swaps between the page view and the thumbnail view. It toggles viewer visibility,
        /// moves both scrollbars to the visible panel, and restores or records the navigation
        /// target and focus. Nothing happens when the value does not change.
        /// </summary>
        internal bool ThumbViewActiveInternal
        {
            get
            {
                return _thumbViewActive;
            }

            set
            {
                if (_thumbViewActive != value)
                {
                    _thumbViewActive = value;
                    if (!value)
                    {
                        // Leaving thumb view drops pending thumb drawing and clears the selection.
                        // The page viewer and scrollbars are restored before focus returns to the
                        // page panel.
                        ClearThumbsToDraw();
                        _thumbPanel.SelectedIndex = -1;
                        _thumbViewer.Visible = false;
                        _pageViewer.Visible = true;
                        _vScrollBar.ScrollableElement = _pagePanel;
                        _hScrollBar.ScrollableElement = _pagePanel;
                        // The target saved when thumb view opened becomes active again.
                        _activeTarget = _storedTarget;
                        _pagePanel.Focus();
                    }
                    else
                    {
                        // store target to return to on second thumb view exit
                        _storedTarget = GetTarget(false);
                        // The viewers are swapped, and both scrollbars are rebound so that
                        // scrolling moves the thumbnails.
                        _pageViewer.Visible = false;
                        _thumbViewer.Visible = true;
                        _vScrollBar.ScrollableElement = _thumbPanel;
                        _hScrollBar.ScrollableElement = _thumbPanel;
                        // if thumbs haven't ever been initialized (load anyway)
                        if (_thumbViewer.Content == null)
                        {
                            InitThumbnails();
                            _thumbViewer.Content = _thumbPanel;
                            _lastThumbOffset = 0.0f;
                        }
                        // The thumbnail of the current page is selected and recorded as the
                        // target, so thumb view opens on the page being read.
                        _thumbPanel.SelectedIndex = _pageIndex;
                        _targetThumbIndex = _pageIndex;
                        _thumbPanel.Focus();
                    }
                    // The dependency property is updated only after the internal state is
                    // switched. Commands are then refreshed to match the new view.
                    ThumbViewActive = value;
                    UpdateAllCommands();
                    OnPropertyChanged(nameof(ThumbViewActive));
                }
            }
        }
        #endregion
        #region ThumbScrollDirection

        /// <summary>
        /// Determines thumbs scroll direction for Flex Viewer Thumbs mode：
        /// <para>
        /// <see cref="FlexViewerThumbScrollDirection.Horizontal"/> - thumbs are displayed in top row and
        /// user can scroll them left-right;
        /// </para>
        /// <para>
        /// <see cref="FlexViewerThumbScrollDirection.Vertical"/> - thumbs are displayed in left column and
        /// user can scroll them up-down.
        /// </para>
        /// </summary>
        public FlexViewerThumbScrollDirection ThumbScrollDirection
        {
            get { return (FlexViewerThumbScrollDirection)GetValue(ThumbScrollDirectionProperty); }
            set { SetValue(ThumbScrollDirectionProperty, value); }
        }

        /// <summary>
        /// The enum value is forwarded to the internal setter, which lays out the thumb viewer and
        /// panel.
        /// </summary>
        private static void OnThumbScrollDirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbScrollDirectionInternal = (FlexViewerThumbScrollDirection)e.NewValue;
        }

        internal FlexViewerThumbScrollDirection ThumbScrollDirectionInternal
        {
            get
            {
                return _thumbScrollDirection;
            }

            set
            {
                // Only Horizontal gives a top row; any other value is laid out as a left column.
                // There is no equality check, so alignment and flow are reapplied on each
                // assignment.
                _thumbScrollDirection = value;
                if (value == FlexViewerThumbScrollDirection.Horizontal)
                {
                    // In the horizontal layout the viewer is pinned to the near (top) edge, spread
                    // across the width, and the thumbs flow left to right.
                    _thumbViewer.VerticalAlignment = DxAlignment.Near;
                    _thumbViewer.HorizontalAlignment = DxAlignment.Spread;
                    _thumbPanel.FlowDirection = DxFlowDirection.LeftToRight;
                }
                else
                {
                    // In the vertical layout the viewer is pinned to the near (left) edge, spread
                    // over the height, and the thumbs flow top down.
                    _thumbViewer.VerticalAlignment = DxAlignment.Spread;
                    _thumbViewer.HorizontalAlignment = DxAlignment.Near;
                    _thumbPanel.FlowDirection = DxFlowDirection.TopDown;
                }
                OnPropertyChanged(nameof(ThumbScrollDirection));
            }
        }
        #endregion

        #region ThumbPagePreviewSize
        /// <summary>
        /// Determines thumbnail area size for Flex Viewer Thumbs mode.
        /// </summary>
        public Size ThumbPagePreviewSize
        {
            get { return (Size)GetValue(ThumbPagePreviewSizeProperty); }
            set { SetValue(ThumbPagePreviewSizeProperty, value); }
        }

        /// <summary>
        /// The Size value is forwarded to the internal setter, which resizes every existing
        /// thumbnail.
        /// </summary>
        private static void OnThumbPagePreviewSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbPagePreviewSizeInternal = (Size)e.NewValue;
        }

        internal Size ThumbPagePreviewSizeInternal
        {
            get
            {
                return _thumbPagePreviewSize;
            }

            set
            {
                // Pending draws and cached thumb images are discarded before resizing, because
                // they were rendered at the old size.
                ClearThumbsToDraw();
                _thumbPagePreviewSize = value;
                var elements = _thumbPanel.Elements;
                ClearThumbImages(elements);
                // The WPF double size is narrowed to float once and then given to every element.
                float w = (float)value.Width, h = (float)value.Height;
                // Every element in the panel is cast to ThumbElement, so the panel is expected to
                // hold only thumbnails. The panel is not invalidated here.
                for (int i = 0; i < elements.Count; i++)
                    ((ThumbElement)elements[i]).UpdatePagePreviewSize(w, h);
                OnPropertyChanged(nameof(ThumbPagePreviewSize));
            }
        }
        #endregion
        #region ThumbAreaPadding
        /// <summary>
        /// Determines thumbs area padding for Flex Viewer Thumbs mode.
        /// </summary>
        public Thickness ThumbAreaPadding
        {
            get { return (Thickness)GetValue(ThumbAreaPaddingProperty); }
            set { SetValue(ThumbAreaPaddingProperty, value); }
        }

        /// <summary>
        /// The Thickness is forwarded to the internal setter, which pads the thumb viewer.
        /// </summary>
        private static void OnThumbAreaPaddingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbAreaPaddingInternal = (Thickness)e.NewValue;
        }

        internal Thickness ThumbAreaPaddingInternal
        {
            get
            {
                return _thumbAreaPadding;
            }

            set
            {
                _thumbAreaPadding = value;
                // The padding is applied to the thumb viewer around the whole thumb area,
                // converted side by side from double to float.
                _thumbViewer.Padding.Update((float)value.Left, (float)value.Top, (float)value.Right, (float)value.Bottom);
                OnPropertyChanged(nameof(ThumbAreaPadding));
            }
        }
        #endregion
        #region ThumbPadding

        /// <summary>
        /// Determines padding around thumb preview.
        /// </summary>
        public Thickness ThumbPadding
        {
            get { return (Thickness)GetValue(ThumbPaddingProperty); }
            set { SetValue(ThumbPaddingProperty, value); }
        }

        /// <summary>
        /// The Thickness is forwarded to the internal setter, which pads each thumbnail.
        /// </summary>
        private static void OnThumbPaddingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbPaddingInternal = (Thickness)e.NewValue;
        }

        internal Thickness ThumbPaddingInternal
        {
            get
            {
                return _thumbPadding;
            }

            set
            {
                // The new padding is stored and then copied into the Padding of each thumbnail
                // element that already exists.
                _thumbPadding = value;
                var elements = _thumbPanel.Elements;
                for (int i =0; i < elements.Count; i++)
                    ((ThumbElement)elements[i]).Padding.Update((float)value.Left, (float)value.Top, (float)value.Right, (float)value.Bottom);
                OnPropertyChanged(nameof(ThumbPadding));
            }
        }
        #endregion

        #region ThumbPageNumSize

        /// <summary>
        /// Determines area for displaying page number in thumbnail mode.
        /// </summary>
        public Size ThumbPageNumSize
        {
            get { return (Size)GetValue(ThumbPageNumSizeProperty); }
            set { SetValue(ThumbPageNumSizeProperty, value); }
        }

        /// <summary>
        /// The Size value is forwarded to the internal setter, which resizes the page-number area
        /// of each thumbnail.
        /// </summary>
        private static void OnThumbPageNumSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            ((FlexViewerPane)d).ThumbPageNumSizeInternal = (Size)e.NewValue;
        }

        internal Size ThumbPageNumSizeInternal
        {
            get
            {
                return _thumbPageNumSize;
            }

            set
            {
                // The size is narrowed to float and passed to UpdatePageNumSize on each element.
                // Cached images and the panel are left as they are.
                _thumbPageNumSize = value;
                float w = (float)value.Width, h = (float)value.Height;
                var elements = _thumbPanel.Elements;
                for (int i =0; i < elements.Count; i++)
                    ((ThumbElement)elements[i]).UpdatePageNumSize(w, h);
                OnPropertyChanged(nameof(ThumbPageNumSize));
            }
        }
        #endregion
        #region ThumbPageNumFontSize

        /// <summary>
        /// Determines page num font size in thumbnail mode.
        /// </summary>
        public double ThumbPageNumFontSize
        {
            get { return (double)GetValue(ThumbPageNumFontSizeProperty); }
            set { SetValue(ThumbPageNumFontSizeProperty, value); }
        }

        /// <summary>
        /// The font size is forwarded to the internal setter, which makes each thumbnail rebuild
        /// its number font.
        /// </summary>
        private static void OnThumbPageNumFontSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbPageNumFontSizeInternal = (double)e.NewValue;
        }

        internal double ThumbPageNumFontSizeInternal
        {
            get
            {
                return _thumbPageNumFontSize;
            }

            set
            {
                // Each element only resets its page-number font here. The panel is repainted once,
                // after the whole loop, instead of once per element.
                _thumbPageNumFontSize = value;
                var elements = _thumbPanel.Elements;
                for (int i = 0; i < elements.Count; i++ )
                    ((ThumbElement)elements[i]).ResetPageNumFont();
                _thumbPanel.Invalidate();
                OnPropertyChanged(nameof(ThumbPageNumFontSize));
            }
        }
        #endregion
        #region ThumbPageNumSpacing

        /// <summary>
        /// Determines page num spacing distance from thumbnail preview in thumbnail mode.
        /// </summary>
        public double ThumbPageNumSpacing
        {
            get { return (double)GetValue(ThumbPageNumSpacingProperty); }
            set { SetValue(ThumbPageNumSpacingProperty, value); }
        }

        /// <summary>
        /// The spacing is forwarded to the internal setter, which applies it to every thumbnail.
        /// </summary>
        private static void OnThumbPageNumSpacingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ThumbPageNumSpacingInternal = (double)e.NewValue;
        }

        internal double ThumbPageNumSpacingInternal
        {
            get
            {
                return _thumbPageNumSpacing;
            }

            set
            {

                // The spacing is narrowed to float once and written to each element's
                // HorizontalSpacing. No repaint is requested here.
                _thumbPageNumSpacing = value;
                var elements = _thumbPanel.Elements;
                float val = (float)value;
                for (int i = 0; i < elements.Count; i++)
                    ((ThumbElement)elements[i]).HorizontalSpacing = val;
                OnPropertyChanged(nameof(ThumbPageNumSpacing));
            }
        }
        #endregion

        #endregion
    }
}
