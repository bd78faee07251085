/*
 * Builds the fixed choice lists that a search-condition editor offers: comparison operators for
 * each kind of value (and/or, category, check, date, text, number), specified and relative date
 * expressions, table relation kinds, and the ways to treat a child field that has many values.
 * Each entry pairs an enum value with the Japanese label shown for it. Entries sit in the list in
 * the order they are added. The constructor fills every list, and nothing else in the class writes
 * to them, so an instance is ready to bind as soon as it is built. ConditionItemEx resolves an
 * instance from the container and copies entries out of the many-operator lists to suit the
 * selected term's type.
 */
using System.Collections.ObjectModel;
using Prisarix.Core.Entity;

namespace Prisarix.Search.Base;

/// <summary>
/// 絞り込みの入力を、支援するクラス
/// </summary>
public class ConditionHelper
{
    /// <summary>
    /// 関連テーブルの種類リスト
    /// </summary>
    public ObservableCollection<SearchRelationItem> SearchRelationList { get; set; }= new();

    /// <summary>
    /// かつ、または指定内容の比較種類のリスト
    /// </summary>
    public ObservableCollection<ComparisonItem> AndOrExpressionOperatorList { get; set; } = new();

    /// <summary>
    /// カテゴリーの比較種類のリスト
    /// </summary>
    public ObservableCollection<ComparisonItem> CategoryComparisonList { get; set; } = new();

    /// <summary>
    /// チェックボックスの比較種類のリスト
    /// </summary>
    public ObservableCollection<ComparisonItem> CheckComparisonList { get; set; } = new();


    /// <summary>
    /// 数字の比較種類のリスト
    /// </summary>
    public ObservableCollection<ComparisonItem> NumberComparisonList { get; set; } = new();

    /// <summary>
    /// 日付の比較種類のリスト
    /// </summary>
    public ObservableCollection<ComparisonItem> DateComparisonList { get; set; } = new();

    /// <summary>
    /// テキストの比較種類のリスト
    /// </summary>
    public ObservableCollection<ComparisonItem> TextComparisonList { get; set; } = new();


    /// <summary>
    /// 日付などの種類リスト
    /// </summary>
    public ObservableCollection<ExpressionDateItem> ExpressionDateList { get; set; } = new();

    /// <summary>
    /// 複数の子供をどのように扱うか
    /// </summary>
    public List<ManyOperatorItem> ManyOperatorSet1List { get; set; } = new();

    /// <summary>
    /// 複数の子供をどのように扱うか
    /// </summary>
    public List<ManyOperatorItem> ManyOperatorSubSet2List { get; set; } = new();

    /// <summary>
    /// カテゴリ用　複数の子供をどのように扱うか
    /// </summary>
    public List<ManyOperatorItem> ManyOperatorSubSet1List { get; set; } = new();

    /// <summary>
    /// The four fill steps do not depend on each other. Only SetComparisonList clears its lists
    /// first, so running the other three again on the same instance would duplicate their entries.
    /// </summary>
    public ConditionHelper()
    {
        SetComparisonList();
        SetExpressionDateList();
        SetSearchRelationList();
        SetManyOperatorList();
    }

    /// <summary>
    /// 各比較方法のリストを作成する
    /// </summary>
    private void SetComparisonList()
    {
        // Clearing first means this method can run again without doubling its entries, although
        // the constructor is the only caller.
        AndOrExpressionOperatorList.Clear();
        AndOrExpressionOperatorList.Add(new()
            { Type = ComparisonTypes.And, Title = "かつ" });
        AndOrExpressionOperatorList.Add(new()
            { Type = ComparisonTypes.Or, Title = "または" });

        // The category and text lists reuse the same Equal and NotEqual values and titles; it is
        // the enum value, not the title, that tells one comparison from another.
        CategoryComparisonList.Clear();
        CategoryComparisonList.Add(new()
            { Type = ComparisonTypes.Equal, Title = "と等しい" });
        CategoryComparisonList.Add(new()
            { Type = ComparisonTypes.NotEqual, Title = "と等しくない" });

        CheckComparisonList.Clear();
        CheckComparisonList.Add(new()
            { Type = ComparisonTypes.IsTrue, Title = "チェックがある" });
        CheckComparisonList.Add(new()
            { Type = ComparisonTypes.IsFalse, Title = "チェックが無い" });

        // Dates reuse the ordering operators with wording about time. LessThan reads "より前"
        // (before) and LessThanOrEqual reads "以前", so an earlier date counts as the smaller one.
        // This list puts LessThan before GreaterThan, while the number list below uses the reverse
        // order.
        DateComparisonList.Clear();
        DateComparisonList.Add(new()
            { Type = ComparisonTypes.Equal, Title = "である" });
        DateComparisonList.Add(new()
            { Type = ComparisonTypes.NotEqual, Title = "ではない" });
        DateComparisonList.Add(new()
            { Type = ComparisonTypes.LessThan, Title = "より前" });
        DateComparisonList.Add(new()
            { Type = ComparisonTypes.GreaterThan, Title = "より後" });
        DateComparisonList.Add(new()
            { Type = ComparisonTypes.LessThanOrEqual, Title = "以前" });
        DateComparisonList.Add(new()
            { Type = ComparisonTypes.GreaterThanOrEqual, Title = "以降" });
        
        // Text gets eight operators, each positive test followed by its negation: equality,
        // containment, prefix and suffix.
        TextComparisonList.Clear();
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.Equal, Title = "と等しい" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.NotEqual, Title = "と等しくない" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.Contains, Title = "を含む" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.NotContains, Title = "を含まない" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.StartsWith, Title = "で始まる" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.NotStartsWith, Title = "で始まらない" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.EndsWith, Title = "で終わる" });
        TextComparisonList.Add(new()
            { Type = ComparisonTypes.NotEndsWith, Title = "で終わらない" });

        // Numbers get the same six ordering operators as dates, but with wording about size; here
        // GreaterThan comes before LessThan.
        NumberComparisonList.Clear();
        NumberComparisonList.Add(new()
            { Type = ComparisonTypes.Equal, Title = "と等しい" });
        NumberComparisonList.Add(new()
            { Type = ComparisonTypes.NotEqual, Title = "と等しくない" });
        NumberComparisonList.Add(new()
            { Type = ComparisonTypes.GreaterThan, Title = "より大きい" });
        NumberComparisonList.Add(new()
            { Type = ComparisonTypes.LessThan, Title = "より小さい" });
        NumberComparisonList.Add(new()
            { Type = ComparisonTypes.GreaterThanOrEqual, Title = "以上" });
        NumberComparisonList.Add(new()
            { Type = ComparisonTypes.LessThanOrEqual, Title = "以下" });
    }

    /// <summary>
    /// 比較日付の追加
    /// </summary>
    private void SetExpressionDateList()
    {
        // A tuple array keeps all 38 type and title pairs in one table. The entries run from
        // specified and unset dates, through fixed days, first days of weeks, months, years and
        // fiscal years, to the N-before and N-after kinds. Titles of the N kinds hold only a unit
        // and a direction, such as "日前", with no count in them.
        var parameters = new[]
        {
            (ExpressionDateTypes.SpecifiedDate, "日付指定"),
            (ExpressionDateTypes.SpecifiedYear, "年（指定）"),
            (ExpressionDateTypes.SpecifiedMonth, "月（指定）"),
            (ExpressionDateTypes.SpecifiedDay, "日（指定）"),
            (ExpressionDateTypes.UnsetDate, "日付未設定"),
            (ExpressionDateTypes.DayBeforeYesterday, "一昨日"),
            (ExpressionDateTypes.Yesterday, "昨日"),
            (ExpressionDateTypes.Today, "今日"),
            (ExpressionDateTypes.Tomorrow, "明日"),
            (ExpressionDateTypes.DayAfterTomorrow, "明後日"),
            (ExpressionDateTypes.FirstDayTwoWeeksBefore, "先々週の初日"),
            (ExpressionDateTypes.FirstDayLastWeek, "先週の初日"),
            (ExpressionDateTypes.FirstDayThisWeek, "今週の初日"),
            (ExpressionDateTypes.FirstDayNextWeek, "来週の初日"),
            (ExpressionDateTypes.FirstDayTwoWeeksAfter, "再来週の初日"),
            (ExpressionDateTypes.FirstDayTwoMonthsBefore, "先々月の初日"),
            (ExpressionDateTypes.FirstDayLastMonth, "先月の初日"),
            (ExpressionDateTypes.FirstDayThisMonth, "今月の初日"),
            (ExpressionDateTypes.FirstDayNextMonth, "来月の初日"),
            (ExpressionDateTypes.FirstDayTwoMonthsAfter, "再来月の初日"),
            (ExpressionDateTypes.FirstDayTwoYearsBefore, "一昨年の初日"),
            (ExpressionDateTypes.FirstDayLastYear, "去年の初日"),
            (ExpressionDateTypes.FirstDayThisYear, "今年の初日"),
            (ExpressionDateTypes.FirstDayNextYear, "来年の初日"),
            (ExpressionDateTypes.FirstDayTwoYearsAfter, "再来年の初日"),
            (ExpressionDateTypes.FirstDayTwoFiscalYearsBefore, "一昨年度の初日"),
            (ExpressionDateTypes.FirstDayLastFiscalYear, "昨年度の初日"),
            (ExpressionDateTypes.FirstDayThisFiscalYear, "今年度の初日"),
            (ExpressionDateTypes.FirstDayNextFiscalYear, "来年度の初日"),
            (ExpressionDateTypes.FirstDayTwoFiscalYearsAfter, "再来年度の初日"),
            (ExpressionDateTypes.NDaysBefore, "日前"),
            (ExpressionDateTypes.NDaysAfter, "日後"),
            (ExpressionDateTypes.NWeeksBefore, "週前"),
            (ExpressionDateTypes.NWeeksAfter, "週後"),
            (ExpressionDateTypes.NMonthsBefore, "月前"),
            (ExpressionDateTypes.NMonthsAfter, "月後"),
            (ExpressionDateTypes.NYearsBefore, "年前"),
            (ExpressionDateTypes.NYearsAfter, "年後")
        };

        // Each tuple is deconstructed into its type and title. The list is not cleared first, so
        // each entry appears once only because the constructor is this method's single caller.
        foreach (var (type, title) in parameters)
        {
            ExpressionDateList.Add(new()
                { Type = type, Title = title });            
        }
    }

    /// <summary>
    /// 関連テーブルの種類を作成する
    /// </summary>
    private void SetSearchRelationList()
    {
        // There are seven relation kinds: none, then child and parent, each in one-to-one,
        // one-to-many and many-to-many form. ConditionItemEx reads None as meaning that the
        // condition uses the root row's own info type.
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.None, Title = "関連テーブル無し" });
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.ChildOne, Title = "1 to 1 の子" });
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.ChildMany, Title = "1 - 複 の子" });
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.ChildManyMany, Title = "複 - 複 の子" });
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.ParentOne, Title = "1 to 1 の親" });
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.ParentMany, Title = "1 - 複 の親" });
        SearchRelationList.Add(new()
            { Type = SearchRelationTypes.ParentManyMany, Title = "複 - 複 の親" });
    }

    /// <summary>
    /// 複数を意味する子供オブジェクトに対して、どう扱うか
    /// </summary>
    private void SetManyOperatorList()
    {
        // Set1 is the widest set, with eight entries: the two containment tests, Count, the
        // aggregates Average, Max, Min and Sum, and Number.
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Contains, Title = "を含む" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.NotContains, Title = "を含まない" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Count, Title = "の数" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Average, Title = "の平均" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Max, Title = "の最大値" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Min, Title = "最小値" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Sum, Title = "合計" });
        ManyOperatorSet1List.Add(new()
            { Type = ManyOperatorTypes.Number, Title = "全体の個数" });

        // SubSet1 is Set1 without Average and Sum, which leaves six entries in the same order.
        ManyOperatorSubSet1List.Add(new()
            { Type = ManyOperatorTypes.Contains, Title = "を含む" });
        ManyOperatorSubSet1List.Add(new()
            { Type = ManyOperatorTypes.NotContains, Title = "を含まない" });
        ManyOperatorSubSet1List.Add(new()
            { Type = ManyOperatorTypes.Count, Title = "の数" });
        ManyOperatorSubSet1List.Add(new()
            { Type = ManyOperatorTypes.Max, Title = "の最大値" });
        ManyOperatorSubSet1List.Add(new()
            { Type = ManyOperatorTypes.Min, Title = "最小値" });
        ManyOperatorSubSet1List.Add(new()
            { Type = ManyOperatorTypes.Number, Title = "全体の個数" });

        // SubSet2 keeps only the four entries that are not aggregates: Contains, NotContains,
        // Count and Number. ConditionItemEx gives this set to text, date, integer, check and time
        // terms.
        ManyOperatorSubSet2List.Add(new()
            { Type = ManyOperatorTypes.Contains, Title = "を含む" });
        ManyOperatorSubSet2List.Add(new()
            { Type = ManyOperatorTypes.NotContains, Title = "を含まない" });
        ManyOperatorSubSet2List.Add(new()
            { Type = ManyOperatorTypes.Count, Title = "の数" });
        ManyOperatorSubSet2List.Add(new()
            { Type = ManyOperatorTypes.Number, Title = "全体の個数" });
    }
}
