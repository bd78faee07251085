// Stand-in for C1.WPF.Menu's C1MenuList and C1ContextMenu, written from the ribbon's tool menus and
// the grid's column options: a vertical WPF menu whose items are C1MenuItems and which reports a
// click on any of its items (sub-items included) through ItemClick, with the suite's popup style
// and dispose pattern; and a context menu that opens at an element with the popup style it is given.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using C1.WPF.Core;

namespace C1.WPF.Menu
{
    public class C1MenuList : System.Windows.Controls.Menu, IDisposable
    {
        public static readonly DependencyProperty PopupStyleProperty =
            DependencyPropertyEx.Register<C1MenuList, Style>(nameof(PopupStyle), null);

        public C1MenuList()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)));
            AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnMenuItemClick));
        }

        /// <summary>
        /// Occurs when an item of the menu, at any depth, is clicked; the source is the item.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemClick;

        /// <summary>
        /// The style of the popups that show sub-items.
        /// </summary>
        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1MenuItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MenuItem || item is Separator;
        }

        private void OnMenuItemClick(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is C1MenuItem item)
                OnItemClick(new SourcedEventArgs(item));
        }

        /// <summary>
        /// Raises ItemClick.
        /// </summary>
        protected virtual void OnItemClick(SourcedEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        #region Dispose pattern

        /// <summary>
        /// Gets whether the menu has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases the resources used by the menu.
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

    public class C1ContextMenu : ContextMenu
    {
        /// <summary>
        /// The style of the popup border around the menu.
        /// </summary>
        public Style PopupStyle { get; set; }

        /// <summary>
        /// Opens the menu under <paramref name="anchor"/>.
        /// </summary>
        public void Show(FrameworkElement anchor)
        {
            PlacementTarget = anchor;
            Placement = PlacementMode.Bottom;
            IsOpen = true;
        }
    }
}
