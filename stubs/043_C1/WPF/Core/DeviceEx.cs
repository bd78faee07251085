// Stand-in for C1.WPF.Core's DeviceEx: the system's menu-drop alignment (whether menus open to the
// left of their item), as the popup placement reads it.
using System.Windows;

namespace C1.WPF.Core
{
    internal partial class DeviceEx
    {
        public static bool MenuDropAlignment => SystemParameters.MenuDropAlignment;
    }
}
