/*
 * Holds the FlexGrid control's configuration and lifecycle: internal "Actual" copies of sizing and
 * mode settings, the fields from which the grid's dependency properties are declared, editing
 * state, style, brush and data properties, and the code that builds and tears down the grid model.
 * The constructor creates four header, footer and group fonts, then the model: five row and column
 * collections, six GridPanel views that each pair one row collection with one column collection,
 * the adapter and helper objects, collection-change subscriptions, and lazily computed style
 * caches. Most change handlers copy the public value into its Actual property and then invalidate
 * row or column dimensions or call Refresh, so layout reads the Actual values. OnApplyTemplate
 * finalizes and re-initializes the UI when the control is re-templated, and Dispose releases the
 * UI, the model, the theme and the fonts in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.Core;
using C1.WPF.DataCollection;
using C1.WPF.Input;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Main class for the <see cref="FlexGrid"/> control.
    /// </summary>
    /// <remarks>
    /// <see cref="FlexGrid"/> provides specialized behavior when
    /// its <see cref="ItemsSource"/> property is bound to a collection
    /// that inherits from the <see cref="IList"/> interface.
    /// This specialized behavior includes:
    /// <ul>
    /// <li>Support for sorting virtual collections.</li>
    /// <li>Support for appending/inserting/deleting bound items.</li>
    /// <li>Automatic refreshes when the collection fires <see cref="INotifyCollectionChanged"/> notifications.</li>
    /// </ul>
    /// </remarks>
    public partial class FlexGrid : C1.WPF.Grid.C1GridControl, C1.WPF.Core.IAutomationProperties, IGridPrintFactory
    {
        #region ActualPropertiess

        /// <summary>
        /// Internal mirrors of public settings, written only by the change handlers below; each
        /// starts at the same value as its dependency property field (35 for the default heights,
        /// positive infinity for the maxima), so the two agree before any property is set.
        /// </summary>
        internal GridLength ActualDefaultColumnWidth { get; private set; } = new(GridColumn.DEFAULT_COLUMN_WIDTH);
        internal GridLength ActualDefaultRowHeight { get; private set; } = new(35);
        internal GridLength ActualDefaultColumnHeaderRowHeight { get; private set; } = new(35);
        internal GridLength ActualDefaultRowHeaderColumnWidth { get; private set; } = new(35);
        internal double ActualMaxColumnWidth { get; private set; } = double.PositiveInfinity;
        internal double ActualMaxRowHeight { get; private set; } = double.PositiveInfinity;
        internal GridHeadersVisibility ActualHeadersVisibility { get; private set; } = GridHeadersVisibility.Column;
        internal GridAutoSizeMode ActualAutoSizeMode { get; private set; } = GridAutoSizeMode.Both;
        /// <summary>
        /// Empty until OnChildItemsPathChanged splits ChildItemsPath, so code reading it never
        /// meets null.
        /// </summary>
        internal string[] ActualChildItemsPaths { get; private set; } = Array.Empty<string>();
        internal GridLength ActualDefaultGroupRowHeight { get; private set; } = new(35);
        #endregion

        #region Dependency property fields

        /// <summary>
        /// Each field marked with C1DependencyProperty declares one dependency property and its
        /// default value. Where the attribute names no OnChangedCallback, a handler further down
        /// follows the name pattern On&lt;Property&gt;Changed, for example OnSelectionModeChanged
        /// for this field.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        private GridSelectionMode _selectionMode = GridSelectionMode.Row;
        [C1.CodeGeneration.C1DependencyProperty]
        private GridMouseOverMode _mouseOverMode = GridMouseOverMode.Selection;
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _autoGenerateColumns = true;
        [C1.CodeGeneration.C1DependencyProperty]
        private double _maxColumnWidth = double.PositiveInfinity;
        [C1.CodeGeneration.C1DependencyProperty]
        private double _maxRowHeight = double.PositiveInfinity;
        [C1.CodeGeneration.C1DependencyProperty]
        private GridLength _defaultColumnWidth = new(GridColumn.DEFAULT_COLUMN_WIDTH);
        [C1.CodeGeneration.C1DependencyProperty]
        private GridLength _defaultRowHeight = new(35);
        [C1.CodeGeneration.C1DependencyProperty]
        private GridLength _defaultColumnHeaderRowHeight = new(35);
        [C1.CodeGeneration.C1DependencyProperty]
        private GridLength _defaultRowHeaderColumnWidth = new(35);
        /// <summary>
        /// The only property here with both a changing and a changed callback, so the old value can
        /// be dealt with before the new one takes effect.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangingCallback = "OnHeadersVisibilityChanging", OnChangedCallback = "OnHeadersVisibilityChanged")]
        private GridHeadersVisibility _headersVisibility = GridHeadersVisibility.Column;
        /// <summary>
        /// The five grid-line visibility settings for header, footer and corner areas all repaint
        /// through Refresh and all default to horizontal lines only.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridLinesVisibility _columnHeaderGridLinesVisibility = GridLinesVisibility.Horizontal;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridLinesVisibility _columnFooterGridLinesVisibility = GridLinesVisibility.Horizontal;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridLinesVisibility _rowHeaderGridLinesVisibility = GridLinesVisibility.Horizontal;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridLinesVisibility _topLeftHeaderGridLinesVisibility = GridLinesVisibility.Horizontal;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridLinesVisibility _bottomLeftHeaderGridLinesVisibility = GridLinesVisibility.Horizontal;
        [C1.CodeGeneration.C1DependencyProperty]
        private GridAllowResizing _allowResizing = GridAllowResizing.Columns;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridAllowDragging _allowDragging = GridAllowDragging.Columns;
        [C1.CodeGeneration.C1DependencyProperty]
        private GridAutoSizeMode _autoSizeMode = GridAutoSizeMode.Both;
        /// <summary>
        /// New values pass OnValidateGroupHeaderFormat before they are stored; the default text
        /// uses the n0 numeric format, so a count of 1234 is written with a group separator and no
        /// decimals.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh", ValidationCallback = "OnValidateGroupHeaderFormat")]
        private string _groupHeaderFormat = "{value} ({count:n0} items)";
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _allowSorting = true;
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _allowFiltering = true;
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _allowGrouping = true;
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _allowDeleting = true;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private bool _showSort = true;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private bool _showFilter = true;
        [C1.CodeGeneration.C1DependencyProperty]
        private double _treeIndent = DefaultTreeIndent;
        /// <summary>
        /// Tree-line thickness and radii invalidate every cell instead of calling Refresh; both
        /// radii share one validation callback.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "InvalidateAllCells")]
        private double _treeLinesThickness = 1;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "InvalidateAllCells", ValidationCallback = "OnValidateTreeLinesRadius")]
        private double _treeLinesRadiusX = 4;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "InvalidateAllCells", ValidationCallback = "OnValidateTreeLinesRadius")]
        private double _treeLinesRadiusY = 4;
        [C1.CodeGeneration.C1DependencyProperty]
        private Style _groupRowStyle = DEFAULT_GROUP_ROW_STYLE;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private bool _showErrors = true;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _errorIconTemplate = C1IconTemplate.AlertCircle;
        [C1.CodeGeneration.C1DependencyProperty]
        private GridLength _defaultGroupRowHeight = new(35);
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private GridSortIconPosition _sortIconPosition = GridSortIconPosition.Inline;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _groupExpandedIconTemplate = C1IconTemplate.ChevronDown;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _editIconTemplate = C1IconTemplate.Edit;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _newRowIconTemplate = C1IconTemplate.Asterisk;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _filterIconTemplate = C1IconTemplate.Filter;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _columnOptionsIconTemplate = C1IconTemplate.ThreeDotsHorizontal;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _summaryIconTemplate = C1IconTemplate.Function;
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _showSelectionMenu = true;
        [C1.CodeGeneration.C1DependencyProperty]
        private GridClipboardCopyMode _clipboardCopyMode = GridClipboardCopyMode.Default;
        [C1.CodeGeneration.C1DependencyProperty]
        private bool _showDesignTimeData = true;
        /// <summary>
        /// Binds two-way by default, so a binding on SelectedIndex writes the grid's selection back
        /// to its source; it starts at -1, before any row is selected.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(TwoWayBindingByDefault = true)]
        private int _selectedIndex = -1;

        #endregion

        #region Editing state

        /// <summary>
        /// Index of the row in edit, -1 at construction.
        /// </summary>
        private int _editingRow = -1;
        /// <summary>
        /// Cleared and set to null in FinalizeModel.
        /// </summary>
        private List<int> _removingRows = new List<int>();
        /// <summary>
        /// Initial count of 1, so only one caller at a time can hold it around editing-row work;
        /// others wait until it is released.
        /// </summary>
        private SemaphoreSlim _editingRowSemaphore = new SemaphoreSlim(1);

        #endregion

        #region Styles and resources

        /// <summary>
        /// Style to use for column headers.
        /// Applied to all column header cells, inlcuding the top-left (column) and bottom-left (footer) panes,
        /// After assigning an old style to this property, call the <see cref="IInvalidate.Refresh"/> method to update the UI.
        /// </summary>
        public Style ColumnHeaderStyle
        {
            get { return (Style)GetValue(ColumnHeaderStyleProperty); }
            set { SetValue(ColumnHeaderStyleProperty, value); }
        }

        /// <summary>
        /// The derived column-header style is invalidated before Refresh, so the refresh re-reads
        /// ColumnHeaderStyle instead of reusing a cached result.
        /// </summary>
        private void OnColumnHeaderStyleChanged()
        {
            InvalidateColumnHeaderStyle();
            Refresh();
        }

        /// <summary>
        /// Style to use for column footers.
        /// Applied to all column footer cells.
        /// After assigning an old style to this property, call the <see cref="IInvalidate.Refresh"/> method to update the UI.
        /// </summary>
        public Style ColumnFooterStyle
        {
            get { return (Style)GetValue(ColumnFooterStyleProperty); }
            set { SetValue(ColumnFooterStyleProperty, value); }
        }

        /// <summary>
        /// Same order as the column-header handler: invalidate the derived footer style, then
        /// Refresh.
        /// </summary>
        private void OnColumnFooterStyleChanged()
        {
            InvalidateColumnFooterStyle();
            Refresh();
        }

        /// <summary>
        /// Style to use for row header cells.
        /// Applied to row-header, top-left (column) and bottom-left (footer) cells that intersect with a row-header column.
        /// After assigning an old style to this property, call the <see cref="IInvalidate.Refresh"/> method to update the UI.
        /// </summary>
        public Style RowHeaderStyle
        {
            get { return (Style)GetValue(RowHeaderStyleProperty); }
            set { SetValue(RowHeaderStyleProperty, value); }
        }

        /// <summary>
        /// Same order for row headers: invalidate the derived row-header style, then Refresh.
        /// </summary>
        private void OnRowHeaderStyleChanged()
        {
            InvalidateRowHeaderStyle();
            Refresh();
        }
        #endregion

        #region Grid lines brushes

        /// <summary>
        /// Brush used to draw the grid lines of the column header cells.
        /// </summary>
        public Brush ColumnHeaderGridLinesBrush
        {
            get { return (Brush)GetValue(ColumnHeaderGridLinesBrushProperty); }
            set { SetValue(ColumnHeaderGridLinesBrushProperty, value); }
        }

        /// <summary>
        /// Brush used to draw the grid lines of the column footer cells.
        /// </summary>
        public Brush ColumnFooterGridLinesBrush
        {
            get { return (Brush)GetValue(ColumnFooterGridLinesBrushProperty); }
            set { SetValue(ColumnFooterGridLinesBrushProperty, value); }
        }

        /// <summary>
        /// Brush used to draw the grid lines of the row header cells.
        /// </summary>
        public Brush RowHeaderGridLinesBrush
        {
            get { return (Brush)GetValue(RowHeaderGridLinesBrushProperty); }
            set { SetValue(RowHeaderGridLinesBrushProperty, value); }
        }

        /// <summary>
        /// Brush used to draw the grid lines of the top-left cells.
        /// </summary>
        public Brush TopLeftHeaderGridLinesBrush
        {
            get { return (Brush)GetValue(TopLeftHeaderGridLinesBrushProperty); }
            set { SetValue(TopLeftHeaderGridLinesBrushProperty, value); }
        }

        /// <summary>
        /// Brush used to draw the grid lines of the bottom-left cells.
        /// </summary>
        public Brush BottomLeftHeaderGridLinesBrush
        {
            get { return (Brush)GetValue(BottomLeftHeaderGridLinesBrushProperty); }
            set { SetValue(BottomLeftHeaderGridLinesBrushProperty, value); }
        }
        #endregion

        #region Data and dimensions

        /// <summary>
        /// Gets or sets the collection that contains the items shown in the grid.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets a comma-separated list of the properties that contain the child items of hierarchical data.
        /// </summary>
        public string ChildItemsPath
        {
            get { return (string)GetValue(ChildItemsPathProperty); }
            set { SetValue(ChildItemsPathProperty, value); }
        }

        private void OnChildItemsPathChanged()
        {
            // Splits on commas and drops empty entries without trimming, so "Children,,Items"
            // gives two paths and "A, B" gives "A" and " B"; a null path gives an empty array. The
            // paths are stored before the data collection is rebuilt from ItemsSource and the
            // model is then updated from that collection.
            ActualChildItemsPaths = ChildItemsPath?.Split(",", StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
            UpdateDataCollection(ItemsSource);
            UpdateModelFromDataCollection();
        }

        /// <summary>
        /// Gets or sets the minimum width of the columns.
        /// </summary>
        public double MinColumnWidth
        {
            get { return (double)GetValue(MinColumnWidthProperty); }
            set { SetValue(MinColumnWidthProperty, value); }
        }

        private void OnMinColumnWidthChanged()
        {
            // Copies the value into its Actual mirror, then invalidates every column so widths are
            // measured again against the new minimum.
            ActualMinColumnWidth = MinColumnWidth;
            InvalidateAllColumnsDimensions();
        }

        /// <summary>
        /// Gets or sets the minimum height of the rows.
        /// </summary>
        public double MinRowHeight
        {
            get { return (double)GetValue(MinRowHeightProperty); }
            set { SetValue(MinRowHeightProperty, value); }
        }

        private void OnMinRowHeightChanged()
        {
            // Same pattern for rows: store the new minimum, then invalidate all row dimensions.
            ActualMinRowHeight = MinRowHeight;
            InvalidateAllRowsDimensions();
        }

        private void OnMaxColumnWidthChanged()
        {
            ActualMaxColumnWidth = MaxColumnWidth;
            InvalidateAllColumnsDimensions();
        }

        private void OnMaxRowHeightChanged()
        {
            ActualMaxRowHeight = MaxRowHeight;
            InvalidateAllRowsDimensions();
        }

        private void OnDefaultColumnWidthChanged()
        {
            ActualDefaultColumnWidth = DefaultColumnWidth;
            InvalidateAllColumnsDimensions();
        }

        private void OnDefaultRowHeightChanged()
        {
            ActualDefaultRowHeight = DefaultRowHeight;
            InvalidateAllRowsDimensions();
        }

        /// <summary>
        /// Column-header rows are rows, so their default height invalidates row dimensions, not
        /// column dimensions.
        /// </summary>
        private void OnDefaultColumnHeaderRowHeightChanged()
        {
            ActualDefaultColumnHeaderRowHeight = DefaultColumnHeaderRowHeight;
            InvalidateAllRowsDimensions();
        }

        /// <summary>
        /// The row-header column is a column, so its default width invalidates column dimensions.
        /// </summary>
        private void OnDefaultRowHeaderColumnWidthChanged()
        {
            ActualDefaultRowHeaderColumnWidth = DefaultRowHeaderColumnWidth;
            InvalidateAllColumnsDimensions();
        }

        private void OnSelectionModeChanged()
        {
            // The cast selects the IEnumerable<GridControlRange> overload of Select for the null
            // argument; the selection is reset before Refresh whenever the mode changes.
            Select((IEnumerable<GridControlRange>)null, false, false);
            Refresh();
        }

        private void OnMouseOverModeChanged()
        {
            Refresh();
        }

        private void OnAutoGenerateColumnsChanged()
        {
            // Columns are regenerated on every change of the flag, whether it is turned on or off.
            GenerateColumns();
        }
        #endregion

        #region Constructor/Dispose

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.WPF.Grid.FlexGrid"/> class.
        /// </summary>
        public FlexGrid()
        {
            // The theme is resolved only on first use of the Lazy; Dispose releases it only if it
            // was created.
            _getThemeFunc = new Lazy<ThemeEx>(() => ThemeEx.ForContext(this));
            // License validation runs before any fonts or model objects are created.
            SA3.LicenseHelper.Validate(typeof(FlexGrid), this);
            // Fonts are created before InitializeModel, ahead of the style caches and panels that
            // are built there.
            InitializeColumnHeaderFont();
            InitializeColumnFooterFont();
            InitializeRowHeaderFont();
            InitializeGroupRowFont();
            InitializeModel();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // If the control is re-templated, properly finalize and re-initialize
            if (IsUIInitialized)
            {
                // On a second template application the previous UI is finalized before the base
                // class applies the new template.
                FinalizeUI();
            }

            base.OnApplyTemplate();

            // Set before InitializeUI, so Dispose and later re-templating know the UI must be
            // finalized.
            IsUIInitialized = true;

            InitializeUI();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Resources are released only on the first disposal and only when called with
            // disposing true; the base Dispose still runs in every case.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // FinalizeUI runs only if OnApplyTemplate ran, and the flag is cleared so it
                    // does not run twice.
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    // The model is finalized after the UI, while the theme and fonts still exist.
                    FinalizeModel();

                    // Checking IsValueCreated keeps Dispose from creating a theme only to dispose
                    // it, because reading Value would build it.
                    if (_getThemeFunc != null && _getThemeFunc.IsValueCreated)
                        _getThemeFunc.Value.Dispose();
                    _getThemeFunc = null;

                    // Fonts go last, after everything built on them in InitializeModel has been
                    // finalized.
                    FinalizeColumnHeaderFont();
                    FinalizeColumnFooterFont();
                    FinalizeRowHeaderFont();
                    FinalizeGroupRowFont();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            // Each collection receives this grid, so the rows and columns in it know their owner.
            _columns = new GridColumnCollection(this);
            _rows = new GridContentRowCollection(this);
            _columnHeaderRows = new GridRowCollection(this);
            _columnFooterRows = new GridRowCollection(this);
            _rowHeaderColumns = new GridColumnCollection(this);

            // The grid starts with one column-header row, which cannot be resized or dragged but
            // allows merging, and one row-header column.
            _columnHeaderRows.Add(new GridRow() { AllowResizing = false, AllowDragging = false, AllowMerging = true });
            _rowHeaderColumns.Add(new GridRowHeaderColumn());

            // Each panel is a view over one row collection crossed with one column collection.
            // Cells and RowHeaders share Rows and Cells and ColumnHeaders share Columns, so adding
            // a data row gives both a cell row and a row header.
            Cells = new GridPanel(this, GridCellType.Cell, Rows, Columns);
            ColumnHeaders = new GridPanel(this, GridCellType.ColumnHeader, ColumnHeaderRows, Columns);
            ColumnFooters = new GridPanel(this, GridCellType.ColumnFooter, ColumnFooterRows, Columns);
            RowHeaders = new GridPanel(this, GridCellType.RowHeader, Rows, RowHeaderColumns);
            _topLeftCells = new GridPanel(this, GridCellType.TopLeft, ColumnHeaderRows, RowHeaderColumns);
            BottomLeftCells = new GridPanel(this, GridCellType.BottomLeft, ColumnFooterRows, RowHeaderColumns);

            // The adapter is kept in _adapter and also assigned to Adapter, so internal code can
            // use it without going through the property.
            _adapter = new GridAdapter(this);
            CellFactory = new GridCellFactory();
            Adapter = _adapter;
            MergeManager = new GridMergeManager();
            KeyboardHandler = new GridKeyboardHandler();
            DefaultGroupHeaderConverter = new GroupHeaderConverter(this);
            SelectedItems = new GridSelectedItemsCollection(this);

            // Header and footer rows share the content rows' changing and changed handlers, and
            // row-header columns share the data columns' handlers.
            _columns.CollectionChanging += OnColumnsChanging;
            _columns.CollectionChanged += OnColumnsChanged;
            _rows.CollectionChanging += OnRowsChanging;
            _rows.CollectionChanged += OnRowsChanged;
            _columnHeaderRows.CollectionChanging += OnRowsChanging;
            _columnHeaderRows.CollectionChanged += OnRowsChanged;
            _columnFooterRows.CollectionChanging += OnRowsChanging;
            _columnFooterRows.CollectionChanged += OnRowsChanged;
            _rowHeaderColumns.CollectionChanging += OnColumnsChanging;
            _rowHeaderColumns.CollectionChanged += OnColumnsChanged;
            // Only the content rows report property changes to the grid.
            _rows.PropertyChanged += OnRowsPropertyChanged;

            // Each CachedValue holds a getter rather than a style, so a style is computed only
            // when it is first read.
            _actualRowStyle = new CachedValue<Style>(() => GetRowStyle());
            _actualAlternatingRowStyle = new CachedValue<Style>(() => GetAlternatingRowStyle());
            _actualNewRowStyle = new CachedValue<Style>(() => GetNewRowStyle());
            _actualGroupRowStyle = new CachedValue<Style>(() => GetGroupRowStyle());
            _actualColumnHeaderStyle = new CachedValue<Style>(() => GetColumnHeaderStyle());
            _actualColumnFooterStyle = new CachedValue<Style>(() => GetColumnFooterStyle());
            _actualRowHeaderStyle = new CachedValue<Style>(() => GetRowHeaderStyle());
            _actualTopLeftHeaderStyle = new CachedValue<Style>(() => GetTopLeftHeaderStyle());
            _actualBottomLeftHeaderStyle = new CachedValue<Style>(() => GetBottomLeftHeaderStyle());
            _actualColumnHeaderSelectedStyle = new CachedValue<Style>(() => GetColumnHeaderSelectedStyle());
            _actualColumnFooterSelectedStyle = new CachedValue<Style>(() => GetColumnFooterSelectedStyle());
            _actualRowHeaderSelectedStyle = new CachedValue<Style>(() => GetRowHeaderSelectedStyle());
            _actualErrorStyle = new CachedValue<Style>(() => GetErrorStyle());
            _actualRowErrorStyle = new CachedValue<Style>(() => GetRowErrorStyle());
            _actualRowHeaderErrorStyle = new CachedValue<Style>(() => GetRowHeaderErrorStyle());
        }

        private void FinalizeModel()
        {
            // Handlers are detached before the collections are disposed, so disposal cannot call
            // back into the grid being finalized.
            _columns.CollectionChanging -= OnColumnsChanging;
            _columns.CollectionChanged -= OnColumnsChanged;
            _rows.CollectionChanging -= OnRowsChanging;
            _rows.CollectionChanged -= OnRowsChanged;
            _rows.PropertyChanged -= OnRowsPropertyChanged;
            _columnHeaderRows.CollectionChanging -= OnRowsChanging;
            _columnHeaderRows.CollectionChanged -= OnRowsChanged;
            _rowHeaderColumns.CollectionChanging -= OnColumnsChanging;
            _rowHeaderColumns.CollectionChanged -= OnColumnsChanged;

            // Each collection is disposed and then its field set to null.
            _columns.Dispose();
            _rows.Dispose();
            _columnHeaderRows.Dispose();
            _rowHeaderColumns.Dispose();

            _columns = null;
            _rows = null;
            _columnHeaderRows = null;
            _rowHeaderColumns = null;

            _mergeManager = null;

            // Panels are disposed after the collections they view.
            Cells.Dispose();
            Cells = null;
            ColumnHeaders.Dispose();
            ColumnHeaders = null;
            RowHeaders.Dispose();
            RowHeaders = null;
            TopLeftCells.Dispose();
            _topLeftCells = null;

            // Disposes the style caches that were set up in InitializeModel.
            _actualRowStyle.Dispose();
            _actualAlternatingRowStyle.Dispose();
            _actualNewRowStyle.Dispose();
            _actualGroupRowStyle.Dispose();
            _actualColumnHeaderStyle.Dispose();
            _actualColumnFooterStyle.Dispose();
            _actualRowHeaderStyle.Dispose();
            _actualTopLeftHeaderStyle.Dispose();
            _actualBottomLeftHeaderStyle.Dispose();
            _actualColumnHeaderSelectedStyle.Dispose();
            _actualColumnFooterSelectedStyle.Dispose();
            _actualRowHeaderSelectedStyle.Dispose();

            _removingRows.Clear();
            _removingRows = null;

            // Only the default converter created for this grid is detached; a converter set from
            // outside, or one bound to another grid, is left as it is.
            if (DefaultGroupHeaderConverter is GroupHeaderConverter gc && gc.Grid == this)
            {
                gc.Grid = null;
                DefaultGroupHeaderConverter = null;
            }

            // Stops listening to the bound data collection before the reference is dropped.
            if (_dataCollection != null)
            {
                DetachFromDataCollection();
                _dataCollection = null;
            }
        }

        /// <summary>
        /// Paired with FinalizeUI and called from OnApplyTemplate each time a template is applied.
        /// </summary>
        private void InitializeUI()
        {
        }

        private void FinalizeUI()
        {
        }
        /// <summary>
        /// Passes getters instead of values, so the font can read the current ColumnHeaderFont*
        /// properties whenever it is evaluated.
        /// </summary>
        private void InitializeColumnHeaderFont()
        {
            _columnHeaderFont = new C1.WPF.Core.C1Font(
                () => ColumnHeaderFontSize,
                () => ColumnHeaderFontFamily,
                () => ColumnHeaderFontWeight,
                () => ColumnHeaderFontStyle);
        }
        private void FinalizeColumnHeaderFont()
        {
            // The null-conditional call lets this run when the font was never created or was
            // already released.
            _columnHeaderFont?.Dispose();
            _columnHeaderFont = null;
        }

        private void InitializeColumnFooterFont()
        {
            // Same getter-based construction as the column-header font, reading the
            // ColumnFooterFont* properties.
            _columnFooterFont = new C1.WPF.Core.C1Font(
                () => ColumnFooterFontSize,
                () => ColumnFooterFontFamily,
                () => ColumnFooterFontWeight,
                () => ColumnFooterFontStyle);
        }
        private void FinalizeColumnFooterFont()
        {
            _columnFooterFont?.Dispose();
            _columnFooterFont = null;
        }

        private void InitializeRowHeaderFont()
        {
            // Same getter-based construction, reading the RowHeaderFont* properties.
            _rowHeaderFont = new C1.WPF.Core.C1Font(
                () => RowHeaderFontSize,
                () => RowHeaderFontFamily,
                () => RowHeaderFontWeight,
                () => RowHeaderFontStyle);
        }
        private void FinalizeRowHeaderFont()
        {
            _rowHeaderFont?.Dispose();
            _rowHeaderFont = null;
        }

        private void InitializeGroupRowFont()
        {
            // Same getter-based construction, reading the GroupRowFont* properties.
            _groupRowFont = new C1.WPF.Core.C1Font(
                () => GroupRowFontSize,
                () => GroupRowFontFamily,
                () => GroupRowFontWeight,
                () => GroupRowFontStyle);
        }

        private void FinalizeGroupRowFont()
        {
            // Disposes the group-row font if it exists and clears the field, matching the other
            // font finalizers.
            _groupRowFont?.Dispose();
            _groupRowFont = null;
        }

        #endregion
    }
}
