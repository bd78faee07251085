using Prisarix.Core.Entity;

namespace Prisarix.Utilities;

/// <summary>
/// 個人情報
/// </summary>
public class KozinInfo
{
    /// <summary>
    /// Maps a person record's generic columns. Several display and calculation fields are stored
    /// beside the raw dates and are not derived from them here.
    /// </summary>
    private readonly InfoInterface info;

    public KozinInfo(InfoInterface infoKozin)
    {
        info = infoKozin;
    }

    /// <summary>
    /// 日付
    /// </summary>
    public DateTime? 日付
    {
        // All three date setters store only the calendar date through the time-zone helper, and
        // null clears the value.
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
    /// 生年月日（西暦）
    /// </summary>
    public DateTime? z_西暦_生年月日
    {
        get => info.Date2;
        set
        {
            if (value == null)
            {
                info.Date2 = value;
                return;
            }

            var dValue = (DateTime)value;
            info.Date2 = DateTimeUtils.GetDateTimeWithAdjustTimeZone(dValue.Year, dValue.Month, dValue.Day);
        }
    }

    /// <summary>
    /// 没年月日（西暦）
    /// </summary>
    public DateTime? z_西暦_没年月日
    {
        get => info.Date3;
        set
        {
            if (value == null)
            {
                info.Date3 = value;
                return;
            }

            var dValue = (DateTime)value;
            info.Date3 = DateTimeUtils.GetDateTimeWithAdjustTimeZone(dValue.Year, dValue.Month, dValue.Day);
        }
    }

    /// <summary>
    /// 不詳没_年
    /// </summary>
    public bool Is不詳没_年
    {
        // When the year, month or day of death is unknown, these flags mark it. The dates
        // themselves are left as they are.
        get => info.Check1;
        set => info.Check1 = value;
    }

    /// <summary>
    /// 不詳没_月
    /// </summary>
    public bool Is不詳没_月
    {
        get => info.Check2;
        set => info.Check2 = value;
    }

    /// <summary>
    /// 不詳没_日
    /// </summary>
    public bool Is不詳没_日
    {
        get => info.Check3;
        set => info.Check3 = value;
    }

    /// <summary>
    ///（備）享年ユーザフラグ
    /// </summary>
    public bool z_IsDiff享年
    {
        get => info.Check4;
        set => info.Check4 = value;
    }

    /// <summary>
    ///  死亡時満年齢ユーザフラグ
    /// </summary>
    public bool z_IsDiff没時満年齢
    {
        get => info.Check5;
        set => info.Check5 = value;
    }

    /// <summary>
    /// 南朝元号_生
    /// </summary>
    public bool Is南朝元号_生
    {
        get => info.Check6;
        set => info.Check6 = value;
    }

    /// <summary>
    /// 南朝元号_没
    /// </summary>
    public bool Is南朝元号_没
    {
        get => info.Check7;
        set => info.Check7 = value;
    }

    /// <summary>
    /// （備）年忌計算により再構成されたフラグ
    /// </summary>
    public bool z_IsCalculated_年忌
    {
        get => info.Check8;
        set => info.Check8 = value;
    }

    /// <summary>
    /// （備）中陰日付計算により再構成されたフラグ
    /// </summary>
    public bool z_IsCalculated_中陰
    {
        get => info.Check9;
        set => info.Check9 = value;
    }

    /// <summary>
    /// 和暦_生_年
    /// </summary>
    public int? 和暦_生_年
    {
        // The Japanese-calendar month is a string in Text31, while the year and day are ints. Int7
        // is not used by this wrapper.
        get => info.Int1;
        set => info.Int1 = value;
    }

    /// <summary>
    /// 和暦_生_日
    /// </summary>
    public int? 和暦_生_日
    {
        get => info.Int2;
        set => info.Int2 = value;
    }

    /// <summary>
    /// 西暦_生年月日_年
    /// </summary>
    public int? 西暦_生_年
    {
        get => info.Int3;
        set => info.Int3 = value;
    }

    /// <summary>
    /// 西暦_生年月日_月
    /// </summary>
    public int? 西暦_生_月
    {
        get => info.Int4;
        set => info.Int4 = value;
    }

    /// <summary>
    /// 西暦_生年月日_日
    /// </summary>
    public int? 西暦_生_日
    {
        get => info.Int5;
        set => info.Int5 = value;
    }

    /// <summary>
    /// 和暦_没_年
    /// </summary>
    public int? 和暦_没_年
    {
        // The death date parts skip Int7 and go from Int6 straight to Int8.
        get => info.Int6;
        set => info.Int6 = value;
    }

    /// <summary>
    /// 和暦_没_日
    /// </summary>
    public int? 和暦_没_日
    {
        get => info.Int8;
        set => info.Int8 = value;
    }

    /// <summary>
    /// 西暦_没年月日_年
    /// </summary>
    public int? 西暦_没_年
    {
        get => info.Int9;
        set => info.Int9 = value;
    }

    /// <summary>
    /// 西暦_没年月日_月
    /// </summary>
    public int? 西暦_没_月
    {
        get => info.Int10;
        set => info.Int10 = value;
    }

    /// <summary>
    /// 西暦_没年月日_日
    /// </summary>
    public int? 西暦_没_日
    {
        get => info.Int11;
        set => info.Int11 = value;
    }

    /// <summary>
    /// 没後年_和暦基準_数え
    /// </summary>
    public int? 没後年_和暦基準_数え
    {
        get => info.Int12;
        set => info.Int12 = value;
    }

    /// <summary>
    /// 没後年_西暦基準_数え
    /// </summary>
    public int? 没後年_西暦基準_数え
    {
        get => info.Int13;
        set => info.Int13 = value;
    }

    /// <summary>
    /// 没後年_数え
    /// </summary>
    public int? 没後年_数え
    {
        get => info.Int14;
        set => info.Int14 = value;
    }

    /// <summary>
    /// 享年_自動
    /// </summary>
    public decimal? 享年_自動
    {
        // The automatic, user and final ages sit in separate decimal columns. Which one is used is
        // decided by the z_IsDiff flags elsewhere.
        get => info.Num10;
        set => info.Num10 = value;
    }

    /// <summary>
    /// 没時満年齢_自動
    /// </summary>
    public decimal? 没時_満年齢_自動
    {
        get => info.Num11;
        set => info.Num11 = value;
    }

    /// <summary>
    /// 享年_ユーザ
    /// </summary>
    public decimal? 享年_ユーザ
    {
        get => info.Num12;
        set => info.Num12 = value;
    }

    /// <summary>
    /// 没時満年齢_ユーザ
    /// </summary>
    public decimal? 没時_満年齢_ユーザ
    {
        get => info.Num13;
        set => info.Num13 = value;
    }

    /// <summary>
    /// 享年
    /// </summary>
    public decimal? 享年
    {
        get => info.Num14;
        set => info.Num14 = value;
    }

    /// <summary>
    /// 没時満年齢
    /// </summary>
    public decimal? 没時_満年齢
    {
        get => info.Num15;
        set => info.Num15 = value;
    }

    /// <summary>
    /// 年齢
    /// </summary>
    public int? 年齢
    {
        get => info.Int19;
        set => info.Int19 = value;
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
    /// 名前
    /// </summary>
    public string 名称
    {
        // 名称 and 個人No both map to Text1. Setting either one changes the other.
        get => info.Text1;
        set => info.Text1 = value;
    }

    /// <summary>
    /// 個人No
    /// </summary>
    public string 個人No
    {
        // This shares Text1 with 名称.
        get => info.Text1;
        set => info.Text1 = value;
    }

    /// <summary>
    /// 続柄
    /// </summary>
    public string 続柄
    {
        get => info.Text2;
        set => info.Text2 = value;
    }

    /// <summary>
    /// 職業
    /// </summary>
    public string 職業
    {
        get => info.Text3;
        set => info.Text3 = value;
    }

    /// <summary>
    /// （テキストボックス４）
    /// </summary>
    public string テキスト4
    {
        get => info.Text4;
        set => info.Text4 = value;
    }

    /// <summary>
    /// 姓
    /// </summary>
    public string 姓
    {
        get => info.Text5;
        set => info.Text5 = value;
    }

    /// <summary>
    /// 名
    /// </summary>
    public string 名
    {
        get => info.Text6;
        set => info.Text6 = value;
    }

    /// <summary>
    /// 姓フリガナ
    /// </summary>
    public string 姓フリガナ
    {
        get => info.Text7;
        set => info.Text7 = value;
    }

    /// <summary>
    /// 名フリガナ
    /// </summary>
    public string 名フリガナ
    {
        get => info.Text8;
        set => info.Text8 = value;
    }

    /// <summary>
    /// 個人TEL1
    /// </summary>
    public string 個人TEL1
    {
        get => info.Text9;
        set => info.Text9 = value;
    }

    /// <summary>
    /// 個人携帯電話
    /// </summary>
    public string 個人携帯電話
    {
        get => info.Text10;
        set => info.Text10 = value;
    }

    /// <summary>
    /// 個人Email
    /// </summary>
    public string 個人Email
    {
        get => info.Text11;
        set => info.Text11 = value;
    }

    /// <summary>
    /// 個人URL
    /// </summary>
    public string 個人URL
    {
        get => info.Text12;
        set => info.Text12 = value;
    }

    /// <summary>
    /// 備考1
    /// </summary>
    public string 備考1
    {
        get => info.Text13;
        set => info.Text13 = value;
    }

    /// <summary>
    /// 備考2
    /// </summary>
    public string 備考2
    {
        get => info.Text14;
        set => info.Text14 = value;
    }

    /// <summary>
    /// 備考3
    /// </summary>
    public string 備考3
    {
        get => info.Text15;
        set => info.Text15 = value;
    }

    /// <summary>
    /// 備考4
    /// </summary>
    public string 備考4
    {
        get => info.Text16;
        set => info.Text16 = value;
    }

    /// <summary>
    /// 戒名法名
    /// </summary>
    public string 戒名法名
    {
        get => info.Text17;
        set => info.Text17 = value;
    }

    /// <summary>
    /// 戒名法名ヨミ
    /// </summary>
    public string 戒名法名ヨミ
    {
        get => info.Text18;
        set => info.Text18 = value;
    }

    /// <summary>
    /// 施主
    /// </summary>
    public string 施主
    {
        get => info.Text20;
        set => info.Text20 = value;
    }

    /// <summary>
    /// 年号_生
    /// </summary>
    public string 和暦_生_元号
    {
        get => info.Text30;
        set => info.Text30 = value;
    }

    /// <summary>
    /// 和暦_生_月
    /// </summary>
    public string 和暦_生_月
    {
        get => info.Text31;
        set => info.Text31 = value;
    }

    /// <summary>
    /// 和暦_生年月日_表示用
    /// </summary>
    public string 和暦_生年月日_表示用
    {
        get => info.Text32;
        set => info.Text32 = value;
    }

    /// <summary>
    /// 和暦_没_元号
    /// </summary>
    public string 和暦_没_元号
    {
        get => info.Text33;
        set => info.Text33 = value;
    }

    /// <summary>
    /// 和暦_没_月
    /// </summary>
    public string 和暦_没_月
    {
        get => info.Text34;
        set => info.Text34 = value;
    }

    /// <summary>
    /// 和暦_没年月日_表示用
    /// </summary>
    public string 和暦_没年月日_表示用
    {
        get => info.Text35;
        set => info.Text35 = value;
    }

    /// <summary>
    /// （※）没年月日_表示用
    /// </summary>
    public string z_西暦_没_表示用
    {
        get => info.Text36;
        set => info.Text36 = value;
    }

    /// <summary>
    /// （※）生年月日_表示用
    /// </summary>
    public string z_西暦_生_表示用
    {
        get => info.Text37;
        set => info.Text37 = value;
    }

    /// <summary>
    /// 計算時没年月日
    /// </summary>
    public string z_計算時没年月日
    {
        get => info.Text38;
        set => info.Text38 = value;
    }

    /// <summary>
    /// 和暦生年つめ
    /// </summary>
    public decimal? z_生_元旦時点の西暦年
    {
        // Despite the summary, this holds a decimal year in Num1.
        get => info.Num1;
        set => info.Num1 = value;
    }

    /// <summary>
    /// 和暦没年つめ
    /// </summary>
    public decimal? z_没_元旦時点の西暦年
    {
        get => info.Num2;
        set => info.Num2 = value;
    }

    /// <summary>
    /// 回忌計算方法
    /// </summary>
    public decimal? z_計算方法
    {
        get => info.Num3;
        set => info.Num3 = value;
    }

    /// <summary>
    /// 回忌算出基準年
    /// </summary>
    public decimal? z_回忌算出基準年
    {
        get => info.Num4;
        set => info.Num4 = value;
    }

    /// <summary>
    /// 年忌計算方法
    /// </summary>
    public string 年忌計算方法
    {
        // The calculation method is held twice: as a decimal in Num3 and as text in Text81.
        get => info.Text81;
        set => info.Text81 = value;
    }
}
