using DryIoc;
using NLog;
using Prisarix.Calendar;
using Prisarix.Config.Utils;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Evmeto.Initialize;
using Prisarix.InfoGrid;
using Prisarix.InterfaceLibrary;
using Prisarix.Portal.Main;
using Prisarix.Report;
using Prisarix.Search;
using Prisarix.Search.Base;
using Prisarix.Utilities;
using Prisarix.Utils;
using Prisarix.Validation;

namespace Prisarix.Portal;

/// <summary>
/// The container of the Portal's process: every service that the parts resolve from
/// ContainerLocator.Container, registered to its class. Shared state is one instance per process;
/// the dialog service is made anew for each caller, which sets its own WindowGuid.
/// </summary>
public static class PortalContainer
{
    /// <summary>
    /// Builds the container, registers the services and sets ContainerLocator.Container, before
    /// anything resolves.
    /// </summary>
    public static IContainer Create()
    {
        var container = new Container();
        RegisterServices(container);
        ContainerLocator.Container = container;
        SelectorUtils.Configure(container);
        CTIUtils.Configure(container);
        return container;
    }

    public static void RegisterServices(IContainer container)
    {
        container.RegisterInstance<IContainer>(container);
        container.RegisterDelegate<ILogger>(_ => LogManager.GetLogger("Prisarix"), Reuse.Singleton);
        container.Register<IDialogService, DialogService>();

        // Core: settings and accounts
        container.Register<UserSettingMain>(Reuse.Singleton);
        container.Register<GeneralMain>(Reuse.Singleton);
        container.Register<TableMain>(Reuse.Singleton);
        container.Register<PeriodMain>(Reuse.Singleton);
        container.Register<ScriptMain>(Reuse.Singleton);
        container.Register<TabViewMain>(Reuse.Singleton);
        container.Register<IAccountMain, AccountMain>(Reuse.Singleton);
        container.Register<AccountUtils>(Reuse.Singleton);
        container.Register<AutoNumberUtils>(Reuse.Singleton);
        container.Register<DisplayTermUtils>(Reuse.Singleton);

        // Config: the server in use, its connection and the user settings
        container.Register<IServerMain, ServerMain>(Reuse.Singleton);
        container.Register<ServerUtils>(Reuse.Singleton);
        container.Register<UserSettingUtils>(Reuse.Singleton);

        // Search, utilities, calendar, licence, Evmeto
        container.Register<SearchManager>(Reuse.Singleton);
        container.Register<ConditionHelper>(Reuse.Singleton);
        container.Register<ExportImportUtils>(Reuse.Singleton);
        container.Register<ExportUtils>(Reuse.Singleton);
        container.Register<ImageUtils>(Reuse.Singleton);
        container.Register<Utilities.FileUtils>(Reuse.Singleton);
        container.Register<UserFolderUtils>(Reuse.Singleton);
        container.Register<BitmapUtils>(Reuse.Singleton);
        container.Register<CalendarUtils>(Reuse.Singleton);
        container.Register<ICalendarManager, CalendarManager>(Reuse.Singleton);
        container.Register<ValidationUtils>(Reuse.Singleton);
        container.Register<IValidationMain, ValidationMain>(Reuse.Singleton);
        container.Register<IInitializeEvmetoDatabase, InitializeEvmetoDatabase>(Reuse.Singleton);

        // Main view (048)
        container.Register<ExpressionUtils>(Reuse.Singleton);
        container.Register<Main2Utils>(Reuse.Singleton);
        container.Register<OverlappingUtils>(Reuse.Singleton);
        container.Register<PhoneUtils>(Reuse.Singleton);
        container.Register<TabViewUtils>(Reuse.Singleton);
        container.Register<UserFolderHelper>(Reuse.Singleton);
        container.Register<ViewUtils>(Reuse.Singleton);
        container.Register<ContextUtils>(Reuse.Singleton);
        container.Register<InfoGridUtils>(Reuse.Singleton);
        container.Register<CTIUtils2>(Reuse.Singleton);
        container.Register<SelectorUtils2>(Reuse.Singleton);
        container.Register<IViewController2, ViewController2>(Reuse.Singleton);

        // Report (027)
        container.Register<ReportUtils>(Reuse.Singleton);
        container.Register<ExcelUtils>(Reuse.Singleton);

        // Portal
        container.Register<PostgresHelper>(Reuse.Singleton);
        container.Register<StartupHelper>(Reuse.Singleton);
        container.Register<IServerManagerFactory, ServerManagerFactory>(Reuse.Singleton);
        container.Register<IPostalHelperFactory, PostalHelperFactory>(Reuse.Singleton);
        container.Register<IJapanPostApiHelperFactory, JapanPostApiHelperFactory>(Reuse.Singleton);
    }
}
