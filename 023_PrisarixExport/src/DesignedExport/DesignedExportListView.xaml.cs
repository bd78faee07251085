using System;
using System.ComponentModel;
using System.Windows;

namespace Prisarix.Export.DesignedExport {
	/// <summary>
	/// DesignedExportListView.xaml の相互作用ロジック
	/// </summary>
	public partial class DesignedExportListView :Window {
		/// <summary>
		/// ビューモデル
		/// </summary>
		readonly DesignedExportListViewModel vm;
		public DesignedExportListView(DesignedExportListViewModel viewModel ) {
			InitializeComponent();
			vm = viewModel;
			// The window is tagged with the dialog service's WindowGuid so the window can be
			// matched to that service.
			Tag = vm.Model.DialogService.WindowGuid;
			DataContext = vm;
			// Kept hidden until Window_Loaded has centered and resized it, so it does not flash on
			// another display first.
			this.Visibility = Visibility.Collapsed;
		}
		/// <summary>
		/// 画面が読み込まれたとき
		/// 位置を中央かつサイズを画面内に収まるように調整する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Loaded(object sender, RoutedEventArgs e) {

			//ウインドウの表示場所を調整
			var sc = Utility.WindowsUtils.GetScreenOfWindow(this);

			// ウインドウの表示場所を調整
			Utility.WindowsUtils.SetWindowCenterAndModifySize(this, sc);

			//初期段階ではコントロールの位置がまだ確定していなため、マルチディスプレイ環境でこれを実行すると、
			//余計なウインドウが別のディスプレイで表示されるため、読み込み時には非表示にしておく
			this.Visibility = Visibility.Visible;
		}
		/// <summary>
		/// ウインドウが閉じられた後
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Closed(object sender, EventArgs e) {
			//リソースを解放する
			vm.Dispose();
			//DataContextを解放する
			DataContext = null;
		}
		/// <summary>
		/// ウインドウが閉じるとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Closing(object sender, CancelEventArgs e) {
		}
		/// <summary>
		/// ボタンでウインドウを閉じられる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonClose_Click(object sender, RoutedEventArgs e) {
			// Close raises Closing and then Closed, so the cleanup in Window_Closed runs here too.
			Close();
		}

		private void DesignedExportSettingList_Loaded(object sender, RoutedEventArgs e) {

		}
	}
}
