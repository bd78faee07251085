/*
 * Loads the saved search conditions and turns condition items into C# script text, which Roslyn
 * scripting compiles and runs against a PrisarixEntities context to return matching ids.
 * LoadConditions reads the JSON configuration row named SearchSetting. It refills
 * ConditionRootList in place and rebuilds the menu and ribbon lists from it. ExecuteSearch splits
 * the items into groups, has GetExpressionBodyAll and the per-type builders write one LINQ query
 * per group, runs each query and folds the id lists left to right by intersection or union.
 * ExecuteSearchOnScript instead runs the condition's own stored script text as written.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Search.Base;
using Prisarix.Utilities;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.EntityFrameworkCore;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Prisarix.Search
{
    /// <summary>
    /// Searches keep nothing between calls: each one builds its own script and context, and the
    /// observable lists are the only shared state, written by LoadConditions and read by whatever
    /// binds to them.
    /// </summary>
    public class SearchManager
    {
        /// <summary>
        /// Sorted by Order when loaded and refilled with Clear and Add rather than reassigned, so
        /// anything bound to this instance sees new contents without rebinding; BuildMenuItemList
        /// reads it.
        /// </summary>
        public ObservableCollection<ConditionRoot> ConditionRootList { get; set; } = [];
        /// <summary>
        /// One entry per condition whose IsEnableMenu is true, in ConditionRootList order, carrying
        /// that condition's Title and Id.
        /// </summary>
        public ObservableCollection<SelectableMenuItem> ConditionListOnMenu { get; set; } = [];
        /// <summary>
        /// Holds the same entries as ConditionListOnMenu but preceded by a placeholder with Id -1
        /// and a one-space title, so index 0 never maps to a condition and every later index is one
        /// higher than in the menu list.
        /// </summary>
        public ObservableCollection<SelectableMenuItem> ConditionListOnRibbon { get; set; } = [];
        /// <summary>
        /// Resolved from the container when the object is constructed, so PeriodMain must already
        /// be registered; its PeriodSetting month and day feed the BeginOfNendo date cases.
        /// </summary>
        private readonly Core.Setting.PeriodMain _periodMain = (Core.Setting.PeriodMain)ContainerLocator.Container.Resolve(typeof(Core.Setting.PeriodMain));
        /// <summary>
        /// Also resolved at construction; LoadConditions uses it to report a failed load instead of
        /// letting the exception reach the caller.
        /// </summary>
        public IDialogService DialogService { get; set; } = (IDialogService)ContainerLocator.Container.Resolve(typeof(IDialogService));

        /// <summary>
        /// All setup happens in the field initializers; the lists stay empty until LoadConditions
        /// is called.
        /// </summary>
        public SearchManager()
        {

        }

        /// <summary>
        /// 検索条件を読み込む
        /// </summary>
        public void LoadConditions()
        {
            // A failure while reading or deserializing, including a missing configuration row,
            // happens inside LoadConditionRootList before the Clear below, so the previously
            // loaded ConditionRootList survives it.
            try
            {
                var conditionRootList = LoadConditionRootList();
                // ObservableCollection raises a reset on Clear and a change for each Add, so bound
                // views update item by item.
                ConditionRootList.Clear();
                foreach (var item in conditionRootList)
                {
                    ConditionRootList.Add(item);
                }
                // Must follow the refill, because both menu lists are derived from the current
                // ConditionRootList contents.
                BuildMenuItemList();
            }
            catch (Exception e)
            {
                // The exception message goes in as the detail and nothing is rethrown, so callers
                // cannot tell from this method that loading failed.
                DialogService.ShowErrorDialog("検索条件の設定の読込に失敗しました。このまま保存すると、データが失われる可能性があります。", e.Message);
            }
        }

        /// <summary>
        /// 検索条件を読み込む
        /// </summary>
        /// <returns></returns>
        private List<ConditionRoot> LoadConditionRootList()
        {
            // A fresh context for each load, disposed when the method returns.
            using var context = new PrisarixEntities();
            // First throws InvalidOperationException when no configuration row has this name; the
            // row's Value holds the JSON for a ConditionRootSetting.
            var sValue = context.Configurations.Where(x => x.Name == "SearchSetting").First().Value;
            // Globals.JsonOptions controls the property mapping. OrderBy is stable, so roots with
            // equal Order keep their order from the JSON.
            return JsonSerializer.Deserialize<ConditionRootSetting>(sValue, Globals.JsonOptions).ConditionRootList
                .OrderBy(x => x.Order)
                .ToList();
        }

        /// <summary>
        /// メニュー項目を作成する
        /// </summary>
        private void BuildMenuItemList()
        {
            // Both lists are rebuilt from scratch, so calling this repeatedly never duplicates
            // entries.
            ConditionListOnMenu.Clear();
            ConditionListOnRibbon.Clear();
            // Added before any condition, so it is present and first even when no condition is
            // enabled for the menu.
            ConditionListOnRibbon.Add(new SelectableMenuItem() { Title = " ", Id = -1 });

            //メニュー項目として有効な検索条件を追加する
            var conditionRootList = ConditionRootList.Where(x => x.IsEnableMenu).ToList();
            // Disabled conditions stay in ConditionRootList but get no entry. Each list receives
            // its own SelectableMenuItem objects, so no item is shared between the menu and the
            // ribbon.
            foreach (var cr in conditionRootList)
            {
                ConditionListOnMenu.Add(new SelectableMenuItem() { Title = cr.Title, Id = cr.Id });
                ConditionListOnRibbon.Add(new SelectableMenuItem() { Title = cr.Title, Id = cr.Id });
            }
        }

        /// <summary>
        /// 検索条件に与えられた条件を按分して、集計する。
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="list"></param>
        public List<int> ExecuteSearch(ConditionRoot condition, List<ConditionItemEx> list, ref string executedScriptLog)
        {
            // Reset first so the caller's log covers only this run, and it stays empty when one of
            // the guards below returns early.
            executedScriptLog = "";

            // Both guards return null rather than an empty list, so a caller can tell "no search
            // ran" from "search found nothing", which returns an empty list.
            if (condition == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return null;
            }

            // Captured once and passed to every group, so relative dates such as Today or
            // NDaysBefore resolve against the same moment in all groups even if the run crosses
            // midnight.
            var dfStart = DateTime.Now;

            // 「rootの後ろ2つの条件式」でグループに分割する
            var expressionGroups = SplitIntoExpressionGroups(list);
            // Starts empty, so it only gains ids through a union; a group joined by intersection
            // while this is still empty leaves it empty.
            var parsedFilteredIdList = new List<int>();

            // Groups are folded strictly left to right with no precedence. Example: group A yields
            // {1,2,3}, B (And) yields {2,3,4}, C (Or) yields {5}; union after A gives {1,2,3},
            // intersection after B gives {2,3}, union after C gives {2,3,5}.
            foreach (var expressions in expressionGroups)
            {
                //IDを抽出するスクリプトを生成する。
                var expression = GetExpressionBodyAll(expressions, dfStart);

                // Rebuilt for each group; the options carry the imports and assembly references
                // the generated query text needs in order to compile.
                var scriptOption = BuildScriptOptions();
                // With GlobalParamsSearchItem as the globals type, the script can name its context
                // member directly, which is why GetExpressionBodyAll writes context.Info...s
                // without qualification.
                var script = CSharpScript.Create(expression, scriptOption, typeof(GlobalParamsSearchItem));//assemblyLoaderは、Microsoft.CodeAnalysis.Scripting.Hosting.InteractiveAssemblyLoaderでデフォルトインスタンスを使うようにする
                // script.Code is the text handed to Create; it is logged before running, so the
                // log shows the query even if execution then throws.
                executedScriptLog += "■コード" + "\r\n" + script.Code + "\r\n\r\n";

                //DBから検索する
                var filteredIdList = new List<int>();
                // A using declaration inside the loop body, so each group's context is disposed at
                // the end of its own iteration, after its script has finished.
                using var context = new PrisarixEntities();
                var gp = new GlobalParamsSearchItem { context = context };
                var task = script.RunAsync(gp);

                // Reading Result waits for the script to finish, so groups run one after another.
                // A null ReturnValue leaves filteredIdList empty, and an And group then empties
                // the running result.
                if (task.Result != null && task.Result.ReturnValue != null)
                {
                    // The generated script ends with return list, where list comes from Select(x
                    // => x.Id).ToList(), so the value is a List<int> as long as the entity Id is
                    // an int.
                    filteredIdList = (List<int>)task.Result.ReturnValue;
                    executedScriptLog += "■Id List\r\n" + string.Join(",", filteredIdList) + "\r\n\r\n";
                }

                // Only the group's first item decides how the group joins the running result:
                // intersection when it is flagged as a later group start and its
                // RootExpressionAndOrType is And, union for everything else.
                if (expressions.First().IsRootExpressionAfterSecondGroup && expressions.First().RootExpressionAndOrType == ComparisonTypes.And)
                {
                    //"And"のグループは、積集合で結果同士を結合する
                    parsedFilteredIdList = parsedFilteredIdList.Intersect(filteredIdList).ToList();

                    // Intersect and Union both drop duplicates and keep first-seen order, so the
                    // returned list holds distinct ids.
                    executedScriptLog += "■積集合結果\r\n" + string.Join(",", parsedFilteredIdList) + "\r\n\r\n";
                }
                else
                {
                    //それ以外
                    parsedFilteredIdList = parsedFilteredIdList.Union(filteredIdList).ToList();

                    executedScriptLog += "■和集合結果\r\n" + string.Join(",", parsedFilteredIdList) + "\r\n\r\n";
                }
            }
            // An empty list, not null, when the groups matched nothing.
            return parsedFilteredIdList;
        }

        /// <summary>
        /// Cuts the flat item list into runs, starting a new run at each item flagged
        /// IsRootExpressionAfterSecondGroup. Example: flags F,F,T,F,T give runs [0,1], [2,3] and
        /// [4]. The current run is pushed when the next flagged item arrives and once more after
        /// the loop, so a flagged first item produces an empty leading run. ConditionItemEx items
        /// are stored as ConditionItem, so later steps see only ConditionItem members.
        /// </summary>
        private List<List<ConditionItem>> SplitIntoExpressionGroups(List<ConditionItemEx> list)
        {
            //条件がORの項目もあるので、ANDで区切る
            var coArray = new List<ConditionItem>();
            var coArrays = new List<List<ConditionItem>>();
            foreach (var item in list)
            {
                if (item.IsRootExpressionAfterSecondGroup)
                {
                    coArrays.Add(coArray);
                    coArray = new List<ConditionItem>();
                }
                coArray.Add(item);
            }
            coArrays.Add(coArray);
            return coArrays;
        }

        /// <summary>
        /// 検索条件に与えられた条件を按分して、集計する。
        /// </summary>
        public GlobalParamsSearchItem ExecuteSearchOnScript(ConditionRoot condition, ref string executedScript)
        {
            // A null condition returns null and leaves the caller's executedScript as it was.
            if (condition == null)
            {
                return null;
            }

            // Unlike ExecuteSearch, no query is built here: the condition's Script text is
            // compiled exactly as stored, with the same imports, references and globals type.
            var body = condition.Script;
            var option = BuildScriptOptions();
            var script = CSharpScript.Create(body, option, typeof(GlobalParamsSearchItem));
            // Recorded before running, so the caller gets the script text even if execution
            // throws.
            executedScript = script.Code;

            using var context = new PrisarixEntities();
            // The method returns this globals object itself, not the script's return value, so
            // only what the script leaves in gp's members reaches the caller.
            var gp = new GlobalParamsSearchItem { context = context };
            var ret = script.RunAsync(gp);

            // Reading Result waits for the run. A null state returns null; otherwise gp is
            // returned no matter what the script returned.
            if (ret.Result == null)
            {
                return null;
            }

            return gp;
        }

        private ScriptOptions BuildScriptOptions()
        {
            // These imports let the generated text use DateTime, TimeSpan, LINQ operators such as
            // Where, Any and Count, and the entity types by short name. The two references make
            // the entity assembly and this assembly, with GlobalParamsSearchItem, visible to the
            // compiled script.
            string[] imports = { "System", "System.Linq", "System.Collections.Generic", "Prisarix.Core", "Prisarix.Core.Entity", "Prisarix.Core.Cate", "Prisarix.Search", "Microsoft.EntityFrameworkCore" };
            return ScriptOptions.Default
                .WithImports(imports)
                .AddReferences(typeof(PrisarixEntities).Assembly)
                .AddReferences(typeof(SearchManager).Assembly);
        }

        /// <summary>
        /// Builds one complete script for a group: a query over context.Info{T}s, where T is the
        /// first item's RootInfoType, with one Where lambda joining every item's expression, then a
        /// projection to Id and a return. Items are joined with || or &amp;&amp; in list order, so
        /// C# precedence applies: items a, b (Or), c (And) give x =&gt; a || b &amp;&amp; c, which
        /// evaluates as a || (b &amp;&amp; c).
        /// </summary>
        private string GetExpressionBodyAll(List<ConditionItem> conditionItemList, DateTime dateTimeNow)
        {
            var body = new StringBuilder();

            //ルートのタイプを特定
            var rootInfoType = conditionItemList[0].RootInfoType;
            var head = $"var list = context.Info{rootInfoType}s.Where(";
            body.Append(head);

            foreach (var conditionItem in conditionItemList)
            {
                // Holds either a raw value (string, int, decimal or category id) or, for dates and
                // times, C# source text. GetExpressionWithComparison turns it into the right-hand
                // side with Convert.ToString under InvariantCulture, so 2.5 is written as 2.5 on
                // any locale. A null value becomes empty text there, and Check terms leave it null
                // because they have no right side.
                object value = null;

                var term = ResolveTerm(rootInfoType, conditionItem);

                switch (term.TermType)
                {
                    case TermTypes.Text:
                        // A null text is searched as empty text, which the Equal and NotEqual
                        // builders treat as also matching null columns.
                        value = conditionItem.ParameterText ?? "";
                        break;
                    case TermTypes.Int:
                        // NaN marks that no number was entered: the value stays null and
                        // GetNumberExpression writes the literal null. The cast truncates toward
                        // zero, so 3.9 becomes 3 and -3.9 becomes -3.
                        if (!double.IsNaN(conditionItem.ParameterNumber))
                        {
                            value = (int)conditionItem.ParameterNumber;
                        }
                        else
                        {
                            value = null;
                        }
                        break;
                    case TermTypes.Decimal:
                        // Same NaN rule; the value later gets a (decimal) prefix so the literal
                        // matches a decimal column.
                        if (!double.IsNaN(conditionItem.ParameterNumber))
                        {
                            value = (decimal)conditionItem.ParameterNumber;
                        }
                        else
                        {
                            value = null;
                        }
                        break;
                    case TermTypes.Category:
                        // The raw category id, compared later with the column's Id property.
                        value = conditionItem.CategoryId;
                        break;
                    case TermTypes.Date:
                        // Midnight of the day dateTimeNow falls on. The day-based and N-unit cases
                        // start from it, while the week, month and year cases start from
                        // dateTimeNow with its time of day.
                        var dtToday = new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day);


                        DateTime? dt = null;

                        switch (conditionItem.ExpressionDateType)
                        {
                            case ExpressionDateTypes.SpecifiedDate:
                                // The picked date; when it has no value, dt stays empty and the
                                // comparison uses the literal null.
                                dt = conditionItem.ParameterDatePicked;
                                break;
                            case ExpressionDateTypes.SpecifiedYear:
                            case ExpressionDateTypes.SpecifiedMonth:
                            case ExpressionDateTypes.SpecifiedDay:
                                // These three store the bare number in value and leave dt null;
                                // the check after the switch skips them, and GetDateExpression
                                // compares the number with the column's Year, Month or Day.
                                value = conditionItem.ParameterDateNumber;
                                break;
                            case ExpressionDateTypes.DayBeforeYesterday:
                                // Day offsets from dtToday, all at midnight: DayBeforeYesterday is
                                // two days back and DayAfterTomorrow two days ahead.
                                dt = dtToday.AddDays(-2);
                                break;
                            case ExpressionDateTypes.Yesterday:
                                dt = dtToday.AddDays(-1);
                                break;
                            case ExpressionDateTypes.Today:
                                dt = dtToday;
                                break;
                            case ExpressionDateTypes.Tomorrow:
                                dt = dtToday.AddDays(1);
                                break;
                            case ExpressionDateTypes.DayAfterTomorrow:
                                dt = dtToday.AddDays(2);
                                break;

                            case ExpressionDateTypes.FirstDayTwoWeeksBefore:
                                // Shifts by whole weeks first and then applies BeginOfWeek to the
                                // shifted moment, so FirstDayLastWeek is BeginOfWeek of the moment
                                // seven days ago. The month and year cases below follow the same
                                // shift-then-snap pattern with AddMonths and BeginOfMonth, and
                                // with AddYears and BeginOfYear.
                                dt = dateTimeNow
                                    .AddDays(-14)
                                    .BeginOfWeek();
                                break;
                            case ExpressionDateTypes.FirstDayLastWeek:
                                dt = dateTimeNow
                                    .AddDays(-7)
                                    .BeginOfWeek();
                                break;
                            case ExpressionDateTypes.FirstDayThisWeek:
                                dt = dateTimeNow
                                    .BeginOfWeek();
                                break;
                            case ExpressionDateTypes.FirstDayNextWeek:
                                dt = dateTimeNow
                                    .AddDays(+7)
                                    .BeginOfWeek();
                                break;
                            case ExpressionDateTypes.FirstDayTwoWeeksAfter:
                                dt = dateTimeNow
                                    .AddDays(+14)
                                    .BeginOfWeek();
                                break;
                            case ExpressionDateTypes.FirstDayTwoMonthsBefore:
                                dt = dateTimeNow
                                    .AddMonths(-2)
                                    .BeginOfMonth();
                                break;
                            case ExpressionDateTypes.FirstDayLastMonth:
                                dt = dateTimeNow
                                    .AddMonths(-1)
                                    .BeginOfMonth();
                                break;
                            case ExpressionDateTypes.FirstDayThisMonth:
                                dt = dateTimeNow
                                    .BeginOfMonth();
                                break;
                            case ExpressionDateTypes.FirstDayNextMonth:
                                dt = dateTimeNow
                                    .AddMonths(+1)
                                    .BeginOfMonth();
                                break;
                            case ExpressionDateTypes.FirstDayTwoMonthsAfter:
                                dt = dateTimeNow
                                    .AddMonths(+2)
                                    .BeginOfMonth();
                                break;
                            case ExpressionDateTypes.FirstDayTwoYearsBefore:
                                dt = dateTimeNow
                                    .AddYears(-2)
                                    .BeginOfYear();
                                break;
                            case ExpressionDateTypes.FirstDayLastYear:
                                dt = dateTimeNow
                                    .AddYears(-1)
                                    .BeginOfYear();
                                break;
                            case ExpressionDateTypes.FirstDayThisYear:
                                dt = dateTimeNow
                                    .BeginOfYear();
                                break;
                            case ExpressionDateTypes.FirstDayNextYear:
                                dt = dateTimeNow
                                    .AddYears(+1)
                                    .BeginOfYear();
                                break;
                            case ExpressionDateTypes.FirstDayTwoYearsAfter:
                                dt = dateTimeNow
                                    .AddYears(+2)
                                    .BeginOfYear();
                                break;

                            case ExpressionDateTypes.FirstDayTwoFiscalYearsBefore:
                                // Same pattern through BeginOfNendo, which also takes the month
                                // and day from _periodMain.PeriodSetting; these are read on each
                                // call, so a changed setting applies to the next search.
                                dt = dateTimeNow
                                    .AddYears(-2)
                                    .BeginOfNendo(_periodMain.PeriodSetting.Month, _periodMain.PeriodSetting.Day);
                                break;
                            case ExpressionDateTypes.FirstDayLastFiscalYear:
                                dt = dateTimeNow
                                    .AddYears(-1)
                                    .BeginOfNendo(_periodMain.PeriodSetting.Month, _periodMain.PeriodSetting.Day);
                                break;
                            case ExpressionDateTypes.FirstDayThisFiscalYear:
                                dt = dateTimeNow
                                    .BeginOfNendo(_periodMain.PeriodSetting.Month, _periodMain.PeriodSetting.Day);
                                break;
                            case ExpressionDateTypes.FirstDayNextFiscalYear:
                                dt = dateTimeNow
                                    .AddYears(+1)
                                    .BeginOfNendo(_periodMain.PeriodSetting.Month, _periodMain.PeriodSetting.Day);
                                break;
                            case ExpressionDateTypes.FirstDayTwoFiscalYearsAfter:
                                dt = dateTimeNow
                                    .AddYears(+2)
                                    .BeginOfNendo(_periodMain.PeriodSetting.Month, _periodMain.PeriodSetting.Day);
                                break;

                            case ExpressionDateTypes.NDaysBefore:
                                // The N-unit cases count ParameterDateNumber units from midnight
                                // today. Example: NWeeksBefore with 3 subtracts 21 days, and
                                // NMonthsBefore with 1 from the 31st lands on the 30th of a 30-day
                                // month, because AddMonths clamps the day. A negative number
                                // reverses the direction.
                                int pdn1 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddDays(-pdn1);
                                break;
                            case ExpressionDateTypes.NDaysAfter:
                                int pdn2 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddDays(pdn2);
                                break;
                            case ExpressionDateTypes.NWeeksBefore:
                                int pdn3 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddDays(-pdn3 * 7);
                                break;
                            case ExpressionDateTypes.NWeeksAfter:
                                int pdn4 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddDays(+pdn4 * 7);
                                break;
                            case ExpressionDateTypes.NMonthsBefore:
                                int pdn5 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddMonths(-pdn5);
                                break;
                            case ExpressionDateTypes.NMonthsAfter:
                                int pdn6 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddMonths(pdn6);
                                break;
                            case ExpressionDateTypes.NYearsBefore:
                                int pdn7 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddYears(-pdn7);
                                break;
                            case ExpressionDateTypes.NYearsAfter:
                                int pdn8 = conditionItem.ParameterDateNumber;
                                dt = dtToday.AddYears(pdn8);
                                break;
                            // An unlisted date type leaves dt null, so the expression compares
                            // with the literal null.
                            default:
                                break;
                        }

                        // Only the three Specified Year, Month and Day cases keep their bare
                        // number in value; every other date type is turned into source text here.
                        if (conditionItem.ExpressionDateType != ExpressionDateTypes.SpecifiedYear && conditionItem.ExpressionDateType != ExpressionDateTypes.SpecifiedMonth && conditionItem.ExpressionDateType != ExpressionDateTypes.SpecifiedDay)
                        {
                            if (dt.HasValue)
                            {
                                //時分秒とか入っててＳＱＬサーバでバグるのでやめる。
                                var dd = dt.Value;
                                // Example: dt at midnight on day d of month m in year y becomes
                                // new DateTime(y, m, d, 0, 0, 0, 0).Date. The trailing .Date also
                                // clears any time carried over from dateTimeNow in the week, month
                                // and year cases.
                                value = $"new DateTime({dd.Year}, {dd.Month}, {dd.Day}, {dd.Hour}, {dd.Minute}, {dd.Second}, {dd.Millisecond}).Date";
                            }
                            else
                            {
                                value = "null";
                            }
                        }
                        break;
                    case TermTypes.Time:
                        if (conditionItem.ParameterTime.HasValue)
                        {
                            var d = (TimeSpan)conditionItem.ParameterTime;
                            // Rebuilds the span field by field, so one hour thirty becomes new
                            // TimeSpan(0, 1, 30, 0, 0); with no time entered, the literal null is
                            // written instead.
                            value = $"new TimeSpan({d.Days}, {d.Hours}, {d.Minutes}, {d.Seconds}, {d.Milliseconds})";
                        }
                        else
                        {
                            value = "null";
                        }
                        break;
                    default:
                        break;
                }

                // Returns the finished boolean text for one item, including any collection call it
                // opens and closes.
                var str = GetExpressionWithComparison(conditionItem, term, value, rootInfoType);

                // A group-start item can only sit at index 0 of its group, because
                // SplitIntoExpressionGroups begins a new group there. Its RootExpressionAndOrType
                // is used by ExecuteSearch, not here.
                if (conditionItem.IsFirstExpression || conditionItem.IsRootExpressionAfterSecondGroup)
                {
                    body.Append("x => " + str);
                }
                else
                {
                    // Or writes ||; any other ParameterAndOrType writes &&.
                    if (conditionItem.ParameterAndOrType == ComparisonTypes.Or)
                    {
                        body.Append(" || " + str);
                    }
                    else
                    {
                        body.Append(" && " + str);
                    }
                }
            }

            // Closes the Where opened in head. The projection and ToList run the query and produce
            // the List<int> that ExecuteSearch casts.
            body.Append(").Select(x=> x.Id).ToList();");
            body.Append("\r\nreturn list;");

            return body.ToString();
        }

        /// <summary>
        /// Uses an already attached Term as is. Otherwise it looks up TermId among the enabled
        /// terms of the root type (no relation) or of TgtInfoType, and First throws when no term
        /// has that id. For an item without a relation, its RootInfoType must equal the group's
        /// root type, or an exception naming the item's No is thrown.
        /// </summary>
        private Term ResolveTerm(InfoTypes rootInfoType, ConditionItem item)
        {
            Term term = item.Term;
            //すでにTermが解決済みの場合ではない場合は、Idから解決する。
            if (item.Term == null)
            {
                InfoTypes type;
                if (item.SearchRelationType == SearchRelationTypes.None)
                {
                    type = rootInfoType;

                    if (rootInfoType != item.RootInfoType)
                    {
                        throw new Exception($"{item.No}番目の式の情報タイプが、検索対象の情報タイプ（{rootInfoType}）と、一致しません。");
                    }
                }
                else
                {
                    type = item.TgtInfoType;
                }
                term = TermMain.Instance.TermListOfEnabledTypeDict[(int)type].First(x => x.Id == item.TermId);
            }

            return term;
        }

        /// <summary>
        /// Combines three pieces: leftLeftString, a prefix that opens a collection filter for many
        /// relations such as x.Base.Ts.Where(b =&gt; ; leftString, the member or collection being
        /// tested; and rightString, the value text. The type builder writes the per-item comparison
        /// into leftOperatorRightString, and GetLeftOperatorRightString then appends the closing
        /// part for many relations.
        /// </summary>
        private string GetExpressionWithComparison(ConditionItem conditionItem, Term term, object value, InfoTypes rootInfoType)
        {
            // The root type when there is no relation, otherwise TgtInfoType; this name is spliced
            // into paths such as x.Base.{type}One.
            var tableName = GetTable(conditionItem, rootInfoType);

            var termName = term.Name;

            var leftString = "";
            var leftLeftString = "";
            // Only the number builder takes rightString by ref, because it replaces empty text
            // with null and adds the (decimal) prefix; the other builders read it as given.
            var rightString = (value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture));
            var leftOperatorRightString = "";

            switch (term.TermType)
            {
                case TermTypes.Text:
                    GetTextExpression(conditionItem, tableName, termName, ref leftString, ref leftLeftString, rightString, ref leftOperatorRightString);
                    break;

                case TermTypes.Int:
                case TermTypes.Decimal:
                    GetNumberExpression(conditionItem, term, tableName, termName, ref leftString, ref leftLeftString, ref rightString, ref leftOperatorRightString);
                    break;

                case TermTypes.Check:
                    GetCheckExpression(conditionItem, tableName, termName, ref leftString, ref leftLeftString, ref leftOperatorRightString);
                    break;

                case TermTypes.Category:
                    GetCategoryExpression(conditionItem, tableName, termName, ref leftString, ref leftLeftString, rightString, ref leftOperatorRightString);
                    break;

                case TermTypes.Date:
                    GetDateExpression(conditionItem, tableName, termName, ref leftString, ref leftLeftString, rightString, ref leftOperatorRightString);
                    break;

                case TermTypes.Time:
                    GetTimeExpression(conditionItem, tableName, termName, ref leftString, ref leftLeftString, rightString, ref leftOperatorRightString);
                    break;

                default:
                    break;
            }

            // By this point leftLeftString is empty for the Number operator, either cleared or
            // never set, so the join is just the collection expression that later gets .Count().
            string joinedLeftString = leftLeftString + leftString;
            leftOperatorRightString = GetLeftOperatorRightString(conditionItem, term, leftOperatorRightString, joinedLeftString);

            return leftOperatorRightString;
        }

        /// <summary>
        /// Builds text tests with Equals, Contains, StartsWith and EndsWith. For many relations the
        /// Where prefix goes into leftLeftString and the member into leftString, giving text like
        /// x.Base.Ts.Where(b =&gt; b.N.Contains("abc"), which GetLeftOperatorRightString closes
        /// with ).Any(). The two account terms test the linked account's Name instead of the term
        /// itself.
        /// </summary>
        private void GetTextExpression(ConditionItem conditionItem, InfoTypes type, TermNames termName, ref string leftString, ref string leftLeftString, string rightString, ref string leftOperatorRightString)
        {
            string name = termName switch
            {
                TermNames.UpdatedBy => "UpdatedAccount.Name",
                TermNames.CreatedBy => "CreatedAccount.Name",
                _ => termName.ToString(),
            };
            // One-to-one and parent relations need no lambda: the path x.Base.{type}One.{name},
            // x.BaseOne.{type}.{name} or x.BaseMany.{type}.{name} is tested directly.
            switch (conditionItem.SearchRelationType)
            {
                case SearchRelationTypes.None:
                    leftString = $"x.{name}";
                    break;
                case SearchRelationTypes.ChildOne:
                    leftLeftString = $"";
                    leftString = $"x.Base.{type}One.{name}";
                    break;
                case SearchRelationTypes.ChildMany:
                    leftLeftString = $"x.Base.{type}s.Where(b => ";
                    leftString = $"b.{name}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        // NotContains negates the whole chain, because member access binds tighter
                        // than !, giving !x.Base.Ts.Where(b => ...).Any().
                        leftLeftString = $"!x.Base.{type}s.Where(b => ";
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        // The Number operator tests only how many related rows exist, so the
                        // member is replaced by the collection itself.
                        leftString = $"x.Base.{type}s";
                    }
                    break;
                case SearchRelationTypes.ChildManyMany:
                    // Many-to-many rows go through Rights (Lefts for ParentManyMany): rows whose
                    // {type} navigation is null are dropped first, and the member is then reached
                    // through b.{type}.
                    leftLeftString = $"x.Base.Rights.Where(x => x.{type} != null).Where(b => ";
                    leftString = $"b.{type}.{name}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftLeftString = $"!x.Base.Rights.Where(x => x.{type} != null).Where(b => ";
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Rights.Where(x => x.{type} != null)";
                    }
                    break;
                case SearchRelationTypes.ParentOne:
                    leftLeftString = $"";
                    leftString = $"x.BaseOne.{type}.{name}";
                    break;
                case SearchRelationTypes.ParentMany:
                    leftLeftString = $"";
                    leftString = $"x.BaseMany.{type}.{name}";
                    break;
                case SearchRelationTypes.ParentManyMany:
                    leftLeftString = $"x.Base.Lefts.Where(x => x.{type} != null).Where(b => ";
                    leftString = $"b.{type}.{name}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftLeftString = $"!x.Base.Lefts.Where(x => x.{type} != null).Where(b => ";
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Lefts.Where(x => x.{type} != null)";
                    }
                    break;
                default:
                    break;
            }

            // Escapes quotes, backslashes and control characters, then drops the surrounding quotes
            // (FormatLiteral escapes a quote only when it adds them), because the quotes are added
            // in each case below. Example: a"b becomes a\"b, then "a\"b" in the script.
            rightString = Microsoft.CodeAnalysis.CSharp.SymbolDisplay.FormatLiteral(rightString, true)[1..^1];

            switch (conditionItem.TextComparisonType)
            {
                case ComparisonTypes.Equal:
                    // An empty value also matches null, giving (x.N.Equals(null) ||
                    // x.N.Equals("")) once the closing parenthesis is added below; a non-empty
                    // value gives just x.N.Equals("abc").
                    var col1 = string.IsNullOrEmpty(rightString) ? "(" + leftString + ".Equals(null) || " : "";
                    leftOperatorRightString = $"{leftLeftString}{col1}{leftString}.Equals(\"{rightString}\")";
                    if (!string.IsNullOrEmpty(col1))
                    {
                        leftOperatorRightString += ")";
                    }
                    break;
                case ComparisonTypes.NotEqual:
                    // With an empty value, NotEqual requires a member that is neither null nor
                    // empty: (!x.N.Equals(null) && !x.N.Equals("")).
                    var col2 = string.IsNullOrEmpty(rightString) ? "(!" + leftString + ".Equals(null) && " : "";
                    leftOperatorRightString = $"{leftLeftString}{col2}!{leftString}.Equals(\"{rightString}\")";
                    if (!string.IsNullOrEmpty(col2))
                    {
                        leftOperatorRightString += ")";
                    }
                    break;
                case ComparisonTypes.Contains:
                    leftOperatorRightString = $"{leftLeftString}{leftString}.Contains(\"{rightString}\")";
                    break;
                case ComparisonTypes.NotContains:
                    leftOperatorRightString = $"{leftLeftString}!{leftString}.Contains(\"{rightString}\")";
                    break;
                case ComparisonTypes.StartsWith:
                    leftOperatorRightString = $"{leftLeftString}{leftString}.StartsWith(\"{rightString}\")";
                    break;
                case ComparisonTypes.NotStartsWith:
                    leftOperatorRightString = $"{leftLeftString}!{leftString}.StartsWith(\"{rightString}\")";
                    break;
                case ComparisonTypes.EndsWith:
                    leftOperatorRightString = $"{leftLeftString}{leftString}.EndsWith(\"{rightString}\")";
                    break;
                case ComparisonTypes.NotEndsWith:
                    leftOperatorRightString = $"{leftLeftString}!{leftString}.EndsWith(\"{rightString}\")";
                    break;
                default:
                    break;
            }

            //「fooがいるすべて」の場合は、x.Baseにメソッドをくっつけてはいけない。
            if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
            {
                // With both cleared, GetLeftOperatorRightString writes the whole item from the
                // collection alone, such as x.Base.Ts.Count() >= 3.
                leftLeftString = "";
                leftOperatorRightString = "";
            }
        }

        /// <summary>
        /// Unlike the text builder, this one writes the Where or aggregate call and its lambda into
        /// leftString and leaves them open for the comparison and closing parenthesis. Example:
        /// ChildMany with Contains and Equal 5 gives x.Base.Ts.Where(b =&gt; b.N == 5, and ).Any()
        /// is appended later. With Sum the call is x.Base.Ts.Sum(b =&gt; b.N, and
        /// GetLeftOperatorRightString writes the comparison.
        /// </summary>
        private void GetNumberExpression(ConditionItem conditionItem, Term term, InfoTypes type, TermNames termName, ref string leftString, ref string leftLeftString, ref string rightString, ref string leftOperatorRightString)
        {
            // Where for the Contains, NotContains, Count and Number operators, the aggregate
            // method name for Average, Max, Min and Sum, and empty for relations that are not
            // many.
            var oAggregateString = GetMidAggregateString(conditionItem);
            switch (conditionItem.SearchRelationType)
            {
                case SearchRelationTypes.None:
                    leftString = $"x.{termName}";
                    break;
                case SearchRelationTypes.ChildOne:
                    leftLeftString = $"";
                    leftString = $"x.Base.{type}One.{termName}";
                    break;
                case SearchRelationTypes.ChildMany:
                    leftString = $"x.Base.{type}s.{oAggregateString}(b => b.{termName}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.{type}s";
                    }
                    break;
                case SearchRelationTypes.ChildManyMany:
                    leftString = $"x.Base.Rights.Where(x => x.{type} != null).{oAggregateString}(b => b.{type}.{termName}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Rights.Where(x => x.{type} != null)";
                    }
                    break;
                case SearchRelationTypes.ParentOne:
                    leftLeftString = $"";
                    leftString = $"x.BaseOne.{type}.{termName}";
                    break;
                case SearchRelationTypes.ParentMany:
                    leftLeftString = $"";
                    leftString = $"x.BaseMany.{type}.{termName}";
                    break;
                case SearchRelationTypes.ParentManyMany:
                    leftString = $"x.Base.Lefts.Where(x => x.{type} != null).{oAggregateString}(b => b.{type}.{termName}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Lefts.Where(x => x.{type} != null)";
                    }
                    break;
                default:
                    break;
            }

            if (term.TermType == TermTypes.Decimal)
            {
                // Empty text becomes the literal null. A decimal value is cast, so 2.5 is written
                // (decimal)2.5 and compares with a decimal column instead of being a double
                // literal.
                rightString = rightString != "" ? "(decimal)" + rightString : $"null";
            }
            else
            {
                rightString = rightString != "" ? rightString : $"null";
            }

            // Only these operators compare each related value here. For Number and the aggregates,
            // leftOperatorRightString stays empty and GetLeftOperatorRightString produces the
            // whole comparison.
            if (conditionItem.ManyOperatorType == ManyOperatorTypes.Contains || conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains || conditionItem.ManyOperatorType == ManyOperatorTypes.Count)
            {
                leftOperatorRightString = GetComparisonString(conditionItem.NumberComparisonType, leftString, rightString);
            }
        }

        /// <summary>
        /// Compares the Date part of the column, or its Year, Month or Day for the Specified types,
        /// so the time of day in stored values does not affect the match. The column is cast to
        /// DateTime before the part is taken. The comparison is always built from
        /// DateComparisonType and then cleared for Number.
        /// </summary>
        private string GetDateExpression(ConditionItem conditionItem, InfoTypes type, TermNames termName, ref string leftString, ref string leftLeftString, string rightString, ref string leftOperatorRightString)
        {
            string piece = conditionItem.ExpressionDateType switch
            {
                ExpressionDateTypes.SpecifiedYear => "Year",
                ExpressionDateTypes.SpecifiedMonth => "Month",
                ExpressionDateTypes.SpecifiedDay => "Day",
                _ => "Date",
            };

            switch (conditionItem.SearchRelationType)
            {
                case SearchRelationTypes.None:
                    // Example with no relation, Today and GreaterThanOrEqual: ((DateTime)x.N).Date
                    // >= new DateTime(...).Date.
                    leftString = $"((DateTime)x.{termName}).{piece}";
                    break;
                case SearchRelationTypes.ChildOne:
                    leftLeftString = $"";
                    leftString = $"((DateTime)x.Base.{type}One.{termName}).{piece}";
                    break;
                case SearchRelationTypes.ChildMany:
                    // Many relations leave Where( open; after the comparison,
                    // GetLeftOperatorRightString appends ).Any() or ).Count() and its test.
                    leftString = $"x.Base.{type}s.Where(b => ((DateTime)b.{termName}).{piece}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.{type}s";
                    }
                    break;
                case SearchRelationTypes.ChildManyMany:
                    leftString = $"x.Base.Rights.Where(x => x.{type} != null).Where(b => ((DateTime)b.{type}.{termName}).{piece}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Rights.Where(x => x.{type} != null)";
                    }
                    break;
                case SearchRelationTypes.ParentOne:
                    leftLeftString = $"";
                    leftString = $"((DateTime)x.BaseOne.{type}.{termName}).{piece}";
                    break;
                case SearchRelationTypes.ParentMany:
                    leftLeftString = $"";
                    leftString = $"((DateTime)x.BaseMany.{type}.{termName}).{piece}";
                    break;
                case SearchRelationTypes.ParentManyMany:
                    leftString = $"x.Base.Lefts.Where(x => x.{type} != null).Where(b => ((DateTime)b.{type}.{termName}).{piece}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Lefts.Where(x => x.{type} != null)";
                    }
                    break;
                default:
                    break;
            }

            leftOperatorRightString = GetComparisonString(conditionItem.DateComparisonType, leftString, rightString);

            //「fooがいるすべて」の場合は、x.Baseにメソッドをくっつけてはいけない。
            if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
            {
                leftOperatorRightString = "";
            }

            return leftOperatorRightString;
        }

        /// <summary>
        /// Booleans have no right side: IsTrue writes the member and IsFalse writes it negated with
        /// !. For many relations the test is the lambda body itself, as in x.Base.Ts.Where(b =&gt;
        /// !b.N, which is closed later with ).Any(). For no relation and one-to-one relations, any
        /// CheckComparisonType other than these two leaves the expression empty.
        /// </summary>
        private void GetCheckExpression(ConditionItem conditionItem, InfoTypes type, TermNames termName, ref string leftString, ref string leftLeftString, ref string leftOperatorRightString)
        {
            string aggregateString = GetMidAggregateString(conditionItem);
            switch (conditionItem.SearchRelationType)
            {
                case SearchRelationTypes.None:
                    leftString = $"x.{termName}";
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftOperatorRightString = leftString ?? "";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftOperatorRightString = $"!" + leftString;
                            break;
                    }
                    break;
                case SearchRelationTypes.ChildOne:
                    leftLeftString = $"";
                    leftString = $"x.Base.{type}One.{termName}";
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftOperatorRightString = leftString ?? "";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftOperatorRightString = $"!" + leftString;
                            break;
                    }
                    break;
                case SearchRelationTypes.ChildMany:
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftString = $"x.Base.{type}s.{aggregateString}(b => b.{termName}";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftString = $"x.Base.{type}s.{aggregateString}(b => !b.{termName}";
                            break;
                    }
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.{type}s";
                    }
                    // Copied so the open call becomes the item's expression; the closing )
                    // together with Any or Count comes from GetLeftOperatorRightString.
                    leftOperatorRightString = leftString;
                    break;
                case SearchRelationTypes.ChildManyMany:
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftString = $"x.Base.Rights.Where(x => x.{type} != null).{aggregateString}(b => b.{type}.{termName}";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftString = $"x.Base.Rights.Where(x => x.{type} != null).{aggregateString}(b => !b.{type}.{termName}";
                            break;
                    }
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Rights.Where(x => x.{type} != null)";
                    }
                    leftOperatorRightString = leftString;
                    break;
                case SearchRelationTypes.ParentOne:
                    leftLeftString = $"";
                    leftString = $"x.BaseOne.{type}.{termName}";
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftOperatorRightString = leftString ?? "";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftOperatorRightString = $"!" + leftString;
                            break;
                    }
                    break;
                case SearchRelationTypes.ParentMany:
                    leftLeftString = $"";
                    leftString = $"x.BaseMany.{type}.{termName}";
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftOperatorRightString = leftString ?? "";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftOperatorRightString = $"!" + leftString;
                            break;
                    }
                    break;
                case SearchRelationTypes.ParentManyMany:
                    switch (conditionItem.CheckComparisonType)
                    {
                        case ComparisonTypes.IsTrue:
                            leftString = $"x.Base.Lefts.Where(x => x.{type} != null).{aggregateString}(b => b.{type}.{termName}";
                            break;
                        case ComparisonTypes.IsFalse:
                            leftString = $"x.Base.Lefts.Where(x => x.{type} != null).{aggregateString}(b => !b.{type}.{termName}";
                            break;
                    }
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Lefts.Where(x => x.{type} != null)";
                    }
                    leftOperatorRightString = leftString;
                    break;
                default:
                    break;
            }

            //「fooがいるすべて」の場合は、x.Baseにメソッドをくっつけてはいけない。
            if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
            {
                leftLeftString = "";
                leftOperatorRightString = "";
            }
        }

        /// <summary>
        /// Compares the foreign key column, the term name with Id appended, against the category
        /// id. Only Equal and NotEqual produce text; every ordering or text operator leaves the
        /// expression empty.
        /// </summary>
        private string GetCategoryExpression(ConditionItem conditionItem, InfoTypes type, TermNames termName, ref string leftString, ref string leftLeftString, string rightString, ref string leftOperatorRightString)
        {
            switch (conditionItem.SearchRelationType)
            {
                case SearchRelationTypes.None:
                    leftString = $"x.{termName}Id";
                    break;
                case SearchRelationTypes.ChildOne:
                    leftLeftString = $"";
                    leftString = $"x.Base.{type}One.{termName}Id";
                    break;
                case SearchRelationTypes.ChildMany:
                    leftLeftString = $"x.Base.{type}s.Where(b => ";
                    leftString = $"b.{termName}Id";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftLeftString = $"!x.Base.{type}s.Where(b => ";
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.{type}s";
                    }
                    break;
                case SearchRelationTypes.ChildManyMany:
                    leftLeftString = $"x.Base.Rights.Where(x => x.{type} != null).Where(b =>";
                    leftString = $"b.{type}.{termName}Id";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftLeftString = $"!x.Base.Rights.Where(x => x.{type} != null).Where(b => ";
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Rights.Where(x => x.{type} != null)";
                    }
                    break;
                case SearchRelationTypes.ParentOne:
                    leftLeftString = $"";
                    leftString = $"x.BaseOne.{type}.{termName}Id";
                    break;
                case SearchRelationTypes.ParentMany:
                    leftLeftString = $"";
                    leftString = $"x.BaseMany.{type}.{termName}Id";
                    break;
                case SearchRelationTypes.ParentManyMany:
                    leftLeftString = $"x.Base.Lefts.Where(x => x.{type} != null).Where(b => ";
                    leftString = $"b.{type}.{termName}Id";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftLeftString = $"!x.Base.Lefts.Where(x => x.{type} != null).Where(b => ";
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Lefts.Where(x => x.{type} != null)";
                    }
                    break;
                default:
                    break;
            }

            switch (conditionItem.CategoryComparisonType)
            {
                case ComparisonTypes.Equal:
                    // Category ids 0 and 1 are both treated as the standard category, which a null
                    // column also stands for, so Equal becomes "(x.CId == null || x.CId == 1)",
                    // in parentheses so that a condition joined to it by And applies to both, and
                    // NotEqual becomes "x.CId != null && x.CId != 1".
                    if (rightString == "0" || rightString == "1")
                    {
                        //0, 1は、「標準」のことなので、nullでもそのように扱いたいから、こう書く。結果は同じ。
                        leftOperatorRightString = leftLeftString + "(" + leftString + $" == null || " + leftString + $" == 1)";
                    }
                    else
                    {
                        // Any other id is compared directly, for example x.NId == 5, or for many
                        // relations x.Base.Ts.Where(b => b.NId == 5, which is closed later with
                        // ).Any().
                        leftOperatorRightString = leftLeftString + leftString + $" == " + rightString;
                    }
                    break;
                case ComparisonTypes.NotEqual:
                    if (rightString == "0" || rightString == "1")
                    {
                        //0, 1は、「標準」のことなので、nullでもそのように扱いたいから、こう書く。結果は同じ。
                        leftOperatorRightString = leftLeftString + leftString + $" != null && " + leftString + $" != 1";
                    }
                    else
                    {
                        leftOperatorRightString = leftLeftString + leftString + $" != " + rightString;
                    }
                    break;
                case ComparisonTypes.LessThan:
                    break;
                case ComparisonTypes.GreaterThan:
                    break;
                case ComparisonTypes.LessThanOrEqual:
                    break;
                case ComparisonTypes.GreaterThanOrEqual:
                    break;
                case ComparisonTypes.Contains:
                    break;
                case ComparisonTypes.NotContains:
                    break;
                case ComparisonTypes.StartsWith:
                    break;
                case ComparisonTypes.NotStartsWith:
                    break;
                case ComparisonTypes.EndsWith:
                    break;
                case ComparisonTypes.NotEndsWith:
                    break;
                default:
                    break;
            }

            //「fooがいるすべて」の場合は、x.Baseにメソッドをくっつけてはいけない。
            if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
            {
                leftLeftString = "";
                leftOperatorRightString = "";
            }

            return leftOperatorRightString;
        }

        /// <summary>
        /// Same layout as the number builder but without aggregates: many relations always use
        /// Where, and the operator comes from NumberComparisonType. Example with no relation and
        /// GreaterThanOrEqual: x.N &gt;= new TimeSpan(0, 9, 0, 0, 0).
        /// </summary>
        internal void GetTimeExpression(ConditionItem conditionItem, InfoTypes type, TermNames termName, ref string leftString, ref string leftLeftString, string rightString, ref string leftOperatorRightString)
        {
            switch (conditionItem.SearchRelationType)
            {
                case SearchRelationTypes.None:
                    leftString = $"x.{termName}";
                    break;
                case SearchRelationTypes.ChildOne:
                    leftLeftString = $"";
                    leftString = $"x.Base.{type}One.{termName}";
                    break;
                case SearchRelationTypes.ChildMany:
                    leftString = $"x.Base.{type}s.Where(b => b.{termName}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.{type}s";
                    }
                    break;
                case SearchRelationTypes.ChildManyMany:
                    leftString = $"x.Base.Rights.Where(x => x.{type} != null).Where(b => b.{type}.{termName}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Rights.Where(x => x.{type} != null)";
                    }
                    break;
                case SearchRelationTypes.ParentOne:
                    leftLeftString = $"";
                    leftString = $"x.BaseOne.{type}.{termName}";
                    break;
                case SearchRelationTypes.ParentMany:
                    leftLeftString = $"";
                    leftString = $"x.BaseMany.{type}.{termName}";
                    break;
                case SearchRelationTypes.ParentManyMany:
                    leftString = $"x.Base.Lefts.Where(x => x.{type} != null).Where(b => b.{type}.{termName}";
                    if (conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains)
                    {
                        leftString = $"!" + leftString;
                    }
                    else if (conditionItem.ManyOperatorType == ManyOperatorTypes.Number)
                    {
                        leftString = $"x.Base.Lefts.Where(x => x.{type} != null)";
                    }
                    break;
                default:
                    break;
            }

            if (conditionItem.ManyOperatorType == ManyOperatorTypes.Contains || conditionItem.ManyOperatorType == ManyOperatorTypes.NotContains || conditionItem.ManyOperatorType == ManyOperatorTypes.Count)
            {
                leftOperatorRightString = GetComparisonString(conditionItem.NumberComparisonType, leftString, rightString);
            }
        }

        /// <summary>
        /// Makes the same choice as ResolveTerm, so the type written into the path matches the type
        /// whose term list was searched.
        /// </summary>
        private InfoTypes GetTable(ConditionItem conditionItem, InfoTypes rootInfoType)
        {
            InfoTypes type;
            if (conditionItem.SearchRelationType == SearchRelationTypes.None)
            {
                type = rootInfoType;
            }
            else
            {
                type = conditionItem.TgtInfoType;
            }
            return type;
        }

        /// <summary>
        /// Only the six equality and ordering operators produce text; any other type, such as
        /// Contains, returns empty text.
        /// </summary>
        private string GetComparisonString(ComparisonTypes comparisonType, string leftString, string rightString)
        {
            var leftOperatorRightString = "";

            switch (comparisonType)
            {
                case ComparisonTypes.Equal:
                    leftOperatorRightString = leftString + " == " + rightString;
                    break;
                case ComparisonTypes.NotEqual:
                    leftOperatorRightString = leftString + " != " + rightString;
                    break;
                case ComparisonTypes.GreaterThan:
                    leftOperatorRightString = leftString + " > " + rightString;
                    break;
                case ComparisonTypes.GreaterThanOrEqual:
                    leftOperatorRightString = leftString + " >= " + rightString;
                    break;
                case ComparisonTypes.LessThan:
                    leftOperatorRightString = leftString + " < " + rightString;
                    break;
                case ComparisonTypes.LessThanOrEqual:
                    leftOperatorRightString = leftString + " <= " + rightString;
                    break;
                default:
                    break;
            }

            return leftOperatorRightString;
        }

        /// <summary>
        /// Only the three relations that filter over a collection get a method name. The four
        /// aggregate names are written into the script as LINQ method names, and every other
        /// operator uses Where.
        /// </summary>
        private string GetMidAggregateString(ConditionItem conditionItem)
        {
            if (conditionItem.SearchRelationType == SearchRelationTypes.ChildMany || conditionItem.SearchRelationType == SearchRelationTypes.ChildManyMany || conditionItem.SearchRelationType == SearchRelationTypes.ParentManyMany)
            {
                return conditionItem.ManyOperatorType switch
                {
                    ManyOperatorTypes.Average => "Average",
                    ManyOperatorTypes.Max => "Max",
                    ManyOperatorTypes.Min => "Min",
                    ManyOperatorTypes.Sum => "Sum",
                    _ => "Where",
                };
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Finishes a many-relation expression. Contains and NotContains close the open Where with
        /// ).Any(). Count appends ).Count() and its test, as in ...Where(b =&gt; b.N &gt;
        /// 5).Count() &gt;= 2. Number tests the size of the collection, as in x.Base.Ts.Count()
        /// &gt;= 3. The aggregates close their call and compare, as in x.Base.Ts.Sum(b =&gt; b.N)
        /// &gt; 100. Other relations return unchanged.
        /// </summary>
        private string GetLeftOperatorRightString(ConditionItem conditionItem, Term term, string leftOperatorRightString, string joinedLeftString)
        {
            // An aggregate of a decimal term is a decimal, which compares only with a decimal, so
            // its many-parameter gets the same "(decimal)" prefix as the per-item number.
            var aggregatePrefix = term.TermType == TermTypes.Decimal ? "(decimal)" : "";
            if (conditionItem.SearchRelationType == SearchRelationTypes.ChildMany || conditionItem.SearchRelationType == SearchRelationTypes.ChildManyMany || conditionItem.SearchRelationType == SearchRelationTypes.ParentManyMany)
            {
                switch (conditionItem.ManyOperatorType)
                {
                    case ManyOperatorTypes.Contains:
                        // The NotContains negation is already at the front of the chain, so both
                        // cases close the same way.
                        leftOperatorRightString += $").Any()";
                        break;
                    case ManyOperatorTypes.NotContains:
                        leftOperatorRightString += $").Any()";
                        break;
                    case ManyOperatorTypes.Count:
                        var s1 = $").Count()";
                        // s1 is passed as the left side so the test text follows ).Count(); the
                        // Where lambda before it is already in leftOperatorRightString.
                        leftOperatorRightString += GetComparisonString(conditionItem.ManyNumberComparisonType, s1, FormatManyParameter(conditionItem.ManyParameterText));
                        break;
                    case ManyOperatorTypes.Number:
                        // Every builder leaves leftOperatorRightString empty for Number, so the
                        // result is the collection count test alone.
                        leftOperatorRightString += GetComparisonString(conditionItem.ManyNumberComparisonType, joinedLeftString + $".Count()", FormatManyParameter(conditionItem.ManyParameterText));
                        break;
                    case ManyOperatorTypes.Average:
                        // joinedLeftString holds the open aggregate call, so the added ) closes it
                        // before the operator.
                        leftOperatorRightString += GetComparisonString(conditionItem.ManyNumberComparisonType, (joinedLeftString + ")"), aggregatePrefix + FormatManyParameter(conditionItem.ManyParameterText));
                        break;
                    case ManyOperatorTypes.Max:
                        leftOperatorRightString += GetComparisonString(conditionItem.ManyNumberComparisonType, (joinedLeftString + ")"), aggregatePrefix + FormatManyParameter(conditionItem.ManyParameterText));
                        break;
                    case ManyOperatorTypes.Min:
                        leftOperatorRightString += GetComparisonString(conditionItem.ManyNumberComparisonType, (joinedLeftString + ")"), aggregatePrefix + FormatManyParameter(conditionItem.ManyParameterText));
                        break;
                    case ManyOperatorTypes.Sum:
                        leftOperatorRightString += GetComparisonString(conditionItem.ManyNumberComparisonType, (joinedLeftString + ")"), aggregatePrefix + FormatManyParameter(conditionItem.ManyParameterText));
                        break;
                    default:
                        break;
                }
            }

            return leftOperatorRightString;
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Float, which allows surrounding
        /// spaces, a sign, a decimal point and an exponent but no thousands separator, then writes
        /// the number back in invariant form. Example: 1e3 becomes 1000, while 1,000, null or empty
        /// text throws with the text in the message. The result holds only a sign, digits and a
        /// point, so it is spliced in as a numeric literal.
        /// </summary>
        private static string FormatManyParameter(string text)
        {
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            throw new Exception($"集計条件の値（{text}）が数値ではありません。");
        }
    }
}
