// Stand-in for C1.WPF.Menu's C1MenuList and C1ContextMenu: a vertical list of menu items shown
// inside another control (the grid's column options drop-down), and a context menu that opens at
// an element with the popup style it is given.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Menu
{
    public class C1MenuList : System.Windows.Controls.Menu
    {
        public C1MenuList()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)));
        }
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
