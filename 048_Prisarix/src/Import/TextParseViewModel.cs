/*
 * View model for a text-parsing import window: it exposes the model's rule list, the source text
 * and the parse output as reactive properties and commands, and hands rule add, remove and save,
 * conversion and import to the TextParseMain model. Renaming a rule goes through DialogVM: the
 * dialog is opened, the current title is copied in, and after the await the title is written back
 * only on OK. Both teardown paths, Close and OnWindowClosing, dispose this object first and then
 * call Model.Close.
 */
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Prisarix.Import
{
    class TextParseViewModel : INotifyPropertyChanged, IDisposable
    {
        public TextParseMain Model { get; }

        #region 解釈規則リスト

        public ReadOnlyReactiveCollection<TextParseExpression> TextParseExpressionList { get; set; }

        public ReactiveProperty<TextParseExpression> SelectedTextParseExpression { get; set; }

        public ReactiveCommand ButtonAddTextParseRule { get; }
        public ReactiveCommand ButtonRemoveTextParseRule { get; }

        public AsyncReactiveCommand StartDialogCommand { get; }

        public TextParseDialogViewModel DialogVM { get; }

        public ReactiveProperty<string> DialogResultText { get; }

        public ReactiveCommand ButtonSave { get; }
        #endregion

        #region 解釈対象
        public ReactiveProperty<string> TextParseSource { get; set; }

        public ReactiveCommand ButtonConvert { get; }
        public ReactiveCommand ButtonClear { get; }
        public ReactiveCommand ButtonPaste { get; }
        #endregion

        #region 解釈結果リスト
        public ReadOnlyReactiveCollection<TextParseOutputItem> TextParseOutputList
        {
            get;
        }
        #endregion

        public ReactiveCommand ButtonExecuteImport { get; }

        #region 終了、キャンセル
        public ReactiveCommand ButtonClose { get; }
        public ReactiveCommand ButtonCancel { get; }
        #endregion

        #region ヘルプ

        public ReactiveCommand ButtonHelp { get; }
        #endregion

        #region IDisposable

        /// <summary>
        /// Set once cleanup has run, so later Dispose calls do nothing.
        /// </summary>
        bool disposedValue = false;

        CompositeDisposable Disposable { get; }

        /// <summary>
        /// リソースの後始末を行います
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Close and OnWindowClosing both call Dispose, and this guard makes any repeat call a
            // no-op.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The dialog view model is disposed before this object's own composite
                    // disposable.
                    DialogVM.Dispose();
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// リソースを破棄します
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
        }

        #endregion

        /// <summary>
        /// 行数
        /// </summary>
        public ReactiveProperty<int> Count { get; private set; }

        /// <summary>
        /// ウィンドウを閉じるアクション
        /// </summary>
        public Action CloseAction { get; set; }


        /// <summary>
        /// 解釈規則ダイアログを開きます。
        /// </summary>
        /// <returns></returns>
        async Task StartDialog()
        {
            // With no rule selected, the command does nothing and no dialog opens.
            if(SelectedTextParseExpression.Value != null)
            {
                DialogVM.IsOpen.Value = true;
                // The title is copied into the dialog after IsOpen is set, so the dialog edits the
                // selected rule's current title.
                DialogVM.TextParseExpressionTitle.Value = SelectedTextParseExpression.Value.Title;
                // The IsOK check below runs only after this await completes.
                await DialogVM.IsOpen;
                // 「OK」なら新しいタイトルで保存
                if (DialogVM.IsOK.Value == true)
                {
                    // Only an OK result writes the edited title back, so any other result leaves
                    // the rule's title unchanged.
                    SelectedTextParseExpression.Value.Title = DialogVM.TextParseExpressionTitle.Value;
                }
            }
        }

        /// <summary>
        /// 解釈規則を追加します。
        /// </summary>
        private void AddTextParseRule()
        {
            Model.AddTextParseRule();
        }

        /// <summary>
        /// 選択した解釈規則を削除します。
        /// </summary>
        private void RemoveTextParseRule()
        {
            Model.RemoveTextParseRule();
        }

        /// <summary>
        /// 解釈規則を保存します。
        /// </summary>
        private void Save()
        {
            Model.Save();
        }

        private void Clear()
        {
            // Sets an empty string rather than null.
            TextParseSource.Value = "";
        }

        private void Paste()
        {
            // Replaces the whole source text with the clipboard text instead of appending to it.
            TextParseSource.Value = System.Windows.Clipboard.GetText();
        }

        private void Convert()
        {
            Model.Convert();
        }

        private void ExecuteImport()
        {
            try
            {
                Model.ExecuteImport();
            } catch (Exception ex)
            {
                // Resets any override cursor so the normal cursor is back before the error dialog
                // is shown.
                System.Windows.Input.Mouse.OverrideCursor = null;
                // The error is shown to the user and not rethrown, so a failed import leaves the
                // window open.
                MessageEx.ShowDialog("インポートが出来ませんでした。", ex.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand, null);
            }
        }

        /// <summary>
        /// ヘルプを開きます
        /// </summary>
        private void Help()
        {
            // UseShellExecute is set so the address opens in the system's default handler and is
            // not started as an executable.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://help.example/customer/help/textparse/") { UseShellExecute = true });
        }

        private void Close()
        {
            // Order here is dispose, then run the window's close action, then close the model.
            Dispose();
            CloseAction();
            Model.Close();
        }

        public void OnWindowClosing()
        {
            // Same teardown as Close except that CloseAction is not called, because the window is
            // already closing.
            Dispose();
            Model.Close();
        }

        #region PropertyChangedEventHandler レベルハンドリング
        /// <summary>
        /// プロパティーが変更されたとき発生する
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ更新通知
        /// </summary>
        /// <param name="propertyname">プロパティ名</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            // The event is raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        #endregion
    }
}
