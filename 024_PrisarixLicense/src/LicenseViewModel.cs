/*
 * Connects LicenseMain to the view with ReactiveProperty. ExpirationColor and
 * UnregisterALLKeyPhrase are synchronized with the model's properties in both directions, and four
 * commands call the methods here. Each action catches its exceptions and shows them through the
 * model's dialog service, so none reach the view. All subscriptions go into one
 * CompositeDisposable, which Dispose releases when the view raises Closed.
 */
using Prisarix.Core;
using Prisarix.Utilities;
using Microsoft.Win32;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Windows.Media;
using Prisarix.Core.Utils;

namespace Prisarix.License
{
    public class LicenseViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// SaveLicense rejects any path not ending in this name before calling the model. The
        /// comparison is case-sensitive, so a path ending in "PrisarixLicenseKey.enc.bak" or in a
        /// lower-case name fails.
        /// </summary>
        private const string KeyFileName = "PrisarixLicenseKey.enc";

        #region プロパティ

        public LicenseMain Model { get; }

        /// <summary>
        /// This initial instance is replaced in the constructor by one synchronized with the model.
        /// </summary>
        public ReactivePropertySlim<Brush> ExpirationColor { get; set; } = new ReactivePropertySlim<Brush>(mode: ReactivePropertyMode.Default);

        public ReactiveCommand SelectLicenseKeyFileCommand { get; } = new ReactiveCommand();
        public ReactiveCommand UnregisterCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// データベース上のPCをすべて削除する
        /// </summary>
        public ReactiveCommand UnregisterALLCommand { get; } = new ReactiveCommand();

        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();


        /// <summary>
        /// Assigned only in the constructor, as a property synchronized with the model's key
        /// phrase, so typed text reaches LicenseMain.UnregisterALL.
        /// </summary>
        public ReactivePropertySlim<string> UnregisterALLKeyPhrase { get; set; }
        #endregion

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public LicenseViewModel(LicenseMain model)
        {
            this.Model = model;

            #region PropertyChanged

            // The synchronized property follows the model's change notifications; AddTo disposes
            // the link together with the command subscriptions.
            ExpirationColor = Model.ToReactivePropertySlimAsSynchronized(x => x.ExpirationColor).AddTo(Disposable);

            SelectLicenseKeyFileCommand.Subscribe(_ => SelectLicenseKeyFile()).AddTo(Disposable);

            UnregisterCommand.Subscribe(_ => Unregister()).AddTo(Disposable);

            UnregisterALLKeyPhrase = Model.ToReactivePropertySlimAsSynchronized(x => x.UnregisterALLKeyPhrase).AddTo(Disposable);
            UnregisterALLCommand.Subscribe(_ => UnregisterALL()).AddTo(Disposable);

            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);

            #endregion
        }

        #region コマンド

        /// <summary>
        /// ライセンスファイルを選択
        /// </summary>
        public void SelectLicenseKeyFile()
        {
            try
            {
                var ofd = new OpenFileDialog();
                // ShowDialog returns a nullable bool; cancelling gives false, and only true goes
                // on to save.
                if (ofd.ShowDialog() != true)
                {
                    return;
                }

                SaveLicense(ofd.FileName);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ライセンスを保存する
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveLicense(string filePath)
        {
            try
            {
                // A null path throws here and is reported by the catch below like any other error.
                if (!filePath.EndsWith(KeyFileName))
                {
                    Model.DialogService.ShowErrorDialogOnWindow("ライセンスキーのファイルではありません。");
                    return;
                }

                // Errors from the model, including load failures rethrown by LoadLicense, end in
                // the error dialog below.
                Model.SaveLicense(filePath);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// PC登録解除
        /// </summary>
        public void Unregister()
        {
            try
            {
                Model.Unregister();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void UnregisterALL()
        {
            try
            {
                // Errors from the model end in the error dialog below; key-phrase problems are
                // already reported inside the model.
                Model.UnregisterALL();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }


        /// <summary>
        /// Runs outside a try block, unlike the other commands, so a failure to open the browser is
        /// not caught here.
        /// </summary>
        private static void Help()
        {
            CoreUtil.OpenBrowser("https://vendor.example/customer/help2/license-registration/");
        }

        #endregion

        public void Closing()
        {
            Model.Closing();
        }

        #region IDisposable Support

        // To detect redundant calls
        private bool disposedValue = false;

        // This code added to correctly implement the disposable pattern.
        virtual protected void Dispose(bool disposing)
        {
            // disposedValue makes repeated calls do nothing; only the subscription container is
            // released.
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        // to code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // No finalizer is declared in this class, so this call only matters for a subclass
            // that adds one.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
