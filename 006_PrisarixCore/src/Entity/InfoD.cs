/*
 * Holds one stored record of the D information type as a fixed grid of generic slots: 100 texts,
 * 20 decimals, 20 integers, 20 flags, 20 dates, 20 times, 20 category ids and one period, each
 * tied to a column by attribute. Every mapped value except Id is read through TermUtils.GetValue
 * and written through TermUtils.ValueForSet, using its own number from 900 to 1120, and changes
 * are reported through the inherited SetField. Text setters also announce their derived TextShort
 * property, and the Date1 setter recomputes Period1 and the Base date. Category lists and orders
 * are computed from CategoryUtils on every read, and ChangeItemSourceBinding stores a context and
 * then re-announces one list.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// InfoD inherits SetField, OnPropertyChanged, Base and CreatedAt from InfoBase, because none
    /// of them is declared here. Every TermUtils and CategoryUtils call passes this instance along
    /// with the value, so those helpers can take the whole record into account, not just the single
    /// slot they are handling.
    /// </summary>
    public class InfoD : InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// The [NotMapped] attribute sits above the doc comment but still applies to the Check
        /// property that follows, so Check is kept out of the column mapping and lives only on this
        /// object. Unlike Check1 to Check20, it bypasses TermUtils: the getter returns _check as
        /// stored, and the setter hands the raw value to SetField.
        /// </summary>
        [NotMapped]
        /// <summary>
        /// チェックボックス
        /// </summary>
        public bool Check { get => _check; set => SetField(ref _check, value); }
        /// <summary>
        /// A new instance starts with false here, and no column mapping ever fills this field.
        /// </summary>
        private bool _check;

        /// <summary>
        /// ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }




        /// <summary>
        /// テキスト1
        /// </summary>
        [Column("text1")]
        public string? Text1 { get => TermUtils.GetValue(_text1, 900, this); set { if (SetField(ref _text1, TermUtils.ValueForSet(value, 900, this))) OnPropertyChanged("TextShort1"); } }
        /// <summary>
        /// Read path for Text1: the getter passes _text1, the number 900 and this record to
        /// TermUtils.GetValue and returns that result, so a caller may see something other than the
        /// raw field. Write path: the incoming value goes first through TermUtils.ValueForSet with
        /// the same number, and SetField stores that result, not the raw argument. Only when
        /// SetField returns true does the setter raise a notification for TextShort1, which is
        /// derived from Text1 and has no setter of its own.
        /// </summary>
        private string? _text1;
        /// <summary>
        /// テキスト2
        /// </summary>
        [Column("text2")]
        public string? Text2 { get => TermUtils.GetValue(_text2, 901, this); set { if (SetField(ref _text2, TermUtils.ValueForSet(value, 901, this))) OnPropertyChanged("TextShort2"); } }
        /// <summary>
        /// Each TextN uses the number 899 + N in both its getter and its setter, so Text2 uses 901.
        /// When you edit a slot, keep the two numbers equal, because these TermUtils calls are the
        /// only place in this class where a property is tied to its number.
        /// </summary>
        private string? _text2;
        /// <summary>
        /// テキスト3
        /// </summary>
        [Column("text3")]
        public string? Text3 { get => TermUtils.GetValue(_text3, 902, this); set { if (SetField(ref _text3, TermUtils.ValueForSet(value, 902, this))) OnPropertyChanged("TextShort3"); } }
        /// <summary>
        /// Text3 uses 902 and notifies "TextShort3" by a plain string. A misspelled name would
        /// still compile, but it would announce a property that does not exist, and views bound to
        /// TextShort3 would not be told about the change.
        /// </summary>
        private string? _text3;
        /// <summary>
        /// テキスト4
        /// </summary>
        [Column("text4")]
        public string? Text4 { get => TermUtils.GetValue(_text4, 903, this); set { if (SetField(ref _text4, TermUtils.ValueForSet(value, 903, this))) OnPropertyChanged("TextShort4"); } }
        private string? _text4;
        /// <summary>
        /// テキスト5
        /// </summary>
        [Column("text5")]
        public string? Text5 { get => TermUtils.GetValue(_text5, 904, this); set { if (SetField(ref _text5, TermUtils.ValueForSet(value, 904, this))) OnPropertyChanged("TextShort5"); } }
        /// <summary>
        /// Text5 uses 904. The store happens before the announcement because the notification sits
        /// inside the if around SetField. Any listener that reads TextShort5 during that
        /// notification therefore works from the Text5 value that is already stored.
        /// </summary>
        private string? _text5;
        /// <summary>
        /// テキスト6
        /// </summary>
        [Column("text6")]
        public string? Text6 { get => TermUtils.GetValue(_text6, 905, this); set { if (SetField(ref _text6, TermUtils.ValueForSet(value, 905, this))) OnPropertyChanged("TextShort6"); } }
        private string? _text6;
        /// <summary>
        /// テキスト7
        /// </summary>
        [Column("text7")]
        public string? Text7 { get => TermUtils.GetValue(_text7, 906, this); set { if (SetField(ref _text7, TermUtils.ValueForSet(value, 906, this))) OnPropertyChanged("TextShort7"); } }
        private string? _text7;
        /// <summary>
        /// テキスト8
        /// </summary>
        [Column("text8")]
        public string? Text8 { get => TermUtils.GetValue(_text8, 907, this); set { if (SetField(ref _text8, TermUtils.ValueForSet(value, 907, this))) OnPropertyChanged("TextShort8"); } }
        private string? _text8;
        /// <summary>
        /// テキスト9
        /// </summary>
        [Column("text9")]
        public string? Text9 { get => TermUtils.GetValue(_text9, 908, this); set { if (SetField(ref _text9, TermUtils.ValueForSet(value, 908, this))) OnPropertyChanged("TextShort9"); } }
        private string? _text9;
        /// <summary>
        /// テキスト10
        /// </summary>
        [Column("text10")]
        public string? Text10 { get => TermUtils.GetValue(_text10, 909, this); set { if (SetField(ref _text10, TermUtils.ValueForSet(value, 909, this))) OnPropertyChanged("TextShort10"); } }
        /// <summary>
        /// Text10 uses 899 + 10 = 909. Its notified name "TextShort10" has the same suffix as the
        /// property, and all hundred text slots follow this pairing rule.
        /// </summary>
        private string? _text10;
        /// <summary>
        /// テキスト11
        /// </summary>
        [Column("text11")]
        public string? Text11 { get => TermUtils.GetValue(_text11, 910, this); set { if (SetField(ref _text11, TermUtils.ValueForSet(value, 910, this))) OnPropertyChanged("TextShort11"); } }
        private string? _text11;
        /// <summary>
        /// テキスト12
        /// </summary>
        [Column("text12")]
        public string? Text12 { get => TermUtils.GetValue(_text12, 911, this); set { if (SetField(ref _text12, TermUtils.ValueForSet(value, 911, this))) OnPropertyChanged("TextShort12"); } }
        private string? _text12;
        /// <summary>
        /// テキスト13
        /// </summary>
        [Column("text13")]
        public string? Text13 { get => TermUtils.GetValue(_text13, 912, this); set { if (SetField(ref _text13, TermUtils.ValueForSet(value, 912, this))) OnPropertyChanged("TextShort13"); } }
        private string? _text13;
        /// <summary>
        /// テキスト14
        /// </summary>
        [Column("text14")]
        public string? Text14 { get => TermUtils.GetValue(_text14, 913, this); set { if (SetField(ref _text14, TermUtils.ValueForSet(value, 913, this))) OnPropertyChanged("TextShort14"); } }
        private string? _text14;
        /// <summary>
        /// テキスト15
        /// </summary>
        [Column("text15")]
        public string? Text15 { get => TermUtils.GetValue(_text15, 914, this); set { if (SetField(ref _text15, TermUtils.ValueForSet(value, 914, this))) OnPropertyChanged("TextShort15"); } }
        private string? _text15;
        /// <summary>
        /// テキスト16
        /// </summary>
        [Column("text16")]
        public string? Text16 { get => TermUtils.GetValue(_text16, 915, this); set { if (SetField(ref _text16, TermUtils.ValueForSet(value, 915, this))) OnPropertyChanged("TextShort16"); } }
        private string? _text16;
        /// <summary>
        /// テキスト17
        /// </summary>
        [Column("text17")]
        public string? Text17 { get => TermUtils.GetValue(_text17, 916, this); set { if (SetField(ref _text17, TermUtils.ValueForSet(value, 916, this))) OnPropertyChanged("TextShort17"); } }
        private string? _text17;
        /// <summary>
        /// テキスト18
        /// </summary>
        [Column("text18")]
        public string? Text18 { get => TermUtils.GetValue(_text18, 917, this); set { if (SetField(ref _text18, TermUtils.ValueForSet(value, 917, this))) OnPropertyChanged("TextShort18"); } }
        private string? _text18;
        /// <summary>
        /// テキスト19
        /// </summary>
        [Column("text19")]
        public string? Text19 { get => TermUtils.GetValue(_text19, 918, this); set { if (SetField(ref _text19, TermUtils.ValueForSet(value, 918, this))) OnPropertyChanged("TextShort19"); } }
        private string? _text19;
        /// <summary>
        /// テキスト20
        /// </summary>
        [Column("text20")]
        public string? Text20 { get => TermUtils.GetValue(_text20, 919, this); set { if (SetField(ref _text20, TermUtils.ValueForSet(value, 919, this))) OnPropertyChanged("TextShort20"); } }
        /// <summary>
        /// Text20 uses 919. The column "text20", the property, the field _text20 and "TextShort20"
        /// all carry the suffix 20, while only the TermUtils number is offset by 899.
        /// </summary>
        private string? _text20;
        /// <summary>
        /// テキスト21
        /// </summary>
        [Column("text21")]
        public string? Text21 { get => TermUtils.GetValue(_text21, 920, this); set { if (SetField(ref _text21, TermUtils.ValueForSet(value, 920, this))) OnPropertyChanged("TextShort21"); } }
        private string? _text21;
        /// <summary>
        /// テキスト22
        /// </summary>
        [Column("text22")]
        public string? Text22 { get => TermUtils.GetValue(_text22, 921, this); set { if (SetField(ref _text22, TermUtils.ValueForSet(value, 921, this))) OnPropertyChanged("TextShort22"); } }
        private string? _text22;
        /// <summary>
        /// テキスト23
        /// </summary>
        [Column("text23")]
        public string? Text23 { get => TermUtils.GetValue(_text23, 922, this); set { if (SetField(ref _text23, TermUtils.ValueForSet(value, 922, this))) OnPropertyChanged("TextShort23"); } }
        private string? _text23;
        /// <summary>
        /// テキスト24
        /// </summary>
        [Column("text24")]
        public string? Text24 { get => TermUtils.GetValue(_text24, 923, this); set { if (SetField(ref _text24, TermUtils.ValueForSet(value, 923, this))) OnPropertyChanged("TextShort24"); } }
        private string? _text24;
        /// <summary>
        /// テキスト25
        /// </summary>
        [Column("text25")]
        public string? Text25 { get => TermUtils.GetValue(_text25, 924, this); set { if (SetField(ref _text25, TermUtils.ValueForSet(value, 924, this))) OnPropertyChanged("TextShort25"); } }
        private string? _text25;
        /// <summary>
        /// テキスト26
        /// </summary>
        [Column("text26")]
        public string? Text26 { get => TermUtils.GetValue(_text26, 925, this); set { if (SetField(ref _text26, TermUtils.ValueForSet(value, 925, this))) OnPropertyChanged("TextShort26"); } }
        private string? _text26;
        /// <summary>
        /// テキスト27
        /// </summary>
        [Column("text27")]
        public string? Text27 { get => TermUtils.GetValue(_text27, 926, this); set { if (SetField(ref _text27, TermUtils.ValueForSet(value, 926, this))) OnPropertyChanged("TextShort27"); } }
        private string? _text27;
        /// <summary>
        /// テキスト28
        /// </summary>
        [Column("text28")]
        public string? Text28 { get => TermUtils.GetValue(_text28, 927, this); set { if (SetField(ref _text28, TermUtils.ValueForSet(value, 927, this))) OnPropertyChanged("TextShort28"); } }
        private string? _text28;
        /// <summary>
        /// テキスト29
        /// </summary>
        [Column("text29")]
        public string? Text29 { get => TermUtils.GetValue(_text29, 928, this); set { if (SetField(ref _text29, TermUtils.ValueForSet(value, 928, this))) OnPropertyChanged("TextShort29"); } }
        private string? _text29;
        /// <summary>
        /// テキスト30
        /// </summary>
        [Column("text30")]
        public string? Text30 { get => TermUtils.GetValue(_text30, 929, this); set { if (SetField(ref _text30, TermUtils.ValueForSet(value, 929, this))) OnPropertyChanged("TextShort30"); } }
        /// <summary>
        /// Text30 uses 929. Writing _text30 directly, instead of through Text30, would skip both
        /// ValueForSet and the TextShort30 notification, so code in this class goes through the
        /// property whenever those steps matter.
        /// </summary>
        private string? _text30;
        /// <summary>
        /// テキスト31
        /// </summary>
        [Column("text31")]
        public string? Text31 { get => TermUtils.GetValue(_text31, 930, this); set { if (SetField(ref _text31, TermUtils.ValueForSet(value, 930, this))) OnPropertyChanged("TextShort31"); } }
        private string? _text31;
        /// <summary>
        /// テキスト32
        /// </summary>
        [Column("text32")]
        public string? Text32 { get => TermUtils.GetValue(_text32, 931, this); set { if (SetField(ref _text32, TermUtils.ValueForSet(value, 931, this))) OnPropertyChanged("TextShort32"); } }
        private string? _text32;
        /// <summary>
        /// テキスト33
        /// </summary>
        [Column("text33")]
        public string? Text33 { get => TermUtils.GetValue(_text33, 932, this); set { if (SetField(ref _text33, TermUtils.ValueForSet(value, 932, this))) OnPropertyChanged("TextShort33"); } }
        private string? _text33;
        /// <summary>
        /// テキスト34
        /// </summary>
        [Column("text34")]
        public string? Text34 { get => TermUtils.GetValue(_text34, 933, this); set { if (SetField(ref _text34, TermUtils.ValueForSet(value, 933, this))) OnPropertyChanged("TextShort34"); } }
        private string? _text34;
        /// <summary>
        /// テキスト35
        /// </summary>
        [Column("text35")]
        public string? Text35 { get => TermUtils.GetValue(_text35, 934, this); set { if (SetField(ref _text35, TermUtils.ValueForSet(value, 934, this))) OnPropertyChanged("TextShort35"); } }
        private string? _text35;
        /// <summary>
        /// テキスト36
        /// </summary>
        [Column("text36")]
        public string? Text36 { get => TermUtils.GetValue(_text36, 935, this); set { if (SetField(ref _text36, TermUtils.ValueForSet(value, 935, this))) OnPropertyChanged("TextShort36"); } }
        private string? _text36;
        /// <summary>
        /// テキスト37
        /// </summary>
        [Column("text37")]
        public string? Text37 { get => TermUtils.GetValue(_text37, 936, this); set { if (SetField(ref _text37, TermUtils.ValueForSet(value, 936, this))) OnPropertyChanged("TextShort37"); } }
        private string? _text37;
        /// <summary>
        /// テキスト38
        /// </summary>
        [Column("text38")]
        public string? Text38 { get => TermUtils.GetValue(_text38, 937, this); set { if (SetField(ref _text38, TermUtils.ValueForSet(value, 937, this))) OnPropertyChanged("TextShort38"); } }
        private string? _text38;
        /// <summary>
        /// テキスト39
        /// </summary>
        [Column("text39")]
        public string? Text39 { get => TermUtils.GetValue(_text39, 938, this); set { if (SetField(ref _text39, TermUtils.ValueForSet(value, 938, this))) OnPropertyChanged("TextShort39"); } }
        private string? _text39;
        /// <summary>
        /// テキスト40
        /// </summary>
        [Column("text40")]
        public string? Text40 { get => TermUtils.GetValue(_text40, 939, this); set { if (SetField(ref _text40, TermUtils.ValueForSet(value, 939, this))) OnPropertyChanged("TextShort40"); } }
        /// <summary>
        /// Text40 uses 939. If SetField reports no change, for example when ValueForSet yields the
        /// value already held, TextShort40 is not announced.
        /// </summary>
        private string? _text40;
        /// <summary>
        /// テキスト41
        /// </summary>
        [Column("text41")]
        public string? Text41 { get => TermUtils.GetValue(_text41, 940, this); set { if (SetField(ref _text41, TermUtils.ValueForSet(value, 940, this))) OnPropertyChanged("TextShort41"); } }
        private string? _text41;
        /// <summary>
        /// テキスト42
        /// </summary>
        [Column("text42")]
        public string? Text42 { get => TermUtils.GetValue(_text42, 941, this); set { if (SetField(ref _text42, TermUtils.ValueForSet(value, 941, this))) OnPropertyChanged("TextShort42"); } }
        private string? _text42;
        /// <summary>
        /// テキスト43
        /// </summary>
        [Column("text43")]
        public string? Text43 { get => TermUtils.GetValue(_text43, 942, this); set { if (SetField(ref _text43, TermUtils.ValueForSet(value, 942, this))) OnPropertyChanged("TextShort43"); } }
        private string? _text43;
        /// <summary>
        /// テキスト44
        /// </summary>
        [Column("text44")]
        public string? Text44 { get => TermUtils.GetValue(_text44, 943, this); set { if (SetField(ref _text44, TermUtils.ValueForSet(value, 943, this))) OnPropertyChanged("TextShort44"); } }
        private string? _text44;
        /// <summary>
        /// テキスト45
        /// </summary>
        [Column("text45")]
        public string? Text45 { get => TermUtils.GetValue(_text45, 944, this); set { if (SetField(ref _text45, TermUtils.ValueForSet(value, 944, this))) OnPropertyChanged("TextShort45"); } }
        private string? _text45;
        /// <summary>
        /// テキスト46
        /// </summary>
        [Column("text46")]
        public string? Text46 { get => TermUtils.GetValue(_text46, 945, this); set { if (SetField(ref _text46, TermUtils.ValueForSet(value, 945, this))) OnPropertyChanged("TextShort46"); } }
        private string? _text46;
        /// <summary>
        /// テキスト47
        /// </summary>
        [Column("text47")]
        public string? Text47 { get => TermUtils.GetValue(_text47, 946, this); set { if (SetField(ref _text47, TermUtils.ValueForSet(value, 946, this))) OnPropertyChanged("TextShort47"); } }
        private string? _text47;
        /// <summary>
        /// テキスト48
        /// </summary>
        [Column("text48")]
        public string? Text48 { get => TermUtils.GetValue(_text48, 947, this); set { if (SetField(ref _text48, TermUtils.ValueForSet(value, 947, this))) OnPropertyChanged("TextShort48"); } }
        private string? _text48;
        /// <summary>
        /// テキスト49
        /// </summary>
        [Column("text49")]
        public string? Text49 { get => TermUtils.GetValue(_text49, 948, this); set { if (SetField(ref _text49, TermUtils.ValueForSet(value, 948, this))) OnPropertyChanged("TextShort49"); } }
        private string? _text49;
        /// <summary>
        /// テキスト50
        /// </summary>
        [Column("text50")]
        public string? Text50 { get => TermUtils.GetValue(_text50, 949, this); set { if (SetField(ref _text50, TermUtils.ValueForSet(value, 949, this))) OnPropertyChanged("TextShort50"); } }
        /// <summary>
        /// Text50 uses 949, which is halfway through the text block. Its getter and setter have the
        /// same shape as every other TextN, so any change to that shape has to be made in all
        /// hundred slots to keep them alike.
        /// </summary>
        private string? _text50;
        /// <summary>
        /// テキスト51
        /// </summary>
        [Column("text51")]
        public string? Text51 { get => TermUtils.GetValue(_text51, 950, this); set { if (SetField(ref _text51, TermUtils.ValueForSet(value, 950, this))) OnPropertyChanged("TextShort51"); } }
        private string? _text51;
        /// <summary>
        /// テキスト52
        /// </summary>
        [Column("text52")]
        public string? Text52 { get => TermUtils.GetValue(_text52, 951, this); set { if (SetField(ref _text52, TermUtils.ValueForSet(value, 951, this))) OnPropertyChanged("TextShort52"); } }
        private string? _text52;
        /// <summary>
        /// テキスト53
        /// </summary>
        [Column("text53")]
        public string? Text53 { get => TermUtils.GetValue(_text53, 952, this); set { if (SetField(ref _text53, TermUtils.ValueForSet(value, 952, this))) OnPropertyChanged("TextShort53"); } }
        private string? _text53;
        /// <summary>
        /// テキスト54
        /// </summary>
        [Column("text54")]
        public string? Text54 { get => TermUtils.GetValue(_text54, 953, this); set { if (SetField(ref _text54, TermUtils.ValueForSet(value, 953, this))) OnPropertyChanged("TextShort54"); } }
        private string? _text54;
        /// <summary>
        /// テキスト55
        /// </summary>
        [Column("text55")]
        public string? Text55 { get => TermUtils.GetValue(_text55, 954, this); set { if (SetField(ref _text55, TermUtils.ValueForSet(value, 954, this))) OnPropertyChanged("TextShort55"); } }
        private string? _text55;
        /// <summary>
        /// テキスト56
        /// </summary>
        [Column("text56")]
        public string? Text56 { get => TermUtils.GetValue(_text56, 955, this); set { if (SetField(ref _text56, TermUtils.ValueForSet(value, 955, this))) OnPropertyChanged("TextShort56"); } }
        private string? _text56;
        /// <summary>
        /// テキスト57
        /// </summary>
        [Column("text57")]
        public string? Text57 { get => TermUtils.GetValue(_text57, 956, this); set { if (SetField(ref _text57, TermUtils.ValueForSet(value, 956, this))) OnPropertyChanged("TextShort57"); } }
        private string? _text57;
        /// <summary>
        /// テキスト58
        /// </summary>
        [Column("text58")]
        public string? Text58 { get => TermUtils.GetValue(_text58, 957, this); set { if (SetField(ref _text58, TermUtils.ValueForSet(value, 957, this))) OnPropertyChanged("TextShort58"); } }
        private string? _text58;
        /// <summary>
        /// テキスト59
        /// </summary>
        [Column("text59")]
        public string? Text59 { get => TermUtils.GetValue(_text59, 958, this); set { if (SetField(ref _text59, TermUtils.ValueForSet(value, 958, this))) OnPropertyChanged("TextShort59"); } }
        private string? _text59;
        /// <summary>
        /// テキスト60
        /// </summary>
        [Column("text60")]
        public string? Text60 { get => TermUtils.GetValue(_text60, 959, this); set { if (SetField(ref _text60, TermUtils.ValueForSet(value, 959, this))) OnPropertyChanged("TextShort60"); } }
        /// <summary>
        /// Text60 uses 959. The value comes back through GetValue on every read, so two reads
        /// around an unrelated change to this record can return different text if GetValue takes
        /// the record into account.
        /// </summary>
        private string? _text60;
        /// <summary>
        /// テキスト61
        /// </summary>
        [Column("text61")]
        public string? Text61 { get => TermUtils.GetValue(_text61, 960, this); set { if (SetField(ref _text61, TermUtils.ValueForSet(value, 960, this))) OnPropertyChanged("TextShort61"); } }
        private string? _text61;
        /// <summary>
        /// テキスト62
        /// </summary>
        [Column("text62")]
        public string? Text62 { get => TermUtils.GetValue(_text62, 961, this); set { if (SetField(ref _text62, TermUtils.ValueForSet(value, 961, this))) OnPropertyChanged("TextShort62"); } }
        private string? _text62;
        /// <summary>
        /// テキスト63
        /// </summary>
        [Column("text63")]
        public string? Text63 { get => TermUtils.GetValue(_text63, 962, this); set { if (SetField(ref _text63, TermUtils.ValueForSet(value, 962, this))) OnPropertyChanged("TextShort63"); } }
        private string? _text63;
        /// <summary>
        /// テキスト64
        /// </summary>
        [Column("text64")]
        public string? Text64 { get => TermUtils.GetValue(_text64, 963, this); set { if (SetField(ref _text64, TermUtils.ValueForSet(value, 963, this))) OnPropertyChanged("TextShort64"); } }
        private string? _text64;
        /// <summary>
        /// テキスト65
        /// </summary>
        [Column("text65")]
        public string? Text65 { get => TermUtils.GetValue(_text65, 964, this); set { if (SetField(ref _text65, TermUtils.ValueForSet(value, 964, this))) OnPropertyChanged("TextShort65"); } }
        private string? _text65;
        /// <summary>
        /// テキスト66
        /// </summary>
        [Column("text66")]
        public string? Text66 { get => TermUtils.GetValue(_text66, 965, this); set { if (SetField(ref _text66, TermUtils.ValueForSet(value, 965, this))) OnPropertyChanged("TextShort66"); } }
        private string? _text66;
        /// <summary>
        /// テキスト67
        /// </summary>
        [Column("text67")]
        public string? Text67 { get => TermUtils.GetValue(_text67, 966, this); set { if (SetField(ref _text67, TermUtils.ValueForSet(value, 966, this))) OnPropertyChanged("TextShort67"); } }
        private string? _text67;
        /// <summary>
        /// テキスト68
        /// </summary>
        [Column("text68")]
        public string? Text68 { get => TermUtils.GetValue(_text68, 967, this); set { if (SetField(ref _text68, TermUtils.ValueForSet(value, 967, this))) OnPropertyChanged("TextShort68"); } }
        private string? _text68;
        /// <summary>
        /// テキスト69
        /// </summary>
        [Column("text69")]
        public string? Text69 { get => TermUtils.GetValue(_text69, 968, this); set { if (SetField(ref _text69, TermUtils.ValueForSet(value, 968, this))) OnPropertyChanged("TextShort69"); } }
        private string? _text69;
        /// <summary>
        /// テキスト70
        /// </summary>
        [Column("text70")]
        public string? Text70 { get => TermUtils.GetValue(_text70, 969, this); set { if (SetField(ref _text70, TermUtils.ValueForSet(value, 969, this))) OnPropertyChanged("TextShort70"); } }
        /// <summary>
        /// Text70 uses 969. Its derived TextShort70 reads the Text70 property, not _text70, so the
        /// short form is computed from GetValue's result.
        /// </summary>
        private string? _text70;
        /// <summary>
        /// テキスト71
        /// </summary>
        [Column("text71")]
        public string? Text71 { get => TermUtils.GetValue(_text71, 970, this); set { if (SetField(ref _text71, TermUtils.ValueForSet(value, 970, this))) OnPropertyChanged("TextShort71"); } }
        private string? _text71;
        /// <summary>
        /// テキスト72
        /// </summary>
        [Column("text72")]
        public string? Text72 { get => TermUtils.GetValue(_text72, 971, this); set { if (SetField(ref _text72, TermUtils.ValueForSet(value, 971, this))) OnPropertyChanged("TextShort72"); } }
        private string? _text72;
        /// <summary>
        /// テキスト73
        /// </summary>
        [Column("text73")]
        public string? Text73 { get => TermUtils.GetValue(_text73, 972, this); set { if (SetField(ref _text73, TermUtils.ValueForSet(value, 972, this))) OnPropertyChanged("TextShort73"); } }
        private string? _text73;
        /// <summary>
        /// テキスト74
        /// </summary>
        [Column("text74")]
        public string? Text74 { get => TermUtils.GetValue(_text74, 973, this); set { if (SetField(ref _text74, TermUtils.ValueForSet(value, 973, this))) OnPropertyChanged("TextShort74"); } }
        private string? _text74;
        /// <summary>
        /// テキスト75
        /// </summary>
        [Column("text75")]
        public string? Text75 { get => TermUtils.GetValue(_text75, 974, this); set { if (SetField(ref _text75, TermUtils.ValueForSet(value, 974, this))) OnPropertyChanged("TextShort75"); } }
        private string? _text75;
        /// <summary>
        /// テキスト76
        /// </summary>
        [Column("text76")]
        public string? Text76 { get => TermUtils.GetValue(_text76, 975, this); set { if (SetField(ref _text76, TermUtils.ValueForSet(value, 975, this))) OnPropertyChanged("TextShort76"); } }
        private string? _text76;
        /// <summary>
        /// テキスト77
        /// </summary>
        [Column("text77")]
        public string? Text77 { get => TermUtils.GetValue(_text77, 976, this); set { if (SetField(ref _text77, TermUtils.ValueForSet(value, 976, this))) OnPropertyChanged("TextShort77"); } }
        private string? _text77;
        /// <summary>
        /// テキスト78
        /// </summary>
        [Column("text78")]
        public string? Text78 { get => TermUtils.GetValue(_text78, 977, this); set { if (SetField(ref _text78, TermUtils.ValueForSet(value, 977, this))) OnPropertyChanged("TextShort78"); } }
        private string? _text78;
        /// <summary>
        /// テキスト79
        /// </summary>
        [Column("text79")]
        public string? Text79 { get => TermUtils.GetValue(_text79, 978, this); set { if (SetField(ref _text79, TermUtils.ValueForSet(value, 978, this))) OnPropertyChanged("TextShort79"); } }
        private string? _text79;
        /// <summary>
        /// テキスト80
        /// </summary>
        [Column("text80")]
        public string? Text80 { get => TermUtils.GetValue(_text80, 979, this); set { if (SetField(ref _text80, TermUtils.ValueForSet(value, 979, this))) OnPropertyChanged("TextShort80"); } }
        /// <summary>
        /// Text80 uses 979. A null argument follows the same route as any other value: ValueForSet
        /// receives null with 979, and SetField stores whatever comes back.
        /// </summary>
        private string? _text80;
        /// <summary>
        /// テキスト81
        /// </summary>
        [Column("text81")]
        public string? Text81 { get => TermUtils.GetValue(_text81, 980, this); set { if (SetField(ref _text81, TermUtils.ValueForSet(value, 980, this))) OnPropertyChanged("TextShort81"); } }
        private string? _text81;
        /// <summary>
        /// テキスト82
        /// </summary>
        [Column("text82")]
        public string? Text82 { get => TermUtils.GetValue(_text82, 981, this); set { if (SetField(ref _text82, TermUtils.ValueForSet(value, 981, this))) OnPropertyChanged("TextShort82"); } }
        private string? _text82;
        /// <summary>
        /// テキスト83
        /// </summary>
        [Column("text83")]
        public string? Text83 { get => TermUtils.GetValue(_text83, 982, this); set { if (SetField(ref _text83, TermUtils.ValueForSet(value, 982, this))) OnPropertyChanged("TextShort83"); } }
        private string? _text83;
        /// <summary>
        /// テキスト84
        /// </summary>
        [Column("text84")]
        public string? Text84 { get => TermUtils.GetValue(_text84, 983, this); set { if (SetField(ref _text84, TermUtils.ValueForSet(value, 983, this))) OnPropertyChanged("TextShort84"); } }
        private string? _text84;
        /// <summary>
        /// テキスト85
        /// </summary>
        [Column("text85")]
        public string? Text85 { get => TermUtils.GetValue(_text85, 984, this); set { if (SetField(ref _text85, TermUtils.ValueForSet(value, 984, this))) OnPropertyChanged("TextShort85"); } }
        private string? _text85;
        /// <summary>
        /// テキスト86
        /// </summary>
        [Column("text86")]
        public string? Text86 { get => TermUtils.GetValue(_text86, 985, this); set { if (SetField(ref _text86, TermUtils.ValueForSet(value, 985, this))) OnPropertyChanged("TextShort86"); } }
        private string? _text86;
        /// <summary>
        /// テキスト87
        /// </summary>
        [Column("text87")]
        public string? Text87 { get => TermUtils.GetValue(_text87, 986, this); set { if (SetField(ref _text87, TermUtils.ValueForSet(value, 986, this))) OnPropertyChanged("TextShort87"); } }
        private string? _text87;
        /// <summary>
        /// テキスト88
        /// </summary>
        [Column("text88")]
        public string? Text88 { get => TermUtils.GetValue(_text88, 987, this); set { if (SetField(ref _text88, TermUtils.ValueForSet(value, 987, this))) OnPropertyChanged("TextShort88"); } }
        private string? _text88;
        /// <summary>
        /// テキスト89
        /// </summary>
        [Column("text89")]
        public string? Text89 { get => TermUtils.GetValue(_text89, 988, this); set { if (SetField(ref _text89, TermUtils.ValueForSet(value, 988, this))) OnPropertyChanged("TextShort89"); } }
        private string? _text89;
        /// <summary>
        /// テキスト90
        /// </summary>
        [Column("text90")]
        public string? Text90 { get => TermUtils.GetValue(_text90, 989, this); set { if (SetField(ref _text90, TermUtils.ValueForSet(value, 989, this))) OnPropertyChanged("TextShort90"); } }
        /// <summary>
        /// Text90 uses 989. Nine of the ten remaining text slots, Text91 to Text99, use 990 to 998.
        /// </summary>
        private string? _text90;
        /// <summary>
        /// テキスト91
        /// </summary>
        [Column("text91")]
        public string? Text91 { get => TermUtils.GetValue(_text91, 990, this); set { if (SetField(ref _text91, TermUtils.ValueForSet(value, 990, this))) OnPropertyChanged("TextShort91"); } }
        private string? _text91;
        /// <summary>
        /// テキスト92
        /// </summary>
        [Column("text92")]
        public string? Text92 { get => TermUtils.GetValue(_text92, 991, this); set { if (SetField(ref _text92, TermUtils.ValueForSet(value, 991, this))) OnPropertyChanged("TextShort92"); } }
        private string? _text92;
        /// <summary>
        /// テキスト93
        /// </summary>
        [Column("text93")]
        public string? Text93 { get => TermUtils.GetValue(_text93, 992, this); set { if (SetField(ref _text93, TermUtils.ValueForSet(value, 992, this))) OnPropertyChanged("TextShort93"); } }
        private string? _text93;
        /// <summary>
        /// テキスト94
        /// </summary>
        [Column("text94")]
        public string? Text94 { get => TermUtils.GetValue(_text94, 993, this); set { if (SetField(ref _text94, TermUtils.ValueForSet(value, 993, this))) OnPropertyChanged("TextShort94"); } }
        private string? _text94;
        /// <summary>
        /// テキスト95
        /// </summary>
        [Column("text95")]
        public string? Text95 { get => TermUtils.GetValue(_text95, 994, this); set { if (SetField(ref _text95, TermUtils.ValueForSet(value, 994, this))) OnPropertyChanged("TextShort95"); } }
        private string? _text95;
        /// <summary>
        /// テキスト96
        /// </summary>
        [Column("text96")]
        public string? Text96 { get => TermUtils.GetValue(_text96, 995, this); set { if (SetField(ref _text96, TermUtils.ValueForSet(value, 995, this))) OnPropertyChanged("TextShort96"); } }
        private string? _text96;
        /// <summary>
        /// テキスト97
        /// </summary>
        [Column("text97")]
        public string? Text97 { get => TermUtils.GetValue(_text97, 996, this); set { if (SetField(ref _text97, TermUtils.ValueForSet(value, 996, this))) OnPropertyChanged("TextShort97"); } }
        private string? _text97;
        /// <summary>
        /// テキスト98
        /// </summary>
        [Column("text98")]
        public string? Text98 { get => TermUtils.GetValue(_text98, 997, this); set { if (SetField(ref _text98, TermUtils.ValueForSet(value, 997, this))) OnPropertyChanged("TextShort98"); } }
        private string? _text98;
        /// <summary>
        /// テキスト99
        /// </summary>
        [Column("text99")]
        public string? Text99 { get => TermUtils.GetValue(_text99, 998, this); set { if (SetField(ref _text99, TermUtils.ValueForSet(value, 998, this))) OnPropertyChanged("TextShort99"); } }
        private string? _text99;
        /// <summary>
        /// テキスト100
        /// </summary>
        [Column("text100")]
        public string? Text100 { get => TermUtils.GetValue(_text100, 999, this); set { if (SetField(ref _text100, TermUtils.ValueForSet(value, 999, this))) OnPropertyChanged("TextShort100"); } }
        /// <summary>
        /// Text100 uses 999, the last number in the text block. Num1 already uses 1000, so a new
        /// text slot would need a number outside the range 900 to 999.
        /// </summary>
        private string? _text100;
        /// <summary>
        /// TextShort1 is computed from the Text1 property, that is, from GetValue's result, by
        /// TermUtils.GetTextShort. It is typed as non-nullable string even though Text1 may be
        /// null. [NotMapped] keeps it out of storage, and it has no field, so it is recomputed on
        /// every read. That is why the Text1 setter has to announce it explicitly.
        /// </summary>
        [NotMapped]
        public string TextShort1 => TermUtils.GetTextShort(Text1);
        /// <summary>
        /// Within this class, only the Text2 setter raises a notification for "TextShort2". A write
        /// that bypasses the property and goes to _text2 directly changes this value without
        /// announcing it.
        /// </summary>
        [NotMapped]
        public string TextShort2 => TermUtils.GetTextShort(Text2);
        [NotMapped]
        public string TextShort3 => TermUtils.GetTextShort(Text3);
        [NotMapped]
        public string TextShort4 => TermUtils.GetTextShort(Text4);
        [NotMapped]
        public string TextShort5 => TermUtils.GetTextShort(Text5);
        [NotMapped]
        public string TextShort6 => TermUtils.GetTextShort(Text6);
        [NotMapped]
        public string TextShort7 => TermUtils.GetTextShort(Text7);
        [NotMapped]
        public string TextShort8 => TermUtils.GetTextShort(Text8);
        [NotMapped]
        public string TextShort9 => TermUtils.GetTextShort(Text9);
        /// <summary>
        /// TextShort10 reads Text10; each TextShortN reads exactly the TextN with the same suffix
        /// and no other slot.
        /// </summary>
        [NotMapped]
        public string TextShort10 => TermUtils.GetTextShort(Text10);
        [NotMapped]
        public string TextShort11 => TermUtils.GetTextShort(Text11);
        [NotMapped]
        public string TextShort12 => TermUtils.GetTextShort(Text12);
        [NotMapped]
        public string TextShort13 => TermUtils.GetTextShort(Text13);
        [NotMapped]
        public string TextShort14 => TermUtils.GetTextShort(Text14);
        [NotMapped]
        public string TextShort15 => TermUtils.GetTextShort(Text15);
        [NotMapped]
        public string TextShort16 => TermUtils.GetTextShort(Text16);
        [NotMapped]
        public string TextShort17 => TermUtils.GetTextShort(Text17);
        [NotMapped]
        public string TextShort18 => TermUtils.GetTextShort(Text18);
        [NotMapped]
        public string TextShort19 => TermUtils.GetTextShort(Text19);
        [NotMapped]
        public string TextShort20 => TermUtils.GetTextShort(Text20);
        [NotMapped]
        public string TextShort21 => TermUtils.GetTextShort(Text21);
        [NotMapped]
        public string TextShort22 => TermUtils.GetTextShort(Text22);
        [NotMapped]
        public string TextShort23 => TermUtils.GetTextShort(Text23);
        [NotMapped]
        public string TextShort24 => TermUtils.GetTextShort(Text24);
        [NotMapped]
        public string TextShort25 => TermUtils.GetTextShort(Text25);
        [NotMapped]
        public string TextShort26 => TermUtils.GetTextShort(Text26);
        [NotMapped]
        public string TextShort27 => TermUtils.GetTextShort(Text27);
        [NotMapped]
        public string TextShort28 => TermUtils.GetTextShort(Text28);
        [NotMapped]
        public string TextShort29 => TermUtils.GetTextShort(Text29);
        [NotMapped]
        public string TextShort30 => TermUtils.GetTextShort(Text30);
        [NotMapped]
        public string TextShort31 => TermUtils.GetTextShort(Text31);
        [NotMapped]
        public string TextShort32 => TermUtils.GetTextShort(Text32);
        [NotMapped]
        public string TextShort33 => TermUtils.GetTextShort(Text33);
        [NotMapped]
        public string TextShort34 => TermUtils.GetTextShort(Text34);
        [NotMapped]
        public string TextShort35 => TermUtils.GetTextShort(Text35);
        [NotMapped]
        public string TextShort36 => TermUtils.GetTextShort(Text36);
        [NotMapped]
        public string TextShort37 => TermUtils.GetTextShort(Text37);
        [NotMapped]
        public string TextShort38 => TermUtils.GetTextShort(Text38);
        [NotMapped]
        public string TextShort39 => TermUtils.GetTextShort(Text39);
        [NotMapped]
        public string TextShort40 => TermUtils.GetTextShort(Text40);
        [NotMapped]
        public string TextShort41 => TermUtils.GetTextShort(Text41);
        [NotMapped]
        public string TextShort42 => TermUtils.GetTextShort(Text42);
        [NotMapped]
        public string TextShort43 => TermUtils.GetTextShort(Text43);
        [NotMapped]
        public string TextShort44 => TermUtils.GetTextShort(Text44);
        [NotMapped]
        public string TextShort45 => TermUtils.GetTextShort(Text45);
        [NotMapped]
        public string TextShort46 => TermUtils.GetTextShort(Text46);
        [NotMapped]
        public string TextShort47 => TermUtils.GetTextShort(Text47);
        [NotMapped]
        public string TextShort48 => TermUtils.GetTextShort(Text48);
        [NotMapped]
        public string TextShort49 => TermUtils.GetTextShort(Text49);
        /// <summary>
        /// TextShort50 is computed like the others: a fresh GetTextShort call on Text50 each time,
        /// with no result cached on the object.
        /// </summary>
        [NotMapped]
        public string TextShort50 => TermUtils.GetTextShort(Text50);
        [NotMapped]
        public string TextShort51 => TermUtils.GetTextShort(Text51);
        [NotMapped]
        public string TextShort52 => TermUtils.GetTextShort(Text52);
        [NotMapped]
        public string TextShort53 => TermUtils.GetTextShort(Text53);
        [NotMapped]
        public string TextShort54 => TermUtils.GetTextShort(Text54);
        [NotMapped]
        public string TextShort55 => TermUtils.GetTextShort(Text55);
        [NotMapped]
        public string TextShort56 => TermUtils.GetTextShort(Text56);
        [NotMapped]
        public string TextShort57 => TermUtils.GetTextShort(Text57);
        [NotMapped]
        public string TextShort58 => TermUtils.GetTextShort(Text58);
        [NotMapped]
        public string TextShort59 => TermUtils.GetTextShort(Text59);
        [NotMapped]
        public string TextShort60 => TermUtils.GetTextShort(Text60);
        [NotMapped]
        public string TextShort61 => TermUtils.GetTextShort(Text61);
        [NotMapped]
        public string TextShort62 => TermUtils.GetTextShort(Text62);
        [NotMapped]
        public string TextShort63 => TermUtils.GetTextShort(Text63);
        [NotMapped]
        public string TextShort64 => TermUtils.GetTextShort(Text64);
        [NotMapped]
        public string TextShort65 => TermUtils.GetTextShort(Text65);
        [NotMapped]
        public string TextShort66 => TermUtils.GetTextShort(Text66);
        [NotMapped]
        public string TextShort67 => TermUtils.GetTextShort(Text67);
        [NotMapped]
        public string TextShort68 => TermUtils.GetTextShort(Text68);
        [NotMapped]
        public string TextShort69 => TermUtils.GetTextShort(Text69);
        [NotMapped]
        public string TextShort70 => TermUtils.GetTextShort(Text70);
        [NotMapped]
        public string TextShort71 => TermUtils.GetTextShort(Text71);
        [NotMapped]
        public string TextShort72 => TermUtils.GetTextShort(Text72);
        [NotMapped]
        public string TextShort73 => TermUtils.GetTextShort(Text73);
        [NotMapped]
        public string TextShort74 => TermUtils.GetTextShort(Text74);
        [NotMapped]
        public string TextShort75 => TermUtils.GetTextShort(Text75);
        [NotMapped]
        public string TextShort76 => TermUtils.GetTextShort(Text76);
        [NotMapped]
        public string TextShort77 => TermUtils.GetTextShort(Text77);
        [NotMapped]
        public string TextShort78 => TermUtils.GetTextShort(Text78);
        [NotMapped]
        public string TextShort79 => TermUtils.GetTextShort(Text79);
        [NotMapped]
        public string TextShort80 => TermUtils.GetTextShort(Text80);
        [NotMapped]
        public string TextShort81 => TermUtils.GetTextShort(Text81);
        [NotMapped]
        public string TextShort82 => TermUtils.GetTextShort(Text82);
        [NotMapped]
        public string TextShort83 => TermUtils.GetTextShort(Text83);
        [NotMapped]
        public string TextShort84 => TermUtils.GetTextShort(Text84);
        [NotMapped]
        public string TextShort85 => TermUtils.GetTextShort(Text85);
        [NotMapped]
        public string TextShort86 => TermUtils.GetTextShort(Text86);
        [NotMapped]
        public string TextShort87 => TermUtils.GetTextShort(Text87);
        [NotMapped]
        public string TextShort88 => TermUtils.GetTextShort(Text88);
        [NotMapped]
        public string TextShort89 => TermUtils.GetTextShort(Text89);
        [NotMapped]
        public string TextShort90 => TermUtils.GetTextShort(Text90);
        [NotMapped]
        public string TextShort91 => TermUtils.GetTextShort(Text91);
        [NotMapped]
        public string TextShort92 => TermUtils.GetTextShort(Text92);
        [NotMapped]
        public string TextShort93 => TermUtils.GetTextShort(Text93);
        [NotMapped]
        public string TextShort94 => TermUtils.GetTextShort(Text94);
        [NotMapped]
        public string TextShort95 => TermUtils.GetTextShort(Text95);
        [NotMapped]
        public string TextShort96 => TermUtils.GetTextShort(Text96);
        [NotMapped]
        public string TextShort97 => TermUtils.GetTextShort(Text97);
        [NotMapped]
        public string TextShort98 => TermUtils.GetTextShort(Text98);
        [NotMapped]
        public string TextShort99 => TermUtils.GetTextShort(Text99);
        /// <summary>
        /// TextShort100 is the last of the hundred derived properties, and each of them pairs
        /// one-to-one with the Text property of the same suffix.
        /// </summary>
        [NotMapped]
        public string TextShort100 => TermUtils.GetTextShort(Text100);


        /// <summary>
        /// 数値1
        /// </summary>
        [Column("num1")]
        public decimal? Num1 { get => TermUtils.GetValue(_num1, 1000, this); set => SetField(ref _num1, TermUtils.ValueForSet(value, 1000, this)); }
        /// <summary>
        /// Num1 starts the decimal block, which uses the numbers 1000 to 1019 (NumN uses 999 + N).
        /// Its expression-bodied setter ignores SetField's return value, because no derived
        /// property here depends on a number, so no extra notification follows.
        /// </summary>
        private decimal? _num1;
        /// <summary>
        /// 数値2
        /// </summary>
        [Column("num2")]
        public decimal? Num2 { get => TermUtils.GetValue(_num2, 1001, this); set => SetField(ref _num2, TermUtils.ValueForSet(value, 1001, this)); }
        /// <summary>
        /// Num2 uses 1001. Null is a valid input, since the type is decimal?. It passes through
        /// ValueForSet like any other value, and the field ends up holding whatever ValueForSet
        /// returns for it.
        /// </summary>
        private decimal? _num2;
        /// <summary>
        /// 数値3
        /// </summary>
        [Column("num3")]
        public decimal? Num3 { get => TermUtils.GetValue(_num3, 1002, this); set => SetField(ref _num3, TermUtils.ValueForSet(value, 1002, this)); }
        private decimal? _num3;
        /// <summary>
        /// 数値4
        /// </summary>
        [Column("num4")]
        public decimal? Num4 { get => TermUtils.GetValue(_num4, 1003, this); set => SetField(ref _num4, TermUtils.ValueForSet(value, 1003, this)); }
        private decimal? _num4;
        /// <summary>
        /// 数値5
        /// </summary>
        [Column("num5")]
        public decimal? Num5 { get => TermUtils.GetValue(_num5, 1004, this); set => SetField(ref _num5, TermUtils.ValueForSet(value, 1004, this)); }
        private decimal? _num5;
        /// <summary>
        /// 数値6
        /// </summary>
        [Column("num6")]
        public decimal? Num6 { get => TermUtils.GetValue(_num6, 1005, this); set => SetField(ref _num6, TermUtils.ValueForSet(value, 1005, this)); }
        private decimal? _num6;
        /// <summary>
        /// 数値7
        /// </summary>
        [Column("num7")]
        public decimal? Num7 { get => TermUtils.GetValue(_num7, 1006, this); set => SetField(ref _num7, TermUtils.ValueForSet(value, 1006, this)); }
        private decimal? _num7;
        /// <summary>
        /// 数値8
        /// </summary>
        [Column("num8")]
        public decimal? Num8 { get => TermUtils.GetValue(_num8, 1007, this); set => SetField(ref _num8, TermUtils.ValueForSet(value, 1007, this)); }
        private decimal? _num8;
        /// <summary>
        /// 数値9
        /// </summary>
        [Column("num9")]
        public decimal? Num9 { get => TermUtils.GetValue(_num9, 1008, this); set => SetField(ref _num9, TermUtils.ValueForSet(value, 1008, this)); }
        private decimal? _num9;
        /// <summary>
        /// 数値10
        /// </summary>
        [Column("num10")]
        public decimal? Num10 { get => TermUtils.GetValue(_num10, 1009, this); set => SetField(ref _num10, TermUtils.ValueForSet(value, 1009, this)); }
        /// <summary>
        /// Num10 uses 999 + 10 = 1009. Like all decimal slots, it is mapped to the column with the
        /// same suffix, here "num10".
        /// </summary>
        private decimal? _num10;
        /// <summary>
        /// 数値11
        /// </summary>
        [Column("num11")]
        public decimal? Num11 { get => TermUtils.GetValue(_num11, 1010, this); set => SetField(ref _num11, TermUtils.ValueForSet(value, 1010, this)); }
        private decimal? _num11;
        /// <summary>
        /// 数値12
        /// </summary>
        [Column("num12")]
        public decimal? Num12 { get => TermUtils.GetValue(_num12, 1011, this); set => SetField(ref _num12, TermUtils.ValueForSet(value, 1011, this)); }
        private decimal? _num12;
        /// <summary>
        /// 数値13
        /// </summary>
        [Column("num13")]
        public decimal? Num13 { get => TermUtils.GetValue(_num13, 1012, this); set => SetField(ref _num13, TermUtils.ValueForSet(value, 1012, this)); }
        private decimal? _num13;
        /// <summary>
        /// 数値14
        /// </summary>
        [Column("num14")]
        public decimal? Num14 { get => TermUtils.GetValue(_num14, 1013, this); set => SetField(ref _num14, TermUtils.ValueForSet(value, 1013, this)); }
        private decimal? _num14;
        /// <summary>
        /// 数値15
        /// </summary>
        [Column("num15")]
        public decimal? Num15 { get => TermUtils.GetValue(_num15, 1014, this); set => SetField(ref _num15, TermUtils.ValueForSet(value, 1014, this)); }
        private decimal? _num15;
        /// <summary>
        /// 数値16
        /// </summary>
        [Column("num16")]
        public decimal? Num16 { get => TermUtils.GetValue(_num16, 1015, this); set => SetField(ref _num16, TermUtils.ValueForSet(value, 1015, this)); }
        private decimal? _num16;
        /// <summary>
        /// 数値17
        /// </summary>
        [Column("num17")]
        public decimal? Num17 { get => TermUtils.GetValue(_num17, 1016, this); set => SetField(ref _num17, TermUtils.ValueForSet(value, 1016, this)); }
        private decimal? _num17;
        /// <summary>
        /// 数値18
        /// </summary>
        [Column("num18")]
        public decimal? Num18 { get => TermUtils.GetValue(_num18, 1017, this); set => SetField(ref _num18, TermUtils.ValueForSet(value, 1017, this)); }
        private decimal? _num18;
        /// <summary>
        /// 数値19
        /// </summary>
        [Column("num19")]
        public decimal? Num19 { get => TermUtils.GetValue(_num19, 1018, this); set => SetField(ref _num19, TermUtils.ValueForSet(value, 1018, this)); }
        private decimal? _num19;
        /// <summary>
        /// 数値20
        /// </summary>
        [Column("num20")]
        public decimal? Num20 { get => TermUtils.GetValue(_num20, 1019, this); set => SetField(ref _num20, TermUtils.ValueForSet(value, 1019, this)); }
        /// <summary>
        /// Num20 uses 1019, the last decimal number. The integer block continues the count at 1020.
        /// </summary>
        private decimal? _num20;
        /// <summary>
        /// 数値21
        /// </summary>
        [Column("int1")]
        public int? Int1 { get => TermUtils.GetValue(_int1, 1020, this); set => SetField(ref _int1, TermUtils.ValueForSet(value, 1020, this)); }
        /// <summary>
        /// Int1 is int?, mapped to "int1" and numbered 1020 (IntN uses 1019 + N). The doc summaries
        /// continue the 数値 count from the decimals, so the summary number is N + 20, while the
        /// property and column suffixes restart at 1.
        /// </summary>
        private int? _int1;
        /// <summary>
        /// 数値22
        /// </summary>
        [Column("int2")]
        public int? Int2 { get => TermUtils.GetValue(_int2, 1021, this); set => SetField(ref _int2, TermUtils.ValueForSet(value, 1021, this)); }
        /// <summary>
        /// Int2 uses 1021. Integer and decimal slots are separate columns and separate numbers;
        /// this class never converts between them.
        /// </summary>
        private int? _int2;
        /// <summary>
        /// 数値23
        /// </summary>
        [Column("int3")]
        public int? Int3 { get => TermUtils.GetValue(_int3, 1022, this); set => SetField(ref _int3, TermUtils.ValueForSet(value, 1022, this)); }
        private int? _int3;
        /// <summary>
        /// 数値24
        /// </summary>
        [Column("int4")]
        public int? Int4 { get => TermUtils.GetValue(_int4, 1023, this); set => SetField(ref _int4, TermUtils.ValueForSet(value, 1023, this)); }
        private int? _int4;
        /// <summary>
        /// 数値25
        /// </summary>
        [Column("int5")]
        public int? Int5 { get => TermUtils.GetValue(_int5, 1024, this); set => SetField(ref _int5, TermUtils.ValueForSet(value, 1024, this)); }
        private int? _int5;
        /// <summary>
        /// 数値26
        /// </summary>
        [Column("int6")]
        public int? Int6 { get => TermUtils.GetValue(_int6, 1025, this); set => SetField(ref _int6, TermUtils.ValueForSet(value, 1025, this)); }
        private int? _int6;
        /// <summary>
        /// 数値27
        /// </summary>
        [Column("int7")]
        public int? Int7 { get => TermUtils.GetValue(_int7, 1026, this); set => SetField(ref _int7, TermUtils.ValueForSet(value, 1026, this)); }
        private int? _int7;
        /// <summary>
        /// 数値28
        /// </summary>
        [Column("int8")]
        public int? Int8 { get => TermUtils.GetValue(_int8, 1027, this); set => SetField(ref _int8, TermUtils.ValueForSet(value, 1027, this)); }
        private int? _int8;
        /// <summary>
        /// 数値29
        /// </summary>
        [Column("int9")]
        public int? Int9 { get => TermUtils.GetValue(_int9, 1028, this); set => SetField(ref _int9, TermUtils.ValueForSet(value, 1028, this)); }
        private int? _int9;
        /// <summary>
        /// 数値30
        /// </summary>
        [Column("int10")]
        public int? Int10 { get => TermUtils.GetValue(_int10, 1029, this); set => SetField(ref _int10, TermUtils.ValueForSet(value, 1029, this)); }
        /// <summary>
        /// Int10 uses 1029; its summary reads 数値30 because of the +20 offset in the doc text.
        /// </summary>
        private int? _int10;
        /// <summary>
        /// 数値31
        /// </summary>
        [Column("int11")]
        public int? Int11 { get => TermUtils.GetValue(_int11, 1030, this); set => SetField(ref _int11, TermUtils.ValueForSet(value, 1030, this)); }
        private int? _int11;
        /// <summary>
        /// 数値32
        /// </summary>
        [Column("int12")]
        public int? Int12 { get => TermUtils.GetValue(_int12, 1031, this); set => SetField(ref _int12, TermUtils.ValueForSet(value, 1031, this)); }
        private int? _int12;
        /// <summary>
        /// 数値33
        /// </summary>
        [Column("int13")]
        public int? Int13 { get => TermUtils.GetValue(_int13, 1032, this); set => SetField(ref _int13, TermUtils.ValueForSet(value, 1032, this)); }
        private int? _int13;
        /// <summary>
        /// 数値34
        /// </summary>
        [Column("int14")]
        public int? Int14 { get => TermUtils.GetValue(_int14, 1033, this); set => SetField(ref _int14, TermUtils.ValueForSet(value, 1033, this)); }
        private int? _int14;
        /// <summary>
        /// 数値35
        /// </summary>
        [Column("int15")]
        public int? Int15 { get => TermUtils.GetValue(_int15, 1034, this); set => SetField(ref _int15, TermUtils.ValueForSet(value, 1034, this)); }
        private int? _int15;
        /// <summary>
        /// 数値36
        /// </summary>
        [Column("int16")]
        public int? Int16 { get => TermUtils.GetValue(_int16, 1035, this); set => SetField(ref _int16, TermUtils.ValueForSet(value, 1035, this)); }
        private int? _int16;
        /// <summary>
        /// 数値37
        /// </summary>
        [Column("int17")]
        public int? Int17 { get => TermUtils.GetValue(_int17, 1036, this); set => SetField(ref _int17, TermUtils.ValueForSet(value, 1036, this)); }
        private int? _int17;
        /// <summary>
        /// 数値38
        /// </summary>
        [Column("int18")]
        public int? Int18 { get => TermUtils.GetValue(_int18, 1037, this); set => SetField(ref _int18, TermUtils.ValueForSet(value, 1037, this)); }
        private int? _int18;
        /// <summary>
        /// 数値39
        /// </summary>
        [Column("int19")]
        public int? Int19 { get => TermUtils.GetValue(_int19, 1038, this); set => SetField(ref _int19, TermUtils.ValueForSet(value, 1038, this)); }
        private int? _int19;
        /// <summary>
        /// 数値40
        /// </summary>
        [Column("int20")]
        public int? Int20 { get => TermUtils.GetValue(_int20, 1039, this); set => SetField(ref _int20, TermUtils.ValueForSet(value, 1039, this)); }
        /// <summary>
        /// Int20 uses 1039 and closes the integer block; Check1 takes the next number, 1040.
        /// </summary>
        private int? _int20;
        /// <summary>
        /// チェック1
        /// </summary>
        [Column("check1")]
        public bool Check1 { get => TermUtils.GetValue(_check1, 1040, this); set => SetField(ref _check1, TermUtils.ValueForSet(value, 1040, this)); }
        /// <summary>
        /// Check1 is a non-nullable bool, mapped to "check1" and numbered 1040 (CheckN uses 1039 +
        /// N). Unlike the unmapped Check at the top, it is stored and goes through TermUtils in
        /// both directions, so even a false field is read back through GetValue.
        /// </summary>
        private bool _check1;
        /// <summary>
        /// チェック2
        /// </summary>
        [Column("check2")]
        public bool Check2 { get => TermUtils.GetValue(_check2, 1041, this); set => SetField(ref _check2, TermUtils.ValueForSet(value, 1041, this)); }
        /// <summary>
        /// Check2 uses 1041. Because the type is bool rather than bool?, the slot always holds
        /// false or true; there is no empty state as there is for the nullable slots.
        /// </summary>
        private bool _check2;
        /// <summary>
        /// チェック3
        /// </summary>
        [Column("check3")]
        public bool Check3 { get => TermUtils.GetValue(_check3, 1042, this); set => SetField(ref _check3, TermUtils.ValueForSet(value, 1042, this)); }
        private bool _check3;
        /// <summary>
        /// チェック4
        /// </summary>
        [Column("check4")]
        public bool Check4 { get => TermUtils.GetValue(_check4, 1043, this); set => SetField(ref _check4, TermUtils.ValueForSet(value, 1043, this)); }
        private bool _check4;
        /// <summary>
        /// チェック5
        /// </summary>
        [Column("check5")]
        public bool Check5 { get => TermUtils.GetValue(_check5, 1044, this); set => SetField(ref _check5, TermUtils.ValueForSet(value, 1044, this)); }
        private bool _check5;
        /// <summary>
        /// チェック6
        /// </summary>
        [Column("check6")]
        public bool Check6 { get => TermUtils.GetValue(_check6, 1045, this); set => SetField(ref _check6, TermUtils.ValueForSet(value, 1045, this)); }
        private bool _check6;
        /// <summary>
        /// チェック7
        /// </summary>
        [Column("check7")]
        public bool Check7 { get => TermUtils.GetValue(_check7, 1046, this); set => SetField(ref _check7, TermUtils.ValueForSet(value, 1046, this)); }
        private bool _check7;
        /// <summary>
        /// チェック8
        /// </summary>
        [Column("check8")]
        public bool Check8 { get => TermUtils.GetValue(_check8, 1047, this); set => SetField(ref _check8, TermUtils.ValueForSet(value, 1047, this)); }
        private bool _check8;
        /// <summary>
        /// チェック9
        /// </summary>
        [Column("check9")]
        public bool Check9 { get => TermUtils.GetValue(_check9, 1048, this); set => SetField(ref _check9, TermUtils.ValueForSet(value, 1048, this)); }
        private bool _check9;
        /// <summary>
        /// チェック10
        /// </summary>
        [Column("check10")]
        public bool Check10 { get => TermUtils.GetValue(_check10, 1049, this); set => SetField(ref _check10, TermUtils.ValueForSet(value, 1049, this)); }
        /// <summary>
        /// Check10 uses 1039 + 10 = 1049, mapped to "check10".
        /// </summary>
        private bool _check10;
        /// <summary>
        /// チェック11
        /// </summary>
        [Column("check11")]
        public bool Check11 { get => TermUtils.GetValue(_check11, 1050, this); set => SetField(ref _check11, TermUtils.ValueForSet(value, 1050, this)); }
        private bool _check11;
        /// <summary>
        /// チェック12
        /// </summary>
        [Column("check12")]
        public bool Check12 { get => TermUtils.GetValue(_check12, 1051, this); set => SetField(ref _check12, TermUtils.ValueForSet(value, 1051, this)); }
        private bool _check12;
        /// <summary>
        /// チェック13
        /// </summary>
        [Column("check13")]
        public bool Check13 { get => TermUtils.GetValue(_check13, 1052, this); set => SetField(ref _check13, TermUtils.ValueForSet(value, 1052, this)); }
        private bool _check13;
        /// <summary>
        /// チェック14
        /// </summary>
        [Column("check14")]
        public bool Check14 { get => TermUtils.GetValue(_check14, 1053, this); set => SetField(ref _check14, TermUtils.ValueForSet(value, 1053, this)); }
        private bool _check14;
        /// <summary>
        /// チェック15
        /// </summary>
        [Column("check15")]
        public bool Check15 { get => TermUtils.GetValue(_check15, 1054, this); set => SetField(ref _check15, TermUtils.ValueForSet(value, 1054, this)); }
        private bool _check15;
        /// <summary>
        /// チェック16
        /// </summary>
        [Column("check16")]
        public bool Check16 { get => TermUtils.GetValue(_check16, 1055, this); set => SetField(ref _check16, TermUtils.ValueForSet(value, 1055, this)); }
        private bool _check16;
        /// <summary>
        /// チェック17
        /// </summary>
        [Column("check17")]
        public bool Check17 { get => TermUtils.GetValue(_check17, 1056, this); set => SetField(ref _check17, TermUtils.ValueForSet(value, 1056, this)); }
        private bool _check17;
        /// <summary>
        /// チェック18
        /// </summary>
        [Column("check18")]
        public bool Check18 { get => TermUtils.GetValue(_check18, 1057, this); set => SetField(ref _check18, TermUtils.ValueForSet(value, 1057, this)); }
        private bool _check18;
        /// <summary>
        /// チェック19
        /// </summary>
        [Column("check19")]
        public bool Check19 { get => TermUtils.GetValue(_check19, 1058, this); set => SetField(ref _check19, TermUtils.ValueForSet(value, 1058, this)); }
        private bool _check19;
        /// <summary>
        /// チェック20
        /// </summary>
        [Column("check20")]
        public bool Check20 { get => TermUtils.GetValue(_check20, 1059, this); set => SetField(ref _check20, TermUtils.ValueForSet(value, 1059, this)); }
        /// <summary>
        /// Check20 uses 1059; Date1 continues with 1060.
        /// </summary>
        private bool _check20;
        /// <summary>
        /// 日付1
        /// </summary>
        [Column("date1")]
        public DateTime? Date1 { get => TermUtils.GetValue(_date1, 1060, this); 
                  // Date1 is the only date slot with a block-bodied setter; Date2 to Date20 only
                  // store through ValueForSet and SetField. Its getter still returns
                  // TermUtils.GetValue(_date1, 1060, this), and 1060 is the first number of the
                  // date block (DateN uses 1059 + N).
                  set 
                  { 
                      // Everything inside the braces runs only when SetField reports true.
                      // Assigning a value that SetField treats as unchanged leaves Period1 and
                      // Base.Date as they are, even if they were changed through other routes
                      // since the last Date1 change.
                      if (SetField(ref _date1, TermUtils.ValueForSet(value, 1060, this)))
                      {
                        // Period1 is derived from the stored _date1, that is, the value after
                        // ValueForSet, not the raw argument. A null date gives a null Period1;
                        // otherwise DateUtils.GetPeriod computes it. The assignment goes through
                        // the Period1 property, so the result also passes through ValueForSet with
                        // 1120 and through SetField.
                        Period1 = _date1 != null ? Prisarix.Core.Utils.DateUtils.GetPeriod((DateTime)_date1) : null;
                        // When a Base object is present, its Date follows Date1 and falls back to
                        // CreatedAt when Date1 is null; when Base is null the step is skipped.
                        // Period1 is written first, so it already matches the new date by the time
                        // Base.Date is assigned.
                        if(Base != null) Base.Date = _date1 != null ? (DateTime)_date1! : CreatedAt;
                      }
                  } 
        }
        /// <summary>
        /// Both follow-up steps in the setter read this field after SetField has run, which is why
        /// they see the stored, ValueForSet-adjusted date.
        /// </summary>
        private DateTime? _date1;
        /// <summary>
        /// 日付2
        /// </summary>
        [Column("date2")]
        public DateTime? Date2 { get => TermUtils.GetValue(_date2, 1061, this); set => SetField(ref _date2, TermUtils.ValueForSet(value, 1061, this)); }
        /// <summary>
        /// Date2 uses 1061 and has no side effects; changing it leaves Period1 and Base.Date
        /// untouched, because only Date1 drives them.
        /// </summary>
        private DateTime? _date2;
        /// <summary>
        /// 日付3
        /// </summary>
        [Column("date3")]
        public DateTime? Date3 { get => TermUtils.GetValue(_date3, 1062, this); set => SetField(ref _date3, TermUtils.ValueForSet(value, 1062, this)); }
        private DateTime? _date3;
        /// <summary>
        /// 日付4
        /// </summary>
        [Column("date4")]
        public DateTime? Date4 { get => TermUtils.GetValue(_date4, 1063, this); set => SetField(ref _date4, TermUtils.ValueForSet(value, 1063, this)); }
        private DateTime? _date4;
        /// <summary>
        /// 日付5
        /// </summary>
        [Column("date5")]
        public DateTime? Date5 { get => TermUtils.GetValue(_date5, 1064, this); set => SetField(ref _date5, TermUtils.ValueForSet(value, 1064, this)); }
        private DateTime? _date5;
        /// <summary>
        /// 日付6
        /// </summary>
        [Column("date6")]
        public DateTime? Date6 { get => TermUtils.GetValue(_date6, 1065, this); set => SetField(ref _date6, TermUtils.ValueForSet(value, 1065, this)); }
        private DateTime? _date6;
        /// <summary>
        /// 日付7
        /// </summary>
        [Column("date7")]
        public DateTime? Date7 { get => TermUtils.GetValue(_date7, 1066, this); set => SetField(ref _date7, TermUtils.ValueForSet(value, 1066, this)); }
        private DateTime? _date7;
        /// <summary>
        /// 日付8
        /// </summary>
        [Column("date8")]
        public DateTime? Date8 { get => TermUtils.GetValue(_date8, 1067, this); set => SetField(ref _date8, TermUtils.ValueForSet(value, 1067, this)); }
        private DateTime? _date8;
        /// <summary>
        /// 日付9
        /// </summary>
        [Column("date9")]
        public DateTime? Date9 { get => TermUtils.GetValue(_date9, 1068, this); set => SetField(ref _date9, TermUtils.ValueForSet(value, 1068, this)); }
        private DateTime? _date9;
        /// <summary>
        /// 日付10
        /// </summary>
        [Column("date10")]
        public DateTime? Date10 { get => TermUtils.GetValue(_date10, 1069, this); set => SetField(ref _date10, TermUtils.ValueForSet(value, 1069, this)); }
        /// <summary>
        /// Date10 uses 1059 + 10 = 1069, mapped to "date10".
        /// </summary>
        private DateTime? _date10;
        /// <summary>
        /// 日付11
        /// </summary>
        [Column("date11")]
        public DateTime? Date11 { get => TermUtils.GetValue(_date11, 1070, this); set => SetField(ref _date11, TermUtils.ValueForSet(value, 1070, this)); }
        private DateTime? _date11;
        /// <summary>
        /// 日付12
        /// </summary>
        [Column("date12")]
        public DateTime? Date12 { get => TermUtils.GetValue(_date12, 1071, this); set => SetField(ref _date12, TermUtils.ValueForSet(value, 1071, this)); }
        private DateTime? _date12;
        /// <summary>
        /// 日付13
        /// </summary>
        [Column("date13")]
        public DateTime? Date13 { get => TermUtils.GetValue(_date13, 1072, this); set => SetField(ref _date13, TermUtils.ValueForSet(value, 1072, this)); }
        private DateTime? _date13;
        /// <summary>
        /// 日付14
        /// </summary>
        [Column("date14")]
        public DateTime? Date14 { get => TermUtils.GetValue(_date14, 1073, this); set => SetField(ref _date14, TermUtils.ValueForSet(value, 1073, this)); }
        private DateTime? _date14;
        /// <summary>
        /// 日付15
        /// </summary>
        [Column("date15")]
        public DateTime? Date15 { get => TermUtils.GetValue(_date15, 1074, this); set => SetField(ref _date15, TermUtils.ValueForSet(value, 1074, this)); }
        private DateTime? _date15;
        /// <summary>
        /// 日付16
        /// </summary>
        [Column("date16")]
        public DateTime? Date16 { get => TermUtils.GetValue(_date16, 1075, this); set => SetField(ref _date16, TermUtils.ValueForSet(value, 1075, this)); }
        private DateTime? _date16;
        /// <summary>
        /// 日付17
        /// </summary>
        [Column("date17")]
        public DateTime? Date17 { get => TermUtils.GetValue(_date17, 1076, this); set => SetField(ref _date17, TermUtils.ValueForSet(value, 1076, this)); }
        private DateTime? _date17;
        /// <summary>
        /// 日付18
        /// </summary>
        [Column("date18")]
        public DateTime? Date18 { get => TermUtils.GetValue(_date18, 1077, this); set => SetField(ref _date18, TermUtils.ValueForSet(value, 1077, this)); }
        private DateTime? _date18;
        /// <summary>
        /// 日付19
        /// </summary>
        [Column("date19")]
        public DateTime? Date19 { get => TermUtils.GetValue(_date19, 1078, this); set => SetField(ref _date19, TermUtils.ValueForSet(value, 1078, this)); }
        private DateTime? _date19;
        /// <summary>
        /// 日付20
        /// </summary>
        [Column("date20")]
        public DateTime? Date20 { get => TermUtils.GetValue(_date20, 1079, this); set => SetField(ref _date20, TermUtils.ValueForSet(value, 1079, this)); }
        /// <summary>
        /// Date20 uses 1079 and closes the date block; Time1 takes the next number, 1080.
        /// </summary>
        private DateTime? _date20;
        /// <summary>
        /// 時刻1
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1 { get => TermUtils.GetValue(_time1, 1080, this); set => SetField(ref _time1, TermUtils.ValueForSet(value, 1080, this)); }
        /// <summary>
        /// Time1 is TimeSpan?, mapped to "time1" and numbered 1080 (TimeN uses 1079 + N). It is a
        /// separate slot from every date, and nothing here combines a time with a date.
        /// </summary>
        private TimeSpan? _time1;
        /// <summary>
        /// 時刻2
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2 { get => TermUtils.GetValue(_time2, 1081, this); set => SetField(ref _time2, TermUtils.ValueForSet(value, 1081, this)); }
        /// <summary>
        /// Time2 uses 1081. Like the other time slots, its setter ignores SetField's result and
        /// raises nothing extra.
        /// </summary>
        private TimeSpan? _time2;
        /// <summary>
        /// 時刻3
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3 { get => TermUtils.GetValue(_time3, 1082, this); set => SetField(ref _time3, TermUtils.ValueForSet(value, 1082, this)); }
        private TimeSpan? _time3;
        /// <summary>
        /// 時刻4
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4 { get => TermUtils.GetValue(_time4, 1083, this); set => SetField(ref _time4, TermUtils.ValueForSet(value, 1083, this)); }
        private TimeSpan? _time4;
        /// <summary>
        /// 時刻5
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5 { get => TermUtils.GetValue(_time5, 1084, this); set => SetField(ref _time5, TermUtils.ValueForSet(value, 1084, this)); }
        private TimeSpan? _time5;
        /// <summary>
        /// 時刻6
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6 { get => TermUtils.GetValue(_time6, 1085, this); set => SetField(ref _time6, TermUtils.ValueForSet(value, 1085, this)); }
        private TimeSpan? _time6;
        /// <summary>
        /// 時刻7
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7 { get => TermUtils.GetValue(_time7, 1086, this); set => SetField(ref _time7, TermUtils.ValueForSet(value, 1086, this)); }
        private TimeSpan? _time7;
        /// <summary>
        /// 時刻8
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8 { get => TermUtils.GetValue(_time8, 1087, this); set => SetField(ref _time8, TermUtils.ValueForSet(value, 1087, this)); }
        private TimeSpan? _time8;
        /// <summary>
        /// 時刻9
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9 { get => TermUtils.GetValue(_time9, 1088, this); set => SetField(ref _time9, TermUtils.ValueForSet(value, 1088, this)); }
        private TimeSpan? _time9;
        /// <summary>
        /// 時刻10
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10 { get => TermUtils.GetValue(_time10, 1089, this); set => SetField(ref _time10, TermUtils.ValueForSet(value, 1089, this)); }
        /// <summary>
        /// Time10 uses 1079 + 10 = 1089.
        /// </summary>
        private TimeSpan? _time10;
        /// <summary>
        /// 時刻11
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11 { get => TermUtils.GetValue(_time11, 1090, this); set => SetField(ref _time11, TermUtils.ValueForSet(value, 1090, this)); }
        private TimeSpan? _time11;
        /// <summary>
        /// 時刻12
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12 { get => TermUtils.GetValue(_time12, 1091, this); set => SetField(ref _time12, TermUtils.ValueForSet(value, 1091, this)); }
        private TimeSpan? _time12;
        /// <summary>
        /// 時刻13
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13 { get => TermUtils.GetValue(_time13, 1092, this); set => SetField(ref _time13, TermUtils.ValueForSet(value, 1092, this)); }
        private TimeSpan? _time13;
        /// <summary>
        /// 時刻14
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14 { get => TermUtils.GetValue(_time14, 1093, this); set => SetField(ref _time14, TermUtils.ValueForSet(value, 1093, this)); }
        private TimeSpan? _time14;
        /// <summary>
        /// 時刻15
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15 { get => TermUtils.GetValue(_time15, 1094, this); set => SetField(ref _time15, TermUtils.ValueForSet(value, 1094, this)); }
        private TimeSpan? _time15;
        /// <summary>
        /// 時刻16
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16 { get => TermUtils.GetValue(_time16, 1095, this); set => SetField(ref _time16, TermUtils.ValueForSet(value, 1095, this)); }
        private TimeSpan? _time16;
        /// <summary>
        /// 時刻17
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17 { get => TermUtils.GetValue(_time17, 1096, this); set => SetField(ref _time17, TermUtils.ValueForSet(value, 1096, this)); }
        private TimeSpan? _time17;
        /// <summary>
        /// 時刻18
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18 { get => TermUtils.GetValue(_time18, 1097, this); set => SetField(ref _time18, TermUtils.ValueForSet(value, 1097, this)); }
        private TimeSpan? _time18;
        /// <summary>
        /// 時刻19
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19 { get => TermUtils.GetValue(_time19, 1098, this); set => SetField(ref _time19, TermUtils.ValueForSet(value, 1098, this)); }
        private TimeSpan? _time19;
        /// <summary>
        /// 時刻20
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20 { get => TermUtils.GetValue(_time20, 1099, this); set => SetField(ref _time20, TermUtils.ValueForSet(value, 1099, this)); }
        /// <summary>
        /// Time20 uses 1099; the next number, 1100, starts the category id block.
        /// </summary>
        private TimeSpan? _time20;
        /// <summary>
        /// カテゴリID1
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id { get => TermUtils.GetValue(_category1Id, 1100, this); set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 1100, this)); }
        /// <summary>
        /// Category1Id is the mapped key column "cate1_id", numbered 1100 (CategoryNId uses 1099 +
        /// N). Category1Order reads this property, not the field, so it works from GetValue's
        /// result.
        /// </summary>
        private int? _category1Id;

        /// <summary>
        /// Category1 is the navigation object. Its getter and setter skip TermUtils and only report
        /// changes through SetField. Because it is virtual, a derived type such as a runtime proxy
        /// can override it. Assigning it does not touch Category1Id in this class.
        /// </summary>
        public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }
        /// <summary>
        /// This field holds whichever Category instance was last assigned and stays null until
        /// something sets it.
        /// </summary>
        private Category? _category1;
        /// <summary>
        /// Category1Items has no backing field. Each read calls CategoryUtils.GetComboBoxItems with
        /// InfoTypes.D, CategoryNames.Category1 and this record, so the list reflects the state at
        /// the moment of reading. Because it is computed, a binding re-reads it only when a
        /// notification names it, which ChangeItemSourceBinding raises when called with "1".
        /// </summary>
        [NotMapped]
        /// <summary>
        /// カテゴリ1アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category1, this);
        /// <summary>
        /// カテゴリID2
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id { get => TermUtils.GetValue(_category2Id, 1101, this); set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 1101, this)); }
        /// <summary>
        /// Category2Id uses 1101 and is mapped to "cate2_id".
        /// </summary>
        private int? _category2Id;

        /// <summary>
        /// Category2Id and Category2 are separate properties with separate fields. This class never
        /// copies one into the other, so whoever assigns them is responsible for keeping them
        /// consistent.
        /// </summary>
        public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }
        private Category? _category2;
        /// <summary>
        /// The CategoryNames value passed here must match the slot number. Passing another name
        /// would make Category2Items return another slot's choices while still being announced as
        /// "Category2Items".
        /// </summary>
        [NotMapped]
        /// <summary>
        /// カテゴリ2アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category2, this);
        /// <summary>
        /// カテゴリID3
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id { get => TermUtils.GetValue(_category3Id, 1102, this); set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 1102, this)); }
        private int? _category3Id;

        public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }
        private Category? _category3;
        [NotMapped]
        /// <summary>
        /// カテゴリ3アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category3, this);
        /// <summary>
        /// カテゴリID4
        /// </summary>
        [Column("cate4_id")]
        public int? Category4Id { get => TermUtils.GetValue(_category4Id, 1103, this); set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 1103, this)); }
        private int? _category4Id;

        public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }
        private Category? _category4;
        [NotMapped]
        /// <summary>
        /// カテゴリ4アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category4, this);
        /// <summary>
        /// カテゴリID5
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id { get => TermUtils.GetValue(_category5Id, 1104, this); set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 1104, this)); }
        private int? _category5Id;

        public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }
        private Category? _category5;
        [NotMapped]
        /// <summary>
        /// カテゴリ5アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category5, this);
        /// <summary>
        /// カテゴリID6
        /// </summary>
        [Column("cate6_id")]
        public int? Category6Id { get => TermUtils.GetValue(_category6Id, 1105, this); set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 1105, this)); }
        private int? _category6Id;

        public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }
        private Category? _category6;
        [NotMapped]
        /// <summary>
        /// カテゴリ6アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category6, this);
        /// <summary>
        /// カテゴリID7
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id { get => TermUtils.GetValue(_category7Id, 1106, this); set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 1106, this)); }
        private int? _category7Id;

        public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }
        private Category? _category7;
        [NotMapped]
        /// <summary>
        /// カテゴリ7アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category7, this);
        /// <summary>
        /// カテゴリID8
        /// </summary>
        [Column("cate8_id")]
        public int? Category8Id { get => TermUtils.GetValue(_category8Id, 1107, this); set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 1107, this)); }
        private int? _category8Id;

        public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }
        private Category? _category8;
        [NotMapped]
        /// <summary>
        /// カテゴリ8アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category8, this);
        /// <summary>
        /// カテゴリID9
        /// </summary>
        [Column("cate9_id")]
        public int? Category9Id { get => TermUtils.GetValue(_category9Id, 1108, this); set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 1108, this)); }
        private int? _category9Id;

        public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }
        private Category? _category9;
        [NotMapped]
        /// <summary>
        /// カテゴリ9アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category9, this);
        /// <summary>
        /// カテゴリID10
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id { get => TermUtils.GetValue(_category10Id, 1109, this); set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 1109, this)); }
        /// <summary>
        /// Category10Id uses 1099 + 10 = 1109, mapped to "cate10_id".
        /// </summary>
        private int? _category10Id;

        public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }
        private Category? _category10;
        /// <summary>
        /// Category10Items is refreshed by ChangeItemSourceBinding("10", …). The string "10" is
        /// matched whole, so it never triggers the "1" list.
        /// </summary>
        [NotMapped]
        /// <summary>
        /// カテゴリ10アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category10, this);
        /// <summary>
        /// カテゴリID11
        /// </summary>
        [Column("cate11_id")]
        public int? Category11Id { get => TermUtils.GetValue(_category11Id, 1110, this); set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 1110, this)); }
        private int? _category11Id;

        public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }
        private Category? _category11;
        [NotMapped]
        /// <summary>
        /// カテゴリ11アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category11, this);
        /// <summary>
        /// カテゴリID12
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id { get => TermUtils.GetValue(_category12Id, 1111, this); set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 1111, this)); }
        private int? _category12Id;

        public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }
        private Category? _category12;
        [NotMapped]
        /// <summary>
        /// カテゴリ12アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category12, this);
        /// <summary>
        /// カテゴリID13
        /// </summary>
        [Column("cate13_id")]
        public int? Category13Id { get => TermUtils.GetValue(_category13Id, 1112, this); set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 1112, this)); }
        private int? _category13Id;

        public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }
        private Category? _category13;
        [NotMapped]
        /// <summary>
        /// カテゴリ13アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category13, this);
        /// <summary>
        /// カテゴリID14
        /// </summary>
        [Column("cate14_id")]
        public int? Category14Id { get => TermUtils.GetValue(_category14Id, 1113, this); set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 1113, this)); }
        private int? _category14Id;

        public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }
        private Category? _category14;
        [NotMapped]
        /// <summary>
        /// カテゴリ14アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category14, this);
        /// <summary>
        /// カテゴリID15
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id { get => TermUtils.GetValue(_category15Id, 1114, this); set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 1114, this)); }
        private int? _category15Id;

        public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }
        private Category? _category15;
        [NotMapped]
        /// <summary>
        /// カテゴリ15アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category15, this);
        /// <summary>
        /// カテゴリID16
        /// </summary>
        [Column("cate16_id")]
        public int? Category16Id { get => TermUtils.GetValue(_category16Id, 1115, this); set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 1115, this)); }
        private int? _category16Id;

        public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }
        private Category? _category16;
        [NotMapped]
        /// <summary>
        /// カテゴリ16アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category16, this);
        /// <summary>
        /// カテゴリID17
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id { get => TermUtils.GetValue(_category17Id, 1116, this); set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 1116, this)); }
        private int? _category17Id;

        public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }
        private Category? _category17;
        [NotMapped]
        /// <summary>
        /// カテゴリ17アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category17, this);
        /// <summary>
        /// カテゴリID18
        /// </summary>
        [Column("cate18_id")]
        public int? Category18Id { get => TermUtils.GetValue(_category18Id, 1117, this); set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 1117, this)); }
        private int? _category18Id;

        public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }
        private Category? _category18;
        [NotMapped]
        /// <summary>
        /// カテゴリ18アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category18, this);
        /// <summary>
        /// カテゴリID19
        /// </summary>
        [Column("cate19_id")]
        public int? Category19Id { get => TermUtils.GetValue(_category19Id, 1118, this); set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 1118, this)); }
        private int? _category19Id;

        public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }
        private Category? _category19;
        [NotMapped]
        /// <summary>
        /// カテゴリ19アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category19, this);
        /// <summary>
        /// カテゴリID20
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id { get => TermUtils.GetValue(_category20Id, 1119, this); set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 1119, this)); }
        /// <summary>
        /// Category20Id uses 1119, the last category id number; Period1 follows with 1120.
        /// </summary>
        private int? _category20Id;

        /// <summary>
        /// Category20 follows the same pattern as every other navigation: a plain field plus
        /// SetField, with no TermUtils call.
        /// </summary>
        public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }
        private Category? _category20;
        /// <summary>
        /// Category20Items is the last computed list; its name matches the last case in
        /// ChangeItemSourceBinding's switch.
        /// </summary>
        [NotMapped]
        /// <summary>
        /// カテゴリ20アイテムリスト
        /// </summary>
        public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.D, CategoryNames.Category20, this);
        /// <summary>
        /// 期間1
        /// </summary>
        [Column("period1")]
        public int? Period1 { get => TermUtils.GetValue(_period1, 1120, this); set => SetField(ref _period1, TermUtils.ValueForSet(value, 1120, this)); }
        /// <summary>
        /// Period1 is mapped to "period1" and numbered 1120, the highest number in this class.
        /// Date1's setter assigns it through this property, and it can also be assigned directly;
        /// the next real change to Date1 replaces whatever it held.
        /// </summary>
        private int? _period1;

        /// <summary>
        /// Context is public and settable, and ChangeItemSourceBinding overwrites it on every call,
        /// including with null.
        /// </summary>
        public PrisarixEntities? Context { get; set; }
        /// <summary>
        /// Asks listeners to re-read one CategoryNItems list. tgtCategory must be the category
        /// number as plain decimal text, "1" to "20"; for example, "7" raises Category7Items.
        /// Context is replaced first on every call, even when tgtCategory matches no case.
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities? context)
        {
            // The try block covers both the assignment and the notification. Any exception from
            // either is caught below and discarded, so the method returns normally and the caller
            // has no result to check.
            try
            {
                // Because Context is assigned before the switch, it stays set even if the
                // notification that follows throws.
                Context = context;
                // The switch compares exact strings. "01", " 1", "21" or null match no case, and
                // since there is no default branch they raise nothing.
                switch (tgtCategory)
                {
                    // Case "1" raises Category1Items. Each case raises only its own list, so
                    // refreshing several lists takes one call per number.
                    case "1":
                        OnPropertyChanged("Category1Items");
                        break;
                    // Case "2" raises Category2Items, and cases "3" to "19" follow the same
                    // pattern, each one mapping its number to the list with the same suffix.
                    case "2":
                        OnPropertyChanged("Category2Items");
                        break;
                    case "3":
                        OnPropertyChanged("Category3Items");
                        break;
                    case "4":
                        OnPropertyChanged("Category4Items");
                        break;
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
                    // Case "10" is its own label. Because a string switch matches the whole value,
                    // "10" is never routed to the "1" branch.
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
                    // Case "20" is the last; no list property exists for a higher number.
                    case "20":
                        OnPropertyChanged("Category20Items");
                        break;
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Category1Order passes Category1Id, CategoryNames.Category1 and this record to
        /// CategoryUtils.GetCategoryOrder on every read and stores nothing. Unlike TextShortN, no
        /// line in this class names it in a notification, so it is recomputed only when something
        /// reads it.
        /// </summary>
        [NotMapped]
        public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);
        /// <summary>
        /// Category2Order reads Category2Id through its getter, so it sees GetValue's result for
        /// number 1101 rather than _category2Id.
        /// </summary>
        [NotMapped]
        public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);
        [NotMapped]
        public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);
        [NotMapped]
        public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);
        [NotMapped]
        public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);
        [NotMapped]
        public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);
        [NotMapped]
        public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);
        [NotMapped]
        public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);
        [NotMapped]
        public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);
        /// <summary>
        /// Category10Order pairs Category10Id with CategoryNames.Category10; the id suffix and the
        /// name must match, as they do for all twenty orders.
        /// </summary>
        [NotMapped]
        public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);
        [NotMapped]
        public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);
        [NotMapped]
        public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);
        [NotMapped]
        public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);
        [NotMapped]
        public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);
        [NotMapped]
        public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);
        [NotMapped]
        public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);
        [NotMapped]
        public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);
        [NotMapped]
        public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);
        [NotMapped]
        public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);
        /// <summary>
        /// Category20Order is the last computed order; like the others it can be null, since its
        /// type is int?.
        /// </summary>
        [NotMapped]
        public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

        /// <summary>
        /// Type is fixed to InfoTypes.D when the object is created and has no setter; [NotMapped]
        /// keeps it out of storage. It matches the InfoTypes.D passed to every GetComboBoxItems
        /// call in this class.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.D;
    }
}
