/*
 * Grid kinds run from 1 to 9, with the last four shown inside group detail; the term sort orders
 * start at None = 0.
 */
namespace Prisarix.Category {
    /// <summary>表示するグリッドを分類</summary>
    public enum DisplayDataGridTypes {
        GroupList = 1,
        PersonList,
        MemoList,
        InfoAList,
        InfoBList,
        PersonListInGroupDetail,
        MemoListInGroupDetail,
        InfoAListInGroupDetail,
        InfoBListInGroupDetail
    }

    public enum DisplayTermSortTypes {
        None,
        Order,
        DateAscend,
        DateDescend
    }
}
