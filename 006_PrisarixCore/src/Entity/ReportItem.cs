/*
 * Describes one report: its export type, report type id, display order, title, description, enable
 * and lock flags, a table id, and a JSON column Ex holding ReportExtra options. Column Order pins
 * the first ten columns to positions 0–9. Its template and image ReportFile are navigation
 * properties kept out of JSON. Several properties that are neither mapped nor serialized hold
 * display state: an image, an icon name and color, a tooltip and an opacity. Audit fields and a
 * Timestamp Version complete the row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Windows.Media;
using Prisarix.Core.Interface;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// Report Item
    /// 帳票情報を保持するクラス
    /// </summary>
    public class ReportItem : NotifyBase, ISystemProperty
    {
        [Column("id"
            , Order = 0)]
        public int Id { get; set; }

        ReportExportTypes _reportExportType;
        [Column("report_export_type"
            , Order = 1)]
        public ReportExportTypes ReportExportType
        {
            get { return _reportExportType; }
            set { this.SetField(ref _reportExportType, value); }
        }

        int _reportTypeId;
        [Column("report_type_id"
            , Order = 2)]
        public int ReportTypeId
        {
            get { return _reportTypeId; }
            set { this.SetField(ref _reportTypeId, value); }
        }

        int _order;
        [Column("order"
            , Order = 3)]
        public int Order
        {
            get { return _order; }
            set { this.SetField(ref _order, value); }
        }

        string _title;
        [Column("title"
            , Order = 4)]
        public string Title
        {
            get { return _title; }
            set { this.SetField(ref _title, value); }
        }

        string _description;
        [Column("description"
            , Order = 5)]
        public string Description
        {
            get { return _description; }
            set { this.SetField(ref _description, value); }
        }

        bool _isEnabled;
        [Column("is_enabled"
            , Order = 6)]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { this.SetField(ref _isEnabled, value); }
        }

        bool _isLocked;
        [Column("is_locked"
            , Order = 7)]
        public bool IsLocked
        {
            get { return _isLocked; }
            set { this.SetField(ref _isLocked, value); }
        }

        int _tableId;
        [Column("table_id"
            , Order = 8)]
        public int TableId
        {
            get { return _tableId; }
            set { this.SetField(ref _tableId, value); }
        }

        /// <summary>
        /// Stored as jsonb, so the whole ReportExtra goes into one column. Its JsonIgnore members
        /// are left out of that JSON and are rebuilt when OtherParameters is set again. Unlike the
        /// fields above, assigning Ex does not go through SetField.
        /// </summary>
        [Column("ex"
            , TypeName = "jsonb"
            , Order = 9
            )]
        public ReportExtra Ex { get; set; }

        /// <summary>
        /// JsonIgnore keeps these navigations out of JSON output, so serializing a report does not
        /// also carry its files and their content bytes.
        /// </summary>
        [JsonIgnore]
        public virtual ReportFile ReportFileTemplate { get; set; }

        [JsonIgnore]
        public virtual ReportFile ReportFileImage { get; set; }

        /// <summary>
        /// This member and the ones up to IconColor are neither columns nor JSON; they exist only
        /// in memory.
        /// </summary>
        [NotMapped, JsonIgnore]
        public bool IsActionable { get; set; }

        /// <summary>
        /// ImageSource comes from WPF's System.Windows.Media, which ties this entity to that UI
        /// framework.
        /// </summary>
        [NotMapped, JsonIgnore]
        public ImageSource ImageSource { get; set; }

        [NotMapped, JsonIgnore]
        public string IconName { get; set; }

        [NotMapped, JsonIgnore]
        public string IconColor { get; set; }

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

        [Timestamp]
        public uint Version { get; set; }

        /// <summary>
        /// Defaults to an empty tooltip. Opacity defaults to "1", held as a string rather than a
        /// number.
        /// </summary>
        [NotMapped, JsonIgnore]
        public string ToolTipText { get; set; } = "";
        [NotMapped, JsonIgnore]
        public string Opacity { get; set; } = "1";
    }
}
