/*
 * Holds the state of a dialog that picks one table. The choices are the parent table's
 * many-relation tables that allow add and remove, listed in ascending Order. The dialog service is
 * resolved from the container at construction. Callers should read SelectedTable only when
 * IsCancelled is false.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Reactive.Bindings;
using System.Collections.ObjectModel;
using System.Windows;

namespace Prisarix.InfoGrid
{
    public class TableSelectorMain : NotifyBase, IDisposable
    {
        private Table _table;
        public Table ParentTable
        {
            get { return this._table; }
            set { this.SetField(ref this._table, value); }
        }
        public Table SelectedTable { get; set; }
        public ObservableCollection<Table> ManyTableList { get; set; } = new ObservableCollection<Table>();
        /// <summary>
        /// Starts true, and only Select clears it. A dialog closed any other way therefore reads as
        /// cancelled.
        /// </summary>
        public bool IsCancelled { get; set; } = true;
        public IDialogService DialogService { get; set; }
        #region Constructor
        public TableSelectorMain(Table table)
        {
            this.DialogService = DryIoc.Resolver.Resolve<IDialogService>(ContainerLocator.Container);
            this.ParentTable = table;
            // Relations with IsEnabledAddRemove false are left out. If none qualify, the list is
            // empty.
            foreach (var y in table.Ex.ManyRelationTableList
                .Where(x => x.IsEnabledAddRemove)
                .OrderBy(x => x.Order))
            {
                this.ManyTableList.Add(y.Table);
            }

        }
        #endregion

        /// <summary>
        /// Records the choice and marks the dialog as not cancelled. No check is made that the
        /// table is in ManyTableList.
        /// </summary>
        public void Select(Table table)
        {
            this.SelectedTable = table;
            this.IsCancelled = false;
        }

        public void Cancel()
        {

        }
        public void Close()
        {

        }



        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // Code added to implement the Dispose method of the disposable pattern correctly.
        public void Dispose()
        {
            // Do not change this code. Put the cleaning code in Dispose (bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
