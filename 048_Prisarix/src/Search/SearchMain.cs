/*
 * Turns a list of search conditions into one boolean expression tree and runs it against one of
 * five entity sets, then shows the matching IDs on a list page of the main window. ExecuteSearch
 * sets the truncateInMemory flag, then calls GetExpressionBodyAll, which creates the lambda
 * parameter, converts each condition's raw input into a typed value and an operator, and asks
 * GetExpressionWithComparison for one comparison per condition. GetExpressionMakeBinary folds
 * those comparisons left to right, first within each bracketed group and then across groups. For
 * Person searches on a field whose name ends in 年齢, every row is loaded first and the tree is run
 * in memory, which is why the flag must be set before the tree is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using Expression = System.Linq.Expressions.Expression;


namespace Prisarix.Search
{
    /// <summary>
    /// Builds and runs a single search; it keeps the open context and the in-memory flag as
    /// instance state for the length of one ExecuteSearch call.
    /// </summary>
    internal class SearchMain
    {
        /// <summary>
        /// Set to the same instance as the using variable in ExecuteSearch, so it points at a
        /// disposed context once that block ends.
        /// </summary>
        private PrisarixEntities context;

        // True when the built expression is evaluated in memory rather than by the database.
        private bool truncateInMemory;

        /// <summary>
        /// 検索を実行します
        /// </summary>
        public void ExecuteSearch(ConditionRoot condition, List<ConditionItem> list)
        {
            // A null root or an empty condition list ends the search without touching the database
            // or changing the page.
            if (condition == null)
            {
                return;
            }

            if (list.Count == 0)
            {
                return;
            }
            //検索実行



            var tgt = condition.TargetTable;
            ParameterExpression param = null;
            Expression body = null;

            // Must be set before the tree is built, because GetExpressionWithComparison reads it
            // to choose between DbFunctions.TruncateTime and the local TruncateTimeInMemory. It
            // uses the same 年齢 name test as the Person branch below, so the choice of truncation
            // always matches where the query runs.
            truncateInMemory = tgt == TargetTableType.Person && list.Any(x => x.ExpressionFieldItem.Name.EndsWith("年齢"));
            // param is created inside GetExpressionBodyAll to match the target entity type and
            // passed back by ref, because the same ParameterExpression instance must be used both
            // in the body and in Expression.Lambda below. A target outside the five listed values
            // leaves param null.
            body = GetExpressionBodyAll(list, tgt, ref param);


            // The context exists only for this block; all query results are materialized with
            // ToList inside it, before it is disposed.
            using (var _context = context = PrisarixEntities.Create())
            {
                switch (tgt)
                {
                    case TargetTableType.Group:

                        // Only the distinct Grp IDs leave the database; the list page then loads
                        // its own rows for those IDs.
                        List<int> byJoin = _context.Grps.Where(Expression.Lambda<Func<Grp, bool>>(body, param)).Select(x => x.ID).Distinct().ToList();

                        // The page is switched first and DoEvents lets the UI process the
                        // navigation, so that contentFrame1.Content is already a GroupList when it
                        // is cast. If it is not, the as-cast gives null and the call throws.
                        MainWindow.StaticMainWindow.Show団体リストPage();
                        Utils.DoEvents();
                        (MainWindow.StaticMainWindow.contentFrame1.Content as GroupList).SearchExecuteOnIds(byJoin);

                        break;
                    case TargetTableType.Person:
                        // Same test as truncateInMemory: any condition on a field whose name ends
                        // in 年齢 sends the whole Person search down the in-memory path.
                        var kakunou = list.Where(x => x.ExpressionFieldItem.Name.EndsWith("年齢"));
                        if (kakunou.Any())
                        {
                            // Loads every Person row, then AsQueryable runs the same expression
                            // tree as LINQ to Objects, so the filter is compiled and run locally
                            // rather than translated to SQL.
                            var _list = _context.People.ToList();
                            var byJoin2 = _list.AsQueryable().Where(Expression.Lambda<Func<Person, bool>>(body, param))
                                .Select(x => x.ID).Distinct().ToList();

                            MainWindow.StaticMainWindow.Show個人リストPage();
                            Utils.DoEvents();
                            (MainWindow.StaticMainWindow.contentFrame3.Content as PersonList).SearchExecuteOnIds(byJoin2);
                        }
                        else
                        {
                            // No 年齢 condition, so the whole filter is translated and runs in the
                            // database like the other targets.
                            List<int> byJoin2 = _context.People.Where(Expression.Lambda<Func<Person, bool>>(body, param)).Select(x => x.ID).Distinct().ToList();

                            MainWindow.StaticMainWindow.Show個人リストPage();
                            Utils.DoEvents();
                            (MainWindow.StaticMainWindow.contentFrame3.Content as PersonList).SearchExecuteOnIds(byJoin2);
                        }


                        break;
                    case TargetTableType.Memo:
                        // Memo conditions are matched on GroupMemo rows, but GroupID is selected,
                        // so the result is the set of groups owning at least one matching memo. It
                        // is shown on the group list, and two matching memos of one group give a
                        // single ID because of Distinct.
                        List<int> byJoin3 = _context.GroupMemoes.Where(Expression.Lambda<Func<GroupMemo, bool>>(body, param)).Select(x => x.GroupID).Distinct().ToList();

                        MainWindow.StaticMainWindow.Show団体リストPage();
                        Utils.DoEvents();
                        (MainWindow.StaticMainWindow.contentFrame1.Content as GroupList).SearchExecuteOnIds(byJoin3);

                        break;
                    case TargetTableType.InfoA:
                        // InfoA and InfoB results both go to contentFrame3, the same frame used
                        // for the person list, after the matching page is shown.
                        List<int> byJoin4 = _context.InfoAs.Where(Expression.Lambda<Func<InfoA, bool>>(body, param)).Select(x => x.ID).Distinct().ToList();

                        MainWindow.StaticMainWindow.Show情報AリストPage();
                        Utils.DoEvents();
                        (MainWindow.StaticMainWindow.contentFrame3.Content as InfoAList).SearchExecuteOnIds(byJoin4);

                        break;
                    case TargetTableType.InfoB:
                        List<int> byJoin5 = _context.InfoBs.Where(Expression.Lambda<Func<InfoB, bool>>(body, param))
                            .Select(x => x.ID)
                            .Distinct()
                            .ToList();

                        MainWindow.StaticMainWindow.Show情報BリストPage();
                        Utils.DoEvents();
                        (MainWindow.StaticMainWindow.contentFrame3.Content as InfoBList).SearchExecuteOnIds(byJoin5);

                        break;

                    default:
                        break;
                }
            }

        }

        //複数条件の複数のAddOrを考慮して、結果セットを作る
        private Expression GetExpressionBodyAll(List<ConditionItem> list, TargetTableType tgt, ref ParameterExpression param)
        {
            // Picks the entity type for the lambda parameter "p"; every member access in the tree
            // is built on this parameter.
            switch (tgt)
            {
                case TargetTableType.Group:
                    param = Expression.Parameter(typeof(Grp), "p");
                    break;
                case TargetTableType.Person:
                    param = Expression.Parameter(typeof(Person), "p");
                    break;
                case TargetTableType.Memo:
                    param = Expression.Parameter(typeof(GroupMemo), "p");
                    break;
                case TargetTableType.InfoA:
                    param = Expression.Parameter(typeof(InfoA), "p");
                    break;
                case TargetTableType.InfoB:     
                    param = Expression.Parameter(typeof(InfoB), "p");
                    break;
                default:
                    break;
            }

            // llist holds one combined expression per bracketed group, and list2 collects the
            // comparisons of the group currently being read.
            List<ExpressionItem> llist = new List<ExpressionItem>();
            List<ExpressionItem> list2 = new List<ExpressionItem>();

            {
                // The operator joining the current group to the groups before it. The first group
                // keeps Add, but GetExpressionMakeBinary never reads the type of element 0, so it
                // has no effect.
                ExpressionType eT = ExpressionType.Add;


                foreach (var item in list)
                {
                    // A flagged item starts a new group: the comparisons gathered so far are
                    // folded into one expression and stored with the operator that was pending for
                    // that group. Then the flagged item's own RootExpressionAndOr becomes the
                    // operator for the group it opens. If the very first item is flagged, list2 is
                    // still empty and GetExpressionMakeBinary throws on index 0.
                    if (item.IsRootExpressionAfterSecondGroup)
                    {
                        Expression xx = GetExpressionMakeBinary(list2);

                        llist.Add(new ExpressionItem() { item = xx, type = eT });
                        list2.Clear();
                        // Example: items A, B(または), then C flagged with AND, then D(または). The
                        // first flush stores (A|B), eT becomes And, and the end of the loop adds
                        // (C|D), so the final body is (A|B) & (C|D).
                        eT = (item.RootExpressionAndOr.Type == ComparisonType.または) ? ExpressionType.Or : ExpressionType.And;

                    }


                    // value stays null for any field type outside the cases below; the Convert
                    // calls in GetExpressionWithComparison then decide whether a null constant is
                    // allowed.
                    object value = null;

                    string col = item.ExpressionFieldItem.Name;
                    ExpressionOperatorType op = ExpressionOperatorType.Equal;
                    switch (item.ExpressionFieldItem.ExpressionFieldType)
                    {
                        case ExpressionFieldType.Text:
                            // A missing text becomes the empty string, so for example を含む with no
                            // input matches every non-null value, because Contains("") is true.
                            value = item.ParameterText ?? "";
                            op = GetOperatorType(item.ComparisonText.Type);
                            break;
                        case ExpressionFieldType.Category:
                            // A category is compared by the ID of the chosen term; no term
                            // selected throws, since an int ID cannot be null.
                            value = item.ParameterCategoryTerm?.ID;
                            op = GetOperatorType(item.ComparisonCategory.Type);
                            if (value == null)
                            {
                                throw new ArgumentNullException();
                            }
                            break;
                        case ExpressionFieldType.Date:

                            // nakedDate is today at midnight, used for the day-offset choices. The
                            // week, month, year and nendo choices start from now and rely on the
                            // Begin… helpers for their result.
                            DateTime now = DateTime.Now;
                            var nakedDate = new DateTime(now.Year, now.Month, now.Day);

                            // Read once per condition and passed to BeginOfNendo for the five
                            // nendo choices.
                            var nendo = SettingInfo.GetInstance.年度日付;

                            switch (item.ParameterDateTerm.Type)
                            {
                                case ExpressionDateType.日付指定:
                                    value = item.ParameterDatePicked;
                                    break;
                                case ExpressionDateType.日付未設定:
                                    // Searching for an unset date compares the column with null,
                                    // which only makes sense for a nullable DateTime column; any
                                    // other column type throws instead.
                                    value = null;
                                    if (item.ExpressionFieldItem.Type != typeof(DateTime?))
                                    {
                                        // ここまでしないと検索できない
                                        throw new ArgumentNullException();
                                    }
                                    break;
                                case ExpressionDateType.一昨日:
                                    // Example: with today at midnight, 一昨日 gives midnight two days
                                    // earlier and 明後日 midnight two days later.
                                    value = nakedDate.AddDays(-2);
                                    break;
                                case ExpressionDateType.昨日:
                                    value = nakedDate.AddDays(-1);
                                    break;
                                case ExpressionDateType.今日:
                                    value = nakedDate;
                                    break;
                                case ExpressionDateType.明日:
                                    value = nakedDate.AddDays(1);
                                    break;
                                case ExpressionDateType.明後日:
                                    value = nakedDate.AddDays(2);
                                    break;
                                case ExpressionDateType.先々週の初日:
                                    value = now.AddDays(-14).BeginOfWeek();
                                    break;
                                case ExpressionDateType.先週の初日:
                                    value = now.AddDays(-7).BeginOfWeek();
                                    break;
                                case ExpressionDateType.今週の初日:
                                    value = now.BeginOfWeek();
                                    break;
                                case ExpressionDateType.来週の初日:
                                    value = now.AddDays(7).BeginOfWeek();
                                    break;
                                case ExpressionDateType.再来週の初日:
                                    value = now.AddDays(14).BeginOfWeek();
                                    break;
                                case ExpressionDateType.先々月の初日:
                                    value = now.AddMonths(-2).BeginOfMonth();
                                    break;
                                case ExpressionDateType.先月の初日:
                                    value = now.AddMonths(-1).BeginOfMonth();
                                    break;
                                case ExpressionDateType.今月の初日:
                                    value = now.BeginOfMonth();
                                    break;
                                case ExpressionDateType.来月の初日:
                                    value = now.AddMonths(1).BeginOfMonth();
                                    break;
                                case ExpressionDateType.再来月の初日:
                                    value = now.AddMonths(2).BeginOfMonth();
                                    break;
                                case ExpressionDateType.一昨年の初日:
                                    value = now.AddYears(-2).BeginOfYear();
                                    break;
                                case ExpressionDateType.去年の初日:
                                    value = now.AddYears(-1).BeginOfYear();
                                    break;
                                case ExpressionDateType.今年の初日:
                                    value = now.BeginOfYear();
                                    break;
                                case ExpressionDateType.来年の初日:
                                    value = now.AddYears(1).BeginOfYear();
                                    break;
                                case ExpressionDateType.再来年の初日:
                                    value = now.AddYears(2).BeginOfYear();
                                    break;
                                case ExpressionDateType.一昨年度の初日:
                                    value = now.AddYears(-2).BeginOfNendo(nendo);
                                    break;
                                case ExpressionDateType.昨年度の初日:
                                    value = now.AddYears(-1).BeginOfNendo(nendo);
                                    break;
                                case ExpressionDateType.今年度の初日:
                                    value = now.BeginOfNendo(nendo);
                                    break;
                                case ExpressionDateType.来年度の初日:
                                    value = now.AddYears(1).BeginOfNendo(nendo);
                                    break;
                                case ExpressionDateType.再来年度の初日:
                                    value = now.AddYears(2).BeginOfNendo(nendo);
                                    break;
                                default:
                                    break;
                            }
                            // The operator comes from ComparisonDate whatever date choice was
                            // made; the default branch above leaves value null.
                            op = GetOperatorType(item.ComparisonDate.Type);
                            break;
                        case ExpressionFieldType.Decimal:

                            // Example: "12.5" parses to 12.5m. Text that does not parse gives
                            // null, which is accepted only when the field's declared type is not
                            // plain decimal; for plain decimal it throws.
                            if (decimal.TryParse(item.ParameterText, out decimal result))
                            {
                                value = result;
                            }
                            else
                            {
                                value = null;
                                if (item.ExpressionFieldItem.Type == typeof(decimal))
                                {
                                    // ここまでしないと検索できない
                                    throw new ArgumentNullException();
                                }
                            }
                            op = GetOperatorType(item.ComparisonDecimal.Type);
                            break;
                        case ExpressionFieldType.Int:

                            // Same rule as the decimal case: unparsable text becomes null and
                            // throws only for a field declared as plain int.
                            if (int.TryParse(item.ParameterText, out int result2))
                            {
                                value = result2;
                            }
                            else
                            {
                                value = null;
                                if (item.ExpressionFieldItem.Type == typeof(int))
                                {
                                    // ここまでしないと検索できない
                                    throw new ArgumentNullException();
                                }
                                
                            }
                            op = GetOperatorType(item.ComparisonDecimal.Type);
                            break;
                        case ExpressionFieldType.Bool:
                            op = GetOperatorType(item.ComparisonCheck.Type);
                            // Only IsTrue gives true; every other operator, including IsFalse,
                            // gives false. Both operators then become an equality test against
                            // this value, so the value alone decides which rows match.
                            value = (op == ExpressionOperatorType.IsTrue) ? true : false;
                            break;
                        default:
                            break;
                    }

                    {
                        var bodyOne
                            = GetExpressionWithComparison(param, col, value, op, item.ExpressionFieldItem);

                        // ParameterAndOr is the operator joining this comparison to the ones
                        // before it in the same group. It is stored only when set, because the
                        // fold never reads the type of a group's first element.
                        var myNextType = (item.ParameterAndOr?.Type == ComparisonType.または) ? ExpressionType.Or : ExpressionType.And;
                        if (item.ParameterAndOr == null)
                        {
                            list2.Add(new ExpressionItem() { item = bodyOne });
                        }
                        else
                        {
                            list2.Add(new ExpressionItem() { item = bodyOne, type = myNextType });
                        }



                    }




                }


                // Folds the last group. It is added with the operator set by the last flagged
                // item, or with the unread initial eT when there was only one group.
                Expression body2 = GetExpressionMakeBinary(list2);

                llist.Add(new ExpressionItem() { item = body2, type = eT });
            }





            // Folds the groups with their joining operators into the single body that
            // ExecuteSearch wraps in a lambda.
            return GetExpressionMakeBinary(llist);
        }

        /// <summary>
        /// Maps the user-facing comparison labels to the operators handled by
        /// GetExpressionWithComparison. Date labels (より前, 以降 …) and number labels (より小さい, 以上 …)
        /// share the same relational operators, and any unlisted label falls back to Equal.
        /// </summary>
        private ExpressionOperatorType GetOperatorType(ComparisonType type)
        {
            switch (type)
            {
                case ComparisonType.である:
                    return ExpressionOperatorType.Equal;
                case ComparisonType.ではない:
                    return ExpressionOperatorType.NotEqual;
                case ComparisonType.より前:
                    return ExpressionOperatorType.LessThan;
                case ComparisonType.より後:
                    return ExpressionOperatorType.GreaterThan;
                case ComparisonType.以前:
                    return ExpressionOperatorType.LessThanOrEqual;
                case ComparisonType.以降:
                    return ExpressionOperatorType.GreaterThanOrEqual;
                case ComparisonType.と等しい:
                    return ExpressionOperatorType.Equal;
                case ComparisonType.と等しくない:
                    return ExpressionOperatorType.NotEqual;
                case ComparisonType.より大きい:
                    return ExpressionOperatorType.GreaterThan;
                case ComparisonType.以上:
                    return ExpressionOperatorType.GreaterThanOrEqual;
                case ComparisonType.より小さい:
                    return ExpressionOperatorType.LessThan;
                case ComparisonType.以下:
                    return ExpressionOperatorType.LessThanOrEqual;
                case ComparisonType.を含む:
                    return ExpressionOperatorType.Contains;
                case ComparisonType.を含まない:
                    return ExpressionOperatorType.NotContains;
                case ComparisonType.で始まる:
                    return ExpressionOperatorType.StartsWith;
                case ComparisonType.で始まらない:
                    return ExpressionOperatorType.NotStartsWith;
                case ComparisonType.で終わる:
                    return ExpressionOperatorType.EndsWith;
                case ComparisonType.で終わらない:
                    return ExpressionOperatorType.NotEndsWith;
                case ComparisonType.チェックがある:
                    return ExpressionOperatorType.IsTrue;
                case ComparisonType.チェックが無い:
                    return ExpressionOperatorType.IsFalse;
                default:
                    return ExpressionOperatorType.Equal;
            }
        }

        /// <summary>
        /// Left fold with no precedence: for items a, b, c with types Or and And the result is ((a
        /// | b) &amp; c). An empty list throws on the index-0 access.
        /// </summary>
        private static Expression GetExpressionMakeBinary(List<ExpressionItem> expressionList)
        {
            Expression expression = expressionList[0].item;

            int mCount = expressionList.Count();
            if (mCount > 1)
            {
                for (int i = 1; i < mCount; i++)
                {
                    // Element i's type joins everything built so far with element i.
                    // ExpressionType.And and Or on booleans give a logical result that evaluates
                    // both sides.
                    expression = Expression.MakeBinary(expressionList[i].type, expression, expressionList[i].item);
                }
            }

            return expression;
        }

        /// <summary>
        /// Builds one comparison of a member of param with a constant. The constant is first
        /// converted to the member's exact type, because the Expression factory methods require
        /// both operands to have matching types.
        /// </summary>
        public Expression GetExpressionWithComparison(ParameterExpression param, string fieldName, object value, ExpressionOperatorType op, ExpressionField expressionField)
        {
            MemberExpression me = null;
            // A field whose Term starts with "Group:" is read through the Grp navigation property,
            // so it becomes p.Grp.fieldName rather than p.fieldName.
            if (expressionField.Term.StartsWith("Group:"))
            {
                me = CreateExpression2(param, "Grp." + fieldName);
            }
            else
            {
                me = Expression.PropertyOrField(param, fieldName);
            }
            // The constant takes the runtime type of value, or object when value is null. The
            // Convert below turns it into the member's declared type, for example an int 5 into
            // int? for a nullable column.
            var ce = Expression.Constant(value);
            UnaryExpression ue = null;
            MethodCallExpression me2 = null;



            switch (expressionField.ExpressionFieldType)
            {
                case ExpressionFieldType.Text:
                    ue = Expression.Convert(ce, typeof(string));
                    break;
                case ExpressionFieldType.Category:
                    ue = Expression.Convert(ce, typeof(int));
                    break;
                case ExpressionFieldType.Date:
                    // For these two columns the stored time of day is cut off with
                    // DbFunctions.TruncateTime, so 今日 matches any time on that day. In-memory
                    // searches use a local equivalent, and value must be a non-null DateTime here.
                    if (fieldName == "UpdatedAt" || fieldName == "CreatedAt")
                    {
                        var field = fieldName;

                        var onlyDate = (DateTime)value;

                        // Both sides are lifted to DateTime? because TruncateTime takes and
                        // returns DateTime?. DbFunctions.TruncateTime can only be translated by
                        // LINQ to Entities and cannot run directly, so the in-memory path uses the
                        // local method instead.
                        var memberConvert1 = Expression.Convert(me, typeof(DateTime?));
                        me2 =
                            Expression.Call(
                                    null,
                                    truncateInMemory
                                        ? typeof(SearchMain).GetMethod(nameof(TruncateTimeInMemory), BindingFlags.NonPublic | BindingFlags.Static)
                                        : typeof(System.Data.Entity.DbFunctions).GetMethod("TruncateTime", new Type[] { typeof(DateTime?) }),
                                    memberConvert1
                                );
                        // Rebuilt from the cast value so that the right-hand side is a DateTime?
                        // constant matching the truncated member.
                        ce = Expression.Constant((DateTime?)value);
                        ue = Expression.Convert(ce, typeof(DateTime?));
                    }
                    else
                    {
                        // Other date columns are compared with their full stored value, time of
                        // day included, using the nullable or plain DateTime type declared by the
                        // field.
                        if (expressionField.Type == typeof(DateTime?))
                        {
                            ue = Expression.Convert(ce, typeof(DateTime?));
                        }
                        else
                        {
                            ue = Expression.Convert(ce, typeof(DateTime));
                        }
                    }
                    break;
                case ExpressionFieldType.Decimal:
                    if (expressionField.Type == typeof(decimal?))
                    {
                        ue = Expression.Convert(ce, typeof(decimal?));
                    }
                    else
                    {
                        ue = Expression.Convert(ce, typeof(decimal));
                    }
                    break;
                case ExpressionFieldType.Int:
                    if (expressionField.Type == typeof(int?))
                    {
                        ue = Expression.Convert(ce, typeof(int?));
                    }
                    else
                    {
                        ue = Expression.Convert(ce, typeof(int));
                    }
                    break;
                case ExpressionFieldType.Bool:
                    ue = Expression.Convert(ce, typeof(bool));
                    break;
                default:
                    break;
            }


            // Every operator has the same two forms: against the raw member, or against the
            // truncated date call when me2 was built above. The name, operand and result type are
            // otherwise the same.
            switch (op)
            {
                case ExpressionOperatorType.Equal:
                    if (me2 == null)
                    {
                        return Expression.Equal(me, ue);
                    }
                    else
                    {
                        return Expression.Equal(me2, ue);
                    }
                   
                case ExpressionOperatorType.NotEqual:
                    if (me2 == null)
                    {
                        return Expression.NotEqual(me, ue);
                    }
                    else
                    {
                        return Expression.NotEqual(me2, ue);
                    }
                case ExpressionOperatorType.GreaterThan:
                    if (me2 == null)
                    {
                        return Expression.GreaterThan(me, ue);
                    }
                    else
                    {
                        return Expression.GreaterThan(me2, ue);
                    }
                case ExpressionOperatorType.GreaterThanOrEqual:
                    if (me2 == null)
                    {
                        return Expression.GreaterThanOrEqual(me, ue);
                    }
                    else
                    {
                        return Expression.GreaterThanOrEqual(me2, ue);
                    }
                case ExpressionOperatorType.LessThan:
                    if (me2 == null)
                    {
                        return Expression.LessThan(me, ue);
                    }
                    else
                    {
                        return Expression.LessThan(me2, ue);
                    }
                case ExpressionOperatorType.LessThanOrEqual:
                    if (me2 == null)
                    {
                        return Expression.LessThanOrEqual(me, ue);
                    }
                    else
                    {
                        return Expression.LessThanOrEqual(me2, ue);
                    }
                // Equality with the true or false constant prepared in GetExpressionBodyAll;
                // IsTrue and IsFalse build the same kind of node.
                case ExpressionOperatorType.IsTrue:
                    if (me2 == null)
                    {
                        return Expression.Equal(me, ue);
                    }
                    else
                    {
                        return Expression.Equal(me2, ue);
                    }
                case ExpressionOperatorType.IsFalse:
                    if (me2 == null)
                    {
                        return Expression.Equal(me, ue);
                    }
                    else
                    {
                        return Expression.Equal(me2, ue);
                    }
                // String methods are called on the member as the instance, so they apply to text
                // fields; with a null member value the in-memory path would throw, while the
                // database path leaves it to SQL.
                case ExpressionOperatorType.Contains:
                    var contains = typeof(string).GetMethod("Contains");
                    if (me2 == null)
                    {
                        return Expression.Call(
                                    me,
                                    contains,
                                    ue
                                );
                    }
                    else
                    {
                        return Expression.Call(
                                    me2,
                                    contains,
                                    ue
                                );
                    }

                // Negation wraps the whole Contains call, so を含まない with empty input matches no
                // non-null value.
                case ExpressionOperatorType.NotContains:
                    var contains2 = typeof(string).GetMethod("Contains");
                    if (me2 == null)
                    {
                        return Expression.Not(
                                Expression.Call(
                                    me,
                                    contains2,
                                    ue
                                )
                            );
                    }
                    else
                    {
                        return Expression.Not(
                                Expression.Call(
                                    me2,
                                    contains2,
                                    ue
                                )
                            );
                    }

                case ExpressionOperatorType.StartsWith:
                    // The single-string overload is selected by its parameter types; EndsWith
                    // below is looked up the same way.
                    var startsWith = typeof(string).GetMethod("StartsWith", new Type[] { typeof(string) });
                    if (me2 == null)
                    {
                        return Expression.Call(
                                    me,
                                    startsWith,
                                    ue
                                );
                    }
                    else
                    {
                        return Expression.Call(
                                    me2,
                                    startsWith,
                                    ue
                                );
                    }
                case ExpressionOperatorType.NotStartsWith:
                    var startsWith2 = typeof(string).GetMethod("StartsWith", new Type[] { typeof(string) });
                    if (me2 == null)
                    {
                        return Expression.Not(
                                Expression.Call(
                                    me,
                                    startsWith2,
                                    ue
                                )
                            );
                    }
                    else
                    {
                        return Expression.Not(
                                Expression.Call(
                                    me2,
                                    startsWith2,
                                    ue
                                )
                            );
                    }

                case ExpressionOperatorType.EndsWith:
                    var endsWith = typeof(string).GetMethod("EndsWith", new Type[] { typeof(string) });
                    if (me2 == null)
                    {
                        return Expression.Call(
                                    me,
                                    endsWith,
                                    ue
                                );
                    }
                    else
                    {
                        return Expression.Call(
                                    me2,
                                    endsWith,
                                    ue
                                );
                    }
                case ExpressionOperatorType.NotEndsWith:
                    var endsWith2 = typeof(string).GetMethod("EndsWith", new Type[] { typeof(string) });
                    if (me2 == null)
                    {
                        return Expression.Not(
                                Expression.Call(
                                    me,
                                    endsWith2,
                                    ue
                                )
                            );
                    }
                    else
                    {
                        return Expression.Not(
                                Expression.Call(
                                    me2,
                                    endsWith2,
                                    ue
                                )
                            );
                    }

                default:
                    // Any operator not listed above gives null instead of a comparison.
                    return null;
            }
        }
        private static LambdaExpression CreateExpression(Type type, string propertyName)
        {
            var param = Expression.Parameter(type, "x");

            Expression body = param;
            foreach (var member in propertyName.Split('.'))
            {
                body = Expression.PropertyOrField(body, member);
            }

            return Expression.Lambda(body, param);
        }
        /// <summary>
        /// Local counterpart of DbFunctions.TruncateTime for trees run in memory: null stays null,
        /// otherwise the time is dropped, so 10:30 on a day becomes midnight of that day.
        /// </summary>
        private static DateTime? TruncateTimeInMemory(DateTime? dateValue)
        {
            return dateValue?.Date;
        }

        /// <summary>
        /// Walks a dotted path from param, one PropertyOrField per part, so "Grp.Name" becomes
        /// p.Grp.Name. A part that does not exist on the current type throws.
        /// </summary>
        private static MemberExpression CreateExpression2(ParameterExpression param, string propertyName)
        {
            Expression body = param;
            foreach (var member in propertyName.Split('.'))
            {
                body = Expression.PropertyOrField(body, member);
            }

            // The cast holds because the last step of any non-empty path is a member access.
            return (MemberExpression)body;
        }

    }
}
