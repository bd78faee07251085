/*
 * Backs the header selector window. At construction it fills FieldList with five fixed allocation
 * target names, selects the first one, and wires InsertCommand and HelpCommand to private
 * handlers. Insert passes the clicked column and the chosen target name to the parent
 * AllocationMain, then calls Model.SetIsUsed. Each handler catches exceptions and shows them
 * through the model's DialogService instead of letting them escape. The command subscriptions are
 * collected in one CompositeDisposable, which Dispose releases together with CloseAction.
 */
using Prisarix.Core;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;

namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// HeaderSelectorView.xaml の相互作用ロジック(ヘッダー情報)
    /// </summary>
    public class HeaderSelectorViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// 親モデル
        /// </summary>
        public AllocationMain Model { get; }

        /// <summary>
        /// 自画面を閉じる処理
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// 挿入コマンド
        /// </summary>
        public ReactiveCommand<HeaderSelectorItem> InsertCommand { get; } = new();

        /// <summary>
        /// 選択されている割付列名
        /// </summary>
        public ReactiveProperty<string> SelectedField { get; set; } = new();

        /// <summary>
        /// ドロップダウンに表示される割付列のリスト
        /// </summary>
        public ObservableCollection<string> FieldList { get; set; } = new();

        /// <summary>
        /// ヘルプボタンコマンド
        /// </summary>
        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// リソースの解放
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="model">親モデル</param>
        public HeaderSelectorViewModel(AllocationMain model)
        {
            // Model is assigned first because the command handlers wired in InitializeWindow call
            // into it.
            Model = model;

            InitializeWindow();
        }

        /// <summary>
        /// ウィンドウの初期化処理
        /// </summary>
        private void InitializeWindow()
        {
            // ドロップダウンリストに割付列を追加
            FieldList.Add("割付1");
            FieldList.Add("割付2");
            FieldList.Add("割付3");
            FieldList.Add("割付4");
            FieldList.Add("割付5");

            // FirstOrDefault yields null only for an empty list; with five entries, the first name
            // is preselected.
            SelectedField.Value = FieldList.FirstOrDefault();

            // AddTo records the subscription in Disposable so that Dispose ends it; the command
            // parameter is the HeaderSelectorItem the user chose.
            InsertCommand
                .Subscribe(x => Insert(x))
                .AddTo(Disposable);

            HelpCommand
                .Subscribe(_ => Help())
                .AddTo(Disposable);
        }

        /// <summary>
        /// ヘッダー情報を割り付け処理情報に転記
        /// </summary>
        /// <param name="item">ヘッダー情報</param>
        private void Insert(HeaderSelectorItem item)
        {
            try
            {
                // A null selection makes the insert a no-op rather than passing a null field name
                // to the model.
                if (SelectedField.Value is null)
                {
                    return;
                }

                Model.Insert(item, SelectedField.Value);
                // SetIsUsed runs only after Insert returns; if Insert throws, the catch shows the
                // error and this call is skipped.
                Model.SetIsUsed();
            }
            catch (Exception ex)
            {
                // The dialog shows the full exception text, including its stack trace.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ヘルプボタンのクリック時処理
        /// </summary>
        private void Help()
        {
            try
            {
                // A failure to open the browser is reported in a dialog instead of being thrown.
                CoreUtil.OpenBrowser("https://vendor-help.example/customer/help2/allocation/");
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ウインドウをアクティベートしたときの処理
        /// </summary>
        public void WindowActivated()
        {
            try
            {
                // Activation errors are shown in a dialog rather than propagated back into the
                // window's Activated event.
                Model.WindowActivated();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dropping CloseAction releases the reference to the window's Close method.
                    CloseAction = null;
                    // Disposing the CompositeDisposable ends both command subscriptions, so later
                    // command executions no longer reach Insert or Help.
                    Disposable.Dispose();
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
