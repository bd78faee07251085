/*
 * None is 0, the default, beside two numbering modes.
 */
namespace Prisarix.Core.Entity {
    public enum AutoNumberUsageTypes {
        None,
        Sequence,// 単番
        Maximum    // 順番
    }
}
