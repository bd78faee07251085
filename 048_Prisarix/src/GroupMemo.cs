/*
 * Maps one database row that ties a text and a date to a group, a history entry and a category,
 * through integer keys and matching navigation properties, with creation and update audit columns.
 * Only チェック and 団体メモテキスト1 route their setters through SetField, so only they raise
 * PropertyChanged, and only when the value changes. IsToday and ButtonForground are not stored;
 * both are worked out from UpdatedAt on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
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
    [Table("public.GroupMemo")]
    public class GroupMemo : INotifyPropertyChanged
    {
        public string TimeStamp { get; set; }
        public int ID { get; set; }
        public DateTime UpdatedAt { get; set; }
        [StringLength(50)]
        public string UpdatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        [StringLength(50)]
        public string CreatedBy { get; set; }
        public int GroupID { get; set; }
        public int HistID { get; set; }
        public int Category400ID { get; set; }
        /// <summary>
        /// Stored as a date column, so only the calendar day is kept; null means no date has been
        /// set.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? 団体メモ日付1 { get; set; }
        private bool _チェック;

        [NotMapped]
        public bool チェック
        {
            get => _チェック;
            set => SetField(ref _チェック, value);
        }

        /// <summary>
        /// Compares calendar days against the local clock on every read, so a row updated yesterday
        /// at 23:59 reads false today; no change event is raised when midnight passes or UpdatedAt
        /// changes.
        /// </summary>
        [NotMapped]
        public bool IsToday
        {
            get
            {
                return UpdatedAt.Date == DateTime.Now.Date;
            }
        }
        /// <summary>
        /// Uses the Today brush when IsToday is true and the Memo brush otherwise, both read from
        /// the SettingInfo instance at the moment of the read.
        /// </summary>
        [NotMapped]
        public SolidColorBrush ButtonForground
        {
            get
            {
                return IsToday 
                    ? SettingInfo.GetInstance.TodayArrowForgroundBrush 
                    : SettingInfo.GetInstance.MemoArrowForgroundBrush;
            }
        }

        private string _団体メモテキスト1;
        [StringLength(8000)]
        public string 団体メモテキスト1 
        {
            get => _団体メモテキスト1;
            set => SetField(ref _団体メモテキスト1, value);
        }
        [StringLength(100)]
        public string 団体メモ名前 { get; set; }

        public virtual Category400 Category400 { get; set; }
        public virtual Grp Grp { get; set; }
        public virtual Hist Hist { get; set; }

        //リフレクションでプロパティの変更を取得するために、INotifyPropertyChanged を実装

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the default comparer finds the values equal, so
        /// assigning the same text twice notifies once; the compiler fills propertyName with the
        /// calling property's name, such as チェック.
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
