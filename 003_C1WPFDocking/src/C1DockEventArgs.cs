/*
 * Event argument types for docking notifications. One carries the items control whose DockMode
 * changed, with its old and new values; the other carries the tab item that is sliding.
 */
using System;
using System.Windows;

namespace C1.WPF.Docking
{
    public class ItemDockModeChangedEventArgs : EventArgs
    {
        internal ItemDockModeChangedEventArgs()
        {
        }

        public System.Windows.Controls.ItemsControl Control { get; internal set; }
        /// <summary>
        /// This is null when Control is any ItemsControl other than a C1DockTabControl, because it
        /// uses an as-cast.
        /// </summary>
        public C1DockTabControl TabControl
        {
            get
            {
                return Control as C1DockTabControl;
            }
        }

        public DockMode OldValue { get; internal set; }
        public DockMode NewValue { get; internal set; }
    }

    public class SlidingEventArgs : EventArgs
    {
        internal SlidingEventArgs()
        {
        }

        public C1DockTabItem TabItem { get; internal set; }
    }
}
