/*
 * Category set record whose columns are named explicitly through [Column]: order, title,
 * description, audit fields and the ID of another set this one depends on. Order, Title,
 * Description and the dependency ID are stored through SetField. Id, the audit fields and Version
 * are plain auto-properties. Virtual collections link the set to categories, its join rows,
 * dependency items and terms. Two [NotMapped] lists hold categories and dependency items that are
 * kept outside the persisted model.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Interface;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 分類セット
    /// </summary>
    public class CategorySet : NotifyBase, ISystemProperty
    {
        /// <summary>
        /// ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// EF Core's backing-field convention matches _camelCase names such as this one. Values
        /// materialized from the database may therefore be written to the field directly, without
        /// passing through SetField.
        /// </summary>
        private int _order;

        /// <summary>
        /// 順序
        /// </summary>
        [Column("order")]
        public int Order
        {
            get { return _order; }
            set { SetField(ref _order, value); }
        }

        private string _title;

        /// <summary>
        /// 名称
        /// </summary>
        [Column("title")]
        public string Title
        {
            get { return _title; }
            set { SetField(ref _title, value); }
        }

        private string _description;

        /// <summary>
        /// 説明
        /// </summary>
        [Column("description")]
        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value); }
        }

        /// <summary>
        /// Starts at -1 rather than the int default of 0. A set constructed in code that never
        /// assigns this property reports -1, not 0.
        /// </summary>
        private int _dependercyTargetCategorySetId = -1;

        /// <summary>
        /// 従属先分類セットID
        /// </summary>
        [Column("t_cate_set_id")]
        public int DependercyTargetCategorySetId
        {
            get { return _dependercyTargetCategorySetId; }
            set { SetField(ref _dependercyTargetCategorySetId, value); }
        }

        /// <summary>
        /// 更新日時
        /// </summary>
        [Column("updated_at")]
        public System.DateTime UpdatedAt { get; set; }

        /// <summary>
        /// 更新者
        /// </summary>
        [Column("updated_by")]
        public int UpdatedBy { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>
        [Column("created_at")]
        public System.DateTime CreatedAt { get; set; }

        /// <summary>
        /// 作成者
        /// </summary>
        [Column("created_by")]
        public int CreatedBy { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        [Timestamp]
        public uint Version { get; set; } // xmin as row version

        /// <summary>
        /// 分類
        /// </summary>
        public virtual ICollection<Category> Categorys { get; set; }
        /// <summary>
        /// 分類セット分類リスト
        /// </summary>
        public virtual List<CateSetCate> CateSetCates { get; set; }

        /// <summary>
        /// 分類依存辞書
        /// </summary>
        public virtual ICollection<DependercyCategoryItem> DependercyCategoryItems { get; set; }

        /// <summary>
        /// 用語
        /// </summary>
        public virtual ICollection<Term> Terms { get; set; }

        /// <summary>
        /// [NotMapped] makes EF ignore this list, so its contents are never saved. It starts empty,
        /// so callers can add to it without a null check.
        /// </summary>
        [NotMapped]
        public virtual List<Category> CategoryList { get; set; } = new List<Category>();

        /// <summary>
        /// Not persisted either, and independent of the mapped DependercyCategoryItems collection.
        /// Filling one does not fill the other.
        /// </summary>
        [NotMapped]
        public virtual List<DependercyCategoryItem> DependercyCategoryItemList { get; set; } = new List<DependercyCategoryItem>();

    }
}
