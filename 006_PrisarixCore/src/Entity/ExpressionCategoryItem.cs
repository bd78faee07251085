namespace Prisarix.Core.Entity
{
    /// <summary>
    /// カテゴリ条件アイテム
    /// </summary>
    public class ExpressionCategoryItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }

    }
}
