/*
 * Maps a numbering counter row that belongs to one Table through TableId and holds the latest
 * issued number in CurrentNumber. Only CurrentNumber writes through NotifyBase.SetField, while Id,
 * TableId and Version are plain auto-properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    public class AutoNumber : NotifyBase
    {
        #region Field

        /// <summary>
        /// This is the backing field for CurrentNumber. Reads return it directly, and assignments
        /// pass it to SetField by reference.
        /// </summary>
        private int _currentNumber;

        #endregion
        #region Primitive Property

        /// <summary>
        /// Id:ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// CurrentNumber:最新の自動番号
        /// </summary>
        [Column("current_number")]
        public int CurrentNumber
        {
            get { return _currentNumber; }
            set { SetField(ref _currentNumber, value); }
        }

        /// <summary>
        /// TableId:外部キー(Tableを参照)
        /// </summary>
        [Column("table_id")]
        public int TableId { get; set; }

        /// <summary>
        /// 楽観的排他制御(整合性制御)可否メモ:画面側でこの項目を確認して、楽観的排他制御(整合性制御)しましょう。可否の実装は手動。
        /// </summary>
        [Timestamp]
        public uint Version { get; set; }

        #endregion
        #region Navigation Property(子から親・スカラ)

        /// <summary>
        /// Table
        /// </summary>
        public virtual Table Table { get; set; }

        #endregion
    }
}
