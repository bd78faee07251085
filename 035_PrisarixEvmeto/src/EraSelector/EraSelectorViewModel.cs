/*
 * Connects the window's bindings to EraSelectorMain. The constructor subscribes the reactive
 * commands and the period property, and the handlers pass the work to the model. SetEra, Clear,
 * HistoricalPeriodChanged and SetAndClose each catch any exception and show it in an error dialog
 * through the model's DialogService, so a failure leaves the window open. SetAndClose writes back
 * only when the logged-in role allows input, and then closes through the CloseAction the view
 * supplies. Dispose ends the subscriptions before disposing the model.
 */
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Reactive.Bindings;
using System;
using System.Reactive.Disposables;
using DryIoc;
using Reactive.Bindings.Extensions;


namespace Prisarix.Evmeto.EraSelector
{
    /// <summary>
    /// 元号選択Window定義クラス ViewModel部
    /// </summary>
    public class EraSelectorViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// EraSelectorMain　重要な制御はModelが行っている。
        /// </summary>
        public EraSelectorMain Model { get; }
        /// <summary>
        /// このウインドウを閉じるために使用されるアクション
        /// </summary>
        public Action? CloseAction { get; set; }
        /// <summary>
        /// AccountMainInstance
        /// </summary>
        public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();

        /// <summary>
        /// 時代区分
        /// </summary>
        public ReactivePropertySlim<string> SelectedHistoricalPeriod { get; set; } = new("全て");


        /// <summary>
        /// 元号設定　コマンド
        /// </summary>
        public ReactiveCommand SetEraCommand { get; } = new();
        /// <summary>
        /// クリアボタン　コマンド
        /// </summary>
        public ReactiveCommand ClearCommand { get; } = new();
        /// <summary>
        /// 元号設定してウィンドウを閉じる　コマンド
        /// </summary>
        public ReactiveCommand SetAndCloseCommand { get; } = new();
        /// <summary>
        /// ヘルプ表示　コマンド
        /// </summary>
        public ReactiveCommand HelpCommand { get; } = new();

        /// <summary>
        /// CompositeDisposable
        /// </summary>
        private CompositeDisposable Disposable { get; } = [];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model"></param>
        public EraSelectorViewModel(EraSelectorMain model)
        {
            // The model is handed over by the caller and disposed by this view model's Dispose.
            this.Model = model;

            //コマンド登録
            this.SetEraCommand.Subscribe(x => SetEra(x)).AddTo(Disposable);
            this.ClearCommand.Subscribe(_ => Clear()).AddTo(Disposable);
            this.SetAndCloseCommand.Subscribe(_ => SetAndClose()).AddTo(Disposable);
            // ReactivePropertySlim pushes its current value on subscribe, so while the constructor
            // runs this fills the era list with every row ("全て"). Each later change refilters it.
            // AddTo ensures Dispose ends every subscription.
            this.SelectedHistoricalPeriod.Subscribe(_ => HistoricalPeriodChanged()).AddTo(Disposable);
            this.HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        }

        /// <summary>
        /// 元号設定
        /// </summary>
        /// <param name="x"></param>
        private void SetEra(object x)
        {
            try
            {
                // A null parameter is ignored. A parameter of any type other than
                // EraHistoricalPeriodItem throws InvalidCastException, which the catch turns into
                // an error dialog.
                if (x == null)
                {
                    return;
                }
                EraHistoricalPeriodItem period = (EraHistoricalPeriodItem)x;
                // The row's Category becomes the era text and, through that setter, SelectedEra as
                // well.
                Model.SelectedEraText = period.Category;
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// クリアボタン
        /// </summary>
        private void Clear()
        {
            try
            {
                // Only era, day, month and year are reset; the three unknown flags keep their
                // values.
                Model.SelectedEraText = "";
                Model.SelectedWarekiDay = null;
                Model.SelectedWarekiMonth = "";
                Model.SelectedWarekiYear = null;
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 時代区分項目変更
        /// </summary>
        private void HistoricalPeriodChanged()
        {
            try
            {
                // A null value returns before the model clears anything, so the era list keeps its
                // rows. An empty string does reach the model, which clears the list.
                if (SelectedHistoricalPeriod?.Value == null)
                {
                    return;
                }
                Model.SetEraHistoricalPeriodList(SelectedHistoricalPeriod.Value);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 設定してクローズ
        /// </summary>
        public void SetAndClose()
        {
            try
            {
                // Without the Input permission nothing is written, but the window still closes. A
                // null anywhere in LoginAccount.Role.Securables throws and is shown as an error.
                if (AccountMainInstance.LoginAccount.Role.Securables.Input)
                {
                    Model.SetWarekiAndGregorianToKozin();
                }
                // The window closes only after a successful write. If SetWarekiAndGregorianToKozin
                // throws, the error dialog appears and the window stays open.
                CloseAction?.Invoke();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        private static void Help()
        {
        }

        /// <summary>
        /// Window_Closing呼び出し
        /// </summary>
        public void Closing()
        {
        }
        #region IDisposable Support
        /// <summary>
        /// このインスタンスが既に破棄されているか否か
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subscriptions end first, so no command or period change can reach the model
                    // after it and its context are disposed.
                    Disposable.Dispose();
                    this.CloseAction = null;
                    Model.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion //IDisposable Support

    }
}
