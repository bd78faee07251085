/*
 * Entity that links a category set to a category and gives that category's display position within
 * the set. The two integer foreign keys map to cate_set_id and cate_id, each with a virtual
 * navigation property. Only Order is routed through SetField.
 */
using Prisarix.Core.Interface;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 分類セットと分類のリレーション
    /// </summary>
    public class CateSetCate : NotifyBase
    {
        /// <summary>
        /// Backing field for Order. The ID and navigation properties are plain auto-properties, so
        /// assigning them bypasses SetField entirely.
        /// </summary>
        private int _order;
        /// <summary>
        /// 分類セットに含まれる分類の表示順序
        /// </summary>
        [Column("order")]
        public int Order {
            get { return _order; }
            set { SetField(ref _order, value); }
        }
        /// <summary>
        /// 分類セットのID
        /// </summary>
        [Column("cate_set_id")]
        public int CategorySetId { get; set; }
        /// <summary>
        /// Navigation counterpart of CategorySetId. It is virtual, so a derived type can override
        /// it, and it sits beside the raw ID rather than replacing it.
        /// </summary>
        public virtual CategorySet CategorySet { get; set; }

        /// <summary>
        /// 分類のID
        /// </summary>
        [Column("cate_id")]
        public int CategoryId { get; set; }
        public virtual Category Category { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        [Timestamp]
        public uint Version { get; set; } // xmin as row version
    }
}
