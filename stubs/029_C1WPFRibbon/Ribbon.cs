// Stand-in for C1.WPF.Ribbon's RibbonTabItem and RibbonGroup, written from the application's ribbon
// (MenuView: a C1Ribbon of RibbonTabItems, each holding a RibbonGroup of C1ButtonTools and
// combo boxes, with Header, Loaded and PreviewMouseMove): a tab of the ribbon, and a headed tool
// strip that holds a tab's tools.
using System.Windows;
using C1.WPF.Core;
using C1.WPF.TabControl;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// A tab of a <see cref="C1Ribbon"/>; its content is the tab's group of tools.
    /// </summary>
    public class RibbonTabItem : C1TabItem
    {
    }

    /// <summary>
    /// A named group of tools in a ribbon tab.
    /// </summary>
    public class RibbonGroup : C1ToolStrip
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyPropertyEx.Register<RibbonGroup, object>(nameof(Header), null);

        /// <summary>
        /// The name of the group.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }
}
