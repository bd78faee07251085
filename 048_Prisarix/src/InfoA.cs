/*
 * Holds one InfoA record linked to a group and a history through GroupID and HistID, with five
 * category keys, four dates, a year, a name, four numbers, six texts and four checks. Grp.団体計算値1
 * reads Category210ID, 該当年 and 情報A数値1 from these rows, so changing what those hold changes that
 * group total. Only the four numbers and チェック are stored through SetField and raise
 * PropertyChanged on change; the rest are plain auto-properties. IsToday and ButtonForground are
 * read-only display values computed on every read, with the brush taken from
 * SettingInfo.GetInstance.
 */
using Prisarix.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace Prisarix
{
    /// <summary>
    /// The storage table is named explicitly as public.InfoA.
    /// </summary>
    [Table("public.InfoA")]
    public class InfoA : INotifyPropertyChanged
    {
        public string TimeStamp { get; set; }

        #region 画面連動変数

        /// <summary>
        /// 情報A数値1
        /// </summary>

        private decimal? _情報A数値1;

        /// <summary>
        /// 情報A数値2
        /// </summary>

        private decimal? _情報A数値2;

        /// <summary>
        /// 情報A数値3
        /// </summary>

        private decimal? _情報A数値3;

        /// <summary>
        /// 情報A数値4
        /// </summary>

        private decimal? _情報A数値4;

        /// <summary>
        /// チェック状態
        /// </summary>

        private bool _チェック;

        #endregion 画面連動変数


        /// <summary>
        /// ID
        /// </summary>

        public int ID { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>

        public System.DateTime UpdatedAt { get; set; }

        /// <summary>
        /// 更新者
        /// </summary>

        [StringLength(50)]

        public string UpdatedBy { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>

        public System.DateTime CreatedAt { get; set; }

        /// <summary>
        /// 作成者
        /// </summary>

        [StringLength(50)]

        public string CreatedBy { get; set; }

        /// <summary>
        /// 外部キー（団体）
        /// </summary>

        public int GroupID { get; set; }

        /// <summary>
        /// 外部キー（履歴）
        /// </summary>

        public int HistID { get; set; }

        /// <summary>
        /// 情報A分類1
        /// </summary>

        public int Category200ID { get; set; }

        /// <summary>
        /// 情報A分類2
        /// </summary>

        public int Category210ID { get; set; }

        /// <summary>
        /// 情報A分類3
        /// </summary>

        public int Category220ID { get; set; }

        /// <summary>
        /// 情報A分類4
        /// </summary>

        public int Category230ID { get; set; }

        /// <summary>
        /// 情報A分類5
        /// </summary>

        public int Category240ID { get; set; }

        /// <summary>
        /// 情報A日付1
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報A日付1 { get; set; }

        /// <summary>
        /// 情報A日付2
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報A日付2 { get; set; }

        /// <summary>
        /// 情報A日付3
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報A日付3 { get; set; }

        /// <summary>
        /// 情報A日付4
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報A日付4 { get; set; }

        /// <summary>
        /// 該当年
        /// </summary>

        public int 該当年 { get; set; }

        /// <summary>
        /// 情報A名前
        /// </summary>

        [StringLength(100)]

        public string 情報A名前 { get; set; }

        /// <summary>
        /// 情報A数値1
        /// </summary>

        public decimal? 情報A数値1
        {
            get { return _情報A数値1; }
            set
            {
                // The event is named after this property through CallerMemberName. It fires only
                // on this row, and nothing here raises a change for the Grp.団体計算値1 total that sums
                // this value.
                SetField(ref _情報A数値1, value);
            }
        }

        /// <summary>
        /// 情報A数値2
        /// </summary>

        public decimal? 情報A数値2
        {
            get { return _情報A数値2; }
            set
            {
                // The other three numbers behave the same way: for decimal?, 2.0 and 2.00 compare
                // equal and raise nothing, while null to 0 is a change.
                SetField(ref _情報A数値2, value);
            }
        }

        /// <summary>
        /// 情報A数値3
        /// </summary>

        public decimal? 情報A数値3
        {
            get { return _情報A数値3; }
            set
            {
                SetField(ref _情報A数値3, value);
            }
        }

        /// <summary>
        /// 情報A数値4
        /// </summary>

        public decimal? 情報A数値4
        {
            get { return _情報A数値4; }
            set
            {
                SetField(ref _情報A数値4, value);
            }
        }

        /// <summary>
        /// 情報Aテキスト1
        /// </summary>

        [StringLength(8000)]

        public string 情報Aテキスト1 { get; set; }

        /// <summary>
        /// 情報Aテキスト2
        /// </summary>

        [StringLength(8000)]

        public string 情報Aテキスト2 { get; set; }

        /// <summary>
        /// 情報Aテキスト3
        /// </summary>

        [StringLength(8000)]

        public string 情報Aテキスト3 { get; set; }

        /// <summary>
        /// 情報Aテキスト4
        /// </summary>

        [StringLength(8000)]

        public string 情報Aテキスト4 { get; set; }

        /// <summary>
        /// 情報Aテキスト5
        /// </summary>

        [StringLength(8000)]

        public string 情報Aテキスト5 { get; set; }

        /// <summary>
        /// 情報Aテキスト6
        /// </summary>

        [StringLength(8000)]

        public string 情報Aテキスト6 { get; set; }

        /// <summary>
        /// 情報Aチェック1
        /// </summary>

        public bool 情報Aチェック1 { get; set; }

        /// <summary>
        /// 情報Aチェック2
        /// </summary>

        public bool 情報Aチェック2 { get; set; }

        /// <summary>
        /// 情報Aチェック3
        /// </summary>

        public bool 情報Aチェック3 { get; set; }

        /// <summary>
        /// 情報Aチェック4
        /// </summary>

        public bool 情報Aチェック4 { get; set; }

        /// <summary>
        /// 日付未設定か
        /// </summary>

        public bool Is日付未設定 { get; set; }


        #region Navigation

        /// <summary>
        /// 情報A分類1
        /// </summary>

        public virtual Category200 Category200 { get; set; }
        /// <summary>
        /// 情報A分類2
        /// </summary>

        public virtual Category210 Category210 { get; set; }
        /// <summary>
        /// 情報A分類3
        /// </summary>

        public virtual Category220 Category220 { get; set; }
        /// <summary>
        /// 情報A分類4
        /// </summary>

        public virtual Category230 Category230 { get; set; }
        /// <summary>
        /// 情報A分類5
        /// </summary>

        public virtual Category240 Category240 { get; set; }

        /// <summary>
        /// 団体
        /// </summary>

        public virtual Grp Grp { get; set; }

        /// <summary>
        /// 履歴
        /// </summary>

        public virtual Hist Hist { get; set; }
        #endregion Navigation


        #region 画面連動プロパティ

        /// <summary>
        /// チェック状態
        /// </summary>

        [NotMapped]
        public bool チェック
        {
            get
            { return _チェック; }
            // チェック is [NotMapped], so the check state exists only on the instance; the setter
            // still notifies views.
            set
            { SetField(ref _チェック, value); }
        }

        /// <summary>
        /// 更新日が今日ならtrue、そうでないならfalse
        /// </summary>

        [NotMapped]
        public bool IsToday { get { return this.UpdatedAt.Date == DateTime.Now.Date; } }

        /// <summary>
        /// 画面の矢印ボタン前景色。今日の日付だったら別色
        /// </summary>

        [NotMapped]
        public System.Windows.Media.SolidColorBrush ButtonForground
        {
            get
            {
                // InfoAArrowForgroundBrush is used when UpdatedAt falls on any day other than the
                // local current date, and TodayArrowForgroundBrush when it falls on that date; the
                // time of day is ignored.
                if (!this.IsToday)
                    return SettingInfo.GetInstance.InfoAArrowForgroundBrush;
                else
                    return SettingInfo.GetInstance.TodayArrowForgroundBrush;
            }
        }

        #endregion 画面連動プロパティ


        #region INotifyPropertyChanged Members

        /// <summary>
        /// Only the SetField-backed properties raise this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // When nothing has subscribed, PropertyChanged is null and the call is skipped.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer decides equality, so setting a number to the value it already
            // holds returns false without notifying.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            // The field is written before the event is raised, so handlers that read the property
            // see the new value.
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion INotifyPropertyChanged Members
    }
}
