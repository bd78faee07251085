// Stand-in for the old C1.WPF radial menu (C1RadialMenu, C1RadialMenuItem, SourcedEventArgs), with
// the members that C1RadialColorItem uses: items nested under items, a selected sub-item, an
// accent brush, a Click event and a command. A plain stand-in: it has no template or ring layout.
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF
{
    /// <summary>
    /// The menu that holds the items.
    /// </summary>
    public class C1RadialMenu : ItemsControl
    {
        /// <summary>
        /// The template's presenters of the colour ring and of the current item's sub-items; unset
        /// without a template.
        /// </summary>
        internal ItemsControl _elementColorPresenter = null;
        internal ItemsControl _elementCurrentItemPresenter = null;
    }

    /// <summary>
    /// The data of a menu item's Click.
    /// </summary>
    public class SourcedEventArgs : EventArgs
    {
    }

    public class C1RadialMenuItem : HeaderedItemsControl
    {
        private int _selectedIndex = -1;

        public event EventHandler<SourcedEventArgs> Click;

        public ICommand Command { get; set; }

        public Brush AccentBrush { get; set; }

        /// <summary>
        /// Whether the item shows its selected sub-item in its own place.
        /// </summary>
        public bool ShowSelectedItem { get; set; }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }
                var old = _selectedIndex;
                _selectedIndex = value;
                OnSelectedIndexChanged(old);
            }
        }

        public object SelectedItem
        {
            get { return _selectedIndex >= 0 && _selectedIndex < Items.Count ? Items[_selectedIndex] : null; }
        }

        /// <summary>
        /// The item this one is a sub-item of, or null for a top-level item.
        /// </summary>
        public C1RadialMenuItem ParentItem
        {
            get { return Parent as C1RadialMenuItem; }
        }

        public C1RadialMenu Menu
        {
            get
            {
                var item = this;
                while (item.ParentItem != null)
                {
                    item = item.ParentItem;
                }
                return item.Parent as C1RadialMenu;
            }
        }

        public bool IsClickSubscribed
        {
            get { return Click != null; }
        }

        /// <summary>
        /// Gets whether the item has a header to show.
        /// </summary>
        public virtual bool HasContent
        {
            get { return Header != null; }
        }

        /// <summary>
        /// The item's place among its parent's items.
        /// </summary>
        public virtual int Index
        {
            get { return (Parent as ItemsControl)?.Items.IndexOf(this) ?? -1; }
        }

        internal virtual object cal
        {
            get { return Header; }
        }

        protected virtual void OnSelectedIndexChanged(int oldValue)
        {
        }

        /// <summary>
        /// Raises Click, then runs the command if it can run.
        /// </summary>
        protected virtual void OnClick(SourcedEventArgs e)
        {
            Click?.Invoke(this, e);
            if (Command != null && Command.CanExecute(null))
            {
                Command.Execute(null);
            }
        }
    }
}
