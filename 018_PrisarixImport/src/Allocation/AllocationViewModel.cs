/*
 * Connects the allocation-import window to an AllocationMain model. Most reactive properties are
 * two-way synchronized with model properties. Each button command is subscribed to a private
 * handler that calls one model method inside a try/catch and reports failures through the model's
 * dialog service. The constructor wires everything through a sequence of Initialize methods, and
 * every subscription is collected in one CompositeDisposable. Dispose releases that container
 * together with the header-field item view models and the model.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
//TMPusing Prisarix.Import.Allocation.LogicService;
using Prisarix.Utilities;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Input;

namespace Prisarix.Import.Allocation;

/// <summary>
/// 割付取込のViewModel
/// </summary>
public class AllocationViewModel : NotifyBase, IDisposable {
    /// <summary>
    /// モデル
    /// </summary>
    public AllocationMain Model { get; }

    /// <summary>
    /// 選択中行
    /// </summary>
    public ReactiveProperty<AllocationHeaderFieldItemViewModel?> SelectedRow { get; set; } = new();

    /// <summary>
    /// テーブル本体
    /// </summary>
    public TableMain TableMainInstance { get; private set; }
        = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// 確認ボタンクリック
    /// </summary>
    public ReactiveCommand ButtonCheck { get; } = new();
    /// <summary>
    /// 割付取り込みボタンクリック
    /// </summary>
    public ReactiveCommand ButtonExecuteAllocationImport { get; } = new();

    /// <summary>
    /// 中断ボタンクリック
    /// </summary>
    public ReactiveCommand ButtonStop { get; } = new();

    /// <summary>
    /// 行番号指定ON
    /// </summary>
    public ReactiveProperty<bool> IsSetRows { get; set; } = new();
    /// <summary>
    /// 開始行番号
    /// </summary>
    public ReactiveProperty<int> StartRowNumber { get; set; } = new();
    /// <summary>
    /// 終了行番号
    /// </summary>
    public ReactiveProperty<int> EndRowNumber { get; set; } = new();
    /// <summary>
    /// 上書き登録
    /// </summary>
    public ReactiveProperty<bool> IsReplace { get; set; } = new();
    /// <summary>
    /// 照合条件をANDにする
    /// </summary>
    public ReactiveProperty<bool> IsCollationAnd { get; set; } = new();

    /// <summary>
    /// 取込設定ファイルパス
    /// </summary>
    public ReactiveProperty<string> AllocationFilePath { get; set; } = new();

    /// <summary>
    /// ファイルを選ぶ
    /// </summary>
    public ReactiveCommand SelectFileCommand { get; } = new();

    /// <summary>
    /// フォルダを開く
    /// </summary>
    public ReactiveCommand ButtonOpenFolder { get; } = new();

    /// <summary>
    /// ヘッダー選択
    /// </summary>
    public ReactiveCommand ButtonHeaderSelector { get; } = new();

    /// <summary>
    /// 追加
    /// </summary>
    public ReactiveCommand ButtonAdd { get; } = new();
    /// <summary>
    /// 複製
    /// </summary>
    public ReactiveCommand ButtonDuplicate { get; } = new();
    /// <summary>
    /// 削除
    /// </summary>
    public ReactiveCommand ButtonRemove { get; } = new();
    /// <summary>
    /// 保存
    /// </summary>
    public ReactiveCommand ButtonSave { get; } = new();
    /// <summary>
    /// 設定
    /// </summary>
    public ReactiveCommand ButtonConfig { get; } = new();
    /// <summary>
    /// インポート
    /// </summary>
    public ReactiveCommand ImportCommand { get; } = new();
    /// <summary>
    /// エクスポート
    /// </summary>
    public ReactiveCommand ExportCommand { get; } = new();

    /// <summary>
    /// 選択中の情報種
    /// </summary>
    public ReactiveProperty<InfoTypes> SelectedInfoType { get; set; } = new();
    /// <summary>
    /// 行を追加ボタンプッシュ
    /// </summary>
    public ReactiveCommand AddAllocationItemCommand { get; } = new();
    /// <summary>
    /// 行をまとめて追加ボタンプッシュ
    /// </summary>
    public ReactiveCommand AddAllocationItemsCommand { get; } = new();
    /// <summary>
    /// 行を全て削除ボタンプッシュ
    /// </summary>
    public ReactiveCommand ClearAllocationItemListCommand { get; } = new();


    /// <summary>
    /// 行番号
    /// </summary>
    public ReactiveProperty<int> RowNumber { get; set; } = new();
    /// <summary>
    /// 最大行番号
    /// </summary>
    public ReactiveProperty<int> MaxRowNumber { get; set; } = new();

    /// <summary>
    /// 項目名リストボタン
    /// </summary>
    public ReactiveCommand ShowFieldsNameCommand { get; } = new();

    /// <summary>
    /// ヘッダー選択で指定した内容を挿入する項目
    /// </summary>
    public ReactiveProperty<string> TgtInsertedContent { get; set; } = new();
    /// <summary>
    /// 挿入する内容
    /// </summary>
    public ReactiveProperty<string> InsertedContent { get; set; } = new();

    /// <summary>
    /// ヘルプコマンド。
    /// </summary>
    public ReactiveCommand HelpCommand { get; } = new();

    /// <summary>
    /// 購読破棄用。
    /// </summary>
    private CompositeDisposable Disposable { get; } = new();

    /// <summary>
    /// Runs the Initialize methods in sequence. Subscriptions on ReactiveProperty instances are
    /// called at once with the current value. So SelectSetting, ReLoadRowNumber and InsertContent
    /// all run once during construction, and each returns early when the setting is null, the row
    /// number is below 1, or no row is selected.
    /// </summary>
    public AllocationViewModel(AllocationMain model) {
        // Assigned first because every Initialize method reads Model to build its synchronized
        // properties.
        Model = model;

        // Replaces the IsSetRows, IsReplace, IsCollationAnd and row-range instances created by the
        // field initializers. Anything holding these properties must read them after the
        // constructor returns.
        InitializeImport();

        InitializeFilePath();

        InitializeEditHeaderFieldItem();

        InitializeSetting();

        InitializeFieldName();

        InitializeWindow();

        InitializeHeaderSelector();
    }

    /// <summary>
    /// 割付取込
    /// </summary>
    private void InitializeImport() {
        // 確認ボタンクリック
        ButtonCheck
            .Subscribe(_ => Check())
            .AddTo(Disposable);
        // 割付取り込みボタンクリック
        ButtonExecuteAllocationImport
            .Subscribe(_ => ExecuteAllocationImport())
            .AddTo(Disposable);

        // 行番号指定ON
        IsSetRows = Model
            .ToReactivePropertyAsSynchronized(x => x.IsSetRows)
            .AddTo(Disposable);
        // 上書き登録
        IsReplace = Model
            .ToReactivePropertyAsSynchronized(x => x.SelectedSetting.IsReplace)
            .AddTo(Disposable);
        // 照合条件をANDにする
        IsCollationAnd = Model
            .ToReactivePropertyAsSynchronized(x => x.SelectedSetting.IsCollationAnd)
            .AddTo(Disposable);
        // 開始行番号
        StartRowNumber = Model
            .ToReactivePropertyAsSynchronized(x => x.StartRowNumber)
            .AddTo(Disposable);
        // 終了行番号
        EndRowNumber = Model
            .ToReactivePropertyAsSynchronized(x => x.EndRowNumber)
            .AddTo(Disposable);
    }

    /// <summary>
    /// 確認ボタンクリック
    /// </summary>
    private void Check() {
        // Failures are caught here so a failing check shows a dialog instead of propagating out of
        // the command subscription.
        try {
            // A null or empty import file path makes the button do nothing, with no message.
            if (string.IsNullOrEmpty(AllocationFilePath.Value)) {
                return;
            }

            ReSetSettingValue();

            Model.Check();

        } catch (Exception ex) {
            // Shows the full ex.ToString(), stack trace included, not just the message.
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 割付取り込みボタンクリック
    /// </summary>
    private void ExecuteAllocationImport() {
        try {
            // Uses the same empty-path guard as Check, so the import never starts without a
            // selected file.
            if (string.IsNullOrEmpty(AllocationFilePath.Value)) {
                return;
            }
            ReSetSettingValue();

            Model.ExecuteAllocationImport();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// ヘッダー行有無の値が変更になったら実施
    /// </summary>
    public void ToggleHeaderNoChanged() {
        // Public so the view can call it when the header-row option changes. Unlike Check, it does
        // not require a file path before reloading the preview.
        try {
            ReSetSettingValue();

            Model.ReloadPreview();
        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 取込設定ファイルパス
    /// </summary>
    private void InitializeFilePath() {
        // 取込設定ファイルパス
        AllocationFilePath = Model
            .ToReactivePropertyAsSynchronized(x => x.AllocationtFilePath)
            .AddTo(Disposable);
        // ファイルを選ぶ
        SelectFileCommand
            .Subscribe(_ => SelectFile())
            .AddTo(Disposable);
        // フォルダを開く
        ButtonOpenFolder
            .Subscribe(_ => OpenFolder())
            .AddTo(Disposable);
        // ヘッダー選択
        ButtonHeaderSelector
            .Subscribe(_ => HeaderSelector())
            .AddTo(Disposable);
    }
    /// <summary>
    /// 取込ファイルを選択
    /// </summary>
    private void SelectFile() {
        try {
            // A new dialog is created on each click, so no previous folder or selection is carried
            // in this object.
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = ".csv";
            // Two filter entries, CSV files first and then all files, so CSV is the initial
            // filter.
            dialog.Filter = "CSVファイル (*.csv)|*.csv|全てのファイル (*.*)|*.*";

            // Show open file dialog box
            var result = dialog.ShowDialog();

            // Process open file dialog box results
            if (result != true) {
                // ShowDialog returns a nullable bool, and both false (cancel) and null leave the
                // path unchanged.
                return;
            }

            // The wait cursor stays until the using block ends, covering both setting the path and
            // loading the file.
            using (new OverrideCursor(Cursors.Wait)) {

                // Open selected file
                AllocationFilePath.Value = dialog.FileName;

                // The path property is synchronized with the model, so the model already holds the
                // chosen path when LoadCSVFile runs.
                LoadFile();
            }
        } catch (Exception ex) {
            // Clears the override cursor explicitly, in case the failure came before or during the
            // cursor scope.
            Mouse.OverrideCursor = null;
            // Unlike the other handlers, only ex.Message is shown here.
            Model.DialogService.ShowErrorDialogOnWindow("CSVの読み込みに失敗しました。", ex.Message);
        }
    }
    /// <summary>
    /// ファイルを開く
    /// </summary>
    public void LoadFile() {
        // The CSV is loaded before the preview is rebuilt, because the preview reads the loaded
        // data. This method has no try/catch, so callers receive any exception.
        Model.LoadCSVFile();

        Model.ReloadPreview();

        // WindowActivateAction must be assigned by the view before a file is loaded, because it is
        // invoked unconditionally.
        WindowActivateAction();
    }
    /// <summary>
    /// フォルダを開く
    /// </summary>
    private void OpenFolder() {
        try {
            Model.OpenFile();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// ヘッダー選択
    /// </summary>
    private void HeaderSelector() {
        try {
            // The try/catch wrapper is the same as in the other handlers: any model exception
            // becomes an error dialog with the full exception text.
            Model.HeaderSelector();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 選択中の設定
    /// </summary>
    public ReactiveProperty<AllocationRoot?> SelectedSetting { get; set; }
    /// <summary>
    /// 選択中の設定有り
    /// </summary>
    public ReactiveProperty<bool> IsSelectedSetting { get; set; }
    /// <summary>
    /// 取込設定
    /// </summary>
    private void InitializeSetting() {
        // 選択中の設定
        SelectedSetting = Model
            .ToReactivePropertyAsSynchronized(x => x.SelectedSetting)
            .AddTo(Disposable);
        // Called for every new SelectedSetting value, including the initial one at subscribe time.
        // SelectSetting filters out null.
        SelectedSetting
            .Subscribe(_ => SelectSetting())
            .AddTo(Disposable);
        // 追加
        ButtonAdd
            .Subscribe(_ => Add())
            .AddTo(Disposable);
        // 複製
        ButtonDuplicate
            .Subscribe(_ => Duplicate())
            .AddTo(Disposable);
        // 削除
        ButtonRemove
            .Subscribe(_ => Remove())
            .AddTo(Disposable);
        // 保存
        ButtonSave
            .Subscribe(_ => Save())
            .AddTo(Disposable);
        // 設定
        ButtonConfig
            .Subscribe(_ => ShowConfig())
            .AddTo(Disposable);
        // 選択中の設定
        IsSelectedSetting = Model
            .ToReactivePropertyAsSynchronized(x => x.IsSelectedSetting)
            .AddTo(Disposable);
        // インポート
        ImportCommand
            .Subscribe(_ => ImportJson())
            .AddTo(Disposable);
        // エクスポート
        ExportCommand
            .Subscribe(_ => ExportJson())
            .AddTo(Disposable);
    }
    /// <summary>
    /// 追加
    /// </summary>
    private void Add() {
        try {
            Model.Add();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 複製
    /// </summary>
    private void Duplicate() {
        try {
            Model.Duplicate();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 削除
    /// </summary>
    private void Remove() {
        try {
            Model.Remove();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// 保存
    /// </summary>
    private void Save() {
        try {
            Model.Save();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// 設定
    /// </summary>
    private void ShowConfig() {
        try {
            Model.ShowConfig();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 選択した設定
    /// </summary>
    private void SelectSetting() {
        try {
            // Clearing the selection (null) does not call the model, so only a real setting choice
            // triggers SelectSetting.
            if (SelectedSetting.Value == null) {
                return;
            }

            Model.SelectSetting();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// インポート
    /// </summary>
    private void ImportJson() {
        try {
            Model.ImportJson();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// エクスポート
    /// </summary>
    private void ExportJson() {
        try {
            Model.ExportJson();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }


    /// <summary>
    /// 割付項目のリスト
    /// </summary>
    public ReadOnlyReactiveCollection<AllocationHeaderFieldItemViewModel> SelectedHeaderFieldList { get; private set; }
    /// <summary>
    /// エリア指定要素の表示部分の初期化
    /// </summary>
    private void InitializeEditHeaderFieldItem() {
        // 行を追加ボタンプッシュ
        AddAllocationItemCommand
            .Subscribe(_ => AddAllocationHeaderFieldItem())
            .AddTo(Disposable);
        // 行をまとめて追加ボタンプッシュ
        AddAllocationItemsCommand
            .Subscribe(_ => AddAllocationHeaderFieldItems())
            .AddTo(Disposable);
        // 行を全て削除ボタンプッシュ
        ClearAllocationItemListCommand
            .Subscribe(_ => ClearAllocationItemList())
            .AddTo(Disposable);
        // Each model item is wrapped in a new AllocationHeaderFieldItemViewModel. Later additions
        // and removals in the model list are mirrored here. The collection is also registered in
        // Disposable.
        SelectedHeaderFieldList = Model.AllocationHeaderFieldList.ToReadOnlyReactiveCollection(x => new AllocationHeaderFieldItemViewModel(x)).AddTo(Disposable);
        RowNumber = Model
            .ToReactivePropertyAsSynchronized(x => x.RowNumber)
            .AddTo(Disposable);
        // Any change to the synchronized RowNumber, from the UI or the model, goes through
        // ReLoadRowNumber.
        RowNumber
            .Subscribe(_ => ReLoadRowNumber())
            .AddTo(Disposable);
        // Synchronized both ways with the model, so the model sets the upper limit the view shows.
        MaxRowNumber = Model
            .ToReactivePropertyAsSynchronized(x => x.MaxRowNumber)
            .AddTo(Disposable);
    }
    /// <summary>
    /// 行を追加ボタンプッシュ
    /// </summary>
    private void AddAllocationHeaderFieldItem() {
        try {
            // Passes the current SelectedInfoType. If the user never chose one, this is the enum's
            // default value.
            Model.AddAllocationHeaderFieldItem(SelectedInfoType.Value);

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 行をまとめて追加ボタンプッシュ
    /// </summary>
    private void AddAllocationHeaderFieldItems() {
        try {
            // Bulk adding needs a selected setting. Without one the command returns silently,
            // before any dialog.
            if (SelectedSetting.Value == null) {
                return;
            }

            // Indexes the title list by the enum's integer value, so entry order must match the
            // enum. For example, value 2 reads the third entry's Title.
            var infoTypeTitle = TableMainInstance.InfoTypeTitleList[(int)SelectedInfoType.Value].Title;
            // Only OK continues; Cancel or closing the question dialog leaves the list unchanged.
            if (Model.DialogService.ShowQuestionOKCancelDialogOnWindow("「" + infoTypeTitle + "」で利用する用語の行をまとめて追加しますか？") != MessageBoxResult.OK) {
                return;
            }
            Model.AddAllocationHeaderFieldItems(SelectedInfoType.Value, true);

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 行を全て削除ボタンプッシュ
    /// </summary>
    private void ClearAllocationItemList() {
        try {
            // Same guard as bulk add: no selected setting, no confirmation and no clearing.
            if (SelectedSetting.Value == null) {
                return;
            }

            if (Model.DialogService.ShowQuestionOKCancelDialogOnWindow("行を全て削除しますか？") != MessageBoxResult.OK) {
                return;
            }
            Model.ClearAllocationItemList();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// プレビュー行番号再読み込み
    /// </summary>
    private void ReLoadRowNumber() {
        try {
            // Row numbers start at 1. A value of 0, as at startup, skips the preview reload.
            if (RowNumber.Value < 1) {
                return;
            }

            Model.ReloadPreview();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// 選択した行を削除
    /// </summary>
    public void RemoveRow(AllocationHeaderFieldItemViewModel headerFieldItemViewModel) {
        // Passes the underlying model item, not the wrapper. The read-only collection then mirrors
        // the removal from the model list.
        Model.RemoveRow(headerFieldItemViewModel.Model);
    }
    /// <summary>
    /// 行をならべる
    /// </summary>
    public void ResetOrder() {
        // Public so the view can call it directly; no error handling is applied here.
        Model.ResetOrder();
    }
    /// <summary>
    /// 項目名リスト
    /// </summary>
    private void InitializeFieldName() {
        ShowFieldsNameCommand
            .Subscribe(_ => ShowFieldsName())
            .AddTo(Disposable);
    }
    /// <summary>
    /// 項目名リスト
    /// </summary>
    private void ShowFieldsName() {
        try {
            Model.ShowFieldsName();

        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }
    /// <summary>
    /// ヘッダー選択
    /// </summary>
    private void InitializeHeaderSelector() {
        // ヘッダー選択で指定した内容を挿入する項目
        TgtInsertedContent = Model
            .ToReactivePropertyAsSynchronized(x => x.TgtInsertedContent)
            .AddTo(Disposable);
        // 挿入する内容
        InsertedContent = Model
            .ToReactivePropertyAsSynchronized(x => x.InsertedContent)
            .AddTo(Disposable);
        // Fires on each change of InsertedContent. Because ReactiveProperty by default ignores
        // repeated equal values, inserting the same text twice in a row triggers only once.
        InsertedContent
            .Subscribe(_ => InsertContent())
            .AddTo(Disposable);
    }
    /// <summary>
    /// ヘッダー選択で指定した内容を挿入
    /// </summary>
    private void InsertContent() {
        try {
            // Nothing is inserted while no row is selected or the content is null. An empty string
            // passes and appends nothing.
            if (InsertedContent.Value == null || SelectedRow.Value == null) {
                return;
            }

            // TgtInsertedContent chooses which of the five allocation fields of the selected row
            // receives the text.
            switch (TgtInsertedContent.Value) {
                case "割付1":
                    // Appends rather than replaces. For example, Field1 "A" with inserted "B"
                    // becomes "AB".
                    SelectedRow.Value.Field1.Value += InsertedContent.Value;
                    break;
                case "割付2":
                    SelectedRow.Value.Field2.Value += InsertedContent.Value;
                    break;
                case "割付3":
                    SelectedRow.Value.Field3.Value += InsertedContent.Value;
                    break;
                case "割付4":
                    SelectedRow.Value.Field4.Value += InsertedContent.Value;
                    break;
                case "割付5":
                    SelectedRow.Value.Field5.Value += InsertedContent.Value;
                    break;
                // Any other target name, including null, leaves the row unchanged.
                default:
                    break;
            }
        } catch (Exception ex) {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }



    /// <summary>
    /// ウィンドウを閉じるアクション
    /// </summary>
    public Action CloseAction { get; set; }

    /// <summary>
    /// ウィンドウをアクティブにするアクション
    /// </summary>
    public Action WindowActivateAction { get; set; }


    /// <summary>
    /// ウィンドウ
    /// </summary>
    private void InitializeWindow() {
        // ヘルプ
        HelpCommand
            .Subscribe(_ => Help())
            .AddTo(Disposable);
    }
    /// <summary>
    /// ヘルプ
    /// </summary>
    private static void Help() {
        // Opens the allocation help page in the default browser through CoreUtil. It uses no
        // instance state, so the method is static.
        CoreUtil.OpenBrowser("https://docs.example/customer/help2/allocation/");
    }
    /// <summary>
    /// ウィドウを閉じる（画面表示外からも使用）
    /// </summary>
    private void Close() {
        CloseAction();
    }
    /// <summary>
    /// ウィンドウを閉じる際の処理
    /// </summary>
    public void OnWindowClosing() {
        // Releases the subscriptions, the item view models and the model before the model's close
        // step runs.
        Dispose();

        Model.Close();
    }

    /// <summary>
    /// 指定時に取込設定を再設置
    /// </summary>
    private void ReSetSettingValue() {
    }
    #region IDisposable Support
    /// <summary>
    /// Makes repeated Dispose calls harmless; only the first call does work.
    /// </summary>
    private bool disposedValue;

    protected virtual void Dispose(bool disposing) {
        if (!disposedValue) {
            if (disposing) {
                // The item view models are disposed while the collection is still enumerable,
                // before Disposable disposes the collection itself.
                foreach (var item in SelectedHeaderFieldList) {
                    item.Dispose();
                }

                // Ends every command and property subscription, so no handler runs after this
                // point.
                Disposable.Dispose();

                // Nulls the view-supplied delegates so the view model holds no reference to the
                // window.
                CloseAction = null;
                WindowActivateAction = null;

                // The model is disposed last, after everything that forwards to it has been
                // unsubscribed.
                Model.Dispose();
            }
            // Set even when disposing is false, so a second call skips all cleanup.
            disposedValue = true;
        }
    }

    public void Dispose() {
        Dispose(true);
        // Tells the garbage collector that finalization is not needed, since cleanup has already
        // run.
        GC.SuppressFinalize(this);
    }
    #endregion
}
