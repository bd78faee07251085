/*
 * Maps a stored file row. It holds a name, an optional size, a type text, the raw content bytes,
 * two optional links to a ReportItem (one as template, one as image), audit fields and a
 * concurrency Version. ShowSize is a computed display string that is not mapped to a column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// Report File
    /// 帳票ファイルのを保持するクラス
    /// </summary>
    public class ReportFile : NotifyBase, ISystemProperty
    {
        [Column("id")]
        public int Id { get; set; }

        string _name;
        [Column("name")]
        public string Name
        {
            get { return _name; }
            set { this.SetField(ref _name, value); }
        }

        long? _size;
        [Column("size")]
        public long? Size
        {
            get { return _size; }
            set { this.SetField(ref _size, value); }
        }

        /// <summary>
        /// Returns an empty string when Size is null. Otherwise it returns the text that
        /// FileUtils.SizeSuffix builds from the size, with 1 as its second argument.
        /// </summary>
        [NotMapped]
        public string ShowSize
        {
            get
            {
                if (Size.HasValue) return FileUtils.SizeSuffix(Size.Value, 1);
                return "";
            }
        }

        [Column("type")]
        public string Type { get; set; }

        [Column("file_content")]
        public byte[] FileContent { get; set; }

        /// <summary>
        /// Both ids are nullable, so a file may belong to a report as its template, as its image,
        /// or to neither. Each id is named after the navigation property that follows it.
        /// </summary>
        [Column("template_report_item_id")]
        public int? ReportItemTemplateId { get; set; }
        public virtual ReportItem ReportItemTemplate { get; set; }

        [Column("image_report_item_id")]
        public int? ReportItemImageId { get; set; }
        public virtual ReportItem ReportItemImage { get; set; }

        private DateTime _updatedAt;
        [Column("updated_at")]
        public DateTime UpdatedAt
        {
            get { return _updatedAt; }
            set { this.SetField(ref _updatedAt, value); }
        }

        private int _updatedBy;
        [Column("updated_by")]
        public int UpdatedBy
        {
            get { return _updatedBy; }
            set { this.SetField(ref _updatedBy, value); }
        }

        private DateTime _createdAt;
        [Column("created_at")]
        public DateTime CreatedAt
        {
            get { return _createdAt; }
            set { this.SetField(ref _createdAt, value); }
        }

        private int _createdBy;
        [Column("created_by")]
        public int CreatedBy
        {
            get { return _createdBy; }
            set { this.SetField(ref _createdBy, value); }
        }

        /// <summary>
        /// Timestamp marks this as the concurrency token checked when the row is updated.
        /// </summary>
        [Timestamp]
        public uint Version { get; set; }
    }
}
