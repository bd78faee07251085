/*
 * Nine sources numbered 1 to 9, with Group first and InfoBList last.
 */
namespace Prisarix {
    public enum 書類出力元 {
        Group = 1,
        GroupList,
        Person,
        PersonList,
        GroupMemo,
        InfoA,
        InfoAList,
        InfoB,
        InfoBList
    }
}
