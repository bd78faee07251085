// Stand-in for the properties of C1.WPF.TabControl's C1TabControl that the docking layout saves
// and loads by name (and binds, for the header styles), with the enums they take. They carry their
// values; WPF's tab template that the stand-in shows does not use them.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.TabControl
{
    /// <summary>
    /// Where tabs show a close button.
    /// </summary>
    public enum TabItemCloseMode
    {
        None,
        InEachTab
    }

    /// <summary>
    /// The outline of a tab header.
    /// </summary>
    public enum TabItemShape
    {
        Rectangle,
        Rounded
    }

    /// <summary>
    /// Which of two overlapping tab headers is drawn on top.
    /// </summary>
    public enum TabStripOverlapDirection
    {
        Left,
        Right
    }

    public partial class C1TabControl
    {
        public static readonly DependencyProperty CanUserReorderProperty =
            DependencyPropertyEx.Register<C1TabControl, bool>(nameof(CanUserReorder), false);

        public static readonly DependencyProperty ShowSingleTabProperty =
            DependencyPropertyEx.Register<C1TabControl, bool>(nameof(ShowSingleTab), true);

        public static readonly DependencyProperty TabItemCloseProperty =
            DependencyPropertyEx.Register<C1TabControl, TabItemCloseMode>(nameof(TabItemClose), TabItemCloseMode.None);

        public static readonly DependencyProperty TabItemShapeProperty =
            DependencyPropertyEx.Register<C1TabControl, TabItemShape>(nameof(TabItemShape), TabItemShape.Rectangle);

        public static readonly DependencyProperty TabStripHorizontalAlignmentProperty =
            DependencyPropertyEx.Register<C1TabControl, HorizontalAlignment>(nameof(TabStripHorizontalAlignment), HorizontalAlignment.Left);

        public static readonly DependencyProperty TabStripVerticalAlignmentProperty =
            DependencyPropertyEx.Register<C1TabControl, VerticalAlignment>(nameof(TabStripVerticalAlignment), VerticalAlignment.Top);

        public static readonly DependencyProperty TabStripMenuVisibilityProperty =
            DependencyPropertyEx.Register<C1TabControl, Visibility>(nameof(TabStripMenuVisibility), Visibility.Collapsed);

        public static readonly DependencyProperty TabStripOverlapProperty =
            DependencyPropertyEx.Register<C1TabControl, int>(nameof(TabStripOverlap), 0);

        public static readonly DependencyProperty TabStripOverlapDirectionProperty =
            DependencyPropertyEx.Register<C1TabControl, TabStripOverlapDirection>(nameof(TabStripOverlapDirection), TabStripOverlapDirection.Right);

        public static readonly DependencyProperty TabHeaderStyleProperty =
            DependencyPropertyEx.Register<C1TabControl, Style>(nameof(TabHeaderStyle), null);

        public static readonly DependencyProperty SelectedTabHeaderStyleProperty =
            DependencyPropertyEx.Register<C1TabControl, Style>(nameof(SelectedTabHeaderStyle), null);

        /// <summary>
        /// Whether the user may drag tabs to reorder them.
        /// </summary>
        public bool CanUserReorder
        {
            get { return (bool)GetValue(CanUserReorderProperty); }
            set { SetValue(CanUserReorderProperty, value); }
        }

        /// <summary>
        /// Whether the tab strip shows when there is a single tab.
        /// </summary>
        public bool ShowSingleTab
        {
            get { return (bool)GetValue(ShowSingleTabProperty); }
            set { SetValue(ShowSingleTabProperty, value); }
        }

        public TabItemCloseMode TabItemClose
        {
            get { return (TabItemCloseMode)GetValue(TabItemCloseProperty); }
            set { SetValue(TabItemCloseProperty, value); }
        }

        public TabItemShape TabItemShape
        {
            get { return (TabItemShape)GetValue(TabItemShapeProperty); }
            set { SetValue(TabItemShapeProperty, value); }
        }

        public HorizontalAlignment TabStripHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(TabStripHorizontalAlignmentProperty); }
            set { SetValue(TabStripHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment TabStripVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(TabStripVerticalAlignmentProperty); }
            set { SetValue(TabStripVerticalAlignmentProperty, value); }
        }

        /// <summary>
        /// Whether the menu of the tab strip (a list of the tabs) shows.
        /// </summary>
        public Visibility TabStripMenuVisibility
        {
            get { return (Visibility)GetValue(TabStripMenuVisibilityProperty); }
            set { SetValue(TabStripMenuVisibilityProperty, value); }
        }

        /// <summary>
        /// How far neighbouring tab headers overlap.
        /// </summary>
        public int TabStripOverlap
        {
            get { return (int)GetValue(TabStripOverlapProperty); }
            set { SetValue(TabStripOverlapProperty, value); }
        }

        public TabStripOverlapDirection TabStripOverlapDirection
        {
            get { return (TabStripOverlapDirection)GetValue(TabStripOverlapDirectionProperty); }
            set { SetValue(TabStripOverlapDirectionProperty, value); }
        }

        /// <summary>
        /// The style of the header presenters of unselected tabs.
        /// </summary>
        public Style TabHeaderStyle
        {
            get { return (Style)GetValue(TabHeaderStyleProperty); }
            set { SetValue(TabHeaderStyleProperty, value); }
        }

        /// <summary>
        /// The style of the header presenter of the selected tab.
        /// </summary>
        public Style SelectedTabHeaderStyle
        {
            get { return (Style)GetValue(SelectedTabHeaderStyleProperty); }
            set { SetValue(SelectedTabHeaderStyleProperty, value); }
        }
    }
}
