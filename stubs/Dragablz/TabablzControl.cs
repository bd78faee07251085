// Stand-in for Dragablz (the tearable tab control library, not served): the tab control that
// MainView places in XAML, its item container and the callback arguments that its handlers take.
// The tabs are a plain TabControl's: no tearing out or dragging between windows.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://dragablz.net/winfx/xaml/dragablz", "Dragablz")]

namespace Dragablz
{
    public class TabablzControl : TabControl
    {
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
