using System;
using System.ComponentModel;
using C1.WPF.Menu;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for <see cref="C1.WPF.Grid.C1FlexGrid.ColumnOptionsLoading"/> event.
    /// </summary>
    public class GridColumnOptionsLoadingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The menu is created lazily and only once, so handlers that never read Menu avoid
        /// building it.
        /// </summary>
        private readonly Lazy<C1MenuList> _menuListFunc;
        private readonly Action _closeFunc;

        /// <summary>
        /// The cancellable flag sets the initial Cancel value; closeFunc may be null.
        /// </summary>
        internal GridColumnOptionsLoadingEventArgs(bool cancellable, GridColumn column, Func<C1MenuList> menuListFunc, Action closeFunc) : base(cancellable)
        {
            Column = column;
            _menuListFunc = new Lazy<C1MenuList>(menuListFunc);
            _closeFunc = closeFunc;
        }

        /// <summary>
        /// Gets the column of which the default filter is shown.
        /// </summary>
        public GridColumn Column { get; private set; }

        /// <summary>
        /// Gets the menu which is default when opened. <see cref="C1.WPF.Grid.C1FlexGrid.ColumnOptionsLoading"/>.
        /// </summary>
        public C1MenuList Menu => _menuListFunc.Value;

        /// <summary>
        /// Closes the column options menu.
        /// </summary>
        public void Close()
        {
            // With a null close action, Close does nothing.
            _closeFunc?.Invoke();
        }
    }
}
