// Stand-in for C1.WPF.TabControl's C1TabControl, written from the application's XAML and code and
// from the controls built on it (C1DockTabControl, C1Ribbon): a WPF TabControl (its tabs, selection,
// strip placement and look) with the suite's dispose pattern, automation switch, brushes, the
// properties that the docking layout saves and loads, and the internal hooks that the derived
// controls override. The constructor's licence check refuses, as every control's of the suite.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.TabControl
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1TabControl : System.Windows.Controls.TabControl, IAutomationProperties, IDisposable
    {
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyPropertyEx.Register<C1TabControl, Brush>(nameof(MouseOverBrush), null);

        public static readonly DependencyProperty PressedBrushProperty =
            DependencyPropertyEx.Register<C1TabControl, Brush>(nameof(PressedBrush), null);

        public static readonly DependencyProperty TabItemRotationProperty =
            DependencyPropertyEx.Register<C1TabControl, double>(nameof(TabItemRotation), 0d);

        private int _updateLevel;

        public C1TabControl()
        {
            SA3.LicenseHelper.Validate(typeof(C1TabControl), this);
        }

        /// <summary>
        /// The brush of a header or button under the mouse.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        /// <summary>
        /// The brush of a pressed header or button.
        /// </summary>
        public Brush PressedBrush
        {
            get { return (Brush)GetValue(PressedBrushProperty); }
            set { SetValue(PressedBrushProperty, value); }
        }

        /// <summary>
        /// The angle the tab headers are turned by (90 for a strip on the left or right).
        /// </summary>
        public double TabItemRotation
        {
            get { return (double)GetValue(TabItemRotationProperty); }
            set { SetValue(TabItemRotationProperty, value); }
        }

        /// <summary>
        /// Whether automation is enabled for the control (the suite's inherited Enabled setting).
        /// </summary>
        public bool? AutomationEnabled
        {
            get { return AutomationProperties.GetEnabled(this); }
            set { AutomationProperties.SetEnabled(this, value); }
        }

        /// <summary>
        /// The panel of the template that hosts the tab headers: the part named "HeaderPanel" (as in
        /// WPF's own template), else the first items-host panel; null before a template is applied.
        /// </summary>
        internal Panel TabPanel { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            TabPanel = GetTemplateChild("HeaderPanel") as Panel ?? FindItemsHost(this);
        }

        private static Panel FindItemsHost(DependencyObject element)
        {
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is Panel panel && panel.IsItemsHost)
                    return panel;
                var found = FindItemsHost(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The side the tab strip is actually shown on.
        /// </summary>
        internal virtual Dock ActualTabStripPlacement => TabStripPlacement;

        /// <summary>
        /// Brings the control's look up to date with its state; a derived control adds its own
        /// states.
        /// </summary>
        internal virtual void UpdateVisualState()
        {
        }

        /// <summary>
        /// Called before the tab at <paramref name="index"/> is closed.
        /// </summary>
        internal virtual void OnTabItemClosing(int index)
        {
        }

        /// <summary>
        /// The index of a tab among the items (-1 when it is none of them).
        /// </summary>
        internal int IndexFromTabItem(C1TabItem item)
        {
            int index = ItemContainerGenerator.IndexFromContainer(item);
            return index >= 0 ? index : Items.IndexOf(item);
        }

        /// <summary>
        /// Starts a batch of changes to the items; EndUpdate ends it.
        /// </summary>
        public void BeginUpdate()
        {
            _updateLevel++;
        }

        public void EndUpdate()
        {
            if (_updateLevel > 0)
                _updateLevel--;
        }

        #region Dispose pattern

        /// <summary>
        /// Gets whether the control has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }

        #endregion
    }
}
