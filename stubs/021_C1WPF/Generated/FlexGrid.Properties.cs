// Stand-in for the part of FlexGrid that the suite's code generator makes from the property
// definitions of FlexGrid.cs (the registrations are in FlexGrid.PropertyRegistration.cs, most
// wrappers in FlexGrid.FieldsAndConstructor.cs, .PropertyWrappers.cs and .FontsAndIcons.cs): the
// fields of the dependency properties, the wrappers of the properties that no file holds, and the
// helper that freezes the brushes the grid keeps in its styles.
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Grid
{
    public partial class FlexGrid
    {
        public static readonly DependencyProperty SelectionModeProperty;
        public static readonly DependencyProperty MouseOverModeProperty;
        public static readonly DependencyProperty ItemsSourceProperty;
        public static readonly DependencyProperty AutoGenerateColumnsProperty;
        public static readonly DependencyProperty ChildItemsPathProperty;
        public static readonly DependencyProperty MinColumnWidthProperty;
        public static readonly DependencyProperty MaxColumnWidthProperty;
        public static readonly DependencyProperty MinRowHeightProperty;
        public static readonly DependencyProperty MaxRowHeightProperty;
        public static readonly DependencyProperty DefaultColumnWidthProperty;
        public static readonly DependencyProperty DefaultRowHeightProperty;
        public static readonly DependencyProperty DefaultColumnHeaderRowHeightProperty;
        public static readonly DependencyProperty DefaultRowHeaderColumnWidthProperty;
        public static readonly DependencyProperty HeadersVisibilityProperty;
        public static readonly DependencyProperty ColumnHeaderGridLinesVisibilityProperty;
        public static readonly DependencyProperty ColumnFooterGridLinesVisibilityProperty;
        public static readonly DependencyProperty RowHeaderGridLinesVisibilityProperty;
        public static readonly DependencyProperty TopLeftHeaderGridLinesVisibilityProperty;
        public static readonly DependencyProperty BottomLeftHeaderGridLinesVisibilityProperty;
        public static readonly DependencyProperty ColumnHeaderGridLinesBrushProperty;
        public static readonly DependencyProperty ColumnFooterGridLinesBrushProperty;
        public static readonly DependencyProperty RowHeaderGridLinesBrushProperty;
        public static readonly DependencyProperty TopLeftHeaderGridLinesBrushProperty;
        public static readonly DependencyProperty BottomLeftHeaderGridLinesBrushProperty;
        public static readonly DependencyProperty ColumnHeaderStyleProperty;
        public static readonly DependencyProperty ColumnFooterStyleProperty;
        public static readonly DependencyProperty RowHeaderStyleProperty;
        public static readonly DependencyProperty TopLeftHeaderStyleProperty;
        public static readonly DependencyProperty BottomLeftHeaderStyleProperty;
        public static readonly DependencyProperty ColumnHeaderSelectedStyleProperty;
        public static readonly DependencyProperty ColumnFooterSelectedStyleProperty;
        public static readonly DependencyProperty RowHeaderSelectedStyleProperty;
        public static readonly DependencyProperty PopupStyleProperty;
        public static readonly DependencyProperty AllowResizingProperty;
        public static readonly DependencyProperty AllowDraggingProperty;
        public static readonly DependencyProperty AllowMergingProperty;
        public static readonly DependencyProperty AutoSizeModeProperty;
        public static readonly DependencyProperty FrozenRowsProperty;
        public static readonly DependencyProperty FrozenBottomRowsProperty;
        public static readonly DependencyProperty FrozenColumnsProperty;
        public static readonly DependencyProperty FrozenRightColumnsProperty;
        public static readonly DependencyProperty ColumnOptionsMenuVisibilityProperty;
        public static readonly DependencyProperty GroupHeaderConverterProperty;
        public static readonly DependencyProperty GroupHeaderFormatProperty;
        public static readonly DependencyProperty IsReadOnlyProperty;
        public static readonly DependencyProperty AllowSortingProperty;
        public static readonly DependencyProperty AllowFilteringProperty;
        public static readonly DependencyProperty AllowGroupingProperty;
        public static readonly DependencyProperty AllowDeletingProperty;
        public static readonly DependencyProperty ShowSortProperty;
        public static readonly DependencyProperty ShowFilterProperty;
        public static readonly DependencyProperty TreeIndentProperty;
        public static readonly DependencyProperty TreeColumnIndexProperty;
        public static readonly DependencyProperty TreeExpandModeProperty;
        public static readonly DependencyProperty TreeLinesModeProperty;
        public static readonly DependencyProperty TreeIndentModeProperty;
        public static readonly DependencyProperty TreeLinesBrushProperty;
        public static readonly DependencyProperty TreeLinesThicknessProperty;
        public static readonly DependencyProperty TreeLinesRadiusXProperty;
        public static readonly DependencyProperty TreeLinesRadiusYProperty;
        public static readonly DependencyProperty TreeLinesDashArrayProperty;
        public static readonly DependencyProperty RowBackgroundProperty;
        public static readonly DependencyProperty RowForegroundProperty;
        public static readonly DependencyProperty ColumnHeaderBackgroundProperty;
        public static readonly DependencyProperty ColumnHeaderForegroundProperty;
        public static readonly DependencyProperty ColumnHeaderFontSizeProperty;
        public static readonly DependencyProperty ColumnHeaderFontFamilyProperty;
        public static readonly DependencyProperty ColumnHeaderFontWeightProperty;
        public static readonly DependencyProperty ColumnHeaderFontStyleProperty;
        public static readonly DependencyProperty ColumnFooterBackgroundProperty;
        public static readonly DependencyProperty ColumnFooterForegroundProperty;
        public static readonly DependencyProperty ColumnFooterFontSizeProperty;
        public static readonly DependencyProperty ColumnFooterFontFamilyProperty;
        public static readonly DependencyProperty ColumnFooterFontWeightProperty;
        public static readonly DependencyProperty ColumnFooterFontStyleProperty;
        public static readonly DependencyProperty RowHeaderBackgroundProperty;
        public static readonly DependencyProperty RowHeaderForegroundProperty;
        public static readonly DependencyProperty RowHeaderFontSizeProperty;
        public static readonly DependencyProperty RowHeaderFontFamilyProperty;
        public static readonly DependencyProperty RowHeaderFontWeightProperty;
        public static readonly DependencyProperty RowHeaderFontStyleProperty;
        public static readonly DependencyProperty TopLeftHeaderBackgroundProperty;
        public static readonly DependencyProperty TopLeftHeaderForegroundProperty;
        public static readonly DependencyProperty BottomLeftHeaderBackgroundProperty;
        public static readonly DependencyProperty BottomLeftHeaderForegroundProperty;
        public static readonly DependencyProperty AlternatingRowBackgroundProperty;
        public static readonly DependencyProperty AlternatingRowForegroundProperty;
        public static readonly DependencyProperty GroupRowBackgroundProperty;
        public static readonly DependencyProperty GroupRowForegroundProperty;
        public static readonly DependencyProperty NewRowBackgroundProperty;
        public static readonly DependencyProperty NewRowForegroundProperty;
        public static readonly DependencyProperty SelectionBackgroundProperty;
        public static readonly DependencyProperty SelectionForegroundProperty;
        public static readonly DependencyProperty CursorBackgroundProperty;
        public static readonly DependencyProperty CursorForegroundProperty;
        public static readonly DependencyProperty EditorBackgroundProperty;
        public static readonly DependencyProperty EditorForegroundProperty;
        public static readonly DependencyProperty RowHeaderSelectedBackgroundProperty;
        public static readonly DependencyProperty ColumnHeaderSelectedBackgroundProperty;
        public static readonly DependencyProperty ColumnFooterSelectedBackgroundProperty;
        public static readonly DependencyProperty RowHeaderSelectedForegroundProperty;
        public static readonly DependencyProperty ColumnHeaderSelectedForegroundProperty;
        public static readonly DependencyProperty ColumnFooterSelectedForegroundProperty;
        public static readonly DependencyProperty RowStyleProperty;
        public static readonly DependencyProperty AlternatingRowStyleProperty;
        public static readonly DependencyProperty GroupRowStyleProperty;
        public static readonly DependencyProperty NewRowStyleProperty;
        public static readonly DependencyProperty ShowErrorsProperty;
        public static readonly DependencyProperty ErrorStyleProperty;
        public static readonly DependencyProperty RowErrorStyleProperty;
        public static readonly DependencyProperty RowHeaderErrorStyleProperty;
        public static readonly DependencyProperty ErrorIconTemplateProperty;
        public static readonly DependencyProperty ErrorToolTipStyleProperty;
        public static readonly DependencyProperty GroupRowFontSizeProperty;
        public static readonly DependencyProperty GroupRowFontFamilyProperty;
        public static readonly DependencyProperty GroupRowFontWeightProperty;
        public static readonly DependencyProperty GroupRowFontStyleProperty;
        public static readonly DependencyProperty DefaultGroupRowHeightProperty;
        public static readonly DependencyProperty ShowOutlineBarProperty;
        public static readonly DependencyProperty GroupRowPositionProperty;
        public static readonly DependencyProperty GroupSummariesPositionProperty;
        public static readonly DependencyProperty NewRowPositionProperty;
        public static readonly DependencyProperty NewRowPlaceholderProperty;
        public static readonly DependencyProperty SortAscendingIconTemplateProperty;
        public static readonly DependencyProperty SortDescendingIconTemplateProperty;
        public static readonly DependencyProperty SortIndeterminateIconTemplateProperty;
        public static readonly DependencyProperty SortIconPositionProperty;
        public static readonly DependencyProperty GroupExpandedIconTemplateProperty;
        public static readonly DependencyProperty GroupCollapsedIconTemplateProperty;
        public static readonly DependencyProperty EditIconTemplateProperty;
        public static readonly DependencyProperty NewRowIconTemplateProperty;
        public static readonly DependencyProperty FilterIconTemplateProperty;
        public static readonly DependencyProperty ColumnOptionsIconTemplateProperty;
        public static readonly DependencyProperty SummaryIconTemplateProperty;
        public static readonly DependencyProperty ShowSelectionMenuProperty;
        public static readonly DependencyProperty ClipboardCopyModeProperty;
        public static readonly DependencyProperty ScrollTipTemplateProperty;
        public static readonly DependencyProperty ShowDesignTimeDataProperty;
        public static readonly DependencyProperty SelectedItemProperty;
        public static readonly DependencyProperty SelectedIndexProperty;

        /// <summary>
        /// How the grid selects cells, rows or columns.
        /// </summary>
        public GridSelectionMode SelectionMode
        {
            get { return (GridSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// What the grid marks under the mouse.
        /// </summary>
        public GridMouseOverMode MouseOverMode
        {
            get { return (GridMouseOverMode)GetValue(MouseOverModeProperty); }
            set { SetValue(MouseOverModeProperty, value); }
        }

        /// <summary>
        /// Whether the grid makes a column for each property of its items.
        /// </summary>
        public bool AutoGenerateColumns
        {
            get { return (bool)GetValue(AutoGenerateColumnsProperty); }
            set { SetValue(AutoGenerateColumnsProperty, value); }
        }

        /// <summary>
        /// The largest width of a column; NaN for none.
        /// </summary>
        public double MaxColumnWidth
        {
            get { return (double)GetValue(MaxColumnWidthProperty); }
            set { SetValue(MaxColumnWidthProperty, value); }
        }

        /// <summary>
        /// The largest height of a row; NaN for none.
        /// </summary>
        public double MaxRowHeight
        {
            get { return (double)GetValue(MaxRowHeightProperty); }
            set { SetValue(MaxRowHeightProperty, value); }
        }

        /// <summary>
        /// The width of a column that sets none.
        /// </summary>
        public GridLength DefaultColumnWidth
        {
            get { return (GridLength)GetValue(DefaultColumnWidthProperty); }
            set { SetValue(DefaultColumnWidthProperty, value); }
        }

        /// <summary>
        /// The height of a row that sets none.
        /// </summary>
        public GridLength DefaultRowHeight
        {
            get { return (GridLength)GetValue(DefaultRowHeightProperty); }
            set { SetValue(DefaultRowHeightProperty, value); }
        }

        /// <summary>
        /// The height of a column header row that sets none.
        /// </summary>
        public GridLength DefaultColumnHeaderRowHeight
        {
            get { return (GridLength)GetValue(DefaultColumnHeaderRowHeightProperty); }
            set { SetValue(DefaultColumnHeaderRowHeightProperty, value); }
        }

        /// <summary>
        /// The width of a row header column that sets none.
        /// </summary>
        public GridLength DefaultRowHeaderColumnWidth
        {
            get { return (GridLength)GetValue(DefaultRowHeaderColumnWidthProperty); }
            set { SetValue(DefaultRowHeaderColumnWidthProperty, value); }
        }

        /// <summary>
        /// Which headers the grid shows.
        /// </summary>
        public GridHeadersVisibility HeadersVisibility
        {
            get { return (GridHeadersVisibility)GetValue(HeadersVisibilityProperty); }
            set { SetValue(HeadersVisibilityProperty, value); }
        }

        /// <summary>
        /// The grid lines of the column headers.
        /// </summary>
        public GridLinesVisibility ColumnHeaderGridLinesVisibility
        {
            get { return (GridLinesVisibility)GetValue(ColumnHeaderGridLinesVisibilityProperty); }
            set { SetValue(ColumnHeaderGridLinesVisibilityProperty, value); }
        }

        /// <summary>
        /// The grid lines of the column footers.
        /// </summary>
        public GridLinesVisibility ColumnFooterGridLinesVisibility
        {
            get { return (GridLinesVisibility)GetValue(ColumnFooterGridLinesVisibilityProperty); }
            set { SetValue(ColumnFooterGridLinesVisibilityProperty, value); }
        }

        /// <summary>
        /// The grid lines of the row headers.
        /// </summary>
        public GridLinesVisibility RowHeaderGridLinesVisibility
        {
            get { return (GridLinesVisibility)GetValue(RowHeaderGridLinesVisibilityProperty); }
            set { SetValue(RowHeaderGridLinesVisibilityProperty, value); }
        }

        /// <summary>
        /// The grid lines of the top-left corner.
        /// </summary>
        public GridLinesVisibility TopLeftHeaderGridLinesVisibility
        {
            get { return (GridLinesVisibility)GetValue(TopLeftHeaderGridLinesVisibilityProperty); }
            set { SetValue(TopLeftHeaderGridLinesVisibilityProperty, value); }
        }

        /// <summary>
        /// The grid lines of the bottom-left corner.
        /// </summary>
        public GridLinesVisibility BottomLeftHeaderGridLinesVisibility
        {
            get { return (GridLinesVisibility)GetValue(BottomLeftHeaderGridLinesVisibilityProperty); }
            set { SetValue(BottomLeftHeaderGridLinesVisibilityProperty, value); }
        }

        /// <summary>
        /// Freezes a brush that can be frozen, so the styles that hold it can be shared.
        /// </summary>
        private static void FreezeBrush(Brush brush)
        {
            if (brush != null && brush.CanFreeze && !brush.IsFrozen)
                brush.Freeze();
        }
    }
}
