/*
 * Holds one F-type record as an entity whose columns are generic numbered slots: a hundred text
 * columns, twenty each of decimal, int, bool, date, time and category-id columns, plus period1 and
 * id. Every property with a Column attribute except Id reads its backing field through
 * TermUtils.GetValue and writes through TermUtils.ValueForSet and then SetField. Each of these
 * properties has its own number, running without gaps from 1500 for Text1 to 1720 for Period1. A
 * write to a TextN also raises a notice for its computed TextShortN, and a write to Date1 also
 * recomputes Period1 and the base record's date. ChangeItemSourceBinding stores a context and then
 * refreshes the one category item list the caller names.
 */
using System;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// SetField, OnPropertyChanged, Base and CreatedAt are used below but not declared here, so
    /// they come from InfoBase. No constructor is declared, so every field starts at its default
    /// (null strings and nullables, false bools) until a loader or caller sets it.
    /// </summary>
    public class InfoF : InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// _check backs Check, a selection mark that is not a column. It is separate from _check1
        /// to _check20, which are stored columns with their own numbers.
        /// </summary>
        private bool _check;
        /// <summary>
        /// _text1 to _text100 back Text1 to Text100. Their accessors touch them only through
        /// TermUtils, so any code that reads a field directly sees the stored value rather than
        /// what GetValue would return.
        /// </summary>
        private string _text1;
        private string _text2;
        private string _text3;
        private string _text4;
        private string _text5;
        private string _text6;
        private string _text7;
        private string _text8;
        private string _text9;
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
        private string _text50;
        private string _text51;
        private string _text52;
        private string _text53;
        private string _text54;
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
        private string _text100;
        /// <summary>
        /// _num1 to _num20 are nullable decimals, so an empty slot is null rather than zero. Num n
        /// is numbered 1599 + n; for example, Num1 is 1600 and Num20 is 1619.
        /// </summary>
        private decimal? _num1;
        private decimal? _num2;
        private decimal? _num3;
        private decimal? _num4;
        private decimal? _num5;
        private decimal? _num6;
        private decimal? _num7;
        private decimal? _num8;
        private decimal? _num9;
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
        private decimal? _num20;
        /// <summary>
        /// _int1 to _int20 are nullable ints. Int n is numbered 1619 + n, so Int1 is 1620 and Int20
        /// is 1639.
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
        private int? _int20;
        /// <summary>
        /// _check1 to _check20 are plain bools with no null state and start as false. Check n is
        /// numbered 1639 + n, running from 1640 to 1659.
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
        private bool _check20;
        /// <summary>
        /// _date1 to _date20 are nullable. Only _date1 has follow-up effects in its setter (Period1
        /// and Base.Date); the others are stored on their own. Date n is numbered 1659 + n.
        /// </summary>
        private DateTime? _date1;
        private DateTime? _date2;
        private DateTime? _date3;
        private DateTime? _date4;
        private DateTime? _date5;
        private DateTime? _date6;
        private DateTime? _date7;
        private DateTime? _date8;
        private DateTime? _date9;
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
        private DateTime? _date20;
        /// <summary>
        /// _time1 to _time20 are nullable TimeSpan values numbered 1679 + n; for example, Time5 is
        /// 1684 and Time20 is 1699.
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
        private TimeSpan? _time20;
        /// <summary>
        /// Each category slot keeps two fields, the nullable id column and the Category object.
        /// Nothing in this class copies one into the other, so after a write to either they can
        /// disagree until something outside reloads them.
        /// </summary>
        private int? _category1Id;
        private Category _category1;
        private int? _category2Id;
        private Category _category2;
        private int? _category3Id;
        private Category _category3;
        private int? _category4Id;
        private Category _category4;
        private int? _category5Id;
        private Category _category5;
        private int? _category6Id;
        private Category _category6;
        private int? _category7Id;
        private Category _category7;
        private int? _category8Id;
        private Category _category8;
        private int? _category9Id;
        private Category _category9;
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
        private int? _category20Id;
        private Category _category20;
        /// <summary>
        /// _period1 backs Period1, which the Date1 setter derives from _date1. No other date slot
        /// has a matching period field.
        /// </summary>
        private int? _period1;

        // リストと元データとのチェックマーク管理
        [NotMapped]
        public bool Check
        {
            // Returns the field directly with no TermUtils call, so no number is involved and the
            // value set is the value read back.
            get => _check;
            // SetField is used here as it is for the mapped properties. However, NotMapped keeps
            // the mark out of the table, so a freshly loaded instance starts with false.
            set => SetField(ref _check, value);
        }
        /// <summary>
        /// Id is the only column property with a plain auto-implemented getter and setter. It skips
        /// TermUtils and SetField, so assigning it raises no change notice through this class.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Column fixes the table column name text1 independently of the property name. Renaming
        /// the property keeps the column, while editing the string points the property at a
        /// different column.
        /// </summary>
        [Column("text1")]
        public string Text1
        {
            // The stored _text1 is handed to TermUtils.GetValue together with 1500 and this
            // instance. The result of that call, not the raw field, is what every reader receives,
            // including TextShort1.
            get => TermUtils.GetValue(_text1, 1500, this);
            set
            {
                // value passes through TermUtils.ValueForSet with the same 1500 the getter uses
                // before SetField sees it. The if relies on SetField's bool result: when that
                // result is false, nothing further happens.
                if (SetField(ref _text1, TermUtils.ValueForSet(value, 1500, this)))
                {
                    // TextShort1 has no setter and computes its result from Text1 on every read,
                    // so this call is the only place that announces it. Without it, a display
                    // bound to TextShort1 would keep the old short text after Text1 changes.
                    OnPropertyChanged(nameof(TextShort1));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text2")]
        public string Text2
        {
            // Text2 uses 1501, one above Text1. Text n uses 1499 + n in both getter and setter, so
            // Text2 to Text100 cover 1501 to 1599.
            get => TermUtils.GetValue(_text2, 1501, this);
            set
            {
                // The pattern is the same as for Text1: only a true result from SetField leads to
                // the TextShort2 notice on the next line.
                if (SetField(ref _text2, TermUtils.ValueForSet(value, 1501, this)))
                {
                    OnPropertyChanged(nameof(TextShort2));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text3")]
        public string Text3
        {
            // 1502 = 1499 + 3. The setter two lines down repeats 1502, so the two must be edited
            // together if the number changes.
            get => TermUtils.GetValue(_text3, 1502, this);
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet(value, 1502, this)))
                {
                    OnPropertyChanged(nameof(TextShort3));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text4")]
        public string Text4
        {
            // Text4 reads through 1503. TextShort4 is derived from this getter's result, not from
            // _text4, so whatever GetValue returns is what gets shortened.
            get => TermUtils.GetValue(_text4, 1503, this);
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet(value, 1503, this)))
                {
                    OnPropertyChanged(nameof(TextShort4));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text5")]
        public string Text5
        {
            // Text5 uses 1504 and column text5. The notice in the setter names TextShort5 to match
            // the index; a mismatched name there would leave TextShort5 stale.
            get => TermUtils.GetValue(_text5, 1504, this);
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 1504, this)))
                {
                    OnPropertyChanged(nameof(TextShort5));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text6")]
        public string Text6
        {
            // Text6 maps to 1505. The range 1500 to 1599 holds only text properties, and Num1
            // starts the next range at 1600.
            get => TermUtils.GetValue(_text6, 1505, this);
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 1505, this)))
                {
                    OnPropertyChanged(nameof(TextShort6));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text7")]
        public string Text7
        {
            // 1506 = 1500 + 7 − 1. When SetField returns false for Text7, no TextShort7 notice is
            // raised.
            get => TermUtils.GetValue(_text7, 1506, this);
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 1506, this)))
                {
                    OnPropertyChanged(nameof(TextShort7));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text8")]
        public string Text8
        {
            // Text8 uses 1507 for both reading and writing. A null _text8 is passed to GetValue as
            // is, since this class makes no null check of its own.
            get => TermUtils.GetValue(_text8, 1507, this);
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 1507, this)))
                {
                    OnPropertyChanged(nameof(TextShort8));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text9")]
        public string Text9
        {
            // Text9 uses 1508 here and in the setter. TextShort9 re-reads Text9 each time, so it
            // needs no field of its own.
            get => TermUtils.GetValue(_text9, 1508, this);
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 1508, this)))
                {
                    OnPropertyChanged(nameof(TextShort9));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text10")]
        public string Text10
        {
            // Text10 is number 1509, the last of the first ten text slots (1500 to 1509).
            get => TermUtils.GetValue(_text10, 1509, this);
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 1509, this)))
                {
                    OnPropertyChanged(nameof(TextShort10));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text11")]
        public string Text11
        {
            // Text11 uses 1510, with column text11 and short form TextShort11.
            get => TermUtils.GetValue(_text11, 1510, this);
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 1510, this)))
                {
                    OnPropertyChanged(nameof(TextShort11));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text12")]
        public string Text12
        {
            // Text12 uses 1511 = 1499 + 12, shared by the getter and the setter.
            get => TermUtils.GetValue(_text12, 1511, this);
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 1511, this)))
                {
                    OnPropertyChanged(nameof(TextShort12));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text13")]
        public string Text13
        {
            // Reads of Text13 pass 1512, and the setter also hands 1512 to ValueForSet before
            // SetField.
            get => TermUtils.GetValue(_text13, 1512, this);
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 1512, this)))
                {
                    OnPropertyChanged(nameof(TextShort13));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text14")]
        public string Text14
        {
            // Text14 uses 1513. Because the notice sits inside the if, a write that SetField
            // reports false for does not re-announce TextShort14.
            get => TermUtils.GetValue(_text14, 1513, this);
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 1513, this)))
                {
                    OnPropertyChanged(nameof(TextShort14));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text15")]
        public string Text15
        {
            // Text15 uses 1514, and its display partner raised from the setter is TextShort15.
            get => TermUtils.GetValue(_text15, 1514, this);
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 1514, this)))
                {
                    OnPropertyChanged(nameof(TextShort15));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text16")]
        public string Text16
        {
            // Text16 uses 1515, which is 1499 + 16, the same rule as every other text slot.
            get => TermUtils.GetValue(_text16, 1515, this);
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 1515, this)))
                {
                    OnPropertyChanged(nameof(TextShort16));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text17")]
        public string Text17
        {
            // Text17 uses 1516 and column text17. value reaches _text17 only through ValueForSet
            // and then SetField.
            get => TermUtils.GetValue(_text17, 1516, this);
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 1516, this)))
                {
                    OnPropertyChanged(nameof(TextShort17));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text18")]
        public string Text18
        {
            // Text18 reads and writes with 1517.
            get => TermUtils.GetValue(_text18, 1517, this);
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 1517, this)))
                {
                    OnPropertyChanged(nameof(TextShort18));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text19")]
        public string Text19
        {
            // Text19 uses 1518 = 1500 + 18, and the notice below names TextShort19.
            get => TermUtils.GetValue(_text19, 1518, this);
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 1518, this)))
                {
                    OnPropertyChanged(nameof(TextShort19));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text20")]
        public string Text20
        {
            // Text20 uses 1519, closing the second group of ten (1510 to 1519).
            get => TermUtils.GetValue(_text20, 1519, this);
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 1519, this)))
                {
                    OnPropertyChanged(nameof(TextShort20));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text21")]
        public string Text21
        {
            // Text21 uses 1520, and TextShort21 depends on this getter.
            get => TermUtils.GetValue(_text21, 1520, this);
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 1520, this)))
                {
                    OnPropertyChanged(nameof(TextShort21));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text22")]
        public string Text22
        {
            // Text22 uses 1521, in the getter and the setter alike.
            get => TermUtils.GetValue(_text22, 1521, this);
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 1521, this)))
                {
                    OnPropertyChanged(nameof(TextShort22));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text23")]
        public string Text23
        {
            // Text23 uses 1522 and column text23.
            get => TermUtils.GetValue(_text23, 1522, this);
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 1522, this)))
                {
                    OnPropertyChanged(nameof(TextShort23));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text24")]
        public string Text24
        {
            // Text24 uses 1523. A false result from SetField skips the TextShort24 notice.
            get => TermUtils.GetValue(_text24, 1523, this);
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 1523, this)))
                {
                    OnPropertyChanged(nameof(TextShort24));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text25")]
        public string Text25
        {
            // Text25 uses 1524, a quarter of the way through the text range 1500 to 1599.
            get => TermUtils.GetValue(_text25, 1524, this);
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 1524, this)))
                {
                    OnPropertyChanged(nameof(TextShort25));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text26")]
        public string Text26
        {
            // Text26 uses 1525 in both accessors.
            get => TermUtils.GetValue(_text26, 1525, this);
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 1525, this)))
                {
                    OnPropertyChanged(nameof(TextShort26));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text27")]
        public string Text27
        {
            // Text27 uses 1526, and its setter hands the same number to ValueForSet.
            get => TermUtils.GetValue(_text27, 1526, this);
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 1526, this)))
                {
                    OnPropertyChanged(nameof(TextShort27));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text28")]
        public string Text28
        {
            // Text28 uses 1527, and TextShort28 reads this getter.
            get => TermUtils.GetValue(_text28, 1527, this);
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 1527, this)))
                {
                    OnPropertyChanged(nameof(TextShort28));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text29")]
        public string Text29
        {
            // Text29 uses 1528 = 1499 + 29.
            get => TermUtils.GetValue(_text29, 1528, this);
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 1528, this)))
                {
                    OnPropertyChanged(nameof(TextShort29));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text30")]
        public string Text30
        {
            // Text30 uses 1529, the last of 1520 to 1529.
            get => TermUtils.GetValue(_text30, 1529, this);
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 1529, this)))
                {
                    OnPropertyChanged(nameof(TextShort30));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text31")]
        public string Text31
        {
            // Text31 uses 1530 and column text31.
            get => TermUtils.GetValue(_text31, 1530, this);
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 1530, this)))
                {
                    OnPropertyChanged(nameof(TextShort31));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text32")]
        public string Text32
        {
            // Text32 uses 1531 = 1499 + 32.
            get => TermUtils.GetValue(_text32, 1531, this);
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 1531, this)))
                {
                    OnPropertyChanged(nameof(TextShort32));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text33")]
        public string Text33
        {
            // Text33 uses 1532, and its notice target is TextShort33.
            get => TermUtils.GetValue(_text33, 1532, this);
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 1532, this)))
                {
                    OnPropertyChanged(nameof(TextShort33));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text34")]
        public string Text34
        {
            // Text34 uses 1533 in the getter and the setter alike.
            get => TermUtils.GetValue(_text34, 1533, this);
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 1533, this)))
                {
                    OnPropertyChanged(nameof(TextShort34));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text35")]
        public string Text35
        {
            // Text35 uses 1534, and its short form is TextShort35.
            get => TermUtils.GetValue(_text35, 1534, this);
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 1534, this)))
                {
                    OnPropertyChanged(nameof(TextShort35));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text36")]
        public string Text36
        {
            // Text36 uses 1535. _text36 is touched only here and in the setter.
            get => TermUtils.GetValue(_text36, 1535, this);
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 1535, this)))
                {
                    OnPropertyChanged(nameof(TextShort36));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text37")]
        public string Text37
        {
            // Text37 uses 1536 = 1500 + 37 − 1.
            get => TermUtils.GetValue(_text37, 1536, this);
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 1536, this)))
                {
                    OnPropertyChanged(nameof(TextShort37));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text38")]
        public string Text38
        {
            // Text38 uses 1537 for reads and writes.
            get => TermUtils.GetValue(_text38, 1537, this);
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 1537, this)))
                {
                    OnPropertyChanged(nameof(TextShort38));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text39")]
        public string Text39
        {
            // Text39 uses 1538, and TextShort39 follows it.
            get => TermUtils.GetValue(_text39, 1538, this);
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 1538, this)))
                {
                    OnPropertyChanged(nameof(TextShort39));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text40")]
        public string Text40
        {
            // Text40 uses 1539, closing 1530 to 1539.
            get => TermUtils.GetValue(_text40, 1539, this);
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 1539, this)))
                {
                    OnPropertyChanged(nameof(TextShort40));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text41")]
        public string Text41
        {
            // Text41 uses 1540, the start of the fifth group of ten.
            get => TermUtils.GetValue(_text41, 1540, this);
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 1540, this)))
                {
                    OnPropertyChanged(nameof(TextShort41));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text42")]
        public string Text42
        {
            // Text42 uses 1541 and column text42.
            get => TermUtils.GetValue(_text42, 1541, this);
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 1541, this)))
                {
                    OnPropertyChanged(nameof(TextShort42));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text43")]
        public string Text43
        {
            // Text43 uses 1542, and its setter notifies TextShort43.
            get => TermUtils.GetValue(_text43, 1542, this);
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 1542, this)))
                {
                    OnPropertyChanged(nameof(TextShort43));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text44")]
        public string Text44
        {
            // Text44 uses 1543 = 1499 + 44.
            get => TermUtils.GetValue(_text44, 1543, this);
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 1543, this)))
                {
                    OnPropertyChanged(nameof(TextShort44));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text45")]
        public string Text45
        {
            // Text45 uses 1544 in both accessors.
            get => TermUtils.GetValue(_text45, 1544, this);
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 1544, this)))
                {
                    OnPropertyChanged(nameof(TextShort45));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text46")]
        public string Text46
        {
            // Text46 uses 1545, and its short form is TextShort46.
            get => TermUtils.GetValue(_text46, 1545, this);
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 1545, this)))
                {
                    OnPropertyChanged(nameof(TextShort46));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text47")]
        public string Text47
        {
            // Text47 uses 1546. A false SetField result leaves TextShort47 un-notified.
            get => TermUtils.GetValue(_text47, 1546, this);
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 1546, this)))
                {
                    OnPropertyChanged(nameof(TextShort47));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text48")]
        public string Text48
        {
            // Text48 uses 1547 and column text48.
            get => TermUtils.GetValue(_text48, 1547, this);
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 1547, this)))
                {
                    OnPropertyChanged(nameof(TextShort48));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text49")]
        public string Text49
        {
            // Text49 uses 1548 = 1499 + 49.
            get => TermUtils.GetValue(_text49, 1548, this);
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 1548, this)))
                {
                    OnPropertyChanged(nameof(TextShort49));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text50")]
        public string Text50
        {
            // Text50 uses 1549, the last number of the first half of the text range. Text51 starts
            // the second half at 1550.
            get => TermUtils.GetValue(_text50, 1549, this);
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 1549, this)))
                {
                    OnPropertyChanged(nameof(TextShort50));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text51")]
        public string Text51
        {
            // Text51 uses 1550, and TextShort51 reads this getter.
            get => TermUtils.GetValue(_text51, 1550, this);
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 1550, this)))
                {
                    OnPropertyChanged(nameof(TextShort51));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text52")]
        public string Text52
        {
            // Text52 uses 1551 in the getter and the setter alike.
            get => TermUtils.GetValue(_text52, 1551, this);
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 1551, this)))
                {
                    OnPropertyChanged(nameof(TextShort52));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text53")]
        public string Text53
        {
            // Text53 uses 1552 and column text53.
            get => TermUtils.GetValue(_text53, 1552, this);
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 1552, this)))
                {
                    OnPropertyChanged(nameof(TextShort53));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text54")]
        public string Text54
        {
            // Text54 uses 1553 = 1499 + 54.
            get => TermUtils.GetValue(_text54, 1553, this);
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 1553, this)))
                {
                    OnPropertyChanged(nameof(TextShort54));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text55")]
        public string Text55
        {
            // Text55 uses 1554, and its notice target is TextShort55.
            get => TermUtils.GetValue(_text55, 1554, this);
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 1554, this)))
                {
                    OnPropertyChanged(nameof(TextShort55));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text56")]
        public string Text56
        {
            // Text56 uses 1555 for reads and writes.
            get => TermUtils.GetValue(_text56, 1555, this);
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 1555, this)))
                {
                    OnPropertyChanged(nameof(TextShort56));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text57")]
        public string Text57
        {
            // Text57 uses 1556, and its short form is TextShort57.
            get => TermUtils.GetValue(_text57, 1556, this);
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 1556, this)))
                {
                    OnPropertyChanged(nameof(TextShort57));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text58")]
        public string Text58
        {
            // Text58 uses 1557 and column text58.
            get => TermUtils.GetValue(_text58, 1557, this);
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 1557, this)))
                {
                    OnPropertyChanged(nameof(TextShort58));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text59")]
        public string Text59
        {
            // Text59 uses 1558 = 1500 + 59 − 1.
            get => TermUtils.GetValue(_text59, 1558, this);
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 1558, this)))
                {
                    OnPropertyChanged(nameof(TextShort59));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text60")]
        public string Text60
        {
            // Text60 uses 1559, closing 1550 to 1559.
            get => TermUtils.GetValue(_text60, 1559, this);
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 1559, this)))
                {
                    OnPropertyChanged(nameof(TextShort60));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text61")]
        public string Text61
        {
            // Text61 uses 1560, and TextShort61 depends on this getter.
            get => TermUtils.GetValue(_text61, 1560, this);
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 1560, this)))
                {
                    OnPropertyChanged(nameof(TextShort61));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text62")]
        public string Text62
        {
            // Text62 uses 1561 in both accessors.
            get => TermUtils.GetValue(_text62, 1561, this);
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 1561, this)))
                {
                    OnPropertyChanged(nameof(TextShort62));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text63")]
        public string Text63
        {
            // Text63 uses 1562 and column text63.
            get => TermUtils.GetValue(_text63, 1562, this);
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 1562, this)))
                {
                    OnPropertyChanged(nameof(TextShort63));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text64")]
        public string Text64
        {
            // Text64 uses 1563 = 1499 + 64.
            get => TermUtils.GetValue(_text64, 1563, this);
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 1563, this)))
                {
                    OnPropertyChanged(nameof(TextShort64));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text65")]
        public string Text65
        {
            // Text65 uses 1564, and its setter notifies TextShort65.
            get => TermUtils.GetValue(_text65, 1564, this);
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 1564, this)))
                {
                    OnPropertyChanged(nameof(TextShort65));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text66")]
        public string Text66
        {
            // Text66 uses 1565 for reads and writes.
            get => TermUtils.GetValue(_text66, 1565, this);
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 1565, this)))
                {
                    OnPropertyChanged(nameof(TextShort66));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text67")]
        public string Text67
        {
            // Text67 uses 1566, and its short form is TextShort67.
            get => TermUtils.GetValue(_text67, 1566, this);
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 1566, this)))
                {
                    OnPropertyChanged(nameof(TextShort67));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text68")]
        public string Text68
        {
            // Text68 uses 1567 and column text68.
            get => TermUtils.GetValue(_text68, 1567, this);
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 1567, this)))
                {
                    OnPropertyChanged(nameof(TextShort68));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text69")]
        public string Text69
        {
            // Text69 uses 1568 = 1499 + 69.
            get => TermUtils.GetValue(_text69, 1568, this);
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 1568, this)))
                {
                    OnPropertyChanged(nameof(TextShort69));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text70")]
        public string Text70
        {
            // Text70 uses 1569, closing 1560 to 1569.
            get => TermUtils.GetValue(_text70, 1569, this);
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 1569, this)))
                {
                    OnPropertyChanged(nameof(TextShort70));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text71")]
        public string Text71
        {
            // Text71 uses 1570, and TextShort71 reads this getter.
            get => TermUtils.GetValue(_text71, 1570, this);
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 1570, this)))
                {
                    OnPropertyChanged(nameof(TextShort71));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text72")]
        public string Text72
        {
            // Text72 uses 1571 in the getter and the setter alike.
            get => TermUtils.GetValue(_text72, 1571, this);
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 1571, this)))
                {
                    OnPropertyChanged(nameof(TextShort72));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text73")]
        public string Text73
        {
            // Text73 uses 1572 and column text73.
            get => TermUtils.GetValue(_text73, 1572, this);
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 1572, this)))
                {
                    OnPropertyChanged(nameof(TextShort73));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text74")]
        public string Text74
        {
            // Text74 uses 1573 = 1499 + 74.
            get => TermUtils.GetValue(_text74, 1573, this);
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 1573, this)))
                {
                    OnPropertyChanged(nameof(TextShort74));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text75")]
        public string Text75
        {
            // Text75 uses 1574, three quarters of the way through the text range.
            get => TermUtils.GetValue(_text75, 1574, this);
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 1574, this)))
                {
                    OnPropertyChanged(nameof(TextShort75));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text76")]
        public string Text76
        {
            // Text76 uses 1575, and its notice target is TextShort76.
            get => TermUtils.GetValue(_text76, 1575, this);
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 1575, this)))
                {
                    OnPropertyChanged(nameof(TextShort76));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text77")]
        public string Text77
        {
            // Text77 uses 1576 for reads and writes.
            get => TermUtils.GetValue(_text77, 1576, this);
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 1576, this)))
                {
                    OnPropertyChanged(nameof(TextShort77));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text78")]
        public string Text78
        {
            // Text78 uses 1577 and column text78.
            get => TermUtils.GetValue(_text78, 1577, this);
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 1577, this)))
                {
                    OnPropertyChanged(nameof(TextShort78));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text79")]
        public string Text79
        {
            // Text79 uses 1578 = 1500 + 79 − 1.
            get => TermUtils.GetValue(_text79, 1578, this);
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 1578, this)))
                {
                    OnPropertyChanged(nameof(TextShort79));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text80")]
        public string Text80
        {
            // Text80 uses 1579, closing 1570 to 1579.
            get => TermUtils.GetValue(_text80, 1579, this);
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 1579, this)))
                {
                    OnPropertyChanged(nameof(TextShort80));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text81")]
        public string Text81
        {
            // Text81 uses 1580, and TextShort81 depends on this getter.
            get => TermUtils.GetValue(_text81, 1580, this);
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 1580, this)))
                {
                    OnPropertyChanged(nameof(TextShort81));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text82")]
        public string Text82
        {
            // Text82 uses 1581 in both accessors.
            get => TermUtils.GetValue(_text82, 1581, this);
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 1581, this)))
                {
                    OnPropertyChanged(nameof(TextShort82));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text83")]
        public string Text83
        {
            // Text83 uses 1582 and column text83.
            get => TermUtils.GetValue(_text83, 1582, this);
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 1582, this)))
                {
                    OnPropertyChanged(nameof(TextShort83));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text84")]
        public string Text84
        {
            // Text84 uses 1583 = 1499 + 84.
            get => TermUtils.GetValue(_text84, 1583, this);
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 1583, this)))
                {
                    OnPropertyChanged(nameof(TextShort84));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text85")]
        public string Text85
        {
            // Text85 uses 1584, and its setter notifies TextShort85.
            get => TermUtils.GetValue(_text85, 1584, this);
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 1584, this)))
                {
                    OnPropertyChanged(nameof(TextShort85));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text86")]
        public string Text86
        {
            // Text86 uses 1585 for reads and writes.
            get => TermUtils.GetValue(_text86, 1585, this);
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 1585, this)))
                {
                    OnPropertyChanged(nameof(TextShort86));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text87")]
        public string Text87
        {
            // Text87 uses 1586, and its short form is TextShort87.
            get => TermUtils.GetValue(_text87, 1586, this);
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 1586, this)))
                {
                    OnPropertyChanged(nameof(TextShort87));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text88")]
        public string Text88
        {
            // Text88 uses 1587 and column text88.
            get => TermUtils.GetValue(_text88, 1587, this);
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 1587, this)))
                {
                    OnPropertyChanged(nameof(TextShort88));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text89")]
        public string Text89
        {
            // Text89 uses 1588 = 1499 + 89.
            get => TermUtils.GetValue(_text89, 1588, this);
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 1588, this)))
                {
                    OnPropertyChanged(nameof(TextShort89));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text90")]
        public string Text90
        {
            // Text90 uses 1589, closing 1580 to 1589.
            get => TermUtils.GetValue(_text90, 1589, this);
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 1589, this)))
                {
                    OnPropertyChanged(nameof(TextShort90));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text91")]
        public string Text91
        {
            // Text91 uses 1590, the start of the last group of ten text slots.
            get => TermUtils.GetValue(_text91, 1590, this);
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 1590, this)))
                {
                    OnPropertyChanged(nameof(TextShort91));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text92")]
        public string Text92
        {
            // Text92 uses 1591 in the getter and the setter alike.
            get => TermUtils.GetValue(_text92, 1591, this);
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 1591, this)))
                {
                    OnPropertyChanged(nameof(TextShort92));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text93")]
        public string Text93
        {
            // Text93 uses 1592 and column text93.
            get => TermUtils.GetValue(_text93, 1592, this);
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 1592, this)))
                {
                    OnPropertyChanged(nameof(TextShort93));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text94")]
        public string Text94
        {
            // Text94 uses 1593 = 1499 + 94.
            get => TermUtils.GetValue(_text94, 1593, this);
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 1593, this)))
                {
                    OnPropertyChanged(nameof(TextShort94));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text95")]
        public string Text95
        {
            // Text95 uses 1594, and its notice target is TextShort95.
            get => TermUtils.GetValue(_text95, 1594, this);
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 1594, this)))
                {
                    OnPropertyChanged(nameof(TextShort95));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text96")]
        public string Text96
        {
            // Text96 uses 1595 for reads and writes.
            get => TermUtils.GetValue(_text96, 1595, this);
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 1595, this)))
                {
                    OnPropertyChanged(nameof(TextShort96));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text97")]
        public string Text97
        {
            // Text97 uses 1596, and its short form is TextShort97.
            get => TermUtils.GetValue(_text97, 1596, this);
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 1596, this)))
                {
                    OnPropertyChanged(nameof(TextShort97));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text98")]
        public string Text98
        {
            // Text98 uses 1597 and column text98.
            get => TermUtils.GetValue(_text98, 1597, this);
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 1597, this)))
                {
                    OnPropertyChanged(nameof(TextShort98));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text99")]
        public string Text99
        {
            // Text99 uses 1598 = 1500 + 99 − 1.
            get => TermUtils.GetValue(_text99, 1598, this);
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 1598, this)))
                {
                    OnPropertyChanged(nameof(TextShort99));//プロパティ変更した時にも実施する。
                }
            }
        }
        [Column("text100")]
        public string Text100
        {
            // Text100 uses 1599, the last text number. 1600 is already taken by Num1, the first
            // decimal slot.
            get => TermUtils.GetValue(_text100, 1599, this);
            set
            {
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 1599, this)))
                {
                    OnPropertyChanged(nameof(TextShort100));//プロパティ変更した時にも実施する。
                }
            }
        }
        /// <summary>
        /// TextShortN is NotMapped and is computed on every read by TermUtils.GetTextShort from the
        /// TextN property, so the value passes through GetValue first. It has no field or setter,
        /// and its only change notice comes from the TextN setter.
        /// </summary>
        [NotMapped]
        public string TextShort1 { get => TermUtils.GetTextShort(Text1); }
        /// <summary>
        /// TextShort2 shortens the Text2 property, not _text2 directly.
        /// </summary>
        [NotMapped]
        public string TextShort2 { get => TermUtils.GetTextShort(Text2); }
        [NotMapped]
        public string TextShort3 { get => TermUtils.GetTextShort(Text3); }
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
        /// <summary>
        /// TextShort25 is announced only from inside the Text25 setter's if block.
        /// </summary>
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
        /// TextShort50 is recomputed from Text50 each time it is read, so nothing caches it between
        /// reads.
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
        /// <summary>
        /// TextShort75 stays unannounced when Text75 is written and SetField returns false.
        /// </summary>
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
        /// TextShort100 pairs with Text100, the last text slot; no other TextShort property reads
        /// it.
        /// </summary>
        [NotMapped]
        public string TextShort100 { get => TermUtils.GetTextShort(Text100); }
        [Column("num1")]
        public decimal? Num1
        {
            // Num1 uses 1600, the first of the decimal range 1600 to 1619. Unlike the text
            // setters, its setter raises nothing beyond what SetField does.
            get => TermUtils.GetValue(_num1, 1600, this);
            // The setter is expression-bodied, so SetField's bool result is discarded. ValueForSet
            // still runs on every write with the same 1600 as the getter.
            set => SetField(ref _num1, TermUtils.ValueForSet(value, 1600, this));
        }
        [Column("num2")]
        public decimal? Num2
        {
            // Num2 uses 1601 = 1599 + 2, in both accessors.
            get => TermUtils.GetValue(_num2, 1601, this);
            set => SetField(ref _num2, TermUtils.ValueForSet(value, 1601, this));
        }
        [Column("num3")]
        public decimal? Num3
        {
            // Num3 uses 1602, and a null value stays representable because the field is decimal?.
            get => TermUtils.GetValue(_num3, 1602, this);
            set => SetField(ref _num3, TermUtils.ValueForSet(value, 1602, this));
        }
        [Column("num4")]
        public decimal? Num4
        {
            // Num4 uses 1603 and column num4.
            get => TermUtils.GetValue(_num4, 1603, this);
            set => SetField(ref _num4, TermUtils.ValueForSet(value, 1603, this));
        }
        [Column("num5")]
        public decimal? Num5
        {
            // Num5 uses 1604 for reads and writes.
            get => TermUtils.GetValue(_num5, 1604, this);
            set => SetField(ref _num5, TermUtils.ValueForSet(value, 1604, this));
        }
        [Column("num6")]
        public decimal? Num6
        {
            // Num6 uses 1605 = 1599 + 6.
            get => TermUtils.GetValue(_num6, 1605, this);
            set => SetField(ref _num6, TermUtils.ValueForSet(value, 1605, this));
        }
        [Column("num7")]
        public decimal? Num7
        {
            // Num7 uses 1606, and its setter passes the same number to ValueForSet.
            get => TermUtils.GetValue(_num7, 1606, this);
            set => SetField(ref _num7, TermUtils.ValueForSet(value, 1606, this));
        }
        [Column("num8")]
        public decimal? Num8
        {
            // Num8 uses 1607 and column num8.
            get => TermUtils.GetValue(_num8, 1607, this);
            set => SetField(ref _num8, TermUtils.ValueForSet(value, 1607, this));
        }
        [Column("num9")]
        public decimal? Num9
        {
            // Num9 uses 1608 = 1599 + 9.
            get => TermUtils.GetValue(_num9, 1608, this);
            set => SetField(ref _num9, TermUtils.ValueForSet(value, 1608, this));
        }
        [Column("num10")]
        public decimal? Num10
        {
            // Num10 uses 1609, the midpoint of the decimal range.
            get => TermUtils.GetValue(_num10, 1609, this);
            set => SetField(ref _num10, TermUtils.ValueForSet(value, 1609, this));
        }
        [Column("num11")]
        public decimal? Num11
        {
            // Num11 uses 1610 in both accessors.
            get => TermUtils.GetValue(_num11, 1610, this);
            set => SetField(ref _num11, TermUtils.ValueForSet(value, 1610, this));
        }
        [Column("num12")]
        public decimal? Num12
        {
            // Num12 uses 1611 and column num12.
            get => TermUtils.GetValue(_num12, 1611, this);
            set => SetField(ref _num12, TermUtils.ValueForSet(value, 1611, this));
        }
        [Column("num13")]
        public decimal? Num13
        {
            // Num13 uses 1612 = 1599 + 13.
            get => TermUtils.GetValue(_num13, 1612, this);
            set => SetField(ref _num13, TermUtils.ValueForSet(value, 1612, this));
        }
        [Column("num14")]
        public decimal? Num14
        {
            // Num14 uses 1613 for reads and writes.
            get => TermUtils.GetValue(_num14, 1613, this);
            set => SetField(ref _num14, TermUtils.ValueForSet(value, 1613, this));
        }
        [Column("num15")]
        public decimal? Num15
        {
            // Num15 uses 1614 and column num15.
            get => TermUtils.GetValue(_num15, 1614, this);
            set => SetField(ref _num15, TermUtils.ValueForSet(value, 1614, this));
        }
        [Column("num16")]
        public decimal? Num16
        {
            // Num16 uses 1615 = 1599 + 16.
            get => TermUtils.GetValue(_num16, 1615, this);
            set => SetField(ref _num16, TermUtils.ValueForSet(value, 1615, this));
        }
        [Column("num17")]
        public decimal? Num17
        {
            // Num17 uses 1616 in both accessors.
            get => TermUtils.GetValue(_num17, 1616, this);
            set => SetField(ref _num17, TermUtils.ValueForSet(value, 1616, this));
        }
        [Column("num18")]
        public decimal? Num18
        {
            // Num18 uses 1617 and column num18.
            get => TermUtils.GetValue(_num18, 1617, this);
            set => SetField(ref _num18, TermUtils.ValueForSet(value, 1617, this));
        }
        [Column("num19")]
        public decimal? Num19
        {
            // Num19 uses 1618 = 1599 + 19.
            get => TermUtils.GetValue(_num19, 1618, this);
            set => SetField(ref _num19, TermUtils.ValueForSet(value, 1618, this));
        }
        [Column("num20")]
        public decimal? Num20
        {
            // Num20 uses 1619, the last decimal number. Int1 continues at 1620.
            get => TermUtils.GetValue(_num20, 1619, this);
            set => SetField(ref _num20, TermUtils.ValueForSet(value, 1619, this));
        }
        [Column("int1")]
        public int? Int1
        {
            // Int1 uses 1620, the first of the int range 1620 to 1639. As with Num1, the setter
            // discards SetField's result.
            get => TermUtils.GetValue(_int1, 1620, this);
            set => SetField(ref _int1, TermUtils.ValueForSet(value, 1620, this));
        }
        [Column("int2")]
        public int? Int2
        {
            // Int2 uses 1621 = 1619 + 2.
            get => TermUtils.GetValue(_int2, 1621, this);
            set => SetField(ref _int2, TermUtils.ValueForSet(value, 1621, this));
        }
        [Column("int3")]
        public int? Int3
        {
            // Int3 uses 1622 and column int3.
            get => TermUtils.GetValue(_int3, 1622, this);
            set => SetField(ref _int3, TermUtils.ValueForSet(value, 1622, this));
        }
        [Column("int4")]
        public int? Int4
        {
            // Int4 uses 1623 for reads and writes.
            get => TermUtils.GetValue(_int4, 1623, this);
            set => SetField(ref _int4, TermUtils.ValueForSet(value, 1623, this));
        }
        [Column("int5")]
        public int? Int5
        {
            // Int5 uses 1624 = 1619 + 5.
            get => TermUtils.GetValue(_int5, 1624, this);
            set => SetField(ref _int5, TermUtils.ValueForSet(value, 1624, this));
        }
        [Column("int6")]
        public int? Int6
        {
            // Int6 uses 1625 in both accessors.
            get => TermUtils.GetValue(_int6, 1625, this);
            set => SetField(ref _int6, TermUtils.ValueForSet(value, 1625, this));
        }
        [Column("int7")]
        public int? Int7
        {
            // Int7 uses 1626 and column int7.
            get => TermUtils.GetValue(_int7, 1626, this);
            set => SetField(ref _int7, TermUtils.ValueForSet(value, 1626, this));
        }
        [Column("int8")]
        public int? Int8
        {
            // Int8 uses 1627 = 1619 + 8.
            get => TermUtils.GetValue(_int8, 1627, this);
            set => SetField(ref _int8, TermUtils.ValueForSet(value, 1627, this));
        }
        [Column("int9")]
        public int? Int9
        {
            // Int9 uses 1628 for reads and writes.
            get => TermUtils.GetValue(_int9, 1628, this);
            set => SetField(ref _int9, TermUtils.ValueForSet(value, 1628, this));
        }
        [Column("int10")]
        public int? Int10
        {
            // Int10 uses 1629, the midpoint of the int range.
            get => TermUtils.GetValue(_int10, 1629, this);
            set => SetField(ref _int10, TermUtils.ValueForSet(value, 1629, this));
        }
        [Column("int11")]
        public int? Int11
        {
            // Int11 uses 1630 and column int11.
            get => TermUtils.GetValue(_int11, 1630, this);
            set => SetField(ref _int11, TermUtils.ValueForSet(value, 1630, this));
        }
        [Column("int12")]
        public int? Int12
        {
            // Int12 uses 1631 = 1619 + 12.
            get => TermUtils.GetValue(_int12, 1631, this);
            set => SetField(ref _int12, TermUtils.ValueForSet(value, 1631, this));
        }
        [Column("int13")]
        public int? Int13
        {
            // Int13 uses 1632 in both accessors.
            get => TermUtils.GetValue(_int13, 1632, this);
            set => SetField(ref _int13, TermUtils.ValueForSet(value, 1632, this));
        }
        [Column("int14")]
        public int? Int14
        {
            // Int14 uses 1633 and column int14.
            get => TermUtils.GetValue(_int14, 1633, this);
            set => SetField(ref _int14, TermUtils.ValueForSet(value, 1633, this));
        }
        [Column("int15")]
        public int? Int15
        {
            // Int15 uses 1634 = 1619 + 15.
            get => TermUtils.GetValue(_int15, 1634, this);
            set => SetField(ref _int15, TermUtils.ValueForSet(value, 1634, this));
        }
        [Column("int16")]
        public int? Int16
        {
            // Int16 uses 1635 for reads and writes.
            get => TermUtils.GetValue(_int16, 1635, this);
            set => SetField(ref _int16, TermUtils.ValueForSet(value, 1635, this));
        }
        [Column("int17")]
        public int? Int17
        {
            // Int17 uses 1636 and column int17.
            get => TermUtils.GetValue(_int17, 1636, this);
            set => SetField(ref _int17, TermUtils.ValueForSet(value, 1636, this));
        }
        [Column("int18")]
        public int? Int18
        {
            // Int18 uses 1637 = 1619 + 18.
            get => TermUtils.GetValue(_int18, 1637, this);
            set => SetField(ref _int18, TermUtils.ValueForSet(value, 1637, this));
        }
        [Column("int19")]
        public int? Int19
        {
            // Int19 uses 1638 in both accessors.
            get => TermUtils.GetValue(_int19, 1638, this);
            set => SetField(ref _int19, TermUtils.ValueForSet(value, 1638, this));
        }
        [Column("int20")]
        public int? Int20
        {
            // Int20 uses 1639, the last int number. Check1 continues at 1640.
            get => TermUtils.GetValue(_int20, 1639, this);
            set => SetField(ref _int20, TermUtils.ValueForSet(value, 1639, this));
        }
        [Column("check1")]
        public bool Check1
        {
            // Check1 uses 1640, the first of the bool range 1640 to 1659. It is a stored column
            // and has nothing to do with the unmapped Check mark.
            get => TermUtils.GetValue(_check1, 1640, this);
            set => SetField(ref _check1, TermUtils.ValueForSet(value, 1640, this));
        }
        [Column("check2")]
        public bool Check2
        {
            // Check2 uses 1641 = 1639 + 2. The bool value is passed straight to GetValue, with no
            // null case.
            get => TermUtils.GetValue(_check2, 1641, this);
            set => SetField(ref _check2, TermUtils.ValueForSet(value, 1641, this));
        }
        [Column("check3")]
        public bool Check3
        {
            // Check3 uses 1642 and column check3.
            get => TermUtils.GetValue(_check3, 1642, this);
            set => SetField(ref _check3, TermUtils.ValueForSet(value, 1642, this));
        }
        [Column("check4")]
        public bool Check4
        {
            // Check4 uses 1643 for reads and writes.
            get => TermUtils.GetValue(_check4, 1643, this);
            set => SetField(ref _check4, TermUtils.ValueForSet(value, 1643, this));
        }
        [Column("check5")]
        public bool Check5
        {
            // Check5 uses 1644 = 1639 + 5.
            get => TermUtils.GetValue(_check5, 1644, this);
            set => SetField(ref _check5, TermUtils.ValueForSet(value, 1644, this));
        }
        [Column("check6")]
        public bool Check6
        {
            // Check6 uses 1645 in both accessors.
            get => TermUtils.GetValue(_check6, 1645, this);
            set => SetField(ref _check6, TermUtils.ValueForSet(value, 1645, this));
        }
        [Column("check7")]
        public bool Check7
        {
            // Check7 uses 1646 and column check7.
            get => TermUtils.GetValue(_check7, 1646, this);
            set => SetField(ref _check7, TermUtils.ValueForSet(value, 1646, this));
        }
        [Column("check8")]
        public bool Check8
        {
            // Check8 uses 1647 = 1639 + 8.
            get => TermUtils.GetValue(_check8, 1647, this);
            set => SetField(ref _check8, TermUtils.ValueForSet(value, 1647, this));
        }
        [Column("check9")]
        public bool Check9
        {
            // Check9 uses 1648 for reads and writes.
            get => TermUtils.GetValue(_check9, 1648, this);
            set => SetField(ref _check9, TermUtils.ValueForSet(value, 1648, this));
        }
        [Column("check10")]
        public bool Check10
        {
            // Check10 uses 1649, the midpoint of the bool range.
            get => TermUtils.GetValue(_check10, 1649, this);
            set => SetField(ref _check10, TermUtils.ValueForSet(value, 1649, this));
        }
        [Column("check11")]
        public bool Check11
        {
            // Check11 uses 1650 and column check11.
            get => TermUtils.GetValue(_check11, 1650, this);
            set => SetField(ref _check11, TermUtils.ValueForSet(value, 1650, this));
        }
        [Column("check12")]
        public bool Check12
        {
            // Check12 uses 1651 = 1639 + 12.
            get => TermUtils.GetValue(_check12, 1651, this);
            set => SetField(ref _check12, TermUtils.ValueForSet(value, 1651, this));
        }
        [Column("check13")]
        public bool Check13
        {
            // Check13 uses 1652 in both accessors.
            get => TermUtils.GetValue(_check13, 1652, this);
            set => SetField(ref _check13, TermUtils.ValueForSet(value, 1652, this));
        }
        [Column("check14")]
        public bool Check14
        {
            // Check14 uses 1653 and column check14.
            get => TermUtils.GetValue(_check14, 1653, this);
            set => SetField(ref _check14, TermUtils.ValueForSet(value, 1653, this));
        }
        [Column("check15")]
        public bool Check15
        {
            // Check15 uses 1654 = 1639 + 15.
            get => TermUtils.GetValue(_check15, 1654, this);
            set => SetField(ref _check15, TermUtils.ValueForSet(value, 1654, this));
        }
        [Column("check16")]
        public bool Check16
        {
            // Check16 uses 1655 for reads and writes.
            get => TermUtils.GetValue(_check16, 1655, this);
            set => SetField(ref _check16, TermUtils.ValueForSet(value, 1655, this));
        }
        [Column("check17")]
        public bool Check17
        {
            // Check17 uses 1656 and column check17.
            get => TermUtils.GetValue(_check17, 1656, this);
            set => SetField(ref _check17, TermUtils.ValueForSet(value, 1656, this));
        }
        [Column("check18")]
        public bool Check18
        {
            // Check18 uses 1657 = 1639 + 18.
            get => TermUtils.GetValue(_check18, 1657, this);
            set => SetField(ref _check18, TermUtils.ValueForSet(value, 1657, this));
        }
        [Column("check19")]
        public bool Check19
        {
            // Check19 uses 1658 in both accessors.
            get => TermUtils.GetValue(_check19, 1658, this);
            set => SetField(ref _check19, TermUtils.ValueForSet(value, 1658, this));
        }
        [Column("check20")]
        public bool Check20
        {
            // Check20 uses 1659, the last bool number. Date1 continues at 1660.
            get => TermUtils.GetValue(_check20, 1659, this);
            set => SetField(ref _check20, TermUtils.ValueForSet(value, 1659, this));
        }
        [Column("date1")]
        public DateTime? Date1
        {
            // Date1 uses 1660, the first of the date range 1660 to 1679. It is the only date whose
            // setter does more than store.
            get => TermUtils.GetValue(_date1, 1660, this);
            set
            {
                // The follow-up steps run only when SetField returns true. A write that SetField
                // reports false for leaves Period1 and Base.Date as they were.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 1660, this)))
                {
                    // Reads _date1 after SetField rather than value, so Period1 follows the stored
                    // field. A null date sets Period1 to null; otherwise DateUtils.GetPeriod
                    // computes it. Assigning through the Period1 property sends the result through
                    // ValueForSet with 1720 as well.
                    Period1 = _date1 == null ? null : DateUtils.GetPeriod(_date1.Value);
                    // When Base is null, this step is skipped. Otherwise Base.Date gets the new
                    // date, or CreatedAt when the date was cleared, so clearing Date1 sets
                    // Base.Date to CreatedAt rather than null.
                    if (Base != null) Base.Date = _date1 ?? CreatedAt;
                }
            }
        }
        [Column("date2")]
        public DateTime? Date2
        {
            // Date2 uses 1661 = 1659 + 2. Unlike Date1, its setter neither touches Period1 nor
            // Base.
            get => TermUtils.GetValue(_date2, 1661, this);
            set => SetField(ref _date2, TermUtils.ValueForSet(value, 1661, this));
        }
        [Column("date3")]
        public DateTime? Date3
        {
            // Date3 uses 1662 and column date3.
            get => TermUtils.GetValue(_date3, 1662, this);
            set => SetField(ref _date3, TermUtils.ValueForSet(value, 1662, this));
        }
        [Column("date4")]
        public DateTime? Date4
        {
            // Date4 uses 1663 for reads and writes.
            get => TermUtils.GetValue(_date4, 1663, this);
            set => SetField(ref _date4, TermUtils.ValueForSet(value, 1663, this));
        }
        [Column("date5")]
        public DateTime? Date5
        {
            // Date5 uses 1664 = 1659 + 5.
            get => TermUtils.GetValue(_date5, 1664, this);
            set => SetField(ref _date5, TermUtils.ValueForSet(value, 1664, this));
        }
        [Column("date6")]
        public DateTime? Date6
        {
            // Date6 uses 1665 in both accessors.
            get => TermUtils.GetValue(_date6, 1665, this);
            set => SetField(ref _date6, TermUtils.ValueForSet(value, 1665, this));
        }
        [Column("date7")]
        public DateTime? Date7
        {
            // Date7 uses 1666 and column date7.
            get => TermUtils.GetValue(_date7, 1666, this);
            set => SetField(ref _date7, TermUtils.ValueForSet(value, 1666, this));
        }
        [Column("date8")]
        public DateTime? Date8
        {
            // Date8 uses 1667 = 1659 + 8.
            get => TermUtils.GetValue(_date8, 1667, this);
            set => SetField(ref _date8, TermUtils.ValueForSet(value, 1667, this));
        }
        [Column("date9")]
        public DateTime? Date9
        {
            // Date9 uses 1668 for reads and writes.
            get => TermUtils.GetValue(_date9, 1668, this);
            set => SetField(ref _date9, TermUtils.ValueForSet(value, 1668, this));
        }
        [Column("date10")]
        public DateTime? Date10
        {
            // Date10 uses 1669, the midpoint of the date range.
            get => TermUtils.GetValue(_date10, 1669, this);
            set => SetField(ref _date10, TermUtils.ValueForSet(value, 1669, this));
        }
        [Column("date11")]
        public DateTime? Date11
        {
            // Date11 uses 1670 and column date11.
            get => TermUtils.GetValue(_date11, 1670, this);
            set => SetField(ref _date11, TermUtils.ValueForSet(value, 1670, this));
        }
        [Column("date12")]
        public DateTime? Date12
        {
            // Date12 uses 1671 = 1659 + 12.
            get => TermUtils.GetValue(_date12, 1671, this);
            set => SetField(ref _date12, TermUtils.ValueForSet(value, 1671, this));
        }
        [Column("date13")]
        public DateTime? Date13
        {
            // Date13 uses 1672 in both accessors.
            get => TermUtils.GetValue(_date13, 1672, this);
            set => SetField(ref _date13, TermUtils.ValueForSet(value, 1672, this));
        }
        [Column("date14")]
        public DateTime? Date14
        {
            // Date14 uses 1673 and column date14.
            get => TermUtils.GetValue(_date14, 1673, this);
            set => SetField(ref _date14, TermUtils.ValueForSet(value, 1673, this));
        }
        [Column("date15")]
        public DateTime? Date15
        {
            // Date15 uses 1674 = 1659 + 15.
            get => TermUtils.GetValue(_date15, 1674, this);
            set => SetField(ref _date15, TermUtils.ValueForSet(value, 1674, this));
        }
        [Column("date16")]
        public DateTime? Date16
        {
            // Date16 uses 1675 for reads and writes.
            get => TermUtils.GetValue(_date16, 1675, this);
            set => SetField(ref _date16, TermUtils.ValueForSet(value, 1675, this));
        }
        [Column("date17")]
        public DateTime? Date17
        {
            // Date17 uses 1676 and column date17.
            get => TermUtils.GetValue(_date17, 1676, this);
            set => SetField(ref _date17, TermUtils.ValueForSet(value, 1676, this));
        }
        [Column("date18")]
        public DateTime? Date18
        {
            // Date18 uses 1677 = 1659 + 18.
            get => TermUtils.GetValue(_date18, 1677, this);
            set => SetField(ref _date18, TermUtils.ValueForSet(value, 1677, this));
        }
        [Column("date19")]
        public DateTime? Date19
        {
            // Date19 uses 1678 in both accessors.
            get => TermUtils.GetValue(_date19, 1678, this);
            set => SetField(ref _date19, TermUtils.ValueForSet(value, 1678, this));
        }
        [Column("date20")]
        public DateTime? Date20
        {
            // Date20 uses 1679, the last date number. Time1 continues at 1680.
            get => TermUtils.GetValue(_date20, 1679, this);
            set => SetField(ref _date20, TermUtils.ValueForSet(value, 1679, this));
        }
        [Column("time1")]
        public TimeSpan? Time1
        {
            // Time1 uses 1680, the first of the time range 1680 to 1699. Its setter has no
            // follow-up, unlike Date1.
            get => TermUtils.GetValue(_time1, 1680, this);
            set => SetField(ref _time1, TermUtils.ValueForSet(value, 1680, this));
        }
        [Column("time2")]
        public TimeSpan? Time2
        {
            // Time2 uses 1681 = 1679 + 2.
            get => TermUtils.GetValue(_time2, 1681, this);
            set => SetField(ref _time2, TermUtils.ValueForSet(value, 1681, this));
        }
        [Column("time3")]
        public TimeSpan? Time3
        {
            // Time3 uses 1682 and column time3.
            get => TermUtils.GetValue(_time3, 1682, this);
            set => SetField(ref _time3, TermUtils.ValueForSet(value, 1682, this));
        }
        [Column("time4")]
        public TimeSpan? Time4
        {
            // Time4 uses 1683 for reads and writes.
            get => TermUtils.GetValue(_time4, 1683, this);
            set => SetField(ref _time4, TermUtils.ValueForSet(value, 1683, this));
        }
        [Column("time5")]
        public TimeSpan? Time5
        {
            // Time5 uses 1684 = 1679 + 5.
            get => TermUtils.GetValue(_time5, 1684, this);
            set => SetField(ref _time5, TermUtils.ValueForSet(value, 1684, this));
        }
        [Column("time6")]
        public TimeSpan? Time6
        {
            // Time6 uses 1685 in both accessors.
            get => TermUtils.GetValue(_time6, 1685, this);
            set => SetField(ref _time6, TermUtils.ValueForSet(value, 1685, this));
        }
        [Column("time7")]
        public TimeSpan? Time7
        {
            // Time7 uses 1686 and column time7.
            get => TermUtils.GetValue(_time7, 1686, this);
            set => SetField(ref _time7, TermUtils.ValueForSet(value, 1686, this));
        }
        [Column("time8")]
        public TimeSpan? Time8
        {
            // Time8 uses 1687 = 1679 + 8.
            get => TermUtils.GetValue(_time8, 1687, this);
            set => SetField(ref _time8, TermUtils.ValueForSet(value, 1687, this));
        }
        [Column("time9")]
        public TimeSpan? Time9
        {
            // Time9 uses 1688 for reads and writes.
            get => TermUtils.GetValue(_time9, 1688, this);
            set => SetField(ref _time9, TermUtils.ValueForSet(value, 1688, this));
        }
        [Column("time10")]
        public TimeSpan? Time10
        {
            // Time10 uses 1689, the midpoint of the time range.
            get => TermUtils.GetValue(_time10, 1689, this);
            set => SetField(ref _time10, TermUtils.ValueForSet(value, 1689, this));
        }
        [Column("time11")]
        public TimeSpan? Time11
        {
            // Time11 uses 1690 and column time11.
            get => TermUtils.GetValue(_time11, 1690, this);
            set => SetField(ref _time11, TermUtils.ValueForSet(value, 1690, this));
        }
        [Column("time12")]
        public TimeSpan? Time12
        {
            // Time12 uses 1691 = 1679 + 12.
            get => TermUtils.GetValue(_time12, 1691, this);
            set => SetField(ref _time12, TermUtils.ValueForSet(value, 1691, this));
        }
        [Column("time13")]
        public TimeSpan? Time13
        {
            // Time13 uses 1692 in both accessors.
            get => TermUtils.GetValue(_time13, 1692, this);
            set => SetField(ref _time13, TermUtils.ValueForSet(value, 1692, this));
        }
        [Column("time14")]
        public TimeSpan? Time14
        {
            // Time14 uses 1693 and column time14.
            get => TermUtils.GetValue(_time14, 1693, this);
            set => SetField(ref _time14, TermUtils.ValueForSet(value, 1693, this));
        }
        [Column("time15")]
        public TimeSpan? Time15
        {
            // Time15 uses 1694 = 1679 + 15.
            get => TermUtils.GetValue(_time15, 1694, this);
            set => SetField(ref _time15, TermUtils.ValueForSet(value, 1694, this));
        }
        [Column("time16")]
        public TimeSpan? Time16
        {
            // Time16 uses 1695 for reads and writes.
            get => TermUtils.GetValue(_time16, 1695, this);
            set => SetField(ref _time16, TermUtils.ValueForSet(value, 1695, this));
        }
        [Column("time17")]
        public TimeSpan? Time17
        {
            // Time17 uses 1696 and column time17.
            get => TermUtils.GetValue(_time17, 1696, this);
            set => SetField(ref _time17, TermUtils.ValueForSet(value, 1696, this));
        }
        [Column("time18")]
        public TimeSpan? Time18
        {
            // Time18 uses 1697 = 1679 + 18.
            get => TermUtils.GetValue(_time18, 1697, this);
            set => SetField(ref _time18, TermUtils.ValueForSet(value, 1697, this));
        }
        [Column("time19")]
        public TimeSpan? Time19
        {
            // Time19 uses 1698 in both accessors.
            get => TermUtils.GetValue(_time19, 1698, this);
            set => SetField(ref _time19, TermUtils.ValueForSet(value, 1698, this));
        }
        [Column("time20")]
        public TimeSpan? Time20
        {
            // Time20 uses 1699, the last time number. Category1Id continues at 1700.
            get => TermUtils.GetValue(_time20, 1699, this);
            set => SetField(ref _time20, TermUtils.ValueForSet(value, 1699, this));
        }
        [Column("cate1_id")]
        public int? Category1Id
        {
            // Category1Id uses 1700 and maps column cate1_id. Category ids run from 1700 to 1719,
            // that is, 1699 + n.
            get => TermUtils.GetValue(_category1Id, 1700, this);
            // Writing the id does not assign Category1. Category1Order reads this property rather
            // than _category1Id, so it sees the GetValue result.
            set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 1700, this));
        }
        public virtual Category? Category1
        {
            // The navigation object bypasses TermUtils entirely, so no number applies to it.
            get => _category1;
            // Setting Category1 leaves Category1Id untouched, because the two fields are kept
            // apart in this class.
            set => SetField(ref _category1, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category1Items 
        {
            // Built on every read by CategoryUtils.GetComboBoxItems for type F and slot Category1,
            // with this instance passed in. ChangeItemSourceBinding("1") raises the notice that
            // makes a binding read it again.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category1, this);
        }
        [Column("cate2_id")]
        public int? Category2Id
        {
            // Category2Id uses 1701 = 1699 + 2 and column cate2_id.
            get => TermUtils.GetValue(_category2Id, 1701, this);
            set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 1701, this));
        }
        public virtual Category? Category2
        {
            get => _category2;
            // As with Category1, this setter does not change Category2Id.
            set => SetField(ref _category2, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category2Items 
        {
            // Slot Category2's list is re-read by bindings after ChangeItemSourceBinding("2").
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category2, this);
        }
        [Column("cate3_id")]
        public int? Category3Id
        {
            // Category3Id uses 1702 and column cate3_id.
            get => TermUtils.GetValue(_category3Id, 1702, this);
            set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 1702, this));
        }
        public virtual Category? Category3
        {
            get => _category3;
            set => SetField(ref _category3, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category3Items 
        {
            // Category3's list is refreshed by the case "3" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category3, this);
        }
        [Column("cate4_id")]
        public int? Category4Id
        {
            // Category4Id uses 1703 = 1699 + 4.
            get => TermUtils.GetValue(_category4Id, 1703, this);
            set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 1703, this));
        }
        public virtual Category? Category4
        {
            get => _category4;
            set => SetField(ref _category4, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category4Items 
        {
            // Category4's list is refreshed by the case "4" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category4, this);
        }
        [Column("cate5_id")]
        public int? Category5Id
        {
            // Category5Id uses 1704 and column cate5_id.
            get => TermUtils.GetValue(_category5Id, 1704, this);
            set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 1704, this));
        }
        public virtual Category? Category5
        {
            get => _category5;
            set => SetField(ref _category5, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category5Items 
        {
            // Category5's list is refreshed by the case "5" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category5, this);
        }
        [Column("cate6_id")]
        public int? Category6Id
        {
            // Category6Id uses 1705 = 1699 + 6.
            get => TermUtils.GetValue(_category6Id, 1705, this);
            set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 1705, this));
        }
        public virtual Category? Category6
        {
            get => _category6;
            set => SetField(ref _category6, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category6Items 
        {
            // Category6's list is refreshed by the case "6" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category6, this);
        }
        [Column("cate7_id")]
        public int? Category7Id
        {
            // Category7Id uses 1706 and column cate7_id.
            get => TermUtils.GetValue(_category7Id, 1706, this);
            set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 1706, this));
        }
        public virtual Category? Category7
        {
            get => _category7;
            set => SetField(ref _category7, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category7Items 
        {
            // Category7's list is refreshed by the case "7" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category7, this);
        }
        [Column("cate8_id")]
        public int? Category8Id
        {
            // Category8Id uses 1707 = 1699 + 8.
            get => TermUtils.GetValue(_category8Id, 1707, this);
            set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 1707, this));
        }
        public virtual Category? Category8
        {
            get => _category8;
            set => SetField(ref _category8, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category8Items 
        {
            // Category8's list is refreshed by the case "8" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category8, this);
        }
        [Column("cate9_id")]
        public int? Category9Id
        {
            // Category9Id uses 1708 and column cate9_id.
            get => TermUtils.GetValue(_category9Id, 1708, this);
            set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 1708, this));
        }
        public virtual Category? Category9
        {
            get => _category9;
            set => SetField(ref _category9, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category9Items 
        {
            // Category9's list is refreshed by the case "9" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category9, this);
        }
        [Column("cate10_id")]
        public int? Category10Id
        {
            // Category10Id uses 1709, the midpoint of the category-id range.
            get => TermUtils.GetValue(_category10Id, 1709, this);
            set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 1709, this));
        }
        public virtual Category? Category10
        {
            get => _category10;
            set => SetField(ref _category10, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category10Items 
        {
            // Category10's list is refreshed by the case "10" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category10, this);
        }
        [Column("cate11_id")]
        public int? Category11Id
        {
            // Category11Id uses 1710 and column cate11_id.
            get => TermUtils.GetValue(_category11Id, 1710, this);
            set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 1710, this));
        }
        public virtual Category? Category11
        {
            get => _category11;
            set => SetField(ref _category11, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category11Items 
        {
            // Category11's list is refreshed by the case "11" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category11, this);
        }
        [Column("cate12_id")]
        public int? Category12Id
        {
            // Category12Id uses 1711 = 1699 + 12.
            get => TermUtils.GetValue(_category12Id, 1711, this);
            set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 1711, this));
        }
        public virtual Category? Category12
        {
            get => _category12;
            set => SetField(ref _category12, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category12Items 
        {
            // Category12's list is refreshed by the case "12" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category12, this);
        }
        [Column("cate13_id")]
        public int? Category13Id
        {
            // Category13Id uses 1712 and column cate13_id.
            get => TermUtils.GetValue(_category13Id, 1712, this);
            set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 1712, this));
        }
        public virtual Category? Category13
        {
            get => _category13;
            set => SetField(ref _category13, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category13Items 
        {
            // Category13's list is refreshed by the case "13" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category13, this);
        }
        [Column("cate14_id")]
        public int? Category14Id
        {
            // Category14Id uses 1713 = 1699 + 14.
            get => TermUtils.GetValue(_category14Id, 1713, this);
            set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 1713, this));
        }
        public virtual Category? Category14
        {
            get => _category14;
            set => SetField(ref _category14, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category14Items 
        {
            // Category14's list is refreshed by the case "14" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category14, this);
        }
        [Column("cate15_id")]
        public int? Category15Id
        {
            // Category15Id uses 1714 and column cate15_id.
            get => TermUtils.GetValue(_category15Id, 1714, this);
            set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 1714, this));
        }
        public virtual Category? Category15
        {
            get => _category15;
            set => SetField(ref _category15, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category15Items 
        {
            // Category15's list is refreshed by the case "15" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category15, this);
        }
        [Column("cate16_id")]
        public int? Category16Id
        {
            // Category16Id uses 1715 = 1699 + 16.
            get => TermUtils.GetValue(_category16Id, 1715, this);
            set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 1715, this));
        }
        public virtual Category? Category16
        {
            get => _category16;
            set => SetField(ref _category16, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category16Items 
        {
            // Category16's list is refreshed by the case "16" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category16, this);
        }
        [Column("cate17_id")]
        public int? Category17Id
        {
            // Category17Id uses 1716 and column cate17_id.
            get => TermUtils.GetValue(_category17Id, 1716, this);
            set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 1716, this));
        }
        public virtual Category? Category17
        {
            get => _category17;
            set => SetField(ref _category17, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category17Items 
        {
            // Category17's list is refreshed by the case "17" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category17, this);
        }
        [Column("cate18_id")]
        public int? Category18Id
        {
            // Category18Id uses 1717 = 1699 + 18.
            get => TermUtils.GetValue(_category18Id, 1717, this);
            set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 1717, this));
        }
        public virtual Category? Category18
        {
            get => _category18;
            set => SetField(ref _category18, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category18Items 
        {
            // Category18's list is refreshed by the case "18" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category18, this);
        }
        [Column("cate19_id")]
        public int? Category19Id
        {
            // Category19Id uses 1718 and column cate19_id.
            get => TermUtils.GetValue(_category19Id, 1718, this);
            set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 1718, this));
        }
        public virtual Category? Category19
        {
            get => _category19;
            set => SetField(ref _category19, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category19Items 
        {
            // Category19's list is refreshed by the case "19" branch.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category19, this);
        }
        [Column("cate20_id")]
        public int? Category20Id
        {
            // Category20Id uses 1719, the last category-id number. Period1 takes 1720.
            get => TermUtils.GetValue(_category20Id, 1719, this);
            set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 1719, this));
        }
        public virtual Category? Category20
        {
            // The getter returns _category20 as stored, with no numbered rule applied.
            get => _category20;
            set => SetField(ref _category20, value);
        }
        [NotMapped]
        public ObservableCollection<Category?> Category20Items 
        {
            // Category20's list is refreshed by the case "20" branch, the highest value the switch
            // accepts.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.F, CategoryNames.Category20, this);
        }
        [Column("period1")]
        public int? Period1
        {
            // Period1 uses 1720, the last number in this class. Besides direct writes, the Date1
            // setter assigns it, and that assignment also goes through this setter.
            get => TermUtils.GetValue(_period1, 1720, this);
            set => SetField(ref _period1, TermUtils.ValueForSet(value, 1720, this));
        }

        /// <summary>
        /// Context is public and settable. ChangeItemSourceBinding overwrites it on each call,
        /// before raising any notice.
        /// </summary>
        public PrisarixEntities Context { get; set; }
        // 指定されたカテゴリの品目リストの作成(InfoF)
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // A handler that throws while a notice is being raised does not reach the caller,
            // because the empty catch below drops the exception.
            try
            {
                // Context is stored first, so code that reads Context while handling the notice
                // below sees the context given to this call. A call with an unmatched tgtCategory
                // still replaces Context.
                Context = context;
                // tgtCategory is matched as a string from "1" to "20". For example, "7" raises
                // only the Category7Items notice, while "07", "21" or null fall to default and
                // raise nothing.
                switch (tgtCategory)
                {
                    // Only the named list is announced; the other nineteen CategoryNItems lists
                    // are not re-read.
                    case "1":
                        OnPropertyChanged(nameof(Category1Items));
                        break;
                    case "2":
                        OnPropertyChanged(nameof(Category2Items));
                        break;
                    case "3":
                        OnPropertyChanged(nameof(Category3Items));
                        break;
                    case "4":
                        OnPropertyChanged(nameof(Category4Items));
                        break;
                    case "5":
                        OnPropertyChanged(nameof(Category5Items));
                        break;
                    case "6":
                        OnPropertyChanged(nameof(Category6Items));
                        break;
                    case "7":
                        OnPropertyChanged(nameof(Category7Items));
                        break;
                    case "8":
                        OnPropertyChanged(nameof(Category8Items));
                        break;
                    case "9":
                        OnPropertyChanged(nameof(Category9Items));
                        break;
                    case "10":
                        OnPropertyChanged(nameof(Category10Items));
                        break;
                    case "11":
                        OnPropertyChanged(nameof(Category11Items));
                        break;
                    case "12":
                        OnPropertyChanged(nameof(Category12Items));
                        break;
                    case "13":
                        OnPropertyChanged(nameof(Category13Items));
                        break;
                    case "14":
                        OnPropertyChanged(nameof(Category14Items));
                        break;
                    case "15":
                        OnPropertyChanged(nameof(Category15Items));
                        break;
                    case "16":
                        OnPropertyChanged(nameof(Category16Items));
                        break;
                    case "17":
                        OnPropertyChanged(nameof(Category17Items));
                        break;
                    case "18":
                        OnPropertyChanged(nameof(Category18Items));
                        break;
                    case "19":
                        OnPropertyChanged(nameof(Category19Items));
                        break;
                    // "20" is the highest slot; numbers above it have no case and fall to default.
                    case "20":
                        OnPropertyChanged(nameof(Category20Items));
                        break;
                    // Unmatched values end here without any notice, leaving only the Context
                    // assignment in effect.
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }       
        /// <summary>
        /// Category1Order is computed on each read by CategoryUtils.GetCategoryOrder from
        /// Category1Id (through GetValue) and the slot name. No setter in this class raises a
        /// notice for it, so a binding re-reads it only when it asks for it again.
        /// </summary>
        [NotMapped]
        public int? Category1Order { get => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this); }
        /// <summary>
        /// Category2Order uses Category2Id and slot Category2, and is recomputed on every read.
        /// </summary>
        [NotMapped]
        public int? Category2Order { get => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this); }
        /// <summary>
        /// Category3Order uses Category3Id and slot Category3.
        /// </summary>
        [NotMapped]
        public int? Category3Order { get => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this); }
        /// <summary>
        /// Category4Order uses Category4Id and slot Category4.
        /// </summary>
        [NotMapped]
        public int? Category4Order { get => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this); }
        /// <summary>
        /// Category5Order uses Category5Id and slot Category5.
        /// </summary>
        [NotMapped]
        public int? Category5Order { get => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this); }
        /// <summary>
        /// Category6Order uses Category6Id and slot Category6.
        /// </summary>
        [NotMapped]
        public int? Category6Order { get => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this); }
        /// <summary>
        /// Category7Order uses Category7Id and slot Category7.
        /// </summary>
        [NotMapped]
        public int? Category7Order { get => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this); }
        /// <summary>
        /// Category8Order uses Category8Id and slot Category8.
        /// </summary>
        [NotMapped]
        public int? Category8Order { get => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this); }
        /// <summary>
        /// Category9Order uses Category9Id and slot Category9.
        /// </summary>
        [NotMapped]
        public int? Category9Order { get => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this); }
        /// <summary>
        /// Category10Order uses Category10Id and slot Category10.
        /// </summary>
        [NotMapped]
        public int? Category10Order { get => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this); }
        /// <summary>
        /// Category11Order uses Category11Id and slot Category11.
        /// </summary>
        [NotMapped]
        public int? Category11Order { get => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this); }
        /// <summary>
        /// Category12Order uses Category12Id and slot Category12.
        /// </summary>
        [NotMapped]
        public int? Category12Order { get => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this); }
        /// <summary>
        /// Category13Order uses Category13Id and slot Category13.
        /// </summary>
        [NotMapped]
        public int? Category13Order { get => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this); }
        /// <summary>
        /// Category14Order uses Category14Id and slot Category14.
        /// </summary>
        [NotMapped]
        public int? Category14Order { get => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this); }
        /// <summary>
        /// Category15Order uses Category15Id and slot Category15.
        /// </summary>
        [NotMapped]
        public int? Category15Order { get => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this); }
        /// <summary>
        /// Category16Order uses Category16Id and slot Category16.
        /// </summary>
        [NotMapped]
        public int? Category16Order { get => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this); }
        /// <summary>
        /// Category17Order uses Category17Id and slot Category17.
        /// </summary>
        [NotMapped]
        public int? Category17Order { get => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this); }
        /// <summary>
        /// Category18Order uses Category18Id and slot Category18.
        /// </summary>
        [NotMapped]
        public int? Category18Order { get => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this); }
        /// <summary>
        /// Category19Order uses Category19Id and slot Category19.
        /// </summary>
        [NotMapped]
        public int? Category19Order { get => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this); }
        /// <summary>
        /// Category20Order uses Category20Id and slot Category20, the last of the order properties.
        /// </summary>
        [NotMapped]
        public int? Category20Order { get => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this); }
        /// <summary>
        /// Type is a get-only property fixed to InfoTypes.F when the instance is created, the same
        /// kind that every CategoryNItems getter passes. It is not a column.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.F;
    }
}
