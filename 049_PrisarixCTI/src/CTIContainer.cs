/*
 * Registers the CTI's services with DryIoc: managers that hold shared state as singletons, per-use
 * workers as transients, and one factory per worker, through which the CTI's classes obtain
 * workers later. The container fills constructor parameters when a type is resolved, so
 * ExternalData, for example, receives the ISettingManager singleton. All of this must run before
 * the first Resolve, which App ensures by calling it first in OnStartup.
 */
using DryIoc;
using Prisarix.CTI.Aloha;
using Prisarix.CTI.Core;
using Prisarix.CTI.Interface;
using Prisarix.CTI.License;
using Prisarix.CTI.Log;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.CTI.Settings;
using Prisarix.CTI.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Prisarix.Validation;

namespace Prisarix.CTI
{
    /// <summary>
    /// The CTI's own services, as its start registers them (the screens are registered by App).
    /// </summary>
    internal static class CTIContainer
    {
        internal static void RegisterServices(IContainer container)
        {
            // Registered without reuse, so every resolve builds a new dialog service; this is the
            // InterfaceLibrary's IDialogService, the same interface App resolves for
            // MainViewModel.
            container.Register<IDialogService, DialogService>();
            // Singletons: one instance for the program's life, shared by every class that resolves
            // it.
            container.Register<ValidationUtils>(Reuse.Singleton);
            container.Register<StringUtils>(Reuse.Singleton);
            container.Register<PhoneUtils>(Reuse.Singleton);
            container.Register<CommonVariables>(Reuse.Singleton);
            container.Register<NotifyDataUtils>(Reuse.Singleton);
            container.Register<ICTILicenseManager, CTILicenseManager>(Reuse.Singleton);
            container.Register<ISettingManager, SettingManager>(Reuse.Singleton);
            container.Register<INuisanceManager, NuisanceManager>(Reuse.Singleton);
            container.Register<IIncomingCallManager, IncomingCallManager>(Reuse.Singleton);
            container.Register<IExternalData, ExternalData>(Reuse.Singleton);
            container.Register<IAlohaUtils, AlohaManager>(Reuse.Singleton);
            container.Register<ILogWatcher, LogWatcher>(Reuse.Singleton);
            container.Register<ICTIMain, Main.CTIMain>(Reuse.Singleton);

            // Transient: each Resolve, and so each factory call, returns a new object, even
            // through factories whose method is named Instance.
            container.Register<INotifyManager, NotifyManager>();
            container.Register<IProcessNotifyManager, ProcessNotifyManager>();
            container.Register<IAlohaClient, AlohaClient>();
            container.Register<IMailManager, MailManager>();
            container.Register<IURLManager, URLManager>();
            container.Register<IOpenProcessManager, OpenProcessManager>();
            container.Register<ILINEMessagingManager, LINEMessagingManager>();
            container.Register<IChatworkManager, ChatworkManager>();
            container.Register<IExportFileManger, ExportFileManger>();
            container.Register<IEvmetoManager, EvmetoManager>();

            // Singletons, which matters for ListenNotifyMainFactory and LogWatcherFactory: each
            // caches the object it hands out, and one shared factory keeps that cache single.
            container.Register<IAlohaClientFactory, AlohaClientFactory>(Reuse.Singleton);
            container.Register<IAlohaUtilsFactory, AlohaUtilsFactory>(Reuse.Singleton);
            container.Register<IExternalDataFactory, ExternalDataFactory>(Reuse.Singleton);
            container.Register<IMailManagerFactory, MailManagerFactory>(Reuse.Singleton);
            container.Register<IURLManagerFactory, URLManagerFactory>(Reuse.Singleton);
            container.Register<IOpenProcessManagerFactory, OpenProcessManagerFactory>(Reuse.Singleton);
            container.Register<ILINEMessagingManagerFactory, LINEMessagingManagerFactory>(Reuse.Singleton);
            container.Register<IChatworkManagerFactory, ChatworkManagerFactory>(Reuse.Singleton);
            container.Register<IExportFileMangerFactory, ExportFileMangerFactory>(Reuse.Singleton);
            container.Register<IEvmetoManagerFactory, EvmetoManagerFactory>(Reuse.Singleton);
            container.Register<INotifyManagerFactory, NotifyManagerFactory>(Reuse.Singleton);
            container.Register<IProcessNotifyManagerFactory, ProcessNotifyManagerFactory>(Reuse.Singleton);
            container.Register<IListenNotifyMainFactory, ListenNotifyMainFactory>(Reuse.Singleton);
            container.Register<ILogWatcherFactory, LogWatcherFactory>(Reuse.Singleton);
        }
    }
}
