/*
 * Implements the document viewer pane. Each public dependency property forwards its new value to
 * an internal *Value setter, which stores it in a private field and updates the page view, thumb
 * view or commands. A C1DocumentSource is attached either at once or on a later layout pass, and
 * its events are marshalled to the dispatcher. Each marshalled callback is dropped if
 * _generationVersion changed meanwhile, so notifications from a detached source or an earlier
 * paginated mode are ignored. Pages are cached in _pages and shown in page sets built by
 * BuildPageSet, and navigation targets and history are bu objects. Thumb previews render on a
 * background worker fed through a locked queue.
 */
namespace C1.WPF.FlexViewer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Threading;

	using C1.WPF.DxToolkit;
	using C1.WPF.Document;
	using C1.WPF.Document.Util;
	using C1.WPF.FlexViewer.Resources;

	using WPFRect = System.Windows.Rect;

	/// <summary>
	/// Represents the document pane used in the <see cref="C1FlexViewer"/>.
	/// </summary>
	/// <remarks>
	/// This class provides the most of viewer features without additional user interface for document viewing.
	/// User interface can be built by deriving a new class from this class (typically, from the <see cref="C1FlexViewer"/> class).
	/// </remarks>
	[LicenseProvider]
	[ToolboxItem(true)]
	public partial class C1FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
	{
		#region Construction and common properties.

		/// <summary>
		/// These three constants feed the dependency property metadata only. The backing fields
		/// _openActionEnabled, _closeActionEnabled and _useAsyncRendering have their own literal
		/// true initializers, so changing a default here also means changing the matching field
		/// initializer, or the field and the property disagree until the property is first set.
		/// </summary>
		internal const bool DefaultOpenActionEnabled = true;
		internal const bool DefaultCloseActionEnabled = true;
		internal const bool DefaultUseAsyncRendering = true;

		/// <summary>
		/// Registers this type as its own default style key so the control picks up the style keyed
		/// by its type. The typeof(...).GetType() lines store nothing and have no other effect;
		/// they only make this class reference each listed type.
		/// </summary>
		static C1FlexViewerPane()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(C1FlexViewerPane), new FrameworkPropertyMetadata(typeof(C1FlexViewerPane)));

			typeof(C1.WPF.BarCode.C1BarCode).GetType();
			typeof(C1.WPF.Chart.C1FlexChart).GetType();
			typeof(C1.Excel.XLStyle).GetType();
			typeof(C1.WPF.Ssrs.ReportSession).GetType();
			typeof(C1.Xaml.Pdf.C1PdfDocument).GetType();
			typeof(C1.Win.Word.C1WordDocument).GetType();
			typeof(C1.Zip.C1ZipFile).GetType();
		}

		/// <summary>
		/// Created and started in the constructor with a 300 ms interval. Its Tick handler,
		/// OnPulseTimerTick, is attached by InitThumbWorker and batches thumb repaints, so finished
		/// thumbs are redrawn at most once per tick. Dispose stops it.
		/// </summary>
		private DispatcherTimer _pulseTimer;
		/// <summary>
		/// Set by CancelLongOperation and read by OnLongOperation, which cancels the next
		/// cancellable step while it is set. Setting OperationActive to false clears it, so a
		/// cancel request never leaks into the next operation.
		/// </summary>
		bool _longOperationCanceled;
		bool _busy;
		/// <summary>
		/// True only while the OperationActive setter runs. The setter refuses to start a new
		/// operation while it is set, IsBusyOrChanging reports it, and ProcessBusyStateChanged
		/// returns early so a busy-state event raised during the switch is not handled twice.
		/// </summary>
		bool _busyChanging;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1FlexViewerPane"/> class.
		/// </summary>
		public C1FlexViewerPane()
		{
			// Licensing runs first, before any layout, command or timer is created.
			C1.Util.Licensing.LicenseHelper.License(typeof(C1FlexViewerPane), this);

			// The timer starts before any tick handler exists; CreateLayout reaches
			// CreateThumbView, which calls InitThumbWorker to attach OnPulseTimerTick a few lines
			// later.
			_pulseTimer = new DispatcherTimer();
			_pulseTimer.Interval = new TimeSpan(0, 0, 0, 0, 300);
			_pulseTimer.Start();

			// Order matters: CreateLayout builds the scroll bars, _pageView, _pagePanel,
			// _thumbView and _thumbPanel; CreateHighlightAttrs reads the colour fields, which
			// already hold their initializers; CreateCommands runs last. Setters such as
			// OpenActionEnabledValue call bbn on a command field, so they must not run before
			// CreateCommands has filled those fields.
			CreateLayout();
			CreateHighlightAttrs();
			CreateCommands();

			// The document source can only be attached once pp is true. SetDocumentSource tries at
			// once; this handler retries on every layout pass until the attach has been requested.
			LayoutUpdated += OnLayoutUpdatedAttach;

			// The tooltip shows a TextBlock whose Text is bound by path to ToolTipText on this
			// pane. Setting Source explicitly makes the binding independent of any DataContext.
			var toolTipText = new TextBlock();
			var textBinding = new Binding("ToolTipText");
			textBinding.Source = this;
			toolTipText.SetBinding(TextBlock.TextProperty, textBinding);
			var toolTip = new ToolTip { DataContext = new Binding("PlacementTarget") { RelativeSource = RelativeSource.Self } };
			toolTip.Content = toolTipText;
			this.ToolTip = toolTip;
		}

		/// <summary>
		/// On disposing, the pulse timer stops first so no more thumb repaints are scheduled, then
		/// the source is detached and its events unsubscribed, and a print queue is disposed only
		/// if this pane created it. The base class is disposed last in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_pulseTimer.Stop();
				DetachDocumentSource();
				ReleasePrintQueue();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets a value indicating whether the viewer is busy.
		/// </summary>
		public bool Busy
		{
			get { return (bool)GetValue(BusyProperty); }
			// Only the pane itself sets this, through OperationActive; the property callback
			// raises PropertyChanged("Busy").
			internal set { SetValue(BusyProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>Busy</c> property.
		/// </summary>
		public static readonly DependencyProperty BusyProperty = DependencyProperty.Register(
			"Busy", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("Busy");
				}));

		/// <summary>
		/// Starts or ends a viewer operation. Setting true while an operation is already active, or
		/// while this setter is still running, throws FlexViewerException; setting false never
		/// throws. For example, a BusyScope opened while another BusyScope is alive throws from its
		/// constructor. When po is true only _busy changes: pv, Busy and the commands are left as
		/// they are.
		/// </summary>
		internal bool OperationActive
		{
			get { return _busy; }
			set
			{
				if (value)
				{
					if (_busy || _busyChanging)
						throw new FlexViewerException(C1_FlexViewer.PaneIsBusy);
				}

				// The finally block always clears _busyChanging, even if the Busy setter or a
				// command update throws, so the pane can never stay locked in the changing state.
				_busyChanging = true;
				try
				{
					_busy = value;
					if (!po)
					{
						if (value)
						{
							pv = true;
						}
						else
						{
							// Ending an operation clears any cancel request so the next long
							// operation is not cancelled at its first progress report.
							_longOperationCanceled = false;
							pv = false;
						}
						Busy = value;
						// Refresh, stop and export commands read _busy in their CanExecute
						// methods, so they are refreshed on every change.
						UpdateRefreshCommands();
					}
				}
				finally
				{
					_busyChanging = false;
				}
			}
		}

		/// <summary>
		/// True during an operation and also during the switch into or out of one. Zooming, hit
		/// testing and RegenerateDocument check this to ignore input in either state.
		/// </summary>
		internal bool IsBusyOrChanging
		{
			get { return _busy || _busyChanging; }
		}

		internal bool LongOperationCanceled
		{
			get { return _longOperationCanceled; }
		}

		/// <summary>
		/// Only records the request while an operation is active. The actual cancel happens in
		/// OnLongOperation at the next progress report whose args allow cancelling; if a report
		/// cannot be cancelled, the flag is cleared there and the report goes on to listeners.
		/// </summary>
		internal void CancelLongOperation()
		{
			if (OperationActive)
			{
				_longOperationCanceled = true;
				OnPropertyChanged("LongOperationCanceled");
			}
		}

		/// <summary>
		/// Gets or sets the status text of the viewer.
		/// </summary>
		public string StatusText
		{
			get { return (string)GetValue(StatusTextProperty); }
			set { SetValue(StatusTextProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>StatusText</c> property.
		/// </summary>
		public static readonly DependencyProperty StatusTextProperty = DependencyProperty.Register(
			"StatusText", typeof(string), typeof(C1FlexViewerPane),
			new PropertyMetadata(string.Empty,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("StatusText");
				}));

		/// <summary>
		/// Gets or sets a value indicating whether the end user is allowed to open reports from the viewer.
		/// </summary>
		public bool OpenActionEnabled
		{
			get { return (bool)GetValue(OpenActionEnabledProperty); }
			set { SetValue(OpenActionEnabledProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>OpenActionEnabled</c> property.
		/// </summary>
		public static readonly DependencyProperty OpenActionEnabledProperty = DependencyProperty.Register(
			"OpenActionEnabled", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultOpenActionEnabled,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OpenActionEnabledValue = (bool)e.NewValue;
				}));

		/// <summary>
		/// Mirrors OpenActionEnabled. CanExecuteOpen reads this field, which is why the setter
		/// calls bbn on the open command right after each change.
		/// </summary>
		bool _openActionEnabled = true;

		internal bool OpenActionEnabledValue
		{
			get { return _openActionEnabled; }
			set
			{
				_openActionEnabled = value;
				_openCommand.bbn();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the end user is allowed to close the report from the viewer.
		/// </summary>
		public bool CloseActionEnabled
		{
			get { return (bool)GetValue(CloseActionEnabledProperty); }
			set { SetValue(CloseActionEnabledProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>CloseActionEnabled</c> property.
		/// </summary>
		public static readonly DependencyProperty CloseActionEnabledProperty = DependencyProperty.Register(
			"CloseActionEnabled", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultCloseActionEnabled,
				(d, e) =>
				{
					((C1FlexViewerPane)d).CloseActionEnabledValue = (bool)e.NewValue;
				}));

		/// <summary>
		/// Mirrors CloseActionEnabled; CanExecuteClose reads this field, so the setter calls bbn on
		/// the close command after each change.
		/// </summary>
		bool _closeActionEnabled = true;

		internal bool CloseActionEnabledValue
		{
			get { return _closeActionEnabled; }
			set
			{
				_closeActionEnabled = value;
				_closeCommand.bbn();
			}
		}

		/// <summary>
		/// Dependency property for viewer's <c>OpenExportedFile</c> property.
		/// </summary>
		public static readonly DependencyProperty OpenExportedFileProperty = DependencyProperty.Register(
			"OpenExportedFile", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(true));

		/// <summary>
		/// Gets or sets a value indicating whether the end user is allowed to open the exported file after the export is completed.
		/// </summary>
		public bool OpenExportedFile
		{
			get { return (bool)GetValue(OpenExportedFileProperty); }
			set { SetValue(OpenExportedFileProperty, value); }
		}

		/// <summary>
		/// Saves a document to a file specified by the user.
		/// </summary>
		/// <remarks>
		/// This method displays a common save file dialog and uses an appropriate
		/// <see cref="C1.WPF.Document.Export.ExportProvider"/> based on user selection to save a document to a file.
		/// </remarks>
		public void Export()
		{
			// Does nothing when an operation is active or no pages are loaded, the same condition
			// CanExecuteExport uses, so calling it directly while busy is a silent no-op.
			if (_busy || !_hasPages)
				return;

			// Clears any earlier status so a cancelled dialog leaves an empty status line.
			StatusText = string.Empty;

			var dlg = new Microsoft.Win32.SaveFileDialog();
			dlg.AddExtension = true;
			dlg.CheckPathExists = true;
			dlg.OverwritePrompt = true;
			dlg.Title = C1_FlexViewer.ExportTitle;
			// '.' is replaced so that it is not considered as the extension separator
			if (!string.IsNullOrEmpty(_documentSource.DocumentName))
				dlg.FileName = Regex.Replace(_documentSource.DocumentName, @"[/:\\\.""]", "_");
			dlg.ValidateNames = true;

			// Builds one filter pair per export provider in array order; for example a provider
			// with FormatName "PDF" and DefaultExtension "pdf" adds "PDF (*.pdf)|*.pdf", and pairs
			// are joined with '|'. The dialog's FilterIndex is 1-based, so FilterIndex - 1 maps
			// the chosen filter back into exports.
			var filter = new StringBuilder();
			var exports = _documentSource.SupportedExportProviders;
			for (int i = 0; i < exports.Length; i++)
			{
				if (i > 0)
					filter.Append('|');

				var pf = exports[i];
				filter.Append(pf.FormatName);
				filter.Append(" (*.");
				filter.Append(pf.DefaultExtension);
				filter.Append(")|*.");
				filter.Append(pf.DefaultExtension);
			}

			dlg.Filter = filter.ToString();
			var result = dlg.ShowDialog();
			var index = dlg.FilterIndex - 1;
			// ShowDialog returns a nullable bool; export runs only for an explicit true and an
			// index inside exports. With no providers the filter is empty and the index check
			// rejects any result.
			if (result.HasValue && result.Value && index >= 0 && index < exports.Length)
			{
				// The exporter is created per call from the chosen provider and disposed in the
				// finally block whether the export succeeds or fails.
				var export = exports[index].NewExporter();
				export.FileName = dlg.FileName;
				// OpenExportedFile decides whether the exporter's Preview is set for the written
				// file.
				export.Preview = OpenExportedFile;
				try
				{
					StatusText = string.Format(C1_FlexViewer.ExportingFmt, _documentSource.DocumentName, export.FileName);
					global::aa.si();
					_documentSource.Export(export);
					StatusText = string.Format(C1_FlexViewer.ExportedFmt, _documentSource.DocumentName, export.FileName);
				}
				catch (Exception ex)
				{
					// OnOperationError rethrows the exception if its args request it and no
					// handler marked it handled; the finally block still disposes the exporter in
					// that case.
					OnOperationError(new OperationErrorEventArgs(this, ex, FlexViewerErrorOperation.Export));
				}
				finally
				{
					export.Dispose();
				}
			}
		}

		/// <summary>
		/// Ignores the last argument and always reports success after focusing whichever panel is
		/// active.
		/// </summary>
		public override bool FocusFirstElement(bool last = false)
		{
			FocusActivePanel();
			return true;
		}

		/// <summary>
		/// Focus goes to the thumb panel while the thumb view is active and to the page panel
		/// otherwise, so keyboard input follows the visible view.
		/// </summary>
		internal void FocusActivePanel()
		{
			if (ThumbViewActiveValue)
				ThumbPanel.aed();
			else
				PagePanel.aed();
		}

		protected override string WindowClassName
		{
			get { return "C1FlexViewerPaneWindowClass"; }
		}

		#endregion

		#region Commands.

		/// <summary>
		/// Each command is created in CreateCommands from one Execute and one CanExecute method
		/// below. Code that changes state read by a CanExecute method must call bbn on that
		/// command, usually through one of the Update*Commands methods.
		/// </summary>
		private bs _openCommand;
		private bs _closeCommand;
		private bs _printCommand;
		private bs _exportCommand;
		private bs _refreshCommand;
		private bs _stopOperationCommand;
		private bs _selectAllCommand;
		private bs _deselectAllCommand;
		private bs _copyTextCommand;
		private bs _firstPageCommand;
		private bs _previousPageCommand;
		private bs _nextPageCommand;
		private bs _lastPageCommand;
		private bs _navigateBackwardCommand;
		private bs _navigateForwardCommand;
		private bs _actualSizeCommand;
		private bs _pageWidthCommand;
		private bs _wholePageCommand;
		private bs _zoomInCommand;
		private bs _zoomOutCommand;
		private bs _rotateClockwiseCommand;
		private bs _rotateCounterClockwiseCommand;
		private bs _onePageViewCommand;
		private bs _facingPagesCommand;
		private bs _twoPagesViewCommand;
		private bs _fourPagesViewCommand;

		/// <summary>
		/// The public ICommand properties just return the private fields, so they are null if read
		/// before CreateCommands has run in the constructor.
		/// </summary>
		public ICommand OpenCommand
		{
			get { return _openCommand; }
		}

		public ICommand CloseCommand
		{
			get { return _closeCommand; }
		}

		public ICommand PrintCommand
		{
			get { return _printCommand; }
		}

		public ICommand ExportCommand
		{
			get { return _exportCommand; }
		}

		public ICommand RefreshCommand
		{
			get { return _refreshCommand; }
		}

		public ICommand StopOperationCommand
		{
			get { return _stopOperationCommand; }
		}

		public ICommand SelectAllCommand
		{
			get { return _selectAllCommand; }
		}

		public ICommand DeselectAllCommand
		{
			get { return _deselectAllCommand; }
		}

		public ICommand CopyTextCommand
		{
			get { return _copyTextCommand; }
		}

		public ICommand FirstPageCommand
		{
			get { return _firstPageCommand; }
		}

		public ICommand PreviousPageCommand
		{
			get { return _previousPageCommand; }
		}

		public ICommand NextPageCommand
		{
			get { return _nextPageCommand; }
		}

		public ICommand LastPageCommand
		{
			get { return _lastPageCommand; }
		}

		public ICommand NavigateBackwardCommand
		{
			get { return _navigateBackwardCommand; }
		}

		public ICommand NavigateForwardCommand
		{
			get { return _navigateForwardCommand; }
		}

		public ICommand ActualSizeCommand
		{
			get { return _actualSizeCommand; }
		}

		public ICommand PageWidthCommand
		{
			get { return _pageWidthCommand; }
		}

		public ICommand WholePageCommand
		{
			get { return _wholePageCommand; }
		}

		public ICommand ZoomInCommand
		{
			get { return _zoomInCommand; }
		}

		public ICommand ZoomOutCommand
		{
			get { return _zoomOutCommand; }
		}

		public ICommand RotateClockwiseCommand
		{
			get { return _rotateClockwiseCommand; }
		}

		public ICommand RotateCounterClockwiseCommand
		{
			get { return _rotateCounterClockwiseCommand; }
		}

		public ICommand OnePageViewCommand
		{
			get { return _onePageViewCommand; }
		}

		public ICommand FacingPagesCommand
		{
			get { return _facingPagesCommand; }
		}

		public ICommand TwoPagesViewCommand
		{
			get { return _twoPagesViewCommand; }
		}

		public ICommand FourPagesViewCommand
		{
			get { return _fourPagesViewCommand; }
		}

		/// <summary>
		/// Calls bbn on every command whose CanExecute depends on page, paginated, thumb or busy
		/// state. Open and close are not included because their CanExecute reads only their own
		/// flags, whose setters call bbn themselves.
		/// </summary>
		public void UpdateAllCommands()
		{
			_printCommand.bbn();
			_actualSizeCommand.bbn();
			_pageWidthCommand.bbn();
			_wholePageCommand.bbn();
			_zoomInCommand.bbn();
			_zoomOutCommand.bbn();
			_rotateClockwiseCommand.bbn();
			_rotateCounterClockwiseCommand.bbn();
			_onePageViewCommand.bbn();
			_facingPagesCommand.bbn();
			_twoPagesViewCommand.bbn();
			_fourPagesViewCommand.bbn();

			UpdateRefreshCommands();
			UpdateNavigationCommands();
			UpdateHistoryCommands();
			UpdateSelectionCommands();
		}

		/// <summary>
		/// These three commands read _busy (and CanGenerate for refresh), so OperationActive calls
		/// this on every change.
		/// </summary>
		void UpdateRefreshCommands()
		{
			_refreshCommand.bbn();
			_stopOperationCommand.bbn();
			_exportCommand.bbn();
		}

		/// <summary>
		/// These CanExecute methods read PageNumber and PageCount, so this is called whenever the
		/// current page index changes silently.
		/// </summary>
		void UpdateNavigationCommands()
		{
			_firstPageCommand.bbn();
			_previousPageCommand.bbn();
			_nextPageCommand.bbn();
			_lastPageCommand.bbn();
		}

		/// <summary>
		/// These read the history list counts; every method that changes either list calls this.
		/// </summary>
		void UpdateHistoryCommands()
		{
			_navigateBackwardCommand.bbn();
			_navigateForwardCommand.bbn();
		}

		/// <summary>
		/// These read the selection and thumb state; selection setters call this after each change.
		/// </summary>
		void UpdateSelectionCommands()
		{
			_selectAllCommand.bbn();
			_deselectAllCommand.bbn();
			_copyTextCommand.bbn();
		}

		/// <summary>
		/// Pairs each command with its Execute and CanExecute handlers. It runs once, from the
		/// constructor, after the layout is built.
		/// </summary>
		void CreateCommands()
		{
			_openCommand = new bs(ExecuteOpen, CanExecuteOpen);
			_closeCommand = new bs(ExecuteClose, CanExecuteClose);
			_printCommand = new bs(ExecutePrint, CanExecutePrint);
			_exportCommand = new bs(ExecuteExport, CanExecuteExport);
			_refreshCommand = new bs(ExecuteRefresh, CanExecuteRefresh);
			_stopOperationCommand = new bs(ExecuteStopOperation, CanExecuteStopOperation);
			_selectAllCommand = new bs(ExecuteSelectAll, CanExecuteSelectAll);
			_deselectAllCommand = new bs(ExecuteDeselectAll, CanExecuteDeselectAll);
			_copyTextCommand = new bs(ExecuteCopyText, CanExecuteCopyText);
			_firstPageCommand = new bs(ExecuteFirstPage, CanExecuteFirstPage);
			_previousPageCommand = new bs(ExecutePreviousPage, CanExecutePreviousPage);
			_nextPageCommand = new bs(ExecuteNextPage, CanExecuteNextPage);
			_lastPageCommand = new bs(ExecuteLastPage, CanExecuteLastPage);
			_navigateBackwardCommand = new bs(ExecuteNavigateBackward, CanExecuteNavigateBackward);
			_navigateForwardCommand = new bs(ExecuteNavigateForward, CanExecuteNavigateForward);
			_actualSizeCommand = new bs(ExecuteActualSize, CanExecuteActualSize);
			_pageWidthCommand = new bs(ExecutePageWidth, CanExecutePageWidth);
			_wholePageCommand = new bs(ExecuteWholePage, CanExecuteWholePage);
			_zoomInCommand = new bs(ExecuteZoomIn, CanExecuteZoomIn);
			_zoomOutCommand = new bs(ExecuteZoomOut, CanExecuteZoomOut);
			_rotateClockwiseCommand = new bs(ExecuteRotateClockwise, CanExecuteRotateClockwise);
			_rotateCounterClockwiseCommand = new bs(ExecuteRotateCounterClockwise, CanExecuteRotateCounterClockwise);
			_onePageViewCommand = new bs(ExecuteOnePageView, CanExecuteOnePageView);
			_facingPagesCommand = new bs(ExecuteFacingPages, CanExecuteFacingPages);
			_twoPagesViewCommand = new bs(ExecuteTwoPagesView, CanExecuteTwoPagesView);
			_fourPagesViewCommand = new bs(ExecuteFourPagesView, CanExecuteFourPagesView);
		}

		#endregion

		#region Create UI elements.

		/// <summary>
		/// Grid cells of the layout: the page view and the thumb view both sit at row 0, column 0,
		/// the vertical scroll bar at row 0, column 1, and the horizontal bar at row 1, column 0.
		/// </summary>
		private const int ContentColumn = 0;
		private const int ScrollBarColumn = 1;
		private const int ContentRow = 0;
		private const int ScrollBarRow = 1;

		internal const FlexViewerRotateView DefaultRotateView = FlexViewerRotateView.NoRotation;
		internal const FlexViewerContentAlignment DefaultNonPaginatedContentAlignment = FlexViewerContentAlignment.Near;
		internal const bool DefaultContinuous = true;
		internal const ScrollMode DefaultScrollMode = ScrollMode.Continuous;
		internal const bool DefaultWideLayout = true;
		internal const bool DefaultFacingPages = false;
		internal const FlexViewerZoomMode DefaultZoomMode = FlexViewerZoomMode.ActualSize;
		internal const double DefaultZoomFactor = 1.0;
		internal const double DefaultMinZoomFactor = 0.05;
		internal const double DefaultMaxZoomFactor = 10.0;
		internal const int DefaultPageRows = 1;
		internal const int DefaultPageColumns = 1;
		internal const FlexViewerScrollBars DefaultScrollBars = FlexViewerScrollBars.Both;

		/// <summary>
		/// DefaultPageSpacing and DefaultPageAreaPadding reuse DefaultThumbPageNumFontSize, which
		/// is 14, so page spacing defaults to 12 by 14 and the page area padding to 14 on every
		/// side.
		/// </summary>
		internal static readonly Size DefaultPageOverpan = new Size(20, 20);
		internal static readonly Size DefaultLinkOverpan = new Size(20, 20);
		internal static readonly Size DefaultPageSpacing = new Size(12, DefaultThumbPageNumFontSize);
		internal static readonly Thickness DefaultPageAreaPadding = new Thickness(DefaultThumbPageNumFontSize);
		/// <summary>
		/// Default size, 816 by 360, used for a page whose content is still loading.
		/// </summary>
		internal static readonly Size DefaultLoadingPageSize = new Size(816, 360);
		internal static readonly Thickness def_Padding = new Thickness(0);

		/// <summary>
		/// The main view and the panel it hosts; both scroll bars point at _pagePanel unless the
		/// thumb view is active, when ThumbViewActiveValue points them at _thumbPanel.
		/// </summary>
		ar _pageView;
		bz _pagePanel;
		ap _verticalScrollBar;
		ao _horizontalScrollBar;
		FlexViewerRotateView _rotateView;
		FlexViewerContentAlignment _contentAlignment;
		bool _facingPages;
		FlexViewerZoomMode _zoomMode;
		/// <summary>
		/// _firstVisiblePage and _lastVisiblePage are the inclusive range of page indexes currently
		/// placed in the page panel, set by BuildPageSet or BuildWidePageSet. _wideLayoutPageCount
		/// is the number of pages placed by the last wide layout and is compared to decide whether
		/// to rebuild.
		/// </summary>
		int _firstVisiblePage, _lastVisiblePage, _wideLayoutPageCount;

		ScrollMode _scrollMode = DefaultScrollMode;
		bool _wideLayout = true;
		int _pageRows = 1;
		int _pageColumns = 1;
		Size _pageOverpan = DefaultPageOverpan;
		Size _linkOverpan = DefaultLinkOverpan;
		Size _pageSpacing = DefaultPageSpacing;
		Thickness _pageAreaPadding = DefaultPageAreaPadding;
		Size _loadingPageSize = DefaultLoadingPageSize;
		FlexViewerScrollBars _scrollBars = FlexViewerScrollBars.Both;
		Thickness _padding = def_Padding;

		/// <summary>
		/// Re-entrancy guards: _scrollingFromBar stops OnViewScrolled from writing back into the
		/// bar the user is dragging, _updatingScrollBars stops the bar Scroll handlers from moving
		/// the view while code sets bar values, _zoomModeLocked keeps ZoomMode while a fit mode
		/// zooms, and _updatingZoomFactor stops the ZoomFactor write-back from being reapplied to
		/// the view.
		/// </summary>
		bool _scrollingFromBar;
		bool _updatingScrollBars;
		bool _zoomModeLocked;
		bool _updatingZoomFactor;

		internal ar PageView
		{
			get { return _pageView; }
		}

		internal bz PagePanel
		{
			get { return _pagePanel; }
		}

		/// <summary>
		/// Gets or sets the rotation of the document.
		/// </summary>
		/// <value>
		/// The default value is <see cref="FlexViewerRotateView.NoRotation"/>.
		/// </value>
		public FlexViewerRotateView RotateView
		{
			get { return (FlexViewerRotateView)GetValue(RotateViewProperty); }
			set { SetValue(RotateViewProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>RotateView</c> property.
		/// </summary>
		public static readonly DependencyProperty RotateViewProperty = DependencyProperty.Register(
			"RotateView", typeof(FlexViewerRotateView), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultRotateView,
				(d, e) =>
				{
					((C1FlexViewerPane)d).RotateViewValue = (FlexViewerRotateView)e.NewValue;
				}));

		/// <summary>
		/// Pending thumb work is discarded before the value changes so the worker does not render
		/// previews with the old rotation. With a loaded paginated document, baz is called on every
		/// cached page, each thumb item is resized with bdw using the current preview size, history
		/// is cleared and the view scrolls to 0, 0. Without pages only the value is stored.
		/// </summary>
		internal FlexViewerRotateView RotateViewValue
		{
			get { return _rotateView; }
			set
			{
				DiscardPendingThumbWork(); // if page rotates, discard graphics for thumb view
				_rotateView = value;

				if (_hasPages && _paginated)
				{
					var pageCount = _pages.Count;
					for (int i = 0; i < pageCount; i++)
					{
						_pages[i].baz();
					}

					float w = (float)_thumbPagePreviewSize.Width, h = (float)_thumbPagePreviewSize.Height;
					var thumbItems = _thumbPanel.ach;
					for (int i = 0; i < thumbItems.Count; i++)
					{
						((ca)thumbItems[i]).bdw(w, h);
					}

					ClearHistory();
					_pageView.ame(0, 0);
				}

				OnPropertyChanged("RotateView");
			}
		}

		/// <summary>
		/// Non-paginated content is never rotated, so all coordinate mapping in the navigation code
		/// sees NoRotation there even if RotateView holds another value.
		/// </summary>
		internal FlexViewerRotateView EffectiveRotateView
		{
			get { return _paginated ? _rotateView : FlexViewerRotateView.NoRotation; }
		}

		/// <summary>
		/// Gets or sets how the viewer's content is aligned horizontally
		/// when content doesn't fill the entire viewer.
		/// </summary>
		/// <value>
		/// The default value is <see cref="FlexViewerContentAlignment.Near"/>.
		/// </value>
		public FlexViewerContentAlignment NonPaginatedContentAlignment
		{
			get { return (FlexViewerContentAlignment)GetValue(NonPaginatedContentAlignmentProperty); }
			set { SetValue(NonPaginatedContentAlignmentProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>NonPaginatedContentAlignment</c> property.
		/// </summary>
		public static readonly DependencyProperty NonPaginatedContentAlignmentProperty = DependencyProperty.Register(
			"NonPaginatedContentAlignment", typeof(FlexViewerContentAlignment), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultNonPaginatedContentAlignment,
				(d, e) =>
				{
					((C1FlexViewerPane)d).NonPaginatedContentAlignmentValue = (FlexViewerContentAlignment)e.NewValue;
				}));

		/// <summary>
		/// The alignment is applied at once only in non-paginated mode; in paginated mode the view
		/// is centred by ApplyPaginatedMode, and the stored value is applied when the pane switches
		/// to non-paginated.
		/// </summary>
		internal FlexViewerContentAlignment NonPaginatedContentAlignmentValue
		{
			get { return _contentAlignment; }
			set
			{
				_contentAlignment = value;
				if (!_paginated)
					ApplyContentAlignment();
				OnPropertyChanged("NonPaginatedContentAlignment");
			}
		}

		/// <summary>
		/// Gets or sets which viewer scroll bars are visible when there is content in the viewer.
		/// </summary>
		/// <value>
		/// The default value is <see cref="FlexViewerScrollBars.Both"/>.
		/// </value>
		public FlexViewerScrollBars ScrollBars
		{
			get { return (FlexViewerScrollBars)GetValue(ScrollBarsProperty); }
			set { SetValue(ScrollBarsProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ScrollBars</c> property.
		/// </summary>
		public static readonly DependencyProperty ScrollBarsProperty = DependencyProperty.Register(
			"ScrollBars", typeof(FlexViewerScrollBars), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultScrollBars,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ScrollBarsValue = (FlexViewerScrollBars)e.NewValue;
				}));

		/// <summary>
		/// The root container's content, pr.acn, is the grid built in CreateLayout, so the cast to
		/// al relies on that layout having been created.
		/// </summary>
		internal FlexViewerScrollBars ScrollBarsValue
		{
			get { return _scrollBars; }
			set
			{
				_scrollBars = value;
				UpdateScrollBars((al)pr.acn);
				OnPropertyChanged("ScrollBars");
			}
		}

		/// <summary>
		/// Gets or sets the area between the viewer's border and its pages.
		/// </summary>
		/// <remarks>
		/// This property doesn't support negative values.
		/// </remarks>
		/// <value>
		/// The default value is '0' for the left, top, right, and bottom.
		/// </value>
		public Thickness Padding
		{
			get { return (Thickness)GetValue(PaddingProperty); }
			set { SetValue(PaddingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>Padding</c> property.
		/// </summary>
		public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register(
			"Padding", typeof(Thickness), typeof(C1FlexViewerPane),
			new PropertyMetadata(def_Padding,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PaddingValue = (Thickness)e.NewValue;
				}));

		/// <summary>
		/// Passes the thickness to the root container as floats in left, top, right, bottom order.
		/// </summary>
		internal Thickness PaddingValue
		{
			get { return _padding; }
			set
			{
				_padding = value;
				pr.Padding.qe((float)value.Left, (float)value.Top, (float)value.Right, (float)value.Bottom);
				OnPropertyChanged("Padding");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a document is scrolled continuously.
		/// </summary>
		/// <value>The default value is 'true'.</value>
		/// <remarks>
		/// <para>This property has been deprecated. Use the <see cref="ScrollMode"/> property instead.</para>
		/// <para>Setting this property to 'true' is equivalent to setting
		/// the <see cref="ScrollMode"/> property to <see cref="ScrollMode.Continuous"/>.</para>
		/// <para>Setting this property to 'false' is equivalent to setting
		/// the <see cref="ScrollMode"/> property to <see cref="ScrollMode.SinglePage"/>.</para>
		/// <para>Getting this property returns 'true' when the value of the <see cref="ScrollMode"/> property
		/// is <see cref="ScrollMode.Continuous"/> or <see cref="ScrollMode.ContinuousSnapPage"/>.</para>
		/// <para>Getting this property returns 'false' when the value of the <see cref="ScrollMode"/> property
		/// is <see cref="ScrollMode.SinglePage"/>.</para>
		/// </remarks>
		[Obsolete("Use the ScrollMode instead.")]
		public bool Continuous
		{
			get { return (bool)GetValue(ContinuousProperty); }
			set { SetValue(ContinuousProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>Continuous</c> property.
		/// </summary>
		public static readonly DependencyProperty ContinuousProperty = DependencyProperty.Register(
			"Continuous", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultContinuous,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ContinuousValue = (bool)e.NewValue;
				}));

		/// <summary>
		/// The getter is true for both Continuous and ContinuousSnapPage. The setter maps true to
		/// Continuous and false to SinglePage, so setting true while the mode is ContinuousSnapPage
		/// changes it to plain Continuous.
		/// </summary>
		internal bool ContinuousValue
		{
			get { return _scrollMode != ScrollMode.SinglePage; }
			set
			{
				ScrollMode = value ? ScrollMode.Continuous : ScrollMode.SinglePage;
				OnPropertyChanged("Continuous");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how a document is scrolled.
		/// </summary>
		/// <value>The default value is <see cref="ScrollMode.Continuous"/></value>
		public ScrollMode ScrollMode
		{
			get { return (ScrollMode)GetValue(ScrollModeProperty); }
			set { SetValue(ScrollModeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ScrollMode</c> property.
		/// </summary>
		public static readonly DependencyProperty ScrollModeProperty = DependencyProperty.Register(
			"ScrollMode", typeof(ScrollMode), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultScrollMode,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ScrollModeValue = (ScrollMode)e.NewValue;
				}));

		/// <summary>
		/// Pages are laid out again only when a paginated document is loaded; otherwise the value
		/// is just stored and read by the next BuildPageSet.
		/// </summary>
		internal ScrollMode ScrollModeValue
		{
			get { return _scrollMode; }
			set
			{
				if (!_hasPages || !_paginated)
					_scrollMode = value;
				else
				{
					_scrollMode = value;
					RelayoutPages();
				}
				OnPropertyChanged("ScrollMode");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether multi-column reports are rendered in a horizontal or vertical layout.
		/// </summary>
		/// <remarks>
		/// This property doesn't apply when:
		/// - The report has only one column.
		/// - The report has more than one column defined via the PageRows and PageColumns properties.
		/// - The viewer is displaying a paginated document.
		/// Default value is true.
		/// </remarks>
		public bool WideLayout
		{
			get { return (bool)GetValue(WideLayoutProperty); }
			set { SetValue(WideLayoutProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>WideLayout</c> property.
		/// </summary>
		public static readonly DependencyProperty WideLayoutProperty = DependencyProperty.Register(
			"WideLayout", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultWideLayout,
				(d, e) =>
				{
					((C1FlexViewerPane)d).WideLayoutValue = (bool)e.NewValue;
				}));

		/// <summary>
		/// Relayout happens only when wide pages exist, facing pages are off and there is a single
		/// column, the same condition under which BuildPageSet switches to BuildWidePageSet; in any
		/// other case the value has no visible effect yet.
		/// </summary>
		internal bool WideLayoutValue
		{
			get { return _wideLayout; }
			set
			{
				if (!_hasWidePages || _facingPages || _pageColumns > 1)
					_wideLayout = value;
				else
				{
					_wideLayout = value;
					RelayoutPages();
				}
				OnPropertyChanged("WideLayout");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether consecutive odd and even pages are placed in a row, like an open book.
		/// </summary>
		/// <value>The default value is 'false'.</value>
		public bool FacingPages
		{
			get { return (bool)GetValue(FacingPagesProperty); }
			set { SetValue(FacingPagesProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>FacingPages</c> property.
		/// </summary>
		public static readonly DependencyProperty FacingPagesProperty = DependencyProperty.Register(
			"FacingPages", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultFacingPages,
				(d, e) =>
				{
					((C1FlexViewerPane)d).FacingPagesValue = (bool)e.NewValue;
				}));

		/// <summary>
		/// Stored only when there is nothing paginated to show; otherwise the page sets are rebuilt
		/// because facing pages change both the columns and the first set.
		/// </summary>
		internal bool FacingPagesValue
		{
			get { return _facingPages; }
			set
			{
				if (!_hasPages || !_paginated)
					_facingPages = value;
				else
				{
					_facingPages = value;
					RelayoutPages();
				}
				OnPropertyChanged("FacingPages");
			}
		}

		/// <summary>
		/// Gets or sets the number of rows per page.
		/// </summary>
		/// <value>The default value is 1.</value>
		/// <remarks>
		/// This property doesn't support zero and negative values.
		/// </remarks>
		public int PageRows
		{
			get { return (int)GetValue(PageRowsProperty); }
			set { SetValue(PageRowsProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageRows</c> property.
		/// </summary>
		public static readonly DependencyProperty PageRowsProperty = DependencyProperty.Register(
			"PageRows", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageRows,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PageRowsValue = (int)e.NewValue;
				}));

		/// <summary>
		/// Values below 1 throw before anything is stored. Continuous mode puts all pages in one
		/// set regardless of rows, so no relayout is needed then.
		/// </summary>
		internal int PageRowsValue
		{
			get { return _pageRows; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException();

				if (!_hasPages || ContinuousValue || !_paginated)
					_pageRows = value;
				else
				{
					_pageRows = value;
					RelayoutPages();
				}
				OnPropertyChanged("PageRows");
			}
		}

		/// <summary>
		/// Gets or sets the number of columns per page.
		/// </summary>
		/// <value>The default value is 1.</value>
		/// <remarks>
		/// This property doesn't support zero and negative values.
		/// </remarks>
		public int PageColumns
		{
			get { return (int)GetValue(PageColumnsProperty); }
			set { SetValue(PageColumnsProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageColumns</c> property.
		/// </summary>
		public static readonly DependencyProperty PageColumnsProperty = DependencyProperty.Register(
			"PageColumns", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageColumns,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PageColumnsValue = (int)e.NewValue;
				}));

		/// <summary>
		/// Values below 1 throw before anything is stored. Unlike PageRowsValue this relayouts in
		/// continuous mode too, because BuildPageSet lays out continuous pages in the configured
		/// number of columns.
		/// </summary>
		internal int PageColumnsValue
		{
			get { return _pageColumns; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException();

				if (!_hasPages || !_paginated)
					_pageColumns = value;
				else
				{
					_pageColumns = value;
					RelayoutPages();
				}
				OnPropertyChanged("PageColumns");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the viewer's <see cref="ZoomFactor"/>
		/// property is adjusted.
		/// </summary>
		/// <value>The default value is <see cref="FlexViewerZoomMode.ActualSize"/>.</value>
		public FlexViewerZoomMode ZoomMode
		{
			get { return (FlexViewerZoomMode)GetValue(ZoomModeProperty); }
			set { SetValue(ZoomModeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ZoomMode</c> property.
		/// </summary>
		public static readonly DependencyProperty ZoomModeProperty = DependencyProperty.Register(
			"ZoomMode", typeof(FlexViewerZoomMode), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultZoomMode,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ZoomModeValue = (FlexViewerZoomMode)e.NewValue;
				}));

		/// <summary>
		/// The new mode is stored and hq is called on the page panel; the fit calculation for the
		/// mode runs in clb.
		/// </summary>
		internal FlexViewerZoomMode ZoomModeValue
		{
			get { return _zoomMode; }
			set
			{
				_zoomMode = value;
				_pagePanel.hq();
				OnPropertyChanged("ZoomMode");
			}
		}

		/// <summary>
		/// Gets or sets the zoom factor of the viewer.
		/// </summary>
		/// <value>
		///  The default value is '1'.
		/// </value>
		public double ZoomFactor
		{
			get { return (double)GetValue(ZoomFactorProperty); }
			set { SetValue(ZoomFactorProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ZoomFactor</c> property.
		/// </summary>
		public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register(
			"ZoomFactor", typeof(double), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultZoomFactor,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ZoomFactorValue = (float)(double)e.NewValue;
				}));

		/// <summary>
		/// The view holds the real zoom as a float. While OnZoomChanged is copying the view's zoom
		/// into ZoomFactor, the setter ignores the incoming value so the same value is not pushed
		/// back into the view.
		/// </summary>
		internal float ZoomFactorValue
		{
			get { return _pageView.anc; }
			set
			{
				if (!_updatingZoomFactor)
					_pageView.anc = value;
			}
		}

		/// <summary>
		/// Gets or sets a smallest value of the <see cref="ZoomFactor"/> property.
		/// </summary>
		/// <value>
		/// The default value is '0.05'.
		/// </value>
		public double MinZoomFactor
		{
			get { return (double)GetValue(MinZoomFactorProperty); }
			set { SetValue(MinZoomFactorProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>MinZoomFactor</c> property.
		/// </summary>
		public static readonly DependencyProperty MinZoomFactorProperty = DependencyProperty.Register(
			"MinZoomFactor", typeof(double), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultMinZoomFactor,
				(d, e) =>
				{
					((C1FlexViewerPane)d).MinZoomFactorValue = (float)(double)e.NewValue;
				}));

		/// <summary>
		/// The @ prefix lets the view member named and be used as an identifier; the value is
		/// stored on the view, not in a field of this pane.
		/// </summary>
		internal float MinZoomFactorValue
		{
			get { return _pageView.@and; }
			set
			{
				_pageView.@and = value;
				OnPropertyChanged("MinZoomFactor");
			}
		}

		/// <summary>
		/// Gets or sets the greatest value of the <see cref="ZoomFactor"/> property.
		/// </summary>
		/// <value>
		/// The default value is '10'.
		/// </value>
		public double MaxZoomFactor
		{
			get { return (double)GetValue(MaxZoomFactorProperty); }
			set { SetValue(MaxZoomFactorProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>MaxZoomFactor</c> property.
		/// </summary>
		public static readonly DependencyProperty MaxZoomFactorProperty = DependencyProperty.Register(
			"MaxZoomFactor", typeof(double), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultMaxZoomFactor,
				(d, e) =>
				{
					((C1FlexViewerPane)d).MaxZoomFactorValue = (float)(double)e.NewValue;
				}));

		internal float MaxZoomFactorValue
		{
			get { return _pageView.ane; }
			set
			{
				_pageView.ane = value;
				OnPropertyChanged("MaxZoomFactor");
			}
		}

		/// <summary>
		/// Gets or sets how much of a link target position to capture.
		/// </summary>
		/// <value>The default value is 20 x 20.</value>
		public Size LinkOverpan
		{
			get { return (Size)GetValue(LinkOverpanProperty); }
			set { SetValue(LinkOverpanProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>LinkOverpan</c> property.
		/// </summary>
		public static readonly DependencyProperty LinkOverpanProperty = DependencyProperty.Register(
			"LinkOverpan", typeof(Size), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultLinkOverpan,
				(d, e) =>
				{
					((C1FlexViewerPane)d).LinkOverpanValue = (Size)e.NewValue;
				}));

		internal Size LinkOverpanValue
		{
			get { return _linkOverpan; }
			set
			{
				_linkOverpan = value;
				OnPropertyChanged("LinkOverpan");
			}
		}

		/// <summary>
		/// Gets or sets the overpan used when navigating to a page.
		/// </summary>
		/// <value>The default value is 20 x 20.</value>
		public Size PageOverpan
		{
			get { return (Size)GetValue(PageOverpanProperty); }
			set { SetValue(PageOverpanProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageOverpan</c> property.
		/// </summary>
		public static readonly DependencyProperty PageOverpanProperty = DependencyProperty.Register(
			"PageOverpan", typeof(Size), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageOverpan,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PageOverpanValue = (Size)e.NewValue;
				}));

		internal Size PageOverpanValue
		{
			get { return _pageOverpan; }
			set
			{
				_pageOverpan = value;
				OnPropertyChanged("PageOverpan");
			}
		}

		/// <summary>
		/// Gets or sets an area between pages.
		/// </summary>
		/// <remarks>
		/// This property doesn't support negative values.
		/// </remarks>
		/// <value>
		/// The default value is '12' for the width of the area and '14' for its height.
		/// </value>
		public Size PageSpacing
		{
			get { return (Size)GetValue(PageSpacingProperty); }
			set { SetValue(PageSpacingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageSpacing</c> property.
		/// </summary>
		public static readonly DependencyProperty PageSpacingProperty = DependencyProperty.Register(
			"PageSpacing", typeof(Size), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageSpacing,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PageSpacingValue = (Size)e.NewValue;
				}));

		/// <summary>
		/// Height goes to the panel's acj and Width to its aci, in that order; CreatePageView
		/// copies the initial values the same way.
		/// </summary>
		internal Size PageSpacingValue
		{
			get { return _pageSpacing; }
			set
			{
				_pageSpacing = value;
				_pagePanel.acj = (float)value.Height;
				_pagePanel.aci = (float)value.Width;
				OnPropertyChanged("PageSpacing");
			}
		}

		/// <summary>
		/// Gets or sets an area padding for the pages.
		/// </summary>
		/// <remarks>
		/// This property doesn't support negative values.
		/// </remarks>
		public Thickness PageAreaPadding
		{
			get { return (Thickness)GetValue(PageAreaPaddingProperty); }
			set { SetValue(PageAreaPaddingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageAreaPadding</c> property.
		/// </summary>
		public static readonly DependencyProperty PageAreaPaddingProperty = DependencyProperty.Register(
			"PageAreaPadding", typeof(Thickness), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageAreaPadding,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PageAreaPaddingValue = (Thickness)e.NewValue;
				}));

		/// <summary>
		/// Applied to the page view's own padding, not to the root container that PaddingValue
		/// uses.
		/// </summary>
		internal Thickness PageAreaPaddingValue
		{
			get { return _pageAreaPadding; }
			set
			{
				_pageAreaPadding = value;
				_pageView.Padding.qe((float)value.Left, (float)value.Top,
					(float)value.Right, (float)value.Bottom);
				OnPropertyChanged("PageAreaPadding");
			}
		}

		/// <summary>
		/// Gets or sets the size of a page that is being loaded.
		/// </summary>
		/// <value>The default value is 816 x 360.</value>
		public Size LoadingPageSize
		{
			get { return (Size)GetValue(LoadingPageSizeProperty); }
			set { SetValue(LoadingPageSizeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>LoadingPageSize</c> property.
		/// </summary>
		public static readonly DependencyProperty LoadingPageSizeProperty = DependencyProperty.Register(
			"LoadingPageSize", typeof(Size), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultLoadingPageSize,
				(d, e) =>
				{
					((C1FlexViewerPane)d).LoadingPageSizeValue = (Size)e.NewValue;
				}));

		internal Size LoadingPageSizeValue
		{
			get { return _loadingPageSize; }
			set
			{
				_loadingPageSize = value;
				OnPropertyChanged("LoadingPageSize");
			}
		}

		/// <summary>
		/// Increases the zoom factor of the viewer.
		/// </summary>
		public bool DoZoomIn()
		{
			// Switches ZoomMode to Custom first so a fit mode does not undo the step on the next
			// layout, then returns amg's result. While busy it changes nothing and still returns
			// true.
			if (!IsBusyOrChanging)
			{
				ZoomMode = FlexViewerZoomMode.Custom;
				return _pageView.amg(true);
			}
			return true;
		}

		/// <summary>
		/// Decreases the zoom factor of the viewer.
		/// </summary>
		public bool DoZoomOut()
		{
			// Mirror of DoZoomIn with amg(false); it also returns true without zooming while busy.
			if (!IsBusyOrChanging)
			{
				ZoomMode = FlexViewerZoomMode.Custom;
				return _pageView.amg(false);
			}
			return true;
		}

		/// <summary>
		/// Default colours. Three carry alpha: the selection highlight is 128, the thumb hover
		/// overlay 100 and the thumb selected overlay 200, so the content below shows through.
		/// </summary>
		static readonly Color DefaultPageAreaBackgroundColor = Colors.LightGray;
		static readonly Color DefaultPageBackgroundColor = Colors.White;
		static readonly Color DefaultLoadingPageForegroundColor = Colors.Black;
		static readonly Color DefaultFindMatchHighlightColor = Color.FromRgb(244, 167, 33);
		static readonly Color DefaultActiveFindMatchHighlightColor = Colors.Red;
		static readonly Color DefaultSelectionHighlightColor = Color.FromArgb(128, 51, 153, 255);
		static readonly Color DefaultTouchGripBackgroundColor = Colors.White;
		static readonly Color DefaultTouchGripBorderColor = Color.FromRgb(210, 71, 38);
		static readonly Color DefaultThumbAreaBackgroundColor = Colors.LightGray;
		static readonly Color DefaultThumbHotBackgroundColor = Color.FromArgb(100, 255, 255, 255);
		static readonly Color DefaultThumbSelectedBackgroundColor = Color.FromArgb(200, 255, 228, 225);
		static readonly Color DefaultThumbPressedBackgroundColor = Colors.Tomato;
		static readonly Color DefaultThumbPageBackgroundColor = Colors.White;
		static readonly Color DefaultThumbPageNumBackgroundColor = Color.FromRgb(0, 95, 135);
		static readonly Color DefaultThumbPageNumForegroundColor = Colors.White;

		/// <summary>
		/// Shared brushes used as dependency property defaults; every pane starts with the same
		/// instances.
		/// </summary>
		internal static readonly SolidColorBrush DefaultPageAreaBackgroundBrush = new SolidColorBrush(DefaultPageAreaBackgroundColor);
		internal static readonly SolidColorBrush def_PageBackground = new SolidColorBrush(DefaultPageBackgroundColor);
		internal static readonly SolidColorBrush DefaultLoadingPageForegroundBrush = new SolidColorBrush(DefaultLoadingPageForegroundColor);
		internal static readonly SolidColorBrush DefaultFindMatchHighlightBrush = new SolidColorBrush(DefaultFindMatchHighlightColor);
		internal static readonly SolidColorBrush DefaultActiveFindMatchHighlightBrush = new SolidColorBrush(DefaultActiveFindMatchHighlightColor);
		internal static readonly SolidColorBrush DefaultSelectionHighlightBrush = new SolidColorBrush(DefaultSelectionHighlightColor);
		internal static readonly SolidColorBrush DefaultTouchGripBackgroundBrush = new SolidColorBrush(DefaultTouchGripBackgroundColor);
		internal static readonly SolidColorBrush DefaultTouchGripBorderBrush = new SolidColorBrush(DefaultTouchGripBorderColor);
		internal static readonly SolidColorBrush DefaultThumbAreaBackgroundBrush = new SolidColorBrush(DefaultThumbAreaBackgroundColor);
		internal static readonly SolidColorBrush DefaultThumbHotBackgroundBrush = new SolidColorBrush(DefaultThumbHotBackgroundColor);
		internal static readonly SolidColorBrush DefaultThumbSelectedBackgroundBrush = new SolidColorBrush(DefaultThumbSelectedBackgroundColor);
		internal static readonly SolidColorBrush DefaultThumbPressedBackgroundBrush = new SolidColorBrush(DefaultThumbPressedBackgroundColor);
		internal static readonly SolidColorBrush DefaultThumbPageBackgroundBrush = new SolidColorBrush(DefaultThumbPageBackgroundColor);
		internal static readonly SolidColorBrush DefaultThumbPageNumBackgroundBrush = new SolidColorBrush(DefaultThumbPageNumBackgroundColor);
		internal static readonly SolidColorBrush DefaultThumbPageNumForegroundBrush = new SolidColorBrush(DefaultThumbPageNumForegroundColor);

		/// <summary>
		/// The colour fields that rendering reads. Each brush property callback copies the brush's
		/// Color here, falling back to the default colour when the brush is null.
		/// </summary>
		Color _pageAreaBackground = DefaultPageAreaBackgroundColor;
		Color _pageBackground = DefaultPageBackgroundColor;
		Color _loadingPageForeground = DefaultLoadingPageForegroundColor;
		Color _findMatchHighlight = DefaultFindMatchHighlightColor;
		Color _activeFindMatchHighlight = DefaultActiveFindMatchHighlightColor;
		Color _selectionHighlight = DefaultSelectionHighlightColor;
		Color _touchGripBackground = DefaultTouchGripBackgroundColor;
		Color _touchGripBorder = DefaultTouchGripBorderColor;
		Color _thumbAreaBackground = DefaultThumbAreaBackgroundColor;
		Color _thumbHotBackground = DefaultThumbHotBackgroundColor;
		Color _thumbSelectedBackground = DefaultThumbSelectedBackgroundColor;
		Color _thumbPressedBackground = DefaultThumbPressedBackgroundColor;
		Color _thumbPageBackground = DefaultThumbPageBackgroundColor;
		Color _thumbPageNumBackground = DefaultThumbPageNumBackgroundColor;
		Color _thumbPageNumForeground = DefaultThumbPageNumForegroundColor;

		/// <summary>
		/// Gets or sets the background color of the viewer's internal area
		/// surrounding pages.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.LightGray"/>.
		/// </value>
		public SolidColorBrush PageAreaBackground
		{
			get { return (SolidColorBrush)GetValue(PageAreaBackgroundProperty); }
			set { SetValue(PageAreaBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageAreaBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty PageAreaBackgroundProperty = DependencyProperty.Register(
			"PageAreaBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageAreaBackgroundBrush,
				(d, e) =>
				{
					// A null or non-solid brush falls back to the default colour, so the property
					// can hold null while the pane keeps painting with the default.
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).PageAreaBackgroundColor = (newValue != null) ? newValue.Color : DefaultPageAreaBackgroundColor;
				}));

		internal Color PageAreaBackgroundColor
		{
			get { return _pageAreaBackground; }
			set
			{
				// Transparency is dropped before the comparison; for example ARGB 128, 10, 20, 30
				// is stored as 255, 10, 20, 30, and a change of alpha alone therefore does
				// nothing.
				if (value.A < 255)
					value.A = 255;

				if (_pageAreaBackground != value)
				{
					_pageAreaBackground = value;
					// Only paginated mode paints the area around pages with this colour; in
					// non-paginated mode the view background is the page background instead.
					if (_paginated)
						_pageView.ana = new C1.Util.DX.ColorF(value);
					OnPropertyChanged("PageAreaBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color of a page.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.White"/>.
		/// </value>
		public SolidColorBrush PageBackground
		{
			get { return (SolidColorBrush)GetValue(PageBackgroundProperty); }
			set { SetValue(PageBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty PageBackgroundProperty = DependencyProperty.Register(
			"PageBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(def_PageBackground,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).PageBackgroundColor = (newValue != null) ? newValue.Color : DefaultPageBackgroundColor;
				}));

		internal Color PageBackgroundColor
		{
			get { return _pageBackground; }
			set
			{
				if (value.A < 255)
					value.A = 255;

				if (_pageBackground != value)
				{
					// Pending thumb work is discarded before the colour changes and cached thumb
					// graphics after it, so no preview keeps the old background. The visible
					// panel, thumb or page, is repainted.
					DiscardPendingThumbWork(); // if page background changes, discard graphics for thumb view
					_pageBackground = value;
					DiscardThumbGraphics(_thumbPanel.ach);
					// In non-paginated mode the whole view background is the page colour, so it is
					// updated here as well.
					if (!_paginated)
						_pageView.ana = new C1.Util.DX.ColorF(value);
					if (ThumbViewActiveValue)
						_thumbPanel.hp();
					else
						_pagePanel.hp();
					OnPropertyChanged("PageBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the text that represents a loading page.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.Black"/>.
		/// </value>
		public SolidColorBrush LoadingPageForeground
		{
			get { return (SolidColorBrush)GetValue(LoadingPageForegroundProperty); }
			set { SetValue(LoadingPageForegroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>LoadingPageForeground</c> property.
		/// </summary>
		public static readonly DependencyProperty LoadingPageForegroundProperty = DependencyProperty.Register(
			"LoadingPageForeground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultLoadingPageForegroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).LoadingPageForegroundColor = (newValue != null) ? newValue.Color : DefaultLoadingPageForegroundColor;
				}));

		internal Color LoadingPageForegroundColor
		{
			get { return _loadingPageForeground; }
			set
			{
				if (_loadingPageForeground != value)
				{
					_loadingPageForeground = value;
					// The loading text is visible only while the document is generating, so the
					// page panel is repainted only then.
					if (Generating)
						_pagePanel.hp();
					OnPropertyChanged("LoadingPageForeground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the text highlight color for found text.
		/// </summary>
		/// <value>
		/// The default value is <c>244, 167, 33</c>.
		/// </value>
		public SolidColorBrush FindMatchHighlightBrush
		{
			get { return (SolidColorBrush)GetValue(FindMatchHighlightBrushProperty); }
			set { SetValue(FindMatchHighlightBrushProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>FindMatchHighlightBrush</c> property.
		/// </summary>
		public static readonly DependencyProperty FindMatchHighlightBrushProperty = DependencyProperty.Register(
			"FindMatchHighlightBrush", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultFindMatchHighlightBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).FindMatchHighlightColor = (newValue != null) ? newValue.Color : DefaultFindMatchHighlightColor;
				}));

		internal Color FindMatchHighlightColor
		{
			get { return _findMatchHighlight; }
			set
			{
				if (_findMatchHighlight != value)
				{
					_findMatchHighlight = value;
					// The highlight attributes object is shared with GetFragmentHighlight, so
					// changing its BackColor changes the next paint; the panel is repainted only
					// if there are found matches to show.
					_findHighlight.BackColor = value;
					if (_searchManager != null && _searchManager.HasFoundPositions())
						_pagePanel.hp();
					OnPropertyChanged("FindMatchHighlightBrush");
				}
			}
		}

		/// <summary>
		/// Gets or sets the text highlight color for active found text.
		/// </summary>
		/// <value>The default value is <see cref="Colors.Red"/>.</value>
		public SolidColorBrush ActiveFindMatchHighlightBrush
		{
			get { return (SolidColorBrush)GetValue(ActiveFindMatchHighlightBrushProperty); }
			set { SetValue(ActiveFindMatchHighlightBrushProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ActiveFindMatchHighlightBrush</c> property.
		/// </summary>
		public static readonly DependencyProperty ActiveFindMatchHighlightBrushProperty = DependencyProperty.Register(
			"ActiveFindMatchHighlightBrush", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultActiveFindMatchHighlightBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ActiveFindMatchHighlightColor = (newValue != null) ? newValue.Color : DefaultActiveFindMatchHighlightColor;
				}));

		internal Color ActiveFindMatchHighlightColor
		{
			get { return _activeFindMatchHighlight; }
			set
			{
				if (_activeFindMatchHighlight != value)
				{
					_activeFindMatchHighlight = value;
					// Same pattern as the normal match colour, for the active match's attributes
					// object.
					_activeFindHighlight.BackColor = value;
					if (_searchManager != null && _searchManager.HasFoundPositions())
						_pagePanel.hp();
					OnPropertyChanged("ActiveFindMatchHighlightBrush");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the selected text highlight.
		/// </summary>
		/// <value>
		/// The default value is <c>128, 51, 153, 255</c>.
		/// </value>
		public SolidColorBrush SelectionHighlightBrush
		{
			get { return (SolidColorBrush)GetValue(SelectionHighlightBrushProperty); }
			set { SetValue(SelectionHighlightBrushProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>SelectionHighlightBrush</c> property.
		/// </summary>
		public static readonly DependencyProperty SelectionHighlightBrushProperty = DependencyProperty.Register(
			"SelectionHighlightBrush", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultSelectionHighlightBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).SelectionHighlightColor = (newValue != null) ? newValue.Color : DefaultSelectionHighlightColor;
				}));

		internal Color SelectionHighlightColor
		{
			get { return _selectionHighlight; }
			set
			{
				if (_selectionHighlight != value)
				{
					_selectionHighlight = value;
					// The shared selection attributes change in place; a repaint is needed only
					// when a selection exists.
					_selectionHighlightAttrs.BackColor = value;
					if (_selection != null)
						_pagePanel.hp();
					OnPropertyChanged("SelectionHighlightBrush");
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color of the grip and the arrow shape displayed in touch mode.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.White"/>.
		/// </value>
		public SolidColorBrush TouchGripBackground
		{
			get { return (SolidColorBrush)GetValue(TouchGripBackgroundProperty); }
			set { SetValue(TouchGripBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>TouchGripBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty TouchGripBackgroundProperty = DependencyProperty.Register(
			"TouchGripBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultTouchGripBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).TouchGripBackgroundColor = (newValue != null) ? newValue.Color : DefaultTouchGripBackgroundColor;
				}));

		internal Color TouchGripBackgroundColor
		{
			get { return _touchGripBackground; }
			set
			{
				if (_touchGripBackground != value)
				{
					// Only stored and announced; nothing in this pane repaints for it.
					_touchGripBackground = value;
					OnPropertyChanged("TouchGripBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the grip and the arrow shape displayed in touch mode.
		/// </summary>
		/// <value>
		/// The default value is <c>210, 71, 38</c>.
		/// </value>
		public SolidColorBrush TouchGripBorderBrush
		{
			get { return (SolidColorBrush)GetValue(TouchGripBorderBrushProperty); }
			set { SetValue(TouchGripBorderBrushProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>TouchGripBorderBrush</c> property.
		/// </summary>
		public static readonly DependencyProperty TouchGripBorderBrushProperty = DependencyProperty.Register(
			"TouchGripBorderBrush", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultTouchGripBorderBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).TouchGripBorderColor = (newValue != null) ? newValue.Color : DefaultTouchGripBorderColor;
				}));

		internal Color TouchGripBorderColor
		{
			get { return _touchGripBorder; }
			set
			{
				if (_touchGripBorder != value)
				{
					_touchGripBorder = value;
					OnPropertyChanged("TouchGripBorderBrush");
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color of the thumb area.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.LightGray"/>.
		/// </value>
		public SolidColorBrush ThumbAreaBackground
		{
			get { return (SolidColorBrush)GetValue(ThumbAreaBackgroundProperty); }
			set { SetValue(ThumbAreaBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbAreaBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbAreaBackgroundProperty = DependencyProperty.Register(
			"ThumbAreaBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbAreaBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbAreaBackgroundColor = (newValue != null) ? newValue.Color : DefaultThumbAreaBackgroundColor;
				}));

		internal Color ThumbAreaBackgroundColor
		{
			get { return _thumbAreaBackground; }
			set
			{
				if (_thumbAreaBackground != value)
				{
					_thumbAreaBackground = value;
					// The thumb view's background is updated at once, even while the thumb view is
					// hidden.
					_thumbView.ana = new C1.Util.DX.ColorF(value);
					OnPropertyChanged("ThumbAreaBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the overlay on the thumb page's preview when the mouse is over.
		/// </summary>
		/// <value>The default value is <c>100, 255, 255, 255</c>.</value>
		public SolidColorBrush ThumbHotBackground
		{
			get { return (SolidColorBrush)GetValue(ThumbHotBackgroundProperty); }
			set { SetValue(ThumbHotBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbHotBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbHotBackgroundProperty = DependencyProperty.Register(
			"ThumbHotBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbHotBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbHotBackgroundColor = (newValue != null) ? newValue.Color : DefaultThumbHotBackgroundColor;
				}));

		internal Color ThumbHotBackgroundColor
		{
			get { return _thumbHotBackground; }
			set
			{
				if (_thumbHotBackground != value)
				{
					// Thumb overlay colours are read when thumbs are painted, so a thumb panel
					// repaint is enough.
					_thumbHotBackground = value;
					_thumbPanel.hp();
					OnPropertyChanged("ThumbHotBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the overlay on the thumb page's preview when it is selected.
		/// </summary>
		/// <value>
		/// The default value is <c>200, 255, 228, 225</c>.
		/// </value>
		public SolidColorBrush ThumbSelectedBackground
		{
			get { return (SolidColorBrush)GetValue(ThumbSelectedBackgroundProperty); }
			set { SetValue(ThumbSelectedBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbSelectedBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbSelectedBackgroundProperty = DependencyProperty.Register(
			"ThumbSelectedBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbSelectedBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbSelectedBackgroundColor = (newValue != null) ? newValue.Color : DefaultThumbSelectedBackgroundColor;
				}));

		internal Color ThumbSelectedBackgroundColor
		{
			get { return _thumbSelectedBackground; }
			set
			{
				if (_thumbSelectedBackground != value)
				{
					_thumbSelectedBackground = value;
					_thumbPanel.hp();
					OnPropertyChanged("ThumbSelectedBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the overlay on the thumb page's preview when it is pressed by the mouse.
		/// </summary>
		/// <value>The default value is <see cref="Colors.Tomato"/>.</value>
		public SolidColorBrush ThumbPressedBackground
		{
			get { return (SolidColorBrush)GetValue(ThumbPressedBackgroundProperty); }
			set { SetValue(ThumbPressedBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPressedBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPressedBackgroundProperty = DependencyProperty.Register(
			"ThumbPressedBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPressedBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbPressedBackgroundColor = (newValue != null) ? newValue.Color : DefaultThumbPressedBackgroundColor;
				}));

		internal Color ThumbPressedBackgroundColor
		{
			get { return _thumbPressedBackground; }
			set
			{
				if (_thumbPressedBackground != value)
				{
					_thumbPressedBackground = value;
					_thumbPanel.hp();
					OnPropertyChanged("ThumbPressedBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color of the thumb page's preview.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.White"/>.
		/// </value>
		public SolidColorBrush ThumbPageBackground
		{
			get { return (SolidColorBrush)GetValue(ThumbPageBackgroundProperty); }
			set { SetValue(ThumbPageBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPageBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPageBackgroundProperty = DependencyProperty.Register(
			"ThumbPageBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPageBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbPageBackgroundColor = (newValue != null) ? newValue.Color : DefaultThumbPageBackgroundColor;
				}));

		internal Color ThumbPageBackgroundColor
		{
			get { return _thumbPageBackground; }
			set
			{
				if (_thumbPageBackground != value)
				{
					_thumbPageBackground = value;
					_thumbPanel.hp();
					OnPropertyChanged("ThumbPageBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color of the thumb page's number.
		/// </summary>
		/// <value>
		/// The default value is <c>0, 95, 135</c>.
		/// </value>
		public SolidColorBrush ThumbPageNumBackground
		{
			get { return (SolidColorBrush)GetValue(ThumbPageNumBackgroundProperty); }
			set { SetValue(ThumbPageNumBackgroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPageNumBackground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPageNumBackgroundProperty = DependencyProperty.Register(
			"ThumbPageNumBackground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPageNumBackgroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbPageNumBackgroundColor = (newValue != null) ? newValue.Color : DefaultThumbPageNumBackgroundColor;
				}));

		internal Color ThumbPageNumBackgroundColor
		{
			get { return _thumbPageNumBackground; }
			set
			{
				if (_thumbPageNumBackground != value)
				{
					_thumbPageNumBackground = value;
					_thumbPanel.hp();
					OnPropertyChanged("ThumbPageNumBackground");
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the thumb page's number.
		/// </summary>
		/// <value>
		/// The default value is <see cref="Colors.White"/>.
		/// </value>
		public SolidColorBrush ThumbPageNumForeground
		{
			get { return (SolidColorBrush)GetValue(ThumbPageNumForegroundProperty); }
			set { SetValue(ThumbPageNumForegroundProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPageNumForeground</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPageNumForegroundProperty = DependencyProperty.Register(
			"ThumbPageNumForeground", typeof(SolidColorBrush), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPageNumForegroundBrush,
				(d, e) =>
				{
					var newValue = e.NewValue as SolidColorBrush;
					((C1FlexViewerPane)d).ThumbPageNumForegroundColor = (newValue != null) ? newValue.Color : DefaultThumbPageNumForegroundColor;
				}));

		internal Color ThumbPageNumForegroundColor
		{
			get { return _thumbPageNumForeground; }
			set
			{
				if (_thumbPageNumForeground != value)
				{
					_thumbPageNumForeground = value;
					_thumbPanel.hp();
					OnPropertyChanged("ThumbPageNumForeground");
				}
			}
		}

		/// <summary>
		/// Default for PageRefreshRate: the pages are refreshed on every tenth page during
		/// generation.
		/// </summary>
		internal const int DefaultPageRefreshRate = 10;

		C1DocumentSource _documentSource;
		/// <summary>
		/// Incremented whenever queued source notifications must be ignored (detach and paginated
		/// changes). Every marshalled callback captures it first and runs only if it is unchanged
		/// when the dispatcher executes it.
		/// </summary>
		long _generationVersion;
		SSRSReportLocationBase _ssrsLocation;
		/// <summary>
		/// A position to restore after the source is reloaded (another SSRS report or context).
		/// SetDocumentSource moves it into _targetPosition and clears it.
		/// </summary>
		bu _pendingPosition;
		/// <summary>
		/// One cache entry per document page, grown by UpdatePages and cleared by ResetPages.
		/// _loadedPageCount is how many entries have had bax called by ProcessPagesLoaded.
		/// </summary>
		List<br> _pages;
		int _loadedPageCount;
		/// <summary>
		/// Volatile because OnPageCountChanged sets it on the source's thread before marshalling;
		/// ProcessPendingReset reads and clears it on the UI thread.
		/// </summary>
		volatile bool _resetPending;
		/// <summary>
		/// _attached is true while this pane is subscribed to the source. _attachRequested stops
		/// OnLayoutUpdatedAttach from attaching again after an attach has been started.
		/// </summary>
		bool _attached;
		bool _attachRequested;
		bool _hasPages;
		bool _hasWidePages;
		bool _pagesProcessed;
		/// <summary>
		/// _settingPaginated marks that the pane itself is writing Paginated, so ApplyPaginated
		/// only stores the value. _applyPaginatedPending marks a viewer value that still has to be
		/// pushed to the source once it is attached and idle.
		/// </summary>
		bool _settingPaginated;
		bool _applyPaginatedPending;
		/// <summary>
		/// Parameters are validated once per attach; _parametersValid gates GenerateDocument.
		/// </summary>
		bool _parametersValidated;
		bool _parametersValid;
		bool _ssrsMode;
		int _pageRefreshRate = 10;
		bool _useAsyncRendering = true;
		bool _paginated = true;

		/// <summary>
		/// Gets or sets a number of rendered pages after which a repainting is performed.
		/// </summary>
		/// <remarks>
		/// If you use a slow data source or a heavy query, try to set this property to a larger value.
		/// From the other hand, setting a large value during generating can slow down UI responsiveness.
		/// </remarks>
		/// <value>
		/// The default value is 10.
		/// </value>
		public int PageRefreshRate
		{
			get { return (int)GetValue(PageRefreshRateProperty); }
			set { SetValue(PageRefreshRateProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageRefreshRate</c> property.
		/// </summary>
		public static readonly DependencyProperty PageRefreshRateProperty = DependencyProperty.Register(
			"PageRefreshRate", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultPageRefreshRate,
				(d, e) =>
				{
					((C1FlexViewerPane)d).PageRefreshRateValue = (int)e.NewValue;
				}));

		internal int PageRefreshRateValue
		{
			get { return _pageRefreshRate; }
			set
			{
				// Values below 1 become 1, because ProcessPageCountChanged takes the page count
				// modulo this value; a value of 0 therefore refreshes on every page rather than
				// failing.
				_pageRefreshRate = Math.Max(1, value);
				OnPropertyChanged("PageRefreshRate");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether pages are rendered asynchronously.
		/// </summary>
		/// <remarks>
		/// It is <c>true</c> by default.
		/// </remarks>
		public bool UseAsyncRendering
		{
			get { return (bool)GetValue(UseAsyncRenderingProperty); }
			set { SetValue(UseAsyncRenderingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>UseAsyncRendering</c> property.
		/// </summary>
		public static readonly DependencyProperty UseAsyncRenderingProperty = DependencyProperty.Register(
			"UseAsyncRendering", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultUseAsyncRendering,
				(d, e) =>
				{
					((C1FlexViewerPane)d).UseAsyncRenderingValue = (bool)e.NewValue;
				}));

		internal bool UseAsyncRenderingValue
		{
			get { return _useAsyncRendering; }
			set
			{
				_useAsyncRendering = value;
				OnPropertyChanged("UseAsyncRendering");
			}
		}

		/// <summary>
		/// Gets or sets the source of the displayed document.
		/// </summary>
		public C1DocumentSource DocumentSource
		{
			get { return (C1DocumentSource)GetValue(DocumentSourceProperty); }
			set { SetValue(DocumentSourceProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>DocumentSource</c> property.
		/// </summary>
		public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(
			"DocumentSource", typeof(C1DocumentSource), typeof(C1FlexViewerPane),
			new PropertyMetadata(null,
				(d, e) =>
				{
					((C1FlexViewerPane)d).DocumentSourceValue = (C1DocumentSource)e.NewValue;
				}));

		/// <summary>
		/// Re-applies the same source when it reports Dirty, so the document is rebuilt. Each
		/// switch clears the navigation history first, because old positions belong to the previous
		/// document.
		/// </summary>
		internal C1DocumentSource DocumentSourceValue
		{
			get { return _documentSource; }
			set
			{
				if (_documentSource != value ||
					(value != null && value.Dirty))
				{
					ClearHistory();
					SetDocumentSource(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document is displayed paginated.
		/// </summary>
		/// <value>
		/// If <c>null</c> (the default value), the viewer applies the value of the 'Paginated' property
		/// of the <see cref="DocumentSource"/> when it is loading the settings from it.
		/// Later changes are transmitted to the <see cref="DocumentSource"/>.
		/// </value>
		public bool? Paginated
		{
			get { return (bool?)GetValue(PaginatedProperty); }
			set { SetValue(PaginatedProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>Paginated</c> property.
		/// </summary>
		public static readonly DependencyProperty PaginatedProperty = DependencyProperty.Register(
			"Paginated", typeof(bool?), typeof(C1FlexViewerPane),
			new PropertyMetadata(null,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ApplyPaginated((bool?)e.NewValue);
				}));

		/// <summary>
		/// Applies a new Paginated value to the pane and, where possible, to the source. Null only
		/// clears the pending flag and keeps the current mode. A value written by the pane itself
		/// is just stored. Otherwise the value is pushed to an idle source with regeneration, kept
		/// pending until the source is attached or idle, or rejected if the source cannot show that
		/// mode.
		/// </summary>
		internal void ApplyPaginated(bool? prop)
		{
			if (!prop.HasValue)
			{
				// setting the Paginated property to null indicates that we should load
				// the setting from the current document source
				_applyPaginatedPending = false;
				return;
			}

			_paginated = prop.Value;
			if (_settingPaginated)
			{
				// don't forward the value to the document source when the viewer is changing it itself
				return;
			}

			// Bumping the version drops notifications already queued from the old mode's
			// generation.
			Interlocked.Increment(ref _generationVersion);
			og();
			// Without a ready pane or a source the value waits; AttachDocumentSource or
			// ProcessBusyStateChanged applies it later. Non-paginated mode cannot show thumbs, so
			// the thumb view is reset at once.
			if (!pp || _documentSource == null)
			{
				_applyPaginatedPending = true;
				if (!_paginated)
					ResetThumbView(true);
			}
			else
			{
				_applyPaginatedPending = false;
				if (_documentSource.Paginated != _paginated)
				{
					// An unsupported mode is rejected by writing the source's value back through
					// PaginatedValue; that nested call only stores the value, so it cannot loop.
					if ((_paginated && !_documentSource.Features.SupportsPaginated)
						|| (!_paginated && !_documentSource.Features.SupportsNonPaginated))
					{
						// don't assign an unsupported paginated value into the document source
						PaginatedValue = _documentSource.Paginated;
						return;
					}

					// An idle source takes the value, the view is reconfigured and the document
					// regenerated. A busy source is cancelled and the value stays pending;
					// ProcessBusyStateChanged applies it when the busy state returns to None.
					if (!_documentSource.IsBusy)
					{
						_documentSource.Paginated = _paginated;

						ApplyPaginatedMode();
						GenerateDocument();
					}
					else
					{
						_applyPaginatedPending = true;
						CancelLongOperation();
						if (_documentSource.IsAsyncOperationActive())
							_documentSource.CancelAsync();
					}
				}
			}
		}

		/// <summary>
		/// Writes the Paginated property without forwarding it to the source. The previous flag is
		/// restored rather than cleared so nested writes keep the outer write's state.
		/// </summary>
		internal bool PaginatedValue
		{
			get { return _paginated; }
			set
			{
				bool previous = _settingPaginated;
				_settingPaginated = true;
				Paginated = value;
				_settingPaginated = previous;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the document source has one or more parameters
		/// visible to the end user.
		/// </summary>
		public bool HasParameters
		{
			get { return (bool)GetValue(HasParametersProperty); }
			internal set { SetValue(HasParametersProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>HasParameters</c> property.
		/// </summary>
		public static readonly DependencyProperty HasParametersProperty = DependencyProperty.Register(
			"HasParameters", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("HasParameters");
				}));

		/// <summary>
		/// Gets a value indicating whether the document is loaded at least partially.
		/// </summary>
		public bool HasPages
		{
			get { return (bool)GetValue(HasPagesProperty); }
			internal set { SetValue(HasPagesProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>HasPages</c> property.
		/// </summary>
		public static readonly DependencyProperty HasPagesProperty = DependencyProperty.Register(
			"HasPages", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("HasPages");
				}));

		internal bool HasPagesValue
		{
			get { return _hasPages; }
		}

		public bool HasWidePages
		{
			get { return (bool)GetValue(HasWidePagesProperty); }
			internal set { SetValue(HasWidePagesProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>HasWidePages</c> property.
		/// </summary>
		public static readonly DependencyProperty HasWidePagesProperty = DependencyProperty.Register(
			"HasWidePages", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("HasWidePages");
				}));

		/// <summary>
		/// Keeps the field and the read-only dependency property in step.
		/// </summary>
		internal bool HasWidePagesValue
		{
			get { return _hasWidePages; }
			set
			{
				_hasWidePages = value;
				HasWidePages = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a new SSRS report is loaded or being loaded.
		/// </summary>
		public bool SsrsMode
		{
			get { return (bool)GetValue(SsrsModeProperty); }
			internal set { SetValue(SsrsModeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>SsrsMode</c> property.
		/// </summary>
		public static readonly DependencyProperty SsrsModeProperty = DependencyProperty.Register(
			"SsrsMode", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("SsrsMode");
				}));

		internal bool IsSsrsMode
		{
			get { return _ssrsMode; }
		}

		/// <summary>
		/// Gets a value that determines whether the document is currently being generated.
		/// </summary>
		public bool Generating
		{
			get { return (bool)GetValue(GeneratingProperty); }
			internal set { SetValue(GeneratingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>Generating</c> property.
		/// </summary>
		public static readonly DependencyProperty GeneratingProperty = DependencyProperty.Register(
			"Generating", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("Generating");
				}));

		internal bool PagesProcessed
		{
			get { return _pagesProcessed; }
			set { _pagesProcessed = value; }
		}

		internal List<br> Pages
		{
			get { return _pages; }
		}

		internal bool ParametersValid
		{
			get { return _parametersValid; }
			set { _parametersValid = value; }
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so IsGenerateAllowed is never called while the pane is
		/// detached, even when _documentSource is null.
		/// </summary>
		internal bool CanGenerate
		{
			get
			{
				// generation is not allowed before the required parameters are supplied
				return _attached && _documentSource.IsGenerateAllowed();
			}
		}

		/// <summary>
		/// Ignored during an operation or a busy switch, and before required parameters are
		/// supplied.
		/// </summary>
		internal void RegenerateDocument()
		{
			if (!IsBusyOrChanging && CanGenerate)
				GenerateDocument();
		}

		/// <summary>
		/// Detaches the old source first, so its events are unsubscribed and its pages reset, even
		/// when the same source is set again to reload it. The pending position becomes the target
		/// for the next layout pass. Attachment happens at once when pp is true; otherwise
		/// OnLayoutUpdatedAttach does it later.
		/// </summary>
		void SetDocumentSource(C1DocumentSource value)
		{
			DetachDocumentSource();

			_documentSource = value;
			var ssrs = value as C1SSRSDocumentSource;
			if (ssrs == null)
			{
				_ssrsLocation = null;
				_ssrsMode = false;
			}
			else
			{
				_ssrsLocation = ssrs.DocumentLocation;
				_ssrsMode = true;
			}

			_targetPosition = _pendingPosition;
			_pendingPosition = null;

			_attachRequested = false;
			if (value != null && pp)
			{
				_attachRequested = true;
				AttachDocumentSource();
			}

			SsrsMode = _ssrsMode;
			OnPropertyChanged("DocumentSource");
		}

		/// <summary>
		/// Order matters: the operation is ended, the search manager disposed, and the version
		/// bumped so already-queued dispatcher callbacks skip, all before the handlers are removed.
		/// ResetPages runs last, after _attached is false. A pane that is not attached does
		/// nothing.
		/// </summary>
		internal void DetachDocumentSource()
		{
			if (_attached)
			{
				OperationActive = false;
				Generating = false;
				_pageView.amz = true;
				_thumbView.amz = true;

				DisposeSearchManager();

				// ignore notifications queued for the detached document source
				Interlocked.Increment(ref _generationVersion);
				og();

				_documentSource.PageCountChanged -= OnPageCountChanged;
				_documentSource.PagesLoaded -= OnPagesLoaded;
				_documentSource.BusyStateChanged -= OnBusyStateChanged;
				_documentSource.LongOperation -= OnSourceLongOperation;
				_documentSource.GenerateCompleted -= OnGenerateCompleted;
				_documentSource.ExecuteActionCompleted -= OnExecuteActionCompleted;
				_documentSource.ExportCompleted -= OnExportCompleted;

				HasParameters = false;

				_attached = false;
				ResetPages();
			}
		}

		/// <summary>
		/// Subscribes to the source, reconciles the Paginated value, then either joins a generation
		/// already running or validates parameters and generates or shows the existing pages. Does
		/// nothing if already attached.
		/// </summary>
		internal void AttachDocumentSource()
		{
			if (!_attached)
			{
				_parametersValidated = false;
				_parametersValid = false;

				// The page list is reused across sources; ResetPages empties it when the previous
				// source is detached.
				if (_pages == null)
					_pages = new List<br>();

				_documentSource.PageCountChanged += OnPageCountChanged;
				_documentSource.PagesLoaded += OnPagesLoaded;
				_documentSource.BusyStateChanged += OnBusyStateChanged;
				_documentSource.LongOperation += OnSourceLongOperation;
				_documentSource.GenerateCompleted += OnGenerateCompleted;
				_documentSource.ExecuteActionCompleted += OnExecuteActionCompleted;
				_documentSource.ExportCompleted += OnExportCompleted;

				CreateSearchManager();

				_attached = true;
				// Same value: nothing pending. Different value with nothing pending: the source's
				// value wins. Different value with a pending viewer value: it is applied below,
				// after the busy check.
				if (_documentSource.Paginated == _paginated)
				{
					_applyPaginatedPending = false;
					PaginatedValue = _paginated;
				}
				else if (!_applyPaginatedPending)
				{
					// apply the paginated value of the current document source
					PaginatedValue = _documentSource.Paginated;
					ApplyPaginatedMode();
				}

				// The source was already generating when attached: the pane shows generating and
				// takes the operation unless a busy switch is already in progress. A pending
				// viewer value is kept only if the source supports it; otherwise the source's
				// value is adopted and any pages produced so far are shown.
				if (_documentSource.IsBusy)
				{
					Generating = true;
					_pageView.amz = false;
					_thumbView.amz = false;

					if (!_busyChanging)
						OperationActive = true;

					if (!_applyPaginatedPending
						|| (_paginated && !_documentSource.Features.SupportsPaginated)
						|| (!_paginated && !_documentSource.Features.SupportsNonPaginated))
					{
						_applyPaginatedPending = false;
						PaginatedValue = _documentSource.Paginated;

						if (_documentSource.PageCount > 0)
							UpdatePages();
					}
				}
				else
				{
					// An idle source gets the pending viewer value unless it cannot show that
					// mode, in which case the viewer adopts the source's value.
					if (_applyPaginatedPending)
					{
						_applyPaginatedPending = false;

						// don't use the value of the Paginated property of the viewer
						// if the document source doesn't support it
						if ((_paginated && !_documentSource.Features.SupportsPaginated)
							|| (!_paginated && !_documentSource.Features.SupportsNonPaginated))
						{
							PaginatedValue = _documentSource.Paginated;
						}
						else
						{
							ApplyPaginatedMode();
							_documentSource.Paginated = _paginated;
						}
					}

					ValidateParameters();

					if (_parametersValid)
					{
						// Generates when there are no pages yet or the source is Dirty; otherwise
						// the existing pages are shown without regenerating.
						if (_documentSource.PageCount == 0 || _documentSource.Dirty)
							GenerateDocument();
						else
							UpdatePages();
					}
				}
			}
		}

		/// <summary>
		/// Does nothing while parameters are invalid. Asynchronous errors arrive later through
		/// OnGenerateCompleted; synchronous errors are caught here and sent to OnOperationError,
		/// which may rethrow them.
		/// </summary>
		internal void GenerateDocument()
		{
			if (_parametersValid)
			{
				StatusText = string.Empty;

				if (_useAsyncRendering)
				{
					_documentSource.GenerateAsync();
				}
				else
				{
					try
					{
						_documentSource.Generate();
					}
					catch (Exception ex)
					{
						OnOperationError(new OperationErrorEventArgs(this, ex, FlexViewerErrorOperation.Generate));
					}
				}
			}
		}

		/// <summary>
		/// Runs on the source's thread. The reset flag is set before marshalling so a drop to zero
		/// pages is recorded even if the dispatched call is later skipped by the version check.
		/// Dispatcher.Invoke blocks the calling thread until the UI thread has run the action.
		/// </summary>
		void OnPageCountChanged(object sender, EventArgs e)
		{
			var source = sender as C1DocumentSource;
			if (source != null && source.PageCount <= 0)
				_resetPending = true;

			var version = _generationVersion;
			Dispatcher.Invoke(
				DispatcherPriority.Normal,
				new Action(() =>
				{
					if (version == _generationVersion)
						ProcessPageCountChanged();
				}));
		}

		void ProcessPageCountChanged()
		{
			// Ignored when po is true or the source is gone or disposed.
			if (po || _documentSource == null || _documentSource.IsDisposed)
				return;

			ProcessPendingReset();

			// Pages are refreshed only on multiples of the refresh rate; for example with a rate
			// of 10 at page counts 10, 20 and 30. Pages beyond the last multiple are added by
			// ProcessBusyStateChanged when generation ends.
			int pageCount = _documentSource.PageCount;
			if (pageCount > 0 && pageCount % _pageRefreshRate == 0)
				UpdatePages();
		}

		/// <summary>
		/// Marshals to the UI thread with the same version check as the other source handlers.
		/// </summary>
		void OnPagesLoaded(object sender, PagesLoadedEventArgs e)
		{
			var version = _generationVersion;
			Dispatcher.Invoke(
				DispatcherPriority.Normal,
				new Action(() =>
				{
					if (version == _generationVersion)
						ProcessPagesLoaded(e.StartIndex, e.Count);
				}));
		}

		/// <summary>
		/// Restarts from the lower of the reported start and the previously processed count, then
		/// calls bax on every cached page up to _pages.Count. For example with 5 pages processed
		/// and a report starting at 3, pages 3 onward are processed again. The loop end is the
		/// cache size, not pageIndex + count.
		/// </summary>
		void ProcessPagesLoaded(int pageIndex, int count)
		{
			if (po || _documentSource == null || _documentSource.IsDisposed)
				return;

			int idx = Math.Min(_loadedPageCount, pageIndex);
			_loadedPageCount = _pages.Count;
			for (; idx < _loadedPageCount; idx++)
			{
				_pages[idx].bax();
			}
		}

		void OnBusyStateChanged(object sender, EventArgs e)
		{
			var version = _generationVersion;
			Dispatcher.Invoke(
				DispatcherPriority.Normal,
				new Action(() =>
				{
					if (version == _generationVersion)
						ProcessBusyStateChanged();
				}));
		}

		/// <summary>
		/// Returns early during the OperationActive switch. If po is true or the source was
		/// disposed, the source is detached instead of processed.
		/// </summary>
		void ProcessBusyStateChanged()
		{
			if (_busyChanging || _documentSource == null)
				return;

			if (po || _documentSource.IsDisposed)
			{
				DetachDocumentSource();
				return;
			}

			ProcessPendingReset();

			var busyState = _documentSource.BusyState;
			// The Generate state sets Generating, clears amz on both views and drops any hyperlink
			// hover; these are restored once the busy state returns to None.
			if (busyState == C1DocumentSourceBusyState.Generate)
			{
				Generating = true;
				_pageView.amz = false;
				_thumbView.amz = false;
				ResetHyperlinkHover();
			}

			// Any state other than None counts as an operation, so OperationActive follows the
			// source without ever being set twice to true.
			bool busy = busyState != C1DocumentSourceBusyState.None;
			if (OperationActive != busy)
				OperationActive = busy;
			// Once idle, the Paginated value is reconciled as in AttachDocumentSource. In the last
			// case the viewer's value is pushed to the source and a new generation starts, and the
			// method returns early so pages and Generating are updated when that generation ends.
			if (!busy)
			{
				ValidateParameters();

				if (_documentSource.Paginated == _paginated)
				{
					_applyPaginatedPending = false;
					PaginatedValue = _paginated;
				}
				else if (!_applyPaginatedPending)
				{
					PaginatedValue = _documentSource.Paginated;
					ApplyPaginatedMode();
				}
				else if ((_paginated && !_documentSource.Features.SupportsPaginated)
					|| (!_paginated && !_documentSource.Features.SupportsNonPaginated))
				{
					// don't use the value of the Paginated property of the viewer
					// if the document source doesn't support it
					_applyPaginatedPending = false;
					PaginatedValue = _documentSource.Paginated;
				}
				else
				{
					// apply the paginated value of the viewer because generation has been finished
					_applyPaginatedPending = false;
					ApplyPaginatedMode();
					_documentSource.Paginated = _paginated;

					if (_parametersValid)
					{
						GenerateDocument();
						return;
					}
				}

				// Adds pages produced after the last refresh multiple, and always refreshes in
				// single-column wide layout, the same condition under which BuildPageSet uses
				// BuildWidePageSet.
				if (_pageCount < _documentSource.PageCount || (_hasWidePages && _wideLayout && !_facingPages && _pageColumns == 1))
					UpdatePages();

				Generating = false;
				_pageView.amz = true;
				_thumbView.amz = true;

				// Only the visible panel is repainted.
				if (ThumbViewActiveValue)
					_thumbPanel.hp();
				else
					_pagePanel.hp();
			}
		}

		/// <summary>
		/// Because Dispatcher.Invoke blocks, a Cancel set on the shared args by OnLongOperation or
		/// a listener is visible to the source when this handler returns.
		/// </summary>
		void OnSourceLongOperation(object sender, LongOperationEventArgs e)
		{
			var version = _generationVersion;
			Dispatcher.Invoke(
				DispatcherPriority.Normal,
				new Action(() =>
				{
					if (version == _generationVersion)
						OnLongOperation(e);
				}));
		}

		/// <summary>
		/// Successful completions are ignored here; only errors are marshalled, and only while po
		/// is false.
		/// </summary>
		void OnGenerateCompleted(object sender, AsyncCompletedEventArgs e)
		{
			if (e.Error != null && !po)
			{
				var version = _generationVersion;
				Dispatcher.Invoke(
					DispatcherPriority.Normal,
					new Action(() =>
					{
						if (version == _generationVersion)
						{
							OnOperationError(new OperationErrorEventArgs(
								this, e.Error, FlexViewerErrorOperation.Generate));
						}
					}));
			}
		}

		/// <summary>
		/// Same pattern as OnGenerateCompleted, reported as a custom action error.
		/// </summary>
		void OnExecuteActionCompleted(object sender, ExecuteActionCompletedEventArgs e)
		{
			if (e.Error != null && !po)
			{
				var version = _generationVersion;
				Dispatcher.Invoke(
					DispatcherPriority.Normal,
					new Action(() =>
					{
						if (version == _generationVersion)
						{
							OnOperationError(new OperationErrorEventArgs(
								this, e.Error, FlexViewerErrorOperation.CustomAction));
						}
					}));
			}
		}

		/// <summary>
		/// Same pattern, reported as an export error.
		/// </summary>
		void OnExportCompleted(object sender, ExportCompletedEventArgs e)
		{
			if (e.Error != null && !po)
			{
				var version = _generationVersion;
				Dispatcher.Invoke(
					DispatcherPriority.Normal,
					new Action(() =>
					{
						if (version == _generationVersion)
						{
							OnOperationError(new OperationErrorEventArgs(
								this, e.Error, FlexViewerErrorOperation.Export));
						}
					}));
			}
		}

		/// <summary>
		/// Pages are reset only if some were shown; the flag is cleared either way so one request
		/// causes at most one reset.
		/// </summary>
		void ProcessPendingReset()
		{
			if (_resetPending)
			{
				if (_hasPages)
					ResetPages();
				_resetPending = false;
			}
		}

		/// <summary>
		/// Clears selection and search before the page caches go away, drops all page and index
		/// state, empties the thumb view without discarding graphics, scrolls to 0, 0, clears the
		/// panel, disposes each cached page, then updates the public properties and commands last.
		/// </summary>
		void ResetPages()
		{
			ClearSelection();
			ResetSearch();

			_hasPages = false;
			_hasWidePages = false;

			ResetHyperlinkHover();
			_pageCount = 0;
			_wideLayoutPageCount = 0;
			_loadedPageCount = 0;
			_pageSetIndex = -1;
			_pageIndex = -1;
			_pagesProcessed = false;

			ResetThumbView(false);

			_pageView.ame(0, 0);
			_targetPosition = null;

			// Panel items are cleared before the cached pages they refer to are disposed.
			_pagePanel.ach.ao(true);
			_pagePanel.agm();
			_pagePanel.agq();

			if (_pages != null)
			{
				for (int i = 0; i < _pages.Count; i++)
				{
					_pages[i].Dispose();
				}
				_pages.Clear();
			}

			// PageCount = 0 and PageSetCount = 0 trigger callbacks that set the page and page set
			// indexes to -1 without navigating.
			HasPages = _hasPages;
			HasWidePages = _hasWidePages;
			PageCount = 0;
			PageSetCount = 0;
			UpdateAllCommands();
		}

		/// <summary>
		/// Takes the source's current page count, marks pages present, converts a pending link
		/// target into a page position, appends cache entries for new pages, rebuilds the visible
		/// set and publishes the counts and current page.
		/// </summary>
		void UpdatePages()
		{
			_pageCount = _documentSource.PageCount;
			_hasPages = true;

			// A link target can only be resolved once pages exist; it becomes a page index and a
			// pixel rectangle in page coordinates.
			if (_targetPosition != null && _targetPosition.bcb != null)
			{
				// convert a link target to a position
				var target = _documentSource.GetLinkTargetPosition(_targetPosition.bcb);
				var bounds = ToPixelRect(_documentSource.Document, target.PageBounds);
				_targetPosition = new bu(target.PageIndex, bounds);
			}

			// Select mode is switched off if the source cannot select text in paginated mode.
			if (_selectMouseMode && _paginated && !_documentSource.Features.SupportsTextSelectionInPaginatedMode)
				SelectMouseMode = false;

			// Only new pages are appended; existing entries are kept. For example with 10 cached
			// and 25 pages, indexes 10 to 24 are added.
			for (int cnt = _pages.Count; cnt < _pageCount; cnt++)
			{
				_pages.Add(new br(this, cnt));
			}

			if (_pageIndex < 0)
				_pageIndex = 0;
			// Passing false keeps the existing panel items when the visible range is unchanged or
			// only grew.
			_pageSetIndex = BuildPageSet(false);
			if (_paginated)
			{
				if (ThumbViewActiveValue)
				{
					FillThumbItems();
				}
				else if (ThumbViewModeValue && AllowThumbViewValue)
				{
					ThumbViewActiveValue = true;
				}
			}

			HasPages = _hasPages;
			PageCount = _pageCount;
			PageSetCount = PageSetCountValue;
			// The guard flags stop the PageNumber and PageSetNumber callbacks from navigating,
			// since the view is already at this page.
			_settingPageNumber = true;
			PageNumber = _pageIndex + 1;
			_settingPageNumber = false;
			_settingPageSetNumber = true;
			PageSetNumber = _pageSetIndex + 1;
			_settingPageSetNumber = false;
			UpdateAllCommands();
		}

		/// <summary>
		/// Paginated mode uses the page area colour and centres pages; non-paginated mode uses the
		/// page colour, the chosen content alignment and drops the thumb view.
		/// </summary>
		void ApplyPaginatedMode()
		{
			if (_paginated)
			{
				_pageView.ana = new C1.Util.DX.ColorF(PageAreaBackgroundColor);
				_pageView.aco = global::d.Center;
			}
			else
			{
				_pageView.ana = new C1.Util.DX.ColorF(PageBackgroundColor);
				ApplyContentAlignment();
				ResetThumbView(true);
			}

			OnPropertyChanged("Paginated");
			UpdateAllCommands();
		}

		/// <summary>
		/// Leaves the thumb view if it is active (and thumb mode too when not paginated), then
		/// empties the thumb items and forgets the thumb scroll offset and return position.
		/// discardGraphics also frees each item's cached graphics.
		/// </summary>
		void ResetThumbView(bool discardGraphics)
		{
			if (_thumbViewActive)
			{
				_thumbView.ame(0, 0);
				ThumbViewActiveValue = false;
				if (!_paginated)
					ThumbViewMode = false;
			}

			if (_thumbView.acn != null)
			{
				_thumbView.acn = null;
				var items = _thumbPanel.ach;
				if (discardGraphics)
					DiscardThumbGraphics(items);
				items.ao(true);
				_thumbScrollOffset = 0;
				_thumbReturnPosition = null;
			}
		}

		/// <summary>
		/// Validation runs once per attach; any error leaves generation disabled. HasParameters is
		/// refreshed on every call.
		/// </summary>
		void ValidateParameters()
		{
			if (!_parametersValidated)
			{
				_parametersValid = true;
				_parametersValidated = true;

				var errors = _documentSource.ValidateParameters();
				if (errors != null && errors.Count > 0)
					_parametersValid = false;
			}

			HasParameters = _documentSource.Parameters.ContainsVisibleParameters();
		}

		/// <summary>
		/// _pageIndex is the 0-based current page and _pageSetIndex the current set, both -1 when
		/// empty. _targetPosition is a scroll target consumed in clb after layout. The two history
		/// lists are used as stacks whose last element is the most recent entry.
		/// </summary>
		int _pageCount;
		int _pageSetIndex;
		int _pageIndex;
		bu _targetPosition;
		bool _settingPageNumber;
		bool _settingPageSetNumber;
		bool _pageHistoryTracking;
		List<bu> _backwardHistory = new List<bu>();
		List<bu> _forwardHistory = new List<bu>();

		/// <summary>
		/// Gets the number of the page sets of current paginated document
		/// or the total number of the pages of current non-paginated document
		/// </summary>
		public int PageSetCount
		{
			get { return (int)GetValue(PageSetCountProperty); }
			internal set { SetValue(PageSetCountProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageSetCount</c> property.
		/// </summary>
		public static readonly DependencyProperty PageSetCountProperty = DependencyProperty.Register(
			"PageSetCount", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(0,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPageSetCountChanged((int)e.NewValue);
				}));

		/// <summary>
		/// When the count drops to zero the set index becomes -1 and PageSetNumber 0 without any
		/// navigation.
		/// </summary>
		void OnPageSetCountChanged(int newValue)
		{
			if (newValue == 0)
				SetPageSetIndexSilently(-1);
			OnPropertyChanged("PageSetCount");
		}

		/// <summary>
		/// Non-paginated documents count every page as a set. Continuous mode has one set. Facing
		/// pages: 5 pages with 1 row give 5 / 2 + 1 = 3 sets, the first page alone. A grid: 10
		/// pages in 2 columns by 2 rows give (10 - 1) / 4 + 1 = 3. Wide layout uses the last page
		/// with bbe set: its Y divided by rows, plus 1.
		/// </summary>
		internal int PageSetCountValue
		{
			get
			{
				if (_pageCount == 0)
					return 0;

				if (!_paginated)
					return _pageCount;

				if (ContinuousValue)
					return 1;

				if (_facingPages)
					return _pageCount / (_pageRows * 2) + 1;

				if (!_hasWidePages || !_wideLayout || _pageColumns > 1)
					return (_pageCount - 1) / (_pageColumns * _pageRows) + 1;

				// calculate a page set count for the WideLayout mode
				for (int idx = _pages.Count - 1; idx > 0; idx--)
				{
					var page = _pages[idx].bbe;
					if (page != null)
					{
						return page.Y / _pageRows + 1;
					}
				}
				return 1;
			}
		}

		/// <summary>
		/// Gets or sets the index of the current page set.
		/// </summary>
		/// <remarks>
		/// The value of the property is affected by changes of the following viewer's properties:
		/// <see cref="PageRows"/>, <see cref="PageColumns"/>, <see cref="FacingPages"/>, and <see cref="ScrollMode"/>.
		/// </remarks>
		public int PageSetNumber
		{
			get { return (int)GetValue(PageSetNumberProperty); }
			set
			{
				// Clamps to 1..count; for example 7 with 3 sets becomes 3, and with no sets the
				// value is 0.
				var setCount = PageSetCountValue;
				if (setCount <= 0)
					value = 0;
				else if (value > setCount)
					value = setCount;
				else if (value < 1)
					value = 1;
				SetValue(PageSetNumberProperty, value);
			}
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageSetNumber</c> property.
		/// </summary>
		public static readonly DependencyProperty PageSetNumberProperty = DependencyProperty.Register(
			"PageSetNumber", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(0,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPageSetNumberChanged((int)e.NewValue);
				}));

		/// <summary>
		/// Out-of-range values set through binding are clamped by assigning again and returning;
		/// the nested call raises PropertyChanged. From the thumb view, thumb mode is left and the
		/// saved return position goes to history instead of recording the thumb position.
		/// </summary>
		void OnPageSetNumberChanged(int newValue)
		{
			var setCount = PageSetCountValue;
			if (setCount > 0)
			{
				if (newValue > setCount)
				{
					PageSetNumber = setCount;
					return;
				}
				if (newValue < 1)
				{
					PageSetNumber = 1;
					return;
				}
				if (!_settingPageSetNumber)
				{
					bool history = _pageHistoryTracking;
					if (_thumbViewActive)
					{
						ThumbViewMode = false;
						if (_thumbReturnPosition != null)
							AddHistory(_thumbReturnPosition);
						history = false;
					}
					NavigateToPageSet(newValue - 1, setCount, history);
				}
			}
			OnPropertyChanged("PageSetNumber");
		}

		/// <summary>
		/// Sets the index and the public number without navigating; the previous guard value is
		/// restored for nested calls.
		/// </summary>
		void SetPageSetIndexSilently(int newValue)
		{
			_pageSetIndex = newValue;
			bool previous = _settingPageSetNumber;
			_settingPageSetNumber = true;
			PageSetNumber = newValue + 1;
			_settingPageSetNumber = previous;
		}

		/// <summary>
		/// Gets the page count of the document.
		/// </summary>
		public int PageCount
		{
			get { return (int)GetValue(PageCountProperty); }
			internal set { SetValue(PageCountProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageCount</c> property.
		/// </summary>
		public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register(
			"PageCount", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(0,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPageCountPropertyChanged((int)e.NewValue);
				}));

		void OnPageCountPropertyChanged(int newValue)
		{
			if (newValue == 0)
				SetPageIndexSilently(-1);
			OnPropertyChanged("PageCount");
		}

		/// <summary>
		/// Gets or sets the number of the page to display in the viewer.
		/// </summary>
		public int PageNumber
		{
			get { return (int)GetValue(PageNumberProperty); }
			set
			{
				// Clamps to 1..page count; for example 20 with 12 pages becomes 12, 0 becomes 1,
				// and with no pages the value is 0.
				int pgc = _pageCount;
				if (pgc <= 0)
					value = 0;
				else if (value > pgc)
					value = pgc;
				else if (value < 1)
					value = 1;
				SetValue(PageNumberProperty, value);
			}
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageNumber</c> property.
		/// </summary>
		public static readonly DependencyProperty PageNumberProperty = DependencyProperty.Register(
			"PageNumber", typeof(int), typeof(C1FlexViewerPane),
			new PropertyMetadata(0,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPageNumberChanged((int)e.NewValue);
				}));

		/// <summary>
		/// A change from code navigates, honouring PageHistoryTracking. In the thumb view, thumb
		/// mode is left and the chosen page becomes the target.
		/// </summary>
		void OnPageNumberChanged(int newValue)
		{
			var pgc = _pageCount;
			if (pgc > 0)
			{
				if (newValue > pgc)
				{
					PageNumber = pgc;
					return;
				}
				if (newValue < 1)
				{
					PageNumber = 1;
					return;
				}
				if (!_settingPageNumber)
				{
					// the page is changed from code, so the PageHistoryTracking property applies here
					if (!_thumbViewActive)
					{
						NavigateToPosition(new bu(newValue - 1), _pageHistoryTracking);
					}
					else
					{
						ThumbViewMode = false;
						NavigateToThumbPage(newValue - 1);
					}
				}
			}
			OnPropertyChanged("PageNumber");
		}

		/// <summary>
		/// Sets the index and the public page number without navigating, restoring the previous
		/// guard value afterwards.
		/// </summary>
		void SetPageIndexSilently(int newValue)
		{
			_pageIndex = newValue;
			bool previous = _settingPageNumber;
			_settingPageNumber = true;
			PageNumber = newValue + 1;
			_settingPageNumber = previous;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the navigation history is stored or not via
		/// the <see cref="PageNumber"/> and <see cref="PageSetNumber"/> properties.
		/// </summary>
		public bool PageHistoryTracking
		{
			get { return (bool)GetValue(PageHistoryTrackingProperty); }
			set { SetValue(PageHistoryTrackingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>PageHistoryTracking</c> property.
		/// </summary>
		public static readonly DependencyProperty PageHistoryTrackingProperty = DependencyProperty.Register(
			"PageHistoryTracking", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPageHistoryTrackingChanged((bool)e.NewValue);
				}));

		void OnPageHistoryTrackingChanged(bool newValue)
		{
			_pageHistoryTracking = newValue;
			OnPropertyChanged("PageHistoryTracking");
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="NavigateBackward"/> method
		/// can perform navigation.
		/// </summary>
		public bool HasBackwardHistory
		{
			get { return (bool)GetValue(HasBackwardHistoryProperty); }
			internal set { SetValue(HasBackwardHistoryProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>HasBackwardHistory</c> property.
		/// </summary>
		public static readonly DependencyProperty HasBackwardHistoryProperty = DependencyProperty.Register(
			"HasBackwardHistory", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("HasBackwardHistory");
				}));

		internal bool CanNavigateBackward
		{
			get { return _backwardHistory.Count > 0; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="NavigateForward"/> method
		/// can perform navigation.
		/// </summary>
		public bool HasForwardHistory
		{
			get { return (bool)GetValue(HasForwardHistoryProperty); }
			internal set { SetValue(HasForwardHistoryProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>HasForwardHistory</c> property.
		/// </summary>
		public static readonly DependencyProperty HasForwardHistoryProperty = DependencyProperty.Register(
			"HasForwardHistory", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnPropertyChanged("HasForwardHistory");
				}));

		internal bool CanNavigateForward
		{
			get { return _forwardHistory.Count > 0; }
		}

		/// <summary>
		/// Navigates to the last position in the navigation history.
		/// </summary>
		public void NavigateBackward()
		{
			// Pushes the current position onto the forward list before jumping, taking the full
			// position when the target entry carries SSRS data. For example with backward entries
			// A, B: B is removed, the current position is added forward, and the view goes to B.
			if (_hasPages)
			{
				var idx = _backwardHistory.Count - 1;
				if (idx >= 0)
				{
					var pos = _backwardHistory[idx];
					_forwardHistory.Add(GetCurrentPosition(pos.bci));
					_backwardHistory.RemoveAt(idx);
					HasBackwardHistory = (idx > 0);
					HasForwardHistory = true;
					UpdateHistoryCommands();
					NavigateToPosition(pos, false);
				}
			}
		}

		/// <summary>
		/// Navigates to the next position in the navigation history.
		/// </summary>
		public void NavigateForward()
		{
			// Mirror of NavigateBackward: the current position goes onto the backward list and the
			// last forward entry is visited.
			if (_hasPages)
			{
				var idx = _forwardHistory.Count - 1;
				if (idx >= 0)
				{
					var pos = _forwardHistory[idx];
					_backwardHistory.Add(GetCurrentPosition(pos.bci));
					_forwardHistory.RemoveAt(idx);
					HasBackwardHistory = true;
					HasForwardHistory = (idx > 0);
					UpdateHistoryCommands();
					NavigateToPosition(pos, false);
				}
			}
		}

		/// <summary>
		/// Removes entries from the navigation history.
		/// </summary>
		public void ClearHistory()
		{
			// Only raises property and command updates when there was something to clear.
			if (_backwardHistory.Count > 0 || _forwardHistory.Count > 0)
			{
				_backwardHistory.Clear();
				_forwardHistory.Clear();
				HasBackwardHistory = false;
				HasForwardHistory = false;
				UpdateHistoryCommands();
			}
		}

		/// <summary>
		/// Displays the bookmark for the navigating target of an outline node.
		/// </summary>
		public void NavigateToOutlineNode(OutlineNode outlineNode)
		{
			NavigateToLinkTarget(outlineNode.LinkTarget);
		}

		#endregion

		#region Navigation logic.

		/// <summary>
		/// full also records the SSRS context or report location, so going back can reload another
		/// report.
		/// </summary>
		void AddHistory(bool full)
		{
			AddHistory(GetCurrentPosition(full));
		}

		/// <summary>
		/// A null position (no pages, or the current page is outside the panel) is ignored. A new
		/// entry erases forward history.
		/// </summary>
		void AddHistory(bu position)
		{
			if (position != null)
			{
				_backwardHistory.Add(position);
				// forward history is erased when navigating to a new position
				_forwardHistory.Clear();
				HasBackwardHistory = true;
				HasForwardHistory = false;
				UpdateHistoryCommands();
			}
		}

		/// <summary>
		/// Turns the current view into a page-relative point. The page's panel bounds plus the view
		/// offset (right-to-left panels use the right edge) are divided by the zoom aex and
		/// combined with anl/ank and the link overpan, the inverse of what NavigateToPosition
		/// applies. The rotation is then undone: with Rotation90Clockwise, bbh = 1000, x = 200, y =
		/// 50 gives realX = 50, realY = 800.
		/// </summary>
		bu GetCurrentPosition(bool full)
		{
			bu position = null;
			if (_hasPages)
			{
				ar view = _pageView;

				// The index is relative to the visible range; a negative value means the current
				// page is not in the panel.
				int index = _pageIndex - _firstVisiblePage;
				if (index < 0)
					return null;

				C1.Util.DX.RectF bounds;
				bx page = (bx)((ah)_pagePanel.ach[index]).acn;
				if (_pagePanel.aeg(page, false, out bounds))
				{
					float x = !_pagePanel.ah ? (bounds.Left + view.any) : (_pagePanel.afo - bounds.Right + view.aoa);
					float y = bounds.Top + view.anz;
					x = view.anl + (float)_linkOverpan.Width - x / view.aex;
					y = view.ank + (float)_linkOverpan.Height - y / view.aex;
					float realX, realY;
					var cached = page.bcl;
					switch (EffectiveRotateView)
					{
						default: realX = x; realY = y; break;
						case FlexViewerRotateView.Rotation90Clockwise:
							realX = y; realY = cached.bbh - x; break;
						case FlexViewerRotateView.Rotation90CounterClockwise:
							realX = cached.bbg - y; realY = x; break;
						case FlexViewerRotateView.Rotation180:
							realX = cached.bbg - x; realY = cached.bbh - y; break;
					}

					position = new bu(_pageIndex, realX, realY);
					// For SSRS documents, a full position stores the source context, or the report
					// location when there is none.
					if (full && IsSsrsMode)
					{
						position.bca = _documentSource.GetContext();
						if (position.bca == null)
							position.bbz = _ssrsLocation;
					}
				}
			}

			return position;
		}

		/// <summary>
		/// Scrolls so a rectangle on a page is visible. Positions without bounds or with an
		/// out-of-range page fall back to NavigateToPosition; a page outside the visible set
		/// becomes the target of a rebuilt set.
		/// </summary>
		internal void ScrollToPositionBounds(bu position)
		{
			int pageIndex = position.bbf;
			if (!position.bcg || pageIndex >= _pageCount || pageIndex < 0)
			{
				NavigateToPosition(position, false);
				return;
			}

			// the page is not in the current page set
			if (pageIndex < _firstVisiblePage || pageIndex > _lastVisiblePage)
			{
				_targetPosition = position;
				SetPageSetIndexSilently(BuildPageSet(true));
				return;
			}

			bx page = (bx)((ah)_pagePanel.ach[pageIndex - _firstVisiblePage]).acn;
			var source = position.bce;
			C1.Util.DX.RectF target;
			var cached = page.bcl;
			// Maps the rectangle into the rotated page. With Rotation90Clockwise and bbh = 1000, a
			// rectangle at left 10, top 20, size 30 by 40 (bottom 60) becomes left 940, top 10,
			// size 40 by 30.
			switch (EffectiveRotateView)
			{
				default: target = source; break;
				case FlexViewerRotateView.Rotation90Clockwise:
					target = new C1.Util.DX.RectF(
						cached.bbh - source.Bottom, source.Left, source.Height, source.Width);
					break;
				case FlexViewerRotateView.Rotation90CounterClockwise:
					target = new C1.Util.DX.RectF(
						source.Top, cached.bbg - source.Right, source.Height, source.Width);
					break;
				case FlexViewerRotateView.Rotation180:
					target = new C1.Util.DX.RectF(
						cached.bbg - source.Right, cached.bbh - source.Bottom, source.Width, source.Height);
					break;
			}
			_pageView.alz(page, target, (float)_linkOverpan.Width, (float)_linkOverpan.Height, -1, -1);
			if (_pageIndex != pageIndex)
			{
				SetPageIndexSilently(pageIndex);
				UpdateNavigationCommands();
			}
		}

		/// <summary>
		/// Reloads the source for a position with an SSRS context or another report location,
		/// keeping the position for after the reload. Otherwise it clamps the page, rebuilds the
		/// set if needed, and scrolls the view to the page with either the stored offset or the
		/// page overpan.
		/// </summary>
		internal void NavigateToPosition(bu position, bool history)
		{
			if (position.bca != null)
			{
				if (history)
					AddHistory(true);
				_pendingPosition = position.bch();
				_documentSource.SetContext(position.bca);
				SetDocumentSource(_documentSource);
				return;
			}
			if (position.bbz != null && position.bbz != _ssrsLocation)
			{
				// load another SSRS report
				var ssrs = _documentSource as C1SSRSDocumentSource;
				if (ssrs != null)
				{
					if (history)
						AddHistory(true);
					_pendingPosition = position.bch();
					ssrs.DocumentLocation = position.bbz;
					SetDocumentSource(_documentSource);
					return;
				}
			}

			if (history)
				AddHistory(false);

			int pageIndex = position.bbf;
			// An out-of-range page is clamped, and both offset flags are cleared so offsets meant
			// for another page are not applied.
			if (pageIndex >= _pageCount)
			{
				position.bcg = false;
				position.bcf = false;
				pageIndex = _pageCount - 1;
			}
			if (pageIndex < 0)
			{
				position.bcg = false;
				position.bcf = false;
				pageIndex = 0;
			}

			// the page is not in the current page set
			if (pageIndex < _firstVisiblePage || pageIndex > _lastVisiblePage)
			{
				_targetPosition = position;
				SetPageSetIndexSilently(BuildPageSet(true));
				return;
			}

			ar view = _pageView;
			float z = view.aex;

			bx page = (bx)((ah)_pagePanel.ach[pageIndex - _firstVisiblePage]).acn;
			C1.Util.DX.RectF bounds;
			if (!_pagePanel.aeg(page, false, out bounds))
				return;

			float x = !_pagePanel.ah ? (bounds.Left + view.any) : (_pagePanel.afo - bounds.Right + view.aoa);
			float y = bounds.Top + view.anz;

			// Stored offsets are rotated like the page, reduced by the link overpan and scaled by
			// the zoom; for example offset 100, overpan 20 and zoom 2 add 160 pixels. Without
			// offsets the page edge is shown the page overpan inside the view, 20 × 2 = 40 pixels
			// at zoom 2.
			if (position.bcf)
			{
				float overpanX, overpanY;
				var cached = page.bcl;
				switch (EffectiveRotateView)
				{
					default: overpanX = position.bcc; overpanY = position.bcd; break;
					case FlexViewerRotateView.Rotation90Clockwise:
						overpanX = cached.bbh - position.bcd; overpanY = position.bcc; break;
					case FlexViewerRotateView.Rotation90CounterClockwise:
						overpanX = position.bcd; overpanY = cached.bbg - position.bcc; break;
					case FlexViewerRotateView.Rotation180:
						overpanX = cached.bbg - position.bcc; overpanY = cached.bbh - position.bcd; break;
				}
				x += (overpanX - (float)_linkOverpan.Width) * z;
				y += (overpanY - (float)_linkOverpan.Height) * z;
			}
			else
			{
				x -= (float)_pageOverpan.Width * z;
				y -= (float)_pageOverpan.Height * z;
			}
			view.amd(x, y);

			if (_pageIndex != pageIndex)
			{
				SetPageIndexSilently(pageIndex);
				UpdateNavigationCommands();
			}
		}

		/// <summary>
		/// Right-to-left panels anchor on the right edge of the bookmark. In the thumb view the
		/// bookmark's page is selected and scrolled into view instead.
		/// </summary>
		internal void NavigateToBookmark(C1BookmarkPosition position, bool history)
		{
			if (position != null)
			{
				int pageIndex = position.PageIndex;
				if (pageIndex < _pageCount)
				{
					if (!ThumbViewActiveValue)
					{
						C1.Util.DX.RectF bounds = ToPixelRect(_documentSource.Document, position.PageBounds);
						NavigateToPosition(new bu(pageIndex, !_pagePanel.ah ? bounds.Left : bounds.Right, bounds.Top), history);
					}
					else
					{
						_thumbPanel.bem = pageIndex;
						ScrollToThumb(pageIndex);
					}
				}
			}
		}

		/// <summary>
		/// Checks in order: file targets open externally; an SSRS open-report action loads another
		/// report or, for the same report, jumps within it; any other action is executed and the
		/// result shown; plain page or bookmark targets navigate with history.
		/// </summary>
		internal void NavigateToLinkTarget(C1LinkTargetBase value)
		{
			if (value == null)
				return;

			if (value is C1LinkTargetFile)
			{
				((C1LinkTargetFile)value).Open();
				return;
			}

			var linkTarget = value as C1LinkTarget;
			var pageTarget = value as C1LinkTargetPage;
			var action = value.DocumentAction;
			if (IsSsrsMode && action is SSRSOpenReportAction)
			{
				// load another SSRS report
				var newLocation = ((SSRSOpenReportAction)action).Location;
				if (newLocation != _ssrsLocation)
				{
					AddHistory(true);
					if (pageTarget != null || (linkTarget != null && linkTarget.Bookmark != null))
						_pendingPosition = new bu(value);
					((C1SSRSDocumentSource)_documentSource).DocumentLocation = newLocation;
					SetDocumentSource(_documentSource);
				}
				else if (pageTarget != null || (linkTarget != null && linkTarget.Bookmark != null))
				{
					var bookmark = _documentSource.GetLinkTargetPosition(value);
					if (bookmark != null)
					{
						AddHistory(false);
						NavigateToBookmark(bookmark, false);
					}
				}
			}
			else if (action != null)
			{
				StatusText = string.Empty;
				var pos = GetCurrentPosition(false);
				C1BookmarkPosition target = null;
				// Runs the action as an operation; BusyScope throws if another operation is
				// already active.
				using (new BusyScope(this))
				{
					try
					{
						target = _documentSource.ExecuteAction(action);
					}
					catch (Exception ex)
					{
						OnOperationError(new OperationErrorEventArgs(this, ex, FlexViewerErrorOperation.CustomAction));
					}
				}
				// If host.cpd is false the result is shown at once; otherwise it is stored in
				// _targetPosition and shown by clb after the next layout. History receives the
				// position saved before the action only when the action returned a target.
				t host = this;
				if (!host.cpd)
				{
					if (target != null)
					{
						AddHistory(pos);
						NavigateToBookmark(target, false);
					}
					else if (pos != null)
						NavigateToPosition(pos, false);
				}
				else
				{
					if (target != null)
					{
						C1.Util.DX.RectF bounds = ToPixelRect(_documentSource.Document, target.PageBounds);
						_targetPosition = new bu(target.PageIndex, !_pagePanel.ah ? bounds.Left : bounds.Right, bounds.Top);
						AddHistory(pos);
					}
					else
						_targetPosition = pos;
				}
			}
			else if (pageTarget != null || (linkTarget != null && linkTarget.Bookmark != null))
			{
				var bookmark = _documentSource.GetLinkTargetPosition(value);
				if (bookmark != null)
				{
					NavigateToBookmark(bookmark, true);
				}
			}
		}

		/// <summary>
		/// Scroll the viewer's view to the page with the given index.
		/// </summary>
		/// <param name="pageIndex">The index to scroll to.</param>
		/// <param name="updateHistory">True to update the navigation history, false otherwise.</param>
		public void SetPageIndex(int pageIndex, bool updateHistory)
		{
			// Skipped when there are no pages or the page is already current; the index is clamped
			// by NavigateToPosition.
			if (_pageCount > 0 && _pageIndex != pageIndex)
			{
				NavigateToPosition(new bu(pageIndex), updateHistory);
			}
		}

		/// <summary>
		/// Scroll the viewer's view to the page set with the given index.
		/// </summary>
		/// <param name="pageSetIndex">The index to scroll to.</param>
		/// <param name="updateHistory">True to update the navigation history, false otherwise.</param>
		public void SetPageSetIndex(int pageSetIndex, bool updateHistory)
		{
			int pageSetCount = PageSetCountValue;
			if (pageSetCount > 0)
				NavigateToPageSet(pageSetIndex, pageSetCount, updateHistory);
		}

		/// <summary>
		/// Clamps the set index, then computes the first page of the set. Facing pages: set 0
		/// starts at page 0 and set n at n × rows × 2 − 1, so with 1 row set 2 starts at page 3. A
		/// grid of 2 columns by 2 rows starts set 3 at page 12. Wide layout searches for the first
		/// page whose row falls in the set.
		/// </summary>
		void NavigateToPageSet(int pageSetIndex, int pageSetCount, bool history)
		{
			if (pageSetIndex >= pageSetCount)
				pageSetIndex = pageSetCount - 1;
			if (pageSetIndex < 0)
				pageSetIndex = 0;

			if (_pageSetIndex != pageSetIndex)
			{
				if (history)
					AddHistory(false);

				_targetPosition = new bu();
				if (!_paginated)
				{
					_targetPosition.bbf = pageSetIndex;
				}
				else if (_facingPages)
				{
					if (pageSetIndex == 0)
						_targetPosition.bbf = 0;
					else
						_targetPosition.bbf = pageSetIndex * _pageRows * 2 - 1;
				}
				else if (!_hasWidePages || !_wideLayout || _pageColumns > 1)
				{
					_targetPosition.bbf = _pageColumns * _pageRows * pageSetIndex;
				}
				else
				{
					// calculate a page index for the WideLayout mode
					for (int cnt = _pages.Count, idx = 0; idx < cnt; idx++)
					{
						var page = _pages[idx].bbe;
						if (page != null && page.Y / _pageRows == pageSetIndex)
						{
							_targetPosition.bbf = idx;
							break;
						}
					}
				}

				pageSetIndex = BuildPageSet(true);
				SetPageSetIndexSilently(pageSetIndex);
			}
		}

		/// <summary>
		/// The saved return position goes to history only if a different page was picked. The set
		/// is rebuilt only when the page is outside it.
		/// </summary>
		internal void NavigateToThumbPage(int pageIndex)
		{
			if (_thumbReturnPosition != null && _thumbReturnPosition.bbf != pageIndex)
				AddHistory(_thumbReturnPosition);

			_targetPosition = new bu(pageIndex);
			if (pageIndex < _firstVisiblePage || pageIndex > _lastVisiblePage)
			{
				SetPageSetIndexSilently(BuildPageSet(true));
			}
		}

		/// <summary>
		/// Inverse of the first-page formulas. Facing: index 3 with 1 row gives (3 + 1) / 2 = 2.
		/// Grid: index 13 with 2 by 2 gives 3. Wide layout walks back to the nearest page with bbe
		/// set and divides its row by PageRows.
		/// </summary>
		int GetPageSetIndex(int index)
		{
			if (!_paginated)
				return index;

			if (ContinuousValue || index <= 0)
				return 0;

			if (_facingPages)
				return (index + 1) / (_pageRows * 2);

			if (!_hasWidePages || !_wideLayout || _pageColumns > 1)
				return index / (_pageColumns * _pageRows);

			// calculate a page set index for the WideLayout mode
			if (index >= _pages.Count)
				index = _pages.Count - 1;
			while (index > 0)
			{
				var page = _pages[index].bbe;
				if (page != null)
				{
					return page.Y / _pageRows;
				}
				index--;
			}
			return 0;
		}

		/// <summary>
		/// Picks the current page from what is visible. Two binary searches, which assume the items
		/// are ordered by these coordinates, find the first item with afn + x &gt; 0 and the last
		/// with afl + x below the view size. The current page is kept if it is at least half
		/// visible; otherwise the first qualifying one is chosen.
		/// </summary>
		void UpdateCurrentPage()
		{
			ac items = _pagePanel.ach;
			int cnt = items.Count;
			// An empty or afj panel resets the page to 0, or -1 without pages.
			if (cnt == 0 || _pagePanel.afj)
			{
				SetPageIndexSilently(_pageCount == 0 ? -1 : 0);
				return;
			}

			int idx = _pageIndex - _firstVisiblePage;
			if (idx >= cnt)
				idx = cnt - 1;

			float x = _pagePanel.afl, y = _pagePanel.afk;
			float vw = _pageView.afp, vh = _pageView.afo;
			int firstVisible, lastVisible;
			int fromX = 0, toX = cnt - 1;
			// find the first visible item
			while (fromX <= toX)
			{
				int midX = (fromX + toX) / 2;
				if (items[midX].afn + x > 0)
				{
					toX = midX - 1;
				}
				else
				{
					fromX = midX + 1;
				}
			}
			fromX = toX + 1;
			firstVisible = fromX;
			// find the last visible item
			toX = cnt - 1;
			while (fromX <= toX)
			{
				int midX = (fromX + toX) / 2;
				if (items[midX].afl + x < vw)
				{
					fromX = midX + 1;
				}
				else
				{
					toX = midX - 1;
				}
			}
			lastVisible = toX;
			if (firstVisible > lastVisible)
				return;

			// One visible item becomes current only if its visible extent exceeds half the view or
			// half its own afo; for example 300 visible of 500 with a view of 800 passes, since
			// 300 > 250.
			if (firstVisible == lastVisible)
			{
				var page = items[firstVisible];
				float pageHeight = Math.Min(page.afm + y, vh) - Math.Max(page.afk + y, 0);
				if (pageHeight > vh * 0.5f || pageHeight > page.afo * 0.5f)
				{
					idx = firstVisible;
				}
			}
			else
			{
				// Items sharing the previous afl are grouped with it; the first item whose visible
				// width passes the half test starts the run, and grouped items extend it only
				// while contiguous.
				float prevLeft = float.MaxValue;
				int realFromX = -1;
				int realToX = -2;
				for (int i = firstVisible; i <= lastVisible; ++i)
				{
					var page = items[i];
					if (page.afl == prevLeft)
					{
						if (realToX == i - 1)
							realToX = i;
						else if (realToX >= 0)
							break;
					}
					else
					{
						prevLeft = page.afl;
						float pageWidth = Math.Min(page.afn + x, vw) - Math.Max(prevLeft + x, 0);
						if (pageWidth > vw * 0.5f || pageWidth > page.afp * 0.5f)
						{
							if (realFromX < 0)
								realFromX = i;
							realToX = i;
						}
					}
				}

				bool visible = false;
				if (idx >= realFromX && idx <= realToX)
				{
					var page = items[idx];
					float pageHeight = Math.Min(page.afm + y, vh) - Math.Max(page.afk + y, 0);
					if (pageHeight > vh * 0.5f || pageHeight > page.afo * 0.5f)
					{
						visible = true;
					}
				}
				if (!visible)
				{
					for (int i = realFromX; i <= realToX; ++i)
					{
						var page = items[i];
						float pageHeight = Math.Min(page.afm + y, vh) - Math.Max(page.afk + y, 0);
						if (pageHeight > vh * 0.5f || pageHeight > page.afo * 0.5f)
						{
							idx = i;
							break;
						}
					}
				}
			}

			// adjust page number
			idx += _firstVisiblePage;
			if (_pageIndex != idx)
			{
				SetPageIndexSilently(idx);
				UpdateNavigationCommands();
			}
		}
		#endregion

		#region Thumb View.

		/// <summary>
		/// Thumb defaults; DefaultThumbAreaPadding uses the font size, 14, for left and top and 4
		/// for right and bottom.
		/// </summary>
		internal static readonly Size DefaultThumbPagePreviewSize = new Size(120, 150);
		internal static readonly Size DefaultThumbPageNumSize = new Size(50, 40);
		internal static readonly Thickness DefaultThumbAreaPadding = new Thickness(DefaultThumbPageNumFontSize, DefaultThumbPageNumFontSize, 4, 4);
		internal static readonly Thickness DefaultThumbPadding = new Thickness(10);
		internal const double DefaultThumbPageNumFontSize = 14.0;
		internal const double DefaultThumbPageNumSpacing = 10.0;
		internal const FlexViewerThumbScrollDirection DefaultThumbScrollDirection = FlexViewerThumbScrollDirection.Vertical;
		internal const bool DefaultAllowThumbView = true;
		internal const bool DefaultThumbViewMode = false;

		/// <summary>
		/// _thumbScrollOffset is the thumb view's last anl, reused when scrolling a thumb into
		/// view. _thumbReturnPosition is the page view position saved when the thumb view opens,
		/// restored when it closes. _pendingThumbIndex is a thumb to scroll to in the next clb, or
		/// -1.
		/// </summary>
		ar _thumbView;
		cb _thumbPanel;
		FlexViewerThumbScrollDirection _thumbScrollDirection;
		bool _thumbViewActive;
		bool _thumbViewMode;
		float _thumbScrollOffset;
		bu _thumbReturnPosition;
		Size _thumbPageNumSize = DefaultThumbPageNumSize;
		Size _thumbPagePreviewSize = DefaultThumbPagePreviewSize;
		Thickness _thumbAreaPadding = DefaultThumbAreaPadding;
		Thickness _thumbPadding = DefaultThumbPadding;
		double _thumbPageNumFontSize = DefaultThumbPageNumFontSize;
		double _thumbPageNumSpacing = DefaultThumbPageNumSpacing;
		bool _allowThumbView = true;
		int _pendingThumbIndex = -1;

		internal ar ThumbView
		{
			get { return _thumbView; }
		}

		internal cb ThumbPanel
		{
			get { return _thumbPanel; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the thumb view can be activated.
		/// </summary>
		public bool AllowThumbView
		{
			get { return (bool)GetValue(AllowThumbViewProperty); }
			set { SetValue(AllowThumbViewProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>AllowThumbView</c> property.
		/// </summary>
		public static readonly DependencyProperty AllowThumbViewProperty =
			DependencyProperty.Register("AllowThumbView", typeof(bool), typeof(C1FlexViewerPane),
				new PropertyMetadata(DefaultAllowThumbView, (d, e)
					=> { ((C1FlexViewerPane)d).AllowThumbViewValue = (bool)e.NewValue; }));

		/// <summary>
		/// The thumb view is only shown for a loaded paginated document with thumb mode requested;
		/// clearing this flag in that case closes it.
		/// </summary>
		internal bool AllowThumbViewValue
		{
			get { return _allowThumbView; }
			set
			{
				_allowThumbView = value;
				if (_hasPages && _paginated && ThumbViewModeValue)
					ThumbViewActiveValue = value;
				OnPropertyChanged("AllowThumbView");
			}
		}

		/// <summary>
		/// Controls whether the component enters the Thumb View.
		/// </summary>
		public bool ThumbViewMode
		{
			get { return (bool)GetValue(ThumbViewModeProperty); }
			set { SetValue(ThumbViewModeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbViewMode</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbViewModeProperty =
			DependencyProperty.Register("ThumbViewMode", typeof(bool), typeof(C1FlexViewerPane),
				new PropertyMetadata(DefaultThumbViewMode, (d, e)
					=> { ((C1FlexViewerPane)d).ThumbViewModeValue = (bool)e.NewValue; }));

		/// <summary>
		/// Thumb mode is the request; the view becomes active only for a loaded paginated document
		/// when thumbs are allowed, and UpdatePages activates it later otherwise.
		/// </summary>
		internal bool ThumbViewModeValue
		{
			get { return _thumbViewMode; }
			set
			{
				_thumbViewMode = value;
				if (_hasPages && _paginated && AllowThumbViewValue)
					ThumbViewActiveValue = value;
				OnPropertyChanged("ThumbViewMode");
			}
		}

		/// <summary>
		/// Shows whether the component in the Thumb View is active or not.
		/// </summary>
		public bool ThumbViewActive
		{
			get { return (bool)GetValue(ThumbViewActiveProperty); }
			internal set { SetValue(ThumbViewActiveProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbViewActive</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbViewActiveProperty =
			DependencyProperty.Register("ThumbViewActive", typeof(bool), typeof(C1FlexViewerPane),
				new PropertyMetadata(false));

		/// <summary>
		/// Closing discards worker jobs, swaps visibility, points the scroll bars back at the page
		/// panel and sets the saved return position as the target so the page view comes back where
		/// it was. Opening saves that position first, fills thumb items on first use and selects
		/// the current page.
		/// </summary>
		internal bool ThumbViewActiveValue
		{
			get { return _thumbViewActive; }
			set
			{
				if (_thumbViewActive != value)
				{
					_thumbViewActive = value;
					if (!value)
					{
						DiscardPendingThumbWork(); // if thumb view hides, discard its graphics
						_thumbPanel.bem = -1;
						_thumbView.cpc = false;
						_pageView.cpc = true;
						_verticalScrollBar.aik = _pagePanel;
						_horizontalScrollBar.aik = _pagePanel;
						_targetPosition = _thumbReturnPosition;
						_pagePanel.aed();
					}
					else
					{
						_thumbReturnPosition = GetCurrentPosition(false);

						_pageView.cpc = false;
						_thumbView.cpc = true;
						_verticalScrollBar.aik = _thumbPanel;
						_horizontalScrollBar.aik = _thumbPanel;
						if (_thumbView.acn == null)
						{
							FillThumbItems();
							_thumbView.acn = _thumbPanel;
							_thumbScrollOffset = 0;
						}

						_thumbPanel.bem = _pageIndex;
						_pendingThumbIndex = _pageIndex;
						_thumbPanel.aed();
					}
					ThumbViewActive = value;
					UpdateAllCommands();
					OnPropertyChanged("ThumbViewActive");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether thumb areas are scrolled vertically or horizontally.
		/// </summary>
		public FlexViewerThumbScrollDirection ThumbScrollDirection
		{
			get { return (FlexViewerThumbScrollDirection)GetValue(ThumbScrollDirectionProperty); }
			set { SetValue(ThumbScrollDirectionProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbScrollDirection</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbScrollDirectionProperty = DependencyProperty.Register(
			"ThumbScrollDirection", typeof(FlexViewerThumbScrollDirection), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbScrollDirection,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbScrollDirectionValue = (FlexViewerThumbScrollDirection)e.NewValue;
				}));

		/// <summary>
		/// Vertical scrolling sets acp and aco on the view and af on the panel; horizontal swaps
		/// the alignments and uses ag.
		/// </summary>
		internal FlexViewerThumbScrollDirection ThumbScrollDirectionValue
		{
			get { return _thumbScrollDirection; }
			set
			{
				_thumbScrollDirection = value;
				if (value == FlexViewerThumbScrollDirection.Vertical)
				{
					_thumbView.acp = global::d.y;
					_thumbView.aco = global::d.aa;
					_thumbPanel.afu = global::f.af;
				}
				else
				{
					_thumbView.acp = global::d.aa;
					_thumbView.aco = global::d.y;
					_thumbPanel.afu = global::f.ag;
				}

				OnPropertyChanged("ThumbScrollDirection");
			}
		}

		/// <summary>
		/// Gets or sets the size of the preview image of a page in the Thumb View.
		/// </summary>
		public Size ThumbPagePreviewSize
		{
			get { return (Size)GetValue(ThumbPagePreviewSizeProperty); }
			set { SetValue(ThumbPagePreviewSizeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPagePreviewSize</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPagePreviewSizeProperty = DependencyProperty.Register(
			"ThumbPagePreviewSize", typeof(Size), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPagePreviewSize,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbPagePreviewSizeValue = (Size)e.NewValue;
				}));

		/// <summary>
		/// Jobs and cached graphics are discarded because every preview must be rendered again at
		/// the new size.
		/// </summary>
		internal Size ThumbPagePreviewSizeValue
		{
			get { return _thumbPagePreviewSize; }
			set
			{
				DiscardPendingThumbWork(); // if thumb size changes, thumb graphics are regenerated entirely
				_thumbPagePreviewSize = value;

				var thumbItems = _thumbPanel.ach;
				DiscardThumbGraphics(thumbItems);
				float width = (float)value.Width;
				float height = (float)value.Height;
				for (int i = 0; i < thumbItems.Count; i++)
				{
					((ca)thumbItems[i]).bdw(width, height);
				}

				OnPropertyChanged("ThumbPagePreviewSize");
			}
		}

		/// <summary>
		/// Gets or sets an area padding of the Thumb View.
		/// </summary>
		public Thickness ThumbAreaPadding
		{
			get { return (Thickness)GetValue(ThumbAreaPaddingProperty); }
			set { SetValue(ThumbAreaPaddingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbAreaPadding</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbAreaPaddingProperty = DependencyProperty.Register(
			"ThumbAreaPadding", typeof(Thickness), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbAreaPadding,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbAreaPaddingValue = (Thickness)e.NewValue;
				}));

		internal Thickness ThumbAreaPaddingValue
		{
			get { return _thumbAreaPadding; }
			set
			{
				_thumbAreaPadding = value;
				_thumbView.Padding.qe((float)value.Left, (float)value.Top,
					(float)value.Right, (float)value.Bottom);
				OnPropertyChanged("ThumbAreaPadding");
			}
		}

		/// <summary>
		/// Gets or sets an area padding for each page preview in the Thumb View.
		/// </summary>
		public Thickness ThumbPadding
		{
			get { return (Thickness)GetValue(ThumbPaddingProperty); }
			set { SetValue(ThumbPaddingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPadding</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPaddingProperty = DependencyProperty.Register(
			"ThumbPadding", typeof(Thickness), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPadding,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbPaddingValue = (Thickness)e.NewValue;
				}));

		/// <summary>
		/// Applies to each existing item; FillThumbItems creates new items later.
		/// </summary>
		internal Thickness ThumbPaddingValue
		{
			get { return _thumbPadding; }
			set
			{
				_thumbPadding = value;

				ac thumbItems = _thumbPanel.ach;
				for (int i = 0; i < thumbItems.Count; i++)
				{
					((ca)thumbItems[i]).Padding.qe((float)value.Left, (float)value.Top,
						(float)value.Right, (float)value.Bottom);
				}
				OnPropertyChanged("ThumbPadding");
			}
		}

		/// <summary>
		/// Gets or sets the size of the area in each page preview in the Thumb View
		/// in which its page number is printed.
		/// </summary>
		public Size ThumbPageNumSize
		{
			get { return (Size)GetValue(ThumbPageNumSizeProperty); }
			set { SetValue(ThumbPageNumSizeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPageNumSize</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPageNumSizeProperty = DependencyProperty.Register(
			"ThumbPageNumSize", typeof(Size), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPageNumSize,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbPageNumSizeValue = (Size)e.NewValue;
				}));

		/// <summary>
		/// Each existing item is resized through bdu with the new width and height.
		/// </summary>
		internal Size ThumbPageNumSizeValue
		{
			get { return _thumbPageNumSize; }
			set
			{
				_thumbPageNumSize = value;

				float width = (float)value.Width;
				float height = (float)value.Height;
				var items = _thumbPanel.ach;
				for (int i = 0; i < items.Count; i++)
				{
					((ca)items[i]).bdu(width, height);
				}

				OnPropertyChanged("ThumbPageNumSize");
			}
		}

		/// <summary>
		/// Gets or sets a font size of the page number of thumb in the Thumb View.
		/// </summary>
		public double ThumbPageNumFontSize
		{
			get { return (double)GetValue(ThumbPageNumFontSizeProperty); }
			set { SetValue(ThumbPageNumFontSizeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPageNumFontSize</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPageNumFontSizeProperty = DependencyProperty.Register(
			"ThumbPageNumFontSize", typeof(double), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPageNumFontSize,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbPageNumFontSizeValue = (double)e.NewValue;
				}));

		/// <summary>
		/// Each item's bdv is called, then the panel repaints once.
		/// </summary>
		internal double ThumbPageNumFontSizeValue
		{
			get { return _thumbPageNumFontSize; }
			set
			{
				_thumbPageNumFontSize = value;

				var items = _thumbPanel.ach;
				for (int i = 0; i < items.Count; i++)
				{
					((ca)items[i]).bdv();
				}

				_thumbPanel.hp();
				OnPropertyChanged("ThumbPageNumFontSize");
			}
		}

		/// <summary>
		/// Gets or sets a space between thumb page number and its right border.
		/// </summary>
		public double ThumbPageNumSpacing
		{
			get { return (double)GetValue(ThumbPageNumSpacingProperty); }
			set { SetValue(ThumbPageNumSpacingProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>ThumbPageNumSpacing</c> property.
		/// </summary>
		public static readonly DependencyProperty ThumbPageNumSpacingProperty = DependencyProperty.Register(
			"ThumbPageNumSpacing", typeof(double), typeof(C1FlexViewerPane),
			new PropertyMetadata(DefaultThumbPageNumSpacing,
				(d, e) =>
				{
					((C1FlexViewerPane)d).ThumbPageNumSpacingValue = (double)e.NewValue;
				}));

		internal double ThumbPageNumSpacingValue
		{
			get { return _thumbPageNumSpacing; }
			set
			{
				_thumbPageNumSpacing = value;

				var thumbItems = _thumbPanel.ach;
				float spacing = (float)value;
				for (int i = 0; i < thumbItems.Count; i++)
				{
					((ca)thumbItems[i]).aci = spacing;
				}

				OnPropertyChanged("ThumbPageNumSpacing");
			}
		}

		/// <summary>
		/// The thumb view shares the page view's grid cell and starts hidden, with Ctrl+wheel zoom
		/// off. It raises the same scroll and layout handlers as the page view, which then read
		/// ThumbViewActiveValue to choose the view.
		/// </summary>
		void CreateThumbView(al parent)
		{
			_thumbView = new ar();
			_thumbView.ana = new C1.Util.DX.ColorF(ThumbAreaBackgroundColor);
			_thumbView.amz = true;
			_thumbView.cpc = false;
			_thumbView.anf = false; // no zoom by Ctrl+wheel
			_thumbView.a += OnViewScrolled;
			_thumbView.b += OnViewLayoutChanged;
			_thumbView.Padding.qe((float)_thumbAreaPadding.Left, (float)_thumbAreaPadding.Top,
				(float)_thumbAreaPadding.Right, (float)_thumbAreaPadding.Bottom);
			parent.acr(_thumbView, ContentRow, ContentColumn);

			_thumbPanel = new cb(this);
			if (_thumbScrollDirection == FlexViewerThumbScrollDirection.Vertical)
			{
				_thumbView.aco = global::d.aa;
				_thumbPanel.afu = global::f.af;
			}
			else
			{
				_thumbView.acp = global::d.aa;
				_thumbPanel.afu = global::f.ag;
			}

			InitThumbWorker();
		}

		/// <summary>
		/// Only pages whose bbi is set get an item, and any pending work for the old items is
		/// discarded first.
		/// </summary>
		void FillThumbItems()
		{
			DiscardPendingThumbWork();
			ac thumbItems = _thumbPanel.ach;
			thumbItems.ao(true);

			for (int cnt = _pages.Count, index = 0; index < cnt; index++)
			{
				br page = _pages[index];
				if (page.bbi != null)
					thumbItems.Add(new ca(this, page));
			}
		}

		/// <summary>
		/// Clamps the index to the existing items, then scrolls with the link overpan and the saved
		/// thumb offset.
		/// </summary>
		void ScrollToThumb(int pageIndex)
		{
			int cnt = _thumbPanel.ach.Count;
			if (cnt > 0)
			{
				if (pageIndex >= cnt)
					pageIndex = cnt - 1;
				if (pageIndex < 0)
					pageIndex = 0;
				var item = _thumbPanel.ach[pageIndex];
				_thumbView.alz(item, (float)_linkOverpan.Width, (float)_linkOverpan.Height, _thumbScrollOffset, -1);
			}
		}
		#endregion

		#region Thumb View and multithreading.

		/// <summary>
		/// Static, so one lock object is shared by every pane instance. It guards _thumbQueue and
		/// _queuedThumbPages.
		/// </summary>
		static object _thumbLock = new object();
		/// <summary>
		/// Set by the worker after rendering and read by the timer tick on the UI thread, hence
		/// volatile.
		/// </summary>
		volatile bool _thumbsDirty;
		C1DXGraphics _workerGraphics;
		/// <summary>
		/// The queue holds items waiting to render; the set holds their page indexes so a page is
		/// never queued twice.
		/// </summary>
		Queue<ca> _thumbQueue;
		HashSet<int> _queuedThumbPages;

		internal C1DXGraphics WorkerGraphics
		{
			get { return _workerGraphics; }
		}

		void InitThumbWorker()
		{
			_thumbQueue = new Queue<ca>();
			_queuedThumbPages = new HashSet<int>();
			_pulseTimer.Tick += OnPulseTimerTick;
		}

		/// <summary>
		/// Turns any number of finished thumbs into one repaint per 300 ms tick.
		/// </summary>
		void OnPulseTimerTick(object sender, EventArgs e)
		{
			if (_thumbsDirty)
			{
				_thumbsDirty = false;
				_thumbPanel.hp();
			}
		}

		/// <summary>
		/// Empties the queue and the page set under the lock, then calls oa and clears the dirty
		/// flag.
		/// </summary>
		internal void DiscardPendingThumbWork()
		{
			lock (_thumbLock)
			{
				_thumbQueue.Clear();
				_queuedThumbPages.Clear();
			}

			oa();
			_thumbsDirty = false;
		}

		internal static void DiscardThumbGraphics(ac thumbItems)
		{
			for (int i = 0, cnt = thumbItems.Count; i < cnt; i++)
				((ca)thumbItems[i]).bcl.baw();
		}

		/// <summary>
		/// Queues an item unless its page is already queued; nz is called whenever the queue is
		/// non-empty.
		/// </summary>
		internal void QueueThumb(ca item)
		{
			int count = 0;
			lock (_thumbLock)
			{
				int pageIndex = item.bcl.bbf;
				if (!_queuedThumbPages.Contains(pageIndex))
				{
					_thumbQueue.Enqueue(item);
					_queuedThumbPages.Add(pageIndex);
				}
				count = _thumbQueue.Count;
			}
			if (count > 0)
				nz();
		}

		/// <summary>
		/// Looks for a queued item currently visible in the thumb view, rotating the queue once. If
		/// none is visible the front item is taken anyway: with A, B and C all hidden the queue
		/// goes round and A is processed. An empty queue returns false.
		/// </summary>
		protected override bool OnDoWork()
		{
			ca item = null;
			lock (_thumbLock)
			{
				float w = _thumbView.afh, h = _thumbView.afi;
				for (int last = _thumbQueue.Count - 1, cnt = 0; cnt <= last; cnt++)
				{
					item = _thumbQueue.Dequeue();
					C1.Util.DX.RectF itemRect;
					if (_thumbView.aeg(item.bdy, false, out itemRect)
						&& itemRect.Bottom > 0 && itemRect.Y < h && itemRect.Right > 0 && itemRect.X < w)
						break;

					_thumbQueue.Enqueue(item);
					if (cnt == last)
						item = _thumbQueue.Dequeue(); // one item must be processed
				}
			}

			if (item == null)
				return false;

			// The worker's own graphics is created on first use and disposed in
			// OnRunWorkerCompleted.
			if (_workerGraphics == null)
			{
				t engine = this;
				_workerGraphics = new C1DXGraphics((C1.Util.DX.Direct2D.DeviceContext)null,
					engine.cog, engine.cok, engine.cnw, (C1.Util.DX.DirectWrite.Factory)engine.cny);
			}
			// Rendering runs outside the lock so the UI thread can keep queueing.
			item.bdy.bec();

			lock (_thumbLock)
			{
				// The page index is released only after rendering so the same page can be queued
				// again later.
				_queuedThumbPages.Remove(item.bcl.bbf);
			}

			_thumbsDirty = true;
			return true;
		}

		protected override void OnRunWorkerCompleted()
		{
			if (_workerGraphics != null)
			{
				_workerGraphics.Dispose();
				_workerGraphics = null;
			}
		}
		#endregion

		#region Thumb View Mouse Click, Graphics ...

		/// <summary>
		/// Recreated with the device resources; SelectAll and ExtendSelection need it, and
		/// SelectAll does nothing while it is null.
		/// </summary>
		C1DXGraphics _graphics;
		internal C1DXGraphics TextGraphics { get { return _graphics; } }

		TouchManipulation _touch;

		// caches the inertia direction
		bool? _inertiaBack;

		internal void ResetInertia()
		{
			_inertiaBack = null;
		}

		/// <summary>
		/// The base resources are created first because the graphics is built from the engine's
		/// members.
		/// </summary>
		protected override void CreateDeviceResources()
		{
			base.CreateDeviceResources();

			t engine = this;
			_graphics = new C1DXGraphics((C1.Util.DX.Direct2D.DeviceContext)null,
				engine.coc, engine.cns, engine.cnw, (C1.Util.DX.DirectWrite.Factory)engine.cny);
		}

		/// <summary>
		/// The pane's graphics is disposed before the base discards the resources it depends on.
		/// </summary>
		protected override void DiscardDeviceResources()
		{
			if (_graphics != null)
			{
				_graphics.Dispose();
				_graphics = null;
			}

			base.DiscardDeviceResources();
		}

		/// <summary>
		/// The keyboard flag makes OnContextMenuPopup raise args without coordinates.
		/// </summary>
		protected override void OnContextMenuOpening(ContextMenuEventArgs e)
		{
			OnContextMenuPopup(true, 0, 0);
			base.OnContextMenuOpening(e);
		}

		internal override void clf()
		{
			ResetHyperlinkHover();
		}

		/// <summary>
		/// For scale_direction 0 outside the thumb view, the fit zoom is applied first, and if the
		/// zoom changed the method returns before any target is handled or base.clb runs. Then a
		/// pending target is scrolled to, or a pending thumb is brought into view.
		/// </summary>
		internal override void clb(int scale_direction)
		{
			if (scale_direction == 0 && !ThumbViewActiveValue)
			{
				bool zoomed = false;
				// The zoom mode is locked during the change so OnZoomChanged keeps ActualSize.
				if (ZoomModeValue == FlexViewerZoomMode.ActualSize)
				{
					_zoomModeLocked = true;
					zoomed = _pageView.amf(1f);
					_zoomModeLocked = false;
				}
				else if (ZoomModeValue == FlexViewerZoomMode.WholePage)
				{
					var items = _pagePanel.ach;
					if (items.Count > 0 && !_pagePanel.afj)
					{
						var v = _pageView;
						float zoom = v.afh / (_pagePanel.afh + v.Padding.gs);
						if (!ContinuousValue)
						{
							float zoom2 = v.afi / (_pagePanel.afi + v.Padding.gt);
							if (zoom > zoom2)
								zoom = zoom2;
						}
						else
						{
							for (int i = 0; i < items.Count; ++i)
							{
								var r = items[i];
								if (r.afj)
									continue;

								float zoom2 = v.afi / (r.afi + v.Padding.gt);
								if (zoom > zoom2)
									zoom = zoom2;
							}
						}

						_zoomModeLocked = true; // keep the zoom mode
						zoomed = v.amf(zoom);
						_zoomModeLocked = false;
					}
				}
				else if (ZoomModeValue == FlexViewerZoomMode.PageWidth
					&& _hasPages && !_pagePanel.afj)
				{
					var v = _pageView;

					// keep the zoom mode
					_zoomModeLocked = true;

					float zoom = v.afh / (_pagePanel.afh + v.Padding.gs);
					C1.Util.DX.RectF vr = new C1.Util.DX.RectF { Left = 0, Top = 0, Right = v.afo, Bottom = v.afp };
					zoomed = v.amf(zoom,
						vr.Right / 2,
						v.ank == 0 ? 0 : vr.Bottom / 2,
						ref vr);

					_zoomModeLocked = false;
				}

				if (zoomed)
					return;
			}

			if (!ThumbViewActiveValue)
			{
				if (_targetPosition != null && _hasPages)
				{
					if (_targetPosition.bcg)
						ScrollToPositionBounds(_targetPosition);
					else
						NavigateToPosition(_targetPosition, false);
					_targetPosition = null;
				}
			}
			else
			{
				if (_targetPosition != null)
				{
					_pendingThumbIndex = _targetPosition.bbf;
					_targetPosition = null;
				}
				if (_pendingThumbIndex >= 0)
				{
					int idx = _pendingThumbIndex;
					_pendingThumbIndex = -1;
					ScrollToThumb(idx);
				}
			}

			base.clb(scale_direction);
		}

		/// <summary>
		/// After the base handles the touch, the inertia direction is reset, and in
		/// ContinuousSnapPage mode the view snaps in the direction of the translation, then
		/// ContinueTouchScroll runs.
		/// </summary>
		internal override void clo(TouchManipulation touch)
		{
			base.clo(touch);
			_touch = touch;
			ResetInertia();
			SnapToPage(touch.Transform.TranslationY < 0, new Action(ContinueTouchScroll));
		}

		/// <summary>
		/// A negative e.jp records a backward inertia direction for snapping.
		/// </summary>
		internal override void clg(q e)
		{
			_inertiaBack = e.jp < 0;
		}
		#endregion

		#region Highlight Color

		C1HighlightAttrs _findHighlight;
		C1HighlightAttrs _activeFindHighlight;
		C1HighlightAttrs _selectionHighlightAttrs;

		/// <summary>
		/// Three shared attribute objects; the colour setters change their BackColor in place.
		/// </summary>
		void CreateHighlightAttrs()
		{
			_findHighlight = new C1HighlightAttrs { BackColor = FindMatchHighlightColor, ForeColor = Colors.Transparent };
			_activeFindHighlight = new C1HighlightAttrs { BackColor = ActiveFindMatchHighlightColor, ForeColor = Colors.Transparent };
			_selectionHighlightAttrs = new C1HighlightAttrs { BackColor = SelectionHighlightColor, ForeColor = Colors.Transparent };
		}

		/// <summary>
		/// Returns null while printing, or when there is neither a selection nor a found match, so
		/// nothing is highlighted. Otherwise the search matches come first and the selection range
		/// is added.
		/// </summary>
		IList<C1FragmentHighlight> IC1HighlightingManager.GetFragmentHighlight(RenderFragment fragment)
		{
			if (_printing || (_selection == null && (_searchManager == null || !_searchManager.HasFoundPositions())))
				return null;

			var list = new List<C1FragmentHighlight>();
			_searchManager.GetFragmentHighligh(list, fragment, _findHighlight, _activeFindHighlight);
			if (_selection != null)
			{
				var rng = _selection.GetFragmentRange(fragment);
				if (rng != null)
				{
					var item = new C1FragmentHighlight(rng, _selectionHighlightAttrs);
					list.Add(item);
				}
			}
			return list;
		}
		#endregion

		#region Properties and Commands: Text Selection and Search.

		/// <summary>
		/// _pendingSearchText is null when nothing waits, empty when a reset was requested during a
		/// running search, and otherwise a search to start when the current one ends.
		/// </summary>
		string _pendingSearchText;
		C1FindTextParams _searchParams;
		C1TextSearchManager _searchManager;
		C1DocumentRange _selection;
		bool _limitSearchToCurrentPage;
		bv _dragStart;
		bool _selectMouseMode;
		bool _dragging;
		bool _hyperlinkHovered;
		bool _hyperlinkStatusShown;
		bool _searchStarted;
		bool _searchUp;
		bool _pendingMatchWholeWord;
		bool _pendingMatchCase;
		bool _pendingSearchUp;
		int _searchPageIndex = -1;

		public bool HasSelection
		{
			get { return (bool)GetValue(HasSelectionProperty); }
			internal set { SetValue(HasSelectionProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>HasSelection</c> property.
		/// </summary>
		public static readonly DependencyProperty HasSelectionProperty =
			DependencyProperty.Register("HasSelection", typeof(bool), typeof(C1FlexViewerPane),
				new PropertyMetadata(false, (d, e) =>
					{ ((C1FlexViewerPane)d).OnPropertyChanged("HasSelection"); }));

		/// <summary>
		/// A selection counts only while pages are loaded.
		/// </summary>
		internal bool HasSelectionValue
		{
			get { return _hasPages && _selection != null; }
		}

		/// <summary>
		/// Gets or sets a mouse mode in UI.
		/// </summary>
		public bool SelectMouseMode
		{
			get { return (bool)GetValue(SelectMouseModeProperty); }
			set { SetValue(SelectMouseModeProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>SelectMouseMode</c> property.
		/// </summary>
		public static readonly DependencyProperty SelectMouseModeProperty = DependencyProperty.Register(
			"SelectMouseMode", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).SelectMouseModeValue = (bool)e.NewValue;
				}));

		/// <summary>
		/// Turning on select mode is refused when the source cannot select text in paginated mode;
		/// the property is set back to false, which re-enters with false.
		/// </summary>
		internal bool SelectMouseModeValue
		{
			get { return _selectMouseMode; }
			set
			{
				if (value && _hasPages && _paginated && !_documentSource.Features.SupportsTextSelectionInPaginatedMode)
				{
					SelectMouseMode = false;
					return;
				}

				if (_selectMouseMode != value)
				{
					_selectMouseMode = value;
					ow();
					OnPropertyChanged("SelectMouseMode");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a current page should be searched only.
		/// </summary>
		public bool LimitSearchToCurrentPage
		{
			get { return (bool)GetValue(LimitSearchToCurrentPageProperty); }
			set { SetValue(LimitSearchToCurrentPageProperty, value); }
		}

		/// <summary>
		/// Dependency property for viewer's <c>LimitSearchToCurrentPage</c> property.
		/// </summary>
		public static readonly DependencyProperty LimitSearchToCurrentPageProperty = DependencyProperty.Register(
			"LimitSearchToCurrentPage", typeof(bool), typeof(C1FlexViewerPane),
			new PropertyMetadata(false,
				(d, e) =>
				{
					((C1FlexViewerPane)d).OnLimitSearchToCurrentPageChanged((bool)e.NewValue);
				}));

		void OnLimitSearchToCurrentPageChanged(bool newValue)
		{
			_limitSearchToCurrentPage = newValue;
			OnPropertyChanged("LimitSearchToCurrentPage");
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="SearchText"/> method was called.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SearchStarted
		{
			get { return _searchStarted; }
		}

		/// <summary>
		/// Selects the entire document.
		/// </summary>
		public void SelectAll()
		{
			// Paginated documents select everything when the source supports it; non-paginated
			// ones select only the current page. Nothing happens without pages or graphics.
			if (_hasPages && _graphics != null)
			{
				C1DocumentRange rng = null;
				if (_documentSource.Paginated)
				{
					if (_documentSource.Features.SupportsTextSelectionInPaginatedMode)
						rng = _documentSource.GetWholeDocumentRange(_graphics);
				}
				else if (_pageIndex < _pages.Count)
				{
					var cached = _pages[_pageIndex];
					if (cached.bbe != null)
						rng = _documentSource.GetPageDocumentRange(cached.bbe, _graphics);
				}

				if (rng != null)
				{
					_pagePanel.bdl();
					Selection = rng;
				}
			}
		}

		/// <summary>
		/// Gets a text from the current selection.
		/// </summary>
		public string GetSelectionAsText()
		{
			if (HasSelectionValue)
				return _selection.GetText();
			return string.Empty;
		}

		/// <summary>
		/// Copies the current selection from the viewer to the Clipboard.
		/// </summary>
		public void CopySelectionToClipboard()
		{
			// Clipboard failures are swallowed, so the copy can silently fail.
			if (HasSelectionValue)
			{
				try
				{
					System.Windows.Clipboard.SetText(_selection.GetText(), System.Windows.TextDataFormat.UnicodeText);
				}
				catch (SecurityException)
				{
					// copying to the clipboard is not permitted
				}
				catch (System.Runtime.InteropServices.COMException)
				{
				}
			}
		}

		/// <summary>
		/// Clears the current selection, if it is not empty.
		/// </summary>
		public void ClearSelection()
		{
			// Only acts when a selection exists, so calling it twice is harmless.
			if (HasSelectionValue)
			{
				_selection = null;
				_pagePanel.bdl();
				_pagePanel.hp();
				HasSelection = false;
				UpdateSelectionCommands();
			}
		}

		/// <summary>
		/// Stops searching and removes all existing highlight ranges from the document.
		/// </summary>
		public bool ResetSearch()
		{
			// During a running search it only records an empty pending text, and ProcessFindResult
			// resets when the search ends. Returns true when a reset ran or was deferred.
			if (_searchManager != null && _searchManager.IsSearching())
			{
				_pendingSearchText = string.Empty;
				return true;
			}

			StatusText = string.Empty;

			_pendingSearchText = null;
			_searchUp = false;
			_searchParams = null;
			_searchPageIndex = -1;

			if (_searchStarted)
			{
				OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchCompleted));
				_searchManager.Reset();
				_selection = null;
				_pagePanel.bdl();
				_searchStarted = false;
				_pagePanel.hp();
				HasSelection = false;
				UpdateSelectionCommands();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Initiates a new search in the document for the specified text.
		/// </summary>
		public void SearchText(string text, bool matchWholeWord, bool matchCase, bool searchUp)
		{
			if (string.IsNullOrEmpty(text))
				return;

			if (_hasPages && !ThumbViewActiveValue)
			{
				if (!_paginated || _documentSource.Features.SupportsTextSearchInPaginatedMode)
				{
					if (_searchManager.IsSearching())
					{
						_pendingSearchText = text;
						_pendingMatchWholeWord = matchWholeWord;
						_pendingMatchCase = matchCase;
						_pendingSearchUp = searchUp;
					}
					else
					{
						ResetSearch();
						_searchUp = searchUp;
						_searchParams = new C1FindTextParams(text, matchWholeWord, matchCase);
						int atPageIndex = 0;
						SearchScope scope = _paginated ? SearchScope.Document : SearchScope.DocumentPage;
						if (_limitSearchToCurrentPage && _pageIndex >= 0 && _pageCount > 0)
						{
							scope = SearchScope.Page;
							atPageIndex = _pageIndex;
							_searchPageIndex = atPageIndex;
						}
						_searchManager.FindStartAsync(atPageIndex, scope, _searchParams, false);
						OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchStarted));
					}
				}
			}
		}

		/// <summary>
		/// Moves a highlighted text away to the next position.
		/// </summary>
		public void SearchNext()
		{
			// Continues from the active match. A limited search whose page changed restarts on the
			// new page.
			if (_searchStarted && !_searchManager.IsSearching())
			{
				if (!_limitSearchToCurrentPage || _searchPageIndex < 0 || _pageIndex == _searchPageIndex)
				{
					_searchManager.FindNextAsync(_searchManager.ActiveFoundPosition, false);
				}
				else
				{
					if (_pageIndex >= 0)
					{
						var searchParams = _searchParams;
						ResetSearch();
						_searchParams = searchParams;
						_searchPageIndex = _pageIndex;
						_searchManager.FindStartAsync(_pageIndex, SearchScope.Page, searchParams, false);
						OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchStarted));
					}
				}
			}
		}

		/// <summary>
		/// Moves a highlighted text away to the previous position.
		/// </summary>
		public void SearchPrevious()
		{
			if (_searchStarted && !_searchManager.IsSearching())
			{
				if (!_limitSearchToCurrentPage || _searchPageIndex < 0 || _pageIndex == _searchPageIndex)
				{
					_searchManager.FindPreviousAsync(_searchManager.ActiveFoundPosition, false);
				}
				else
				{
					if (_pageIndex >= 0)
					{
						var searchParams = _searchParams;
						ResetSearch();
						// The restarted search runs with _searchUp set, so ProcessFindResult steps
						// to the previous match from the first one found.
						_searchUp = true;
						_searchParams = searchParams;
						_searchPageIndex = _pageIndex;
						_searchManager.FindStartAsync(_pageIndex, SearchScope.Page, searchParams, false);
						OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchStarted));
					}
				}
			}
		}

		internal bool IsHyperlinkHovered
		{
			get { return _hyperlinkHovered; }
			set { _hyperlinkHovered = value; }
		}

		/// <summary>
		/// Without pages or while busy, any hover is dropped. In select mode links are ignored. A
		/// hovered link raises HyperlinkHovered and, if it has status text, shows it and returns so
		/// it stays.
		/// </summary>
		internal void ProcessHitTest(HitTestInfo info)
		{
			if (!_hasPages || IsBusyOrChanging)
			{
				ResetHyperlinkHover();
				return;
			}

			if (!_selectMouseMode)
			{
				C1Hyperlink hlink = info.Hyperlink;
				if (hlink != null)
				{
					IsHyperlinkHovered = true;
					var hyperlink = new HyperlinkHoveredEventArgs(hlink);
					OnHyperlinkHovered(hyperlink);

					// update UI status
					if (!string.IsNullOrEmpty(hlink.StatusText))
					{
						_hyperlinkStatusShown = true;
						StatusText = hlink.StatusText;
						return;
					}
				}
				else
					IsHyperlinkHovered = false;

				// Status text set by a link is cleared when the pointer leaves it, but other
				// status is left alone.
				if (_hyperlinkStatusShown)
				{
					_hyperlinkStatusShown = false;
					StatusText = string.Empty;
				}
			}
		}

		/// <summary>
		/// Clears the hover, and the status only if a link had set it.
		/// </summary>
		internal void ResetHyperlinkHover()
		{
			if (_hyperlinkHovered)
			{
				IsHyperlinkHovered = false;
				if (_hyperlinkStatusShown)
				{
					_hyperlinkStatusShown = false;
					StatusText = string.Empty;
				}
			}
		}

		/// <summary>
		/// Any assignment repaints and updates HasSelection and the selection commands, including
		/// setting null.
		/// </summary>
		internal C1DocumentRange Selection
		{
			get { return _selection; }
			set
			{
				_selection = value;
				_pagePanel.hp();
				HasSelection = HasSelectionValue;
				UpdateSelectionCommands();
			}
		}

		/// <summary>
		/// Inside text the word is selected; elsewhere the selection is cleared.
		/// </summary>
		internal void SelectWord(bv item)
		{
			if (item.bcj.IsInsideText)
			{
				Selection = _documentSource.GetWordDocumentRange(item.bcj.TextPosition, TextGraphics);
			}
			else
				ClearSelection();
		}

		/// <summary>
		/// Setting a new start ends any drag still running.
		/// </summary>
		internal bv DragStartItem
		{
			get { return _dragStart; }
			set
			{
				EndDrag();
				_dragStart = value;
			}
		}

		/// <summary>
		/// A drag begins only after the pointer moves more than bt.bbp horizontally or bt.bbq
		/// vertically from the start; from then on the selection runs from the start position to
		/// the current one.
		/// </summary>
		internal void ExtendSelection(bv item)
		{
			C1DocumentTextPosition newPos = item.bcj.TextPosition;
			if (!_dragging && _dragStart != null && newPos != null &&
				_dragStart.bcj.TextPosition != null)
			{
				int startX = _dragStart.jq;
				int startY = _dragStart.jr;
				if (Math.Abs(item.jq - startX) > bt.bbp || Math.Abs(item.jr - startY) > bt.bbq)
					_dragging = true;
			}

			if (_dragging && newPos != null)
				Selection = _documentSource.GetDocumentRange(_dragStart.bcj.TextPosition, newPos, _graphics);
		}

		internal void EndDrag()
		{
			if (_dragging)
			{
				_dragging = false;
				_dragStart = null;
			}
		}

		/// <summary>
		/// Created per attach for the current source; DisposeSearchManager undoes it on detach.
		/// </summary>
		private void CreateSearchManager()
		{
			_searchManager = new C1TextSearchManager(_documentSource);
			_searchManager.FindActionCompleted += OnFindActionCompleted;
		}

		private void DisposeSearchManager()
		{
			_searchStarted = false;
			_searchManager.FindActionCompleted -= OnFindActionCompleted;
			_searchManager.Dispose();
			_searchManager = null;
		}

		/// <summary>
		/// Cancelled searches are ignored; results are marshalled with the usual version check.
		/// </summary>
		void OnFindActionCompleted(object sender, FindActionCompletedEventArgs e)
		{
			if (!e.Cancelled && !po)
			{
				var version = _generationVersion;
				Dispatcher.Invoke(
					DispatcherPriority.Normal,
					new Action(() =>
					{
						if (version == _generationVersion)
						{
							if (e.Error != null)
							{
								OnOperationError(new OperationErrorEventArgs(
									this, e.Error, FlexViewerErrorOperation.FindAction));
							}
							else
							{
								ProcessFindResult(e.Position);
							}
						}
					}));
			}
		}

		/// <summary>
		/// Invoked when the text search is completed.
		/// </summary>
		void ProcessFindResult(C1FoundPosition position)
		{
			// a new search request arrived during the search
			if (_pendingSearchText != null)
			{
				// A request that arrived during the search wins over this result: non-empty text
				// starts that search, and empty text forces a full reset by marking the search as
				// started.
				if (_pendingSearchText.Length > 0)
				{
					SearchText(_pendingSearchText, _pendingMatchWholeWord, _pendingMatchCase, _pendingSearchUp);
				}
				else
				{
					_searchStarted = true;

					ResetSearch();
				}
				return;
			}

			// The up flag is used once: the first match found is sent to FindPreviousAsync, and
			// that result comes back here with the flag cleared and is shown.
			bool searchUp = _searchUp;
			_searchUp = false;

			OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchCompleted));

			if (position == null)
			{
				StatusText = C1_FlexViewer.NoMatchesFound;
				return;
			}

			_searchStarted = true;
			if (searchUp)
				_searchManager.FindPreviousAsync(position, false);
			else
			{
				ShowFoundPosition(position);
				StatusText = string.Empty;
			}
		}

		/// <summary>
		/// Scrolls to the union of the start and end bounds; for example start at 10, 20 size 5 by
		/// 10 and end at 40, 20 size 5 by 10 give 10, 20 size 35 by 10.
		/// </summary>
		internal void ShowFoundPosition(C1FoundPosition position)
		{
			_searchManager.ActiveFoundPosition = position;

			C1Page page = position.GetPage();

			var start = position.GetStart().PageCoords.GetBounds();
			var end = position.GetEnd().PageCoords.GetBounds();

			double left = Math.Min(start.Left, end.Left);
			double top = Math.Min(start.Top, end.Top);
			double right = Math.Max(start.Right, end.Right);
			double bottom = Math.Max(start.Bottom, end.Bottom);

			var rect = new System.Windows.Rect(left, top, right - left, bottom - top);
			ScrollToPositionBounds(new bu(page.PageIndex, ToPixelRect(page.Document, rect)));
			_pagePanel.hp();
		}

		/// <summary>
		/// Converts each coordinate from the document's measurement units to pixels and builds the
		/// rectangle from its edges.
		/// </summary>
		internal static C1.Util.DX.RectF ToPixelRect(C1Document document, WPFRect pageCoords)
		{
			double x = pageCoords.X;
			double y = pageCoords.Y;
			double w = pageCoords.Width;
			double h = pageCoords.Height;
			UnitTypeEnum units = document.MeasurementUnits;
			if (units != UnitTypeEnum.Pixel)
			{
				x = Unit.Convert(x, units, UnitTypeEnum.Pixel);
				y = Unit.Convert(y, units, UnitTypeEnum.Pixel);
				w = Unit.Convert(w, units, UnitTypeEnum.Pixel);
				h = Unit.Convert(h, units, UnitTypeEnum.Pixel);
			}

			return new C1.Util.DX.RectF { Left = (float)x, Top = (float)y, Right = (float)(x + w), Bottom = (float)(y + h) };
		}
		#endregion

		#region Printing.

		/// <summary>
		/// _ownsPrintQueue is true only when Print fetched the default queue itself; only then does
		/// ReleasePrintQueue dispose it. _printDirection is 1, or -1 for reverse order.
		/// </summary>
		private System.Printing.PrintQueue _printQueue;
		private System.Printing.PrintTicket _printTicket;
		bool _ownsPrintQueue;
		int _printFromPage;
		int _printToPage;
		int _printDirection;
		float _paperWidth;
		float _paperHeight;
		bool _printing;
		string _printJobName = string.Empty;

		void ReleasePrintQueue()
		{
			if (_ownsPrintQueue)
			{
				_ownsPrintQueue = false;

				if (_printQueue != null)
				{
					_printQueue.Dispose();
					_printQueue = null;
				}

				_printTicket = null;
			}
		}

		/// <summary>
		/// Gets or sets the name of the print job.
		/// </summary>
		/// <value>If it is empty, document name will be used instead.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PrintJobName
		{
			get { return _printJobName; }
			set { _printJobName = value; }
		}

		/// <summary>
		/// Gets or sets the print queue that the print job uses to print.
		/// </summary>
		/// <value>
		///  If null, the default print queue is used.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Printing.PrintQueue PrintQueue
		{
			// An owned queue is released before it is replaced; a queue supplied by the caller is
			// never disposed here.
			get { return _printQueue; }
			set
			{
				if (_printQueue != value)
				{
					ReleasePrintQueue();
					_printQueue = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the print ticket for the queue printing job.
		/// </summary>
		/// <value>
		/// If null, the default print ticket of the print queue is used.
		/// After the document is printed the print ticket from the Print dialog is returned.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Printing.PrintTicket PrintTicket
		{
			get { return _printTicket; }
			set { _printTicket = value; }
		}

		/// <summary>
		/// Falls back from the job name to the document name, then to the default job name.
		/// </summary>
		string GetPrintJobName()
		{
			string jobName = _printJobName;
			if (string.IsNullOrEmpty(jobName))
			{
				jobName = _documentSource.DocumentName;
				if (string.IsNullOrEmpty(jobName))
					jobName = Strings.DefaultPrintJobName;
			}
			return jobName;
		}

		/// <summary>
		/// Prints a document of the viewer.
		/// </summary>
		public bool Print()
		{
			// Printing needs a loaded paginated document that is not generating.
			if (!_hasPages || !_paginated || Generating)
				return false;

			// ensure that 'PrintQueue' and 'PrintTicket' have a value
			if (_printQueue == null)
			{
				_printQueue = System.Printing.LocalPrintServer.GetDefaultPrintQueue();
				_printTicket = _printQueue.DefaultPrintTicket;
				_ownsPrintQueue = true;
			}
			else if (_printTicket == null)
			{
				_printTicket = _printQueue.DefaultPrintTicket;
			}

			// apply document source's page settings
			_printTicket.CopyCount = 1;
			var ps = _documentSource.PageSettings;
			_printTicket.PageOrientation = ps.Landscape ? System.Printing.PageOrientation.Landscape : System.Printing.PageOrientation.Portrait;
			int paperKind = bb.axy(ps.Landscape,
				ps.Width.Convert(UnitTypeEnum.Inch),
				ps.Height.Convert(UnitTypeEnum.Inch));
			if (paperKind > 0)
				_printTicket.PageMediaSize = new System.Printing.PageMediaSize(bb.ayh[paperKind].awy);
			else
				_printTicket.PageMediaSize = new System.Printing.PageMediaSize(ps.Width.Convert(UnitTypeEnum.Pixel), ps.Height.Convert(UnitTypeEnum.Pixel));
			if (!ShowPrintDialog())
				return false;

			StatusText = string.Empty;

			var options = new C1PrintOptions();
			// Range start comes first; for reverse order the dialog already swapped from and to.
			options.OutputRange = new OutputRange(_printFromPage, _printToPage, _printDirection < 0);
			options.PageScaling = _documentSource.DefaultPrintOptions.PageScaling;
			options.ImagesScaleFactor = _documentSource.DefaultPrintOptions.ImagesScaleFactor;
			options.PrintJobName = GetPrintJobName();
			options.PrintQueue = _printQueue;
			options.PrintTicket = _printTicket;

			// SSRS documents use the metafile print manager, all others the DX one.
			C1PrintManager printer = IsSsrsMode ? (C1PrintManager)new C1MetafilePrintManager() : new C1DXPrintManager();
			printer.DocumentSource = _documentSource;
			printer.Options = options;

			bool success = true;
			// _printing turns off highlights during printing; it is cleared after both success and
			// failure.
			_printing = true;
			try
			{
				printer.Print();
			}
			catch (Exception ex)
			{
				OnOperationError(new OperationErrorEventArgs(this, ex, FlexViewerErrorOperation.Print));
				success = false;
			}

			_printing = false;
			return success;
		}

		/// <summary>
		/// Pages default to the whole document; a user range is capped at the page count. The
		/// dialog's queue and ticket are kept for the next print. Reverse order swaps the range, so
		/// 2 to 5 becomes from 5 to 2 with direction -1. A media size without width or height
		/// cancels printing, and landscape swaps the paper sizes.
		/// </summary>
		bool ShowPrintDialog()
		{
			var printDialog = new System.Windows.Controls.PrintDialog();

			printDialog.MinPage = 1;
			// The page count is cast to uint for the dialog.
			printDialog.MaxPage = (uint)_pageCount;
			printDialog.PrintQueue = _printQueue;
			printDialog.PrintTicket = _printTicket;
			printDialog.UserPageRangeEnabled = true;
			printDialog.PageRangeSelection = System.Windows.Controls.PageRangeSelection.UserPages;
			printDialog.PageRange = new System.Windows.Controls.PageRange(1, _pageCount);

			var showResult = printDialog.ShowDialog();
			if (!showResult.HasValue || !showResult.Value)
				return false;

			_printFromPage = 1;
			_printToPage = _pageCount;
			if (printDialog.PageRangeSelection == System.Windows.Controls.PageRangeSelection.UserPages)
			{
				_printFromPage = printDialog.PageRange.PageFrom;
				_printToPage = printDialog.PageRange.PageTo;
				if (_printToPage > _pageCount)
					_printToPage = _pageCount;
			}
			_printQueue = printDialog.PrintQueue;
			var ticket = printDialog.PrintTicket;
			_printTicket = ticket;

			_printDirection = 1;
			if (ticket.PageOrder.HasValue)
			{
				if (ticket.PageOrder.Value == System.Printing.PageOrder.Reverse)
				{
					// reverse printing uses inverted indices
					_printDirection = -1;
					var tempIndex = _printFromPage;
					_printFromPage = _printToPage;
					_printToPage = tempIndex;
				}
			}

			var mediaSize = ticket.PageMediaSize;
			if (!mediaSize.Width.HasValue || !mediaSize.Height.HasValue)
				return false;
			_paperWidth = (float)mediaSize.Width.Value;
			_paperHeight = (float)mediaSize.Height.Value;
			var orientation = ticket.PageOrientation;
			if (orientation.HasValue)
			{
				// if Landscape or ReverseLandscape then exchange width and height
				if (orientation.Value == System.Printing.PageOrientation.Landscape
							|| orientation.Value == System.Printing.PageOrientation.ReverseLandscape)
				{
					var temp = _paperWidth;
					_paperWidth = _paperHeight;
					_paperHeight = temp;
				}
			}

			return true;
		}
		#endregion

		#region Command Handlers.

		/// <summary>
		/// Command handlers. Most actions end with FocusFirstElement so focus returns to the
		/// visible panel after a toolbar click.
		/// </summary>
		void ExecuteOpen(object parameter)
		{
			OnOpenAction(EventArgs.Empty);
		}

		bool CanExecuteOpen(object parameter)
		{
			return _openActionEnabled;
		}

		void ExecuteClose(object parameter)
		{
			OnCloseAction(EventArgs.Empty);
		}

		bool CanExecuteClose(object parameter)
		{
			return _closeActionEnabled;
		}

		void ExecutePrint(object parameter)
		{
			// The result of Print is not used.
			Print();
			FocusFirstElement(false);
		}

		bool CanExecutePrint(object parameter)
		{
			return _hasPages && _paginated;
		}

		void ExecuteExport(object parameter)
		{
			Export();
			FocusFirstElement(false);
		}

		bool CanExecuteExport(object parameter)
		{
			return !_busy && _hasPages;
		}

		void ExecuteRefresh(object parameter)
		{
			RegenerateDocument();
			FocusFirstElement(false);
		}

		bool CanExecuteRefresh(object parameter)
		{
			return !_busy && CanGenerate;
		}

		/// <summary>
		/// Marks the cancel request and cancels an async source operation if one runs.
		/// </summary>
		void ExecuteStopOperation(object parameter)
		{
			CancelLongOperation();
			if (_documentSource.IsAsyncOperationActive())
				_documentSource.CancelAsync();
			FocusFirstElement(false);
		}

		bool CanExecuteStopOperation(object parameter)
		{
			return _busy;
		}

		void ExecuteSelectAll(object parameter)
		{
			SelectAll();
		}

		bool CanExecuteSelectAll(object parameter)
		{
			return _hasPages && !_thumbViewActive && (!_paginated || DocumentSourceValue.Features.SupportsTextSelectionInPaginatedMode);
		}

		void ExecuteDeselectAll(object parameter)
		{
			ClearSelection();
		}

		bool CanExecuteDeselectAll(object parameter)
		{
			return !_thumbViewActive && HasSelectionValue;
		}

		void ExecuteCopyText(object parameter)
		{
			CopySelectionToClipboard();
		}

		bool CanExecuteCopyText(object parameter)
		{
			return !_thumbViewActive && HasSelectionValue;
		}

		void ExecuteFirstPage(object parameter)
		{
			PageNumber = 1;
			FocusFirstElement(false);
		}

		bool CanExecuteFirstPage(object parameter)
		{
			// First and previous share the same rule: enabled above page 1 outside the thumb view.
			return !_thumbViewActive && PageNumber > 1;
		}

		void ExecutePreviousPage(object parameter)
		{
			// The PageNumber setter clamps, so stepping past the ends is harmless.
			PageNumber -= 1;
			FocusFirstElement(false);
		}

		bool CanExecutePreviousPage(object parameter)
		{
			return !_thumbViewActive && PageNumber > 1;
		}

		void ExecuteNextPage(object parameter)
		{
			PageNumber += 1;
			FocusFirstElement(false);
		}

		bool CanExecuteNextPage(object parameter)
		{
			return !_thumbViewActive && PageNumber < PageCount;
		}

		void ExecuteLastPage(object parameter)
		{
			PageNumber = PageCount;
			FocusFirstElement(false);
		}

		bool CanExecuteLastPage(object parameter)
		{
			return !_thumbViewActive && PageNumber < PageCount;
		}

		void ExecuteNavigateBackward(object parameter)
		{
			NavigateBackward();
			FocusFirstElement(false);
		}

		bool CanExecuteNavigateBackward(object parameter)
		{
			return !_thumbViewActive && CanNavigateBackward;
		}

		void ExecuteNavigateForward(object parameter)
		{
			NavigateForward();
			FocusFirstElement(false);
		}

		bool CanExecuteNavigateForward(object parameter)
		{
			return !_thumbViewActive && CanNavigateForward;
		}

		void ExecuteActualSize(object parameter)
		{
			ZoomMode = FlexViewerZoomMode.ActualSize;
			FocusFirstElement(false);
		}

		bool CanExecuteActualSize(object parameter)
		{
			return _hasPages && !_thumbViewActive;
		}

		void ExecutePageWidth(object parameter)
		{
			ZoomMode = FlexViewerZoomMode.PageWidth;
			FocusFirstElement(false);
		}

		bool CanExecutePageWidth(object parameter)
		{
			return _hasPages && !_thumbViewActive;
		}

		void ExecuteWholePage(object parameter)
		{
			ZoomMode = FlexViewerZoomMode.WholePage;
			FocusFirstElement(false);
		}

		bool CanExecuteWholePage(object parameter)
		{
			return _hasPages && _paginated && !_thumbViewActive;
		}

		void ExecuteZoomIn(object parameter)
		{
			DoZoomIn();
		}

		bool CanExecuteZoomIn(object parameter)
		{
			return _hasPages && !_thumbViewActive;
		}

		void ExecuteZoomOut(object parameter)
		{
			DoZoomOut();
		}

		bool CanExecuteZoomOut(object parameter)
		{
			return _hasPages && !_thumbViewActive;
		}

		/// <summary>
		/// Clockwise cycle: NoRotation, 90 clockwise, 180, 90 counter-clockwise, back to
		/// NoRotation.
		/// </summary>
		void ExecuteRotateClockwise(object parameter)
		{
			switch (RotateViewValue)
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
			FocusFirstElement(false);
		}

		bool CanExecuteRotateClockwise(object parameter)
		{
			return _hasPages && _paginated;
		}

		/// <summary>
		/// The reverse of the clockwise cycle.
		/// </summary>
		void ExecuteRotateCounterClockwise(object parameter)
		{
			switch (RotateViewValue)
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
			FocusFirstElement(false);
		}

		bool CanExecuteRotateCounterClockwise(object parameter)
		{
			return _hasPages && _paginated;
		}

		/// <summary>
		/// Each assignment can lay out the pages again, columns first and then facing pages.
		/// </summary>
		void ExecuteOnePageView(object parameter)
		{
			PageColumns = 1;
			FacingPages = false;
			FocusFirstElement(false);
		}

		bool CanExecuteOnePageView(object parameter)
		{
			return _hasPages && _paginated && !_thumbViewActive;
		}

		void ExecuteFacingPages(object parameter)
		{
			FacingPages = true;
			FocusFirstElement(false);
		}

		bool CanExecuteFacingPages(object parameter)
		{
			return _hasPages && _paginated && !_thumbViewActive;
		}

		void ExecuteTwoPagesView(object parameter)
		{
			PageColumns = 2;
			FacingPages = false;
			FocusFirstElement(false);
		}

		bool CanExecuteTwoPagesView(object parameter)
		{
			return _hasPages && _paginated && !_thumbViewActive;
		}

		void ExecuteFourPagesView(object parameter)
		{
			PageColumns = 4;
			FacingPages = false;
			FocusFirstElement(false);
		}

		bool CanExecuteFourPagesView(object parameter)
		{
			return _hasPages && _paginated && !_thumbViewActive;
		}

		/// <summary>
		/// base.cln is called first, then oo with the view's horizontal offset and its vertical
		/// offset moved by the touch translation.
		/// </summary>
		void ContinueTouchScroll()
		{
			base.cln(_touch);
			oo(PageView.anv, PageView.anu + _touch.Transform.TranslationY);
		}

		/// <summary>
		/// Marks an operation for the length of a using block. If the constructor throws because
		/// the pane is busy, there is no object to dispose, so the earlier operation is left as it
		/// was.
		/// </summary>
		internal class BusyScope : IDisposable
		{
			private C1FlexViewerPane _pane;

			public BusyScope(C1FlexViewerPane pane)
			{
				pane.OperationActive = true;
				_pane = pane;
			}

			public void Dispose()
			{
				_pane.OperationActive = false;
			}
		}
		#endregion

		#region Layout.

		/// <summary>
		/// Scroll bars are created first because CreatePageView points them at the page panel. The
		/// page view and the thumb view are then added to the same content cell of one grid.
		/// </summary>
		void CreateLayout()
		{
			// scroll bars
			_verticalScrollBar = new ap();
			_verticalScrollBar.cpa = false;
			_verticalScrollBar.Scroll += OnVerticalScroll;
			_horizontalScrollBar = new ao();
			_horizontalScrollBar.cpa = false;
			_horizontalScrollBar.Scroll += OnHorizontalScroll;
			var container = pr;
			container.Padding.qe((float)_padding.Left, (float)_padding.Top, (float)_padding.Right, (float)_padding.Bottom);
			al grid = new al();
			container.acn = grid;
			grid.agh(ContentColumn, -1);
			grid.agn(ContentRow, -1);
			grid.acr(_verticalScrollBar, ContentRow, ScrollBarColumn);
			grid.acr(_horizontalScrollBar, ScrollBarRow, ContentColumn);
			UpdateScrollBars(grid);
			CreatePageView(grid);

			CreateThumbView(grid);
		}

		/// <summary>
		/// With kk false both bars are hidden. Otherwise each visible bar gets a track of 18
		/// divided by global::b.n; a hidden one has its row or column removed.
		/// </summary>
		void UpdateScrollBars(al grid)
		{
			if (!kk)
			{
				_verticalScrollBar.cpc = false;
				_horizontalScrollBar.cpc = false;
				return;
			}
			FlexViewerScrollBars val = _scrollBars;
			if (val == FlexViewerScrollBars.Both || val == FlexViewerScrollBars.Vertical)
			{
				_verticalScrollBar.cpc = true;
				grid.agh(ScrollBarColumn, 18f / global::b.n);
			}
			else
			{
				_verticalScrollBar.cpc = false;
				grid.agj(ScrollBarColumn);
			}
			if (val == FlexViewerScrollBars.Both || val == FlexViewerScrollBars.Horizontal)
			{
				_horizontalScrollBar.cpc = true;
				grid.agn(ScrollBarRow, 18f / global::b.n);
			}
			else
			{
				_horizontalScrollBar.cpc = false;
				grid.agp(ScrollBarRow);
			}
		}

		/// <summary>
		/// Non-paginated views use the page colour and the chosen alignment; both views share the
		/// scroll and layout handlers, and only the page view reports zoom changes.
		/// </summary>
		void CreatePageView(al grid)
		{
			_pageView = new ar();
			_pageView.amx = true;
			if (!global::az.avk)
			{
				_pageView.anb = true;
			}
			if (_paginated)
			{
				_pageView.ana = new C1.Util.DX.ColorF(PageAreaBackgroundColor);
				_pageView.aco = global::d.Center;
			}
			else
			{
				_pageView.ana = new C1.Util.DX.ColorF(PageBackgroundColor);
				ApplyContentAlignment();
			}
			_pageView.amz = true;

			_pageView.a += OnViewScrolled;
			_pageView.b += OnViewLayoutChanged;
			_pageView.c += OnZoomChanged;

			_pageView.Padding.qe((float)_pageAreaPadding.Left, (float)_pageAreaPadding.Top, (float)_pageAreaPadding.Right, (float)_pageAreaPadding.Bottom);
			grid.acr(_pageView, ContentRow, ContentColumn);
			_pagePanel = new bz(this);
			_pagePanel.acj = (float)_pageSpacing.Height;
			_pagePanel.aci = (float)_pageSpacing.Width;
			_pageView.acn = _pagePanel;
			_verticalScrollBar.aik = _pagePanel;
			_horizontalScrollBar.aik = _pagePanel;
		}

		/// <summary>
		/// Values other than the three handled leave aco as it was.
		/// </summary>
		void ApplyContentAlignment()
		{
			switch (_contentAlignment)
			{
				default: break;
				case FlexViewerContentAlignment.Near:
					_pageView.aco = global::d.y; break;
				case FlexViewerContentAlignment.Far:
					_pageView.aco = global::d.z; break;
				case FlexViewerContentAlignment.Center:
					_pageView.aco = global::d.Center; break;
			}
		}

		/// <summary>
		/// With pages loaded, history is cleared, the view returns to 0, 0 and the set is rebuilt;
		/// the set count is published before the index.
		/// </summary>
		void RelayoutPages()
		{
			if (_hasPages)
			{
				ClearHistory();
				_pageView.ame(0, 0);
				int newIndex = BuildPageSet(true);
				PageSetCount = PageSetCountValue;
				if (_pageSetIndex != newIndex)
					SetPageSetIndexSilently(newIndex);
			}
		}

		/// <summary>
		/// Chooses the visible page range and places its pages in the panel. Returns the set index.
		/// </summary>
		int BuildPageSet(bool rebuild)
		{
			// A pending target wins over the current page; the index is clamped to the pages.
			int pageIndex = _targetPosition != null ? _targetPosition.bbf : _pageIndex;
			if (pageIndex >= _pageCount)
				pageIndex = _pageCount - 1;
			if (pageIndex < 0)
				pageIndex = 0;

			int columns = 1;
			bool paginated = _paginated;
			if (paginated)
			{
				// Facing pages always use two columns. Single-column wide layout is handled by
				// BuildWidePageSet.
				columns = _facingPages ? 2 : _pageColumns;
				if (_hasWidePages && _wideLayout && columns == 1)
					return BuildWidePageSet(rebuild, pageIndex);
			}

			int setIndex = 0;
			int previousFirst = _firstVisiblePage, previousLast = _lastVisiblePage;

			if (!paginated)
			{
				setIndex = pageIndex;
				_firstVisiblePage = pageIndex;
				_lastVisiblePage = pageIndex;
			}
			else if (ContinuousValue)
			{
				_firstVisiblePage = 0;
				_lastVisiblePage = _pageCount - 1;
			}
			else
			{
				setIndex = GetPageSetIndex(pageIndex);
				int inc = _pageRows * columns;
				if (!_facingPages)
				{
					_firstVisiblePage = inc * setIndex;
					_lastVisiblePage = _firstVisiblePage + inc - 1;
				}
				else if (setIndex > 0)
				{
					_firstVisiblePage = setIndex * inc - 1;
					_lastVisiblePage = _firstVisiblePage + inc - 1;
				}
				else
				{
					_firstVisiblePage = 0;
					_lastVisiblePage = inc - 2;
				}
				if (_lastVisiblePage >= _pageCount)
					_lastVisiblePage = _pageCount - 1;
			}

			ac items = _pagePanel.ach;
			// The panel is rebuilt when forced, empty, starting at another page, or shrunk; if it
			// only grew, the new pages are appended below, as happens during generation.
			if (rebuild || items.Count == 0 || _firstVisiblePage != previousFirst || _lastVisiblePage < previousLast)
			{
				items.ao(true);
				for (int i = _firstVisiblePage; i <= _lastVisiblePage; i++)
				{
					items.Add(new bw(_pages[i]));
				}
				_pagePanel.agm();

				// The first facing set places item i − 1 at row i / 2, column i % 2: the first
				// page sits alone on the right, then pairs follow.
				if (paginated && _facingPages && setIndex == 0)
				{
					_pagePanel.agh(0, -1);
					_pagePanel.agh(1, -1);
					for (int i = 1; i <= items.Count; i++)
					{
						_pagePanel.agd(items[i - 1], i / 2, i % 2);
					}
				}
				else if (columns == 1)
				{
					_pagePanel.agh(0, -1);
					for (int i = 0; i < items.Count; i++)
					{
						_pagePanel.agd(items[i], i, 0);
					}
				}
				else
				{
					// A first set with fewer pages than columns is narrowed; for example 4 columns
					// and 3 pages use 3 columns.
					if (columns > items.Count && setIndex == 0)
						columns = items.Count;
					for (int i = 0; i < columns; i++)
					{
						_pagePanel.agh(i, -1);
					}
					for (int i = 0; i < items.Count; i++)
					{
						_pagePanel.agd(items[i], i / columns, i % columns);
					}
				}
			}
			else if (previousLast < _lastVisiblePage)
			{
				// Appending starts after the previous last page and places only the new items.
				previousLast++;
				for (int i = previousLast; i <= _lastVisiblePage; i++)
				{
					items.Add(new bw(_pages[i]));
				}
				if (paginated && _facingPages && setIndex == 0)
				{
					for (int i = previousLast + 1; i <= items.Count; i++)
					{
						_pagePanel.agd(items[i - 1], i / 2, i % 2);
					}
				}
				else if (columns == 1)
				{
					for (int i = previousLast - previousFirst; i < items.Count; i++)
					{
						_pagePanel.agd(items[i], i, 0);
					}
				}
				else
				{
					if (columns > items.Count && setIndex == 0)
						columns = items.Count;
					for (int i = previousLast - previousFirst; i < columns; i++)
					{
						_pagePanel.agh(i, -1);
					}
					for (int i = previousLast - previousFirst; i < items.Count; i++)
					{
						_pagePanel.agd(items[i], i / columns, i % columns);
					}
				}
			}
			return setIndex;
		}

		/// <summary>
		/// Places pages by their bbe grid cell, where a row set is Y divided by PageRows.
		/// Continuous mode uses every page. Otherwise it walks back to the nearest page with bbe,
		/// takes its row, extends backwards and forwards over pages in the same row, and sets the
		/// visible range from that.
		/// </summary>
		int BuildWidePageSet(bool rebuild, int pageIndex)
		{
			int rowIndex = 0; int maxColumn = 0;
			int previousCount = _wideLayoutPageCount;
			_wideLayoutPageCount = 0;

			ac items;
			if (ContinuousValue)
			{
				_firstVisiblePage = 0;
				_lastVisiblePage = _pageCount - 1;
				for (int cnt = 0; cnt < _pageCount; cnt++)
				{
					var page = _pages[cnt].bbe;
					if (page != null)
					{
						_wideLayoutPageCount++;
						if (maxColumn < page.X)
							maxColumn = page.X;
					}
				}
			}
			else
			{
				int endIndex = pageIndex;

				// select previous pages of the same row
				while (pageIndex > 0)
				{
					var page = _pages[pageIndex].bbe;
					pageIndex--;

					if (page != null)
					{
						rowIndex = page.Y / _pageRows;
						_wideLayoutPageCount++;
						if (maxColumn < page.X)
							maxColumn = page.X;
						break;
					}
				}
				while (pageIndex >= 0)
				{
					var page = _pages[pageIndex].bbe;
					if (page != null)
					{
						if (page.Y / _pageRows != rowIndex)
							break;
						_wideLayoutPageCount++;
						if (maxColumn < page.X)
							maxColumn = page.X;
					}
					pageIndex--;
				}
				_firstVisiblePage = pageIndex + 1;

				// select next pages of the same row
				pageIndex = endIndex + 1;
				for (; pageIndex < _pageCount; pageIndex++)
				{
					var page = _pages[pageIndex].bbe;
					if (page != null)
					{
						if (page.Y / _pageRows != rowIndex)
							break;
						_wideLayoutPageCount++;
						if (maxColumn < page.X)
							maxColumn = page.X;
					}
				}
				_lastVisiblePage = pageIndex - 1;
			}

			items = _pagePanel.ach;
			// Rebuilt when forced, empty, or when the number of placed pages changed. Columns run
			// from 0 to the largest X, and rows are offset so the set's first row is 0.
			if (rebuild || items.Count == 0 || _wideLayoutPageCount != previousCount)
			{
				items.ao(true);
				_pagePanel.agm();
				for (int i = 0; i <= maxColumn; i++)
				{
					_pagePanel.agh(i, -1);
				}

				int firstRow = rowIndex * _pageRows;
				for (int i = _firstVisiblePage; i <= _lastVisiblePage; ++i)
				{
					var cached = _pages[i];
					if (cached.bbe != null)
						_pagePanel.acr(new bw(cached), cached.bbe.Y - firstRow, cached.bbe.X);
				}
			}
			return rowIndex;
		}

		/// <summary>
		/// Only in ContinuousSnapPage mode. It finds the pages under the top and bottom edges of
		/// the view; if they differ it scrolls to the top of the lower page when going forward, or
		/// so the upper page's end meets the view's bottom going back. Returns true only when it
		/// scrolled.
		/// </summary>
		internal bool SnapToPage(bool forward, Delegate callback = null)
		{
			if (_scrollMode != ScrollMode.ContinuousSnapPage)
				return false;

			float y1 = -_pagePanel.afl;
			float y2 = y1 + PageView.afp;
			var items = _pagePanel.ach.abm;
			int firstPage = -1;
			int lastPage = -1;
			float firstDest = -1;
			float lastDest = -1;
			for (int i = 0; i <= items.Count - 1; ++i)
			{
				bw item = (bw)items[i];
				bx page = (bx)item.acn;
				float pageTop = item.afl;
				float pageBottom = item.afn;
				if (page.afa && !page.afj)
				{
					int pageIndex = page.bcl.bbf;
					if (pageTop <= y1 && y1 < pageBottom && firstPage == -1)
					{
						firstPage = pageIndex;
						firstDest = item.afn - PageView.afp;
					}
					if (pageTop <= y2 && y2 < pageBottom && lastPage == -1)
					{
						lastPage = pageIndex;
						lastDest = item.afl;
					}
				}
			}

			if (firstPage != -1 && lastPage != -1 && firstPage != lastPage)
			{
				PageView.ama((forward ? lastDest : firstDest) + _pagePanel.afl, false, true, callback);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Retries the attach on each layout pass until pp is true; SetDocumentSource clears the
		/// flag so a new source is attached again.
		/// </summary>
		void OnLayoutUpdatedAttach(object sender, EventArgs e)
		{
			if (!_attachRequested && _documentSource != null && pp)
			{
				_attachRequested = true;
				AttachDocumentSource();
			}
		}

		/// <summary>
		/// Unless locked, a zoom within 0.005 of 1 (for example 0.997) counts as ActualSize and
		/// anything else as Custom. PropertyChanged("ZoomFactor") is raised here because the
		/// property's own callback does not raise it.
		/// </summary>
		void OnZoomChanged(object sender, EventArgs e)
		{
			if (!_zoomModeLocked)
			{
				if (Math.Abs(_pageView.anc - 1) < 0.005f)
				{
					ZoomMode = FlexViewerZoomMode.ActualSize;
				}
				else
				{
					ZoomMode = FlexViewerZoomMode.Custom;
				}
			}

			bool previous = _updatingZoomFactor;
			_updatingZoomFactor = true;
			ZoomFactor = _pageView.anc;
			_updatingZoomFactor = previous;
			OnPropertyChanged("ZoomFactor");
		}

		/// <summary>
		/// Copies range, viewport, step and position from the active view into both bars. The
		/// current page is recomputed only when no target is pending, so the layout does not
		/// overwrite a scroll that is about to happen.
		/// </summary>
		void OnViewLayoutChanged(object sender, EventArgs e)
		{
			_updatingScrollBars = true;
			ar view = ThumbViewActiveValue ? _thumbView : _pageView;
			if (!view.ang)
			{
				_verticalScrollBar.cpa = false;
			}
			else
			{
				_verticalScrollBar.cpa = true;
				_verticalScrollBar.ain = view.anw;
				_verticalScrollBar.aip = view.afp;
				_verticalScrollBar.aio = view.ans;
				_verticalScrollBar.ail = view.anu;
			}
			if (!view.anh)
			{
				_horizontalScrollBar.cpa = false;
			}
			else
			{
				_horizontalScrollBar.cpa = true;
				_horizontalScrollBar.ain = view.anx;
				_horizontalScrollBar.aip = view.afo;
				_horizontalScrollBar.aio = view.ant;
				_horizontalScrollBar.ail = view.anv;
			}
			_updatingScrollBars = false;

			if (_targetPosition == null && !ThumbViewActiveValue)
			{
				UpdateCurrentPage();
			}
		}

		/// <summary>
		/// Skipped while a scroll bar drives the view. After inertia the view snaps in the recorded
		/// direction.
		/// </summary>
		void OnViewScrolled(object sender, EventArgs e)
		{
			if (!_scrollingFromBar)
			{
				_updatingScrollBars = true;
				ar view = ThumbViewActiveValue ? _thumbView : _pageView;
				if (view.ang)
				{
					_verticalScrollBar.ail = view.anu;
				}
				if (view.anh)
				{
					_horizontalScrollBar.ail = view.anv;
				}
				_updatingScrollBars = false;

				if (_inertiaBack.HasValue)
				{
					SnapToPage(_inertiaBack.Value, null);
				}
			}

			if (ThumbViewActiveValue)
			{
				// The thumb view keeps its offset for ScrollToThumb; the page view updates the
				// current page unless a target is pending.
				_thumbScrollOffset = _thumbView.anl;
			}
			else if (_targetPosition == null)
			{
				UpdateCurrentPage();
			}
		}

		/// <summary>
		/// Moves the active view to the bar position, guarded so OnViewScrolled does not write the
		/// value back into the bar.
		/// </summary>
		void OnVerticalScroll(object sender, r e)
		{
			if (!_updatingScrollBars)
			{
				var view = ThumbViewActiveValue ? _thumbView : _pageView;
				_scrollingFromBar = true;
				view.anu = e.kc;
				_scrollingFromBar = false;
			}
		}

		void OnHorizontalScroll(object sender, r e)
		{
			if (!_updatingScrollBars)
			{
				var view = ThumbViewActiveValue ? _thumbView : _pageView;
				_scrollingFromBar = true;
				view.anv = e.kc;
				_scrollingFromBar = false;
			}
		}
		#endregion
	}
}
