/*
 * Exposes the list window's command for opening one expression's settings and passes the window's
 * closing on to the model. The command's subscription is held in a CompositeDisposable, so
 * disposing the view model cuts the link from the command to ShowTextParseView. The window does
 * this after it closes.
 */
using Prisarix.Core;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Import.TextParse
{
    public class TextParseListViewModel : NotifyBase, IDisposable
    {
        private bool disposedValue;

        public TextParseListMain Model { get; }

        /// <summary>
        /// 画面表示ボタンコマンド
        /// </summary>
        public ReactiveCommand<TextParseExpression> ButtonShowMainView { get; } = new ReactiveCommand<TextParseExpression>();

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();


        public TextParseListViewModel(TextParseListMain model)
        {
            Model = model;

            // The command parameter is the chosen TextParseExpression, and it is passed on
            // unchanged to ShowTextParseView.
            ButtonShowMainView
                .Subscribe(x =>
                {
                    ShowTextParseView(x);
                })
              .AddTo(this.Disposable);
        }

        /// <summary>
        /// 書式解析式設定画面を表示します
        /// </summary>
        /// <param name="textParseExpression"></param>
        private void ShowTextParseView(TextParseExpression textParseExpression)
        {
            try
            {
                // Any exception raised while opening the settings is caught here and shown in an
                // error dialog instead of propagating out of the command handler.
                Model.ShowAllocationView(textParseExpression);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 画面クロージング処理を行います
        /// </summary>
        public void Closing()
        {
            Model.Closing();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The subscription is released only when disposing is true, which is the case
                    // when the call comes from the public Dispose.
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
