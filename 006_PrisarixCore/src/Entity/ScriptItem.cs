/*
 * Describes one stored script: an id, order, title, description, an enable flag and the script
 * source text, plus audit fields and a Timestamp Version. CompiledScript holds a Roslyn scripting
 * Script object beside the source. It is not mapped to any column, so it lives only in memory and
 * is unset on an entity freshly loaded from storage.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Interface;
using Microsoft.CodeAnalysis.Scripting;

namespace Prisarix.Core.Entity
{

    /// <summary>
    /// Script Item
    /// スクリプト情報を保持するクラス
    /// </summary>
    public class ScriptItem : NotifyBase, ISystemProperty
    {
        /// <summary>
        /// Unlike the Id of ReportItem and ReportFile, this Id is backed by a field and written
        /// through SetField.
        /// </summary>
        int _id;
        [Column("id")]
        public int Id
        {
            get { return _id; }
            set { this.SetField(ref _id, value); }
        }

        int _order;
        [Column("order")]
        public int Order
        {
            get { return _order; }
            set { this.SetField(ref _order, value); }
        }

        string _title;
        [Column("title")]
        public string Title
        {
            get { return _title; }
            set { this.SetField(ref _title, value); }
        }

        string _description;
        [Column("description")]
        public string Description
        {
            get { return _description; }
            set { this.SetField(ref _description, value); }
        }

        bool _isEnabledScript;
        [Column("is_enabled_script")]
        public bool IsEnabledScript
        {
            get { return _isEnabledScript; }
            set { this.SetField(ref _isEnabledScript, value); }
        }

        /// <summary>
        /// Raw script source as stored. Changing it does not clear or rebuild CompiledScript, so
        /// CompiledScript can still reflect the earlier text until something recompiles it.
        /// </summary>
        string _script;
        [Column("script")]
        public string Script
        {
            get { return _script; }
            set { this.SetField(ref _script, value); }
        }

        /// <summary>
        /// Written with its full namespace because the string property Script shares the type's
        /// simple name.
        /// </summary>
        [NotMapped]
        public Microsoft.CodeAnalysis.Scripting.Script CompiledScript { get; set; }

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
    }
}
