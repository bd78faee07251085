/*
 * Presents one 中陰 record from a generic InfoInterface row, covering the automatic date, the 逮夜
 * date and the user-entered date. Many mappings match NenkiInfo's, such as Text2 for the name,
 * Text14 and Int7 to Int9 for the user date, Date1 for the fixed date and Int20 for order. The
 * date setters keep only year, month and day. The year, month, day and weekday of the two
 * automatic dates are computed from the stored dates on each read rather than kept in columns.
 */
using System.Globalization;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;

public class TyuuinInfo
{
    private readonly InfoInterface info;

    public TyuuinInfo(InfoInterface infoTyuuin)
    {
        info = infoTyuuin;
    }


    public string 名称
    {
        get => info.Text2;
        set => info.Text2 = value;
    }

    public string 和暦_日付
    {
        get => info.Text18;
        set => info.Text18 = value;
    }

    public string 日付_表示用
    {
        get => info.Text20;
        set => info.Text20 = value;
    }
    /// <summary>
    /// The time of day is kept here because the date setters pass only year, month and day onward.
    /// </summary>
    public TimeSpan? 時刻
    {
        get => info.Time1;
        set => info.Time1 = value;
    }

    public string メモ
    {
        get => info.Text3;
        set => info.Text3 = value;
    }

    /// <summary>
    /// Check1 and Check10 (逮夜_ユーザ) are two separate 逮夜 flags; setting one leaves the other as it
    /// is.
    /// </summary>
    public bool Is逮夜利用
    {
        get => info.Check1;
        set => info.Check1 = value;
    }
    public string 日付タイプ
    {
        get => info.Text50;
        set => info.Text50 = value;
    }

    #region "中陰日付（自動）"

    /// <summary>
    /// 中陰日付（自動）
    /// </summary>
    public DateTime? 中陰日付_自動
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
    /// 中陰日付（自動）和暦部分
    /// </summary>
    public string 中陰日付_和暦_自動
    {
        get => info.Text10;
        set => info.Text10 = value;
    }

    /// <summary>
    /// 中陰日付（自動）の年
    /// </summary>
    public int? 中陰日付_自動_年
    {
        // Read-only and derived from Date2 on each access, so it is null whenever the date is null
        // and cannot disagree with it.
        get => 中陰日付_自動?.Year;
    }

    /// <summary>
    /// 中陰日付（自動）の月
    /// </summary>
    public int? 中陰日付_自動_月
    {
        get => 中陰日付_自動?.Month;
    }

    /// <summary>
    /// 中陰日付（自動）の日
    /// </summary>
    public int? 中陰日付_自動_日
    {
        get => 中陰日付_自動?.Day;
    }

    /// <summary>
    /// 中陰日付（自動）の曜日
    /// </summary>
    public string 中陰日付_自動_曜日
    {
        get
        {
            // An absent date gives an empty string rather than null.
            if (中陰日付_自動 == null)
            {
                return "";
            }

            // A new ja-JP culture is built on every read; the Japanese calendar it carries does
            // not affect the weekday, which comes only from DayOfWeek of the stored date.
            DateTimeFormatInfo dfi = new CultureInfo("ja-JP")
            {
                DateTimeFormat =
                {
                    Calendar = new JapaneseCalendar()
                }
            }.DateTimeFormat;

            // For ja-JP the shortest day name is a single character, so a Monday date yields "月".
            return dfi.GetShortestDayName(((DateTime)中陰日付_自動).DayOfWeek);
        }
    }
    #endregion

    #region "逮夜日付（自動）"

    /// <summary>
    /// 逮夜日付（自動）
    /// </summary>
    public DateTime? 逮夜日付_自動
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
    /// 逮夜日付（自動）和暦部分
    /// </summary>
    public string 逮夜日付_和暦_自動
    {
        get => info.Text12;
        set => info.Text12 = value;
    }

    /// <summary>
    /// 逮夜日付（自動）の年
    /// </summary>
    public int? 逮夜_自動_年
    {
        // Derived from Date3 the same way the 中陰 parts are derived from Date2.
        get => 逮夜日付_自動?.Year;
    }

    /// <summary>
    /// 逮夜日付（自動）の月
    /// </summary>
    public int? 逮夜_自動_月
    {
        get => 逮夜日付_自動?.Month;
    }

    /// <summary>
    /// 逮夜日付（自動）の日
    /// </summary>
    public int? 逮夜_自動_日
    {
        get => 逮夜日付_自動?.Day;
    }

    /// <summary>
    /// 逮夜日付（自動）の曜日
    /// </summary>
    public string 逮夜_自動_曜日
    {
        get
        {
            if (逮夜日付_自動 == null)
            {
                return "";
            }

            DateTimeFormatInfo dfi = new CultureInfo("ja-JP")
            {
                DateTimeFormat =
                {
                    Calendar = new JapaneseCalendar()
                }
            }.DateTimeFormat;

            return dfi.GetShortestDayName(((DateTime)逮夜日付_自動).DayOfWeek);
        }
    }
    #endregion

    #region "中陰日付（ユーザ指定）"

    /// <summary>
    /// 中陰日付（ユーザ指定）
    /// </summary>
    public string 日付_和暦_ユーザ
    {
        get => info.Text14;
        set => info.Text14 = value;
    }

    /// <summary>
    /// 中陰日付（ユーザ指定）の年
    /// </summary>
    public int? 年_ユーザ
    {
        get => info.Int7;
        set => info.Int7 = value;
    }

    /// <summary>
    /// 中陰日付（ユーザ指定）の月
    /// </summary>
    public int? 月_ユーザ
    {
        get => info.Int8;
        set => info.Int8 = value;
    }

    /// <summary>
    /// 中陰日付（ユーザ指定）の日
    /// </summary>
    public int? 日_ユーザ
    {
        get => info.Int9;
        set => info.Int9 = value;
    }
    /// <summary>
    /// 中陰日付（ユーザ指定）の曜日
    /// </summary>
    public string 曜日_ユーザ
    {
        get => info.Text15;
        set => info.Text15 = value;
    }

    /// <summary>
    /// 逮夜日付利用
    /// </summary>
    public bool 逮夜_ユーザ
    {
        get => info.Check10;
        set => info.Check10 = value;
    }

    #endregion
    /// <summary>
    /// Text51 holds the type, the same column NenkiInfo uses for its 年忌タイプ.
    /// </summary>
    public string 中陰タイプ
    {
        get => info.Text51;
        set => info.Text51 = value;
    }

    /// <summary>
    /// 中陰日付（確定）
    /// </summary>
    public DateTime? 日付_確定
    {
        // Returns the stored value as is; the setter below normalizes non-null values like the
        // other date setters.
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

    public int? 順番
    {
        get => info.Int20;
        set => info.Int20 = value;
    }
    /// <summary>
    /// Check11, the same flag column NenkiInfo exposes as z_IsDiff.
    /// </summary>
    public bool z_IsDiff
    {
        get => info.Check11;
        set => info.Check11 = value;
    }
}
