/*
 * Turns the item tree into the on-screen layout and manages floating windows. PopulatePanels
 * copies each tab control's DockMode into ActualDockMode, then walks the tree. It places docked
 * presenters and splitters in the docked host (or a floating group's presenter), sends floating
 * items to SetupWindow, and prunes host children it did not visit. SetupWindow hands a window
 * between a floating group and one of its tab controls when ownership changes. Otherwise it
 * creates a native WPF window, or a C1DockWindow on the floating canvas when native windows are
 * denied or in design mode. Closing a floating window is cancelled and turned into
 * DockMode.Hidden. Item changes are validated and refresh the layout unless a DeferRefresh scope
 * is open.
 */
using C1.WPF.Core;
using C1.WPF.TabControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;

namespace C1.WPF.Docking
{
    partial class C1DockControl
    {
        /// <summary>
        /// Gathers the tab controls that would actually show as docked. It descends only into
        /// Docked groups and adds only Docked tab controls, so floating, sliding and hidden
        /// branches are skipped.
        /// </summary>
        private void CollectDockedTabControls(List<C1DockTabControl> acc, IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item is C1DockGroup group)
                {
                    if (group.DockMode == DockMode.Docked)
                    {
                        CollectDockedTabControls(acc, group.Items);
                    }
                }
                else if (item is C1DockTabControl tabControl)
                {
                    if (tabControl.DockMode == DockMode.Docked)
                    {
                        acc.Add(tabControl);
                    }
                }
            }
        }

        private void PopulatePanels()
        {
            // Resets ActualDockMode from DockMode before layout. The Floating group case below may
            // then override it for a lone docked tab control.
            foreach (var item in NestedItems)
            {
                item.ActualDockMode = item.DockMode;
            }

            PopulatePanels(Items, _elementDockedHost);

            PopulateSlidingHeaders(Items);
        }

        private void PopulatePanels(IEnumerable items, C1DockControlPanel dockedHost)
        {
            // Records each element placed during this pass. For example, host children [P1, S1,
            // P2, S2] with only P1 and S1 visited end up as [P1, S1].
            Dictionary<UIElement, object> keep = new Dictionary<UIElement, object>();
            PopulatePanels(items, dockedHost, keep);
            for (int i = 0; i < dockedHost.Children.Count;)
            {
                if (keep.ContainsKey(dockedHost.Children[i]))
                {
                    i++;
                    continue;
                }
                dockedHost.Children.RemoveAt(i);
            }
        }

        private void PopulatePanels(IEnumerable items, C1DockControlPanel dockedHost, Dictionary<UIElement, object> keep)
        {
            foreach (var item in items)
            {
                if (item is C1DockGroup group)
                {
                    switch (group.DockMode)
                    {
                        // A hidden group adds nothing, so none of its tab controls gets a
                        // presenter in this pass.
                        case DockMode.Hidden:
                            break;
                        case DockMode.Docked:
                            // In design mode a group has its own presenter and panel, and its
                            // children nest there. At run time they are flattened into the same
                            // host as the group.
                            if (IsDesignMode)
                            {
                                // keep.Add throws on a key already added, so each presenter and
                                // splitter may be reached only once per pass.
                                InsertIfNew(dockedHost, group.DesignTimeAdapter.Presenter); keep.Add(group.DesignTimeAdapter.Presenter, null);
                            }
                            SetupStyle(group.Splitter);
                            AddIfNew(dockedHost, group.Splitter); keep.Add(group.Splitter, null);
                            if (IsDesignMode)
                                PopulatePanels(group.Items, group.Panel, keep);
                            else
                                PopulatePanels(group.Items, dockedHost, keep);
                            break;
                        case DockMode.Sliding:
                            // Only tab controls can slide; a sliding group is rejected here.
                            throw new ArgumentException("C1DockGroup.DockMode can't be Sliding");
                        case DockMode.Floating:
                            // A floating group with exactly one docked tab control floats that tab
                            // control alone; its own item sets up the window when reached below.
                            // With two or more, the group gets one window; with none, no window is
                            // set up.
                            List<C1DockTabControl> acc = new List<C1DockTabControl>();
                            CollectDockedTabControls(acc, group.Items);
                            if (acc.Count == 1)
                            {
                                acc[0].ActualDockMode = DockMode.Floating;
                            }
                            else if (acc.Count > 1)
                            {
                                SetupWindow(group.Adapter, ContentType.Group);
                            }
                            // The group's children are laid out in its own presenter with a
                            // separate keep set, so pruning there does not affect the main docked
                            // host.
                            PopulatePanels(group.Items, group.Adapter.Presenter);
                            break;
                    }
                }
                else if (item is C1DockTabControl tabControl)
                {
                    SetupStyle(tabControl.Splitter);
                    SetupTabControlStyle(tabControl);
                    // The template is applied the first time, and again for sliding tab controls
                    // during InitializeUI's first population. The presenter's content is cleared
                    // before ApplyTemplate, and the tab control is put back right after.
                    if (!tabControl.IsTemplateApplied)
                    {
                        tabControl.Adapter.Presenter.Content = null;
                        tabControl.ApplyTemplate();
                    }
                    else if(tabControl.DockMode == DockMode.Sliding && NeedToRefresh)
                    {
                        tabControl.Adapter.Presenter.Content = null;
                        tabControl.ApplyTemplate();
                    }
                    tabControl.Adapter.Presenter.Content = tabControl;
                    // Switches on ActualDockMode rather than DockMode, so a lone tab control
                    // inside a floating group is floated here.
                    switch (tabControl.ActualDockMode)
                    {
                        case DockMode.Docked:
                            tabControl.InvalidateTabContent();
                            // The presenter is inserted at the front and the splitter appended at
                            // the end, and both are marked to keep.
                            InsertIfNew(dockedHost, tabControl.Adapter.Presenter); keep.Add(tabControl.Adapter.Presenter, null);
                            AddIfNew(dockedHost, tabControl.Splitter); keep.Add(tabControl.Splitter, null);
                            break;
                        case DockMode.Floating:
                            tabControl.InvalidateTabContent();
                            SetupWindow(tabControl.Adapter, ContentType.Tab);
                            break;
                        case DockMode.Hidden:
                            // Hidden and sliding tab controls release their tab content. Sliding
                            // ones have their tab panel moved to an edge header later, by
                            // PopulateSlidingHeaders.
                            tabControl.ClearTabContent();
                            break;
                        case DockMode.Sliding:
                            tabControl.ClearTabContent();
                            break;
                    }
                }
            }
            // Forgets the previous DockTabControlStyle at the end of this call. After that,
            // SetupTabControlStyle replaces only styles that are unset locally.
            _oldDocControlTabStyle = null;
            // Window show and hide are deferred to Render priority and coalesced: the flag keeps a
            // single pending callback however many passes run before it fires.
            if (!scheduledWindowRefresh && FloatingWindows.Count > 0)
            {
                scheduledWindowRefresh = true;
                DispatcherEx.BeginInvoke(Dispatcher, new Action(() =>
                {
                    scheduledWindowRefresh = false;
                    foreach (var window in FloatingWindows)
                    {
                        WPFWindow wpfWindow = null;
                        if (window is WPFWindow)
                        {
                            wpfWindow = window as WPFWindow;
                        }
                        // A window is shown if it has content, or if it is native and reports
                        // CanShow. Otherwise it is hidden but stays in FloatingWindows.
                        if (window.AsControl.Content != null || (wpfWindow != null && wpfWindow.CanShow))
                        {
                            window.Show();
                            if(wpfWindow != null)
                                wpfWindow.SetContent();
                        }
                        else
                        {
                            window.Hide();
                        }
                    }
                }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        private void SetupWindow(DockAdapter adapter, ContentType contentType)
        {
            var window = adapter.Window;
            if (window == null)
            {
                // A new group window first takes over a window already held by one of its docked
                // tab controls, such as a tab control that floated alone earlier. That tab
                // control's adapter is unlinked so only the group owns the window.
                if (adapter.Control is C1DockGroup)
                {
                    var group = (C1DockGroup)adapter.Control;
                    var acc = new List<C1DockTabControl>();
                    CollectDockedTabControls(acc, group.Items);
                    var otherTabControls =
                        from x in acc.Select(x => x.Adapter)
                        where x.Window != null
                        select x;

                    var firstOtherTc = otherTabControls.FirstOrDefault();
                    if (firstOtherTc != null)
                    {
                        window = firstOtherTc.Window;
                        firstOtherTc.Window = null;
                        adapter.Window = window;
                        window.Adapter = adapter;
                    }
                    else
                        window = CreateWindow(adapter);

                    if ((window is C1Window) && acc.Count > 1)
                        (window as C1Window).HideHeader();

                    // Local sizes are cleared so the two-way bindings to the group's DockWidth and
                    // DockHeight take effect, and window resizes write back to the group.
                    window.AsControl.ClearValue(FrameworkElement.WidthProperty);
                    window.AsControl.ClearValue(FrameworkElement.HeightProperty);
                    window.AsControl.SetBinding(window.WidthProperty, new Binding { Mode = BindingMode.TwoWay }.From(group, x => x.DockWidth, null));
                    window.AsControl.SetBinding(window.HeightProperty, new Binding { Mode = BindingMode.TwoWay }.From(group, x => x.DockHeight, null));
                }
                else if (adapter.Control is C1DockTabControl)
                {
                    var tabControl = (C1DockTabControl)adapter.Control;
                    // Reverse hand-over: a docked tab control inside a floating group takes the
                    // window of the nearest floating ancestor group, if that group has one, and
                    // that group's presenter is emptied.
                    if (tabControl.DockMode == DockMode.Docked)
                    {
                        FrameworkElement parent = tabControl;
                        while (true)
                        {
                            var group = parent.Parent as C1DockGroup;
                            if (group == null)
                                break;

                            if (group.DockMode == DockMode.Floating)
                            {
                                if (group.Adapter.Window == null) break;

                                window = group.Adapter.Window;
                                group.Adapter.Window = null;
                                adapter.Window = window;
                                window.Adapter = adapter;
                                group.Adapter.Presenter.Children.Clear();
                                break;
                            }
                            parent = group;
                        }
                    }
                    if (window == null)
                        window = CreateWindow(adapter);

                    // A native window holding one tab control shows no header, and the click
                    // handler attached in group mode is removed.
                    if (window is WPFWindow)
                    {
                        (window as WPFWindow).ShowHeader = false;
                        tabControl.MouseLeftButtonDown -= ChildMouseDown;
                    }
                    // Size and min/max limits are bound two-way to the tab control, so resizing
                    // the window updates DockWidth and DockHeight and the other way round.
                    window.AsControl.SetBinding(window.WidthProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.DockWidth, null));
                    window.AsControl.SetBinding(window.HeightProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.DockHeight, null));
                    window.AsControl.SetBinding(FrameworkElement.MinWidthProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.MinWidth, null));
                    window.AsControl.SetBinding(FrameworkElement.MaxWidthProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.MaxWidth, null));
                    window.AsControl.SetBinding(FrameworkElement.MinHeightProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.MinHeight, null));
                    window.AsControl.SetBinding(FrameworkElement.MaxHeightProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.MaxHeight, null));
                }
            }
            else if (adapter.Control is C1DockTabControl)
            {
                // A tab control that already owns a window only has its size bindings pointed at
                // the tab control again.
                var tabControl = (C1DockTabControl)adapter.Control;
                window.AsControl.SetBinding(window.WidthProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.DockWidth, null));
                window.AsControl.SetBinding(window.HeightProperty, new Binding { Mode = BindingMode.TwoWay }.From(tabControl, x => x.DockHeight, null));
            }
            // For C1DockWindow the content is set directly; for a native window it is only
            // recorded until the deferred pass.
            SetContentIfNew(window.AsControl, adapter.WindowContent);
            if (window is WPFWindow)
            {
                (window as WPFWindow).WindowStyle = System.Windows.WindowStyle.None;
                (window as WPFWindow).ResizeMode = ResizeMode.NoResize;
                if (adapter.Control is C1DockGroup)
                {
                    var group = (C1DockGroup)adapter.Control;
                    var acc = new List<C1DockTabControl>();
                    CollectDockedTabControls(acc, group.Items);
                    // For a native group window with several tab controls, Content is set to each
                    // non-empty tab control's first header in turn, so the last such header
                    // remains. Handlers are attached only to tab controls that are not yet loaded.
                    // The shared wpfWindow field then points at this window.
                    if (acc.Count > 1)
                    {
                        wpfWindow = window as WPFWindow;
                        for (int i = 0; i < acc.Count; i++)
                        {
                            var item = acc[i];
                            if (acc[i].Items.IsEmpty == false)
                                wpfWindow.Content = (acc[i].Items[0] as C1TabItem).Header;
                            if (!(acc[i]).IsLoaded )
                                (item).MouseLeftButtonDown += ChildMouseDown;    // for active purpose
                        }

                        wpfWindow.ShowHeader = true;
                    }
                }
            }
            else
            {
                window.ContentType = contentType;
            }
        }

        private void ChildMouseDown(object sender, MouseEventArgs e)
        {
            C1DockTabControl sen = (C1DockTabControl)sender;
            if (sen == null)
            {
                return;
            }
            // Puts the clicked tab control's selected header into the last native group window set
            // up.
            if (wpfWindow != null && sen.Items.IsEmpty == false)
                wpfWindow.Content = (sen.Items[sen.SelectedIndex] as C1TabItem).Header;
        }

        private IWindow CreateWindow(DockAdapter adapter)
        {
            IWindow window = null;
            // Once creating a native window throws SecurityException, the static flag sends every
            // later call, in any dock control, straight to C1DockWindow.
            if (!UIPermissionDenied && !IsDesignMode)
            {
                try
                {
                    window = CreateWPFWindow();
                }
                catch (SecurityException)
                {
                    // error creating native windows
                    UIPermissionDenied = true;
                }
            }
            if (window == null)
            {
                window = CreateDockWindow();
            }
            // Each created window is registered in FloatingWindows and linked both ways with its
            // adapter. Clean relies on these links to unlink, close and unregister it.
            FloatingWindows.Add(window);
            adapter.Window = window;
            window.Adapter = adapter;
            window.Closing += Window_Closing;
            return window;
        }

        private static void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IWindow window = (IWindow)sender;
            DockAdapter adapter = window.Adapter;
            if (adapter == null)
                return;

            // A user close never destroys the window: it is hidden and its tab control or group
            // becomes DockMode.Hidden, so FloatingWindows still holds it.
            e.Cancel = true;
            window.Hide();
            if (adapter.Control is C1DockTabControl)
                (adapter.Control as C1DockTabControl).DockMode = DockMode.Hidden;
            else if (adapter.Control is C1DockGroup group)
                group.DockMode = DockMode.Hidden;
        }

        private IWindow CreateDockWindow()
        {
            // Staggers in-control windows over four spots: the first at 25, then 50, 75 and 100,
            // and the fifth back at 25.
            double offset = windowCount++ % 4 * 25 + 25;
            var window = new C1DockWindow()
            {
                Canvas = _elementFloatingHost,
                Top = offset,
                Left = offset
            };
            SetupWindowStyle(window);
            return window;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IWindow CreateWPFWindow()
        {
            var owner = Window.GetWindow(this);
            if (owner != null)
                FocusManager.SetFocusedElement(owner, null);
            Keyboard.Focus(null);
            // The owner is the WPF window hosting this control, and ShowInTaskbar false keeps the
            // floating window off the taskbar.
            var window = new WPFWindow()
            {
                Owner = Window.GetWindow(this),
                ShowInTaskbar = false
            };
            return window;
        }

        #region Utility Method
        /// <summary>
        /// Defers C1DockControl.InvalidatePanels() until the disposable object is disposed,
        /// with which multiple addtions and/or deletions will work together to notify to be invalidated only once.
        /// </summary>
        public IDisposable DeferRefresh()
        {
            // Typically used in a using block: item changes inside it do not refresh, and
            // disposing it triggers one refresh.
            return new DeferNotification(this);
        }

        class DeferNotification : IDisposable
        {
            private C1DockControl _dockControl;

            internal DeferNotification(C1DockControl dockControl)
            {
                _dockControl = dockControl;
                // canUpdate is a flag, not a counter, so with nested scopes the first Dispose
                // turns refreshing back on.
                dockControl.canUpdate = false;
            }

            public void Dispose()
            {
                _dockControl.canUpdate = true;
                // Passing null skips the OldItems handling and just validates the items and
                // refreshes.
                _dockControl.OnItemsChanged(null);
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // Every direct item must be a group or a tab control; anything else throws before any
            // layout work.
            foreach (var item in Items)
            {
                if (!(item is C1DockGroup) && !(item is C1DockTabControl))
                    throw new ArgumentException("Invalid child");
            }

            // A removed tab control is taken out of its presenter. The presenter itself is pruned
            // from the host by the next PopulatePanels.
            if (e != null && e.OldItems != null)
            {
                foreach (var oldItem in e.OldItems)
                {
                    if (oldItem is C1DockTabControl)
                    {
                        (oldItem as C1DockTabControl).Adapter.Presenter.Content = null;
                    }
                }
            }

            if (this.canUpdate)
            {
                this.InvalidatePanels();
            }
        }

        private void OnWPFWindowStyleChanged()
        {
            this.InvalidatePanels();
        }

        /// <summary>
        /// Climbs the logical Parent chain and returns the first dock control found, or null at the
        /// top of the tree.
        /// </summary>
        internal static C1DockControl GetRoot(FrameworkElement element)
        {
            while (true)
            {
                if (element == null)
                    return null;
                if (element is C1DockControl)
                    return (C1DockControl)element;
                element = (FrameworkElement)element.Parent;
            }
        }

        /// <summary>
        /// Creates the <see cref="C1DockTabControl"/> instance used whenever the dock control needs a new one.
        /// </summary>
        protected internal virtual C1DockTabControl CreateDockTabControlOverride()
        {
            return new C1DockTabControl();
        }

        /// <summary>
        /// Finds what to remeasure after a size change. For a non-sliding tab control inside a
        /// floating group, it is the nearest floating group's presenter. Otherwise it is both hosts
        /// of the enclosing dock control, when a template is applied.
        /// </summary>
        internal static void InvalidateLength(C1DockTabControl tabControl)
        {
            FrameworkElement element = tabControl;
            bool sliding = tabControl.DockMode == DockMode.Sliding;
            while (element != null)
            {
                if (element is C1DockControl dockControl)
                {
                    if (dockControl.IsUIInitialized)
                    {
                        dockControl._elementDockedHost.InvalidateMeasure();
                        dockControl._elementSlidingHost.InvalidateMeasure();
                    }
                    return;
                }
                if (!sliding && element is C1DockGroup group && group.DockMode == DockMode.Floating)
                {
                    group.Adapter.Presenter.InvalidateMeasure();
                    return;
                }
                element = (FrameworkElement)element.Parent;
            }
        }

        internal static void InvalidatePanels(FrameworkElement element)
        {
            var root = GetRoot(element);
            if (root != null)
                root.InvalidatePanels();
        }

        /// <summary>
        /// Detaches the tab control, sets its side, puts it first in Items and only then sets it to
        /// Docked.
        /// </summary>
        internal void Anchor(C1DockTabControl moving, Dock position)
        {
            Extensions.Orphan(moving);
            moving.Dock = position;
            Items.Insert(0, moving);
            moving.DockMode = DockMode.Docked;
        }
        #endregion

        #region Layout persistence
        /// <summary>
        /// Saves the current layout.
        /// </summary>
        public C1DockSettings Save()
        {
            return Save(false);
        }

        /// <summary>
        /// Saves the current layout, optionally preserving the tab items.
        /// </summary>
        public C1DockSettings Save(bool preserveTabItems)
        {
            // With preserveTabItems the settings are produced by SavePreserve; otherwise by
            // C1DockSettings.Save.
            if (preserveTabItems)
                return C1DockSettings.SavePreserve(this);
            return C1DockSettings.Save(this);
        }

        /// <summary>
        /// Loads a layout from the given element.
        /// </summary>
        public C1DockSettings Load(XElement elem)
        {
            return Load(elem, false);
        }

        /// <summary>
        /// Loads a layout from the given element, optionally preserving the tab items.
        /// </summary>
        public C1DockSettings Load(XElement elem, bool preserveTabItems)
        {
            return C1DockSettings.Load(this, elem, preserveTabItems);
        }
        #endregion
    }
}
