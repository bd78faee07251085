/*
 * Holds one group record with contact, address, category keys and free check, text, date and
 * numeric fields, together with navigation collections for memos, histories, InfoA rows, InfoB
 * rows and people. Only No, the three 連名 and three 連名敬称 values, 団体数値1-3 and チェック are stored
 * through SetField, which writes the field and raises PropertyChanged when the value differs;
 * every other settable property is a plain auto-property that raises nothing. The [NotMapped]
 * members derive display values at read time: a today flag, an arrow brush taken from
 * SettingInfo.GetInstance, sorted copies of the child collections, and 団体計算値1, a settings-filtered
 * sum over InfoAs.
 */
using Prisarix.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace Prisarix
{
    /// <summary>
    /// The [Table] attribute names the storage table explicitly as public.Grp instead of letting a
    /// name be derived from the class.
    /// </summary>
    [Table("public.Grp")]
    public class Grp : INotifyPropertyChanged
    {
        public string TimeStamp { get; set; }

        #region 画面連動変数

        /// <summary>
        /// ランダム番号
        /// </summary>

        private string _no;

        /// <summary>
        /// 連名1
        /// </summary>

        private string _連名1;

        /// <summary>
        /// 連名2
        /// </summary>

        private string _連名2;

        /// <summary>
        /// 連名3
        /// </summary>

        private string _連名3;

        /// <summary>
        /// 連名敬称1
        /// </summary>

        private string _連名敬称1;

        /// <summary>
        /// 連名敬称2
        /// </summary>

        private string _連名敬称2;

        /// <summary>
        /// 連名敬称3
        /// </summary>

        private string _連名敬称3;

        /// <summary>
        /// 団体数値1
        /// </summary>

        private decimal? _団体数値1;

        /// <summary>
        /// 団体数値2
        /// </summary>

        private decimal? _団体数値2;

        /// <summary>
        /// 団体数値3
        /// </summary>

        private decimal? _団体数値3;

        /// <summary>
        /// チェック状態
        /// </summary>

        private bool _チェック;

        #endregion 画面連動変数


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Grp()
        {
            // The five child collections start as empty HashSets so a newly built Grp can take
            // children and be sorted at once; the LINQ calls in 団体計算値1 and the sorted list
            // properties throw on a null source. HashSet keeps one entry when the same child is
            // added twice, judged by the element type's equality.
            GroupMemoes = new HashSet<GroupMemo>();
            Hists = new HashSet<Hist>();
            InfoAs = new HashSet<InfoA>();
            InfoBs = new HashSet<InfoB>();
            People = new HashSet<Person>();
        }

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
        /// ランダム番号
        /// </summary>

        [StringLength(50)]

        public string No
        {
            get { return _no; }
            set
            {
                // CallerMemberName fills in "No" as the property name, so bound views are told
                // about this property; assigning the value already held raises nothing.
                SetField(ref _no, value);
            }
        }

        /// <summary>
        /// 分類1
        /// </summary>

        public int Category000ID { get; set; }

        /// <summary>
        /// 分類2
        /// </summary>

        public int Category010ID { get; set; }

        /// <summary>
        /// 分類3
        /// </summary>

        public int Category020ID { get; set; }

        /// <summary>
        /// 分類4
        /// </summary>

        public int Category030ID { get; set; }

        /// <summary>
        /// 分類5
        /// </summary>

        public int Category040ID { get; set; }

        /// <summary>
        /// 分類6
        /// </summary>

        public int Category050ID { get; set; }

        /// <summary>
        /// 郵便番号
        /// </summary>

        [StringLength(50)]

        public string 郵便番号 { get; set; }

        /// <summary>
        /// 都道府県
        /// </summary>

        [StringLength(50)]

        public string 都道府県 { get; set; }

        /// <summary>
        /// 市区町村
        /// </summary>

        [StringLength(100)]

        public string 市区町村 { get; set; }

        /// <summary>
        /// 住所1
        /// </summary>

        [StringLength(8000)]

        public string 住所1 { get; set; }

        /// <summary>
        /// 住所2
        /// </summary>

        [StringLength(8000)]

        public string 住所2 { get; set; }

        /// <summary>
        /// 連名1
        /// </summary>

        [StringLength(50)]

        public string 連名1
        {
            get { return _連名1; }
            set
            {
                // The 連名 and 連名敬称 setters all follow this pattern, and because the event name
                // comes from CallerMemberName, renaming a property also changes the name that
                // listeners receive.
                SetField(ref _連名1, value);
            }
        }

        /// <summary>
        /// 連名2
        /// </summary>

        [StringLength(50)]

        public string 連名2
        {
            get { return _連名2; }
            set
            {
                SetField(ref _連名2, value);
            }
        }

        /// <summary>
        /// 連名3
        /// </summary>

        [StringLength(50)]

        public string 連名3
        {
            get { return _連名3; }
            set
            {
                SetField(ref _連名3, value);
            }
        }

        /// <summary>
        /// 連名敬称1
        /// </summary>

        [StringLength(10)]

        public string 連名敬称1
        {
            get { return _連名敬称1; }
            set
            {
                SetField(ref _連名敬称1, value);
            }
        }

        /// <summary>
        /// 連名敬称2
        /// </summary>

        [StringLength(10)]

        public string 連名敬称2
        {
            get { return _連名敬称2; }
            set
            {
                SetField(ref _連名敬称2, value);
            }
        }

        /// <summary>
        /// 連名敬称3
        /// </summary>

        [StringLength(30)]

        public string 連名敬称3
        {
            get { return _連名敬称3; }
            set
            {
                SetField(ref _連名敬称3, value);
            }
        }

        /// <summary>
        /// TEL1
        /// </summary>

        [StringLength(50)]

        public string TEL1 { get; set; }

        /// <summary>
        /// TEL2
        /// </summary>

        [StringLength(50)]

        public string TEL2 { get; set; }

        /// <summary>
        /// 携帯電話
        /// </summary>

        [StringLength(50)]

        public string 携帯電話 { get; set; }

        /// <summary>
        /// FAX
        /// </summary>

        [StringLength(50)]

        public string FAX { get; set; }

        /// <summary>
        /// TEL1 Memo
        /// </summary>

        [StringLength(8000)]

        public string TEL1memo { get; set; }

        /// <summary>
        /// TEL2 Memo
        /// </summary>

        [StringLength(8000)]

        public string TEL2memo { get; set; }

        /// <summary>
        /// 携帯電話 Memo
        /// </summary>

        [StringLength(8000)]

        public string 携帯電話memo { get; set; }

        /// <summary>
        /// Fax Memo
        /// </summary>

        [StringLength(8000)]

        public string FAXmemo { get; set; }

        /// <summary>
        /// URL
        /// </summary>

        [StringLength(8000)]

        public string URL { get; set; }

        /// <summary>
        /// Email
        /// </summary>

        [StringLength(8000)]

        public string Email { get; set; }

        /// <summary>
        /// SNS
        /// </summary>

        [StringLength(8000)]

        public string SNS { get; set; }

        /// <summary>
        /// 敬称
        /// </summary>

        [StringLength(10)]

        public string 敬称 { get; set; }

        /// <summary>
        /// 団体種別
        /// </summary>

        [StringLength(10)]

        public string 団体種別 { get; set; }

        /// <summary>
        /// 団体名
        /// </summary>

        [StringLength(50)]

        public string 団体名 { get; set; }

        /// <summary>
        /// 団体名フリガナ
        /// </summary>

        [StringLength(50)]

        public string 団体名フリガナ { get; set; }

        /// <summary>
        /// 代表姓名
        /// </summary>

        [StringLength(50)]

        public string 代表姓名 { get; set; }

        /// <summary>
        /// 代表姓名フリガナ
        /// </summary>

        [StringLength(50)]

        public string 代表姓名フリガナ { get; set; }

        /// <summary>
        /// 部署
        /// </summary>

        [StringLength(50)]

        public string 部署 { get; set; }

        /// <summary>
        /// 役職
        /// </summary>

        [StringLength(50)]

        public string 役職 { get; set; }

        /// <summary>
        /// 団体チェック1
        /// </summary>

        public bool 団体チェック1 { get; set; }

        /// <summary>
        /// 団体チェック2
        /// </summary>

        public bool 団体チェック2 { get; set; }

        /// <summary>
        /// 団体チェック3
        /// </summary>

        public bool 団体チェック3 { get; set; }

        /// <summary>
        /// 団体チェック4
        /// </summary>

        public bool 団体チェック4 { get; set; }

        /// <summary>
        /// 団体チェック5
        /// </summary>

        public bool 団体チェック5 { get; set; }

        /// <summary>
        /// 団体テキスト1
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト1 { get; set; }

        /// <summary>
        /// 団体テキスト2
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト2 { get; set; }

        /// <summary>
        /// 団体テキスト3
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト3 { get; set; }

        /// <summary>
        /// 団体テキスト4
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト4 { get; set; }

        /// <summary>
        /// 団体テキスト5
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト5 { get; set; }

        /// <summary>
        /// 団体テキスト6
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト6 { get; set; }

        /// <summary>
        /// 団体テキスト7
        /// </summary>

        [StringLength(8000)]

        public string 団体テキスト7 { get; set; }

        /// <summary>
        /// 団体日付1
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 団体日付1 { get; set; }

        /// <summary>
        /// 団体日付2
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 団体日付2 { get; set; }

        /// <summary>
        /// 団体日付3
        /// </summary>

        [Column(TypeName = "date")]

        public System.DateTime? 団体日付3 { get; set; }

        /// <summary>
        /// 団体数値1
        /// </summary>

        public decimal? 団体数値1
        {
            get { return _団体数値1; }
            set
            {
                // For decimal? the default comparer compares by value, so replacing 1.0 with 1.00
                // counts as equal and raises no event, while null to 0 counts as a change and
                // does.
                SetField(ref _団体数値1, value);
            }
        }

        /// <summary>
        /// 団体数値2
        /// </summary>

        public decimal? 団体数値2
        {
            get { return _団体数値2; }
            set
            {
                SetField(ref _団体数値2, value);
            }
        }

        /// <summary>
        /// 団体数値3
        /// </summary>

        public decimal? 団体数値3
        {
            get { return _団体数値3; }
            set
            {
                SetField(ref _団体数値3, value);
            }
        }

        /// <summary>
        /// 団体検索インデックス
        /// </summary>

        [StringLength(8000)]

        public string 団体検索インデックス { get; set; }


        #region Navigation

        /// <summary>
        /// 分類1
        /// </summary>

        public virtual Category000 Category000 { get; set; }
        /// <summary>
        /// 分類2
        /// </summary>

        public virtual Category010 Category010 { get; set; }
        /// <summary>
        /// 分類3
        /// </summary>

        public virtual Category020 Category020 { get; set; }
        /// <summary>
        /// 分類4
        /// </summary>

        public virtual Category030 Category030 { get; set; }
        /// <summary>
        /// 分類5
        /// </summary>

        public virtual Category040 Category040 { get; set; }
        /// <summary>
        /// 分類6
        /// </summary>

        public virtual Category050 Category050 { get; set; }

        /// <summary>
        /// 団体に紐づく団体メモ
        /// </summary>

        public virtual ICollection<GroupMemo> GroupMemoes { get; set; }

        /// <summary>
        /// 団体に紐づく履歴
        /// </summary>

        public virtual ICollection<Hist> Hists { get; set; }

        /// <summary>
        /// 団体に紐づく情報A
        /// </summary>

        public virtual ICollection<InfoA> InfoAs { get; set; }

        /// <summary>
        /// 団体に紐づく情報B
        /// </summary>

        public virtual ICollection<InfoB> InfoBs { get; set; }

        /// <summary>
        /// 団体に紐づく個人
        /// </summary>

        public virtual ICollection<Person> People { get; set; }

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
            // チェック is [NotMapped], so the selection is held only on this instance and is not
            // written to the table; its setter still notifies like the stored values.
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
                // IsToday compares only the date part of UpdatedAt with the local clock's date, so
                // a record updated at 23:59 the day before reads false a minute later. Both this
                // brush and IsToday are computed on every read, and no PropertyChanged is raised
                // for either.
                if (!this.IsToday)
                    return SettingInfo.GetInstance.GrpArrowForgroundBrush;
                else
                    return SettingInfo.GetInstance.TodayArrowForgroundBrush;
            }
        }

        /// <summary>
        /// 団体計算値1
        /// </summary>

        public decimal? 団体計算値1
        {
            get
            {
                // An empty-string range setting turns the calculation off and yields null; a null
                // setting does not match this test and falls through to the summing below.
                if (SettingInfo.GetInstance.団体計算数値集計範囲 == "") { return null; }

                // list starts empty and is replaced by the result of one of the two queries below.
                var list = new List<InfoA>();
                var sum = (decimal)0;
                // isValued separates "no value anywhere" from "values that add up to zero", which
                // sum alone cannot tell apart.
                var isValued = false;

                // Both branches keep only InfoA rows whose Category210ID equals 2. When Is団体計算数値全部
                // is set, every such row counts; otherwise 該当年 must lie between 団体計算数値MinYear and
                // 団体計算数値MaxYear with both ends inclusive. The ordering in the second branch does
                // not change the sum.
                if (SettingInfo.GetInstance.Is団体計算数値全部)
                    list = InfoAs.Where(x => x.Category210ID == 2).ToList();
                else
                    list = InfoAs.Where(x =>
                        x.Category210ID == 2
                        && SettingInfo.GetInstance.団体計算数値MinYear <= x.該当年 && x.該当年 <= SettingInfo.GetInstance.団体計算数値MaxYear).OrderBy(x => x.該当年).ToList();

                foreach (var item in list)
                {
                    // Rows whose 情報A数値1 is null are skipped, not counted as zero. Example: values
                    // 0, null, 5 give isValued true and a result of 5; values null, null give
                    // null; an empty list also gives null.
                    if (item.情報A数値1.HasValue)
                    {
                        isValued = true;
                        sum = sum + item.情報A数値1.Value;
                    }
                }
                // 最初の値が０でも、どれか１つに値が入っていたらそれを合計する
                if (isValued)
                    return sum;
                else
                    return null;
            }
        }

        /// <summary>
        /// Each sorted property builds a new List on every read, so adding to or removing from the
        /// returned list leaves the underlying collection unchanged, and every read repeats the
        /// sort.
        /// </summary>
        [NotMapped]
        public List<Person> OrderedPeople { get { return People.OrderBy(x => x.順番).ToList(); } }

        /// <summary>
        /// OrderBy is stable, so people with equal 個人日付1 keep their collection order;
        /// DateDescendPeople is the same sort reversed.
        /// </summary>
        [NotMapped]
        public List<Person> DateAscendPeople { get { return People.OrderBy(x => x.個人日付1).ToList(); } }

        [NotMapped]
        public List<Person> DateDescendPeople { get { return People.OrderByDescending(x => x.個人日付1).ToList(); } }

        /// <summary>
        /// Memos are ordered by 団体メモ日付1, and ties keep their order in GroupMemoes.
        /// </summary>
        [NotMapped]
        public List<GroupMemo> DateAscendMemos { get { return GroupMemoes.OrderBy(x => x.団体メモ日付1).ToList(); } }

        [NotMapped]
        public List<GroupMemo> DateDescendMemos{ get { return GroupMemoes.OrderByDescending(x => x.団体メモ日付1).ToList(); } }

        /// <summary>
        /// 情報A日付1 is DateTime?, and the default comparer ranks null below any date, so undated
        /// InfoA rows come first here and last in DateDescendAs.
        /// </summary>
        [NotMapped]
        public List<InfoA> DateAscendAs { get { return InfoAs.OrderBy(x => x.情報A日付1).ToList(); } }

        [NotMapped]
        public List<InfoA> DateDescendAs { get { return InfoAs.OrderByDescending(x => x.情報A日付1).ToList(); } }
        /// <summary>
        /// Same rule for InfoB: a null 情報B日付1 sorts first in the ascending list and last in
        /// DateDescendBs.
        /// </summary>
        [NotMapped]
        public List<InfoB> DateAscendBs { get { return InfoBs.OrderBy(x => x.情報B日付1).ToList(); } }

        [NotMapped]
        public List<InfoB> DateDescendBs { get { return InfoBs.OrderByDescending(x => x.情報B日付1).ToList(); } }


        #endregion 画面連動プロパティ


        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged is raised only through SetField, so only the properties with backing
        /// fields notify bound views.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// SetField is the single store-and-notify path for the backing fields; callers pass the
        /// field by ref so it can be compared and overwritten in place.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // EqualityComparer<T>.Default uses the type's Equals, so for strings the test is
            // ordinal and case-sensitive: setting "A" over "a" raises the event, while setting
            // null over null does not.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            // The bool reports whether the value changed; the setters in this class ignore it.
            return true;
        }

        #endregion INotifyPropertyChanged Members
    }
}
