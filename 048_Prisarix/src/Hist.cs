/*
 * Maps one row of the public.Hist table through data annotations, holding audit fields, a date,
 * boolean flags and links to a Grp and to GroupMemo, InfoA and InfoB records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix
{
    [Table("public.Hist")]
    public class Hist
    {
        public string TimeStamp { get; set; }

        public Hist()
        {
            // Starting each collection as an empty HashSet lets a new instance take related
            // records without a null check.
            this.GroupMemoes = new HashSet<GroupMemo>();
            this.InfoAs = new HashSet<InfoA>();
            this.InfoBs = new HashSet<InfoB>();
        }

        public int ID { get; set; }
        public System.DateTime UpdatedAt { get; set; }
        [StringLength(50)]
        public string UpdatedBy { get; set; }
        public System.DateTime CreatedAt { get; set; }
        [StringLength(50)]
        public string CreatedBy { get; set; }
        public int GroupID { get; set; }
        /// <summary>
        /// The date column type stores only the calendar day, so any time part set here is dropped.
        /// </summary>
        [Column(TypeName = "date")]
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<System.DateTime> 修正日時 { get; set; }
        [StringLength(50)]
        public string 修正者 { get; set; }
        public bool IsGroup { get; set; }
        public bool IsInfoA { get; set; }
        public bool IsInfoB { get; set; }
        public bool IsInfoA未納 { get; set; }
        public bool Is日付未設定 { get; set; }
        public bool Is履歴表示除外 { get; set; }

        /// <summary>
        /// Virtual navigation properties let Entity Framework substitute lazy-loading proxies.
        /// </summary>
        public virtual ICollection<GroupMemo> GroupMemoes { get; set; }
        public virtual Grp Grp { get; set; }
        public virtual ICollection<InfoA> InfoAs { get; set; }
        public virtual ICollection<InfoB> InfoBs { get; set; }
    }
}
