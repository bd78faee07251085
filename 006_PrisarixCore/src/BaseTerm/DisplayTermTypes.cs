/*
 * Two-member enum; Term is the default value 0, XAML is 1.
 */
namespace Prisarix.Core.BaseTerm {
    public enum DisplayTermTypes { Term, XAML }
}
