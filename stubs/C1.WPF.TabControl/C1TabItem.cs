// Stand-in for C1.WPF.TabControl's C1TabItem and C1TabItemPresenter, written from the
// application's XAML and code and from the docking controls: a WPF TabItem that may forbid its
// closing or its selection, and the presenter of a tab header (a style target of the docking
// controls).
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.TabControl
{
    public class C1TabItem : TabItem
    {
        public static readonly DependencyProperty CanUserCloseProperty =
            DependencyPropertyEx.Register<C1TabItem, bool>(nameof(CanUserClose), true);

        public static readonly DependencyProperty IsSelectableProperty =
            DependencyPropertyEx.Register<C1TabItem, bool>(nameof(IsSelectable), true);

        /// <summary>
        /// Whether the user may close the tab.
        /// </summary>
        public bool CanUserClose
        {
            get { return (bool)GetValue(CanUserCloseProperty); }
            set { SetValue(CanUserCloseProperty, value); }
        }

        /// <summary>
        /// Whether the tab may be selected.
        /// </summary>
        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }
    }

    /// <summary>
    /// Presents the header of a tab.
    /// </summary>
    public class C1TabItemPresenter : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyPropertyEx.Register<C1TabItemPresenter, bool>(nameof(IsSelected), false);

        /// <summary>
        /// Whether the tab of the header is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
