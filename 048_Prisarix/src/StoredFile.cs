/*
 * Maps a row of the table named public.StoredFile: a file's name, size, type and raw bytes with
 * audit stamps, plus two separate collections of linked DocResource entities.
 */
namespace Prisarix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.StoredFile")]
    public class StoredFile
    {
        public string TimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// Both collections start empty, so a new file can take DocResource links before it is
        /// saved.
        /// </summary>
        public StoredFile()
        {

            this.DocResources = new HashSet<DocResource>();

            this.DocResources1 = new HashSet<DocResource>();

        }
    
        public int ID { get; set; }

        public System.DateTime UpdatedAt { get; set; }

        [StringLength(50)]
        public string UpdatedBy { get; set; }

        public System.DateTime CreatedAt { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        [StringLength(8000)]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a file with no known size stores null.
        /// </summary>
        public Nullable<long> Size { get; set; }

        [StringLength(50)]
        public string ShowSize { get; set; }

        [StringLength(50)]
        public string Type { get; set; }

        /// <summary>
        /// The limit is int.MaxValue, the largest length the attribute accepts.
        /// </summary>
        [MaxLength(2147483647)]
        public byte[] FileContent { get; set; }

        public virtual ICollection<DocResource> DocResources { get; set; }

        /// <summary>
        /// Kept apart from DocResources, though it holds the same entity type.
        /// </summary>
        public virtual ICollection<DocResource> DocResources1 { get; set; }

    }
}
