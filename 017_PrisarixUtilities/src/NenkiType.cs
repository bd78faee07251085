/*
 * Exposes a memorial-service type definition held in a generic InfoInterface row, mapping each
 * named setting to a fixed column and reading and writing that row directly.
 */
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;

public class NenkiType
{
    private readonly InfoInterface info;

    public NenkiType(InfoInterface nenkiTypeInfo)
    {
        info = nenkiTypeInfo;
    }

    #region Public Proeprty

    /// <summary>
    /// 順番
    /// </summary>
    public int? 順番
    {
        get => info.Int20;
        set => info.Int20 = value;
    }

    /// <summary>
    /// 名称
    /// </summary>
    public string 名称
    {
        get => info.Text1;
        set => info.Text1 = value;
    }

    /// <summary>
    /// ふりがな
    /// </summary>
    public string ふりがな
    {
        get => info.Text2;
        set => info.Text2 = value;
    }

    /// <summary>
    /// 追加年数
    /// </summary>
    public int? 追加年数
    {
        // The added year count is nullable; nothing here supplies a default when it is unset.
        get => info.Int1;
        set => info.Int1 = value;
    }

    /// <summary>
    /// 解説
    /// </summary>
    public string 解説
    {
        get => info.Text10;
        set => info.Text10 = value;
    }

    /// <summary>
    /// 利用
    /// </summary>
    public bool 利用
    {
        get => info.Check1;
        set => info.Check1 = value;
    }

    /// <summary>
    /// ロック
    /// </summary>
    public bool ロック
    {
        // The lock flag uses Check3 and the use flag Check1; Check2 is not mapped by this wrapper.
        get => info.Check3;
        set => info.Check3 = value;
    }

    /// <summary>
    /// 年忌タイプ名
    /// </summary>
    public string 年忌タイプ名
    {
        // The type name lives in Text50, the column NenkiInfo uses for 日付タイプ, not the Text51
        // column holding its 年忌タイプ.
        get => info.Text50;
        set => info.Text50 = value;
    }

    /// <summary>
    /// 出力用名称
    /// </summary>
    public string 出力用名称
    {
        get => info.Text6;
        set => info.Text6 = value;
    }

    #endregion
}
