// Stand-in for Z.Expressions.Eval (not served): WhereDynamic, which filters a query by a condition
// written as text. The lambda gives the condition text over its parameter name; the text is parsed
// by System.Linq.Dynamic.Core, which also accepts Regex calls here, and the query stays a query.
using System.Collections.Generic;
using System.Linq.Dynamic.Core;
using System.Linq.Dynamic.Core.CustomTypeProviders;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace System.Linq
{
    public static class EvalLinqExtensions
    {
        private static readonly ParsingConfig Config = new()
        {
            CustomTypeProvider = new RegexTypeProvider()
        };

        public static IQueryable<T> WhereDynamic<T>(this IQueryable<T> source, Expression<Func<T, string>> predicate)
        {
            var parameterName = predicate.Parameters[0].Name;
            var condition = predicate.Compile()(default);
            return source.Where(Config, $"{parameterName} => {condition}");
        }

        private sealed class RegexTypeProvider : DefaultDynamicLinqCustomTypeProvider
        {
            public RegexTypeProvider() : base(ParsingConfig.Default)
            {
            }

            public override HashSet<Type> GetCustomTypes()
            {
                var types = base.GetCustomTypes();
                types.Add(typeof(Regex));
                return types;
            }
        }
    }
}
