using System.Collections.Generic;

namespace Prisarix.Report;

/// <summary>
/// 報告書レポート読込設定を置いているファイルの格納型
/// </summary>
public class ReportRootSetting
{
    /// <summary>ファイルのバージョン</summary>
    public int ReportSettingVersion { get; set; } = 1;

    /// <summary>読込の設定項目</summary>
    public List<ReportTypeItem> ReportTypeItemList { get; set; } = new();

    /// <summary>置換対象項目</summary>
    public List<ReplacementItem> ReplacementItemList { get; set; } = new();
}
