using Prisarix.Core.Entity;

namespace Prisarix.Utilities;

/// <summary>
/// Master entry for a mourning-period type. It maps generic record columns to named settings.
/// </summary>
public class TyuuinType
{
    private readonly InfoInterface info;

    public TyuuinType(InfoInterface infoTyuuinType)
    {
        info = infoTyuuinType;
    }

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
    /// 別名
    /// </summary>
    public string 別名
    {
        get => info.Text4;
        set => info.Text4 = value;
    }

    /// <summary>
    /// 別名ふりがな
    /// </summary>
    public string 別名ふりがな
    {
        get => info.Text5;
        set => info.Text5 = value;
    }

    /// <summary>
    /// 計算日数
    /// </summary>
    public int? 計算日数
    {
        // This is the day count used for the calculation. It is nullable, so callers must handle a
        // missing count.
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
        // Check1 is the in-use flag, Check2 the wake-eve flag and Check3 the lock flag. Check3 is
        // also the lock in NenkiType.
        get => info.Check1;
        set => info.Check1 = value;
    }

    /// <summary>
    /// 逮夜利用
    /// </summary>
    public bool 逮夜利用
    {
        get => info.Check2;
        set => info.Check2 = value;
    }

    /// <summary>
    /// ロック
    /// </summary>
    public bool ロック
    {
        get => info.Check3;
        set => info.Check3 = value;
    }

    /// <summary>
    /// 中陰タイプ名
    /// </summary>
    public string 中陰タイプ名
    {
        // Text50 here holds the type name. It is the same column TyuuinInfo uses for its date
        // type.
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
}
