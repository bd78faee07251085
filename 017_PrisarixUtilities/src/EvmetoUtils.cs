/*
 * Converts dates between Japanese era notation (era name, era year, a month that may carry a
 * leading 閏 for a leap month, and a day) and Gregorian dates, and uses those conversions to fill
 * automatic dates on the records in an InfoB's Base.Fs and Base.Gs and the age fields of a
 * KozinInfo. Dates from Meiji 6 onward go through .NET's JapaneseCalendar, while earlier dates are
 * looked up in two CSV tables embedded in the assembly and cached in static collections on first
 * use. Many entry points first resolve IAccountMain from the container and return without doing
 * anything unless the logged-in role has Input permission. Methods marked Conditional("EVMETO") do
 * the computing and writing; calls to them are kept only where that symbol is defined, and the two
 * that build the Fs and Gs records persist through EntityUtils.ModifyEntities followed by
 * SaveChanges.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Evmeto.Resource;
using Prisarix.Utility;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace Prisarix.Utilities;

public class EvmetoUtils
{
    /// <summary>
    /// Cache of the era-year table, keyed by era name joined to era year (the key
    /// GetYearCalcFromEraEraCorr builds, such as "明治3") and holding that era year's CalcYear. It is
    /// shared by every caller and filled once through EraCalcYearItems.
    /// </summary>
    private static readonly Dictionary<string, int> eraCalcYearItems = [];
    private static Dictionary<string, int> EraCalcYearItems
    {
        get
        {
            // An empty dictionary doubles as the "not loaded yet" flag, so an embedded CSV with no
            // data rows would be read again on every access.
            if (eraCalcYearItems.Count == 0)
            {
                var csvConfiguration = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    HasHeaderRecord = true,
                };
                var resourceName = "Prisarix.Evmeto.Resource.Files.EraCalcYear.csv";
                // GetManifestResourceStream returns null when no resource has this name, and the
                // StreamReader constructor then throws ArgumentNullException, so the resource name
                // must match the embedded file exactly.
                using var stream = typeof(ReferenceOnly).Assembly.GetManifestResourceStream(resourceName);
                using var reader = new StreamReader(stream);
                using var csv = new CsvHelper.CsvReader(reader, csvConfiguration);
                foreach (var record in csv.GetRecords<EraCalcYearItem>())
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so every Era
                    // value in the CSV must be unique or the first access fails partway through
                    // loading.
                    eraCalcYearItems.Add(record.Era, record.CalcYear);
                }
            }
            return eraCalcYearItems;
        }
    }

    /// <summary>
    /// Every row of the embedded Japanese-to-Gregorian day table, kept in file order. Lookups
    /// elsewhere use FirstOrDefault, so when several rows match a query the row that comes first in
    /// the CSV wins.
    /// </summary>
    private static readonly List<WarekiItem> warekiItems = [];
    public static List<WarekiItem> WarekiItems
    {
        get
        {
            // Same lazy pattern as EraCalcYearItems: an empty list means not loaded, and the whole
            // CSV is appended on the first read.
            if (warekiItems.Count == 0)
            {
                var resourceName = "Prisarix.Evmeto.Resource.Files.Wareki.csv";
                using var stream = typeof(ReferenceOnly).Assembly.GetManifestResourceStream(resourceName);

                var csvConfiguration = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    HasHeaderRecord = true,
                };

                using var reader = new StreamReader(stream);
                using var csv = new CsvHelper.CsvReader(reader, csvConfiguration);
                foreach (var record in csv.GetRecords<WarekiItem>())
                {
                    warekiItems.Add(record);
                }
            }
            return warekiItems;
        }
    }

    /// <summary>
    /// Resolved once, when the class is first touched, so the container must already be set up
    /// before any member of EvmetoUtils is used.
    /// </summary>
    private static readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// Prompts, saves the current screen, warns about manually edited records and about an
    /// incomplete death date, then reloads the screen. Any exception is shown in an error dialog
    /// instead of being rethrown, and the finally block clears the wait cursor on every exit,
    /// including the early returns that happen before the cursor was set.
    /// </summary>
    public static void AddTyuuinInfo(PrisarixEntities context, ICombinationMain combinationMain, InfoInterface infoB)
    {
        try
        {
            var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
            if (!accountMain.LoginAccount.Role.Securables.Input)
            {
                return;
            }

            var window = WindowsUtils.GetWindow(combinationMain.GetWindowGuid());

            var result = MessageEx.ShowQuestionOKCancelDialog("中陰逮夜表を作成しますか？", window);
            if (result is not MessageBoxResult.OK)
            {
                return;
            }

            // The wait cursor is set only after the confirmation dialog, so the user does not see
            // it while answering.
            Mouse.OverrideCursor = Cursors.Wait;

            // Saving before opening a fresh context lets that context read the state the user has
            // just saved, not the copy still tracked by the screen.
            combinationMain.Save();
            using var newContext = new PrisarixEntities();

            // Find gives null when no row has this Id; the next line would then throw, and the
            // catch block shows that as an error dialog.
            var newInfoB = newContext.InfoBs.Find(infoB.Id);

            // The collection is materialised with ToList and the Check11 flags are counted in
            // memory; a count above zero only warns and does not stop the process.
            var modifieds = newInfoB.Base.Fs.ToList().Where(x => x.Check11).Count();
            if (modifieds > 0)
            {
                MessageEx.ShowWarningDialog($"{modifieds}件の中陰記録の日付は手動で変更されており、" +
                    $"自動で計算した日付と異なります。\r\n" +
                    "計算上の日付と異なる日付は自動で更新されないため、必要なら「中陰日付に戻す」「逮夜日付に戻す」で修正して下さい。", window);
            };
            var kozin = new KozinInfo(newInfoB);
            // Any missing part of either the Japanese or the Gregorian death date triggers the
            // question; the message interpolates the parts as they are, so a missing year or day
            // shows as blank text.
            if (string.IsNullOrEmpty(kozin.和暦_没_元号)
                || !kozin.和暦_没_年.HasValue
                || string.IsNullOrEmpty(kozin.和暦_没_月)
                || !kozin.和暦_没_日.HasValue
                || !kozin.西暦_没_年.HasValue
                || !kozin.西暦_没_月.HasValue
                || !kozin.西暦_没_日.HasValue
            )
            {
                var ret = MessageEx.ShowQuestionYesNoDialog($"{kozin.和暦_没_元号}{kozin.和暦_没_年}年{kozin.和暦_没_月}月{kozin.和暦_没_日}日から、自動的に日付を算出できません。\r\n" +
                    "自動で計算した日付は空になります。\r\n" +
                    "作成を継続しますか？", window);
                // Only an explicit Yes continues; No or closing the dialog returns and skips
                // ReloadAll.
                if (ret is not MessageBoxResult.Yes)
                {
                    return;
                }
            }

            combinationMain.ReloadAll();
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog(ex.Message, ex.ToString());
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// Performs the Input permission check and the same death-date completeness check as
    /// AddTyuuinInfo; every path through it returns without writing anything.
    /// </summary>
    public static void AddTyuuin(
        PrisarixEntities context,
        InfoInterface infoB
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var kozin = new KozinInfo(infoB);
        if (string.IsNullOrEmpty(kozin.和暦_没_元号)
            || !kozin.和暦_没_年.HasValue
            || string.IsNullOrEmpty(kozin.和暦_没_月)
            || !kozin.和暦_没_日.HasValue
            || !kozin.西暦_没_年.HasValue
            || !kozin.西暦_没_月.HasValue
            || !kozin.西暦_没_日.HasValue
        )
        {
            return;
        }
    }

    /// <summary>
    /// For each active type row in InfoHs, finds or creates the matching record under infoB.Base
    /// and fills its automatic date, the date one day earlier, and their Japanese forms. The
    /// calculated flag is cleared before the loop and set again only after it, so an exception
    /// partway leaves the flag false and TyuuinNenkiCalculatedStatus reports the table as needing a
    /// rebuild.
    /// </summary>
    [Conditional("EVMETO")]
    private static void SubAddTyuuinInfo(
        PrisarixEntities context,
        InfoInterface infoB,
        KozinInfo kozin
    )
    {
        var gregorianBotugonen = kozin.z_西暦_没年月日;
        var wareki没元号 = kozin.和暦_没_元号;
        var wareki没年 = kozin.和暦_没_年;
        var wareki没月 = kozin.和暦_没_月;
        var wareki没日 = kozin.和暦_没_日;
        var is南朝元号没 = kozin.Is南朝元号_没;
        //中陰タイプ
        var infoHs = (from x in context.InfoHs
                      where x.Check1
                      orderby x.Int20
                      select x).ToList();
        // First throws InvalidOperationException when no table of type InfoTypes.H is registered,
        // which stops the whole run before any record is touched.
        var table = _tableMain.TableOrderedList.Where(x => x.InfoType == InfoTypes.H).First();
        kozin.z_IsCalculated_中陰 = false;
        // Existing records are loaded once here; records created inside the loop are not added to
        // this list, so matching below only sees records that existed before the run.
        var tyuuinsExist = infoB.Base.Fs.ToList();
        foreach (var infoH in infoHs)
        {
            var tyuuinType = new TyuuinType(infoH);
            TyuuinInfo tyuuin;
            // Existing records are matched by Text51 against the type name; when several share a
            // name only the first is updated, and a type with no match gets a new record.
            var tyuuinExist = tyuuinsExist
                .Where(x => x.Text51 == tyuuinType.中陰タイプ名)
                .FirstOrDefault();
            if (tyuuinExist is not null)
            {
                tyuuin = new TyuuinInfo(tyuuinExist);
            }
            else
            {
                // The new record is added to the context without saving, linked to the same Base
                // through BaseMany, and persisted by the single SaveChanges after the loop.
                var data = new EntityAddRemove(context).AddAndWithoutSave(table, table.InfoType);
                data.BaseMany = infoB.Base;
                data.Base.Table = table;
                tyuuin = new TyuuinInfo(data);
            }
            // The difference flag is read before any automatic value is overwritten, because it
            // decides below whether the usage flag may be reset.
            var IsDiff = tyuuin.z_IsDiff;
            // With no Gregorian death date both automatic values are cleared; Is逮夜利用 is reset only
            // when the user values did not differ from the automatic ones, so manual edits keep
            // their setting.
            if (gregorianBotugonen is null)
            {
                tyuuin.中陰日付_自動 = gregorianBotugonen;
                tyuuin.中陰日付_和暦_自動 = null;

                if (!IsDiff)
                {
                    tyuuin.Is逮夜利用 = false;
                }
            }
            else if (tyuuinType.計算日数 is null)
            {
                // A type without a day count takes its date from GetShogakkiofWarekiandGregorian;
                // the .Value calls throw InvalidOperationException when the Japanese death year or
                // day is null, so both must be present on this path.
                var (result, warekiGuess) =
                    GetShogakkiofWarekiandGregorian(wareki没元号, wareki没年.Value, wareki没月, wareki没日.Value, is南朝元号没);

                tyuuin.中陰日付_自動 = warekiGuess.ToDateTime(new TimeOnly(0, 0));
                tyuuin.中陰日付_和暦_自動 = result;
            }
            else
            {
                // Adds the type's day count to the Gregorian death date, for example a death on 10
                // March 2020 with 計算日数 6 gives 16 March 2020, and derives the Japanese form from
                // the result.
                tyuuin.中陰日付_自動 = gregorianBotugonen?.AddDays(tyuuinType.計算日数.Value);
                tyuuin.中陰日付_和暦_自動 = GetWarekiDateFromGregorianDate(tyuuin.中陰日付_自動, is南朝元号没);
            }
            // The second automatic date is always one day before the first (16 March gives 15
            // March); when the first is null it stays null and its Japanese form becomes an empty
            // string.
            tyuuin.逮夜日付_自動 = tyuuin.中陰日付_自動?.AddDays(-1);
            tyuuin.逮夜日付_和暦_自動 = GetWarekiDateFromGregorianDate(tyuuin.逮夜日付_自動, is南朝元号没);

            tyuuin.名称 = tyuuinType.名称;
            tyuuin.中陰タイプ = tyuuinType.中陰タイプ名;
            tyuuin.順番 = tyuuinType.順番;
        }

        kozin.z_IsCalculated_中陰 = true;
        // Marks the modified entities and saves both the updated and the newly created records in
        // one SaveChanges call on the caller's context.
        EntityUtils.ModifyEntities(context);
        context.SaveChanges();
    }

    /// <summary>
    /// Returns an empty string for null input or for a pre-1873 date that has no row in the day
    /// table. From 1 January 1873 on, .NET's JapaneseCalendar formats the date, for example 16
    /// March 2020 becomes 令和2年3月16日.
    /// </summary>
    public static string GetWarekiDateFromGregorianDate(DateTime? dateTime, bool isSouthPriority)
    {
        if (dateTime is null)
        {
            return "";
        }
        var _date = dateTime.Value;
        if (_date >= new DateTime(1873, 1, 1))
        {
            var ci = new CultureInfo("ja-JP");
            ci.DateTimeFormat.Calendar = new JapaneseCalendar();
            return _date.ToString("ggy年M月d日", ci);
        }

        // The date is turned into the integer form held in グレゴリオ暦; for example 23 October 1868
        // becomes "18681023" and then 18681023, and int.Parse runs once for each row compared.
        var findDate = _date.ToString("yyyMMdd");
        var warekiInfo = WarekiItems
            .Where(x => x.グレゴリオ暦 == int.Parse(findDate))
            .FirstOrDefault();
        if (warekiInfo is null)
        {
            return "";
        }
        return GetWarekiOnWarekiInfo(warekiInfo, isSouthPriority);
    }

    /// <summary>
    /// Picks the southern era name and year when asked to and the row has one, otherwise the
    /// ordinary era; the .Value calls throw if the chosen year column is empty. A leap month adds 閏
    /// before the month, so era X, year 3, leap month 5, day 12 gives "X3年閏5月12日".
    /// </summary>
    private static string GetWarekiOnWarekiInfo(WarekiItem wareki, bool isSouthPriority)
    {
        string eraName;
        int eraYear;
        if (isSouthPriority && !string.IsNullOrEmpty(wareki.南朝元号))
        {
            eraName = wareki.南朝元号;
            eraYear = wareki.南朝元号年.Value;
        }
        else
        {
            eraName = wareki.元号;
            eraYear = wareki.元号年.Value;
        }
        var isLeap = wareki.閏月 ? "閏" : "";
        return $"{eraName}{eraYear}年{isLeap}{wareki.月}月{wareki.日}日";
    }

    /// <summary>
    /// Saves pending changes on the given context before wrapping the record, so later reads see
    /// the saved state; failures are shown in an error dialog.
    /// </summary>
    public static void SetTyuuinDate(
        PrisarixEntities context,
        ICombinationMain combinationMain,
        InfoInterface info
    )
    {
        try
        {
            var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
            if (!accountMain.LoginAccount.Role.Securables.Input)
            {
                return;
            }
            EntityUtils.ModifyEntities(context);
            context.SaveChanges();
            var tyuuinInfo = new TyuuinInfo(info);
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog(ex.Message, ex.ToString());
        }
    }

    [Conditional("EVMETO")]
    private static void SubSetTyuuinDate(TyuuinInfo tyuuinInfo)
    {
    }

    /// <summary>
    /// Returns a Japanese date string and its Gregorian date for the month after the given death
    /// month. From Meiji 6 on, and for Meiji 5 month 12, the date is parsed with JapaneseCalendar
    /// and moved forward one calendar month, so 平成30年3月10日 gives 10 April 2018 and 平成30年4月10日.
    /// Earlier dates are resolved through the era-year and day tables, and a leading 閏 on the month
    /// is read as a leap month.
    /// </summary>
    public static (string, DateOnly) GetShogakkiofWarekiandGregorian(
        string eraName,
        int eraYear,
        string monthWareki,
        int dayWareki,
        bool isSouthPriority
    )
    {
        var (monthWarekiParsed, isLeapParsed) = GetParseWarekiMonth(monthWareki);
        if (IsAfterMeiji6(eraName, eraYear) || (eraName == "明治" && eraYear == 5 && monthWarekiParsed == "12"))
        {
            var _getDateTime = GetGregorianDateFromWarekiAfterMeiji6(eraName, eraYear, monthWarekiParsed, dayWareki);
            var isLeap = _getDateTime.Month;
            var date = DateOnly.FromDateTime(_getDateTime.AddMonths(1));
            return (GetWarekiAfterMeiji6(date), date);
        }
        using var _context = new PrisarixEntities();
        var yearCalc = GetYearCalcFromEraEraCorr(eraName, eraYear, _context);
        int? monthCheck = null;
        int? yearCalcCheck = null;
        var isLeapCheck = false;
        // Chooses the month to probe: a leap month 12 moves to month 1 of the next table year, a
        // leap month m moves to ordinary month m+1, and an ordinary month m first tries the leap
        // month m of the same year.
        if (monthWarekiParsed == "12" && isLeapParsed)
        {
            monthCheck = 1;
            yearCalcCheck = yearCalc + 1;
            isLeapCheck = false;
        }
        else if (isLeapParsed)
        {
            monthCheck = int.Parse(monthWarekiParsed) + 1;
            yearCalcCheck = yearCalc;
            isLeapCheck = false;
        }
        else if (!isLeapParsed)
        {
            monthCheck = int.Parse(monthWarekiParsed);
            yearCalcCheck = yearCalc;
            isLeapCheck = true;
        }
        // The first day of the month searched for tells whether that month exists. When it does
        // not, the else branch below moves on one month instead.
        var warekiInfo = WarekiItems
            .Where(x =>
                x.計算用年 == yearCalcCheck
                && x.月 == monthCheck
                && x.日 == 1
                && x.閏月 == isLeapCheck
                )
            .FirstOrDefault();

        var result = "";
        var warekiGuess = "";
        // A matched first day proves the probed month exists, so the requested day is looked up in
        // it; GetWarekiandGregorianonSelector falls back to the month's last day when that day
        // does not exist.
        if (warekiInfo is not null)
        {
            (result, warekiGuess) = GetWarekiandGregorianonSelector(yearCalcCheck.Value, monthCheck.Value, dayWareki, isLeapCheck, isSouthPriority);
        }
        else
        {
            // The fallback moves one more month and clears the leap flag; for example an ordinary
            // month 12 whose leap 12 is missing becomes month 1 of the following table year, and a
            // missing leap month 5 becomes ordinary month 6.
            monthCheck = (monthCheck == 12) ? 1 : monthCheck + 1;
            yearCalcCheck = (monthCheck == 1) ? yearCalcCheck + 1 : yearCalcCheck;
            isLeapCheck = false;
            (result, warekiGuess) = GetWarekiandGregorianonSelector(yearCalcCheck.Value, monthCheck.Value, dayWareki, isLeapCheck, isSouthPriority);
        }

        // The eight-digit yyyyMMdd string is split into year, month and day parts; when no row was
        // found the string is "00000000" and the DateOnly constructor throws
        // ArgumentOutOfRangeException.
        var gregorianDate = new DateOnly(int.Parse(warekiGuess.Left(4)), int.Parse(warekiGuess.Mid(5, 2)), int.Parse(warekiGuess.Right(2)));

        return (result, gregorianDate);
    }

    /// <summary>
    /// Looks up the table year for an era year by joining the name and year, such as "明治3", and
    /// throws an Exception naming that key when the table has no such entry; the context argument
    /// plays no part in the lookup.
    /// </summary>
    private static int GetYearCalcFromEraEraCorr(
        string eraName,
        int eraYear,
        PrisarixEntities context
    )
    {
        var id = eraName + eraYear.ToString();
        if (
            !EraCalcYearItems.TryGetValue(
                key: id,
                out var item
            )
        )
        {
            throw new Exception("元号西暦年対応表に、" + id + "がありませんでした。");
        }
        return item;
    }

    public static void AddNenkiInfo(
        PrisarixEntities context,
        ICombinationMain combinationMain,
        InfoInterface infoB
    )
    {
    }

    public static void AddNenkiInfoOnSelectedCalcType(
        PrisarixEntities context,
        ICombinationMain combinationMain,
        InfoInterface infoB
    )
    {
    }

    /// <summary>
    /// Returns early without reading any record when the logged-in role lacks Input permission;
    /// otherwise it counts the Gs records that have Check11 set.
    /// </summary>
    public static void AddNenki(
        PrisarixEntities context,
        InfoInterface infoB,
        string calcType
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var nenkies = infoB.Base.Gs.ToList().Where(x => x.Check11).Count();
    }

    /// <summary>
    /// Overload told apart from the public AddNenki by its ICombinationMain first parameter. It
    /// saves the screen, re-reads the record in a fresh context, warns about manually edited dates
    /// and reloads; the catch block rethrows with the original stack, and the finally block still
    /// clears the wait cursor.
    /// </summary>
    [Conditional("EVMETO")]
    private static void AddNenki(
        ICombinationMain combinationMain,
        InfoInterface infoB,
        string calcType
    )
    {
        try
        {
            var window = WindowsUtils.GetWindow(combinationMain.GetWindowGuid());

            Mouse.OverrideCursor = Cursors.Wait;

            combinationMain.Save();
            using var newContext = new PrisarixEntities();

            var newInfoB = newContext.InfoBs.Find(infoB.Id);

            // Counting on a freshly loaded entity reflects only what Save has just written, not
            // unsaved values tracked by the screen's context.
            var modifieds = newInfoB.Base.Gs.ToList().Where(x => x.Check11).Count();
            if (modifieds > 0)
            {
                MessageEx.ShowWarningDialog($"{modifieds}件の年忌記録の日付は手動で変更されており、" +
                    $"自動で計算した日付と異なります。\r\n" +
                    $"計算上の日付と異なる日付は自動で更新されないため、必要なら「元に戻す」で修正して下さい。", window);
            };

            combinationMain.ReloadAll();
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// For each active type row in InfoIs, finds or creates the matching record under infoB.Base
    /// and computes its automatic date by adding the type's 追加年数 to a base year. CalcType
    /// "Gregorian" uses the Gregorian death date, "Eclectic" uses the Japanese month and day with a
    /// table-derived year, and any other value leaves every date empty. The chosen method is stored
    /// on the person at the end, and everything is saved once.
    /// </summary>
    [Conditional("EVMETO")]
    private static void SubAddNenkiInfo(
        PrisarixEntities context,
        InfoInterface infoB,
        string CalcType
    )
    {
        var CalcTypeEclectic = 1;
        var CalcTypeGregorian = 2;

        var kozin = new KozinInfo(infoB);
        // A blank month defaults to "1" and a blank day to 1, both for the calculation and for the
        // stored 計算時没年月日 text; 閏 is stripped here only for the integer month.
        var wareki没月 = string.IsNullOrEmpty(kozin.和暦_没_月) ? "1" : kozin.和暦_没_月;
        var wareki没月Parsed = wareki没月.Replace("閏", "");
        var wareki没日 = kozin.和暦_没_日 ?? 1;
        var is南朝元号没 = kozin.Is南朝元号_没;
        // Only a death date with every part blank and no unknown flag set is rejected; a warning
        // is shown and nothing is changed or saved.
        if (string.IsNullOrEmpty(kozin.和暦_没_元号)
            && kozin.和暦_没_年 is null
            && string.IsNullOrEmpty(kozin.和暦_没_月)
            && kozin.和暦_没_日 is null
            && !kozin.Is不詳没_年
            && !kozin.Is不詳没_月
            && !kozin.Is不詳没_日
        )
        {
            MessageEx.ShowWarningDialog("没年月日が設定されていないため、作成できません。");
            return;
        }
        var nenkiTypes = (from x in context.InfoIs
                          where x.Check1
                          orderby x.Int20
                          select x).ToList();
        // First throws InvalidOperationException when no table of type InfoTypes.I is registered.
        var table = _tableMain.TableOrderedList.Where(x => x.InfoType == InfoTypes.I).First();

        // The calculated flag and method are cleared before the loop so that an exception partway
        // leaves them cleared.
        kozin.z_IsCalculated_年忌 = false;
        kozin.z_計算方法 = null;
        kozin.年忌計算方法 = "";
        var nenkisExist = infoB.Base.Gs.ToList();
        foreach (var nenkiType in nenkiTypes)
        {
            var nenkiTypeInfo = new NenkiType(nenkiType);
            NenkiInfo nenki;
            var nenkiExist = nenkisExist
                .Where(x => x.Text51 == nenkiTypeInfo.年忌タイプ名)
                .FirstOrDefault();
            if (nenkiExist is not null)
            {
                nenki = new NenkiInfo(nenkiExist);
            }
            else
            {
                var data = new EntityAddRemove(context).AddAndWithoutSave(table, table.InfoType);
                data.BaseMany = infoB.Base;
                data.Base.Table = table;
                nenki = new NenkiInfo(data);
            }

            var IsDiff = nenki.z_IsDiff;

            var isComparedGregorian = false;
            DateOnly? _gregorian没 = null;
            int? _nenkiYearCalc = null;
            int? _nenkiDay = null;
            int? _nenkiMonth = null;

            // From Meiji 6 on the Gregorian death year is always the base year, and the flag stops
            // the Eclectic branch from replacing it with the table year.
            if (IsAfterMeiji6(kozin.和暦_没_元号, kozin.和暦_没_年))
            {
                //明治以降は強制的に西暦を基準にして計算
                kozin.z_回忌算出基準年 = kozin.西暦_没_年;
                isComparedGregorian = true;
            }
            // The base year needs both an era name and a Gregorian death year; without them it is
            // cleared and the record's automatic date is emptied below.
            if (!string.IsNullOrEmpty(kozin.和暦_没_元号) && kozin.西暦_没_年 is not null)
            {
                if (CalcType == "Gregorian")
                {
                    // Only the null-ness of _gregorian没 is tested later; this placeholder value
                    // just marks that a date should be computed.
                    _gregorian没 = new DateOnly(1, 1, 1);
                    kozin.z_回忌算出基準年 = kozin.西暦_没_年;
                    _nenkiYearCalc = kozin.西暦_没_年;
                    _nenkiDay = kozin.西暦_没_日;
                    _nenkiMonth = kozin.西暦_没_月;
                }
                else if (CalcType == "Eclectic")
                {
                    if (isComparedGregorian == false)
                    {
                        // Before Meiji 6 the Eclectic base year comes from the era-year table; the
                        // .Value call throws when the Japanese death year is null, and an era year
                        // missing from the table throws from the lookup.
                        var _年忌計算用年 = GetYearCalcFromEraEraCorr(kozin.和暦_没_元号, kozin.和暦_没_年.Value, context);
                        kozin.z_回忌算出基準年 = _年忌計算用年;
                    }
                    _gregorian没 = new DateOnly(1, 1, 1);
                    _nenkiYearCalc = Decimal.ToInt32(kozin.z_回忌算出基準年.Value);
                    _nenkiDay = wareki没日;
                    // int.Parse throws FormatException if the month text holds anything but digits
                    // after 閏 is removed; a leap month 5 gives 5 here.
                    _nenkiMonth = int.Parse(wareki没月Parsed);
                }
            }
            else
            {
                _gregorian没 = null;
                kozin.z_回忌算出基準年 = null;
            }
            if (kozin.z_回忌算出基準年 is null)
            {
                _gregorian没 = null;
            }
            // Without a base year the record's automatic date, Japanese text and calculation year
            // are all cleared rather than left from an earlier run.
            if (_gregorian没 is null)
            {
                nenki.z_日付_自動 = null;
                nenki.z_和暦_日付_自動 = "";
                nenki.z_年忌計算用年 = null;
            }
            else
            {
                // A type without 追加年数 aborts the whole run with an exception, before SaveChanges,
                // so no record from this run is saved.
                if (nenkiTypeInfo.追加年数 is null)
                {
                    throw new Exception("年忌タイプの、追加年数が設定されていません");
                }
                var (result_wareki, dayWarekiFix, monthWarekiFix, nenkiYear, nenkiYearCalc) =
                    GetNenkiDateofWarekiandGregorian(
                        context,
                        kozin.和暦_没_元号,
                        kozin.和暦_没_年,
                        wareki没月,
                        wareki没日,
                        is南朝元号没,
                        nenkiTypeInfo.追加年数.Value,
                        _nenkiYearCalc.Value,
                        _nenkiMonth.Value,
                        _nenkiDay.Value
                        );

                nenki.z_日付_自動 = new DateTime(nenkiYear, monthWarekiFix, dayWarekiFix);
                var warekiDate = "";
                // An unknown month keeps the Japanese text up to and including 年, and an unknown
                // day keeps it up to 月; for example "令和5年3月10日" becomes "令和5年" or "令和5年3月".
                if (kozin.Is不詳没_月)
                {
                    warekiDate = result_wareki.Left(result_wareki.IndexOf('年') + 1);
                }
                else if (kozin.Is不詳没_日)
                {
                    warekiDate = result_wareki.Left(result_wareki.IndexOf('月') + 1);
                }
                else
                {
                    warekiDate = result_wareki;
                }
                nenki.z_和暦_日付_自動 = warekiDate;
                nenki.z_年忌計算用年 = nenkiYearCalc;
            }

            nenki.名称 = nenkiTypeInfo.名称;
            nenki.年忌タイプ = nenkiTypeInfo.年忌タイプ名;
            nenki.順番 = nenkiTypeInfo.順番;
        }
        // Records the death date the calculation used, with the month and day defaults applied,
        // such as "X3年1月1日" when month and day were blank.
        kozin.z_計算時没年月日 = $"{kozin.和暦_没_元号}{kozin.和暦_没_年}年{wareki没月}月{wareki没日}日";
        kozin.z_IsCalculated_年忌 = true;
        // Stores method 1 with its label only for "Eclectic"; every other CalcType, including
        // unknown strings, is recorded as method 2.
        if (CalcType == "Eclectic")
        {
            kozin.z_計算方法 = CalcTypeEclectic;
            kozin.年忌計算方法 = "和暦を基準";
        }
        else
        {
            kozin.z_計算方法 = CalcTypeGregorian;
            kozin.年忌計算方法 = "西暦を基準";
        }
        EntityUtils.ModifyEntities(context);
        context.SaveChanges();
    }

    /// <summary>
    /// Returns the Japanese text, day, month, year and calculation year of the date nenkiAddYear
    /// years after the base year. From 1873 onward it works on Gregorian dates; before that it
    /// counts from the era's first year in the era-year table and looks the date up in the day
    /// table.
    /// </summary>
    private static (string, int, int, int, int) GetNenkiDateofWarekiandGregorian(
        PrisarixEntities context,
        string eraName,
        int? eraYear,
        string monthWareki,
        int? dayWareki,
        bool isSouthPriority,
        int nenkiAddYear,
        int nenkiYearCalc,
        int nenkiMonth,
        int nenkiDay
    )
    {
        var (monthWarekiParsed, isLeapParsed) = GetParseWarekiMonth(monthWareki);

        if (nenkiYearCalc + nenkiAddYear >= 1873)
        {
            // DateOnly.TryParse reads the text with the current culture's date settings; an
            // impossible date such as 2021/2/29 fails here.
            var isSuccess = DateOnly.TryParse($"{nenkiYearCalc + nenkiAddYear}/{nenkiMonth}/{nenkiDay}", out var date);
            var isDateError = false;
            if (!isSuccess)
            {
                // A failed parse with day 29 or more falls back to the last day of that month.
                if (nenkiDay >= 29)
                {
                    isDateError = true;
                }
            }
            DateOnly _date;
            if (!isDateError)
            {
                //nenkiDay指定の日付指定で問題ない
                _date = date;
            }
            else
            {
                //nenkiDayは月の末日とする
                var tempDate = new DateOnly(nenkiYearCalc + nenkiAddYear, nenkiMonth, 1);
                // First of the month, plus one month, minus one day: 1 February 2021 becomes 1
                // March and then 28 February.
                tempDate = tempDate.AddMonths(1);
                _date = tempDate.AddDays(-1);
            }

            return (GetWarekiAfterMeiji6(_date), _date.Day, _date.Month, _date.Year, nenkiYearCalc + nenkiAddYear);
        }

        // Before 1873 the year comes from era year 1 in the table plus the elapsed years: a table
        // year of 1800 for year 1, era year 3 and 6 added years give 1800 + 3 + 6 - 1 = 1808. The
        // .Value calls throw when the era year or day is null.
        var yearCalc = GetYearCalcFromEraEraCorr(eraName, 1, context);
        yearCalc = yearCalc + eraYear.Value + nenkiAddYear - 1;
        // The leap flag is always false here, so a leap death month maps to the ordinary month
        // with the same number in the target year.
        var (resultWareki, guessGregorian) =
            GetWarekiandGregorianonSelector(yearCalc, int.Parse(monthWarekiParsed), dayWareki.Value, false, isSouthPriority);
        return (resultWareki, guessGregorian.Right(2).ToInt(), guessGregorian.Mid(5, 2).ToInt(), guessGregorian.Left(4).ToInt(), yearCalc);
    }

    /// <summary>
    /// Splits the automatic date into year, month, day and weekday fields. An unknown month clears
    /// month, day and weekday, and an unknown day clears day and weekday; in those cases the .Value
    /// calls are skipped, otherwise they throw when the automatic date is null.
    /// </summary>
    [Conditional("EVMETO")]
    private static void SetNenkiAutoDate(NenkiInfo nenkiInfo, bool Is不詳没_月, bool Is不詳没_日)
    {
        int? dayWarekiFix = Is不詳没_月 | Is不詳没_日 ? null : nenkiInfo.z_日付_自動.Value.Day;
        int? monthWarekiFix = Is不詳没_月 ? null : nenkiInfo.z_日付_自動.Value.Month;
        var nenkiYear = nenkiInfo.z_日付_自動?.Year;
        // "ddd" with the ja-JP culture gives the abbreviated Japanese weekday name.
        var resultDayOfWeek = Is不詳没_月 | Is不詳没_日 ? "" : nenkiInfo.z_日付_自動.Value.ToString("ddd", CultureInfo.GetCultureInfo("ja-JP"));
        nenkiInfo.日付タイプ = "";
        nenkiInfo.z_曜日_自動 = resultDayOfWeek;
        nenkiInfo.z_年_自動 = nenkiYear;
        nenkiInfo.z_月_自動 = monthWarekiFix;
        nenkiInfo.z_日_自動 = dayWarekiFix;
    }

    /// <summary>
    /// Returns early when the logged-in role lacks Input permission; failures are shown in an error
    /// dialog.
    /// </summary>
    public static void SetNenkiDate(
        ICombinationMain combinationMain,
        InfoInterface info
    )
    {
        try
        {
            var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
            if (!accountMain.LoginAccount.Role.Securables.Input)
            {
                return;
            }
            var nenkiInfo = new NenkiInfo(info);
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog(ex.Message, ex.ToString());
        }
    }

    [Conditional("EVMETO")]
    private static void SubSetNenkiDate(NenkiInfo nenkiInfo)
    {
    }

    /// <summary>
    /// Parses a modern era date such as "平成30年3月10日" into a DateTime (10 March 2018) using
    /// JapaneseCalendar and the user's ja-JP overrides; the month must already have 閏 removed, and
    /// failure throws an Exception.
    /// </summary>
    private static DateTime GetGregorianDateFromWarekiAfterMeiji6(string eraName, int eraYear, string monthWarekiParsed, int dayWareki)
    {
        var ci = new CultureInfo("ja-JP", true);
        ci.DateTimeFormat.Calendar = new JapaneseCalendar();
        var isSuccess = DateTime.TryParseExact($"{eraName}{eraYear}年{monthWarekiParsed}月{dayWareki}日", "ggyy年M月d日", ci, DateTimeStyles.AssumeLocal, out var _getDateTime);
        if (!isSuccess)
        {
            throw new Exception("和暦からグレゴリオ暦に変換できませんでした。");
        }
        return _getDateTime;
    }

    /// <summary>
    /// Returns an eight-digit yyyyMMdd string and a flag that is true only when the date matched
    /// the southern era columns and not the ordinary ones. Any blank part gives an empty string and
    /// false.
    /// </summary>
    public static (string, bool) FindGregorianDatefromWarekiDate(string eraName, int? eraYear, string monthWareki, int? dayWareki)
    {
        var result = "";
        var (monthWarekiParsed, isLeapParsed) = GetParseWarekiMonth(monthWareki);
        var IsErr = false;
        if (string.IsNullOrEmpty(eraName) || eraYear is null || string.IsNullOrEmpty(monthWareki) || dayWareki is null)
        {
            return (result, IsErr);
        }
        if (IsAfterMeiji6(eraName, eraYear.Value))
        {
            // Modern era dates go straight through JapaneseCalendar, so the flag stays false for
            // them.
            result = GetGregorianDateFromWarekiAfterMeiji6(eraName, eraYear.Value, monthWarekiParsed, dayWareki.Value).ToString("yyyyMMdd");
        }
        else
        {
            // Both the ordinary and the southern era columns are searched; the ordinary match is
            // preferred, and the second boolean tells the caller which column matched.
            var match = WarekiItems
                .Where(x =>
                    (x.元号 == eraName && x.元号年 == eraYear && x.閏月 == isLeapParsed && x.月 == int.Parse(monthWarekiParsed) && x.日 == dayWareki)
                    )
                .FirstOrDefault();
            var matchHigashi = WarekiItems
                .Where(x =>
                    x.南朝元号 == eraName && x.南朝元号年 == eraYear && x.閏月 == isLeapParsed && x.月 == int.Parse(monthWarekiParsed) && x.日 == dayWareki
                    )
                .FirstOrDefault();
            if (match is not null)
            {
                result = match.グレゴリオ暦.ToString();
            }
            else if (matchHigashi is not null)
            {
                result = matchHigashi.グレゴリオ暦.ToString();
                IsErr = true;
            }
        }
        if (result == "")
        {
            return ("", IsErr);
        }
        // Padding restores leading zeros lost in the integer column, so 8000101 becomes
        // "08000101".
        return (result.PadLeft(8, '0').Right(8), IsErr);
    }

    /// <summary>
    /// True for 大正, 昭和, 平成 and 令和 in any year and for 明治 from year 6; false for a null year, for 明治
    /// 1 to 5 and for any other era name.
    /// </summary>
    public static bool IsAfterMeiji6(string? eraName, int? eraYear)
    {
        if (eraYear is null)
        {
            return false;
        }
        if (
            eraName == "大正"
            || eraName == "昭和"
            || eraName == "平成"
            || eraName == "令和"
        )
        {
            return true;
        }
        if (eraName == "明治" && eraYear >= 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// JapaneseCalendar only covers dates from the start of the Meiji era on, so an earlier date
    /// makes the formatting throw ArgumentOutOfRangeException.
    /// </summary>
    public static string GetWarekiAfterMeiji6(DateOnly date)
    {
        var ci = new CultureInfo("ja-JP");
        ci.DateTimeFormat.Calendar = new JapaneseCalendar();
        return date.ToString("ggy年M月d日", ci);
    }

    /// <summary>
    /// Looks up the exact table date and returns its Japanese text and eight-digit Gregorian
    /// string. When the day does not exist in that month, the row flagged 月最終 for that month is
    /// used, so day 30 in a 29-day month gives day 29; when even that is missing the results are ""
    /// and "00000000".
    /// </summary>
    public static (string, string) GetWarekiandGregorianonSelector(int yearCalc, int monthWareki, int dayWareki, bool isLeapWareki, bool isSouthPriority)
    {
        var resultWareki = "";
        var resultGregorian = "";
        var warekiInfo = WarekiItems
            .Where(x =>
                (x.計算用年 == yearCalc && x.月 == monthWareki && x.日 == dayWareki && x.閏月 == isLeapWareki)
                )
            .FirstOrDefault();

        if (warekiInfo != null)
        {
            resultGregorian = warekiInfo.グレゴリオ暦.ToString();
            resultWareki = GetWarekiOnWarekiInfo(warekiInfo, isSouthPriority);
        }
        else
        {
            var warekiInfoOnFist = WarekiItems
            .Where(x =>
                (x.計算用年 == yearCalc && x.月 == monthWareki && x.閏月 == isLeapWareki && x.月最終)
                )
            .FirstOrDefault();
            if (warekiInfoOnFist is not null)
            {
                resultGregorian = warekiInfoOnFist.グレゴリオ暦.ToString();
                resultWareki = GetWarekiOnWarekiInfo(warekiInfoOnFist, isSouthPriority);
            }
        }
        resultGregorian = resultGregorian.PadLeft(8, '0').Right(8);
        return (resultWareki, resultGregorian);
    }

    /// <summary>
    /// Fills the Gregorian birth fields when tgt is "Birthday" and the death fields for any other
    /// value, including the display text and the table year. It returns the southern-era flag from
    /// FindGregorianDatefromWarekiDate, which the callers store on the person.
    /// </summary>
    public static bool SUBSetGregorianfromWareki_没年月日_生年月日(KozinInfo kozin, string tgt, string? eraName, int? eraYear, string? monthWareki, int dayWareki)
    {
        int? result_西暦年 = null;
        int? result_西暦月 = null;
        int? result_西暦日 = null;
        var (result, IsErr) = FindGregorianDatefromWarekiDate(eraName, eraYear, monthWareki, dayWareki);
        if (result != "")
        {
            result_西暦年 = int.Parse(result.Left(4));
            result_西暦月 = int.Parse(result.Mid(5, 2));
            result_西暦日 = int.Parse(result.Right(2));
        }
        if (tgt != "Birthday")
        {
            kozin.西暦_没_年 = result_西暦年;
            kozin.西暦_没_月 = result_西暦月;
            kozin.西暦_没_日 = result_西暦日;
            if (string.IsNullOrEmpty(kozin.和暦_没_元号)
                || kozin.和暦_没_年 is null
                || string.IsNullOrEmpty(kozin.和暦_没_月)
                || kozin.和暦_没_日 is null
                || string.IsNullOrEmpty(result)
            )
            {
                kozin.z_西暦_没年月日 = null;
                kozin.z_西暦_没_表示用 = "変換できません";
            }
            else
            {
                // The .Value calls hold here because a non-empty result means all three Gregorian
                // parts were parsed just above.
                kozin.z_西暦_没年月日 = new DateTime(kozin.西暦_没_年.Value, kozin.西暦_没_月.Value, kozin.西暦_没_日.Value);
                kozin.z_西暦_没_表示用 = kozin.z_西暦_没年月日.Value.ToString("yyyy/M/d (ddd)");
            }
            // The unknown flags are only ever set to true for blank parts; a value the user
            // entered later does not clear a flag here.
            kozin.Is不詳没_年 = kozin.和暦_没_年 is null ? true : kozin.Is不詳没_年;
            kozin.Is不詳没_月 = string.IsNullOrEmpty(kozin.和暦_没_月) ? true : kozin.Is不詳没_月;
            kozin.Is不詳没_日 = kozin.和暦_没_日 is null ? true : kozin.Is不詳没_日;
        }
        else
        {
            kozin.西暦_生_年 = result_西暦年;
            kozin.西暦_生_月 = result_西暦月;
            kozin.西暦_生_日 = result_西暦日;
            if (string.IsNullOrEmpty(kozin.和暦_生_元号)
                || kozin.和暦_生_年 is null
                || string.IsNullOrEmpty(kozin.和暦_生_月)
                || kozin.和暦_生_日 is null
                || string.IsNullOrEmpty(result)
            )
            {
                kozin.z_西暦_生年月日 = null;
                kozin.z_西暦_生_表示用 = "変換できません";
            }
            else
            {
                kozin.z_西暦_生年月日 = new DateTime(kozin.西暦_生_年.Value, kozin.西暦_生_月.Value, kozin.西暦_生_日.Value);
                kozin.z_西暦_生_表示用 = kozin.z_西暦_生年月日.Value.ToString("yyyy/M/d (ddd)");
            }
        }
        // From Meiji 6 on, the table year is simply the Gregorian year of the converted date;
        // earlier dates use the era-year table, which throws when the era and year are not in it.
        if (IsAfterMeiji6(eraName, eraYear))
        {
            if (tgt != "Birthday")
            {
                kozin.z_没_元旦時点の西暦年 = result == "" ? null : (Decimal)result_西暦年;
            }
            else
            {
                kozin.z_生_元旦時点の西暦年 = result == "" ? null : (Decimal)result_西暦年;
            }
        }
        else
        {
            if (tgt != "Birthday")
            {
                if (result == "" || eraYear is null)
                {
                    kozin.z_没_元旦時点の西暦年 = null;
                }
                else
                {
                    using var context = new PrisarixEntities();
                    var _西暦年基準 = GetYearCalcFromEraEraCorr(eraName, eraYear.Value, context);
                    kozin.z_没_元旦時点の西暦年 = _西暦年基準;
                }
            }
            else
            {
                if (result == "" || eraYear is null)
                {
                    kozin.z_生_元旦時点の西暦年 = null;
                }
                else
                {
                    using var context = new PrisarixEntities();
                    var _西暦年基準 = GetYearCalcFromEraEraCorr(eraName, eraYear.Value, context);
                    kozin.z_生_元旦時点の西暦年 = _西暦年基準;
                }
            }
        }
        return IsErr;
    }

    /// <summary>
    /// Keeps only digits and 閏, then accepts months 1 to 12 with an optional leading 閏; for example
    /// "閏 5月" gives "閏5", while "13" or "5閏" give an empty string.
    /// </summary>
    public static string? FilterWarekiMonth(object str)
    {
        if (str is null)
        {
            return "";
        }
        var rtn = Regex.Replace(str.ToString(), "[^0-9閏]", "");
        if (rtn is "10" or "11" or "閏1" or "12"
            or "閏2" or "閏3" or "閏4" or "閏5"
            or "閏6" or "閏7" or "閏8" or "閏9"
            or "閏10" or "閏11" or "閏12"
            or "1" or "2" or "3" or "4"
            or "5" or "6" or "7" or "8" or "9"
        )
        {
            return rtn;
        }
        return "";
    }

    /// <summary>
    /// Splits off a leading 閏 as the leap flag: "閏5" gives ("5", true) and "5" gives ("5", false).
    /// </summary>
    public static (string, bool) GetParseWarekiMonth(string monthWareki)
    {
        if (monthWareki.Left(1) == "閏")
        {
            return (monthWareki[1..], true);
        }
        return (monthWareki, false);
    }

    public static void SetGregorianAndWarekiBirthday(
        InfoInterface info
    )
    {
    }

    public static void SetGregorianAndWarekiObit(
        InfoInterface info
    )
    {
    }

    /// <summary>
    /// Clears every Gregorian birth field when all Japanese birth parts are blank; otherwise
    /// converts with month 1 and day 1 assumed for blanks and stores the southern-era flag.
    /// </summary>
    [Conditional("EVMETO")]
    public static void SUBSetGregorianof生年月日(
    InfoInterface info
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var kozin = new KozinInfo(info);
        var wareki生_元号 = kozin.和暦_生_元号;
        var wareki生_年 = kozin.和暦_生_年;
        var wareki生_月 = string.IsNullOrEmpty(kozin.和暦_生_月) ? "1" : kozin.和暦_生_月;
        var wareki生_月Parsed = wareki生_月.Replace("閏", "");
        var wareki生_日 = kozin.和暦_生_日 is null ? 1 : kozin.和暦_生_日;
        if (
            string.IsNullOrEmpty(kozin.和暦_生_元号)
            && kozin.和暦_生_年 is null
            && string.IsNullOrEmpty(kozin.和暦_生_月)
            && kozin.和暦_生_日 is null
        )
        {
            kozin.西暦_生_年 = null;
            kozin.西暦_生_月 = null;
            kozin.西暦_生_日 = null;
            kozin.z_西暦_生年月日 = null;
            kozin.z_西暦_生_表示用 = "";
            kozin.z_生_元旦時点の西暦年 = null;
            kozin.Is南朝元号_生 = false;
            return;
        }
        var isMinami = SUBSetGregorianfromWareki_没年月日_生年月日(kozin, "Birthday", wareki生_元号, wareki生_年, wareki生_月, wareki生_日.Value);
        kozin.Is南朝元号_生 = isMinami;
    }

    /// <summary>
    /// Same steps as the birth version for the death date, except that clearing also requires no
    /// unknown flag to be set.
    /// </summary>
    [Conditional("EVMETO")]
    public static void SUBSetGregorianof没年月日(
        InfoInterface info
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var kozin = new KozinInfo(info);
        var wareki没_元号 = kozin.和暦_没_元号;
        var wareki没_年 = kozin.和暦_没_年;
        var wareki没_月 = string.IsNullOrEmpty(kozin.和暦_没_月) ? "1" : kozin.和暦_没_月;
        var wareki没_月Parsed = wareki没_月.Replace("閏", "");
        var wareki没_日 = kozin.和暦_没_日 is null ? 1 : kozin.和暦_没_日;
        if (
            string.IsNullOrEmpty(kozin.和暦_没_元号)
            && kozin.和暦_没_年 is null
            && string.IsNullOrEmpty(kozin.和暦_没_月)
            && kozin.和暦_没_日 is null
            && !kozin.Is不詳没_年
            && !kozin.Is不詳没_月
            && !kozin.Is不詳没_日
        )
        {
            kozin.西暦_没_年 = null;
            kozin.西暦_没_月 = null;
            kozin.西暦_没_日 = null;
            kozin.z_西暦_没年月日 = null;
            kozin.z_西暦_没_表示用 = "";
            kozin.z_没_元旦時点の西暦年 = null;
            kozin.Is南朝元号_没 = false;
            return;
        }
        var isMinami = SUBSetGregorianfromWareki_没年月日_生年月日(kozin, "Obit", wareki没_元号, wareki没_年, wareki没_月, wareki没_日.Value);
        kozin.Is南朝元号_没 = isMinami;
    }

    [Conditional("EVMETO")]
    public static void Set和暦生年月日表示用(
        InfoInterface info
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var kozin = new KozinInfo(info);
        kozin.和暦_生年月日_表示用 = GetWarekiForDisplay(kozin.和暦_生_元号, kozin.和暦_生_年, kozin.和暦_生_月, kozin.和暦_生_日);
    }

    [Conditional("EVMETO")]
    public static void Set和暦没年月日表示用(
        InfoInterface info
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }

        var kozin = new KozinInfo(info);
        kozin.和暦_没年月日_表示用 = GetWarekiForDisplay(kozin.和暦_没_元号, kozin.和暦_没_年, kozin.和暦_没_月, kozin.和暦_没_日);
    }

    /// <summary>
    /// Joins the parts with ･: era X, year 3, month 5, day 12 gives "X3･5･12", no day gives "X3･5",
    /// and no month or day gives "X3"; a null year adds nothing.
    /// </summary>
    private static string GetWarekiForDisplay(string era, int? year, string month, int? day)
    {
        var _day = day is null ? (string.IsNullOrEmpty(month) ? "" : "･" + month) : ("･" + month + "･" + day.ToString());
        return era + year.ToString() + _day;
    }

    /// <summary>
    /// Saves pending changes on the context before wrapping the record; failures are shown in an
    /// error dialog.
    /// </summary>
    public static void SetKyoonenDate(
        PrisarixEntities context,
        InfoInterface info
    )
    {
        try
        {
            var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
            if (!accountMain.LoginAccount.Role.Securables.Input)
            {
                return;
            }
            EntityUtils.ModifyEntities(context);
            context.SaveChanges();
            var kozin = new KozinInfo(info);
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog(ex.Message, ex.ToString());
        }
    }

    public static void SetKyoonen(
        InfoInterface info
    )
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var kozin = new KozinInfo(info);
    }

    /// <summary>
    /// Computes the counted age and the age in full years at death, then lets user-entered values,
    /// when present, override the automatic ones.
    /// </summary>
    [Conditional("EVMETO")]
    public static void SubSetKyoonenDate(KozinInfo kozin)
    {
        int add = 1;

        // The counted age adds one to the difference of the two table years, so table years 1990
        // for birth and 2020 for death give 31; it is null if either year is missing.
        kozin.享年_自動 = (kozin.z_没_元旦時点の西暦年 is not null && kozin.z_生_元旦時点の西暦年 is not null)
            ? kozin.z_没_元旦時点の西暦年 - kozin.z_生_元旦時点の西暦年 + add
            : null;
        if (kozin.z_西暦_没年月日 is not null && kozin.z_西暦_生年月日 is not null)
        {
            DateTime Birthday = (DateTime)kozin.z_西暦_生年月日;
            DateTime Bday = (DateTime)kozin.z_西暦_没年月日;
            // One year is subtracted while the death date falls before the birthday in that year:
            // born 10 May 1990 and died 9 May 2020 gives 29.
            int age = Bday.Year - Birthday.Year - ((Bday.Month < Birthday.Month || (Bday.Month == Birthday.Month && Bday.Day < Birthday.Day)) ? 1 : 0);
            kozin.没時_満年齢_自動 = age;
        }
        else
        {
            kozin.没時_満年齢_自動 = null;
        }
        kozin.享年 = (kozin.享年_ユーザ is null) ? kozin.享年_自動 : kozin.享年_ユーザ;
        kozin.没時_満年齢 = (kozin.没時_満年齢_ユーザ is null) ? kozin.没時_満年齢_自動 : kozin.没時_満年齢_ユーザ;
    }

    public static int? GetBotugonenWareki(
        InfoInterface info
    )
    {
        var kozin = new KozinInfo(info);
        if (kozin.z_没_元旦時点の西暦年 == null)
        {
            return null;
        }
        // Counts the death year as year one: a table year of 2020 with the current year 2024 gives
        // 5.
        return DateTime.Now.Year - ((int)kozin.z_没_元旦時点の西暦年) + 1;
    }

    public static int? GetBotugonenGregorian(
        InfoInterface info
    )
    {
        var kozin = new KozinInfo(info);
        return (kozin.西暦_没_年 is null) ? null : DateTime.Now.Year - kozin.西暦_没_年 + 1;
    }

    /// <summary>
    /// Picks the count that matches the stored calculation method: 1 uses the table year, 2 uses
    /// the Gregorian year, and any other value, including null, gives null.
    /// </summary>
    public static int? GetBotugonen(
        InfoInterface info
    )
    {
        var CalcTypeEclectic = 1;
        var CalcTypeGregorian = 2;
        var kozin = new KozinInfo(info);
        if (kozin.z_計算方法 == CalcTypeEclectic)
        {
            return GetBotugonenWareki(info);
        }
        if (kozin.z_計算方法 == CalcTypeGregorian)
        {
            return GetBotugonenGregorian(info);
        }
        return null;
    }

    public static string GetBotugonenGregorianDescription(
        InfoInterface info
    )
    {
        var kozin = new KozinInfo(info);
        var now = DateTime.Now;

        var nowYear = now.Year;
        if (kozin.西暦_没_年 is null)
        {
            return "没年月日の和暦から、没年月日の西暦年を算出できなかったため、西暦基準では算出できませんでした。";
        }
        var sb = new StringBuilder();
        // The full years shown are the stored counted years minus one.
        sb.Append(
            string.Format("没年の{0}を1年目とし、{1}までの、年数を数えたものです。\r\n" +
            "また、西暦{2}年{3}月{4}日には、没後満{5}年となります。"
            , "西暦" + kozin.西暦_没_年.ToString() + "年", "西暦" + nowYear.ToString() + "年", nowYear, kozin.西暦_没_月, kozin.西暦_没_日, kozin.没後年_西暦基準_数え - 1));
        var tukiBlank = "";
        var hiBlank = "";
        string di;
        int hi;
        if (string.IsNullOrEmpty(kozin.和暦_没_月))
        {
            tukiBlank = "\u3000・没年月日の月が空欄のため、1月として想定します。\r\n";
            di = "1";
        }
        else
        {
            di = kozin.和暦_没_月;
        }
        if (kozin.和暦_没_日 is null)
        {
            hiBlank = "\u3000・没年月日の日が空欄のため、1日として想定します。\r\n";
            hi = 1;
        }
        else
        {
            hi = kozin.和暦_没_日.Value;
        }

        // The assumed-date lines are added only when the month or day was blank, and Trim removes
        // the trailing line break.
        if (string.IsNullOrEmpty(kozin.和暦_没_月) || kozin.和暦_没_日 is null)
        {
            sb.Append($"\r\n\u3000・想定した没年月日 : {kozin.和暦_没_元号}{kozin.和暦_没_年}年{di}月{hi}日（西暦{kozin.西暦_没_年}年{kozin.西暦_没_月}月{kozin.西暦_没_日}日）\r\n");
            sb.Append($"{tukiBlank}");
            sb.Append($"{hiBlank}");
        }
        return sb.ToString().Trim();
    }

    public static string GetBotugonenWarekiDescription(InfoInterface info)
    {
        var kozin = new KozinInfo(info);
        if (string.IsNullOrEmpty(kozin.和暦_没_元号) || kozin.和暦_没_年 is null)
        {
            return "没年月日の和暦の、元号か年が空欄のため、算出できませんでした。";
        }

        var ci = new CultureInfo("ja-JP", true);
        ci.DateTimeFormat.Calendar = new JapaneseCalendar();
        // Formats the current year in the Japanese era, such as "令和6年", to name the end of the
        // count.
        var warekiNow = DateTime.Now.ToString("ggy年", ci);
        return string.Format("没年の{0}を1年目とし、{1}までの、年数を数えたものです。\r\n" +
            "また、和暦では満○年を算出するのに、閏月をどう処理するか不明なため、考慮していません。",
            kozin.和暦_没_元号 + kozin.和暦_没_年.ToString() + "年",
            warekiNow);
    }

    /// <summary>
    /// Returns "未確認" when the record has no Base. A table is reported as needing a rebuild when its
    /// calculated flag is false and records exist for it; when neither table qualifies the result
    /// is an empty string.
    /// </summary>
    public static string? TyuuinNenkiCalculatedStatus(
        PrisarixEntities context,
        InfoInterface info
    )
    {
        if (info.Base is null)
        {
            return "未確認";
        }
        var kozin = new KozinInfo(info);
        var is年忌InfoExist = kozin.z_IsCalculated_年忌 ? false : info.Base.Gs.Any();
        var is中陰InfoExist = kozin.z_IsCalculated_中陰 ? false : info.Base.Fs.Any();
        if (!is年忌InfoExist && !is中陰InfoExist) { return ""; }
        var warnning = "歿年月日が変更されました。 ";
        if (is年忌InfoExist && is中陰InfoExist)
        {
            warnning += "年忌表・中陰表";
        }
        else if (is年忌InfoExist)
        {
            warnning += "年忌表";
        }
        else if (is中陰InfoExist)
        {
            warnning += "中陰表";
        }
        warnning += "を再作成して下さい。";
        return warnning;
    }

    [Conditional("EVMETO")]
    public static void SetChuinYearMonthDay(
        InfoInterface infoAZ,
        object value
    )
    {
        // DateTime.TryParse uses the current culture; anything that does not parse clears the
        // first group of fields (Int1 to Int3 and Text11).
        if (DateTime.TryParse(value.ToString(), out DateTime date))
        {
            infoAZ.Int1 = date.Year;
            infoAZ.Int2 = date.Month;
            infoAZ.Int3 = date.Day;
            infoAZ.Text11 = date.ToString("ddd", CultureInfo.GetCultureInfo("ja-JP"));
        }
        else
        {
            infoAZ.Int1 = null;
            infoAZ.Int2 = null;
            infoAZ.Int3 = null;
            infoAZ.Text11 = "";
        }
    }

    [Conditional("EVMETO")]
    public static void SetTaiyaYearMonthDay(
        InfoInterface infoAZ,
        object value
    )
    {
        // Writes the second group of fields (Int4 to Int6 and Text13), which IsDiff compares when
        // Check1 is set.
        if (DateTime.TryParse(value.ToString(), out DateTime date))
        {
            infoAZ.Int4 = date.Year;
            infoAZ.Int5 = date.Month;
            infoAZ.Int6 = date.Day;
            infoAZ.Text13 = date.ToString("ddd", CultureInfo.GetCultureInfo("ja-JP"));
        }
        else
        {
            infoAZ.Int4 = null;
            infoAZ.Int5 = null;
            infoAZ.Int6 = null;
            infoAZ.Text13 = "";
        }

    }

    public static string DiffStatusWarekiDate(InfoInterface info)
    {
        // Check1 chooses which automatic Japanese date (Text12 or Text10) the user date in Text14
        // is compared with.
        if (info.Check1)
        {
            if (info.Text14 != info.Text12)
            {
                return "ユーザー設定の和暦日付が、自動計算の和暦逮夜日付と異なります。";
            }
        }
        else
        {
            if (info.Text14 != info.Text10)
            {
                return "ユーザー設定の和暦日付が、自動計算の和暦中陰日付と異なります。";
            }
        }
        return "";
    }

    /// <summary>
    /// Compares the user fields Text14, Int7 to Int9 and Text15 with the group that Check1 selects:
    /// Text12, Int4 to Int6 and Text13 when set, otherwise Text10, Int1 to Int3 and Text11; any
    /// difference returns true.
    /// </summary>
    public static bool IsDiff(InfoInterface info)
    {
        if (info.Check1)
        {
            if ((info.Text14 != info.Text12)
                || (info.Int4 != info.Int7)
                || (info.Int5 != info.Int8)
                || (info.Int6 != info.Int9)
                || (info.Text13 != info.Text15)
            )
            {
                return true;
            }
        }
        else
        {
            if ((info.Text14 != info.Text10)
                || (info.Int1 != info.Int7)
                || (info.Int2 != info.Int8)
                || (info.Int3 != info.Int9)
                || (info.Text11 != info.Text15)
            )
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns without change unless the role has Input permission and the user confirms with OK.
    /// </summary>
    public static void ResetTyuuin(ICombinationMain combinationMain, InfoInterface info)
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var window = WindowsUtils.GetWindow(combinationMain.GetWindowGuid());

        var result = MessageEx.ShowQuestionOKCancelDialog("自動的に算出した中陰日付に戻しますか？\r\nユーザー設定を変更し、逮夜のチェックをはずします。", window);
        if (result is not MessageBoxResult.OK)
        {
            return;
        }
        var tyuuin = new TyuuinInfo(info);
    }

    public static void ResetTaiya(ICombinationMain combinationMain, InfoInterface info)
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var window = WindowsUtils.GetWindow(combinationMain.GetWindowGuid());

        var result = MessageEx.ShowQuestionOKCancelDialog("自動的に算出した逮夜日付に戻しますか？\r\nユーザー設定を変更し、逮夜にチェックします。", window);
        if (result is not MessageBoxResult.OK)
        {
            return;
        }
        var tyuuin = new TyuuinInfo(info);
    }

    /// <summary>
    /// Copies either the earlier-day automatic values or the main automatic values into every user
    /// field and records which one was chosen in 逮夜_ユーザ.
    /// </summary>
    [Conditional("EVMETO")]
    public static void SubResetTyuuin(TyuuinInfo tyuuin, bool is逮夜)
    {
        tyuuin.日付_和暦_ユーザ = is逮夜 ? tyuuin.逮夜日付_和暦_自動 : tyuuin.中陰日付_和暦_自動;
        tyuuin.年_ユーザ = is逮夜 ? tyuuin.逮夜_自動_年 : tyuuin.中陰日付_自動_年;
        tyuuin.月_ユーザ = is逮夜 ? tyuuin.逮夜_自動_月 : tyuuin.中陰日付_自動_月;
        tyuuin.日_ユーザ = is逮夜 ? tyuuin.逮夜_自動_日 : tyuuin.中陰日付_自動_日;
        tyuuin.曜日_ユーザ = is逮夜 ? tyuuin.逮夜_自動_曜日 : tyuuin.中陰日付_自動_曜日;
        tyuuin.逮夜_ユーザ = is逮夜;
    }

    public static void ResetNenki(ICombinationMain combinationMain, InfoInterface info)
    {
        var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
        if (!accountMain.LoginAccount.Role.Securables.Input)
        {
            return;
        }
        var window = WindowsUtils.GetWindow(combinationMain.GetWindowGuid());

        var result = MessageEx.ShowQuestionOKCancelDialog("自動的に算出した日付に戻しますか？", window);
        if (result is not MessageBoxResult.OK)
        {
            return;
        }
        var nenki = new NenkiInfo(info);
    }

    /// <summary>
    /// Copies each automatic Japanese text, year, month, day and weekday into the matching user
    /// field.
    /// </summary>
    [Conditional("EVMETO")]
    private static void SubResetNenki(NenkiInfo nenki)
    {
        nenki.日付_和暦_ユーザ = nenki.z_和暦_日付_自動;
        nenki.年_ユーザ = nenki.z_年_自動;
        nenki.月_ユーザ = nenki.z_月_自動;
        nenki.日_ユーザ = nenki.z_日_自動;
        nenki.曜日_ユーザ = nenki.z_曜日_自動;
    }

    public static void ShowFamilyMember(ICombinationMain combinationMain)
    {
    }

    public static string? GetThisYearNenki()
    {
        // Returns the current local year as text, such as "2024".
        return DateTime.Now.Year.ToString();
    }
}
