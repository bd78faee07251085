/*
 * Saves a dock control's layout to an XML tree and rebuilds a layout from one. Save walks the
 * groups, tab controls and tab items recursively, writes one element per object with its declared
 * properties as attributes, and records each object with its element in Items. Load does the
 * reverse: it creates new objects from the element names and sets their properties through
 * reflection. One list of property declarations per type serves both directions, read by
 * AttributeWriter when saving and by AttributeReader when loading. SavePreserve adds names,
 * headers and floating window positions, which Load uses to reuse existing tab items and to place
 * floating windows again.
 */
namespace C1.WPF.Docking {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Xml.Linq;
    using C1.WPF.Core;

    /// <summary>
    /// Provides methods to save and load the layout of a <see cref="C1DockControl"/> instance.
    /// </summary>
    public class C1DockSettings {
        /// <summary>
        /// Root element name.
        /// </summary>
        private const string XElementName_DockControl = "dockControl";

        /// <summary>
        /// Element name for <see cref="C1DockGroup"/> instances.
        /// </summary>
        private const string XElementName_DockGroup = "dockGroup";

        /// <summary>
        /// Element name for <see cref="C1DockTabControl"/> instances.
        /// </summary>
        private const string XElementName_DockTabControl = "dockTabControl";

        /// <summary>
        /// Element name for <see cref="C1DockTabItem"/> instances.
        /// </summary>
        private const string XElementName_DockTabItem = "dockTabItem";

        /// <summary>
        /// Used to read dock control when using the PreserveExisting option.
        /// </summary>
        private readonly C1DockControl _loadedDockControl;

        /// <summary>
        /// Filled in document order: the root dock control first, then every saved or loaded object
        /// after its own children, because each recursive call finishes before its parent is
        /// recorded. For a group holding one tab control with one tab item, the order is root, tab
        /// item, tab control, group.
        /// </summary>
        private readonly List<DockSettingsItem> _items = new List<DockSettingsItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockSettings"/> class.
        /// </summary>
        private C1DockSettings() {
            // Items wraps the same list, so objects appended later by Save or Load show up through
            // it without copying.
            Items = new ReadOnlyCollection<DockSettingsItem>(this._items);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockSettings"/> class when
        /// a dock control is specified.
        /// </summary>
        private C1DockSettings(C1DockControl dockControl) {
            // Only Load passes a dock control here; SetFloatingWindowPosition reads this field,
            // and it is reached only from LoadItems, so the field stays null for settings built by
            // Save.
            this._loadedDockControl = dockControl;
            Items = new ReadOnlyCollection<DockSettingsItem>(this._items);
        }

        /// <summary>
        /// Gets all items stored in this <see cref="C1DockSettings"/> object.
        /// </summary>
        public ReadOnlyCollection<DockSettingsItem> Items { get; private set; }

        /// <summary>
        /// Gets the root element of settings.
        /// </summary>
        public XElement Root { get; private set; }

        /// <summary>
        /// Provides a shared implementation for the <see cref="C1DockControl.Save()"/> public method.
        /// </summary>
        /// <param name="dockControl"><see cref="C1DockControl"/> instance to save.</param>
        /// <returns>
        /// A <see cref="C1DockSettings"/> object containing the saved state of the specified
        /// <see cref="C1DockControl"/> instance.
        /// </returns>
        internal static C1DockSettings Save(C1DockControl dockControl) {
            // The root element and the dock control itself become the first entry of Items;
            // LoadItems relies on the same convention by reading _items[0] when it looks up tab
            // items by name.
            C1DockSettings settings = new C1DockSettings();

            // create root item
            settings.Root = new XElement(XElementName_DockControl);
            settings._items.Add(new DockSettingsItem() {
                Object = dockControl, Element = settings.Root
            });
            // Children are written under the root, so the XML nesting matches the group, tab
            // control and tab item nesting of the control.
            settings.SaveItems(dockControl.Items, settings.Root);

            return settings;
        }

        /// <summary>
        /// Extends an ordinary save with the extra attributes that a preserving load needs: names
        /// for groups, tab controls and tab items, string headers, and the window position of
        /// floating tab controls.
        /// </summary>
        internal static C1DockSettings SavePreserve(C1DockControl dockControl) {
            C1DockSettings settings = dockControl.Save();

            // Each entry pairs a live object with the element already written for it, so the extra
            // attributes land on the right element without walking the tree again.
            foreach (DockSettingsItem item in settings.Items) {
                C1DockGroup group = item.Object as C1DockGroup;
                if (group != null && !string.IsNullOrEmpty(group.Name)) {
                    XAttribute attr = new XAttribute("Name", group.Name);
                    item.Element.Add(attr);
                }

                // Besides its name, a tab control gets a FloatingWindowLocation attribute holding
                // the Left and Top of the floating window whose adapter hosts it.
                C1DockTabControl tabControl = item.Object as C1DockTabControl;
                if (tabControl != null) {
                    if (!string.IsNullOrEmpty(tabControl.Name)) {
                        XAttribute attr = new XAttribute("Name", tabControl.Name);
                        item.Element.Add(attr);
                    }

                    for (int i = 0; i < dockControl.FloatingWindows.Count; i++) {
                        IWindow win = dockControl.FloatingWindows[i];
                        if (win.Adapter.Control == tabControl) {
                            // The Point is stored in its text form, the same form LoadItems later
                            // splits into two coordinates.
                            XAttribute attr = new XAttribute("FloatingWindowLocation", new Point(win.Left, win.Top));
                            item.Element.Add(attr);
                        }
                    }
                }

                C1DockTabItem tabItem = item.Object as C1DockTabItem;
                if (tabItem != null) {
                    // Only a header that is a non-empty string is kept; a header that holds any
                    // other content object is not saved.
                    if (!string.IsNullOrEmpty(tabItem.Header as string)) {
                        XAttribute attr = new XAttribute("Header", tabItem.Header as string);
                        item.Element.Add(attr);
                    }

                    if (!string.IsNullOrEmpty(tabItem.Name)) {
                        XAttribute attr = new XAttribute("Name", tabItem.Name);
                        item.Element.Add(attr);
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// Recursively adds dock items to the specified parent element.
        /// </summary>
        private void SaveItems(ItemCollection items, XElement parent) {
            // The element for an item is built and filled, including all of its children, before
            // it is appended to the parent element and recorded in _items.
            foreach (object item in items) {
                XElement elem;

                // create element/object
                if (item is C1DockGroup) {
                    C1DockGroup dockGroup = (C1DockGroup)item;
                    elem = new XElement(XElementName_DockGroup);

                    // save attributes
                    Attributes(new AttributeWriter<C1DockGroup>() {
                        elem = elem,
                        obj = dockGroup
                    });

                    // save children items
                    this.SaveItems(dockGroup.Items, elem);
                }
                else if (item is C1DockTabControl) {
                    C1DockTabControl dockTabControl = (C1DockTabControl)item;
                    elem = new XElement(XElementName_DockTabControl);

                    // save attributes
                    Attributes(new AttributeWriter<C1DockTabControl>() {
                        elem = elem,
                        obj = dockTabControl
                    });

                    // save children items
                    this.SaveItems(dockTabControl.Items, elem);
                }
                else {
                    // Anything that is neither a group nor a tab control must be a C1DockTabItem;
                    // the cast throws for any other kind of item, and tab items are not searched
                    // for children.
                    C1DockTabItem dockTabItem = (C1DockTabItem)item;
                    elem = new XElement(XElementName_DockTabItem);

                    // save attributes
                    Attributes(new AttributeWriter<C1DockTabItem>() {
                        elem = elem,
                        obj = dockTabItem
                    });
                }

                // add to items and parent elem
                this._items.Add(new DockSettingsItem() { Object = item, Element = elem });
                parent.Add(elem);
            }
        }

        /// <summary>
        /// Implements <see cref="C1DockControl.Load(XElement)"/> method.
        /// </summary>
        /// <param name="dockControl">
        /// <see cref="C1DockControl"/> instance whose layout is being resumed.
        /// </param>
        /// <param name="elem">
        /// <see cref="XElement"/> instance providing the layout to be restored.
        /// </param>
        /// <returns>
        /// A new <see cref="C1DockSettings"/> object containing information on how the
        /// layout should be restored.
        /// </returns>
        internal static C1DockSettings Load(C1DockControl dockControl, XElement elem, bool preserveTabItems) {
            // check: root elem must be XElementName_DockControl
            Trace.Assert(elem.Name.LocalName == XElementName_DockControl);

            // create settings manager
            C1DockSettings settings = new C1DockSettings(dockControl);

            // add root object
            settings.Root = elem;
            // The root entry must be the first item in _items before LoadItems runs, because a
            // preserving load reads _items[0] to get the dock control for name lookups.
            settings._items.Add(new DockSettingsItem() {
                Object = dockControl, Element = settings.Root
            });

            // With a preserving load the current layout is emptied first; existing tab items can
            // still be found by name and moved into the rebuilt layout.
            if (preserveTabItems) {
                dockControl.Items.Clear();
            }

            // load parent items
            settings.LoadItems(dockControl.Items, elem, preserveTabItems);

            // return new dock settings
            return settings;
        }

        /// <summary>
        /// Recursively restores dock items from the specified parent element.
        /// </summary>
        /// <param name="items">Item collection of the dock control that is being restored.</param>
        /// <param name="parent">Parent element to load items from.</param>
        private void LoadItems(ItemCollection items, XElement parent, bool preserveItems) {
            // Each child element is dispatched on its local name; an element with any other name
            // is skipped and is neither added to the collection nor recorded in _items.
            foreach (XElement elem in parent.Elements()) {
                object newNode;

                // load dock items and attributes
                if (elem.Name.LocalName == XElementName_DockGroup) {
                    C1DockGroup newGroup = new C1DockGroup();
                    newNode = newGroup;

                    // The Name attribute only exists in XML written by SavePreserve; a plain save
                    // leaves it out, and the object then keeps no name.
                    if (elem.Attribute("Name") != null) {
                        newGroup.Name = elem.Attribute("Name").Value;
                    }

                    Attributes(new AttributeReader<C1DockGroup>() {
                        elem = elem,
                        obj = newGroup
                    });

                    LoadItems(newGroup.Items, elem, preserveItems);
                }
                else if (elem.Name.LocalName == XElementName_DockTabControl) {
                    C1DockTabControl newTabControl = new C1DockTabControl();
                    newNode = newTabControl;

                    if (elem.Attribute("Name") != null) {
                        newTabControl.Name = elem.Attribute("Name").Value;
                    }

                    Attributes(new AttributeReader<C1DockTabControl>() {
                        elem = elem,
                        obj = newTabControl
                    });

                    // The position is written through Point's text form, which separates the
                    // coordinates with a comma or, under cultures whose decimal separator is a
                    // comma, with a semicolon, so the semicolon is checked first. For example
                    // "120,45" splits into 120 and 45.
                    if (elem.Attribute("FloatingWindowLocation") != null) {
                        char splitType = '\0';
                        string point = elem.Attribute("FloatingWindowLocation").Value;
                        if (point.Contains(";")) {
                            splitType = ';';
                        }
                        else if (point.Contains(",")) {
                            splitType = ',';
                        }

                        if (splitType != '\0') {
                            string[] coordinates = point.Split(splitType);
                            if (coordinates.Length == 2) {
                                // A coordinate that fails to parse becomes 0, since TryParse sets
                                // its out value to zero on failure; a value with other than two
                                // parts leaves FloatingWindowLocation unset.
                                Double.TryParse(coordinates[0], out double x);
                                Double.TryParse(coordinates[1], out double y);

                                newTabControl.FloatingWindowLocation = new Point(x, y);
                            }
                        }
                    }

                    // The tab items of this control are loaded between BeginUpdate and EndUpdate,
                    // so the control sees them added as one batch.
                    newTabControl.BeginUpdate();
                    LoadItems(newTabControl.Items, elem, preserveItems);
                    newTabControl.EndUpdate();
                }
                else if (elem.Name.LocalName == XElementName_DockTabItem) {
                    C1DockTabItem newTabItem = new C1DockTabItem();

                    // A preserving load looks up an existing tab item with the saved name in the
                    // dock control's name scope and reuses it; when none is found, the new item
                    // takes the saved name instead.
                    if (preserveItems) {
                        try {
                            C1DockTabControl parentTabControl;

                            if (elem.Attribute("Name") != null) {
                                DockSettingsItem firstItem = this._items[0];

                                C1DockTabItem find = (firstItem.Object as C1DockControl).FindName(elem.Attribute("Name").Value) as C1DockTabItem;
                                if (find != null) {
                                    newTabItem = find;
                                }
                                else {
                                    newTabItem.Name = elem.Attribute("Name").Value;
                                }

                            }

                            if (elem.Attribute("Header") != null) {
                                newTabItem.Header = elem.Attribute("Header").Value;
                            }

                            // A reused tab item may still belong to a tab control, so it is taken
                            // out of that control before it is added to the new one.
                            parentTabControl = newTabItem.Parent as C1DockTabControl;

                            if (parentTabControl != null) {
                                parentTabControl.Items.Remove(newTabItem);
                            }
                        }
                        catch (Exception) {
                            // Any failure during lookup or reuse is reported as an
                            // InvalidOperationException that names the element's Name attribute.
                            throw new InvalidOperationException(string.Format(
                                "There is no element can match this name in the list, maybe the element has been removed or closed. (Name:{0})", elem.Attribute("Name").Value));
                        }
                    }

                    newNode = newTabItem;

                    // Saved properties are applied after the item has been chosen, so a reused tab
                    // item also takes on the saved CanUserClose, IsSelectable and IsSelected
                    // values.
                    Attributes(new AttributeReader<C1DockTabItem>() {
                        elem = elem,
                        obj = newTabItem
                    });
                }
                else {
                    continue;
                }

                // add loaded item
                items.Add(newNode);

                // Window positions are applied only after the new object has been added to its
                // collection; a group passes the call on to every tab control nested inside it.
                if (newNode is C1DockTabControl) {
                    SetFloatingWindowPosition(newNode as C1DockTabControl);
                }

                if (newNode is C1DockGroup) {
                    SetFloatingWindowPosition(newNode as C1DockGroup);
                }
                // The entry is recorded after the recursive call for the children, so _items
                // follows the same children-before-parent order that SaveItems produces.
                this._items.Add(new DockSettingsItem() {
                    Object = newNode, Element = elem
                });
            }
        }

        /// <summary>
        /// The dock control's floating windows are scanned for the one whose adapter hosts this tab
        /// control, and that window is moved to the stored location.
        /// </summary>
        private void SetFloatingWindowPosition(C1DockTabControl tabControl) {
            for (int i = 0; i < _loadedDockControl.FloatingWindows.Count; i++) {
                if (_loadedDockControl.FloatingWindows[i].Adapter.Control == tabControl) {
                    _loadedDockControl.FloatingWindows[i].Left = tabControl.FloatingWindowLocation.X;
                    _loadedDockControl.FloatingWindows[i].Top = tabControl.FloatingWindowLocation.Y;
                }
            }
        }

        /// <summary>
        /// Walks the group's subtree at any depth. Nested tab controls were already positioned when
        /// the inner LoadItems call added them; this pass repeats that once the whole group has
        /// been added.
        /// </summary>
        private void SetFloatingWindowPosition(C1DockGroup group) {
            foreach (object item in group.Items) {
                if (item is C1DockTabControl) {
                    SetFloatingWindowPosition(item as C1DockTabControl);
                }

                if (item is C1DockGroup) {
                    SetFloatingWindowPosition(item as C1DockGroup);
                }
            }
        }

        /// <summary>
        /// Removes orphaned dock items, such as empty <see cref="C1DockGroup"/> items,
        /// empty <see cref="C1DockTabControl"/> items or floating windows.
        /// </summary>
        private static void ClearItems(ItemCollection dockItems, C1DockControl dockControl) {
            // The loop runs backwards so that removing an entry does not shift the indexes of
            // entries still to be visited.
            for (int i = dockItems.Count - 1; i >= 0; i--) {
                C1DockGroup group = dockItems[i] as C1DockGroup;
                C1DockTabControl tab = dockItems[i] as C1DockTabControl;

                if (group != null) {
                    // A group is cleaned from its children up, and it is removed only if nothing
                    // is left in it after that cleaning.
                    if (!group.Items.IsEmpty) {
                        ClearItems(group.Items, dockControl);
                    }
                    if (group.Items.IsEmpty) {
                        dockItems.Remove(group);
                    }
                }
                else if (tab != null && (tab.Items.IsEmpty)) {
                    dockItems.RemoveAt(i);

                    // An empty floating tab control also loses its window: the adapter is detached
                    // from both sides, the window is closed and removed from FloatingWindows, and
                    // the search stops at the first match.
                    if (tab.DockMode == DockMode.Floating) {
                        for (int j = dockControl.FloatingWindows.Count - 1; j >= 0; j--) {
                            IWindow win = dockControl.FloatingWindows[j];
                            if (win.Adapter.Control.Equals(tab)) {
                                win.Adapter.Window = null;
                                win.Adapter = null;
                                win.Close();
                                dockControl.FloatingWindows.Remove(win);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These lists drive both saving and loading; a property written here becomes an XML
        /// attribute with the same name. Each one must have a public static field named with the
        /// suffix Property, which AttributeWriter looks up.
        /// </summary>
        private static void Attributes(AttributeDeclarer<C1DockTabControl> d) {
            d.Declare(x => x.CanUserDock);
            d.Declare(x => x.CanUserFloat);
            d.Declare(x => x.CanUserHide);
            d.Declare(x => x.CanUserReorder);
            d.Declare(x => x.CanUserSlide);
            d.Declare(x => x.Dock);
            d.Declare(x => x.DockHeight);
            d.Declare(x => x.DockMinHeight);
            d.Declare(x => x.DockMinWidth);
            d.Declare(x => x.DockMode);
            d.Declare(x => x.DockWidth);
            d.Declare(x => x.HorizontalFill);
            d.Declare(x => x.SelectedIndex);
            d.Declare(x => x.ShowHeader);
            d.Declare(x => x.ShowMenu);
            d.Declare(x => x.ShowSingleTab);
            d.Declare(x => x.TabItemClose);
            d.Declare(x => x.TabItemShape);
            d.Declare(x => x.TabStripHorizontalAlignment);
            d.Declare(x => x.TabStripMenuVisibility);
            d.Declare(x => x.TabStripOverlapDirection);
            d.Declare(x => x.TabStripOverlap);
            d.Declare(x => x.TabStripPlacement);
            d.Declare(x => x.TabStripVerticalAlignment);
            d.Declare(x => x.VerticalFill);
        }

        /// <summary>
        /// Groups keep only their docking position, mode and size.
        /// </summary>
        private static void Attributes(AttributeDeclarer<C1DockGroup> d) {
            d.Declare(x => x.Dock);
            d.Declare(x => x.DockMode);
            d.Declare(x => x.DockWidth);
            d.Declare(x => x.DockHeight);
        }

        /// <summary>
        /// A tab item's header and name are not declared here; only SavePreserve writes them.
        /// </summary>
        private static void Attributes(AttributeDeclarer<C1DockTabItem> d) {
            d.Declare(x => x.CanUserClose);
            d.Declare(x => x.IsSelectable);
            d.Declare(x => x.IsSelected);
        }

        /// <summary>
        /// Returns the name of the member accessed in a lambda, for example "Dock" for x =&gt;
        /// x.Dock. When the body is a conversion node rather than a plain member access, the member
        /// is taken from the node's operand.
        /// </summary>
        private static string GetMemberName<T, Y>(Expression<Func<T, Y>> expr) {
            // x => x.(member expression) OR x => ((System.Type)x.(unary expression)).Convert()
            System.Linq.Expressions.Expression body = expr.Body;

            // member expression MemberExpr/UnaryExpr -> Operand
            MemberExpression member = body as MemberExpression;

            // unary expression
            if (member == null) {
                member = (MemberExpression)((UnaryExpression)body).Operand;
            }

            // return member name
            return member.Member.Name;
        }

        /// <summary>
        /// Holds the element and object being processed; the typed Declare turns a lambda into a
        /// property name and type and hands them to the writing or reading subclass.
        /// </summary>
        private abstract class AttributeDeclarer<TObj> where TObj : DependencyObject {
            public XElement elem;
            public TObj obj;

            protected abstract void Declare(string propertyName, Type propertyType);

            public void Declare<TProp>(Expression<Func<TObj, TProp>> expr) {
                string propertyName = GetMemberName(expr);

                this.Declare(propertyName, typeof(TProp));
            }
        }

        private class AttributeWriter<TObj> : AttributeDeclarer<TObj> where TObj : DependencyObject {
            protected override void Declare(string propertyName, Type propertyType) {
                // The DependencyProperty is found by name through reflection, searching base
                // classes too; ReadLocalValue returns UnsetValue for a property that only has its
                // default value, so such properties write no attribute.
                DependencyProperty propertyInstance = (DependencyProperty)typeof(TObj).GetField(propertyName + "Property", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy).GetValue(null);
                object value = obj.ReadLocalValue(propertyInstance);
                BindingExpression expr = value as BindingExpression;
                // For a bound property, the value is taken from the binding's data item, using the
                // member with the same name as the property.
                if (expr != null) {
                    value = expr.DataItem.GetPropertyValue<object>(propertyName);
                }

                // check if default value
                if (value != DependencyProperty.UnsetValue) {
                    string valueStr;
                    // Numbers and booleans are written with the invariant culture so that
                    // AttributeReader, which parses them the same way, reads them back unchanged
                    // whatever the current culture is. Enums are written by member name.
                    if (propertyType.IsEnum) {
                        valueStr = value.ToString();
                    }
                    else if (propertyType == typeof(int)) {
                        valueStr = ((int)value).ToString(CultureInfo.InvariantCulture);
                    }
                    else if (propertyType == typeof(double)) {
                        valueStr = ((double)value).ToString(CultureInfo.InvariantCulture);
                    }
                    else if (propertyType == typeof(bool)) {
                        valueStr = ((bool)value).ToString(CultureInfo.InvariantCulture);
                    }
                    else {
                        // Other types are written with ToString, but AttributeReader does not
                        // parse them back.
                        valueStr = value.ToString();
                    }

                    XAttribute attr = new XAttribute(propertyName, valueStr);
                    elem.Add(attr);
                }
            }
        }

        private class AttributeReader<TObj> : AttributeDeclarer<TObj> where TObj : DependencyObject {
            protected override void Declare(string propertyName, Type propertyType) {
                // check attribute
                XAttribute xmlAttr = this.elem.Attribute(propertyName);
                // A missing attribute leaves the new object's property at its default, which
                // matches the writer leaving out unset values.
                if (xmlAttr == null) {
                    return; // no value, leave as default
                }

                // get property
                PropertyInfo objectAttr = this.obj.GetType().GetProperty(propertyName);

                // parse value
                object value;
                // Enum names are parsed case-insensitively, and bool.Parse also accepts "True" or
                // "true". A value that does not parse throws, which stops the whole load.
                if (propertyType.IsEnum) {
                    value = Enum.Parse(propertyType, xmlAttr.Value, true);
                }
                else if (propertyType == typeof(int)) {
                    value = int.Parse(xmlAttr.Value, CultureInfo.InvariantCulture);
                }
                else if (propertyType == typeof(double)) {
                    value = double.Parse(xmlAttr.Value, CultureInfo.InvariantCulture);
                }
                else if (propertyType == typeof(bool)) {
                    value = bool.Parse(xmlAttr.Value);
                }
                else {
                    // Only enum, int, double and bool values are restored; attributes of any other
                    // type are ignored here.
                    return;
                }

                // set value
                objectAttr.SetValue(this.obj, value, null);
            }
        }
    }

    /// <summary>
    /// Describes an item saved and stored in <see cref="C1DockSettings"/> object.
    /// </summary>
    public struct DockSettingsItem {
        /// <summary>
        /// Gets a reference to the original object.
        /// </summary>
        public object Object { get; internal set; }

        /// <summary>
        /// Gets a reference to the <see cref="XElement"/> object that contains the saved item.
        /// </summary>
        public XElement Element { get; internal set; }
    }
}
