/*
 * Maps one record of a wide, generic table to a change-notifying object: one hundred text columns,
 * twenty each of decimal, integer, boolean, date, time and category-id columns, and one period
 * column. Each mapped property except Id reads through TermUtils.GetValue and writes through
 * TermUtils.ValueForSet, passing its own number and the entity. The inherited SetField then stores
 * the result. Short texts, category lists and category orders are NotMapped and recomputed on
 * every read, so only raised notifications make bound views re-read them. Setting Date1 also
 * rewrites Period1 and, when present, Base.Date; ChangeItemSourceBinding stores a context before
 * signalling one category list.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// InfoZ
    /// </summary>
    public class InfoZ : InfoBase, InfoInterface, ISystemProperty
    {
        #region フィールド
        /// <summary>
        /// Backing store for Check alone. Unlike Check1 to Check20, it has no column and never
        /// passes through TermUtils, so it holds exactly what was last assigned, starting at false
        /// on a new instance.
        /// </summary>
        private Boolean _check;
        #endregion

        #region プロパティ
        /// <summary>
        /// チェックフラグ
        /// </summary>
        [NotMapped]
        public Boolean Check
        {
            // Returns the field as stored, with no TermUtils.GetValue step, so this read does not
            // depend on the entity's other state.
            get { return _check; }
            // SetField receives the assigned value untouched, with nameof(Check) as the name it
            // works with; no other property is notified from this setter.
            set { SetField(ref _check, value, nameof(Check)); }
        }

        #region データーベース列

        /// <summary>
        /// 項番
        /// </summary>
        [Column("id")]
        public Int32 Id { get; set; }	// 項番
        /// <summary>
        /// Backing field for Text1. Members of this class that need the value callers see go
        /// through the Text1 getter rather than this field, as TextShort1 does, because reading the
        /// field skips TermUtils.GetValue.
        /// </summary>
        private string _text1;

        /// <summary>
        /// テキスト1
        /// </summary>
        [Column("text1")]
        public String Text1
        {
            // Text properties use one consecutive block of numbers: TextN passes 7499 + N, so
            // Text1 passes 7500 and Text100 passes 7599. A property's getter and setter share the
            // same number, and no two properties share one.
            get { return TermUtils.GetValue(_text1, 7500, this); }
            // Order matters here: ValueForSet runs first, and its result, not the raw input, goes
            // to SetField and into _text1. TextShort1 is notified only when SetField returns true.
            // TextShort1 has no setter or field, so this call is the only thing that tells a bound
            // view its derived text must be read again.
            set { if (SetField(ref _text1, TermUtils.ValueForSet(value, 7500, this), nameof(Text1))) { OnPropertyChanged(nameof(TextShort1)); } }
        }	// テキスト1
        /// <summary>
        /// Text2 repeats the Text1 shape; the parts that vary are the field, the column name, the
        /// number 7501 and TextShort2, which is notified on change.
        /// </summary>
        private string _text2;

        /// <summary>
        /// テキスト2
        /// </summary>
        [Column("text2")]
        public String Text2
        {
            get { return TermUtils.GetValue(_text2, 7501, this); }
            // When copying this setter for another index, all four varying parts (field, number,
            // nameof of the property, nameof of the short text) must change together. A stale
            // nameof would notify a different short text and leave this one unrefreshed.
            set { if (SetField(ref _text2, TermUtils.ValueForSet(value, 7501, this), nameof(Text2))) { OnPropertyChanged(nameof(TextShort2)); } }
        }	// テキスト2
        /// <summary>
        /// Holds Text3 after ValueForSet has processed it with 7502, which is 7499 + 3; SetField's
        /// boolean result is decided against this stored value.
        /// </summary>
        private string _text3;

        /// <summary>
        /// テキスト3
        /// </summary>
        [Column("text3")]
        public String Text3
        {
            get { return TermUtils.GetValue(_text3, 7502, this); }
            // An assignment that SetField does not report as a change also leaves TextShort3
            // silent, because its notification sits inside the if.
            set { if (SetField(ref _text3, TermUtils.ValueForSet(value, 7502, this), nameof(Text3))) { OnPropertyChanged(nameof(TextShort3)); } }
        }	// テキスト3
        /// <summary>
        /// Backing field for Text4; both accessors pass 7503.
        /// </summary>
        private string _text4;

        /// <summary>
        /// テキスト4
        /// </summary>
        [Column("text4")]
        public String Text4
        {
            get { return TermUtils.GetValue(_text4, 7503, this); }
            // Beyond whatever SetField itself does for Text4, this setter notifies TextShort4 and
            // nothing else.
            set { if (SetField(ref _text4, TermUtils.ValueForSet(value, 7503, this), nameof(Text4))) { OnPropertyChanged(nameof(TextShort4)); } }
        }	// テキスト4
        private string _text5;

        /// <summary>
        /// テキスト5
        /// </summary>
        [Column("text5")]
        public String Text5
        {
            get { return TermUtils.GetValue(_text5, 7504, this); }
            set { if (SetField(ref _text5, TermUtils.ValueForSet(value, 7504, this), nameof(Text5))) { OnPropertyChanged(nameof(TextShort5)); } }
        }	// テキスト5
        /// <summary>
        /// Backing field for Text6; its accessors pass 7505, which is 7499 + 6.
        /// </summary>
        private string _text6;

        /// <summary>
        /// テキスト6
        /// </summary>
        [Column("text6")]
        public String Text6
        {
            get { return TermUtils.GetValue(_text6, 7505, this); }
            // The assigned value is never written to _text6 directly; a null or empty input
            // reaches the field only in whatever form ValueForSet returns for it.
            set { if (SetField(ref _text6, TermUtils.ValueForSet(value, 7505, this), nameof(Text6))) { OnPropertyChanged(nameof(TextShort6)); } }
        }	// テキスト6
        private string _text7;

        /// <summary>
        /// テキスト7
        /// </summary>
        [Column("text7")]
        public String Text7
        {
            get { return TermUtils.GetValue(_text7, 7506, this); }
            set { if (SetField(ref _text7, TermUtils.ValueForSet(value, 7506, this), nameof(Text7))) { OnPropertyChanged(nameof(TextShort7)); } }
        }	// テキスト7
        /// <summary>
        /// Backing field for Text8, paired with 7507 in both accessors.
        /// </summary>
        private string _text8;

        /// <summary>
        /// テキスト8
        /// </summary>
        [Column("text8")]
        public String Text8
        {
            get { return TermUtils.GetValue(_text8, 7507, this); }
            // Each text setter stands alone: changing Text8 neither reads nor notifies any other
            // TextN, only TextShort8.
            set { if (SetField(ref _text8, TermUtils.ValueForSet(value, 7507, this), nameof(Text8))) { OnPropertyChanged(nameof(TextShort8)); } }
        }	// テキスト8
        private string _text9;

        /// <summary>
        /// テキスト9
        /// </summary>
        [Column("text9")]
        public String Text9
        {
            get { return TermUtils.GetValue(_text9, 7508, this); }
            set { if (SetField(ref _text9, TermUtils.ValueForSet(value, 7508, this), nameof(Text9))) { OnPropertyChanged(nameof(TextShort9)); } }
        }	// テキスト9
        /// <summary>
        /// Backing field for Text10; its number is 7509, since 7499 + 10 = 7509.
        /// </summary>
        private string _text10;

        /// <summary>
        /// テキスト10
        /// </summary>
        [Column("text10")]
        public String Text10
        {
            get { return TermUtils.GetValue(_text10, 7509, this); }
            // TextShort10 reads Text10 through its getter, so after this notification a bound view
            // sees GetTextShort applied to GetValue's result, not to _text10 itself.
            set { if (SetField(ref _text10, TermUtils.ValueForSet(value, 7509, this), nameof(Text10))) { OnPropertyChanged(nameof(TextShort10)); } }
        }	// テキスト10
        private string _text11;

        /// <summary>
        /// テキスト11
        /// </summary>
        [Column("text11")]
        public String Text11
        {
            get { return TermUtils.GetValue(_text11, 7510, this); }
            set { if (SetField(ref _text11, TermUtils.ValueForSet(value, 7510, this), nameof(Text11))) { OnPropertyChanged(nameof(TextShort11)); } }
        }	// テキスト11
        /// <summary>
        /// Backing field for Text12, number 7511.
        /// </summary>
        private string _text12;

        /// <summary>
        /// テキスト12
        /// </summary>
        [Column("text12")]
        public String Text12
        {
            get { return TermUtils.GetValue(_text12, 7511, this); }
            // ValueForSet in the setter and GetValue in the getter above both use 7511 and form a
            // pair; changing the number in one place and not the other splits how this column is
            // read and written.
            set { if (SetField(ref _text12, TermUtils.ValueForSet(value, 7511, this), nameof(Text12))) { OnPropertyChanged(nameof(TextShort12)); } }
        }	// テキスト12
        private string _text13;

        /// <summary>
        /// テキスト13
        /// </summary>
        [Column("text13")]
        public String Text13
        {
            get { return TermUtils.GetValue(_text13, 7512, this); }
            set { if (SetField(ref _text13, TermUtils.ValueForSet(value, 7512, this), nameof(Text13))) { OnPropertyChanged(nameof(TextShort13)); } }
        }	// テキスト13
        /// <summary>
        /// Backing field for Text14, number 7513.
        /// </summary>
        private string _text14;

        /// <summary>
        /// テキスト14
        /// </summary>
        [Column("text14")]
        public String Text14
        {
            get { return TermUtils.GetValue(_text14, 7513, this); }
            // nameof and the TextShort14 getter follow a rename of Text14 automatically, but the
            // column name in the Column attribute is a string literal and does not.
            set { if (SetField(ref _text14, TermUtils.ValueForSet(value, 7513, this), nameof(Text14))) { OnPropertyChanged(nameof(TextShort14)); } }
        }	// テキスト14
        private string _text15;

        /// <summary>
        /// テキスト15
        /// </summary>
        [Column("text15")]
        public String Text15
        {
            get { return TermUtils.GetValue(_text15, 7514, this); }
            set { if (SetField(ref _text15, TermUtils.ValueForSet(value, 7514, this), nameof(Text15))) { OnPropertyChanged(nameof(TextShort15)); } }
        }	// テキスト15
        /// <summary>
        /// Backing field for Text16; 7499 + 16 gives 7515, the number both accessors pass.
        /// </summary>
        private string _text16;

        /// <summary>
        /// テキスト16
        /// </summary>
        [Column("text16")]
        public String Text16
        {
            get { return TermUtils.GetValue(_text16, 7515, this); }
            set { if (SetField(ref _text16, TermUtils.ValueForSet(value, 7515, this), nameof(Text16))) { OnPropertyChanged(nameof(TextShort16)); } }
        }	// テキスト16
        private string _text17;

        /// <summary>
        /// テキスト17
        /// </summary>
        [Column("text17")]
        public String Text17
        {
            get { return TermUtils.GetValue(_text17, 7516, this); }
            set { if (SetField(ref _text17, TermUtils.ValueForSet(value, 7516, this), nameof(Text17))) { OnPropertyChanged(nameof(TextShort17)); } }
        }	// テキスト17
        /// <summary>
        /// Backing field for Text18, number 7517.
        /// </summary>
        private string _text18;

        /// <summary>
        /// テキスト18
        /// </summary>
        [Column("text18")]
        public String Text18
        {
            get { return TermUtils.GetValue(_text18, 7517, this); }
            // The notification for TextShort18 comes after SetField has already updated _text18,
            // so a handler that reads TextShort18 sees the new text.
            set { if (SetField(ref _text18, TermUtils.ValueForSet(value, 7517, this), nameof(Text18))) { OnPropertyChanged(nameof(TextShort18)); } }
        }	// テキスト18
        private string _text19;

        /// <summary>
        /// テキスト19
        /// </summary>
        [Column("text19")]
        public String Text19
        {
            get { return TermUtils.GetValue(_text19, 7518, this); }
            set { if (SetField(ref _text19, TermUtils.ValueForSet(value, 7518, this), nameof(Text19))) { OnPropertyChanged(nameof(TextShort19)); } }
        }	// テキスト19
        /// <summary>
        /// Backing field for Text20, number 7519.
        /// </summary>
        private string _text20;

        /// <summary>
        /// テキスト20
        /// </summary>
        [Column("text20")]
        public String Text20
        {
            get { return TermUtils.GetValue(_text20, 7519, this); }
            // If ValueForSet throws, the exception leaves the setter before SetField runs, so
            // _text20 keeps its previous value and no notification is raised.
            set { if (SetField(ref _text20, TermUtils.ValueForSet(value, 7519, this), nameof(Text20))) { OnPropertyChanged(nameof(TextShort20)); } }
        }	// テキスト20
        private string _text21;

        /// <summary>
        /// テキスト21
        /// </summary>
        [Column("text21")]
        public String Text21
        {
            get { return TermUtils.GetValue(_text21, 7520, this); }
            set { if (SetField(ref _text21, TermUtils.ValueForSet(value, 7520, this), nameof(Text21))) { OnPropertyChanged(nameof(TextShort21)); } }
        }	// テキスト21
        /// <summary>
        /// Backing field for Text22, number 7521.
        /// </summary>
        private string _text22;

        /// <summary>
        /// テキスト22
        /// </summary>
        [Column("text22")]
        public String Text22
        {
            get { return TermUtils.GetValue(_text22, 7521, this); }
            set { if (SetField(ref _text22, TermUtils.ValueForSet(value, 7521, this), nameof(Text22))) { OnPropertyChanged(nameof(TextShort22)); } }
        }	// テキスト22
        private string _text23;

        /// <summary>
        /// テキスト23
        /// </summary>
        [Column("text23")]
        public String Text23
        {
            get { return TermUtils.GetValue(_text23, 7522, this); }
            // Text23 passes 7522, matching the 7499 + N rule for index 23.
            set { if (SetField(ref _text23, TermUtils.ValueForSet(value, 7522, this), nameof(Text23))) { OnPropertyChanged(nameof(TextShort23)); } }
        }	// テキスト23
        private string _text24;

        /// <summary>
        /// テキスト24
        /// </summary>
        [Column("text24")]
        public String Text24
        {
            get { return TermUtils.GetValue(_text24, 7523, this); }
            set { if (SetField(ref _text24, TermUtils.ValueForSet(value, 7523, this), nameof(Text24))) { OnPropertyChanged(nameof(TextShort24)); } }
        }	// テキスト24
        private string _text25;

        /// <summary>
        /// テキスト25
        /// </summary>
        [Column("text25")]
        public String Text25
        {
            get { return TermUtils.GetValue(_text25, 7524, this); }
            set { if (SetField(ref _text25, TermUtils.ValueForSet(value, 7524, this), nameof(Text25))) { OnPropertyChanged(nameof(TextShort25)); } }
        }	// テキスト25
        /// <summary>
        /// Backing field for Text26; number 7525.
        /// </summary>
        private string _text26;

        /// <summary>
        /// テキスト26
        /// </summary>
        [Column("text26")]
        public String Text26
        {
            get { return TermUtils.GetValue(_text26, 7525, this); }
            set { if (SetField(ref _text26, TermUtils.ValueForSet(value, 7525, this), nameof(Text26))) { OnPropertyChanged(nameof(TextShort26)); } }
        }	// テキスト26
        private string _text27;

        /// <summary>
        /// テキスト27
        /// </summary>
        [Column("text27")]
        public String Text27
        {
            get { return TermUtils.GetValue(_text27, 7526, this); }
            // Text27 passes 7526 in both this setter and the getter above it.
            set { if (SetField(ref _text27, TermUtils.ValueForSet(value, 7526, this), nameof(Text27))) { OnPropertyChanged(nameof(TextShort27)); } }
        }	// テキスト27
        private string _text28;

        /// <summary>
        /// テキスト28
        /// </summary>
        [Column("text28")]
        public String Text28
        {
            get { return TermUtils.GetValue(_text28, 7527, this); }
            set { if (SetField(ref _text28, TermUtils.ValueForSet(value, 7527, this), nameof(Text28))) { OnPropertyChanged(nameof(TextShort28)); } }
        }	// テキスト28
        private string _text29;

        /// <summary>
        /// テキスト29
        /// </summary>
        [Column("text29")]
        public String Text29
        {
            get { return TermUtils.GetValue(_text29, 7528, this); }
            set { if (SetField(ref _text29, TermUtils.ValueForSet(value, 7528, this), nameof(Text29))) { OnPropertyChanged(nameof(TextShort29)); } }
        }	// テキスト29
        /// <summary>
        /// Backing field for Text30, number 7529.
        /// </summary>
        private string _text30;

        /// <summary>
        /// テキスト30
        /// </summary>
        [Column("text30")]
        public String Text30
        {
            get { return TermUtils.GetValue(_text30, 7529, this); }
            set { if (SetField(ref _text30, TermUtils.ValueForSet(value, 7529, this), nameof(Text30))) { OnPropertyChanged(nameof(TextShort30)); } }
        }	// テキスト30
        private string _text31;

        /// <summary>
        /// テキスト31
        /// </summary>
        [Column("text31")]
        public String Text31
        {
            get { return TermUtils.GetValue(_text31, 7530, this); }
            // A write that SetField does not report as a change costs only the ValueForSet and
            // SetField calls; no notification for TextShort31 follows.
            set { if (SetField(ref _text31, TermUtils.ValueForSet(value, 7530, this), nameof(Text31))) { OnPropertyChanged(nameof(TextShort31)); } }
        }	// テキスト31
        private string _text32;

        /// <summary>
        /// テキスト32
        /// </summary>
        [Column("text32")]
        public String Text32
        {
            get { return TermUtils.GetValue(_text32, 7531, this); }
            set { if (SetField(ref _text32, TermUtils.ValueForSet(value, 7531, this), nameof(Text32))) { OnPropertyChanged(nameof(TextShort32)); } }
        }	// テキスト32
        private string _text33;

        /// <summary>
        /// テキスト33
        /// </summary>
        [Column("text33")]
        public String Text33
        {
            get { return TermUtils.GetValue(_text33, 7532, this); }
            set { if (SetField(ref _text33, TermUtils.ValueForSet(value, 7532, this), nameof(Text33))) { OnPropertyChanged(nameof(TextShort33)); } }
        }	// テキスト33
        /// <summary>
        /// Backing field for Text34; 7499 + 34 = 7533.
        /// </summary>
        private string _text34;

        /// <summary>
        /// テキスト34
        /// </summary>
        [Column("text34")]
        public String Text34
        {
            get { return TermUtils.GetValue(_text34, 7533, this); }
            set { if (SetField(ref _text34, TermUtils.ValueForSet(value, 7533, this), nameof(Text34))) { OnPropertyChanged(nameof(TextShort34)); } }
        }	// テキスト34
        private string _text35;

        /// <summary>
        /// テキスト35
        /// </summary>
        [Column("text35")]
        public String Text35
        {
            get { return TermUtils.GetValue(_text35, 7534, this); }
            // Text35 passes 7534; its short text is TextShort35, notified from here only.
            set { if (SetField(ref _text35, TermUtils.ValueForSet(value, 7534, this), nameof(Text35))) { OnPropertyChanged(nameof(TextShort35)); } }
        }	// テキスト35
        private string _text36;

        /// <summary>
        /// テキスト36
        /// </summary>
        [Column("text36")]
        public String Text36
        {
            get { return TermUtils.GetValue(_text36, 7535, this); }
            set { if (SetField(ref _text36, TermUtils.ValueForSet(value, 7535, this), nameof(Text36))) { OnPropertyChanged(nameof(TextShort36)); } }
        }	// テキスト36
        private string _text37;

        /// <summary>
        /// テキスト37
        /// </summary>
        [Column("text37")]
        public String Text37
        {
            get { return TermUtils.GetValue(_text37, 7536, this); }
            set { if (SetField(ref _text37, TermUtils.ValueForSet(value, 7536, this), nameof(Text37))) { OnPropertyChanged(nameof(TextShort37)); } }
        }	// テキスト37
        /// <summary>
        /// Backing field for Text38, number 7537.
        /// </summary>
        private string _text38;

        /// <summary>
        /// テキスト38
        /// </summary>
        [Column("text38")]
        public String Text38
        {
            get { return TermUtils.GetValue(_text38, 7537, this); }
            set { if (SetField(ref _text38, TermUtils.ValueForSet(value, 7537, this), nameof(Text38))) { OnPropertyChanged(nameof(TextShort38)); } }
        }	// テキスト38
        private string _text39;

        /// <summary>
        /// テキスト39
        /// </summary>
        [Column("text39")]
        public String Text39
        {
            get { return TermUtils.GetValue(_text39, 7538, this); }
            // Text39, number 7538: the same if-guarded notification pattern applies, with
            // TextShort39.
            set { if (SetField(ref _text39, TermUtils.ValueForSet(value, 7538, this), nameof(Text39))) { OnPropertyChanged(nameof(TextShort39)); } }
        }	// テキスト39
        private string _text40;

        /// <summary>
        /// テキスト40
        /// </summary>
        [Column("text40")]
        public String Text40
        {
            get { return TermUtils.GetValue(_text40, 7539, this); }
            set { if (SetField(ref _text40, TermUtils.ValueForSet(value, 7539, this), nameof(Text40))) { OnPropertyChanged(nameof(TextShort40)); } }
        }	// テキスト40
        private string _text41;

        /// <summary>
        /// テキスト41
        /// </summary>
        [Column("text41")]
        public String Text41
        {
            get { return TermUtils.GetValue(_text41, 7540, this); }
            set { if (SetField(ref _text41, TermUtils.ValueForSet(value, 7540, this), nameof(Text41))) { OnPropertyChanged(nameof(TextShort41)); } }
        }	// テキスト41
        /// <summary>
        /// Backing field for Text42; 7499 + 42 = 7541.
        /// </summary>
        private string _text42;

        /// <summary>
        /// テキスト42
        /// </summary>
        [Column("text42")]
        public String Text42
        {
            get { return TermUtils.GetValue(_text42, 7541, this); }
            set { if (SetField(ref _text42, TermUtils.ValueForSet(value, 7541, this), nameof(Text42))) { OnPropertyChanged(nameof(TextShort42)); } }
        }	// テキスト42
        private string _text43;

        /// <summary>
        /// テキスト43
        /// </summary>
        [Column("text43")]
        public String Text43
        {
            get { return TermUtils.GetValue(_text43, 7542, this); }
            // Text43 passes 7542 through ValueForSet before SetField compares and stores.
            set { if (SetField(ref _text43, TermUtils.ValueForSet(value, 7542, this), nameof(Text43))) { OnPropertyChanged(nameof(TextShort43)); } }
        }	// テキスト43
        private string _text44;

        /// <summary>
        /// テキスト44
        /// </summary>
        [Column("text44")]
        public String Text44
        {
            get { return TermUtils.GetValue(_text44, 7543, this); }
            set { if (SetField(ref _text44, TermUtils.ValueForSet(value, 7543, this), nameof(Text44))) { OnPropertyChanged(nameof(TextShort44)); } }
        }	// テキスト44
        private string _text45;

        /// <summary>
        /// テキスト45
        /// </summary>
        [Column("text45")]
        public String Text45
        {
            get { return TermUtils.GetValue(_text45, 7544, this); }
            set { if (SetField(ref _text45, TermUtils.ValueForSet(value, 7544, this), nameof(Text45))) { OnPropertyChanged(nameof(TextShort45)); } }
        }	// テキスト45
        /// <summary>
        /// Backing field for Text46, number 7545.
        /// </summary>
        private string _text46;

        /// <summary>
        /// テキスト46
        /// </summary>
        [Column("text46")]
        public String Text46
        {
            get { return TermUtils.GetValue(_text46, 7545, this); }
            set { if (SetField(ref _text46, TermUtils.ValueForSet(value, 7545, this), nameof(Text46))) { OnPropertyChanged(nameof(TextShort46)); } }
        }	// テキスト46
        private string _text47;

        /// <summary>
        /// テキスト47
        /// </summary>
        [Column("text47")]
        public String Text47
        {
            get { return TermUtils.GetValue(_text47, 7546, this); }
            // Text47 uses 7546; the nameof arguments here must name Text47 and TextShort47 for the
            // right bindings to refresh.
            set { if (SetField(ref _text47, TermUtils.ValueForSet(value, 7546, this), nameof(Text47))) { OnPropertyChanged(nameof(TextShort47)); } }
        }	// テキスト47
        private string _text48;

        /// <summary>
        /// テキスト48
        /// </summary>
        [Column("text48")]
        public String Text48
        {
            get { return TermUtils.GetValue(_text48, 7547, this); }
            set { if (SetField(ref _text48, TermUtils.ValueForSet(value, 7547, this), nameof(Text48))) { OnPropertyChanged(nameof(TextShort48)); } }
        }	// テキスト48
        private string _text49;

        /// <summary>
        /// テキスト49
        /// </summary>
        [Column("text49")]
        public String Text49
        {
            get { return TermUtils.GetValue(_text49, 7548, this); }
            set { if (SetField(ref _text49, TermUtils.ValueForSet(value, 7548, this), nameof(Text49))) { OnPropertyChanged(nameof(TextShort49)); } }
        }	// テキスト49
        /// <summary>
        /// Backing field for Text50, halfway through the block; 7499 + 50 = 7549.
        /// </summary>
        private string _text50;

        /// <summary>
        /// テキスト50
        /// </summary>
        [Column("text50")]
        public String Text50
        {
            get { return TermUtils.GetValue(_text50, 7549, this); }
            set { if (SetField(ref _text50, TermUtils.ValueForSet(value, 7549, this), nameof(Text50))) { OnPropertyChanged(nameof(TextShort50)); } }
        }	// テキスト50
        private string _text51;

        /// <summary>
        /// テキスト51
        /// </summary>
        [Column("text51")]
        public String Text51
        {
            get { return TermUtils.GetValue(_text51, 7550, this); }
            // Text51 passes 7550, the first number of the second half of the text block.
            set { if (SetField(ref _text51, TermUtils.ValueForSet(value, 7550, this), nameof(Text51))) { OnPropertyChanged(nameof(TextShort51)); } }
        }	// テキスト51
        private string _text52;

        /// <summary>
        /// テキスト52
        /// </summary>
        [Column("text52")]
        public String Text52
        {
            get { return TermUtils.GetValue(_text52, 7551, this); }
            set { if (SetField(ref _text52, TermUtils.ValueForSet(value, 7551, this), nameof(Text52))) { OnPropertyChanged(nameof(TextShort52)); } }
        }	// テキスト52
        private string _text53;

        /// <summary>
        /// テキスト53
        /// </summary>
        [Column("text53")]
        public String Text53
        {
            get { return TermUtils.GetValue(_text53, 7552, this); }
            set { if (SetField(ref _text53, TermUtils.ValueForSet(value, 7552, this), nameof(Text53))) { OnPropertyChanged(nameof(TextShort53)); } }
        }	// テキスト53
        /// <summary>
        /// Backing field for Text54, number 7553.
        /// </summary>
        private string _text54;

        /// <summary>
        /// テキスト54
        /// </summary>
        [Column("text54")]
        public String Text54
        {
            get { return TermUtils.GetValue(_text54, 7553, this); }
            set { if (SetField(ref _text54, TermUtils.ValueForSet(value, 7553, this), nameof(Text54))) { OnPropertyChanged(nameof(TextShort54)); } }
        }	// テキスト54
        private string _text55;

        /// <summary>
        /// テキスト55
        /// </summary>
        [Column("text55")]
        public String Text55
        {
            get { return TermUtils.GetValue(_text55, 7554, this); }
            // Text55 passes 7554; its getter and setter agree on it.
            set { if (SetField(ref _text55, TermUtils.ValueForSet(value, 7554, this), nameof(Text55))) { OnPropertyChanged(nameof(TextShort55)); } }
        }	// テキスト55
        private string _text56;

        /// <summary>
        /// テキスト56
        /// </summary>
        [Column("text56")]
        public String Text56
        {
            get { return TermUtils.GetValue(_text56, 7555, this); }
            set { if (SetField(ref _text56, TermUtils.ValueForSet(value, 7555, this), nameof(Text56))) { OnPropertyChanged(nameof(TextShort56)); } }
        }	// テキスト56
        private string _text57;

        /// <summary>
        /// テキスト57
        /// </summary>
        [Column("text57")]
        public String Text57
        {
            get { return TermUtils.GetValue(_text57, 7556, this); }
            set { if (SetField(ref _text57, TermUtils.ValueForSet(value, 7556, this), nameof(Text57))) { OnPropertyChanged(nameof(TextShort57)); } }
        }	// テキスト57
        /// <summary>
        /// Backing field for Text58; 7499 + 58 = 7557.
        /// </summary>
        private string _text58;

        /// <summary>
        /// テキスト58
        /// </summary>
        [Column("text58")]
        public String Text58
        {
            get { return TermUtils.GetValue(_text58, 7557, this); }
            set { if (SetField(ref _text58, TermUtils.ValueForSet(value, 7557, this), nameof(Text58))) { OnPropertyChanged(nameof(TextShort58)); } }
        }	// テキスト58
        private string _text59;

        /// <summary>
        /// テキスト59
        /// </summary>
        [Column("text59")]
        public String Text59
        {
            get { return TermUtils.GetValue(_text59, 7558, this); }
            // Text59 uses 7558, and a true result from SetField triggers the TextShort59
            // notification.
            set { if (SetField(ref _text59, TermUtils.ValueForSet(value, 7558, this), nameof(Text59))) { OnPropertyChanged(nameof(TextShort59)); } }
        }	// テキスト59
        private string _text60;

        /// <summary>
        /// テキスト60
        /// </summary>
        [Column("text60")]
        public String Text60
        {
            get { return TermUtils.GetValue(_text60, 7559, this); }
            set { if (SetField(ref _text60, TermUtils.ValueForSet(value, 7559, this), nameof(Text60))) { OnPropertyChanged(nameof(TextShort60)); } }
        }	// テキスト60
        private string _text61;

        /// <summary>
        /// テキスト61
        /// </summary>
        [Column("text61")]
        public String Text61
        {
            get { return TermUtils.GetValue(_text61, 7560, this); }
            set { if (SetField(ref _text61, TermUtils.ValueForSet(value, 7560, this), nameof(Text61))) { OnPropertyChanged(nameof(TextShort61)); } }
        }	// テキスト61
        /// <summary>
        /// Backing field for Text62, number 7561.
        /// </summary>
        private string _text62;

        /// <summary>
        /// テキスト62
        /// </summary>
        [Column("text62")]
        public String Text62
        {
            get { return TermUtils.GetValue(_text62, 7561, this); }
            set { if (SetField(ref _text62, TermUtils.ValueForSet(value, 7561, this), nameof(Text62))) { OnPropertyChanged(nameof(TextShort62)); } }
        }	// テキスト62
        private string _text63;

        /// <summary>
        /// テキスト63
        /// </summary>
        [Column("text63")]
        public String Text63
        {
            get { return TermUtils.GetValue(_text63, 7562, this); }
            // Text63 passes 7562 in this setter.
            set { if (SetField(ref _text63, TermUtils.ValueForSet(value, 7562, this), nameof(Text63))) { OnPropertyChanged(nameof(TextShort63)); } }
        }	// テキスト63
        private string _text64;

        /// <summary>
        /// テキスト64
        /// </summary>
        [Column("text64")]
        public String Text64
        {
            get { return TermUtils.GetValue(_text64, 7563, this); }
            set { if (SetField(ref _text64, TermUtils.ValueForSet(value, 7563, this), nameof(Text64))) { OnPropertyChanged(nameof(TextShort64)); } }
        }	// テキスト64
        private string _text65;

        /// <summary>
        /// テキスト65
        /// </summary>
        [Column("text65")]
        public String Text65
        {
            get { return TermUtils.GetValue(_text65, 7564, this); }
            set { if (SetField(ref _text65, TermUtils.ValueForSet(value, 7564, this), nameof(Text65))) { OnPropertyChanged(nameof(TextShort65)); } }
        }	// テキスト65
        /// <summary>
        /// Backing field for Text66; 7499 + 66 = 7565.
        /// </summary>
        private string _text66;

        /// <summary>
        /// テキスト66
        /// </summary>
        [Column("text66")]
        public String Text66
        {
            get { return TermUtils.GetValue(_text66, 7565, this); }
            set { if (SetField(ref _text66, TermUtils.ValueForSet(value, 7565, this), nameof(Text66))) { OnPropertyChanged(nameof(TextShort66)); } }
        }	// テキスト66
        private string _text67;

        /// <summary>
        /// テキスト67
        /// </summary>
        [Column("text67")]
        public String Text67
        {
            get { return TermUtils.GetValue(_text67, 7566, this); }
            // Text67 passes 7566, then notifies TextShort67 on a reported change.
            set { if (SetField(ref _text67, TermUtils.ValueForSet(value, 7566, this), nameof(Text67))) { OnPropertyChanged(nameof(TextShort67)); } }
        }	// テキスト67
        private string _text68;

        /// <summary>
        /// テキスト68
        /// </summary>
        [Column("text68")]
        public String Text68
        {
            get { return TermUtils.GetValue(_text68, 7567, this); }
            set { if (SetField(ref _text68, TermUtils.ValueForSet(value, 7567, this), nameof(Text68))) { OnPropertyChanged(nameof(TextShort68)); } }
        }	// テキスト68
        private string _text69;

        /// <summary>
        /// テキスト69
        /// </summary>
        [Column("text69")]
        public String Text69
        {
            get { return TermUtils.GetValue(_text69, 7568, this); }
            set { if (SetField(ref _text69, TermUtils.ValueForSet(value, 7568, this), nameof(Text69))) { OnPropertyChanged(nameof(TextShort69)); } }
        }	// テキスト69
        /// <summary>
        /// Backing field for Text70, number 7569.
        /// </summary>
        private string _text70;

        /// <summary>
        /// テキスト70
        /// </summary>
        [Column("text70")]
        public String Text70
        {
            get { return TermUtils.GetValue(_text70, 7569, this); }
            set { if (SetField(ref _text70, TermUtils.ValueForSet(value, 7569, this), nameof(Text70))) { OnPropertyChanged(nameof(TextShort70)); } }
        }	// テキスト70
        private string _text71;

        /// <summary>
        /// テキスト71
        /// </summary>
        [Column("text71")]
        public String Text71
        {
            get { return TermUtils.GetValue(_text71, 7570, this); }
            // Text71 uses 7570, following the same rule as Text1.
            set { if (SetField(ref _text71, TermUtils.ValueForSet(value, 7570, this), nameof(Text71))) { OnPropertyChanged(nameof(TextShort71)); } }
        }	// テキスト71
        private string _text72;

        /// <summary>
        /// テキスト72
        /// </summary>
        [Column("text72")]
        public String Text72
        {
            get { return TermUtils.GetValue(_text72, 7571, this); }
            set { if (SetField(ref _text72, TermUtils.ValueForSet(value, 7571, this), nameof(Text72))) { OnPropertyChanged(nameof(TextShort72)); } }
        }	// テキスト72
        private string _text73;

        /// <summary>
        /// テキスト73
        /// </summary>
        [Column("text73")]
        public String Text73
        {
            get { return TermUtils.GetValue(_text73, 7572, this); }
            set { if (SetField(ref _text73, TermUtils.ValueForSet(value, 7572, this), nameof(Text73))) { OnPropertyChanged(nameof(TextShort73)); } }
        }	// テキスト73
        /// <summary>
        /// Backing field for Text74; 7499 + 74 = 7573.
        /// </summary>
        private string _text74;

        /// <summary>
        /// テキスト74
        /// </summary>
        [Column("text74")]
        public String Text74
        {
            get { return TermUtils.GetValue(_text74, 7573, this); }
            set { if (SetField(ref _text74, TermUtils.ValueForSet(value, 7573, this), nameof(Text74))) { OnPropertyChanged(nameof(TextShort74)); } }
        }	// テキスト74
        private string _text75;

        /// <summary>
        /// テキスト75
        /// </summary>
        [Column("text75")]
        public String Text75
        {
            get { return TermUtils.GetValue(_text75, 7574, this); }
            // Text75 passes 7574 to ValueForSet.
            set { if (SetField(ref _text75, TermUtils.ValueForSet(value, 7574, this), nameof(Text75))) { OnPropertyChanged(nameof(TextShort75)); } }
        }	// テキスト75
        private string _text76;

        /// <summary>
        /// テキスト76
        /// </summary>
        [Column("text76")]
        public String Text76
        {
            get { return TermUtils.GetValue(_text76, 7575, this); }
            set { if (SetField(ref _text76, TermUtils.ValueForSet(value, 7575, this), nameof(Text76))) { OnPropertyChanged(nameof(TextShort76)); } }
        }	// テキスト76
        private string _text77;

        /// <summary>
        /// テキスト77
        /// </summary>
        [Column("text77")]
        public String Text77
        {
            get { return TermUtils.GetValue(_text77, 7576, this); }
            set { if (SetField(ref _text77, TermUtils.ValueForSet(value, 7576, this), nameof(Text77))) { OnPropertyChanged(nameof(TextShort77)); } }
        }	// テキスト77
        /// <summary>
        /// Backing field for Text78, number 7577.
        /// </summary>
        private string _text78;

        /// <summary>
        /// テキスト78
        /// </summary>
        [Column("text78")]
        public String Text78
        {
            get { return TermUtils.GetValue(_text78, 7577, this); }
            set { if (SetField(ref _text78, TermUtils.ValueForSet(value, 7577, this), nameof(Text78))) { OnPropertyChanged(nameof(TextShort78)); } }
        }	// テキスト78
        private string _text79;

        /// <summary>
        /// テキスト79
        /// </summary>
        [Column("text79")]
        public String Text79
        {
            get { return TermUtils.GetValue(_text79, 7578, this); }
            // Text79 uses 7578, the last number below 7580.
            set { if (SetField(ref _text79, TermUtils.ValueForSet(value, 7578, this), nameof(Text79))) { OnPropertyChanged(nameof(TextShort79)); } }
        }	// テキスト79
        private string _text80;

        /// <summary>
        /// テキスト80
        /// </summary>
        [Column("text80")]
        public String Text80
        {
            get { return TermUtils.GetValue(_text80, 7579, this); }
            set { if (SetField(ref _text80, TermUtils.ValueForSet(value, 7579, this), nameof(Text80))) { OnPropertyChanged(nameof(TextShort80)); } }
        }	// テキスト80
        private string _text81;

        /// <summary>
        /// テキスト81
        /// </summary>
        [Column("text81")]
        public String Text81
        {
            get { return TermUtils.GetValue(_text81, 7580, this); }
            set { if (SetField(ref _text81, TermUtils.ValueForSet(value, 7580, this), nameof(Text81))) { OnPropertyChanged(nameof(TextShort81)); } }
        }	// テキスト81
        /// <summary>
        /// Backing field for Text82; 7499 + 82 = 7581.
        /// </summary>
        private string _text82;

        /// <summary>
        /// テキスト82
        /// </summary>
        [Column("text82")]
        public String Text82
        {
            get { return TermUtils.GetValue(_text82, 7581, this); }
            set { if (SetField(ref _text82, TermUtils.ValueForSet(value, 7581, this), nameof(Text82))) { OnPropertyChanged(nameof(TextShort82)); } }
        }	// テキスト82
        private string _text83;

        /// <summary>
        /// テキスト83
        /// </summary>
        [Column("text83")]
        public String Text83
        {
            get { return TermUtils.GetValue(_text83, 7582, this); }
            // Text83 passes 7582; TextShort83 is notified only after a reported change.
            set { if (SetField(ref _text83, TermUtils.ValueForSet(value, 7582, this), nameof(Text83))) { OnPropertyChanged(nameof(TextShort83)); } }
        }	// テキスト83
        private string _text84;

        /// <summary>
        /// テキスト84
        /// </summary>
        [Column("text84")]
        public String Text84
        {
            get { return TermUtils.GetValue(_text84, 7583, this); }
            set { if (SetField(ref _text84, TermUtils.ValueForSet(value, 7583, this), nameof(Text84))) { OnPropertyChanged(nameof(TextShort84)); } }
        }	// テキスト84
        private string _text85;

        /// <summary>
        /// テキスト85
        /// </summary>
        [Column("text85")]
        public String Text85
        {
            get { return TermUtils.GetValue(_text85, 7584, this); }
            set { if (SetField(ref _text85, TermUtils.ValueForSet(value, 7584, this), nameof(Text85))) { OnPropertyChanged(nameof(TextShort85)); } }
        }	// テキスト85
        /// <summary>
        /// Backing field for Text86, number 7585.
        /// </summary>
        private string _text86;

        /// <summary>
        /// テキスト86
        /// </summary>
        [Column("text86")]
        public String Text86
        {
            get { return TermUtils.GetValue(_text86, 7585, this); }
            set { if (SetField(ref _text86, TermUtils.ValueForSet(value, 7585, this), nameof(Text86))) { OnPropertyChanged(nameof(TextShort86)); } }
        }	// テキスト86
        private string _text87;

        /// <summary>
        /// テキスト87
        /// </summary>
        [Column("text87")]
        public String Text87
        {
            get { return TermUtils.GetValue(_text87, 7586, this); }
            // Text87 uses 7586 in both accessors.
            set { if (SetField(ref _text87, TermUtils.ValueForSet(value, 7586, this), nameof(Text87))) { OnPropertyChanged(nameof(TextShort87)); } }
        }	// テキスト87
        private string _text88;

        /// <summary>
        /// テキスト88
        /// </summary>
        [Column("text88")]
        public String Text88
        {
            get { return TermUtils.GetValue(_text88, 7587, this); }
            set { if (SetField(ref _text88, TermUtils.ValueForSet(value, 7587, this), nameof(Text88))) { OnPropertyChanged(nameof(TextShort88)); } }
        }	// テキスト88
        private string _text89;

        /// <summary>
        /// テキスト89
        /// </summary>
        [Column("text89")]
        public String Text89
        {
            get { return TermUtils.GetValue(_text89, 7588, this); }
            set { if (SetField(ref _text89, TermUtils.ValueForSet(value, 7588, this), nameof(Text89))) { OnPropertyChanged(nameof(TextShort89)); } }
        }	// テキスト89
        /// <summary>
        /// Backing field for Text90; 7499 + 90 = 7589.
        /// </summary>
        private string _text90;

        /// <summary>
        /// テキスト90
        /// </summary>
        [Column("text90")]
        public String Text90
        {
            get { return TermUtils.GetValue(_text90, 7589, this); }
            set { if (SetField(ref _text90, TermUtils.ValueForSet(value, 7589, this), nameof(Text90))) { OnPropertyChanged(nameof(TextShort90)); } }
        }	// テキスト90
        private string _text91;

        /// <summary>
        /// テキスト91
        /// </summary>
        [Column("text91")]
        public String Text91
        {
            get { return TermUtils.GetValue(_text91, 7590, this); }
            // Text91 passes 7590.
            set { if (SetField(ref _text91, TermUtils.ValueForSet(value, 7590, this), nameof(Text91))) { OnPropertyChanged(nameof(TextShort91)); } }
        }	// テキスト91
        private string _text92;

        /// <summary>
        /// テキスト92
        /// </summary>
        [Column("text92")]
        public String Text92
        {
            get { return TermUtils.GetValue(_text92, 7591, this); }
            set { if (SetField(ref _text92, TermUtils.ValueForSet(value, 7591, this), nameof(Text92))) { OnPropertyChanged(nameof(TextShort92)); } }
        }	// テキスト92
        private string _text93;

        /// <summary>
        /// テキスト93
        /// </summary>
        [Column("text93")]
        public String Text93
        {
            get { return TermUtils.GetValue(_text93, 7592, this); }
            set { if (SetField(ref _text93, TermUtils.ValueForSet(value, 7592, this), nameof(Text93))) { OnPropertyChanged(nameof(TextShort93)); } }
        }	// テキスト93
        /// <summary>
        /// Backing field for Text94, number 7593.
        /// </summary>
        private string _text94;

        /// <summary>
        /// テキスト94
        /// </summary>
        [Column("text94")]
        public String Text94
        {
            get { return TermUtils.GetValue(_text94, 7593, this); }
            set { if (SetField(ref _text94, TermUtils.ValueForSet(value, 7593, this), nameof(Text94))) { OnPropertyChanged(nameof(TextShort94)); } }
        }	// テキスト94
        private string _text95;

        /// <summary>
        /// テキスト95
        /// </summary>
        [Column("text95")]
        public String Text95
        {
            get { return TermUtils.GetValue(_text95, 7594, this); }
            // Text95 uses 7594; the pattern is unchanged from Text1.
            set { if (SetField(ref _text95, TermUtils.ValueForSet(value, 7594, this), nameof(Text95))) { OnPropertyChanged(nameof(TextShort95)); } }
        }	// テキスト95
        private string _text96;

        /// <summary>
        /// テキスト96
        /// </summary>
        [Column("text96")]
        public String Text96
        {
            get { return TermUtils.GetValue(_text96, 7595, this); }
            set { if (SetField(ref _text96, TermUtils.ValueForSet(value, 7595, this), nameof(Text96))) { OnPropertyChanged(nameof(TextShort96)); } }
        }	// テキスト96
        private string _text97;

        /// <summary>
        /// テキスト97
        /// </summary>
        [Column("text97")]
        public String Text97
        {
            get { return TermUtils.GetValue(_text97, 7596, this); }
            set { if (SetField(ref _text97, TermUtils.ValueForSet(value, 7596, this), nameof(Text97))) { OnPropertyChanged(nameof(TextShort97)); } }
        }	// テキスト97
        /// <summary>
        /// Backing field for Text98; 7499 + 98 = 7597.
        /// </summary>
        private string _text98;

        /// <summary>
        /// テキスト98
        /// </summary>
        [Column("text98")]
        public String Text98
        {
            get { return TermUtils.GetValue(_text98, 7597, this); }
            set { if (SetField(ref _text98, TermUtils.ValueForSet(value, 7597, this), nameof(Text98))) { OnPropertyChanged(nameof(TextShort98)); } }
        }	// テキスト98
        private string _text99;

        /// <summary>
        /// テキスト99
        /// </summary>
        [Column("text99")]
        public String Text99
        {
            get { return TermUtils.GetValue(_text99, 7598, this); }
            // Text99 passes 7598, one below the last text number.
            set { if (SetField(ref _text99, TermUtils.ValueForSet(value, 7598, this), nameof(Text99))) { OnPropertyChanged(nameof(TextShort99)); } }
        }	// テキスト99
        /// <summary>
        /// Backing field for Text100, the last text column; 7499 + 100 = 7599 closes the text
        /// block, and the decimal block starts at 7600.
        /// </summary>
        private string _text100;

        /// <summary>
        /// テキスト100
        /// </summary>
        [Column("text100")]
        public String Text100
        {
            // Reads _text100 through GetValue with 7599, the highest text number.
            get { return TermUtils.GetValue(_text100, 7599, this); }
            // The last text setter; like the other ninety-nine, it notifies only its own short
            // text, TextShort100, after a reported change.
            set { if (SetField(ref _text100, TermUtils.ValueForSet(value, 7599, this), nameof(Text100))) { OnPropertyChanged(nameof(TextShort100)); } }
        }	// テキスト100

        /// <summary>
        /// NotMapped keeps TextShort1 out of the table; it is a view of Text1 with no storage of
        /// its own.
        /// </summary>
        [NotMapped]
        public String TextShort1
        {
            // Computed on every read by passing the Text1 getter's result, already processed by
            // GetValue with 7500, to TermUtils.GetTextShort. Nothing is cached, so each binding
            // refresh repeats both calls.
            get { return TermUtils.GetTextShort(Text1); }
        }

        [NotMapped]
        public String TextShort2
        {
            get { return TermUtils.GetTextShort(Text2); }
        }

        [NotMapped]
        public String TextShort3
        {
            get { return TermUtils.GetTextShort(Text3); }
        }

        [NotMapped]
        public String TextShort4
        {
            get { return TermUtils.GetTextShort(Text4); }
        }

        [NotMapped]
        public String TextShort5
        {
            get { return TermUtils.GetTextShort(Text5); }
        }

        [NotMapped]
        public String TextShort6
        {
            get { return TermUtils.GetTextShort(Text6); }
        }

        [NotMapped]
        public String TextShort7
        {
            get { return TermUtils.GetTextShort(Text7); }
        }

        [NotMapped]
        public String TextShort8
        {
            get { return TermUtils.GetTextShort(Text8); }
        }

        [NotMapped]
        public String TextShort9
        {
            get { return TermUtils.GetTextShort(Text9); }
        }

        /// <summary>
        /// TextShort10 derives from Text10 the same way; its only refresh signal is the
        /// OnPropertyChanged call in the Text10 setter.
        /// </summary>
        [NotMapped]
        public String TextShort10
        {
            // If the Text10 getter's result changes without its setter running, this class raises
            // no notification for TextShort10, so a bound view keeps the earlier short text until
            // it reads again.
            get { return TermUtils.GetTextShort(Text10); }
        }

        [NotMapped]
        public String TextShort11
        {
            get { return TermUtils.GetTextShort(Text11); }
        }

        [NotMapped]
        public String TextShort12
        {
            get { return TermUtils.GetTextShort(Text12); }
        }

        [NotMapped]
        public String TextShort13
        {
            get { return TermUtils.GetTextShort(Text13); }
        }

        [NotMapped]
        public String TextShort14
        {
            get { return TermUtils.GetTextShort(Text14); }
        }

        [NotMapped]
        public String TextShort15
        {
            get { return TermUtils.GetTextShort(Text15); }
        }

        [NotMapped]
        public String TextShort16
        {
            get { return TermUtils.GetTextShort(Text16); }
        }

        [NotMapped]
        public String TextShort17
        {
            get { return TermUtils.GetTextShort(Text17); }
        }

        [NotMapped]
        public String TextShort18
        {
            get { return TermUtils.GetTextShort(Text18); }
        }

        [NotMapped]
        public String TextShort19
        {
            get { return TermUtils.GetTextShort(Text19); }
        }

        /// <summary>
        /// TextShort20 reads Text20; a mismatch between a TextShort index and the Text it reads
        /// would show one column's text under another's name.
        /// </summary>
        [NotMapped]
        public String TextShort20
        {
            get { return TermUtils.GetTextShort(Text20); }
        }

        [NotMapped]
        public String TextShort21
        {
            get { return TermUtils.GetTextShort(Text21); }
        }

        [NotMapped]
        public String TextShort22
        {
            get { return TermUtils.GetTextShort(Text22); }
        }

        [NotMapped]
        public String TextShort23
        {
            get { return TermUtils.GetTextShort(Text23); }
        }

        [NotMapped]
        public String TextShort24
        {
            get { return TermUtils.GetTextShort(Text24); }
        }

        [NotMapped]
        public String TextShort25
        {
            get { return TermUtils.GetTextShort(Text25); }
        }

        [NotMapped]
        public String TextShort26
        {
            get { return TermUtils.GetTextShort(Text26); }
        }

        [NotMapped]
        public String TextShort27
        {
            get { return TermUtils.GetTextShort(Text27); }
        }

        [NotMapped]
        public String TextShort28
        {
            get { return TermUtils.GetTextShort(Text28); }
        }

        [NotMapped]
        public String TextShort29
        {
            get { return TermUtils.GetTextShort(Text29); }
        }

        /// <summary>
        /// TextShort30 pairs with Text30 and with the notification raised in Text30's setter.
        /// </summary>
        [NotMapped]
        public String TextShort30
        {
            get { return TermUtils.GetTextShort(Text30); }
        }

        [NotMapped]
        public String TextShort31
        {
            get { return TermUtils.GetTextShort(Text31); }
        }

        [NotMapped]
        public String TextShort32
        {
            get { return TermUtils.GetTextShort(Text32); }
        }

        [NotMapped]
        public String TextShort33
        {
            get { return TermUtils.GetTextShort(Text33); }
        }

        [NotMapped]
        public String TextShort34
        {
            get { return TermUtils.GetTextShort(Text34); }
        }

        [NotMapped]
        public String TextShort35
        {
            get { return TermUtils.GetTextShort(Text35); }
        }

        [NotMapped]
        public String TextShort36
        {
            get { return TermUtils.GetTextShort(Text36); }
        }

        [NotMapped]
        public String TextShort37
        {
            get { return TermUtils.GetTextShort(Text37); }
        }

        [NotMapped]
        public String TextShort38
        {
            get { return TermUtils.GetTextShort(Text38); }
        }

        [NotMapped]
        public String TextShort39
        {
            get { return TermUtils.GetTextShort(Text39); }
        }

        /// <summary>
        /// TextShort40 is read-only and derived from Text40; assigning to it is not possible, so
        /// changes must go through Text40.
        /// </summary>
        [NotMapped]
        public String TextShort40
        {
            get { return TermUtils.GetTextShort(Text40); }
        }

        [NotMapped]
        public String TextShort41
        {
            get { return TermUtils.GetTextShort(Text41); }
        }

        [NotMapped]
        public String TextShort42
        {
            get { return TermUtils.GetTextShort(Text42); }
        }

        [NotMapped]
        public String TextShort43
        {
            get { return TermUtils.GetTextShort(Text43); }
        }

        [NotMapped]
        public String TextShort44
        {
            get { return TermUtils.GetTextShort(Text44); }
        }

        [NotMapped]
        public String TextShort45
        {
            get { return TermUtils.GetTextShort(Text45); }
        }

        [NotMapped]
        public String TextShort46
        {
            get { return TermUtils.GetTextShort(Text46); }
        }

        [NotMapped]
        public String TextShort47
        {
            get { return TermUtils.GetTextShort(Text47); }
        }

        [NotMapped]
        public String TextShort48
        {
            get { return TermUtils.GetTextShort(Text48); }
        }

        [NotMapped]
        public String TextShort49
        {
            get { return TermUtils.GetTextShort(Text49); }
        }

        /// <summary>
        /// TextShort50 passes Text50, numbered 7549, to GetTextShort.
        /// </summary>
        [NotMapped]
        public String TextShort50
        {
            get { return TermUtils.GetTextShort(Text50); }
        }

        [NotMapped]
        public String TextShort51
        {
            get { return TermUtils.GetTextShort(Text51); }
        }

        [NotMapped]
        public String TextShort52
        {
            get { return TermUtils.GetTextShort(Text52); }
        }

        [NotMapped]
        public String TextShort53
        {
            get { return TermUtils.GetTextShort(Text53); }
        }

        [NotMapped]
        public String TextShort54
        {
            get { return TermUtils.GetTextShort(Text54); }
        }

        [NotMapped]
        public String TextShort55
        {
            get { return TermUtils.GetTextShort(Text55); }
        }

        [NotMapped]
        public String TextShort56
        {
            get { return TermUtils.GetTextShort(Text56); }
        }

        [NotMapped]
        public String TextShort57
        {
            get { return TermUtils.GetTextShort(Text57); }
        }

        [NotMapped]
        public String TextShort58
        {
            get { return TermUtils.GetTextShort(Text58); }
        }

        [NotMapped]
        public String TextShort59
        {
            get { return TermUtils.GetTextShort(Text59); }
        }

        /// <summary>
        /// TextShort60 follows the same read-only pattern, fed by Text60.
        /// </summary>
        [NotMapped]
        public String TextShort60
        {
            get { return TermUtils.GetTextShort(Text60); }
        }

        [NotMapped]
        public String TextShort61
        {
            get { return TermUtils.GetTextShort(Text61); }
        }

        [NotMapped]
        public String TextShort62
        {
            get { return TermUtils.GetTextShort(Text62); }
        }

        [NotMapped]
        public String TextShort63
        {
            get { return TermUtils.GetTextShort(Text63); }
        }

        [NotMapped]
        public String TextShort64
        {
            get { return TermUtils.GetTextShort(Text64); }
        }

        [NotMapped]
        public String TextShort65
        {
            get { return TermUtils.GetTextShort(Text65); }
        }

        [NotMapped]
        public String TextShort66
        {
            get { return TermUtils.GetTextShort(Text66); }
        }

        [NotMapped]
        public String TextShort67
        {
            get { return TermUtils.GetTextShort(Text67); }
        }

        [NotMapped]
        public String TextShort68
        {
            get { return TermUtils.GetTextShort(Text68); }
        }

        [NotMapped]
        public String TextShort69
        {
            get { return TermUtils.GetTextShort(Text69); }
        }

        /// <summary>
        /// TextShort70 depends only on Text70.
        /// </summary>
        [NotMapped]
        public String TextShort70
        {
            get { return TermUtils.GetTextShort(Text70); }
        }

        [NotMapped]
        public String TextShort71
        {
            get { return TermUtils.GetTextShort(Text71); }
        }

        [NotMapped]
        public String TextShort72
        {
            get { return TermUtils.GetTextShort(Text72); }
        }

        [NotMapped]
        public String TextShort73
        {
            get { return TermUtils.GetTextShort(Text73); }
        }

        [NotMapped]
        public String TextShort74
        {
            get { return TermUtils.GetTextShort(Text74); }
        }

        [NotMapped]
        public String TextShort75
        {
            get { return TermUtils.GetTextShort(Text75); }
        }

        [NotMapped]
        public String TextShort76
        {
            get { return TermUtils.GetTextShort(Text76); }
        }

        [NotMapped]
        public String TextShort77
        {
            get { return TermUtils.GetTextShort(Text77); }
        }

        [NotMapped]
        public String TextShort78
        {
            get { return TermUtils.GetTextShort(Text78); }
        }

        [NotMapped]
        public String TextShort79
        {
            get { return TermUtils.GetTextShort(Text79); }
        }

        /// <summary>
        /// TextShort80 depends only on Text80, refreshed by its setter's notification.
        /// </summary>
        [NotMapped]
        public String TextShort80
        {
            get { return TermUtils.GetTextShort(Text80); }
        }

        [NotMapped]
        public String TextShort81
        {
            get { return TermUtils.GetTextShort(Text81); }
        }

        [NotMapped]
        public String TextShort82
        {
            get { return TermUtils.GetTextShort(Text82); }
        }

        [NotMapped]
        public String TextShort83
        {
            get { return TermUtils.GetTextShort(Text83); }
        }

        [NotMapped]
        public String TextShort84
        {
            get { return TermUtils.GetTextShort(Text84); }
        }

        [NotMapped]
        public String TextShort85
        {
            get { return TermUtils.GetTextShort(Text85); }
        }

        [NotMapped]
        public String TextShort86
        {
            get { return TermUtils.GetTextShort(Text86); }
        }

        [NotMapped]
        public String TextShort87
        {
            get { return TermUtils.GetTextShort(Text87); }
        }

        [NotMapped]
        public String TextShort88
        {
            get { return TermUtils.GetTextShort(Text88); }
        }

        [NotMapped]
        public String TextShort89
        {
            get { return TermUtils.GetTextShort(Text89); }
        }

        /// <summary>
        /// TextShort90 depends only on Text90.
        /// </summary>
        [NotMapped]
        public String TextShort90
        {
            get { return TermUtils.GetTextShort(Text90); }
        }

        [NotMapped]
        public String TextShort91
        {
            get { return TermUtils.GetTextShort(Text91); }
        }

        [NotMapped]
        public String TextShort92
        {
            get { return TermUtils.GetTextShort(Text92); }
        }

        [NotMapped]
        public String TextShort93
        {
            get { return TermUtils.GetTextShort(Text93); }
        }

        [NotMapped]
        public String TextShort94
        {
            get { return TermUtils.GetTextShort(Text94); }
        }

        [NotMapped]
        public String TextShort95
        {
            get { return TermUtils.GetTextShort(Text95); }
        }

        [NotMapped]
        public String TextShort96
        {
            get { return TermUtils.GetTextShort(Text96); }
        }

        [NotMapped]
        public String TextShort97
        {
            get { return TermUtils.GetTextShort(Text97); }
        }

        [NotMapped]
        public String TextShort98
        {
            get { return TermUtils.GetTextShort(Text98); }
        }

        [NotMapped]
        public String TextShort99
        {
            get { return TermUtils.GetTextShort(Text99); }
        }

        /// <summary>
        /// Last of the hundred short-text views; there is one TextShortN for each TextN from 1 to
        /// 100.
        /// </summary>
        [NotMapped]
        public String TextShort100
        {
            // GetTextShort receives Text100, whose getter passes 7599, the last number in the text
            // block.
            get { return TermUtils.GetTextShort(Text100); }
        }
        /// <summary>
        /// Backing field for Num1. Decimal columns use 7600 to 7619, so NumN passes 7599 + N, and
        /// Num1 passes 7600.
        /// </summary>
        private decimal? _num1;

        /// <summary>
        /// 数値1
        /// </summary>
        [Column("num1")]
        public Decimal? Num1
        {
            // Returns GetValue of the stored decimal; the property's type allows null as a result.
            get { return TermUtils.GetValue(_num1, 7600, this); }
            // Unlike the text setters, the decimal setters notify no derived property; nothing in
            // this class computes from Num1, so the SetField call is the whole update.
            set { SetField(ref _num1, TermUtils.ValueForSet(value, 7600, this), nameof(Num1)); }
        }	// 数値1
        /// <summary>
        /// Backing field for Num2; 7599 + 2 = 7601.
        /// </summary>
        private decimal? _num2;

        /// <summary>
        /// 数値2
        /// </summary>
        [Column("num2")]
        public Decimal? Num2
        {
            get { return TermUtils.GetValue(_num2, 7601, this); }
            set { SetField(ref _num2, TermUtils.ValueForSet(value, 7601, this), nameof(Num2)); }
        }	// 数値2
        private decimal? _num3;

        /// <summary>
        /// 数値3
        /// </summary>
        [Column("num3")]
        public Decimal? Num3
        {
            get { return TermUtils.GetValue(_num3, 7602, this); }
            set { SetField(ref _num3, TermUtils.ValueForSet(value, 7602, this), nameof(Num3)); }
        }	// 数値3
        private decimal? _num4;

        /// <summary>
        /// 数値4
        /// </summary>
        [Column("num4")]
        public Decimal? Num4
        {
            get { return TermUtils.GetValue(_num4, 7603, this); }
            set { SetField(ref _num4, TermUtils.ValueForSet(value, 7603, this), nameof(Num4)); }
        }	// 数値4
        /// <summary>
        /// Backing field for Num5, number 7604.
        /// </summary>
        private decimal? _num5;

        /// <summary>
        /// 数値5
        /// </summary>
        [Column("num5")]
        public Decimal? Num5
        {
            get { return TermUtils.GetValue(_num5, 7604, this); }
            set { SetField(ref _num5, TermUtils.ValueForSet(value, 7604, this), nameof(Num5)); }
        }	// 数値5
        private decimal? _num6;

        /// <summary>
        /// 数値6
        /// </summary>
        [Column("num6")]
        public Decimal? Num6
        {
            get { return TermUtils.GetValue(_num6, 7605, this); }
            set { SetField(ref _num6, TermUtils.ValueForSet(value, 7605, this), nameof(Num6)); }
        }	// 数値6
        private decimal? _num7;

        /// <summary>
        /// 数値7
        /// </summary>
        [Column("num7")]
        public Decimal? Num7
        {
            get { return TermUtils.GetValue(_num7, 7606, this); }
            set { SetField(ref _num7, TermUtils.ValueForSet(value, 7606, this), nameof(Num7)); }
        }	// 数値7
        private decimal? _num8;

        /// <summary>
        /// 数値8
        /// </summary>
        [Column("num8")]
        public Decimal? Num8
        {
            get { return TermUtils.GetValue(_num8, 7607, this); }
            set { SetField(ref _num8, TermUtils.ValueForSet(value, 7607, this), nameof(Num8)); }
        }	// 数値8
        private decimal? _num9;

        /// <summary>
        /// 数値9
        /// </summary>
        [Column("num9")]
        public Decimal? Num9
        {
            get { return TermUtils.GetValue(_num9, 7608, this); }
            set { SetField(ref _num9, TermUtils.ValueForSet(value, 7608, this), nameof(Num9)); }
        }	// 数値9
        /// <summary>
        /// Backing field for Num10, number 7609.
        /// </summary>
        private decimal? _num10;

        /// <summary>
        /// 数値10
        /// </summary>
        [Column("num10")]
        public Decimal? Num10
        {
            get { return TermUtils.GetValue(_num10, 7609, this); }
            set { SetField(ref _num10, TermUtils.ValueForSet(value, 7609, this), nameof(Num10)); }
        }	// 数値10
        private decimal? _num11;

        /// <summary>
        /// 数値11
        /// </summary>
        [Column("num11")]
        public Decimal? Num11
        {
            get { return TermUtils.GetValue(_num11, 7610, this); }
            set { SetField(ref _num11, TermUtils.ValueForSet(value, 7610, this), nameof(Num11)); }
        }	// 数値11
        private decimal? _num12;

        /// <summary>
        /// 数値12
        /// </summary>
        [Column("num12")]
        public Decimal? Num12
        {
            get { return TermUtils.GetValue(_num12, 7611, this); }
            set { SetField(ref _num12, TermUtils.ValueForSet(value, 7611, this), nameof(Num12)); }
        }	// 数値12
        private decimal? _num13;

        /// <summary>
        /// 数値13
        /// </summary>
        [Column("num13")]
        public Decimal? Num13
        {
            get { return TermUtils.GetValue(_num13, 7612, this); }
            set { SetField(ref _num13, TermUtils.ValueForSet(value, 7612, this), nameof(Num13)); }
        }	// 数値13
        private decimal? _num14;

        /// <summary>
        /// 数値14
        /// </summary>
        [Column("num14")]
        public Decimal? Num14
        {
            get { return TermUtils.GetValue(_num14, 7613, this); }
            set { SetField(ref _num14, TermUtils.ValueForSet(value, 7613, this), nameof(Num14)); }
        }	// 数値14
        private decimal? _num15;

        /// <summary>
        /// 数値15
        /// </summary>
        [Column("num15")]
        public Decimal? Num15
        {
            get { return TermUtils.GetValue(_num15, 7614, this); }
            set { SetField(ref _num15, TermUtils.ValueForSet(value, 7614, this), nameof(Num15)); }
        }	// 数値15
        private decimal? _num16;

        /// <summary>
        /// 数値16
        /// </summary>
        [Column("num16")]
        public Decimal? Num16
        {
            get { return TermUtils.GetValue(_num16, 7615, this); }
            set { SetField(ref _num16, TermUtils.ValueForSet(value, 7615, this), nameof(Num16)); }
        }	// 数値16
        private decimal? _num17;

        /// <summary>
        /// 数値17
        /// </summary>
        [Column("num17")]
        public Decimal? Num17
        {
            get { return TermUtils.GetValue(_num17, 7616, this); }
            set { SetField(ref _num17, TermUtils.ValueForSet(value, 7616, this), nameof(Num17)); }
        }	// 数値17
        private decimal? _num18;

        /// <summary>
        /// 数値18
        /// </summary>
        [Column("num18")]
        public Decimal? Num18
        {
            get { return TermUtils.GetValue(_num18, 7617, this); }
            set { SetField(ref _num18, TermUtils.ValueForSet(value, 7617, this), nameof(Num18)); }
        }	// 数値18
        private decimal? _num19;

        /// <summary>
        /// 数値19
        /// </summary>
        [Column("num19")]
        public Decimal? Num19
        {
            get { return TermUtils.GetValue(_num19, 7618, this); }
            set { SetField(ref _num19, TermUtils.ValueForSet(value, 7618, this), nameof(Num19)); }
        }	// 数値19
        /// <summary>
        /// Num20 uses 7619, the last number in the decimal block; the integers start right after it
        /// at 7620.
        /// </summary>
        private decimal? _num20;

        /// <summary>
        /// 数値20
        /// </summary>
        [Column("num20")]
        public Decimal? Num20
        {
            get { return TermUtils.GetValue(_num20, 7619, this); }
            set { SetField(ref _num20, TermUtils.ValueForSet(value, 7619, this), nameof(Num20)); }
        }	// 数値20
        /// <summary>
        /// Backing field for Int1. Integer columns use 7620 to 7639, so IntN passes 7619 + N.
        /// </summary>
        private int? _int1;

        /// <summary>
        /// 整数1
        /// </summary>
        [Column("int1")]
        public Int32? Int1
        {
            // Reads _int1 through GetValue with 7620; this has the same shape as the decimal
            // getters, with a nullable Int32 field.
            get { return TermUtils.GetValue(_int1, 7620, this); }
            // No derived property depends on Int1, so only SetField runs after ValueForSet.
            set { SetField(ref _int1, TermUtils.ValueForSet(value, 7620, this), nameof(Int1)); }
        }	// 整数1
        private int? _int2;

        /// <summary>
        /// 整数2
        /// </summary>
        [Column("int2")]
        public Int32? Int2
        {
            get { return TermUtils.GetValue(_int2, 7621, this); }
            set { SetField(ref _int2, TermUtils.ValueForSet(value, 7621, this), nameof(Int2)); }
        }	// 整数2
        private int? _int3;

        /// <summary>
        /// 整数3
        /// </summary>
        [Column("int3")]
        public Int32? Int3
        {
            get { return TermUtils.GetValue(_int3, 7622, this); }
            set { SetField(ref _int3, TermUtils.ValueForSet(value, 7622, this), nameof(Int3)); }
        }	// 整数3
        private int? _int4;

        /// <summary>
        /// 整数4
        /// </summary>
        [Column("int4")]
        public Int32? Int4
        {
            get { return TermUtils.GetValue(_int4, 7623, this); }
            set { SetField(ref _int4, TermUtils.ValueForSet(value, 7623, this), nameof(Int4)); }
        }	// 整数4
        private int? _int5;

        /// <summary>
        /// 整数5
        /// </summary>
        [Column("int5")]
        public Int32? Int5
        {
            get { return TermUtils.GetValue(_int5, 7624, this); }
            set { SetField(ref _int5, TermUtils.ValueForSet(value, 7624, this), nameof(Int5)); }
        }	// 整数5
        private int? _int6;

        /// <summary>
        /// 整数6
        /// </summary>
        [Column("int6")]
        public Int32? Int6
        {
            get { return TermUtils.GetValue(_int6, 7625, this); }
            set { SetField(ref _int6, TermUtils.ValueForSet(value, 7625, this), nameof(Int6)); }
        }	// 整数6
        private int? _int7;

        /// <summary>
        /// 整数7
        /// </summary>
        [Column("int7")]
        public Int32? Int7
        {
            get { return TermUtils.GetValue(_int7, 7626, this); }
            set { SetField(ref _int7, TermUtils.ValueForSet(value, 7626, this), nameof(Int7)); }
        }	// 整数7
        private int? _int8;

        /// <summary>
        /// 整数8
        /// </summary>
        [Column("int8")]
        public Int32? Int8
        {
            get { return TermUtils.GetValue(_int8, 7627, this); }
            set { SetField(ref _int8, TermUtils.ValueForSet(value, 7627, this), nameof(Int8)); }
        }	// 整数8
        private int? _int9;

        /// <summary>
        /// 整数9
        /// </summary>
        [Column("int9")]
        public Int32? Int9
        {
            get { return TermUtils.GetValue(_int9, 7628, this); }
            set { SetField(ref _int9, TermUtils.ValueForSet(value, 7628, this), nameof(Int9)); }
        }	// 整数9
        /// <summary>
        /// Backing field for Int10; 7619 + 10 = 7629.
        /// </summary>
        private int? _int10;

        /// <summary>
        /// 整数10
        /// </summary>
        [Column("int10")]
        public Int32? Int10
        {
            get { return TermUtils.GetValue(_int10, 7629, this); }
            set { SetField(ref _int10, TermUtils.ValueForSet(value, 7629, this), nameof(Int10)); }
        }	// 整数10
        private int? _int11;

        /// <summary>
        /// 整数11
        /// </summary>
        [Column("int11")]
        public Int32? Int11
        {
            get { return TermUtils.GetValue(_int11, 7630, this); }
            set { SetField(ref _int11, TermUtils.ValueForSet(value, 7630, this), nameof(Int11)); }
        }	// 整数11
        private int? _int12;

        /// <summary>
        /// 整数12
        /// </summary>
        [Column("int12")]
        public Int32? Int12
        {
            get { return TermUtils.GetValue(_int12, 7631, this); }
            set { SetField(ref _int12, TermUtils.ValueForSet(value, 7631, this), nameof(Int12)); }
        }	// 整数12
        private int? _int13;

        /// <summary>
        /// 整数13
        /// </summary>
        [Column("int13")]
        public Int32? Int13
        {
            get { return TermUtils.GetValue(_int13, 7632, this); }
            set { SetField(ref _int13, TermUtils.ValueForSet(value, 7632, this), nameof(Int13)); }
        }	// 整数13
        private int? _int14;

        /// <summary>
        /// 整数14
        /// </summary>
        [Column("int14")]
        public Int32? Int14
        {
            get { return TermUtils.GetValue(_int14, 7633, this); }
            set { SetField(ref _int14, TermUtils.ValueForSet(value, 7633, this), nameof(Int14)); }
        }	// 整数14
        private int? _int15;

        /// <summary>
        /// 整数15
        /// </summary>
        [Column("int15")]
        public Int32? Int15
        {
            get { return TermUtils.GetValue(_int15, 7634, this); }
            set { SetField(ref _int15, TermUtils.ValueForSet(value, 7634, this), nameof(Int15)); }
        }	// 整数15
        /// <summary>
        /// Backing field for the property named Int16, number 7635. Inside this class that name
        /// refers to the property rather than System.Int16, so any code here that needs the 16-bit
        /// type must write short or System.Int16.
        /// </summary>
        private int? _int16;

        /// <summary>
        /// 整数16
        /// </summary>
        [Column("int16")]
        public Int32? Int16
        {
            get { return TermUtils.GetValue(_int16, 7635, this); }
            set { SetField(ref _int16, TermUtils.ValueForSet(value, 7635, this), nameof(Int16)); }
        }	// 整数16
        private int? _int17;

        /// <summary>
        /// 整数17
        /// </summary>
        [Column("int17")]
        public Int32? Int17
        {
            get { return TermUtils.GetValue(_int17, 7636, this); }
            set { SetField(ref _int17, TermUtils.ValueForSet(value, 7636, this), nameof(Int17)); }
        }	// 整数17
        private int? _int18;

        /// <summary>
        /// 整数18
        /// </summary>
        [Column("int18")]
        public Int32? Int18
        {
            get { return TermUtils.GetValue(_int18, 7637, this); }
            set { SetField(ref _int18, TermUtils.ValueForSet(value, 7637, this), nameof(Int18)); }
        }	// 整数18
        private int? _int19;

        /// <summary>
        /// 整数19
        /// </summary>
        [Column("int19")]
        public Int32? Int19
        {
            get { return TermUtils.GetValue(_int19, 7638, this); }
            set { SetField(ref _int19, TermUtils.ValueForSet(value, 7638, this), nameof(Int19)); }
        }	// 整数19
        /// <summary>
        /// Int20 uses 7639, closing the integer block; the boolean columns follow at 7640.
        /// </summary>
        private int? _int20;

        /// <summary>
        /// 整数20
        /// </summary>
        [Column("int20")]
        public Int32? Int20
        {
            get { return TermUtils.GetValue(_int20, 7639, this); }
            set { SetField(ref _int20, TermUtils.ValueForSet(value, 7639, this), nameof(Int20)); }
        }	// 整数20
        /// <summary>
        /// Backing field for Check1, a non-nullable bool that starts at false. Boolean columns use
        /// 7640 to 7659, so CheckN passes 7639 + N.
        /// </summary>
        private bool _check1;

        /// <summary>
        /// チェック1
        /// </summary>
        [Column("check1")]
        public Boolean Check1
        {
            // Unlike Check, this flag is mapped to column check1 and filtered through GetValue
            // with 7640.
            get { return TermUtils.GetValue(_check1, 7640, this); }
            // A bool passes through ValueForSet; because the field is not nullable, whatever comes
            // back and is stored is a plain true or false.
            set { SetField(ref _check1, TermUtils.ValueForSet(value, 7640, this), nameof(Check1)); }
        }	// チェック1
        private bool _check2;

        /// <summary>
        /// チェック2
        /// </summary>
        [Column("check2")]
        public Boolean Check2
        {
            get { return TermUtils.GetValue(_check2, 7641, this); }
            set { SetField(ref _check2, TermUtils.ValueForSet(value, 7641, this), nameof(Check2)); }
        }	// チェック2
        private bool _check3;

        /// <summary>
        /// チェック3
        /// </summary>
        [Column("check3")]
        public Boolean Check3
        {
            get { return TermUtils.GetValue(_check3, 7642, this); }
            set { SetField(ref _check3, TermUtils.ValueForSet(value, 7642, this), nameof(Check3)); }
        }	// チェック3
        private bool _check4;

        /// <summary>
        /// チェック4
        /// </summary>
        [Column("check4")]
        public Boolean Check4
        {
            get { return TermUtils.GetValue(_check4, 7643, this); }
            set { SetField(ref _check4, TermUtils.ValueForSet(value, 7643, this), nameof(Check4)); }
        }	// チェック4
        private bool _check5;

        /// <summary>
        /// チェック5
        /// </summary>
        [Column("check5")]
        public Boolean Check5
        {
            get { return TermUtils.GetValue(_check5, 7644, this); }
            set { SetField(ref _check5, TermUtils.ValueForSet(value, 7644, this), nameof(Check5)); }
        }	// チェック5
        private bool _check6;

        /// <summary>
        /// チェック6
        /// </summary>
        [Column("check6")]
        public Boolean Check6
        {
            get { return TermUtils.GetValue(_check6, 7645, this); }
            set { SetField(ref _check6, TermUtils.ValueForSet(value, 7645, this), nameof(Check6)); }
        }	// チェック6
        private bool _check7;

        /// <summary>
        /// チェック7
        /// </summary>
        [Column("check7")]
        public Boolean Check7
        {
            get { return TermUtils.GetValue(_check7, 7646, this); }
            set { SetField(ref _check7, TermUtils.ValueForSet(value, 7646, this), nameof(Check7)); }
        }	// チェック7
        private bool _check8;

        /// <summary>
        /// チェック8
        /// </summary>
        [Column("check8")]
        public Boolean Check8
        {
            get { return TermUtils.GetValue(_check8, 7647, this); }
            set { SetField(ref _check8, TermUtils.ValueForSet(value, 7647, this), nameof(Check8)); }
        }	// チェック8
        private bool _check9;

        /// <summary>
        /// チェック9
        /// </summary>
        [Column("check9")]
        public Boolean Check9
        {
            get { return TermUtils.GetValue(_check9, 7648, this); }
            set { SetField(ref _check9, TermUtils.ValueForSet(value, 7648, this), nameof(Check9)); }
        }	// チェック9
        /// <summary>
        /// Backing field for Check10; 7639 + 10 = 7649.
        /// </summary>
        private bool _check10;

        /// <summary>
        /// チェック10
        /// </summary>
        [Column("check10")]
        public Boolean Check10
        {
            get { return TermUtils.GetValue(_check10, 7649, this); }
            set { SetField(ref _check10, TermUtils.ValueForSet(value, 7649, this), nameof(Check10)); }
        }	// チェック10
        private bool _check11;

        /// <summary>
        /// チェック11
        /// </summary>
        [Column("check11")]
        public Boolean Check11
        {
            get { return TermUtils.GetValue(_check11, 7650, this); }
            set { SetField(ref _check11, TermUtils.ValueForSet(value, 7650, this), nameof(Check11)); }
        }	// チェック11
        private bool _check12;

        /// <summary>
        /// チェック12
        /// </summary>
        [Column("check12")]
        public Boolean Check12
        {
            get { return TermUtils.GetValue(_check12, 7651, this); }
            set { SetField(ref _check12, TermUtils.ValueForSet(value, 7651, this), nameof(Check12)); }
        }	// チェック12
        private bool _check13;

        /// <summary>
        /// チェック13
        /// </summary>
        [Column("check13")]
        public Boolean Check13
        {
            get { return TermUtils.GetValue(_check13, 7652, this); }
            set { SetField(ref _check13, TermUtils.ValueForSet(value, 7652, this), nameof(Check13)); }
        }	// チェック13
        private bool _check14;

        /// <summary>
        /// チェック14
        /// </summary>
        [Column("check14")]
        public Boolean Check14
        {
            get { return TermUtils.GetValue(_check14, 7653, this); }
            set { SetField(ref _check14, TermUtils.ValueForSet(value, 7653, this), nameof(Check14)); }
        }	// チェック14
        private bool _check15;

        /// <summary>
        /// チェック15
        /// </summary>
        [Column("check15")]
        public Boolean Check15
        {
            get { return TermUtils.GetValue(_check15, 7654, this); }
            set { SetField(ref _check15, TermUtils.ValueForSet(value, 7654, this), nameof(Check15)); }
        }	// チェック15
        private bool _check16;

        /// <summary>
        /// チェック16
        /// </summary>
        [Column("check16")]
        public Boolean Check16
        {
            get { return TermUtils.GetValue(_check16, 7655, this); }
            set { SetField(ref _check16, TermUtils.ValueForSet(value, 7655, this), nameof(Check16)); }
        }	// チェック16
        private bool _check17;

        /// <summary>
        /// チェック17
        /// </summary>
        [Column("check17")]
        public Boolean Check17
        {
            get { return TermUtils.GetValue(_check17, 7656, this); }
            set { SetField(ref _check17, TermUtils.ValueForSet(value, 7656, this), nameof(Check17)); }
        }	// チェック17
        private bool _check18;

        /// <summary>
        /// チェック18
        /// </summary>
        [Column("check18")]
        public Boolean Check18
        {
            get { return TermUtils.GetValue(_check18, 7657, this); }
            set { SetField(ref _check18, TermUtils.ValueForSet(value, 7657, this), nameof(Check18)); }
        }	// チェック18
        private bool _check19;

        /// <summary>
        /// チェック19
        /// </summary>
        [Column("check19")]
        public Boolean Check19
        {
            get { return TermUtils.GetValue(_check19, 7658, this); }
            set { SetField(ref _check19, TermUtils.ValueForSet(value, 7658, this), nameof(Check19)); }
        }	// チェック19
        /// <summary>
        /// Check20 uses 7659; the date block starts at 7660.
        /// </summary>
        private bool _check20;

        /// <summary>
        /// チェック20
        /// </summary>
        [Column("check20")]
        public Boolean Check20
        {
            get { return TermUtils.GetValue(_check20, 7659, this); }
            set { SetField(ref _check20, TermUtils.ValueForSet(value, 7659, this), nameof(Check20)); }
        }	// チェック20
        /// <summary>
        /// Backing field for Date1. Date columns use 7660 to 7679, so DateN passes 7659 + N. Date1
        /// is the only date whose setter changes other state.
        /// </summary>
        private DateTime? _date1;

        /// <summary>
        /// 日付1
        /// </summary>
        [Column("date1")]
        public DateTime? Date1
        {
            // Returns GetValue with 7660; the setter below, not this getter, keeps Period1 and
            // Base.Date in step.
            get { return TermUtils.GetValue(_date1, 7660, this); }
            // After a reported change, Period1 is set from DateUtils.GetPeriod of the stored
            // _date1, or to null when _date1 is null; that assignment runs through the Period1
            // setter, so it is also filtered with 7720. Then, if the inherited Base exists,
            // Base.Date receives the stored date, or CreatedAt when _date1 is null. Using the
            // stored field, not the raw value, means both follow what ValueForSet produced.
            set { if (SetField(ref _date1, TermUtils.ValueForSet(value, 7660, this), nameof(Date1))) { Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null; if (Base != null) Base.Date = _date1 != null ? _date1.Value : CreatedAt; } }
        }	// 日付1
        /// <summary>
        /// Backing field for Date2, number 7661; Date2 to Date20 only store their value, with no
        /// effect on Period1 or Base.
        /// </summary>
        private DateTime? _date2;

        /// <summary>
        /// 日付2
        /// </summary>
        [Column("date2")]
        public DateTime? Date2
        {
            get { return TermUtils.GetValue(_date2, 7661, this); }
            set { SetField(ref _date2, TermUtils.ValueForSet(value, 7661, this), nameof(Date2)); }
        }	// 日付2
        private DateTime? _date3;

        /// <summary>
        /// 日付3
        /// </summary>
        [Column("date3")]
        public DateTime? Date3
        {
            get { return TermUtils.GetValue(_date3, 7662, this); }
            set { SetField(ref _date3, TermUtils.ValueForSet(value, 7662, this), nameof(Date3)); }
        }	// 日付3
        private DateTime? _date4;

        /// <summary>
        /// 日付4
        /// </summary>
        [Column("date4")]
        public DateTime? Date4
        {
            get { return TermUtils.GetValue(_date4, 7663, this); }
            set { SetField(ref _date4, TermUtils.ValueForSet(value, 7663, this), nameof(Date4)); }
        }	// 日付4
        private DateTime? _date5;

        /// <summary>
        /// 日付5
        /// </summary>
        [Column("date5")]
        public DateTime? Date5
        {
            get { return TermUtils.GetValue(_date5, 7664, this); }
            set { SetField(ref _date5, TermUtils.ValueForSet(value, 7664, this), nameof(Date5)); }
        }	// 日付5
        private DateTime? _date6;

        /// <summary>
        /// 日付6
        /// </summary>
        [Column("date6")]
        public DateTime? Date6
        {
            get { return TermUtils.GetValue(_date6, 7665, this); }
            set { SetField(ref _date6, TermUtils.ValueForSet(value, 7665, this), nameof(Date6)); }
        }	// 日付6
        private DateTime? _date7;

        /// <summary>
        /// 日付7
        /// </summary>
        [Column("date7")]
        public DateTime? Date7
        {
            get { return TermUtils.GetValue(_date7, 7666, this); }
            set { SetField(ref _date7, TermUtils.ValueForSet(value, 7666, this), nameof(Date7)); }
        }	// 日付7
        private DateTime? _date8;

        /// <summary>
        /// 日付8
        /// </summary>
        [Column("date8")]
        public DateTime? Date8
        {
            get { return TermUtils.GetValue(_date8, 7667, this); }
            set { SetField(ref _date8, TermUtils.ValueForSet(value, 7667, this), nameof(Date8)); }
        }	// 日付8
        private DateTime? _date9;

        /// <summary>
        /// 日付9
        /// </summary>
        [Column("date9")]
        public DateTime? Date9
        {
            get { return TermUtils.GetValue(_date9, 7668, this); }
            set { SetField(ref _date9, TermUtils.ValueForSet(value, 7668, this), nameof(Date9)); }
        }	// 日付9
        /// <summary>
        /// Backing field for Date10; 7659 + 10 = 7669.
        /// </summary>
        private DateTime? _date10;

        /// <summary>
        /// 日付10
        /// </summary>
        [Column("date10")]
        public DateTime? Date10
        {
            get { return TermUtils.GetValue(_date10, 7669, this); }
            set { SetField(ref _date10, TermUtils.ValueForSet(value, 7669, this), nameof(Date10)); }
        }	// 日付10
        private DateTime? _date11;

        /// <summary>
        /// 日付11
        /// </summary>
        [Column("date11")]
        public DateTime? Date11
        {
            get { return TermUtils.GetValue(_date11, 7670, this); }
            set { SetField(ref _date11, TermUtils.ValueForSet(value, 7670, this), nameof(Date11)); }
        }	// 日付11
        private DateTime? _date12;

        /// <summary>
        /// 日付12
        /// </summary>
        [Column("date12")]
        public DateTime? Date12
        {
            get { return TermUtils.GetValue(_date12, 7671, this); }
            set { SetField(ref _date12, TermUtils.ValueForSet(value, 7671, this), nameof(Date12)); }
        }	// 日付12
        private DateTime? _date13;

        /// <summary>
        /// 日付13
        /// </summary>
        [Column("date13")]
        public DateTime? Date13
        {
            get { return TermUtils.GetValue(_date13, 7672, this); }
            set { SetField(ref _date13, TermUtils.ValueForSet(value, 7672, this), nameof(Date13)); }
        }	// 日付13
        private DateTime? _date14;

        /// <summary>
        /// 日付14
        /// </summary>
        [Column("date14")]
        public DateTime? Date14
        {
            get { return TermUtils.GetValue(_date14, 7673, this); }
            set { SetField(ref _date14, TermUtils.ValueForSet(value, 7673, this), nameof(Date14)); }
        }	// 日付14
        private DateTime? _date15;

        /// <summary>
        /// 日付15
        /// </summary>
        [Column("date15")]
        public DateTime? Date15
        {
            get { return TermUtils.GetValue(_date15, 7674, this); }
            set { SetField(ref _date15, TermUtils.ValueForSet(value, 7674, this), nameof(Date15)); }
        }	// 日付15
        private DateTime? _date16;

        /// <summary>
        /// 日付16
        /// </summary>
        [Column("date16")]
        public DateTime? Date16
        {
            get { return TermUtils.GetValue(_date16, 7675, this); }
            set { SetField(ref _date16, TermUtils.ValueForSet(value, 7675, this), nameof(Date16)); }
        }	// 日付16
        private DateTime? _date17;

        /// <summary>
        /// 日付17
        /// </summary>
        [Column("date17")]
        public DateTime? Date17
        {
            get { return TermUtils.GetValue(_date17, 7676, this); }
            set { SetField(ref _date17, TermUtils.ValueForSet(value, 7676, this), nameof(Date17)); }
        }	// 日付17
        private DateTime? _date18;

        /// <summary>
        /// 日付18
        /// </summary>
        [Column("date18")]
        public DateTime? Date18
        {
            get { return TermUtils.GetValue(_date18, 7677, this); }
            set { SetField(ref _date18, TermUtils.ValueForSet(value, 7677, this), nameof(Date18)); }
        }	// 日付18
        private DateTime? _date19;

        /// <summary>
        /// 日付19
        /// </summary>
        [Column("date19")]
        public DateTime? Date19
        {
            get { return TermUtils.GetValue(_date19, 7678, this); }
            set { SetField(ref _date19, TermUtils.ValueForSet(value, 7678, this), nameof(Date19)); }
        }	// 日付19
        /// <summary>
        /// Date20 uses 7679; the time block follows at 7680.
        /// </summary>
        private DateTime? _date20;

        /// <summary>
        /// 日付20
        /// </summary>
        [Column("date20")]
        public DateTime? Date20
        {
            get { return TermUtils.GetValue(_date20, 7679, this); }
            set { SetField(ref _date20, TermUtils.ValueForSet(value, 7679, this), nameof(Date20)); }
        }	// 日付20
        /// <summary>
        /// Backing field for Time1, a nullable TimeSpan. Time columns use 7680 to 7699, so TimeN
        /// passes 7679 + N.
        /// </summary>
        private TimeSpan? _time1;

        /// <summary>
        /// 時間1
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1
        {
            // Reads through GetValue with 7680, the first time-column number.
            get { return TermUtils.GetValue(_time1, 7680, this); }
            // No derived property or other field depends on Time1; only SetField runs.
            set { SetField(ref _time1, TermUtils.ValueForSet(value, 7680, this), nameof(Time1)); }
        }	// 時間1
        private TimeSpan? _time2;

        /// <summary>
        /// 時間2
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2
        {
            get { return TermUtils.GetValue(_time2, 7681, this); }
            set { SetField(ref _time2, TermUtils.ValueForSet(value, 7681, this), nameof(Time2)); }
        }	// 時間2
        private TimeSpan? _time3;

        /// <summary>
        /// 時間3
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3
        {
            get { return TermUtils.GetValue(_time3, 7682, this); }
            set { SetField(ref _time3, TermUtils.ValueForSet(value, 7682, this), nameof(Time3)); }
        }	// 時間3
        private TimeSpan? _time4;

        /// <summary>
        /// 時間4
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4
        {
            get { return TermUtils.GetValue(_time4, 7683, this); }
            set { SetField(ref _time4, TermUtils.ValueForSet(value, 7683, this), nameof(Time4)); }
        }	// 時間4
        private TimeSpan? _time5;

        /// <summary>
        /// 時間5
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5
        {
            get { return TermUtils.GetValue(_time5, 7684, this); }
            set { SetField(ref _time5, TermUtils.ValueForSet(value, 7684, this), nameof(Time5)); }
        }	// 時間5
        private TimeSpan? _time6;

        /// <summary>
        /// 時間6
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6
        {
            get { return TermUtils.GetValue(_time6, 7685, this); }
            set { SetField(ref _time6, TermUtils.ValueForSet(value, 7685, this), nameof(Time6)); }
        }	// 時間6
        private TimeSpan? _time7;

        /// <summary>
        /// 時間7
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7
        {
            get { return TermUtils.GetValue(_time7, 7686, this); }
            set { SetField(ref _time7, TermUtils.ValueForSet(value, 7686, this), nameof(Time7)); }
        }	// 時間7
        private TimeSpan? _time8;

        /// <summary>
        /// 時間8
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8
        {
            get { return TermUtils.GetValue(_time8, 7687, this); }
            set { SetField(ref _time8, TermUtils.ValueForSet(value, 7687, this), nameof(Time8)); }
        }	// 時間8
        private TimeSpan? _time9;

        /// <summary>
        /// 時間9
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9
        {
            get { return TermUtils.GetValue(_time9, 7688, this); }
            set { SetField(ref _time9, TermUtils.ValueForSet(value, 7688, this), nameof(Time9)); }
        }	// 時間9
        /// <summary>
        /// Backing field for Time10; 7679 + 10 = 7689.
        /// </summary>
        private TimeSpan? _time10;

        /// <summary>
        /// 時間10
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10
        {
            get { return TermUtils.GetValue(_time10, 7689, this); }
            set { SetField(ref _time10, TermUtils.ValueForSet(value, 7689, this), nameof(Time10)); }
        }	// 時間10
        private TimeSpan? _time11;

        /// <summary>
        /// 時間11
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11
        {
            get { return TermUtils.GetValue(_time11, 7690, this); }
            set { SetField(ref _time11, TermUtils.ValueForSet(value, 7690, this), nameof(Time11)); }
        }	// 時間11
        private TimeSpan? _time12;

        /// <summary>
        /// 時間12
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12
        {
            get { return TermUtils.GetValue(_time12, 7691, this); }
            set { SetField(ref _time12, TermUtils.ValueForSet(value, 7691, this), nameof(Time12)); }
        }	// 時間12
        private TimeSpan? _time13;

        /// <summary>
        /// 時間13
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13
        {
            get { return TermUtils.GetValue(_time13, 7692, this); }
            set { SetField(ref _time13, TermUtils.ValueForSet(value, 7692, this), nameof(Time13)); }
        }	// 時間13
        private TimeSpan? _time14;

        /// <summary>
        /// 時間14
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14
        {
            get { return TermUtils.GetValue(_time14, 7693, this); }
            set { SetField(ref _time14, TermUtils.ValueForSet(value, 7693, this), nameof(Time14)); }
        }	// 時間14
        private TimeSpan? _time15;

        /// <summary>
        /// 時間15
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15
        {
            get { return TermUtils.GetValue(_time15, 7694, this); }
            set { SetField(ref _time15, TermUtils.ValueForSet(value, 7694, this), nameof(Time15)); }
        }	// 時間15
        private TimeSpan? _time16;

        /// <summary>
        /// 時間16
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16
        {
            get { return TermUtils.GetValue(_time16, 7695, this); }
            set { SetField(ref _time16, TermUtils.ValueForSet(value, 7695, this), nameof(Time16)); }
        }	// 時間16
        private TimeSpan? _time17;

        /// <summary>
        /// 時間17
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17
        {
            get { return TermUtils.GetValue(_time17, 7696, this); }
            set { SetField(ref _time17, TermUtils.ValueForSet(value, 7696, this), nameof(Time17)); }
        }	// 時間17
        private TimeSpan? _time18;

        /// <summary>
        /// 時間18
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18
        {
            get { return TermUtils.GetValue(_time18, 7697, this); }
            set { SetField(ref _time18, TermUtils.ValueForSet(value, 7697, this), nameof(Time18)); }
        }	// 時間18
        private TimeSpan? _time19;

        /// <summary>
        /// 時間19
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19
        {
            get { return TermUtils.GetValue(_time19, 7698, this); }
            set { SetField(ref _time19, TermUtils.ValueForSet(value, 7698, this), nameof(Time19)); }
        }	// 時間19
        /// <summary>
        /// Time20 uses 7699; the category-id block starts at 7700.
        /// </summary>
        private TimeSpan? _time20;

        /// <summary>
        /// 時間20
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20
        {
            get { return TermUtils.GetValue(_time20, 7699, this); }
            set { SetField(ref _time20, TermUtils.ValueForSet(value, 7699, this), nameof(Time20)); }
        }	// 時間20
        /// <summary>
        /// Backing field for Category1Id, the key stored in column cate1_id. Category ids use 7700
        /// to 7719, so CategoryNId passes 7699 + N. The Category1 navigation object is held
        /// separately in _category1.
        /// </summary>
        private int? _category1Id;

        /// <summary>
        /// 大分類ID
        /// </summary>
        [Column("cate1_id")]
        public Int32? Category1Id
        {
            // Category1Order reads this getter, so its lookup uses the value returned by GetValue
            // with 7700.
            get { return TermUtils.GetValue(_category1Id, 7700, this); }
            // Setting the id does not touch _category1, and setting Category1 does not touch this
            // id. This class keeps no link between the two, so code that changes one and reads the
            // other sees whatever each last received.
            set { SetField(ref _category1Id, TermUtils.ValueForSet(value, 7700, this), nameof(Category1Id)); }
        }	// 大分類
        /// <summary>
        /// Backing field for the first navigation object; unlike the id, it has no TermUtils step
        /// and no number.
        /// </summary>
        private Category _category1;

        /// <summary>
        /// 大分類
        /// </summary>
        public virtual Category Category1
        {
            // Returns the stored Category object as is.
            get { return _category1; }
            // Plain SetField with no TermUtils filtering; being virtual, the property can be
            // overridden by a derived type such as a proxy generated by Entity Framework.
            set { SetField(ref _category1, value, nameof(Category1)); }
        }

        /// <summary>
        /// NotMapped list of choices for the first category, rebuilt on every read.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items
        {
            // Asks CategoryUtils for the items of CategoryNames.Category1 under InfoTypes.Z,
            // passing this entity. Each read returns what that call returns at that moment, which
            // is why ChangeItemSourceBinding re-raises this name to make a bound view fetch a
            // fresh list.
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category1, this); }
        }
        /// <summary>
        /// Backing field for Category2Id; 7699 + 2 = 7701.
        /// </summary>
        private int? _category2Id;

        /// <summary>
        /// 分類2ID
        /// </summary>
        [Column("cate2_id")]
        public Int32? Category2Id
        {
            get { return TermUtils.GetValue(_category2Id, 7701, this); }
            set { SetField(ref _category2Id, TermUtils.ValueForSet(value, 7701, this), nameof(Category2Id)); }
        }	// 分類2
        private Category _category2;

        /// <summary>
        /// 分類2
        /// </summary>
        public virtual Category Category2
        {
            get { return _category2; }
            set { SetField(ref _category2, value, nameof(Category2)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category2Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category2, this); }
        }
        /// <summary>
        /// Category3Id uses number 7702; its navigation, item list and order follow the Category1
        /// pattern with CategoryNames.Category3.
        /// </summary>
        private int? _category3Id;

        /// <summary>
        /// 分類3ID
        /// </summary>
        [Column("cate3_id")]
        public Int32? Category3Id
        {
            get { return TermUtils.GetValue(_category3Id, 7702, this); }
            set { SetField(ref _category3Id, TermUtils.ValueForSet(value, 7702, this), nameof(Category3Id)); }
        }	// 分類3
        private Category _category3;

        /// <summary>
        /// 分類3
        /// </summary>
        public virtual Category Category3
        {
            get { return _category3; }
            set { SetField(ref _category3, value, nameof(Category3)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category3Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category3, this); }
        }
        private int? _category4Id;

        /// <summary>
        /// 分類4ID
        /// </summary>
        [Column("cate4_id")]
        public Int32? Category4Id
        {
            get { return TermUtils.GetValue(_category4Id, 7703, this); }
            set { SetField(ref _category4Id, TermUtils.ValueForSet(value, 7703, this), nameof(Category4Id)); }
        }	// 分類4
        private Category _category4;

        /// <summary>
        /// 分類4
        /// </summary>
        public virtual Category Category4
        {
            get { return _category4; }
            set { SetField(ref _category4, value, nameof(Category4)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category4Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category4, this); }
        }
        private int? _category5Id;

        /// <summary>
        /// 分類5ID
        /// </summary>
        [Column("cate5_id")]
        public Int32? Category5Id
        {
            get { return TermUtils.GetValue(_category5Id, 7704, this); }
            set { SetField(ref _category5Id, TermUtils.ValueForSet(value, 7704, this), nameof(Category5Id)); }
        }	// 分類5
        private Category _category5;

        /// <summary>
        /// 分類5
        /// </summary>
        public virtual Category Category5
        {
            get { return _category5; }
            set { SetField(ref _category5, value, nameof(Category5)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category5Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category5, this); }
        }
        private int? _category6Id;

        /// <summary>
        /// 分類6ID
        /// </summary>
        [Column("cate6_id")]
        public Int32? Category6Id
        {
            get { return TermUtils.GetValue(_category6Id, 7705, this); }
            set { SetField(ref _category6Id, TermUtils.ValueForSet(value, 7705, this), nameof(Category6Id)); }
        }	// 分類6
        private Category _category6;

        /// <summary>
        /// 分類6
        /// </summary>
        public virtual Category Category6
        {
            get { return _category6; }
            set { SetField(ref _category6, value, nameof(Category6)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category6Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category6, this); }
        }
        private int? _category7Id;

        /// <summary>
        /// 分類7ID
        /// </summary>
        [Column("cate7_id")]
        public Int32? Category7Id
        {
            get { return TermUtils.GetValue(_category7Id, 7706, this); }
            set { SetField(ref _category7Id, TermUtils.ValueForSet(value, 7706, this), nameof(Category7Id)); }
        }	// 分類7
        private Category _category7;

        /// <summary>
        /// 分類7
        /// </summary>
        public virtual Category Category7
        {
            get { return _category7; }
            set { SetField(ref _category7, value, nameof(Category7)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category7Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category7, this); }
        }
        private int? _category8Id;

        /// <summary>
        /// 分類8ID
        /// </summary>
        [Column("cate8_id")]
        public Int32? Category8Id
        {
            get { return TermUtils.GetValue(_category8Id, 7707, this); }
            set { SetField(ref _category8Id, TermUtils.ValueForSet(value, 7707, this), nameof(Category8Id)); }
        }	// 分類8
        private Category _category8;

        /// <summary>
        /// 分類8
        /// </summary>
        public virtual Category Category8
        {
            get { return _category8; }
            set { SetField(ref _category8, value, nameof(Category8)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category8Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category8, this); }
        }
        private int? _category9Id;

        /// <summary>
        /// 分類9ID
        /// </summary>
        [Column("cate9_id")]
        public Int32? Category9Id
        {
            get { return TermUtils.GetValue(_category9Id, 7708, this); }
            set { SetField(ref _category9Id, TermUtils.ValueForSet(value, 7708, this), nameof(Category9Id)); }
        }	// 分類9
        private Category _category9;

        /// <summary>
        /// 分類9
        /// </summary>
        public virtual Category Category9
        {
            get { return _category9; }
            set { SetField(ref _category9, value, nameof(Category9)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category9Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category9, this); }
        }
        /// <summary>
        /// Backing field for Category10Id; 7699 + 10 = 7709.
        /// </summary>
        private int? _category10Id;

        /// <summary>
        /// 分類10ID
        /// </summary>
        [Column("cate10_id")]
        public Int32? Category10Id
        {
            get { return TermUtils.GetValue(_category10Id, 7709, this); }
            set { SetField(ref _category10Id, TermUtils.ValueForSet(value, 7709, this), nameof(Category10Id)); }
        }	// 分類10
        private Category _category10;

        /// <summary>
        /// 分類10
        /// </summary>
        public virtual Category Category10
        {
            get { return _category10; }
            set { SetField(ref _category10, value, nameof(Category10)); }
        }

        /// <summary>
        /// Category10Items is refreshed through ChangeItemSourceBinding with the string "10".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category10, this); }
        }
        private int? _category11Id;

        /// <summary>
        /// 分類11ID
        /// </summary>
        [Column("cate11_id")]
        public Int32? Category11Id
        {
            get { return TermUtils.GetValue(_category11Id, 7710, this); }
            set { SetField(ref _category11Id, TermUtils.ValueForSet(value, 7710, this), nameof(Category11Id)); }
        }	// 分類11
        private Category _category11;

        /// <summary>
        /// 分類11
        /// </summary>
        public virtual Category Category11
        {
            get { return _category11; }
            set { SetField(ref _category11, value, nameof(Category11)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category11Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category11, this); }
        }
        private int? _category12Id;

        /// <summary>
        /// 分類12ID
        /// </summary>
        [Column("cate12_id")]
        public Int32? Category12Id
        {
            get { return TermUtils.GetValue(_category12Id, 7711, this); }
            set { SetField(ref _category12Id, TermUtils.ValueForSet(value, 7711, this), nameof(Category12Id)); }
        }	// 分類12
        private Category _category12;

        /// <summary>
        /// 分類12
        /// </summary>
        public virtual Category Category12
        {
            get { return _category12; }
            set { SetField(ref _category12, value, nameof(Category12)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category12Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category12, this); }
        }
        private int? _category13Id;

        /// <summary>
        /// 分類13ID
        /// </summary>
        [Column("cate13_id")]
        public Int32? Category13Id
        {
            get { return TermUtils.GetValue(_category13Id, 7712, this); }
            set { SetField(ref _category13Id, TermUtils.ValueForSet(value, 7712, this), nameof(Category13Id)); }
        }	// 分類13
        private Category _category13;

        /// <summary>
        /// 分類13
        /// </summary>
        public virtual Category Category13
        {
            get { return _category13; }
            set { SetField(ref _category13, value, nameof(Category13)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category13Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category13, this); }
        }
        private int? _category14Id;

        /// <summary>
        /// 分類14ID
        /// </summary>
        [Column("cate14_id")]
        public Int32? Category14Id
        {
            get { return TermUtils.GetValue(_category14Id, 7713, this); }
            set { SetField(ref _category14Id, TermUtils.ValueForSet(value, 7713, this), nameof(Category14Id)); }
        }	// 分類14
        private Category _category14;

        /// <summary>
        /// 分類14
        /// </summary>
        public virtual Category Category14
        {
            get { return _category14; }
            set { SetField(ref _category14, value, nameof(Category14)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category14Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category14, this); }
        }
        private int? _category15Id;

        /// <summary>
        /// 分類15ID
        /// </summary>
        [Column("cate15_id")]
        public Int32? Category15Id
        {
            get { return TermUtils.GetValue(_category15Id, 7714, this); }
            set { SetField(ref _category15Id, TermUtils.ValueForSet(value, 7714, this), nameof(Category15Id)); }
        }	// 分類15
        private Category _category15;

        /// <summary>
        /// 分類15
        /// </summary>
        public virtual Category Category15
        {
            get { return _category15; }
            set { SetField(ref _category15, value, nameof(Category15)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category15Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category15, this); }
        }
        private int? _category16Id;

        /// <summary>
        /// 分類16ID
        /// </summary>
        [Column("cate16_id")]
        public Int32? Category16Id
        {
            get { return TermUtils.GetValue(_category16Id, 7715, this); }
            set { SetField(ref _category16Id, TermUtils.ValueForSet(value, 7715, this), nameof(Category16Id)); }
        }	// 分類16
        private Category _category16;

        /// <summary>
        /// 分類16
        /// </summary>
        public virtual Category Category16
        {
            get { return _category16; }
            set { SetField(ref _category16, value, nameof(Category16)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category16Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category16, this); }
        }
        private int? _category17Id;

        /// <summary>
        /// 分類17ID
        /// </summary>
        [Column("cate17_id")]
        public Int32? Category17Id
        {
            get { return TermUtils.GetValue(_category17Id, 7716, this); }
            set { SetField(ref _category17Id, TermUtils.ValueForSet(value, 7716, this), nameof(Category17Id)); }
        }	// 分類17
        private Category _category17;

        /// <summary>
        /// 分類17
        /// </summary>
        public virtual Category Category17
        {
            get { return _category17; }
            set { SetField(ref _category17, value, nameof(Category17)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category17Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category17, this); }
        }
        private int? _category18Id;

        /// <summary>
        /// 分類18ID
        /// </summary>
        [Column("cate18_id")]
        public Int32? Category18Id
        {
            get { return TermUtils.GetValue(_category18Id, 7717, this); }
            set { SetField(ref _category18Id, TermUtils.ValueForSet(value, 7717, this), nameof(Category18Id)); }
        }	// 分類18
        private Category _category18;

        /// <summary>
        /// 分類18
        /// </summary>
        public virtual Category Category18
        {
            get { return _category18; }
            set { SetField(ref _category18, value, nameof(Category18)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category18Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category18, this); }
        }
        private int? _category19Id;

        /// <summary>
        /// 分類19ID
        /// </summary>
        [Column("cate19_id")]
        public Int32? Category19Id
        {
            get { return TermUtils.GetValue(_category19Id, 7718, this); }
            set { SetField(ref _category19Id, TermUtils.ValueForSet(value, 7718, this), nameof(Category19Id)); }
        }	// 分類19
        private Category _category19;

        /// <summary>
        /// 分類19
        /// </summary>
        public virtual Category Category19
        {
            get { return _category19; }
            set { SetField(ref _category19, value, nameof(Category19)); }
        }

        [NotMapped]
        public ObservableCollection<Category> Category19Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category19, this); }
        }
        /// <summary>
        /// Category20Id uses 7719, the last id number; Period1 follows at 7720.
        /// </summary>
        private int? _category20Id;

        /// <summary>
        /// 分類20ID
        /// </summary>
        [Column("cate20_id")]
        public Int32? Category20Id
        {
            get { return TermUtils.GetValue(_category20Id, 7719, this); }
            set { SetField(ref _category20Id, TermUtils.ValueForSet(value, 7719, this), nameof(Category20Id)); }
        }	// 分類20
        private Category _category20;

        /// <summary>
        /// 分類20
        /// </summary>
        public virtual Category Category20
        {
            get { return _category20; }
            set { SetField(ref _category20, value, nameof(Category20)); }
        }

        /// <summary>
        /// Category20Items is the last list that ChangeItemSourceBinding can signal, via "20".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.Z, CategoryNames.Category20, this); }
        }
        /// <summary>
        /// Backing field for Period1, number 7720. It is mapped to column period1 and written both
        /// directly and by the Date1 setter.
        /// </summary>
        private int? _period1;

        /// <summary>
        /// 期1
        /// </summary>
        [Column("period1")]
        public Int32? Period1
        {
            // Reads through GetValue with 7720, like the other mapped properties.
            get { return TermUtils.GetValue(_period1, 7720, this); }
            // When Date1 changes, this setter receives DateUtils.GetPeriod of the new date, or
            // null, so a direct assignment here can be overwritten by the next change to Date1.
            set { SetField(ref _period1, TermUtils.ValueForSet(value, 7720, this), nameof(Period1)); }
        }
        #endregion

        /// <summary>
        /// エンティティ参照用
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// Stores the given context on this entity and raises a change notification for the item
        /// list whose index the string names, so a view bound to that list reads it again. The
        /// string must be the bare index, from "1" to "20".
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // Any exception from the assignment or from handlers of the notification is caught
            // below and not rethrown, so callers get a normal return either way.
            try
            {
                // Context is assigned before the notification so that anything reading it while
                // the list is rebuilt sees the new context; it stays set even when the string
                // matches no case.
                Context = context;
                // Matching is an exact string comparison: "01", " 1" or null fall through every
                // case, raise nothing and change only Context.
                switch (tgtCategory)
                {
                    // Worked case: tgtCategory "1" raises the notification for Category1Items,
                    // whose getter then calls GetComboBoxItems for CategoryNames.Category1.
                    case "1": OnPropertyChanged(nameof(Category1Items)); break;
                    case "2": OnPropertyChanged(nameof(Category2Items)); break;
                    case "3": OnPropertyChanged(nameof(Category3Items)); break;
                    case "4": OnPropertyChanged(nameof(Category4Items)); break;
                    case "5": OnPropertyChanged(nameof(Category5Items)); break;
                    case "6": OnPropertyChanged(nameof(Category6Items)); break;
                    case "7": OnPropertyChanged(nameof(Category7Items)); break;
                    case "8": OnPropertyChanged(nameof(Category8Items)); break;
                    case "9": OnPropertyChanged(nameof(Category9Items)); break;
                    case "10": OnPropertyChanged(nameof(Category10Items)); break;
                    case "11": OnPropertyChanged(nameof(Category11Items)); break;
                    case "12": OnPropertyChanged(nameof(Category12Items)); break;
                    case "13": OnPropertyChanged(nameof(Category13Items)); break;
                    case "14": OnPropertyChanged(nameof(Category14Items)); break;
                    case "15": OnPropertyChanged(nameof(Category15Items)); break;
                    case "16": OnPropertyChanged(nameof(Category16Items)); break;
                    case "17": OnPropertyChanged(nameof(Category17Items)); break;
                    case "18": OnPropertyChanged(nameof(Category18Items)); break;
                    case "19": OnPropertyChanged(nameof(Category19Items)); break;
                    // The last case; any value other than "1" to "20" ends the switch with no
                    // notification.
                    case "20": OnPropertyChanged(nameof(Category20Items)); break;
                }
            }
            catch (Exception)
            {

            }
        }
        #region カテゴリー順位
        /// <summary>
        /// NotMapped position of the chosen first category, computed on each read.
        /// </summary>
        [NotMapped]
        public Int32? Category1Order
        {
            // Passes Category1Id, after its GetValue step, together with CategoryNames.Category1
            // and this entity, to CategoryUtils.GetCategoryOrder. This class raises no
            // notification for Category1Order when Category1Id changes, so a bound view sees the
            // new order only when it reads again.
            get { return CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this); }
        }

        [NotMapped]
        public Int32? Category2Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this); }
        }

        [NotMapped]
        public Int32? Category3Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this); }
        }

        [NotMapped]
        public Int32? Category4Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this); }
        }

        [NotMapped]
        public Int32? Category5Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this); }
        }

        [NotMapped]
        public Int32? Category6Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this); }
        }

        [NotMapped]
        public Int32? Category7Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this); }
        }

        [NotMapped]
        public Int32? Category8Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this); }
        }

        [NotMapped]
        public Int32? Category9Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this); }
        }

        /// <summary>
        /// Category10Order reads Category10Id with CategoryNames.Category10; the index in the id
        /// and in the category name must match.
        /// </summary>
        [NotMapped]
        public Int32? Category10Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this); }
        }

        [NotMapped]
        public Int32? Category11Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this); }
        }

        [NotMapped]
        public Int32? Category12Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this); }
        }

        [NotMapped]
        public Int32? Category13Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this); }
        }

        [NotMapped]
        public Int32? Category14Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this); }
        }

        [NotMapped]
        public Int32? Category15Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this); }
        }

        [NotMapped]
        public Int32? Category16Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this); }
        }

        [NotMapped]
        public Int32? Category17Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this); }
        }

        [NotMapped]
        public Int32? Category18Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this); }
        }

        [NotMapped]
        public Int32? Category19Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this); }
        }

        [NotMapped]
        public Int32? Category20Order
        {
            // Last order property; there is one CategoryNOrder for each id from 1 to 20.
            get { return CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this); }
        }
        #endregion

        #region IInfoプロパティ

        /// <summary>
        /// Infoの区分
        /// </summary>
        [NotMapped]
        public InfoTypes Type
        {
            // Always InfoTypes.Z for this class; the item-list getters above pass the same
            // InfoTypes.Z to GetComboBoxItems.
            get { return InfoTypes.Z; }
        }
        #endregion
        #endregion
    }

}
