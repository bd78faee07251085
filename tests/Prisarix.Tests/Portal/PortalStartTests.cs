using System;
using DryIoc;
using NLog;
using Prisarix.Calendar;
using Prisarix.Config.Utils;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Portal;
using Prisarix.Portal.Main;
using Prisarix.Search;
using Prisarix.Search.Base;
using Prisarix.Tests.Core;
using Prisarix.Utilities;
using Prisarix.Utils;
using Prisarix.Validation;
using Xunit;

namespace Prisarix.Tests.Portal;

/// <summary>
/// The Portal's start, as App runs it. ContainerLocator.Container is shared, so this joins the
/// collection of the other tests that set it.
/// </summary>
[Collection("Core database")]
public class PortalStartTests
{
    /// <summary>
    /// The services that the parts resolve from ContainerLocator.Container.
    /// </summary>
    private static readonly Type[] Resolved =
    {
        typeof(ILogger), typeof(IDialogService), typeof(UserSettingMain), typeof(GeneralMain), typeof(TableMain),
        typeof(PeriodMain), typeof(ScriptMain), typeof(TabViewMain), typeof(IAccountMain), typeof(AccountUtils),
        typeof(AutoNumberUtils), typeof(DisplayTermUtils), typeof(IServerMain), typeof(ServerUtils), typeof(UserSettingUtils), typeof(SearchManager), typeof(ConditionHelper),
        typeof(ExportImportUtils), typeof(ExportUtils), typeof(ImageUtils), typeof(Prisarix.Utilities.FileUtils),
        typeof(UserFolderUtils), typeof(BitmapUtils), typeof(CalendarUtils), typeof(ICalendarManager),
        typeof(ValidationUtils), typeof(IValidationMain), typeof(IInitializeEvmetoDatabase),
        typeof(ExpressionUtils), typeof(Main2Utils), typeof(OverlappingUtils), typeof(PhoneUtils), typeof(TabViewUtils),
        typeof(UserFolderHelper), typeof(PostgresHelper), typeof(IServerManagerFactory), typeof(IPostalHelperFactory), typeof(IJapanPostApiHelperFactory),
        typeof(ViewUtils), typeof(Prisarix.InfoGrid.ContextUtils), typeof(Prisarix.InfoGrid.InfoGridUtils), typeof(CTIUtils2), typeof(SelectorUtils2),
        typeof(IViewController2), typeof(Prisarix.Report.ReportUtils), typeof(Prisarix.Report.ExcelUtils), typeof(StartupHelper),
    };

    /// <summary>
    /// Registering the services loads their classes, some of which (the dialog service, the
    /// settings with brushes) have WPF types; so this runs on Windows.
    /// </summary>
    [WindowsFact]
    public void The_start_container_resolves_every_service_the_parts_ask_for()
    {
        var container = PortalContainer.Create();

        Assert.Same(container, ContainerLocator.Container);
        foreach (var type in Resolved)
        {
            Assert.IsAssignableFrom(type, container.Resolve(type));
        }
        // Shared state is one instance; each dialog service caller gets its own WindowGuid.
        Assert.Same(container.Resolve<TableMain>(), container.Resolve<TableMain>());
        Assert.NotSame(container.Resolve<IDialogService>(), container.Resolve<IDialogService>());
    }
}
