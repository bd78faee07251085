/*
 * Binds the total-configuration screen to its model. Each command and selection is routed to a
 * matching model method inside a try block that reports any exception through the model's dialog
 * service. The selected total type and the current total are kept synchronized in both directions
 * with the model, and three enable flags are derived from the current total. The model calls back
 * through ReloadAction, which recomputes those flags and asks the code-behind to refresh the
 * display through UpdateBindingAction. Subscriptions are collected in one CompositeDisposable, and
 * disposing the view model also disposes the model.
 */
using C1.WPF;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Prisarix.Config.TotalConfig
{
    public class TotalConfigViewModel : NotifyBase, IDisposable
    {
        #region リアクティブプロパティ
        /// <summary>
        /// モデル
        /// </summary>
        public TotalConfigMain Model { get; }
        /// <summary>
        /// This command is untyped. Its parameter arrives as object and is cast to Term inside the
        /// subscription, so a bound parameter must be a Term or null.
        /// </summary>
        public ReactiveCommand ButtonAddTermToTotal { get; } = new ReactiveCommand();
        /// <summary>
        /// 選択している集計のタイプ
        /// </summary>
        public ReactivePropertySlim<TotalTypeItem> SelectedTotalType { get; set; } = new ReactivePropertySlim<TotalTypeItem>();
        /// <summary>
        /// 集計リスト個々のプロパティを表示するボタンのコマンド
        /// </summary>
        public ReactiveCommand<Total> ButtonShowTotalEntityProperty { get; } = new ReactiveCommand<Total>();
        /// <summary>
        /// 集計リスト個々の削除するボタンのコマンド
        /// </summary>
        public ReactiveCommand<Total> ButtonRemoveTotalEntity { get; } = new ReactiveCommand<Total>();
        /// <summary>
        /// 現在表示しているプロパティ
        /// </summary>
        public ReactivePropertySlim<Total> CurrentTotalEntity { get; set; } = new ReactivePropertySlim<Total>();
        /// <summary>
        /// プロパティがnullではないとき、何らかのコントロールが有効になる
        /// </summary>
        public ReactivePropertySlim<bool> ControlPropertyIsEnabled { get; set; } = new ReactivePropertySlim<bool>(false);
        /// <summary>
        /// ラベルプロパティがnullではないとき、有効になる
        /// </summary>
        public ReactivePropertySlim<bool> IsEnabledLabelProperty { get; set; } = new ReactivePropertySlim<bool>(false);
        /// <summary>
        /// テキストボックスプロパティがnullではないとき、有効になる
        /// </summary>
        public ReactivePropertySlim<bool> IsEnabledTextBoxProperty { get; set; } = new ReactivePropertySlim<bool>(false);
        /// <summary>
        /// スクリプトを実行する
        /// </summary>
        public ReactiveCommand<string> TryScriptCommand { get; } = new ReactiveCommand<string>();
        /// <summary>
        /// 画面を閉じるときに、コールされる
        /// </summary>
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();
        /// <summary>
        /// 表示セット設定を表示するコマンド
        /// </summary>
        public ReactiveCommand ButtonShowDisplaySetConfig { get; } = new ReactiveCommand();
        #endregion リアクティブプロパティ

        #region バインディングさせたくないけど、publicなプロパティやメソッド
        /// <summary>
        /// コードビハインドで設定した、画面データを再読み込みして、表示するメソッド。＞　当たり前だが、ViewModelからは叩かないように。
        /// </summary>
        public Action UpdateBindingAction { get; set; }
        #endregion 

        public ReactiveCommand ImportCommand { get; } = new ReactiveCommand();
        public ReactiveCommand ExportCommand { get; } = new ReactiveCommand();
        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// The view model owns the model from here on: Dispose clears the model's callback and
        /// disposes it.
        /// </summary>
        public TotalConfigViewModel(TotalConfigMain model)
        {
            this.Model = model;

            #region モデルのイベントとViewModelを紐づけ
            // A callback already set on the model is not replaced.
            if (Model.ReloadAction == null)
            {
                Model.ReloadAction = Reload;
            }
            #endregion

            // Replaces the initializer's instance with one kept in sync both ways with the model's
            // SelectedTotalTypeItem, so setting either side updates the other.
            SelectedTotalType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTotalTypeItem).AddTo(Disposable);

            // Every selection change is forwarded to the model. Errors are shown in a dialog
            // instead of ending the subscription.
            SelectedTotalType.Subscribe(x =>
            {
                this.SelectedTotalTypeChanged();
            }).AddTo(Disposable);

            ButtonAddTermToTotal.Subscribe(x =>
            {
                this.AddTotalItem((Term)x);
            }).AddTo(Disposable);

            ButtonShowTotalEntityProperty.Subscribe(x =>
            {
                this.ShowConfigProperty(x);
            }).AddTo(Disposable);

            ButtonRemoveTotalEntity.Subscribe(x =>
            {
                this.RemoveTotalEntity(x);
            }).AddTo(Disposable);

            // Mirrors the model's current total. SetVisibility reads this value, so the flags
            // reflect the model's state at each reload.
            CurrentTotalEntity = Model.ToReactivePropertySlimAsSynchronized(x => x.CurrentTotalEntity).AddTo(Disposable);

            TryScriptCommand.Subscribe(x =>
            {
                this.TryScript(x);
            }).AddTo(Disposable);

            ButtonSave.Subscribe(_ =>
            {
                this.Save();
            }).AddTo(Disposable);

            HelpCommand.Subscribe(_ => { this.Help(); }).AddTo(Disposable);

            ButtonShowDisplaySetConfig.Subscribe(_ => { this.ShowDisplaySetConfig(); }).AddTo(Disposable);

            ImportCommand.Subscribe(x =>
            {
                Import();
            }).AddTo(Disposable);

            ExportCommand.Subscribe(x =>
            {
                Export();
            }).AddTo(Disposable);

            // Sets the initial enable flags from whatever total the model already holds.
            SetVisibility();
        }

        /// <summary>
        /// 画面で確定したパラメーターはすべて更新されているので
        /// 計算結果だけリロードしたい時にリロードする
        /// </summary>
        private void Reload()
        {
            // Runs when the model invokes ReloadAction after changing data. The flags are
            // recomputed before the view refresh so the refresh sees them.
            try
            {
                SetVisibility();
                //　再計算した翻訳テーブルを再読み込み
                UpdateBindingAction?.Invoke();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// 設定されたパラメーターをBindingに通知する
        /// </summary>
        private void UpdateBinding()
        {
            UpdateBindingAction?.Invoke();
        }
        /// <summary>
        /// 画面を閉じるときに、コールされる
        /// </summary>
        public void Save()
        {
            // Errors from PreSave are shown in a dialog and not passed on, so the caller never
            // sees them.
            try
            {
                Model.PreSave();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// 選択している集計のタイプが変更された
        /// </summary>
        private void SelectedTotalTypeChanged()
        {
            try
            {
                Model.SelectedTotalTypeChanged();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// ターム追加
        /// </summary>
        /// <param name="x"></param>
        private void AddTotalItem(Term x)
        {
            try
            {
                Model.AddTotalEntity(x);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// プロパティを表示
        /// </summary>
        private void ShowConfigProperty(Total x)
        {
            try
            {
                Model.ShowConfigProperty(x);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// リストから削除
        /// </summary>
        /// <param name="x"></param>
        private void RemoveTotalEntity(Total x)
        {
            try
            {
                Model.RemoveTotalEntity(x);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// プロパティがnullではないとき、何らかのコントロールが有効になる
        /// </summary>
        private void SetVisibility()
        {
            try
            {
                // For example, a current total whose UIEx has a LabelProperty but no
                // TextBoxProperty gives true, true, false. A null total gives false for all three.
                ControlPropertyIsEnabled.Value = CurrentTotalEntity.Value != null;
                IsEnabledLabelProperty.Value = CurrentTotalEntity.Value?.UIEx?.LabelProperty != null;
                IsEnabledTextBoxProperty.Value = CurrentTotalEntity.Value?.UIEx?.TextBoxProperty != null;
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// スクリプトを実行する
        /// </summary>
        /// <param name="tryScript"></param>
        private void TryScript(string tryScript)
        {
            try
            {
                Model.TryScript(tryScript);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// 非表示だったプロパティを表示するボタンのメソッド
        /// SubscribeでThreadが変更され、CollectionViewSourceの再更新が必要のため、ここで
        /// </summary>
        /// <param name="x"></param>
        public void ToggleCreateRemoveProperty(object x)
        {
            try
            {
                // The parameter is passed on as text, and the model decides which property that
                // string names.
                Model.ToggleCreateRemoveProperty(x.ToString());
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// エクスポートボタンがクリックされたときに呼ばれる
        /// </summary>
        private void Export()
        {
            try
            {
                Model.Export();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// インポートボタンがクリックされたときに呼ばれる
        /// </summary>
        private void Import()
        {
            try
            {
                Model.Import();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        private void ShowDisplaySetConfig()
        {
            Model.ShowDisplaySetConfig();
        }
        private void Help()
        {
            try
            {
                // Opens the fixed help page. A failure to start the browser is reported in a
                // dialog.
                CoreUtil.OpenBrowser("https://help.example/customer/help2/total-config/");
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// Delegates to the model's closing step. Failures become a dialog rather than an exception
        /// for the caller.
        /// </summary>
        public void Closing()
        {
            try
            {
                Model.Closing();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Holds every subscription and synchronized property made in the constructor, so one
        /// Dispose call releases them all.
        /// </summary>
        CompositeDisposable Disposable { get; } = new CompositeDisposable();
        private bool disposedValue;
        /// <summary>
        /// Subscriptions are released first so no command or sync reaches the model while it is
        /// torn down. Then both callbacks are cleared and the model is disposed. disposedValue
        /// makes a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                    UpdateBindingAction = null;
                    Model.ReloadAction = null;
                    Model.Dispose();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support
    }
}
