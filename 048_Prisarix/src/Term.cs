/*
 * Maps one database row of definition data for a term: display and output names, explanation,
 * choice list, control names and type, size, format, style, binding settings and a formula, plus
 * audit columns. Every mapped property is a plain auto-property, so values are only stored and
 * handed back, never parsed or checked here, and change notifications come only from setters
 * routed through SetField. TermExData carries extra per-instance data that is not written to the
 * table.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.DB.PostgreSQL;
using Prisarix.Validation;
using System.Runtime.CompilerServices;

namespace Prisarix
{
    using static UtilityClass;
    [Table("public.Term")]
    public class Term : INotifyPropertyChanged
    {
        public string TimeStamp { get; set; }
        public int ID { get; set; }
        public DateTime UpdatedAt { get; set; }
        [StringLength(50)]
        public string UpdatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        [StringLength(50)]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Nullable, so a row can have no order value; a new instance starts at null.
        /// </summary>
        public int? 順番 { get; set; }
        [StringLength(50)]
        public string 出力用名称 { get; set; }
        [StringLength(50)]
        public string 用語 { get; set; }
        [StringLength(8000)]
        public string 解説 { get; set; }
        [StringLength(50)]
        public string 選択名称 { get; set; }
        [StringLength(50)]
        public string 任意名称 { get; set; }
        [StringLength(50)]
        public string 表示 { get; set; }
        public bool Is任意名称のみ { get; set; }
        /// <summary>
        /// Non-nullable ints, so a new instance starts with both at 0 until set.
        /// </summary>
        public int Type { get; set; }
        public int SubType { get; set; }
        [StringLength(8000)]
        public string 選択肢 { get; set; }
        [StringLength(50)]
        public string 内部名称 { get; set; }
        [StringLength(50)]
        public string LabelCtrlName { get; set; }
        [StringLength(50)]
        public string inputCtrlName { get; set; }
        [StringLength(50)]
        public string CtrlType { get; set; }
        [StringLength(8000)]
        public string 大きさ { get; set; }
        [StringLength(8000)]
        public string 書式 { get; set; }
        [StringLength(8000)]
        public string Style { get; set; }
        public bool IsReadOnlyPropertyLock連動 { get; set; }
        /// <summary>
        /// These binding-related values are kept as plain strings and flags; nothing here checks
        /// that Mode or Path hold usable values.
        /// </summary>
        [StringLength(50)]
        public string ElementName { get; set; }
        [StringLength(50)]
        public string Path { get; set; }
        [StringLength(50)]
        public string Mode { get; set; }
        public bool NotifyOnValidationError { get; set; }
        public bool ValidatesOnExceptions { get; set; }
        [StringLength(50)]
        public string DataType { get; set; }
        /// <summary>
        /// Kept as text only; no code here evaluates the formula.
        /// </summary>
        [StringLength(8000)]
        public string 計算式 { get; set; }
        public int 標準 { get; set; }

        #region インスタンスにカスタムのプロパティを追加したい。

        /// <summary>
        /// Not persisted and not notifying: it stays null on a fresh or reloaded instance until
        /// code assigns it.
        /// </summary>
        [NotMapped]
        public TermExData TermExData
        {
            get;
            set;
        }

        #endregion

        //リフレクションでプロパティの変更を取得するために、INotifyPropertyChanged を実装

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Skips both the assignment and the event when the values compare equal, returning false;
        /// otherwise stores the value, raises PropertyChanged with the caller's property name, and
        /// returns true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
