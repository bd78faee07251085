using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 設定
    /// </summary>
    public class Configuration : NotifyBase
    {
        /// <summary>
        /// ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Each row is one name/value pair. Value is plain text, so structured settings such as the
        /// condition JSON are stored serialized.
        /// </summary>
        private string _name;
        /// <summary>
        /// キー
        /// </summary>
        [Column("name")]
        public string Name
        {
            get { return _name; }
            set { SetField(ref _name, value); }
        }

        /// <summary>
        /// Version maps to the PostgreSQL xmin column, so saving a row that changed after it was
        /// read throws DbUpdateConcurrencyException.
        /// </summary>
        private string _value;
        /// <summary>
        /// 値
        /// </summary>
        [Column("value")]
        public string Value
        {
            get { return _value; }
            set { SetField(ref _value, value); }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [Timestamp]
        public uint Version { get; set; } // xmin as row version
    }
}
