/*
 * Two field sizes; Small is 0 and therefore the default value.
 */
namespace Prisarix.Core.BaseTerm {
    public enum FieldSizeTypes { Small, Large }
}
