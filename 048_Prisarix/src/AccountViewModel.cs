/*
 * Presents an AccountMain to a login view through ReactiveProperty wrappers kept two-way
 * synchronized with the model's properties. Choosing an account copies its Name into the user name
 * and clears the status. Login asks the model to log in and calls CloseAction when that succeeds,
 * and the help command opens a page through the shell. Every subscription is collected in one
 * CompositeDisposable that Dispose releases once.
 */
using Prisarix.ViewModel;
using Reactive.Bindings.Extensions;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;

namespace Prisarix
{
    internal class AccountViewModel : INotifyPropertyChanged, IDisposable
    {
        public AccountMain Model { get; } = AccountMain.Current;

        public Reactive.Bindings.ReactiveProperty<string> UserName { get; set; } = new Reactive.Bindings.ReactiveProperty<string>();
        public Reactive.Bindings.ReactiveProperty<string> Password { get; set; } = new Reactive.Bindings.ReactiveProperty<string>();
        public Reactive.Bindings.ReactiveProperty<string> Status { get; set; } = new Reactive.Bindings.ReactiveProperty<string>();
        public Reactive.Bindings.ReactiveProperty<Account> SelectedAccount { get; set; } = new Reactive.Bindings.ReactiveProperty<Account>();

        public Reactive.Bindings.ReactiveCommand ButtonHelp { get; } = new Reactive.Bindings.ReactiveCommand();

        public Action CloseAction { get; set; }

        public AccountViewModel()
        {
            // Replaces the Current instance from the initializer with a new model, so the database
            // load runs each time a view model is built.
            Model = new AccountMain();

            // Model PropertyChanged events flow into the wrapper and wrapper writes go back to the
            // model; AddTo lets Dispose detach them.
            UserName = Model.ToReactivePropertyAsSynchronized(x => x.UserName).AddTo(Disposable);
            Password = Model.ToReactivePropertyAsSynchronized(x => x.Password).AddTo(Disposable);
            Status = Model.ToReactivePropertyAsSynchronized(x => x.Status).AddTo(Disposable);
            SelectedAccount = Model.ToReactivePropertyAsSynchronized(x => x.SelectedAccount).AddTo(Disposable);

            // The property emits its current value on subscribe, so SelectAccount runs at once and
            // fills UserName from the model's initial selection.
            SelectedAccount.Subscribe(_ => SelectAccount()).AddTo(Disposable);

            ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
        }

        public void Login()
        {
            // CloseAction must be assigned by the view before a login that can succeed.
            if (Model.Login()) CloseAction();

            Status.Value = "ログインできませんでした。";
        }

        public void SelectAccount()
        {
            // A null selection (empty list or cleared choice) leaves user name and status
            // unchanged.
            if (SelectedAccount.Value == null) return;
            
            // The write passes through synchronization into Model.UserName, which Login reads; the
            // password is left alone.
            UserName.Value = SelectedAccount.Value.Name;
            Status.Value = "";
        }

        void Help()
        {
            // UseShellExecute lets the system's default handler open the address.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://help.example/customer/help/user-change/") { UseShellExecute = true });
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        private bool disposedValue;

        /// <summary>
        /// The disposedValue flag makes repeated calls no-ops; with disposing false only the flag
        /// is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
