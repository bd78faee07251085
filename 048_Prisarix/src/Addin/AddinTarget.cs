/*
 * Lists the record and list kinds an add-in may target; NA is 0.
 */
namespace Prisarix.Addin {
    public enum AddinTarget {
        NA,
        Group,
        Memo,
        Person,
        InfoA,
        InfoB,
        GroupList,
        MemoList,
        PersonList,
        InfoAList,
        InfoBList,
    }
}
