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

        private static readonly Regex CastPattern = new(@"\((?<type>[A-Za-z_][\w.]*)\)(?<operand>[A-Za-z_][\w.]*)");

        public static IQueryable<T> WhereDynamic<T>(this IQueryable<T> source, Expression<Func<T, string>> predicate)
        {
            var parameterName = predicate.Parameters[0].Name;
            // A C# cast, (DateTime)x.Date1, is written as the conversion the parser knows,
            // DateTime(x.Date1).
            var condition = CastPattern.Replace(predicate.Compile()(default), "${type}(${operand})");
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
