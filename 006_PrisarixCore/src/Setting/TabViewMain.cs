using Prisarix.Core.Entity;
using System;
using System.Linq;
using System.Text.Json;

namespace Prisarix.Core.Setting;

/// <summary>
/// The tab settings of the main view and of the combination view.
/// </summary>
public class TabViewMain : NotifyBase
{
    private TabViewRootSetting _tabViewRootSetting;

    public TabViewRootSetting TabViewRootSetting
    {
        get
        {
            // Read on first use, after the start-up has registered the setting.
            if (_tabViewRootSetting == null)
            {
                LoadSetting();
            }
            return _tabViewRootSetting;
        }
        set => SetField(ref _tabViewRootSetting, value);
    }

    public TabViewMain()
    {
    }

    /// <summary>
    /// 設定を読み込む
    /// </summary>
    private void LoadSetting()
    {
        using (var prisarix = new PrisarixEntities())
        {
            var jsonStr = prisarix.Configurations.Where(x => x.Name == "TabViewSetting").FirstOrDefault()?.Value;

            if (jsonStr == null)
            {
                throw new Exception("PostgreSQLの、configテーブルに、TabViewSettingが見つかりませんでした。");
            }

            TabViewRootSetting = JsonSerializer.Deserialize<TabViewRootSetting>(jsonStr, Globals.JsonOptions);
        }
    }

    /// <summary>
    /// 再読み込みする
    /// </summary>
    public void Reload()
    {
        LoadSetting();
    }
}
