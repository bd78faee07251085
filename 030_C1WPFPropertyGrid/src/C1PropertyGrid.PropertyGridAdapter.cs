/*
 * Maps the property grid's groups, either as one flat list or split into categories, onto the rows
 * and columns of a C1GridControl. In categorized mode each category takes one header row followed
 * by one row per group. Every row lookup therefore walks the categories and subtracts each
 * category's Count; without categories a row index is simply a group index. Column 0 shows the
 * label, column 1 an editor chosen per property, and column 2 a reset button, present only while
 * ActualShowResetButton is true. Cells are created by kind, then bound and unbound in pairs that
 * attach and detach event handlers, and editor and button events go back into the owning
 * C1PropertyGrid. The notification helpers at the end let the owner report changed rows and
 * columns to the grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.Grid;
using C1.WPF.Input;

namespace C1.WPF.PropertyGrid
{
    partial class C1PropertyGrid
    {
        /// <summary>
        /// Keeps no row state of its own: every answer is recomputed from the owner's _categories
        /// and _groups, which the owner rebuilds between its BeforeResetRows and AfterResetRows
        /// calls.
        /// </summary>
        internal class PropertyGridAdapter : GridControlAdapter
        {
            /// <summary>
            /// The owning control; category, group, width, style and editor data are all read
            /// through it.
            /// </summary>
            private C1PropertyGrid _propertyGrid;

            public PropertyGridAdapter(C1PropertyGrid propertyGrid)
            {
                _propertyGrid = propertyGrid;
            }

            /// <summary>
            /// Provide access to underling PropertyGrid's categories.
            /// </summary>
            public PropertyGridCategory[] Categories
            {
                get
                {
                    return _propertyGrid._categories;
                }
            }

            public IDataCollection<PropertyGroup> Groups
            {
                get
                {
                    return _propertyGrid._groups;
                }
            }

            /// <summary>
            /// Returns true only for a category header row. Each category covers Count rows with
            /// its header first, so the loop reports a header when the remaining index reaches 0.
            /// Example with Counts 3 and 4: row 3 becomes 0 in the second category and returns it;
            /// row 4 becomes 1 there and stops with false. Without categories no row is a header.
            /// </summary>
            internal bool IsCategory(int row, out PropertyGridCategory category)
            {
                // Iterate over categories and check if row indicated by index argument
                // represents a category.
                if (Categories != null)
                {
                    foreach (PropertyGridCategory c in Categories)
                    {
                        if (row == 0)
                        {
                            category = c;
                            return true;
                        }
                        int categoryCount = c.Count;
                        if (row < categoryCount)
                        {
                            // The row lies among this category's group rows, so it is not a header
                            // and later categories cannot match.
                            break;
                        }
                        row -= categoryCount;
                    }
                }

                category = null;
                return false;
            }

            /// <summary>
            /// Return the property grid group for the given row in the grid.
            /// </summary>
            /// <param name="row"></param>
            /// <returns></returns>
            internal PropertyGroup GetPropertyGroup(int row)
            {
                // Without categories the row is a direct index into Groups. With categories,
                // offset 0 inside a category is its header and yields null, and offset k from 1 to
                // Count-1 yields Groups[k-1], so Count is read as header plus groups. Example with
                // Counts 3 and 4: row 4 passes the first category, becomes 1, and returns the
                // second category's Groups[0].
                if (Categories == null)
                {
                    return Groups[row];
                }
                foreach (PropertyGridCategory c in Categories)
                {
                    var count = c.Count;
                    if (row < 1)
                    {
                        return null;
                    }
                    if (row < count)
                    {
                        return c.Groups[row - 1];
                    }
                    row -= count;
                }
                // Reached only for a row past the last category.
                throw new ArgumentOutOfRangeException(nameof(row));
            }

            /// <summary>
            /// Returns the category, the range is contained.
            /// </summary>
            /// <param name="row"></param>
            /// <returns></returns>
            internal PropertyGridCategory GetCategory(int row)
            {
                // Iterate over categories and return the one that contains the row
                if (Categories != null)
                {
                    // Header rows count as part of their category; with Counts 3 and 4, rows 0 to
                    // 2 give the first category and rows 3 to 6 the second. Returns null without
                    // categories or past the end.
                    foreach (PropertyGridCategory c in Categories)
                    {
                        var count = c.Count;
                        if (row < count)
                        {
                            return c;
                        }
                        row -= count;
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns the index, the <see cref="PropertyGroup"/> belongs to.
            /// </summary>
            /// <param name="group"></param>
            /// <returns></returns>
            internal int GetIndexFromPropertyGroup(PropertyGroup group)
            {
                // Inverse of GetPropertyGroup: the row is the Counts of all preceding categories,
                // plus one for the header, plus the group's index in its own category. A group at
                // index 0 of the second category, after a category of Count 3, maps to row 4.
                if (Categories != null)
                {
                    // Get the index from the category where the group exists.
                    int index = 0;
                    foreach (PropertyGridCategory c in Categories)
                    {
                        var groupIndex = c.Groups.IndexOf(group);
                        if (groupIndex != -1)
                        {
                            return index + 1 + groupIndex;
                        }
                        index += c.Count;
                    }
                    // No category holds the group; callers such as ReplaceGroup and
                    // RefreshResetButton treat a negative row as nothing to do.
                    return -1;
                }
                else if (Groups != null)
                {
                    return Groups.IndexOf(group);
                }
                // Thrown when neither categories nor groups exist yet.
                throw new ArgumentOutOfRangeException(nameof(group));
            }

            #region overrides

            /// <summary>
            /// Must agree with the row mapping above: the sum of category Counts, which include
            /// their header rows, else the group count, else 0 before any groups exist.
            /// </summary>
            public override int RowsCount
            {
                get
                {
                    if (Categories == null)
                    {
                        return Groups?.Count ?? 0;
                    }
                    else
                    {
                        return Categories.Sum(c => c.Count);
                    }
                }
            }

            public override int ColumnsCount
            {
                get
                {
                    // The owner changes ActualShowResetButton only between BeforeResetColumns and
                    // AfterResetColumns, so this count moves between 2 and 3 inside a column
                    // reset.
                    return 2 + (_propertyGrid.ActualShowResetButton ? 1 : 0);
                }
            }

            protected override C1.WPF.Grid.GridControlAdapter.ColumnInfo GetColumnInfo(int column)
            {
                // While LabelWidth keeps its default NaN, the label column shares space as a star
                // column bounded by MinLabelWidth and MaxLabelWidth. Once a width is set, for
                // example by dragging through SetColumnWidth, it becomes a fixed pixel width
                // within the same bounds.
                if (column == 0)
                {
                    // Property name.
                    if (double.IsNaN(_propertyGrid.LabelWidth))
                    {
                        return new C1.WPF.Grid.GridControlAdapter.ColumnInfo(new GridLength(1d, GridUnitType.Star), _propertyGrid.MinLabelWidth, _propertyGrid.MaxLabelWidth, true);
                    }
                    else
                    {
                        return new C1.WPF.Grid.GridControlAdapter.ColumnInfo(new GridLength(_propertyGrid.LabelWidth), _propertyGrid.MinLabelWidth, _propertyGrid.MaxLabelWidth, true);
                    }
                }
                if (column == 1)
                {
                    // Property editor.
                    return new C1.WPF.Grid.GridControlAdapter.ColumnInfo(new GridLength(1d, GridUnitType.Star), _propertyGrid.MinEditorWidth, _propertyGrid.MaxEditorWidth, true);
                }
                // The reset column sizes to its content with no effective bounds.
                if (column == 2)
                {
                    // Reset button.
                    return new C1.WPF.Grid.GridControlAdapter.ColumnInfo(new GridLength(1d, GridUnitType.Auto), 0d, double.MaxValue, true);
                }
                return base.GetColumnInfo(column);
            }

            protected override C1.WPF.Grid.GridControlAdapter.RowInfo GetRowInfo(int row)
            {
                // Rows size to content. The final argument is true for header rows and for groups
                // that are Browsable and whose category is not collapsed. Headers are tested
                // first, so the null that GetPropertyGroup returns for a header is never
                // dereferenced.
                return new C1.WPF.Grid.GridControlAdapter.RowInfo(GridLength.Auto, DefaultRow.MinHeight, DefaultRow.MaxHeight, IsCategory(row, out var _) || (GetPropertyGroup(row).Browsable && GetCategory(row)?.IsCollapsed != true));
            }

            protected override GridControlRange GetMergedRange(GridControlRange range)
            {
                // Header rows span every column, so the width of the merge follows ColumnsCount
                // and grows when the reset column appears.
                if (IsCategory(range.Row, out _))
                {
                    // Each cell in the Category row should be merged.
                    return new GridControlRange(range.Row, 0, range.RowsCount, ColumnsCount);
                }
                return base.GetMergedRange(range);
            }

            protected override bool SaveDesiredCellSize(GridControlRange range)
            {
                return true;
            }

            /// <summary>
            /// Only the label column is user-resizable.
            /// </summary>
            protected override bool CanSetColumnWidth(int row, int column)
            {
                return column == 0;
            }

            protected override void SetColumnWidth(int column, double width)
            {
                // Writing LabelWidth fires its change callback, which invalidates column 0 and
                // raises LabelWidthChanged, and it also switches GetColumnInfo from star to fixed
                // sizing.
                if (column == 0)
                {
                    _propertyGrid.LabelWidth = width;
                    base.SetColumnWidth(column, width);
                }
            }

            /// <summary>
            /// The returned kind tells CreateCell what to build: a Type for header, label, reset
            /// button or empty cell, or an IPropertyGridEditor for column 1, picked from the
            /// group's first property. Any column other than 0 and 1 is handled as the reset
            /// column; on read-only rows it gets typeof(object), which CreateCell leaves without
            /// content.
            /// </summary>
            public override object GetCellKind(GridControlRange range)
            {
                if (IsCategory(range.Row, out _))
                {
                    return typeof(PropertyGridCategoryCell);
                }
                if (range.Column == 0)
                {
                    return typeof(TextBlock);
                }
                if (range.Column == 1)
                {
                    var attribute = GetPropertyGroup(range.Row).Properties[0];
                    return GetEditorFactory(attribute);
                }
                if (GetPropertyGroup(range.Row).IsReadOnly)
                {
                    return typeof(object);
                }
                return typeof(ResetButton);
            }

            public override C1.WPF.Grid.GridControlCellView CreateCell(GridControlRange range, object cellKind)
            {
                // Every cell is a PropertyGridCellView whose Content depends on the kind. For an
                // editor kind the factory is also kept in Editor, which BindCell and UnbindCell
                // use to attach and detach it; a kind matched by no branch, such as
                // typeof(object), leaves the view empty.
                PropertyGridCellView cell = new PropertyGridCellView();
                if (IsCategory(range.Row, out _))
                {
                    PropertyGridCategoryCell categoryCell = new PropertyGridCategoryCell();
                    categoryCell.Padding = Grid.CellPadding;
                    categoryCell.Style = _propertyGrid.CategoryStyle;
                    cell.Content = categoryCell;
                }
                else if (cellKind is Type && (Type)cellKind == typeof(TextBlock))
                {
                    var text = new TextBlock();
                    text.Style = _propertyGrid.LabelStyle;
                    text.SetMargin(Grid.CellPadding);
                    cell.Content = text;
                }
                else if (cellKind is Type && (Type)cellKind == typeof(ResetButton))
                {
                    cell.Content = new ResetButton();
                }
                else if (cellKind is IPropertyGridEditor)
                {
                    var editorFactory = (IPropertyGridEditor)cellKind;
                    cell.Editor = editorFactory;
                    cell.Content = editorFactory.Create(_propertyGrid);
                }
                return cell;
            }

            public override void BindCell(GridControlRange range, C1.WPF.Grid.GridControlCellView cell)
            {
                // Handlers added here are removed in UnbindCell, so each bind needs a matching
                // unbind. The category is stored in Tag because OnIsExpandedChanged receives only
                // the cell as sender.
                if (IsCategory(range.Row, out var category))
                {
                    cell.Padding = ThicknessEx.Create(0);
                    var categoryCell = (PropertyGridCategoryCell)cell.Content;
                    categoryCell.Title = category.Name;
                    categoryCell.IsExpanded = !category.IsCollapsed;
                    categoryCell.IsExpandedChanged += OnIsExpandedChanged;
                    categoryCell.Tag = category;
                }
                else if (range.Column == 0)
                {
                    // Label cells drop the padding; the TextBlock already carries the grid's cell
                    // padding as its margin from CreateCell.
                    cell.Padding = ThicknessEx.Create(0);
                    ((TextBlock)cell.Content).Text = GetCellText(range);
                }
                else if (range.Column == 1)
                {
                    // The cell view keeps the group so OnEditorValueChanged can find it from the
                    // editor element. The editor is attached with that callback, and the group's
                    // current validation errors are shown.
                    if (cell is PropertyGridCellView view && view.Editor != null)
                    {
                        cell.Padding = _propertyGrid.EditorMargin;
                        var group = GetPropertyGroup(range.Row);
                        view.Group = group;
                        view.Editor.Attach(cell.Content, group, OnEditorValueChanged);
                        view.Errors = group.GetErrors().ToArray();
                    }
                }
                else if (range.Column == 2)
                {
                    if (cell.Content is ResetButton element)
                    {
                        var group = GetPropertyGroup(range.Row);
                        // The button is disabled while the group already holds its default value.
                        element.IsEnabled = !group.IsDefaultValue;
                        element.Click += OnResetClick;
                    }
                }
            }

            public override void UnbindCell(GridControlRange range, C1.WPF.Grid.GridControlCellView cell)
            {
                if (IsCategory(range.Row, out var category))
                {
                    ((PropertyGridCategoryCell)cell.Content).IsExpandedChanged -= OnIsExpandedChanged;
                }
                else if (range.Column == 1)
                {
                    if (cell is PropertyGridCellView view && view.Editor != null)
                    {
                        var group = GetPropertyGroup(range.Row);
                        view.Editor.Detach(cell.Content, group);
                    }
                }
                else if (range.Column == 2)
                {
                    if (cell.Content is ResetButton element)
                    {
                        element.Click -= OnResetClick;
                    }
                }

                // If the cell being unbound held keyboard focus, focus goes back to the property
                // grid itself, under the flag that stops OnGotFocus from jumping to the first
                // editor.
                if (cell.IsKeyboardFocusWithin)
                {
                    _propertyGrid.OnCellLostFocus();
                }
            }

            private void OnEditorValueChanged(FrameworkElement editor, object value)
            {
                // The cell view is found by walking up from the editor element. After a successful
                // update the group's errors are read again.
                PropertyGridCellView parentView = editor.GetParents(false, false).OfType<PropertyGridCellView>().FirstOrDefault();
                try
                {
                    _propertyGrid?.UpdatePropertyGroupValue(parentView.Group, value);
                    parentView.Errors = parentView.Group.GetErrors().ToArray();
                }
                catch (Exception ex)
                {
                    // A value whose write throws, for example from the property setter, is not
                    // propagated: its exception message becomes the only validation error shown on
                    // the cell.
                    parentView.Errors = new[] { new System.ComponentModel.DataAnnotations.ValidationResult(ex.Message) };
                }
            }

            private void OnResetClick(object sender, RoutedEventArgs e)
            {
                var element = sender as FrameworkElement;
                // The group is looked up from the cell view's Range at click time; a header row
                // yields null and the click is ignored.
                var view = element?.GetParents(false, false).OfType<PropertyGridCellView>().FirstOrDefault();
                if (view != null)
                {
                    var group = GetPropertyGroup(view.Range.Row);
                    if (group != null)
                    {
                        _propertyGrid.ResetGroup(group);
                    }
                }
            }

            private void OnIsExpandedChanged(object sender, EventArgs e)
            {
                PropertyGridCategory category = (sender as PropertyGridCategoryCell)?.Tag as PropertyGridCategory;
                // The notification covers only the category's group rows. They start one row after
                // its header, at the summed Counts of the categories before it, and number
                // Count-1; with Counts 3 and 4, toggling the second gives start 4 and length 3.
                // IsCollapsed is read before it flips, and the flip sits between OnRowsChanging
                // and OnRowsChanged.
                var args = GridControlAdapterNotifyChange.CreateVisibilityChange(
                    Categories.TakeWhile(c => c != category).Sum(c => c.Count) + 1,
                    category.Count - 1,
                    category.IsCollapsed,
                    true);
                OnRowsChanging(args);
                category.IsCollapsed = !category.IsCollapsed;
                OnRowsChanged(args);
            }

            private IPropertyGridEditor GetEditorFactory(PropertyAttribute attribute)
            {
                // Order of precedence: an editor set on the property itself, then the first
                // AvailableEditors entry whose Supports accepts the property, then a new
                // StringEditor. The order in which editors were added to AvailableEditors decides
                // between editors that both accept a property.
                return (attribute.Editor ?? _propertyGrid.AvailableEditors.FirstOrDefault(ed => ed.Supports(attribute.PropertyInfo))) ?? new StringEditor();
            }

            /// <summary>
            /// Retrieves the string to display in the cell.
            /// </summary>
            public override string GetCellText(GridControlRange range)
            {
                // Labels show the display name of the group's first property; other columns use
                // the base text.
                if (range.Column == 0)
                {
                    return GetPropertyGroup(range.Row).Properties[0].DisplayName;
                }
                return base.GetCellText(range);
            }

            /// <summary>
            /// BeforeResetRows and AfterResetRows bracket a full row rebuild; the owner changes its
            /// groups and categories between the two calls.
            /// </summary>
            internal void BeforeResetRows()
            {
                var args = GridControlAdapterNotifyChange.CreateResetChange();
                OnRowsChanging(args);
            }

            internal void AfterResetRows()
            {
                var args = GridControlAdapterNotifyChange.CreateResetChange();
                OnRowsChanged(args);
            }

            /// <summary>
            /// The column pair brackets a change in ColumnsCount, as done when the reset button is
            /// shown or hidden.
            /// </summary>
            internal void BeforeResetColumns()
            {
                var args = GridControlAdapterNotifyChange.CreateResetChange();
                OnColumnsChanging(args);
            }

            internal void AfterResetColumns()
            {
                var args = GridControlAdapterNotifyChange.CreateResetChange();
                OnColumnsChanged(args);
            }

            internal void InvalidateColumnWidth(int index)
            {
                // Sends a changing and changed dimension notification for the single column at
                // index.
                var args = GridControlAdapterNotifyChange.CreateDimensionChange(index, 1);
                OnColumnsChanging(args);
                OnColumnsChanged(args);
            }

            internal void InvalidateAllRowsHeight()
            {
                // Used by the owner's OnFontChanged to invalidate row heights.
                var args = GridControlAdapterNotifyChange.CreateDimensionChange(-1, 1);
                OnRowsChanging(args);
                OnRowsChanged(args);
            }

            internal void ReplaceGroup(PropertyGroup group)
            {
                // Groups with no row are ignored; otherwise the one row is reported as replaced,
                // so its cells are refreshed from the group.
                var index = GetIndexFromPropertyGroup(group);
                if (index < 0)
                {
                    return;
                }
                var args = GridControlAdapterNotifyChange.CreateReplaceChange(index, 1, 1);
                OnRowsChanging(args);
                OnRowsChanged(args);
            }

            internal void RefreshResetButton(PropertyGroup group)
            {
                var index = GetIndexFromPropertyGroup(group);
                // Nothing to do when the group has no row or the reset column is hidden; otherwise
                // only the reset cell at column 2 of that row is refreshed.
                if (index < 0 || !_propertyGrid.ActualShowResetButton)
                {
                    return;
                }
                Grid.Refresh(new GridControlRange(index, 2), true);
            }

            protected override void OnCellTapped(GridControlTapEventArgs e)
            {
                // Tapping any cell makes its row's group active, which updates the description; a
                // header row yields null and clears it.
                var group = GetPropertyGroup(e.CellRange.Row);
                _propertyGrid.ActiveGroup = group;
            }

            internal void UpdateErrors(PropertyGroup group)
            {
                // Only a PropertyGridCellView returned by GetCellView is updated; BindCell reads
                // the errors again whenever the cell is bound.
                var index = GetIndexFromPropertyGroup(group);
                var view = Grid.GetCellView(new GridControlRange(index, 1)) as PropertyGridCellView;
                if (view != null)
                {
                    view.Errors = group.GetErrors().ToArray();
                }
            }

            #endregion overrides
        }
    }
}
