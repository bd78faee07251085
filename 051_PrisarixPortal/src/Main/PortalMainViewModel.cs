/*
 * Exposes PortalMain to the window as ReactiveCommands. Each command is subscribed in the
 * constructor to a handler that calls the matching model method. Every handler except Help catches
 * any exception and shows it through the model's dialog service. All subscriptions are collected
 * in one CompositeDisposable, which Dispose releases once. The view calls Dispose after its window
 * has closed. Save and Closing pass straight through to the model.
 */
using Prisarix.Core.Service;
using NLog.Targets;
using Npgsql.Internal;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;

using System.Windows.Media.Media3D;

namespace Prisarix.Portal.Main
{
    public class PortalMainViewModel : Prisarix.Core.NotifyBase, IDisposable
    {
        //リソースの解放
        private bool disposedValue;
        /// <summary>
        /// disposedValue makes second and later calls do nothing. The managed disposables are
        /// released only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // マネージド状態を破棄します (マネージド オブジェクト)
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

        /// <summary>
        /// The same model the view reads the dialog service's WindowGuid from for its Tag.
        /// </summary>
        public PortalMain Model { get; }

        //データベースを開始するコマンド        
        public ReactiveCommand StartServerCommand { get; set; } = new();
        //データベースを停止するコマンド
        public ReactiveCommand StopServerCommand { get; set; } = new();
        public ReactiveCommand CheckServerCommand { get; set; } = new();

        public ReactiveCommand ShowLogCommand { get; set; } = new();
        public ReactiveCommand ClearLogCommand { get; set; } = new();
        public ReactiveCommand OpenLogFolderCommand { get; set; } = new();

        public ReactiveCommand RegistStartupCommand { get; set; } = new();
        public ReactiveCommand HelpCommand { get; set; } = new();
        // マネージオブジェクトの自動解放クラスを登録する
        CompositeDisposable Disposable { get; } = new CompositeDisposable();
        public PortalMainViewModel(PortalMain model)
        {
            this.Model = model;

            // The commands are created without a can-execute source, so they are always enabled.
            StartServerCommand.Subscribe(_ => StartServer()).AddTo(Disposable);
            StopServerCommand.Subscribe(_ => StopServer()).AddTo(Disposable);
            CheckServerCommand.Subscribe(_ => CheckServer()).AddTo(Disposable);
            ShowLogCommand.Subscribe(_ => ShowLog()).AddTo(Disposable);
            ClearLogCommand.Subscribe(_ => ClearLog()).AddTo(Disposable);
            OpenLogFolderCommand.Subscribe(_ => OpenLogFolder()).AddTo(Disposable);
            RegistStartupCommand.Subscribe(_ => RegistStartup()).AddTo(Disposable);

            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        }

        private void StartServer()
        {
            try
            {
                Model.StartServer();
            }
            catch (Exception ie)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ie.Message);
            }
        }
        private void StopServer()
        {
            try
            {
                Model.StopServer();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        private void CheckServer()
        {
            try
            {
                Model.CheckServer();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }
        private void ShowLog()
        {
            try
            {
                Model.ShowLog();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }
        private void ClearLog()
        {
            try
            {
                // Only OK, the button with the delete caption, continues. Cancel or any other
                // result returns without touching the log.
                var result = Model.DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(
                   "ログを削除しますか？", "削除する", "キャンセル");
                if (result != MessageBoxResult.OK) return;
                Model.ClearLog();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        private void OpenLogFolder()
        {
            try
            {
                Model.OpenLogFolder();
            }
            catch (Exception e)
            {
                // Shows e.ToString(), the full exception text with its stack trace, rather than
                // only the message used by the other handlers.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void RegistStartup()
        {

            try
            {

                Model.RegistStartup();

            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// No catch is needed here because PortalMain.Save shows its own error dialog.
        /// </summary>
        public void Save()
        {
            Model.Save();
        }
        /// <summary>
        /// Static and not wrapped in a try, so a failure to open the browser is not caught in this
        /// class.
        /// </summary>
        public static void Help()
        {
            Prisarix.Core.Utils.CoreUtil.OpenBrowser("https://prisarix.pro/customer/help2/prisarix-portal/");
        }
        /// <summary>
        /// Runs while the window is closing, before the Closed event disposes this view model.
        /// </summary>
        public void Closing()
        {
            Model.Closing();
        }
    }
}
