/*
 * Code-behind for the login window. The constructor sets the DataContext and, if the view model
 * has no close callback yet, points it at CloseOnLogin, completing the chain from LoginMain
 * through LoginViewModel to this window. The Enter key, the ExecuteLoginKey_Down handler and the
 * login button all copy the user name and password from their controls into the view model and
 * call Login. Picking a row in the account grid sets the selected account and clears the password
 * box. On Closed the window unhooks the callback and disposes the view model, which disposes the
 * model.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.Grid;

using Entity = Prisarix.Core.Entity;
using Service = Prisarix.Core.Service;
using Setting = Prisarix.Core.Setting;
using Prisarix.Utilities;

namespace Prisarix.Config.AccountConfig
{
    /// <summary>
    /// ログインするウィンドウ
    /// </summary>
    public partial class LoginView : Window, IDisposable
    {
        public LoginView(LoginViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;

            // インターフェースサービス用のウィンドウGuidを設定
            this.Tag = vm.Model.DialogService.WindowGuid;

            // DataContext
            DataContext = vm;

            // Assigned only when unset, so a callback already supplied by the caller is kept.
            vm.CloseOnLoginAction ??= CloseOnLogin;
        }

        #region ロード時処理

        /// <summary>
        /// アカウント一覧テーブルをロードした時のイベント
        /// </summary>
        private void TableListGrid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the account grid keyboard focus as soon as the window loads.
            AccountFlexGrid.Focus();
        }

        #region 特殊処理
        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            // エンターキーが押されたかチェックする
            if (e.Key == Key.Enter)
            {
                Login();
            }
        }

        private void ExecuteLoginKey_Down(object sender, RoutedEventArgs e)
        {
            Login();
        }
        #endregion 特殊処理
        #region ボタンクリックイベント
        private void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            Login();
        }

        private void Login()
        {
            // The WPF PasswordBox.Password is not a dependency property, so the password is read
            // from the control at login time rather than through a binding; the user name is read
            // the same way.
            vm.UserName.Value = userNameTextBox.Text;
            // The view model's Login catches any exception and shows it in a dialog.
            vm.Password.Value = passwordPasswordBox.Password;
            // ログイン
            vm.Login();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion ボタンクリックイベント

        private void AccountFlexGrid_SelectionChanged(object sender, GridSelectionEventArgs e)
        {
            // Any selection change clears a password typed for the previously selected account.
            passwordPasswordBox.Password = "";
            if (e.CellType == GridCellType.Cell)
            {
                // With no cell range, the selection is set to null and back, forcing
                // SelectedAccount to notify again so SelectAccount refills the user name and
                // clears Status.
                if (e.CellRange == null)
                {
                    var cr = vm.SelectedAccount.Value;
                    vm.SelectedAccount.Value = null;
                    vm.SelectedAccount.Value = cr;
                    return;
                }
                // Maps the selected row index to its bound Account; the setter flows through
                // SelectAccount into UserName.
                var row = ((FlexGrid)sender).Rows[e.CellRange.Row];
                if (row != null)
                {
                    vm.SelectedAccount.Value = (Prisarix.Core.Entity.Account)row.DataItem;
                }
            }
        }

        private void CloseOnLogin()
        {
            // When the window was shown with ShowDialog, this becomes the value ShowDialog returns
            // to the caller.
            DialogResult = true;
            Close();
        }

        private readonly LoginViewModel vm;
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // LoginMain.Closing does nothing and the cancel argument is never set, so closing
            // always proceeds.
            vm.Closing();
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        #region IDisposable

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Cleared before the view model is disposed, so nothing left in the view model
                    // points back at this window.
                    vm.CloseOnLoginAction = null;
                    vm.Dispose();
                    DataContext = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // このコードを変更しないでください
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
