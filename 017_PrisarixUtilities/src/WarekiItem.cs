namespace Prisarix.Utilities;

/// <summary>
/// Pairs a calculation year with an era name. The era defaults to an empty string, never null.
/// </summary>
public class EraCalcYearItem
{
    public int CalcYear { get; set; }
    public string Era { get; set; } = "";
}

/// <summary>
/// One row of a Japanese-calendar table. Text fields default to an empty string, and the numeric
/// fields are null when unknown.
/// </summary>
public class WarekiItem
{
    /// <summary>
    /// ユリウス日
    /// </summary>
    public int? ユリウス日 { get; set; }

    /// <summary>
    /// グレゴリオ暦
    /// </summary>
    public int? グレゴリオ暦 { get; set; }

    /// <summary>
    /// 計算用年
    /// </summary>
    public int? 計算用年 { get; set; }

    /// <summary>
    /// 元号
    /// </summary>
    public string 元号 { get; set; } = "";

    /// <summary>
    /// 元号年
    /// </summary>
    public int? 元号年 { get; set; }

    /// <summary>
    /// 閏月
    /// </summary>
    public bool 閏月 { get; set; }

    /// <summary>
    /// 月
    /// </summary>
    public int? 月 { get; set; }

    /// <summary>
    /// 日
    /// </summary>
    public int? 日 { get; set; }

    /// <summary>
    /// 月最終
    /// </summary>
    public bool 月最終 { get; set; }

    /// <summary>
    /// 南朝元号
    /// </summary>
    public string 南朝元号 { get; set; } = "";

    /// <summary>
    /// 南朝元号年
    /// </summary>
    public int? 南朝元号年 { get; set; }
}
