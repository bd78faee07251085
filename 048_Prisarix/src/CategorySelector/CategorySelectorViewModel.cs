/*
 * Drives the category picker dialog by mirroring the model's SelectedItem into a ReactiveProperty
 * and routing four commands to actions that either write a choice back through the model or just
 * close. ButtonSelect takes its item as the command parameter, while ButtonOK and EnterKeyDown use
 * the mirrored selection. Of the committing actions, only EnterKeyDown leaves the dialog open, and
 * Cancel closes without committing. Every subscription is held in one CompositeDisposable that
 * OnWindowClosing releases.
 */
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.CategorySelector
{
    public class CategorySelectorViewModel : System.ComponentModel.INotifyPropertyChanged, System.IDisposable
    {
        bool disposedValue;

        public CategorySelectorMain Model { get; }
        public ReactiveCommand<CategorySelectorItem> ButtonSelect { get; } = new ReactiveCommand<CategorySelectorItem>();
        public ReactiveProperty<CategorySelectorItem> SelectedItem { get; set; } = new ReactiveProperty<CategorySelectorItem>();
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonCancel { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonOK { get; } = new ReactiveCommand();
        /// <summary>
        /// Select, SelectOK and Cancel invoke this without a null check, so it has to be assigned
        /// before those commands fire.
        /// </summary>
        public Action CloseAction { get; set; }

        public CategorySelectorViewModel(CategorySelectorMain model)
        {
            Model = model;
            // Replaces the instance created by the property initializer. Values written to the
            // returned property are pushed into Model.SelectedItem.
            SelectedItem = Model.ToReactivePropertyAsSynchronized(x => x.SelectedItem).AddTo(Disposable);
            ButtonSelect.Subscribe(x => Select(x)).AddTo(Disposable);
            ButtonCancel.Subscribe(_ => Cancel()).AddTo(Disposable);
            ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
            ButtonOK.Subscribe(_ => SelectOK()).AddTo(Disposable);           
        }

        public void Select(CategorySelectorItem item)
        {
            // A null parameter returns before CloseAction, so the dialog stays open.
            if (item == null) { return; }
            Model.Select(item);
            CloseAction();
        }
        private void Help()
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://help.example/customer/help/category-selector/") { UseShellExecute = true });
        }

        private void SelectOK()
        {
            if (SelectedItem.Value == null) { return; }
            Model.Select(SelectedItem.Value);
            CloseAction();
        }

        private void Cancel()
        {
            CloseAction();
        }

        public void EnterKeyDown()
        {
            if (SelectedItem.Value == null) { return; }
            Model.Select(SelectedItem.Value);
        }

        /// <summary>
        /// Disposing here ends all four command subscriptions and the model synchronization.
        /// </summary>
        public void OnWindowClosing()
        {
            Dispose();
        }



        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #region IDisposable Support


        private System.Reactive.Disposables.CompositeDisposable Disposable { get; } = new System.Reactive.Disposables.CompositeDisposable();

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes every call after the first do nothing, for example an explicit
            // Dispose after OnWindowClosing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
