using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    #region FlexGrid

    /// <summary>
    /// The C1.WPF.Grid.FlexGrid ("FlexGrid") provides a light-weight grid for displaying data. 
    /// </summary>
    public partial class FlexGrid : C1GridControl, C1.WPF.Core.IAutomationProperties,
        IGridPrintFactory
    {
        #region TopLeftHeaderStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to the FlexGrid.TopLeftHeader element.
        /// </summary>
        public Style TopLeftHeaderStyle
        {
            get { return (Style)GetValue(TopLeftHeaderStyleProperty); }
            // Keep this wrapper to SetValue only. XAML and bindings set the dependency property
            // directly and skip this setter, so change logic belongs in
            // OnTopLeftHeaderStyleChanged.
            set { SetValue(TopLeftHeaderStyleProperty, value); }
        }

        /// <summary>
        /// Runs when TopLeftHeaderStyle changes. It rebuilds the same cached style that
        /// TopLeftHeaderBackground and TopLeftHeaderForeground feed into.
        /// </summary>
        private void OnTopLeftHeaderStyleChanged()
        {
            // The cached style is invalidated before Refresh so the redraw does not reuse the old
            // style. The other style and brush handlers in this class follow the same
            // invalidate-then-refresh order.
            InvalidateTopLeftHeaderStyle();
            Refresh();
        }
        #endregion TopLeftHeaderStyle

        #region BottomLeftHeaderStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to the FlexGrid.BottomLeftHeader element.
        /// </summary>
        public Style BottomLeftHeaderStyle
        {
            get { return (Style)GetValue(BottomLeftHeaderStyleProperty); }
            set { SetValue(BottomLeftHeaderStyleProperty, value); }
        }

        /// <summary>
        /// Shares InvalidateBottomLeftHeaderStyle with the BottomLeftHeader brushes, so either kind
        /// of change rebuilds one cached style.
        /// </summary>
        private void OnBottomLeftHeaderStyleChanged()
        {
            InvalidateBottomLeftHeaderStyle();
            Refresh();
        }
        #endregion BottomLeftHeaderStyle

        #region ColumnHeaderSelectedStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to a ColumnHeader
        /// when the corresponding column is in selection.
        /// </summary>
        public Style ColumnHeaderSelectedStyle
        {
            get { return (Style)GetValue(ColumnHeaderSelectedStyleProperty); }
            set { SetValue(ColumnHeaderSelectedStyleProperty, value); }
        }

        /// <summary>
        /// Shares InvalidateColumnHeaderSelectedStyle with the two ColumnHeaderSelected brushes.
        /// </summary>
        private void OnColumnHeaderSelectedStyleChanged()
        {
            InvalidateColumnHeaderSelectedStyle();
            Refresh();
        }
        #endregion ColumnHeaderSelectedStyle

        #region ColumnFooterSelectedStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to a ColumnFooter
        /// when the corresponding column is in selection.
        /// </summary>
        public Style ColumnFooterSelectedStyle
        {
            get { return (Style)GetValue(ColumnFooterSelectedStyleProperty); }
            set { SetValue(ColumnFooterSelectedStyleProperty, value); }
        }

        /// <summary>
        /// Shares InvalidateColumnFooterSelectedStyle with the two ColumnFooterSelected brushes.
        /// </summary>
        private void OnColumnFooterSelectedStyleChanged()
        {
            InvalidateColumnFooterSelectedStyle();
            Refresh();
        }
        #endregion ColumnFooterSelectedStyle

        #region RowHeaderSelectedStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to a RowHeader
        /// when the corresponding row is in selection.
        /// </summary>
        public Style RowHeaderSelectedStyle
        {
            get { return (Style)GetValue(RowHeaderSelectedStyleProperty); }
            set { SetValue(RowHeaderSelectedStyleProperty, value); }
        }

        /// <summary>
        /// Shares InvalidateRowHeaderSelectedStyle with the two RowHeaderSelected brushes.
        /// </summary>
        private void OnRowHeaderSelectedStyleChanged()
        {
            InvalidateRowHeaderSelectedStyle();
            Refresh();
        }
        #endregion RowHeaderSelectedStyle

        #region PopupStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to the FlexGrid popup, which shows up when editing cell in popup mode.
        /// </summary>
        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }
        #endregion PopupStyle

        #region AllowResizing

        /// <summary>
        /// Gets or sets a value indicating whether the user can resize columns and rows.
        /// </summary>
        public GridAllowResizing AllowResizing
        {
            get { return (GridAllowResizing)GetValue(AllowResizingProperty); }
            set { SetValue(AllowResizingProperty, value); }
        }
        #endregion AllowResizing

        #region AllowDragging

        /// <summary>
        /// Gets or sets a value indicating whether the user can move columns and rows to a new position with the mouse.
        /// </summary>
        public GridAllowDragging AllowDragging
        {
            get { return (GridAllowDragging)GetValue(AllowDraggingProperty); }
            set { SetValue(AllowDraggingProperty, value); }
        }
        #endregion AllowDragging

        #region AllowMerging

        /// <summary>
        /// Gets or sets a value indicating whether the FlexGrid will merge cells containing identical values when displaying content.
        /// </summary>
        public GridAllowMerging AllowMerging
        {
            get => (GridAllowMerging)GetValue(AllowMergingProperty);
            set => SetValue(AllowMergingProperty, value);
        }

        /// <summary>
        /// Copied into ActualAllowMerging before Refresh so the redraw merges cells according to
        /// the new setting.
        /// </summary>
        private void OnAllowMergingChanged()
        {
            ActualAllowMerging = AllowMerging;
            Refresh();
        }
        #endregion AllowMerging

        #region AutoSizeMode

        /// <summary>
        /// Gets or sets a value indicating whether the FlexGrid will automatically resize columns to fit their contents.
        /// </summary>
        public GridAutoSizeMode AutoSizeMode
        {
            get { return (GridAutoSizeMode)GetValue(AutoSizeModeProperty); }
            set { SetValue(AutoSizeModeProperty, value); }
        }

        /// <summary>
        /// Only copies the value into ActualAutoSizeMode. No Refresh is called, so this handler
        /// does not resize columns at the moment of the change.
        /// </summary>
        private void OnAutoSizeModeChanged()
        {
            ActualAutoSizeMode = AutoSizeMode;
        }
        #endregion AutoSizeMode

        #region FrozenRows

        /// <summary>
        /// Gets or sets the number of non-scrollable rows in the FlexGrid.
        /// </summary>
        public int FrozenRows
        {
            get { return (int)GetValue(FrozenRowsProperty); }
            set { SetValue(FrozenRowsProperty, value); }
        }

        /// <summary>
        /// No Refresh is called here. Updating after a change of the frozen count goes through
        /// Adapter alone.
        /// </summary>
        private void OnFrozenRowsChanged()
        {
            Adapter.OnFrozenRowsChanged();
        }
        #endregion FrozenRows

        #region FrozenBottomRows

        /// <summary>
        /// Gets or sets the number of non-scrollable rows at the bottom of the FlexGrid.
        /// </summary>
        public int FrozenBottomRows
        {
            get { return (int)GetValue(FrozenBottomRowsProperty); }
            set { SetValue(FrozenBottomRowsProperty, value); }
        }

        /// <summary>
        /// Top and bottom frozen rows share the adapter's OnFrozenRowsChanged, so a change of
        /// either count takes the same path.
        /// </summary>
        private void OnFrozenBottomRowsChanged()
        {
            Adapter.OnFrozenRowsChanged();
        }
        #endregion FrozenRows

        #region FrozenColumns

        /// <summary>
        /// Gets or sets the number of non-scrollable columns in the FlexGrid.
        /// </summary>
        public int FrozenColumns
        {
            get { return (int)GetValue(FrozenColumnsProperty); }
            set { SetValue(FrozenColumnsProperty, value); }
        }

        private void OnFrozenColumnsChanged()
        {
            Adapter.OnFrozenColumnsChanged();
        }
        #endregion FrozenColumns

        #region FrozenRightColumns

        /// <summary>
        /// Gets or sets the number of non-scrollable columns on the right side of the FlexGrid.
        /// </summary>
        public int FrozenRightColumns
        {
            get { return (int)GetValue(FrozenRightColumnsProperty); }
            set { SetValue(FrozenRightColumnsProperty, value); }
        }

		/// <summary>
		/// Shares OnFrozenColumnsChanged with FrozenColumns, so left and right frozen counts take
		/// the same path.
		/// </summary>
		private void OnFrozenRightColumnsChanged()
		{
            Adapter.OnFrozenColumnsChanged();
		}
		#endregion FrozenRightColumns

		#region ColumnOptionsMenuVisibility

		/// <summary>
		/// Gets or sets column options menu visibility.
		/// </summary>
		public GridColumnOptionsMenuVisibility? ColumnOptionsMenuVisibility
		{
			// The value is nullable, and null is a legal setting. Casting a null from GetValue to
			// a nullable enum yields null instead of throwing.
			get { return (GridColumnOptionsMenuVisibility?)GetValue(ColumnOptionsMenuVisibilityProperty); }
			set { SetValue(ColumnOptionsMenuVisibilityProperty, value); }
		}

        /// <summary>
        /// Only column header cells are refreshed, since the options menu belongs to them. A change
        /// to or from null takes the same path.
        /// </summary>
        private void OnColumnOptionsMenuVisibilityChanged()
        {
            Refresh(GridCellType.ColumnHeader, null);
        }
        #endregion ColumnOptionsMenuVisibility

        #region GroupHeaderConverter

        /// <summary>
        /// Gets or sets converter for group header.
        /// </summary>
        public IValueConverter GroupHeaderConverter
        {
            get { return (IValueConverter)GetValue(GroupHeaderConverterProperty); }
            set { SetValue(GroupHeaderConverterProperty, value); }
        }
        #endregion GroupHeaderConverter

        #region GroupHeaderFormat

        /// <summary>
        /// Gets or sets the format used to display grouping headers.
        /// </summary>
        public string GroupHeaderFormat
        {
            get { return (string)GetValue(GroupHeaderFormatProperty); }
            set { SetValue(GroupHeaderFormatProperty, value); }
        }
        #endregion GroupHeaderFormat

        #region IsReadOnly

        /// <summary>
        /// Gets or sets a value indicating whether the user can edit values in the grid.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        #endregion IsReadOnly
        #region AllowSorting

        /// <summary>
        /// Gets or sets a value indicating whether the user can sort columns by clicking on their header.
        /// </summary>
        public bool AllowSorting
        {
            get { return (bool)GetValue(AllowSortingProperty); }
            set { SetValue(AllowSortingProperty, value); }
        }
        #endregion AllowSorting

        #region AllowFiltering

        /// <summary>
        /// Gets or sets a value indicating whether the user can filter the grid content.
        /// </summary>
        public bool AllowFiltering
        {
            get { return (bool)GetValue(AllowFilteringProperty); }
            set { SetValue(AllowFilteringProperty, value); }
        }
        #endregion AllowFiltering

        #region AllowGrouping

        /// <summary>
        /// Gets or sets a value indicating whether the user can group the grid rows by specific values.
        /// </summary>
        public bool AllowGrouping
        {
            get { return (bool)GetValue(AllowGroupingProperty); }
            set { SetValue(AllowGroupingProperty, value); }
        }
        #endregion AllowGrouping

        #region AllowDeleting

        /// <summary>
        /// Gets or sets a value indicating whether the user can delete rows from the grid (using the Delete key).
        /// </summary>
        public bool AllowDeleting
        {
            get { return (bool)GetValue(AllowDeletingProperty); }
            set { SetValue(AllowDeletingProperty, value); }
        }
        #endregion AllowDeleting

        #region ShowSort

        /// <summary>
        /// Gets or sets a value indicating whether to show sort arrows or numbers (if multiple columns are sorted) in column headers.
        /// </summary>
        public bool ShowSort
        {
            get { return (bool)GetValue(ShowSortProperty); }
            set { SetValue(ShowSortProperty, value); }
        }
        #endregion ShowSort

        #region ShowFilter

        /// <summary>
        /// Gets or sets a value indicating whether to show filter arrows in column headers.
        /// </summary>
        public bool ShowFilter
        {
            get { return (bool)GetValue(ShowFilterProperty); }
            set { SetValue(ShowFilterProperty, value); }
        }
        #endregion ShowFilter

        #region TreeIndent

        /// <summary>
        /// Gets or sets the value of tree indent.
        /// </summary>
        public double TreeIndent
        {
            get { return (double)GetValue(TreeIndentProperty); }
            set { SetValue(TreeIndentProperty, value); }
        }

        /// <summary>
        /// Only the tree column's width depends on the indent, so only that column's dimensions are
        /// invalidated. It uses the current TreeColumnIndex, so the column that hosts the tree at
        /// the moment of the change is the one remeasured. All cells are then invalidated so their
        /// content is laid out again with the new indent.
        /// </summary>
        private void OnTreeIndentChanged()
        {
            InvalidateColumnDimensions(GridRowColType.Cell, TreeColumnIndex);
            InvalidateAllCells();
        }
        #endregion TreeIndent

        #region TreeColumnIndex

        /// <summary>
        /// Gets or sets the value of column index, where the tree will be rendered.
        /// </summary>
        public int TreeColumnIndex
        {
            get { return (int)GetValue(TreeColumnIndexProperty); }
            set { SetValue(TreeColumnIndexProperty, value); }
        }

        /// <summary>
        /// Takes both the previous and the new index because the tree indent widens only the column
        /// that hosts the tree. The old column has to lose that extra width and the new one has to
        /// gain it, so both are invalidated. Invalidating only the new index would leave the old
        /// column too wide. For example, moving the tree from column 0 to column 2 remeasures
        /// columns 0 and 2 and leaves column 1 untouched.
        /// </summary>
        private void OnTreeColumnIndexChanged(int oldValue, int newValue)
        {
            // Copied into ActualTreeColumnIndex before the invalidations and the refresh, so any
            // code they run reads the new index rather than the old one.
            ActualTreeColumnIndex = TreeColumnIndex;
            InvalidateColumnDimensions(GridRowColType.Cell, oldValue);
            InvalidateColumnDimensions(GridRowColType.Cell, newValue);
            Refresh();
        }
        #endregion TreeColumnIndex

        #region TreeExpandMode

        /// <summary>
        /// Gets or sets the value of tree mode.
        /// </summary>
        public GridTreeExpandMode TreeExpandMode
        {
            get { return (GridTreeExpandMode)GetValue(TreeExpandModeProperty); }
            set { SetValue(TreeExpandModeProperty, value); }
        }

        /// <summary>
        /// Passes the new mode to the row collection. No redraw is requested from here.
        /// </summary>
        private void OnTreeExpandModeChanged()
        {
            _rows.SetTreeExpandMode(TreeExpandMode);
        }
        #endregion TreeExpandMode

        #region TreeModeLines

        /// <summary>
        /// Gets or sets the value of tree lines mode.
        /// </summary>
        public GridTreeLinesMode TreeLinesMode
        {
            get { return (GridTreeLinesMode)GetValue(TreeLinesModeProperty); }
            set { SetValue(TreeLinesModeProperty, value); }
        }

        private void OnTreeLinesModeChanged()
        {
            // Copied before Refresh so the redraw uses the new lines mode.
            ActualTreeLinesMode = TreeLinesMode;
            Refresh();
        }
        #endregion TreeModeLines

        #region TreeIndentMode

		/// <summary>
		/// Gets or sets the value of tree indent mode.
		/// </summary>
		public GridTreeIndentMode TreeIndentMode
		{
			get { return (GridTreeIndentMode)GetValue(TreeIndentModeProperty); }
			set { SetValue(TreeIndentModeProperty, value); }
		}

        /// <summary>
        /// Like a TreeIndent change, a new indent mode can change the tree column's width, so that
        /// column is remeasured before the refresh. ActualTreeIndentMode is set first so the
        /// remeasure sees the new mode.
        /// </summary>
        private void OnTreeIndentModeChanged()
        {
            ActualTreeIndentMode = TreeIndentMode;
            InvalidateColumnDimensions(GridRowColType.Cell, TreeColumnIndex);
            Refresh();
        }
        #endregion TreeIndentMode

        #region TreeLinesBrush

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> object used to paint tree lines.
        /// </summary>
        public Brush TreeLinesBrush
        {
            get { return (Brush)GetValue(TreeLinesBrushProperty); }
            set { SetValue(TreeLinesBrushProperty, value); }
        }
        #endregion TreeLinesBrush

        #region TreeLinesThickness

        /// <summary>
        /// Gets or sets the thickness of tree lines.
        /// </summary>
        public double TreeLinesThickness
        {
            get { return (double)GetValue(TreeLinesThicknessProperty); }
            set { SetValue(TreeLinesThicknessProperty, value); }
        }
        #endregion TreeLinesThickness

        #region TreeLinesRadiusX

        /// <summary>
        /// Gets or sets the radius along x of a curve of tree lines.
        /// </summary>
        public double TreeLinesRadiusX
        {
            get { return (double)GetValue(TreeLinesRadiusXProperty); }
            set { SetValue(TreeLinesRadiusXProperty, value); }
        }
        #endregion TreeLinesRadiusX

        #region TreeLinesRadiusY

        /// <summary>
        /// Gets or sets the radius along y of a curve of tree lines.
        /// </summary>
        public double TreeLinesRadiusY
        {
            get { return (double)GetValue(TreeLinesRadiusYProperty); }
            set { SetValue(TreeLinesRadiusYProperty, value); }
        }
        #endregion TreeLinesRadiusY

        #region TreeLinesDashArray

        /// <summary>
        /// Gets or sets the sequence of dashes and gaps that is used for drawing tree lines.
        /// </summary>
        [TypeConverter(typeof(DoubleArrayTypeConverter))]
        public IEnumerable<double> TreeLinesDashArray
        {
            // The type converter lets the dashes be given as a string in XAML. In code, any
            // sequence of doubles can be assigned because the getter only casts to
            // IEnumerable<double>.
            get { return (IEnumerable<double>)GetValue(TreeLinesDashArrayProperty); }
            set { SetValue(TreeLinesDashArrayProperty, value); }
        }
        #endregion TreeLinesDashArray

        #region RowBackground

        /// <summary>
        /// Gets or sets the background color of the rows outside the Grid.RowHeader element.
        /// </summary>
        public Brush RowBackground
        {
            get { return (Brush)GetValue(RowBackgroundProperty); }
            set { SetValue(RowBackgroundProperty, value); }
        }

        /// <summary>
        /// The alternating row style is invalidated too, so alternating rows follow a change to the
        /// base row brush. AlternatingRowBackground changes work only one way and invalidate just
        /// the alternating style.
        /// </summary>
        private void OnRowBackgroundChanged()
        {
            FreezeBrush(RowBackground);
            InvalidateRowStyle();
            InvalidateAlternatingRowStyle();
            Refresh();
        }
        #endregion RowBackground

        #region RowForeground

        /// <summary>
        /// Gets or sets the text color of the rows outside the <see cref="FlexGrid.RowHeader"/> element.
        /// </summary>
        public Brush RowForeground
        {
            get { return (Brush)GetValue(RowForegroundProperty); }
            set { SetValue(RowForegroundProperty, value); }
        }

        /// <summary>
        /// Same pair of invalidations as RowBackground.
        /// </summary>
        private void OnRowForegroundChanged()
        {
            FreezeBrush(RowForeground);
            InvalidateRowStyle();
            InvalidateAlternatingRowStyle();
            Refresh();
        }
        #endregion RowForeground

        #region ColumnHeaderBackground

        /// <summary>
        /// Gets or sets the background <see cref="Brush"/> of the row which contains column headers.
        /// </summary>
        public Brush ColumnHeaderBackground
        {
            get { return (Brush)GetValue(ColumnHeaderBackgroundProperty); }
            set { SetValue(ColumnHeaderBackgroundProperty, value); }
        }

        private void OnColumnHeaderBackgroundChanged()
        {
            // The new brush is passed to FreezeBrush before the style is invalidated. The value
            // may be null when the setting is cleared.
            FreezeBrush(ColumnHeaderBackground);
            InvalidateColumnHeaderStyle();
            Refresh();
        }
        #endregion ColumnHeaderBackground

        #region ColumnHeaderForeground

        /// <summary>
        /// Gets or sets the text color of column headers row. 
        /// </summary>
        public Brush ColumnHeaderForeground
        {
            get { return (Brush)GetValue(ColumnHeaderForegroundProperty); }
            set { SetValue(ColumnHeaderForegroundProperty, value); }
        }

        private void OnColumnHeaderForegroundChanged()
        {
            FreezeBrush(ColumnHeaderForeground);
            InvalidateColumnHeaderStyle();
            Refresh();
        }

        #endregion ColumnHeaderForeground

        #region ColumnHeaderFontSize

        /// <summary>
        /// Gets or sets the default column header font size.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double ColumnHeaderFontSize
        {
            // Font size is a double in device-independent units of 1/96 inch. FontSizeConverter
            // lets XAML add a unit suffix: "12pt" becomes 12 × 96 / 72 = 16, while a bare "12"
            // stays 12.
            get { return (double)GetValue(ColumnHeaderFontSizeProperty); }
            set { SetValue(ColumnHeaderFontSizeProperty, value); }
        }
        #endregion ColumnHeaderFontSize

        #region ColumnHeaderFontFamily

        /// <summary>
        /// Gets or sets the default column header font family.
        /// </summary>
        public FontFamily ColumnHeaderFontFamily
        {
            get { return (FontFamily)GetValue(ColumnHeaderFontFamilyProperty); }
            set { SetValue(ColumnHeaderFontFamilyProperty, value); }
        }
        #endregion ColumnHeaderFontFamily

        #region ColumnHeaderFontWeight

        /// <summary>
        /// Gets or sets the default column header font weight.
        /// </summary>
        public FontWeight ColumnHeaderFontWeight
        {
            get { return (FontWeight)GetValue(ColumnHeaderFontWeightProperty); }
            set { SetValue(ColumnHeaderFontWeightProperty, value); }
        }
        #endregion ColumnHeaderFontWeight

        #region ColumnHeaderFontStyle

        /// <summary>
        /// Gets or sets the default column header font style.
        /// </summary>
        public FontStyle ColumnHeaderFontStyle
        {
            get { return (FontStyle)GetValue(ColumnHeaderFontStyleProperty); }
            set { SetValue(ColumnHeaderFontStyleProperty, value); }
        }

        /// <summary>
        /// Rebuilds the whole column header style, not a single font attribute. Fonts have no
        /// brush, so unlike the header background and foreground handlers there is no FreezeBrush
        /// call.
        /// </summary>
        private void OnColumnHeaderFontChanged()
        {
            InvalidateColumnHeaderStyle();
            Refresh();
        }
        #endregion ColumnHeaderFontStyle

        #region ColumnFooterBackground

        /// <summary>
        /// Gets or sets the background color of column footer which is located under the Grid.ColumnFooter element.
        /// </summary>
        public Brush ColumnFooterBackground
        {
            get { return (Brush)GetValue(ColumnFooterBackgroundProperty); }
            set { SetValue(ColumnFooterBackgroundProperty, value); }
        }

        private void OnColumnFooterBackgroundChanged()
        {
            // Footer brushes feed the same cached style as the footer fonts, so both invalidate
            // InvalidateColumnFooterStyle.
            FreezeBrush(ColumnFooterBackground);
            InvalidateColumnFooterStyle();
            Refresh();
        }
        #endregion ColumnFooterBackground

        #region ColumnFooterForeground

        /// <summary>
        /// Gets or sets the text color of the column footer.
        /// </summary>
        public Brush ColumnFooterForeground
        {
            get { return (Brush)GetValue(ColumnFooterForegroundProperty); }
            set { SetValue(ColumnFooterForegroundProperty, value); }
        }
        
        private void OnColumnFooterForegroundChanged()
        {
            FreezeBrush(ColumnFooterForeground);
            InvalidateColumnFooterStyle();
            Refresh();
        }
        #endregion ColumnFooterForeground

        #region ColumnFooterFontSize

        /// <summary>
        /// Gets or sets the default column footer row font size.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double ColumnFooterFontSize
        {
            // Same unit conversion from XAML as ColumnHeaderFontSize.
            get { return (double)GetValue(ColumnFooterFontSizeProperty); }
            set { SetValue(ColumnFooterFontSizeProperty, value); }
        }
        #endregion ColumnFooterFontSize

        #region ColumnFooterFontFamily

        /// <summary>
        /// Gets or sets the default column footer row font family.
        /// </summary>
        public FontFamily ColumnFooterFontFamily
        {
            get { return (FontFamily)GetValue(ColumnFooterFontFamilyProperty); }
            set { SetValue(ColumnFooterFontFamilyProperty, value); }
        }
        #endregion ColumnFooterFontFamily

        #region ColumnFooterFontWeight

        /// <summary>
        /// Gets or sets the default column footer row font weight.
        /// </summary>
        public FontWeight ColumnFooterFontWeight
        {
            get { return (FontWeight)GetValue(ColumnFooterFontWeightProperty); }
            set { SetValue(ColumnFooterFontWeightProperty, value); }
        }
        #endregion ColumnFooterFontWeight

        #region ColumnFooterFontStyle

        /// <summary>
        /// Gets or sets the default column footer row font style.
        /// </summary>
        public FontStyle ColumnFooterFontStyle
        {
            get { return (FontStyle)GetValue(ColumnFooterFontStyleProperty); }
            set { SetValue(ColumnFooterFontStyleProperty, value); }
        }

        /// <summary>
        /// Rebuilds the whole column footer style. No brush is involved, so FreezeBrush is not
        /// called.
        /// </summary>
        private void OnColumnFooterFontChanged()
        {
            InvalidateColumnFooterStyle();
            Refresh();
        }
        #endregion ColumnFooterFontStyle

        #region RowHeaderBackground

        /// <summary>
        /// Gets or sets the background color of RowHeader.
        /// </summary>
        public Brush RowHeaderBackground
        {
            get { return (Brush)GetValue(RowHeaderBackgroundProperty); }
            set { SetValue(RowHeaderBackgroundProperty, value); }
        }

        private void OnRowHeaderBackgroundChanged()
        {
            // Row header brushes and fonts share one cached style, so both kinds of change rebuild
            // it.
            FreezeBrush(RowHeaderBackground);
            InvalidateRowHeaderStyle();
            Refresh();
        }
        #endregion RowHeaderBackground

        #region RowHeaderForeground

        /// <summary>
        /// Gets or sets the text color of RowHeader column.
        /// </summary>
        public Brush RowHeaderForeground
        {
            get { return (Brush)GetValue(RowHeaderForegroundProperty); }
            set { SetValue(RowHeaderForegroundProperty, value); }
        }

        private void OnRowHeaderForegroundChanged()
        {
            FreezeBrush(RowHeaderForeground);
            InvalidateRowHeaderStyle();
            Refresh();
        }
        #endregion RowHeaderForeground

        #region RowHeaderFontSize

        /// <summary>
        /// Gets or sets the default row header column font size.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double RowHeaderFontSize
        {
            // Same unit conversion from XAML as ColumnHeaderFontSize.
            get { return (double)GetValue(RowHeaderFontSizeProperty); }
            set { SetValue(RowHeaderFontSizeProperty, value); }
        }
        #endregion RowHeaderFontSize

        #region RowHeaderFontFamily

        /// <summary>
        /// Gets or sets the default row header column font family.
        /// </summary>
        public FontFamily RowHeaderFontFamily
        {
            get { return (FontFamily)GetValue(RowHeaderFontFamilyProperty); }
            set { SetValue(RowHeaderFontFamilyProperty, value); }
        }
        #endregion RowHeaderFontFamily

        #region RowHeaderFontWeight

        /// <summary>
        /// Gets or sets the default row header column font weight.
        /// </summary>
        public FontWeight RowHeaderFontWeight
        {
            get { return (FontWeight)GetValue(RowHeaderFontWeightProperty); }
            set { SetValue(RowHeaderFontWeightProperty, value); }
        }
        #endregion RowHeaderFontWeight

        #region RowHeaderFontStyle

        /// <summary>
        /// Gets or sets the default row header column font style.
        /// </summary>
        public FontStyle RowHeaderFontStyle
        {
            get { return (FontStyle)GetValue(RowHeaderFontStyleProperty); }
            set { SetValue(RowHeaderFontStyleProperty, value); }
        }

        /// <summary>
        /// Rebuilds the whole row header style. No brush is involved, so FreezeBrush is not called.
        /// </summary>
        private void OnRowHeaderFontChanged()
        {
            InvalidateRowHeaderStyle();
            Refresh();
        }
        #endregion RowHeaderFontStyle

        #region TopLeftHeaderBackground

        /// <summary>
        /// Gets or sets the background color of TopLeftHeader.
        /// </summary>
        public Brush TopLeftHeaderBackground
        {
            get { return (Brush)GetValue(TopLeftHeaderBackgroundProperty); }
            set { SetValue(TopLeftHeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Feeds the same cached style as TopLeftHeaderStyle.
        /// </summary>
        private void OnTopLeftHeaderBackgroundChanged()
        {
            FreezeBrush(TopLeftHeaderBackground);
            InvalidateTopLeftHeaderStyle();
            Refresh();
        }
        #endregion TopLeftHeaderBackground

        #region TopLeftHeaderForeground

        /// <summary>
        /// Gets or sets the text color of TopLeftHeader.
        /// </summary>
        public Brush TopLeftHeaderForeground
        {
            get { return (Brush)GetValue(TopLeftHeaderForegroundProperty); }
            set { SetValue(TopLeftHeaderForegroundProperty, value); }
        }

        private void OnTopLeftHeaderForegroundChanged()
        {
            FreezeBrush(TopLeftHeaderForeground);
            InvalidateTopLeftHeaderStyle();
            Refresh();
        }
        #endregion TopLeftHeaderForeground

        #region BottomLeftHeaderBackground

        /// <summary>
        /// Gets or sets the background color of BottomLeftHeader.
        /// </summary>
        public Brush BottomLeftHeaderBackground
        {
            get { return (Brush)GetValue(BottomLeftHeaderBackgroundProperty); }
            set { SetValue(BottomLeftHeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Feeds the same cached style as BottomLeftHeaderStyle.
        /// </summary>
        private void OnBottomLeftHeaderBackgroundChanged()
        {
            FreezeBrush(BottomLeftHeaderBackground);
            InvalidateBottomLeftHeaderStyle();
            Refresh();
        }
        #endregion BottomLeftHeaderBackground

        #region BottomLeftHeaderForeground

        /// <summary>
        /// Gets or sets the text color of BottomLeftHeader.
        /// </summary>
        public Brush BottomLeftHeaderForeground
        {
            get { return (Brush)GetValue(BottomLeftHeaderForegroundProperty); }
            set { SetValue(BottomLeftHeaderForegroundProperty, value); }
        }

        private void OnBottomLeftHeaderForegroundChanged()
        {
            FreezeBrush(BottomLeftHeaderForeground);
            InvalidateBottomLeftHeaderStyle();
            Refresh();
        }
        #endregion BottomLeftHeaderForeground

        #region AlternatingRowBackground

        /// <summary>
        /// Gets or sets the alternating row background color.
        /// </summary>
        public Brush AlternatingRowBackground
        {
            get { return (Brush)GetValue(AlternatingRowBackgroundProperty); }
            set { SetValue(AlternatingRowBackgroundProperty, value); }
        }

        /// <summary>
        /// Only the alternating style is rebuilt. Plain rows keep their cached style.
        /// </summary>
        private void OnAlternatingRowBackgroundChanged()
        {
            FreezeBrush(AlternatingRowBackground);
            InvalidateAlternatingRowStyle();
            Refresh();
        }
        #endregion AlternatingRowBackground

        #region AlternatingRowForeground

        /// <summary>
        /// Gets or sets the alternating row text color.
        /// </summary>
        public Brush AlternatingRowForeground
        {
            get { return (Brush)GetValue(AlternatingRowForegroundProperty); }
            set { SetValue(AlternatingRowForegroundProperty, value); }
        }

        private void OnAlternatingRowForegroundChanged()
        {
            FreezeBrush(AlternatingRowForeground);
            InvalidateAlternatingRowStyle();
            Refresh();
        }
        #endregion AlternatingRowForeground

        #region GroupRowBackground

        /// <summary>
        /// Gets or sets the background color of the group rows.
        /// </summary>
        public Brush GroupRowBackground
        {
            get { return (Brush)GetValue(GroupRowBackgroundProperty); }
            set { SetValue(GroupRowBackgroundProperty, value); }
        }

        /// <summary>
        /// Shares InvalidateGroupRowStyle with GroupRowStyle and GroupRowForeground.
        /// </summary>
        private void OnGroupRowBackgroundChanged()
        {
            FreezeBrush(GroupRowBackground);
            InvalidateGroupRowStyle();
            Refresh();
        }
        #endregion GroupRowBackground

        #region GroupRowForeground

        /// <summary>
        /// Gets or sets the text color of the group rows.
        /// </summary>
        public Brush GroupRowForeground
        {
            get { return (Brush)GetValue(GroupRowForegroundProperty);}
            set { SetValue(GroupRowForegroundProperty, value);}
        }

        private void OnGroupRowForegroundChanged()
        {
            FreezeBrush(GroupRowForeground);
            InvalidateGroupRowStyle();
            Refresh();
        }
        #endregion GroupRowForeground
               
        #region NewRowBackground

        /// <summary>
        /// Gets or sets the background color of NewRow.
        /// </summary>
        public Brush NewRowBackground
        {
            get { return (Brush)GetValue(NewRowBackgroundProperty); }
            set { SetValue(NewRowBackgroundProperty, value); }
        }

        private void OnNewRowBackgroundChanged()
        {
            // Shares InvalidateNewRowStyle with NewRowStyle and NewRowForeground.
            FreezeBrush(NewRowBackground);
            InvalidateNewRowStyle();
            Refresh();
        }
        #endregion NewRowBackground

        #region NewRowForeground

        /// <summary>
        /// Gets or sets the text color of NewRow.
        /// </summary>
        public Brush NewRowForeground
        {
            get { return (Brush)GetValue(NewRowForegroundProperty); }
            set { SetValue(NewRowForegroundProperty, value); }
        }

        private void OnNewRowForegroundChanged()
        {
            FreezeBrush(NewRowForeground);
            InvalidateNewRowStyle();
            Refresh();
        }
        #endregion NewRowForeground

        #region SelectionBackground

        /// <summary>
        /// Gets or sets the background color of the selection, which is casted over the cells.
        /// </summary>
        public Brush SelectionBackground
        {
            get { return (Brush)GetValue(SelectionBackgroundProperty); }
            set { SetValue(SelectionBackgroundProperty, value); }
        }

        /// <summary>
        /// Selection brushes also invalidate the cursor style, so the cell under the cursor follows
        /// a change of selection colour. A cursor brush change, by contrast, touches only the
        /// cursor style.
        /// </summary>
        private void OnSelectionBackgroundChanged()
        {
            FreezeBrush(SelectionBackground);
            InvalidateSelectionStyle();
            InvalidateCursorStyle();
            Refresh();
        }
        #endregion SelectionBackground

        #region SelectionForeground

        /// <summary>
        /// Gets or sets the text color of the selection element.
        /// </summary>
        public Brush SelectionForeground
        {
            get { return (Brush)GetValue(SelectionForegroundProperty); }
            set { SetValue(SelectionForegroundProperty, value); }
        }

        /// <summary>
        /// Same pair of invalidations as SelectionBackground, for the same reason.
        /// </summary>
        private void OnSelectionForegroundChanged()
        {
            FreezeBrush(SelectionForeground);
            InvalidateSelectionStyle();
            InvalidateCursorStyle();
            Refresh();
        }
        #endregion SelectionForeground

        #region CursorBackground

        /// <summary>
        /// Gets or sets the background color of the SelectionCursor.
        /// </summary>
        public Brush CursorBackground
        {
            get { return (Brush)GetValue(CursorBackgroundProperty); }
            set { SetValue(CursorBackgroundProperty, value); }
        }

        private void OnCursorBackgroundChanged()
        {
            FreezeBrush(CursorBackground);
            // Only the cursor style is rebuilt. The selection style is not affected by cursor
            // brushes.
            InvalidateCursorStyle();
            Refresh();
        }
        #endregion CursorBackground

        #region CursorForeground

        /// <summary>
        /// Gets or sets the text color of the cells within the SelectionCursor.
        /// </summary>
        public Brush CursorForeground
        {
            get { return (Brush)GetValue(CursorForegroundProperty); }
            set { SetValue(CursorForegroundProperty, value); }
        }

        private void OnCursorForegroundChanged()
        {
            FreezeBrush(CursorForeground);
            InvalidateCursorStyle();
            Refresh();
        }
        #endregion CursorForeground

        #region EditorBackground

        /// <summary>
        /// Gets or sets the background color of the editor element.
        /// </summary>
        public Brush EditorBackground
        {
            get { return (Brush)GetValue(EditorBackgroundProperty); }
            set { SetValue(EditorBackgroundProperty, value); }
        }
        #endregion EditorBackground

        #region EditorForeground

        /// <summary>
        /// Gets or sets the text color of the editor element.
        /// </summary>
        public Brush EditorForeground
        {
            get { return (Brush)GetValue(EditorForegroundProperty); }
            set { SetValue(EditorForegroundProperty, value); }
        }
        #endregion EditorForeground

        #region RowHeaderSelectedBackground

        /// <summary>
        /// Gets or sets the background color of a RowHeader when the corresponding row is in selection.
        /// </summary>
        public Brush RowHeaderSelectedBackground
        {
            get { return (Brush)GetValue(RowHeaderSelectedBackgroundProperty); }
            set { SetValue(RowHeaderSelectedBackgroundProperty, value); }
        }

        private void OnRowHeaderSelectedBackgroundChanged()
        {
            // Feeds the same cached style as RowHeaderSelectedStyle, so either change rebuilds it.
            FreezeBrush(RowHeaderSelectedBackground);
            InvalidateRowHeaderSelectedStyle();
            Refresh();
        }
        #endregion RowHeaderSelectedBackground
         
        #region ColumnHeaderSelectedBackground

        /// <summary>
        /// Gets or sets the background color of a ColumnHeader when the corresponding column is in selection.
        /// </summary>
        public Brush ColumnHeaderSelectedBackground
        {
            get { return (Brush)GetValue(ColumnHeaderSelectedBackgroundProperty); }
            set { SetValue(ColumnHeaderSelectedBackgroundProperty, value); }
        }

        private void OnColumnHeaderSelectedBackgroundChanged()
        {
            // Feeds the same cached style as ColumnHeaderSelectedStyle.
            FreezeBrush(ColumnHeaderSelectedBackground);
            InvalidateColumnHeaderSelectedStyle();
            Refresh();
        }
        #endregion ColumnHeaderSelectedBackground

        #region ColumnFooterSelectedBackground

        /// <summary>
        /// Gets or sets the background color of a ColumnFooter when the corresponding column is in selection.
        /// </summary>
        public Brush ColumnFooterSelectedBackground
        {
            get { return (Brush)GetValue(ColumnFooterSelectedBackgroundProperty); }
            set { SetValue(ColumnFooterSelectedBackgroundProperty, value); }
        }

        private void OnColumnFooterSelectedBackgroundChanged()
        {
            // Feeds the same cached style as ColumnFooterSelectedStyle.
            FreezeBrush(ColumnFooterSelectedBackground);
            InvalidateColumnFooterSelectedStyle();
            Refresh();
        }
        #endregion ColumnFooterSelectedBackground

        #region RowHeaderSelectedForeground

        /// <summary>
        /// Gets or sets the foreground (text) color of a RowHeader when the corresponding row is in selection
        /// </summary>
        public Brush RowHeaderSelectedForeground
        {
            get { return (Brush)GetValue(RowHeaderSelectedForegroundProperty); }
            set { SetValue(RowHeaderSelectedForegroundProperty, value); }
        }

        private void OnRowHeaderSelectedForegroundChanged()
        {
            FreezeBrush(RowHeaderSelectedForeground);
            InvalidateRowHeaderSelectedStyle();
            Refresh();
        }
        #endregion RowHeaderSelectedForeground

        #region ColumnHeaderSelectedForeground

        /// <summary>
        /// Gets or sets the foreground (text) color of a ColumnHeader cell when the corresponding column is in selection
        /// </summary>
        public Brush ColumnHeaderSelectedForeground
        {
            get { return (Brush)GetValue(ColumnHeaderSelectedForegroundProperty); }
            set { SetValue(ColumnHeaderSelectedForegroundProperty, value); }
        }

        private void OnColumnHeaderSelectedForegroundChanged()
        {
            FreezeBrush(ColumnHeaderSelectedForeground);
            InvalidateColumnHeaderSelectedStyle();
            Refresh();
        }
        #endregion ColumnHeaderSelectedForeground

        #region ColumnFooterSelectedForeground

        /// <summary>
        /// Gets or sets the foreground (text) color of a ColumnFooter cell when the corresponding column is in selection
        /// </summary>
        public Brush ColumnFooterSelectedForeground
        {
            get { return (Brush)GetValue(ColumnFooterSelectedForegroundProperty); }
            set { SetValue(ColumnFooterSelectedForegroundProperty, value); }
        }

        private void OnColumnFooterSelectedForegroundChanged()
        {
            FreezeBrush(ColumnFooterSelectedForeground);
            InvalidateColumnFooterSelectedStyle();
            Refresh();
        }
        #endregion ColumnFooterSelectedForeground

        #region RowStyle

        /// <summary>
        /// Gets or sets the style that is applied to the FlexGrid rows that aren't in the header, footer, or grouping sections.
        /// </summary>
        public Style RowStyle
        {
            get { return (Style)GetValue(RowStyleProperty); }
            set { SetValue(RowStyleProperty, value); }
        }

        /// <summary>
        /// Unlike a RowBackground change, this invalidates only the row style, not the alternating
        /// row style.
        /// </summary>
        private void OnRowStyleChanged()
        {
            InvalidateRowStyle();
            Refresh();
        }
        #endregion RowStyle

        #region AlternatingRowStyle

        /// <summary>
        /// Gets or sets the style that is applied to alternating rows.
        /// </summary>
        public Style AlternatingRowStyle
        {
            get { return (Style)GetValue(AlternatingRowStyleProperty); }
            set { SetValue(AlternatingRowStyleProperty, value); }
        }

        private void OnAlternatingRowStyleChanged()
        {
            InvalidateAlternatingRowStyle();
            Refresh();
        }
        #endregion AlternatingRowStyle

        #region GroupRowStyle

        /// <summary>
        /// Gets or sets the style that is applied to GroupRow.
        /// </summary>
        public Style GroupRowStyle
        {
            get { return (Style)GetValue(GroupRowStyleProperty); }
            set { SetValue(GroupRowStyleProperty, value);}
        }

        /// <summary>
        /// Shares the group row cache with the group row brushes.
        /// </summary>
        private void OnGroupRowStyleChanged()
        {
            InvalidateGroupRowStyle();
            Refresh();
        }
        #endregion GroupRowStyle

        #region NewRowStyle

        /// <summary>
        /// Gets or sets the style that is applied to the "add new" row.
        /// </summary>
        public Style NewRowStyle
        {
            get { return (Style)GetValue(NewRowStyleProperty); }
            set { SetValue(NewRowStyleProperty, value); }
        }

        /// <summary>
        /// Shares the new row cache with the new row brushes.
        /// </summary>
        private void OnNewRowStyleChanged()
        {
            InvalidateNewRowStyle();
            Refresh();
        }
        #endregion NewRowStyle

        #region ShowErrors

        /// <summary>
        /// Gets or sets whether show error info when binding source implements <see cref="IDataErrorInfo"/>.
        /// </summary>
        public bool ShowErrors
        {
            get { return (bool)GetValue(ShowErrorsProperty); }
            set { SetValue(ShowErrorsProperty, value); }
        }
        #endregion ShowErrors

        #region ErrorStyle
        /// <summary>
        /// Gets or sets error cell style.
        /// </summary>
        public Style ErrorStyle
        {
            get { return (Style)GetValue(ErrorStyleProperty); }
            set { SetValue(ErrorStyleProperty, value); }
        }

        private void OnErrorStyleChanged()
        {
            // Only the cell error style is dropped here. The row and row header error styles keep
            // their cached values.
            _actualErrorStyle.Invalidate();
            Refresh();
        }
        #endregion ErrorStyle

        #region RowErrorStyle

        /// <summary>
        /// Gets or sets error row style.
        /// </summary>
        public Style RowErrorStyle
        {
            get { return (Style)GetValue(RowErrorStyleProperty); }
            set { SetValue(RowErrorStyleProperty, value); }
        }

        /// <summary>
        /// Also invalidates the cell error style, so a change to the row-level error style reaches
        /// error cells as well. An ErrorStyle change works only one way: it invalidates just the
        /// cell error style and leaves this one alone.
        /// </summary>
        private void OnRowErrorStyleChanged()
        {
            _actualRowErrorStyle.Invalidate();
            _actualErrorStyle.Invalidate();
            Refresh();
        }
        #endregion RowErrorStyle

        #region RowHeaderErrorStyle

        /// <summary>
        /// Gets or sets error rowheader cell style.
        /// </summary>
        public Style RowHeaderErrorStyle
        {
            get { return (Style)GetValue(RowHeaderErrorStyleProperty); }
            set { SetValue(RowHeaderErrorStyleProperty, value); }
        }

        private void OnRowHeaderErrorStyleChanged()
        {
            // Independent of the other two error styles; changing it invalidates no other cached
            // style.
            _actualRowHeaderErrorStyle.Invalidate();
            Refresh();
        }
        #endregion RowHeaderErrorStyle

        #region ErrorIconTemplate

        /// <summary>
        /// Gets or sets error icon template.
        /// </summary>
        public C1IconTemplate ErrorIconTemplate
        {
            get { return (C1IconTemplate)GetValue(ErrorIconTemplateProperty); }
            set { SetValue(ErrorIconTemplateProperty, value); }
        }
        #endregion ErrorIconTemplate

        #region ErrorToolTipStyle

        /// <summary>
        /// Gets or sets the style (default is null) that is applied to the tooltip that shows the message of the validation error.
        /// </summary>
        public Style ErrorToolTipStyle
        {
            get { return (Style)GetValue(ErrorToolTipStyleProperty); }
            set { SetValue(ErrorToolTipStyleProperty, value); }
        }
        #endregion ErrorToolTipStyle

        #region GroupRowFontSize
        /// <summary>
        /// Gets or sets the font size for GroupRow.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double GroupRowFontSize
        {
            // Same unit conversion from XAML as ColumnHeaderFontSize.
            get { return (double)GetValue(GroupRowFontSizeProperty); }
            set { SetValue(GroupRowFontSizeProperty, value); }
        }
        #endregion
    }
    #endregion FlexGrid
}
