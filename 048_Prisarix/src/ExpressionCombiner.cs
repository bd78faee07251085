using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Prisarix
{
    /// <summary> 
    /// Linq作成補助クラス
    /// </summary>
    public static class ExpressionCombiner
    {
        /// <summary>
        /// OR条件を組み立てます。
        /// 条件の付加方法は最初の条件を「If」で付加、2つ目以降の条件を
        ///「orelse」で組み合わせていく形となります。<br />
        /// 条件 = r => r.Tag == "hoge" || r.Tag == "huga" || r.Tag == "uhhuh";
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expressions"></param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> OrElse<T>(params Expression<Func<T, bool>>[] expressions)
        {
            return OrElse<T>(expressions.AsEnumerable());
        }

        /// <summary>
        /// OR条件を組み立てます。
        /// 条件の付加方法は最初の条件を「If」で付加、2つ目以降の条件を
        /// 「OR」で組み合わせていく形となります。
        /// 条件 = r => r.Tag == "hoge" || r.Tag == "huga" || r.Tag == "uhhuh";
        /// </summary>
        public static Expression<Func<T, bool>> OrElse<T>(this IEnumerable<Expression<Func<T, bool>>> expressions)
        {
            // An empty sequence has no first lambda to take the parameter from, so it is rejected.
            // A single expression is returned with its own body unchanged.
            if (!expressions.Any())
                throw new ArgumentException("param:[expressions] is empty", nameof(expressions));
            var expr1 = expressions.First();
            var body = expr1.Body;
            var param = expr1.Parameters[0];

            // If expressions is a lazy sequence, it is enumerated several times here, once each
            // for Any, First and Skip.
            foreach (var expr2 in expressions.Skip(1))
            {
                // Each later lambda has its own parameter object. Rebinding it to the first
                // lambda's parameter lets all the bodies share one lambda. Without this, the
                // result fails when compiled or translated.
                var visitor = new ParameterReplaceVisitor(expr2.Parameters[0], param);
                var visitorBody = visitor.Visit(expr2.Body);
                // OrElse short-circuits, so the conditions are evaluated left to right in the
                // order given and stop at the first true. For example, (a, b, c) becomes (a || b)
                // || c.
                body = Expression.OrElse(body, visitorBody);
            }
            return Expression.Lambda<Func<T, bool>>(body, param);
        }

        /// <summary>
        /// AND条件を組み立てます。
        /// 条件の付加方法は最初の条件を「If」で付加、2つ目以降の条件を
        /// 「AND」で組み合わせていく形となります。
        /// 条件 = r => r.Tag == "hoge" &amp;&amp; r.Name == "huga" &amp;&amp; r.Code == "uhhuh";
        /// </summary>
        public static Expression<Func<T, bool>> AndAlso<T>(params Expression<Func<T, bool>>[] expressions)
        {
            return AndAlso<T>(expressions.AsEnumerable());
        }

        /// <summary>
        /// AND条件を組み立てます。
        /// 条件の付加方法は最初の条件を「If」で付加、2つ目以降の条件を
        /// 「AND」で組み合わせていく形となります。
        /// 条件 = r => r.Tag == "hoge" &amp;&amp; r.Name == "huga" &amp;&amp; r.Code == "uhhuh";
        /// </summary>
        public static Expression<Func<T, bool>> AndAlso<T>(this IEnumerable<Expression<Func<T, bool>>> expressions)
        {
            // The same rules as OrElse apply: at least one expression is required, and only the
            // first lambda's parameter survives.
            if (!expressions.Any())
                throw new ArgumentException("param:[expressions] is empty", nameof(expressions));
            var expr1 = expressions.First();
            var body = expr1.Body;
            var param = expr1.Parameters[0];

            foreach (var expr2 in expressions.Skip(1))
            {
                var visitor = new ParameterReplaceVisitor(expr2.Parameters[0], param);
                var visitorBody = visitor.Visit(expr2.Body);
                // AndAlso stops at the first false, so conditions that guard later ones, such as a
                // null check, must come earlier in the list.
                body = Expression.AndAlso(body, visitorBody);
            }
            return Expression.Lambda<Func<T, bool>>(body, param);
        }
    }
}
