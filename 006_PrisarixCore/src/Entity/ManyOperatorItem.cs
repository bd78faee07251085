namespace Prisarix.Core.Entity
{
    /// <summary>
    /// linq演算子アイテム
    /// </summary>
    public class ManyOperatorItem
    {
        /// <summary>
        /// This pairs an operator value with the title shown for it.
        /// </summary>
        public ManyOperatorTypes Type { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }

    }
}
