using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;
using C1.Util.DX;
using C1.WPF.DxToolkit;
using C1.WPF.Core;
using C1.Document;
using C1.Document.Util;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// <para>The <see cref="FlexViewerPane"/> control enables you to preview reports of any document source.</para> 
    /// <para>The FlexViewerPane provides a T-type toolbar for navigating documents, zooming pages, saving and printing documents, using the search tool etc.</para>
    /// </summary>
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        #region NotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised by the pane for its own properties so command bindings and the UI can re-query
        /// them; any name string is forwarded unchanged.
        /// </summary>
        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion NotifyPropertyChanged

        #region Events, event handlers

        /// <summary>
        /// Occurs when action starts opening or switch tabs.
        /// </summary>
        public event EventHandler<EventArgs> OpenAction;
        protected internal virtual void OnOpenAction(EventArgs e)
        {
            if (OpenAction != null)
            {
                OpenAction(this, e);
            }
        }

        /// <summary>
        /// Occurs when action finished opening document.
        /// </summary>
        public event EventHandler<EventArgs> CloseAction;
        protected internal virtual void OnCloseAction(EventArgs e)
        {
            if (CloseAction != null)
            {
                CloseAction(this, e);
            }
        }

        /// <summary>
        /// Occurs when the ContextMenu is about to be open.
        /// </summary>
        public event EventHandler<ContextMenuPopupEventArgs> ContextMenuPopup;
        /// <summary>
        /// Hides the tooltip before raising the event. A keyboard popup gets arguments without
        /// coordinates. A mouse popup divides x and y by DxConst.DpiK: with a factor of 1.5, a
        /// click at 300,150 is reported as 200,100.
        /// </summary>
        protected internal virtual void OnContextMenuPopup(bool fromKeyboard, int x, int y)
        {
            HideToolTip();
            ContextMenuPopupEventArgs args;
            if (fromKeyboard)
            {
                args = new ContextMenuPopupEventArgs();
            }
            else
            {
                args = new ContextMenuPopupEventArgs(x / DxConst.DpiK, y / DxConst.DpiK);
            }
            if (ContextMenuPopup != null)
                ContextMenuPopup(this, args);
        }
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Boolean.Parse(System.String)", Justification = "This problem is checked.")]
        internal bool HasContextMenuHandler()
        {
            return ContextMenuPopup != null;
        }

        /// <summary>
        /// Occurs when <see cref="FlexViewerPane"/> starts generating the report.
        /// </summary>
        public event LongOperationEventHandler LongOperation;
        /// <summary>
        /// Nothing is raised once the pane is disposed.
        /// </summary>
        protected virtual void OnLongOperation(LongOperationEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            // While a cancel request is pending, a cancelable operation is cancelled at once and
            // the event is not raised. A non-cancelable operation clears the pending request,
            // notifies LongOperationCanceled so commands re-evaluate, and is then reported
            // normally.
            if (_longOperationCanceled)
            {
                if (e.CanCancel)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    _longOperationCanceled = false;
                    OnPropertyChanged("LongOperationCanceled");  // update command's can execute
                }
            }

            if (LongOperation != null)
            {
                LongOperation(this, e);
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the document source waits until handlers have run
        /// and sees any Cancel they set on the shared arguments.
        /// </summary>
        private void DocSource_LongOperation(object sender, LongOperationEventArgs e)
        {
            // The ID is captured on the calling thread; if a different source has been attached
            // before the UI thread runs the delegate, the IDs differ and the stale notification is
            // dropped.
            var curId = _docSourceID;
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
				if (curId == _docSourceID)
				{
					OnLongOperation(e);
				}
            }));
        }

        /// <summary>
        /// Occurs when an error has occurred in an operation.
        /// </summary>
        public event EventHandler<OperationErrorEventArgs> OperationError;
        /// <summary>
        /// The event is raised first. If no handler set Handled, the error is either rethrown on
        /// the UI thread or shown as status text, depending on ThrowException.
        /// </summary>
        protected internal virtual void OnOperationError(OperationErrorEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            if (OperationError != null)
            {
                OperationError(this, e);
            }
            if (!e.Handled)
            {
                if (e.ThrowException)
                    throw e.Exception;
                else
                    StatusText = e.StatusText;
            }
        }

        /// <summary>
        /// Only failed generations are forwarded; a successful completion is not handled here. The
        /// disposed check runs before marshalling, and OnOperationError checks it again on the UI
        /// thread.
        /// </summary>
        private void DocSource_GenerateCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null && !IsDisposed)
            {
                var curId = _docSourceID;
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
				    if (curId == _docSourceID)
				    {
					    OnOperationError(new OperationErrorEventArgs(this, e.Error, FlexViewerErrorOperation.Generate));
				    }
                }));
            }
        }

        /// <summary>
        /// Same pattern as the generate handler, tagged as a custom action error so handlers can
        /// tell which operation failed.
        /// </summary>
        private void DocSource_ExecuteActionCompleted(object sender, C1.Document.ExecuteActionCompletedEventArgs e)
        {
            if (e.Error != null && !IsDisposed)
            {
                var curId = _docSourceID;
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
				    if (curId == _docSourceID)
				    {
					    OnOperationError(new OperationErrorEventArgs(this, e.Error, FlexViewerErrorOperation.CustomAction));
				    }
                }));
            }
        }

        /// <summary>
        /// Same pattern again, for export failures.
        /// </summary>
        private void DocSource_ExportCompleted(object sender, C1.Document.ExportCompletedEventArgs e)
        {
            if (e.Error != null && !IsDisposed)
            {
                var curId = _docSourceID;
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
				    if (curId == _docSourceID)
				    {
					    OnOperationError(new OperationErrorEventArgs(this, e.Error, FlexViewerErrorOperation.Export));
				    }
                }));
            }
        }

        /// <summary>
        /// Occurs when an action of the search tool has been triggered.
        /// </summary>
        public event EventHandler<SearchActionEventArgs> SearchAction;
        protected internal virtual void OnSearchAction(SearchActionEventArgs e)
        {
            if (SearchAction != null)
            {
                SearchAction(this, e);
            }
        }

        /// <summary>
        /// Occurs when a hyperlink has been clicked.
        /// </summary>
        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;
        protected internal virtual void OnHyperlinkClicked(HyperlinkClickedEventArgs e)
        {
            if (HyperlinkClicked != null)
            {
                HyperlinkClicked(this, e);
            }
        }

        /// <summary>
        /// Occurs when the mouse hovers over a hyperlink.
        /// </summary>
        public event EventHandler<HyperlinkHoveredEventArgs> HyperlinkHovered;
        protected internal virtual void OnHyperlinkHovered(HyperlinkHoveredEventArgs e)
        {
            if (HyperlinkHovered != null)
            {
                HyperlinkHovered(this, e);
            }
        }

        /// <summary>
        /// Occurs when an outline entry has been clicked.
        /// </summary>
        public event EventHandler<OutlineClickedEventArgs> OutlineClicked;
        protected internal virtual void OnOutlineClicked(OutlineClickedEventArgs e)
        {
            if (OutlineClicked != null)
            {
                OutlineClicked(this, e);
            }
        }

        /// <summary>
        /// Central reaction to the source's busy state. It runs on every state change and performs
        /// the page and layout work once the source reports Ready.
        /// </summary>
        private void OnDocSourceBusyStateChanged()
        {
            // Ignored while _settingBusy is set or when no source is attached.
            if (_settingBusy || _docSource == null)
            {
                return;
            }
            // A disposed pane or source is detached instead of updated, so later state changes
            // find _docSource null and return early.
            if (IsDisposed || _docSource.IsDisposed)
            {
                DetachDocumentSource();
                return;
            }
            // Must run before pages are counted: if the source was regenerated, old page holders
            // are dropped so FillPages rebuilds from zero.
            CheckRegenerated();
            var bs = _docSource.BusyState;
            // During generation both viewers stop double buffering and link-hover mode ends,
            // because pages are still changing under the pointer.
            if (bs == C1DocumentSourceBusyState.Generative)
            {
                Generating = true;
                _pageViewer.DoubleBuffered = false;
                _thumbViewer.DoubleBuffered = false;
                StopLinkCursorMode();
            }
            // Any state other than Ready counts as busy, and the property is written only on a
            // real change.
            var busy = bs != C1DocumentSourceBusyState.Ready;
            if (BusyInternal != busy)
            {
                BusyInternal = busy;
            }
            if (!busy)
            {
                // Validates parameters once per preparation cycle; the result in _paramsValidated
                // decides below whether a mode switch may regenerate.
                PrepareParameters();
                // Reconciles the requested mode (_paginated) with the source. If they already
                // match, the pending request is cleared. If no request is pending, the pane adopts
                // the source's mode.
                if (_docSource.Paginated == _paginated)
                {
                    _paginatedSet = false;
                    PaginatedInternal = _paginated;
                }
                else
                {
                    if (!_paginatedSet)
                    {
                        PaginatedInternal = _docSource.Paginated;
                        HandlePaginatedChanged();
                    }
                    else
                    {
                        // A pending request for a mode the source cannot produce is dropped, and
                        // the pane falls back to the source's current mode.
                        if ((_paginated && !_docSource.Features.SupportsPaginated) || (!_paginated && !_docSource.Features.SupportsNonPaginated))
                        {
                            _paginatedSet = false;
                            PaginatedInternal = _docSource.Paginated;
                        }
                        else
                        {
                            // The requested mode is pushed into the source. When parameters are
                            // valid, it regenerates and returns; page filling then happens on the
                            // next Ready notification.
                            _paginatedSet = false;
                            HandlePaginatedChanged();
                            _docSource.Paginated = _paginated;
                            if (_paramsValidated)
                            {
                                DoGenerate();
                                return;
                            }
                        }
                    }
                }

                // Pages are added when the source has more than the pane knows about, for example
                // 3 known and 5 reported. They are also refilled for single-column, non-facing
                // wide layouts that contain wide pages.
                if (_pageCount < _docSource.PageCount || (_hasWidePages && _wideLayout && !_facingPages && _cols == 1))
                {
                    FillPages();
                }

                // Double buffering is restored only after generation completes, and only the panel
                // currently shown is repainted.
                Generating = false;
                _pageViewer.DoubleBuffered = true;
                _thumbViewer.DoubleBuffered = true;

                if (ThumbViewActiveInternal)
                {
                    _thumbPanel.Invalidate();
                }
                else
                {
                    _pagePanel.Invalidate();
                }
            }
        }

        /// <summary>
        /// Consumes the _regenerated flag exactly once; pages are cleared only if some were shown.
        /// </summary>
        private void CheckRegenerated()
        {
            if (_regenerated)
            {
                if (_hasPages)
                {
                    ClearPages();
                }
                _regenerated = false;
            }
        }

        private void ClearPages()
        {
            // Selection and search results are cleared first because they refer to pages that are
            // about to be discarded.
            ClearSelection();
            ResetSearch();
            _hasPages = false;
            _hasWidePages = false;
            StopLinkCursorMode();
            _pageCount = 0;
            _viewPageCount = 0;
            _nextPageToLoad = 0;
            // Indexes go to -1, meaning no current page, so FillPages later resets the page index
            // to 0.
            _pageSetIndex = -1;
            _pageIndex = -1;
            _loadingPageSizeUpdated = false;

            // Passing false skips ClearThumbImages; thumbnail elements are still removed.
            CleanUpThumbnails(false);

            _pageViewer.SetScrollOffset(0, 0);

            _activeTarget = null;

            _pagePanel.Elements.Clear(true);
            _pagePanel.ClearColumns();
            _pagePanel.ClearRows();
            // Each holder is disposed before the list is emptied, so later fills start again from
            // index 0.
            if (_pageHolders != null)
            {
                for (var i = 0; i < _pageHolders.Count; i++)
                {
                    _pageHolders[i].Dispose();
                }
                _pageHolders.Clear();
            }

            // Public properties are set from the reset fields so bindings and commands see an
            // empty document.
            HasPages = _hasPages;
            HasWidePages = _hasWidePages;
            PageCount = 0;
            PageSetCount = 0;

            UpdateAllCommands();
        }

        private void FillPages()
        {
            // _regenerated: assume document source's pages count increased
            // _loadingStart: the same
            // _loadingPages: the same

            _pageCount = _docSource.PageCount;
            _hasPages = true;

            // A pending navigation target is resolved again from its link, because positions can
            // move after generation; the new bounds are converted from document units to pixels.
            if (_activeTarget != null && _activeTarget.LinkTarget != null)
            {
                var newPos = _docSource.GetLinkTargetPosition(_activeTarget.LinkTarget);
                var newBounds = RectFFromUnits(_docSource.Document, newPos.PageBounds);
                _activeTarget = new NavigationTarget(newPos.PageIndex, newBounds);
            }

            // Selection mode is switched off if the source cannot select text in paginated mode.
            if (_selectMouseMode && _paginated && !_docSource.Features.SupportsTextSelectionInPaginatedMode)
            {
                SelectMouseMode = false;
            }

            // Only missing holders are appended and existing ones are kept: with 3 holders and 5
            // pages, holders 3 and 4 are created.
            for (var i = _pageHolders.Count; i < _pageCount; i++)
            {
                _pageHolders.Add(new C1PageHolder(this, i));
            }

            // After ClearPages the index is -1, so the first fill shows the first page.
            if (_pageIndex < 0)
            {
                _pageIndex = 0;
            }
            _pageSetIndex = UpdatePagesGrid(false);

            // Thumbnails exist only in paginated mode. An active thumb view is populated;
            // otherwise it is switched on when thumb mode is requested and allowed.
            if (_paginated)
            {
                if (ThumbViewActiveInternal)
                {
                    InitThumbnails();
                }
                else if (ThumbViewModeInternal && AllowThumbViewInternal)
                {
                    ThumbViewActiveInternal = true;
                }
            }

            HasPages = _hasPages;
            PageCount = _pageCount;
            PageSetCount = PageSetCountInternal;
            // The flags bracket the public assignments. Numbers are 1-based, so _pageIndex 0
            // publishes PageNumber 1.
            _inUpdatePageIndex = true;
            PageNumber = _pageIndex + 1;
            _inUpdatePageIndex = false;
            _inUpdatePageSetIndex = true;
            PageSetNumber = _pageSetIndex + 1;
            _inUpdatePageSetIndex = false;
            UpdateAllCommands();
        }

        /// <summary>
        /// Paginated mode shows centered pages on the page-area color. Flow mode fills with the
        /// page color, uses the non-paginated alignment, and discards thumbnails together with
        /// their images.
        /// </summary>
        private void HandlePaginatedChanged()
        {
            if (_paginated)
            {
                _pageViewer.BackColor = new ColorF(PageAreaBackColor);
                _pageViewer.HorizontalAlignment = DxAlignment.Center;
            }
            else
            {
                _pageViewer.BackColor = new ColorF(PageFillColor);
                UpdateNonPaginatedAlignment();
                CleanUpThumbnails(true);
            }

            OnPropertyChanged("Paginated");
            UpdateAllCommands();
        }

        private void CleanUpThumbnails(bool clearThumbImages)
        {
            // Resetting the thumb scroll offset before deactivating follows the workaround
            // described above. In flow mode the thumb view mode itself is turned off too, since
            // thumbnails are only built for paginated documents.
            if (_thumbViewActive)
            {
                // there's a truly fastidious and sensible problem: switching _currViewer.Content
                // doesn't fix ChildrenWithContext - everytime a new page appears.
                // To workaround this problem, newly current viewer scroll is set to the same
                // position as lastly used.
                _thumbViewer.SetScrollOffset(0, 0);
                ThumbViewActiveInternal = false;
                if (!_paginated)
                {
                    ThumbViewMode = false;
                }
            }

            // Elements are cleared only if thumbnails were attached, and the stored offset and
            // target reset with them.
            if (_thumbViewer.Content != null)
            {
                // reset only after ThumbViewActive changed from true to false - in OnReRenderTask or DetachDocumentSource.
                _thumbViewer.Content = null;
                var thumbElements = _thumbPanel.Elements;
                if (clearThumbImages)
                {
                    ClearThumbImages(thumbElements);
                }
                thumbElements.Clear(true);
                _lastThumbOffset = 0;
                _storedTarget = null;
            }
        }

        /// <summary>
        /// Validation runs once until _paramsPrepared is reset. Any validation error leaves
        /// _paramsValidated false, which stops a mode switch from regenerating. HasParameters is
        /// refreshed on every call.
        /// </summary>
        private void PrepareParameters()
        {
            if (!_paramsPrepared)
            {
                _paramsValidated = true;
                _paramsPrepared = true;
                var ve = _docSource.ValidateParameters();
                if (ve != null && ve.Count > 0)
                {
                    _paramsValidated = false;
                }
            }
            HasParameters = _docSource.Parameters.ContainsVisibleParameters();
        }

        #endregion Events, event handlers

        #region UI layout

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Normal handler.")]
        private void C1FlexViewerPane_LayoutUpdated(object sender, EventArgs e)
        {
            // Source initialization waits for the first layout pass after the handle exists; the
            // flag makes it run once per source.
            if (!_docSourceInitialized && _docSource != null && IsHandleCreated)
            {
                _docSourceInitialized = true;
                InitDocumentSource();
            }
        }

        /// <summary>
        /// Only zoom changes that do not come from setting the zoom mode pick a mode: 1.003 counts
        /// as ActualSize, while 1.01 becomes Custom.
        /// </summary>
        private void svZoomFactorChanged(object sender, EventArgs e)
        {
            if (!_inSetZoomMode)
            {
                if (Math.Abs(_pageViewer.ZoomFactor - 1) < 0.005f)
                {
                    ZoomMode = FlexViewerZoomMode.ActualSize;
                }
                else
                {
                    ZoomMode = FlexViewerZoomMode.Custom;
                }
            }
            // The previous flag value is restored rather than cleared, so a change nested inside
            // an outer zoom assignment keeps the outer flag set.
            var inSetZF = _inSetZoomFactor;
            _inSetZoomFactor = true;
            ZoomFactor = _pageViewer.ZoomFactor;
            _inSetZoomFactor = inSetZF;
            OnPropertyChanged("ZoomFactor");
        }

        private void svScrollExtentChanged(object sender, EventArgs e)
        {
            // The flag makes the bar Scroll handlers ignore these programmatic value changes, so
            // they do not write back into the viewer.
            _inUpdateScrollBar = true;
            var cur = ThumbViewActiveInternal ? _thumbViewer : _pageViewer;
            if (!cur.VerticalScrollEnabled)
            {
                _vScrollBar.Enabled = false;
            }
            else
            {
                _vScrollBar.Enabled = true;
                _vScrollBar.Maximum = cur.PixelExtentHeight;
                _vScrollBar.LargeChange = cur.PixelHeight;
                _vScrollBar.SmallChange = cur.PixelSmallChangeY;
                _vScrollBar.Value = cur.PixelVerticalOffset;
            }

            if (!cur.HorizontalScrollEnabled)
            {
                _hScrollBar.Enabled = false;
            }
            else
            {
                _hScrollBar.Enabled = true;
                _hScrollBar.Maximum = cur.PixelExtentWidth;
                _hScrollBar.LargeChange = cur.PixelWidth;
                _hScrollBar.SmallChange = cur.PixelSmallChangeX;
                _hScrollBar.Value = cur.PixelHorizontalOffset;
            }
            _inUpdateScrollBar = false;

            // The current page is guessed from the scroll position only in page view and only when
            // no navigation target is in progress.
            if (_activeTarget == null && !ThumbViewActiveInternal)
            {
                GuessPageIndex();
            }
        }

        private void svScrollOffsetChanged(object sender, EventArgs e)
        {
            // Offset changes made by the bar handlers are skipped here, so bar and viewer do not
            // echo each other. A pending page turn is completed once the viewer has moved.
            if (!_inSetScrollOffset) // User's actions updaing scroll bar should change position of current viewer
            {
                _inUpdateScrollBar = true;
                var cur = ThumbViewActiveInternal ? _thumbViewer : _pageViewer;
                if (cur.VerticalScrollEnabled)
                {
                    _vScrollBar.Value = cur.PixelVerticalOffset;
                }
                if (cur.HorizontalScrollEnabled)
                {
                    _hScrollBar.Value = cur.PixelHorizontalOffset;
                }
                _inUpdateScrollBar = false;
                if (_turnPageDown.HasValue)
                {
                    TurnPages(_turnPageDown.Value, null);
                }
            }

            // In thumb view the horizontal offset is remembered in _lastThumbOffset;
            // CleanUpThumbnails resets it to 0.
            if (ThumbViewActiveInternal)
            {
                _lastThumbOffset = _thumbViewer.HorizontalOffset;
            }
            else if (_activeTarget == null)
            {
                GuessPageIndex();
            }
        }

        /// <summary>
        /// User drags move the current viewer. _inSetScrollOffset stops svScrollOffsetChanged from
        /// writing the value back to the bars.
        /// </summary>
        private void vScrollBar_Scroll(object sender, DxScrollEventArgs e)
        {
            if (!_inUpdateScrollBar)
            {
                var cur = ThumbViewActiveInternal ? _thumbViewer : _pageViewer;
                _inSetScrollOffset = true;
                cur.PixelVerticalOffset = e.NewValue;
                _inSetScrollOffset = false;
            }
        }

        private void hScrollBar_Scroll(object sender, DxScrollEventArgs e)
        {
            if (!_inUpdateScrollBar)
            {
                var cur = ThumbViewActiveInternal ? _thumbViewer : _pageViewer;
                _inSetScrollOffset = true;
                cur.PixelHorizontalOffset = e.NewValue;
                _inSetScrollOffset = false;
            }
        }

        #endregion UI layout

        #region IC1HighlightingManager interface

        /// <summary>
        /// Builds three highlight styles from the color properties, each pairing a back color with
        /// a transparent fore color. The colors are copied when this runs.
        /// </summary>
        private void InitHighlightingManager()
        {
            _findMatchHighlight = new C1HighlightAttrs
            {
                BackColor = ColorEx.ToDrawingColor(FindMatchHighlightColor),
                ForeColor = ColorEx.ToDrawingColor(Colors.Transparent)
            };
            _activeFindMatchHighlight = new C1HighlightAttrs
            {
                BackColor = ColorEx.ToDrawingColor(ActiveFindMatchHighlightColor),
                ForeColor = ColorEx.ToDrawingColor(Colors.Transparent)
            };
            _selectionHighlight = new C1HighlightAttrs
            {
                BackColor = ColorEx.ToDrawingColor(SelectionHighlightColor),
                ForeColor = ColorEx.ToDrawingColor(Colors.Transparent)
            };
        }

        IList<C1FragmentHighlight> IC1HighlightingManager.GetFragmentHighlight(RenderFragment fragment)
        {
            // Returns null, meaning no highlighting, while printing or when there is neither a
            // selection nor any found search position.
            if (_printing || (_selectedRange == null && (_textSearchManager == null || !_textSearchManager.HasFoundPositions())))
            {
                return null;
            }

            List<C1FragmentHighlight> highlights = new List<C1FragmentHighlight>();

            // Search matches are added first and the selection range for this fragment last; the
            // selection is added only if it intersects the fragment.
            _textSearchManager.GetFragmentHighligh(highlights, fragment, _findMatchHighlight, _activeFindMatchHighlight);
            if (_selectedRange != null)
            {
                var range = _selectedRange.GetFragmentRange(fragment);
                if (range != null)
                {
                    highlights.Add(new C1FragmentHighlight(range, _selectionHighlight));
                }
            }

            return highlights;
        }

        #endregion IC1HighlightingManager interface

        #region utils

        /// <summary>
        /// This value indicates whether we have a non-empty or visible selection. This is a dependency property.
        /// </summary>
        public bool HasSelection
        {
            get { return (bool)GetValue(HasSelectionProperty); }
            internal set { SetValue(HasSelectionProperty, value); }
        }

        /// <summary>
        /// The dependency property callback only re-raises the change through
        /// INotifyPropertyChanged.
        /// </summary>
        private static void OnHasSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("HasSelection");
        }

        internal bool HasSelectionInternal
        {
            // A selection counts only while pages are loaded, so HasSelection and commands treat a
            // leftover range as none.
            get { return _hasPages && _selectedRange != null; }
        }

        /// <summary>
        /// Gets/sets whether 'selection tool' mode is in action. This is a dependency property.
        /// </summary>
        public bool SelectMouseMode
        {
            get { return (bool)GetValue(SelectMouseModeProperty); }
            set { SetValue(SelectMouseModeProperty, value); }
        }

        private static void OnSelectMouseModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SelectMouseModeInternal = (bool)e.NewValue;
        }

        internal bool SelectMouseModeInternal
        {
            get { return _selectMouseMode; }
            set
            {
                // Enabling selection is refused for paginated sources without text selection. The
                // property is reset to false, which re-enters this setter with false.
                if (value && _hasPages && _paginated && !_docSource.Features.SupportsTextSelectionInPaginatedMode)
                {
                    SelectMouseMode = false;
                    return;
                }
                if (_selectMouseMode != value)
                {
                    _selectMouseMode = value;
                    UpdateCursor();
                    OnPropertyChanged("SelectMouseMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the text search should be limited to the current page. This is a dependency property.
        /// </summary>
        public bool LimitSearchToCurrentPage
        {
            get { return (bool)GetValue(LimitSearchToCurrentPageProperty); }
            set { SetValue(LimitSearchToCurrentPageProperty, value); }
        }

        private static void OnLimitSearchToCurrentPage(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetLimitSearchToCurrentPage((bool)e.NewValue);
        }

        private void SetLimitSearchToCurrentPage(bool value)
        {
            _limitSearchToCurrentPage = value;
            OnPropertyChanged("LimitSearchToCurrentPage");
        }

        /// <summary>
        /// True if search was started by <see cref="SearchText"/> call.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SearchStarted
        {
            get { return _searchStarted; }
        }

        /// <summary>
        /// Selects everything in the current document.
        /// </summary>
        public void SelectAll()
        {
            // No-op without pages or a graphics context. Paginated sources select the whole
            // document if they support it; flow content selects only the current page, and only
            // once its holder has a page.
            if (!_hasPages || _graphics == null)
            {
                return;
            }

            C1DocumentRange range = null;
            if (_docSource.Paginated)
            {
                if (_docSource.Features.SupportsTextSelectionInPaginatedMode)
                {
                    range = _docSource.GetWholeDocumentRange(_graphics);
                }
            }
            else if (_pageIndex < _pageHolders.Count)
            {
                var ph = _pageHolders[_pageIndex];
                if (ph.Page != null)
                {
                    range = _docSource.GetPageDocumentRange(ph.Page, _graphics);
                }
            }
            if (range != null)
            {
                // Per-holder selection state is cleared before the new range is assigned, so no
                // stale marks remain.
                _pagePanel.ClearSelPageHolders();
                SelectedRange = range;
            }
        }

        /// <summary>
        /// Gets a string representation of the selected texts from the rendered document.
        /// </summary>
        /// <returns>A string to be displayed as text.</returns>
        public string GetSelectionAsText()
        {
            if (HasSelectionInternal)
            {
                return _selectedRange.GetText();
            }
            return string.Empty;
        }

        /// <summary>
        /// Copies the selected text to the text buffer.
        /// Only plain text is copied.
        /// </summary>
        public void CopySelectionToClipboard()
        {
            if (HasSelectionInternal)
            {
                try
                {
                    Clipboard.SetText(_selectedRange.GetText(), TextDataFormat.UnicodeText);
                }
                catch (C1.Document.SecurityException)
                {
                    // do nothing - this method and the method is called from must not raise an exception
                }
                catch (COMException)
                {
                    // do nothing - this method and the method is called from must not raise an exception
                }
            }
        }

        /// <summary>
        /// Clears selection from search results and for text selected with mouse.
        /// </summary>
        public void ClearSelection()
        {
            // Does nothing when no selection is visible; otherwise drops the range, repaints, and
            // updates the selection commands.
            if (HasSelectionInternal)
            {
                _selectedRange = null;
                _pagePanel.ClearSelPageHolders();
                _pagePanel.Invalidate();
                HasSelection = false;
                UpdateSelectionCommands();
            }
        }

        /// <summary>
        /// Resets current search results.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Search is checking for null search implicitly.")]
        public bool ResetSearch()
        {
            // While a search is running, an empty scheduled text marks a pending reset;
            // OnFindCompleted performs it after the running search ends, and true is returned.
            if (_textSearchManager != null && _textSearchManager.IsSearching())
            {
                _scheduledSearchText = string.Empty;
                return true;
            }
            StatusText = string.Empty;
            _scheduledSearchText = null;
            _thenSearchPrev = false;
            _lastSearchParams = null;
            _searchedOnPage = -1;
            // Full cleanup happens only after a search has started. Listeners get SearchCompleted,
            // the manager and selection are reset, and true is returned; otherwise the result is
            // false.
            if (_searchStarted)
            {
                OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchCompleted));
                _textSearchManager.Reset();
                _selectedRange = null;
                _pagePanel.ClearSelPageHolders();
                _searchStarted = false;
                _pagePanel.Invalidate();
                HasSelection = false;
                UpdateSelectionCommands();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Searches for a specific text in this <see cref="FlexViewerPane"/>.
        /// </summary>
        /// <param name="text">Text to be searched.</param>
        /// <param name="matchWholeWord">Indicates whether to match the whole word.</param>
        /// <param name="matchCase">Indicates whether to match case.</param>
        /// <param name="searchUp">Indicates whether to search from bottom.</param>
        public void SearchText(string text, bool matchWholeWord, bool matchCase, bool searchUp)
        {
            // Null or empty text is ignored without clearing earlier results.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            SearchTextCore(text, matchWholeWord, matchCase, searchUp);
        }

        private void SearchTextCore(string text, bool matchWholeWord, bool matchCase, bool searchUp)
        {
            // Search runs only with pages loaded, page view shown, and either flow content or a
            // paginated source that supports search.
            if (_hasPages && !ThumbViewActiveInternal) // DO NOT SEARCH if thumbnails are shown
            {
                if (!_paginated || _docSource.Features.SupportsTextSearchInPaginatedMode)
                {
                    // A request made while a search runs is queued, and a later request overwrites
                    // it; OnFindCompleted starts it afterwards.
                    if (_textSearchManager.IsSearching())
                    {
                        _scheduledSearchText = text;
                        _scheduledMatchWholeWord = matchWholeWord;
                        _scheduledMatchCase = matchCase;
                        _scheduledSearchUp = searchUp;
                        return;
                    }
                    ResetSearch();
                    // When set, the first hit is not shown; OnFindCompleted continues backwards
                    // from it instead.
                    _thenSearchPrev = searchUp;
                    _lastSearchParams = new C1FindTextParams(text, matchWholeWord, matchCase);
                    var startPageIndex = 0;
                    // Scope is the whole document in paginated mode and the flow content
                    // otherwise. With the page limit on and _pageIndex 2, scope becomes Page,
                    // starting at page 2, and page 2 is remembered.
                    var scope = _paginated ? SearchScope.Doc : SearchScope.FlowContent;
                    if (_limitSearchToCurrentPage && _pageIndex >= 0 && _pageCount > 0)
                    {
                        scope = SearchScope.Page;
                        startPageIndex = _pageIndex;
                        _searchedOnPage = startPageIndex;
                    }
                    _textSearchManager.FindStartAsync(startPageIndex, scope, _lastSearchParams, false);
                    OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchStarted));
                }
            }
        }

        /// <summary>
        /// Searches for the next occurrence of the text that was previously specified through the <see cref="SearchText"/> method.
        /// </summary>
        public void SearchNext()
        {
            // Calls are ignored until a search has started and while one is running.
            if (_searchStarted && !_textSearchManager.IsSearching())
            {
                // Continues from the active match unless the page limit is on and the user has
                // moved to another page. If searched page 2 is now page 4, the search restarts on
                // page 4 with the same parameters.
                if (!_limitSearchToCurrentPage || _searchedOnPage < 0 || _pageIndex == _searchedOnPage)
                {
                    _textSearchManager.FindNextAsync(_textSearchManager.ActiveFoundPosition, false);
                }
                else
                {
                    if (_pageIndex >= 0)
                    {
                        var fiParams = _lastSearchParams;
                        ResetSearch();
                        _lastSearchParams = fiParams;
                        _searchedOnPage = _pageIndex;
                        _textSearchManager.FindStartAsync(_pageIndex, SearchScope.Page, fiParams, false);
                        OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchStarted));
                    }
                }
            }
        }

        /// <summary>
        /// Searches for the previous occurrence of the text that was previously specified through the <see cref="SearchText"/> method.
        /// </summary>
        public void SearchPrevious()
        {
            if (_searchStarted && !_textSearchManager.IsSearching())
            {
                if (!_limitSearchToCurrentPage || _searchedOnPage < 0 || _pageIndex == _searchedOnPage)
                {
                    _textSearchManager.FindPreviousAsync(_textSearchManager.ActiveFoundPosition, false);
                }
                else
                {
                    if (_pageIndex >= 0)
                    {
                        var fiParams = _lastSearchParams;
                        ResetSearch();
                        // Set after ResetSearch, which clears it, so the restarted page search
                        // continues backwards from its first hit.
                        _thenSearchPrev = true;
                        _lastSearchParams = fiParams;
                        _searchedOnPage = _pageIndex;
                        _textSearchManager.FindStartAsync(_pageIndex, SearchScope.Page, fiParams, false);
                        OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchStarted));
                    }
                }
            }
        }

        #endregion utils
    }
}
