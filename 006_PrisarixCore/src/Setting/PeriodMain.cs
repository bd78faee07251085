using Prisarix.Core.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Prisarix.Core.Setting;

/// <summary>
/// The period setting (fiscal year start and period type) and the period filters that the lists
/// offer for it.
/// </summary>
public class PeriodMain : NotifyBase
{
    private PeriodSetting _periodSetting = new();

    public PeriodSetting PeriodSetting
    {
        get => _periodSetting;
        set => SetField(ref _periodSetting, value);
    }

    /// <summary>
    /// The filters of the current period type: years, business years or quarters.
    /// </summary>
    public List<PeriodFilterItem> PeriodFilterList => PeriodSetting.PeriodType switch
    {
        PeriodTypes.BusinessYear => PeriodSetting.PeriodBusinessYearList,
        PeriodTypes.Quarter => PeriodSetting.PeriodQuarterList,
        _ => PeriodSetting.PeriodYearList
    };

    public PeriodMain()
    {
    }

    /// <summary>
    /// 設定を読み込む
    /// </summary>
    public void LoadSetting()
    {
        using (var prisarix = new PrisarixEntities())
        {
            var jsonStr = prisarix.Configurations.Where(x => x.Name == nameof(PeriodSetting)).FirstOrDefault()?.Value;

            if (jsonStr == null)
            {
                throw new Exception("PostgreSQLの、configテーブルに、PeriodSettingが見つかりませんでした。");
            }

            PeriodSetting = JsonSerializer.Deserialize<PeriodSetting>(jsonStr, Globals.JsonOptions);
        }
        SetGlobalsParametersFromSettings();
    }

    /// <summary>
    /// PeriodSettingからGlobalsパラメーターを設定する
    /// </summary>
    public void SetGlobalsParametersFromSettings()
    {
        Globals.PeriodType = PeriodSetting.PeriodType;
        Globals.PeriodMonth = PeriodSetting.Month;
        Globals.PeriodDay = PeriodSetting.Day;
        Globals.BusinessYearMonthDict = PeriodSetting.BusinessYearMonthDict;
    }
}
