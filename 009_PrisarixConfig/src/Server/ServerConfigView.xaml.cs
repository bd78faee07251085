/*
 * Hosts ServerConfigViewModel as a WPF window and gives its model the window-side callbacks for
 * scrolling the connection list and raising the window. The window starts collapsed, is centered
 * and resized on its screen when it loads, and only then becomes visible. Once the content is
 * rendered it shows the startup message passed to the model, if there is one. Closing runs the
 * view model's closing step, and Closed disposes everything, which clears the callbacks and
 * releases the view model.
 */
using Prisarix.Config.Utils;
using Prisarix.Utilities;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MessageEx = Prisarix.Utilities.MessageEx;

using Prisarix.Utility;

namespace Prisarix.Config.Server
{
    public partial class ServerConfigView : Window, IDisposable
    {
        #region "Private Member"
        private readonly ServerConfigViewModel vm;
        #region IDisposable Support
        /// <summary>
        /// 重複する呼び出しを検出するには
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Detaches the callbacks before disposing the view model, so neither holds on to the
        /// other; disposedValue makes a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    vm.Model.ScrollIntoViewAction = null;
                    vm.Model.SetWindowTopAction = null;
                    vm.CloseAction = null;
                    vm.Dispose();
                    DataContext = null;
                }

                disposedValue = true;
            }
        }
        /// <summary>
        /// ウインドウを閉じる際にリソース破棄
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel"></param>
        public ServerConfigView(ServerConfigViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            // Stores the dialog service's WindowGuid in Tag.
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // The ??= operator keeps any callback that is already assigned and fills in only the
            // missing ones.
            vm.Model.ScrollIntoViewAction ??= ScrollIntoView;
            vm.Model.SetWindowTopAction ??= SetPropertyWindowTop;
            vm.CloseAction ??= Close;

            // 左端のメニュー
            NavigationListBox.SelectedIndex = 0;
            // The window stays collapsed until Window_Loaded has repositioned it, so it is not
            // seen at its initial size and place.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Screen screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = Visibility.Visible;
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ScrollIntoView()
        {
            // The IsEmpty check avoids indexing at Count - 1 when the list has no items.
            if (!ServerItemListView.Items.IsEmpty)
            {
                ServerItemListView.ScrollIntoView(ServerItemListView.Items[ServerItemListView.Items.Count - 1]);
            }
        }

        /// <summary>
        /// 最後に起動ページを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // An empty message means no warning was requested when the window was opened.
            if (string.IsNullOrEmpty(vm.Model.Message.message))
            {
                return;
            }
            MessageEx.ShowWarningDialog(vm.Model.Message.message, vm.Model.Message.captionText, vm.Model.Message.textBlockText, this);
        }

        /// <summary>
        /// 最前面に表示させる
        /// </summary>
        private void SetPropertyWindowTop()
        {
            // Setting Topmost and then clearing it raises the window above the others without
            // leaving it permanently on top.
            Topmost = true;
            Topmost = false;
        }

        /// <summary>
        /// データベースを選択するボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDatabaseSelectorButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selector gets the same model instance, so it works on the settings being
                // edited here.
                var databaseSelectorViewModel = new DatabaseSelectorViewModel(new DatabaseSelectorMain(vm.Model));
                new DatabaseSelectorView(databaseSelectorViewModel).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// X押下時の共通処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 閉じる前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object? sender, CancelEventArgs e)
        {
            // The closing event is never cancelled, so the window closes whatever the user answers
            // in the save prompt.
            vm.Closing();
        }

        /// <summary>
        /// ウインドウを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object? sender, EventArgs e)
        {
            try
            {
                // Closed follows Closing, so disposal happens after the view model's closing step
                // has run.
                Dispose();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ウインドウを閉じる際にエラーが発生しました。", ex.Message, this);
            }
        }
    }
}
