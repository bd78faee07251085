/*
 * Handles page navigation, navigation history, Direct2D resource setup, post-layout positioning,
 * printing and touch page turning for the viewer pane. Positions travel as NavigationTarget
 * objects holding a page index plus an optional offset, rect, SSRS context or location. NavigateTo
 * and ScrollIntoView scroll at once when the target page is among the realized page elements.
 * Otherwise they park the target in _activeTarget, rebuild the page grid, and
 * NotifyLayoutCompleted applies it once layout finishes. The history is two lists used as stacks,
 * and GuessPageIndex feeds scroll-driven page changes back into PageNumber through
 * UpdatePageIndex.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using C1.Util.DX;
using C1.WPF.DxToolkit;
using C1.WPF.Document.Util;
using C1.Document;
using System.Printing;

namespace C1.WPF.Viewer
{
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        /// <summary>
        /// Gets or sets current page number.
        /// </summary>
        public int PageNumber
        {
            get { return (int)GetValue(PageNumberProperty); }
            // The setter clamps to 1.._pageCount, or to 0 when there are no pages. With 10 pages,
            // 15 becomes 10 and 0 becomes 1.
            set
            {
                int pageCount = _pageCount;
                if (pageCount <= 0)
                {
                    value = 0;
                }
                else if (value > pageCount)
                {
                    value = pageCount;
                }
                else if (value < 1)
                {
                    value = 1;
                }
                SetValue(PageNumberProperty, value);
            }
        }

        /// <summary>
        /// Dependency property change callback; it forwards the new 1-based value to the instance.
        /// </summary>
        private static void OnPageNumberChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetPageNumber((int)e.NewValue);
        }

        /// <summary>
        /// Values set through SetValue or a binding skip the CLR setter's clamp, so they are
        /// clamped again here. Assigning PageNumber re-enters this callback with the clamped value,
        /// which is why each clamp returns at once. When there are no pages, only PropertyChanged
        /// is raised.
        /// </summary>
        private void SetPageNumber(int value)
        {
            int pageCount = _pageCount;
            if (pageCount > 0)
            {
                if (value > pageCount)
                {
                    PageNumber = pageCount;
                    return;
                }
                else if (value < 1)
                {
                    PageNumber = 1;
                    return;
                }
                else if (!_inUpdatePageIndex)
                {
                    if (!_thumbViewActive)
                    {
                        NavigateTo(new NavigationTarget(value - 1), _pageHistoryTracking);
                    }
                    else
                    {
                        // In thumbnail view, picking a page leaves thumb mode and records the
                        // 0-based page as the target to show after the page layout is rebuilt.
                        ThumbViewMode = false;
                        SetTargetPageIndex(value - 1);
                    }
                }
            }
            OnPropertyChanged("PageNumber");
        }

        /// <summary>
        /// Stores the 0-based index and mirrors it into PageNumber with _inUpdatePageIndex raised,
        /// so SetPageNumber does not navigate back. The previous flag value is restored, which
        /// allows nested calls. An index of -1 with no pages yields PageNumber 0.
        /// </summary>
        private void UpdatePageIndex(int pageIndex)
        {
            _pageIndex = pageIndex;
            bool inUpdate = _inUpdatePageIndex;
            _inUpdatePageIndex = true;
            PageNumber = pageIndex + 1;
            _inUpdatePageIndex = inUpdate;
        }

        /// <summary>
        /// Gets or sets a value indicating whether page and location changes are added to navigation history.
        /// </summary>
        public bool PageHistoryTracking
        {
            get { return (bool)GetValue(PageHistoryTrackingProperty); }
            set { SetValue(PageHistoryTrackingProperty, value); }
        }

        private static void OnPageHistoryTrackingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetPageHistoryTracking((bool)e.NewValue);
        }

        /// <summary>
        /// Copies the property into _pageHistoryTracking, which SetPageNumber passes to NavigateTo
        /// as its updateHistory argument.
        /// </summary>
        private void SetPageHistoryTracking(bool value)
        {
            _pageHistoryTracking = value;
            OnPropertyChanged("PageHistoryTracking");
        }

        /// <summary>
        /// Gets a value indicating whether page history contains previous pages.
        /// </summary>
        public bool HasBackwardHistory
        {
            get { return (bool)GetValue(HasBackwardHistoryProperty); }
            internal set { SetValue(HasBackwardHistoryProperty, value); }
        }

        private static void OnHasBackwardHistoryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("HasBackwardHistory");
        }

        /// <summary>
        /// Live check on the backward list. The public HasBackwardHistory is a dependency property
        /// kept in step by the methods that change the list.
        /// </summary>
        internal bool HasBackwardHistoryInternal
        {
            get
            {
                return _backwardHistory.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether page history contains following pages.
        /// </summary>
        public bool HasForwardHistory
        {
            get { return (bool)GetValue(HasForwardHistoryProperty); }
            internal set { SetValue(HasForwardHistoryProperty, value); }
        }

        private static void OnHasForwardHistoryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("HasForwardHistory");
        }

        internal bool HasForwardHistoryInternal
        {
            get
            {
                return _forwardHistory.Count > 0;
            }
        }

        /// <summary>
        /// Pops the newest backward entry and pushes the current position onto the forward list.
        /// The current position includes the SSRS context or location when the popped target has
        /// one, so going forward can restore it. The flags are updated before navigating, and
        /// NavigateTo is called with updateHistory false so the move itself is not recorded again.
        /// </summary>
        public void NavigateBackward()
        {
            if (_hasPages)
            {
                int count = _backwardHistory.Count - 1;
                if (count >= 0)
                {
                    NavigationTarget target = _backwardHistory[count];
                    _forwardHistory.Add(GetTarget(target.HasLocationOrContext));
                    _backwardHistory.RemoveAt(count);
                    HasBackwardHistory = count > 0;
                    HasForwardHistory = true;
                    UpdateNavigationCommands();
                    NavigateTo(target, false);
                }
            }
        }

        /// <summary>
        /// Mirror of NavigateBackward: pops the newest forward entry and pushes the current
        /// position onto the backward list.
        /// </summary>
        public void NavigateForward()
        {
            if (_hasPages)
            {
                int count = _forwardHistory.Count - 1;
                if (count >= 0)
                {
                    NavigationTarget target = _forwardHistory[count];
                    _backwardHistory.Add(GetTarget(target.HasLocationOrContext));
                    _forwardHistory.RemoveAt(count);
                    HasBackwardHistory = true;
                    HasForwardHistory = count > 0;
                    UpdateNavigationCommands();
                    NavigateTo(target, false);
                }
            }
        }

        /// <summary>
        /// Does nothing, and raises no notifications, when both lists are already empty.
        /// </summary>
        public void ClearHistory()
        {
            if (_backwardHistory.Count > 0 || _forwardHistory.Count > 0)
            {
                _backwardHistory.Clear();
                _forwardHistory.Clear();
                HasBackwardHistory = false;
                HasForwardHistory = false;
                UpdateNavigationCommands();
            }
        }

        public void NavigateToOutlineNode(OutlineNode outlineNode)
        {
            OpenLinkTarget(outlineNode.LinkTarget);
        }

        /// <summary>
        /// Captures the current position and records it; withContextLocation also stores the SSRS
        /// context or location.
        /// </summary>
        private void AddTargetToHistory(bool withContextLocation)
        {
            AddTargetToHistory(GetTarget(withContextLocation));
        }

        /// <summary>
        /// A new entry clears the forward list, so after going back and then to a new place, the
        /// old forward path is lost. A null target (no current position) is ignored.
        /// </summary>
        private void AddTargetToHistory(NavigationTarget target)
        {
            if (target != null)
            {
                _backwardHistory.Add(target);
                _forwardHistory.Clear();
                HasBackwardHistory = true;
                HasForwardHistory = false;
                UpdateNavigationCommands();
            }
        }

        /// <summary>
        /// Turns the current scroll position into a target relative to the current page, or returns
        /// null if there are no pages or that page is not among the realized elements. _pageIndex
        /// is absolute, while panel elements start at _viewMinPage.
        /// </summary>
        private NavigationTarget GetTarget(bool withContextLocation)
        {
            NavigationTarget target = null;
            if (_hasPages)
            {
                DxScrollViewer pv = _pageViewer;
                int elementIndex = _pageIndex - _viewMinPage;
                if (elementIndex < 0 || elementIndex >= _pagePanel.Elements.Count)
                {
                    return null;
                }
                RectF rect;
                PageElement pageElement = (PageElement)_pagePanel.Elements[elementIndex].Content;
                if (_pagePanel.GetChildBounds(pageElement, false, out rect))
                {
                    // Pixel position of the page's leading edge inside the scroll viewer. In
                    // right-to-left layout it is measured from the right side of the panel.
                    float x = _pagePanel.RightToLeft
                        ? _pagePanel.PixelWidth - rect.Right + pv.PixelRightPadding
                        : rect.Left + pv.PixelLeftPadding;
                    float y = rect.Top + pv.PixelTopPadding;

                    // Divides the page edge by the zoom and subtracts it from the scroll offset to
                    // get the viewport corner in page units. The link overpan is added because
                    // NavigateTo subtracts it again, so the two computations undo each other.
                    x = pv.HorizontalOffset + (float)_linkOverpan.Width - x / pv.ActualZoom;
                    y = pv.VerticalOffset + (float)_linkOverpan.Height - y / pv.ActualZoom;

                    float newX;
                    float newY;
                    C1PageHolder pageHolder = pageElement.PageHolder;
                    // Maps view coordinates back to unrotated page coordinates; this is the
                    // inverse of the mapping in NavigateTo. Under 180 degrees on a page 600 wide,
                    // a view x of 100 becomes page x 500.
                    switch (this.EffectiveRotateView)
                    {
                        case FlexViewerRotateView.Rotation90Clockwise:
                            newX = y;
                            newY = pageHolder.PageHeight - x;
                            break;
                        case FlexViewerRotateView.Rotation90CounterClockwise:
                            newX = pageHolder.PageWidth - y;
                            newY = x;
                            break;
                        case FlexViewerRotateView.Rotation180:
                            newX = pageHolder.PageWidth - x;
                            newY = pageHolder.PageHeight - y;
                            break;
                        default:
                            newX = x;
                            newY = y;
                            break;
                    }

                    target = new NavigationTarget(_pageIndex, newX, newY);

                    // In SSRS mode the report context is stored so that history can restore
                    // drill-down state. If there is no context, the current report location is
                    // stored instead.
                    if (withContextLocation && SsrsModeInternal)
                    {
                        target.Context = _docSource.GetContext();
                        if (target.Context == null)
                        {
                            target.Location = _ssrsLocation;
                        }
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Brings a target rect into view. Targets without a rect, or with a page outside
        /// 0.._pageCount-1, fall back to NavigateTo.
        /// </summary>
        internal void ScrollIntoView(NavigationTarget target)
        {
            int targetPageIndex = target.PageIndex;
            if (!target.HasRect || targetPageIndex >= _pageCount || targetPageIndex < 0)
            {
                NavigateTo(target, false);
                return;
            }

            // If the page is not realized, the target is parked for NotifyLayoutCompleted and the
            // grid is rebuilt around it.
            if (targetPageIndex < _viewMinPage || targetPageIndex > _viewMaxPage)
            {
                _activeTarget = target;
                UpdatePageSetIndex(UpdatePagesGrid(true));
                return;
            }
            PageElement pageElement = (PageElement)_pagePanel.Elements[targetPageIndex - _viewMinPage].Content;
            RectF elementRect = target.Rect;

            RectF rect;
            C1PageHolder pageHolder = pageElement.PageHolder;
            // Converts the page-space rect into rotated view space; the width and height swap for
            // quarter turns. Under 90 degrees clockwise with a page height of 800, rect
            // (10,20,100,50) becomes (730,10,50,100), because its bottom edge is at 70.
            switch (this.EffectiveRotateView)
            {
                case FlexViewerRotateView.Rotation90Clockwise:
                    rect = new RectF(pageHolder.PageHeight - elementRect.Bottom, elementRect.Left, elementRect.Height, elementRect.Width);
                    break;
                case FlexViewerRotateView.Rotation90CounterClockwise:
                    rect = new RectF(elementRect.Top, pageHolder.PageWidth - elementRect.Right, elementRect.Height, elementRect.Width);
                    break;
                case FlexViewerRotateView.Rotation180:
                    rect = new RectF(pageHolder.PageWidth - elementRect.Right, pageHolder.PageHeight - elementRect.Bottom, elementRect.Width, elementRect.Height);
                    break;
                default:
                    rect = elementRect;
                    break;
            }

            _pageViewer.ScrollIntoView(pageElement, rect, (float)_linkOverpan.Width, (float)_linkOverpan.Height, -1, -1);

            // Keeps PageNumber in step without starting another navigation.
            if (_pageIndex != targetPageIndex)
            {
                UpdatePageIndex(targetPageIndex);
                UpdatePageCommands();
            }
        }

        /// <summary>
        /// Navigates in one of three ways. A target with an SSRS context, or with a report location
        /// different from the current one, reloads the document; the target is kept in _docTarget
        /// as a local target to apply after the reload. Every other target scrolls the page view.
        /// History is captured before anything changes.
        /// </summary>
        internal void NavigateTo(NavigationTarget target, bool updateHistory)
        {
            if (target.Context != null)
            {
                if (updateHistory)
                    AddTargetToHistory(true);
                _docTarget = target.MakeLocalTarget();
                _docSource.SetContext(target.Context);
                UpdateDocumentSource(_docSource);
                return;
            }

            if (target.Location != null && target.Location != _ssrsLocation)
            {
                if (_docSource is C1SSRSDocumentSource)
                {
                    if (updateHistory)
                        AddTargetToHistory(true);
                    _docTarget = target.MakeLocalTarget();
                    ((C1SSRSDocumentSource)_docSource).DocumentLocation = target.Location;
                    UpdateDocumentSource(_docSource);
                    return;
                }
            }

            // Captured without context, because the report itself does not change on this path.
            if (updateHistory)
                AddTargetToHistory(false);

            int targetPageIndex = target.PageIndex;
            // Page indexes are clamped to the valid range. The offset and rect are then dropped
            // because they belonged to a different page; with 5 pages, index 7 goes to the top of
            // page 4. With no pages the index ends at 0.
            if (targetPageIndex >= _pageCount)
            {
                target.HasRect = false;
                target.HasOffset = false;
                targetPageIndex = _pageCount - 1;
            }
            if (targetPageIndex < 0)
            {
                target.HasRect = false;
                target.HasOffset = false;
                targetPageIndex = 0;
            }

            // Page not realized: the target is parked in _activeTarget and applied by
            // NotifyLayoutCompleted after the rebuilt grid is laid out.
            if (targetPageIndex < _viewMinPage || targetPageIndex > _viewMaxPage)
            {
                _activeTarget = target;
                UpdatePageSetIndex(UpdatePagesGrid(true));
                return;
            }

            DxScrollViewer pv = _pageViewer;
            float zoomFactor = pv.ActualZoom;
            float pixelOffsetX;
            float pixelOffsetY;

            PageElement pageElement = (PageElement)_pagePanel.Elements[targetPageIndex - _viewMinPage].Content;

            RectF elementRect;
            // Without bounds for the page element there is nothing to scroll to, so the navigation
            // ends silently.
            if (!_pagePanel.GetChildBounds(pageElement, false, out elementRect))
                return;

            if (!_pagePanel.RightToLeft)
                pixelOffsetX = elementRect.Left + pv.PixelLeftPadding;
            else
                pixelOffsetX = _pagePanel.PixelWidth - elementRect.Right + pv.PixelRightPadding;
            pixelOffsetY = elementRect.Top + pv.PixelTopPadding;

            // An offset target places the page point, rotated into view space, at the viewport
            // corner minus the link overpan, scaled by zoom. At zoom 2 with offset (100,50) and
            // overpan (10,10), this adds (180,80) pixels to the page edge. Without an offset, the
            // page edge is shown with a _pageOverpan margin before it.
            if (target.HasOffset)
            {
                float x, y;
                C1PageHolder pageHolder = pageElement.PageHolder;
                switch (this.EffectiveRotateView)
                {
                    case FlexViewerRotateView.Rotation90Clockwise:
                        x = pageHolder.PageHeight - target.OffsetY;
                        y = target.OffsetX;
                        break;
                    case FlexViewerRotateView.Rotation90CounterClockwise:
                        x = target.OffsetY;
                        y = pageHolder.PageWidth - target.OffsetX;
                        break;
                    case FlexViewerRotateView.Rotation180:
                        x = pageHolder.PageWidth - target.OffsetX;
                        y = pageHolder.PageHeight - target.OffsetY;
                        break;
                    default:
                        x = target.OffsetX;
                        y = target.OffsetY;
                        break;
                }
                pixelOffsetX += (x - (float)_linkOverpan.Width) * zoomFactor;
                pixelOffsetY += (y - (float)_linkOverpan.Height) * zoomFactor;
            }
            else
            {
                pixelOffsetX -= (float)_pageOverpan.Width * zoomFactor;
                pixelOffsetY -= (float)_pageOverpan.Height * zoomFactor;
            }

            pv.SetPixelScrollOffset(pixelOffsetX, pixelOffsetY);

            // Updates the current page only if it changed, then refreshes the page commands.
            if (_pageIndex != targetPageIndex)
            {
                UpdatePageIndex(targetPageIndex);
                UpdatePageCommands();
            }
        }

        /// <summary>
        /// Moves to a resolved bookmark. The bookmark's page bounds are converted by
        /// RectFFromUnits, and its left edge (right edge in right-to-left layout) and top become
        /// the target offset. In thumbnail view, the thumbnail is selected and scrolled to instead,
        /// and history is not touched. Page indexes at or beyond _pageCount are ignored.
        /// </summary>
        internal void NavigateToBookmark(C1BookmarkPosition bp, bool updateHistory)
        {
            if (bp != null)
            {
                int targetPageIndex = bp.PageIndex;
                if (targetPageIndex < _pageCount)
                {
                    if (!ThumbViewActiveInternal)
                    {
                        RectF bookmarkPageBounds = RectFFromUnits(_docSource.Document, bp.PageBounds);
                        NavigateTo(new NavigationTarget(targetPageIndex, _pagePanel.RightToLeft ? bookmarkPageBounds.Right : bookmarkPageBounds.Left, bookmarkPageBounds.Top), updateHistory);
                    }
                    else
                    {
                        _thumbPanel.SelectedIndex = targetPageIndex;
                        ScrollToThumbPage(targetPageIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Navigates to the specified link target.
        /// </summary>
        /// <param name="linkTarget">The link target.</param>
        internal void OpenLinkTarget(C1LinkTargetBase linkTarget)
        {
            if (linkTarget == null)
                return;

            // File link targets are opened through the target itself and leave the view and the
            // history as they are.
            if (linkTarget is C1LinkTargetFile)
            {
                ((C1LinkTargetFile)linkTarget).Open();
                return;
            }

            C1LinkTarget lt = linkTarget as C1LinkTarget;
            C1LinkTargetPage lp = linkTarget as C1LinkTargetPage;

            // Three cases follow: an SSRS open-report action, any other document action, and a
            // plain internal link to a page or bookmark.
            C1DocumentAction da = linkTarget.DocumentAction;
            if (SsrsModeInternal && da is SSRSOpenReportAction)
            {
                SSRSReportLocationBase location = ((SSRSOpenReportAction)da).Location;
                // Only reference equality with the current location is tested. A different
                // location reloads the report, and a page or bookmark part of the link is stored
                // in _docTarget so it is applied after the reload.
                if (location != _ssrsLocation)
                {
                    // page number can be recognized via DocumentLocation
                    AddTargetToHistory(true);
                    // internal href=#bookmarkname or  = #0/0/0
                    if (lp != null || (lt != null && lt.Bookmark != null))
                        _docTarget = new NavigationTarget(linkTarget);
                    ((C1SSRSDocumentSource)_docSource).DocumentLocation = location;
                    UpdateDocumentSource(_docSource);
                    return;
                }
                else
                {
                    // The same report is already loaded, so the bookmark is resolved locally; its
                    // history entry is added here because NavigateToBookmark is called with
                    // updateHistory false.
                    if (lp != null || (lt != null && lt.Bookmark != null))
                    {
                        C1BookmarkPosition bp = _docSource.GetLinkTargetPosition(linkTarget);
                        if (bp != null)
                        {
                            AddTargetToHistory(false);
                            NavigateToBookmark(bp, false);
                            return;
                        }
                    }
                }
            }
            else if (da != null)
            {
                // The position is saved before the action runs, because the action may regenerate
                // the document. An exception is reported through OnOperationError with
                // CustomAction and leaves bp null.
                StatusText = string.Empty;
                NavigationTarget saveTarget = this.GetTarget(false);
                C1BookmarkPosition bp = null;
                using (new BusySection(this))
                {
                    try
                    {
                        bp = _docSource.ExecuteAction(da);
                    }
                    catch (Exception ex)
                    {
                        OnOperationError(new OperationErrorEventArgs(this, ex, FlexViewerErrorOperation.CustomAction));
                    }
                }
                // do not navigate when viewport dirty because then all layout will be recalced
                if (!((IDxHostControl)this).DirtyLayout)
                {
                    // If the action produced no bookmark, the view returns to the saved position.
                    // Otherwise the saved position becomes the history entry and the view moves to
                    // the bookmark.
                    if (bp == null)
                    {
                        NavigateTo(saveTarget, false);
                    }
                    else
                    {
                        AddTargetToHistory(saveTarget);
                        NavigateToBookmark(bp, false);
                    }
                }
                else
                {
                    // With layout pending, the destination is only parked in _activeTarget. The
                    // bookmark bounds are converted the same way NavigateToBookmark does, so
                    // NotifyLayoutCompleted later lands on the same point.
                    if (bp == null)
                    {
                        this._activeTarget = saveTarget;
                    }
                    else
                    {
                        RectF bookmarkPageBounds = RectFFromUnits(_docSource.Document, bp.PageBounds);
                        this._activeTarget = new NavigationTarget(bp.PageIndex,
                            _pagePanel.RightToLeft ? bookmarkPageBounds.Right : bookmarkPageBounds.Left, bookmarkPageBounds.Top);
                        AddTargetToHistory(saveTarget);
                    }
                }
            }
            else
            {
                // internal href = #bookmarkname or #0/0/0
                if (lp != null || (lt != null && lt.Bookmark != null))
                {
                    // A plain internal link is resolved to a bookmark position; an unresolved link
                    // does nothing, and a resolved one is recorded in history.
                    C1BookmarkPosition bp = _docSource.GetLinkTargetPosition(linkTarget);
                    if (bp != null)
                        NavigateToBookmark(bp, true);
                }
            }
        }

        /// <summary>
        /// Takes a 0-based index and does nothing when there are no pages or the index is already
        /// current. Out-of-range values are clamped by NavigateTo.
        /// </summary>
        public void SetPageIndex(int pageIndex, bool updateHistory)
        {
            if (_pageCount > 0 && _pageIndex != pageIndex)
            {
                NavigateTo(new NavigationTarget(pageIndex), updateHistory);
            }
        }

        /// <summary>
        /// A page set is the group of pages shown together in the current layout; calls with no
        /// page sets are ignored.
        /// </summary>
        public void SetPageSetIndex(int pageSetIndex, bool updateHistory)
        {
            int pageSetCount = PageSetCountInternal;
            if (pageSetCount > 0)
                SetPageSetIndex(pageSetIndex, pageSetCount, updateHistory);
        }

        /// <summary>
        /// Clamps the set index, then works out the first page of that set for the current layout.
        /// The layout is rebuilt only when the set actually changes.
        /// </summary>
        private void SetPageSetIndex(int pageSetIndex, int pageSetCount, bool updateHistory)
        {
            if (pageSetIndex >= pageSetCount)
            {
                pageSetIndex = pageSetCount - 1;
            }
            if (pageSetIndex < 0)
            {
                pageSetIndex = 0;
            }
            if (_pageSetIndex != pageSetIndex)
            {
                if (updateHistory)
                    AddTargetToHistory(false);

                _activeTarget = new NavigationTarget();

                // Without pagination each set is one page. In facing mode set 0 holds only page 0,
                // and set n starts at n*rows*2-1; with one row, set 1 starts at page 1 and set 2
                // at page 3.
                if (!_paginated)
                {
                    _activeTarget.PageIndex = pageSetIndex;
                }
                else if (_facingPages)
                {
                    _activeTarget.PageIndex = pageSetIndex == 0 ? 0 : pageSetIndex * _rows * 2 - 1;
                }
                else if (_hasWidePages && _wideLayout && _cols <= 1)
                {
                    int c = _pageHolders.Count;
                    for (int i = 0; i < c; i++)
                    {
                        C1Page page = _pageHolders[i].Page;
                        if (page != null && page.Y / _rows == pageSetIndex)
                        {
                            _activeTarget.PageIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    // Regular grid example: 2 columns, 2 rows, set 3 gives page 12.
                    _activeTarget.PageIndex = _cols * _rows * pageSetIndex;
                }

                // UpdatePagesGrid returns the set index that was actually laid out, and that value
                // is what gets published.
                pageSetIndex = UpdatePagesGrid(true);
                UpdatePageSetIndex(pageSetIndex);
            }
        }

        /// <summary>
        /// Any stored target for a different page is pushed to history first. The new page always
        /// becomes _activeTarget, and the grid is rebuilt only when the page lies outside the
        /// realized range.
        /// </summary>
        internal void SetTargetPageIndex(int pageIndex)
        {
            if (_storedTarget != null && _storedTarget.PageIndex != pageIndex)
                AddTargetToHistory(_storedTarget);

            this._activeTarget = new NavigationTarget(pageIndex);
            if (pageIndex < _viewMinPage || pageIndex > _viewMaxPage)
                UpdatePageSetIndex(UpdatePagesGrid(true));
        }

        /// <summary>
        /// Inverse of the page-set computation in SetPageSetIndex. In continuous mode, or for index
        /// 0 or below, the result is always 0.
        /// </summary>
        private int GetPageSetIndex(int pageIndex)
        {
            if (!_paginated)
            {
                return pageIndex;
            }
            if (ContinuousInternal || pageIndex <= 0)
            {
                return 0;
            }
            if (_facingPages)
            {
                // Facing example with one row: page 4 gives (4+1)/2 = 2, and pages 1 and 2 both
                // give set 1, matching the start index n*rows*2-1.
                return (pageIndex + 1) / (_rows * 2);
            }
            if (_hasWidePages && _wideLayout && _cols <= 1)
            {
                // Clamps the index to the last holder, then walks back to the nearest holder that
                // has a page. The loop stops before index 0, which falls through to set 0.
                if (pageIndex >= _pageHolders.Count)
                    pageIndex = _pageHolders.Count - 1;
                for (; pageIndex > 0; pageIndex--)
                {
                    C1Page page = _pageHolders[pageIndex].Page;
                    if (page != null)
                    {
                        return page.Y / _rows;
                    }
                }
                return 0;
            }
            else
            {
                return pageIndex / (_cols * _rows);
            }
        }

        /// <summary>
        /// Works out which page counts as current from what is visible and updates the page index
        /// when it differs. vt and hl are the panel's pixel offsets relative to the viewport, and
        /// vto and hlo are the viewport's pixel size.
        /// </summary>
        private void GuessPageIndex()
        {
            DxElementCollection elements = _pagePanel.Elements;
            int iCount = elements.Count;
            // With nothing laid out, the index becomes -1 when there are no pages, or page 0
            // otherwise.
            if (iCount == 0 || _pagePanel.EmptyBounds)
            {
                UpdatePageIndex(_pageCount == 0 ? -1 : 0);
                return;
            }

            int pi = _pageIndex;
            // pi is the current page relative to the realized elements, clamped to the last one;
            // it is kept unless a better candidate is found.
            pi = pi - _viewMinPage;
            if (pi >= iCount)
            {
                pi = iCount - 1;
            }

            float vt = _pagePanel.PixelTop;
            float hl = _pagePanel.PixelLeft;

            float vto = _pageViewer.PixelHeight;
            float hlo = _pageViewer.PixelWidth;

            int fvi;
            int lvi;

            // binary search for fvi
            int left = 0;
            int right = iCount - 1;
            // The binary search assumes elements are ordered by vertical position. It finds the
            // first element whose bottom lies below the viewport top.
            while (left <= right)
            {
                int middle = (left + right) / 2;
                if (elements[middle].PixelBottom + vt > 0)
                {
                    right = middle - 1;
                }
                else
                {
                    left = middle + 1;
                }
            }
            left = right + 1;
            fvi = left;

            right = iCount - 1;
            // The second search finds the last element whose top lies above the viewport bottom;
            // fvi..lvi is the vertically visible range.
            while (left <= right)
            {
                int middle = (left + right) / 2;
                if (elements[middle].PixelTop + vt < vto)
                {
                    left = middle + 1;
                }
                else
                {
                    right = middle - 1;
                }
            }
            lvi = right;
            // No element is visible, so the current index is kept.
            if (fvi > lvi)
            {
                return;
            }
            else if (fvi == lvi)
            {
                DxElement element = elements[fvi];
                // A single visible element becomes current only if it fills more than half the
                // viewport width or shows more than half its own width.
                float wvis = Math.Min(element.PixelRight + hl, hlo) - Math.Max(element.PixelLeft + hl, 0);
                if (wvis > hlo / 2 || wvis > element.PixelWidth / 2)
                {
                    pi = fvi;
                }
            }
            else
            {
                int rowMin = -1;
                int rowMax = -2;
                float lastTop = float.MaxValue;
                // Elements in a row share the same PixelTop. The first element of each row is
                // accepted when more than half the viewport height or half its own height is
                // visible; for example, 600 visible pixels in a 1000-pixel viewport qualifies.
                // Later elements of a row join only while they directly follow the last accepted
                // element, and a non-adjacent one after an acceptance ends the scan.
                for (int i = fvi; i <= lvi; i++)
                {
                    DxElement element = elements[i];
                    if (element.PixelTop == lastTop)
                    {
                        if (rowMax == i - 1)
                            rowMax = i;
                        else if (rowMax >= 0)
                            break;
                        continue;
                    }
                    lastTop = element.PixelTop;
                    float hvis = Math.Min(element.PixelBottom + vt, vto) - Math.Max(lastTop + vt, 0);
                    if (hvis > vto / 2 || hvis > element.PixelHeight / 2)
                    {
                        if (rowMin < 0)
                            rowMin = i;
                        rowMax = i;
                    }
                }
                bool found = false;
                // The current page is kept if it lies in the accepted range and passes the same
                // half-width test. If no row qualified, rowMin stays -1, neither test can match,
                // and pi is unchanged.
                if (pi >= rowMin && pi <= rowMax)
                {
                    DxElement element = elements[pi];
                    float wvis = Math.Min(element.PixelRight + hl, hlo) - Math.Max(element.PixelLeft + hl, 0);
                    if (wvis > hlo / 2 || wvis > element.PixelWidth / 2)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    for (int i = rowMin; i <= rowMax; i++)
                    {
                        DxElement element = elements[i];
                        float wvis = Math.Min(element.PixelRight + hl, hlo) - Math.Max(element.PixelLeft + hl, 0);
                        if (wvis > hlo / 2 || wvis > element.PixelWidth / 2)
                        {
                            pi = i;
                            break;
                        }
                    }
                }
            }

            // Converts back from element position to absolute page index.
            pi += _viewMinPage;
            if (_pageIndex != pi)
            {
                UpdatePageIndex(pi);
                UpdatePageCommands();
            }
        }
        #region Draw

        /// <summary>
        /// Gets the Direct2D rendering context.
        /// </summary>
        internal C1DXGraphics Graphics
        {
            // Valid only between CreateDeviceResources and DiscardDeviceResources; null outside
            // that window.
            get
            {
                return _graphics;
            }
        }

        internal void DisableTurningPage()
        {
            // Clears the page-turn direction recorded by OnPointerEvent.
            _turnPageDown = null;
        }

        protected override void CreateDeviceResources()
        {
            // The base creates the Direct2D device and factories first; the graphics wrapper is
            // built from them.
            base.CreateDeviceResources();

            IDxHostControl host = (IDxHostControl)this;
            _graphics = new C1DXGraphics(null, host.D2DDevice, host.D2DFactory, host.WICFactory, host.DWFactory);
        }

        protected override void DiscardDeviceResources()
        {
            // The graphics wrapper is disposed before the base releases the device it was created
            // from.
            if (_graphics != null)
            {
                _graphics.Dispose();
                _graphics = null;
            }

            base.DiscardDeviceResources();
        }

        protected override void OnContextMenuOpening(System.Windows.Controls.ContextMenuEventArgs e)
        {
            // The viewer's own popup hook runs before the base handling of the WPF context menu.
            this.OnContextMenuPopup(true, 0, 0);
            base.OnContextMenuOpening(e);
        }
        #endregion

        #region ILinkTargetProvider

        internal override void NotifyMouseLeave()
        {
            // Leaving the control ends the link-hover cursor mode.
            StopLinkCursorMode();
        }

        internal override void NotifyLayoutCompleted(int iteration)
        {
            // On the first layout pass in page view, the zoom mode is turned into a zoom factor.
            // _inSetZoomMode is true only while SetZoomFactor runs.
            if (iteration == 0 && !ThumbViewActiveInternal)
            {
                bool updateView = false;
                if (ZoomModeInternal == FlexViewerZoomMode.ActualSize)
                {
                    _inSetZoomMode = true;
                    updateView = _pageViewer.SetZoomFactor(1f);
                    _inSetZoomMode = false;
                }
                else if (ZoomModeInternal == FlexViewerZoomMode.WholePage)
                {
                    DxElementCollection elements = _pagePanel.Elements;
                    if (elements.Count > 0 && !_pagePanel.EmptyBounds)
                    {
                        DxScrollViewer pv = _pageViewer;
                        // Whole page fits the panel width and, when not continuous, the panel
                        // height. Continuous mode fits the tallest non-empty page instead.
                        // Example: width 800/(600+40) = 1.25, height 600/(900+40) ≈ 0.64, and the
                        // smaller value wins.
                        float zoomFactor = (pv.Width) / (_pagePanel.Width + pv.Padding.Horizontal);
                        if (!ContinuousInternal) // non-continuous
                        {
                            float zf = (pv.Height) / (_pagePanel.Height + pv.Padding.Vertical);
                            if (zoomFactor > zf)
                                zoomFactor = zf;
                        }
                        else
                        {
                            for (int i = 0; i < elements.Count; i++)
                            {
                                DxElement pg = elements[i];
                                if (!pg.EmptyBounds)
                                {
                                    float zf = (pv.Height) / (pg.Height + pv.Padding.Vertical);
                                    if (zoomFactor > zf)
                                        zoomFactor = zf;
                                }
                            }
                        }
                        _inSetZoomMode = true;
                        updateView = pv.SetZoomFactor(zoomFactor);
                        _inSetZoomMode = false;
                    }
                }
                else if (ZoomModeInternal == FlexViewerZoomMode.PageWidth && _hasPages && !_pagePanel.EmptyBounds)
                {
                    DxScrollViewer pv = _pageViewer;
                    _inSetZoomMode = true;
                    updateView = pv.SetZoomFactor((pv.Width) / (_pagePanel.Width + pv.Padding.Horizontal));
                    _inSetZoomMode = false;
                }
                // If the zoom changed, the method returns before consuming _activeTarget or
                // calling the base, so the parked target is still there for a later pass.
                if (updateView)
                {
                    return;
                }
            }

            if (!ThumbViewActiveInternal)
            {
                // A parked target is applied once: rect targets through ScrollIntoView, others
                // through NavigateTo without history. It is then cleared so later layouts do not
                // jump back to it.
                if (_activeTarget != null && _hasPages)
                {
                    if (_activeTarget.HasRect)
                        ScrollIntoView(_activeTarget);
                    else
                        NavigateTo(_activeTarget, false);
                    _activeTarget = null;
                }
            }
            else
            {
                // In thumbnail view the parked target only supplies a thumbnail index. The index
                // is reset to -1 before scrolling so it is used only once.
                if (_activeTarget != null)
                {
                    _targetThumbIndex = _activeTarget.PageIndex;
                    _activeTarget = null;
                }
                if (_targetThumbIndex >= 0)
                {
                    int pageIndex = _targetThumbIndex;
                    _targetThumbIndex = -1;
                    ScrollToThumbPage(pageIndex);
                }
            }

            base.NotifyLayoutCompleted(iteration);
        }
        #endregion

        #region Printing

        /// <summary>
        /// Only a queue the viewer obtained itself is disposed, along with the ticket taken from
        /// it; a queue supplied by the caller is left untouched.
        /// </summary>
        private void DisposePrintQueue()
        {
            if (_ownPrintQueue)
            {
                _ownPrintQueue = false;
                if (_printQueue != null)
                {
                    _printQueue.Dispose();
                    _printQueue = null;
                }
                _printTicket = null;
            }
        }


        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string PrintJobName
        {
            get { return _printJobName; }
            set
            {
                _printJobName = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PrintQueue PrintQueue
        {
            get { return _printQueue; }
            set
            {
                // Replacing the queue releases any queue this control created itself; assigning
                // the same queue again does nothing.
                if (_printQueue != value)
                {
                    DisposePrintQueue();
                    _printQueue = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PrintTicket PrintTicket
        {
            get { return _printTicket; }
            set { _printTicket = value; }
        }

        /// <summary>
        /// Fallback chain: the explicit job name, then the document name, then a default name from
        /// resources.
        /// </summary>
        private string GetPrintJobName()
        {
            string jobName = _printJobName;
            if (string.IsNullOrEmpty(jobName))
            {
                jobName = _docSource.DocumentName;
                if (string.IsNullOrEmpty(jobName))
                {
                    jobName = C1.Document.Strings.DefaultPrintJobName;
                }
            }
            return jobName;
        }

        public bool Print()
        {
            // Printing is refused while there are no pages, when the document is not paginated, or
            // while it is still generating.
            if (!_hasPages || !_paginated || this.Generating)
            {
                return false;
            }
            // Without a caller-supplied queue, the default local queue is used and marked as owned
            // so DisposePrintQueue may release it later.
            if (_printQueue == null)
            {
                _printQueue = LocalPrintServer.GetDefaultPrintQueue();
                _printTicket = _printQueue.DefaultPrintTicket;
                _ownPrintQueue = true;
            }
            else if (_printTicket == null)
            {
                _printTicket = _printQueue.DefaultPrintTicket;
            }
            // Copies are forced to one. The orientation and paper size follow the document's page
            // settings, not any previous ticket.
            _printTicket.CopyCount = 1;

            C1PageSettings ps = _docSource.PageSettings;
            _printTicket.PageOrientation = ps.Landscape ? System.Printing.PageOrientation.Landscape : System.Printing.PageOrientation.Portrait;

            int pageSizeIndex = PageSettings.GuessSizeIndex(ps.Landscape, ps.Width.Convert(UnitTypeEnum.Document), ps.Height.Convert(UnitTypeEnum.Document));
            // Only a positive index selects a predefined media size; otherwise a custom size is
            // built from the page width and height in device-independent units of 1/96 inch.
            if (pageSizeIndex > 0)
            {
                _printTicket.PageMediaSize = new System.Printing.PageMediaSize(PageSettings.Sizes[pageSizeIndex].MediaSize);
            }
            else
            {
                _printTicket.PageMediaSize = new System.Printing.PageMediaSize(
                    ps.Width.Convert(UnitTypeEnum.Dip),
                    ps.Height.Convert(UnitTypeEnum.Dip));
            }

            // Returning from the dialog without confirming cancels printing and returns false.
            if (!this.ShowPrintDialog())
            {
                return false;
            }

            this.StatusText = string.Empty;

            // The page range comes from the dialog state; the third OutputRange argument is true
            // when _printPageDelta is negative. Scaling and image scale are taken from the
            // document's default print options.
            C1.WPF.Document.C1PrintOptions printOptions = new C1.WPF.Document.C1PrintOptions()
            {
                OutputRange = new OutputRange(_printPageFrom, _printPageTo, _printPageDelta < 0),
                PageScaling = (C1.WPF.Document.PageScaling)_docSource.DefaultPrintOptions.PageScaling,
                ImagesScaleFactor = _docSource.DefaultPrintOptions.ImagesScaleFactor,
                PrintJobName = this.GetPrintJobName(),
                PrintQueue = _printQueue,
                PrintTicket = _printTicket
            };
            // SSRS documents print through the metafile print manager, and all others through the
            // Direct2D print manager.
            C1.WPF.Document.C1PrintManager printer = SsrsModeInternal ?
                (C1.WPF.Document.C1PrintManager)new C1.WPF.Document.C1MetafilePrintManager()
                    {
                        DocumentSource = _docSource,
                        Options = printOptions
                    }
                :
                (C1.WPF.Document.C1PrintManager)new C1.WPF.Document.C1DXPrintManager()
                    {
                        DocumentSource = _docSource,
                        Options = printOptions
                    };

            bool result = true;
            _printing = true;
            // Any exception from printing is reported as a Print operation error and turns the
            // result to false instead of propagating.
            try
            {
                printer.Print();
            }
            catch (Exception ex)
            {
                OnOperationError(new OperationErrorEventArgs(this, ex, FlexViewerErrorOperation.Print));
                result = false;
            }

            _printing = false;
            return result;
        }
        #endregion

        #region Touch

        /// <summary>
        /// After the base handles the gesture, the manipulation is stored and any wheel direction
        /// is cleared. A page turn is then requested, with the direction taken from the sign of the
        /// vertical translation. The callback restarts the manipulation from the stored state and
        /// updates the last offset with the vertical translation added.
        /// </summary>
        internal override void OnProcessManipulation(TouchManipulation mp)
        {
            base.OnProcessManipulation(mp);
            this._lastTouchManipulation = mp;
            DisableTurningPage();
            TurnPages(mp.Transform.TranslationY < 0,
                () =>
                {
                    base.OnStartManipulation(this._lastTouchManipulation);
                    UpdateLastOffset(this.PageViewer.PixelHorizontalOffset,
                        this.PageViewer.PixelVerticalOffset + this._lastTouchManipulation.Transform.TranslationY);
                });
        }

        internal override void OnPointerEvent(DxPointerEventArgs pea)
        {
            // Records the pointer direction for page turning: true when the delta sign is
            // negative.
            _turnPageDown = pea.DeltaSign < 0;
        }
        #endregion
    }
}
