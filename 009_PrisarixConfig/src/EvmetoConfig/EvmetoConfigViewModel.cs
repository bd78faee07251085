/*
 * View model for the Evmeto settings window. It wraps an EvmetoConfigMain model passed in from
 * outside and the account settings resolved from the container. Its private operations are
 * Conditional("EVMETO"), so calls to them are dropped unless EVMETO is defined. Disposal first
 * releases the subscriptions gathered in the CompositeDisposable and then disposes the model, so
 * this view model controls the model's lifetime.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Reactive.Bindings;
using System;
using System.Diagnostics;
using System.Reactive.Disposables;

namespace Prisarix.Config.EvmetoConfig
{
    /// <summary>
    /// 御縁システム設定のビューモデル
    /// </summary>
    public class EvmetoConfigViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// データのアクセスクラス
        /// </summary>
        public EvmetoConfigMain Model { get; }

        /// <summary>
        /// システムの設定データ
        /// </summary>
        public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();

        /// <summary>
        /// 保存コマンド
        /// </summary>
        public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Disposeの購読を一括でDisposeするクラス
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model"></param>
        public EvmetoConfigViewModel(EvmetoConfigMain model)
        {
            // The model is stored as given. Disposing this view model also disposes it, so the
            // caller should not keep using it afterwards.
            Model = model;
        }

        /// <summary>
        /// 中陰型　年忌型の外部登録
        /// </summary>
        [Conditional("EVMETO")]
        private void InsertTyuuinTypeNenkiType()
        {
        }

        /// <summary>
        /// ヘルプ表示
        /// </summary>
        [Conditional("EVMETO")]
        private void Help()
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        [Conditional("EVMETO")]
        private void Save()
        {
            try
            {
                // The permission is read through LoginAccount and its Role, so a missing account
                // or role throws here and is handled by the catch below.
                if (AccountMainInstance.LoginAccount.Role.Securables.Config)
                {
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, unlike the model's
                // Save, which shows only the message.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 設定画面が閉じられる前に実行する処理
        /// </summary>
        [Conditional("EVMETO")]
        public void Closing()
        {
        }

        #region IDisposable Support

        /// <summary>
        /// 重複する呼び出しを検出するには
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// クラスの終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue) return;

            if (disposing)
            {
                // Subscriptions are released before the model so that nothing still subscribed
                // touches a disposed context.
                Disposable.Dispose();
                // The model's Dispose is guarded, so a second dispose from another owner is a
                // no-op.
                Model.Dispose();
            }

            disposedValue = true;
        }

        /// <summary>
        /// クラスの終了処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
