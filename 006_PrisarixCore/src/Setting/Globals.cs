using Prisarix.Core.Entity;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using System.Windows.Media;

namespace Prisarix.Core.Setting;

/// <summary>
/// Values shared by the whole program. The Main classes copy their settings here when they load
/// (GeneralMain, PeriodMain, TableMain); the start-up and the screens set the flags.
/// </summary>
public static class Globals
{
    public static string ApplicationTitle { get; set; } = "Prisarix";

    /// <summary>
    /// Options for every JSON value that the program stores: settings, jsonb columns and CSV cells.
    /// Japanese text is written as it is, not escaped; NaN (automatic sizing) is written and read.
    /// </summary>
    public static JsonSerializerOptions JsonOptions { get; } = new()
    {
        Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
    };

    /// <summary>
    /// Safe mode: scripts are neither compiled nor run.
    /// </summary>
    public static bool IsSafeMode { get; set; }

    /// <summary>
    /// Turned off for a while by an import that runs without scripts.
    /// </summary>
    public static bool IsUseScript { get; set; } = true;

    /// <summary>
    /// True while a new database is being seeded, when no account is logged in yet.
    /// </summary>
    public static bool IsCreatingDatabase { get; set; }

    public static bool IsMainViewHidden { get; set; }

    public static bool IsDisplayedBackupMessage { get; set; }

    public static bool IsFirstTimeWindowLoad { get; set; } = true;

    /// <summary>
    /// Texts longer than this are cut for the short form, and the ellipsis is added.
    /// </summary>
    public static int TextShortMaxLength { get; set; } = 100;

    public static string TextShortEllipses { get; set; } = "…";

    public static string ForegroundDefaultColor { get; set; } = "#FF000000";

    /// <summary>
    /// Copied from GeneralSetting by GeneralMain.
    /// </summary>
    public static string? SelectButtonTodayColor { get; set; }

    /// <summary>
    /// Copied from PeriodSetting by PeriodMain.
    /// </summary>
    public static PeriodTypes PeriodType { get; set; }

    public static int PeriodMonth { get; set; } = 1;

    public static int PeriodDay { get; set; } = 1;

    public static Dictionary<int, int> BusinessYearMonthDict { get; set; } = new();

    /// <summary>
    /// Tables by id, set by TableMain.
    /// </summary>
    public static Dictionary<int, Table> TableDict { get; set; } = new();

    private static TotalProperty? _defaultTextBlockProperty;

    public static TotalProperty DefaultTextBlockProperty => _defaultTextBlockProperty ??= new TotalProperty();

    private static TotalProperty? _defaultTextBoxProperty;

    public static TotalProperty DefaultTextBoxProperty => _defaultTextBoxProperty ??= new TotalProperty();

    /// <summary>
    /// A frozen brush for a colour text such as "#FF000000"; no brush for a null or empty text
    /// (no colour set).
    /// </summary>
    public static SolidColorBrush GetSolidColorBrush(string colorString)
    {
        if (string.IsNullOrEmpty(colorString)) return null;
        var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(colorString));
        brush.Freeze();
        return brush;
    }
}
