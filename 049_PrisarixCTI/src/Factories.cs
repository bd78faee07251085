/*
 * Hands the CTI's classes their services through ContainerLocator.Container, which App.OnStartup
 * sets, so none of these may be called before then. Whether a call returns a new object depends on
 * how CTIContainer registered the type, not on the method's name: MailManagerFactory.Instance
 * returns a new transient each time, while AlohaUtilsFactory.Instance returns the singleton. The
 * ListenNotifyMain and LogWatcher factories keep the first object they hand out.
 */
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.CTI.Interface;
using Prisarix.CTI.ListenNotify;
using Prisarix.CTI.Log;
using Prisarix.CTI.Utils;

namespace Prisarix.CTI
{
    // The factories that the CTI's classes resolve: each hands out the service registered in the
    // container (App.RegisterTypes), a new one for Create and the registered one for Instance.

    internal class AlohaClientFactory : IAlohaClientFactory
    {
        /// <summary>
        /// IAlohaClient is transient, so each call gives a new client.
        /// </summary>
        public IAlohaClient Create() => ContainerLocator.Container.Resolve<IAlohaClient>();
    }

    internal class AlohaUtilsFactory : IAlohaUtilsFactory
    {
        public IAlohaUtils Instance() => ContainerLocator.Container.Resolve<IAlohaUtils>();
    }

    internal class ExternalDataFactory : IExternalDataFactory
    {
        public IExternalData Instance() => ContainerLocator.Container.Resolve<IExternalData>();
    }

    internal class MailManagerFactory : IMailManagerFactory
    {
        public IMailManager Instance() => ContainerLocator.Container.Resolve<IMailManager>();
    }

    internal class URLManagerFactory : IURLManagerFactory
    {
        public IURLManager Instance() => ContainerLocator.Container.Resolve<IURLManager>();
    }

    internal class OpenProcessManagerFactory : IOpenProcessManagerFactory
    {
        public IOpenProcessManager Instance() => ContainerLocator.Container.Resolve<IOpenProcessManager>();
    }

    internal class LINEMessagingManagerFactory : ILINEMessagingManagerFactory
    {
        public ILINEMessagingManager Instance() => ContainerLocator.Container.Resolve<ILINEMessagingManager>();
    }

    internal class ChatworkManagerFactory : IChatworkManagerFactory
    {
        public IChatworkManager Instance() => ContainerLocator.Container.Resolve<IChatworkManager>();
    }

    internal class ExportFileMangerFactory : IExportFileMangerFactory
    {
        public IExportFileManger Instance() => ContainerLocator.Container.Resolve<IExportFileManger>();
    }

    internal class EvmetoManagerFactory : IEvmetoManagerFactory
    {
        public IEvmetoManager Instance() => ContainerLocator.Container.Resolve<IEvmetoManager>();
    }

    internal class NotifyManagerFactory : INotifyManagerFactory
    {
        public INotifyManager Create() => ContainerLocator.Container.Resolve<INotifyManager>();
    }

    internal class ProcessNotifyManagerFactory : IProcessNotifyManagerFactory
    {
        public IProcessNotifyManager Create() => ContainerLocator.Container.Resolve<IProcessNotifyManager>();
    }

    internal class ListenNotifyMainFactory : IListenNotifyMainFactory
    {
        /// <summary>
        /// Filled on the first Instance call, from ListenNotifyMain's own static Instance rather
        /// than from the container.
        /// </summary>
        private IListenNotifyMain? _instance;
        /// <summary>
        /// False until Instance has been called once, so callers can check without creating it.
        /// </summary>
        public bool IsExsitsInstance => _instance != null;
        public IListenNotifyMain Instance() => _instance ??= ListenNotifyMain.Instance;
    }

    internal class LogWatcherFactory : ILogWatcherFactory
    {
        private ILogWatcher? _instance;
        public bool IsExsitsInstance => _instance != null;
        /// <summary>
        /// Cached here and also a container singleton, so both paths give the same watcher.
        /// </summary>
        public ILogWatcher Instance() => _instance ??= ContainerLocator.Container.Resolve<ILogWatcher>();
    }

    internal class WindowPositionUtilsFactory : IWindowPositionUtilsFactory
    {
        /// <summary>
        /// Each call reads the currently saved window settings into a new object, built outside the
        /// container.
        /// </summary>
        public WindowPositionUtils Create() => new WindowPositionUtils();
    }
}
