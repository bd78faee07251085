/*
 * Connects the viewer pane to its commands and to a C1DocumentSource. InitCommands builds every
 * command from an execute action and a can-execute predicate. The predicates read shared fields
 * such as _busy, _hasPages, _paginated and _thumbViewActive, so the Update*Commands methods must
 * run after those fields change for bound controls to refresh. Assigning DocumentSource detaches
 * the old source, which unsubscribes its events, clears pages and bumps _docSourceID. When the
 * window handle exists, the new source is attached: its pagination is reconciled with Paginated,
 * parameters are prepared, and pages are generated or filled. Source events are marshalled to the
 * pane's Dispatcher and dropped if _docSourceID changed in between.
 */
namespace C1.WPF.Viewer
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.Tracing;
    using System.Threading;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using m = System.Windows.Media;
    using C1.Document;
    using C1.WPF.DxToolkit;
    using C1.Document.Export;
    using C1.Document.Search;
    using C1.Util;
    using C1.WPF.Viewer.Resources;

    /// <summary>
    /// Represents a pane in <see cref="C1FlexViewer"/> containing UI and controller elements.
    /// </summary>
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        #region Close
        /// <summary>
        /// Setting this also raises CanExecuteChanged on the close command. Writing
        /// _closeActionEnabled directly would leave bound controls showing the old enabled state.
        /// </summary>
        internal bool CloseActionEnabledInternal
        {
            get { return _closeActionEnabled; }
            set
            {
                _closeActionEnabled = value;
                _closeCommand.OnCanExecuteChanged();
            }
        }
        #endregion

        #region Export

        /// <summary>
        /// Gets or sets a value indicating whether the exported file is opened after export.
        /// </summary>
        public bool OpenExportedFile
        {
            // Export copies this value into ExportFilter.Preview for each new exporter, so a
            // change only affects later exports.
            get { return (bool)GetValue(OpenExportedFileProperty); }
            set { SetValue(OpenExportedFileProperty, value); }
        }

        /// <summary>
        /// Exports displayed document.
        /// </summary>
        public void Export()
        {
            // Uses the same conditions as the export command's can-execute, so a direct call made
            // while busy or with no pages does nothing.
            if (_busy || !_hasPages)
                return;

            // Clears any earlier message, so a cancelled dialog leaves the status empty rather
            // than stale.
            StatusText = string.Empty;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.CheckPathExists = true;
            dlg.OverwritePrompt = true;
            dlg.Title = C1.WPF.Viewer.Resources.Resources.ExportTitle;
            if (!string.IsNullOrEmpty(_docSource.DocumentName))
                dlg.FileName = Regex.Replace(_docSource.DocumentName, @"[/:\\\.""]", "_");
            dlg.ValidateNames = true;

            // Builds the SaveFileDialog filter as "Name (*.ext)|*.ext" pairs joined by '|'. Two
            // providers named PDF/pdf and HTML/html give "PDF (*.pdf)|*.pdf|HTML (*.html)|*.html".
            // The pair order follows the providers array, which lets FilterIndex map back to a
            // provider.
            StringBuilder sb = new StringBuilder();
            ExportProvider[] providers = _docSource.SupportedExportProviders;
            for (int i = 0; i < providers.Length; i++)
            {
                if (i > 0)
                    sb.Append('|');
                ExportProvider provider = providers[i];
                sb.Append(provider.FormatName);
                sb.Append(" (*.");
                sb.Append(provider.DefaultExtension);
                sb.Append(")|*.");
                sb.Append(provider.DefaultExtension);
            }
            dlg.Filter = sb.ToString();

            bool? dret = dlg.ShowDialog();

            // FilterIndex is 1-based, so 1 selects providers[0]. The range check skips export when
            // the index falls outside the array, and the dret test skips it when the dialog
            // returned null or false.
            int iff = dlg.FilterIndex - 1;
            if (dret != null && (bool)dret && iff >= 0 && iff < providers.Length)
            {
                // A fresh exporter is created for every export and disposed in the finally block,
                // whether the export succeeds or fails.
                ExportFilter exp = providers[iff].NewExporter();
                exp.FileName = dlg.FileName;
                exp.Preview = OpenExportedFile;
                try
                {
                    // Status is set to the exporting text first and replaced with the exported
                    // text only if _docSource.Export returns without throwing.
                    StatusText = string.Format(C1.WPF.Viewer.Resources.Resources.ExportingFmt, _docSource.DocumentName, exp.FileName);
                    DxTool.DoEvents();
                    _docSource.Export(exp);
                    StatusText = string.Format(C1.WPF.Viewer.Resources.Resources.ExportedFmt, _docSource.DocumentName, exp.FileName);
                }
                catch (Exception e)
                {
                    // Failures are reported through OnOperationError tagged as an Export operation
                    // and are not rethrown. The status keeps the "exporting" text in that case.
                    OnOperationError(new OperationErrorEventArgs(this, e, FlexViewerErrorOperation.Export));
                }
                finally
                {
                    exp.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// When overridden in a derived class, allows to focus the first focusable element 
        /// within the <see cref="DxHost" />.
        /// </summary>
        /// <param name="last">This parameter is ignored.</param>
        /// <returns>
        /// <c>true</c> if the focus was moved successfully; otherwise, <c>false</c>.
        /// </returns>
        public override bool FocusFirstElement(bool last = false)
        {
            // The last argument is ignored and the result is always true, whether or not focus
            // actually moved. Most commands call this after acting so keyboard focus goes back to
            // the visible panel.
            FocusPagePanel();
            return true;
        }

        internal void FocusPagePanel()
        {
            // Focus goes to the thumbnail panel while thumbnail view is active and to the page
            // panel otherwise.
            if (ThumbViewActiveInternal)
                ThumbPanel.Focus();
            else
                PagePanel.Focus();
        }

        /// <summary>
        /// Gets the name of the window class.
        /// </summary>
        protected override string WindowClassName
        {
            // A fixed class name string used for the hosted window.
            get { return "C1FlexViewerPaneWindowClass"; }
        }

        #region DxHost content

        // implements command properties:

        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing Open action.
        /// </summary>
        public ICommand OpenCommand { get { return _openCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing Close action.
        /// </summary>
        public ICommand CloseCommand { get { return _closeCommand; } }

        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing Print action.
        /// </summary>
        public ICommand PrintCommand { get { return _printCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing Export action.
        /// </summary>
        public ICommand ExportCommand { get { return _exportCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing Refresh action.
        /// </summary>
        public ICommand RefreshCommand { get { return _refreshCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing Stop action.
        /// </summary>
        public ICommand StopOperationCommand { get { return _stopOperationCommand; } }

        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing SelectAll action.
        /// </summary>
        public ICommand SelectAllCommand { get { return _selectAllCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing DeselectAll action.
        /// </summary>
        public ICommand DeselectAllCommand { get { return _deselectAllCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing CopyText action.
        /// </summary>
        public ICommand CopyTextCommand { get { return _copyTextCommand; } }

        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing FirstPage action.
        /// </summary>
        public ICommand FirstPageCommand { get { return _firstPageCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing PreviousPage action.
        /// </summary>
        public ICommand PreviousPageCommand { get { return _previousPageCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing NextPage action.
        /// </summary>
        public ICommand NextPageCommand { get { return _nextPageCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing LastPage action.
        /// </summary>
        public ICommand LastPageCommand { get { return _lastPageCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing NavigateBackward action.
        /// </summary>
        public ICommand NavigateBackwardCommand { get { return _navigateBackwardCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing NavigateForward action.
        /// </summary>
        public ICommand NavigateForwardCommand { get { return _navigateForwardCommand; } }

        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing ActualSize action.
        /// </summary>
        public ICommand ActualSizeCommand { get { return _actualSizeCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing PageWidth action.
        /// </summary>
        public ICommand PageWidthCommand { get { return _pageWidthCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing WholePage action.
        /// </summary>
        public ICommand WholePageCommand { get { return _wholePageCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing ZoomIn action.
        /// </summary>
        public ICommand ZoomInCommand { get { return _zoomInCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing ZoomOut action.
        /// </summary>
        public ICommand ZoomOutCommand { get { return _zoomOutCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing RotateClockwise action.
        /// </summary>
        public ICommand RotateClockwiseCommand { get { return _rotateClockwiseCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing RotateCounterClockwise action.
        /// </summary>
        public ICommand RotateCounterClockwiseCommand { get { return _rotateCounterClockwiseCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing OnePageView action.
        /// </summary>
        public ICommand OnePageViewCommand { get { return _onePageViewCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing FacingPages action.
        /// </summary>
        public ICommand FacingPagesCommand { get { return _facingPagesCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing TwoPagesView action.
        /// </summary>
        public ICommand TwoPagesViewCommand { get { return _twoPagesViewCommand; } }
        /// <summary>
        /// Gets the <see cref="ICommand"/> implementing FourPagesView action.
        /// </summary>
        public ICommand FourPagesViewCommand { get { return _fourPagesViewCommand; } }
        #endregion

        #region Update Commands

        /// <summary>
        /// Updates all known commands.
        /// </summary>
        public void UpdateAllCommands()
        {
            // just update all of them:
            _printCommand.OnCanExecuteChanged();
            // The open and close commands are not raised here; CloseActionEnabledInternal raises
            // the close command itself. These view commands read _hasPages, _paginated and
            // _thumbViewActive.
            _actualSizeCommand.OnCanExecuteChanged();
            _pageWidthCommand.OnCanExecuteChanged();
            _wholePageCommand.OnCanExecuteChanged();
            _zoomInCommand.OnCanExecuteChanged();
            _zoomOutCommand.OnCanExecuteChanged();
            _rotateClockwiseCommand.OnCanExecuteChanged();
            _rotateCounterClockwiseCommand.OnCanExecuteChanged();
            _onePageViewCommand.OnCanExecuteChanged();
            _facingPagesCommand.OnCanExecuteChanged();
            _twoPagesViewCommand.OnCanExecuteChanged();
            _fourPagesViewCommand.OnCanExecuteChanged();

            // The remaining commands are raised through helpers grouped by the state their
            // predicates read.
            UpdateBusyCommands();
            UpdatePageCommands();
            UpdateNavigationCommands();
            UpdateSelectionCommands();
        }

        /// <summary>
        /// These three predicates read _busy (refresh also reads Reflowable, export also reads
        /// _hasPages), so call this after either flag changes.
        /// </summary>
        void UpdateBusyCommands()
        {
            _refreshCommand.OnCanExecuteChanged();
            _stopOperationCommand.OnCanExecuteChanged();
            _exportCommand.OnCanExecuteChanged();
        }

        /// <summary>
        /// These predicates compare PageNumber with 1 and PageCount and check _thumbViewActive, so
        /// call this after any of those change.
        /// </summary>
        void UpdatePageCommands()
        {
            _firstPageCommand.OnCanExecuteChanged();
            _previousPageCommand.OnCanExecuteChanged();
            _nextPageCommand.OnCanExecuteChanged();
            _lastPageCommand.OnCanExecuteChanged();
        }

        /// <summary>
        /// These predicates read HasBackwardHistoryInternal and HasForwardHistoryInternal besides
        /// _thumbViewActive.
        /// </summary>
        void UpdateNavigationCommands()
        {
            _navigateBackwardCommand.OnCanExecuteChanged();
            _navigateForwardCommand.OnCanExecuteChanged();
        }

        /// <summary>
        /// Deselect and copy read HasSelectionInternal; select all reads _hasPages, _paginated and
        /// the source's text selection feature.
        /// </summary>
        void UpdateSelectionCommands()
        {
            _selectAllCommand.OnCanExecuteChanged();
            _deselectAllCommand.OnCanExecuteChanged();
            _copyTextCommand.OnCanExecuteChanged();
        }
        #endregion

        /// <summary>
        /// Every command field is assigned here, and the command parameter p is ignored throughout.
        /// This must run before UpdateAllCommands or any command property is used, because those
        /// dereference the fields.
        /// </summary>
        private void InitCommands()
        {
            _openCommand = new Command(
                p => OnOpenAction(EventArgs.Empty),
                p => _openActionEnabled);

            _closeCommand = new Command(
                p => OnCloseAction(EventArgs.Empty),
                p => _closeActionEnabled);

            // Printing is offered only for a paginated document that has pages.
            _printCommand = new Command(
                p => 
                    {
                        Print(); 
                        FocusFirstElement(); 
                    },
                p => _hasPages && _paginated);

            _exportCommand = new Command(
                p =>
                    {
                        Export(); 
                        FocusFirstElement();
                    },
                p => !_busy&& _hasPages);

            // Refresh regenerates through Reflow, which repeats the busy and Reflowable checks
            // itself.
            _refreshCommand = new Command(
                p =>
                    {
                        Reflow(); 
                        FocusFirstElement();
                    },
                p => !_busy && Reflowable);

            // Stop first cancels the pane's own long operation, then cancels the source's
            // asynchronous operation only if one is active. It is enabled only while _busy is set.
            _stopOperationCommand = new Command(
                p =>
                    {
                        CancelLongOperation();
                        if (_docSource.IsAsyncOperationActive())
                            _docSource.CancelAsync();
                        FocusFirstElement();
                    },
                p => _busy);

            // Thanks to short-circuiting, the source's Features are read only when there are pages
            // and the view is paginated. Non-paginated views allow select all without that feature
            // check.
            _selectAllCommand = new Command(
                p => SelectAll(),
                p => _hasPages && !_thumbViewActive && (!_paginated || DocumentSourceInternal.Features.SupportsTextSelectionInPaginatedMode)
                );

            // Deselect and copy are disabled in thumbnail view even when a selection exists.
            _deselectAllCommand = new Command(
                p => ClearSelection(), 
                p => !_thumbViewActive && HasSelectionInternal
                );

            _copyTextCommand = new Command(
                p => CopySelectionToClipboard(),
                p => !_thumbViewActive && HasSelectionInternal
                );

            // PageNumber is 1-based here. With PageCount 5 and PageNumber 5, first and previous
            // are enabled while next and last are disabled.
            _firstPageCommand = new Command(
                p =>
                    {
                        PageNumber = 1;
                        FocusFirstElement();
                    },
                p => !_thumbViewActive && PageNumber > 1);

            _previousPageCommand = new Command(
                p =>
                    {
                        // This decrement relies on the predicate's PageNumber > 1 check to stay at
                        // or above 1; likewise the increment below relies on PageNumber <
                        // PageCount.
                        PageNumber -= 1;
                        FocusFirstElement();
                    },
                p => !_thumbViewActive && PageNumber > 1);

            _nextPageCommand = new Command(
                p =>
                    {
                        PageNumber += 1;
                        FocusFirstElement();
                    },
                p => !_thumbViewActive && PageNumber < PageCount);

            _lastPageCommand = new Command(
                p =>
                    {
                        PageNumber = PageCount;
                        FocusFirstElement();
                    },
                p => !_thumbViewActive && PageNumber < PageCount);

            // History navigation is disabled in thumbnail view and when the matching history list
            // is empty.
            _navigateBackwardCommand = new Command(
                p =>
                    {
                        NavigateBackward();
                        FocusFirstElement();
                    },
                p => !_thumbViewActive && HasBackwardHistoryInternal);

            _navigateForwardCommand = new Command(
                p =>
                    {
                        NavigateForward();
                        FocusFirstElement();
                    },
                p => !_thumbViewActive && HasForwardHistoryInternal);


            // ActualSize and PageWidth work in both layouts; WholePage below also requires a
            // paginated view.
            _actualSizeCommand = new Command(
                p => 
                    {
                        ZoomMode = FlexViewerZoomMode.ActualSize; 
                        FocusFirstElement();
                    }, 
                p => _hasPages && !_thumbViewActive);

            _pageWidthCommand = new Command(
                p =>
                    {
                        ZoomMode = FlexViewerZoomMode.PageWidth; 
                        FocusFirstElement();
                    }, 
                p => _hasPages && !_thumbViewActive);

            _wholePageCommand = new Command(
                p =>
                    {
                        ZoomMode = FlexViewerZoomMode.WholePage; 
                        FocusFirstElement();
                    }, 
                p => _hasPages && _paginated && !_thumbViewActive);

            // Zoom in and out delegate to DoZoomIn and DoZoomOut and, unlike the other view
            // commands, do not call FocusFirstElement here.
            _zoomInCommand = new Command(
                p =>  DoZoomIn(), 
                p => _hasPages && !_thumbViewActive);

            _zoomOutCommand = new Command(
                p =>  DoZoomOut(), 
                p => _hasPages && !_thumbViewActive);

            // Reads the current state from RotateViewInternal and writes the public RotateView.
            // Clockwise steps go NoRotation, 90 clockwise, 180, 90 counterclockwise, then back to
            // NoRotation.
            _rotateClockwiseCommand = new Command(
                p =>
                {
                    switch (RotateViewInternal)
                    {
                        case FlexViewerRotateView.NoRotation:
                            RotateView = FlexViewerRotateView.Rotation90Clockwise;
                            break;
                        case FlexViewerRotateView.Rotation90Clockwise:
                            RotateView = FlexViewerRotateView.Rotation180;
                            break;
                        case FlexViewerRotateView.Rotation90CounterClockwise:
                            RotateView = FlexViewerRotateView.NoRotation;
                            break;
                        case FlexViewerRotateView.Rotation180:
                            RotateView = FlexViewerRotateView.Rotation90CounterClockwise;
                            break;
                    }

                    FocusFirstElement();
                }, 
                p => _hasPages && _paginated);

            // Walks the same four-state cycle in the opposite direction, so one clockwise step
            // followed by one counterclockwise step restores the starting rotation.
            _rotateCounterClockwiseCommand = new Command(
                p =>
                {
                    switch (RotateViewInternal)
                    {
                        case FlexViewerRotateView.NoRotation:
                            RotateView = FlexViewerRotateView.Rotation90CounterClockwise;
                            break;
                        case FlexViewerRotateView.Rotation90Clockwise:
                            RotateView = FlexViewerRotateView.NoRotation;
                            break;
                        case FlexViewerRotateView.Rotation90CounterClockwise:
                            RotateView = FlexViewerRotateView.Rotation180;
                            break;
                        case FlexViewerRotateView.Rotation180:
                            RotateView = FlexViewerRotateView.Rotation90Clockwise;
                            break;
                    }
                    FocusFirstElement();
                }, 
                p => _hasPages && _paginated);

            // One, two and four page views set PageColumns and turn FacingPages off. The facing
            // pages command only sets FacingPages and leaves PageColumns unchanged.
            _onePageViewCommand = new Command(
                p =>
                    {
                        PageColumns = 1;
                        FacingPages = false;
                        FocusFirstElement();
                    }, 
                p => _hasPages && _paginated && !_thumbViewActive);

            _facingPagesCommand = new Command(
                p =>
                {
                    FacingPages = true;
                    FocusFirstElement();
                }, 
                p => _hasPages && _paginated && !_thumbViewActive);

            _twoPagesViewCommand = new Command(
                p =>
                    {
                        PageColumns = 2;
                        FacingPages = false;
                        FocusFirstElement();
                    }, 
                p => _hasPages && _paginated && !_thumbViewActive);

            _fourPagesViewCommand = new Command(
                p =>
                    {
                        PageColumns = 4;
                        FacingPages = false;
                        FocusFirstElement();
                    }, 
                p => _hasPages && _paginated && !_thumbViewActive);
        }

        #region Async Rendering

        /// <summary>
        /// Gets or sets how many generated pages trigger a refresh of the displayed pages.
        /// </summary>
        public int PageRefreshRate
        {
            get { return (int)GetValue(PageRefreshRateProperty); }
            set { SetValue(PageRefreshRateProperty, value); }
        }
        /// <summary>
        /// Forwards the new value to PageRefreshRateInternal, where it is clamped; the dependency
        /// property itself keeps the unclamped value.
        /// </summary>
        private static void OnPageRefreshRateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PageRefreshRateInternal = (int)e.NewValue;
        }

        internal int PageRefreshRateInternal
        {
            get { return _pageRefreshRate; }
            set 
            { 
                // Clamping to at least 1 keeps the modulo in OnDocSourcePageCountChanged from
                // dividing by zero. For example, 0 or -3 becomes 1, which refreshes on every page.
                _pageRefreshRate = Math.Max(1, value);
                OnPropertyChanged("PageRefreshRate");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the document is generated asynchronously.
        /// </summary>
        public bool UseAsyncRendering
        {
            get { return (bool)GetValue(UseAsyncRenderingProperty); }
            set { SetValue(UseAsyncRenderingProperty, value); }
        }
        private static void OnUseAsyncRenderingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).UseAsyncRenderingInternal = (bool)e.NewValue;
        }

        /// <summary>
        /// DoGenerate reads _asyncRendering to choose between GenerateAsync and Generate, so a
        /// change takes effect at the next generation.
        /// </summary>
        internal bool UseAsyncRenderingInternal
        {
            get { return _asyncRendering; }
            set
            {
                _asyncRendering = value;
                OnPropertyChanged("UseAsyncRendering");
            }
        }
        #endregion

        #region DocumentSource / DocumentSources

        /// <summary>
        /// Gets or sets the displayed document source.
        /// </summary>
        public C1DocumentSource DocumentSource
        {
            get { return (C1DocumentSource)GetValue(DocumentSourceProperty); }
            set { SetValue(DocumentSourceProperty, value); }
        }
        private static void OnDocumentSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).DocumentSourceInternal = (C1DocumentSource)e.NewValue;
        }
        internal C1DocumentSource DocumentSourceInternal
        {
            get { return _docSource; }
            set
            {
                // Reassigning the same source still reloads it when it is Dirty. History is
                // cleared before the switch so navigation entries from the previous document are
                // dropped.
                if (_docSource != value || (value != null && value.Dirty))
                {
                    ClearHistory();
                    UpdateDocumentSource(value);
                }
            }
        }
        #endregion

        #region Paginated / Generate

        /// <summary>
        /// Gets or sets a value indicating whether the document is shown paginated.
        /// </summary>
        public bool? Paginated
        {
            get { return (bool?)GetValue(PaginatedProperty); }
            set { SetValue(PaginatedProperty, value); }
        }
        private static void OnPaginatedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetPaginated((bool?)e.NewValue);
        }

        /// <summary>
        /// Applies a Paginated request. A null value only clears the pending flag _paginatedSet and
        /// leaves _paginated unchanged.
        /// </summary>
        internal void SetPaginated(bool? value)
        {
            if (value == null)
            {
                _paginatedSet = false;
                return;
            }
            _paginated = value.Value;

            // PaginatedInternal sets _paginatedInternalChange while it writes Paginated, so that
            // round trip only stores the value and stops here.
            if (_paginatedInternalChange) // avoid reentrant call
                return;

            // Bumping the IDs makes callbacks already queued for the previous layout fail their ID
            // check and do nothing.
            Interlocked.Increment(ref _docSourceID);
            IncPresentationID();

            // Without a window handle or source, the request is recorded in _paginatedSet for
            // InitDocumentSource to apply. Switching to non-paginated still discards thumbnails
            // right away.
            if (!IsHandleCreated || _docSource == null)
            {
                _paginatedSet = true;
                if (!_paginated)
                    CleanUpThumbnails(true);
            }
            else
            {
                _paginatedSet = false;

                if (_docSource.Paginated != _paginated)
                {
                    // If the source cannot show the requested mode, Paginated is reverted to the
                    // source's mode through PaginatedInternal, which does not re-enter this
                    // method.
                    if (_paginated && !_docSource.Features.SupportsPaginated ||
                        !_paginated && !_docSource.Features.SupportsNonPaginated)
                    {
                        PaginatedInternal = _docSource.Paginated;
                        return;
                    }

                    // An idle source is switched and regenerated immediately. A busy source keeps
                    // the request in _paginatedSet while its current operation is cancelled.
                    if (!_docSource.IsBusy)
                    {
                        _docSource.Paginated = _paginated;
                        HandlePaginatedChanged();
                        DoGenerate();
                    }
                    else
                    {
                        _paginatedSet = true;
                        CancelLongOperation();
                        if (_docSource.IsAsyncOperationActive())
                            _docSource.CancelAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Writing Paginated through this setter marks the change as internal. Restoring the
        /// previous flag value, rather than false, keeps nested calls from clearing an outer
        /// caller's flag.
        /// </summary>
        internal bool PaginatedInternal
        {
            get { return _paginated; }
            set
            {
                bool old = _paginatedInternalChange;
                _paginatedInternalChange = true;
                Paginated = value;
                _paginatedInternalChange = old;
            }
        }
        #endregion

        #region HasParameters / HasPages / HasWidePages

        /// <summary>
        /// Gets a value indicating whether the document has parameters.
        /// </summary>
        public bool HasParameters
        {
            get { return (bool)GetValue(HasParametersProperty); }
            internal set { SetValue(HasParametersProperty, value); }
        }
        /// <summary>
        /// These callbacks re-raise dependency property changes through INotifyPropertyChanged
        /// under the public property name.
        /// </summary>
        private static void OnHasParametersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("HasParameters");
        }

        /// <summary>
        /// Gets a value indicating whether the document has pages.
        /// </summary>
        public bool HasPages
        {
            get { return (bool)GetValue(HasPagesProperty); }
            internal set { SetValue(HasPagesProperty, value); }
        }
        private static void OnHasPagesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("HasPages");
        }

        /// <summary>
        /// The command predicates and Export read the _hasPages field, not the HasPages dependency
        /// property.
        /// </summary>
        internal bool HasPagesInternal
        {
            get { return _hasPages; }
        }

        /// <summary>
        /// Gets a value indicating whether the document has wide pages.
        /// </summary>
        public bool HasWidePages
        {
            get { return (bool)GetValue(HasWidePagesProperty); }
            internal set { SetValue(HasWidePagesProperty, value); }
        }
        private static void OnHasWidePagesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("HasWidePages");
        }

        /// <summary>
        /// Writes the field and the dependency property together so both report the same value.
        /// </summary>
        internal bool HasWidePagesInternal
        {
            get { return _hasWidePages; }
            set 
            { 
                _hasWidePages = value;
                HasWidePages = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether the document source is an SSRS document source.
        /// </summary>
        public bool SsrsMode
        {
            get { return (bool)GetValue(SsrsModeProperty); }
            internal set { SetValue(SsrsModeProperty, value); }
        }
        private static void OnSsrsModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("SsrsMode");
        }
        /// <summary>
        /// Returns the field set by UpdateDocumentSource; the SsrsMode dependency property is
        /// updated from it there.
        /// </summary>
        internal bool SsrsModeInternal
        {
            get { return _ssrsMode; }
        }

        #region Generate / Generating / Pagination
        /// <summary>
        /// Gets a value indicating whether the document is being generated.
        /// </summary>
        public bool Generating
        {
            get { return (bool)GetValue(GeneratingProperty); }
            internal set { SetValue(GeneratingProperty, value); }
        }
        private static void OnGeneratingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("Generating");
        }
        #endregion

        #region Internal

        internal bool LoadingPageSizeUpdated
        {
            get { return _loadingPageSizeUpdated; }
            set { _loadingPageSizeUpdated = value; }
        }
        internal List<C1PageHolder> PageHolders
        {
            get { return _pageHolders; }
        }
        internal bool ParametersValidated
        {
            get { return _paramsValidated; }
            set { _paramsValidated = value; }
        }
        /// <summary>
        /// Relies on _docSource being non-null while _docSourceAttached is true, which attach and
        /// detach keep in step.
        /// </summary>
        internal bool Reflowable
        {
            get { return _docSourceAttached && _docSource.IsGenerateAllowed(); }
        }
        #endregion

        /// <summary>
        /// Generates document or refreshes it
        /// </summary>
        public void Reflow()
        {
            // Checks BusyOrSettingBusy rather than only _busy, so generation is also refused while
            // the busy state is being set.
            if (!BusyOrSettingBusy && Reflowable)
                DoGenerate();
        }

        /// <summary>
        /// Detaching must happen before _docSource is replaced, because DetachDocumentSource
        /// unsubscribes handlers from the instance still stored in that field.
        /// </summary>
        private void UpdateDocumentSource(C1DocumentSource newDocSource)
        {
            DetachDocumentSource();

            _docSource = newDocSource;

            // SSRS sources are detected by type; their DocumentLocation is kept in _ssrsLocation,
            // and for any other source both SSRS fields are reset.
            var source = newDocSource as C1SSRSDocumentSource;
            if (source != null)
            {
                _ssrsLocation = source.DocumentLocation;
                _ssrsMode = true;
            }
            else
            {
                _ssrsLocation = null;
                _ssrsMode = false;
            }

            // Any pending _docTarget moves to _activeTarget and is cleared for the new source.
            _activeTarget = _docTarget;
            _docTarget = null;
            _docSourceInitialized = false;
            // The source is attached only once the window handle exists. Otherwise it is only
            // stored, and _docSourceInitialized stays false.
            if (newDocSource != null && IsHandleCreated)
            {
                _docSourceInitialized = true;

                InitDocumentSource();
            }
            // SsrsMode is set only after the fields are updated, so its change notification sees
            // the new source.
            SsrsMode = _ssrsMode;
            OnPropertyChanged("DocumentSource");
        }
        /// <summary>
        /// Does nothing if no source is attached, so it is safe to call twice. It resets busy and
        /// generating state, restores double buffering, and clears the pages.
        /// </summary>
        internal void DetachDocumentSource()
        {
            if (_docSourceAttached)
            {
                BusyInternal = false;
                Generating = false;
                // make PageHolder's control use double buffering
                _pageViewer.DoubleBuffered = true;
                _thumbViewer.DoubleBuffered = true;

                DestroySearchManager();

                // Invalidates dispatcher callbacks already queued by the old source, since they
                // captured the previous ID.
                Interlocked.Increment(ref _docSourceID);
                IncPresentationID();

                _docSource.PageCountChanged -= DocSource_PageCountChanged;
                _docSource.PagesLoaded -= DocSource_PagesLoaded;
                _docSource.BusyStateChanged -= DocSource_BusyStateChanged;
                _docSource.LongOperation -= DocSource_LongOperation;
                _docSource.GenerateCompleted -= DocSource_GenerateCompleted;
                _docSource.ExecuteActionCompleted -= DocSource_ExecuteActionCompleted;
                _docSource.ExportCompleted -= DocSource_ExportCompleted;

                HasParameters = false;
                _docSourceAttached = false;

                ClearPages();
            }
        }
        /// <summary>
        /// Requires _docSource to be non-null, because it is dereferenced without a check. The
        /// _docSourceAttached guard stops handlers from being subscribed twice.
        /// </summary>
        internal void InitDocumentSource()
        {
            if (!_docSourceAttached)
            {
                // Parameters are marked unprepared and unvalidated so PrepareParameters below must
                // validate them again before any generation.
                _paramsPrepared = false;
                _paramsValidated = false;
                if (_pageHolders == null)
                    _pageHolders = new List<C1PageHolder>();

                _docSource.PageCountChanged += DocSource_PageCountChanged;
                _docSource.PagesLoaded += DocSource_PagesLoaded;
                _docSource.BusyStateChanged += DocSource_BusyStateChanged;
                _docSource.LongOperation += DocSource_LongOperation;
                _docSource.GenerateCompleted += DocSource_GenerateCompleted;
                _docSource.ExecuteActionCompleted += DocSource_ExecuteActionCompleted;
                _docSource.ExportCompleted += DocSource_ExportCompleted;

                CreateSearchManager();

                _docSourceAttached = true;

                // Reconciles pagination. If the modes already match, any pending request is
                // cleared. If they differ and no request is pending, the pane adopts the source's
                // mode. If a request is pending, it is handled below.
                if (_docSource.Paginated == _paginated)
                {
                    _paginatedSet = false;
                    PaginatedInternal = _paginated;
                }
                else if (!_paginatedSet)
                {
                    PaginatedInternal = _docSource.Paginated;
                    HandlePaginatedChanged();
                }

                // The source is already generating. The pane shows Generating and turns off double
                // buffering, and sets busy unless busy is being set elsewhere.
                if (_docSource.IsBusy)
                {
                    Generating = true;

                    // avoid too many screen updates when synchronously generating documents
                    _pageViewer.DoubleBuffered = false;
                    _thumbViewer.DoubleBuffered = false;

                    if (!_settingBusy)
                        BusyInternal = true;

                    // With no pending request, or a request the source cannot support, the pane
                    // adopts the source's mode and shows any pages already produced.
                    if (!_paginatedSet ||
                        _paginated && !_docSource.Features.SupportsPaginated ||
                        !_paginated && !_docSource.Features.SupportsNonPaginated)
                    {
                        _paginatedSet = false;
                        PaginatedInternal = _docSource.Paginated;
                        if (_docSource.PageCount > 0) // can we display loaded pages yet?
                            FillPages();
                    }
                }
                else
                {
                    // For an idle source, a pending request is applied if the source supports it;
                    // otherwise the pane falls back to the source's mode.
                    if (_paginatedSet)
                    {
                        _paginatedSet = false;

                        if (_paginated && !_docSource.Features.SupportsPaginated ||
                            !_paginated && !_docSource.Features.SupportsNonPaginated)
                        {
                            PaginatedInternal = _docSource.Paginated;
                        }
                        else
                        {
                            HandlePaginatedChanged();
                            _docSource.Paginated = _paginated;
                        }
                    }

                    // Generation waits for validated parameters. An empty or Dirty source is
                    // regenerated; otherwise its existing pages are only filled in.
                    PrepareParameters();

                    if (_paramsValidated)
                    {
                        // generate document now
                        if (_docSource.PageCount == 0 || _docSource.Dirty)
                            DoGenerate();
                        else
                            FillPages();
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing unless parameters have been validated. Only the synchronous path catches
        /// exceptions and reports them through OnOperationError as a Generate operation.
        /// </summary>
        internal void DoGenerate()
        {
            if (_paramsValidated)
            {
                StatusText = string.Empty;

                if (_asyncRendering)
                    _docSource.GenerateAsync();
                else
                {
                    try
                    {
                        _docSource.Generate();
                    }
                    catch (Exception e)
                    {
                        OnOperationError(new OperationErrorEventArgs(this, e, FlexViewerErrorOperation.Generate));
                    }
                }
            }
        }

        // Handling asynchronous response from C1DocumentSource:
        private void DocSource_PageCountChanged(object sender, EventArgs e)
        {
            // A page count of zero or less marks the document as regenerated. This flag is set on
            // the raising thread before the dispatch.
            var docSource = sender as C1DocumentSource;
            if (docSource != null && docSource.PageCount <= 0)
                _regenerated = true;
            // The ID is captured before Dispatcher.Invoke. If a detach or pagination change bumps
            // _docSourceID first, the handler is skipped.
            long id = _docSourceID;
            Dispatcher.Invoke(DispatcherPriority.Normal, 
                new Action(() =>
                {
                    if (id == _docSourceID)
                        OnDocSourcePageCountChanged();
                })
            );
        }

        private void OnDocSourcePageCountChanged()
        {
            // Guards against callbacks that arrive after the pane or source has been disposed or
            // the source removed.
            if (IsDisposed || _docSource == null || _docSource.IsDisposed)
                return;

            CheckRegenerated();

            int pageCount = _docSource.PageCount;
            // Pages are filled every _pageRefreshRate pages. With a rate of 10, the pane fills at
            // 10, 20 and 30 pages, but not at 15.
            if (pageCount > 0 && pageCount % _pageRefreshRate == 0)
                FillPages();
        }

        private void DocSource_PagesLoaded(object sender, PagesLoadedEventArgs e)
        {
            // Same ID check as the page count handler, so pages loaded by a detached source are
            // ignored.
            long id = _docSourceID;
            Dispatcher.Invoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (id == _docSourceID)
                        OnDocSourcePagesLoaded(e.StartIndex, e.Count);
                })
            );
        }

        private void OnDocSourcePagesLoaded(int startIndex, int pageCount)
        {
            if (IsDisposed || _docSource == null || _docSource.IsDisposed)
                return;

            // Updates from the lower of the pending index and the reported start up to the current
            // holder count. With _nextPageToLoad 4, startIndex 6 and 10 holders, holders 4 through
            // 9 update and _nextPageToLoad becomes 10.
            int index = Math.Min(_nextPageToLoad, startIndex);
            _nextPageToLoad = _pageHolders.Count;
            for (; index < _nextPageToLoad; index++)
                _pageHolders[index].UpdatePage();
        }

        private void DocSource_BusyStateChanged(object sender, EventArgs e)
        {
            // Busy state changes are dispatched with the same ID check, so a replaced source
            // cannot change this pane's busy state.
            long id = _docSourceID;
            Dispatcher.Invoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (id == _docSourceID)
                        OnDocSourceBusyStateChanged();
                })
            );
        }
    }
}
