// Stand-in for PanoramicData.NCalcExtensions (not served): ExtendedExpression, the NCalc expression
// that Prisarix.Core's CalcExpression builds from a formula, fills with Parameters, checks with
// HasErrors and runs with Evaluate. All of these come from NCalcSync's Expression.
using NCalc;

namespace PanoramicData.NCalcExtensions
{
    public class ExtendedExpression : Expression
    {
        public ExtendedExpression(string expression) : base(expression)
        {
        }
    }
}
