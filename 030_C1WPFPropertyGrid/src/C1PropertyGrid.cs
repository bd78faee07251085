/*
 * Hosts the property grid control: it turns one or more selected objects into property groups,
 * sorts them, optionally splits them into categories, and shows them in the templated
 * C1GridControl through PropertyGridAdapter. The constructor builds the collections, editor list
 * and adapter. OnApplyTemplate then fetches the template parts, and InitializeUI attaches the
 * adapter and runs the first Reload, which does nothing while no grid part exists. SelectedObject
 * and SelectedObjects are kept in step by two re-entrancy flags, and changes to the selection,
 * explicit attributes, sort mode, default category name or auto-generation rebuild the rows. Edits
 * flow from an editor through UpdatePropertyGroupValue into the group, and property change
 * notifications from the objects come back as single-row replaces or reset-button refreshes, while
 * Tab moves focus from editor to editor row by row.
 */
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.Grid;
using C1.WPF.Input;
using SA3;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility;
using Orientation = System.Windows.Controls.Orientation;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// The C1PropertyGrid allows you to dynamically display selected object's public properties and allow editing them.
    /// </summary>
    [C1.CodeGeneration.C1Control(GenerateCommonApi = true)]
    [C1.CodeGeneration.C1TemplatePart(Name = "Grid", Type = typeof(C1.WPF.Grid.C1GridControl))]
    [C1.CodeGeneration.C1TemplatePart(Name = "DescriptionArea", Type = typeof(C1.WPF.Core.C1Border))]
    [C1.CodeGeneration.C1TemplatePart(Name = "Description", Type = typeof(System.Windows.Controls.TextBlock))]
    [C1.CodeGeneration.C1TemplatePart(Name = "FilterArea", Type = typeof(C1.WPF.Core.C1Border))]
    [C1.CodeGeneration.C1TemplatePart(Name = "Filter", Type = typeof(C1.WPF.Input.C1TextBox))]
    [StyleTypedProperty(Property = nameof(LabelStyle), StyleTargetType = typeof(TextBlock))]
    [StyleTypedProperty(Property = nameof(CategoryStyle), StyleTargetType = typeof(Control))]
    [StyleTypedProperty(Property = nameof(ScrollBarStyle), StyleTargetType = typeof(System.Windows.Controls.Primitives.ScrollBar))]
    [StyleTypedProperty(Property = nameof(ValidationDecoratorStyle), StyleTargetType = typeof(C1ValidationDecorator))]
    [StyleTypedProperty(Property = nameof(FilterAreaStyle), StyleTargetType = typeof(C1Border))]
    [StyleTypedProperty(Property = nameof(FilterTextBoxStyle), StyleTargetType = typeof(TextBox))]
    [StyleTypedProperty(Property = nameof(FilterIconStyle), StyleTargetType = typeof(ContentControl))]
    [StyleTypedProperty(Property = nameof(DescriptionAreaStyle), StyleTargetType = typeof(C1Border))]
    [StyleTypedProperty(Property = nameof(DescriptionLabelStyle), StyleTargetType = typeof(TextBlock))]
    [StyleTypedProperty(Property = nameof(PopupStyle), StyleTargetType = typeof(C1.WPF.Input.C1PopupBorder))]
    [TemplatePart(Name = "Grid", Type = typeof(C1.WPF.Grid.C1GridControl))]
    [TemplatePart(Name = "DescriptionArea", Type = typeof(C1.WPF.Core.C1Border))]
    [TemplatePart(Name = "Description", Type = typeof(System.Windows.Controls.TextBlock))]
    [TemplatePart(Name = "FilterArea", Type = typeof(C1.WPF.Core.C1Border))]
    [TemplatePart(Name = "Filter", Type = typeof(C1.WPF.Input.C1TextBox))]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public partial class C1PropertyGrid : C1View
    {
        /// <summary> Defines the <see cref="SelectedObject"/> property. Uses to get or set the value indicating the object for which properties will be shown. </summary>
        public static readonly DependencyProperty SelectedObjectProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, object>(nameof(SelectedObject), null, null,
            (c, o, n) =>
            {
                // Every change to SelectedObject is pushed into SelectedObjects and rebuilds the
                // rows, unless the change itself came from that collection.
                c.OnSelectedObjectChanged(o, n);
            });

        private PropertyGridAttributeCollection _propertyAttributes;
        private PropertyGridObjectCollection _selectedObjects;
        private PropertyGridGroupsCollection _groups;
        // Null unless a categorized sort is active; rebuilt by UpdateCategories after each change
        // of _groups and read by the adapter for all row mapping.
        private PropertyGridCategory[] _categories;
        private PropertyGridAdapter _adapter;
        // _changingSelectedObjects is set while the collection pushes its first item into
        // SelectedObject, and _changingSelectedObject while SelectedObject pushes into the
        // collection; each side checks the other's flag, so a change does not bounce back and
        // reload twice.
        private bool _changingSelectedObjects;
        private bool _changingSelectedObject;
        // The group currently being written from an editor; change notifications about it only
        // refresh its reset button instead of replacing its row.
        private PropertyGroup _changingPropertyGroup;
        private C1.WPF.Grid.C1GridControl _elementGrid;
        private C1.WPF.Core.C1Border _elementDescriptionArea;
        private TextBlock _elementDescription;
        private C1.WPF.Core.C1Border _elementFilterArea;
        private C1.WPF.Input.C1TextBox _elementFilter;

        /// <summary> 
        /// Gets an object model for <see cref="PropertyGrid"/> which contains the collection of available editors. 
        /// </summary>
        public PropertyGridEditorsCollection AvailableEditors { get; } = new PropertyGridEditorsCollection();

        #region PUBLIC COLLECTIONS

        /// <summary> Contains the collection of property attributes for which editors are displayed. </summary>
        public PropertyGridAttributeCollection PropertyAttributes
        {
            get { return _propertyAttributes; }
        }

        /// <summary> Contains the collection of objects for whom properties are displayed. </summary>
        public PropertyGridObjectCollection SelectedObjects
        {
            get { return _selectedObjects; }
        }

        /// <summary> Contains the collection of property groups for selected objects. </summary>
        public IDataCollection<PropertyGroup> PropertyGroups
        {
            get { return _groups; }
        }

        #endregion
        #region EVENTS

        /// <summary> Occurs when the store value of the <see cref="PropertyGroup"/> is changed. </summary>
        public event PropertyChangedEventHandler ValueChanged;

        /// <summary> Occurs when the <see cref="PropertyGrid"/> is going to initialize PropertyEditors for the current SelectedObject. </summary>
        public event EventHandler<PropertyGridAttributeAutoGeneratingEventArgs> AutoGeneratingPropertyAttribute;

        /// <summary> 
        /// Raises the <see cref="AutoGeneratingPropertyAttribute"/> event. 
        /// </summary>
        /// <param name="e">The <see cref="PropertyGridAttributeAutoGeneratingEventArgs"/> instance containing the event data.</param>
        protected virtual void OnAutoGeneratingProperty(PropertyGridAttributeAutoGeneratingEventArgs e)
		{
			AutoGeneratingPropertyAttribute?.Invoke(this, e);
		}

        #endregion

        #region Reload

        /// <summary>
        /// Reset displaying properties.
        /// </summary>
        private void Reload()
        {
            // Without the grid part there is nothing to reset; InitializeUI calls Reload again
            // once the grid and adapter are connected.
            if (_elementGrid == null)
            {
                return;
            }
            // Opens the row reset; AfterResetRows comes only after both _groups and _categories
            // are rebuilt, so the two change inside one bracket.
            _adapter.BeforeResetRows();
            List<PropertyGroup> groups = new List<PropertyGroup>();
            // With no selected objects the list stays empty and the grid shows no rows.
            if (SelectedObjects.Count > 0)
            {
                // As default, Filling editor with user's dedicate properties.
                foreach (PropertyAttribute property in PropertyAttributes)
                {
                    // Explicit attributes come first. Each is cloned once per selected object, and
                    // the group is kept only if every object has the property, so no clone has a
                    // null PropertyInfo, and BelongToSameGroup accepts the clones.
                    var propertyObjects = SelectedObjects.Select(obj => new PropertyAttribute(property) { SelectedObject = obj }).ToList();
                    if (!propertyObjects.Any(p => p.PropertyInfo == null) && PropertyGroup.BelongToSameGroup(propertyObjects.ToArray()))
                    {
                        var group = new PropertyGroup(propertyObjects);
                        groups.Add(group);
                    }
                }
                if (AutoGenerateProperties && SelectedObjects.Count > 0)
                {
                    List<PropertyAttribute> autoGenerateProperties = new List<PropertyAttribute>();
                    // Gathers the public properties of all selected objects plus their qualifying
                    // attached properties, drops indexers (properties with index parameters), and
                    // keeps the first property per name. A name shared by several objects is
                    // therefore offered once, taken from the first object where it was found. Each
                    // candidate then goes through AutoGeneratingPropertyAttribute, where a handler
                    // can cancel it.
                    foreach ((object obj, PropertyInfo info) in SelectedObjects.SelectMany(obj => GetAllProperties(obj, AutoGenerateProperties, false), (obj, info) => (obj, info)).Where(a => a.info.GetIndexParameters().Length == 0).GroupBy(a => a.info.Name).Select(g => g.First()))
                    {
                        var propertyAttribute = new PropertyAttribute(obj, info);
                        var eventArgs = new PropertyGridAttributeAutoGeneratingEventArgs(true, propertyAttribute);
                        OnAutoGeneratingProperty(eventArgs);
                        if (!eventArgs.Cancel)
                        {
                            autoGenerateProperties.Add(propertyAttribute);
                        }
                    }
                    foreach (PropertyAttribute property in autoGenerateProperties)
                    {
                        // As in the explicit case, one clone per selected object; the group is
                        // added only if BelongToSameGroup accepts them, so with several objects
                        // selected a property appears only when its clones group across all of
                        // them.
                        var autoGeneratePropertyObjects = SelectedObjects.Select(obj => new PropertyAttribute(property) { SelectedObject = obj }).ToList();
                        if (PropertyGroup.BelongToSameGroup(autoGeneratePropertyObjects.ToArray()))
                        {
                            var group = new PropertyGroup(autoGeneratePropertyObjects);
                            groups.Add(group);
                        }
                    }
                }
            }
            switch (PropertySort)
            {
                case PropertySort.Alphabetical:
                    groups = groups.OrderBy(pd => pd.DisplayName).ToList();
                    break;

                case PropertySort.Categorized:
                    groups = groups.OrderBy(pd => string.IsNullOrWhiteSpace(pd.Category) ? DefaultCategoryName : pd.Category).ToList();
                    break;

                case PropertySort.CategorizedAlphabetical:
                    groups = groups.OrderBy(pd => string.IsNullOrWhiteSpace(pd.Category) ? DefaultCategoryName : pd.Category).ThenBy(pd => pd.DisplayName).ToList();
                    break;

                case PropertySort.CategorizedCustom:
                    groups = groups.OrderBy(pd => string.IsNullOrWhiteSpace(pd.Category) ? DefaultCategoryName : pd.Category).ThenBy(pd => pd.DisplayIndex).ToList();
                    break;

                case PropertySort.Custom:
                    groups = groups.OrderBy(pd => pd.DisplayIndex).ToList();
                    break;
            }
            // Replaces the data behind the collection the adapter reads, then derives the
            // categories from it before the reset is closed.
            _groups.SetSource(groups);
            UpdateCategories(_groups);
            _adapter.AfterResetRows();
            // Clears the description text once the rows are rebuilt; ActiveGroup itself is not
            // changed here.
            if (_elementDescription != null)
            {
                _elementDescription.Text = null;
            }
        }

        private void UpdateCategories(IReadOnlyList<PropertyGroup> groups)
        {
            // Only the three categorized sorts produce categories; every other mode leaves
            // _categories null and the adapter falls back to the flat group list.
            if (PropertySort == PropertySort.Categorized || PropertySort == PropertySort.CategorizedAlphabetical || PropertySort == PropertySort.CategorizedCustom)
            {
                // GroupBy keeps the order in which each key first appears, so categories follow
                // the already sorted groups; groups with a null or empty category fall under
                // DefaultCategoryName.
                _categories = groups
                    .GroupBy(pd => string.IsNullOrEmpty(pd.Category) ? DefaultCategoryName : pd.Category)
                    .Select(g => new PropertyGridCategory(g)).ToArray();
            }
            else
            {
                _categories = null;
            }
        }

        private void OnGroupsChanging(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes raised by the groups collection itself, outside Reload, are wrapped in the
            // same row reset as Reload.
            _adapter.BeforeResetRows();
        }

        private void OnGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Categories are rebuilt from the collection's new contents before the reset is
            // closed, so the adapter's row mapping matches the notification.
            UpdateCategories(_groups);
            _adapter.AfterResetRows();
        }

        internal void Refresh()
        {
            _elementGrid?.Refresh((C1.WPF.Grid.GridControlRange)null, true);
        }

        internal void InvalidateLabelsSize()
        {
            _adapter.InvalidateColumnWidth(0);
        }

        internal void InvalidateEditorsSize()
        {
            _adapter.InvalidateColumnWidth(1);
        }

        internal void RecreateEditors()
        {
            // Covers column 1 on every row, so all editor cells are refreshed; called by the
            // editor appearance properties such as EditorMargin and EditorBackground.
            _elementGrid?.Refresh(new GridControlRange(0, 1, _adapter.RowsCount, 1), false);
        }

        internal static Type GetObjectType(object obj)
        {
            return obj.GetType();
        }

        private static PropertyInfo[] GetAllProperties(object obj, bool autoGenerateProperties, bool isCustomized)
        {
            var objType = GetObjectType(obj);
            // Only public instance properties of the object's runtime type are considered; static
            // and non-public ones never appear.
            var properties = objType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            if (autoGenerateProperties)
            {
                List<PropertyInfo> filteredPropertyInfo = new List<PropertyInfo>();
                foreach (PropertyInfo info in properties)
                {
                    // GetAutoGenerateField returns null when AutoGenerateField was never set,
                    // which keeps the property; only an explicit false drops it.
                    var value = info.GetCustomAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>()?.GetAutoGenerateField();
                    if (value.HasValue && value.Value != true)
                    {
                        // AutoGenerateField is false. Continue to next iteration
                        continue;
                    }
                    // Properties marked DesignerSerializationVisibility.Hidden are left out as
                    // well.
                    var designerVisibility = info.GetCustomAttribute<DesignerSerializationVisibilityAttribute>()?.Visibility;
                    if (designerVisibility == DesignerSerializationVisibility.Hidden)
                    {
                        continue;
                    }
                    filteredPropertyInfo.Add(info);
                }
                properties = filteredPropertyInfo.ToArray();
            }
            // Attached properties are appended even when auto-generation is off. The result is
            // passed through PropertyComparer, so a property that is both reflected and attached
            // appears once when that comparer finds them equal.
            var attachedProperties = GetAttachedProperties(obj, isCustomized);
            properties = properties.Concat(attachedProperties).ToArray();
            return properties.Distinct(new PropertyComparer()).ToArray();
        }

        internal static IEnumerable<PropertyInfo> GetAttachedProperties(object obj, bool isCustomized)
        {
            // Only a FrameworkElement that has a DependencyObject parent contributes anything. The
            // PropertyFilterAttribute with PropertyFilterOptions.All asks TypeDescriptor for every
            // property, attached ones included.
            if (obj is FrameworkElement element && element.Parent is DependencyObject parent)
            {
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(obj, new Attribute[] { new PropertyFilterAttribute(PropertyFilterOptions.All) }))
                {
                    var dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(descriptor);
                    // Keeps attached dependency properties only, and skips those whose name starts
                    // with C1.
                    if (dependencyPropertyDescriptor != null && dependencyPropertyDescriptor.IsAttached && !dependencyPropertyDescriptor.Name.StartsWith("C1"))
                    {
                        // Unless isCustomized is set, the property's owner must be the parent's
                        // type or one of its base types. For an element inside a Grid, an attached
                        // property owned by Grid is kept while one owned by Canvas is not; Reload
                        // always passes false here.
                        if (isCustomized || IsTypeEquals(dependencyPropertyDescriptor.DependencyProperty.OwnerType, parent.GetType()))
                        {
                            yield return new AttachedPropertyInfo(descriptor);
                        }
                    }
                }
            }
        }

        static bool IsTypeEquals(Type ownerType, Type parentType)
        {
            // Walks up the base-type chain of parentType. With ownerType Panel and parentType
            // Grid, the walk checks Grid, then Panel, and returns true; it returns false after
            // passing object.
            while (parentType != null)
            {
                if (ownerType == parentType)
                {
                    return true;
                }
                parentType = parentType.BaseType;
            }
            return false;
        }

        private void OnSelectedObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Fires for property changes on any selected object. The change is matched to a group
            // by member name, and names without a group are ignored.
            var group = GetGroupByName(e.PropertyName);
            if (group != null)
            {
                // The group being written from the grid only has its reset button refreshed; any
                // other matching group has its whole row replaced so label, editor and button show
                // the new value.
                if (group != _changingPropertyGroup)
                {
                    _adapter.ReplaceGroup(group);
                }
                else
                {
                    _adapter.RefreshResetButton(group);
                }
            }
        }

        private void OnSelectedObjectErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            var group = GetGroupByName(e.PropertyName);
            if (group != null)
            {
                // Pushes the group's current validation errors into its editor cell, if that cell
                // view exists.
                _adapter.UpdateErrors(group);
            }
        }

        private PropertyGroup GetGroupByName(string propertyName)
        {
            // Searches the groups collection first and falls back to the groups held by the
            // categories.
            return _groups?.FirstOrDefault(p => p.MemberName == propertyName) ?? _categories?.SelectMany(c => c.Groups).FirstOrDefault(p => p.MemberName == propertyName);
        }

        private void OnGroupValueChanged(object sender, EventArgs e)
        {
            var group = sender as PropertyGroup;
            if (group != null)
            {
                // Same rule as OnSelectedObjectPropertyChanged, applied to value changes raised by
                // the groups themselves.
                if (group != _changingPropertyGroup)
                {
                    _adapter.ReplaceGroup(group);
                }
                else
                {
                    _adapter.RefreshResetButton(group);
                }
            }
        }

        private void OnSelectedObjectsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes made by OnSelectedObjectChanged are ignored here, because that method
            // reloads on its own.
            if (_changingSelectedObject)
            {
                return;
            }
            try
            {
                _changingSelectedObjects = true;
                // The first object, or null when the collection is empty, becomes SelectedObject;
                // the flag stops that property's callback from editing the collection again, and
                // the rows are rebuilt once.
                SelectedObject = SelectedObjects.FirstOrDefault();
                Reload();
            }
            finally
            {
                _changingSelectedObjects = false;
            }
        }

        private void UpdatePropertyGroupValue(PropertyGroup group, object value)
        {
            try
            {
                // While the value is written, _changingPropertyGroup marks this group, so the
                // notifications it triggers refresh only the reset button instead of replacing the
                // row that holds the active editor.
                _changingPropertyGroup = group;
                group.SetValue(value, null);
                // Raised only when SetValue returns normally. An exception skips it and reaches
                // the adapter's OnEditorValueChanged, which shows the message as a validation
                // error; the finally block clears the marker in both cases.
                ValueChanged?.Invoke(this, new PropertyChangedEventArgs(group.MemberName));
            }
            finally
            {
                _changingPropertyGroup = null;
            }
        }

        private void ResetGroup(PropertyGroup group)
        {
            try
            {
                // Resets the value, then replaces the row explicitly so the editor and reset
                // button reflect it; an exception from either step is caught and ignored.
                group.ResetValue();
                _adapter.ReplaceGroup(group);
            }
            catch { }
        }

        #endregion
        #region ActiveGroup
        // The group whose description is shown; set when a cell is tapped and when keyboard focus
        // enters an editor cell, and used by Tab handling as the starting row.
        private PropertyGroup _activeGroup;

        internal PropertyGroup ActiveGroup
        {
            get
            {
                return _activeGroup;
            }
            private set
            {
                // Only a real change updates the description, so tapping a header, which gives
                // null, clears it once.
                if (_activeGroup != value)
                {
                    _activeGroup = value;
                    UpdateDescriptionFromGroup(_activeGroup);
                }
            }
        }
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Searches up from the newly focused element for its cell view and makes that row's
            // group active, so the description and Tab handling follow keyboard focus as well as
            // taps.
            var cell = (e.NewFocus as FrameworkElement)?.GetParents(true, false).OfType<PropertyGridCellView>().FirstOrDefault();
            if (cell != null)
            {
                var group = _adapter.GetPropertyGroup(cell.Range.Row);
                ActiveGroup = group;
            }
            base.OnGotKeyboardFocus(e);
        }
        #endregion

        #region Keyboard navigation

        // Set only while OnCellLostFocus puts focus back on the control, so that OnGotFocus does
        // not redirect focus to the first editor.
        private bool _cellLostFocus;

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            if (_cellLostFocus)
            {
                return;
            }
            // When the control gets focus outside OnCellLostFocus, focus moves on to the first
            // focusable editor, searching forward from row 0; if none exists the control keeps
            // focus.
            var next = GetNextFocusable(0, 0, false);
            if (next != null)
            {
                next.Focus();
                e.Handled = true;
            }
        }

        private void OnCellLostFocus()
        {
            try
            {
                // Called by the adapter when a focused cell is unbound, so focus stays on the
                // property grid. The flag is reset in finally even if Focus throws.
                _cellLostFocus = true;
                Focus();
            }
            finally
            {
                _cellLostFocus = false;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Custom Tab handling applies only once a group is active. The focusable controls of
            // that row's editor cell are ordered by TabIndex and the one holding focus is located.
            // Tab moves to the next control in the cell or, after the last, to the first control
            // of the next row; Shift+Tab moves to the previous control in the cell or, from the
            // first, to the first control of the previous row.
            if (e.GetKey() == Key.Tab && ActiveGroup != null)
            {
                var shift = e.IsShiftPressed();
                int groupIndex = _adapter.GetIndexFromPropertyGroup(ActiveGroup);
                var cellFocusable = GetFocusableElements(_elementGrid.GetCellView(new GridControlRange(groupIndex, 1))).OrderBy(c => c.TabIndex).ToList();
                var view = cellFocusable.Where(v => v.IsKeyboardFocusWithin).FirstOrDefault();
                var subIndex = cellFocusable.IndexOf(view);
                // The single & is a boolean and. Example with two controls in the cell: Tab with
                // focus on the second checks 1 < 1, which fails, so groupIndex goes up by one and
                // subIndex becomes 0. Shift+Tab with focus on the second checks 1 > 0, so focus
                // stays in the row at subIndex 0.
                if ((subIndex >= 0 & shift) ? subIndex > 0 : subIndex < cellFocusable.Count - 1)
                {
                    subIndex += shift ? -1 : 1;
                }
                else
                {
                    // Leaving the row always starts at the first control, whichever direction
                    // focus moves.
                    groupIndex += shift ? -1 : 1;
                    subIndex = 0;
                }
                var next = GetNextFocusable(groupIndex, subIndex, shift);
                if (next != null)
                {
                    next.Focus();
                    e.Handled = true;
                }
            }
            // When no editor took focus, for example after the last row, Tab falls back to
            // standard WPF traversal out of the control, unless its tab navigation is set to None.
            if (!e.Handled && e.Key == Key.Tab && KeyboardNavigation.GetTabNavigation(this) != KeyboardNavigationMode.None)
            {
                if (e.IsShiftPressed())
                {
                    e.Handled = MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
                else
                {
                    e.Handled = MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
            base.OnPreviewKeyDown(e);
        }

        private static IEnumerable<Control> GetFocusableElements(FrameworkElement view)
        {
            if (view != null)
            {
                // Depth-first over the children returned by GetChildren: a focusable tab-stop
                // control is returned if enabled and is not searched further, and any other
                // element is searched recursively.
                foreach (var child in view.GetChildren(false, false))
                {
                    // A disabled tab-stop control is skipped together with everything inside it.
                    if (child is Control control && control.Focusable && control.IsTabStop)
                    {
                        if (control.IsEnabled)
                        {
                            yield return control;
                        }
                    }
                    else
                    {
                        foreach (var result in GetFocusableElements(child))
                        {
                            yield return result;
                        }
                    }
                }
            }
        }

        private Control GetNextFocusable(int index, int subIndex, bool shift)
        {
            // Tries rows from index forward, or backward with shift, until one yields a control at
            // position subIndex; the same subIndex is used for every row tried. Returns null once
            // the walk leaves the rows, which lets OnPreviewKeyDown fall back to normal traversal.
            for (; shift ? index >= 0 : index < _adapter.RowsCount; index += shift ? -1 : 1)
            {
                var focusable = GetFocusable(index, subIndex);
                if (focusable != null)
                {
                    return focusable;
                }
            }
            return null;
        }

        private Control GetFocusable(int index, int subIndex)
        {
            // Header rows and read-only rows never receive focus.
            if (!_adapter.IsCategory(index, out _) && !_adapter.GetPropertyGroup(index).IsReadOnly)
            {
                // The row is scrolled into view and the grid's children laid out before the
                // lookup, so the editor cell view for that row is in place when GetCellView is
                // called.
                _elementGrid.ScrollIntoView(new GridControlRange(index, 1), 8d, true);
                _elementGrid.GetChildren(true, true).ForEach<FrameworkElement>(child => child?.UpdateLayout());

                var cell = _elementGrid.GetCellView(new GridControlRange(index, 1));
                var controls = GetFocusableElements(cell).OrderBy(c => c.TabIndex);
                // The control at position subIndex in TabIndex order, or null when the cell has
                // fewer controls.
                return controls.Skip(subIndex).FirstOrDefault();
            }
            return null;
        }

        #endregion
        #region UpdateDescription

        private void UpdateDescriptionFromGroup(PropertyGroup group)
        {
            // Shows the description of the group's first property, or empty text when there is no
            // group or no description.
            _elementDescription.Text = group?.Properties[0]?.Description ?? "";
        }
        #endregion

        #region Filter

        // Mirrors ShowResetButton but is set only inside the column reset in
        // OnShowResetButtonChanged, so the adapter's column count changes together with the grid's
        // notifications.
        internal bool ActualShowResetButton { get; private set; }

        protected override void OnFontChanged()
        {
            // Font changes affect every row's height, so all row sizes are invalidated.
            _adapter.InvalidateAllRowsHeight();
        }

        private void OnFilterTextChanged(object sender, TextChangedEventArgs e)
        {
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            // Does nothing until OnApplyTemplate has run and the filter box exists.
            if (!IsUIInitialized)
            {
                return;
            }
            // The filter text is matched against each group's MemberName and DisplayName; the
            // result of FilterAsync is neither awaited nor inspected here.
            var filter = FilterExpression.FromString(_elementFilter.Text, new string[] { "MemberName", "DisplayName" }, true, false, false);
            _groups.FilterAsync(filter, default(CancellationToken));
        }

        // Set in OnApplyTemplate and cleared again in Dispose.
        private bool IsUIInitialized { get; set; }

        #endregion

        #region Configuration

        #region Properties - User interface
        /// <summary>
        /// Gets or sets whether property grid annotated with all public properties from SelectedObject.
        /// </summary>
        public bool AutoGenerateProperties
        {
            get { return (bool)GetValue(AutoGeneratePropertiesProperty); }
            set { SetValue(AutoGeneratePropertiesProperty, value); }
        }

        /// <summary> Defines the <see cref="AutoGenerateProperties"/> property. </summary>
        public static readonly DependencyProperty AutoGeneratePropertiesProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, bool>(nameof(AutoGenerateProperties), true, null,
            (c, o, n) =>
            {
                // Toggling auto-generation rebuilds every row from the current selection.
                c.Reload();
            });

        /// <summary>
        /// Gets or sets the width of the property labels.
        /// </summary>
        public double LabelWidth
        {
            get { return (double)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        private void OnLabelWidthChanged()
        {
            _adapter?.InvalidateColumnWidth(0);
        }

        /// <summary> Defines the <see cref="LabelWidth"/> property. </summary>
        public static readonly DependencyProperty LabelWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(LabelWidth), Double.NaN, null,
            (c, o, n) =>
            {
                // Invalidates the label column, then raises LabelWidthChanged with the old and new
                // width; also reached when the user drags the label column, through the adapter's
                // SetColumnWidth.
                c.OnLabelWidthChanged();
                c.LabelWidthChanged?.Invoke(c, new C1.WPF.Core.PropertyChangedEventArgs<double>() { OldValue = o, NewValue = n });
            });

        public event EventHandler<C1.WPF.Core.PropertyChangedEventArgs<double>> LabelWidthChanged;

        /// <summary>
        /// Gets or sets the width of the editors.
        /// </summary>
        public double EditorWidth
        {
            get { return (double)GetValue(EditorWidthProperty); }
            set { SetValue(EditorWidthProperty, value); }
        }

        private void OnEditorWidthChanged()
        {
            _adapter?.InvalidateColumnWidth(1);
        }

        /// <summary> Defines the <see cref="EditorWidth"/> property. </summary>
        public static readonly DependencyProperty EditorWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(EditorWidth), 0d, null,
            (c, o, n) =>
            {
                // Invalidates the editor column.
                c.OnEditorWidthChanged();
            });

        /// <summary>
        /// Gets or sets the style that is used when displaying the property name.
        /// </summary>
        public Style LabelStyle
        {
            get { return (Style)GetValue(LabelStyleProperty); }
            set { SetValue(LabelStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="LabelStyle"/> property. </summary>
        public static readonly DependencyProperty LabelStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(LabelStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the sort order for the property list.
        /// </summary>
        public PropertySort PropertySort
        {
            get { return (PropertySort)GetValue(PropertySortProperty); }
            set { SetValue(PropertySortProperty, value); }
        }

        /// <summary> Defines the <see cref="PropertySort"/> property. </summary>
        public static readonly DependencyProperty PropertySortProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, PropertySort>(nameof(PropertySort), PropertySort.NoSort, null,
            (c, o, n) =>
            {
                // Any sort change rebuilds rows and categories, since categories exist only for
                // the categorized sorts.
                c.Reload();
            });

        /// <summary>
        /// Gets or sets the name of category that is by default used for properties w/o category.
        /// </summary>
        public string DefaultCategoryName
        {
            get { return (string)GetValue(DefaultCategoryNameProperty); }
            set { SetValue(DefaultCategoryNameProperty, value); }
        }

        /// <summary> Defines the <see cref="DefaultCategoryName"/> property. </summary>
        public static readonly DependencyProperty DefaultCategoryNameProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, string>(nameof(DefaultCategoryName), C1.WPF.PropertyGrid.Resources.Resources.Miscellaneous, null,
            (c, o, n) =>
            {
                // The default name is used as a key both for sorting and for grouping into
                // categories, so changing it needs a full rebuild.
                c.Reload();
            });

        /// <summary>
        /// Gets or sets a value indicating whether the description area is displayed.
        /// </summary>
        public bool ShowDescription
        {
            get { return (bool)GetValue(ShowDescriptionProperty); }
            set { SetValue(ShowDescriptionProperty, value); }
        }

        private void OnShowDescriptionChanged()
        {
            // Nothing to do before the template supplies the description area; InitializeUI
            // applies the current value afterwards.
            var holder = _elementDescriptionArea;
            if (holder == null)
            {
                return;
            }
            // Hidden by default, since ShowDescription defaults to false.
            holder.SetVisible(ShowDescription);
        }

        /// <summary> Defines the <see cref="ShowDescription"/> property. </summary>
        public static readonly DependencyProperty ShowDescriptionProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, bool>(nameof(ShowDescription), false, null,
            (c, o, n) =>
            {
                c.OnShowDescriptionChanged();
            });

        /// <summary>
        /// Gets or sets a value indicating whether the reset button is displayed.
        /// </summary>
        public bool ShowResetButton
        {
            get { return (bool)GetValue(ShowResetButtonProperty); }
            set { SetValue(ShowResetButtonProperty, value); }
        }

        private void OnShowResetButtonChanged()
        {
            // The flag changes between the column reset notifications, so the grid sees two
            // columns before and three after, or the reverse.
            _adapter?.BeforeResetColumns();
            ActualShowResetButton = ShowResetButton;
            _adapter?.AfterResetColumns();
        }

        /// <summary> Defines the <see cref="ShowResetButton"/> property. </summary>
        public static readonly DependencyProperty ShowResetButtonProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, bool>(nameof(ShowResetButton), false, null,
            (c, o, n) =>
            {
                c.OnShowResetButtonChanged();
            });

        /// <summary>
        /// Gets or sets a value indicating whether the filter is displayed.
        /// </summary>
        public bool ShowFilter
        {
            get { return (bool)GetValue(ShowFilterProperty); }
            set { SetValue(ShowFilterProperty, value); }
        }

        private void OnShowFilterChanged()
        {
            var holder = _elementFilterArea;
            if (holder == null)
            {
                return;
            }
            // Like the description area, the filter area is shown only once the template provides
            // it, and InitializeUI replays the current value.
            holder.SetVisible(ShowFilter);
        }

        /// <summary> Defines the <see cref="ShowFilter"/> property. </summary>
        public static readonly DependencyProperty ShowFilterProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, bool>(nameof(ShowFilter), false, null,
            (c, o, n) =>
            {
                c.OnShowFilterChanged();
            });

        /// <summary>
        /// Gets or sets the value of the minimum width of the property label(s).
        /// </summary>
        public double MinLabelWidth
        {
            get { return (double)GetValue(MinLabelWidthProperty); }
            set { SetValue(MinLabelWidthProperty, value); }
        }

        /// <summary> Defines the <see cref="MinLabelWidth"/> property. </summary>
        public static readonly DependencyProperty MinLabelWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(MinLabelWidth), Double.NaN, null,
            (c, o, n) =>
            {
                // The label limits feed GetColumnInfo, so the label column width is invalidated
                // whenever either of them changes.
                c.InvalidateLabelsSize();
            });

        /// <summary>
        /// Gets or sets the value of the minimum width of the editor(s).
        /// </summary>
        public double MinEditorWidth
        {
            get { return (double)GetValue(MinEditorWidthProperty); }
            set { SetValue(MinEditorWidthProperty, value); }
        }

        /// <summary> Defines the <see cref="MinEditorWidth"/> property. </summary>
        public static readonly DependencyProperty MinEditorWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(MinEditorWidth), 0d, null,
            (c, o, n) =>
            {
                // The editor limits feed column 1 in GetColumnInfo, so the editor column is
                // invalidated.
                c.InvalidateEditorsSize();
            });

        /// <summary>
        /// Gets or sets the value of the maximum width of the property label(s).
        /// </summary>
        public double MaxLabelWidth
        {
            get { return (double)GetValue(MaxLabelWidthProperty); }
            set { SetValue(MaxLabelWidthProperty, value); }
        }

        /// <summary> Defines the <see cref="MaxLabelWidth"/> property. </summary>
        public static readonly DependencyProperty MaxLabelWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(MaxLabelWidth), Double.PositiveInfinity, null,
            (c, o, n) =>
            {
                c.InvalidateLabelsSize();
            });

        /// <summary>
        /// Gets or sets the value of the maximum width of the editor(s).
        /// </summary>
        public double MaxEditorWidth
        {
            get { return (double)GetValue(MaxEditorWidthProperty); }
            set { SetValue(MaxEditorWidthProperty, value); }
        }

        /// <summary> Defines the <see cref="MaxEditorWidth"/> property. </summary>
        public static readonly DependencyProperty MaxEditorWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(MaxEditorWidth), Double.PositiveInfinity, null,
            (c, o, n) =>
            {
                c.InvalidateEditorsSize();
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering the scroll bar.
        /// </summary>
        public Style ScrollBarStyle
        {
            get { return (Style)GetValue(ScrollBarStyleProperty); }
            set { SetValue(ScrollBarStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="ScrollBarStyle"/> property. </summary>
        public static readonly DependencyProperty ScrollBarStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(ScrollBarStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering category seperator.
        /// </summary>
        public Style CategoryStyle
        {
            get { return (Style)GetValue(CategoryStyleProperty); }
            set { SetValue(CategoryStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="CategoryStyle"/> property. </summary>
        public static readonly DependencyProperty CategoryStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(CategoryStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the outer margin of an editor within the property grid.
        /// </summary>
        public Thickness EditorMargin
        {
            get { return (Thickness)GetValue(EditorMarginProperty); }
            set { SetValue(EditorMarginProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorMargin"/> property. </summary>
        public static readonly DependencyProperty EditorMarginProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Thickness>(nameof(EditorMargin), ThicknessEx.Create(1d), null,
            (c, o, n) =>
            {
                // BindCell applies EditorMargin as the editor cell's padding, so every editor cell
                // in column 1 is refreshed.
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets an editor's padding.
        /// </summary>
        public Thickness EditorPadding
        {
            get { return (Thickness)GetValue(EditorPaddingProperty); }
            set { SetValue(EditorPaddingProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorPadding"/> property. </summary>
        public static readonly DependencyProperty EditorPaddingProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Thickness>(nameof(EditorPadding), new Thickness(), null,
            (c, o, n) =>
            {
                // Editor appearance settings refresh the whole editor column through
                // RecreateEditors rather than single cells.
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets the border thickness of an editor within the property grid.
        /// </summary>
        public Thickness EditorBorderThickness
        {
            get { return (Thickness)GetValue(EditorBorderThicknessProperty); }
            set { SetValue(EditorBorderThicknessProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorBorderThickness"/> property. </summary>
        public static readonly DependencyProperty EditorBorderThicknessProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Thickness>(nameof(EditorBorderThickness), ThicknessEx.Create(1d), null,
            (c, o, n) =>
            {
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets the inner border brush of an editor within the property grid.
        /// </summary>
        public Brush EditorBorderBrush
        {
            get { return (Brush)GetValue(EditorBorderBrushProperty); }
            set { SetValue(EditorBorderBrushProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorBorderBrush"/> property. </summary>
        public static readonly DependencyProperty EditorBorderBrushProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Brush>(nameof(EditorBorderBrush), null, null,
            (c, o, n) =>
            {
                // Brush changes take the same full editor-column refresh.
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets the corner radius of the border when the editor is not focused.
        /// </summary>
        public CornerRadius EditorCornerRadius
        {
            get { return (CornerRadius)GetValue(EditorCornerRadiusProperty); }
            set { SetValue(EditorCornerRadiusProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorCornerRadius"/> property. </summary>
        public static readonly DependencyProperty EditorCornerRadiusProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, CornerRadius>(nameof(EditorCornerRadius), new CornerRadius(), null,
            (c, o, n) =>
            {
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets an editor's background.
        /// </summary>
        public Brush EditorBackground
        {
            get { return (Brush)GetValue(EditorBackgroundProperty); }
            set { SetValue(EditorBackgroundProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorBackground"/> property. </summary>
        public static readonly DependencyProperty EditorBackgroundProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Brush>(nameof(EditorBackground), null, null,
            (c, o, n) =>
            {
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets the color of an editor's text.
        /// </summary>
        public Brush EditorForeground
        {
            get { return (Brush)GetValue(EditorForegroundProperty); }
            set { SetValue(EditorForegroundProperty, value); }
        }

        /// <summary> Defines the <see cref="EditorForeground"/> property. </summary>
        public static readonly DependencyProperty EditorForegroundProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Brush>(nameof(EditorForeground), null, null,
            (c, o, n) =>
            {
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets the style used by the property editor popups.
        /// </summary>
        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="PopupStyle"/> property. </summary>
        public static readonly DependencyProperty PopupStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(PopupStyle), null, null,
            (c, o, n) =>
            {
                // Popup style changes refresh the editor column as well.
                c.RecreateEditors();
            });

        /// <summary>
        /// Gets or sets a value for the grid lines brush of the PropertyGrid.
        /// </summary>
        public Brush GridLinesBrush
        {
            get { return (Brush)GetValue(GridLinesBrushProperty); }
            set { SetValue(GridLinesBrushProperty, value); }
        }

        /// <summary> Defines the <see cref="GridLinesBrush"/> property. </summary>
        public static readonly DependencyProperty GridLinesBrushProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Brush>(nameof(GridLinesBrush), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets a value indicating when the grid lines of PropertyGrid should be displayed.
        /// </summary>
        public GridLinesVisibility GridLinesVisibility
        {
            get { return (GridLinesVisibility)GetValue(GridLinesVisibilityProperty); }
            set { SetValue(GridLinesVisibilityProperty, value); }
        }

        /// <summary> Defines the <see cref="GridLinesVisibility"/> property. </summary>
        public static readonly DependencyProperty GridLinesVisibilityProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, GridLinesVisibility>(nameof(GridLinesVisibility), GridLinesVisibility.None, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the width of grid line in the PropertyGrid.
        /// </summary>
        public double GridLinesWidth
        {
            get { return (double)GetValue(GridLinesWidthProperty); }
            set { SetValue(GridLinesWidthProperty, value); }
        }

        /// <summary> Defines the <see cref="GridLinesWidth"/> property. </summary>
        public static readonly DependencyProperty GridLinesWidthProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, double>(nameof(GridLinesWidth), 1, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering the validation decorator.
        /// </summary>
        public Style ValidationDecoratorStyle
        {
            get { return (Style)GetValue(ValidationDecoratorStyleProperty); }
            set { SetValue(ValidationDecoratorStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="ValidationDecoratorStyle"/> property. </summary>
        public static readonly DependencyProperty ValidationDecoratorStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(ValidationDecoratorStyle), null, null,
            (c, o, n) =>
            {
                // Refreshes the whole grid, not just the editor column.
                c.Refresh();
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering the DescriptionArea.
        /// </summary>
        public Style DescriptionAreaStyle
        {
            get { return (Style)GetValue(DescriptionAreaStyleProperty); }
            set { SetValue(DescriptionAreaStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="DescriptionAreaStyle"/> property. </summary>
        public static readonly DependencyProperty DescriptionAreaStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(DescriptionAreaStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the style that is used to render the description label.
        /// </summary>
        public Style DescriptionLabelStyle
        {
            get { return (Style)GetValue(DescriptionLabelStyleProperty); }
            set { SetValue(DescriptionLabelStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="DescriptionLabelStyle"/> property. </summary>
        public static readonly DependencyProperty DescriptionLabelStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(DescriptionLabelStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering the FilterArea.
        /// </summary>
        public Style FilterAreaStyle
        {
            get { return (Style)GetValue(FilterAreaStyleProperty); }
            set { SetValue(FilterAreaStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="FilterAreaStyle"/> property. </summary>
        public static readonly DependencyProperty FilterAreaStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(FilterAreaStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering the filter text box.
        /// </summary>
        public Style FilterTextBoxStyle
        {
            get { return (Style)GetValue(FilterTextBoxStyleProperty); }
            set { SetValue(FilterTextBoxStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="FilterTextBoxStyle"/> property. </summary>
        public static readonly DependencyProperty FilterTextBoxStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(FilterTextBoxStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the style that is used when rendering the filter icon.
        /// </summary>
        public Style FilterIconStyle
        {
            get { return (Style)GetValue(FilterIconStyleProperty); }
            set { SetValue(FilterIconStyleProperty, value); }
        }

        /// <summary> Defines the <see cref="FilterIconStyle"/> property. </summary>
        public static readonly DependencyProperty FilterIconStyleProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, Style>(nameof(FilterIconStyle), null, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets a value representing the data template for an icon.
        /// </summary>
        public C1.WPF.Core.C1IconTemplate FilterIconTemplate
        {
            get { return (C1.WPF.Core.C1IconTemplate)GetValue(FilterIconTemplateProperty); }
            set { SetValue(FilterIconTemplateProperty, value); }
        }

        /// <summary> Defines the <see cref="FilterIconTemplate"/> property. </summary>
        public static readonly DependencyProperty FilterIconTemplateProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, C1.WPF.Core.C1IconTemplate>(nameof(FilterIconTemplate), null, null,
            (c, o, n) =>
            {
            });

        #endregion
        #region Properties - Layout

        /// <summary>
        /// Gets or sets the visibility behavior of the vertical scroll bar.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        /// <summary> Defines the <see cref="VerticalScrollBarVisibility"/> property. </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, ScrollBarVisibility>(nameof(VerticalScrollBarVisibility), ScrollBarVisibility.Auto, null,
            (c, o, n) =>
            {
            });

        /// <summary>
        /// Gets or sets the visibility behavior of the horizontal scroll bar.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        /// <summary> Defines the <see cref="HorizontalScrollBarVisibility"/> property. </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            DependencyPropertyEx.Register<C1PropertyGrid, ScrollBarVisibility>(nameof(HorizontalScrollBarVisibility), ScrollBarVisibility.Auto, null,
            (c, o, n) =>
            {
            });

        #endregion

        #endregion

        #region ** constructor

        static C1PropertyGrid()
        {
            // Points the default style key at this type, so the default template defined for
            // C1PropertyGrid is used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1PropertyGrid), new FrameworkPropertyMetadata(typeof(C1PropertyGrid)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGrid"/> class.
        /// </summary>
        public C1PropertyGrid()
        {
            // License validation runs before any handler or model is set up.
            LicenseHelper.Validate(typeof(C1PropertyGrid), this);

            // Enabled, mouse and focus changes each re-evaluate the visual state.
            IsEnabledChanged += delegate (object sender, DependencyPropertyChangedEventArgs e)
            {
                ChangeVisualStateCommon(true);
            };

            MouseEnter += delegate (object sender, MouseEventArgs e)
            {
                ChangeVisualStateCommon(true);
            };

            MouseLeave += delegate (object sender, MouseEventArgs e)
            {
                ChangeVisualStateCommon(true);
            };
            // GotFocus and LostFocus also maintain IsFocused, which ChangeVisualStateCommon reads.
            GotFocus += delegate (object sender, RoutedEventArgs e)
            {
                IsFocused = true;
                ChangeVisualStateCommon(true);
            };
            LostFocus += delegate (object sender, RoutedEventArgs e)
            {
                IsFocused = false;
                ChangeVisualStateCommon(true);
            };
            // The model and adapter exist from construction, so the collections can be filled
            // before a template is applied; rows appear once OnApplyTemplate runs Reload.
            InitializeModel();
        }

        #endregion
        #region ** Logic

        /// <summary>
        /// Creates and initializes visual elements that compose C1 PropertyGrid based on the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // IsUIInitialized is set before InitializeUI, which dereferences the Grid and Filter
            // parts, so the template has to supply both.
            IsUIInitialized = true;
            _elementGrid = GetTemplateChild("Grid") as C1.WPF.Grid.C1GridControl;
            _elementDescriptionArea = GetTemplateChild("DescriptionArea") as C1.WPF.Core.C1Border;
            _elementDescription = GetTemplateChild("Description") as TextBlock;
            _elementFilterArea = GetTemplateChild("FilterArea") as C1.WPF.Core.C1Border;
            _elementFilter = GetTemplateChild("Filter") as C1.WPF.Input.C1TextBox;
            // The first visual state is applied without transitions.
            ChangeVisualStateCommon(false);

            InitializeUI();
        }

        /// <summary>
        /// Dispose of resources for property grid.
        /// </summary>
        /// <param name="disposing">If dispose method is called explicitly</param>
        protected override void Dispose(bool disposing)
        {
            // Only the first disposing call releases anything.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                    // Detaches the group handlers; the template parts are then disposed and all
                    // part references cleared, with the description TextBlock only cleared.
                    FinalizeModel();
                    _elementGrid?.Dispose();
                    _elementDescriptionArea?.Dispose();
                    _elementFilterArea?.Dispose();
                    _elementFilter?.Dispose();
                    _elementGrid = null;
                    _elementDescriptionArea = null;
                    _elementDescription = null;
                    _elementFilterArea = null;
                    _elementFilter = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize PropertyItemSource bindings.
        /// </summary>
        private void InitializeModel()
        {
            // _groups raises events that bracket its own changes and reports value changes of
            // single groups.
            _groups = new PropertyGridGroupsCollection();
            _groups.CollectionChanging += OnGroupsChanging;
            _groups.CollectionChanged += OnGroupsChanged;
            _groups.GroupValueChanged += OnGroupValueChanged;

            _selectedObjects = new PropertyGridObjectCollection();
            // SelectedObjects forwards its own changes as well as property and error changes
            // raised by the selected objects.
            SelectedObjects.CollectionChanged += OnSelectedObjectsCollectionChanged;

            SelectedObjects.SelectedObjectsPropertyChanged += OnSelectedObjectPropertyChanged;
            SelectedObjects.SelectedObjectsErrorsChanged += OnSelectedObjectErrorsChanged;

            _propertyAttributes = new PropertyGridAttributeCollection();
            // Any change to the explicit attribute list rebuilds the rows.
            PropertyAttributes.CollectionChanged += (s, e) => Reload();

            // Order matters: GetEditorFactory takes the first editor whose Supports accepts a
            // property, so earlier entries win over later ones, and ObjectEditor is added last.
            AvailableEditors.Add(new PasswordEditor());
            AvailableEditors.Add(new StringEditor());
            AvailableEditors.Add(new BoolEditor());
            AvailableEditors.Add(new WidthEditor());
            AvailableEditors.Add(new HeightEditor());
            AvailableEditors.Add(new GridLengthEditor());
            AvailableEditors.Add(new CursorEditor());
            AvailableEditors.Add(new DateTimeEditor());
            AvailableEditors.Add(new DateEditor());
            AvailableEditors.Add(new TimeEditor());
            AvailableEditors.Add(new NumericEditor());
            AvailableEditors.Add(new UriEditor());
            AvailableEditors.Add(new ImageSourceEditor());
            AvailableEditors.Add(new BrushEditor());
            AvailableEditors.Add(new ColorPaletteEditor());
            AvailableEditors.Add(new EnumEditor());
            AvailableEditors.Add(new CollectionEditor());
            AvailableEditors.Add(new FontFamilyEditor());
            AvailableEditors.Add(new FontWeightEditor());
            AvailableEditors.Add(new FontStyleEditor());
            AvailableEditors.Add(new FontStretchEditor());
            AvailableEditors.Add(new ObjectEditor());
            _adapter = new PropertyGridAdapter(this);
        }

        private void FinalizeModel()
        {
            // Removes the three group handlers added in InitializeModel.
            _groups.CollectionChanging -= OnGroupsChanging;
            _groups.CollectionChanged -= OnGroupsChanged;
            _groups.GroupValueChanged -= OnGroupValueChanged;
        }

        /// <summary>
        /// Attach child controls on template with callback and create PropertyEditor zone, etc. 
        /// </summary>
        private void InitializeUI()
        {
            // Grid-line settings are bound straight through to the inner grid.
            _elementGrid.SetBinding(C1.WPF.Grid.C1GridControl.GridLinesBrushProperty, this, nameof(GridLinesBrush), BindingMode.Default, null, true);
            _elementGrid.SetBinding(C1.WPF.Grid.C1GridControl.GridLinesVisibilityProperty, this, nameof(GridLinesVisibility), BindingMode.Default, null, true);
            _elementGrid.SetBinding(C1.WPF.Grid.C1GridControl.GridLinesWidthProperty, this, nameof(GridLinesWidth), BindingMode.Default, null, true);
            // The adapter is attached before the first Reload, whose reset notifications go
            // through it.
            _elementGrid.Adapter = _adapter;

            // Replays Reload and the visibility callbacks, which returned early while the template
            // parts were missing.
            Reload();
            OnShowDescriptionChanged();
            OnShowFilterChanged();
            // The filter box is single-line and capped at 200 characters.
            _elementFilter.MaxLength = 200;
            _elementFilter.MaxLines = 1;
            _elementFilter.TextChanged += OnFilterTextChanged;
            // Turns off the inner grid's own Tab navigation; OnPreviewKeyDown moves between
            // editors instead.
            KeyboardNavigation.SetTabNavigation(_elementGrid, KeyboardNavigationMode.None);

            // In the designer an empty property grid shows the properties of a new Button as a
            // sample.
            if (ViewEx.IsDesignTime(this) && SelectedObjects.Count == 0)
            {
                SelectedObject = new Button();
            }
        }

        /// <summary>
        /// Moves the control to the visual state matching its enabled, focused and mouse-over status.
        /// </summary>
        /// <param name="useTransitions">Whether to use transitions when changing state.</param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // Checked in priority order: Disabled, then Focused, then MouseOver, then Normal, and
            // only one state is entered per call.
            if (!IsEnabled)
            {
                VisualStateManagerEx.GoToState(this, "Disabled", useTransitions);
                return;
            }
            if (IsFocused)
            {
                VisualStateManagerEx.GoToState(this, "Focused", useTransitions);
                return;
            }
            if (IsMouseOver)
            {
                VisualStateManagerEx.GoToState(this, "MouseOver", useTransitions);
                return;
            }
            VisualStateManagerEx.GoToState(this, "Normal", useTransitions);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets a value that indicates whether this PropertyGrid is focused.
        /// </summary>
        public bool IsFocused { get; private set; }

        /// <summary>
        /// Gets or sets one object whose properties will be edited by the PropertyGrid.
        /// </summary>
        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }
        #endregion Properties

        #region Private Methods and Events

        private void OnSelectedObjectChanged(object oldValue, object newValue)
        {
            // Skipped while the collection is pushing its first item into this property, because
            // that handler reloads on its own.
            if (_changingSelectedObjects) return;
            try
            {
                // While set, OnSelectedObjectsCollectionChanged ignores the Remove, Add and Clear
                // calls below.
                _changingSelectedObject = true;
                // Only the previous value is removed, so other objects added through
                // SelectedObjects stay selected. Example: with A and B selected and A as
                // SelectedObject, setting C leaves B and C.
                if (oldValue != null)
                {
                    SelectedObjects.Remove(oldValue);
                }
                if (newValue != null)
                {
                    SelectedObjects.Add(newValue);
                }
                else
                {
                    // Setting null clears the whole collection, including objects added only
                    // through SelectedObjects.
                    SelectedObjects.Clear();
                }
                // One Reload covers the removal and the addition together.
                Reload();
            }
            finally
            {
                _changingSelectedObject = false;
            }
        }
        #endregion Private Methods and Events
    }
}
