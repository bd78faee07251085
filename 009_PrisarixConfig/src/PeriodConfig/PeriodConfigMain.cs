using System;
using System.Linq;
using System.Text.Json;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Config.PeriodConfig;

/// <summary>
/// 該当年設定: the period setting (period type, fiscal year start) as Core's PeriodMain loads it,
/// saved back to the configuration row it comes from.
/// </summary>
public class PeriodConfigMain : NotifyBase
{
    public PeriodMain PeriodMain { get; } = new();

    public IDialogService DialogService { get; set; }

    private readonly IAccountMain _account;

    public PeriodConfigMain(IAccountMain account)
    {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        _account = account;
        PeriodMain.LoadSetting();
        // Only an account whose role may change settings can edit the period.
        PeriodMain.PeriodSetting.IsEnabledInput = _account.LoginAccount.Role.Securables.Config;
    }

    /// <summary>
    /// 保存: stores the setting and applies it to Globals.
    /// </summary>
    public void Save()
    {
        using (var prisarix = new PrisarixEntities())
        {
            var configuration = prisarix.Configurations.First(x => x.Name == nameof(PeriodSetting));
            configuration.Value = JsonSerializer.Serialize(PeriodMain.PeriodSetting, Globals.JsonOptions);
            prisarix.SaveChanges();
        }
        PeriodMain.SetGlobalsParametersFromSettings();
    }
}
