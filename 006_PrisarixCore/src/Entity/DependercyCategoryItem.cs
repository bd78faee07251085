using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 分類依存アイテム
    /// </summary>
    public class DependercyCategoryItem
    {
        /// <summary>
        /// ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// 依存先の分類のID
        /// </summary>
        [Column("t_cate_id")]
        public int TargetCategoryId { get; set; }

        /// <summary>
        /// 依存先の分類
        /// </summary>
        public virtual Category TargetCategory { get; set; }

        /// <summary>
        /// 依存元の分類のID
        /// </summary>
        [Column("s_cate_id")]
        public int SourceCategoryId { get; set; }

        /// <summary>
        /// 依存元の分類
        /// </summary>
        public virtual Category SourceCategory { get; set; }

        /// <summary>
        /// 依存元の分類セットのID
        /// </summary>
        [Column("s_cate_set_id")]
        public int SourceCategorySetId { get; set; }

        /// <summary>
        /// 依存元の分類セット
        /// </summary>
        public virtual CategorySet SourceCategorySet { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        [Timestamp]
        public uint Version { get; set; } // xmin as row version
    }
}
