/*
 * Maps a role row with ordering, title, description, an enabled flag, audit columns and two jsonb
 * columns: Securables, a group of permission flags, and Ex, an extension object. Every mapped
 * property except Version writes through NotifyBase.SetField on its own private field. The nested
 * Securable class uses the same pattern for its five flags. Version is marked [Timestamp], so EF
 * Core treats it as a concurrency token. The Accounts collection navigates from the role to its
 * accounts.
 */
using Prisarix.Core.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// ロール
    /// </summary>
    public class Role : NotifyBase, ISystemProperty
    {
        #region Field

        private int _id;
        private int _order;
        private string _title;
        private string _description;
        private bool _isEnabled;
        /// <summary>
        /// Securables is held as one object rather than as five columns, so the whole Securable is
        /// stored in the single jsonb securables column. Adding a flag to Securable changes that
        /// JSON value, not the table layout.
        /// </summary>
        private Securable _securables;
        /// <summary>
        /// RoleExtra declares no members, so Ex carries no data other than whether it is present or
        /// null.
        /// </summary>
        private RoleExtra _ex;
        /// <summary>
        /// These audit values are plain settable fields here. The comments on their properties say
        /// they are filled automatically under AuditMode 'U' or 'C', but nothing in this class
        /// assigns them.
        /// </summary>
        private DateTime _updatedAt;
        private int _updatedBy;
        private DateTime _createdAt;
        private int _createdBy;

        #endregion
        #region Primitive Property

        /// <summary>
        /// Id:ID
        /// </summary>
        [Column("id")]
        public int Id
        {
            get { return _id; }
            set { SetField(ref _id, value); }
        }

        /// <summary>
        /// Order:順番
        /// </summary>
        [Column("order")]
        public int Order
        {
            get { return _order; }
            // Order takes any int, with no range or uniqueness check. Duplicate or negative values
            // are accepted by this setter.
            set { SetField(ref _order, value); }
        }

        /// <summary>
        /// Title:タイトル
        /// </summary>
        [Column("title")]
        public string Title
        {
            get { return _title; }
            set { SetField(ref _title, value); }
        }

        /// <summary>
        /// Description:説明
        /// </summary>
        [Column("description")]
        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value); }
        }

        /// <summary>
        /// IsEnabled:有効・無効
        /// </summary>
        [Column("is_enabled")]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            // IsEnabled is only stored here. Nothing in this class consults it before Securables
            // are read.
            set { SetField(ref _isEnabled, value); }
        }

        /// <summary>
        /// Securables:セキュリティタグリスト　能力リスト
        /// </summary>
        [Column("securables", TypeName = "jsonb")]
        public Securable Securables
        {
            get { return _securables; }
            // This setter runs only when a whole Securable object is assigned. Toggling a flag on
            // the existing object goes through Securable's own SetField, so it does not pass
            // through Role's Securables property.
            set { SetField(ref _securables, value); }
        }

        /// <summary>
        /// Extra
        /// </summary>
        [Column("ex", TypeName = "jsonb")]
        public RoleExtra Ex
        {
            get { return _ex; }
            // Ex is stored the same way as Securables, as one jsonb value. Replacing the RoleExtra
            // instance is the only change this setter sees.
            set { SetField(ref _ex, value); }
        }

        /// <summary>
        /// UpdatedAt:更新日時:AuditMode = 'U'の時、更新時に自動設定される。
        /// </summary>
        [Column("updated_at")]
        public DateTime UpdatedAt
        {
            get { return _updatedAt; }
            set { SetField(ref _updatedAt, value); }
        }

        /// <summary>
        /// UpdatedBy:更新者:AuditMode = 'U'の時、更新時に自動設定される。
        /// </summary>
        [Column("updated_by")]
        public int UpdatedBy
        {
            get { return _updatedBy; }
            set { SetField(ref _updatedBy, value); }
        }

        /// <summary>
        /// CreatedAt:作成日時:AuditMode = 'C'の時、初回作成時に自動設定される。
        /// </summary>
        [Column("created_at")]
        public DateTime CreatedAt
        {
            get { return _createdAt; }
            set { SetField(ref _createdAt, value); }
        }

        /// <summary>
        /// CreatedBy:作成者:AuditMode = 'C'の時、初回作成時に自動設定される。
        /// </summary>
        [Column("created_by")]
        public int CreatedBy
        {
            get { return _createdBy; }
            set { SetField(ref _createdBy, value); }
        }

        /// <summary>
        /// 楽観的排他制御(整合性制御)可否メモ:画面側でこの項目を確認して、楽観的排他制御(整合性制御)しましょう。可否の実装は手動。
        /// </summary>
        [Timestamp]
        public uint Version { get; set; }

        #endregion
        #region Navigation Property(親から子・コレクション)

        /// <summary>
        /// Accounts
        /// </summary>
        public virtual ICollection<Account> Accounts { get; set; }
                
        #endregion
    }

    /// <summary>
    /// セキュリティタグの状態
    /// </summary>
    public class Securable : NotifyBase
    {
        #region Field
        
        /// <summary>
        /// Each flag defaults to false, so a newly constructed Securable grants none of input,
        /// read, export, backup or config until a flag is set.
        /// </summary>
        private bool _input;
        private bool _read;
        private bool _export;
        private bool _backup;
        private bool _config;

        #endregion
        #region Primitive Property

        /// <summary>
        /// 入力権限の可否
        /// </summary>
        public bool Input
        {
            get { return _input; }
            set { SetField(ref _input, value); }
        }

        /// <summary>
        /// 参照権限の可否
        /// </summary>
        public bool Read
        {
            get { return _read; }
            set { SetField(ref _read, value); }
        }

        /// <summary>
        /// エクスポート権限の有効 (CSVエクスポートなど)
        /// </summary>
        public bool Export
        {
            // Export covers output such as CSV export. It is separate from Read, so a role can be
            // allowed to read without being allowed to export.
            get { return _export; }
            set { SetField(ref _export, value); }
        }

        /// <summary>
        /// バックアップ権限の可否 (DBのバックアップと復元)
        /// </summary>
        public bool Backup
        {
            // Backup covers both database backup and restore under one flag, so granting it allows
            // both operations.
            get { return _backup; }
            set { SetField(ref _backup, value); }
        }

        /// <summary>
        /// 設定可否メニューの可否
        /// </summary>
        public bool Config
        {
            get { return _config; }
            set { SetField(ref _config, value); }
        }

        #endregion
    }
}
