/*
 * Entity class mapped to the "public.Person" table through data annotations, holding a person's
 * name, contact details, four numbered sets each of text, date, flag and decimal fields, plus
 * group and category links. Only the four decimal fields and the unmapped チェック flag raise
 * PropertyChanged, by way of SetField. Every other stored property is a plain auto-property and
 * raises no notification when set. Computed properties derive today-status, an arrow brush and an
 * age from UpdatedAt, the SettingInfo singleton and 個人誕生日.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Windows.Media;


namespace Prisarix
{
    [Table("public.Person")]
    public class Person : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the only properties that notify; assigning any auto-property directly
        /// will not refresh a bound view.
        /// </summary>
        private decimal? _個人数値1;
        private decimal? _個人数値2;
        private decimal? _個人数値3;
        private decimal? _個人数値4;
        private bool _チェック;


		/// <summary>
		/// タイムスタンプ
		/// </summary>
		public string TimeStamp { get; set; } 


		public int ID { get; set; }

        public DateTime UpdatedAt { get; set; }

        [StringLength(50)]
        public string UpdatedBy { get; set; }

        public DateTime CreatedAt { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        public int GroupID { get; set; }

        public int Category100ID { get; set; }

        public int Category110ID { get; set; }

        public int Category120ID { get; set; }

        public int Category130ID { get; set; }

        public int Category140ID { get; set; }

        public int 順番 { get; set; }

        [StringLength(50)]
        public string 姓 { get; set; }

        [StringLength(50)]
        public string 名 { get; set; }

        [StringLength(50)]
        public string 姓フリガナ { get; set; }

        [StringLength(50)]
        public string 名フリガナ { get; set; }

        [StringLength(10)]
        public string 性別 { get; set; }

        [StringLength(50)]
        public string 個人TEL1 { get; set; }

        [StringLength(50)]
        public string 個人携帯電話 { get; set; }

        [StringLength(50)]
        public string 個人Email { get; set; }

        [StringLength(50)]
        public string 個人URL { get; set; }

        /// <summary>
        /// The "date" column type stores only the day, so any time part of the value is not kept in
        /// the column.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? 個人誕生日 { get; set; }

        public int? 個人誕生月 { get; set; }

        [StringLength(8000)]
        public string 個人テキスト1 { get; set; }

        [StringLength(8000)]
        public string 個人テキスト2 { get; set; }

        [StringLength(8000)]
        public string 個人テキスト3 { get; set; }

        [StringLength(8000)]
        public string 個人テキスト4 { get; set; }

        [Column(TypeName = "date")]
        public DateTime? 個人日付1 { get; set; }

        [Column(TypeName = "date")]
        public DateTime? 個人日付2 { get; set; }

        [Column(TypeName = "date")]
        public DateTime? 個人日付3 { get; set; }

        [Column(TypeName = "date")]
        public DateTime? 個人日付4 { get; set; }

        public bool 個人チェック1 { get; set; }

        public bool 個人チェック2 { get; set; }

        public bool 個人チェック3 { get; set; }

        public bool 個人チェック4 { get; set; }

        public decimal? 個人数値1
        {
            get { return _個人数値1; }
            // SetField stores the value and notifies only when it differs, so assigning 5 when 5
            // is already held does nothing.
            set { SetField(ref _個人数値1, value); }
        }

        public decimal? 個人数値2
        {
            get { return _個人数値2; }
            set { SetField(ref _個人数値2, value); }
        }

        public decimal? 個人数値3
        {
            get { return _個人数値3; }
            set { SetField(ref _個人数値3, value); }
        }

        public decimal? 個人数値4
        {
            get { return _個人数値4; }
            set { SetField(ref _個人数値4, value); }
        }

        [StringLength(8000)]
        public string 個人検索インデックス { get; set; }

        public virtual Category100 Category100 { get; set; }

        public virtual Category110 Category110 { get; set; }

        public virtual Category120 Category120 { get; set; }

        public virtual Category130 Category130 { get; set; }

        public virtual Category140 Category140 { get; set; }

        public virtual Grp Grp { get; set; }

        // 追加したプロパティ
        [NotMapped]
        public bool チェック
        {
            get { return _チェック; }
            set { SetField(ref _チェック, value); }
        }

        // 日付が今日のものかを判定する
        [NotMapped]
        public bool IsToday
        {
            get
            {
                // Only the date parts of UpdatedAt and the current local time are compared, so an
                // update made late yesterday counts as false even minutes later.
                return UpdatedAt.Date == DateTime.Now.Date;
            }
        }

        // 日付が今日だったら青色、それ以外の場合は灰色
        [NotMapped]
        public SolidColorBrush ButtonForground
        {
            get
            {
                // Both brushes come from the SettingInfo singleton. Neither this property nor
                // IsToday raises PropertyChanged, so the colour is read again only when the
                // binding re-evaluates it.
                if(IsToday == false){
                    return SettingInfo.GetInstance.PersonArrowForgroundBrush;
                }
                else{
                    return SettingInfo.GetInstance.TodayArrowForgroundBrush;
                }
            }
        }

        // 個人誕生日から年齢を計算して渡す
        public int? 個人年齢
        {
            get
            {
                if (個人誕生日.HasValue == false)
                    return null;

                DateTime birthday = 個人誕生日.Value;
                DateTime today = DateTime.Now;

                // The year difference overcounts by one until this year's birthday arrives.
                // Someone born in June, checked in March 24 years later, first gets 24 and is then
                // corrected to 23.
                int age = today.Year - birthday.Year;

                // 誕生日がまだ来ていない場合は1年早くする
                if (birthday > today.AddYears(-age))
                    age--;

                return age;
            }
        }

        #region プロパティ変更通知関連

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event harmless when nothing is
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name. The method returns true only when
        /// the field actually changed.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
