/*
 * Provides the accessors, event raisers, cleanup and element-moving helpers that the other parts
 * of the dock control build on. Clean tears down the sliding pane, the headers and unneeded
 * floating windows. PopulatePanels then rebuilds the layout, and InvalidatePanels runs that pair
 * under the Populating flag before raising ViewChanged. The Setup methods bind tab controls,
 * splitters and dock windows to the dock control's brushes, borders and fonts, so later changes on
 * the dock control reach them. AddIfNew, InsertIfNew and SetContentIfNew move an element into a
 * host only when it is not already there, detaching it from its previous parent first.
 */
using C1.WPF.Core;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
namespace C1.WPF.Docking
{
    partial class C1DockControl
    {
        /// <summary>
        /// Points the default style key at this type, so the theme style for C1DockControl supplies
        /// the template with the named parts.
        /// </summary>
        static C1DockControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockControl), new FrameworkPropertyMetadata(typeof(C1DockControl)));
        }

        #region Public

        /// <summary>
        /// Gets the <see cref="ActualTabControlForeground"/>.
        /// </summary>
        public Brush ActualTabControlForeground
        {
            // Falls back to the control's Foreground while TabControlForeground is null.
            get { return TabControlForeground ?? Foreground; }
        }

        /// <summary>
        /// Gets the <see cref="ActualHeaderForeground"/>.
        /// </summary>
        public Brush ActualHeaderForeground
        {
            // Used as the binding source for header foregrounds in SetupTabControlStyle and
            // SetupWindowStyle. It falls back to Foreground while HeaderForeground is null.
            get { return HeaderForeground ?? Foreground; }
        }

        /// <summary>
        /// Indicates whether automation is enabled for a particular element 
        /// It can be used to force automation for an element 
        /// that doesn't automatically enable it through IsControlElement property.
        /// Setting the value will enable or disable AutomationPeer for this element.
        /// Getting the value could return null if AutomationProperties.SetEnabled method is not used, 
        /// which means that element not override the default UIElement behavior.
        /// </summary>
        public bool? AutomationEnabled
        {
            get { return AutomationProperties.GetEnabled(this); }
            set
            {
                // Any value other than true drops the cached peer, so OnCreateAutomationPeer
                // builds a fresh one if automation is enabled again later.
                if (value != true)
                {
                    _peer = null;
                }
                AutomationProperties.SetEnabled(this, value);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the value indicating whether to show preview when operating tabs or slidings.
        /// </summary>
        public bool ShowPreview
        {
            get { return (bool)GetValue(ShowPreviewProperty); }
            set { SetValue(ShowPreviewProperty, value); }
        }

        internal void OnPickerLoading(PickerLoadingEventArgs e)
        {
            // Every event field starts with an empty delegate, so these raisers invoke it without
            // a null check.
            PickerLoading(this, e);
        }

        internal void OnViewChanged()
        {
            ViewChanged(this, new System.EventArgs());
        }

        internal void OnSlidingOpening(SlidingEventArgs args)
        {
            SlidingOpening(this, args);
        }

        internal void OnSlidingOpened(SlidingEventArgs args)
        {
            SlidingOpened(this, args);
        }

        internal void OnSlidingClosing(SlidingEventArgs args)
        {
            SlidingClosing(this, args);
        }

        internal void OnSlidingClosed(SlidingEventArgs args)
        {
            SlidingClosed(this, args);
        }

        internal void OnDockModeChanged(ItemDockModeChangedEventArgs args)
        {
            ItemDockModeChanged(this, args);
        }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Recurses into groups of every dock mode and adds every tab control it finds, in item
        /// order. Items of any other type are ignored.
        /// </summary>
        private void CollectAllTabControls(List<C1DockTabControl> acc, IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item is C1DockGroup group)
                {
                    CollectAllTabControls(acc, group.Items);
                }
                else if (item is C1DockTabControl tabControl)
                {
                    acc.Add(tabControl);
                }
            }
        }

        /// <summary>
        /// Clean up useless stuff in this dockcontrol.
        /// </summary>
        public void Clean(bool applyTemplate)
        {
            // Empties the sliding pane first, so no sliding tab control stays shown while the
            // panels are rebuilt.
            _elementSlidingHost.SetTabControl(null);
            // A template change (applyTemplate true) also drops every docked child and every
            // header entry. A plain refresh only remeasures the headers and leaves PopulatePanels
            // to prune the docked host.
            if (applyTemplate)
            {
                _elementDockedHost.Children.Clear();
                CleanSlidingHeaders(true);
            }
            CleanSlidingHeaders(false);
            // The index advances only when a window is kept. Removing a window shifts the next one
            // into slot i.
            for (int i = 0; i < this.FloatingWindows.Count; )
            {
                IWindow window = this.FloatingWindows[i];
                DockAdapter adapter = window.Adapter;
                ItemsControl container = adapter.Control;
                // Releases the size bindings that SetupWindow placed between a native window and
                // its container's DockWidth and DockHeight.
                if (container is C1DockTabControl || container is C1DockGroup)
                {
                    if (window is WPFWindow)
                    {
                        BindingOperations.ClearBinding((window as WPFWindow), window.WidthProperty);
                        BindingOperations.ClearBinding((window as WPFWindow), window.HeightProperty);
                    }
                }
                // The container is not a direct item: it was removed or sits nested inside a
                // group.
                if (!Items.Contains(container))
                {
                    window.AsControl.Content = null;
                    if (window is WPFWindow)
                    {
                        (window as WPFWindow).TempContent = null;
                    }
                    // On a refresh, a nested container still rooted in this dock control keeps its
                    // window for SetupWindow to reuse. Containers that left the tree, and every
                    // such window on a template change, are closed.
                    if (!applyTemplate && GetRoot(container) == this)
                    {
                        i++;
                        continue;
                    }
                    // Unlinking the adapter before Close makes Window_Closing see a null adapter,
                    // so it returns without cancelling the close or setting DockMode to Hidden.
                    adapter.Window = null;
                    window.Adapter = null;
                    window.Close();
                    this.FloatingWindows.Remove(window);
                }
                else if (container is C1DockGroup)
                {
                    (adapter.WindowContent as C1DockControlPanel).Children.Clear();
                    // A top-level group's window panel has just been emptied, and its content is
                    // detached. The same keep rule as above then decides whether the window is
                    // closed.
                    window.AsControl.Content = null;
                    if (window is WPFWindow)
                    {
                        (window as WPFWindow).TempContent = null;
                    }
                    if (!applyTemplate && GetRoot(container) == this)
                    {
                        i++;
                        continue;
                    }
                    adapter.Window = null;
                    window.Adapter = null;
                    window.Close();
                    this.FloatingWindows.Remove(window);
                }
                else if (((C1DockTabControl)container).DockMode != DockMode.Floating)
                {
                    // A top-level tab control that no longer floats loses its window outright. A
                    // floating one keeps its window (the else branch) so SetupWindow can reuse it.
                    window.AsControl.Content = null;
                    if (window is WPFWindow)
                    {
                        (window as WPFWindow).TempContent = null;
                    }
                    adapter.Window = null;
                    window.Adapter = null;
                    window.Close();
                    this.FloatingWindows.Remove(window);
                }
                else
                {
                    i++;
                }
            }

            _elementDockedHost.InvalidateMeasure();
        }

        internal void InvalidatePanels()
        {
            // Skips the rebuild when no template is applied, while Anchoring is set, or while a
            // rebuild is already running. This also blocks re-entry from callbacks fired during
            // PopulatePanels.
            if (!IsUIInitialized || Anchoring || Populating)
                return;
            // While Populating is set, InvalidateSlidingHeaders only clears the headers and does
            // not refill them.
            Populating = true;
            Clean(false);
            PopulatePanels();
            Populating = false;
            OnViewChanged();
        }

        /// <summary>
        /// Gets recursive-enumerated collection of items in the root <see cref="C1DockControl"/> instance.
        /// </summary>
        public IEnumerable<C1DockTabControl> NestedItems
        {
            get
            {
                // Builds a new snapshot on each call, so a returned list does not follow later
                // changes to the tree.
                var list = new List<C1DockTabControl>();
                CollectAllTabControls(list, Items);
                return list.AsReadOnly();
            }
        }

        #endregion

        #region Private utility

        private void SetupTabControlStyle(C1DockTabControl tabControl)
        {
            // Replaces the tab control's style only when it has no local style or holds the
            // previous DockTabControlStyle. For example, after a change from style A to style B, a
            // tab control with local style A gets B, but one with local style C keeps C.
            var old = tabControl.ReadLocalValue(FrameworkElement.StyleProperty);
            if (old == DependencyProperty.UnsetValue || old == _oldDocControlTabStyle)
            {
                if (DockTabControlStyle != null)
                    tabControl.SetValue(FrameworkElement.StyleProperty, DockTabControlStyle);
                else
                    tabControl.ClearValue(FrameworkElement.StyleProperty);
            }
            BindingEx.SetBinding(tabControl, C1DockTabControl.BackgroundProperty, this, C1DockControl.TabControlBackgroundProperty.Name, BindingMode.Default, null, false);
            BindingEx.SetBinding(tabControl, C1DockTabControl.BorderBrushProperty, this, C1DockControl.BorderBrushProperty.Name, BindingMode.Default, null, false);
            BindingEx.SetBinding(tabControl, C1DockTabControl.BorderThicknessProperty, this, C1DockControl.BorderThicknessProperty.Name, BindingMode.Default, null, false);

            BindingEx.SetBinding(tabControl, C1DockTabControl.TabHeaderStyleProperty, this, C1DockControl.DockTabHeaderStyleProperty.Name, BindingMode.Default, null, false);
            BindingEx.SetBinding(tabControl, C1DockTabControl.SelectedTabHeaderStyleProperty, this, C1DockControl.SelectedDockTabHeaderStyleProperty.Name, BindingMode.Default, null, false);
            BindingEx.SetBinding(tabControl, C1DockTabControl.HeaderBackgroundProperty, this, C1DockControl.HeaderBackgroundProperty.Name, BindingMode.Default, null, false);
            // Binds to ActualHeaderForeground, so tab headers use Foreground while
            // HeaderForeground is null.
            BindingEx.SetBinding(tabControl, C1DockTabControl.HeaderForegroundProperty, this, nameof(ActualHeaderForeground), BindingMode.Default, null, false);
            BindingEx.SetBinding(tabControl, C1DockTabControl.MouseOverBrushProperty, this, C1DockControl.MouseOverBrushProperty.Name, BindingMode.Default, null, false);
            BindingEx.SetBinding(tabControl, C1DockTabControl.PressedBrushProperty, this, C1DockControl.PressedBrushProperty.Name, BindingMode.Default, null, false);
        }

        private void SetupStyle(C1DockSplitter splitter)
        {
            // Unlike tab controls, splitters take SplitterStyle unconditionally, and windows take
            // WindowStyle unconditionally, replacing any style set on them.
            splitter.Style = this.SplitterStyle;
            BindingEx.SetBinding(splitter, C1DockSplitter.BackgroundProperty, this, C1DockControl.BackgroundProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(splitter, C1DockSplitter.BorderBrushProperty, this, C1DockControl.BorderBrushProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(splitter, C1DockSplitter.BorderThicknessProperty, this, C1DockControl.BorderThicknessProperty.Name, BindingMode.Default, null, true);
        }

        private void SetupWindowStyle(C1DockWindow dockWindow)
        {
            dockWindow.Style = WindowStyle;
            BindingEx.SetBinding(dockWindow, Control.BackgroundProperty, this, BackgroundProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.ForegroundProperty, this, ForegroundProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.BorderBrushProperty, this, BorderBrushProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.BorderThicknessProperty, this, BorderThicknessProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.FontFamilyProperty, this, FontFamilyProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.FontSizeProperty, this, FontSizeProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.FontStretchProperty, this, FontStretchProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.FontStyleProperty, this, FontStyleProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, Control.FontWeightProperty, this, FontWeightProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, C1HeaderedContentControl.HeaderBackgroundProperty, this, C1DockControl.HeaderBackgroundProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, C1HeaderedContentControl.HeaderForegroundProperty, this, nameof(ActualHeaderForeground), BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, C1Window.ButtonBackgroundProperty, this, C1DockControl.HeaderBackgroundProperty.Name, BindingMode.Default, null, true);
            BindingEx.SetBinding(dockWindow, C1Window.ButtonForegroundProperty, this, nameof(ActualHeaderForeground), BindingMode.Default, null, true);
        }
        
        internal static void AddIfNew(Panel p, FrameworkElement e)
        {
            // Returns early for an existing child, so repeated population passes do not reparent
            // or remeasure elements already in place.
            if (p.Children.Contains(e)) return;
            e.RemoveFromParent();
            p.Children.Add(e);
            p.InvalidateMeasure();
            e.InvalidateMeasure();
        }

        internal static void InsertIfNew(Panel p, FrameworkElement e)
        {
            if (p.Children.Contains(e)) return;

            e.RemoveFromParent();
            // Besides the visual detach, this empties the logical parent's slot, so Insert does
            // not fail on an element that still reports a parent.
            RemoveFromLogicParent(e); // Parent error may occur when operating C1DockPreview
            // Index 0 puts each newly inserted presenter before all existing children, while
            // AddIfNew appends splitters at the end.
            p.Children.Insert(0, e);
            p.InvalidateMeasure();
            e.InvalidateMeasure();
        }

        // removing elem reference from logic parent
        private static void RemoveFromLogicParent (FrameworkElement elem)
        {
            // Dispatches on the parent's type and empties whichever slot holds the element. A
            // parent type not listed below throws ArgumentException.
            if (elem == null)
                return;

            var parent = elem.Parent;
            if (parent == null)
                return;

            if (parent is Panel panel)
            {
                panel.Children.Remove(elem);
                return;
            }
            if (parent is ContentControl contentControl)
            {
                contentControl.Content = null;
                return;
            }
            if (parent is ContentPresenter contentPresenter)
            {
                contentPresenter.Content = null;
                return;
            }
            if (parent is ItemsControl itemsControl)
            {
                itemsControl.Items.Remove(elem);
                return;
            }
            if (parent is Border border)
            {
                // A Border parent gets a new empty Border as its child in place of the element.
                border.Child = new Border();
                return;
            }
            if (parent is Popup popup)
            {
                popup.Child = null;
                return;
            }

            throw new System.ArgumentException($"Cannot remove an element from a {elem.Parent.GetType().Name}");
        }

        internal static void SetContentIfNew(ContentControl p, FrameworkElement e)
        {
            // A native WPF window only records the element in TempContent. The deferred pass in
            // PopulatePanels later calls SetContent on it, so no equality check or reparenting
            // happens here.
            if (p is WPFWindow)
            {
                (p as WPFWindow).TempContent = e;
                return;
            }
            if (p.Content == e) return;

            e.RemoveFromParent();
            p.Content = e;
            p.InvalidateMeasure();
            e.InvalidateMeasure();
        }
        #endregion
    }
}
