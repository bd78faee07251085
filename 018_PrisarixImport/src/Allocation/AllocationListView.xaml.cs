/*
 * Code-behind for the allocation list window, binding it to its view model and driving its
 * lifetime. The window starts collapsed and becomes visible only after Loaded has centered and
 * sized it on its screen. Closing forwards to the view model, and Closed disposes the view model
 * and clears the data context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Prisarix.Core;
using Prisarix.Utilities;
using Prisarix.Utility;
using Reactive.Bindings;

namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// AllocationListView.xaml の相互作用ロジック
    /// </summary>
    public partial class AllocationListView : Window, IDisposable
    {
        private readonly AllocationListViewModel vm;

        #region コンストラクタとデストラクタ
        public AllocationListView(AllocationListViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // Stays collapsed until Window_Loaded has positioned it, so the window is never shown
            // at its default position and size.
            Visibility = Visibility.Collapsed;
        }

       
        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    vm.Dispose();
                    // Runs after vm.Dispose, detaching the bindings from a view model whose
                    // subscriptions are already gone.
                    DataContext = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Window基本制御メソッド
        #region 起動関連

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen=WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);

            Visibility = Visibility.Visible;
        }
        #endregion
        #region 停止関連

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closed fires after Closing, so vm.Closing has already run by the time the view model
            // is disposed here.
            Dispose();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            vm.Closing();
        }

        #endregion

        #endregion

        #region Windowイベント


        /// <summary>
        /// Close raises Closing and then Closed, the same shutdown path as closing the window any
        /// other way.
        /// </summary>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AllocationSettingList_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }

        #endregion

    }
}
