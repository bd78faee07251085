namespace Prisarix.CategorySelector
{
    /// <summary>
    /// One row of the category list; the grid binds to these properties and the filter searches
    /// them.
    /// </summary>
    public class CategorySelectorItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 連番
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// 分類名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// フリガナ
        /// </summary>
        public string Furigana { get; set; }

        /// <summary>
        /// 備考
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 前景カラー
        /// </summary>
        public string Foreground { get; set; }
    }
}
