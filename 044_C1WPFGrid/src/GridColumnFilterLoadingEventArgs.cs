using C1.WPF.DataFilter;
using System;
using System.ComponentModel;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for <see cref="C1FlexGrid.ColumnFilterLoading"/> event.
    /// </summary>
    public class GridColumnFilterLoadingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The filter is built through Lazy, so the factory runs only when a handler reads
        /// DataFilter, and at most once.
        /// </summary>
        private Lazy<C1DataFilter> _dataFilterFunc;

        /// <summary>
        /// The cancellable flag sets the initial Cancel value.
        /// </summary>
        internal GridColumnFilterLoadingEventArgs(bool cancellable, GridColumn column, Func<C1.WPF.DataFilter.C1DataFilter> dataFilterFunc) : base(cancellable)
        {
            Column = column;
            // Every read of DataFilter returns the same instance, so changes a handler makes to it
            // stay in place.
            _dataFilterFunc = new Lazy<C1DataFilter>(dataFilterFunc);
        }

        /// <summary>
        /// Gets the column of which the default filter is shown.
        /// </summary>
        public GridColumn Column { get; private set; }

        /// <summary>
        /// Gets or sets whether the apply button is shown. False by default.
        /// </summary>
        public bool ShowApplyButton { get; set; }

        /// <summary>
        /// Gets or sets whether the clear button is shown. False by default.
        /// </summary>
        public bool ShowClearButton { get; set; }

        /// <summary>
        /// Gets the <see cref="C1DataFilter"/> which is default when the filter opens.
        /// <see cref="C1.WPF.Grid.C1FlexGrid.ColumnFilterLoading"/>.
        /// </summary>
        public C1DataFilter DataFilter => _dataFilterFunc.Value;
    }
}
