/*
 * Code-behind for the table configuration window, which is bound to a TableConfigViewModel passed
 * in by the caller. The constructor stores the dialog's window GUID in Tag, sets the data context,
 * and registers a callback on the model that commits pending grid row edits. The window starts
 * collapsed and is only made visible in Loaded, after it has been centered and resized on its
 * current screen. Closing hands off to the view model, and Closed disposes the window. Disposal
 * clears the callback, disposes the view model and drops the data context.
 */
using C1.WPF.Grid;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WindowsForms = System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;

using Prisarix.Utility;

namespace Prisarix.Config.TableConfig
{
    /// <summary>
    /// TableConfigView.xaml の相互作用ロジック
    /// </summary>
    public partial class TableConfigView : Window, IDisposable
    {
        /// <summary>
        /// The view model shared with the bindings. It is also the route to the model, whose lists
        /// the remove buttons edit directly.
        /// </summary>
        private readonly TableConfigViewModel vm;

        public TableConfigView(TableConfigViewModel viewModel)
        {
            InitializeComponent();
            this.vm = viewModel;

            // タグにウィンドウのGUIDを格納する
            this.Tag = this.vm.Model.DialogService.WindowGuid;

            // データコンテキスト設定
            this.DataContext = this.vm;

            // 初期選択項目を設定
            this.vm.SelectedNaviItem.Value = this.NavigationListBox.Items[8] as ListBoxItem;

            // フレックスグリッド編集コミット関数の登録（未登録の場合のみ）
            this.vm.Model.FinishRowEditing ??= FinishRowEditing;

            // ウィンドウ状態を初期化
            this.Visibility = Visibility.Collapsed;
        }

        #region - イベント

        /// <summary>
        /// Loadedイベント
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Replaces the navigation selection made in the constructor with the first item once
            // the window has loaded.
            this.vm.SelectedNaviItem.Value = this.NavigationListBox.Items[0] as ListBoxItem;

            // ウィンドウサイズ調整
            WindowsForms.Screen screen     = WindowsUtils.GetScreenOfWindow(this);
            // Centering and resizing happen while the window is still collapsed, so it appears
            // only at its final position and size.
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);

            // ウィンドウ状態を復帰
            this.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// 閉じるボタンをクリックイベント
        /// </summary>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 閉じる際のイベント
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The CancelEventArgs is not passed on, so this call cannot cancel the close.
            this.vm.Closing();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Runs after every close, so each window instance is disposed when it closes.
            Dispose();
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        private void ZeroOneGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }
        private void OneManyGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }
        private void ManyManyGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }
        /// <summary>
        /// Commits pending row edits in three of the grids. The model calls this through the
        /// delegate registered in the constructor.
        /// </summary>
        private void FinishRowEditing()
        {
            this.OneManyGrid.FinishRowEditing(false, true);
            this.ManyManyGrid.FinishRowEditing(false, true);
            this.PManyManyGrid.FinishRowEditing(false, true);
        }

        /// <summary>
        /// The button's Tag carries the owning TermSet and its CommandParameter carries the term to
        /// remove. For example, removing the last term of a one-term set brings the count to 0, so
        /// the set itself is dropped from the overlapping list. A null Tag or a failed cast throws,
        /// and the exception is shown in an error dialog.
        /// </summary>
        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var termSet = ((Button)sender).Tag as TermSet;
                termSet.TermList.Remove(((Button)sender).CommandParameter as TermWithId);

                if (termSet.TermList.Count == 0)
                {
                    vm.Model.CurrentTable.Ex.OverlappingSetting.TermSetList.Remove(termSet);
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
            }
        }

        private void RemoveOrderStringSetButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The set to remove comes from the button's CommandParameter.
                vm.Model.CurrentTable.Ex.OrderPropertySet.OrderStringSetList.Remove(((Button)sender).CommandParameter as OrderStringSet);
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
            }
        }

        /// <summary>
        /// Same pattern as RemoveButton_Click, but an emptied set is removed from the CTI setting's
        /// list.
        /// </summary>
        private void CTIRemoveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var termSet = ((Button)sender).Tag as TermSet;
                termSet.TermList.Remove(((Button)sender).CommandParameter as TermWithId);

                if (termSet.TermList.Count == 0)
                {
                    vm.Model.CurrentTable.Ex.CTISetting.TermSetList.Remove(termSet);
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
            }
        }
        #endregion  - イベント

        #region - IDisposable Support
        /// <summary>
        /// Ensures a second Dispose call does nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Because the constructor registers with ??=, clearing the delegate lets the
                    // next window register its own, and the model stops calling into this closed
                    // window's grids.
                    this.vm.Model.FinishRowEditing = null;
                    this.vm.Dispose();
                    this.DataContext = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
