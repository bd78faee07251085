using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using C1.WPF.Core;
using C1.WPF.Menu;

namespace C1.WPF.Grid
{
    /// <summary>
    /// The object packaged the context menu items of grid.
    /// </summary>
    public class GridSelectionMenu
    {
        #region ctor

        /// <summary>
        /// Only this assembly creates instances. Items starts empty and is never replaced, so
        /// callers add and remove menu items on this same list.
        /// </summary>
        internal GridSelectionMenu()
        {
            Items = new List<C1MenuItem>();
        }
        #endregion

        #region object model
        /// <summary>
        /// Gets the context menu items of grid.
        /// </summary>
        public List<C1MenuItem> Items { get; private set; }
        #endregion
    }
}
