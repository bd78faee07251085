/*
 * Exposes the general settings to the view. Each command is subscribed to a private handler that
 * delegates to GeneralConfigMain and shows any exception in an error dialog, so the exception does
 * not propagate. The secret key is a two-way synchronised copy of the model's UserSetting value,
 * and a read-only status message is derived from it. Every subscription goes into one
 * CompositeDisposable, and disposing the view model disposes that collection and then the model.
 */
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Microsoft.Win32;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;

namespace Prisarix.Config.GeneralConfig
{
	public class GeneralConfigViewModel : Core.NotifyBase, IDisposable
	{
		private readonly ReactivePropertySlim<string> JPAPISecretKey;

		public GeneralConfigMain Model { get; }
		public ReactiveCommand SelectDesignedExportFolderPathCommand { get; } = new();
		public ReactiveCommand SelectBackupFolderPathCommand { get; } = new();
		public ReactivePropertySlim<ListBoxItem> SelectedNaviItem { get; set; } = new();
		public ReactiveCommand ChangeUserFolderPathCommand { get; } = new();
		public ReactiveCommand TestCommand { get; } = new();
		public ReactiveCommand HelpCommand { get; } = new();
		public ReadOnlyReactivePropertySlim<string> SecretKeyMessage { get; }
		public ReactiveCommand SaveCommand { get; } = new();

		public GeneralConfigViewModel(GeneralConfigMain model)
		{
			Model = model;

			SelectDesignedExportFolderPathCommand.Subscribe(_ => SelectDesignedExportFolderPath()).AddTo(Disposable);
			SelectBackupFolderPathCommand.Subscribe(_ => SelectBackupFolderPath()).AddTo(Disposable);
			ChangeUserFolderPathCommand.Subscribe(_ => ChangeUserFolderPath()).AddTo(Disposable);
			TestCommand.Subscribe(_ => ExeTest()).AddTo(Disposable);
			HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
			SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);
			// This keeps the field and UserSetting.JPAPISecretKey in step in both directions when
			// UserSetting raises change notifications, so a key written by PasswordView also
			// refreshes SecretKeyMessage.
			JPAPISecretKey = model.UserSetting.ToReactivePropertySlimAsSynchronized(x => x.JPAPISecretKey).AddTo(Disposable);
			// Null and empty both give the unregistered message, and any other value gives the
			// registered one.
			SecretKeyMessage = JPAPISecretKey.Select(x => !string.IsNullOrEmpty(x) ? "登録済みです。" : "未登録です。").ToReadOnlyReactivePropertySlim<string>().AddTo(Disposable);

		}

		private void SelectDesignedExportFolderPath()
		{
			try
			{
				Model.SelectDesignedExportFolderPath();
				// The callback is optional. When the view has registered it, the settings window
				// is brought back to the front after the model's folder selection returns.
				if (Model.SetWindowTopAction != null)
				{
					Model.SetWindowTopAction();
				}
			}
			catch (Exception ex)
			{
				Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
			}
		}
		private void SelectBackupFolderPath()
		{
			try
			{
				Model.SelectBackupFolderPath();
				if (Model.SetWindowTopAction != null)
				{
					Model.SetWindowTopAction();
				}
			}
			catch (Exception ex)
			{
				Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
			}
		}
		private void ChangeUserFolderPath()
		{
			try
			{
				// Confirmation comes first, and any answer other than OK returns without touching
				// the model.
				var res = Model.DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("ユーザーフォルダのパスを更新し、フォルダを移動しますか？", "", "移動する", "キャンセル");
				if (res != System.Windows.MessageBoxResult.OK)
				{
					return;
				}

				var dialog = new OpenFileDialog
				{
					DefaultExt = ".csv",
					Filter = "CSVファイル (*.csv)|*.csv|全てのファイル (*.*)|*.*"
				};

				var result = dialog.ShowDialog();


				// ShowDialog returns bool?, so both false and null mean that no file was chosen.
				if (result != true)
				{
					return;
				}
				Model.ChangeUserFolderPath(dialog.FileName);
			}
			catch (Exception ex)
			{
				Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
			}
		}
		private void ExeTest()
		{
			try
			{
				Model.ExeTest();
			}
			catch (Exception ex)
			{
				Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
			}
		}
		private void Help()
		{
			try
			{
				// The ! assumes that an item is selected. If none is, the resulting
				// NullReferenceException is caught below and shown as an error. Each known item
				// name opens its own help page, and any other name opens the general page.
				switch (SelectedNaviItem.Value!.Name)
				{
					case "Input":
						CoreUtil.OpenBrowser("https://help.example/customer/help2/general-input-config/");
						break;
					case "Backup":
						CoreUtil.OpenBrowser("https://help.example/customer/help2/backup-config/");
						break;
					case "Develop":
						CoreUtil.OpenBrowser("https://help.example/customer/help2/general-develop-config/");
						break;
					case "PostalCode":
						CoreUtil.OpenBrowser("https://help.example/customer/help2/general-postalcode-config/");
						break;
					default:
						CoreUtil.OpenBrowser("https://help.example/customer/help2/general-config/");
						break;
				}
			}
			catch (Exception ex)
			{
				Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
			}
		}
		private void Save()
		{
			try
			{
				// Saving only goes through PreSave, and any failure there is reported instead of
				// thrown.
				Model.PreSave();
			}
			catch (Exception ex)
			{
				Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
			}
		}
		/// <summary>
		/// The view calls this from Window_Closing, before the window is closed and disposed.
		/// </summary>
		public void Closing()
		{
			Model.Closing();
		}



		#region IDisposable Support
		/// <summary>
		/// This holds every command subscription and both reactive properties, so a single Dispose
		/// releases them all.
		/// </summary>
		private CompositeDisposable Disposable { get; } = [];
		private bool disposedValue = false;

		/// <summary>
		/// disposedValue turns repeated calls into no-ops. The subscriptions are released before
		/// the model is disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Disposable.Dispose();
					Model.Dispose();
				}
				disposedValue = true;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

	}
}
