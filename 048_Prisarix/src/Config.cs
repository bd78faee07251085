/*
 * Maps a row of the public.Config table. It holds who created and last updated the row and when,
 * integer 種類 and 順番 values, a short display name, a value, a type label, an enable flag and an
 * internal comment.
 */
namespace Prisarix
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("public.Config")]
    public class Config
    {
        public int ID { get; set; }

        public System.DateTime UpdatedAt { get; set; }
		
        [StringLength(50)]
        public string UpdatedBy { get; set; }

        public System.DateTime CreatedAt { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        public int 種類 { get; set; }

        public int 順番 { get; set; }

        /// <summary>
        /// 見た目に使用する名前で主に日本語での名前で使用する
        /// </summary>
        [StringLength(50)]
        public string 名前 { get; set; }
		
        /// <summary>
        /// No StringLength is set here, unlike the other text columns, so this value has no
        /// annotated length limit.
        /// </summary>
        public string 値 { get; set; }

        [StringLength(50)]
        public string Type { get; set; }

        public bool IsEnable { get; set; }
		
        [StringLength(8000)]
        public string 内部コメント { get; set; }

        public string TimeStamp { get; set; }
    }
}
