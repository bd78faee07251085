/*
 * Hosts the category configuration window. It hands its grid commit and refresh methods to the
 * model as delegates and keeps itself hidden until it is centered and sized. On closing it goes
 * through the view model before disposing itself, the view model and those delegates.
 */
#nullable disable
using C1.WPF.Grid;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;

using Prisarix.Utility;

namespace Prisarix.Config.CateConfig {
    public partial class CateConfigView : Window, IDisposable {
        private readonly CateConfigViewModel vm = null!;
        public CateConfigView(CateConfigViewModel viewModel) {
            InitializeComponent();
            vm = viewModel;
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // ??= keeps any delegate that was already assigned to the model.
            vm.Model.CategoryGridRefreshAction ??= Refresh;
            vm.Model.FinishRowEditing ??= FinishRowEditing;
            this.Visibility = Visibility.Collapsed;//画面サイズ調整終了まで非表示
        }
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            this.Visibility = Visibility.Visible;//画面サイズ調整終了後に表示
        }
        private void OtherMenuButton_Click(object sender, RoutedEventArgs e) {
            OtherMenuPopup.IsOpen = true;
        }
        /// <summary>
        /// Runs before Window_Closed, so the save prompt comes before disposal.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e) {
            vm.Closing();
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        private void Window_Closed(object sender, EventArgs e) {
            Dispose();
        }
        private void Refresh() {
            CategoryGrid.Refresh();
        }
        /// <summary>
        /// Gridのスクロールを動作させるため、スクロールビューにも、マウスイベントを設定します。
        /// </summary>
        private void FlexGrid_Loaded(object sender, RoutedEventArgs e) {
            GridUtils.FlexGridScrollViwerModified(sender);
        }
        private void FinishRowEditing() {
            // With cancelEdits false, each grid commits its pending cell edit into the bound
            // entity, so the model reads and saves current values.
            CategoryGrid.FinishRowEditing(cancelEdits: false);
            CategorySetGrid.FinishRowEditing(cancelEdits: false);
            TermOfCategoryGrid.FinishRowEditing(cancelEdits: false);
            CategoryOfCateSetGrid.FinishRowEditing(cancelEdits: false);
        }
        #region IDisposable Support
        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    // The delegates are cleared before the view model is disposed, so the model
                    // stops holding references to this window.
                    vm.Model.CategoryGridRefreshAction = null!;
                    vm.Model.FinishRowEditing = null!;
                    vm.Dispose();
                    DataContext = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
