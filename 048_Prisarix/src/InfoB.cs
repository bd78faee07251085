/*
 * Holds one InfoB record linked to a group and a history through GroupID and HistID, with five
 * category keys, four dates, a year, a name, four numbers, six texts and four checks. Grp sorts
 * its InfoBs by 情報B日付1 for DateAscendBs and DateDescendBs. Only the four numbers and チェック are
 * stored through SetField and raise PropertyChanged when the value differs; all other settable
 * properties are plain auto-properties. IsToday and ButtonForground are recomputed on each read,
 * and the brush comes from SettingInfo.GetInstance.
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
    /// The storage table is named explicitly as public.InfoB.
    /// </summary>
    [Table("public.InfoB")]
    public class InfoB : INotifyPropertyChanged
    {
        public string TimeStamp { get; set; }

        #region 画面連動変数

        /// <summary>
        /// 情報B数値1
        /// </summary>

        private decimal? _情報B数値1;

        /// <summary>
        /// 情報B数値2
        /// </summary>

        private decimal? _情報B数値2;

        /// <summary>
        /// 情報B数値3
        /// </summary>

        private decimal? _情報B数値3;

        /// <summary>
        /// 情報B数値4
        /// </summary>

        private decimal? _情報B数値4;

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
        /// 情報B分類1
        /// </summary>

        public int Category300ID { get; set; }

        /// <summary>
        /// 情報B分類2
        /// </summary>

        public int Category310ID { get; set; }

        /// <summary>
        /// 情報B分類3
        /// </summary>

        public int Category320ID { get; set; }

        /// <summary>
        /// 情報B分類4
        /// </summary>

        public int Category330ID { get; set; }

        /// <summary>
        /// 情報B分類5
        /// </summary>

        public int Category340ID { get; set; }

        /// <summary>
        /// 情報B日付1
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報B日付1 { get; set; }

        /// <summary>
        /// 情報B日付2
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報B日付2 { get; set; }

        /// <summary>
        /// 情報B日付3
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報B日付3 { get; set; }

        /// <summary>
        /// 情報B日付4
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 情報B日付4 { get; set; }

        /// <summary>
        /// 該当年
        /// </summary>

        public int 該当年 { get; set; }

        /// <summary>
        /// 情報B名前
        /// </summary>

        [StringLength(100)]

        public string 情報B名前 { get; set; }

        /// <summary>
        /// 情報B数値1
        /// </summary>

        public decimal? 情報B数値1
        {
            get { return _情報B数値1; }
            set
            {
                // CallerMemberName supplies "情報B数値1" as the event name, so views bound to this
                // property refresh when a different value is stored.
                SetField(ref _情報B数値1, value);
            }
        }

        /// <summary>
        /// 情報B数値2
        /// </summary>

        public decimal? 情報B数値2
        {
            get { return _情報B数値2; }
            set
            {
                // Same rule for 情報B数値2-4: value equality on decimal? means 3.0 replacing 3.00
                // raises nothing, while null replacing a number raises the event.
                SetField(ref _情報B数値2, value);
            }
        }

        /// <summary>
        /// 情報B数値3
        /// </summary>

        public decimal? 情報B数値3
        {
            get { return _情報B数値3; }
            set
            {
                SetField(ref _情報B数値3, value);
            }
        }

        /// <summary>
        /// 情報B数値4
        /// </summary>

        public decimal? 情報B数値4
        {
            get { return _情報B数値4; }
            set
            {
                SetField(ref _情報B数値4, value);
            }
        }

        /// <summary>
        /// 情報Bテキスト1
        /// </summary>

        [StringLength(8000)]

        public string 情報Bテキスト1 { get; set; }

        /// <summary>
        /// 情報Bテキスト2
        /// </summary>

        [StringLength(8000)]

        public string 情報Bテキスト2 { get; set; }

        /// <summary>
        /// 情報Bテキスト3
        /// </summary>

        [StringLength(8000)]

        public string 情報Bテキスト3 { get; set; }

        /// <summary>
        /// 情報Bテキスト4
        /// </summary>

        [StringLength(8000)]

        public string 情報Bテキスト4 { get; set; }

        /// <summary>
        /// 情報Bテキスト5
        /// </summary>

        [StringLength(8000)]

        public string 情報Bテキスト5 { get; set; }

        /// <summary>
        /// 情報Bテキスト6
        /// </summary>

        [StringLength(8000)]

        public string 情報Bテキスト6 { get; set; }

        /// <summary>
        /// 情報Bチェック1
        /// </summary>

        public bool 情報Bチェック1 { get; set; }

        /// <summary>
        /// 情報Bチェック2
        /// </summary>

        public bool 情報Bチェック2 { get; set; }

        /// <summary>
        /// 情報Bチェック3
        /// </summary>

        public bool 情報Bチェック3 { get; set; }

        /// <summary>
        /// 情報Bチェック4
        /// </summary>

        public bool 情報Bチェック4 { get; set; }

        /// <summary>
        /// 日付未設定か
        /// </summary>

        public bool Is日付未設定 { get; set; }


        #region Navigation

        /// <summary>
        /// 情報B分類1
        /// </summary>

        public virtual Category300 Category300 { get; set; }
        /// <summary>
        /// 情報B分類2
        /// </summary>

        public virtual Category310 Category310 { get; set; }
        /// <summary>
        /// 情報B分類3
        /// </summary>

        public virtual Category320 Category320 { get; set; }
        /// <summary>
        /// 情報B分類4
        /// </summary>

        public virtual Category330 Category330 { get; set; }
        /// <summary>
        /// 情報B分類5
        /// </summary>

        public virtual Category340 Category340 { get; set; }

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
            // チェック is [NotMapped]: the check state is kept only in memory and still notifies when
            // toggled.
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
                // The brush depends only on whether the date part of UpdatedAt equals today's
                // local date; an InfoB row edited yesterday at 23:59 gets
                // InfoBArrowForgroundBrush, and one edited today gets TodayArrowForgroundBrush.
                if (!this.IsToday)
                    return SettingInfo.GetInstance.InfoBArrowForgroundBrush;
                else
                    return SettingInfo.GetInstance.TodayArrowForgroundBrush;
            }
        }

        #endregion 画面連動プロパティ


        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised only through SetField, never for IsToday or ButtonForground.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // A null event means there are no handlers, and nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equality uses EqualityComparer<T>.Default, so for bool a repeated true does not
            // notify, and the method returns false.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            // The new value is stored before notifying, so handlers observe the updated property.
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion INotifyPropertyChanged Members
    }
}
