using Prisarix.Core.Entity;

namespace Prisarix.Utilities
{
    /// <summary>
    /// ヘッダタイトル選択アイテム
    /// </summary>
    public class HeaderItemCheck
    {
        /// <summary>
        /// ファイル列配列インデックス番号
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// ファイル列配列インデックス番号（表示用）
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// 選択チェック
        /// </summary>
        public bool IsChecked { get; set; }
        /// <summary>
        /// Info専用AZ列IDーItem
        /// </summary>
        public InfoInterface InfoAZ { get; set; }
        /// <summary>
        /// ヘッダフィールド
        /// </summary>
        public HeaderFieldItem HeaderFieldItem { get; set; }
    }
}
