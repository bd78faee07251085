/*
 * Backs an add-in management window by exposing ReactiveProperty values and ReactiveCommand
 * buttons that forward to the shared AddinMain.Current model. The constructor wires each command
 * to a private handler that mostly delegates one call to the model, and it binds the selection and
 * path properties two-way to the model's properties of the same names. Every subscription and
 * synchronized property is added to one CompositeDisposable, so disposing the view model detaches
 * it from the model. The window must set CloseAction before the close button is used and should
 * call OnWindowClosing when it closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Reactive.Bindings.Extensions;
using Bind = Reactive.Bindings;
using Prisarix.Addin;

namespace Prisarix.Addin
{
    /// <summary>
    /// One instance per window, but every instance shares the AddinMain.Current model, so state
    /// written here is visible to anything else using that model.
    /// </summary>
    class AddinMainViewModel : INotifyPropertyChanged, IDisposable
    {
        // アドイン

        public AddinMain Model { get; } = AddinMain.Current;

        // 読込から終了まで
        public Bind.ReactiveCommand ButtonLoadAddin { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonUnloadAddin { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonOpenFolder { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonSetting { get; } = new Bind.ReactiveCommand();

        /// <summary>
        /// The constructor replaces this initial instance with one synchronized to Model, so a view
        /// should bind only after construction.
        /// </summary>
        public Bind.ReactiveProperty<AddinManager> SelectedAddin { get; set; } = new Bind.ReactiveProperty<AddinManager>();

        public Bind.ReactiveProperty<MethodData> SelectedMethod { get; set; } = new Bind.ReactiveProperty<MethodData>();
        
        public Bind.ReactiveProperty<bool> IsShowAllMethod { get; set; } = new Bind.ReactiveProperty<bool>();

        public Bind.ReactiveCommand ButtonChangeMethodShowState { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonExecuteMethod { get; } = new Bind.ReactiveCommand();

        // リスト処理
        public Bind.ReactiveProperty<string> SelectedListGPAB { get; set; } = new Bind.ReactiveProperty<string>();

        public Bind.ReactiveProperty<string> SelectedListMethod { get; set; } = new Bind.ReactiveProperty<string>();

        public Bind.ReactiveCommand ButtonExecuteListProcess { get; } = new Bind.ReactiveCommand();

        // テスト
        public Bind.ReactiveProperty<string> SelectedTryGPMAB { get; set; } = new Bind.ReactiveProperty<string>();

        public Bind.ReactiveProperty<string> SelectedTryMethod { get; set; } = new Bind.ReactiveProperty<string>();

        public Bind.ReactiveProperty<string> SelectedProperty { get; set; } = new Bind.ReactiveProperty<string>();

        public Bind.ReactiveCommand ButtonTryMethod { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonCreateAddin { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveProperty<string> FilePath { get; set; } = new Bind.ReactiveProperty<string>();

        public Bind.ReactiveCommand ButtonSelectFilePath { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonOpenFile { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonHelp { get; } = new Bind.ReactiveCommand();

        public Bind.ReactiveCommand ButtonClose { get; } = new Bind.ReactiveCommand();

        public Action CloseAction { get; set; }


        /// <summary>
        /// コンストラクター
        /// </summary>
        public AddinMainViewModel()
        {
            // アドイン
            ButtonLoadAddin.Subscribe(_ => LoadAddin()).AddTo(Disposable);
            ButtonUnloadAddin.Subscribe(_ => UnloadAddin()).AddTo(Disposable);
            ButtonOpenFolder.Subscribe(_ => OpenFolder()).AddTo(Disposable);
            ButtonSetting.Subscribe(_ => this.Setting()).AddTo(Disposable);

            ButtonChangeMethodShowState.Subscribe(_ => ChangeMethodShowState()).AddTo(Disposable);
            ButtonExecuteMethod.Subscribe(_ => ExecuteMethod()).AddTo(Disposable);

            // Each synchronized property writes its value back to the matching Model property and
            // picks up Model changes when Model raises PropertyChanged for that property.
            SelectedAddin = Model.ToReactivePropertyAsSynchronized(x => x.SelectedAddin).AddTo(Disposable);
            SelectedMethod = Model.ToReactivePropertyAsSynchronized(x => x.SelectedMethod).AddTo(Disposable);

            // This runs after synchronization, so the first add-in is written into
            // Model.SelectedAddin. With an empty list the value is null.
            SelectedAddin.Value = Model.AddinManagerList.FirstOrDefault();

            // リスト処理
            SelectedListGPAB = Model.ToReactivePropertyAsSynchronized(x => x.SelectedListGPAB).AddTo(Disposable);
            SelectedListMethod = Model.ToReactivePropertyAsSynchronized(x => x.SelectedListMethod).AddTo(Disposable);

            ButtonExecuteListProcess.Subscribe(_ => ExecuteListMethod()).AddTo(Disposable);

            // テスト
            SelectedTryGPMAB = Model.ToReactivePropertyAsSynchronized(x => x.SelectedTryGPMAB).AddTo(Disposable);
            SelectedTryMethod = Model.ToReactivePropertyAsSynchronized(x => x.SelectedTryMethod).AddTo(Disposable);
            SelectedProperty = Model.ToReactivePropertyAsSynchronized(x => x.SelectedProperty).AddTo(Disposable);

            // A ReactiveProperty emits its current value on subscribe by default, so GPMABSelected
            // runs once here during construction and again on each distinct change.
            SelectedTryGPMAB.Subscribe(_ => GPMABSelected()).AddTo(Disposable);

            ButtonTryMethod.Subscribe(_ => TryMethod()).AddTo(Disposable);

            ButtonCreateAddin.Subscribe(_ => CreateAddin()).AddTo(Disposable);

            FilePath = Model.ToReactivePropertyAsSynchronized(x => x.FilePath).AddTo(Disposable);

            ButtonSelectFilePath.Subscribe(_ => SelectFilePath()).AddTo(Disposable);

            ButtonOpenFile.Subscribe(_ => OpenFile()).AddTo(Disposable);

            ButtonClose.Subscribe(_ => Close()).AddTo(Disposable);
            ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);

            // The method list starts in its reduced state. ChangeMethodShowState then toggles it.
            IsShowAllMethod.Value = false;
        }

        /// <summary>
        /// アドイン設定
        /// </summary>
        private void Setting()
        {
            // Passes the current selection as it is, including null when no add-in is selected.
            Model.ShowSetting(this.SelectedAddin.Value);
        }

        /// <summary>
        /// アドイン読込
        /// </summary>
        private void LoadAddin()
        {
            Model.LoadAddin();
            // The list is rebuilt by the model, so the previous selection may no longer be in it.
            // The first entry, or null, is selected again.
            SelectedAddin.Value = Model.AddinManagerList.FirstOrDefault();
        }
        /// <summary>
        /// アドイン解除
        /// </summary>
        private void UnloadAddin()
        {
            Model.UnloadAddin();
        }

        /// <summary>
        /// フォルダーを開く
        /// </summary>
        private void OpenFolder()
        {
            this.Model.OpenFolder();
        }
        private void ChangeMethodShowState()
        {
            // Flips the flag, so each press of the button alternates false, true, false.
            this.IsShowAllMethod.Value = !this.IsShowAllMethod.Value;
        }

        // メソッド実行
        private void ExecuteMethod()
        {
            Model.ExecuteMethod();
        }
        // リスト: 実行
        private void ExecuteListMethod()
        {
            this.Model.ExecuteListMethod();
        }
        // テスト: 実行
        private void TryMethod()
        {
            this.Model.TryMethod();
        }
        // テスト: メソッド変更
        private void GPMABSelected()
        {
            this.Model.GPMABSelected();
        }

        // テスト: アドイン生成
        private void CreateAddin()
        {
            this.Model.CreateAddin();
        }
        // ファイル選択
        private void SelectFilePath()
        {
            // A file picker rather than a folder picker, filtered to all files.
            Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog fileDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog("ファイルを選択")
            {
                IsFolderPicker = false
            };

            fileDialog.Filters.Add(new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter("全てのファイル", "*.*"));

            // FilePath changes only on Ok, so a cancelled dialog keeps the previous path. The new
            // value also reaches Model.FilePath through synchronization.
            if (fileDialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {
                this.FilePath.Value = fileDialog.FileName;
            }
        }
        // ファイルを開く
        private void OpenFile()
        {
            this.Model.OpenFile();
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        private void Help()
        {
            // UseShellExecute lets the operating system open the address in the default browser.
            // Without it, .NET Core tries to run the address as an executable.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(@"https://help.example/customer/help/addin/") { UseShellExecute = true });
        }

        /// <summary>
        /// 終了
        /// </summary>
        void Close()
        {
            // CloseAction must already be assigned by the window, because it is invoked without a
            // null check. The window is closed before the model is told to close.
            CloseAction.Invoke();
            Model.Close();
        }

        /// <summary>
        /// 画面を閉じる時の処理
        /// </summary>
        public void OnWindowClosing()
        {
            // Subscriptions are released before Model.Close, so changes the model makes while
            // closing no longer reach this view model.
            Dispose();
            Model.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is given.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyname = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));

        /// <summary>
        /// Holds every command subscription and synchronized property created in the constructor.
        /// Disposing it ends all of them together.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable Disposable { get; }
            = new System.Reactive.Disposables.CompositeDisposable();

        private bool disposedValue = false;
        /// <summary>
        /// Standard dispose pattern. disposedValue makes a second Dispose call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    //disposeできるフィールドのあるクラスなのでここでDisposeが必要
                    Disposable.Dispose();
                }
                disposedValue = true;
            }
        }
        /// <summary>
        /// Dispose(true) is the only call made here, and no finalizer is declared.
        /// </summary>
        public void Dispose() => Dispose(true);
    }

}
