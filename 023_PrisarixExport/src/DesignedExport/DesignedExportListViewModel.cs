/*
 * Turns the list window's command into calls on DesignedExportListMain and owns the subscription
 * that connects them. Executing ButtonShowMainView with a DesignedExportRoot reaches
 * Model.ShowDesignedExportView. The view calls Dispose when its window closes, which ends the
 * subscription so later executions no longer reach the model.
 */
using Prisarix.Core;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Export.DesignedExport {
	public class DesignedExportListViewModel:NotifyBase,IDisposable {
		/// <summary>
		/// モデル
		/// </summary>
		public DesignedExportListMain Model { get; }
		/// <summary>
		/// 設定画面を表示するコマンド
		/// </summary>
		public ReactiveCommand<DesignedExportRoot> ButtonShowMainView { get; } = new ReactiveCommand<DesignedExportRoot>();

		/// <summary>
		/// リソース解放に使用されるコレクション
		/// </summary>
		private CompositeDisposable Disposable { get; } = new CompositeDisposable();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="model">モデル</param>
		public DesignedExportListViewModel(DesignedExportListMain model) : base() {
			Model = model;
			// The subscription is added to Disposable so that Dispose(true) ends it, and the
			// command parameter is passed through unchanged.
			ButtonShowMainView.Subscribe(x => ShowDesignedExportView(x)).AddTo(Disposable);
		}

		/// <summary>
		/// 指定した帳票の設定を表示する
		/// </summary>
		/// <param name="designedExportRoot"></param>
		private void ShowDesignedExportView(DesignedExportRoot designedExportRoot) {
			Model.ShowDesignedExportView(designedExportRoot);
		}
		/// <summary>
		/// ウインドウが閉じられたとき
		/// </summary>
		public void Closing() {
			Model.Closing();
		}
		#region IDisposable

		private bool disposedValue;

		protected virtual void Dispose(bool disposing) {
			// disposedValue turns a second Dispose call into a no-op.
			if (!disposedValue) {
				if (disposing) {
					Disposable.Dispose();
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
