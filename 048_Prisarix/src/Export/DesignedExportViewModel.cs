/*
 * Binds the designed-export window to the shared DesignedExportMain model. Settings, target,
 * folder path and the enable flags are ReactiveProperties kept in two-way sync with the model, and
 * each button command forwards to a model method, so export, preset and save logic stay in the
 * model. Header rows appear as a read-only collection that mirrors Model.HeaderFieldList, with one
 * HeaderFieldItemViewModel per item. Every subscription and synchronized property goes into one
 * CompositeDisposable, which Dispose releases after the row and dialog view models. The rename
 * dialog writes the edited title and number back, then saves, reloads and reselects the setting by
 * its ID.
 */
using C1.WPF.DataGrid;
using Microsoft.WindowsAPICodePack.Dialogs;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;
using System.Media;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Prisarix.Export
{
    internal class DesignedExportViewModel : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Taken from the static Current instance, so every instance of this view model reads and
        /// writes the same model state.
        /// </summary>
        public DesignedExportMain Model { get; } = DesignedExportMain.Current;

        /// <summary>
        /// 設定
        /// </summary>
        public ReactiveProperty<DesignedExportRoot> SelectedSetting { get; set; }

        /// <summary>
        /// 対象
        /// </summary>
        public ReactiveProperty<DesignedExportTargetTerm> DesignedExportTarget { get; set; }

        /// <summary>
        /// ボタン(抽出実行)
        /// </summary>
        public ReactiveCommand ButtonExecuteDesignedExport { get; } = new ReactiveCommand();

        /// <summary>
        /// ボタン(プリセット作成)
        /// </summary>
        public ReactiveCommand ButtonSetDesignedExportPreset { get; } = new ReactiveCommand();

        /// <summary>
        /// The preset name passed to Model.SetDesignedExportPreset. Unlike the synchronized
        /// properties, it lives only in this view model.
        /// </summary>
        public ReactiveProperty<string> DesignedExportPreset { get; set; } = new ReactiveProperty<string>();


        public ReactiveProperty<bool> IsAvailableMenuOfDesignedExport { get; set; } = new ReactiveProperty<bool>();

        /// <summary>
        /// 抽出実行可否
        /// </summary>
        public ReactiveProperty<bool> IsEnableExport { get; set; }

        /// <summary>
        /// Exportフォルダ
        /// </summary>
        public ReactiveProperty<string> DesignedExportFolderPath { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// ボタン(Exportフォルダを開く)
        /// </summary>
        public ReactiveCommand ButtonOpenFolder { get; } = new ReactiveCommand();

        /// <summary>
        /// ボタン(Exportフォルダを選択)
        /// </summary>
        public ReactiveCommand ButtonSelectFolderPath { get; } = new ReactiveCommand();

        #region "右部分：アイテム追加"

        /// <summary>
        /// 指定見出し行の選択されたリスト
        /// </summary>
        public ReadOnlyReactiveCollection<HeaderFieldItemViewModel> SelectedHeaderFieldList { get; }

        /// <summary>
        /// ボタン(列を追加)
        /// </summary>
        public ReactiveCommand ButtonAddRow { get; } = new ReactiveCommand();

        #endregion

        #region "左下部分：特殊機能"

        /// <summary>
        /// ボタン(新規)
        /// </summary>
        public ReactiveCommand ButtonAdd { get; } = new ReactiveCommand();

        /// <summary>
        /// ボタン(複写)
        /// </summary>
        public ReactiveCommand ButtonDuplicate { get; } = new ReactiveCommand();

        /// <summary>
        /// ボタン(削除)
        /// </summary>
        public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();
        
        /// <summary>
        /// ボタン(保存)
        /// </summary>
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();

        /// <summary>
        /// ボタン(ヘルプ)
        /// </summary>
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        #endregion

        #region "Close"

        /// <summary>
        /// ボタン(閉じる)
        /// </summary>
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        /// <summary>
        /// 画面を閉じるためのメソッド
        /// </summary>
        public Action CloseAction { get; set; }
        #endregion

        #region "ダイアログ"

        /// <summary>
        /// Runs StartDialog asynchronously on each execution to edit the selected setting's title
        /// and number.
        /// </summary>
        public AsyncReactiveCommand StartDialogCommand { get; } = new AsyncReactiveCommand();

        /// <summary>
        /// Holds the dialog's open state and the edited title and number. It is disposed together
        /// with this view model.
        /// </summary>
        public DesignedExportDialogViewModel DialogVM { get; } = new DesignedExportDialogViewModel();

        public ReactiveProperty<string> DialogResultText { get; } = new ReactiveProperty<string>();

        #endregion

        /// <summary>
        /// Each synchronized property writes its value through to the model and updates when the
        /// model raises PropertyChanged. Default mode skips repeated equal values and pushes the
        /// current value to each new subscriber, so the SelectedSetting subscription below fires
        /// once during construction.
        /// </summary>
        public DesignedExportViewModel()
        {
            /*--------------------
             コンボボックス選択変更
            --------------------*/
            /* Root */
            SelectedSetting = 
                Model.ToReactivePropertyAsSynchronized(x => x.SelectedSetting, mode: ReactivePropertyMode.Default)
                .AddTo(Disposable);
            // Runs SelectSetting on each distinct selection change, including the initial value
            // pushed on subscription. A null selection is ignored there.
            SelectedSetting.Subscribe(_ => SelectSetting())
                .AddTo(Disposable);
            /* メニューの有効無効 */
            IsAvailableMenuOfDesignedExport =
                Model.ToReactivePropertyAsSynchronized(x => x.IsAvailableMenuOfDesignedExport, mode: ReactivePropertyMode.Default)
                .AddTo(Disposable);
            /* 対象 */
            DesignedExportTarget =
                Model.ToReactivePropertyAsSynchronized(x => x.DesignedExportTarget, mode: ReactivePropertyMode.Default)
                .AddTo(Disposable);


            /*--------------------
             ボタン押下時
            --------------------*/
            /* 抽出実行 */
            ButtonExecuteDesignedExport.Subscribe(_ => ExecuteDesignedExport()).AddTo(Disposable);
            /* プリセット作成 */
            ButtonSetDesignedExportPreset.Subscribe(_ => SetDesignedExportPreset()).AddTo(Disposable);
            /* Exportフォルダ選択 */
            IsEnableExport = 
                Model.ToReactivePropertyAsSynchronized(x => x.IsEnableExport, mode: ReactivePropertyMode.Default)
                .AddTo(Disposable);
            // Replaces the instance from the property initializer with one synchronized to the
            // model, so a folder chosen in SelectFolderPath reaches
            // Model.DesignedExportFolderPath.
            DesignedExportFolderPath =
                Model.ToReactivePropertyAsSynchronized(x => x.DesignedExportFolderPath, mode: ReactivePropertyMode.Default)
                .AddTo(Disposable);
            ButtonSelectFolderPath.Subscribe(_ => SelectFolderPath()).AddTo(Disposable);
            /* Exportフォルダを開く */
            ButtonOpenFolder.Subscribe(_ => OpenFolder()).AddTo(Disposable);

            #region "右部分：アイテム追加"
            // Each HeaderFieldItem in Model.HeaderFieldList gets its own HeaderFieldItemViewModel,
            // and additions and removals in the model list are mirrored here. Rows are changed
            // only through AddRow and RemoveRow, which go to the model.
            SelectedHeaderFieldList =
                Model.HeaderFieldList.ToReadOnlyReactiveCollection(x => new HeaderFieldItemViewModel(x)).AddTo(Disposable);
            ButtonAddRow.Subscribe(_ => AddRow()).AddTo(Disposable);
            #endregion

            #region "左下部分：特殊機能"
            /* ボタン(新規) */
            ButtonAdd.Subscribe(_ => Add()).AddTo(Disposable);
            /* ボタン(複写) */
            ButtonDuplicate.Subscribe(_ => Duplicate()).AddTo(Disposable);
            /* ボタン(削除) */
            ButtonRemove.Subscribe(_ => Remove()).AddTo(Disposable);
            /* ボタン(保存) */
            ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
            /* ボタン(ヘルプ) */
            ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
            #endregion

            #region "Close"
            // Close calls CloseAction, so the view must set CloseAction before this button can be
            // used.
            ButtonClose.Subscribe(_ => Close()).AddTo(Disposable);
            #endregion

            #region "ダイアログ"
            // An AsyncReactiveCommand cannot execute while its Task-returning handler is still
            // running, so the dialog cannot be started a second time while StartDialog is
            // awaiting.
            StartDialogCommand
                .Subscribe(StartDialog).AddTo(Disposable);

            #endregion
        }

        /*--------------------
         コンボボックス選択変更
        --------------------*/
        /// <summary>
        /// 設定
        /// </summary>
        private void SelectSetting()
        {
            // nullの場合、処理を抜ける	
            if (SelectedSetting.Value == null)
                return;

            // Only reached with a non-null selection, whose value the two-way sync has already
            // written to Model.SelectedSetting.
            Model.SelectSetting();
        }


        /*--------------------
         ボタン押下時
        --------------------*/
        /// <summary>
        /// 抽出実行
        /// </summary>
        private void ExecuteDesignedExport()
        {
            Model.ExecuteDesignedExport();
        }

        /// <summary>
        /// プリセット作成
        /// </summary>
        private void SetDesignedExportPreset()
        {
            // The name is passed as it stands, which may be null or empty if nothing was entered;
            // no check is made here.
            Model.SetDesignedExportPreset(DesignedExportPreset.Value);
        }

        /// <summary>
        /// フォルダパスを選択
        /// </summary>
        private void SelectFolderPath()
        {
            //　選択画面
            CommonOpenFileDialog ofd = new CommonOpenFileDialog("フォルダを選択");
            // Starts in the user's Documents folder (SpecialFolder.Personal) each time, not in the
            // current export path.
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Turns the open-file dialog into a folder picker, so FileName returns the chosen
            // folder's path.
            ofd.IsFolderPicker = true;

            if (ofd.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // Writing Value updates Model.DesignedExportFolderPath through the two-way sync
                // before the model is called below.
                DesignedExportFolderPath.Value = ofd.FileName;
            }

            // Called whether or not the dialog was confirmed. On cancel, the model sees the
            // unchanged path.
            Model.SelectFolderPath();
        }

        /// <summary>
        /// フォルダを開く
        /// </summary>
        private void OpenFolder()
        {
            Model.OpenFolder();
        }

        #region "指定見出し行"
        /// <summary>
        /// 列を追加
        /// </summary>
        private void AddRow()
        {
            Model.AddRow();
        }
        /// <summary>
        /// 列を削除
        /// </summary>
        public void RemoveRow(HeaderFieldItemViewModel headerFieldItemViewModel)
        {
            // Removes the wrapped HeaderFieldItem from the model, and the mirrored
            // SelectedHeaderFieldList then drops the matching row view model.
            Model.RemoveRow(headerFieldItemViewModel.Model);
        }
        /// <summary>
        /// 並び替え
        /// </summary>
        public void ResetOrder()
        {
            Model.ResetOrder();
        }

        #endregion

        #region "左下部分：特殊機能"
        /// <summary>
        /// 新規
        /// </summary>
        private void Add()
        {
            Model.Add();
        }
        /// <summary>
        /// 複写
        /// </summary>
        private void Duplicate()
        {
            Model.Duplicate();
        }
        /// <summary>
        /// 削除
        /// </summary>
        private void Remove()
        {
            Model.Remove();
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            Model.Save();
        }
        #endregion

        /// <summary>
        /// ビュー破棄時に処理
        /// </summary>
        public void RemoveConditionItemListViewModel()
        {
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        private void Help()
        {
            // UseShellExecute is required to open a web address in the default browser, because it
            // defaults to false on .NET Core and later.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://help.example/customer/help/selected_export/") { UseShellExecute = true });
        }

        #region "Close"

        /// <summary>
        /// 閉じる
        /// </summary>
        private void Close()
        {
            /* ボタン(閉じる) */
            CloseAction();
            // The window is closed first, and then the model gets its close call.
            Model.Close();
        }

        /// <summary>
        /// 画面破棄時の処理
        /// </summary>
        public void OnWindowClosing()
        {
            // Disposing first tears down every subscription and synchronized property, so model
            // changes made during Model.Close no longer reach this view model.
            Dispose();
            Model.Close();
        }
        #endregion

        #region "ダイアログ"

        /// <summary>
        /// 設定名の編集ダイアログ
        /// </summary>
        private async Task StartDialog()
        {
            // Without a selected setting, the command does nothing.
            if (SelectedSetting.Value != null)
            {
                // The fields are edited on DialogVM rather than on the setting itself, so a
                // cancelled dialog leaves the setting unchanged.
                DialogVM.IsOpen.Value = true;
                DialogVM.ConditionRootTitle.Value = SelectedSetting.Value.Title;
                DialogVM.ConditionRootNo.Value = SelectedSetting.Value.No;
                // Execution resumes here only after the await on DialogVM.IsOpen completes, and
                // the OK result is read after that.
                await DialogVM.IsOpen;

                if (DialogVM.IsOK.Value == true)
                {
                    SelectedSetting.Value.Title = DialogVM.ConditionRootTitle.Value;
                    SelectedSetting.Value.No = DialogVM.ConditionRootNo.Value;

                    // The ID is captured before Load because, after reloading, the setting is
                    // reselected by this ID rather than by the object SelectedSetting held before.
                    int id = SelectedSetting.Value.ID;
                    //　保存	
                    Model.Save();
                    //　ConditionItemListViewModelをクリア(再描画をかけるため)
                    RemoveConditionItemListViewModel();

                    //　再度読み込み
                    Model.Load();

                    // For example, renaming the setting with ID 3 saves, reloads and then selects
                    // ID 3 again, so the selection shows the renamed entry.
                    Model.SelectSettingOnID(id);
                }
            }
        }

        #endregion

        #region "クラス内共通処理"

        #region プロパティ変更時の通知
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }
        #endregion
        #endregion

        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// Collects every subscription and synchronized property made in the constructor, plus the
        /// header list, so one Dispose call releases them all.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// The disposedValue flag turns repeated calls into no-ops. Resources are released only in
        /// the disposing branch, and Dispose() always takes that branch.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposes each row view model's two-way bindings before the collection itself
                    // is disposed along with Disposable below.
                    for (int i = 0; i < SelectedHeaderFieldList.Count; i++)
                    {
                        SelectedHeaderFieldList[i].Dispose();
                    }

                    // ダイアログVM
                    DialogVM.Dispose();

                    // Disposable
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
