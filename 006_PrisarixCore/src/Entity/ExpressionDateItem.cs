namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 検索条件日付タイプ
    /// </summary>
    public class ExpressionDateItem
    {
        /// <summary>
        /// 項目値
        /// </summary>
        public ExpressionDateTypes Type { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }
    }
}
