// Stand-in for Dragablz (the tearable tab control library, not served): the tab control that
// MainView places in XAML, its item container and the callback arguments that its handlers take.
// The tabs are a plain TabControl's: no tearing out or dragging between windows. With
// ShowDefaultCloseButton a tab's header gets a close button, which hands the tab to
// ClosingItemCallback and then removes it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://dragablz.net/winfx/xaml/dragablz", "Dragablz")]

namespace Dragablz
{
    /// <summary>
    /// What the tab control calls with a tab that is being closed.
    /// </summary>
    public delegate void ItemActionCallback(ItemActionCallbackArgs<TabablzControl> args);

    public class TabablzControl : TabControl
    {
        /// <summary>
        /// Closes the tab whose header (a <see cref="DragablzItem"/>) is the parameter.
        /// </summary>
        public static readonly RoutedCommand CloseItemCommand = new(nameof(CloseItemCommand), typeof(TabablzControl));

        public static readonly DependencyProperty ClosingItemCallbackProperty = DependencyProperty.Register(
            nameof(ClosingItemCallback), typeof(ItemActionCallback), typeof(TabablzControl), new PropertyMetadata(null));

        static TabablzControl()
        {
            CommandManager.RegisterClassCommandBinding(typeof(TabablzControl), new CommandBinding(CloseItemCommand,
                (sender, e) => ((TabablzControl)sender).CloseItem((DragablzItem)e.Parameter)));
        }

        /// <summary>
        /// Called with each tab closed by its close button, before the tab is removed.
        /// </summary>
        public ItemActionCallback ClosingItemCallback
        {
            get => (ItemActionCallback)GetValue(ClosingItemCallbackProperty);
            set => SetValue(ClosingItemCallbackProperty, value);
        }

        public static readonly DependencyProperty ShowDefaultCloseButtonProperty = DependencyProperty.Register(
            nameof(ShowDefaultCloseButton), typeof(bool), typeof(TabablzControl), new PropertyMetadata(false));

        public static readonly DependencyProperty FixedHeaderCountProperty = DependencyProperty.Register(
            nameof(FixedHeaderCount), typeof(int), typeof(TabablzControl), new PropertyMetadata(0));

        /// <summary>
        /// Whether each tab shows a close button.
        /// </summary>
        public bool ShowDefaultCloseButton
        {
            get => (bool)GetValue(ShowDefaultCloseButtonProperty);
            set => SetValue(ShowDefaultCloseButtonProperty, value);
        }

        /// <summary>
        /// The number of leading tabs that stay in place.
        /// </summary>
        public int FixedHeaderCount
        {
            get => (int)GetValue(FixedHeaderCountProperty);
            set => SetValue(FixedHeaderCountProperty, value);
        }

        /// <summary>
        /// With ShowDefaultCloseButton, puts the tab's header in a DragablzItem (whose DataContext
        /// is the tab's item) beside a close button.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (!ShowDefaultCloseButton || element is not HeaderedContentControl tab || tab.Header is DragablzItem)
                return;
            var header = tab.Header;
            tab.Header = null;
            var container = new DragablzItem { DataContext = item };
            var close = new Button { Content = "×", Command = CloseItemCommand, CommandParameter = container };
            DockPanel.SetDock(close, Dock.Right);
            container.Content = new DockPanel { Children = { close, header as UIElement ?? new ContentPresenter { Content = header } } };
            tab.Header = container;
        }

        private void CloseItem(DragablzItem container)
        {
            ClosingItemCallback?.Invoke(new ItemActionCallbackArgs<TabablzControl>(container));
            Items.Remove(container.DataContext);
        }
    }

    /// <summary>
    /// The container of one tab's header.
    /// </summary>
    public class DragablzItem : ContentControl
    {
    }

    /// <summary>
    /// What a tab action callback (closing a tab) receives.
    /// </summary>
    public class ItemActionCallbackArgs<TOwner> where TOwner : FrameworkElement
    {
        public ItemActionCallbackArgs(DragablzItem dragablzItem)
        {
            DragablzItem = dragablzItem;
        }

        public DragablzItem DragablzItem { get; }
    }
}
