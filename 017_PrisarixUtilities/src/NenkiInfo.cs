/*
 * Presents one memorial-service record stored in a generic InfoInterface row under named
 * properties, each mapped to one of the row's Text, Int, Date or Check columns. Every getter and
 * setter goes straight to the wrapped row, and nothing is cached here. The three date properties
 * pass null through but otherwise rebuild the value from its year, month and day through
 * DateTimeUtils. Year, month, day and display strings sit in columns of their own, and no property
 * here keeps them in step with the date columns.
 */
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;

#region 年忌追加

/// <summary>
/// 年忌追加情報
/// </summary>
public class NenkiInfo
{
    private readonly InfoInterface info;

    public NenkiInfo(InfoInterface infoNenki)
    {
        info = infoNenki;
    }

    /// <summary>
    /// DBのID
    /// </summary>
    public int Id => info.Id;

    /// <summary>
    /// 名称
    /// </summary>
    public string 名称
    {
        get => info.Text2;
        set => info.Text2 = value;
    }

    /// <summary>
    /// 法要日（和暦）
    /// </summary>
    public string 日付_和暦_ユーザ
    {
        get => info.Text14;
        set => info.Text14 = value;
    }

    /// <summary>
    /// 法要日（年）
    /// </summary>
    public int? 年_ユーザ
    {
        get => info.Int7;
        set => info.Int7 = value;
    }

    /// <summary>
    /// 法要日（月）
    /// </summary>
    public int? 月_ユーザ
    {
        // Int8 here holds the user month; the same column holds 和暦_没_日 in KozinInfo, so its
        // meaning depends on which wrapper reads the row.
        get => info.Int8;
        set => info.Int8 = value;
    }

    /// <summary>
    /// 法要日（日）
    /// </summary>
    public int? 日_ユーザ
    {
        get => info.Int9;
        set => info.Int9 = value;
    }

    /// <summary>
    /// 法要日（曜日）
    /// </summary>
    public string 曜日_ユーザ
    {
        get => info.Text15;
        set => info.Text15 = value;
    }

    /// <summary>
    /// 法要済フラグ
    /// </summary>
    public bool Is法要済
    {
        get => info.Check1;
        set => info.Check1 = value;
    }

    /// <summary>
    /// メモ
    /// </summary>
    public string メモ
    {
        get => info.Text3;
        set => info.Text3 = value;
    }

    /// <summary>
    /// 年忌タイプ
    /// </summary>
    public string 年忌タイプ
    {
        // Text51 holds the service type, while Text50 holds 日付タイプ; NenkiType keeps its type name
        // in Text50.
        get => info.Text51;
        set => info.Text51 = value;
    }

    /// <summary>
    /// （※※）法要日（西暦自動）
    /// </summary>
    public DateTime? z_日付_自動
    {
        get => info.Date2;
        set
        {
            // Null clears the column directly, skipping the normalization below.
            if (value == null)
            {
                info.Date2 = value;
                return;
            }

            // Only year, month and day reach the helper, so any time of day on the incoming value
            // is not passed on.
            var dValue = (DateTime)value;
            info.Date2 = DateTimeUtils.GetDateTimeWithAdjustTimeZone(dValue.Year, dValue.Month, dValue.Day);
        }
    }

    /// <summary>
    /// （※※）法要日（和暦自動）
    /// </summary>
    public string z_和暦_日付_自動
    {
        get => info.Text10;
        set => info.Text10 = value;
    }

    /// <summary>
    /// （※※）法要日（曜日自動）
    /// </summary>
    public string z_曜日_自動
    {
        get => info.Text11;
        set => info.Text11 = value;
    }

    /// <summary>
    /// （※※）法要日（年自動）
    /// </summary>
    public int? z_年_自動
    {
        // Unlike TyuuinInfo, which derives its automatic year, month and day from the date, these
        // are separate columns set independently of z_日付_自動.
        get => info.Int4;
        set => info.Int4 = value;
    }

    /// <summary>
    /// （※※）法要日（月自動）
    /// </summary>
    public int? z_月_自動
    {
        get => info.Int5;
        set => info.Int5 = value;
    }

    /// <summary>
    /// （※※）法要日（日自動）
    /// </summary>
    public int? z_日_自動
    {
        get => info.Int6;
        set => info.Int6 = value;
    }

    /// <summary>
    /// 法要日（確定）※DB保存用
    /// </summary>
    public DateTime? 日付_確定
    {
        // The getter returns the stored value unchanged; only the setter normalizes it.
        get => info.Date1;
        set
        {
            if (value == null)
            {
                info.Date1 = value;
                return;
            }

            var dValue = (DateTime)value;
            info.Date1 = DateTimeUtils.GetDateTimeWithAdjustTimeZone(dValue.Year, dValue.Month, dValue.Day);
        }
    }

    /// <summary>
    /// 法要日（和暦）※表示用
    /// </summary>
    public string 和暦_日付
    {
        get => info.Text18;
        set => info.Text18 = value;
    }

    /// <summary>
    /// 法要日（曜日）※表示用
    /// </summary>
    public string 曜日
    {
        get => info.Text19;
        set => info.Text19 = value;
    }

    /// <summary>
    /// 法要日（和暦＋曜日）※表示用
    /// </summary>
    public string 日付_表示用
    {
        get => info.Text20;
        set => info.Text20 = value;
    }

    /// <summary>
    /// 西暦年
    /// </summary>
    public int? 年
    {
        // Int10 to Int12 are stored apart from 日付_確定 and are not updated when it changes.
        get => info.Int10;
        set => info.Int10 = value;
    }

    /// <summary>
    /// 西暦月
    /// </summary>
    public int? 月
    {
        get => info.Int11;
        set => info.Int11 = value;
    }

    /// <summary>
    /// 西暦日
    /// </summary>
    public int? 日
    {
        get => info.Int12;
        set => info.Int12 = value;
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
    /// （※※）年忌計算用年
    /// </summary>
    public int? z_年忌計算用年
    {
        get => info.Int15;
        set => info.Int15 = value;
    }
    /// <summary>
    /// 年忌日付の種別
    /// </summary>
    public string 日付タイプ
    {
        get => info.Text50;
        set => info.Text50 = value;
    }

    /// <summary>
    /// （※※）初期年忌か
    /// </summary>
    public bool z_IsDiff
    {
        get => info.Check11;
        set => info.Check11 = value;
    }
}

#endregion
