/*
 * Holds the state of an account-selection login form. At construction it loads stored accounts
 * from the database into an observable list and selects the first one. User name, password, status
 * and selected account are exposed as properties that raise change notifications. Login passes the
 * current user name and password to AccountUtils.ChangeUser and records the outcome in IsLogined.
 */
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Prisarix
{
    internal class AccountMain : INotifyPropertyChanged
    {
        /// <summary>
        /// Static slot read by AccountViewModel's Model initializer; nothing in this class assigns
        /// it.
        /// </summary>
        static public AccountMain Current { get; set; }

        /// <summary>
        /// Created in the constructor and kept for the object's lifetime, though only the
        /// constructor uses it here.
        /// </summary>
        PrisarixEntities context;

        public AccountMain()
        {
            try
            {
                context = PrisarixEntities.Create();

                // Loads only IDs above zero, sorted by 順番; ToList runs the query once, then each
                // item is added singly so the collection raises a change notification per account.
                context.Accounts
                    .Where(x => x.ID > 0)
                    .OrderBy(x => x.順番)
                    .ToList()
                    .ForEach(x =>
                    {
                        AccountList.Add(x);
                    });

                // Stays null when no account qualifies, so the form starts with nothing selected.
                SelectedAccount = AccountList.FirstOrDefault();
            }
            catch (Exception e)
            {
                // The exception is caught and its full text passed to the dialog, so construction
                // still completes with whatever accounts were added before the failure.
                MessageEx.ShowDialog("エラーが発生しました。サーバーに接続されていない可能性があります。", e.ToString(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error, null);
            }
        }

        public ObservableCollection<Account> AccountList { get; set; } = new ObservableCollection<Account>();

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                this.SetField(ref _userName, value);
            }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                this.SetField(ref _password, value);
            }
        }

        private string _status;
        public string Status
        {
            get { return _status; }
            set
            {
                this.SetField(ref _status, value);
            }
        }

        private Account _selectedAccount;
        public Account SelectedAccount
        {
            get { return _selectedAccount; }
            set
            {
                this.SetField(ref _selectedAccount, value);
            }
        }

        /// <summary>
        /// Plain auto-property that Login sets, but unlike the properties above it raises no
        /// PropertyChanged.
        /// </summary>
        public bool IsLogined { get; set; }

        public bool Login()
        {
            var utils = new AccountUtils();

            IsLogined = utils.ChangeUser(UserName, Password);

            return IsLogined;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Uses default equality: setting Status from "" to "" again returns false and raises
        /// nothing; CallerMemberName supplies the calling property's name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
