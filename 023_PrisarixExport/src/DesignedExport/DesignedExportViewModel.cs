/*
 * Binds the export layout window to a DesignedExportMain model. The selected setting, the export
 * flag and the folder path are synchronized two-way with model properties, and the model's header
 * field list is mirrored as a read-only collection of row view models. The constructor subscribes
 * each command to a private handler. The handler calls a Model method inside a try/catch and
 * reports any exception through Model.DialogService as an error dialog. Handlers that edit layouts
 * or rows first check the login account's Config permission and return silently without it;
 * export, setting selection, folder handling, order reset and help do not check it. All
 * subscriptions go into one CompositeDisposable that Dispose releases.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
//TMPusing Prisarix.Core.Database;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Export.DesignedExport;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Export.DesignedExport
{
    /// <summary>
    /// View model for one export window; it is built around an existing model, and the window
    /// disposes it on close.
    /// </summary>
    public class DesignedExportViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// 現出力設定期間モデル
        /// </summary>
        public DesignedExportMain Model { get; }

        /// <summary>
        /// Resolved from the container when the instance is built; its LoginAccount role decides
        /// whether the editing handlers run.
        /// </summary>
        public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();
        /// <summary>
        /// Table registry; AddRow and AddItemsOnTable look up SelectedAddTableId in its TableDict
        /// before calling the model.
        /// </summary>
        public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();
        /// <summary>
        /// Replaced in the constructor by a property synchronized with Model.SelectedSetting; a
        /// change from either side runs SelectSetting.
        /// </summary>
        public ReactiveProperty<DesignedExportRoot> SelectedSetting { get; set; }
        public ReactiveCommand ButtonExecuteDesignedExport { get; } = new();
        public ReactiveProperty<bool> IsEnableExport { get; set; }
        public ReactiveProperty<string> DesignedExportFolderPath { get; set; } = new();
        public ReactiveCommand ButtonOpenFolder { get; } = new();
        public ReactiveCommand ButtonSelectFolderPath { get; } = new();
        #region 需要票レイアウト

        /// <summary>
        /// 選択中ヘッダ項目リスト
        /// </summary>
        public ReadOnlyReactiveCollection<HeaderFieldItemViewModel> SelectedHeaderFieldList { get; }

        /// <summary>
        /// 行追加コマンド
        /// </summary>
        public ReactiveCommand AddRowCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// 行削除コマンド
        /// </summary>
        public ReactiveCommand<HeaderFieldItemViewModel> RemoveItemCommand { get; } = new ReactiveCommand<HeaderFieldItemViewModel>();

        /// <summary>
        /// リストのアイテム追加コマンド
        /// </summary>
        public ReactiveCommand AddItemsOnTableCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// リストのアイテム削除コマンド
        /// </summary>
        public ReactiveCommand ClearItemListCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Target table id for AddRow and AddItemsOnTable. It starts at 0, which passes their check
        /// only if TableDict has a key 0.
        /// </summary>
        public ReactivePropertySlim<int> SelectedAddTableId { get; set; } = new(0);

        /// <summary>
        /// 選択された情報種別
        /// </summary>
        public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; } = new();

        /// <summary>
        /// プリセットボタン
        /// </summary>
        public ReactiveCommand ButtonSetDesignedExportPreset { get; } = new ReactiveCommand();

        /// <summary>
        /// プリセット名
        /// </summary>
        public ReactiveProperty<string> DesignedExportPreset { get; set; } = new();
        #endregion 需要票レイアウト

        #region フッター

        /// <summary>
        /// 需要票レイアウト追加コマンド
        /// </summary>
        public ReactiveCommand ButtonAdd { get; } = new ReactiveCommand();

        /// <summary>
        /// 需要票レイアウトコピーコマンド
        /// </summary>
        public ReactiveCommand ButtonDuplicate { get; } = new ReactiveCommand();

        /// <summary>
        /// 需要票レイアウト削除コマンド
        /// </summary>
        public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();

        /// <summary>
        /// 保存コマンド
        /// </summary>
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();

        /// <summary>
        /// 設定ボタン
        /// </summary>
        public ReactiveCommand ButtonConfig { get; } = new ReactiveCommand();

        /// <summary>
        /// ヘルプボタン
        /// </summary>
        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        #endregion フッター
        /// <summary>
        /// The window sets this to its Close when it is null and clears it when the window
        /// disposes; Close() calls it only if it is set.
        /// </summary>
        public Action CloseAction { get; set; }

        public DesignedExportViewModel(DesignedExportMain model)
        {
            // Model must be set before the bindings below, since each one reads or wraps it.
            Model = model;

            #region 結合

            // Two-way: writes to the property go to Model.SelectedSetting, and model change
            // notifications update the property. Subscribing to a ReactiveProperty delivers its
            // current value at once, so SelectSetting also runs during construction, where a null
            // value is ignored.
            SelectedSetting = Model.ToReactivePropertyAsSynchronized(x => x.SelectedSetting).AddTo(Disposable);
            SelectedSetting.Subscribe(_ => SelectSetting()).AddTo(Disposable);
            ButtonExecuteDesignedExport.Subscribe(_ => ExecuteDesignedExport()).AddTo(Disposable);
            IsEnableExport = Model.ToReactivePropertyAsSynchronized(x => x.IsEnableExport).AddTo(Disposable);

            // Replaces the empty property from the initializer with one kept in step with
            // Model.DesignedExportFolderPath.
            DesignedExportFolderPath = Model.ToReactivePropertyAsSynchronized(x => x.DesignedExportFolderPath).AddTo(Disposable);
            ButtonSelectFolderPath.Subscribe(_ => SelectFolderPath()).AddTo(Disposable);
            ButtonOpenFolder.Subscribe(_ => OpenFolder()).AddTo(Disposable);
            // Each HeaderFieldItem in the model list gets its own HeaderFieldItemViewModel, built
            // when the item enters the list. With disposeElement the wrapper is disposed when its
            // item leaves, so a row moved by remove and insert gets a fresh wrapper.
            SelectedHeaderFieldList = Model.HeaderFieldList.ToReadOnlyReactiveCollection(x => new HeaderFieldItemViewModel(x), disposeElement: true).AddTo(Disposable);
            AddRowCommand.Subscribe(_ => AddRow()).AddTo(Disposable);
            // The command parameter is the row view model it was raised for, and it goes straight
            // to RemoveRow.
            RemoveItemCommand.Subscribe(x => RemoveRow(x)).AddTo(Disposable);
            AddItemsOnTableCommand.Subscribe(_ => AddItemsOnTable()).AddTo(Disposable);
            ClearItemListCommand.Subscribe(_ => ClearItemList()).AddTo(Disposable);
            ButtonSetDesignedExportPreset.Subscribe(_ => SetDesignedExportPreset()).AddTo(Disposable);
            ButtonAdd.Subscribe(_ => Add()).AddTo(Disposable);
            ButtonDuplicate.Subscribe(_ => Duplicate()).AddTo(Disposable);
            ButtonRemove.Subscribe(_ => Remove()).AddTo(Disposable);
            ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
            ButtonConfig.Subscribe(_ => ShowConfig()).AddTo(Disposable);
            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
            #endregion
        }

        /// <summary>
        /// Runs the export with the model's current settings; there is no Config check here, so
        /// every account can run it.
        /// </summary>
        private void ExecuteDesignedExport()
        {
            try
            {
                Model.ExecuteDesignedExport();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// The value is null before any setting is chosen, including the immediate call made when
        /// the constructor subscribes.
        /// </summary>
        private void SelectSetting()
        {
            try
            {
                // 設定未初期化のとき
                if (SelectedSetting.Value == null)
                {
                    // 何もしない
                    return;
                }

                // 選択された設定を反映する
                Model.SelectSetting();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void SelectFolderPath()
        {
            try
            {
                // Uses the WPF folder picker; on cancel or an empty folder name, the path and the
                // model are left unchanged.
                Microsoft.Win32.OpenFolderDialog dialog = new()
                {
                    Title = "フォルダーを選択",
                };

                if (dialog.ShowDialog() != true || string.IsNullOrEmpty(dialog.FolderName))
                {
                    return;
                }

                // The path is written first; the two-way sync puts it into
                // Model.DesignedExportFolderPath, so the model already holds the new path when
                // SelectFolderPath is called.
                DesignedExportFolderPath.Value = dialog.FolderName;
                Model.SelectFolderPath();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void OpenFolder()
        {
            try
            {
                // No permission check: opening the folder only reads the current path through the
                // model.
                Model.OpenFolder();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }


        /// <summary>
        /// 追加
        /// </summary>
        private void Add()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }

                // Reached only when the login account's role grants Config; without it the command
                // does nothing and shows no message.
                Model.Add();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 複製
        /// </summary>
        private void Duplicate()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }

                // Same Config gate as Add; the model duplicates whatever layout it has selected.
                Model.Duplicate();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        private void Remove()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }

                // Same Config gate; an account without it sees no feedback when removing.
                Model.Remove();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }

                // Saving is gated by Config like the other layout edits.
                Model.Save();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 設定
        /// </summary>
        private void ShowConfig()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }
                // The configuration screen opens only for accounts with Config.
                Model.ShowConfig();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        ///行の追加
        /// </summary>
        private void AddRow()
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // Checked first, so without permission the method returns before the table
                    // lookup and no warning appears.
                    return;
                }

                // テーブルの有無を確認する
                if (!TableMainInstance.TableDict.ContainsKey(SelectedAddTableId.Value))
                {
                    // 無いなら、そうレポートして抜ける
                    Model.DialogService.ShowWarningDialogOnWindow("行をセットしようとしましたが、指定したテーブルがが読み込まれていません。");
                    // Unknown table id: a warning dialog is shown and the model is not touched.
                    return;
                }
                // Example: SelectedAddTableId is 3 and TableDict has key 3, so the model adds a
                // row for table 3. The new item then shows up in SelectedHeaderFieldList through a
                // new wrapper.
                Model.AddRow(SelectedAddTableId.Value);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 行削除
        /// </summary>
        /// <param name="headerFieldItemViewModel"></param>
        public void RemoveRow(HeaderFieldItemViewModel headerFieldItemViewModel)
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    return;
                }

                // Only the wrapped HeaderFieldItem goes to the model; if the model takes it out of
                // HeaderFieldList, the mirrored collection drops and disposes this wrapper.
                Model.RemoveRow(headerFieldItemViewModel.Model);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// Public and not gated by Config, unlike the row edits; errors are reported the same way.
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                Model.ResetOrder();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// テーブルに乗っているアイテムを出力対象に追加
        /// </summary>
        private void AddItemsOnTable()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }

                // テーブルの有無を確認する
                if (!TableMainInstance.TableDict.ContainsKey(SelectedAddTableId.Value))
                {
                    // 無いなら、そうレポートして抜ける
                    Model.DialogService.ShowWarningDialogOnWindow("行をセットしようとしましたが、指定したテーブルがが読み込まれていません。");
                    return;
                }
                // Same table check as AddRow, but the model is asked to add the items on that
                // table instead of one row.
                Model.AddItemsOnTable(SelectedAddTableId.Value);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// リストのアイテム削除
        /// </summary>
        private void ClearItemList()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }

                // Clearing needs Config like the other list edits.
                Model.ClearItemList();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void RemoveConditionItemListViewModel()
        {
        }

        /// <summary>
        /// プリセットボタン
        /// </summary>
        private void SetDesignedExportPreset()
        {
            try
            {
                // 権限なし
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                    // 何もしない
                    return;
                }
                // Passes the current preset text, which stays null until the user enters one.
                Model.SetDesignedExportPreset(DesignedExportPreset.Value);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        private void Help()
        {
            // Opens the help page in the default browser; a failure to start it is shown as an
            // error dialog.
            try
            {
                // ヘルプWebを開く
                CoreUtil.OpenBrowser(@"https://help.example/customer/help2/designed-export/");
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void Close()
        {
            // Does nothing when CloseAction is null, as it is after the window has disposed this
            // view model.
            CloseAction?.Invoke();
        }

        public void OnWindowClosing()
        {
            // Disposing first detaches every subscription, so nothing the model changes while
            // closing reaches this view model.
            Dispose();

            Model.Close();
        }

        /// <summary>
        /// Holds every subscription and synchronized property made in the constructor; disposing it
        /// detaches them from the model and the commands.
        /// </summary>
        private CompositeDisposable Disposable { get; } = [];

        #region IDisposable

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Wrappers are disposed one by one before the composite, which also holds the
                    // mirrored collection; a wrapper disposed a second time does nothing because
                    // of its own flag.
                    for (int i = 0; i < SelectedHeaderFieldList.Count; i++)
                    {
                        SelectedHeaderFieldList[i].Dispose();
                    }
                    // After this, commands and synchronized properties no longer react.
                    Disposable.Dispose();
                }

                // Set even when disposing is false, so the cleanup runs once.
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
