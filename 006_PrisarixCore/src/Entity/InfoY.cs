/*
 * Holds one record of a wide, fixed-slot table: 100 text, 20 decimal, 20 integer, 20 flag, 20
 * date, 20 time-span and 20 category-id columns, plus one period column. Each of these numbered
 * slots reads through TermUtils.GetValue and writes through TermUtils.ValueForSet with its own
 * code. The codes run consecutively from 7200 for Text1 to 7420 for Period1, and SetField stores
 * the result. Text setters announce their derived TextShort views, and the Date1 setter also
 * recomputes Period1 and Base.Date. Unmapped helpers pull category lists and sort orders from
 * CategoryUtils, and ChangeItemSourceBinding stores a context before refreshing one list by
 * number.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 情報
    /// </summary>
    public class InfoY : InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// Backs the unmapped Check property, which is set through SetField alone with no TermUtils
        /// code. Because of [NotMapped], this flag lives only on the in-memory object and is
        /// neither written to nor loaded from a column. It is separate from the mapped _check1 to
        /// _check20 slots below.
        /// </summary>
        private bool _check;
        /// <summary>
        /// Raw storage for Text1. The public getter returns TermUtils.GetValue(_text1, 7200, this),
        /// not this field, so code that reads _text1 directly sees the stored value without that
        /// pass. Text codes follow 7199 + N, so Text1 gets 7199 + 1 = 7200.
        /// </summary>
        private string _text1;
        /// <summary>
        /// Text2 uses code 7201, one above Text1. Each property passes its own literal code, so a
        /// line copied from a neighbour without updating the number would hand TermUtils the code
        /// of another slot for both reads and writes.
        /// </summary>
        private string _text2;
        /// <summary>
        /// Holds whatever TermUtils.ValueForSet(value, 7202, this) returned when Text3 was last
        /// assigned. That result is not necessarily the string the caller passed in, so comparing a
        /// just-assigned value with this field can show a difference.
        /// </summary>
        private string _text3;
        private string _text4;
        private string _text5;
        private string _text6;
        private string _text7;
        private string _text8;
        private string _text9;
        /// <summary>
        /// Slot 10 of the text block: 7199 + 10 = 7209, which Text10 passes to both GetValue and
        /// ValueForSet. The column attribute names it "text10".
        /// </summary>
        private string _text10;
        private string _text11;
        private string _text12;
        private string _text13;
        private string _text14;
        private string _text15;
        private string _text16;
        private string _text17;
        private string _text18;
        private string _text19;
        /// <summary>
        /// When SetField on this field returns true, the Text20 setter (code 7219) raises a notice
        /// for "TextShort20". When SetField returns false, no notice for the short form is raised.
        /// </summary>
        private string _text20;
        private string _text21;
        private string _text22;
        private string _text23;
        private string _text24;
        private string _text25;
        private string _text26;
        private string _text27;
        private string _text28;
        private string _text29;
        /// <summary>
        /// Text30 maps to the column "text30" through its attribute, so the column name does not
        /// depend on the C# property name. Its code is 7199 + 30 = 7229.
        /// </summary>
        private string _text30;
        private string _text31;
        private string _text32;
        private string _text33;
        private string _text34;
        private string _text35;
        private string _text36;
        private string _text37;
        private string _text38;
        private string _text39;
        /// <summary>
        /// Like every text slot, this field is null until loaded or assigned. TextShort40 then
        /// passes whatever Text40 returns (code 7239), null included, straight to
        /// TermUtils.GetTextShort.
        /// </summary>
        private string _text40;
        private string _text41;
        private string _text42;
        private string _text43;
        private string _text44;
        private string _text45;
        private string _text46;
        private string _text47;
        private string _text48;
        private string _text49;
        /// <summary>
        /// Midpoint of the text block. Text50 uses 7199 + 50 = 7249, and its setter notifies
        /// "TextShort50".
        /// </summary>
        private string _text50;
        private string _text51;
        private string _text52;
        private string _text53;
        private string _text54;
        /// <summary>
        /// Text55 uses 7254. From Text56 onward the property declarations follow the same getter,
        /// setter and notice pattern.
        /// </summary>
        private string _text55;
        private string _text56;
        private string _text57;
        private string _text58;
        private string _text59;
        private string _text60;
        private string _text61;
        private string _text62;
        private string _text63;
        private string _text64;
        private string _text65;
        private string _text66;
        private string _text67;
        private string _text68;
        private string _text69;
        /// <summary>
        /// Text70 uses 7199 + 70 = 7269, and it maps to the column "text70".
        /// </summary>
        private string _text70;
        private string _text71;
        private string _text72;
        private string _text73;
        private string _text74;
        private string _text75;
        private string _text76;
        private string _text77;
        private string _text78;
        private string _text79;
        private string _text80;
        private string _text81;
        private string _text82;
        private string _text83;
        private string _text84;
        private string _text85;
        private string _text86;
        private string _text87;
        private string _text88;
        private string _text89;
        /// <summary>
        /// Text90 uses 7289. Like its neighbours, its setter stores only what ValueForSet returns.
        /// </summary>
        private string _text90;
        private string _text91;
        private string _text92;
        private string _text93;
        private string _text94;
        private string _text95;
        private string _text96;
        private string _text97;
        private string _text98;
        private string _text99;
        /// <summary>
        /// The last text slot. Text100 uses 7199 + 100 = 7299, and the next block starts at 7300
        /// with Num1, so the 100 text codes fill 7200 to 7299 with no gap.
        /// </summary>
        private string _text100;
        /// <summary>
        /// First decimal slot. Nullable, so null means "no value" and is kept apart from 0. Num N
        /// uses 7299 + N, so Num1 gets 7300.
        /// </summary>
        private decimal? _num1;
        /// <summary>
        /// Num2 uses 7301. The decimal setters raise no extra notice beyond whatever SetField does,
        /// because no derived property depends on them.
        /// </summary>
        private decimal? _num2;
        private decimal? _num3;
        private decimal? _num4;
        private decimal? _num5;
        private decimal? _num6;
        private decimal? _num7;
        private decimal? _num8;
        private decimal? _num9;
        /// <summary>
        /// Num10 uses 7299 + 10 = 7309, and it maps to the column "num10".
        /// </summary>
        private decimal? _num10;
        private decimal? _num11;
        private decimal? _num12;
        private decimal? _num13;
        private decimal? _num14;
        private decimal? _num15;
        private decimal? _num16;
        private decimal? _num17;
        private decimal? _num18;
        private decimal? _num19;
        /// <summary>
        /// The last decimal slot. Num20 uses 7319, which closes the 7300 to 7319 range.
        /// </summary>
        private decimal? _num20;
        /// <summary>
        /// First integer slot, nullable int rather than decimal. Int N uses 7319 + N, so Int1 gets
        /// 7320 and the integer block cannot overlap the decimal codes ending at 7319.
        /// </summary>
        private int? _int1;
        private int? _int2;
        private int? _int3;
        private int? _int4;
        private int? _int5;
        private int? _int6;
        private int? _int7;
        private int? _int8;
        private int? _int9;
        /// <summary>
        /// Int10 uses 7319 + 10 = 7329.
        /// </summary>
        private int? _int10;
        private int? _int11;
        private int? _int12;
        private int? _int13;
        private int? _int14;
        private int? _int15;
        private int? _int16;
        private int? _int17;
        private int? _int18;
        private int? _int19;
        /// <summary>
        /// The last integer slot. Int20 uses 7339.
        /// </summary>
        private int? _int20;
        /// <summary>
        /// First mapped flag. Unlike _check above, it goes through TermUtils with code 7340. Check
        /// N uses 7339 + N. A plain bool defaults to false, so an unset flag and a cleared one are
        /// indistinguishable.
        /// </summary>
        private bool _check1;
        private bool _check2;
        private bool _check3;
        private bool _check4;
        private bool _check5;
        private bool _check6;
        private bool _check7;
        private bool _check8;
        private bool _check9;
        /// <summary>
        /// Check10 uses 7339 + 10 = 7349, and it maps to the column "check10".
        /// </summary>
        private bool _check10;
        private bool _check11;
        private bool _check12;
        private bool _check13;
        private bool _check14;
        private bool _check15;
        private bool _check16;
        private bool _check17;
        private bool _check18;
        private bool _check19;
        /// <summary>
        /// The last flag slot. Check20 uses 7359.
        /// </summary>
        private bool _check20;
        /// <summary>
        /// The only date whose setter does more than store. When SetField returns true, it derives
        /// Period1 from the stored _date1 and, if Base is not null, sets Base.Date to _date1, or to
        /// CreatedAt when _date1 is null. Its code is 7360, and Date N uses 7359 + N.
        /// </summary>
        private DateTime? _date1;
        /// <summary>
        /// Date2 uses 7361 and has a plain setter. Changing Date2 through Date20 never touches
        /// Period1 or Base.Date.
        /// </summary>
        private DateTime? _date2;
        private DateTime? _date3;
        private DateTime? _date4;
        private DateTime? _date5;
        private DateTime? _date6;
        private DateTime? _date7;
        private DateTime? _date8;
        private DateTime? _date9;
        /// <summary>
        /// Date10 uses 7359 + 10 = 7369.
        /// </summary>
        private DateTime? _date10;
        private DateTime? _date11;
        private DateTime? _date12;
        private DateTime? _date13;
        private DateTime? _date14;
        private DateTime? _date15;
        private DateTime? _date16;
        private DateTime? _date17;
        private DateTime? _date18;
        private DateTime? _date19;
        /// <summary>
        /// The last date slot. Date20 uses 7379.
        /// </summary>
        private DateTime? _date20;
        /// <summary>
        /// First time-span slot, nullable. Time N uses 7379 + N, so Time1 gets 7380.
        /// </summary>
        private TimeSpan? _time1;
        private TimeSpan? _time2;
        private TimeSpan? _time3;
        private TimeSpan? _time4;
        private TimeSpan? _time5;
        private TimeSpan? _time6;
        private TimeSpan? _time7;
        private TimeSpan? _time8;
        private TimeSpan? _time9;
        /// <summary>
        /// Time10 uses 7379 + 10 = 7389.
        /// </summary>
        private TimeSpan? _time10;
        private TimeSpan? _time11;
        private TimeSpan? _time12;
        private TimeSpan? _time13;
        private TimeSpan? _time14;
        private TimeSpan? _time15;
        private TimeSpan? _time16;
        private TimeSpan? _time17;
        private TimeSpan? _time18;
        private TimeSpan? _time19;
        /// <summary>
        /// The last time-span slot. Time20 uses 7399, and the category ids start right after it at
        /// 7400.
        /// </summary>
        private TimeSpan? _time20;
        /// <summary>
        /// Id half of the first category pair, mapped to the column "cate1_id". Category N Id uses
        /// 7399 + N, so Category1Id gets 7400. Category1Order also reads this slot through the
        /// Category1Id getter.
        /// </summary>
        private int? _category1Id;
        /// <summary>
        /// Navigation half of the first pair. It is set through SetField only, with no TermUtils
        /// code. Nothing in this class copies its id into _category1Id or back, so the two are kept
        /// in step only by whatever assigns them.
        /// </summary>
        private Category _category1;
        /// <summary>
        /// Category2Id uses 7401 and the column "cate2_id".
        /// </summary>
        private int? _category2Id;
        /// <summary>
        /// The Category2 navigation object, stored as passed to its setter.
        /// </summary>
        private Category _category2;
        private int? _category3Id;
        private Category _category3;
        private int? _category4Id;
        private Category _category4;
        private int? _category5Id;
        private Category _category5;
        /// <summary>
        /// Category6Id uses 7399 + 6 = 7405.
        /// </summary>
        private int? _category6Id;
        private Category _category6;
        private int? _category7Id;
        private Category _category7;
        private int? _category8Id;
        private Category _category8;
        private int? _category9Id;
        private Category _category9;
        /// <summary>
        /// Category10Id uses 7409 and the column "cate10_id".
        /// </summary>
        private int? _category10Id;
        private Category _category10;
        private int? _category11Id;
        private Category _category11;
        private int? _category12Id;
        private Category _category12;
        private int? _category13Id;
        private Category _category13;
        private int? _category14Id;
        private Category _category14;
        /// <summary>
        /// Category15Id uses 7399 + 15 = 7414.
        /// </summary>
        private int? _category15Id;
        private Category _category15;
        private int? _category16Id;
        private Category _category16;
        private int? _category17Id;
        private Category _category17;
        private int? _category18Id;
        private Category _category18;
        private int? _category19Id;
        private Category _category19;
        /// <summary>
        /// The last category id. Category20Id uses 7419.
        /// </summary>
        private int? _category20Id;
        /// <summary>
        /// The Category20 navigation object, which, like the other navigation objects, has no
        /// TermUtils code.
        /// </summary>
        private Category _category20;
        /// <summary>
        /// Written when the Date1 setter assigns the Period1 property, so the value passes through
        /// ValueForSet with code 7420 before SetField stores it. Trace: Date1 changes to a non-null
        /// date, DateUtils.GetPeriod of that date goes to Period1, and Period1 stores it. Date1
        /// changing to null stores null here.
        /// </summary>
        private int? _period1;

        /// <summary>チェック</summary>
        [NotMapped]
        public bool Check { get => _check; set => SetField(ref _check, value); }
        /// <summary>ID</summary>
        [Column("id")]
        public int Id { get; set; }
        /// <summary>テキスト1</summary>
        [Column("text1")]
        public string Text1 { get => TermUtils.GetValue(_text1, 7200, this); set { if (SetField(ref _text1, TermUtils.ValueForSet(value, 7200, this)))OnPropertyChanged("TextShort1"); } }
        /// <summary>テキスト2</summary>
        [Column("text2")]
        public string Text2 { get => TermUtils.GetValue(_text2, 7201, this); set { if (SetField(ref _text2, TermUtils.ValueForSet(value, 7201, this)))OnPropertyChanged("TextShort2"); } }
        /// <summary>テキスト3</summary>
        [Column("text3")]
        public string Text3 { get => TermUtils.GetValue(_text3, 7202, this); set { if (SetField(ref _text3, TermUtils.ValueForSet(value, 7202, this)))OnPropertyChanged("TextShort3"); } }
        /// <summary>テキスト4</summary>
        [Column("text4")]
        public string Text4 { get => TermUtils.GetValue(_text4, 7203, this); set { if (SetField(ref _text4, TermUtils.ValueForSet(value, 7203, this)))OnPropertyChanged("TextShort4"); } }
        /// <summary>テキスト5</summary>
        [Column("text5")]
        public string Text5 { get => TermUtils.GetValue(_text5, 7204, this); set { if (SetField(ref _text5, TermUtils.ValueForSet(value, 7204, this)))OnPropertyChanged("TextShort5"); } }
        /// <summary>テキスト6</summary>
        [Column("text6")]
        public string Text6 { get => TermUtils.GetValue(_text6, 7205, this); set { if (SetField(ref _text6, TermUtils.ValueForSet(value, 7205, this)))OnPropertyChanged("TextShort6"); } }
        /// <summary>テキスト7</summary>
        [Column("text7")]
        public string Text7 { get => TermUtils.GetValue(_text7, 7206, this); set { if (SetField(ref _text7, TermUtils.ValueForSet(value, 7206, this)))OnPropertyChanged("TextShort7"); } }
        /// <summary>テキスト8</summary>
        [Column("text8")]
        public string Text8 { get => TermUtils.GetValue(_text8, 7207, this); set { if (SetField(ref _text8, TermUtils.ValueForSet(value, 7207, this)))OnPropertyChanged("TextShort8"); } }
        /// <summary>テキスト9</summary>
        [Column("text9")]
        public string Text9 { get => TermUtils.GetValue(_text9, 7208, this); set { if (SetField(ref _text9, TermUtils.ValueForSet(value, 7208, this)))OnPropertyChanged("TextShort9"); } }
        /// <summary>テキスト10</summary>
        [Column("text10")]
        public string Text10 { get => TermUtils.GetValue(_text10, 7209, this); set { if (SetField(ref _text10, TermUtils.ValueForSet(value, 7209, this)))OnPropertyChanged("TextShort10"); } }
        /// <summary>テキスト11</summary>
        [Column("text11")]
        public string Text11 { get => TermUtils.GetValue(_text11, 7210, this); set { if (SetField(ref _text11, TermUtils.ValueForSet(value, 7210, this)))OnPropertyChanged("TextShort11"); } }
        /// <summary>テキスト12</summary>
        [Column("text12")]
        public string Text12 { get => TermUtils.GetValue(_text12, 7211, this); set { if (SetField(ref _text12, TermUtils.ValueForSet(value, 7211, this)))OnPropertyChanged("TextShort12"); } }
        /// <summary>テキスト13</summary>
        [Column("text13")]
        public string Text13 { get => TermUtils.GetValue(_text13, 7212, this); set { if (SetField(ref _text13, TermUtils.ValueForSet(value, 7212, this)))OnPropertyChanged("TextShort13"); } }
        /// <summary>テキスト14</summary>
        [Column("text14")]
        public string Text14 { get => TermUtils.GetValue(_text14, 7213, this); set { if (SetField(ref _text14, TermUtils.ValueForSet(value, 7213, this)))OnPropertyChanged("TextShort14"); } }
        /// <summary>テキスト15</summary>
        [Column("text15")]
        public string Text15 { get => TermUtils.GetValue(_text15, 7214, this); set { if (SetField(ref _text15, TermUtils.ValueForSet(value, 7214, this)))OnPropertyChanged("TextShort15"); } }
        /// <summary>テキスト16</summary>
        [Column("text16")]
        public string Text16 { get => TermUtils.GetValue(_text16, 7215, this); set { if (SetField(ref _text16, TermUtils.ValueForSet(value, 7215, this)))OnPropertyChanged("TextShort16"); } }
        /// <summary>テキスト17</summary>
        [Column("text17")]
        public string Text17 { get => TermUtils.GetValue(_text17, 7216, this); set { if (SetField(ref _text17, TermUtils.ValueForSet(value, 7216, this)))OnPropertyChanged("TextShort17"); } }
        /// <summary>テキスト18</summary>
        [Column("text18")]
        public string Text18 { get => TermUtils.GetValue(_text18, 7217, this); set { if (SetField(ref _text18, TermUtils.ValueForSet(value, 7217, this)))OnPropertyChanged("TextShort18"); } }
        /// <summary>テキスト19</summary>
        [Column("text19")]
        public string Text19 { get => TermUtils.GetValue(_text19, 7218, this); set { if (SetField(ref _text19, TermUtils.ValueForSet(value, 7218, this)))OnPropertyChanged("TextShort19"); } }
        /// <summary>テキスト20</summary>
        [Column("text20")]
        public string Text20 { get => TermUtils.GetValue(_text20, 7219, this); set { if (SetField(ref _text20, TermUtils.ValueForSet(value, 7219, this)))OnPropertyChanged("TextShort20"); } }
        /// <summary>テキスト21</summary>
        [Column("text21")]
        public string Text21 { get => TermUtils.GetValue(_text21, 7220, this); set { if (SetField(ref _text21, TermUtils.ValueForSet(value, 7220, this)))OnPropertyChanged("TextShort21"); } }
        /// <summary>テキスト22</summary>
        [Column("text22")]
        public string Text22 { get => TermUtils.GetValue(_text22, 7221, this); set { if (SetField(ref _text22, TermUtils.ValueForSet(value, 7221, this)))OnPropertyChanged("TextShort22"); } }
        /// <summary>テキスト23</summary>
        [Column("text23")]
        public string Text23 { get => TermUtils.GetValue(_text23, 7222, this); set { if (SetField(ref _text23, TermUtils.ValueForSet(value, 7222, this)))OnPropertyChanged("TextShort23"); } }
        /// <summary>テキスト24</summary>
        [Column("text24")]
        public string Text24 { get => TermUtils.GetValue(_text24, 7223, this); set { if (SetField(ref _text24, TermUtils.ValueForSet(value, 7223, this)))OnPropertyChanged("TextShort24"); } }
        /// <summary>テキスト25</summary>
        [Column("text25")]
        public string Text25 { get => TermUtils.GetValue(_text25, 7224, this); set { if (SetField(ref _text25, TermUtils.ValueForSet(value, 7224, this)))OnPropertyChanged("TextShort25"); } }
        /// <summary>テキスト26</summary>
        [Column("text26")]
        public string Text26 { get => TermUtils.GetValue(_text26, 7225, this); set { if (SetField(ref _text26, TermUtils.ValueForSet(value, 7225, this)))OnPropertyChanged("TextShort26"); } }
        /// <summary>テキスト27</summary>
        [Column("text27")]
        public string Text27 { get => TermUtils.GetValue(_text27, 7226, this); set { if (SetField(ref _text27, TermUtils.ValueForSet(value, 7226, this)))OnPropertyChanged("TextShort27"); } }
        /// <summary>テキスト28</summary>
        [Column("text28")]
        public string Text28 { get => TermUtils.GetValue(_text28, 7227, this); set { if (SetField(ref _text28, TermUtils.ValueForSet(value, 7227, this)))OnPropertyChanged("TextShort28"); } }
        /// <summary>テキスト29</summary>
        [Column("text29")]
        public string Text29 { get => TermUtils.GetValue(_text29, 7228, this); set { if (SetField(ref _text29, TermUtils.ValueForSet(value, 7228, this)))OnPropertyChanged("TextShort29"); } }
        /// <summary>テキスト30</summary>
        [Column("text30")]
        public string Text30 { get => TermUtils.GetValue(_text30, 7229, this); set { if (SetField(ref _text30, TermUtils.ValueForSet(value, 7229, this)))OnPropertyChanged("TextShort30"); } }
        /// <summary>テキスト31</summary>
        [Column("text31")]
        public string Text31 { get => TermUtils.GetValue(_text31, 7230, this); set { if (SetField(ref _text31, TermUtils.ValueForSet(value, 7230, this)))OnPropertyChanged("TextShort31"); } }
        /// <summary>テキスト32</summary>
        [Column("text32")]
        public string Text32 { get => TermUtils.GetValue(_text32, 7231, this); set { if (SetField(ref _text32, TermUtils.ValueForSet(value, 7231, this)))OnPropertyChanged("TextShort32"); } }
        /// <summary>テキスト33</summary>
        [Column("text33")]
        public string Text33 { get => TermUtils.GetValue(_text33, 7232, this); set { if (SetField(ref _text33, TermUtils.ValueForSet(value, 7232, this)))OnPropertyChanged("TextShort33"); } }
        /// <summary>テキスト34</summary>
        [Column("text34")]
        public string Text34 { get => TermUtils.GetValue(_text34, 7233, this); set { if (SetField(ref _text34, TermUtils.ValueForSet(value, 7233, this)))OnPropertyChanged("TextShort34"); } }
        /// <summary>テキスト35</summary>
        [Column("text35")]
        public string Text35 { get => TermUtils.GetValue(_text35, 7234, this); set { if (SetField(ref _text35, TermUtils.ValueForSet(value, 7234, this)))OnPropertyChanged("TextShort35"); } }
        /// <summary>テキスト36</summary>
        [Column("text36")]
        public string Text36 { get => TermUtils.GetValue(_text36, 7235, this); set { if (SetField(ref _text36, TermUtils.ValueForSet(value, 7235, this)))OnPropertyChanged("TextShort36"); } }
        /// <summary>テキスト37</summary>
        [Column("text37")]
        public string Text37 { get => TermUtils.GetValue(_text37, 7236, this); set { if (SetField(ref _text37, TermUtils.ValueForSet(value, 7236, this)))OnPropertyChanged("TextShort37"); } }
        /// <summary>テキスト38</summary>
        [Column("text38")]
        public string Text38 { get => TermUtils.GetValue(_text38, 7237, this); set { if (SetField(ref _text38, TermUtils.ValueForSet(value, 7237, this)))OnPropertyChanged("TextShort38"); } }
        /// <summary>テキスト39</summary>
        [Column("text39")]
        public string Text39 { get => TermUtils.GetValue(_text39, 7238, this); set { if (SetField(ref _text39, TermUtils.ValueForSet(value, 7238, this)))OnPropertyChanged("TextShort39"); } }
        /// <summary>テキスト40</summary>
        [Column("text40")]
        public string Text40 { get => TermUtils.GetValue(_text40, 7239, this); set { if (SetField(ref _text40, TermUtils.ValueForSet(value, 7239, this)))OnPropertyChanged("TextShort40"); } }
        /// <summary>テキスト41</summary>
        [Column("text41")]
        public string Text41 { get => TermUtils.GetValue(_text41, 7240, this); set { if (SetField(ref _text41, TermUtils.ValueForSet(value, 7240, this)))OnPropertyChanged("TextShort41"); } }
        /// <summary>テキスト42</summary>
        [Column("text42")]
        public string Text42 { get => TermUtils.GetValue(_text42, 7241, this); set { if (SetField(ref _text42, TermUtils.ValueForSet(value, 7241, this)))OnPropertyChanged("TextShort42"); } }
        /// <summary>テキスト43</summary>
        [Column("text43")]
        public string Text43 { get => TermUtils.GetValue(_text43, 7242, this); set { if (SetField(ref _text43, TermUtils.ValueForSet(value, 7242, this)))OnPropertyChanged("TextShort43"); } }
        /// <summary>テキスト44</summary>
        [Column("text44")]
        public string Text44 { get => TermUtils.GetValue(_text44, 7243, this); set { if (SetField(ref _text44, TermUtils.ValueForSet(value, 7243, this)))OnPropertyChanged("TextShort44"); } }
        /// <summary>テキスト45</summary>
        [Column("text45")]
        public string Text45 { get => TermUtils.GetValue(_text45, 7244, this); set { if (SetField(ref _text45, TermUtils.ValueForSet(value, 7244, this)))OnPropertyChanged("TextShort45"); } }
        /// <summary>テキスト46</summary>
        [Column("text46")]
        public string Text46 { get => TermUtils.GetValue(_text46, 7245, this); set { if (SetField(ref _text46, TermUtils.ValueForSet(value, 7245, this)))OnPropertyChanged("TextShort46"); } }
        /// <summary>テキスト47</summary>
        [Column("text47")]
        public string Text47 { get => TermUtils.GetValue(_text47, 7246, this); set { if (SetField(ref _text47, TermUtils.ValueForSet(value, 7246, this)))OnPropertyChanged("TextShort47"); } }
        /// <summary>テキスト48</summary>
        [Column("text48")]
        public string Text48 { get => TermUtils.GetValue(_text48, 7247, this); set { if (SetField(ref _text48, TermUtils.ValueForSet(value, 7247, this)))OnPropertyChanged("TextShort48"); } }
        /// <summary>テキスト49</summary>
        [Column("text49")]
        public string Text49 { get => TermUtils.GetValue(_text49, 7248, this); set { if (SetField(ref _text49, TermUtils.ValueForSet(value, 7248, this)))OnPropertyChanged("TextShort49"); } }
        /// <summary>テキスト50</summary>
        [Column("text50")]
        public string Text50 { get => TermUtils.GetValue(_text50, 7249, this); set { if (SetField(ref _text50, TermUtils.ValueForSet(value, 7249, this)))OnPropertyChanged("TextShort50"); } }
        /// <summary>テキスト51</summary>
        [Column("text51")]
        public string Text51 { get => TermUtils.GetValue(_text51, 7250, this); set { if (SetField(ref _text51, TermUtils.ValueForSet(value, 7250, this)))OnPropertyChanged("TextShort51"); } }
        /// <summary>テキスト52</summary>
        [Column("text52")]
        public string Text52 { get => TermUtils.GetValue(_text52, 7251, this); set { if (SetField(ref _text52, TermUtils.ValueForSet(value, 7251, this)))OnPropertyChanged("TextShort52"); } }
        /// <summary>テキスト53</summary>
        [Column("text53")]
        public string Text53 { get => TermUtils.GetValue(_text53, 7252, this); set { if (SetField(ref _text53, TermUtils.ValueForSet(value, 7252, this)))OnPropertyChanged("TextShort53"); } }
        /// <summary>テキスト54</summary>
        [Column("text54")]
        public string Text54 { get => TermUtils.GetValue(_text54, 7253, this); set { if (SetField(ref _text54, TermUtils.ValueForSet(value, 7253, this)))OnPropertyChanged("TextShort54"); } }
        /// <summary>テキスト55</summary>
        [Column("text55")]
        public string Text55 { get => TermUtils.GetValue(_text55, 7254, this); set { if (SetField(ref _text55, TermUtils.ValueForSet(value, 7254, this)))OnPropertyChanged("TextShort55"); } }

        /// <summary>テキスト56</summary>
        [Column("text56")]
        public string Text56 { get => TermUtils.GetValue(_text56, 7255, this); set { if (SetField(ref _text56, TermUtils.ValueForSet(value, 7255, this)))OnPropertyChanged("TextShort56"); } }

        /// <summary>テキスト57</summary>
        [Column("text57")]
        public string Text57 { get => TermUtils.GetValue(_text57, 7256, this); set { if (SetField(ref _text57, TermUtils.ValueForSet(value, 7256, this)))OnPropertyChanged("TextShort57"); } }

        /// <summary>テキスト58</summary>
        [Column("text58")]
        public string Text58 { get => TermUtils.GetValue(_text58, 7257, this); set { if (SetField(ref _text58, TermUtils.ValueForSet(value, 7257, this)))OnPropertyChanged("TextShort58"); } }

        /// <summary>テキスト59</summary>
        [Column("text59")]
        public string Text59 { get => TermUtils.GetValue(_text59, 7258, this); set { if (SetField(ref _text59, TermUtils.ValueForSet(value, 7258, this)))OnPropertyChanged("TextShort59"); } }

        /// <summary>テキスト60</summary>
        [Column("text60")]
        public string Text60 { get => TermUtils.GetValue(_text60, 7259, this); set { if (SetField(ref _text60, TermUtils.ValueForSet(value, 7259, this)))OnPropertyChanged("TextShort60"); } }

        /// <summary>テキスト61</summary>
        [Column("text61")]
        public string Text61 { get => TermUtils.GetValue(_text61, 7260, this); set { if (SetField(ref _text61, TermUtils.ValueForSet(value, 7260, this)))OnPropertyChanged("TextShort61"); } }

        /// <summary>テキスト62</summary>
        [Column("text62")]
        public string Text62 { get => TermUtils.GetValue(_text62, 7261, this); set { if (SetField(ref _text62, TermUtils.ValueForSet(value, 7261, this)))OnPropertyChanged("TextShort62"); } }

        /// <summary>テキスト63</summary>
        [Column("text63")]
        public string Text63 { get => TermUtils.GetValue(_text63, 7262, this); set { if (SetField(ref _text63, TermUtils.ValueForSet(value, 7262, this)))OnPropertyChanged("TextShort63"); } }

        /// <summary>テキスト64</summary>
        [Column("text64")]
        public string Text64 { get => TermUtils.GetValue(_text64, 7263, this); set { if (SetField(ref _text64, TermUtils.ValueForSet(value, 7263, this)))OnPropertyChanged("TextShort64"); } }

        /// <summary>テキスト65</summary>
        [Column("text65")]
        public string Text65 { get => TermUtils.GetValue(_text65, 7264, this); set { if (SetField(ref _text65, TermUtils.ValueForSet(value, 7264, this)))OnPropertyChanged("TextShort65"); } }

        /// <summary>テキスト66</summary>
        [Column("text66")]
        public string Text66 { get => TermUtils.GetValue(_text66, 7265, this); set { if (SetField(ref _text66, TermUtils.ValueForSet(value, 7265, this)))OnPropertyChanged("TextShort66"); } }

        /// <summary>テキスト67</summary>
        [Column("text67")]
        public string Text67 { get => TermUtils.GetValue(_text67, 7266, this); set { if (SetField(ref _text67, TermUtils.ValueForSet(value, 7266, this)))OnPropertyChanged("TextShort67"); } }

        /// <summary>テキスト68</summary>
        [Column("text68")]
        public string Text68 { get => TermUtils.GetValue(_text68, 7267, this); set { if (SetField(ref _text68, TermUtils.ValueForSet(value, 7267, this)))OnPropertyChanged("TextShort68"); } }

        /// <summary>テキスト69</summary>
        [Column("text69")]
        public string Text69 { get => TermUtils.GetValue(_text69, 7268, this); set { if (SetField(ref _text69, TermUtils.ValueForSet(value, 7268, this)))OnPropertyChanged("TextShort69"); } }

        /// <summary>テキスト70</summary>
        [Column("text70")]
        public string Text70 { get => TermUtils.GetValue(_text70, 7269, this); set { if (SetField(ref _text70, TermUtils.ValueForSet(value, 7269, this)))OnPropertyChanged("TextShort70"); } }

        /// <summary>テキスト71</summary>
        [Column("text71")]
        public string Text71 { get => TermUtils.GetValue(_text71, 7270, this); set { if (SetField(ref _text71, TermUtils.ValueForSet(value, 7270, this)))OnPropertyChanged("TextShort71"); } }

        /// <summary>テキスト72</summary>
        [Column("text72")]
        public string Text72 { get => TermUtils.GetValue(_text72, 7271, this); set { if (SetField(ref _text72, TermUtils.ValueForSet(value, 7271, this)))OnPropertyChanged("TextShort72"); } }

        /// <summary>テキスト73</summary>
        [Column("text73")]
        public string Text73 { get => TermUtils.GetValue(_text73, 7272, this); set { if (SetField(ref _text73, TermUtils.ValueForSet(value, 7272, this)))OnPropertyChanged("TextShort73"); } }

        /// <summary>テキスト74</summary>
        [Column("text74")]
        public string Text74 { get => TermUtils.GetValue(_text74, 7273, this); set { if (SetField(ref _text74, TermUtils.ValueForSet(value, 7273, this)))OnPropertyChanged("TextShort74"); } }

        /// <summary>テキスト75</summary>
        [Column("text75")]
        public string Text75 { get => TermUtils.GetValue(_text75, 7274, this); set { if (SetField(ref _text75, TermUtils.ValueForSet(value, 7274, this)))OnPropertyChanged("TextShort75"); } }

        /// <summary>テキスト76</summary>
        [Column("text76")]
        public string Text76 { get => TermUtils.GetValue(_text76, 7275, this); set { if (SetField(ref _text76, TermUtils.ValueForSet(value, 7275, this)))OnPropertyChanged("TextShort76"); } }

        /// <summary>テキスト77</summary>
        [Column("text77")]
        public string Text77 { get => TermUtils.GetValue(_text77, 7276, this); set { if (SetField(ref _text77, TermUtils.ValueForSet(value, 7276, this)))OnPropertyChanged("TextShort77"); } }

        /// <summary>テキスト78</summary>
        [Column("text78")]
        public string Text78 { get => TermUtils.GetValue(_text78, 7277, this); set { if (SetField(ref _text78, TermUtils.ValueForSet(value, 7277, this)))OnPropertyChanged("TextShort78"); } }

        /// <summary>テキスト79</summary>
        [Column("text79")]
        public string Text79 { get => TermUtils.GetValue(_text79, 7278, this); set { if (SetField(ref _text79, TermUtils.ValueForSet(value, 7278, this)))OnPropertyChanged("TextShort79"); } }

        /// <summary>テキスト80</summary>
        [Column("text80")]
        public string Text80 { get => TermUtils.GetValue(_text80, 7279, this); set { if (SetField(ref _text80, TermUtils.ValueForSet(value, 7279, this)))OnPropertyChanged("TextShort80"); } }

        /// <summary>テキスト81</summary>
        [Column("text81")]
        public string Text81 { get => TermUtils.GetValue(_text81, 7280, this); set { if (SetField(ref _text81, TermUtils.ValueForSet(value, 7280, this)))OnPropertyChanged("TextShort81"); } }

        /// <summary>テキスト82</summary>
        [Column("text82")]
        public string Text82 { get => TermUtils.GetValue(_text82, 7281, this); set { if (SetField(ref _text82, TermUtils.ValueForSet(value, 7281, this)))OnPropertyChanged("TextShort82"); } }

        /// <summary>テキスト83</summary>
        [Column("text83")]
        public string Text83 { get => TermUtils.GetValue(_text83, 7282, this); set { if (SetField(ref _text83, TermUtils.ValueForSet(value, 7282, this)))OnPropertyChanged("TextShort83"); } }

        /// <summary>テキスト84</summary>
        [Column("text84")]
        public string Text84 { get => TermUtils.GetValue(_text84, 7283, this); set { if (SetField(ref _text84, TermUtils.ValueForSet(value, 7283, this)))OnPropertyChanged("TextShort84"); } }

        /// <summary>テキスト85</summary>
        [Column("text85")]
        public string Text85 { get => TermUtils.GetValue(_text85, 7284, this); set { if (SetField(ref _text85, TermUtils.ValueForSet(value, 7284, this)))OnPropertyChanged("TextShort85"); } }

        /// <summary>テキスト86</summary>
        [Column("text86")]
        public string Text86 { get => TermUtils.GetValue(_text86, 7285, this); set { if (SetField(ref _text86, TermUtils.ValueForSet(value, 7285, this)))OnPropertyChanged("TextShort86"); } }

        /// <summary>テキスト87</summary>
        [Column("text87")]
        public string Text87 { get => TermUtils.GetValue(_text87, 7286, this); set { if (SetField(ref _text87, TermUtils.ValueForSet(value, 7286, this)))OnPropertyChanged("TextShort87"); } }

        /// <summary>テキスト88</summary>
        [Column("text88")]
        public string Text88 { get => TermUtils.GetValue(_text88, 7287, this); set { if (SetField(ref _text88, TermUtils.ValueForSet(value, 7287, this)))OnPropertyChanged("TextShort88"); } }

        /// <summary>テキスト89</summary>
        [Column("text89")]
        public string Text89 { get => TermUtils.GetValue(_text89, 7288, this); set { if (SetField(ref _text89, TermUtils.ValueForSet(value, 7288, this)))OnPropertyChanged("TextShort89"); } }

        /// <summary>テキスト90</summary>
        [Column("text90")]
        public string Text90 { get => TermUtils.GetValue(_text90, 7289, this); set { if (SetField(ref _text90, TermUtils.ValueForSet(value, 7289, this)))OnPropertyChanged("TextShort90"); } }

        /// <summary>テキスト91</summary>
        [Column("text91")]
        public string Text91 { get => TermUtils.GetValue(_text91, 7290, this); set { if (SetField(ref _text91, TermUtils.ValueForSet(value, 7290, this)))OnPropertyChanged("TextShort91"); } }

        /// <summary>テキスト92</summary>
        [Column("text92")]
        public string Text92 { get => TermUtils.GetValue(_text92, 7291, this); set { if (SetField(ref _text92, TermUtils.ValueForSet(value, 7291, this)))OnPropertyChanged("TextShort92"); } }

        /// <summary>テキスト93</summary>
        [Column("text93")]
        public string Text93 { get => TermUtils.GetValue(_text93, 7292, this); set { if (SetField(ref _text93, TermUtils.ValueForSet(value, 7292, this)))OnPropertyChanged("TextShort93"); } }

        /// <summary>テキスト94</summary>
        [Column("text94")]
        public string Text94 { get => TermUtils.GetValue(_text94, 7293, this); set { if (SetField(ref _text94, TermUtils.ValueForSet(value, 7293, this)))OnPropertyChanged("TextShort94"); } }

        /// <summary>テキスト95</summary>
        [Column("text95")]
        public string Text95 { get => TermUtils.GetValue(_text95, 7294, this); set { if (SetField(ref _text95, TermUtils.ValueForSet(value, 7294, this)))OnPropertyChanged("TextShort95"); } }

        /// <summary>テキスト96</summary>
        [Column("text96")]
        public string Text96 { get => TermUtils.GetValue(_text96, 7295, this); set { if (SetField(ref _text96, TermUtils.ValueForSet(value, 7295, this)))OnPropertyChanged("TextShort96"); } }

        /// <summary>テキスト97</summary>
        [Column("text97")]
        public string Text97 { get => TermUtils.GetValue(_text97, 7296, this); set { if (SetField(ref _text97, TermUtils.ValueForSet(value, 7296, this)))OnPropertyChanged("TextShort97"); } }

        /// <summary>テキスト98</summary>
        [Column("text98")]
        public string Text98 { get => TermUtils.GetValue(_text98, 7297, this); set { if (SetField(ref _text98, TermUtils.ValueForSet(value, 7297, this)))OnPropertyChanged("TextShort98"); } }

        /// <summary>テキスト99</summary>
        [Column("text99")]
        public string Text99 { get => TermUtils.GetValue(_text99, 7298, this); set { if (SetField(ref _text99, TermUtils.ValueForSet(value, 7298, this)))OnPropertyChanged("TextShort99"); } }

        /// <summary>テキスト100</summary>
        [Column("text100")]
        public string Text100 { get => TermUtils.GetValue(_text100, 7299, this); set { if (SetField(ref _text100, TermUtils.ValueForSet(value, 7299, this)))OnPropertyChanged("TextShort100"); } }
        /// <summary>
        /// Has no field of its own. Each read calls TermUtils.GetTextShort on the Text1 getter's
        /// result, so the GetValue pass for code 7200 is applied first. Listeners learn of changes
        /// only through the "TextShort1" notice raised by the Text1 setter.
        /// </summary>
        [NotMapped]
        public string TextShort1 { get => TermUtils.GetTextShort(Text1); }
        /// <summary>
        /// The notice for TextShort2 comes only from the Text2 setter, when SetField returns true.
        /// Assigning _text2 directly raises nothing, so a display bound to TextShort2 keeps its old
        /// text until it re-reads the property.
        /// </summary>
        [NotMapped]
        public string TextShort2 { get => TermUtils.GetTextShort(Text2); }
        /// <summary>
        /// The Text3 setter names "TextShort3" as a string literal. Renaming this property without
        /// editing that literal would send the notice to a name no binding listens for.
        /// </summary>
        [NotMapped]
        public string TextShort3 { get => TermUtils.GetTextShort(Text3); }
        /// <summary>
        /// The attribute keeps the persistence layer from treating this computed value as a column.
        /// Only Text4 is stored, and TextShort4 is rebuilt from it on each read.
        /// </summary>
        [NotMapped]
        public string TextShort4 { get => TermUtils.GetTextShort(Text4); }
        [NotMapped]
        public string TextShort5 { get => TermUtils.GetTextShort(Text5); }
        [NotMapped]
        public string TextShort6 { get => TermUtils.GetTextShort(Text6); }
        [NotMapped]
        public string TextShort7 { get => TermUtils.GetTextShort(Text7); }
        [NotMapped]
        public string TextShort8 { get => TermUtils.GetTextShort(Text8); }
        [NotMapped]
        public string TextShort9 { get => TermUtils.GetTextShort(Text9); }
        /// <summary>
        /// TextShort10 is recomputed on every get with no caching, so frequent reads repeat the
        /// GetValue and GetTextShort calls each time.
        /// </summary>
        [NotMapped]
        public string TextShort10 { get => TermUtils.GetTextShort(Text10); }
        [NotMapped]
        public string TextShort11 { get => TermUtils.GetTextShort(Text11); }
        [NotMapped]
        public string TextShort12 { get => TermUtils.GetTextShort(Text12); }
        [NotMapped]
        public string TextShort13 { get => TermUtils.GetTextShort(Text13); }
        [NotMapped]
        public string TextShort14 { get => TermUtils.GetTextShort(Text14); }
        [NotMapped]
        public string TextShort15 { get => TermUtils.GetTextShort(Text15); }
        [NotMapped]
        public string TextShort16 { get => TermUtils.GetTextShort(Text16); }
        [NotMapped]
        public string TextShort17 { get => TermUtils.GetTextShort(Text17); }
        [NotMapped]
        public string TextShort18 { get => TermUtils.GetTextShort(Text18); }
        [NotMapped]
        public string TextShort19 { get => TermUtils.GetTextShort(Text19); }
        /// <summary>
        /// TextShort20 depends on Text20 alone, so only a change accepted by SetField on _text20
        /// triggers its notice.
        /// </summary>
        [NotMapped]
        public string TextShort20 { get => TermUtils.GetTextShort(Text20); }
        [NotMapped]
        public string TextShort21 { get => TermUtils.GetTextShort(Text21); }
        [NotMapped]
        public string TextShort22 { get => TermUtils.GetTextShort(Text22); }
        [NotMapped]
        public string TextShort23 { get => TermUtils.GetTextShort(Text23); }
        [NotMapped]
        public string TextShort24 { get => TermUtils.GetTextShort(Text24); }
        [NotMapped]
        public string TextShort25 { get => TermUtils.GetTextShort(Text25); }
        [NotMapped]
        public string TextShort26 { get => TermUtils.GetTextShort(Text26); }
        [NotMapped]
        public string TextShort27 { get => TermUtils.GetTextShort(Text27); }
        [NotMapped]
        public string TextShort28 { get => TermUtils.GetTextShort(Text28); }
        [NotMapped]
        public string TextShort29 { get => TermUtils.GetTextShort(Text29); }
        [NotMapped]
        public string TextShort30 { get => TermUtils.GetTextShort(Text30); }
        [NotMapped]
        public string TextShort31 { get => TermUtils.GetTextShort(Text31); }
        [NotMapped]
        public string TextShort32 { get => TermUtils.GetTextShort(Text32); }
        [NotMapped]
        public string TextShort33 { get => TermUtils.GetTextShort(Text33); }
        [NotMapped]
        public string TextShort34 { get => TermUtils.GetTextShort(Text34); }
        [NotMapped]
        public string TextShort35 { get => TermUtils.GetTextShort(Text35); }
        [NotMapped]
        public string TextShort36 { get => TermUtils.GetTextShort(Text36); }
        [NotMapped]
        public string TextShort37 { get => TermUtils.GetTextShort(Text37); }
        [NotMapped]
        public string TextShort38 { get => TermUtils.GetTextShort(Text38); }
        [NotMapped]
        public string TextShort39 { get => TermUtils.GetTextShort(Text39); }
        [NotMapped]
        public string TextShort40 { get => TermUtils.GetTextShort(Text40); }
        [NotMapped]
        public string TextShort41 { get => TermUtils.GetTextShort(Text41); }
        [NotMapped]
        public string TextShort42 { get => TermUtils.GetTextShort(Text42); }
        [NotMapped]
        public string TextShort43 { get => TermUtils.GetTextShort(Text43); }
        [NotMapped]
        public string TextShort44 { get => TermUtils.GetTextShort(Text44); }
        [NotMapped]
        public string TextShort45 { get => TermUtils.GetTextShort(Text45); }
        [NotMapped]
        public string TextShort46 { get => TermUtils.GetTextShort(Text46); }
        [NotMapped]
        public string TextShort47 { get => TermUtils.GetTextShort(Text47); }
        [NotMapped]
        public string TextShort48 { get => TermUtils.GetTextShort(Text48); }
        [NotMapped]
        public string TextShort49 { get => TermUtils.GetTextShort(Text49); }
        /// <summary>
        /// TextShort50 pairs with Text50 (code 7249). As with every pair, the getter reads the
        /// property Text50, not the field _text50.
        /// </summary>
        [NotMapped]
        public string TextShort50 { get => TermUtils.GetTextShort(Text50); }
        [NotMapped]
        public string TextShort51 { get => TermUtils.GetTextShort(Text51); }
        [NotMapped]
        public string TextShort52 { get => TermUtils.GetTextShort(Text52); }
        [NotMapped]
        public string TextShort53 { get => TermUtils.GetTextShort(Text53); }
        [NotMapped]
        public string TextShort54 { get => TermUtils.GetTextShort(Text54); }
        [NotMapped]
        public string TextShort55 { get => TermUtils.GetTextShort(Text55); }
        [NotMapped]
        public string TextShort56 { get => TermUtils.GetTextShort(Text56); }
        [NotMapped]
        public string TextShort57 { get => TermUtils.GetTextShort(Text57); }
        [NotMapped]
        public string TextShort58 { get => TermUtils.GetTextShort(Text58); }
        [NotMapped]
        public string TextShort59 { get => TermUtils.GetTextShort(Text59); }
        [NotMapped]
        public string TextShort60 { get => TermUtils.GetTextShort(Text60); }
        [NotMapped]
        public string TextShort61 { get => TermUtils.GetTextShort(Text61); }
        [NotMapped]
        public string TextShort62 { get => TermUtils.GetTextShort(Text62); }
        [NotMapped]
        public string TextShort63 { get => TermUtils.GetTextShort(Text63); }
        [NotMapped]
        public string TextShort64 { get => TermUtils.GetTextShort(Text64); }
        [NotMapped]
        public string TextShort65 { get => TermUtils.GetTextShort(Text65); }
        [NotMapped]
        public string TextShort66 { get => TermUtils.GetTextShort(Text66); }
        [NotMapped]
        public string TextShort67 { get => TermUtils.GetTextShort(Text67); }
        [NotMapped]
        public string TextShort68 { get => TermUtils.GetTextShort(Text68); }
        [NotMapped]
        public string TextShort69 { get => TermUtils.GetTextShort(Text69); }
        [NotMapped]
        public string TextShort70 { get => TermUtils.GetTextShort(Text70); }
        [NotMapped]
        public string TextShort71 { get => TermUtils.GetTextShort(Text71); }
        [NotMapped]
        public string TextShort72 { get => TermUtils.GetTextShort(Text72); }
        [NotMapped]
        public string TextShort73 { get => TermUtils.GetTextShort(Text73); }
        [NotMapped]
        public string TextShort74 { get => TermUtils.GetTextShort(Text74); }
        [NotMapped]
        public string TextShort75 { get => TermUtils.GetTextShort(Text75); }
        [NotMapped]
        public string TextShort76 { get => TermUtils.GetTextShort(Text76); }
        [NotMapped]
        public string TextShort77 { get => TermUtils.GetTextShort(Text77); }
        [NotMapped]
        public string TextShort78 { get => TermUtils.GetTextShort(Text78); }
        [NotMapped]
        public string TextShort79 { get => TermUtils.GetTextShort(Text79); }
        /// <summary>
        /// TextShort80 receives the result of Text80's getter (code 7279) and hands it unchanged to
        /// GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort80 { get => TermUtils.GetTextShort(Text80); }
        [NotMapped]
        public string TextShort81 { get => TermUtils.GetTextShort(Text81); }
        [NotMapped]
        public string TextShort82 { get => TermUtils.GetTextShort(Text82); }
        [NotMapped]
        public string TextShort83 { get => TermUtils.GetTextShort(Text83); }
        [NotMapped]
        public string TextShort84 { get => TermUtils.GetTextShort(Text84); }
        [NotMapped]
        public string TextShort85 { get => TermUtils.GetTextShort(Text85); }
        [NotMapped]
        public string TextShort86 { get => TermUtils.GetTextShort(Text86); }
        [NotMapped]
        public string TextShort87 { get => TermUtils.GetTextShort(Text87); }
        [NotMapped]
        public string TextShort88 { get => TermUtils.GetTextShort(Text88); }
        [NotMapped]
        public string TextShort89 { get => TermUtils.GetTextShort(Text89); }
        [NotMapped]
        public string TextShort90 { get => TermUtils.GetTextShort(Text90); }
        [NotMapped]
        public string TextShort91 { get => TermUtils.GetTextShort(Text91); }
        [NotMapped]
        public string TextShort92 { get => TermUtils.GetTextShort(Text92); }
        [NotMapped]
        public string TextShort93 { get => TermUtils.GetTextShort(Text93); }
        [NotMapped]
        public string TextShort94 { get => TermUtils.GetTextShort(Text94); }
        [NotMapped]
        public string TextShort95 { get => TermUtils.GetTextShort(Text95); }
        [NotMapped]
        public string TextShort96 { get => TermUtils.GetTextShort(Text96); }
        [NotMapped]
        public string TextShort97 { get => TermUtils.GetTextShort(Text97); }
        [NotMapped]
        public string TextShort98 { get => TermUtils.GetTextShort(Text98); }
        [NotMapped]
        public string TextShort99 { get => TermUtils.GetTextShort(Text99); }
        /// <summary>
        /// The last of the 100 short views. It pairs with the "TextShort100" notice in the Text100
        /// setter, matching one derived property to each text slot.
        /// </summary>
        [NotMapped]
        public string TextShort100 { get => TermUtils.GetTextShort(Text100); }
        /// <summary>数値1</summary>
        [Column("num1")]
        public decimal? Num1 { get => TermUtils.GetValue(_num1, 7300, this); set => SetField(ref _num1, TermUtils.ValueForSet(value, 7300, this)); }
        /// <summary>数値2</summary>
        [Column("num2")]
        public decimal? Num2 { get => TermUtils.GetValue(_num2, 7301, this); set => SetField(ref _num2, TermUtils.ValueForSet(value, 7301, this)); }
        /// <summary>数値3</summary>
        [Column("num3")]
        public decimal? Num3 { get => TermUtils.GetValue(_num3, 7302, this); set => SetField(ref _num3, TermUtils.ValueForSet(value, 7302, this)); }
        /// <summary>数値4</summary>
        [Column("num4")]
        public decimal? Num4 { get => TermUtils.GetValue(_num4, 7303, this); set => SetField(ref _num4, TermUtils.ValueForSet(value, 7303, this)); }
        /// <summary>数値5</summary>
        [Column("num5")]
        public decimal? Num5 { get => TermUtils.GetValue(_num5, 7304, this); set => SetField(ref _num5, TermUtils.ValueForSet(value, 7304, this)); }
        /// <summary>数値6</summary>
        [Column("num6")]
        public decimal? Num6 { get => TermUtils.GetValue(_num6, 7305, this); set => SetField(ref _num6, TermUtils.ValueForSet(value, 7305, this)); }
        /// <summary>数値7</summary>
        [Column("num7")]
        public decimal? Num7 { get => TermUtils.GetValue(_num7, 7306, this); set => SetField(ref _num7, TermUtils.ValueForSet(value, 7306, this)); }
        /// <summary>数値8</summary>
        [Column("num8")]
        public decimal? Num8 { get => TermUtils.GetValue(_num8, 7307, this); set => SetField(ref _num8, TermUtils.ValueForSet(value, 7307, this)); }
        /// <summary>数値9</summary>
        [Column("num9")]
        public decimal? Num9 { get => TermUtils.GetValue(_num9, 7308, this); set => SetField(ref _num9, TermUtils.ValueForSet(value, 7308, this)); }
        /// <summary>数値10</summary>
        [Column("num10")]
        public decimal? Num10 { get => TermUtils.GetValue(_num10, 7309, this); set => SetField(ref _num10, TermUtils.ValueForSet(value, 7309, this)); }
        /// <summary>数値11</summary>
        [Column("num11")]
        public decimal? Num11 { get => TermUtils.GetValue(_num11, 7310, this); set => SetField(ref _num11, TermUtils.ValueForSet(value, 7310, this)); }
        /// <summary>数値12</summary>
        [Column("num12")]
        public decimal? Num12 { get => TermUtils.GetValue(_num12, 7311, this); set => SetField(ref _num12, TermUtils.ValueForSet(value, 7311, this)); }
        /// <summary>数値13</summary>
        [Column("num13")]
        public decimal? Num13 { get => TermUtils.GetValue(_num13, 7312, this); set => SetField(ref _num13, TermUtils.ValueForSet(value, 7312, this)); }
        /// <summary>数値14</summary>
        [Column("num14")]
        public decimal? Num14 { get => TermUtils.GetValue(_num14, 7313, this); set => SetField(ref _num14, TermUtils.ValueForSet(value, 7313, this)); }
        /// <summary>数値15</summary>
        [Column("num15")]
        public decimal? Num15 { get => TermUtils.GetValue(_num15, 7314, this); set => SetField(ref _num15, TermUtils.ValueForSet(value, 7314, this)); }
        /// <summary>数値16</summary>
        [Column("num16")]
        public decimal? Num16 { get => TermUtils.GetValue(_num16, 7315, this); set => SetField(ref _num16, TermUtils.ValueForSet(value, 7315, this)); }
        /// <summary>数値17</summary>
        [Column("num17")]
        public decimal? Num17 { get => TermUtils.GetValue(_num17, 7316, this); set => SetField(ref _num17, TermUtils.ValueForSet(value, 7316, this)); }
        /// <summary>数値18</summary>
        [Column("num18")]
        public decimal? Num18 { get => TermUtils.GetValue(_num18, 7317, this); set => SetField(ref _num18, TermUtils.ValueForSet(value, 7317, this)); }
        /// <summary>数値19</summary>
        [Column("num19")]
        public decimal? Num19 { get => TermUtils.GetValue(_num19, 7318, this); set => SetField(ref _num19, TermUtils.ValueForSet(value, 7318, this)); }
        /// <summary>数値20</summary>
        [Column("num20")]
        public decimal? Num20 { get => TermUtils.GetValue(_num20, 7319, this); set => SetField(ref _num20, TermUtils.ValueForSet(value, 7319, this)); }
        /// <summary>整数1</summary>
        [Column("int1")]
        public int? Int1 { get => TermUtils.GetValue(_int1, 7320, this); set => SetField(ref _int1, TermUtils.ValueForSet(value, 7320, this)); }
        /// <summary>整数2</summary>
        [Column("int2")]
        public int? Int2 { get => TermUtils.GetValue(_int2, 7321, this); set => SetField(ref _int2, TermUtils.ValueForSet(value, 7321, this)); }
        /// <summary>整数3</summary>
        [Column("int3")]
        public int? Int3 { get => TermUtils.GetValue(_int3, 7322, this); set => SetField(ref _int3, TermUtils.ValueForSet(value, 7322, this)); }
        /// <summary>整数4</summary>
        [Column("int4")]
        public int? Int4 { get => TermUtils.GetValue(_int4, 7323, this); set => SetField(ref _int4, TermUtils.ValueForSet(value, 7323, this)); }
        /// <summary>整数5</summary>
        [Column("int5")]
        public int? Int5 { get => TermUtils.GetValue(_int5, 7324, this); set => SetField(ref _int5, TermUtils.ValueForSet(value, 7324, this)); }
        /// <summary>整数6</summary>
        [Column("int6")]
        public int? Int6 { get => TermUtils.GetValue(_int6, 7325, this); set => SetField(ref _int6, TermUtils.ValueForSet(value, 7325, this)); }
        /// <summary>整数7</summary>
        [Column("int7")]
        public int? Int7 { get => TermUtils.GetValue(_int7, 7326, this); set => SetField(ref _int7, TermUtils.ValueForSet(value, 7326, this)); }
        /// <summary>整数8</summary>
        [Column("int8")]
        public int? Int8 { get => TermUtils.GetValue(_int8, 7327, this); set => SetField(ref _int8, TermUtils.ValueForSet(value, 7327, this)); }
        /// <summary>整数9</summary>
        [Column("int9")]
        public int? Int9 { get => TermUtils.GetValue(_int9, 7328, this); set => SetField(ref _int9, TermUtils.ValueForSet(value, 7328, this)); }
        /// <summary>整数10</summary>
        [Column("int10")]
        public int? Int10 { get => TermUtils.GetValue(_int10, 7329, this); set => SetField(ref _int10, TermUtils.ValueForSet(value, 7329, this)); }
        /// <summary>整数11</summary>
        [Column("int11")]
        public int? Int11 { get => TermUtils.GetValue(_int11, 7330, this); set => SetField(ref _int11, TermUtils.ValueForSet(value, 7330, this)); }
        /// <summary>整数12</summary>
        [Column("int12")]
        public int? Int12 { get => TermUtils.GetValue(_int12, 7331, this); set => SetField(ref _int12, TermUtils.ValueForSet(value, 7331, this)); }
        /// <summary>整数13</summary>
        [Column("int13")]
        public int? Int13 { get => TermUtils.GetValue(_int13, 7332, this); set => SetField(ref _int13, TermUtils.ValueForSet(value, 7332, this)); }
        /// <summary>整数14</summary>
        [Column("int14")]
        public int? Int14 { get => TermUtils.GetValue(_int14, 7333, this); set => SetField(ref _int14, TermUtils.ValueForSet(value, 7333, this)); }
        /// <summary>整数15</summary>
        [Column("int15")]
        public int? Int15 { get => TermUtils.GetValue(_int15, 7334, this); set => SetField(ref _int15, TermUtils.ValueForSet(value, 7334, this)); }
        /// <summary>整数16</summary>
        [Column("int16")]
        public int? Int16 { get => TermUtils.GetValue(_int16, 7335, this); set => SetField(ref _int16, TermUtils.ValueForSet(value, 7335, this)); }
        /// <summary>整数17</summary>
        [Column("int17")]
        public int? Int17 { get => TermUtils.GetValue(_int17, 7336, this); set => SetField(ref _int17, TermUtils.ValueForSet(value, 7336, this)); }
        /// <summary>整数18</summary>
        [Column("int18")]
        public int? Int18 { get => TermUtils.GetValue(_int18, 7337, this); set => SetField(ref _int18, TermUtils.ValueForSet(value, 7337, this)); }
        /// <summary>整数19</summary>
        [Column("int19")]
        public int? Int19 { get => TermUtils.GetValue(_int19, 7338, this); set => SetField(ref _int19, TermUtils.ValueForSet(value, 7338, this)); }
        /// <summary>整数20</summary>
        [Column("int20")]
        public int? Int20 { get => TermUtils.GetValue(_int20, 7339, this); set => SetField(ref _int20, TermUtils.ValueForSet(value, 7339, this)); }
        /// <summary>チェック1</summary>
        [Column("check1")]
        public bool Check1 { get => TermUtils.GetValue(_check1, 7340, this); set => SetField(ref _check1, TermUtils.ValueForSet(value, 7340, this)); }
        /// <summary>チェック2</summary>
        [Column("check2")]
        public bool Check2 { get => TermUtils.GetValue(_check2, 7341, this); set => SetField(ref _check2, TermUtils.ValueForSet(value, 7341, this)); }
        /// <summary>チェック3</summary>
        [Column("check3")]
        public bool Check3 { get => TermUtils.GetValue(_check3, 7342, this); set => SetField(ref _check3, TermUtils.ValueForSet(value, 7342, this)); }
        /// <summary>チェック4</summary>
        [Column("check4")]
        public bool Check4 { get => TermUtils.GetValue(_check4, 7343, this); set => SetField(ref _check4, TermUtils.ValueForSet(value, 7343, this)); }
        /// <summary>チェック5</summary>
        [Column("check5")]
        public bool Check5 { get => TermUtils.GetValue(_check5, 7344, this); set => SetField(ref _check5, TermUtils.ValueForSet(value, 7344, this)); }
        /// <summary>チェック6</summary>
        [Column("check6")]
        public bool Check6 { get => TermUtils.GetValue(_check6, 7345, this); set => SetField(ref _check6, TermUtils.ValueForSet(value, 7345, this)); }
        /// <summary>チェック7</summary>
        [Column("check7")]
        public bool Check7 { get => TermUtils.GetValue(_check7, 7346, this); set => SetField(ref _check7, TermUtils.ValueForSet(value, 7346, this)); }
        /// <summary>チェック8</summary>
        [Column("check8")]
        public bool Check8 { get => TermUtils.GetValue(_check8, 7347, this); set => SetField(ref _check8, TermUtils.ValueForSet(value, 7347, this)); }
        /// <summary>チェック9</summary>
        [Column("check9")]
        public bool Check9 { get => TermUtils.GetValue(_check9, 7348, this); set => SetField(ref _check9, TermUtils.ValueForSet(value, 7348, this)); }
        /// <summary>チェック10</summary>
        [Column("check10")]
        public bool Check10 { get => TermUtils.GetValue(_check10, 7349, this); set => SetField(ref _check10, TermUtils.ValueForSet(value, 7349, this)); }
        /// <summary>チェック11</summary>
        [Column("check11")]
        public bool Check11 { get => TermUtils.GetValue(_check11, 7350, this); set => SetField(ref _check11, TermUtils.ValueForSet(value, 7350, this)); }
        /// <summary>チェック12</summary>
        [Column("check12")]
        public bool Check12 { get => TermUtils.GetValue(_check12, 7351, this); set => SetField(ref _check12, TermUtils.ValueForSet(value, 7351, this)); }
        /// <summary>チェック13</summary>
        [Column("check13")]
        public bool Check13 { get => TermUtils.GetValue(_check13, 7352, this); set => SetField(ref _check13, TermUtils.ValueForSet(value, 7352, this)); }
        /// <summary>チェック14</summary>
        [Column("check14")]
        public bool Check14 { get => TermUtils.GetValue(_check14, 7353, this); set => SetField(ref _check14, TermUtils.ValueForSet(value, 7353, this)); }
        /// <summary>チェック15</summary>
        [Column("check15")]
        public bool Check15 { get => TermUtils.GetValue(_check15, 7354, this); set => SetField(ref _check15, TermUtils.ValueForSet(value, 7354, this)); }
        /// <summary>チェック16</summary>
        [Column("check16")]
        public bool Check16 { get => TermUtils.GetValue(_check16, 7355, this); set => SetField(ref _check16, TermUtils.ValueForSet(value, 7355, this)); }
        /// <summary>チェック17</summary>
        [Column("check17")]
        public bool Check17 { get => TermUtils.GetValue(_check17, 7356, this); set => SetField(ref _check17, TermUtils.ValueForSet(value, 7356, this)); }
        /// <summary>チェック18</summary>
        [Column("check18")]
        public bool Check18 { get => TermUtils.GetValue(_check18, 7357, this); set => SetField(ref _check18, TermUtils.ValueForSet(value, 7357, this)); }
        /// <summary>チェック19</summary>
        [Column("check19")]
        public bool Check19 { get => TermUtils.GetValue(_check19, 7358, this); set => SetField(ref _check19, TermUtils.ValueForSet(value, 7358, this)); }
        /// <summary>チェック20</summary>
        [Column("check20")]
        public bool Check20 { get => TermUtils.GetValue(_check20, 7359, this); set => SetField(ref _check20, TermUtils.ValueForSet(value, 7359, this)); }
        /// <summary>日付1</summary>
        [Column("date1")]
        public DateTime? Date1 { get => TermUtils.GetValue(_date1, 7360, this); set { if (SetField(ref _date1, TermUtils.ValueForSet(value, 7360, this))) { Period1 = _date1 == null ? null : DateUtils.GetPeriod((DateTime)_date1); if (Base != null) Base.Date = _date1 == null ? CreatedAt : (DateTime)_date1; } } }
        /// <summary>日付2</summary>
        [Column("date2")]
        public DateTime? Date2 { get => TermUtils.GetValue(_date2, 7361, this); set => SetField(ref _date2, TermUtils.ValueForSet(value, 7361, this)); }
        /// <summary>日付3</summary>
        [Column("date3")]
        public DateTime? Date3 { get => TermUtils.GetValue(_date3, 7362, this); set => SetField(ref _date3, TermUtils.ValueForSet(value, 7362, this)); }
        /// <summary>日付4</summary>
        [Column("date4")]
        public DateTime? Date4 { get => TermUtils.GetValue(_date4, 7363, this); set => SetField(ref _date4, TermUtils.ValueForSet(value, 7363, this)); }
        /// <summary>日付5</summary>
        [Column("date5")]
        public DateTime? Date5 { get => TermUtils.GetValue(_date5, 7364, this); set => SetField(ref _date5, TermUtils.ValueForSet(value, 7364, this)); }
        /// <summary>日付6</summary>
        [Column("date6")]
        public DateTime? Date6 { get => TermUtils.GetValue(_date6, 7365, this); set => SetField(ref _date6, TermUtils.ValueForSet(value, 7365, this)); }
        /// <summary>日付7</summary>
        [Column("date7")]
        public DateTime? Date7 { get => TermUtils.GetValue(_date7, 7366, this); set => SetField(ref _date7, TermUtils.ValueForSet(value, 7366, this)); }
        /// <summary>日付8</summary>
        [Column("date8")]
        public DateTime? Date8 { get => TermUtils.GetValue(_date8, 7367, this); set => SetField(ref _date8, TermUtils.ValueForSet(value, 7367, this)); }
        /// <summary>日付9</summary>
        [Column("date9")]
        public DateTime? Date9 { get => TermUtils.GetValue(_date9, 7368, this); set => SetField(ref _date9, TermUtils.ValueForSet(value, 7368, this)); }
        /// <summary>日付10</summary>
        [Column("date10")]
        public DateTime? Date10 { get => TermUtils.GetValue(_date10, 7369, this); set => SetField(ref _date10, TermUtils.ValueForSet(value, 7369, this)); }
        /// <summary>日付11</summary>
        [Column("date11")]
        public DateTime? Date11 { get => TermUtils.GetValue(_date11, 7370, this); set => SetField(ref _date11, TermUtils.ValueForSet(value, 7370, this)); }
        /// <summary>日付12</summary>
        [Column("date12")]
        public DateTime? Date12 { get => TermUtils.GetValue(_date12, 7371, this); set => SetField(ref _date12, TermUtils.ValueForSet(value, 7371, this)); }
        /// <summary>日付13</summary>
        [Column("date13")]
        public DateTime? Date13 { get => TermUtils.GetValue(_date13, 7372, this); set => SetField(ref _date13, TermUtils.ValueForSet(value, 7372, this)); }
        /// <summary>日付14</summary>
        [Column("date14")]
        public DateTime? Date14 { get => TermUtils.GetValue(_date14, 7373, this); set => SetField(ref _date14, TermUtils.ValueForSet(value, 7373, this)); }
        /// <summary>日付15</summary>
        [Column("date15")]
        public DateTime? Date15 { get => TermUtils.GetValue(_date15, 7374, this); set => SetField(ref _date15, TermUtils.ValueForSet(value, 7374, this)); }
        /// <summary>日付16</summary>
        [Column("date16")]
        public DateTime? Date16 { get => TermUtils.GetValue(_date16, 7375, this); set => SetField(ref _date16, TermUtils.ValueForSet(value, 7375, this)); }
        /// <summary>日付17</summary>
        [Column("date17")]
        public DateTime? Date17 { get => TermUtils.GetValue(_date17, 7376, this); set => SetField(ref _date17, TermUtils.ValueForSet(value, 7376, this)); }
        /// <summary>日付18</summary>
        [Column("date18")]
        public DateTime? Date18 { get => TermUtils.GetValue(_date18, 7377, this); set => SetField(ref _date18, TermUtils.ValueForSet(value, 7377, this)); }
        /// <summary>日付19</summary>
        [Column("date19")]
        public DateTime? Date19 { get => TermUtils.GetValue(_date19, 7378, this); set => SetField(ref _date19, TermUtils.ValueForSet(value, 7378, this)); }
        /// <summary>日付20</summary>
        [Column("date20")]
        public DateTime? Date20 { get => TermUtils.GetValue(_date20, 7379, this); set => SetField(ref _date20, TermUtils.ValueForSet(value, 7379, this)); }
        /// <summary>時間1</summary>
        [Column("time1")]
        public TimeSpan? Time1 { get => TermUtils.GetValue(_time1, 7380, this); set => SetField(ref _time1, TermUtils.ValueForSet(value, 7380, this)); }
        /// <summary>時間2</summary>
        [Column("time2")]
        public TimeSpan? Time2 { get => TermUtils.GetValue(_time2, 7381, this); set => SetField(ref _time2, TermUtils.ValueForSet(value, 7381, this)); }
        /// <summary>時間3</summary>
        [Column("time3")]
        public TimeSpan? Time3 { get => TermUtils.GetValue(_time3, 7382, this); set => SetField(ref _time3, TermUtils.ValueForSet(value, 7382, this)); }
        /// <summary>時間4</summary>
        [Column("time4")]
        public TimeSpan? Time4 { get => TermUtils.GetValue(_time4, 7383, this); set => SetField(ref _time4, TermUtils.ValueForSet(value, 7383, this)); }
        /// <summary>時間5</summary>
        [Column("time5")]
        public TimeSpan? Time5 { get => TermUtils.GetValue(_time5, 7384, this); set => SetField(ref _time5, TermUtils.ValueForSet(value, 7384, this)); }
        /// <summary>時間6</summary>
        [Column("time6")]
        public TimeSpan? Time6 { get => TermUtils.GetValue(_time6, 7385, this); set => SetField(ref _time6, TermUtils.ValueForSet(value, 7385, this)); }
        /// <summary>時間7</summary>
        [Column("time7")]
        public TimeSpan? Time7 { get => TermUtils.GetValue(_time7, 7386, this); set => SetField(ref _time7, TermUtils.ValueForSet(value, 7386, this)); }
        /// <summary>時間8</summary>
        [Column("time8")]
        public TimeSpan? Time8 { get => TermUtils.GetValue(_time8, 7387, this); set => SetField(ref _time8, TermUtils.ValueForSet(value, 7387, this)); }
        /// <summary>時間9</summary>
        [Column("time9")]
        public TimeSpan? Time9 { get => TermUtils.GetValue(_time9, 7388, this); set => SetField(ref _time9, TermUtils.ValueForSet(value, 7388, this)); }
        /// <summary>時間10</summary>
        [Column("time10")]
        public TimeSpan? Time10 { get => TermUtils.GetValue(_time10, 7389, this); set => SetField(ref _time10, TermUtils.ValueForSet(value, 7389, this)); }
        /// <summary>時間11</summary>
        [Column("time11")]
        public TimeSpan? Time11 { get => TermUtils.GetValue(_time11, 7390, this); set => SetField(ref _time11, TermUtils.ValueForSet(value, 7390, this)); }
        /// <summary>時間12</summary>
        [Column("time12")]
        public TimeSpan? Time12 { get => TermUtils.GetValue(_time12, 7391, this); set => SetField(ref _time12, TermUtils.ValueForSet(value, 7391, this)); }
        /// <summary>時間13</summary>
        [Column("time13")]
        public TimeSpan? Time13 { get => TermUtils.GetValue(_time13, 7392, this); set => SetField(ref _time13, TermUtils.ValueForSet(value, 7392, this)); }
        /// <summary>時間14</summary>
        [Column("time14")]
        public TimeSpan? Time14 { get => TermUtils.GetValue(_time14, 7393, this); set => SetField(ref _time14, TermUtils.ValueForSet(value, 7393, this)); }
        /// <summary>時間15</summary>
        [Column("time15")]
        public TimeSpan? Time15 { get => TermUtils.GetValue(_time15, 7394, this); set => SetField(ref _time15, TermUtils.ValueForSet(value, 7394, this)); }
        /// <summary>時間16</summary>
        [Column("time16")]
        public TimeSpan? Time16 { get => TermUtils.GetValue(_time16, 7395, this); set => SetField(ref _time16, TermUtils.ValueForSet(value, 7395, this)); }
        /// <summary>時間17</summary>
        [Column("time17")]
        public TimeSpan? Time17 { get => TermUtils.GetValue(_time17, 7396, this); set => SetField(ref _time17, TermUtils.ValueForSet(value, 7396, this)); }
        /// <summary>時間18</summary>
        [Column("time18")]
        public TimeSpan? Time18 { get => TermUtils.GetValue(_time18, 7397, this); set => SetField(ref _time18, TermUtils.ValueForSet(value, 7397, this)); }
        /// <summary>時間19</summary>
        [Column("time19")]
        public TimeSpan? Time19 { get => TermUtils.GetValue(_time19, 7398, this); set => SetField(ref _time19, TermUtils.ValueForSet(value, 7398, this)); }
        /// <summary>時間20</summary>
        [Column("time20")]
        public TimeSpan? Time20 { get => TermUtils.GetValue(_time20, 7399, this); set => SetField(ref _time20, TermUtils.ValueForSet(value, 7399, this)); }
        /// <summary>区分1ID</summary>
        [Column("cate1_id")]
        public int? Category1Id { get => TermUtils.GetValue(_category1Id, 7400, this); set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 7400, this)); }
        /// <summary>区分1</summary>
        public virtual Category Category1 { get => _category1; set => SetField(ref _category1, value); }
        /// <summary>
        /// Has no backing field. Each read calls CategoryUtils.GetComboBoxItems with InfoTypes.Y,
        /// CategoryNames.Category1 and this instance, returning whatever that call gives at the
        /// moment of the get. Bindings re-read it only when "Category1Items" is announced, which
        /// ChangeItemSourceBinding does for the key "1".
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category1Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category1, this); }

        /// <summary>区分2ID</summary>
        [Column("cate2_id")]
        public int? Category2Id { get => TermUtils.GetValue(_category2Id, 7401, this); set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 7401, this)); }
        /// <summary>区分2</summary>
        public virtual Category Category2 { get => _category2; set => SetField(ref _category2, value); }
        /// <summary>
        /// The InfoTypes.Y argument matches this record's Type. The Category2 list is refreshed by
        /// ChangeItemSourceBinding("2", …).
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category2Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category2, this); }

        /// <summary>区分3ID</summary>
        [Column("cate3_id")]
        public int? Category3Id { get => TermUtils.GetValue(_category3Id, 7402, this); set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 7402, this)); }
        /// <summary>区分3</summary>
        public virtual Category Category3 { get => _category3; set => SetField(ref _category3, value); }
        /// <summary>
        /// The instance passed in carries Context, which ChangeItemSourceBinding assigns before it
        /// announces "Category3Items". That context is therefore already in place when a listener
        /// re-reads this property.
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category3Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category3, this); }

        /// <summary>区分4ID</summary>
        [Column("cate4_id")]
        public int? Category4Id { get => TermUtils.GetValue(_category4Id, 7403, this); set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 7403, this)); }
        /// <summary>区分4</summary>
        public virtual Category Category4 { get => _category4; set => SetField(ref _category4, value); }
        /// <summary>
        /// Category4Items differs from its neighbours only in the CategoryNames member passed.
        /// Copying a line means updating both that member and the notice string in
        /// ChangeItemSourceBinding.
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category4Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category4, this); }

        /// <summary>区分5ID</summary>
        [Column("cate5_id")]
        public int? Category5Id { get => TermUtils.GetValue(_category5Id, 7404, this); set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 7404, this)); }
        /// <summary>区分5</summary>
        public virtual Category Category5 { get => _category5; set => SetField(ref _category5, value); }
        /// <summary>
        /// Refreshed for the key "5". An ObservableCollection is returned, but replacing the whole
        /// list on a binding still depends on the property-change notice.
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category5Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category5, this); }

        /// <summary>区分6ID</summary>
        [Column("cate6_id")]
        public int? Category6Id { get => TermUtils.GetValue(_category6Id, 7405, this); set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 7405, this)); }
        /// <summary>区分6</summary>
        public virtual Category Category6 { get => _category6; set => SetField(ref _category6, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category6Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category6, this); }

        /// <summary>区分7ID</summary>
        [Column("cate7_id")]
        public int? Category7Id { get => TermUtils.GetValue(_category7Id, 7406, this); set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 7406, this)); }
        /// <summary>区分7</summary>
        public virtual Category Category7 { get => _category7; set => SetField(ref _category7, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category7Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category7, this); }

        /// <summary>区分8ID</summary>
        [Column("cate8_id")]
        public int? Category8Id { get => TermUtils.GetValue(_category8Id, 7407, this); set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 7407, this)); }
        /// <summary>区分8</summary>
        public virtual Category Category8 { get => _category8; set => SetField(ref _category8, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category8Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category8, this); }

        /// <summary>区分9ID</summary>
        [Column("cate9_id")]
        public int? Category9Id { get => TermUtils.GetValue(_category9Id, 7408, this); set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 7408, this)); }
        /// <summary>区分9</summary>
        public virtual Category Category9 { get => _category9; set => SetField(ref _category9, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category9Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category9, this); }

        /// <summary>区分10ID</summary>
        [Column("cate10_id")]
        public int? Category10Id { get => TermUtils.GetValue(_category10Id, 7409, this); set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 7409, this)); }
        /// <summary>区分10</summary>
        public virtual Category Category10 { get => _category10; set => SetField(ref _category10, value); }
        /// <summary>
        /// Category10Items is refreshed by the key "10", not "1" followed by "0". The switch below
        /// matches whole strings only.
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category10Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category10, this); }

        /// <summary>区分11ID</summary>
        [Column("cate11_id")]
        public int? Category11Id { get => TermUtils.GetValue(_category11Id, 7410, this); set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 7410, this)); }
        /// <summary>区分11</summary>
        public virtual Category Category11 { get => _category11; set => SetField(ref _category11, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category11Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category11, this); }

        /// <summary>区分12ID</summary>
        [Column("cate12_id")]
        public int? Category12Id { get => TermUtils.GetValue(_category12Id, 7411, this); set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 7411, this)); }
        /// <summary>区分12</summary>
        public virtual Category Category12 { get => _category12; set => SetField(ref _category12, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category12Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category12, this); }

        /// <summary>区分13ID</summary>
        [Column("cate13_id")]
        public int? Category13Id { get => TermUtils.GetValue(_category13Id, 7412, this); set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 7412, this)); }
        /// <summary>区分13</summary>
        public virtual Category Category13 { get => _category13; set => SetField(ref _category13, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category13Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category13, this); }

        /// <summary>区分14ID</summary>
        [Column("cate14_id")]
        public int? Category14Id { get => TermUtils.GetValue(_category14Id, 7413, this); set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 7413, this)); }
        /// <summary>区分14</summary>
        public virtual Category Category14 { get => _category14; set => SetField(ref _category14, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category14Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category14, this); }

        /// <summary>区分15ID</summary>
        [Column("cate15_id")]
        public int? Category15Id { get => TermUtils.GetValue(_category15Id, 7414, this); set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 7414, this)); }
        /// <summary>区分15</summary>
        public virtual Category Category15 { get => _category15; set => SetField(ref _category15, value); }
        /// <summary>
        /// Category15Items is refreshed by the key "15". It is unmapped, so it is never loaded from
        /// or written to a column.
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category15Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category15, this); }

        /// <summary>区分16ID</summary>
        [Column("cate16_id")]
        public int? Category16Id { get => TermUtils.GetValue(_category16Id, 7415, this); set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 7415, this)); }
        /// <summary>区分16</summary>
        public virtual Category Category16 { get => _category16; set => SetField(ref _category16, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category16Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category16, this); }

        /// <summary>区分17ID</summary>
        [Column("cate17_id")]
        public int? Category17Id { get => TermUtils.GetValue(_category17Id, 7416, this); set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 7416, this)); }
        /// <summary>区分17</summary>
        public virtual Category Category17 { get => _category17; set => SetField(ref _category17, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category17Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category17, this); }

        /// <summary>区分18ID</summary>
        [Column("cate18_id")]
        public int? Category18Id { get => TermUtils.GetValue(_category18Id, 7417, this); set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 7417, this)); }
        /// <summary>区分18</summary>
        public virtual Category Category18 { get => _category18; set => SetField(ref _category18, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category18Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category18, this); }

        /// <summary>区分19ID</summary>
        [Column("cate19_id")]
        public int? Category19Id { get => TermUtils.GetValue(_category19Id, 7418, this); set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 7418, this)); }
        /// <summary>区分19</summary>
        public virtual Category Category19 { get => _category19; set => SetField(ref _category19, value); }
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category19Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category19, this); }

        /// <summary>区分20ID</summary>
        [Column("cate20_id")]
        public int? Category20Id { get => TermUtils.GetValue(_category20Id, 7419, this); set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 7419, this)); }
        /// <summary>区分20</summary>
        public virtual Category Category20 { get => _category20; set => SetField(ref _category20, value); }
        /// <summary>
        /// The highest category list. The key "20" is the last case in ChangeItemSourceBinding, and
        /// no list exists for "21".
        /// </summary>
        [NotMapped]
        public System.Collections.ObjectModel.ObservableCollection<Category> Category20Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.Y, CategoryNames.Category20, this); }
        /// <summary>期間1</summary>
        [Column("period1")]
        public int? Period1 { get => TermUtils.GetValue(_period1, 7420, this); set => SetField(ref _period1, TermUtils.ValueForSet(value, 7420, this)); }

        /// <summary>
        /// コンテキスト
        /// </summary>
        public PrisarixEntities Context { get; set; }
        /// <summary>
        /// ItemSource再割り当て
        /// </summary>
        /// <param name="tgtCategory"></param>
        /// <param name="context"></param>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // Any exception thrown while raising the notice, including one from a listener's
            // handler, is caught and dropped. Callers get no sign that a refresh failed, and
            // Context keeps the value already assigned.
            try
            {
                // Context is assigned before any notice, so a listener that re-reads a
                // CategoryNItems property during the notice already finds the new context on this
                // instance. The assignment happens even when tgtCategory matches no case.
                Context = context;
                // An exact, case-sensitive string match on "1" to "20". Values such as "01", " 5",
                // "21", an empty string or null match nothing, raise no notice and are not
                // reported. Example: "7" raises only "Category7Items".
                switch (tgtCategory)
                {
                    // Each call raises at most one notice, so refreshing several lists takes one
                    // call per number.
                    case "1":
                        // The notice string must equal the property name exactly. A misspelt name
                        // would be raised without error but reach no binding.
                        OnPropertyChanged("Category1Items");
                        // C# forbids fall-through between cases, so each case ends with break and
                        // "1" never also refreshes list 2.
                        break;
                    // Key "2" refreshes Category2Items and leaves every other list as it was.
                    case "2":
                        OnPropertyChanged("Category2Items");
                        break;
                    case "3":
                        OnPropertyChanged("Category3Items");
                        break;
                    case "4":
                        OnPropertyChanged("Category4Items");
                        break;
                    // Key "5" maps to Category5Items in the same one-to-one way. The key text and
                    // the list number always agree in these cases.
                    case "5":
                        OnPropertyChanged("Category5Items");
                        break;
                    case "6":
                        OnPropertyChanged("Category6Items");
                        break;
                    case "7":
                        OnPropertyChanged("Category7Items");
                        break;
                    case "8":
                        OnPropertyChanged("Category8Items");
                        break;
                    case "9":
                        OnPropertyChanged("Category9Items");
                        break;
                    // Key "10" is its own case. Since whole strings are compared, "1" never
                    // matches here, and "10" never matches case "1".
                    case "10":
                        OnPropertyChanged("Category10Items");
                        break;
                    case "11":
                        OnPropertyChanged("Category11Items");
                        break;
                    case "12":
                        OnPropertyChanged("Category12Items");
                        break;
                    case "13":
                        OnPropertyChanged("Category13Items");
                        break;
                    case "14":
                        OnPropertyChanged("Category14Items");
                        break;
                    case "15":
                        OnPropertyChanged("Category15Items");
                        break;
                    case "16":
                        OnPropertyChanged("Category16Items");
                        break;
                    case "17":
                        OnPropertyChanged("Category17Items");
                        break;
                    case "18":
                        OnPropertyChanged("Category18Items");
                        break;
                    case "19":
                        OnPropertyChanged("Category19Items");
                        break;
                    // The last case. The switch has no default branch, so any key outside "1" to
                    // "20" falls through silently with no notice raised.
                    case "20":
                        OnPropertyChanged("Category20Items");
                        break;
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 区分1順
        /// </summary>
        [NotMapped]
        public int? Category1Order { get => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this); }
        /// <summary>
        /// 区分2順
        /// </summary>
        [NotMapped]
        public int? Category2Order { get => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this); }
        /// <summary>
        /// 区分3順
        /// </summary>
        [NotMapped]
        public int? Category3Order { get => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this); }
        /// <summary>
        /// 区分4順
        /// </summary>
        [NotMapped]
        public int? Category4Order { get => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this); }
        /// <summary>
        /// 区分5順
        /// </summary>
        [NotMapped]
        public int? Category5Order { get => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this); }
        /// <summary>
        /// 区分6順
        /// </summary>
        [NotMapped]
        public int? Category6Order { get => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this); }
        /// <summary>
        /// 区分7順
        /// </summary>
        [NotMapped]
        public int? Category7Order { get => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this); }
        /// <summary>
        /// 区分8順
        /// </summary>
        [NotMapped]
        public int? Category8Order { get => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this); }
        /// <summary>
        /// 区分9順
        /// </summary>
        [NotMapped]
        public int? Category9Order { get => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this); }
        /// <summary>
        /// 区分10順
        /// </summary>
        [NotMapped]
        public int? Category10Order { get => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this); }
        /// <summary>
        /// 区分11順
        /// </summary>
        [NotMapped]
        public int? Category11Order { get => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this); }
        /// <summary>
        /// 区分12順
        /// </summary>
        [NotMapped]
        public int? Category12Order { get => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this); }
        /// <summary>
        /// 区分13順
        /// </summary>
        [NotMapped]
        public int? Category13Order { get => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this); }
        /// <summary>
        /// 区分14順
        /// </summary>
        [NotMapped]
        public int? Category14Order { get => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this); }
        /// <summary>
        /// 区分15順
        /// </summary>
        [NotMapped]
        public int? Category15Order { get => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this); }
        /// <summary>
        /// 区分16順
        /// </summary>
        [NotMapped]
        public int? Category16Order { get => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this); }
        /// <summary>
        /// 区分17順
        /// </summary>
        [NotMapped]
        public int? Category17Order { get => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this); }
        /// <summary>
        /// 区分18順
        /// </summary>
        [NotMapped]
        public int? Category18Order { get => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this); }
        /// <summary>
        /// 区分19順
        /// </summary>
        [NotMapped]
        public int? Category19Order { get => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this); }
        /// <summary>
        /// 区分20順
        /// </summary>
        [NotMapped]
        public int? Category20Order { get => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this); }

        /// <summary>
        /// 情報種別
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.Y;
    }
}
