/*
 * Binds a window to the shared AllocationMain model for importing a CSV file through allocation
 * settings. Most state lives in the model and is mirrored here through two-way synchronized
 * reactive properties, while button commands forward to model methods. The constructor's
 * Initialize calls replace placeholder properties with synchronized ones and subscribe the
 * commands, registering each subscription in one CompositeDisposable. A details dialog edits the
 * selected setting's title and number; on confirmation the model saves, reloads and reselects that
 * setting by ID. Closing the window disposes the row view models, the dialog view model and all
 * subscriptions, and closes the model.
 */
using Prisarix.Common;
using Microsoft.WindowsAPICodePack.Dialogs;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

namespace Prisarix.Import
{
    internal class AllocationViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Each Initialize call subscribes at once, and a ReactiveProperty pushes its current value
        /// to a new subscriber, so SelectSetting, ReLoadRowNumber and InsertContent each run once
        /// during construction. SelectedSetting has no initializer and stays null until
        /// InitializeSetting assigns it.
        /// </summary>
        public AllocationViewModel()
        {
            InitializeImport();
            InitializeFilePath();
            InitializePreset();
            InitializeEditHeaderFieldItem();
            InitializeSetting();
            InitializeEtc();
            InitializeWindow();
            InitializeDialog();
            InitializeHeaderSelector();
        }

        #region モデルの参照

        /// <summary>
        /// Every instance binds to the same AllocationMain.Current, so state changed here is shared
        /// with anything else holding that model.
        /// </summary>
        public AllocationMain Model { get; } = AllocationMain.Current;

        #endregion モデルの参照

        #region 選択中の行

        /// <summary>
        /// Set from the view. In this class it is read only by InsertContent, which returns without
        /// change while it is null.
        /// </summary>
        public ReactiveProperty<AllocationHeaderFieldItemViewModel> SelectedRow { get; set; } = new ReactiveProperty<AllocationHeaderFieldItemViewModel>();

        #endregion 選択中の行

        #region インポート

        public ReactiveCommand ButtonCheck { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonExecuteAllocationImport { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonStop { get; } = new ReactiveCommand();

        /// <summary>
        /// These initial instances are replaced in InitializeImport by properties synchronized
        /// two-way with the model, so the view must bind after construction.
        /// </summary>
        public ReactiveProperty<bool> IsSetRows { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<int> StartRowNumber { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<int> EndRowNumber { get; set; } = new ReactiveProperty<int>();

        private void InitializeImport()
        {
            // Subscriptions are added to Disposable so that Dispose detaches all of them together.
            ButtonCheck.Subscribe(_ => Check()).AddTo(this.Disposable);
            ButtonExecuteAllocationImport.Subscribe(_ => ExecuteAllocationImport()).AddTo(this.Disposable);
            IsSetRows = Model.ToReactivePropertyAsSynchronized(x => x.IsSetRows).AddTo(this.Disposable);
            StartRowNumber = Model.ToReactivePropertyAsSynchronized(x => x.StartRowNumber).AddTo(this.Disposable);
            EndRowNumber = Model.ToReactivePropertyAsSynchronized(x => x.EndRowNumber).AddTo(this.Disposable);
        }

        private void Check()
        {
            // Without a path nothing is checked and no message is shown; the command simply
            // returns.
            if (string.IsNullOrEmpty(AllocationFilePath.Value)) return;

            ReSetSettingValue();
            Model.Check();
        }

        private void ExecuteAllocationImport()
        {
            if (string.IsNullOrEmpty(AllocationFilePath.Value)) return;
            ReSetSettingValue();
            Model.ExecuteAllocationImport();
        }

        /// <summary>
        /// Called by the view when the header toggle changes, so the preview is rebuilt from the
        /// model's current state.
        /// </summary>
        public void ToggleHeaderNoChanged()
        {
            ReSetSettingValue();
            Model.ReloadPreview();
        }
        #endregion インポート

        #region csvファイルの指定

        public ReactiveProperty<string> AllocationFilePath { get; set; } = new ReactiveProperty<string>();

        public ReactiveCommand ButtonSelectFilePath { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonOpenFolder { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonHeaderSelector { get; } = new ReactiveCommand();

        private void InitializeFilePath()
        {
            // The model property is spelled AllocationtFilePath. Because the sync runs both ways,
            // setting Value in SelectFilePath updates the model path before LoadCSVFile is called.
            AllocationFilePath = Model.ToReactivePropertyAsSynchronized(x => x.AllocationtFilePath).AddTo(this.Disposable);
            ButtonSelectFilePath.Subscribe(_ => SelectFilePath()).AddTo(this.Disposable);
            ButtonOpenFolder.Subscribe(_ => OpenFolder()).AddTo(this.Disposable);
            ButtonHeaderSelector.Subscribe(_ => HeaderSelector()).AddTo(this.Disposable);
        }

        private void SelectFilePath()
        {
            try
            {
                // Two filters, CSV files and all files, so a file with another extension can still
                // be chosen.
                var dialog = new CommonOpenFileDialog("ファイルを選択") { IsFolderPicker = false };
                dialog.Filters.Add(new CommonFileDialogFilter("CSVファイル", "*.csv"));
                dialog.Filters.Add(new CommonFileDialogFilter("全てのファイル", "*.*"));
                // On cancel the path keeps its previous value, yet the load and preview reload
                // below still run with it.
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    AllocationFilePath.Value = dialog.FileName;
                }
                Model.LoadCSVFile();
                Model.ReloadPreview();
                // Brings the window back after the file dialog. WindowActivateAction is set from
                // outside, and any exception from this call or from the loads is caught below and
                // shown as a read failure.
                WindowActivateAction.Invoke();
            }
            catch (Exception e)
            {
                MessageEx.ShowDialog("CSVの読み込みに失敗しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void OpenFolder()
        {
            Model.OpenFile();
        }

        private void HeaderSelector()
        {
            Model.HeaderSelector();
        }

        #endregion csvファイルの指定

        #region 割付展開定義

        public ReactiveProperty<AllocationRoot> SelectedSetting { get; set; }
        public ReactiveProperty<bool> IsSelectedSetting { get; set; }

        private void InitializeSetting()
        {
            SelectedSetting = Model.ToReactivePropertyAsSynchronized(x => x.SelectedSetting).AddTo(this.Disposable);
            // Fires on subscription as well as on each change. SelectSetting ignores null, so an
            // empty selection never reaches the model.
            SelectedSetting.Subscribe(_ => SelectSetting()).AddTo(this.Disposable);
            ButtonAdd.Subscribe(_ => Add()).AddTo(this.Disposable);
            ButtonDuplicate.Subscribe(_ => Duplicate()).AddTo(this.Disposable);
            ButtonRemove.Subscribe(_ => Remove()).AddTo(this.Disposable);
            ButtonSave.Subscribe(_ => Save()).AddTo(this.Disposable);
            IsSelectedSetting = Model.ToReactivePropertyAsSynchronized(x => x.IsSelectedSetting).AddTo(this.Disposable);
        }

        public ReactiveCommand ButtonAdd { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonDuplicate { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();

        private void Add()
        {
            Model.Add();
        }

        private void Duplicate()
        {
            Model.Duplicate();
        }

        private void Remove()
        {
            Model.Remove();
        }

        private void Save()
        {
            Model.Save();
        }

        private void SelectSetting()
        {
            if (SelectedSetting.Value == null) return;

            Model.SelectSetting();
        }

        #endregion 割付展開定義

        #region 割付展開定義のプリセット

        public ReactiveCommand ButtonSetAllocationPreset { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAddAllocationPreset { get; } = new ReactiveCommand();
        public ReactiveProperty<string> AllocationPreset { get; set; } = new ReactiveProperty<string>();

        private void InitializePreset()
        {
            ButtonSetAllocationPreset.Subscribe(_ => SetAllocationPreset()).AddTo(this.Disposable);
            ButtonAddAllocationPreset.Subscribe(_ => AddAllocationPreset()).AddTo(this.Disposable);
        }

        private void SetAllocationPreset()
        {
            // Both preset buttons pass the same preset text and differ only in the flag: false
            // here, true in AddAllocationPreset.
            Model.SetAllocationPreset(AllocationPreset.Value, false);
        }

        private void AddAllocationPreset()
        {
            Model.SetAllocationPreset(AllocationPreset.Value, true);
        }

        #endregion 割付展開定義のプリセット

        #region 割付展開定義のフィールド登銀

        public ReadOnlyReactiveCollection<AllocationHeaderFieldItemViewModel> SelectedHeaderFieldList { get; private set; }

        public ReactiveCommand ButtonAddRow { get; } = new ReactiveCommand();

        public ReactiveProperty<int> RowNumber { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<int> MaxRowNumber { get; set; } = new ReactiveProperty<int>();

        private void InitializeEditHeaderFieldItem()
        {
            // Wraps each model header field in an item view model and follows adds and removes in
            // the model list. AddRow and RemoveRow therefore change this collection through the
            // model rather than directly.
            SelectedHeaderFieldList = Model.AllocationHeaderFieldList.ToReadOnlyReactiveCollection(x => new AllocationHeaderFieldItemViewModel(x)).AddTo(this.Disposable);
            ButtonAddRow.Subscribe(_ => AddRow()).AddTo(this.Disposable);
            RowNumber = Model.ToReactivePropertyAsSynchronized(x => x.RowNumber).AddTo(this.Disposable);
            // Each change to the row number reloads the preview, and so does the first value
            // pushed on subscription.
            RowNumber.Subscribe(_ => ReLoadRowNumber()).AddTo(this.Disposable);
            MaxRowNumber = Model.ToReactivePropertyAsSynchronized(x => x.MaxRowNumber).AddTo(this.Disposable);
        }

        private void ReLoadRowNumber()
        {
            Model.ReloadPreview();
        }

        private void AddRow()
        {
            Model.AddRow();
        }

        public void RemoveRow(AllocationHeaderFieldItemViewModel headerFieldItemViewModel)
        {
            // Passes the wrapped model item. The matching view model leaves
            // SelectedHeaderFieldList when the model list changes.
            Model.RemoveRow(headerFieldItemViewModel.Model);
        }

        public void ResetOrder()
        {
            Model.ResetOrder();
        }

        public void RemoveConditionItemListViewModel()
        {
        }

        #endregion 割付展開定義のフィールド登銀

        #region その他

        public ReactiveCommand ButtonShowFieldsName { get; } = new ReactiveCommand();

        private void InitializeEtc()
        {
            ButtonShowFieldsName.Subscribe(_ => ShowFieldsName()).AddTo(this.Disposable);
        }

        private void ShowFieldsName()
        {
            Model.ShowFieldsName();
        }

        #endregion その他

        #region ヘッダー挿入

        public ReactiveProperty<string> TgtInsertedContent { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> InsertedContent { get; set; } = new ReactiveProperty<string>();

        private void InitializeHeaderSelector()
        {
            TgtInsertedContent = Model.ToReactivePropertyAsSynchronized(x => x.TgtInsertedContent).AddTo(this.Disposable);
            InsertedContent = Model.ToReactivePropertyAsSynchronized(x => x.InsertedContent).AddTo(this.Disposable);
            // Setting InsertedContent in the model appends it to the selected row.
            // ReactiveProperty skips repeated equal values, so the same text set twice in a row
            // appends only once.
            InsertedContent.Subscribe(_ => InsertContent()).AddTo(this.Disposable);
        }

        private void InsertContent()
        {
            if (InsertedContent.Value == null || SelectedRow.Value == null) return;

            // TgtInsertedContent picks which of the five fields receives the text by its label.
            // Any other value, including null, leaves the row unchanged. For example, with target
            // 割付2, Field2 "A" and content "B", Field2 becomes "AB"; a null field yields just "B".
            switch (TgtInsertedContent.Value)
            {
                case "割付1":
                    SelectedRow.Value.Field1.Value = SelectedRow.Value.Field1.Value + InsertedContent.Value;
                    break;
                case "割付2":
                    SelectedRow.Value.Field2.Value = SelectedRow.Value.Field2.Value + InsertedContent.Value;
                    break;
                case "割付3":
                    SelectedRow.Value.Field3.Value = SelectedRow.Value.Field3.Value + InsertedContent.Value;
                    break;
                case "割付4":
                    SelectedRow.Value.Field4.Value = SelectedRow.Value.Field4.Value + InsertedContent.Value;
                    break;
                case "割付5":
                    SelectedRow.Value.Field5.Value = SelectedRow.Value.Field5.Value + InsertedContent.Value;
                    break;
            }
        }

        #endregion ヘッダー挿入

        #region ウィンドウ共通

        public Action CloseAction { get; set; }

        public Action WindowActivateAction { get; set; }

        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        private void InitializeWindow()
        {
            ButtonHelp.Subscribe(_ => Help()).AddTo(this.Disposable);
            ButtonClose.Subscribe(_ => Close()).AddTo(this.Disposable);
        }

        private void Help()
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo($@"https://help.example/customer/help/allocation/") { UseShellExecute = true });
        }

        /// <summary>
        /// CloseAction must be set by the view before this command runs. It is invoked first, and
        /// then the model is closed.
        /// </summary>
        private void Close()
        {
            CloseAction.Invoke();
            Model.Close();
        }

        /// <summary>
        /// Disposes first, detaching every subscription before the model is closed.
        /// </summary>
        public void OnWindowClosing()
        {
            Dispose();
            Model.Close();
        }

        #endregion ウィンドウ共通

        #region 割付展開詳細

        public AsyncReactiveCommand StartDialogCommand { get; } = new AsyncReactiveCommand();

        public AllocationDialogViewModel DialogVM { get; } = new AllocationDialogViewModel();

        private void InitializeDialog()
        {
            // AsyncReactiveCommand runs StartDialog as a Task and cannot execute again until that
            // task finishes, so the dialog cannot be started twice at once.
            StartDialogCommand.Subscribe(StartDialog).AddTo(this.Disposable);
        }

        private async Task StartDialog()
        {
            // Without a selected setting the dialog does not open.
            if (SelectedSetting.Value == null) return;

            // The dialog is opened and seeded with the current title and number before the await,
            // so it shows the values being edited.
            this.DialogVM.IsOpen.Value = true;
            this.DialogVM.ConditionRootTitle.Value = SelectedSetting.Value.Title;
            this.DialogVM.ConditionRootNo.Value = SelectedSetting.Value.No;

            // Execution pauses on the dialog's IsOpen property. IsOK and the edited values are
            // read only after that await resumes.
            await this.DialogVM.IsOpen;
            if (DialogVM.IsOK.Value == true)
            {
                SelectedSetting.Value.Title = this.DialogVM.ConditionRootTitle.Value;
                SelectedSetting.Value.No = this.DialogVM.ConditionRootNo.Value;
                // The ID is captured before Save and Load so the same setting can be selected
                // again afterwards by ID, not by the object held before the reload.
                var selectedID = SelectedSetting.Value.ID;
                Model.Save();
                RemoveConditionItemListViewModel();
                Model.Load();
                Model.SelectSettingOnID(selectedID);
            }
        }

        public ReactiveProperty<string> DialogResultText { get; } = new ReactiveProperty<string>();

        #endregion 割付展開詳細

        private void ReSetSettingValue()
        {
        }

        #region INotifyPropertyChanged の実装

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        #endregion INotifyPropertyChanged の実装

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Collects every subscription and synchronized property created by the Initialize methods.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// disposedValue makes a second call a no-op. Row item view models are disposed one by one
        /// before Disposable, which also holds the collection wrapping them. The dialog view model
        /// is disposed next, then every subscription.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    for (int i = 0; i < SelectedHeaderFieldList.Count; i++)
                    {
                        SelectedHeaderFieldList[i].Dispose();
                    }
                    this.DialogVM.Dispose();
                    this.Disposable.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
            Dispose(true);
        }

        #endregion IDisposable Support
    }
}
