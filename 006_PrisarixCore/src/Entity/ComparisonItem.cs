namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 比較項目
    /// </summary>
    public class ComparisonItem
    {
        /// <summary>
        /// 比較タイプ
        /// </summary>
        public ComparisonTypes Type { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }
    }
}
