/*
 * Maps a row of the public.DocResource table: audit columns, optional links to a stored file and
 * an image file, integer type codes, a 種類 name that may also carry a template format, an order, a
 * display name, a description, and enable and lock flags. IsActionable is marked NotMapped, so it
 * is never stored in the table and is left for the application to set.
 */
namespace Prisarix
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.DocResource")]
    public class DocResource
    {
        public int ID { get; set; }

        public System.DateTime UpdatedAt { get; set; }
		
        [StringLength(50)]
        public string UpdatedBy { get; set; }

        public System.DateTime CreatedAt { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// This ID and ImageStoredFileID are both nullable, so a resource can exist with no file
        /// and no image attached.
        /// </summary>
        public Nullable<int> StoredFileID { get; set; }

        public Nullable<int> ImageStoredFileID { get; set; }

        public int Type { get; set; }

        public int DataType { get; set; }

        /// <summary>
        /// 内部処理に使用する名称。テンプレートのときは、フォーマット形式も含む。
        /// </summary>
        [StringLength(50)]
        public string 種類 { get; set; }

        public int 順番 { get; set; }

        /// <summary>
        /// ユーザー向けで見た目に使用する名前で主に日本語での名前で使用する
        /// </summary>
        [StringLength(100)]
        public string 名前 { get; set; }

        [StringLength(8000)]
        public string 解説 { get; set; }

        public bool IsEnable { get; set; }
		
        public bool IsLocked { get; set; }

        /// <summary>
        /// No attribute here ties either StoredFile property to StoredFileID or ImageStoredFileID.
        /// </summary>
        public virtual StoredFile StoredFile { get; set; }

        public virtual StoredFile StoredFile1 { get; set; }

        public string TimeStamp { get; set; }

        /// <summary>
        /// 操作可能かどうか
        /// </summary>
        [NotMapped]
        public bool IsActionable { get; set; }
    }
}
