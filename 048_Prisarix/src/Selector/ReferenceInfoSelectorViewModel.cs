/*
 * View model for the reference selector. It exposes the model and a help command that opens a
 * fixed web page, and keeps the command's subscription in a CompositeDisposable so that disposal
 * releases it once.
 */
using Prisarix.Core;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using System;
using System.Reactive.Disposables;
using static Reactive.Bindings.Extensions.IDisposableExtensions;

namespace Prisarix.Selector
{
    public class ReferenceInfoSelectorViewModel : NotifyBase, IDisposable
    {
        public ReferenceInfoSelectorMain Model { get; }

        public ReactiveCommand HelpCommand { get; } = new ();
        private CompositeDisposable Disposable { get; } = new();

        public ReferenceInfoSelectorViewModel(ReferenceInfoSelectorMain model)
        {
            Model = model;

            //これは初期化のあとに実行してください。
            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        }

        private static void Help()
        {
            CoreUtil.OpenBrowser("https://vendor.example/customer/help2/reference-info-selector/");
        }



        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only the subscriptions are released here. The model and its context are not
                    // disposed by this class.
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
