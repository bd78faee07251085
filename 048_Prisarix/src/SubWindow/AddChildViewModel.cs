/*
 * Connects the add and select commands, each taking an AddChildInfoProperty, to AddChildMain. Each
 * handler shows a wait cursor, saves CombinationMain first, and reports any exception in an error
 * dialog instead of passing it on.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Utilities;
using Prisarix.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Input;



namespace Prisarix.SubWindow {
	public class AddChildViewModel : NotifyBase, IDisposable {
		public AddChildMain Model { get; }
		public InfoTypes InfoType { get; }
		public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();
		public ReactiveCommand<AddChildInfoProperty> AddCommand { get; } = new();
		public ReactiveCommand<AddChildInfoProperty> SelectCommand { get; } = new();

		/// <summary>
		/// Holds both command subscriptions so that Dispose ends them.
		/// </summary>
		private CompositeDisposable Disposable { get; } = new CompositeDisposable();


		public AddChildViewModel(AddChildMain model) {
			Model = model;
			InfoType = Model.InfoType;

			AddCommand.Subscribe(x => { AddManyChild(x); }).AddTo(Disposable);
			SelectCommand.Subscribe(x => { SelectManyManyBoth(x); }).AddTo(Disposable);

		}

		#region Method
		/// <summary>
		/// If the confirm setting is on and the user does not answer OK, it returns before anything
		/// is saved. Saving comes before adding, so pending edits are stored first. The returned
		/// child is discarded.
		/// </summary>
		private void AddManyChild(AddChildInfoProperty addChildInfoProperty) {

			if(Model.Table.Ex.InputSetting.IsConfirmAddingChildOnCombView &&
				(Model.CombinationMain.DialogService.ShowQuestionOKCancelDialogOnWindow("「" + addChildInfoProperty.InfoTitle + "」を追加しますか？") != MessageBoxResult.OK))
				return;

			using(new OverrideCursor(Cursors.Wait)) {
				try {
					Model.CombinationMain.Save();

					_ = Model.AddManyChild(addChildInfoProperty);
				}
				catch(Exception ex) {
					_ = Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("追加できませんでした。", ex.Message);
				}
			}
		}

		private void SelectManyManyBoth(AddChildInfoProperty addChildInfoProperty) {
			using(new OverrideCursor(Cursors.Wait)) {
				try {
					// Without the Config securable it returns quietly, before the save. The using
					// block still restores the cursor.
					if(!AccountMainInstance.LoginAccount.Role.Securables.Config)
						return;

					Model.CombinationMain.Save();

					Model.SelectManyManyBoth(addChildInfoProperty);
				}
				catch(Exception ex) {
					_ = Model.CombinationMain?.DialogService.ShowErrorDialogOnWindow("選択・解除ウインドウを表示できませんでした。", ex.Message);
				}
			}
		}
		#endregion

		#region Disposable

		private bool disposedValue;

		/// <summary>
		/// Disposes the subscriptions before the model, so no command can reach an already disposed
		/// model.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if(!disposedValue) {
				if(disposing) {
					Disposable.Dispose();
					Model.Dispose();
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
