/*
 * Two-member enum naming a direction; Ascend is 0, Descend is 1.
 */
namespace Prisarix.Core {
    public enum AscendDescendTypes {
        Ascend,
        Descend
    }
}
