// Stand-in for C1.WPF.Docking's C1DockTabItem, written from the docking controls: the tab of a
// C1DockTabControl, which may forbid floating its tab control when it is the only tab.
using System.Windows;
using C1.WPF.Core;
using C1.WPF.TabControl;

namespace C1.WPF.Docking
{
    public class C1DockTabItem : C1TabItem
    {
        /// <summary>
        /// Identifies the <see cref="CanUserFloat"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanUserFloatProperty =
            DependencyPropertyEx.Register<C1DockTabItem, bool>(nameof(CanUserFloat), true);

        /// <summary>
        /// Whether the user may float the tab control when this is its only tab.
        /// </summary>
        public bool CanUserFloat
        {
            get { return (bool)GetValue(CanUserFloatProperty); }
            set { SetValue(CanUserFloatProperty, value); }
        }
    }
}
