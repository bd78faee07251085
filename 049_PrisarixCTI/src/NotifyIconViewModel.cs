/*
 * Backs the notification-area icon's context menu. The constructor subscribes each ReactiveCommand
 * to a private handler and collects every subscription in one CompositeDisposable, which Dispose
 * releases. The handlers open the main window at a chosen navigation index through the resolved
 * factory, connect or disconnect the CTI core, open a help page in the browser, shut the WPF
 * application down, or force a garbage collection. The window and connection handlers catch every
 * exception and show it in an error dialog, so the exception does not leave the command.
 */
using DryIoc;
using Prisarix.CTI.Core;
using Prisarix.CTI.Interface;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.IO;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Media;

namespace Prisarix.CTI
{
    /// <summary>
    /// 
    /// このクラスは通知領域のアイコンの
    /// 右クリックコンテキストメニューを実装しています。
    /// 
    /// </summary>
    public class NotifyIconViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so both services are resolved from
        /// the container when the instance is built, and the container must already hold these
        /// registrations.
        /// </summary>
        private readonly IMainViewFactory _mainViewFactory = ContainerLocator.Container.Resolve<IMainViewFactory>();
        private readonly ICTIMain _ctiMain = ContainerLocator.Container.Resolve<ICTIMain>();

        public ImageSource ShowConfigMenuIcon { get; set; }

        public ReactiveCommand ShowConfigCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// These commands can be replaced through their setters, but the constructor subscribed
        /// only the instances created here, so a command assigned later has no handler.
        /// </summary>
        public ReactiveCommand ShowIncomingCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand DisconnectCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand StartCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand HelpCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand ExitApplicationCommand { get; } = new ReactiveCommand();
        public ReactiveCommand GarbageCollectorCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Holds every command subscription made in the constructor, so one Dispose call detaches
        /// them all.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public NotifyIconViewModel()
        {
            StartCommand.Subscribe(_ => Start()).AddTo(Disposable);
            DisconnectCommand.Subscribe(_ => Disconnect()).AddTo(Disposable);
            ShowConfigCommand.Subscribe(_ => ShowConfig()).AddTo(Disposable);
            ShowIncomingCommand.Subscribe(_ => ShowIncoming()).AddTo(Disposable);
            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
            ExitApplicationCommand.Subscribe(_ => ExitApplication()).AddTo(Disposable);
            GarbageCollectorCommand.Subscribe(_ => GarbageCollector()).AddTo(Disposable);

            // Pack URI into the Prisarix.CTI assembly, so the icon must be compiled in as a
            // resource there.
            this.ShowConfigMenuIcon = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Prisarix.CTI;component/Resources/tennyo_ruri.ico"));

        }

        private void ShowConfig()
        {
            try
            {
                // Every click asks the factory for a view at the Main index and shows it, without
                // checking for a window that is already open.
                this._mainViewFactory.Create(CTINaviIndex.Main).Show();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        private void ShowIncoming()
        {
            try
            {
                // Same as ShowConfig, but the view opens at the Incoming index.
                this._mainViewFactory.Create(CTINaviIndex.Incoming).Show();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        private void Start()
        {
            try
            {
                _ctiMain.Connect();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        private void Disconnect()
        {
            try
            {
                _ctiMain.Disconnect();

            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        private static void Help()
        {
            // Unlike the other window and connection handlers, this call has no try/catch, so an
            // exception from opening the browser leaves the command.
            CoreUtil.OpenBrowser("https://support.example/customer/help2/cti-setting/");
        }

        private static void ExitApplication()
        {
            // Ends the WPF application through its Shutdown method, without disposing this view
            // model first.
            Application.Current.Shutdown();
        }


        // Ganges独自 2019/5　ゴミ処理だよ
        public static void GarbageCollector()
        {
            // The first collection queues unreachable objects that have finalizers.
            GC.Collect();
            // Finalizers then run, and the objects they release become garbage.
            GC.WaitForPendingFinalizers();
            GC.WaitForFullGCComplete();
            // The second collection reclaims what the finalizers released in the first pass.
            GC.Collect();			//２週呼ぶと、念入りにそーじしてくれる。
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// The disposedValue flag makes repeated calls do nothing, and the subscriptions are
        /// released only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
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
