/*
 * Keeps one record of kind K as a bindable object with a fixed grid of typed columns: 100 text, 20
 * decimal, 20 integer, 20 flag, 20 date-time, 20 time-span and 20 category-id values, plus Id and
 * Period1. Every column-attributed value except Id passes through TermUtils in both directions.
 * Reads go through GetValue and writes through ValueForSet, each keyed by a number from one
 * contiguous run, 3000 to 3220, before SetField stores the result. Unmapped companions are
 * computed on each read and have no setters: TextShortN from TextN, and CategoryNItems and
 * CategoryNOrder from CategoryUtils, which receive InfoTypes.K and the instance itself. Setting
 * Date1 also recomputes Period1 and, when Base is present, Base.Date. ChangeItemSourceBinding
 * stores a Context and then tells bindings to re-read one category item list.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using System;
using System.Collections.ObjectModel;
using Prisarix.Core.Utils;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// InfoK derives from InfoBase and implements InfoInterface and ISystemProperty. Several
    /// members used below are not declared in this class: SetField, OnPropertyChanged, Base and
    /// CreatedAt. Their behaviour comes from the base type or helper code and affects every
    /// property here, including what SetField's bool result means. The kind value InfoTypes.K
    /// appears in two places: as the fixed Type at the end and as the first argument of every
    /// CategoryNItems call. Retargeting the class to another kind means changing both.
    /// </summary>
    public class InfoK : InfoBase, InfoInterface, ISystemProperty
    {
        #region 追加プロパティ - Additional Property
        /// <summary>
        /// チェック
        /// </summary>
        [NotMapped]
        public bool Check { get { return _check; } set { this.SetField(ref _check, value); } }
        /// <summary>
        /// Backing store for Check, which carries [NotMapped] and so lives only in memory for the
        /// life of the instance. Unlike the mapped Check1 to Check20 below, it goes straight to
        /// SetField, with no TermUtils pass on read or write and no key number. It starts false
        /// explicitly. Its setter adds no extra notification of its own, and no other property in
        /// this class reads it.
        /// </summary>
        bool _check = false;
        #endregion

        #region 自動生成プロパティ - Entity Propertity
        /// <summary>
        /// Id
        /// </summary>
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// テキスト1
        /// </summary>
        [Column("text1")]
        public string? Text1 { get { return TermUtils.GetValue(_text1, 3000, this); } set { if (this.SetField(ref _text1, TermUtils.ValueForSet(value, 3000, this))) OnPropertyChanged("TextShort1"); } }
        /// <summary>
        /// Every TextN follows this shape. The getter hands the backing field, a number and the
        /// instance to TermUtils.GetValue. The setter passes the incoming value through
        /// TermUtils.ValueForSet before SetField stores it. A notification for the matching
        /// TextShortN is raised only when SetField returns true. That companion is computed from
        /// TextN and has no setter of its own to announce a change. For Text1 the number is 3000
        /// and the extra name is TextShort1.
        /// </summary>
        string? _text1;
        /// <summary>
        /// テキスト2
        /// </summary>
        [Column("text2")]
        public string? Text2 { get { return TermUtils.GetValue(_text2, 3001, this); } set { if (this.SetField(ref _text2, TermUtils.ValueForSet(value, 3001, this))) OnPropertyChanged("TextShort2"); } }
        /// <summary>
        /// The number grows by one per index: TextN passes 2999 + N, so Text2 uses 3001 and Text100
        /// uses 3099. When adding or copying one of these properties, both that number and the
        /// TextShort name in the setter must be edited by hand. Neither is derived from the
        /// property name, so a copied line that keeps the old values compiles and runs under the
        /// wrong key and notification name.
        /// </summary>
        string? _text2;
        /// <summary>
        /// テキスト3
        /// </summary>
        [Column("text3")]
        public string? Text3 { get { return TermUtils.GetValue(_text3, 3002, this); } set { if (this.SetField(ref _text3, TermUtils.ValueForSet(value, 3002, this))) OnPropertyChanged("TextShort3"); } }
        /// <summary>
        /// TextShort3 further down reads Text3 through its getter, not _text3. Its short form is
        /// therefore built from whatever GetValue returns for 3002, not from the raw stored field.
        /// It is re-announced to bindings only when a write to Text3 makes SetField return true.
        /// </summary>
        string? _text3;
        /// <summary>
        /// テキスト4
        /// </summary>
        [Column("text4")]
        public string? Text4 { get { return TermUtils.GetValue(_text4, 3003, this); } set { if (this.SetField(ref _text4, TermUtils.ValueForSet(value, 3003, this))) OnPropertyChanged("TextShort4"); } }
        /// <summary>
        /// Nothing in this class guarantees that reading Text4 returns exactly what was just
        /// assigned. The write stores ValueForSet's result for 3003, and the read returns
        /// GetValue's result for the same key. Code that checks a value after assignment should
        /// read the property back rather than compare against its own argument.
        /// </summary>
        string? _text4;
        /// <summary>
        /// テキスト5
        /// </summary>
        [Column("text5")]
        public string? Text5 { get { return TermUtils.GetValue(_text5, 3004, this); } set { if (this.SetField(ref _text5, TermUtils.ValueForSet(value, 3004, this))) OnPropertyChanged("TextShort5"); } }
        /// <summary>
        /// The field starts null and its type admits null. On a fresh instance that was never
        /// assigned, Text5 therefore yields GetValue(null, 3004, this). What that call returns for
        /// null is decided in TermUtils, not here.
        /// </summary>
        string? _text5;
        /// <summary>
        /// テキスト6
        /// </summary>
        [Column("text6")]
        public string? Text6 { get { return TermUtils.GetValue(_text6, 3005, this); } set { if (this.SetField(ref _text6, TermUtils.ValueForSet(value, 3005, this))) OnPropertyChanged("TextShort6"); } }
        /// <summary>
        /// Text6 is stored in column text6 through [Column]. Its companion TextShort6 is
        /// [NotMapped], so only the full value is persisted, and the short form is recomputed from
        /// Text6 on every read rather than loaded.
        /// </summary>
        string? _text6;
        /// <summary>
        /// テキスト7
        /// </summary>
        [Column("text7")]
        public string? Text7 { get { return TermUtils.GetValue(_text7, 3006, this); } set { if (this.SetField(ref _text7, TermUtils.ValueForSet(value, 3006, this))) OnPropertyChanged("TextShort7"); } }
        /// <summary>
        /// The name passed to OnPropertyChanged is a plain string literal, not nameof(TextShort7).
        /// Renaming TextShort7 without editing this string would leave bindings to the new name
        /// without refresh notices, and nothing would fail at compile time.
        /// </summary>
        string? _text7;
        /// <summary>
        /// テキスト8
        /// </summary>
        [Column("text8")]
        public string? Text8 { get { return TermUtils.GetValue(_text8, 3007, this); } set { if (this.SetField(ref _text8, TermUtils.ValueForSet(value, 3007, this))) OnPropertyChanged("TextShort8"); } }
        /// <summary>
        /// Each TextN is tied to exactly one TextShortN with the same N. Writing Text8 announces
        /// TextShort8 and no other short text, and it leaves the other 99 text fields untouched.
        /// </summary>
        string? _text8;
        /// <summary>
        /// テキスト9
        /// </summary>
        [Column("text9")]
        public string? Text9 { get { return TermUtils.GetValue(_text9, 3008, this); } set { if (this.SetField(ref _text9, TermUtils.ValueForSet(value, 3008, this))) OnPropertyChanged("TextShort9"); } }
        /// <summary>
        /// Nothing caches GetValue's result in this class. Every read of Text9 calls it again, and
        /// so does every read of TextShort9, because that companion reads through this getter
        /// before calling GetTextShort.
        /// </summary>
        string? _text9;
        /// <summary>
        /// テキスト10
        /// </summary>
        [Column("text10")]
        public string? Text10 { get { return TermUtils.GetValue(_text10, 3009, this); } set { if (this.SetField(ref _text10, TermUtils.ValueForSet(value, 3009, this))) OnPropertyChanged("TextShort10"); } }
        /// <summary>
        /// Text10 uses 3009, not 3010, because the text keys are offset by one from their index.
        /// The later runs restart at round numbers: Num1 uses 3100. Counting from the property
        /// index alone, without that offset, lands on the neighbouring property's key.
        /// </summary>
        string? _text10;
        /// <summary>
        /// テキスト11
        /// </summary>
        [Column("text11")]
        public string? Text11 { get { return TermUtils.GetValue(_text11, 3010, this); } set { if (this.SetField(ref _text11, TermUtils.ValueForSet(value, 3010, this))) OnPropertyChanged("TextShort11"); } }
        /// <summary>
        /// In the setter, the TextShort11 notification is raised after SetField has run. A handler
        /// that reacts by reading TextShort11 therefore goes through Text11's getter and sees the
        /// newly stored text, not the previous one.
        /// </summary>
        string? _text11;
        /// <summary>
        /// テキスト12
        /// </summary>
        [Column("text12")]
        public string? Text12 { get { return TermUtils.GetValue(_text12, 3011, this); } set { if (this.SetField(ref _text12, TermUtils.ValueForSet(value, 3011, this))) OnPropertyChanged("TextShort12"); } }
        /// <summary>
        /// ValueForSet runs before SetField, so SetField receives the value transformed under 3011,
        /// not the caller's raw string. Any decision it makes about returning true, and thus about
        /// notifying TextShort12, is based on that transformed value.
        /// </summary>
        string? _text12;
        /// <summary>
        /// テキスト13
        /// </summary>
        [Column("text13")]
        public string? Text13 { get { return TermUtils.GetValue(_text13, 3012, this); } set { if (this.SetField(ref _text13, TermUtils.ValueForSet(value, 3012, this))) OnPropertyChanged("TextShort13"); } }
        /// <summary>
        /// The getter and setter of Text13 both use key 3012. Any change to one number has to be
        /// mirrored in the other. Otherwise a value would be prepared under one key on the way in
        /// and read under another on the way out.
        /// </summary>
        string? _text13;
        /// <summary>
        /// テキスト14
        /// </summary>
        [Column("text14")]
        public string? Text14 { get { return TermUtils.GetValue(_text14, 3013, this); } set { if (this.SetField(ref _text14, TermUtils.ValueForSet(value, 3013, this))) OnPropertyChanged("TextShort14"); } }
        string? _text14;
        /// <summary>
        /// テキスト15
        /// </summary>
        [Column("text15")]
        public string? Text15 { get { return TermUtils.GetValue(_text15, 3014, this); } set { if (this.SetField(ref _text15, TermUtils.ValueForSet(value, 3014, this))) OnPropertyChanged("TextShort15"); } }
        /// <summary>
        /// Worked trace for Text15. Assigning "abc" calls ValueForSet("abc", 3014, this), giving
        /// some value v, then SetField(ref _text15, v). If that returns true, TextShort15 is
        /// announced. A later read returns GetValue(v, 3014, this), and TextShort15 returns
        /// GetTextShort of that same read.
        /// </summary>
        string? _text15;
        /// <summary>
        /// テキスト16
        /// </summary>
        [Column("text16")]
        public string? Text16 { get { return TermUtils.GetValue(_text16, 3015, this); } set { if (this.SetField(ref _text16, TermUtils.ValueForSet(value, 3015, this))) OnPropertyChanged("TextShort16"); } }
        string? _text16;
        /// <summary>
        /// テキスト17
        /// </summary>
        [Column("text17")]
        public string? Text17 { get { return TermUtils.GetValue(_text17, 3016, this); } set { if (this.SetField(ref _text17, TermUtils.ValueForSet(value, 3016, this))) OnPropertyChanged("TextShort17"); } }
        string? _text17;
        /// <summary>
        /// テキスト18
        /// </summary>
        [Column("text18")]
        public string? Text18 { get { return TermUtils.GetValue(_text18, 3017, this); } set { if (this.SetField(ref _text18, TermUtils.ValueForSet(value, 3017, this))) OnPropertyChanged("TextShort18"); } }
        string? _text18;
        /// <summary>
        /// テキスト19
        /// </summary>
        [Column("text19")]
        public string? Text19 { get { return TermUtils.GetValue(_text19, 3018, this); } set { if (this.SetField(ref _text19, TermUtils.ValueForSet(value, 3018, this))) OnPropertyChanged("TextShort19"); } }
        string? _text19;
        /// <summary>
        /// テキスト20
        /// </summary>
        [Column("text20")]
        public string? Text20 { get { return TermUtils.GetValue(_text20, 3019, this); } set { if (this.SetField(ref _text20, TermUtils.ValueForSet(value, 3019, this))) OnPropertyChanged("TextShort20"); } }
        /// <summary>
        /// Text20 passes 3019. Every text key stays within 3000 to 3099, so no text property shares
        /// a number with the numeric, flag, date, time or category runs that follow.
        /// </summary>
        string? _text20;
        /// <summary>
        /// テキスト21
        /// </summary>
        [Column("text21")]
        public string? Text21 { get { return TermUtils.GetValue(_text21, 3020, this); } set { if (this.SetField(ref _text21, TermUtils.ValueForSet(value, 3020, this))) OnPropertyChanged("TextShort21"); } }
        string? _text21;
        /// <summary>
        /// テキスト22
        /// </summary>
        [Column("text22")]
        public string? Text22 { get { return TermUtils.GetValue(_text22, 3021, this); } set { if (this.SetField(ref _text22, TermUtils.ValueForSet(value, 3021, this))) OnPropertyChanged("TextShort22"); } }
        /// <summary>
        /// The property never assigns _text22 itself. The field is handed to SetField by ref, so
        /// the only write to it within this class happens inside SetField, after ValueForSet has
        /// produced the value under 3021.
        /// </summary>
        string? _text22;
        /// <summary>
        /// テキスト23
        /// </summary>
        [Column("text23")]
        public string? Text23 { get { return TermUtils.GetValue(_text23, 3022, this); } set { if (this.SetField(ref _text23, TermUtils.ValueForSet(value, 3022, this))) OnPropertyChanged("TextShort23"); } }
        string? _text23;
        /// <summary>
        /// テキスト24
        /// </summary>
        [Column("text24")]
        public string? Text24 { get { return TermUtils.GetValue(_text24, 3023, this); } set { if (this.SetField(ref _text24, TermUtils.ValueForSet(value, 3023, this))) OnPropertyChanged("TextShort24"); } }
        string? _text24;
        /// <summary>
        /// テキスト25
        /// </summary>
        [Column("text25")]
        public string? Text25 { get { return TermUtils.GetValue(_text25, 3024, this); } set { if (this.SetField(ref _text25, TermUtils.ValueForSet(value, 3024, this))) OnPropertyChanged("TextShort25"); } }
        /// <summary>
        /// Reading TextShort25 costs two calls: GetValue for 3024 through Text25's getter, then
        /// GetTextShort on the result. A list bound to many short texts repeats this for every row
        /// and column it displays.
        /// </summary>
        string? _text25;
        /// <summary>
        /// テキスト26
        /// </summary>
        [Column("text26")]
        public string? Text26 { get { return TermUtils.GetValue(_text26, 3025, this); } set { if (this.SetField(ref _text26, TermUtils.ValueForSet(value, 3025, this))) OnPropertyChanged("TextShort26"); } }
        string? _text26;
        /// <summary>
        /// テキスト27
        /// </summary>
        [Column("text27")]
        public string? Text27 { get { return TermUtils.GetValue(_text27, 3026, this); } set { if (this.SetField(ref _text27, TermUtils.ValueForSet(value, 3026, this))) OnPropertyChanged("TextShort27"); } }
        string? _text27;
        /// <summary>
        /// テキスト28
        /// </summary>
        [Column("text28")]
        public string? Text28 { get { return TermUtils.GetValue(_text28, 3027, this); } set { if (this.SetField(ref _text28, TermUtils.ValueForSet(value, 3027, this))) OnPropertyChanged("TextShort28"); } }
        string? _text28;
        /// <summary>
        /// テキスト29
        /// </summary>
        [Column("text29")]
        public string? Text29 { get { return TermUtils.GetValue(_text29, 3028, this); } set { if (this.SetField(ref _text29, TermUtils.ValueForSet(value, 3028, this))) OnPropertyChanged("TextShort29"); } }
        string? _text29;
        /// <summary>
        /// テキスト30
        /// </summary>
        [Column("text30")]
        public string? Text30 { get { return TermUtils.GetValue(_text30, 3029, this); } set { if (this.SetField(ref _text30, TermUtils.ValueForSet(value, 3029, this))) OnPropertyChanged("TextShort30"); } }
        string? _text30;
        /// <summary>
        /// テキスト31
        /// </summary>
        [Column("text31")]
        public string? Text31 { get { return TermUtils.GetValue(_text31, 3030, this); } set { if (this.SetField(ref _text31, TermUtils.ValueForSet(value, 3030, this))) OnPropertyChanged("TextShort31"); } }
        string? _text31;
        /// <summary>
        /// テキスト32
        /// </summary>
        [Column("text32")]
        public string? Text32 { get { return TermUtils.GetValue(_text32, 3031, this); } set { if (this.SetField(ref _text32, TermUtils.ValueForSet(value, 3031, this))) OnPropertyChanged("TextShort32"); } }
        string? _text32;
        /// <summary>
        /// テキスト33
        /// </summary>
        [Column("text33")]
        public string? Text33 { get { return TermUtils.GetValue(_text33, 3032, this); } set { if (this.SetField(ref _text33, TermUtils.ValueForSet(value, 3032, this))) OnPropertyChanged("TextShort33"); } }
        string? _text33;
        /// <summary>
        /// テキスト34
        /// </summary>
        [Column("text34")]
        public string? Text34 { get { return TermUtils.GetValue(_text34, 3033, this); } set { if (this.SetField(ref _text34, TermUtils.ValueForSet(value, 3033, this))) OnPropertyChanged("TextShort34"); } }
        string? _text34;
        /// <summary>
        /// テキスト35
        /// </summary>
        [Column("text35")]
        public string? Text35 { get { return TermUtils.GetValue(_text35, 3034, this); } set { if (this.SetField(ref _text35, TermUtils.ValueForSet(value, 3034, this))) OnPropertyChanged("TextShort35"); } }
        string? _text35;
        /// <summary>
        /// テキスト36
        /// </summary>
        [Column("text36")]
        public string? Text36 { get { return TermUtils.GetValue(_text36, 3035, this); } set { if (this.SetField(ref _text36, TermUtils.ValueForSet(value, 3035, this))) OnPropertyChanged("TextShort36"); } }
        string? _text36;
        /// <summary>
        /// テキスト37
        /// </summary>
        [Column("text37")]
        public string? Text37 { get { return TermUtils.GetValue(_text37, 3036, this); } set { if (this.SetField(ref _text37, TermUtils.ValueForSet(value, 3036, this))) OnPropertyChanged("TextShort37"); } }
        string? _text37;
        /// <summary>
        /// テキスト38
        /// </summary>
        [Column("text38")]
        public string? Text38 { get { return TermUtils.GetValue(_text38, 3037, this); } set { if (this.SetField(ref _text38, TermUtils.ValueForSet(value, 3037, this))) OnPropertyChanged("TextShort38"); } }
        string? _text38;
        /// <summary>
        /// テキスト39
        /// </summary>
        [Column("text39")]
        public string? Text39 { get { return TermUtils.GetValue(_text39, 3038, this); } set { if (this.SetField(ref _text39, TermUtils.ValueForSet(value, 3038, this))) OnPropertyChanged("TextShort39"); } }
        string? _text39;
        /// <summary>
        /// テキスト40
        /// </summary>
        [Column("text40")]
        public string? Text40 { get { return TermUtils.GetValue(_text40, 3039, this); } set { if (this.SetField(ref _text40, TermUtils.ValueForSet(value, 3039, this))) OnPropertyChanged("TextShort40"); } }
        /// <summary>
        /// Text40 (3039) shows the pattern mid-run. Within this class only this setter writes
        /// _text40. TextShort40 is announced only from here, after a successful SetField, so no
        /// other member of the class refreshes it for bound views.
        /// </summary>
        string? _text40;
        /// <summary>
        /// テキスト41
        /// </summary>
        [Column("text41")]
        public string? Text41 { get { return TermUtils.GetValue(_text41, 3040, this); } set { if (this.SetField(ref _text41, TermUtils.ValueForSet(value, 3040, this))) OnPropertyChanged("TextShort41"); } }
        string? _text41;
        /// <summary>
        /// テキスト42
        /// </summary>
        [Column("text42")]
        public string? Text42 { get { return TermUtils.GetValue(_text42, 3041, this); } set { if (this.SetField(ref _text42, TermUtils.ValueForSet(value, 3041, this))) OnPropertyChanged("TextShort42"); } }
        string? _text42;
        /// <summary>
        /// テキスト43
        /// </summary>
        [Column("text43")]
        public string? Text43 { get { return TermUtils.GetValue(_text43, 3042, this); } set { if (this.SetField(ref _text43, TermUtils.ValueForSet(value, 3042, this))) OnPropertyChanged("TextShort43"); } }
        string? _text43;
        /// <summary>
        /// テキスト44
        /// </summary>
        [Column("text44")]
        public string? Text44 { get { return TermUtils.GetValue(_text44, 3043, this); } set { if (this.SetField(ref _text44, TermUtils.ValueForSet(value, 3043, this))) OnPropertyChanged("TextShort44"); } }
        string? _text44;
        /// <summary>
        /// テキスト45
        /// </summary>
        [Column("text45")]
        public string? Text45 { get { return TermUtils.GetValue(_text45, 3044, this); } set { if (this.SetField(ref _text45, TermUtils.ValueForSet(value, 3044, this))) OnPropertyChanged("TextShort45"); } }
        string? _text45;
        /// <summary>
        /// テキスト46
        /// </summary>
        [Column("text46")]
        public string? Text46 { get { return TermUtils.GetValue(_text46, 3045, this); } set { if (this.SetField(ref _text46, TermUtils.ValueForSet(value, 3045, this))) OnPropertyChanged("TextShort46"); } }
        string? _text46;
        /// <summary>
        /// テキスト47
        /// </summary>
        [Column("text47")]
        public string? Text47 { get { return TermUtils.GetValue(_text47, 3046, this); } set { if (this.SetField(ref _text47, TermUtils.ValueForSet(value, 3046, this))) OnPropertyChanged("TextShort47"); } }
        string? _text47;
        /// <summary>
        /// テキスト48
        /// </summary>
        [Column("text48")]
        public string? Text48 { get { return TermUtils.GetValue(_text48, 3047, this); } set { if (this.SetField(ref _text48, TermUtils.ValueForSet(value, 3047, this))) OnPropertyChanged("TextShort48"); } }
        string? _text48;
        /// <summary>
        /// テキスト49
        /// </summary>
        [Column("text49")]
        public string? Text49 { get { return TermUtils.GetValue(_text49, 3048, this); } set { if (this.SetField(ref _text49, TermUtils.ValueForSet(value, 3048, this))) OnPropertyChanged("TextShort49"); } }
        string? _text49;
        /// <summary>
        /// テキスト50
        /// </summary>
        [Column("text50")]
        public string? Text50 { get { return TermUtils.GetValue(_text50, 3049, this); } set { if (this.SetField(ref _text50, TermUtils.ValueForSet(value, 3049, this))) OnPropertyChanged("TextShort50"); } }
        /// <summary>
        /// Text50 passes 3049. Its nullable string type makes null a legal stored value, distinct
        /// from an empty string. The class itself never turns one into the other, so any such
        /// mapping would have to happen in ValueForSet or GetValue.
        /// </summary>
        string? _text50;
        /// <summary>
        /// テキスト51
        /// </summary>
        [Column("text51")]
        public string? Text51 { get { return TermUtils.GetValue(_text51, 3050, this); } set { if (this.SetField(ref _text51, TermUtils.ValueForSet(value, 3050, this))) OnPropertyChanged("TextShort51"); } }
        string? _text51;
        /// <summary>
        /// テキスト52
        /// </summary>
        [Column("text52")]
        public string? Text52 { get { return TermUtils.GetValue(_text52, 3051, this); } set { if (this.SetField(ref _text52, TermUtils.ValueForSet(value, 3051, this))) OnPropertyChanged("TextShort52"); } }
        string? _text52;
        /// <summary>
        /// テキスト53
        /// </summary>
        [Column("text53")]
        public string? Text53 { get { return TermUtils.GetValue(_text53, 3052, this); } set { if (this.SetField(ref _text53, TermUtils.ValueForSet(value, 3052, this))) OnPropertyChanged("TextShort53"); } }
        string? _text53;
        /// <summary>
        /// テキスト54
        /// </summary>
        [Column("text54")]
        public string? Text54 { get { return TermUtils.GetValue(_text54, 3053, this); } set { if (this.SetField(ref _text54, TermUtils.ValueForSet(value, 3053, this))) OnPropertyChanged("TextShort54"); } }
        string? _text54;
        /// <summary>
        /// テキスト55
        /// </summary>
        [Column("text55")]
        public string? Text55 { get { return TermUtils.GetValue(_text55, 3054, this); } set { if (this.SetField(ref _text55, TermUtils.ValueForSet(value, 3054, this))) OnPropertyChanged("TextShort55"); } }
        string? _text55;
        /// <summary>
        /// テキスト56
        /// </summary>
        [Column("text56")]
        public string? Text56 { get { return TermUtils.GetValue(_text56, 3055, this); } set { if (this.SetField(ref _text56, TermUtils.ValueForSet(value, 3055, this))) OnPropertyChanged("TextShort56"); } }
        string? _text56;
        /// <summary>
        /// テキスト57
        /// </summary>
        [Column("text57")]
        public string? Text57 { get { return TermUtils.GetValue(_text57, 3056, this); } set { if (this.SetField(ref _text57, TermUtils.ValueForSet(value, 3056, this))) OnPropertyChanged("TextShort57"); } }
        string? _text57;
        /// <summary>
        /// テキスト58
        /// </summary>
        [Column("text58")]
        public string? Text58 { get { return TermUtils.GetValue(_text58, 3057, this); } set { if (this.SetField(ref _text58, TermUtils.ValueForSet(value, 3057, this))) OnPropertyChanged("TextShort58"); } }
        string? _text58;
        /// <summary>
        /// テキスト59
        /// </summary>
        [Column("text59")]
        public string? Text59 { get { return TermUtils.GetValue(_text59, 3058, this); } set { if (this.SetField(ref _text59, TermUtils.ValueForSet(value, 3058, this))) OnPropertyChanged("TextShort59"); } }
        string? _text59;
        /// <summary>
        /// テキスト60
        /// </summary>
        [Column("text60")]
        public string? Text60 { get { return TermUtils.GetValue(_text60, 3059, this); } set { if (this.SetField(ref _text60, TermUtils.ValueForSet(value, 3059, this))) OnPropertyChanged("TextShort60"); } }
        string? _text60;
        /// <summary>
        /// テキスト61
        /// </summary>
        [Column("text61")]
        public string? Text61 { get { return TermUtils.GetValue(_text61, 3060, this); } set { if (this.SetField(ref _text61, TermUtils.ValueForSet(value, 3060, this))) OnPropertyChanged("TextShort61"); } }
        string? _text61;
        /// <summary>
        /// テキスト62
        /// </summary>
        [Column("text62")]
        public string? Text62 { get { return TermUtils.GetValue(_text62, 3061, this); } set { if (this.SetField(ref _text62, TermUtils.ValueForSet(value, 3061, this))) OnPropertyChanged("TextShort62"); } }
        string? _text62;
        /// <summary>
        /// テキスト63
        /// </summary>
        [Column("text63")]
        public string? Text63 { get { return TermUtils.GetValue(_text63, 3062, this); } set { if (this.SetField(ref _text63, TermUtils.ValueForSet(value, 3062, this))) OnPropertyChanged("TextShort63"); } }
        string? _text63;
        /// <summary>
        /// テキスト64
        /// </summary>
        [Column("text64")]
        public string? Text64 { get { return TermUtils.GetValue(_text64, 3063, this); } set { if (this.SetField(ref _text64, TermUtils.ValueForSet(value, 3063, this))) OnPropertyChanged("TextShort64"); } }
        string? _text64;
        /// <summary>
        /// テキスト65
        /// </summary>
        [Column("text65")]
        public string? Text65 { get { return TermUtils.GetValue(_text65, 3064, this); } set { if (this.SetField(ref _text65, TermUtils.ValueForSet(value, 3064, this))) OnPropertyChanged("TextShort65"); } }
        string? _text65;
        /// <summary>
        /// テキスト66
        /// </summary>
        [Column("text66")]
        public string? Text66 { get { return TermUtils.GetValue(_text66, 3065, this); } set { if (this.SetField(ref _text66, TermUtils.ValueForSet(value, 3065, this))) OnPropertyChanged("TextShort66"); } }
        string? _text66;
        /// <summary>
        /// テキスト67
        /// </summary>
        [Column("text67")]
        public string? Text67 { get { return TermUtils.GetValue(_text67, 3066, this); } set { if (this.SetField(ref _text67, TermUtils.ValueForSet(value, 3066, this))) OnPropertyChanged("TextShort67"); } }
        string? _text67;
        /// <summary>
        /// テキスト68
        /// </summary>
        [Column("text68")]
        public string? Text68 { get { return TermUtils.GetValue(_text68, 3067, this); } set { if (this.SetField(ref _text68, TermUtils.ValueForSet(value, 3067, this))) OnPropertyChanged("TextShort68"); } }
        string? _text68;
        /// <summary>
        /// テキスト69
        /// </summary>
        [Column("text69")]
        public string? Text69 { get { return TermUtils.GetValue(_text69, 3068, this); } set { if (this.SetField(ref _text69, TermUtils.ValueForSet(value, 3068, this))) OnPropertyChanged("TextShort69"); } }
        string? _text69;
        /// <summary>
        /// テキスト70
        /// </summary>
        [Column("text70")]
        public string? Text70 { get { return TermUtils.GetValue(_text70, 3069, this); } set { if (this.SetField(ref _text70, TermUtils.ValueForSet(value, 3069, this))) OnPropertyChanged("TextShort70"); } }
        /// <summary>
        /// For any TextN, four names and numbers must stay in step: the column textN, the field
        /// _textN, the key 2999 + N and the notification name TextShortN. For Text70 these are
        /// text70, _text70, 3069 and TextShort70.
        /// </summary>
        string? _text70;
        /// <summary>
        /// テキスト71
        /// </summary>
        [Column("text71")]
        public string? Text71 { get { return TermUtils.GetValue(_text71, 3070, this); } set { if (this.SetField(ref _text71, TermUtils.ValueForSet(value, 3070, this))) OnPropertyChanged("TextShort71"); } }
        string? _text71;
        /// <summary>
        /// テキスト72
        /// </summary>
        [Column("text72")]
        public string? Text72 { get { return TermUtils.GetValue(_text72, 3071, this); } set { if (this.SetField(ref _text72, TermUtils.ValueForSet(value, 3071, this))) OnPropertyChanged("TextShort72"); } }
        string? _text72;
        /// <summary>
        /// テキスト73
        /// </summary>
        [Column("text73")]
        public string? Text73 { get { return TermUtils.GetValue(_text73, 3072, this); } set { if (this.SetField(ref _text73, TermUtils.ValueForSet(value, 3072, this))) OnPropertyChanged("TextShort73"); } }
        string? _text73;
        /// <summary>
        /// テキスト74
        /// </summary>
        [Column("text74")]
        public string? Text74 { get { return TermUtils.GetValue(_text74, 3073, this); } set { if (this.SetField(ref _text74, TermUtils.ValueForSet(value, 3073, this))) OnPropertyChanged("TextShort74"); } }
        string? _text74;
        /// <summary>
        /// テキスト75
        /// </summary>
        [Column("text75")]
        public string? Text75 { get { return TermUtils.GetValue(_text75, 3074, this); } set { if (this.SetField(ref _text75, TermUtils.ValueForSet(value, 3074, this))) OnPropertyChanged("TextShort75"); } }
        string? _text75;
        /// <summary>
        /// テキスト76
        /// </summary>
        [Column("text76")]
        public string? Text76 { get { return TermUtils.GetValue(_text76, 3075, this); } set { if (this.SetField(ref _text76, TermUtils.ValueForSet(value, 3075, this))) OnPropertyChanged("TextShort76"); } }
        string? _text76;
        /// <summary>
        /// テキスト77
        /// </summary>
        [Column("text77")]
        public string? Text77 { get { return TermUtils.GetValue(_text77, 3076, this); } set { if (this.SetField(ref _text77, TermUtils.ValueForSet(value, 3076, this))) OnPropertyChanged("TextShort77"); } }
        string? _text77;
        /// <summary>
        /// テキスト78
        /// </summary>
        [Column("text78")]
        public string? Text78 { get { return TermUtils.GetValue(_text78, 3077, this); } set { if (this.SetField(ref _text78, TermUtils.ValueForSet(value, 3077, this))) OnPropertyChanged("TextShort78"); } }
        string? _text78;
        /// <summary>
        /// テキスト79
        /// </summary>
        [Column("text79")]
        public string? Text79 { get { return TermUtils.GetValue(_text79, 3078, this); } set { if (this.SetField(ref _text79, TermUtils.ValueForSet(value, 3078, this))) OnPropertyChanged("TextShort79"); } }
        string? _text79;
        /// <summary>
        /// テキスト80
        /// </summary>
        [Column("text80")]
        public string? Text80 { get { return TermUtils.GetValue(_text80, 3079, this); } set { if (this.SetField(ref _text80, TermUtils.ValueForSet(value, 3079, this))) OnPropertyChanged("TextShort80"); } }
        string? _text80;
        /// <summary>
        /// テキスト81
        /// </summary>
        [Column("text81")]
        public string? Text81 { get { return TermUtils.GetValue(_text81, 3080, this); } set { if (this.SetField(ref _text81, TermUtils.ValueForSet(value, 3080, this))) OnPropertyChanged("TextShort81"); } }
        string? _text81;
        /// <summary>
        /// テキスト82
        /// </summary>
        [Column("text82")]
        public string? Text82 { get { return TermUtils.GetValue(_text82, 3081, this); } set { if (this.SetField(ref _text82, TermUtils.ValueForSet(value, 3081, this))) OnPropertyChanged("TextShort82"); } }
        string? _text82;
        /// <summary>
        /// テキスト83
        /// </summary>
        [Column("text83")]
        public string? Text83 { get { return TermUtils.GetValue(_text83, 3082, this); } set { if (this.SetField(ref _text83, TermUtils.ValueForSet(value, 3082, this))) OnPropertyChanged("TextShort83"); } }
        string? _text83;
        /// <summary>
        /// テキスト84
        /// </summary>
        [Column("text84")]
        public string? Text84 { get { return TermUtils.GetValue(_text84, 3083, this); } set { if (this.SetField(ref _text84, TermUtils.ValueForSet(value, 3083, this))) OnPropertyChanged("TextShort84"); } }
        string? _text84;
        /// <summary>
        /// テキスト85
        /// </summary>
        [Column("text85")]
        public string? Text85 { get { return TermUtils.GetValue(_text85, 3084, this); } set { if (this.SetField(ref _text85, TermUtils.ValueForSet(value, 3084, this))) OnPropertyChanged("TextShort85"); } }
        string? _text85;
        /// <summary>
        /// テキスト86
        /// </summary>
        [Column("text86")]
        public string? Text86 { get { return TermUtils.GetValue(_text86, 3085, this); } set { if (this.SetField(ref _text86, TermUtils.ValueForSet(value, 3085, this))) OnPropertyChanged("TextShort86"); } }
        string? _text86;
        /// <summary>
        /// テキスト87
        /// </summary>
        [Column("text87")]
        public string? Text87 { get { return TermUtils.GetValue(_text87, 3086, this); } set { if (this.SetField(ref _text87, TermUtils.ValueForSet(value, 3086, this))) OnPropertyChanged("TextShort87"); } }
        string? _text87;
        /// <summary>
        /// テキスト88
        /// </summary>
        [Column("text88")]
        public string? Text88 { get { return TermUtils.GetValue(_text88, 3087, this); } set { if (this.SetField(ref _text88, TermUtils.ValueForSet(value, 3087, this))) OnPropertyChanged("TextShort88"); } }
        string? _text88;
        /// <summary>
        /// テキスト89
        /// </summary>
        [Column("text89")]
        public string? Text89 { get { return TermUtils.GetValue(_text89, 3088, this); } set { if (this.SetField(ref _text89, TermUtils.ValueForSet(value, 3088, this))) OnPropertyChanged("TextShort89"); } }
        string? _text89;
        /// <summary>
        /// テキスト90
        /// </summary>
        [Column("text90")]
        public string? Text90 { get { return TermUtils.GetValue(_text90, 3089, this); } set { if (this.SetField(ref _text90, TermUtils.ValueForSet(value, 3089, this))) OnPropertyChanged("TextShort90"); } }
        /// <summary>
        /// Text90 uses 3089. TextShort90 has no setter, so this notification is the only way a
        /// consumer learns that it changed. Reading TextShort90 at any time still returns a freshly
        /// computed value, because nothing stores it.
        /// </summary>
        string? _text90;
        /// <summary>
        /// テキスト91
        /// </summary>
        [Column("text91")]
        public string? Text91 { get { return TermUtils.GetValue(_text91, 3090, this); } set { if (this.SetField(ref _text91, TermUtils.ValueForSet(value, 3090, this))) OnPropertyChanged("TextShort91"); } }
        string? _text91;
        /// <summary>
        /// テキスト92
        /// </summary>
        [Column("text92")]
        public string? Text92 { get { return TermUtils.GetValue(_text92, 3091, this); } set { if (this.SetField(ref _text92, TermUtils.ValueForSet(value, 3091, this))) OnPropertyChanged("TextShort92"); } }
        string? _text92;
        /// <summary>
        /// テキスト93
        /// </summary>
        [Column("text93")]
        public string? Text93 { get { return TermUtils.GetValue(_text93, 3092, this); } set { if (this.SetField(ref _text93, TermUtils.ValueForSet(value, 3092, this))) OnPropertyChanged("TextShort93"); } }
        string? _text93;
        /// <summary>
        /// テキスト94
        /// </summary>
        [Column("text94")]
        public string? Text94 { get { return TermUtils.GetValue(_text94, 3093, this); } set { if (this.SetField(ref _text94, TermUtils.ValueForSet(value, 3093, this))) OnPropertyChanged("TextShort94"); } }
        string? _text94;
        /// <summary>
        /// テキスト95
        /// </summary>
        [Column("text95")]
        public string? Text95 { get { return TermUtils.GetValue(_text95, 3094, this); } set { if (this.SetField(ref _text95, TermUtils.ValueForSet(value, 3094, this))) OnPropertyChanged("TextShort95"); } }
        string? _text95;
        /// <summary>
        /// テキスト96
        /// </summary>
        [Column("text96")]
        public string? Text96 { get { return TermUtils.GetValue(_text96, 3095, this); } set { if (this.SetField(ref _text96, TermUtils.ValueForSet(value, 3095, this))) OnPropertyChanged("TextShort96"); } }
        string? _text96;
        /// <summary>
        /// テキスト97
        /// </summary>
        [Column("text97")]
        public string? Text97 { get { return TermUtils.GetValue(_text97, 3096, this); } set { if (this.SetField(ref _text97, TermUtils.ValueForSet(value, 3096, this))) OnPropertyChanged("TextShort97"); } }
        string? _text97;
        /// <summary>
        /// テキスト98
        /// </summary>
        [Column("text98")]
        public string? Text98 { get { return TermUtils.GetValue(_text98, 3097, this); } set { if (this.SetField(ref _text98, TermUtils.ValueForSet(value, 3097, this))) OnPropertyChanged("TextShort98"); } }
        string? _text98;
        /// <summary>
        /// テキスト99
        /// </summary>
        [Column("text99")]
        public string? Text99 { get { return TermUtils.GetValue(_text99, 3098, this); } set { if (this.SetField(ref _text99, TermUtils.ValueForSet(value, 3098, this))) OnPropertyChanged("TextShort99"); } }
        string? _text99;
        /// <summary>
        /// テキスト100
        /// </summary>
        [Column("text100")]
        public string? Text100 { get { return TermUtils.GetValue(_text100, 3099, this); } set { if (this.SetField(ref _text100, TermUtils.ValueForSet(value, 3099, this))) OnPropertyChanged("TextShort100"); } }
        /// <summary>
        /// Text100 closes the text run with 3099. The next key, 3100, belongs to Num1, so the runs
        /// meet without a gap. Between here and Num1 sit the hundred read-only TextShortN
        /// properties, each a one-line call to TermUtils.GetTextShort on the matching TextN.
        /// </summary>
        string? _text100;
        /// <summary>
        /// テキスト1（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort1 { get { return TermUtils.GetTextShort(Text1); }  }
        /// <summary>
        /// テキスト2（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort2 { get { return TermUtils.GetTextShort(Text2); }  }
        /// <summary>
        /// テキスト3（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort3 { get { return TermUtils.GetTextShort(Text3); }  }
        /// <summary>
        /// テキスト4（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort4 { get { return TermUtils.GetTextShort(Text4); }  }
        /// <summary>
        /// テキスト5（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort5 { get { return TermUtils.GetTextShort(Text5); }  }
        /// <summary>
        /// テキスト6（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort6 { get { return TermUtils.GetTextShort(Text6); }  }
        /// <summary>
        /// テキスト7（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort7 { get { return TermUtils.GetTextShort(Text7); }  }
        /// <summary>
        /// テキスト8（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort8 { get { return TermUtils.GetTextShort(Text8); }  }
        /// <summary>
        /// テキスト9（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort9 { get { return TermUtils.GetTextShort(Text9); }  }
        /// <summary>
        /// テキスト10（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort10 { get { return TermUtils.GetTextShort(Text10); }  }
        /// <summary>
        /// テキスト11（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort11 { get { return TermUtils.GetTextShort(Text11); }  }
        /// <summary>
        /// テキスト12（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort12 { get { return TermUtils.GetTextShort(Text12); }  }
        /// <summary>
        /// テキスト13（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort13 { get { return TermUtils.GetTextShort(Text13); }  }
        /// <summary>
        /// テキスト14（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort14 { get { return TermUtils.GetTextShort(Text14); }  }
        /// <summary>
        /// テキスト15（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort15 { get { return TermUtils.GetTextShort(Text15); }  }
        /// <summary>
        /// テキスト16（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort16 { get { return TermUtils.GetTextShort(Text16); }  }
        /// <summary>
        /// テキスト17（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort17 { get { return TermUtils.GetTextShort(Text17); }  }
        /// <summary>
        /// テキスト18（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort18 { get { return TermUtils.GetTextShort(Text18); }  }
        /// <summary>
        /// テキスト19（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort19 { get { return TermUtils.GetTextShort(Text19); }  }
        /// <summary>
        /// テキスト20（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort20 { get { return TermUtils.GetTextShort(Text20); }  }
        /// <summary>
        /// テキスト21（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort21 { get { return TermUtils.GetTextShort(Text21); }  }
        /// <summary>
        /// テキスト22（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort22 { get { return TermUtils.GetTextShort(Text22); }  }
        /// <summary>
        /// テキスト23（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort23 { get { return TermUtils.GetTextShort(Text23); }  }
        /// <summary>
        /// テキスト24（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort24 { get { return TermUtils.GetTextShort(Text24); }  }
        /// <summary>
        /// テキスト25（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort25 { get { return TermUtils.GetTextShort(Text25); }  }
        /// <summary>
        /// テキスト26（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort26 { get { return TermUtils.GetTextShort(Text26); }  }
        /// <summary>
        /// テキスト27（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort27 { get { return TermUtils.GetTextShort(Text27); }  }
        /// <summary>
        /// テキスト28（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort28 { get { return TermUtils.GetTextShort(Text28); }  }
        /// <summary>
        /// テキスト29（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort29 { get { return TermUtils.GetTextShort(Text29); }  }
        /// <summary>
        /// テキスト30（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort30 { get { return TermUtils.GetTextShort(Text30); }  }
        /// <summary>
        /// テキスト31（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort31 { get { return TermUtils.GetTextShort(Text31); }  }
        /// <summary>
        /// テキスト32（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort32 { get { return TermUtils.GetTextShort(Text32); }  }
        /// <summary>
        /// テキスト33（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort33 { get { return TermUtils.GetTextShort(Text33); }  }
        /// <summary>
        /// テキスト34（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort34 { get { return TermUtils.GetTextShort(Text34); }  }
        /// <summary>
        /// テキスト35（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort35 { get { return TermUtils.GetTextShort(Text35); }  }
        /// <summary>
        /// テキスト36（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort36 { get { return TermUtils.GetTextShort(Text36); }  }
        /// <summary>
        /// テキスト37（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort37 { get { return TermUtils.GetTextShort(Text37); }  }
        /// <summary>
        /// テキスト38（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort38 { get { return TermUtils.GetTextShort(Text38); }  }
        /// <summary>
        /// テキスト39（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort39 { get { return TermUtils.GetTextShort(Text39); }  }
        /// <summary>
        /// テキスト40（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort40 { get { return TermUtils.GetTextShort(Text40); }  }
        /// <summary>
        /// テキスト41（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort41 { get { return TermUtils.GetTextShort(Text41); }  }
        /// <summary>
        /// テキスト42（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort42 { get { return TermUtils.GetTextShort(Text42); }  }
        /// <summary>
        /// テキスト43（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort43 { get { return TermUtils.GetTextShort(Text43); }  }
        /// <summary>
        /// テキスト44（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort44 { get { return TermUtils.GetTextShort(Text44); }  }
        /// <summary>
        /// テキスト45（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort45 { get { return TermUtils.GetTextShort(Text45); }  }
        /// <summary>
        /// テキスト46（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort46 { get { return TermUtils.GetTextShort(Text46); }  }
        /// <summary>
        /// テキスト47（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort47 { get { return TermUtils.GetTextShort(Text47); }  }
        /// <summary>
        /// テキスト48（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort48 { get { return TermUtils.GetTextShort(Text48); }  }
        /// <summary>
        /// テキスト49（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort49 { get { return TermUtils.GetTextShort(Text49); }  }
        /// <summary>
        /// テキスト50（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort50 { get { return TermUtils.GetTextShort(Text50); }  }
        /// <summary>
        /// テキスト51（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort51 { get { return TermUtils.GetTextShort(Text51); }  }
        /// <summary>
        /// テキスト52（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort52 { get { return TermUtils.GetTextShort(Text52); }  }
        /// <summary>
        /// テキスト53（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort53 { get { return TermUtils.GetTextShort(Text53); }  }
        /// <summary>
        /// テキスト54（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort54 { get { return TermUtils.GetTextShort(Text54); }  }
        /// <summary>
        /// テキスト55（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort55 { get { return TermUtils.GetTextShort(Text55); }  }
        /// <summary>
        /// テキスト56（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort56 { get { return TermUtils.GetTextShort(Text56); }  }
        /// <summary>
        /// テキスト57（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort57 { get { return TermUtils.GetTextShort(Text57); }  }
        /// <summary>
        /// テキスト58（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort58 { get { return TermUtils.GetTextShort(Text58); }  }
        /// <summary>
        /// テキスト59（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort59 { get { return TermUtils.GetTextShort(Text59); }  }
        /// <summary>
        /// テキスト60（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort60 { get { return TermUtils.GetTextShort(Text60); }  }
        /// <summary>
        /// テキスト61（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort61 { get { return TermUtils.GetTextShort(Text61); }  }
        /// <summary>
        /// テキスト62（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort62 { get { return TermUtils.GetTextShort(Text62); }  }
        /// <summary>
        /// テキスト63（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort63 { get { return TermUtils.GetTextShort(Text63); }  }
        /// <summary>
        /// テキスト64（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort64 { get { return TermUtils.GetTextShort(Text64); }  }
        /// <summary>
        /// テキスト65（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort65 { get { return TermUtils.GetTextShort(Text65); }  }
        /// <summary>
        /// テキスト66（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort66 { get { return TermUtils.GetTextShort(Text66); }  }
        /// <summary>
        /// テキスト67（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort67 { get { return TermUtils.GetTextShort(Text67); }  }
        /// <summary>
        /// テキスト68（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort68 { get { return TermUtils.GetTextShort(Text68); }  }
        /// <summary>
        /// テキスト69（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort69 { get { return TermUtils.GetTextShort(Text69); }  }
        /// <summary>
        /// テキスト70（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort70 { get { return TermUtils.GetTextShort(Text70); }  }
        /// <summary>
        /// テキスト71（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort71 { get { return TermUtils.GetTextShort(Text71); }  }
        /// <summary>
        /// テキスト72（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort72 { get { return TermUtils.GetTextShort(Text72); }  }
        /// <summary>
        /// テキスト73（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort73 { get { return TermUtils.GetTextShort(Text73); }  }
        /// <summary>
        /// テキスト74（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort74 { get { return TermUtils.GetTextShort(Text74); }  }
        /// <summary>
        /// テキスト75（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort75 { get { return TermUtils.GetTextShort(Text75); }  }
        /// <summary>
        /// テキスト76（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort76 { get { return TermUtils.GetTextShort(Text76); }  }
        /// <summary>
        /// テキスト77（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort77 { get { return TermUtils.GetTextShort(Text77); }  }
        /// <summary>
        /// テキスト78（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort78 { get { return TermUtils.GetTextShort(Text78); }  }
        /// <summary>
        /// テキスト79（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort79 { get { return TermUtils.GetTextShort(Text79); }  }
        /// <summary>
        /// テキスト80（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort80 { get { return TermUtils.GetTextShort(Text80); }  }
        /// <summary>
        /// テキスト81（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort81 { get { return TermUtils.GetTextShort(Text81); }  }
        /// <summary>
        /// テキスト82（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort82 { get { return TermUtils.GetTextShort(Text82); }  }
        /// <summary>
        /// テキスト83（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort83 { get { return TermUtils.GetTextShort(Text83); }  }
        /// <summary>
        /// テキスト84（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort84 { get { return TermUtils.GetTextShort(Text84); }  }
        /// <summary>
        /// テキスト85（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort85 { get { return TermUtils.GetTextShort(Text85); }  }
        /// <summary>
        /// テキスト86（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort86 { get { return TermUtils.GetTextShort(Text86); }  }
        /// <summary>
        /// テキスト87（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort87 { get { return TermUtils.GetTextShort(Text87); }  }
        /// <summary>
        /// テキスト88（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort88 { get { return TermUtils.GetTextShort(Text88); }  }
        /// <summary>
        /// テキスト89（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort89 { get { return TermUtils.GetTextShort(Text89); }  }
        /// <summary>
        /// テキスト90（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort90 { get { return TermUtils.GetTextShort(Text90); }  }
        /// <summary>
        /// テキスト91（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort91 { get { return TermUtils.GetTextShort(Text91); }  }
        /// <summary>
        /// テキスト92（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort92 { get { return TermUtils.GetTextShort(Text92); }  }
        /// <summary>
        /// テキスト93（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort93 { get { return TermUtils.GetTextShort(Text93); }  }
        /// <summary>
        /// テキスト94（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort94 { get { return TermUtils.GetTextShort(Text94); }  }
        /// <summary>
        /// テキスト95（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort95 { get { return TermUtils.GetTextShort(Text95); }  }
        /// <summary>
        /// テキスト96（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort96 { get { return TermUtils.GetTextShort(Text96); }  }
        /// <summary>
        /// テキスト97（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort97 { get { return TermUtils.GetTextShort(Text97); }  }
        /// <summary>
        /// テキスト98（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort98 { get { return TermUtils.GetTextShort(Text98); }  }
        /// <summary>
        /// テキスト99（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort99 { get { return TermUtils.GetTextShort(Text99); }  }
        /// <summary>
        /// テキスト100（短縮）
        /// </summary>
        [NotMapped]
        public string? TextShort100 { get { return TermUtils.GetTextShort(Text100); }  }
        /// <summary>
        /// 数値1
        /// </summary>
        [Column("num1")]
        public decimal? Num1 { get { return TermUtils.GetValue(_num1, 3100, this); } set { this.SetField(ref _num1, TermUtils.ValueForSet(value, 3100, this)); } }
        /// <summary>
        /// Num1 is a nullable decimal under key 3100. Unlike the text setters, the numeric setters
        /// ignore SetField's result. No other property in this class is derived from a NumN, so
        /// there is nothing extra to announce after a change.
        /// </summary>
        decimal? _num1;
        /// <summary>
        /// 数値2
        /// </summary>
        [Column("num2")]
        public decimal? Num2 { get { return TermUtils.GetValue(_num2, 3101, this); } set { this.SetField(ref _num2, TermUtils.ValueForSet(value, 3101, this)); } }
        /// <summary>
        /// NumN passes 3099 + N, so Num2 uses 3101 and Num20 uses 3119. The decimal type keeps a
        /// value such as 12.5 exact, and because the type is nullable, null stays distinct from 0.
        /// </summary>
        decimal? _num2;
        /// <summary>
        /// 数値3
        /// </summary>
        [Column("num3")]
        public decimal? Num3 { get { return TermUtils.GetValue(_num3, 3102, this); } set { this.SetField(ref _num3, TermUtils.ValueForSet(value, 3102, this)); } }
        decimal? _num3;
        /// <summary>
        /// 数値4
        /// </summary>
        [Column("num4")]
        public decimal? Num4 { get { return TermUtils.GetValue(_num4, 3103, this); } set { this.SetField(ref _num4, TermUtils.ValueForSet(value, 3103, this)); } }
        decimal? _num4;
        /// <summary>
        /// 数値5
        /// </summary>
        [Column("num5")]
        public decimal? Num5 { get { return TermUtils.GetValue(_num5, 3104, this); } set { this.SetField(ref _num5, TermUtils.ValueForSet(value, 3104, this)); } }
        decimal? _num5;
        /// <summary>
        /// 数値6
        /// </summary>
        [Column("num6")]
        public decimal? Num6 { get { return TermUtils.GetValue(_num6, 3105, this); } set { this.SetField(ref _num6, TermUtils.ValueForSet(value, 3105, this)); } }
        decimal? _num6;
        /// <summary>
        /// 数値7
        /// </summary>
        [Column("num7")]
        public decimal? Num7 { get { return TermUtils.GetValue(_num7, 3106, this); } set { this.SetField(ref _num7, TermUtils.ValueForSet(value, 3106, this)); } }
        decimal? _num7;
        /// <summary>
        /// 数値8
        /// </summary>
        [Column("num8")]
        public decimal? Num8 { get { return TermUtils.GetValue(_num8, 3107, this); } set { this.SetField(ref _num8, TermUtils.ValueForSet(value, 3107, this)); } }
        decimal? _num8;
        /// <summary>
        /// 数値9
        /// </summary>
        [Column("num9")]
        public decimal? Num9 { get { return TermUtils.GetValue(_num9, 3108, this); } set { this.SetField(ref _num9, TermUtils.ValueForSet(value, 3108, this)); } }
        decimal? _num9;
        /// <summary>
        /// 数値10
        /// </summary>
        [Column("num10")]
        public decimal? Num10 { get { return TermUtils.GetValue(_num10, 3109, this); } set { this.SetField(ref _num10, TermUtils.ValueForSet(value, 3109, this)); } }
        /// <summary>
        /// Num10 uses 3109. The stored _num10 is ValueForSet's output for that key, and a read goes
        /// back through GetValue with the same key. This mirrors the text properties, but with no
        /// companion property to notify.
        /// </summary>
        decimal? _num10;
        /// <summary>
        /// 数値11
        /// </summary>
        [Column("num11")]
        public decimal? Num11 { get { return TermUtils.GetValue(_num11, 3110, this); } set { this.SetField(ref _num11, TermUtils.ValueForSet(value, 3110, this)); } }
        decimal? _num11;
        /// <summary>
        /// 数値12
        /// </summary>
        [Column("num12")]
        public decimal? Num12 { get { return TermUtils.GetValue(_num12, 3111, this); } set { this.SetField(ref _num12, TermUtils.ValueForSet(value, 3111, this)); } }
        decimal? _num12;
        /// <summary>
        /// 数値13
        /// </summary>
        [Column("num13")]
        public decimal? Num13 { get { return TermUtils.GetValue(_num13, 3112, this); } set { this.SetField(ref _num13, TermUtils.ValueForSet(value, 3112, this)); } }
        decimal? _num13;
        /// <summary>
        /// 数値14
        /// </summary>
        [Column("num14")]
        public decimal? Num14 { get { return TermUtils.GetValue(_num14, 3113, this); } set { this.SetField(ref _num14, TermUtils.ValueForSet(value, 3113, this)); } }
        decimal? _num14;
        /// <summary>
        /// 数値15
        /// </summary>
        [Column("num15")]
        public decimal? Num15 { get { return TermUtils.GetValue(_num15, 3114, this); } set { this.SetField(ref _num15, TermUtils.ValueForSet(value, 3114, this)); } }
        decimal? _num15;
        /// <summary>
        /// 数値16
        /// </summary>
        [Column("num16")]
        public decimal? Num16 { get { return TermUtils.GetValue(_num16, 3115, this); } set { this.SetField(ref _num16, TermUtils.ValueForSet(value, 3115, this)); } }
        decimal? _num16;
        /// <summary>
        /// 数値17
        /// </summary>
        [Column("num17")]
        public decimal? Num17 { get { return TermUtils.GetValue(_num17, 3116, this); } set { this.SetField(ref _num17, TermUtils.ValueForSet(value, 3116, this)); } }
        decimal? _num17;
        /// <summary>
        /// 数値18
        /// </summary>
        [Column("num18")]
        public decimal? Num18 { get { return TermUtils.GetValue(_num18, 3117, this); } set { this.SetField(ref _num18, TermUtils.ValueForSet(value, 3117, this)); } }
        decimal? _num18;
        /// <summary>
        /// 数値19
        /// </summary>
        [Column("num19")]
        public decimal? Num19 { get { return TermUtils.GetValue(_num19, 3118, this); } set { this.SetField(ref _num19, TermUtils.ValueForSet(value, 3118, this)); } }
        decimal? _num19;
        /// <summary>
        /// 数値20
        /// </summary>
        [Column("num20")]
        public decimal? Num20 { get { return TermUtils.GetValue(_num20, 3119, this); } set { this.SetField(ref _num20, TermUtils.ValueForSet(value, 3119, this)); } }
        /// <summary>
        /// Num20 ends the decimal run at 3119, and Int1 picks up at 3120. The decimal and integer
        /// runs are adjacent, and each has exactly twenty keys.
        /// </summary>
        decimal? _num20;
        /// <summary>
        /// 整数1
        /// </summary>
        [Column("int1")]
        public int? Int1 { get { return TermUtils.GetValue(_int1, 3120, this); } set { this.SetField(ref _int1, TermUtils.ValueForSet(value, 3120, this)); } }
        /// <summary>
        /// Int1 is a nullable int under 3120. IntN passes 3119 + N, so Int5 uses 3124 and Int20
        /// uses 3139. Only whole numbers fit here; a value such as 2.5 has to go into a NumN column
        /// instead.
        /// </summary>
        int? _int1;
        /// <summary>
        /// 整数2
        /// </summary>
        [Column("int2")]
        public int? Int2 { get { return TermUtils.GetValue(_int2, 3121, this); } set { this.SetField(ref _int2, TermUtils.ValueForSet(value, 3121, this)); } }
        int? _int2;
        /// <summary>
        /// 整数3
        /// </summary>
        [Column("int3")]
        public int? Int3 { get { return TermUtils.GetValue(_int3, 3122, this); } set { this.SetField(ref _int3, TermUtils.ValueForSet(value, 3122, this)); } }
        int? _int3;
        /// <summary>
        /// 整数4
        /// </summary>
        [Column("int4")]
        public int? Int4 { get { return TermUtils.GetValue(_int4, 3123, this); } set { this.SetField(ref _int4, TermUtils.ValueForSet(value, 3123, this)); } }
        int? _int4;
        /// <summary>
        /// 整数5
        /// </summary>
        [Column("int5")]
        public int? Int5 { get { return TermUtils.GetValue(_int5, 3124, this); } set { this.SetField(ref _int5, TermUtils.ValueForSet(value, 3124, this)); } }
        int? _int5;
        /// <summary>
        /// 整数6
        /// </summary>
        [Column("int6")]
        public int? Int6 { get { return TermUtils.GetValue(_int6, 3125, this); } set { this.SetField(ref _int6, TermUtils.ValueForSet(value, 3125, this)); } }
        int? _int6;
        /// <summary>
        /// 整数7
        /// </summary>
        [Column("int7")]
        public int? Int7 { get { return TermUtils.GetValue(_int7, 3126, this); } set { this.SetField(ref _int7, TermUtils.ValueForSet(value, 3126, this)); } }
        int? _int7;
        /// <summary>
        /// 整数8
        /// </summary>
        [Column("int8")]
        public int? Int8 { get { return TermUtils.GetValue(_int8, 3127, this); } set { this.SetField(ref _int8, TermUtils.ValueForSet(value, 3127, this)); } }
        int? _int8;
        /// <summary>
        /// 整数9
        /// </summary>
        [Column("int9")]
        public int? Int9 { get { return TermUtils.GetValue(_int9, 3128, this); } set { this.SetField(ref _int9, TermUtils.ValueForSet(value, 3128, this)); } }
        /// <summary>
        /// Int9 uses 3128. A null here means no value was given, and the int? type keeps that
        /// separate from 0. GetValue receives the stored null unchanged from the field.
        /// </summary>
        int? _int9;
        /// <summary>
        /// 整数10
        /// </summary>
        [Column("int10")]
        public int? Int10 { get { return TermUtils.GetValue(_int10, 3129, this); } set { this.SetField(ref _int10, TermUtils.ValueForSet(value, 3129, this)); } }
        int? _int10;
        /// <summary>
        /// 整数11
        /// </summary>
        [Column("int11")]
        public int? Int11 { get { return TermUtils.GetValue(_int11, 3130, this); } set { this.SetField(ref _int11, TermUtils.ValueForSet(value, 3130, this)); } }
        int? _int11;
        /// <summary>
        /// 整数12
        /// </summary>
        [Column("int12")]
        public int? Int12 { get { return TermUtils.GetValue(_int12, 3131, this); } set { this.SetField(ref _int12, TermUtils.ValueForSet(value, 3131, this)); } }
        int? _int12;
        /// <summary>
        /// 整数13
        /// </summary>
        [Column("int13")]
        public int? Int13 { get { return TermUtils.GetValue(_int13, 3132, this); } set { this.SetField(ref _int13, TermUtils.ValueForSet(value, 3132, this)); } }
        int? _int13;
        /// <summary>
        /// 整数14
        /// </summary>
        [Column("int14")]
        public int? Int14 { get { return TermUtils.GetValue(_int14, 3133, this); } set { this.SetField(ref _int14, TermUtils.ValueForSet(value, 3133, this)); } }
        int? _int14;
        /// <summary>
        /// 整数15
        /// </summary>
        [Column("int15")]
        public int? Int15 { get { return TermUtils.GetValue(_int15, 3134, this); } set { this.SetField(ref _int15, TermUtils.ValueForSet(value, 3134, this)); } }
        int? _int15;
        /// <summary>
        /// 整数16
        /// </summary>
        [Column("int16")]
        public int? Int16 { get { return TermUtils.GetValue(_int16, 3135, this); } set { this.SetField(ref _int16, TermUtils.ValueForSet(value, 3135, this)); } }
        int? _int16;
        /// <summary>
        /// 整数17
        /// </summary>
        [Column("int17")]
        public int? Int17 { get { return TermUtils.GetValue(_int17, 3136, this); } set { this.SetField(ref _int17, TermUtils.ValueForSet(value, 3136, this)); } }
        int? _int17;
        /// <summary>
        /// 整数18
        /// </summary>
        [Column("int18")]
        public int? Int18 { get { return TermUtils.GetValue(_int18, 3137, this); } set { this.SetField(ref _int18, TermUtils.ValueForSet(value, 3137, this)); } }
        int? _int18;
        /// <summary>
        /// 整数19
        /// </summary>
        [Column("int19")]
        public int? Int19 { get { return TermUtils.GetValue(_int19, 3138, this); } set { this.SetField(ref _int19, TermUtils.ValueForSet(value, 3138, this)); } }
        int? _int19;
        /// <summary>
        /// 整数20
        /// </summary>
        [Column("int20")]
        public int? Int20 { get { return TermUtils.GetValue(_int20, 3139, this); } set { this.SetField(ref _int20, TermUtils.ValueForSet(value, 3139, this)); } }
        /// <summary>
        /// Int20 closes the integer run at 3139. The next key, 3140, starts the flag run with
        /// Check1.
        /// </summary>
        int? _int20;
        /// <summary>
        /// チェック1
        /// </summary>
        [Column("check1")]
        public bool Check1 { get { return TermUtils.GetValue(_check1, 3140, this); } set { this.SetField(ref _check1, TermUtils.ValueForSet(value, 3140, this)); } }
        /// <summary>
        /// Check1 is a non-nullable bool under 3140, unlike the nullable typed runs. A new instance
        /// reads GetValue(false, 3140, this), and there is no unset state. The mapped column check1
        /// is separate from the unmapped Check property at the top of the class.
        /// </summary>
        bool _check1;
        /// <summary>
        /// チェック2
        /// </summary>
        [Column("check2")]
        public bool Check2 { get { return TermUtils.GetValue(_check2, 3141, this); } set { this.SetField(ref _check2, TermUtils.ValueForSet(value, 3141, this)); } }
        bool _check2;
        /// <summary>
        /// チェック3
        /// </summary>
        [Column("check3")]
        public bool Check3 { get { return TermUtils.GetValue(_check3, 3142, this); } set { this.SetField(ref _check3, TermUtils.ValueForSet(value, 3142, this)); } }
        bool _check3;
        /// <summary>
        /// チェック4
        /// </summary>
        [Column("check4")]
        public bool Check4 { get { return TermUtils.GetValue(_check4, 3143, this); } set { this.SetField(ref _check4, TermUtils.ValueForSet(value, 3143, this)); } }
        bool _check4;
        /// <summary>
        /// チェック5
        /// </summary>
        [Column("check5")]
        public bool Check5 { get { return TermUtils.GetValue(_check5, 3144, this); } set { this.SetField(ref _check5, TermUtils.ValueForSet(value, 3144, this)); } }
        bool _check5;
        /// <summary>
        /// チェック6
        /// </summary>
        [Column("check6")]
        public bool Check6 { get { return TermUtils.GetValue(_check6, 3145, this); } set { this.SetField(ref _check6, TermUtils.ValueForSet(value, 3145, this)); } }
        bool _check6;
        /// <summary>
        /// チェック7
        /// </summary>
        [Column("check7")]
        public bool Check7 { get { return TermUtils.GetValue(_check7, 3146, this); } set { this.SetField(ref _check7, TermUtils.ValueForSet(value, 3146, this)); } }
        bool _check7;
        /// <summary>
        /// チェック8
        /// </summary>
        [Column("check8")]
        public bool Check8 { get { return TermUtils.GetValue(_check8, 3147, this); } set { this.SetField(ref _check8, TermUtils.ValueForSet(value, 3147, this)); } }
        bool _check8;
        /// <summary>
        /// チェック9
        /// </summary>
        [Column("check9")]
        public bool Check9 { get { return TermUtils.GetValue(_check9, 3148, this); } set { this.SetField(ref _check9, TermUtils.ValueForSet(value, 3148, this)); } }
        /// <summary>
        /// Check9 uses 3148, since CheckN passes 3139 + N. The setter hands the bool through
        /// ValueForSet with that key before SetField, like the other typed columns, so the stored
        /// flag is whatever ValueForSet returns.
        /// </summary>
        bool _check9;
        /// <summary>
        /// チェック10
        /// </summary>
        [Column("check10")]
        public bool Check10 { get { return TermUtils.GetValue(_check10, 3149, this); } set { this.SetField(ref _check10, TermUtils.ValueForSet(value, 3149, this)); } }
        bool _check10;
        /// <summary>
        /// チェック11
        /// </summary>
        [Column("check11")]
        public bool Check11 { get { return TermUtils.GetValue(_check11, 3150, this); } set { this.SetField(ref _check11, TermUtils.ValueForSet(value, 3150, this)); } }
        bool _check11;
        /// <summary>
        /// チェック12
        /// </summary>
        [Column("check12")]
        public bool Check12 { get { return TermUtils.GetValue(_check12, 3151, this); } set { this.SetField(ref _check12, TermUtils.ValueForSet(value, 3151, this)); } }
        bool _check12;
        /// <summary>
        /// チェック13
        /// </summary>
        [Column("check13")]
        public bool Check13 { get { return TermUtils.GetValue(_check13, 3152, this); } set { this.SetField(ref _check13, TermUtils.ValueForSet(value, 3152, this)); } }
        bool _check13;
        /// <summary>
        /// チェック14
        /// </summary>
        [Column("check14")]
        public bool Check14 { get { return TermUtils.GetValue(_check14, 3153, this); } set { this.SetField(ref _check14, TermUtils.ValueForSet(value, 3153, this)); } }
        bool _check14;
        /// <summary>
        /// チェック15
        /// </summary>
        [Column("check15")]
        public bool Check15 { get { return TermUtils.GetValue(_check15, 3154, this); } set { this.SetField(ref _check15, TermUtils.ValueForSet(value, 3154, this)); } }
        bool _check15;
        /// <summary>
        /// チェック16
        /// </summary>
        [Column("check16")]
        public bool Check16 { get { return TermUtils.GetValue(_check16, 3155, this); } set { this.SetField(ref _check16, TermUtils.ValueForSet(value, 3155, this)); } }
        bool _check16;
        /// <summary>
        /// チェック17
        /// </summary>
        [Column("check17")]
        public bool Check17 { get { return TermUtils.GetValue(_check17, 3156, this); } set { this.SetField(ref _check17, TermUtils.ValueForSet(value, 3156, this)); } }
        bool _check17;
        /// <summary>
        /// チェック18
        /// </summary>
        [Column("check18")]
        public bool Check18 { get { return TermUtils.GetValue(_check18, 3157, this); } set { this.SetField(ref _check18, TermUtils.ValueForSet(value, 3157, this)); } }
        bool _check18;
        /// <summary>
        /// チェック19
        /// </summary>
        [Column("check19")]
        public bool Check19 { get { return TermUtils.GetValue(_check19, 3158, this); } set { this.SetField(ref _check19, TermUtils.ValueForSet(value, 3158, this)); } }
        bool _check19;
        /// <summary>
        /// チェック20
        /// </summary>
        [Column("check20")]
        public bool Check20 { get { return TermUtils.GetValue(_check20, 3159, this); } set { this.SetField(ref _check20, TermUtils.ValueForSet(value, 3159, this)); } }
        /// <summary>
        /// Check20 ends the flag run at 3159. Flags here never feed another property, so, like the
        /// numbers and integers, their setters do not look at SetField's result.
        /// </summary>
        bool _check20;
        /// <summary>
        /// 日時1
        /// </summary>
        [Column("date1")]
        public DateTime? Date1 { get { return TermUtils.GetValue(_date1, 3160, this); } set { if (this.SetField(ref _date1, TermUtils.ValueForSet(value, 3160, this))) { this.Period1 = _date1 == null ? null : DateUtils.GetPeriod(_date1.Value); if (Base != null) Base.Date = _date1 == null ? this.CreatedAt : _date1.Value; } } }
        /// <summary>
        /// Date1's setter does more than store the value. Only when SetField returns true does it
        /// take two further steps. First it sets Period1 from the stored _date1: null stays null,
        /// otherwise Period1 becomes DateUtils.GetPeriod of the value. Then, if Base is not null,
        /// it copies the date into Base.Date, falling back to CreatedAt when Date1 was cleared.
        /// Both steps read _date1 after SetField, so they see the value ValueForSet produced under
        /// 3160, not the raw argument. If SetField returns false, Period1 and Base.Date keep their
        /// previous values.
        /// </summary>
        DateTime? _date1;
        /// <summary>
        /// 日時2
        /// </summary>
        [Column("date2")]
        public DateTime? Date2 { get { return TermUtils.GetValue(_date2, 3161, this); } set { this.SetField(ref _date2, TermUtils.ValueForSet(value, 3161, this)); } }
        /// <summary>
        /// Date2 through Date20 carry none of Date1's side effects. Writing them goes only through
        /// ValueForSet and SetField under keys 3161 to 3179, ignores SetField's result, and leaves
        /// Period1 and Base.Date as they were. DateN passes 3159 + N.
        /// </summary>
        DateTime? _date2;
        /// <summary>
        /// 日時3
        /// </summary>
        [Column("date3")]
        public DateTime? Date3 { get { return TermUtils.GetValue(_date3, 3162, this); } set { this.SetField(ref _date3, TermUtils.ValueForSet(value, 3162, this)); } }
        DateTime? _date3;
        /// <summary>
        /// 日時4
        /// </summary>
        [Column("date4")]
        public DateTime? Date4 { get { return TermUtils.GetValue(_date4, 3163, this); } set { this.SetField(ref _date4, TermUtils.ValueForSet(value, 3163, this)); } }
        DateTime? _date4;
        /// <summary>
        /// 日時5
        /// </summary>
        [Column("date5")]
        public DateTime? Date5 { get { return TermUtils.GetValue(_date5, 3164, this); } set { this.SetField(ref _date5, TermUtils.ValueForSet(value, 3164, this)); } }
        DateTime? _date5;
        /// <summary>
        /// 日時6
        /// </summary>
        [Column("date6")]
        public DateTime? Date6 { get { return TermUtils.GetValue(_date6, 3165, this); } set { this.SetField(ref _date6, TermUtils.ValueForSet(value, 3165, this)); } }
        DateTime? _date6;
        /// <summary>
        /// 日時7
        /// </summary>
        [Column("date7")]
        public DateTime? Date7 { get { return TermUtils.GetValue(_date7, 3166, this); } set { this.SetField(ref _date7, TermUtils.ValueForSet(value, 3166, this)); } }
        DateTime? _date7;
        /// <summary>
        /// 日時8
        /// </summary>
        [Column("date8")]
        public DateTime? Date8 { get { return TermUtils.GetValue(_date8, 3167, this); } set { this.SetField(ref _date8, TermUtils.ValueForSet(value, 3167, this)); } }
        DateTime? _date8;
        /// <summary>
        /// 日時9
        /// </summary>
        [Column("date9")]
        public DateTime? Date9 { get { return TermUtils.GetValue(_date9, 3168, this); } set { this.SetField(ref _date9, TermUtils.ValueForSet(value, 3168, this)); } }
        DateTime? _date9;
        /// <summary>
        /// 日時10
        /// </summary>
        [Column("date10")]
        public DateTime? Date10 { get { return TermUtils.GetValue(_date10, 3169, this); } set { this.SetField(ref _date10, TermUtils.ValueForSet(value, 3169, this)); } }
        /// <summary>
        /// Date10 uses 3169. The type is DateTime?, so one column carries both the date and the
        /// time of day. Values of type TimeSpan are held in the TimeN run instead.
        /// </summary>
        DateTime? _date10;
        /// <summary>
        /// 日時11
        /// </summary>
        [Column("date11")]
        public DateTime? Date11 { get { return TermUtils.GetValue(_date11, 3170, this); } set { this.SetField(ref _date11, TermUtils.ValueForSet(value, 3170, this)); } }
        DateTime? _date11;
        /// <summary>
        /// 日時12
        /// </summary>
        [Column("date12")]
        public DateTime? Date12 { get { return TermUtils.GetValue(_date12, 3171, this); } set { this.SetField(ref _date12, TermUtils.ValueForSet(value, 3171, this)); } }
        DateTime? _date12;
        /// <summary>
        /// 日時13
        /// </summary>
        [Column("date13")]
        public DateTime? Date13 { get { return TermUtils.GetValue(_date13, 3172, this); } set { this.SetField(ref _date13, TermUtils.ValueForSet(value, 3172, this)); } }
        DateTime? _date13;
        /// <summary>
        /// 日時14
        /// </summary>
        [Column("date14")]
        public DateTime? Date14 { get { return TermUtils.GetValue(_date14, 3173, this); } set { this.SetField(ref _date14, TermUtils.ValueForSet(value, 3173, this)); } }
        DateTime? _date14;
        /// <summary>
        /// 日時15
        /// </summary>
        [Column("date15")]
        public DateTime? Date15 { get { return TermUtils.GetValue(_date15, 3174, this); } set { this.SetField(ref _date15, TermUtils.ValueForSet(value, 3174, this)); } }
        DateTime? _date15;
        /// <summary>
        /// 日時16
        /// </summary>
        [Column("date16")]
        public DateTime? Date16 { get { return TermUtils.GetValue(_date16, 3175, this); } set { this.SetField(ref _date16, TermUtils.ValueForSet(value, 3175, this)); } }
        DateTime? _date16;
        /// <summary>
        /// 日時17
        /// </summary>
        [Column("date17")]
        public DateTime? Date17 { get { return TermUtils.GetValue(_date17, 3176, this); } set { this.SetField(ref _date17, TermUtils.ValueForSet(value, 3176, this)); } }
        DateTime? _date17;
        /// <summary>
        /// 日時18
        /// </summary>
        [Column("date18")]
        public DateTime? Date18 { get { return TermUtils.GetValue(_date18, 3177, this); } set { this.SetField(ref _date18, TermUtils.ValueForSet(value, 3177, this)); } }
        DateTime? _date18;
        /// <summary>
        /// 日時19
        /// </summary>
        [Column("date19")]
        public DateTime? Date19 { get { return TermUtils.GetValue(_date19, 3178, this); } set { this.SetField(ref _date19, TermUtils.ValueForSet(value, 3178, this)); } }
        DateTime? _date19;
        /// <summary>
        /// 日時20
        /// </summary>
        [Column("date20")]
        public DateTime? Date20 { get { return TermUtils.GetValue(_date20, 3179, this); } set { this.SetField(ref _date20, TermUtils.ValueForSet(value, 3179, this)); } }
        /// <summary>
        /// Date20 ends the date run at 3179, and Time1 starts at 3180.
        /// </summary>
        DateTime? _date20;
        /// <summary>
        /// 時間1
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1 { get { return TermUtils.GetValue(_time1, 3180, this); } set { this.SetField(ref _time1, TermUtils.ValueForSet(value, 3180, this)); } }
        /// <summary>
        /// Time1 is a nullable TimeSpan under 3180. TimeN passes 3179 + N, so Time20 uses 3199. A
        /// TimeSpan is a length of time, not a point in time. For example, 1 hour 30 minutes is
        /// stored as that span with no date attached.
        /// </summary>
        TimeSpan? _time1;
        /// <summary>
        /// 時間2
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2 { get { return TermUtils.GetValue(_time2, 3181, this); } set { this.SetField(ref _time2, TermUtils.ValueForSet(value, 3181, this)); } }
        TimeSpan? _time2;
        /// <summary>
        /// 時間3
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3 { get { return TermUtils.GetValue(_time3, 3182, this); } set { this.SetField(ref _time3, TermUtils.ValueForSet(value, 3182, this)); } }
        TimeSpan? _time3;
        /// <summary>
        /// 時間4
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4 { get { return TermUtils.GetValue(_time4, 3183, this); } set { this.SetField(ref _time4, TermUtils.ValueForSet(value, 3183, this)); } }
        TimeSpan? _time4;
        /// <summary>
        /// 時間5
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5 { get { return TermUtils.GetValue(_time5, 3184, this); } set { this.SetField(ref _time5, TermUtils.ValueForSet(value, 3184, this)); } }
        TimeSpan? _time5;
        /// <summary>
        /// 時間6
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6 { get { return TermUtils.GetValue(_time6, 3185, this); } set { this.SetField(ref _time6, TermUtils.ValueForSet(value, 3185, this)); } }
        TimeSpan? _time6;
        /// <summary>
        /// 時間7
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7 { get { return TermUtils.GetValue(_time7, 3186, this); } set { this.SetField(ref _time7, TermUtils.ValueForSet(value, 3186, this)); } }
        TimeSpan? _time7;
        /// <summary>
        /// 時間8
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8 { get { return TermUtils.GetValue(_time8, 3187, this); } set { this.SetField(ref _time8, TermUtils.ValueForSet(value, 3187, this)); } }
        TimeSpan? _time8;
        /// <summary>
        /// 時間9
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9 { get { return TermUtils.GetValue(_time9, 3188, this); } set { this.SetField(ref _time9, TermUtils.ValueForSet(value, 3188, this)); } }
        TimeSpan? _time9;
        /// <summary>
        /// 時間10
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10 { get { return TermUtils.GetValue(_time10, 3189, this); } set { this.SetField(ref _time10, TermUtils.ValueForSet(value, 3189, this)); } }
        TimeSpan? _time10;
        /// <summary>
        /// 時間11
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11 { get { return TermUtils.GetValue(_time11, 3190, this); } set { this.SetField(ref _time11, TermUtils.ValueForSet(value, 3190, this)); } }
        TimeSpan? _time11;
        /// <summary>
        /// 時間12
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12 { get { return TermUtils.GetValue(_time12, 3191, this); } set { this.SetField(ref _time12, TermUtils.ValueForSet(value, 3191, this)); } }
        TimeSpan? _time12;
        /// <summary>
        /// 時間13
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13 { get { return TermUtils.GetValue(_time13, 3192, this); } set { this.SetField(ref _time13, TermUtils.ValueForSet(value, 3192, this)); } }
        TimeSpan? _time13;
        /// <summary>
        /// 時間14
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14 { get { return TermUtils.GetValue(_time14, 3193, this); } set { this.SetField(ref _time14, TermUtils.ValueForSet(value, 3193, this)); } }
        TimeSpan? _time14;
        /// <summary>
        /// 時間15
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15 { get { return TermUtils.GetValue(_time15, 3194, this); } set { this.SetField(ref _time15, TermUtils.ValueForSet(value, 3194, this)); } }
        TimeSpan? _time15;
        /// <summary>
        /// 時間16
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16 { get { return TermUtils.GetValue(_time16, 3195, this); } set { this.SetField(ref _time16, TermUtils.ValueForSet(value, 3195, this)); } }
        TimeSpan? _time16;
        /// <summary>
        /// 時間17
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17 { get { return TermUtils.GetValue(_time17, 3196, this); } set { this.SetField(ref _time17, TermUtils.ValueForSet(value, 3196, this)); } }
        TimeSpan? _time17;
        /// <summary>
        /// 時間18
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18 { get { return TermUtils.GetValue(_time18, 3197, this); } set { this.SetField(ref _time18, TermUtils.ValueForSet(value, 3197, this)); } }
        TimeSpan? _time18;
        /// <summary>
        /// 時間19
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19 { get { return TermUtils.GetValue(_time19, 3198, this); } set { this.SetField(ref _time19, TermUtils.ValueForSet(value, 3198, this)); } }
        TimeSpan? _time19;
        /// <summary>
        /// 時間20
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20 { get { return TermUtils.GetValue(_time20, 3199, this); } set { this.SetField(ref _time20, TermUtils.ValueForSet(value, 3199, this)); } }
        /// <summary>
        /// Time20 closes the value runs at 3199. From 3200 the keys belong to the category ids, one
        /// per CategoryNId, and the final key, 3220, belongs to Period1.
        /// </summary>
        TimeSpan? _time20;
        /// <summary>
        /// [分類1]タグ
        /// </summary>
        [Column("cate1_id")]
       public int? Category1Id { get { return TermUtils.GetValue(_category1Id, 3200, this); } set { this.SetField(ref _category1Id, TermUtils.ValueForSet(value, 3200, this)); } }
        /// <summary>
        /// Category1Id holds the id stored in cate1_id and goes through TermUtils under 3200, like
        /// the value columns. It is paired with the Category1 object below, but neither setter
        /// touches the other. This class does not keep the id and the object in step.
        /// </summary>
        int? _category1Id;
        /// <summary>
        /// [分類1]タグ
        /// </summary>        
        public virtual Category? Category1 { get { return _category1; } set { this.SetField(ref _category1, value); } }
        /// <summary>
        /// The Category1 object has no Column attribute and no TermUtils pass; it only goes through
        /// SetField. The Category1Items list that follows has no backing field. Each read calls
        /// CategoryUtils.GetComboBoxItems with InfoTypes.K, CategoryNames.Category1 and this
        /// instance, and the only code in this class that announces a change to it is
        /// ChangeItemSourceBinding.
        /// </summary>
        Category? _category1;
        /// <summary>
        /// [分類1]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category1, this); } }
        /// <summary>
        /// [分類2]タグ
        /// </summary>
        [Column("cate2_id")]
       public int? Category2Id { get { return TermUtils.GetValue(_category2Id, 3201, this); } set { this.SetField(ref _category2Id, TermUtils.ValueForSet(value, 3201, this)); } }
        /// <summary>
        /// CategoryNId passes 3199 + N, so Category2Id uses 3201. Category2Order further down reads
        /// Category2Id through its getter and hands it to GetCategoryOrder. Neither Category2Order
        /// nor Category2Items is announced when this id changes.
        /// </summary>
        int? _category2Id;
        /// <summary>
        /// [分類2]タグ
        /// </summary>        
        public virtual Category? Category2 { get { return _category2; } set { this.SetField(ref _category2, value); } }
        /// <summary>
        /// Category2 takes the same plain SetField path as Category1. Assigning a Category object
        /// here leaves Category2Id as it was, and assigning the id leaves this object as it was.
        /// </summary>
        Category? _category2;
        /// <summary>
        /// [分類2]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category2, this); } }
        /// <summary>
        /// [分類3]タグ
        /// </summary>
        [Column("cate3_id")]
       public int? Category3Id { get { return TermUtils.GetValue(_category3Id, 3202, this); } set { this.SetField(ref _category3Id, TermUtils.ValueForSet(value, 3202, this)); } }
        /// <summary>
        /// Category3Id (3202) maps to column cate3_id. The column names use "cate", while the
        /// properties and the CategoryNames members use "Category". The [Column] attribute is the
        /// only link between the two spellings.
        /// </summary>
        int? _category3Id;
        /// <summary>
        /// [分類3]タグ
        /// </summary>        
        public virtual Category? Category3 { get { return _category3; } set { this.SetField(ref _category3, value); } }
        Category? _category3;
        /// <summary>
        /// [分類3]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category3, this); } }
        /// <summary>
        /// [分類4]タグ
        /// </summary>
        [Column("cate4_id")]
       public int? Category4Id { get { return TermUtils.GetValue(_category4Id, 3203, this); } set { this.SetField(ref _category4Id, TermUtils.ValueForSet(value, 3203, this)); } }
        /// <summary>
        /// Category4Items, declared just below, is an ObservableCollection, which reports additions
        /// and removals to bound views. Replacing the whole list, however, only reaches a view when
        /// a Category4Items notification is raised, because the property has no field or setter
        /// here.
        /// </summary>
        int? _category4Id;
        /// <summary>
        /// [分類4]タグ
        /// </summary>        
        public virtual Category? Category4 { get { return _category4; } set { this.SetField(ref _category4, value); } }
        Category? _category4;
        /// <summary>
        /// [分類4]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category4, this); } }
        /// <summary>
        /// [分類5]タグ
        /// </summary>
        [Column("cate5_id")]
       public int? Category5Id { get { return TermUtils.GetValue(_category5Id, 3204, this); } set { this.SetField(ref _category5Id, TermUtils.ValueForSet(value, 3204, this)); } }
        int? _category5Id;
        /// <summary>
        /// [分類5]タグ
        /// </summary>        
        public virtual Category? Category5 { get { return _category5; } set { this.SetField(ref _category5, value); } }
        Category? _category5;
        /// <summary>
        /// [分類5]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category5, this); } }
        /// <summary>
        /// [分類6]タグ
        /// </summary>
        [Column("cate6_id")]
       public int? Category6Id { get { return TermUtils.GetValue(_category6Id, 3205, this); } set { this.SetField(ref _category6Id, TermUtils.ValueForSet(value, 3205, this)); } }
        /// <summary>
        /// Category6Id uses 3205. The id is nullable, so a record may carry no category 6. What the
        /// Order and Items lookups return for a null id is decided by CategoryUtils.
        /// </summary>
        int? _category6Id;
        /// <summary>
        /// [分類6]タグ
        /// </summary>        
        public virtual Category? Category6 { get { return _category6; } set { this.SetField(ref _category6, value); } }
        Category? _category6;
        /// <summary>
        /// [分類6]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category6, this); } }
        /// <summary>
        /// [分類7]タグ
        /// </summary>
        [Column("cate7_id")]
       public int? Category7Id { get { return TermUtils.GetValue(_category7Id, 3206, this); } set { this.SetField(ref _category7Id, TermUtils.ValueForSet(value, 3206, this)); } }
        int? _category7Id;
        /// <summary>
        /// [分類7]タグ
        /// </summary>        
        public virtual Category? Category7 { get { return _category7; } set { this.SetField(ref _category7, value); } }
        Category? _category7;
        /// <summary>
        /// [分類7]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category7, this); } }
        /// <summary>
        /// [分類8]タグ
        /// </summary>
        [Column("cate8_id")]
       public int? Category8Id { get { return TermUtils.GetValue(_category8Id, 3207, this); } set { this.SetField(ref _category8Id, TermUtils.ValueForSet(value, 3207, this)); } }
        int? _category8Id;
        /// <summary>
        /// [分類8]タグ
        /// </summary>        
        public virtual Category? Category8 { get { return _category8; } set { this.SetField(ref _category8, value); } }
        Category? _category8;
        /// <summary>
        /// [分類8]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category8, this); } }
        /// <summary>
        /// [分類9]タグ
        /// </summary>
        [Column("cate9_id")]
       public int? Category9Id { get { return TermUtils.GetValue(_category9Id, 3208, this); } set { this.SetField(ref _category9Id, TermUtils.ValueForSet(value, 3208, this)); } }
        int? _category9Id;
        /// <summary>
        /// [分類9]タグ
        /// </summary>        
        public virtual Category? Category9 { get { return _category9; } set { this.SetField(ref _category9, value); } }
        Category? _category9;
        /// <summary>
        /// [分類9]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category9, this); } }
        /// <summary>
        /// [分類10]タグ
        /// </summary>
        [Column("cate10_id")]
       public int? Category10Id { get { return TermUtils.GetValue(_category10Id, 3209, this); } set { this.SetField(ref _category10Id, TermUtils.ValueForSet(value, 3209, this)); } }
        /// <summary>
        /// Category10Id uses 3209. The two-digit index matters in ChangeItemSourceBinding, where
        /// only the exact string "10" selects Category10Items.
        /// </summary>
        int? _category10Id;
        /// <summary>
        /// [分類10]タグ
        /// </summary>        
        public virtual Category? Category10 { get { return _category10; } set { this.SetField(ref _category10, value); } }
        /// <summary>
        /// Category10 is declared virtual, like every CategoryN object here, so a derived type may
        /// override its accessors. The value kept in _category10 is reached only through this
        /// property.
        /// </summary>
        Category? _category10;
        /// <summary>
        /// [分類10]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category10, this); } }
        /// <summary>
        /// [分類11]タグ
        /// </summary>
        [Column("cate11_id")]
       public int? Category11Id { get { return TermUtils.GetValue(_category11Id, 3210, this); } set { this.SetField(ref _category11Id, TermUtils.ValueForSet(value, 3210, this)); } }
        int? _category11Id;
        /// <summary>
        /// [分類11]タグ
        /// </summary>        
        public virtual Category? Category11 { get { return _category11; } set { this.SetField(ref _category11, value); } }
        Category? _category11;
        /// <summary>
        /// [分類11]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category11, this); } }
        /// <summary>
        /// [分類12]タグ
        /// </summary>
        [Column("cate12_id")]
       public int? Category12Id { get { return TermUtils.GetValue(_category12Id, 3211, this); } set { this.SetField(ref _category12Id, TermUtils.ValueForSet(value, 3211, this)); } }
        int? _category12Id;
        /// <summary>
        /// [分類12]タグ
        /// </summary>        
        public virtual Category? Category12 { get { return _category12; } set { this.SetField(ref _category12, value); } }
        Category? _category12;
        /// <summary>
        /// [分類12]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category12, this); } }
        /// <summary>
        /// [分類13]タグ
        /// </summary>
        [Column("cate13_id")]
       public int? Category13Id { get { return TermUtils.GetValue(_category13Id, 3212, this); } set { this.SetField(ref _category13Id, TermUtils.ValueForSet(value, 3212, this)); } }
        int? _category13Id;
        /// <summary>
        /// [分類13]タグ
        /// </summary>        
        public virtual Category? Category13 { get { return _category13; } set { this.SetField(ref _category13, value); } }
        Category? _category13;
        /// <summary>
        /// [分類13]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category13, this); } }
        /// <summary>
        /// [分類14]タグ
        /// </summary>
        [Column("cate14_id")]
       public int? Category14Id { get { return TermUtils.GetValue(_category14Id, 3213, this); } set { this.SetField(ref _category14Id, TermUtils.ValueForSet(value, 3213, this)); } }
        int? _category14Id;
        /// <summary>
        /// [分類14]タグ
        /// </summary>        
        public virtual Category? Category14 { get { return _category14; } set { this.SetField(ref _category14, value); } }
        Category? _category14;
        /// <summary>
        /// [分類14]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category14, this); } }
        /// <summary>
        /// [分類15]タグ
        /// </summary>
        [Column("cate15_id")]
       public int? Category15Id { get { return TermUtils.GetValue(_category15Id, 3214, this); } set { this.SetField(ref _category15Id, TermUtils.ValueForSet(value, 3214, this)); } }
        int? _category15Id;
        /// <summary>
        /// [分類15]タグ
        /// </summary>        
        public virtual Category? Category15 { get { return _category15; } set { this.SetField(ref _category15, value); } }
        Category? _category15;
        /// <summary>
        /// [分類15]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category15, this); } }
        /// <summary>
        /// [分類16]タグ
        /// </summary>
        [Column("cate16_id")]
       public int? Category16Id { get { return TermUtils.GetValue(_category16Id, 3215, this); } set { this.SetField(ref _category16Id, TermUtils.ValueForSet(value, 3215, this)); } }
        /// <summary>
        /// Category16Id uses 3215. Its sort position is read through Category16Order, which passes
        /// the id together with CategoryNames.Category16 and this instance to GetCategoryOrder on
        /// each read. No order value is stored in this class.
        /// </summary>
        int? _category16Id;
        /// <summary>
        /// [分類16]タグ
        /// </summary>        
        public virtual Category? Category16 { get { return _category16; } set { this.SetField(ref _category16, value); } }
        Category? _category16;
        /// <summary>
        /// [分類16]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category16, this); } }
        /// <summary>
        /// [分類17]タグ
        /// </summary>
        [Column("cate17_id")]
       public int? Category17Id { get { return TermUtils.GetValue(_category17Id, 3216, this); } set { this.SetField(ref _category17Id, TermUtils.ValueForSet(value, 3216, this)); } }
        int? _category17Id;
        /// <summary>
        /// [分類17]タグ
        /// </summary>        
        public virtual Category? Category17 { get { return _category17; } set { this.SetField(ref _category17, value); } }
        Category? _category17;
        /// <summary>
        /// [分類17]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category17, this); } }
        /// <summary>
        /// [分類18]タグ
        /// </summary>
        [Column("cate18_id")]
       public int? Category18Id { get { return TermUtils.GetValue(_category18Id, 3217, this); } set { this.SetField(ref _category18Id, TermUtils.ValueForSet(value, 3217, this)); } }
        int? _category18Id;
        /// <summary>
        /// [分類18]タグ
        /// </summary>        
        public virtual Category? Category18 { get { return _category18; } set { this.SetField(ref _category18, value); } }
        Category? _category18;
        /// <summary>
        /// [分類18]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category18, this); } }
        /// <summary>
        /// [分類19]タグ
        /// </summary>
        [Column("cate19_id")]
       public int? Category19Id { get { return TermUtils.GetValue(_category19Id, 3218, this); } set { this.SetField(ref _category19Id, TermUtils.ValueForSet(value, 3218, this)); } }
        int? _category19Id;
        /// <summary>
        /// [分類19]タグ
        /// </summary>        
        public virtual Category? Category19 { get { return _category19; } set { this.SetField(ref _category19, value); } }
        Category? _category19;
        /// <summary>
        /// [分類19]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category19, this); } }
        /// <summary>
        /// [分類20]タグ
        /// </summary>
        [Column("cate20_id")]
       public int? Category20Id { get { return TermUtils.GetValue(_category20Id, 3219, this); } set { this.SetField(ref _category20Id, TermUtils.ValueForSet(value, 3219, this)); } }
        /// <summary>
        /// Category20Id ends the id run at 3219. The only key after it is 3220, for Period1.
        /// </summary>
        int? _category20Id;
        /// <summary>
        /// [分類20]タグ
        /// </summary>        
        public virtual Category? Category20 { get { return _category20; } set { this.SetField(ref _category20, value); } }
        /// <summary>
        /// Category20 is the last category object. Category20Items after it passes
        /// CategoryNames.Category20, and together with Category20Order it is the last per-category
        /// member. It is matched by case "20" in ChangeItemSourceBinding.
        /// </summary>
        Category? _category20;
        /// <summary>
        /// [分類20]項目リスト
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items { get { return CategoryUtils.GetComboBoxItems(Core.InfoTypes.K, Prisarix.Core.Cate.CategoryNames.Category20, this); } }
        /// <summary>
        /// 日付
        /// </summary>
        [Column("period1")]
        public int? Period1 { get { return TermUtils.GetValue(_period1, 3220, this); } set { this.SetField(ref _period1, TermUtils.ValueForSet(value, 3220, this)); } }
        /// <summary>
        /// Period1 is stored in column period1 under 3220. Date1's setter writes it through this
        /// property, so a derived period also passes through ValueForSet and SetField. For example,
        /// setting Date1 to null sets Period1 to null. Writing Period1 directly does not change
        /// Date1, so the two stay as set until Date1 is next changed.
        /// </summary>
        int? _period1;
        
        #endregion

        #region   Data Row Control

        #region 変更通知プロパティ、コンテキスト Notification Property, Context
        /// <summary>
        /// データベースコンテキスト
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// Comboboxへの項目リストを変更する
        /// </summary>        
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // The whole body sits in a try whose catch discards any exception, whether it comes
            // from the assignment or from a handler run by OnPropertyChanged. The method returns
            // normally either way, so a caller cannot learn whether bound lists were refreshed.
            try
            {
                // Context is set before any notification, so code that reacts to the change and
                // reads back through this instance already finds the new context. It is assigned
                // for every tgtCategory, including one that matches no case. The previous context
                // is simply replaced, with no disposal here.
                this.Context = context;

                // tgtCategory is matched as an exact string against "1" to "20". Inputs such as
                // "01", " 1", "Category1", "0", "21" or null match no case, so only Context
                // changes. A null string in a C# switch matches no case label rather than
                // throwing.
                switch (tgtCategory)
                {
                    // Case "1" refreshes Category1Items. A handler that re-reads it triggers a
                    // fresh GetComboBoxItems call for CategoryNames.Category1 with this instance.
                    case "1":
                        // This is the only place in the class that announces Category1Items.
                        // Setting Category1Id or Category1 does not raise it.
                        this.OnPropertyChanged("Category1Items");
                        break;
                    // Labels map one to one: case "N" raises CategoryNItems and nothing else. To
                    // refresh several lists, the method has to be called once per index, and each
                    // call reassigns Context.
                    case "2":
                        this.OnPropertyChanged("Category2Items");
                        break;
                    case "3":
                        this.OnPropertyChanged("Category3Items");
                        break;
                    case "4":
                        this.OnPropertyChanged("Category4Items");
                        break;
                    // Case "5" raises Category5Items. Each case ends with break, so exactly one
                    // name is raised per call; C# does not allow a non-empty case to fall through
                    // into the next.
                    case "5":
                        this.OnPropertyChanged("Category5Items");
                        break;
                    case "6":
                        this.OnPropertyChanged("Category6Items");
                        break;
                    case "7":
                        this.OnPropertyChanged("Category7Items");
                        break;
                    case "8":
                        this.OnPropertyChanged("Category8Items");
                        break;
                    case "9":
                        this.OnPropertyChanged("Category9Items");
                        break;
                    // The two-digit labels start here. Because the comparison is on whole strings,
                    // "10" reaches this case and never the one for "1".
                    case "10":
                        this.OnPropertyChanged("Category10Items");
                        break;
                    case "11":
                        this.OnPropertyChanged("Category11Items");
                        break;
                    case "12":
                        this.OnPropertyChanged("Category12Items");
                        break;
                    case "13":
                        this.OnPropertyChanged("Category13Items");
                        break;
                    case "14":
                        this.OnPropertyChanged("Category14Items");
                        break;
                    // Case "15" mirrors the rest. No case announces a CategoryNOrder value, so
                    // sort positions bound from those properties are not refreshed by this method.
                    case "15":
                        this.OnPropertyChanged("Category15Items");
                        break;
                    case "16":
                        this.OnPropertyChanged("Category16Items");
                        break;
                    case "17":
                        this.OnPropertyChanged("Category17Items");
                        break;
                    case "18":
                        this.OnPropertyChanged("Category18Items");
                        break;
                    case "19":
                        this.OnPropertyChanged("Category19Items");
                        break;
                    // Case "20" is the highest label and matches Category20Items, the last item
                    // list in the class.
                    case "20":
                        this.OnPropertyChanged("Category20Items");
                        // There is no default branch. An unmatched tgtCategory ends the switch
                        // here with no notification and no error.
                        break;
                }

            }
            catch
            {
                // ignored
            }
        }
        #endregion
        #region 並び順プロパティ Order by Property
        /// <summary>
        /// [分類1]並び順
        /// </summary>
        [NotMapped]
        public int? Category1Order { get { return CategoryUtils.GetCategoryOrder(Category1Id, Prisarix.Core.Cate.CategoryNames.Category1, this); } }
        /// <summary>
        /// [分類2]並び順
        /// </summary>
        [NotMapped]
        public int? Category2Order { get { return CategoryUtils.GetCategoryOrder(Category2Id, Prisarix.Core.Cate.CategoryNames.Category2, this); } }
        /// <summary>
        /// [分類3]並び順
        /// </summary>
        [NotMapped]
        public int? Category3Order { get { return CategoryUtils.GetCategoryOrder(Category3Id, Prisarix.Core.Cate.CategoryNames.Category3, this); } }
        /// <summary>
        /// [分類4]並び順
        /// </summary>
        [NotMapped]
        public int? Category4Order { get { return CategoryUtils.GetCategoryOrder(Category4Id, Prisarix.Core.Cate.CategoryNames.Category4, this); } }
        /// <summary>
        /// [分類5]並び順
        /// </summary>
        [NotMapped]
        public int? Category5Order { get { return CategoryUtils.GetCategoryOrder(Category5Id, Prisarix.Core.Cate.CategoryNames.Category5, this); } }
        /// <summary>
        /// [分類6]並び順
        /// </summary>
        [NotMapped]
        public int? Category6Order { get { return CategoryUtils.GetCategoryOrder(Category6Id, Prisarix.Core.Cate.CategoryNames.Category6, this); } }
        /// <summary>
        /// [分類7]並び順
        /// </summary>
        [NotMapped]
        public int? Category7Order { get { return CategoryUtils.GetCategoryOrder(Category7Id, Prisarix.Core.Cate.CategoryNames.Category7, this); } }
        /// <summary>
        /// [分類8]並び順
        /// </summary>
        [NotMapped]
        public int? Category8Order { get { return CategoryUtils.GetCategoryOrder(Category8Id, Prisarix.Core.Cate.CategoryNames.Category8, this); } }
        /// <summary>
        /// [分類9]並び順
        /// </summary>
        [NotMapped]
        public int? Category9Order { get { return CategoryUtils.GetCategoryOrder(Category9Id, Prisarix.Core.Cate.CategoryNames.Category9, this); } }
        /// <summary>
        /// [分類10]並び順
        /// </summary>
        [NotMapped]
        public int? Category10Order { get { return CategoryUtils.GetCategoryOrder(Category10Id, Prisarix.Core.Cate.CategoryNames.Category10, this); } }
        /// <summary>
        /// [分類11]並び順
        /// </summary>
        [NotMapped]
        public int? Category11Order { get { return CategoryUtils.GetCategoryOrder(Category11Id, Prisarix.Core.Cate.CategoryNames.Category11, this); } }
        /// <summary>
        /// [分類12]並び順
        /// </summary>
        [NotMapped]
        public int? Category12Order { get { return CategoryUtils.GetCategoryOrder(Category12Id, Prisarix.Core.Cate.CategoryNames.Category12, this); } }
        /// <summary>
        /// [分類13]並び順
        /// </summary>
        [NotMapped]
        public int? Category13Order { get { return CategoryUtils.GetCategoryOrder(Category13Id, Prisarix.Core.Cate.CategoryNames.Category13, this); } }
        /// <summary>
        /// [分類14]並び順
        /// </summary>
        [NotMapped]
        public int? Category14Order { get { return CategoryUtils.GetCategoryOrder(Category14Id, Prisarix.Core.Cate.CategoryNames.Category14, this); } }
        /// <summary>
        /// [分類15]並び順
        /// </summary>
        [NotMapped]
        public int? Category15Order { get { return CategoryUtils.GetCategoryOrder(Category15Id, Prisarix.Core.Cate.CategoryNames.Category15, this); } }
        /// <summary>
        /// [分類16]並び順
        /// </summary>
        [NotMapped]
        public int? Category16Order { get { return CategoryUtils.GetCategoryOrder(Category16Id, Prisarix.Core.Cate.CategoryNames.Category16, this); } }
        /// <summary>
        /// [分類17]並び順
        /// </summary>
        [NotMapped]
        public int? Category17Order { get { return CategoryUtils.GetCategoryOrder(Category17Id, Prisarix.Core.Cate.CategoryNames.Category17, this); } }
        /// <summary>
        /// [分類18]並び順
        /// </summary>
        [NotMapped]
        public int? Category18Order { get { return CategoryUtils.GetCategoryOrder(Category18Id, Prisarix.Core.Cate.CategoryNames.Category18, this); } }
        /// <summary>
        /// [分類19]並び順
        /// </summary>
        [NotMapped]
        public int? Category19Order { get { return CategoryUtils.GetCategoryOrder(Category19Id, Prisarix.Core.Cate.CategoryNames.Category19, this); } }
        /// <summary>
        /// [分類20]並び順
        /// </summary>
        [NotMapped]
        public int? Category20Order { get { return CategoryUtils.GetCategoryOrder(Category20Id, Prisarix.Core.Cate.CategoryNames.Category20, this); } }
        #endregion
        #endregion

        #region 行の種類 Info Type
        /// <summary>
        /// 行の種類
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.K;
        #endregion
    }
}
