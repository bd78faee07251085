/*
 * Loads the general settings as JSON from the configuration table into GeneralSetting and copies
 * selected values into Globals.
 */
using Prisarix.Core.Entity;
using System;
using System.Linq;
using System.Text.Json;

namespace Prisarix.Core.Setting;

public class GeneralMain : NotifyBase
{
    private GeneralSetting _generalSetting;

    public GeneralSetting GeneralSetting
    {
        get => _generalSetting;
        set => SetField(ref _generalSetting, value);
    }

    public GeneralMain()
    {
    }

    public void Load()
    {
        InitilizeGeneralMainSetting();
        LoadSetting();
        SetGlobalsParametersFromSettings();
    }

    /// <summary>
    /// GeneralMainの詳細設定値を初期化する。
    /// </summary>
    private void InitilizeGeneralMainSetting()
    {
    }

    /// <summary>
    /// 設定を読み込む
    /// </summary>
    private void LoadSetting()
    {
        using (var prisarix = new PrisarixEntities())
        {
            // The row named GeneralSetting must exist with a non-null Value; otherwise the
            // exception stops the load and GeneralSetting keeps its previous value.
            var jsonStr = prisarix.Configurations.Where(x => x.Name == "GeneralSetting").FirstOrDefault()?.Value;

            if (jsonStr == null)
            {
                throw new Exception("PostgreSQLの、configテーブルに、GENERALSETTINGが見つかりませんでした。");
            }

            GeneralSetting = JsonSerializer.Deserialize<GeneralSetting>(jsonStr, Globals.JsonOptions);
        }
    }

    /// <summary>
    /// GeneralMain.GeneralSettingからGlobalsパラメーターを設定する
    /// </summary>
    public void SetGlobalsParametersFromSettings()
    {
        // Reads GeneralSetting, so it has to run after LoadSetting has filled it; Load and Reload
        // both keep that order.
        Globals.SelectButtonTodayColor = GeneralSetting.SelectButtonTodayColorS;
    }

    /// <summary>
    /// 再読み込みする
    /// </summary>
    public void Reload()
    {
        // Same as Load except that the initialization step is not run.
        LoadSetting();
        SetGlobalsParametersFromSettings();
    }
}
