/*
 * Tab item that carries the menu view model shown when selected.
 */
using System.Windows.Controls;
using Prisarix.Menu;

namespace Prisarix
{
    /// <summary>
    /// タブコントロールの中身に表示するアイテム
    /// </summary>
    class TabItemEx : TabItem
    {
        public MenuViewModel MenuViewModel { get; set; }
    }
}
