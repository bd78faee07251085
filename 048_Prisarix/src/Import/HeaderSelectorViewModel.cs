/*
 * Backs the header selector window by offering five target fields, defaulting to the first. A
 * clicked column item becomes an assignment on the shared AllocationMain model. Inserting writes
 * the item into the selected field and then asks the model to refresh used state through
 * SetIsUsed. The Help, Close and Insert commands are subscribed in the constructor and released
 * together when the view model is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Import
{
    internal class HeaderSelectorViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Properties

        /// <summary>
        /// Assigned by the owning window; Close invokes it without a null check, so it must be set
        /// before ButtonClose executes.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// Captured once at construction, so later changes to AllocationMain.Current do not reach
        /// this view model.
        /// </summary>
        public AllocationMain Model { get; } = AllocationMain.Current;

        public ReactiveCommand<HeaderSelectorItem> ButtonInsert { get; } = new ReactiveCommand<HeaderSelectorItem>();

        public ReactiveProperty<string> SelectedField { get; set; } = new ReactiveProperty<string>();
        public ObservableCollection<string> FieldList { get; set; } = new ObservableCollection<string>();

        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        #endregion




        #region 変数

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        private bool disposedValue;

        /// <summary>
        /// disposedValue makes repeated calls harmless; the subscriptions are released only on the
        /// explicit Dispose path, not from a finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }
                this.disposedValue = true;
            }
        }

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        #endregion 変数

        #region イベント

        public HeaderSelectorViewModel()
        {
            this.InitializeWindow();
        }

        private void InitializeWindow()
        {

            this.FieldList.Add("割付1");
            this.FieldList.Add("割付2");
            this.FieldList.Add("割付3");
            this.FieldList.Add("割付4");
            this.FieldList.Add("割付5");

            this.SelectedField.Value = this.FieldList.FirstOrDefault();

            this.ButtonHelp.Subscribe(_ =>
            {
                this.Help();
            }).AddTo(this.Disposable);


            this.ButtonClose.Subscribe(_ =>
            {
                this.Close();
            }).AddTo(this.Disposable);

            this.ButtonInsert.Subscribe(x =>
            {
                this.Insert(x);
            }).AddTo(this.Disposable);
        }

        private void Help()
        {
            // Opens the help page through the shell so the system's default handler takes it.
            _ = Process.Start(new ProcessStartInfo("https://docs.example/customer/help/allocation/") { UseShellExecute = true });
        }

        private void Close()
        {
            this.CloseAction();
        }

        /// <summary>
        /// Forwarded so the model can react when the window gains focus.
        /// </summary>
        public void WindowActivated()
        {
            this.Model.WindowActivated();
        }

        private void Insert(HeaderSelectorItem item)
        {
            // With no selected field the click is ignored and the model is left unchanged.
            if (this.SelectedField.Value == null)
            {
                return;
            }
            this.Model.Insert(item, this.SelectedField.Value);
            // Called after the insert so the used state reflects the new assignment.
            this.Model.SetIsUsed();
            return;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
