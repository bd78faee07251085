/*
 * Code-behind that sets the injected AddChildViewModel as DataContext and, when disposed, disposes
 * that view model and clears the binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;



namespace Prisarix.SubWindow {
	/// <summary>
	/// AddChildView.xaml の相互作用ロジック
	/// </summary>
	public partial class AddChildView : UserControl, IDisposable {
		private readonly AddChildViewModel vm;

		public AddChildView(AddChildViewModel viewModel) {
			InitializeComponent();

			vm = viewModel;

			this.DataContext = vm;

		}

		#region Disposable

		private bool disposedValue;

		/// <summary>
		/// disposedValue makes repeat Dispose calls do nothing, so the view model is disposed only
		/// once.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if(!disposedValue) {
				if(disposing) {
					vm.Dispose();

					this.DataContext = null;
				}

				disposedValue = true;
			}
		}

		public void Dispose() {
			// このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
