/*
 * Starts the CTI program: it builds a DryIoc container, registers the CTI services and the
 * screens, publishes the container through ContainerLocator, shows the tray icon with its menu,
 * and then starts the CTI. On exit it disconnects the same CTI singleton before disposing the tray
 * icon and its view model. The order matters because the factories resolve through
 * ContainerLocator.Container, so nothing that uses them may run before that property is set.
 */
using DryIoc;
using H.NotifyIcon;
using Prisarix.Core.Service;
using Prisarix.CTI.Core;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Main;
using Prisarix.CTI.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Prisarix.CTI
{
    /// <summary>
    /// The CTI program's start: the container with the CTI's services, the tray icon and its menu,
    /// then the CTI itself (ICTIMain.StartCTI).
    /// </summary>
    public partial class App : Application
    {
        private TaskbarIcon? _taskbarIcon;
        private NotifyIconViewModel? _notifyIconViewModel;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var container = new Container();
            CTIContainer.RegisterServices(container);
            RegisterViews(container);
            // Set after every registration and before the first Resolve, because the factories
            // read the container from here rather than receiving it by injection.
            ContainerLocator.Container = container;

            _notifyIconViewModel = new NotifyIconViewModel();
            _taskbarIcon = new TaskbarIcon
            {
                ToolTipText = "Prisarix CTI",
                IconSource = new BitmapImage(new Uri("pack://application:,,,/Prisarix.CTI;component/Resources/tennyo_ruri.ico")),
                ContextMenu = CreateMenu(_notifyIconViewModel),
            };
            // Creates the tray icon now, since it is not placed in any window that would create
            // it.
            _taskbarIcon.ForceCreate();

            // Runs last, so the tray icon and its menu already exist when the CTI starts.
            container.Resolve<ICTIMain>().StartCTI();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // ICTIMain is registered as a singleton, so this reaches the same instance that
            // StartCTI started.
            ContainerLocator.Container.Resolve<ICTIMain>().Disconnect();
            _taskbarIcon?.Dispose();
            _notifyIconViewModel?.Dispose();
            base.OnExit(e);
        }

        /// <summary>
        /// The screens, built through the factories (MainViewFactory, CTIItemEditFactory,
        /// ReceiverEditFactory).
        /// </summary>
        private static void RegisterViews(IContainer container)
        {
            // Each screen is registered as a Func that takes a runtime argument, so a factory can
            // build the chain CTINaviIndex to MainViewManager to MainViewModel to MainView, while
            // every other constructor argument comes from the container.
            container.RegisterDelegate<Func<CTINaviIndex, MainViewManager>>(r => index => new MainViewManager(index));
            container.RegisterDelegate<Func<MainViewManager, MainViewModel>>(r => model => new MainViewModel(
                model,
                r.Resolve<IIncomingCallManager>(),
                r.Resolve<INuisanceManager>(),
                r.Resolve<ICTILicenseManager>(),
                r.Resolve<ICTIMain>(),
                r.Resolve<Prisarix.InterfaceLibrary.IDialogService>()));
            container.RegisterDelegate<Func<MainViewModel, MainView>>(r => viewModel => new MainView(viewModel, r.Resolve<IWindowPositionUtilsFactory>()));
            container.RegisterDelegate<Func<MainViewManager, CTIItemEdit>>(r => model => new CTIItemEdit(model));
            // ReceiverEdit takes its receiver list from the manager's Setting rather than from the
            // container.
            container.RegisterDelegate<Func<MainViewManager, ReceiverEdit>>(r => model => new ReceiverEdit { ReceiverTelList = model.Setting.ReceiverTelList });
            container.Register<IMainViewFactory, MainViewFactory>(Reuse.Singleton);
            container.Register<ICTIItemEditFactory, CTIItemEditFactory>(Reuse.Singleton);
            container.Register<IReceiverEditFactory, ReceiverEditFactory>(Reuse.Singleton);
            container.Register<IWindowPositionUtilsFactory, WindowPositionUtilsFactory>(Reuse.Singleton);
        }

        /// <summary>
        /// The tray icon's menu, bound to NotifyIconViewModel's commands.
        /// </summary>
        private static ContextMenu CreateMenu(NotifyIconViewModel viewModel)
        {
            var menu = new ContextMenu();
            // Only the settings item carries an icon, and the separator sets the exit item apart
            // from the others.
            menu.Items.Add(new MenuItem { Header = "設定", Command = viewModel.ShowConfigCommand, Icon = new Image { Source = viewModel.ShowConfigMenuIcon } });
            menu.Items.Add(new MenuItem { Header = "着信履歴", Command = viewModel.ShowIncomingCommand });
            menu.Items.Add(new MenuItem { Header = "接続", Command = viewModel.StartCommand });
            menu.Items.Add(new MenuItem { Header = "切断", Command = viewModel.DisconnectCommand });
            menu.Items.Add(new MenuItem { Header = "ヘルプ", Command = viewModel.HelpCommand });
            menu.Items.Add(new Separator());
            menu.Items.Add(new MenuItem { Header = "終了", Command = viewModel.ExitApplicationCommand });
            return menu;
        }
    }
}
