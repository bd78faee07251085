/*
 * Window that hosts the reference selector. It places an inner grid view over the model's grid and
 * starts hidden. When it loads, it is centred and resized on its screen and only then becomes
 * visible. Closing the window disposes it, which in turn disposes the view model and clears the
 * binding context.
 */
using Prisarix.Utility;
using Prisarix.Core;
using Prisarix.InfoGrid;
using Prisarix.Utilities;
using System;
using System.Windows;
using System.Windows.Forms;

namespace Prisarix.Selector
{
    /// <summary>
    /// ReferenceInfoSelectorView.xaml の相互作用ロジック
    /// </summary>
    public partial class ReferenceInfoSelectorView : Window, IDisposable
    {
        internal ReferenceInfoSelectorViewModel Vm { get; private set; }

        public ReferenceInfoSelectorView()
        {
        }

        public ReferenceInfoSelectorView(ReferenceInfoSelectorViewModel viewModel)
        {
            InitializeComponent();

            Vm = viewModel;

            // The window's Tag holds the dialog service's window id, which ties this window to
            // that service.
            Tag = Vm.Model.DialogService.WindowGuid;
            DataContext = Vm;

            var innerView = new InfoGridView(new InfoGridViewModel(Vm.Model.BothManyManyInfoGridModel));
            SelectInfoGirdView.Children.Add(innerView);

            // The window stays collapsed until Window_Loaded has positioned it, so it never first
            // appears at its default place and size.
            Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = Visibility.Visible;
        }

        public ReferenceInfoSelectorViewModel GetViewModel()
        {
            return Vm;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closed leads straight to Dispose, so a closed window's Vm is disposed and should not
            // be reused.
            Dispose();
        }


        #region IDisposable Support

        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // The disposedValue flag makes repeat calls do nothing, for example an explicit
                // Dispose after Closed has already run it.
                if (disposing)
                {
                    Vm.Dispose();
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
