/*
 * Builds the list of calendar entries for one date from the records of the tables named in the
 * configuration. On its first call, GetRecordOfDate reads the "CalendarItem" configuration into
 * the display settings. For each enabled setting, it loads three months of rows into the shared
 * Context and records which year-months are loaded. It then generates C# script text from the same
 * settings, creates a Roslyn script, and runs it with the Context and the requested date as
 * globals. The script only filters rows already tracked locally. Refresh resets the loaded months,
 * settings, script and context flag, so the next call rereads everything.
 */
using System.Reflection;
using System.Text;
using System.Text.Json;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.EntityFrameworkCore;

namespace Prisarix.Calendar;

public class CalendarManager : NotifyBase, ICalendarManager
{
    public CalendarManager()
    {
        // This context is replaced the first time GetRecordOfDate runs, so data loaded through it
        // before then is not what the calendar script sees.
        Context = new PrisarixEntities();
    }
    /// <summary>
    /// Shared between the loading step and the script run: the Load calls fill its change tracker,
    /// and the generated script reads only the tracked rows through Local.
    /// </summary>
    PrisarixEntities Context { get; set; }

    /// <summary>
    /// DataContextが読み込まれているか
    /// </summary>
    public bool IsLoadedContext { get; set; }

    /// <summary>
    /// データ表示用リスト
    /// </summary>
    public List<CalendarDataItem> DataItemList { get; set; } = new();

    /// <summary>
    /// 読み込んだ年月リスト
    /// </summary>
    readonly List<int> _contextLoadedYearMonthList = [];

    /// <summary>
    /// スクリプト表示リスト
    /// </summary>
    private List<CalendarSettingItem> _showList = [];

    /// <summary>
    /// テーブルマネージャー
    /// </summary>
    readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// コンパイル済みスクリプト
    /// </summary>
    public Script CompiledScript { get; set; }

    /// <summary>
    /// 指定日のリストを取得する
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public List<CalendarDataItem> GetRecordOfDate(DateTime date)
    {

        // 始めてデータを取得するときは表示項目を取得する
        if (!IsLoadedContext)
        {
            // A fresh context on the first call, and again after Refresh, so rows tracked from
            // earlier loads do not carry over.
            Context = new PrisarixEntities();
            IsLoadedContext = true;

            // First throws if no configuration row named "CalendarItem" exists; its Value holds
            // the JSON list of display settings.
            var configList = Context.Configurations.Where(x => x.Name == "CalendarItem").First();
            _showList = JsonSerializer.Deserialize<List<CalendarSettingItem>>(configList.Value, Globals.JsonOptions)!;
        }

        // Key for the loaded-months list, e.g. 2024-03-15 gives "202403", parsed to 202403.
        var ym = date.ToString("yyyyMM");
        // ロードしていない日時の場合はロードする
        if (!_contextLoadedYearMonthList.Contains(int.Parse(ym)))
        {
            // 検索範囲を決める
            DateTime startDate = new DateTime(date.Year, date.Month, 1);
            // Start is inclusive and end exclusive: for March this is Mar 1 up to but not
            // including Jun 1, covering March, April and May.
            DateTime endDate = new DateTime(date.Year, date.Month, 1).AddMonths(3);

            // AddMonths carries the year over, e.g. November 2024 gives 202412 and 202501.
            string ym1 = new DateTime(date.Year, date.Month, 1).AddMonths(1).ToString("yyyyMM");
            string ym2 = new DateTime(date.Year, date.Month, 1).AddMonths(2).ToString("yyyyMM");
            // 読み込んだ年月を追加（今月、来月、再来月）
            _contextLoadedYearMonthList.Add(int.Parse(ym));
            // All three months are marked, so a later date in April or May skips the database; a
            // June date loads June to August.
            _contextLoadedYearMonthList.Add(int.Parse(ym1));
            _contextLoadedYearMonthList.Add(int.Parse(ym2));

            // Same filter and order as the script generation below, so every generated script
            // block has its rows loaded here.
            foreach (CalendarSettingItem item in _showList.Where(x => x.IsEnabled == true).OrderBy(x => x.Order))
            {
                // The term name becomes a property name inside the dynamic filter text, so it must
                // match a date property of the entity.
                var dateName = item.DateTermName.ToString();
                // The setting's table decides which entity set is queried; a type outside the
                // cases below loads nothing for that setting.
                switch (_tableMain.TableDict[item.TableId].InfoType)
                {
                    case InfoTypes.A:
                        // The filter is built as text with both bounds written by their default
                        // ToString and parsed back by DateTime.Parse; Load runs the query and only
                        // attaches the rows to Context, returning nothing. Rows already tracked
                        // from an overlapping earlier load are resolved to the same tracked
                        // entities.
                        Context.InfoAs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.B:
                        Context.InfoBs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.C:
                        Context.InfoCs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.D:
                        Context.InfoDs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.E:
                        Context.InfoEs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.F:
                        Context.InfoFs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.G:
                        Context.InfoGs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.H:
                        Context.InfoHs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.I:
                        Context.InfoIs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.J:
                        Context.InfoJs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.K:
                        Context.InfoKs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.L:
                        Context.InfoLs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.M:
                        Context.InfoMs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.N:
                        Context.InfoNs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.O:
                        Context.InfoOs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.P:
                        Context.InfoPs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.Q:
                        Context.InfoQs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.R:
                        Context.InfoRs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.S:
                        Context.InfoSs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.T:
                        Context.InfoTs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.U:
                        Context.InfoUs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.V:
                        Context.InfoVs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.W:
                        Context.InfoWs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.X:
                        Context.InfoXs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.Y:
                        Context.InfoYs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                    case InfoTypes.Z:
                        Context.InfoZs.WhereDynamic(x => $"(DateTime)x.{dateName} >= DateTime.Parse(\"{startDate}\") && (DateTime)x.{dateName} < DateTime.Parse(\"{endDate}\")").Load();
                        break;
                }
            }

        }

        // The script is built from the settings read at that time; Refresh clears it,
        // so it is rebuilt from the reread settings on the next call.
        if (CompiledScript is null)
        {
            // The script is a sequence of top-level statements that fills calendarItemList and
            // returns it.
            StringBuilder stringBuilder = new();

            stringBuilder.Append("List<CalendarDataItem> calendarItemList = new();");

            // 表示項目数だけスクリプトを埋め込む
            foreach (var item in _showList.Where(x => x.IsEnabled == true).OrderBy(x => x.Order))
            {
                var tableId = item.TableId;
                // The InfoType letter forms the set name Info{letter}s in the script, the same set
                // the switch above loaded.
                var infoType = _tableMain.TableDict[item.TableId].InfoType.ToString();
                var dateName = item.DateTermName.ToString();
                var titleName = item.TitleTermName.ToString();
                // FormatLiteral with quotes turns the colour into an escaped C# string literal,
                // e.g. Green becomes "Green" in quotes; a null colour becomes an empty literal.
                var foreground = SymbolDisplay.FormatLiteral(item.Foreground ?? "", true);

                string title;
                // For a category term, the title is looked up by the term's Id property in
                // CategoryMain's list. Otherwise the property's own ToString is used, and null
                // gives an empty string either way.
                if (item.TitleTermType == TermTypes.Category)
                {
                    title = $"item.{titleName}Id is null ? \"\" : CategoryMain.Instance.CategoryList[(int)item.{titleName}Id].Title";
                }
                else
                {
                    title = $"item.{titleName} is null ? \"\" : item.{titleName}.ToString()";
                }
                // Each setting gets its own braced block, so the list and item variables do not
                // clash between settings. The block reads Local, not the database, and matches the
                // row's date part against date. This means a date with a time part matches
                // nothing. Rows are ordered by Id, and an empty title becomes "タイトル未設定".
                var settingScript = $$"""

                {
                var list = context.Info{{infoType}}s.Local.Where(x => x.{{dateName}} != null && ((DateTime)x.{{dateName}}).Date == date).OrderBy(x=> x.Id).ToList();
                foreach (var item in list)
                {
                string s = {{title}};
                calendarItemList.Add(new CalendarDataItem() { BaseId = item.BaseId, TableId = {{tableId}}, Date = (DateTime)item.{{dateName}},Title = string.IsNullOrEmpty(s) ? "タイトル未設定" : s , Foreground={{foreground}}});
                }
                }

                """;
                stringBuilder.Append(settingScript);
            }

            // Ends the script so its ReturnValue is the collected list.
            stringBuilder.Append("return calendarItemList;");

            var csScript = stringBuilder.ToString();

            // Imports let the generated code use entity, category and EF Core names unqualified.
            var options = ScriptOptions.Default.WithImports("System")
                                           .AddImports("System.Linq")
                                           .AddImports("System.Collections.Generic")
                                           .AddImports("Prisarix.Core")
                                           .AddImports("Prisarix.Core.Entity")
                                           .AddImports("Prisarix.Core.Cate")
                                           .AddImports("Prisarix.Calendar")
                                           .AddImports("Microsoft.EntityFrameworkCore");
            // The references add the assemblies holding the entity context and this class, so the
            // script can see their types.
            options = options.AddReferences(Assembly.GetAssembly(typeof(PrisarixEntities))!);
            options = options.AddReferences(Assembly.GetAssembly(typeof(CalendarManager))!);
            // The globals type makes its public fields context and date visible as plain variables
            // in the script; the script is compiled on its first run and reused until Refresh
            // clears it.
            CompiledScript = CSharpScript.Create(csScript, options, typeof(GlobalParamsCalendarItem));
        }

        List<CalendarDataItem> dataItemList = [];
        // Passes the shared Context, the one filled by the Load calls above.
        GlobalParamsCalendarItem globals = new() { context = Context, date = date };
        // Reading Result below blocks until the script finishes, and a compile or runtime error in
        // the script is thrown from there.
        var scriptRun = CompiledScript.RunAsync(globals);

        // A missing result gives an empty list, not null.
        if (scriptRun.Result is null || scriptRun.Result.ReturnValue is null) return dataItemList;

        // The cast holds because the generated script always returns List<CalendarDataItem>.
        dataItemList = (List<CalendarDataItem>)scriptRun.Result.ReturnValue;
        return dataItemList;
    }

    /// <summary>
    /// リフレッシュする
    /// </summary>
    public void Refresh()
    {
        // Forgets the loaded months, so the next call reloads them into a new context.
        _contextLoadedYearMonthList.Clear();
        _showList.Clear();
        // Forces the script to be generated again from the reread settings.
        CompiledScript = null;
        // Makes the next GetRecordOfDate create a new context and reread the configuration.
        IsLoadedContext = false;
    }


    /// <summary>
    /// 指定日のリストを取得する
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public List<CalendarDataItem> GetRecordOfDate_DEBUG用(DateTime date)
    {
        // Queries the database directly through its own context, disposed at the end, with fixed
        // tables and properties instead of the settings.
        using var context = new PrisarixEntities();

        List<CalendarDataItem> dataItemList = [];

        // Keeps only rows whose Date2 date part equals date, ordered by Id.
        var list1 = context.InfoAs.Where(x => x.Date2 != null && ((DateTime)x.Date2).Date == date).OrderBy(x => x.Id).ToList();

        foreach (var item in list1)
        {
            string s = item.Category1Id == null ? "" : CategoryMain.Instance.CategoryList[(int)item.Category1Id].Title;
            // Table id 1 and the colour Green are fixed here.
            dataItemList.Add(new CalendarDataItem() { BaseId = item.BaseId, TableId = 1, Date = (DateTime)item.Date2!, Title = string.IsNullOrEmpty(s) ? "タイトル未設定" : s, Foreground = "Green" });
        }

        var list2 = context.InfoBs.Where(x => x.Date2 != null && ((DateTime)x.Date2).Date == date).OrderBy(x => x.Id).ToList();

        foreach (var item in list2)
        {
            // These items set no TableId or Foreground, so those keep their defaults.
            dataItemList.Add(new CalendarDataItem() { BaseId = item.BaseId, Date = (DateTime)item.Date2!, Title = string.IsNullOrEmpty(item.Text2) ? "タイトル未設定" : item.Text2 });
        }

        return dataItemList;
    }

    /// <summary>
    /// 指定日のリストを取得する
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public List<CalendarDataItem> GetRecordOfDate3(DateTime date)
    {
        // CompiledScript is the same property GetRecordOfDate fills, so whichever of the two
        // methods creates it first decides the script both run until Refresh clears it.
        if (CompiledScript is null)
        {
            // A fixed script that queries the database on Date1 for InfoAs and InfoBs and titles
            // entries from Text2.
            string csScript = """

                var list1 = context.InfoAs.Where(x => x.Date1 != null && ((DateTime)x.Date1).Date == date).ToList();
                var list2 = context.InfoBs.Where(x => x.Date1 != null && ((DateTime)x.Date1).Date == date).ToList();
                List<CalendarDataItem> calendarItemList = new();
                foreach (var item in list1)
                {
                calendarItemList.Add(new CalendarDataItem() { Date = (DateTime)item.Date1, Title = string.IsNullOrEmpty(item.Text2) ? "タイトル未設定" : item.Text2 });
                }
                foreach (var item in list2)
                {
                calendarItemList.Add(new CalendarDataItem() { Date = (DateTime)item.Date1, Title = string.IsNullOrEmpty(item.Text2) ? "タイトル未設定" : item.Text2 });
                }
                return calendarItemList;
                """;

            var options = ScriptOptions.Default.WithImports("System")
                                               .AddImports("System.Linq")
                                               .AddImports("System.Collections.Generic")
                                               .AddImports("Prisarix.Core")
                                               .AddImports("Prisarix.Core.Entity")
                                               .AddImports("Prisarix.Calendar")
                                               .AddImports("Microsoft.EntityFrameworkCore")
                                               .AddImports("Microsoft.EntityFrameworkCore.Migrations");

            options = options.AddReferences(Assembly.GetAssembly(typeof(PrisarixEntities))!);
            options = options.AddReferences(Assembly.GetAssembly(typeof(CalendarManager))!);
            CompiledScript = CSharpScript.Create(csScript, options, typeof(GlobalParamsCalendarItem));
        }

        List<CalendarDataItem> dataItemList = [];
        // Each call passes a new context, so the script queries the database rather than rows
        // already tracked.
        GlobalParamsCalendarItem globals = new() { context = new PrisarixEntities(), date = date };
        var scriptRun = CompiledScript.RunAsync(globals);

        if (scriptRun.Result is null || scriptRun.Result.ReturnValue is null) return dataItemList;

        dataItemList = (List<CalendarDataItem>)scriptRun.Result.ReturnValue;
        return dataItemList;
    }

    /// <summary>
    /// 実験用
    /// </summary>
    void Test()
    {
        using var context = new PrisarixEntities();

        // Fixed date as the query key.
        var date = new DateTime(2021, 9, 17);
        // Filled from three fixed queries with the colours Green, Blue and Red, and kept local to
        // the method.
        List<CalendarDataItem> dataItemList = [];

        var list1 = context.InfoAs.Where(x => x.Date1 != null && ((DateTime)x.Date1).Date == date).OrderBy(x => x.Id).ToList();

        foreach (var item in list1)
        {
            string s = item.Text2 is null ? "" : item.Text2.ToString();
            dataItemList.Add(new CalendarDataItem() { BaseId = item.BaseId, Date = (DateTime)item.Date1!, Title = string.IsNullOrEmpty(s) ? "タイトル未設定" : s, Foreground = "Green" });
        }

        var list2 = context.InfoBs.Where(x => x.Date1 != null && ((DateTime)x.Date1).Date == date).OrderBy(x => x.Id).ToList();

        foreach (var item in list2)
        {
            string s = item.Text2.ToString();
            dataItemList.Add(new CalendarDataItem() { BaseId = item.BaseId, Date = (DateTime)item.Date1!, Title = string.IsNullOrEmpty(s) ? "タイトル未設定" : s, Foreground = "Blue" });
        }

        // Queries InfoAs again with the same filter as list1, but titles entries from Text1.
        var list3 = context.InfoAs.Where(x => x.Date1 != null && ((DateTime)x.Date1).Date == date).OrderBy(x => x.Id).ToList();

        foreach (var item in list3)
        {
            string s = item.Text1.ToString();
            dataItemList.Add(new CalendarDataItem() { BaseId = item.BaseId, Date = (DateTime)item.Date1!, Title = string.IsNullOrEmpty(s) ? "タイトル未設定" : s, Foreground = "Red" });
        }
    }
}

/// <summary>
/// Carries a context and a date together as one pair: the globals of the calendar script.
/// </summary>
public class GlobalParamsCalendarItem
{
    /// <summary>
    /// The generated script reads the Info sets of this context, through Local in GetRecordOfDate.
    /// </summary>
    public Prisarix.Core.PrisarixEntities context;
    /// <summary>
    /// Compared with the date part of each row's date property in the script.
    /// </summary>
    public DateTime date;
}
