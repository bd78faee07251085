/*
 * Registers the dependency properties of FlexGrid in one static constructor: selection and hover
 * modes, data source and column generation, sizing limits and defaults, headers and grid lines,
 * styles, frozen panes, grouping, tree layout, colors, fonts, icons and the selected item and
 * index. Each registration goes through DependencyPropertyEx.Register with the property name, a
 * default value, a slot for a changing callback, a changed callback, an optional validation
 * function and a final flag. Most changed callbacks forward to a parameterless On...Changed method
 * on the grid, or to Refresh or InvalidateAllCells. A few callbacks are empty. Three plain static
 * fields are assigned first because later registrations read them as defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.Input;
using System.Windows.Media.Animation;
using C1.WPF.GridControl;
using System.Windows.Markup;

namespace C1.WPF.Grid
{
    /// <summary>
    /// <para>Represents a C1FlexGrid control, which can be bound to a data table.</para>
    /// </summary>
    public partial class FlexGrid : C1GridControl, C1.WPF.Core.IAutomationProperties, IGridPrintFactory
    {

        /// <summary>
        /// Runs once, before the first FlexGrid is built or a static member is used, so every
        /// ...Property field is set before any instance reads or writes a property. The body runs
        /// top to bottom, so a static value used as a default must be assigned above the
        /// registration that reads it.
        /// </summary>
        static FlexGrid()
        {
            // TreeIndentProperty, further down, takes this value as its default, so it has to be
            // set before that call. Being a double, it is passed by value when that registration
            // runs.
            DefaultTreeIndent = 23d;
            // GroupRowStyleProperty uses this field as its default. It must therefore be assigned
            // before that registration. With null, GroupRowStyle starts unset like the other row
            // styles.
            DEFAULT_GROUP_ROW_STYLE = null;
            // Accepts a string made of segments, each holding one tag between text that has no
            // braces. The tag is {name}, {value}, {level} or {count}, optionally followed by a
            // colon and word characters; the groups 'name' and 'format' capture the parts. The
            // default "{value} ({count:n0} items)" splits into "{value} (" and "{count:n0}
            // items)". Any other tag such as {other} fails. A format like ":#,0" also fails,
            // because # and , are not word characters. An empty string matches with zero segments,
            // while plain text with no tag does not match.
            GROUP_HEADER_REGEX = new Regex("^([^\\{^\\}]*(?<tag>{(?<name>name|value|level|count)(?<format>:\\w*)?\\})[^\\{^\\}]*)*$");

            // override owner's metadata
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FlexGrid), new FrameworkPropertyMetadata(typeof(FlexGrid)));
            // select row selection mode, row mouse-over mode:
            SelectionModeProperty = DependencyPropertyEx.Register<FlexGrid, GridSelectionMode>(
                nameof(SelectionMode), GridSelectionMode.Row,
                null, (c, o, n) => { c.OnSelectionModeChanged(); }, null, false);
            // Hover highlighting defaults to Selection, next to the Row default of SelectionMode
            // above. The lambda drops its old and new values, so OnMouseOverModeChanged must read
            // the current value from the grid itself.
            MouseOverModeProperty = DependencyPropertyEx.Register<FlexGrid, GridMouseOverMode>(nameof(MouseOverMode), GridMouseOverMode.Selection, null, (c, o, n) => { c.OnMouseOverModeChanged(); }, null, false);

            // enable auto generate columns:
            ItemsSourceProperty = DependencyPropertyEx.Register<FlexGrid, IEnumerable>(nameof(ItemsSource), null
                , (c, o, n) => { c.OnItemsSourceChanging(o, n); }
                , (c, o, n) => { c.OnItemsSourceChanged(o, n); }, null, false);
            // ItemsSource, just above, fills both callback slots and hands the old and new sources
            // to OnItemsSourceChanging and OnItemsSourceChanged. Columns are generated by default
            // because this flag starts at true.
            AutoGenerateColumnsProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(AutoGenerateColumns), true
                , null, (c, o, n) => { c.OnAutoGenerateColumnsChanged(); }, null, false);

            // tree support
            ChildItemsPathProperty = DependencyPropertyEx.Register<FlexGrid, string>(nameof(ChildItemsPath), null, 
                null, (c, o, n) => { c.OnChildItemsPathChanged(); }, null, false);

            // column properties:
            MinColumnWidthProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(MinColumnWidth), 0
                , null, (c, o, n) => { c.OnMinColumnWidthChanged(); }, null, false);
            // MinColumnWidth at 0 and this maximum at positive infinity leave widths unbounded
            // until set. Neither call passes a validation function, and both handlers take no
            // arguments.
            MaxColumnWidthProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(MaxColumnWidth), double.PositiveInfinity
                , null, (c, o, n) => { c.OnMaxColumnWidthChanged(); }, null, false);
            // Row height limits follow the same pattern as the column limits: 0 as the minimum,
            // and the maximum below at positive infinity.
            MinRowHeightProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(MinRowHeight), 0
                , null, (c, o, n) => { c.OnMinRowHeightChanged(); }, null, false);
            MaxRowHeightProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(MaxRowHeight), double.PositiveInfinity
                , null, (c, o, n) => { c.OnMaxRowHeightChanged(); }, null, false);
            // new GridLength(double) builds an absolute pixel length, so this default is a fixed
            // width rather than Auto or star. GridColumn.DEFAULT_COLUMN_WIDTH is read once, when
            // this line runs.
            DefaultColumnWidthProperty = DependencyPropertyEx.Register<FlexGrid, GridLength>(nameof(DefaultColumnWidth), new GridLength(GridColumn.DEFAULT_COLUMN_WIDTH)
                , null, (c, o, n) => { c.OnDefaultColumnWidthChanged(); }, null, false);
            // Data rows, the column header row and the row header column below all start at 35
            // pixels. DefaultGroupRowHeight later uses the same 35.
            DefaultRowHeightProperty = DependencyPropertyEx.Register<FlexGrid, GridLength>(nameof(DefaultRowHeight), new GridLength(35)
                , null, (c, o, n) => { c.OnDefaultRowHeightChanged(); }, null, false);
            DefaultColumnHeaderRowHeightProperty = DependencyPropertyEx.Register<FlexGrid, GridLength>(nameof(DefaultColumnHeaderRowHeight), new GridLength(35)
                 , null, (c, o, n) => { c.OnDefaultColumnHeaderRowHeightChanged(); }, null, false);
            // Unlike the three lengths above, which are built the same way, this registration's
            // own handler, OnDefaultRowHeaderColumnWidthChanged, is what reacts to a change of the
            // row header column width.
            DefaultRowHeaderColumnWidthProperty = DependencyPropertyEx.Register<FlexGrid, GridLength>(nameof(DefaultRowHeaderColumnWidth), new GridLength(35),
                 null, (c, o, n) => { c.OnDefaultRowHeaderColumnWidthChanged(); }, null, false);

            // headers:
            HeadersVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridHeadersVisibility>(nameof(HeadersVisibility), GridHeadersVisibility.Column
                , (c, o, n) => { c.OnHeadersVisibilityChanging(); }
                , (c, o, n) => { c.OnHeadersVisibilityChanged(); }, null, false);
            // grid lines visibility, brush:
            ColumnHeaderGridLinesVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridLinesVisibility>(nameof(ColumnHeaderGridLinesVisibility), GridLinesVisibility.Vertical
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // HeadersVisibility, above, starts with column headers only and, like ItemsSource,
            // fills both callback slots. The five grid line visibility properties default to
            // Vertical and the five brush properties to null. All ten share Refresh as their
            // callback instead of a handler of their own.
            ColumnFooterGridLinesVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridLinesVisibility>(nameof(ColumnFooterGridLinesVisibility), GridLinesVisibility.Vertical
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            RowHeaderGridLinesVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridLinesVisibility>(nameof(RowHeaderGridLinesVisibility), GridLinesVisibility.Vertical
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            TopLeftHeaderGridLinesVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridLinesVisibility>(nameof(TopLeftHeaderGridLinesVisibility), GridLinesVisibility.Vertical
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            BottomLeftHeaderGridLinesVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridLinesVisibility>(nameof(BottomLeftHeaderGridLinesVisibility), GridLinesVisibility.Vertical
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // With a null default, no header grid line brush is set on the grid until one is
            // assigned. Refresh runs on every change, including a reset back to null.
            ColumnHeaderGridLinesBrushProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnHeaderGridLinesBrush), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            ColumnFooterGridLinesBrushProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnFooterGridLinesBrush), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            RowHeaderGridLinesBrushProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowHeaderGridLinesBrush), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            TopLeftHeaderGridLinesBrushProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(TopLeftHeaderGridLinesBrush), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            BottomLeftHeaderGridLinesBrushProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(BottomLeftHeaderGridLinesBrush), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);

            // styles:
            ColumnHeaderStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(ColumnHeaderStyle), null, null, (c, o, n) => { c.OnColumnHeaderStyleChanged(); }, null, false);
            // Each header and footer style has its own On...StyleChanged handler and a null
            // default, so a style applies only after one is assigned.
            ColumnFooterStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(ColumnFooterStyle), null, null, (c, o, n) => { c.OnColumnFooterStyleChanged(); }, null, false);
            RowHeaderStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(RowHeaderStyle), null, null, (c, o, n) => { c.OnRowHeaderStyleChanged(); }, null, false);
            TopLeftHeaderStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(TopLeftHeaderStyle), null, null, (c, o, n) => { c.OnTopLeftHeaderStyleChanged(); }, null, false);
            BottomLeftHeaderStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(BottomLeftHeaderStyle), null, null, (c, o, n) => { c.OnBottomLeftHeaderStyleChanged(); }, null, false);
            // Styles for selected headers and footers are registered apart from the plain styles
            // above. Each has a handler of its own, so switching one does not go through the
            // handler for the matching unselected style.
            ColumnHeaderSelectedStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(ColumnHeaderSelectedStyle), null, null, (c, o, n) => { c.OnColumnHeaderSelectedStyleChanged(); }, null, false);
            ColumnFooterSelectedStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(ColumnFooterSelectedStyle), null, null, (c, o, n) => { c.OnColumnFooterSelectedStyleChanged(); }, null, false);
            RowHeaderSelectedStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(RowHeaderSelectedStyle), null, null, (c, o, n) => { c.OnRowHeaderSelectedStyleChanged(); }, null, false);
            // PopupStyle is stored with an empty callback, so setting it does no work at the
            // moment it changes.
            PopupStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(PopupStyle), null, null, (c, o, n) => { }, null, false);

            // AllowResizing starts at Columns and has an empty callback, so a change takes effect
            // only where the value is read. AllowDragging below also starts at Columns but calls
            // Refresh.
            AllowResizingProperty = DependencyPropertyEx.Register<FlexGrid, GridAllowResizing>(nameof(AllowResizing), GridAllowResizing.Columns
                , null, (c, o, n) => { }, null, false);
            AllowDraggingProperty = DependencyPropertyEx.Register<FlexGrid, GridAllowDragging>(nameof(AllowDragging), GridAllowDragging.Columns
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // Cell merging is off by default. A change goes to OnAllowMergingChanged, which takes
            // no arguments.
            AllowMergingProperty = DependencyPropertyEx.Register<FlexGrid, GridAllowMerging>(nameof(AllowMerging), GridAllowMerging.None
                , null, (c, o, n) => { c.OnAllowMergingChanged(); }, null, false);
            // auto size mode:
            AutoSizeModeProperty = DependencyPropertyEx.Register<FlexGrid, GridAutoSizeMode>(nameof(AutoSizeMode), GridAutoSizeMode.Both
                , null, (c, o, n) => { c.OnAutoSizeModeChanged(); }, null, false);
            // frozen panes:
            FrozenRowsProperty = DependencyPropertyEx.Register<FlexGrid, int>(nameof(FrozenRows), 0
                , null, (c, o, n) => { c.OnFrozenRowsChanged(); }, null, false);
            // All four frozen counts default to 0, so nothing is frozen at first. They are plain
            // ints with no validation function, and each has its own handler.
            FrozenBottomRowsProperty = DependencyPropertyEx.Register<FlexGrid, int>(nameof(FrozenBottomRows), 0
                , null, (c, o, n) => { c.OnFrozenBottomRowsChanged(); }, null, false);
            FrozenColumnsProperty = DependencyPropertyEx.Register<FlexGrid, int>(nameof(FrozenColumns), 0
                , null, (c, o, n) => { c.OnFrozenColumnsChanged(); }, null, false);
            FrozenRightColumnsProperty = DependencyPropertyEx.Register<FlexGrid, int>(nameof(FrozenRightColumns), 0
                , null, (c, o, n) => { c.OnFrozenRightColumnsChanged(); }, null, false);

            // column options button
            ColumnOptionsMenuVisibilityProperty = DependencyPropertyEx.Register<FlexGrid, GridColumnOptionsMenuVisibility?>(nameof(ColumnOptionsMenuVisibility), null
                , null, (c, o, n) => { c.OnColumnOptionsMenuVisibilityChanged(); }, null, false);

            // group rows:
            GroupHeaderConverterProperty = DependencyPropertyEx.Register<FlexGrid, IValueConverter>(nameof(GroupHeaderConverter), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // ColumnOptionsMenuVisibility, above, is a nullable enum that starts at null, which
            // keeps "not set" apart from every enum value. This format is one of the few
            // registrations here that passes a validation function, OnValidateGroupHeaderFormat,
            // as the validation argument. The default's two tags, {value} and {count:n0}, fit the
            // pattern assigned to GROUP_HEADER_REGEX.
            GroupHeaderFormatProperty = DependencyPropertyEx.Register<FlexGrid, string>(nameof(GroupHeaderFormat), "{value} ({count:n0} items)"
                , null, (c, o, n) => { c.Refresh(); }
                , new Func<string, bool>(OnValidateGroupHeaderFormat), false);


            // The grid starts editable. OnIsReadOnlyChanged is called without the old or new
            // value.
            IsReadOnlyProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(IsReadOnly), false
                , null, (c, o, n) => { c.OnIsReadOnlyChanged(); }, null, false);
            // The four Allow flags from here on default to true and have empty callbacks, so
            // toggling them starts no work when they change. ShowSort and ShowFilter, further
            // down, call Refresh instead.
            AllowSortingProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(AllowSorting), true
                , null, (c, o, n) => { }, null, false);
            AllowFilteringProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(AllowFiltering), true
                , null, (c, o, n) => { }, null, false);
            AllowGroupingProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(AllowGrouping), true
                , null, (c, o, n) => { }, null, false);
            AllowDeletingProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(AllowDeleting), true
                , null, (c, o, n) => { }, null, false);
            // ShowSort and ShowFilter both start at true and refresh the grid on every change.
            ShowSortProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(ShowSort), true
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            ShowFilterProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(ShowFilter), true
                , null, (c, o, n) => { c.Refresh(); }, null, false);

            // tree layout:
            TreeIndentProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(TreeIndent), DefaultTreeIndent
                , null, (c, o, n) => { c.OnTreeIndentChanged(); }, null, false);
            // In the tree group, TreeColumnIndex is the only handler here that receives both the
            // old and the new index. The tree column starts at index 0.
            TreeColumnIndexProperty = DependencyPropertyEx.Register<FlexGrid, int>(nameof(TreeColumnIndex), 0
                , null, (c, o, n) => { c.OnTreeColumnIndexChanged(o, n); }, null, false);
            // Tree nodes default to OnDemand expansion, and tree lines to None, on the next
            // registration.
            TreeExpandModeProperty = DependencyPropertyEx.Register<FlexGrid, GridTreeExpandMode>(nameof(TreeExpandMode), GridTreeExpandMode.OnDemand
                , null, (c, o, n) => { c.OnTreeExpandModeChanged(); }, null, false);
            TreeLinesModeProperty = DependencyPropertyEx.Register<FlexGrid, GridTreeLinesMode>(nameof(TreeLinesMode), GridTreeLinesMode.None
                , null, (c, o, n) => { c.OnTreeLinesModeChanged(); }, null, false);
            // The indent mode defaults to ToggleCells. Its handler, like the others in this group
            // apart from TreeColumnIndex, takes no arguments.
            TreeIndentModeProperty = DependencyPropertyEx.Register<FlexGrid, GridTreeIndentMode>(nameof(TreeIndentMode), GridTreeIndentMode.ToggleCells
                , null, (c, o, n) => { c.OnTreeIndentModeChanged(); }, null, false);
            // The tree line appearance properties from here on call InvalidateAllCells rather than
            // Refresh or a handler of their own.
            TreeLinesBrushProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(TreeLinesBrush), null
                , null, (c, o, n) => { c.InvalidateAllCells(); }, null, false);
            TreeLinesThicknessProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(TreeLinesThickness), 1
                , null, (c, o, n) => { c.InvalidateAllCells(); }, null, false);
            // Both radii start at 4 and share the validation function OnValidateTreeLinesRadius,
            // so X and Y pass the same check.
            TreeLinesRadiusXProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(TreeLinesRadiusX), 4
                , null, (c, o, n) => { c.InvalidateAllCells(); }, new Func<double, bool>(OnValidateTreeLinesRadius), false);
            TreeLinesRadiusYProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(TreeLinesRadiusY), 4
                , null, (c, o, n) => { c.InvalidateAllCells(); }, new Func<double, bool>(OnValidateTreeLinesRadius), false);
            // The dash array is an IEnumerable<double> defaulting to null. Like the brush and
            // thickness above, changing it invalidates all cells.
            TreeLinesDashArrayProperty = DependencyPropertyEx.Register<FlexGrid, IEnumerable<double>>(nameof(TreeLinesDashArray), null
                , null, (c, o, n) => { c.InvalidateAllCells(); }, null, false);

            // colors:
            RowBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowBackground), null, null, (c, o, n) => { c.OnRowBackgroundChanged(); }, null, false);
            // Row and header colors default to null brushes. Each color has its own changed
            // handler instead of the shared Refresh.
            RowForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowForeground), null, null, (c, o, n) => { c.OnRowForegroundChanged(); }, null, false);
            ColumnHeaderBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnHeaderBackground), null, null, (c, o, n) => { c.OnColumnHeaderBackgroundChanged(); }, null, false);
            ColumnHeaderForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnHeaderForeground), null, null, (c, o, n) => { c.OnColumnHeaderForegroundChanged(); }, null, false);
            // Font size defaults to NaN, and the inline validator accepts NaN or any value above
            // zero. Tracing it: 12 passes, 0 and -1 fail, and NaN passes through the first test,
            // which keeps "no size set" apart from every real size.
            ColumnHeaderFontSizeProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(ColumnHeaderFontSize), double.NaN
                , null, (c, o, n) => { c.OnColumnHeaderFontChanged(); }, d => double.IsNaN(d) || d > 0, false);
            ColumnHeaderFontFamilyProperty = DependencyPropertyEx.Register<FlexGrid, FontFamily>(nameof(ColumnHeaderFontFamily), null
                , null, (c, o, n) => { c.OnColumnHeaderFontChanged(); }, null, false);
            // Weight and style default to Normal. All four column header font properties share
            // OnColumnHeaderFontChanged.
            ColumnHeaderFontWeightProperty = DependencyPropertyEx.Register<FlexGrid, FontWeight>(nameof(ColumnHeaderFontWeight), FontWeights.Normal
                , null, (c, o, n) => { c.OnColumnHeaderFontChanged(); }
                , null, false);
            ColumnHeaderFontStyleProperty = DependencyPropertyEx.Register<FlexGrid, FontStyle>(nameof(ColumnHeaderFontStyle), FontStyles.Normal
                , null, (c, o, n) => { c.OnColumnHeaderFontChanged(); }
                , null, false);
            ColumnFooterBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnFooterBackground), null, null, (c, o, n) => { c.OnColumnFooterBackgroundChanged(); }, null, false);
            ColumnFooterForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnFooterForeground), null, null, (c, o, n) => { c.OnColumnFooterForegroundChanged(); }, null, false);
            // Footer fonts mirror the column header fonts: a NaN size with the same
            // NaN-or-positive check, and one shared OnColumnFooterFontChanged handler.
            ColumnFooterFontSizeProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(ColumnFooterFontSize), double.NaN
                , null, (c, o, n) => { c.OnColumnFooterFontChanged(); }, d => double.IsNaN(d) || d > 0, false);
            ColumnFooterFontFamilyProperty = DependencyPropertyEx.Register<FlexGrid, FontFamily>(nameof(ColumnFooterFontFamily), null
                , null, (c, o, n) => { c.OnColumnFooterFontChanged(); }, null, false);
            ColumnFooterFontWeightProperty = DependencyPropertyEx.Register<FlexGrid, FontWeight>(nameof(ColumnFooterFontWeight), FontWeights.Normal
                , null, (c, o, n) => { c.OnColumnFooterFontChanged(); }
                , null, false);
            ColumnFooterFontStyleProperty = DependencyPropertyEx.Register<FlexGrid, FontStyle>(nameof(ColumnFooterFontStyle), FontStyles.Normal
                , null, (c, o, n) => { c.OnColumnFooterFontChanged(); }
                , null, false);
            RowHeaderBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowHeaderBackground), null, null, (c, o, n) => { c.OnRowHeaderBackgroundChanged(); }, null, false);
            RowHeaderForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowHeaderForeground), null, null, (c, o, n) => { c.OnRowHeaderForegroundChanged(); }, null, false);
            // Row header fonts use the same NaN-or-positive size check and share
            // OnRowHeaderFontChanged.
            RowHeaderFontSizeProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(RowHeaderFontSize), double.NaN
                , null, (c, o, n) => { c.OnRowHeaderFontChanged(); }, d => double.IsNaN(d) || d > 0, false);
            RowHeaderFontFamilyProperty = DependencyPropertyEx.Register<FlexGrid, FontFamily>(nameof(RowHeaderFontFamily), null
                , null, (c, o, n) => { c.OnRowHeaderFontChanged(); }, null, false);
            RowHeaderFontWeightProperty = DependencyPropertyEx.Register<FlexGrid, FontWeight>(nameof(RowHeaderFontWeight), FontWeights.Normal
                , null, (c, o, n) => { c.OnRowHeaderFontChanged(); }
                , null, false);
            RowHeaderFontStyleProperty = DependencyPropertyEx.Register<FlexGrid, FontStyle>(nameof(RowHeaderFontStyle), FontStyles.Normal
                , null, (c, o, n) => { c.OnRowHeaderFontChanged(); }
                , null, false);
            // The corner headers, top left and bottom left, have only background and foreground
            // brushes here, each with its own handler.
            TopLeftHeaderBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(TopLeftHeaderBackground), null, null, (c, o, n) => { c.OnTopLeftHeaderBackgroundChanged(); }, null, false);
            TopLeftHeaderForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(TopLeftHeaderForeground), null, null, (c, o, n) => { c.OnTopLeftHeaderForegroundChanged(); }, null, false);
            BottomLeftHeaderBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(BottomLeftHeaderBackground), null, null, (c, o, n) => { c.OnBottomLeftHeaderBackgroundChanged(); }, null, false);
            BottomLeftHeaderForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(BottomLeftHeaderForeground), null, null, (c, o, n) => { c.OnBottomLeftHeaderForegroundChanged(); }, null, false);
            // Alternating, group and new rows have separate background and foreground brushes, all
            // null by default.
            AlternatingRowBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(AlternatingRowBackground), null, null, (c, o, n) => { c.OnAlternatingRowBackgroundChanged(); }, null, false);
            AlternatingRowForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(AlternatingRowForeground), null, null, (c, o, n) => { c.OnAlternatingRowForegroundChanged(); }, null, false);
            GroupRowBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(GroupRowBackground), null, null, (c, o, n) => { c.OnGroupRowBackgroundChanged(); }, null, false);
            GroupRowForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(GroupRowForeground), null, null, (c, o, n) => { c.OnGroupRowForegroundChanged(); }, null, false);
            NewRowBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(NewRowBackground), null, null, (c, o, n) => { c.OnNewRowBackgroundChanged(); }, null, false);
            NewRowForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(NewRowForeground), null, null, (c, o, n) => { c.OnNewRowForegroundChanged(); }, null, false);
            // The selection and cursor brushes start at null and are handled apart from the row
            // brushes.
            SelectionBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(SelectionBackground), null, null, (c, o, n) => { c.OnSelectionBackgroundChanged(); }, null, false);
            SelectionForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(SelectionForeground), null, null, (c, o, n) => { c.OnSelectionForegroundChanged(); }, null, false);
            CursorBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(CursorBackground), null, null, (c, o, n) => { c.OnCursorBackgroundChanged(); }, null, false);
            CursorForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(CursorForeground), null, null, (c, o, n) => { c.OnCursorForegroundChanged(); }, null, false);
            // The editor brushes have empty callbacks, so a new value is only stored, with no
            // handler running at the time.
            EditorBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(EditorBackground), null, null, (c, o, n) => { }, null, false);
            EditorForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(EditorForeground), null, null, (c, o, n) => { }, null, false);
            // The selected header and footer backgrounds and foregrounds each call a handler of
            // their own.
            RowHeaderSelectedBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowHeaderSelectedBackground), null, null, (c, o, n) => { c.OnRowHeaderSelectedBackgroundChanged(); }, null, false);
            ColumnHeaderSelectedBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnHeaderSelectedBackground), null, null, (c, o, n) => { c.OnColumnHeaderSelectedBackgroundChanged(); }, null, false);
            ColumnFooterSelectedBackgroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnFooterSelectedBackground), null, null, (c, o, n) => { c.OnColumnFooterSelectedBackgroundChanged(); }, null, false);
            RowHeaderSelectedForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(RowHeaderSelectedForeground), null, null, (c, o, n) => { c.OnRowHeaderSelectedForegroundChanged(); }, null, false);
            ColumnHeaderSelectedForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnHeaderSelectedForeground), null, null, (c, o, n) => { c.OnColumnHeaderSelectedForegroundChanged(); }, null, false);
            ColumnFooterSelectedForegroundProperty = DependencyPropertyEx.Register<FlexGrid, Brush>(nameof(ColumnFooterSelectedForeground), null, null, (c, o, n) => { c.OnColumnFooterSelectedForegroundChanged(); }, null, false);

            // row styles:
            RowStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(RowStyle), null, null, (c, o, n) => { c.OnRowStyleChanged(); }, null, false);
            AlternatingRowStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(AlternatingRowStyle), null, null, (c, o, n) => { c.OnAlternatingRowStyleChanged(); }, null, false);
            // The default is the static field assigned near the top of this constructor, so
            // GroupRowStyle starts with whatever value that field held when this line ran.
            GroupRowStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(GroupRowStyle), DEFAULT_GROUP_ROW_STYLE, null, (c, o, n) => { c.OnGroupRowStyleChanged(); }, null, false);
            NewRowStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(NewRowStyle), null, null, (c, o, n) => { c.OnNewRowStyleChanged(); }, null, false);

            // error styles:
            ShowErrorsProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(ShowErrors), true, null, (c, o, n) => { c.Refresh(); }, null, false);
            // ShowErrors, above, defaults to true and calls Refresh. ErrorStyle and the two styles
            // after it have their own handlers.
            ErrorStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(ErrorStyle), null, null, (c, o, n) => { c.OnErrorStyleChanged(); }, null, false);
            RowErrorStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(RowErrorStyle), null, null, (c, o, n) => { c.OnRowErrorStyleChanged(); }, null, false);
            RowHeaderErrorStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(RowHeaderErrorStyle), null, null, (c, o, n) => { c.OnRowHeaderErrorStyleChanged(); }, null, false);
            // The error icon defaults to AlertCircle. The icon and the tooltip style below both
            // call Refresh.
            ErrorIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(ErrorIconTemplate), C1.WPF.Core.C1IconTemplate.AlertCircle, null, (c, o, n) => { c.Refresh(); }, null, false);
            ErrorToolTipStyleProperty = DependencyPropertyEx.Register<FlexGrid, Style>(nameof(ErrorToolTipStyle), null, null, (c, o, n) => { c.Refresh(); }, null, false);

            // group row style:
            GroupRowFontSizeProperty = DependencyPropertyEx.Register<FlexGrid, double>(nameof(GroupRowFontSize), double.NaN
                , null, (c, o, n) => { c.Refresh(); }, d => double.IsNaN(d) || d > 0, false);
            // Group row fonts call Refresh, not a dedicated font handler as the header and footer
            // fonts do. GroupRowFontSize, above, uses the same NaN-or-positive check.
            GroupRowFontFamilyProperty = DependencyPropertyEx.Register<FlexGrid, FontFamily>(nameof(GroupRowFontFamily), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            GroupRowFontWeightProperty = DependencyPropertyEx.Register<FlexGrid, FontWeight>(nameof(GroupRowFontWeight), FontWeights.Normal
                , null, (c, o, n) => { c.Refresh(); }
                , null, false);
            GroupRowFontStyleProperty = DependencyPropertyEx.Register<FlexGrid, FontStyle>(nameof(GroupRowFontStyle), FontStyles.Normal
                , null, (c, o, n) => { c.Refresh(); }
                , null, false);
            // Group rows start at the same 35 pixel height as data rows. The outline bar below is
            // off by default.
            DefaultGroupRowHeightProperty = DependencyPropertyEx.Register<FlexGrid, GridLength>(nameof(DefaultGroupRowHeight), new GridLength(35)
                , null, (c, o, n) => { c.OnDefaultGroupRowHeightChanged(); }, null, false);
            ShowOutlineBarProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(ShowOutlineBar), false
                , null, (c, o, n) => { c.Refresh(); }, null, false);

            // Group rows default to AboveData and group summaries to Group. Each has its own
            // handler.
            GroupRowPositionProperty = DependencyPropertyEx.Register<FlexGrid, GridGroupRowPosition>(nameof(GroupRowPosition), GridGroupRowPosition.AboveData
                , null, (c, o, n) => { c.OnGroupRowPositionChanged(); }, null, false);
            GroupSummariesPositionProperty = DependencyPropertyEx.Register<FlexGrid, GridGroupSummariesPosition>(nameof(GroupSummariesPosition), GridGroupSummariesPosition.Group
                , null, (c, o, n) => { c.OnGroupSummariesPositionChanged(); }, null, false);
            // No new-row line appears by default, since the position is None. The placeholder text
            // below starts at null.
            NewRowPositionProperty = DependencyPropertyEx.Register<FlexGrid, GridNewRowPosition>(nameof(NewRowPosition), GridNewRowPosition.None
                , null, (c, o, n) => { c.OnNewRowPositionChanged(); }, null, false);
            NewRowPlaceholderProperty = DependencyPropertyEx.Register<FlexGrid, string>(nameof(NewRowPlaceholder), null
                , null, (c, o, n) => { c.OnNewRowPlaceholderChanged(); }, null, false);
            // sorting:
            SortAscendingIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(SortAscendingIconTemplate), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // The ascending sort icon, above, and this descending one both default to null and
            // call Refresh, and so does the indeterminate one.
            SortDescendingIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(SortDescendingIconTemplate), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            SortIndeterminateIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(SortIndeterminateIconTemplate), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            SortIconPositionProperty = DependencyPropertyEx.Register<FlexGrid, GridSortIconPosition>(nameof(SortIconPosition), GridSortIconPosition.Inline
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // The expanded group icon defaults to ChevronDown, while the collapsed icon on the
            // next registration defaults to null.
            GroupExpandedIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(GroupExpandedIconTemplate), C1.WPF.Core.C1IconTemplate.ChevronDown
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            GroupCollapsedIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(GroupCollapsedIconTemplate), null
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // The edit, new-row, filter, column options and summary icons each get a built-in icon
            // template as their default and call Refresh.
            EditIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(EditIconTemplate), C1.WPF.Core.C1IconTemplate.Edit
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            NewRowIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(NewRowIconTemplate), C1.WPF.Core.C1IconTemplate.Asterisk
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            FilterIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(FilterIconTemplate), C1.WPF.Core.C1IconTemplate.Filter
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            ColumnOptionsIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(ColumnOptionsIconTemplate), C1.WPF.Core.C1IconTemplate.ThreeDotsHorizontal
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            SummaryIconTemplateProperty = DependencyPropertyEx.Register<FlexGrid, C1IconTemplate>(nameof(SummaryIconTemplate), C1.WPF.Core.C1IconTemplate.Function
                , null, (c, o, n) => { c.Refresh(); }, null, false);
            // ShowSelectionMenu, ClipboardCopyMode, ScrollTipTemplate and ShowDesignTimeData all
            // have empty callbacks, so they act only where they are read.
            ShowSelectionMenuProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(ShowSelectionMenu), true
                , null, (c, o, n) => { }, null, false);
            ClipboardCopyModeProperty = DependencyPropertyEx.Register<FlexGrid, GridClipboardCopyMode>(nameof(ClipboardCopyMode), GridClipboardCopyMode.Default
                , null, (c, o, n) => { }, null, false);
            ScrollTipTemplateProperty = DependencyPropertyEx.Register<FlexGrid, DataTemplate>(nameof(ScrollTipTemplate), null
                , null, (c, o, n) => { }, null, false);
            ShowDesignTimeDataProperty = DependencyPropertyEx.Register<FlexGrid, bool>(nameof(ShowDesignTimeData), true
                , null, (c, o, n) => { }, null, false);
            // selected item, index:
            SelectedItemProperty = DependencyPropertyEx.Register<FlexGrid, object>(nameof(SelectedItem), null
                , null, (c, o, n) => { c.OnSelectedItemChanged(); }, null, true);
            // SelectedIndex starts at -1 and SelectedItem at null, so no row is selected at first.
            // These two are the only registrations in this constructor whose last argument is
            // true; every other call passes false.
            SelectedIndexProperty = DependencyPropertyEx.Register<FlexGrid, int>(nameof(SelectedIndex), -1,
                null, (c, o, n) => {  c.OnSelectedIndexChanged(); }, null, true);

        }

        
    }
}
