/*
 * Holds one record of generic input slots for the U information type and exposes each slot as a
 * bindable, mapped property. Every mapped slot reads through TermUtils.GetValue and writes through
 * TermUtils.ValueForSet, each call given the slot's own numeric key and this instance, and stores
 * the result via SetField. Display-only values (TextShortN, CategoryNItems, CategoryNOrder) have
 * no storage and are recomputed on every read, so bindings learn of a change only when something
 * announces it: each TextN setter announces its TextShortN, and ChangeItemSourceBinding stores a
 * context and announces one CategoryNItems. The Date1 setter also keeps Period1 and Base.Date in
 * step.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using Prisarix.Core.Utils;
using Prisarix.Core.Cate;
using System;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Microsoft.CodeAnalysis.CSharp.Scripting;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// U情報の基本入力項目クラス
    /// </summary>
    public class InfoU : InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// Backs the unmapped Check selection flag. Unlike the stored Check1 to Check20 slots, it
        /// never passes through TermUtils on read or write, so it holds exactly what was last
        /// assigned and starts as false on a new instance.
        /// </summary>
        private bool _check;
        /// <summary>
        /// Raw storage for the hundred text slots, _text1 through _text100, each reached from
        /// outside only through its TextN property. What sits here is whatever
        /// TermUtils.ValueForSet returned, not necessarily what a caller assigned, and a read
        /// through TextN passes it again through TermUtils.GetValue. Code inside this class that
        /// reads a field directly therefore sees the stored form, not the form a binding sees. All
        /// start as null.
        /// </summary>
        private string? _text1;
        private string? _text2;
        private string? _text3;
        private string? _text4;
        private string? _text5;
        private string? _text6;
        private string? _text7;
        private string? _text8;
        private string? _text9;
        private string? _text10;
        private string? _text11;
        private string? _text12;
        private string? _text13;
        private string? _text14;
        private string? _text15;
        private string? _text16;
        private string? _text17;
        private string? _text18;
        private string? _text19;
        private string? _text20;
        private string? _text21;
        private string? _text22;
        private string? _text23;
        private string? _text24;
        private string? _text25;
        private string? _text26;
        private string? _text27;
        private string? _text28;
        private string? _text29;
        private string? _text30;
        private string? _text31;
        private string? _text32;
        private string? _text33;
        private string? _text34;
        private string? _text35;
        private string? _text36;
        private string? _text37;
        private string? _text38;
        private string? _text39;
        private string? _text40;
        private string? _text41;
        private string? _text42;
        private string? _text43;
        private string? _text44;
        private string? _text45;
        private string? _text46;
        private string? _text47;
        private string? _text48;
        private string? _text49;
        private string? _text50;
        private string? _text51;
        private string? _text52;
        private string? _text53;
        private string? _text54;
        private string? _text55;
        private string? _text56;
        private string? _text57;
        private string? _text58;
        private string? _text59;
        private string? _text60;
        private string? _text61;
        private string? _text62;
        private string? _text63;
        private string? _text64;
        private string? _text65;
        private string? _text66;
        private string? _text67;
        private string? _text68;
        private string? _text69;
        private string? _text70;
        private string? _text71;
        private string? _text72;
        private string? _text73;
        private string? _text74;
        private string? _text75;
        private string? _text76;
        private string? _text77;
        private string? _text78;
        private string? _text79;
        private string? _text80;
        private string? _text81;
        private string? _text82;
        private string? _text83;
        private string? _text84;
        private string? _text85;
        private string? _text86;
        private string? _text87;
        private string? _text88;
        private string? _text89;
        private string? _text90;
        private string? _text91;
        private string? _text92;
        private string? _text93;
        private string? _text94;
        private string? _text95;
        private string? _text96;
        private string? _text97;
        private string? _text98;
        private string? _text99;
        private string? _text100;
        /// <summary>
        /// Twenty nullable decimal slots backing Num1 to Num20. Because they are nullable, an unset
        /// slot is null rather than zero, so a stored 0 and an empty slot stay distinguishable
        /// after a round trip through the properties.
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
        /// Twenty nullable int slots behind Int1 to Int20. As with the decimals, they start as
        /// null, so a slot that was never filled is told apart from one holding 0.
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
        /// Twenty non-nullable flags behind Check1 to Check20. Being plain bool, they have no empty
        /// state and start as false; every other slot group in this class uses a nullable type and
        /// starts as null.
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
        /// Twenty nullable DateTime slots behind Date1 to Date20. Only the first has side effects
        /// when written, since its setter also recomputes Period1 and updates Base.Date; the other
        /// nineteen are stored without touching any other member.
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
        /// Twenty nullable TimeSpan slots behind Time1 to Time20. They go through the same
        /// TermUtils read and write path as the other slot groups, start as null, and no other
        /// member of this class is derived from them.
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
        /// Category slots come in pairs: a nullable id stored through TermUtils and a Category
        /// object stored directly. The two halves are assigned independently; nothing in this class
        /// copies the id into the object or the object's id into the id field, so the pair can
        /// disagree if only one half is set.
        /// </summary>
        private int? _category1Id;
        /// <summary>
        /// Backs the Category1 navigation property, which reads and writes this field without
        /// TermUtils, so no key is involved and the object is returned exactly as stored.
        /// </summary>
        private Category? _category1;
        private int? _category2Id;
        /// <summary>
        /// _category2 and the later object fields follow the same pattern as _category1: each pairs
        /// with the id field declared just before it, and neither half of a pair is derived from
        /// the other here.
        /// </summary>
        private Category? _category2;
        private int? _category3Id;
        private Category? _category3;
        private int? _category4Id;
        private Category? _category4;
        private int? _category5Id;
        private Category? _category5;
        private int? _category6Id;
        private Category? _category6;
        private int? _category7Id;
        private Category? _category7;
        private int? _category8Id;
        private Category? _category8;
        private int? _category9Id;
        private Category? _category9;
        private int? _category10Id;
        private Category? _category10;
        private int? _category11Id;
        private Category? _category11;
        private int? _category12Id;
        private Category? _category12;
        private int? _category13Id;
        private Category? _category13;
        private int? _category14Id;
        private Category? _category14;
        private int? _category15Id;
        private Category? _category15;
        private int? _category16Id;
        private Category? _category16;
        private int? _category17Id;
        private Category? _category17;
        private int? _category18Id;
        private Category? _category18;
        private int? _category19Id;
        private Category? _category19;
        private int? _category20Id;
        private Category? _category20;
        /// <summary>
        /// Backs Period1. Besides direct assignment through Period1, it is rewritten whenever the
        /// Date1 setter's SetField call returns true: set to the result of DateUtils.GetPeriod for
        /// a non-null date, or to null when Date1 is cleared.
        /// </summary>
        private int? _period1;

        /// <summary>
        /// 選択可否
        /// </summary>
        [NotMapped]
        public bool Check
        {
            // Returns the raw field with no TermUtils processing, so a read always yields the last
            // value stored through the setter.
            get => _check;
            // SetField's result is discarded, so no other member is announced when the selection
            // flag changes; [NotMapped] keeps this flag out of the column mapping, unlike Check1
            // to Check20.
            set => SetField(ref _check, value);
        }

        /// <summary>
        /// 情報ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// 文字項目1
        /// </summary>
        [Column("text1")]
        public string? Text1
        {
            // Text1 reads through TermUtils.GetValue with key 6000. Across the text slots the key
            // is the slot number plus 5999, so Text2 uses 6001 and Text100 uses 6099. Each slot's
            // getter and setter must use the same key; if they drifted apart a value would be
            // processed under one key when written and another when read.
            get => TermUtils.GetValue(_text1, 6000, this);
            set
            {
                // The assigned value first goes through TermUtils.ValueForSet with the same key,
                // and the returned value, not the caller's, is what SetField receives and stores.
                // SetField's bool result then decides whether the short form is announced below.
                if (SetField(ref _text1, TermUtils.ValueForSet(value, 6000, this)))
                {
                                     // TextShort1 has no storage and is derived from Text1 on
                                     // every read, so this announcement is the only signal a
                                     // binding gets that the short form changed. It is raised only
                                     // when SetField returns true; when it returns false,
                                     // TextShort1 is not announced.
                                     OnPropertyChanged(nameof(TextShort1));
                }
            }
        }

        /// <summary>
        /// 文字項目2
        /// </summary>
        [Column("text2")]
        public string? Text2
        {
            // Key 6001 is slot number 2 plus 5999, and the setter below passes the same 6001 to
            // ValueForSet, keeping read and write processing on one key.
            get => TermUtils.GetValue(_text2, 6001, this);
            set
            {
                if (SetField(ref _text2, TermUtils.ValueForSet(value, 6001, this)))
                {
                                     // The short form is announced after SetField has stored the
                                     // new value, so anything that reads TextShort2 in response
                                     // reads the updated Text2 rather than the previous one.
                                     OnPropertyChanged(nameof(TextShort2));
                }
            }
        }

        /// <summary>
        /// 文字項目3
        /// </summary>
        [Column("text3")]
        public string? Text3
        {
            // Key 6002 continues the text sequence; worked through, Text3 gives 3 plus 5999, which
            // is 6002, and the setter uses the same number.
            get => TermUtils.GetValue(_text3, 6002, this);
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet(value, 6002, this)))
                {
                                     OnPropertyChanged(nameof(TextShort3));
                }
            }
        }

        /// <summary>
        /// 文字項目4
        /// </summary>
        [Column("text4")]
        public string? Text4
        {
            get => TermUtils.GetValue(_text4, 6003, this);
            set
            {
                // Only the value ValueForSet returns reaches _text4. If that value differs from
                // the input, the field holds the processed form, and the comparison inside
                // SetField is made against it, not against the raw assignment.
                if (SetField(ref _text4, TermUtils.ValueForSet(value, 6003, this)))
                {
                                     OnPropertyChanged(nameof(TextShort4));
                }
            }
        }

        /// <summary>
        /// 文字項目5
        /// </summary>
        [Column("text5")]
        public string? Text5
        {
            get => TermUtils.GetValue(_text5, 6004, this);
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 6004, this)))
                {
                                     OnPropertyChanged(nameof(TextShort5));
                }
            }
        }

        /// <summary>
        /// 文字項目6
        /// </summary>
        [Column("text6")]
        public string? Text6
        {
            get => TermUtils.GetValue(_text6, 6005, this);
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 6005, this)))
                {
                                     OnPropertyChanged(nameof(TextShort6));
                }
            }
        }

        /// <summary>
        /// 文字項目7
        /// </summary>
        [Column("text7")]
        public string? Text7
        {
            get => TermUtils.GetValue(_text7, 6006, this);
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 6006, this)))
                {
                                     OnPropertyChanged(nameof(TextShort7));
                }
            }
        }

        /// <summary>
        /// 文字項目8
        /// </summary>
        [Column("text8")]
        public string? Text8
        {
            get => TermUtils.GetValue(_text8, 6007, this);
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 6007, this)))
                {
                                     OnPropertyChanged(nameof(TextShort8));
                }
            }
        }

        /// <summary>
        /// 文字項目9
        /// </summary>
        [Column("text9")]
        public string? Text9
        {
            get => TermUtils.GetValue(_text9, 6008, this);
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 6008, this)))
                {
                                     OnPropertyChanged(nameof(TextShort9));
                }
            }
        }

        /// <summary>
        /// 文字項目10
        /// </summary>
        [Column("text10")]
        public string? Text10
        {
            get => TermUtils.GetValue(_text10, 6009, this);
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 6009, this)))
                {
                                     // The short form is named with nameof, so renaming
                                     // TextShort10 updates this call at compile time; a string
                                     // literal here would keep compiling after such a rename and
                                     // silently stop refreshing the short form.
                                     OnPropertyChanged(nameof(TextShort10));
                }
            }
        }

        /// <summary>
        /// 文字項目11
        /// </summary>
        [Column("text11")]
        public string? Text11
        {
            get => TermUtils.GetValue(_text11, 6010, this);
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 6010, this)))
                {
                                     OnPropertyChanged(nameof(TextShort11));
                }
            }
        }

        /// <summary>
        /// 文字項目12
        /// </summary>
        [Column("text12")]
        public string? Text12
        {
            get => TermUtils.GetValue(_text12, 6011, this);
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 6011, this)))
                {
                                     OnPropertyChanged(nameof(TextShort12));
                }
            }
        }

        /// <summary>
        /// 文字項目13
        /// </summary>
        [Column("text13")]
        public string? Text13
        {
            get => TermUtils.GetValue(_text13, 6012, this);
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 6012, this)))
                {
                                     OnPropertyChanged(nameof(TextShort13));
                }
            }
        }

        /// <summary>
        /// 文字項目14
        /// </summary>
        [Column("text14")]
        public string? Text14
        {
            get => TermUtils.GetValue(_text14, 6013, this);
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 6013, this)))
                {
                                     OnPropertyChanged(nameof(TextShort14));
                }
            }
        }

        /// <summary>
        /// 文字項目15
        /// </summary>
        [Column("text15")]
        public string? Text15
        {
            get => TermUtils.GetValue(_text15, 6014, this);
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 6014, this)))
                {
                                     OnPropertyChanged(nameof(TextShort15));
                }
            }
        }

        /// <summary>
        /// 文字項目16
        /// </summary>
        [Column("text16")]
        public string? Text16
        {
            get => TermUtils.GetValue(_text16, 6015, this);
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 6015, this)))
                {
                                     OnPropertyChanged(nameof(TextShort16));
                }
            }
        }

        /// <summary>
        /// 文字項目17
        /// </summary>
        [Column("text17")]
        public string? Text17
        {
            get => TermUtils.GetValue(_text17, 6016, this);
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 6016, this)))
                {
                                     OnPropertyChanged(nameof(TextShort17));
                }
            }
        }

        /// <summary>
        /// 文字項目18
        /// </summary>
        [Column("text18")]
        public string? Text18
        {
            get => TermUtils.GetValue(_text18, 6017, this);
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 6017, this)))
                {
                                     OnPropertyChanged(nameof(TextShort18));
                }
            }
        }

        /// <summary>
        /// 文字項目19
        /// </summary>
        [Column("text19")]
        public string? Text19
        {
            get => TermUtils.GetValue(_text19, 6018, this);
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 6018, this)))
                {
                                     OnPropertyChanged(nameof(TextShort19));
                }
            }
        }

        /// <summary>
        /// 文字項目20
        /// </summary>
        [Column("text20")]
        public string? Text20
        {
            get => TermUtils.GetValue(_text20, 6019, this);
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 6019, this)))
                {
                                     // Each text setter announces the short form with its own slot
                                     // number, here TextShort20. The pairing must stay exact:
                                     // announcing a neighbour's short form would leave TextShort20
                                     // stale in any binding while refreshing one that did not
                                     // change.
                                     OnPropertyChanged(nameof(TextShort20));
                }
            }
        }

        /// <summary>
        /// 文字項目21
        /// </summary>
        [Column("text21")]
        public string? Text21
        {
            get => TermUtils.GetValue(_text21, 6020, this);
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 6020, this)))
                {
                                     OnPropertyChanged(nameof(TextShort21));
                }
            }
        }

        /// <summary>
        /// 文字項目22
        /// </summary>
        [Column("text22")]
        public string? Text22
        {
            get => TermUtils.GetValue(_text22, 6021, this);
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 6021, this)))
                {
                                     OnPropertyChanged(nameof(TextShort22));
                }
            }
        }

        /// <summary>
        /// 文字項目23
        /// </summary>
        [Column("text23")]
        public string? Text23
        {
            get => TermUtils.GetValue(_text23, 6022, this);
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 6022, this)))
                {
                                     OnPropertyChanged(nameof(TextShort23));
                }
            }
        }

        /// <summary>
        /// 文字項目24
        /// </summary>
        [Column("text24")]
        public string? Text24
        {
            get => TermUtils.GetValue(_text24, 6023, this);
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 6023, this)))
                {
                                     OnPropertyChanged(nameof(TextShort24));
                }
            }
        }

        /// <summary>
        /// 文字項目25
        /// </summary>
        [Column("text25")]
        public string? Text25
        {
            get => TermUtils.GetValue(_text25, 6024, this);
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 6024, this)))
                {
                                     OnPropertyChanged(nameof(TextShort25));
                }
            }
        }

        /// <summary>
        /// 文字項目26
        /// </summary>
        [Column("text26")]
        public string? Text26
        {
            get => TermUtils.GetValue(_text26, 6025, this);
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 6025, this)))
                {
                                     OnPropertyChanged(nameof(TextShort26));
                }
            }
        }

        /// <summary>
        /// 文字項目27
        /// </summary>
        [Column("text27")]
        public string? Text27
        {
            get => TermUtils.GetValue(_text27, 6026, this);
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 6026, this)))
                {
                                     OnPropertyChanged(nameof(TextShort27));
                }
            }
        }

        /// <summary>
        /// 文字項目28
        /// </summary>
        [Column("text28")]
        public string? Text28
        {
            get => TermUtils.GetValue(_text28, 6027, this);
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 6027, this)))
                {
                                     OnPropertyChanged(nameof(TextShort28));
                }
            }
        }

        /// <summary>
        /// 文字項目29
        /// </summary>
        [Column("text29")]
        public string? Text29
        {
            get => TermUtils.GetValue(_text29, 6028, this);
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 6028, this)))
                {
                                     OnPropertyChanged(nameof(TextShort29));
                }
            }
        }

        /// <summary>
        /// 文字項目30
        /// </summary>
        [Column("text30")]
        public string? Text30
        {
            // Key 6029 follows the text rule: slot 30 plus 5999. The getter and setter both use
            // it, so a change to one must be made to the other.
            get => TermUtils.GetValue(_text30, 6029, this);
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 6029, this)))
                {
                                     OnPropertyChanged(nameof(TextShort30));
                }
            }
        }

        /// <summary>
        /// 文字項目31
        /// </summary>
        [Column("text31")]
        public string? Text31
        {
            get => TermUtils.GetValue(_text31, 6030, this);
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 6030, this)))
                {
                                     OnPropertyChanged(nameof(TextShort31));
                }
            }
        }

        /// <summary>
        /// 文字項目32
        /// </summary>
        [Column("text32")]
        public string? Text32
        {
            get => TermUtils.GetValue(_text32, 6031, this);
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 6031, this)))
                {
                                     OnPropertyChanged(nameof(TextShort32));
                }
            }
        }

        /// <summary>
        /// 文字項目33
        /// </summary>
        [Column("text33")]
        public string? Text33
        {
            get => TermUtils.GetValue(_text33, 6032, this);
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 6032, this)))
                {
                                     OnPropertyChanged(nameof(TextShort33));
                }
            }
        }

        /// <summary>
        /// 文字項目34
        /// </summary>
        [Column("text34")]
        public string? Text34
        {
            get => TermUtils.GetValue(_text34, 6033, this);
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 6033, this)))
                {
                                     OnPropertyChanged(nameof(TextShort34));
                }
            }
        }

        /// <summary>
        /// 文字項目35
        /// </summary>
        [Column("text35")]
        public string? Text35
        {
            get => TermUtils.GetValue(_text35, 6034, this);
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 6034, this)))
                {
                                     OnPropertyChanged(nameof(TextShort35));
                }
            }
        }

        /// <summary>
        /// 文字項目36
        /// </summary>
        [Column("text36")]
        public string? Text36
        {
            get => TermUtils.GetValue(_text36, 6035, this);
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 6035, this)))
                {
                                     OnPropertyChanged(nameof(TextShort36));
                }
            }
        }

        /// <summary>
        /// 文字項目37
        /// </summary>
        [Column("text37")]
        public string? Text37
        {
            get => TermUtils.GetValue(_text37, 6036, this);
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 6036, this)))
                {
                                     OnPropertyChanged(nameof(TextShort37));
                }
            }
        }

        /// <summary>
        /// 文字項目38
        /// </summary>
        [Column("text38")]
        public string? Text38
        {
            get => TermUtils.GetValue(_text38, 6037, this);
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 6037, this)))
                {
                                     OnPropertyChanged(nameof(TextShort38));
                }
            }
        }

        /// <summary>
        /// 文字項目39
        /// </summary>
        [Column("text39")]
        public string? Text39
        {
            get => TermUtils.GetValue(_text39, 6038, this);
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 6038, this)))
                {
                                     OnPropertyChanged(nameof(TextShort39));
                }
            }
        }

        /// <summary>
        /// 文字項目40
        /// </summary>
        [Column("text40")]
        public string? Text40
        {
            get => TermUtils.GetValue(_text40, 6039, this);
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 6039, this)))
                {
                                     OnPropertyChanged(nameof(TextShort40));
                }
            }
        }

        /// <summary>
        /// 文字項目41
        /// </summary>
        [Column("text41")]
        public string? Text41
        {
            get => TermUtils.GetValue(_text41, 6040, this);
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 6040, this)))
                {
                                     OnPropertyChanged(nameof(TextShort41));
                }
            }
        }

        /// <summary>
        /// 文字項目42
        /// </summary>
        [Column("text42")]
        public string? Text42
        {
            get => TermUtils.GetValue(_text42, 6041, this);
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 6041, this)))
                {
                                     OnPropertyChanged(nameof(TextShort42));
                }
            }
        }

        /// <summary>
        /// 文字項目43
        /// </summary>
        [Column("text43")]
        public string? Text43
        {
            get => TermUtils.GetValue(_text43, 6042, this);
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 6042, this)))
                {
                                     OnPropertyChanged(nameof(TextShort43));
                }
            }
        }

        /// <summary>
        /// 文字項目44
        /// </summary>
        [Column("text44")]
        public string? Text44
        {
            get => TermUtils.GetValue(_text44, 6043, this);
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 6043, this)))
                {
                                     OnPropertyChanged(nameof(TextShort44));
                }
            }
        }

        /// <summary>
        /// 文字項目45
        /// </summary>
        [Column("text45")]
        public string? Text45
        {
            get => TermUtils.GetValue(_text45, 6044, this);
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 6044, this)))
                {
                                     OnPropertyChanged(nameof(TextShort45));
                }
            }
        }

        /// <summary>
        /// 文字項目46
        /// </summary>
        [Column("text46")]
        public string? Text46
        {
            get => TermUtils.GetValue(_text46, 6045, this);
            set
            {
                // ValueForSet receives this instance as well as the value and key, so its
                // processing can draw on the rest of the record; the value stored in _text46 is
                // therefore not determined by the assignment alone.
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 6045, this)))
                {
                                     OnPropertyChanged(nameof(TextShort46));
                }
            }
        }

        /// <summary>
        /// 文字項目47
        /// </summary>
        [Column("text47")]
        public string? Text47
        {
            get => TermUtils.GetValue(_text47, 6046, this);
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 6046, this)))
                {
                                     OnPropertyChanged(nameof(TextShort47));
                }
            }
        }

        /// <summary>
        /// 文字項目48
        /// </summary>
        [Column("text48")]
        public string? Text48
        {
            get => TermUtils.GetValue(_text48, 6047, this);
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 6047, this)))
                {
                                     OnPropertyChanged(nameof(TextShort48));
                }
            }
        }

        /// <summary>
        /// 文字項目49
        /// </summary>
        [Column("text49")]
        public string? Text49
        {
            get => TermUtils.GetValue(_text49, 6048, this);
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 6048, this)))
                {
                                     OnPropertyChanged(nameof(TextShort49));
                }
            }
        }

        /// <summary>
        /// 文字項目50
        /// </summary>
        [Column("text50")]
        public string? Text50
        {
            // Worked example of the text key rule: Text50 is slot 50, and 50 plus 5999 gives 6049,
            // the key used here and in the setter.
            get => TermUtils.GetValue(_text50, 6049, this);
            set
            {
                // If ValueForSet throws, the exception leaves the setter before SetField runs, so
                // _text50 keeps its previous value and TextShort50 is not announced.
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 6049, this)))
                {
                                     OnPropertyChanged(nameof(TextShort50));
                }
            }
        }

        /// <summary>
        /// 文字項目51
        /// </summary>
        [Column("text51")]
        public string? Text51
        {
            get => TermUtils.GetValue(_text51, 6050, this);
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 6050, this)))
                {
                                     OnPropertyChanged(nameof(TextShort51));
                }
            }
        }

        /// <summary>
        /// 文字項目52
        /// </summary>
        [Column("text52")]
        public string? Text52
        {
            get => TermUtils.GetValue(_text52, 6051, this);
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 6051, this)))
                {
                                     OnPropertyChanged(nameof(TextShort52));
                }
            }
        }

        /// <summary>
        /// 文字項目53
        /// </summary>
        [Column("text53")]
        public string? Text53
        {
            get => TermUtils.GetValue(_text53, 6052, this);
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 6052, this)))
                {
                                     OnPropertyChanged(nameof(TextShort53));
                }
            }
        }

        /// <summary>
        /// 文字項目54
        /// </summary>
        [Column("text54")]
        public string? Text54
        {
            get => TermUtils.GetValue(_text54, 6053, this);
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 6053, this)))
                {
                                     OnPropertyChanged(nameof(TextShort54));
                }
            }
        }

        /// <summary>
        /// 文字項目55
        /// </summary>
        [Column("text55")]
        public string? Text55
        {
            get => TermUtils.GetValue(_text55, 6054, this);
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 6054, this)))
                {
                                     OnPropertyChanged(nameof(TextShort55));
                }
            }
        }

        /// <summary>
        /// 文字項目56
        /// </summary>
        [Column("text56")]
        public string? Text56
        {
            get => TermUtils.GetValue(_text56, 6055, this);
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 6055, this)))
                {
                                     OnPropertyChanged(nameof(TextShort56));
                }
            }
        }

        /// <summary>
        /// 文字項目57
        /// </summary>
        [Column("text57")]
        public string? Text57
        {
            get => TermUtils.GetValue(_text57, 6056, this);
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 6056, this)))
                {
                                     OnPropertyChanged(nameof(TextShort57));
                }
            }
        }

        /// <summary>
        /// 文字項目58
        /// </summary>
        [Column("text58")]
        public string? Text58
        {
            get => TermUtils.GetValue(_text58, 6057, this);
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 6057, this)))
                {
                                     OnPropertyChanged(nameof(TextShort58));
                }
            }
        }

        /// <summary>
        /// 文字項目59
        /// </summary>
        [Column("text59")]
        public string? Text59
        {
            get => TermUtils.GetValue(_text59, 6058, this);
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 6058, this)))
                {
                                     OnPropertyChanged(nameof(TextShort59));
                }
            }
        }

        /// <summary>
        /// 文字項目60
        /// </summary>
        [Column("text60")]
        public string? Text60
        {
            get => TermUtils.GetValue(_text60, 6059, this);
            set
            {
                // The setter follows the same three steps as every text slot: process the value
                // with ValueForSet under key 6059, store it with SetField, then announce
                // TextShort60 only when SetField returns true.
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 6059, this)))
                {
                                     OnPropertyChanged(nameof(TextShort60));
                }
            }
        }

        /// <summary>
        /// 文字項目61
        /// </summary>
        [Column("text61")]
        public string? Text61
        {
            get => TermUtils.GetValue(_text61, 6060, this);
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 6060, this)))
                {
                                     OnPropertyChanged(nameof(TextShort61));
                }
            }
        }

        /// <summary>
        /// 文字項目62
        /// </summary>
        [Column("text62")]
        public string? Text62
        {
            get => TermUtils.GetValue(_text62, 6061, this);
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 6061, this)))
                {
                                     OnPropertyChanged(nameof(TextShort62));
                }
            }
        }

        /// <summary>
        /// 文字項目63
        /// </summary>
        [Column("text63")]
        public string? Text63
        {
            get => TermUtils.GetValue(_text63, 6062, this);
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 6062, this)))
                {
                                     OnPropertyChanged(nameof(TextShort63));
                }
            }
        }

        /// <summary>
        /// 文字項目64
        /// </summary>
        [Column("text64")]
        public string? Text64
        {
            get => TermUtils.GetValue(_text64, 6063, this);
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 6063, this)))
                {
                                     OnPropertyChanged(nameof(TextShort64));
                }
            }
        }

        /// <summary>
        /// 文字項目65
        /// </summary>
        [Column("text65")]
        public string? Text65
        {
            get => TermUtils.GetValue(_text65, 6064, this);
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 6064, this)))
                {
                                     OnPropertyChanged(nameof(TextShort65));
                }
            }
        }

        /// <summary>
        /// 文字項目66
        /// </summary>
        [Column("text66")]
        public string? Text66
        {
            get => TermUtils.GetValue(_text66, 6065, this);
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 6065, this)))
                {
                                     OnPropertyChanged(nameof(TextShort66));
                }
            }
        }

        /// <summary>
        /// 文字項目67
        /// </summary>
        [Column("text67")]
        public string? Text67
        {
            get => TermUtils.GetValue(_text67, 6066, this);
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 6066, this)))
                {
                                     OnPropertyChanged(nameof(TextShort67));
                }
            }
        }

        /// <summary>
        /// 文字項目68
        /// </summary>
        [Column("text68")]
        public string? Text68
        {
            get => TermUtils.GetValue(_text68, 6067, this);
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 6067, this)))
                {
                                     OnPropertyChanged(nameof(TextShort68));
                }
            }
        }

        /// <summary>
        /// 文字項目69
        /// </summary>
        [Column("text69")]
        public string? Text69
        {
            get => TermUtils.GetValue(_text69, 6068, this);
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 6068, this)))
                {
                                     OnPropertyChanged(nameof(TextShort69));
                }
            }
        }

        /// <summary>
        /// 文字項目70
        /// </summary>
        [Column("text70")]
        public string? Text70
        {
            get => TermUtils.GetValue(_text70, 6069, this);
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 6069, this)))
                {
                                     OnPropertyChanged(nameof(TextShort70));
                }
            }
        }

        /// <summary>
        /// 文字項目71
        /// </summary>
        [Column("text71")]
        public string? Text71
        {
            get => TermUtils.GetValue(_text71, 6070, this);
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 6070, this)))
                {
                                     OnPropertyChanged(nameof(TextShort71));
                }
            }
        }

        /// <summary>
        /// 文字項目72
        /// </summary>
        [Column("text72")]
        public string? Text72
        {
            get => TermUtils.GetValue(_text72, 6071, this);
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 6071, this)))
                {
                                     OnPropertyChanged(nameof(TextShort72));
                }
            }
        }

        /// <summary>
        /// 文字項目73
        /// </summary>
        [Column("text73")]
        public string? Text73
        {
            get => TermUtils.GetValue(_text73, 6072, this);
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 6072, this)))
                {
                                     OnPropertyChanged(nameof(TextShort73));
                }
            }
        }

        /// <summary>
        /// 文字項目74
        /// </summary>
        [Column("text74")]
        public string? Text74
        {
            get => TermUtils.GetValue(_text74, 6073, this);
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 6073, this)))
                {
                                     OnPropertyChanged(nameof(TextShort74));
                }
            }
        }

        /// <summary>
        /// 文字項目75
        /// </summary>
        [Column("text75")]
        public string? Text75
        {
            get => TermUtils.GetValue(_text75, 6074, this);
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 6074, this)))
                {
                                     OnPropertyChanged(nameof(TextShort75));
                }
            }
        }

        /// <summary>
        /// 文字項目76
        /// </summary>
        [Column("text76")]
        public string? Text76
        {
            get => TermUtils.GetValue(_text76, 6075, this);
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 6075, this)))
                {
                                     OnPropertyChanged(nameof(TextShort76));
                }
            }
        }

        /// <summary>
        /// 文字項目77
        /// </summary>
        [Column("text77")]
        public string? Text77
        {
            get => TermUtils.GetValue(_text77, 6076, this);
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 6076, this)))
                {
                                     OnPropertyChanged(nameof(TextShort77));
                }
            }
        }

        /// <summary>
        /// 文字項目78
        /// </summary>
        [Column("text78")]
        public string? Text78
        {
            get => TermUtils.GetValue(_text78, 6077, this);
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 6077, this)))
                {
                                     OnPropertyChanged(nameof(TextShort78));
                }
            }
        }

        /// <summary>
        /// 文字項目79
        /// </summary>
        [Column("text79")]
        public string? Text79
        {
            get => TermUtils.GetValue(_text79, 6078, this);
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 6078, this)))
                {
                                     OnPropertyChanged(nameof(TextShort79));
                }
            }
        }

        /// <summary>
        /// 文字項目80
        /// </summary>
        [Column("text80")]
        public string? Text80
        {
            get => TermUtils.GetValue(_text80, 6079, this);
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 6079, this)))
                {
                                     // When SetField returns true, TextShort80 is announced;
                                     // nothing else about the record, including the other text
                                     // slots, is announced by this setter.
                                     OnPropertyChanged(nameof(TextShort80));
                }
            }
        }

        /// <summary>
        /// 文字項目81
        /// </summary>
        [Column("text81")]
        public string? Text81
        {
            get => TermUtils.GetValue(_text81, 6080, this);
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 6080, this)))
                {
                                     OnPropertyChanged(nameof(TextShort81));
                }
            }
        }

        /// <summary>
        /// 文字項目82
        /// </summary>
        [Column("text82")]
        public string? Text82
        {
            get => TermUtils.GetValue(_text82, 6081, this);
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 6081, this)))
                {
                                     OnPropertyChanged(nameof(TextShort82));
                }
            }
        }

        /// <summary>
        /// 文字項目83
        /// </summary>
        [Column("text83")]
        public string? Text83
        {
            get => TermUtils.GetValue(_text83, 6082, this);
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 6082, this)))
                {
                                     OnPropertyChanged(nameof(TextShort83));
                }
            }
        }

        /// <summary>
        /// 文字項目84
        /// </summary>
        [Column("text84")]
        public string? Text84
        {
            get => TermUtils.GetValue(_text84, 6083, this);
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 6083, this)))
                {
                                     OnPropertyChanged(nameof(TextShort84));
                }
            }
        }

        /// <summary>
        /// 文字項目85
        /// </summary>
        [Column("text85")]
        public string? Text85
        {
            get => TermUtils.GetValue(_text85, 6084, this);
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 6084, this)))
                {
                                     OnPropertyChanged(nameof(TextShort85));
                }
            }
        }

        /// <summary>
        /// 文字項目86
        /// </summary>
        [Column("text86")]
        public string? Text86
        {
            get => TermUtils.GetValue(_text86, 6085, this);
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 6085, this)))
                {
                                     OnPropertyChanged(nameof(TextShort86));
                }
            }
        }

        /// <summary>
        /// 文字項目87
        /// </summary>
        [Column("text87")]
        public string? Text87
        {
            get => TermUtils.GetValue(_text87, 6086, this);
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 6086, this)))
                {
                                     OnPropertyChanged(nameof(TextShort87));
                }
            }
        }

        /// <summary>
        /// 文字項目88
        /// </summary>
        [Column("text88")]
        public string? Text88
        {
            get => TermUtils.GetValue(_text88, 6087, this);
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 6087, this)))
                {
                                     OnPropertyChanged(nameof(TextShort88));
                }
            }
        }

        /// <summary>
        /// 文字項目89
        /// </summary>
        [Column("text89")]
        public string? Text89
        {
            get => TermUtils.GetValue(_text89, 6088, this);
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 6088, this)))
                {
                                     OnPropertyChanged(nameof(TextShort89));
                }
            }
        }

        /// <summary>
        /// 文字項目90
        /// </summary>
        [Column("text90")]
        public string? Text90
        {
            get => TermUtils.GetValue(_text90, 6089, this);
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 6089, this)))
                {
                                     OnPropertyChanged(nameof(TextShort90));
                }
            }
        }

        /// <summary>
        /// 文字項目91
        /// </summary>
        [Column("text91")]
        public string? Text91
        {
            get => TermUtils.GetValue(_text91, 6090, this);
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 6090, this)))
                {
                                     OnPropertyChanged(nameof(TextShort91));
                }
            }
        }

        /// <summary>
        /// 文字項目92
        /// </summary>
        [Column("text92")]
        public string? Text92
        {
            get => TermUtils.GetValue(_text92, 6091, this);
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 6091, this)))
                {
                                     OnPropertyChanged(nameof(TextShort92));
                }
            }
        }

        /// <summary>
        /// 文字項目93
        /// </summary>
        [Column("text93")]
        public string? Text93
        {
            get => TermUtils.GetValue(_text93, 6092, this);
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 6092, this)))
                {
                                     OnPropertyChanged(nameof(TextShort93));
                }
            }
        }

        /// <summary>
        /// 文字項目94
        /// </summary>
        [Column("text94")]
        public string? Text94
        {
            get => TermUtils.GetValue(_text94, 6093, this);
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 6093, this)))
                {
                                     OnPropertyChanged(nameof(TextShort94));
                }
            }
        }

        /// <summary>
        /// 文字項目95
        /// </summary>
        [Column("text95")]
        public string? Text95
        {
            get => TermUtils.GetValue(_text95, 6094, this);
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 6094, this)))
                {
                                     OnPropertyChanged(nameof(TextShort95));
                }
            }
        }

        /// <summary>
        /// 文字項目96
        /// </summary>
        [Column("text96")]
        public string? Text96
        {
            get => TermUtils.GetValue(_text96, 6095, this);
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 6095, this)))
                {
                                     OnPropertyChanged(nameof(TextShort96));
                }
            }
        }

        /// <summary>
        /// 文字項目97
        /// </summary>
        [Column("text97")]
        public string? Text97
        {
            get => TermUtils.GetValue(_text97, 6096, this);
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 6096, this)))
                {
                                     OnPropertyChanged(nameof(TextShort97));
                }
            }
        }

        /// <summary>
        /// 文字項目98
        /// </summary>
        [Column("text98")]
        public string? Text98
        {
            get => TermUtils.GetValue(_text98, 6097, this);
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 6097, this)))
                {
                                     OnPropertyChanged(nameof(TextShort98));
                }
            }
        }

        /// <summary>
        /// 文字項目99
        /// </summary>
        [Column("text99")]
        public string? Text99
        {
            get => TermUtils.GetValue(_text99, 6098, this);
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 6098, this)))
                {
                                     OnPropertyChanged(nameof(TextShort99));
                }
            }
        }

        /// <summary>
        /// 文字項目100
        /// </summary>
        [Column("text100")]
        public string? Text100
        {
            // Last text slot. Key 6099 is the top of the text range; the next key, 6100, already
            // belongs to Num1, so the keys run without gaps or overlap from the text slots through
            // to Period1 at 6220.
            get => TermUtils.GetValue(_text100, 6099, this);
            set
            {
                // Same processing as the other text setters, under key 6099; the value stored in
                // _text100 is the ValueForSet result, and the short form below is announced only
                // when SetField returns true.
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 6099, this)))
                {
                                     // Final short-form announcement; it names TextShort100, the
                                     // derived property defined at the end of the short-form
                                     // block.
                                     OnPropertyChanged(nameof(TextShort100));
                }
            }
        }

		/// <summary>
		/// TextShort1 is computed on each read by passing the result of Text1's getter, not the raw
		/// field, to TermUtils.GetTextShort, so GetValue's processing is applied before shortening.
		/// It has no setter, [NotMapped] keeps it out of the column mapping, and its only refresh
		/// signal comes from Text1's setter.
		/// </summary>
		[NotMapped]
		public string? TextShort1 => TermUtils.GetTextShort(Text1);

		[NotMapped]
		public string? TextShort2 => TermUtils.GetTextShort(Text2);

		[NotMapped]
		public string? TextShort3 => TermUtils.GetTextShort(Text3);

		[NotMapped]
		public string? TextShort4 => TermUtils.GetTextShort(Text4);

		[NotMapped]
		public string? TextShort5 => TermUtils.GetTextShort(Text5);

		[NotMapped]
		public string? TextShort6 => TermUtils.GetTextShort(Text6);

		[NotMapped]
		public string? TextShort7 => TermUtils.GetTextShort(Text7);

		[NotMapped]
		public string? TextShort8 => TermUtils.GetTextShort(Text8);

		[NotMapped]
		public string? TextShort9 => TermUtils.GetTextShort(Text9);

		/// <summary>
		/// Because the short form reads Text10 rather than _text10, every read of TextShort10 also
		/// runs TermUtils.GetValue under key 6009, so each read costs one GetValue call and one
		/// GetTextShort call.
		/// </summary>
		[NotMapped]
		public string? TextShort10 => TermUtils.GetTextShort(Text10);

		[NotMapped]
		public string? TextShort11 => TermUtils.GetTextShort(Text11);

		[NotMapped]
		public string? TextShort12 => TermUtils.GetTextShort(Text12);

		[NotMapped]
		public string? TextShort13 => TermUtils.GetTextShort(Text13);

		[NotMapped]
		public string? TextShort14 => TermUtils.GetTextShort(Text14);

		[NotMapped]
		public string? TextShort15 => TermUtils.GetTextShort(Text15);

		[NotMapped]
		public string? TextShort16 => TermUtils.GetTextShort(Text16);

		[NotMapped]
		public string? TextShort17 => TermUtils.GetTextShort(Text17);

		[NotMapped]
		public string? TextShort18 => TermUtils.GetTextShort(Text18);

		[NotMapped]
		public string? TextShort19 => TermUtils.GetTextShort(Text19);

		[NotMapped]
		public string? TextShort20 => TermUtils.GetTextShort(Text20);

		[NotMapped]
		public string? TextShort21 => TermUtils.GetTextShort(Text21);

		[NotMapped]
		public string? TextShort22 => TermUtils.GetTextShort(Text22);

		[NotMapped]
		public string? TextShort23 => TermUtils.GetTextShort(Text23);

		[NotMapped]
		public string? TextShort24 => TermUtils.GetTextShort(Text24);

		[NotMapped]
		public string? TextShort25 => TermUtils.GetTextShort(Text25);

		[NotMapped]
		public string? TextShort26 => TermUtils.GetTextShort(Text26);

		[NotMapped]
		public string? TextShort27 => TermUtils.GetTextShort(Text27);

		[NotMapped]
		public string? TextShort28 => TermUtils.GetTextShort(Text28);

		[NotMapped]
		public string? TextShort29 => TermUtils.GetTextShort(Text29);

		[NotMapped]
		public string? TextShort30 => TermUtils.GetTextShort(Text30);

		[NotMapped]
		public string? TextShort31 => TermUtils.GetTextShort(Text31);

		[NotMapped]
		public string? TextShort32 => TermUtils.GetTextShort(Text32);

		[NotMapped]
		public string? TextShort33 => TermUtils.GetTextShort(Text33);

		[NotMapped]
		public string? TextShort34 => TermUtils.GetTextShort(Text34);

		[NotMapped]
		public string? TextShort35 => TermUtils.GetTextShort(Text35);

		[NotMapped]
		public string? TextShort36 => TermUtils.GetTextShort(Text36);

		[NotMapped]
		public string? TextShort37 => TermUtils.GetTextShort(Text37);

		[NotMapped]
		public string? TextShort38 => TermUtils.GetTextShort(Text38);

		[NotMapped]
		public string? TextShort39 => TermUtils.GetTextShort(Text39);

		[NotMapped]
		public string? TextShort40 => TermUtils.GetTextShort(Text40);

		[NotMapped]
		public string? TextShort41 => TermUtils.GetTextShort(Text41);

		[NotMapped]
		public string? TextShort42 => TermUtils.GetTextShort(Text42);

		[NotMapped]
		public string? TextShort43 => TermUtils.GetTextShort(Text43);

		[NotMapped]
		public string? TextShort44 => TermUtils.GetTextShort(Text44);

		[NotMapped]
		public string? TextShort45 => TermUtils.GetTextShort(Text45);

		[NotMapped]
		public string? TextShort46 => TermUtils.GetTextShort(Text46);

		[NotMapped]
		public string? TextShort47 => TermUtils.GetTextShort(Text47);

		[NotMapped]
		public string? TextShort48 => TermUtils.GetTextShort(Text48);

		[NotMapped]
		public string? TextShort49 => TermUtils.GetTextShort(Text49);

		/// <summary>
		/// TextShort50 derives from Text50 in the same way as every short form; its value can only
		/// change when Text50's processed value changes, and that setter is what announces it.
		/// </summary>
		[NotMapped]
		public string? TextShort50 => TermUtils.GetTextShort(Text50);

		[NotMapped]
		public string? TextShort51 => TermUtils.GetTextShort(Text51);

		[NotMapped]
		public string? TextShort52 => TermUtils.GetTextShort(Text52);

		[NotMapped]
		public string? TextShort53 => TermUtils.GetTextShort(Text53);

		[NotMapped]
		public string? TextShort54 => TermUtils.GetTextShort(Text54);

		[NotMapped]
		public string? TextShort55 => TermUtils.GetTextShort(Text55);

		[NotMapped]
		public string? TextShort56 => TermUtils.GetTextShort(Text56);

		[NotMapped]
		public string? TextShort57 => TermUtils.GetTextShort(Text57);

		[NotMapped]
		public string? TextShort58 => TermUtils.GetTextShort(Text58);

		[NotMapped]
		public string? TextShort59 => TermUtils.GetTextShort(Text59);

		[NotMapped]
		public string? TextShort60 => TermUtils.GetTextShort(Text60);

		[NotMapped]
		public string? TextShort61 => TermUtils.GetTextShort(Text61);

		[NotMapped]
		public string? TextShort62 => TermUtils.GetTextShort(Text62);

		[NotMapped]
		public string? TextShort63 => TermUtils.GetTextShort(Text63);

		[NotMapped]
		public string? TextShort64 => TermUtils.GetTextShort(Text64);

		[NotMapped]
		public string? TextShort65 => TermUtils.GetTextShort(Text65);

		[NotMapped]
		public string? TextShort66 => TermUtils.GetTextShort(Text66);

		[NotMapped]
		public string? TextShort67 => TermUtils.GetTextShort(Text67);

		[NotMapped]
		public string? TextShort68 => TermUtils.GetTextShort(Text68);

		[NotMapped]
		public string? TextShort69 => TermUtils.GetTextShort(Text69);

		[NotMapped]
		public string? TextShort70 => TermUtils.GetTextShort(Text70);

		[NotMapped]
		public string? TextShort71 => TermUtils.GetTextShort(Text71);

		[NotMapped]
		public string? TextShort72 => TermUtils.GetTextShort(Text72);

		[NotMapped]
		public string? TextShort73 => TermUtils.GetTextShort(Text73);

		[NotMapped]
		public string? TextShort74 => TermUtils.GetTextShort(Text74);

		[NotMapped]
		public string? TextShort75 => TermUtils.GetTextShort(Text75);

		[NotMapped]
		public string? TextShort76 => TermUtils.GetTextShort(Text76);

		[NotMapped]
		public string? TextShort77 => TermUtils.GetTextShort(Text77);

		[NotMapped]
		public string? TextShort78 => TermUtils.GetTextShort(Text78);

		[NotMapped]
		public string? TextShort79 => TermUtils.GetTextShort(Text79);

		/// <summary>
		/// Like the other short forms, TextShort80 is read-only and recomputed on demand, so there
		/// is no cached copy that could fall out of step with Text80.
		/// </summary>
		[NotMapped]
		public string? TextShort80 => TermUtils.GetTextShort(Text80);
		[NotMapped]
		public string? TextShort81 => TermUtils.GetTextShort(Text81);

		[NotMapped]
		public string? TextShort82 => TermUtils.GetTextShort(Text82);

		[NotMapped]
		public string? TextShort83 => TermUtils.GetTextShort(Text83);

		[NotMapped]
		public string? TextShort84 => TermUtils.GetTextShort(Text84);

		[NotMapped]
		public string? TextShort85 => TermUtils.GetTextShort(Text85);

		[NotMapped]
		public string? TextShort86 => TermUtils.GetTextShort(Text86);

		[NotMapped]
		public string? TextShort87 => TermUtils.GetTextShort(Text87);

		[NotMapped]
		public string? TextShort88 => TermUtils.GetTextShort(Text88);

		[NotMapped]
		public string? TextShort89 => TermUtils.GetTextShort(Text89);

		[NotMapped]
		public string? TextShort90 => TermUtils.GetTextShort(Text90);

		[NotMapped]
		public string? TextShort91 => TermUtils.GetTextShort(Text91);

		[NotMapped]
		public string? TextShort92 => TermUtils.GetTextShort(Text92);

		[NotMapped]
		public string? TextShort93 => TermUtils.GetTextShort(Text93);

		[NotMapped]
		public string? TextShort94 => TermUtils.GetTextShort(Text94);

		[NotMapped]
		public string? TextShort95 => TermUtils.GetTextShort(Text95);

		[NotMapped]
		public string? TextShort96 => TermUtils.GetTextShort(Text96);

		[NotMapped]
		public string? TextShort97 => TermUtils.GetTextShort(Text97);

		[NotMapped]
		public string? TextShort98 => TermUtils.GetTextShort(Text98);

		[NotMapped]
		public string? TextShort99 => TermUtils.GetTextShort(Text99);

		/// <summary>
		/// Last of the hundred derived short forms. Adding a text slot needs a field, a TextN
		/// property with a key, this derived property and the matching announcement in the setter,
		/// all in step; the next number after 6099 is already Num1's key.
		/// </summary>
		[NotMapped]
		public string? TextShort100 => TermUtils.GetTextShort(Text100);

        /// <summary>
        /// 数値項目1
        /// </summary>
        [Column("num1")]
        public decimal? Num1
        {
            // Num1 uses key 6100; numeric slots use slot number plus 6099, so Num20 ends at 6119,
            // directly before Int1's 6120.
            get => TermUtils.GetValue(_num1, 6100, this);
            // The expression-bodied setter discards SetField's result, so unlike the text slots
            // nothing else is announced; no member of this class is derived from a numeric slot.
            set => SetField(ref _num1, TermUtils.ValueForSet(value, 6100, this));
        }

        /// <summary>
        /// 数値項目2
        /// </summary>
        [Column("num2")]
        public decimal? Num2
        {
            get => TermUtils.GetValue(_num2, 6101, this);
            set => SetField(ref _num2, TermUtils.ValueForSet(value, 6101, this));
        }

        /// <summary>
        /// 数値項目3
        /// </summary>
        [Column("num3")]
        public decimal? Num3
        {
            get => TermUtils.GetValue(_num3, 6102, this);
            set => SetField(ref _num3, TermUtils.ValueForSet(value, 6102, this));
        }

        /// <summary>
        /// 数値項目4
        /// </summary>
        [Column("num4")]
        public decimal? Num4
        {
            get => TermUtils.GetValue(_num4, 6103, this);
            set => SetField(ref _num4, TermUtils.ValueForSet(value, 6103, this));
        }

        /// <summary>
        /// 数値項目5
        /// </summary>
        [Column("num5")]
        public decimal? Num5
        {
            get => TermUtils.GetValue(_num5, 6104, this);
            set => SetField(ref _num5, TermUtils.ValueForSet(value, 6104, this));
        }

        /// <summary>
        /// 数値項目6
        /// </summary>
        [Column("num6")]
        public decimal? Num6
        {
            get => TermUtils.GetValue(_num6, 6105, this);
            set => SetField(ref _num6, TermUtils.ValueForSet(value, 6105, this));
        }

        /// <summary>
        /// 数値項目7
        /// </summary>
        [Column("num7")]
        public decimal? Num7
        {
            get => TermUtils.GetValue(_num7, 6106, this);
            set => SetField(ref _num7, TermUtils.ValueForSet(value, 6106, this));
        }

        /// <summary>
        /// 数値項目8
        /// </summary>
        [Column("num8")]
        public decimal? Num8
        {
            get => TermUtils.GetValue(_num8, 6107, this);
            set => SetField(ref _num8, TermUtils.ValueForSet(value, 6107, this));
        }

        /// <summary>
        /// 数値項目9
        /// </summary>
        [Column("num9")]
        public decimal? Num9
        {
            get => TermUtils.GetValue(_num9, 6108, this);
            set => SetField(ref _num9, TermUtils.ValueForSet(value, 6108, this));
        }

        /// <summary>
        /// 数値項目10
        /// </summary>
        [Column("num10")]
        public decimal? Num10
        {
            // Worked key: Num10 is slot 10, and 10 plus 6099 gives 6109, used in both getter and
            // setter.
            get => TermUtils.GetValue(_num10, 6109, this);
            set => SetField(ref _num10, TermUtils.ValueForSet(value, 6109, this));
        }

        /// <summary>
        /// 数値項目11
        /// </summary>
        [Column("num11")]
        public decimal? Num11
        {
            get => TermUtils.GetValue(_num11, 6110, this);
            set => SetField(ref _num11, TermUtils.ValueForSet(value, 6110, this));
        }

        /// <summary>
        /// 数値項目12
        /// </summary>
        [Column("num12")]
        public decimal? Num12
        {
            get => TermUtils.GetValue(_num12, 6111, this);
            set => SetField(ref _num12, TermUtils.ValueForSet(value, 6111, this));
        }

        /// <summary>
        /// 数値項目13
        /// </summary>
        [Column("num13")]
        public decimal? Num13
        {
            get => TermUtils.GetValue(_num13, 6112, this);
            set => SetField(ref _num13, TermUtils.ValueForSet(value, 6112, this));
        }

        /// <summary>
        /// 数値項目14
        /// </summary>
        [Column("num14")]
        public decimal? Num14
        {
            get => TermUtils.GetValue(_num14, 6113, this);
            set => SetField(ref _num14, TermUtils.ValueForSet(value, 6113, this));
        }

        /// <summary>
        /// 数値項目15
        /// </summary>
        [Column("num15")]
        public decimal? Num15
        {
            get => TermUtils.GetValue(_num15, 6114, this);
            set => SetField(ref _num15, TermUtils.ValueForSet(value, 6114, this));
        }

        /// <summary>
        /// 数値項目16
        /// </summary>
        [Column("num16")]
        public decimal? Num16
        {
            get => TermUtils.GetValue(_num16, 6115, this);
            set => SetField(ref _num16, TermUtils.ValueForSet(value, 6115, this));
        }

        /// <summary>
        /// 数値項目17
        /// </summary>
        [Column("num17")]
        public decimal? Num17
        {
            get => TermUtils.GetValue(_num17, 6116, this);
            set => SetField(ref _num17, TermUtils.ValueForSet(value, 6116, this));
        }

        /// <summary>
        /// 数値項目18
        /// </summary>
        [Column("num18")]
        public decimal? Num18
        {
            get => TermUtils.GetValue(_num18, 6117, this);
            set => SetField(ref _num18, TermUtils.ValueForSet(value, 6117, this));
        }

        /// <summary>
        /// 数値項目19
        /// </summary>
        [Column("num19")]
        public decimal? Num19
        {
            get => TermUtils.GetValue(_num19, 6118, this);
            set => SetField(ref _num19, TermUtils.ValueForSet(value, 6118, this));
        }

        /// <summary>
        /// 数値項目20
        /// </summary>
        [Column("num20")]
        public decimal? Num20
        {
            // Last numeric slot, key 6119; the value read is GetValue's processed form of _num20,
            // which may be null when the slot is empty.
            get => TermUtils.GetValue(_num20, 6119, this);
            set => SetField(ref _num20, TermUtils.ValueForSet(value, 6119, this));
        }

        /// <summary>
        /// 整数項目1
        /// </summary>
        [Column("int1")]
        public int? Int1
        {
            // Int1 uses key 6120; integer slots use slot number plus 6119, so Int20 uses 6139.
            // Like the numeric slots, nothing else is announced when an integer slot changes.
            get => TermUtils.GetValue(_int1, 6120, this);
            // The value stored is ValueForSet's result under key 6120, with SetField's return
            // value discarded.
            set => SetField(ref _int1, TermUtils.ValueForSet(value, 6120, this));
        }

        /// <summary>
        /// 整数項目2
        /// </summary>
        [Column("int2")]
        public int? Int2
        {
            get => TermUtils.GetValue(_int2, 6121, this);
            set => SetField(ref _int2, TermUtils.ValueForSet(value, 6121, this));
        }

        /// <summary>
        /// 整数項目3
        /// </summary>
        [Column("int3")]
        public int? Int3
        {
            get => TermUtils.GetValue(_int3, 6122, this);
            set => SetField(ref _int3, TermUtils.ValueForSet(value, 6122, this));
        }

        /// <summary>
        /// 整数項目4
        /// </summary>
        [Column("int4")]
        public int? Int4
        {
            get => TermUtils.GetValue(_int4,6123, this);
            set => SetField(ref _int4, TermUtils.ValueForSet(value,6123, this));
        }

        /// <summary>
        /// 整数項目5
        /// </summary>
        [Column("int5")]
        public int? Int5
        {
            get => TermUtils.GetValue(_int5,6124, this);
            set => SetField(ref _int5, TermUtils.ValueForSet(value,6124, this));
        }

        /// <summary>
        /// 整数項目6
        /// </summary>
        [Column("int6")]
        public int? Int6
        {
            get => TermUtils.GetValue(_int6,6125, this);
            set => SetField(ref _int6, TermUtils.ValueForSet(value,6125, this));
        }

        /// <summary>
        /// 整数項目7
        /// </summary>
        [Column("int7")]
        public int? Int7
        {
            get => TermUtils.GetValue(_int7,6126, this);
            set => SetField(ref _int7, TermUtils.ValueForSet(value,6126, this));
        }

        /// <summary>
        /// 整数項目8
        /// </summary>
        [Column("int8")]
        public int? Int8
        {
            get => TermUtils.GetValue(_int8,6127, this);
            set => SetField(ref _int8, TermUtils.ValueForSet(value,6127, this));
        }

        /// <summary>
        /// 整数項目9
        /// </summary>
        [Column("int9")]
        public int? Int9
        {
            get => TermUtils.GetValue(_int9,6128, this);
            set => SetField(ref _int9, TermUtils.ValueForSet(value,6128, this));
        }

        /// <summary>
        /// 整数項目10
        /// </summary>
        [Column("int10")]
        public int? Int10
        {
            // Worked key: Int10 is 10 plus 6119, giving 6129, the same in getter and setter.
            get => TermUtils.GetValue(_int10,6129, this);
            set => SetField(ref _int10, TermUtils.ValueForSet(value,6129, this));
        }

        /// <summary>
        /// 整数項目11
        /// </summary>
        [Column("int11")]
        public int? Int11
        {
            get => TermUtils.GetValue(_int11,6130, this);
            set => SetField(ref _int11, TermUtils.ValueForSet(value,6130, this));
        }

        /// <summary>
        /// 整数項目12
        /// </summary>
        [Column("int12")]
        public int? Int12
        {
            get => TermUtils.GetValue(_int12,6131, this);
            set => SetField(ref _int12, TermUtils.ValueForSet(value,6131, this));
        }

        /// <summary>
        /// 整数項目13
        /// </summary>
        [Column("int13")]
        public int? Int13
        {
            get => TermUtils.GetValue(_int13,6132, this);
            set => SetField(ref _int13, TermUtils.ValueForSet(value,6132, this));
        }

        /// <summary>
        /// 整数項目14
        /// </summary>
        [Column("int14")]
        public int? Int14
        {
            get => TermUtils.GetValue(_int14,6133, this);
            set => SetField(ref _int14, TermUtils.ValueForSet(value,6133, this));
        }

        /// <summary>
        /// 整数項目15
        /// </summary>
        [Column("int15")]
        public int? Int15
        {
            get => TermUtils.GetValue(_int15,6134, this);
            set => SetField(ref _int15, TermUtils.ValueForSet(value,6134, this));
        }

        /// <summary>
        /// 整数項目16
        /// </summary>
        [Column("int16")]
        public int? Int16
        {
            get => TermUtils.GetValue(_int16,6135, this);
            set => SetField(ref _int16, TermUtils.ValueForSet(value,6135, this));
        }

        /// <summary>
        /// 整数項目17
        /// </summary>
        [Column("int17")]
        public int? Int17
        {
            get => TermUtils.GetValue(_int17,6136, this);
            set => SetField(ref _int17, TermUtils.ValueForSet(value,6136, this));
        }

        /// <summary>
        /// 整数項目18
        /// </summary>
        [Column("int18")]
        public int? Int18
        {
            get => TermUtils.GetValue(_int18,6137, this);
            set => SetField(ref _int18, TermUtils.ValueForSet(value,6137, this));
        }

        /// <summary>
        /// 整数項目19
        /// </summary>
        [Column("int19")]
        public int? Int19
        {
            get => TermUtils.GetValue(_int19,6138, this);
            set => SetField(ref _int19, TermUtils.ValueForSet(value,6138, this));
        }

        /// <summary>
        /// 整数項目20
        /// </summary>
        [Column("int20")]
        public int? Int20
        {
            // Last integer slot, key 6139; the next key, 6140, starts the Check slots.
            get => TermUtils.GetValue(_int20,6139, this);
            set => SetField(ref _int20, TermUtils.ValueForSet(value,6139, this));
        }

        /// <summary>
        /// チェック項目1
        /// </summary>
        [Column("check1")]
        public bool Check1
        {
            // Check1 uses key 6140; check slots use slot number plus 6139, so Check20 uses 6159.
            // These are the only slots whose TermUtils calls carry a non-nullable value.
            get => TermUtils.GetValue(_check1,6140, this);
            // Unlike the unmapped Check flag, Check1 to Check20 are mapped columns and go through
            // ValueForSet and GetValue like the other slots.
            set => SetField(ref _check1, TermUtils.ValueForSet(value,6140, this));
        }

        /// <summary>
        /// チェック項目2
        /// </summary>
        [Column("check2")]
        public bool Check2
        {
            get => TermUtils.GetValue(_check2,6141, this);
            set => SetField(ref _check2, TermUtils.ValueForSet(value,6141, this));
        }

        /// <summary>
        /// チェック項目3
        /// </summary>
        [Column("check3")]
        public bool Check3
        {
            get => TermUtils.GetValue(_check3,6142, this);
            set => SetField(ref _check3, TermUtils.ValueForSet(value,6142, this));
        }

        /// <summary>
        /// チェック項目4
        /// </summary>
        [Column("check4")]
        public bool Check4
        {
            get => TermUtils.GetValue(_check4,6143, this);
            set => SetField(ref _check4, TermUtils.ValueForSet(value,6143, this));
        }

        /// <summary>
        /// チェック項目5
        /// </summary>
        [Column("check5")]
        public bool Check5
        {
            get => TermUtils.GetValue(_check5,6144, this);
            set => SetField(ref _check5, TermUtils.ValueForSet(value,6144, this));
        }

        /// <summary>
        /// チェック項目6
        /// </summary>
        [Column("check6")]
        public bool Check6
        {
            get => TermUtils.GetValue(_check6,6145, this);
            set => SetField(ref _check6, TermUtils.ValueForSet(value,6145, this));
        }

        /// <summary>
        /// チェック項目7
        /// </summary>
        [Column("check7")]
        public bool Check7
        {
            get => TermUtils.GetValue(_check7,6146, this);
            set => SetField(ref _check7, TermUtils.ValueForSet(value,6146, this));
        }

        /// <summary>
        /// チェック項目8
        /// </summary>
        [Column("check8")]
        public bool Check8
        {
            get => TermUtils.GetValue(_check8,6147, this);
            set => SetField(ref _check8, TermUtils.ValueForSet(value,6147, this));
        }

        /// <summary>
        /// チェック項目9
        /// </summary>
        [Column("check9")]
        public bool Check9
        {
            // Worked key: Check9 is 9 plus 6139, giving 6148.
            get => TermUtils.GetValue(_check9, 6148, this);
            set => SetField(ref _check9, TermUtils.ValueForSet(value, 6148, this));
        }

        /// <summary>
        /// チェック項目10
        /// </summary>
        [Column("check10")]
        public bool Check10
        {
            get => TermUtils.GetValue(_check10,6149, this);
            set => SetField(ref _check10, TermUtils.ValueForSet(value,6149, this));
        }

        /// <summary>
        /// チェック項目11
        /// </summary>
        [Column("check11")]
        public bool Check11
        {
            get => TermUtils.GetValue(_check11,6150, this);
            set => SetField(ref _check11, TermUtils.ValueForSet(value,6150, this));
        }

        /// <summary>
        /// チェック項目12
        /// </summary>
        [Column("check12")]
        public bool Check12
        {
            get => TermUtils.GetValue(_check12,6151, this);
            set => SetField(ref _check12, TermUtils.ValueForSet(value,6151, this));
        }

        /// <summary>
        /// チェック項目13
        /// </summary>
        [Column("check13")]
        public bool Check13
        {
            get => TermUtils.GetValue(_check13,6152, this);
            set => SetField(ref _check13, TermUtils.ValueForSet(value,6152, this));
        }

        /// <summary>
        /// チェック項目14
        /// </summary>
        [Column("check14")]
        public bool Check14
        {
            get => TermUtils.GetValue(_check14,6153, this);
            set => SetField(ref _check14, TermUtils.ValueForSet(value,6153, this));
        }

        /// <summary>
        /// チェック項目15
        /// </summary>
        [Column("check15")]
        public bool Check15
        {
            get => TermUtils.GetValue(_check15,6154, this);
            set => SetField(ref _check15, TermUtils.ValueForSet(value,6154, this));
        }

        /// <summary>
        /// チェック項目16
        /// </summary>
        [Column("check16")]
        public bool Check16
        {
            get => TermUtils.GetValue(_check16,6155, this);
            set => SetField(ref _check16, TermUtils.ValueForSet(value,6155, this));
        }

        /// <summary>
        /// チェック項目17
        /// </summary>
        [Column("check17")]
        public bool Check17
        {
            get => TermUtils.GetValue(_check17,6156, this);
            set => SetField(ref _check17, TermUtils.ValueForSet(value,6156, this));
        }

        /// <summary>
        /// チェック項目18
        /// </summary>
        [Column("check18")]
        public bool Check18
        {
            get => TermUtils.GetValue(_check18,6157, this);
            set => SetField(ref _check18, TermUtils.ValueForSet(value,6157, this));
        }

        /// <summary>
        /// チェック項目19
        /// </summary>
        [Column("check19")]
        public bool Check19
        {
            get => TermUtils.GetValue(_check19,6158, this);
            set => SetField(ref _check19, TermUtils.ValueForSet(value,6158, this));
        }

        /// <summary>
        /// チェック項目20
        /// </summary>
        [Column("check20")]
        public bool Check20
        {
            // Last check slot, key 6159; Date1 follows at 6160.
            get => TermUtils.GetValue(_check20,6159, this);
            set => SetField(ref _check20, TermUtils.ValueForSet(value,6159, this));
        }

        /// <summary>
        /// 日付項目1
        /// </summary>
        [Column("date1")]
        public DateTime? Date1
        {
            // Date1 uses key 6160; date slots use slot number plus 6159, so Date20 uses 6179.
            get => TermUtils.GetValue(_date1, 6160, this);
            set
            {
                // Everything in the braces runs only when SetField returns true; an assignment for
                // which it returns false leaves Period1 and Base untouched.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 6160, this)))
                {
                    // Reads _date1, the value ValueForSet produced and SetField stored, rather
                    // than the incoming value, so the period matches what is held. Assigning
                    // through the Period1 property, not its field, sends the period through
                    // ValueForSet with key 6220 and through SetField. Clearing Date1 clears
                    // Period1.
                    Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null;
                    // Base may be null, in which case only Period1 is kept in step. Base.Date is
                    // not updated now, and nothing in this class brings it up to date later when
                    // Base is assigned.
                    if (Base != null)
                    {
                        // A non-null Date1 is copied into Base.Date; a cleared Date1 makes
                        // Base.Date fall back to CreatedAt instead of null. This runs after
                        // Period1 is updated, so both reflect the same stored date.
                        Base.Date = _date1 != null ? _date1.Value : CreatedAt;
                    }
                }
            }
        }

        /// <summary>
        /// 日付項目2
        /// </summary>
        [Column("date2")]
        public DateTime? Date2
        {
            // Date2 to Date20 have plain setters: only Date1 drives Period1 and Base.Date, so
            // giving that role to another date slot means moving the whole braced block.
            get => TermUtils.GetValue(_date2, 6161, this);
            set => SetField(ref _date2, TermUtils.ValueForSet(value, 6161, this));
        }

        /// <summary>
        /// 日付項目3
        /// </summary>
        [Column("date3")]
        public DateTime? Date3
        {
            get => TermUtils.GetValue(_date3, 6162, this);
            set => SetField(ref _date3, TermUtils.ValueForSet(value, 6162, this));
        }

        /// <summary>
        /// 日付項目4
        /// </summary>
        [Column("date4")]
        public DateTime? Date4
        {
            get => TermUtils.GetValue(_date4, 6163, this);
            set => SetField(ref _date4, TermUtils.ValueForSet(value, 6163, this));
        }

        /// <summary>
        /// 日付項目5
        /// </summary>
        [Column("date5")]
        public DateTime? Date5
        {
            get => TermUtils.GetValue(_date5, 6164, this);
            set => SetField(ref _date5, TermUtils.ValueForSet(value, 6164, this));
        }

        /// <summary>
        /// 日付項目6
        /// </summary>
        [Column("date6")]
        public DateTime? Date6
        {
            get => TermUtils.GetValue(_date6, 6165, this);
            set => SetField(ref _date6, TermUtils.ValueForSet(value, 6165, this));
        }

        /// <summary>
        /// 日付項目7
        /// </summary>
        [Column("date7")]
        public DateTime? Date7
        {
            get => TermUtils.GetValue(_date7, 6166, this);
            set => SetField(ref _date7, TermUtils.ValueForSet(value, 6166, this));
        }

        /// <summary>
        /// 日付項目8
        /// </summary>
        [Column("date8")]
        public DateTime? Date8
        {
            get => TermUtils.GetValue(_date8, 6167, this);
            set => SetField(ref _date8, TermUtils.ValueForSet(value, 6167, this));
        }

        /// <summary>
        /// 日付項目9
        /// </summary>
        [Column("date9")]
        public DateTime? Date9
        {
            get => TermUtils.GetValue(_date9, 6168, this);
            set => SetField(ref _date9, TermUtils.ValueForSet(value, 6168, this));
        }

        /// <summary>
        /// 日付項目10
        /// </summary>
        [Column("date10")]
        public DateTime? Date10
        {
            // Worked key: Date10 is 10 plus 6159, giving 6169; writing it has no effect on
            // Period1.
            get => TermUtils.GetValue(_date10, 6169, this);
            set => SetField(ref _date10, TermUtils.ValueForSet(value, 6169, this));
        }

        /// <summary>
        /// 日付項目11
        /// </summary>
        [Column("date11")]
        public DateTime? Date11
        {
            get => TermUtils.GetValue(_date11, 6170, this);
            set => SetField(ref _date11, TermUtils.ValueForSet(value, 6170, this));
        }

        /// <summary>
        /// 日付項目12
        /// </summary>
        [Column("date12")]
        public DateTime? Date12
        {
            get => TermUtils.GetValue(_date12, 6171, this);
            set => SetField(ref _date12, TermUtils.ValueForSet(value, 6171, this));
        }

        /// <summary>
        /// 日付項目13
        /// </summary>
        [Column("date13")]
        public DateTime? Date13
        {
            get => TermUtils.GetValue(_date13, 6172, this);
            set => SetField(ref _date13, TermUtils.ValueForSet(value, 6172, this));
        }

        /// <summary>
        /// 日付項目14
        /// </summary>
        [Column("date14")]
        public DateTime? Date14
        {
            get => TermUtils.GetValue(_date14, 6173, this);
            set => SetField(ref _date14, TermUtils.ValueForSet(value, 6173, this));
        }

        /// <summary>
        /// 日付項目15
        /// </summary>
        [Column("date15")]
        public DateTime? Date15
        {
            get => TermUtils.GetValue(_date15, 6174, this);
            set => SetField(ref _date15, TermUtils.ValueForSet(value, 6174, this));
        }

        /// <summary>
        /// 日付項目16
        /// </summary>
        [Column("date16")]
        public DateTime? Date16
        {
            get => TermUtils.GetValue(_date16, 6175, this);
            set => SetField(ref _date16, TermUtils.ValueForSet(value, 6175, this));
        }

        /// <summary>
        /// 日付項目17
        /// </summary>
        [Column("date17")]
        public DateTime? Date17
        {
            get => TermUtils.GetValue(_date17, 6176, this);
            set => SetField(ref _date17, TermUtils.ValueForSet(value, 6176, this));
        }

        /// <summary>
        /// 日付項目18
        /// </summary>
        [Column("date18")]
        public DateTime? Date18
        {
            get => TermUtils.GetValue(_date18, 6177, this);
            set => SetField(ref _date18, TermUtils.ValueForSet(value, 6177, this));
        }

        /// <summary>
        /// 日付項目19
        /// </summary>
        [Column("date19")]
        public DateTime? Date19
        {
            get => TermUtils.GetValue(_date19, 6178, this);
            set => SetField(ref _date19, TermUtils.ValueForSet(value, 6178, this));
        }

        /// <summary>
        /// 日付項目20
        /// </summary>
        [Column("date20")]
        public DateTime? Date20
        {
            // Last date slot, key 6179; Time1 follows at 6180.
            get => TermUtils.GetValue(_date20, 6179, this);
            set => SetField(ref _date20, TermUtils.ValueForSet(value, 6179, this));
        }

        /// <summary>
        /// 時刻項目1
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1
        {
            // Time1 uses key 6180; time slots use slot number plus 6179, so Time20 uses 6199.
            get => TermUtils.GetValue(_time1,6180, this);
            // The setter stores ValueForSet's result and discards SetField's return value; no
            // derived member depends on a time slot.
            set => SetField(ref _time1, TermUtils.ValueForSet(value,6180, this));
        }


        /// <summary>
        /// 時刻項目2
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2
        {
            get => TermUtils.GetValue(_time2, 6181, this);
            set => SetField(ref _time2, TermUtils.ValueForSet(value, 6181, this));
        }

        /// <summary>
        /// 時刻項目3
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3
        {
            get => TermUtils.GetValue(_time3, 6182, this);
            set => SetField(ref _time3, TermUtils.ValueForSet(value, 6182, this));
        }

        /// <summary>
        /// 時刻項目4
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4
        {
            get => TermUtils.GetValue(_time4, 6183, this);
            set => SetField(ref _time4, TermUtils.ValueForSet(value, 6183, this));
        }

        /// <summary>
        /// 時刻項目5
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5
        {
            get => TermUtils.GetValue(_time5, 6184, this);
            set => SetField(ref _time5, TermUtils.ValueForSet(value, 6184, this));
        }

        /// <summary>
        /// 時刻項目6
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6
        {
            get => TermUtils.GetValue(_time6, 6185, this);
            set => SetField(ref _time6, TermUtils.ValueForSet(value, 6185, this));
        }

        /// <summary>
        /// 時刻項目7
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7
        {
            get => TermUtils.GetValue(_time7, 6186, this);
            set => SetField(ref _time7, TermUtils.ValueForSet(value, 6186, this));
        }

        /// <summary>
        /// 時刻項目8
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8
        {
            get => TermUtils.GetValue(_time8, 6187, this);
            set => SetField(ref _time8, TermUtils.ValueForSet(value, 6187, this));
        }

        /// <summary>
        /// 時刻項目9
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9
        {
            get => TermUtils.GetValue(_time9, 6188, this);
            set => SetField(ref _time9, TermUtils.ValueForSet(value, 6188, this));
        }

        /// <summary>
        /// 時刻項目10
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10
        {
            // Worked key: Time10 is 10 plus 6179, giving 6189.
            get => TermUtils.GetValue(_time10, 6189, this);
            set => SetField(ref _time10, TermUtils.ValueForSet(value, 6189, this));
        }

        /// <summary>
        /// 時刻項目11
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11
        {
            get => TermUtils.GetValue(_time11, 6190, this);
            set => SetField(ref _time11, TermUtils.ValueForSet(value, 6190, this));
        }

        /// <summary>
        /// 時刻項目12
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12
        {
            get => TermUtils.GetValue(_time12, 6191, this);
            set => SetField(ref _time12, TermUtils.ValueForSet(value, 6191, this));
        }

        /// <summary>
        /// 時刻項目13
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13
        {
            get => TermUtils.GetValue(_time13, 6192, this);
            set => SetField(ref _time13, TermUtils.ValueForSet(value, 6192, this));
        }

        /// <summary>
        /// 時刻項目14
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14
        {
            get => TermUtils.GetValue(_time14, 6193, this);
            set => SetField(ref _time14, TermUtils.ValueForSet(value, 6193, this));
        }

        /// <summary>
        /// 時刻項目15
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15
        {
            get => TermUtils.GetValue(_time15, 6194, this);
            set => SetField(ref _time15, TermUtils.ValueForSet(value, 6194, this));
        }

        /// <summary>
        /// 時刻項目16
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16
        {
            get => TermUtils.GetValue(_time16, 6195, this);
            set => SetField(ref _time16, TermUtils.ValueForSet(value, 6195, this));
        }

        /// <summary>
        /// 時刻項目17
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17
        {
            get => TermUtils.GetValue(_time17, 6196, this);
            set => SetField(ref _time17, TermUtils.ValueForSet(value, 6196, this));
        }

        /// <summary>
        /// 時刻項目18
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18
        {
            get => TermUtils.GetValue(_time18, 6197, this);
            set => SetField(ref _time18, TermUtils.ValueForSet(value, 6197, this));
        }

        /// <summary>
        /// 時刻項目19
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19
        {
            get => TermUtils.GetValue(_time19, 6198, this);
            set => SetField(ref _time19, TermUtils.ValueForSet(value, 6198, this));
        }

        /// <summary>
        /// 時刻項目20
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20
        {
            // Last time slot, key 6199; the category ids start at 6200.
            get => TermUtils.GetValue(_time20, 6199, this);
            set => SetField(ref _time20, TermUtils.ValueForSet(value, 6199, this));
        }

        /// <summary>
        /// カテゴリ1のID
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id
        {
            // Category1Id uses key 6200; category ids use slot number plus 6199, so Category20Id
            // uses 6219.
            get => TermUtils.GetValue(_category1Id, 6200, this);
            // Changing the id does not touch Category1 and does not announce Category1Order, which
            // is recomputed from Category1Id on every read; nothing in this class announces
            // Category1Order, so a binding to it is not told when this id changes.
            set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 6200, this));
        }

        /// <summary>
        /// カテゴリ1
        /// </summary>
        public virtual Category? Category1
        {
            // Read without TermUtils: unlike the id, the object has no key and is returned exactly
            // as stored.
            get => _category1;
            // Assigning Category1 does not set Category1Id, and assigning the id does not replace
            // this object; each half keeps whatever was last assigned to it.
            set => SetField(ref _category1, value);
        }

        /// <summary>
        /// カテゴリ1のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category1, this);

        /// <summary>
        /// カテゴリ2のID
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id
        {
            // Worked key: Category2Id is 2 plus 6199, giving 6201, used in both getter and setter.
            get => TermUtils.GetValue(_category2Id, 6201, this);
            set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 6201, this));
        }

        /// <summary>
        /// カテゴリ2
        /// </summary>
        public virtual Category? Category2
        {
            get => _category2;
            set => SetField(ref _category2, value);
        }

        /// <summary>
        /// カテゴリ2のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category2, this);

        /// <summary>
        /// カテゴリ3のID
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id
        {
            get => TermUtils.GetValue(_category3Id, 6202, this);
            set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 6202, this));
        }

        /// <summary>
        /// カテゴリ3
        /// </summary>
        public virtual Category? Category3
        {
            get => _category3;
            set => SetField(ref _category3, value);
        }

        /// <summary>
        /// カテゴリ3のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category3, this);

        /// <summary>
        /// カテゴリ4のID
        /// </summary>
        [Column("cate4_id")]
        public int? Category4Id
        {
            get => TermUtils.GetValue(_category4Id, 6203, this);
            set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 6203, this));
        }

        /// <summary>
        /// カテゴリ4
        /// </summary>
        public virtual Category? Category4
        {
            get => _category4;
            set => SetField(ref _category4, value);
        }

        /// <summary>
        /// カテゴリ4のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category4, this);

        /// <summary>
        /// カテゴリ5のID
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id
        {
            get => TermUtils.GetValue(_category5Id, 6204, this);
            set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 6204, this));
        }

        /// <summary>
        /// カテゴリ5
        /// </summary>
        public virtual Category? Category5
        {
            get => _category5;
            set => SetField(ref _category5, value);
        }

        /// <summary>
        /// カテゴリ5のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category5, this);

        /// <summary>
        /// カテゴリ6のID
        /// </summary>
        [Column("cate6_id")]
        public int? Category6Id
        {
            get => TermUtils.GetValue(_category6Id, 6205, this);
            set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 6205, this));
        }

        /// <summary>
        /// カテゴリ6
        /// </summary>
        public virtual Category? Category6
        {
            get => _category6;
            set => SetField(ref _category6, value);
        }

        /// <summary>
        /// カテゴリ6のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category6, this);

        /// <summary>
        /// カテゴリ7のID
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id
        {
            // Category7Id, key 6206, follows the same rule; it is the value passed to
            // CategoryUtils.GetCategoryOrder when Category7Order is read.
            get => TermUtils.GetValue(_category7Id, 6206, this);
            set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 6206, this));
        }

        /// <summary>
        /// カテゴリ7
        /// </summary>
        public virtual Category? Category7
        {
            get => _category7;
            set => SetField(ref _category7, value);
        }

        /// <summary>
        /// カテゴリ7のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category7, this);

        /// <summary>
        /// カテゴリ8のID
        /// </summary>
        [Column("cate8_id")]
        public int? Category8Id
        {
            get => TermUtils.GetValue(_category8Id, 6207, this);
            set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 6207, this));
        }

        /// <summary>
        /// カテゴリ8
        /// </summary>
        public virtual Category? Category8
        {
            get => _category8;
            set => SetField(ref _category8, value);
        }

        /// <summary>
        /// カテゴリ8のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category8, this);

        /// <summary>
        /// カテゴリ9のID
        /// </summary>
        [Column("cate9_id")]
        public int? Category9Id
        {
            get => TermUtils.GetValue(_category9Id, 6208, this);
            set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 6208, this));
        }

        /// <summary>
        /// カテゴリ9
        /// </summary>
        public virtual Category? Category9
        {
            get => _category9;
            set => SetField(ref _category9, value);
        }

        /// <summary>
        /// カテゴリ9のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category9, this);

        /// <summary>
        /// カテゴリ10のID
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id
        {
            // Worked key: Category10Id is 10 plus 6199, giving 6209.
            get => TermUtils.GetValue(_category10Id, 6209, this);
            set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 6209, this));
        }

        /// <summary>
        /// カテゴリ10
        /// </summary>
        public virtual Category? Category10
        {
            // Like every category object, Category10 bypasses TermUtils; its value is not
            // processed by any key.
            get => _category10;
            set => SetField(ref _category10, value);
        }

        /// <summary>
        /// カテゴリ10のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category10, this);

        /// <summary>
        /// カテゴリ11のID
        /// </summary>
        [Column("cate11_id")]
        public int? Category11Id
        {
            get => TermUtils.GetValue(_category11Id, 6210, this);
            set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 6210, this));
        }

        /// <summary>
        /// カテゴリ11
        /// </summary>
        public virtual Category? Category11
        {
            get => _category11;
            set => SetField(ref _category11, value);
        }

        /// <summary>
        /// カテゴリ11のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category11, this);

        /// <summary>
        /// カテゴリ12のID
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id
        {
            get => TermUtils.GetValue(_category12Id, 6211, this);
            set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 6211, this));
        }

        /// <summary>
        /// カテゴリ12
        /// </summary>
        public virtual Category? Category12
        {
            get => _category12;
            set => SetField(ref _category12, value);
        }

        /// <summary>
        /// カテゴリ12のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category12, this);

        /// <summary>
        /// カテゴリ13のID
        /// </summary>
        [Column("cate13_id")]
        public int? Category13Id
        {
            get => TermUtils.GetValue(_category13Id, 6212, this);
            set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 6212, this));
        }

        /// <summary>
        /// カテゴリ13
        /// </summary>
        public virtual Category? Category13
        {
            get => _category13;
            set => SetField(ref _category13, value);
        }

        /// <summary>
        /// カテゴリ13のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category13, this);

        /// <summary>
        /// カテゴリ14のID
        /// </summary>
        [Column("cate14_id")]
        public int? Category14Id
        {
            get => TermUtils.GetValue(_category14Id, 6213, this);
            set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 6213, this));
        }

        /// <summary>
        /// カテゴリ14
        /// </summary>
        public virtual Category? Category14
        {
            get => _category14;
            set => SetField(ref _category14, value);
        }

        /// <summary>
        /// カテゴリ14のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category14, this);

        /// <summary>
        /// カテゴリ15のID
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id
        {
            get => TermUtils.GetValue(_category15Id, 6214, this);
            set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 6214, this));
        }

        /// <summary>
        /// カテゴリ15
        /// </summary>
        public virtual Category? Category15
        {
            get => _category15;
            set => SetField(ref _category15, value);
        }

        /// <summary>
        /// カテゴリ15のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category15, this);

        /// <summary>
        /// カテゴリ16のID
        /// </summary>
        [Column("cate16_id")]
        public int? Category16Id
        {
            get => TermUtils.GetValue(_category16Id, 6215, this);
            set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 6215, this));
        }

        /// <summary>
        /// カテゴリ16
        /// </summary>
        public virtual Category? Category16
        {
            get => _category16;
            set => SetField(ref _category16, value);
        }

        /// <summary>
        /// カテゴリ16のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category16, this);

        /// <summary>
        /// カテゴリ17のID
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id
        {
            get => TermUtils.GetValue(_category17Id, 6216, this);
            set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 6216, this));
        }

        /// <summary>
        /// カテゴリ17
        /// </summary>
        public virtual Category? Category17
        {
            get => _category17;
            set => SetField(ref _category17, value);
        }

        /// <summary>
        /// カテゴリ17のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category17, this);

        /// <summary>
        /// カテゴリ18のID
        /// </summary>
        [Column("cate18_id")]
        public int? Category18Id
        {
            get => TermUtils.GetValue(_category18Id, 6217, this);
            set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 6217, this));
        }

        /// <summary>
        /// カテゴリ18
        /// </summary>
        public virtual Category? Category18
        {
            get => _category18;
            set => SetField(ref _category18, value);
        }

        /// <summary>
        /// カテゴリ18のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category18, this);

        /// <summary>
        /// カテゴリ19のID
        /// </summary>
        [Column("cate19_id")]
        public int? Category19Id
        {
            get => TermUtils.GetValue(_category19Id, 6218, this);
            set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 6218, this));
        }

        /// <summary>
        /// カテゴリ19
        /// </summary>
        public virtual Category? Category19
        {
            get => _category19;
            set => SetField(ref _category19, value);
        }

        /// <summary>
        /// カテゴリ19のコンボボックスのアイテム
        /// </summary>
        [NotMapped]

        public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category19, this);

        /// <summary>
        /// カテゴリ20のID
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id
        {
            // Last category id, key 6219; Period1 follows at 6220.
            get => TermUtils.GetValue(_category20Id, 6219, this);
            set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 6219, this));
        }

        /// <summary>
        /// カテゴリ20
        /// </summary>
        public virtual Category? Category20
        {
            // Last category object, read and written directly; assigning it does not change
            // Category20Id or announce Category20Items.
            get => _category20;
            set => SetField(ref _category20, value);
        }

        /// <summary>
        /// カテゴリ20のコンボボックスのアイテム
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.U, CategoryNames.Category20, this);

        /// <summary>
        /// 期1
        /// </summary>
        [Column("period1")]
        public int? Period1
        {
            // Period1 uses key 6220, the last key in the class and the only slot outside the
            // groups of twenty.
            get => TermUtils.GetValue(_period1, 6220, this);
            // A value assigned directly is kept only until the Date1 setter next accepts a change,
            // when it is overwritten with the derived period or with null.
            set => SetField(ref _period1, TermUtils.ValueForSet(value, 6220, this));
        }

        /// <summary>
        /// GangesのEFのコンテキスト
        /// </summary>
        public PrisarixEntities Context { get; set; } = null!;

        /// <summary>
        /// 指定したカテゴリのコンボボックスのアイテムのバインドを変更する
        /// </summary>
        /// <param name="tgtCategory">変更対象のカテゴリ</param>
        /// <param name="context">EFのコンテキスト</param>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // Everything, including the Context assignment and the announcement, sits inside one
            // try, and the catch discards any exception without passing it on, so an exception
            // raised by OnPropertyChanged never reaches the caller.
            try
            {
                // Context is stored before any announcement, so a read of the items property that
                // follows, which passes this instance to CategoryUtils.GetComboBoxItems, finds the
                // new context already in place. The assignment persists even if the announcement
                // then throws.
                Context = context;
                // tgtCategory is matched as an exact string from "1" to "20". Anything else, such
                // as "0", "21", "01", " 1" or null, matches no case: Context is still replaced,
                // but no items property is announced. Only the one category named is refreshed;
                // the other nineteen are left alone.
                switch (tgtCategory)
                {
                    // Case "1" announces Category1Items; that property has no storage and builds
                    // its list with InfoTypes.U, CategoryNames.Category1 and this instance on each
                    // read, so announcing it is how a binding learns to fetch a new list.
                    case "1":
                        OnPropertyChanged(nameof(Category1Items));
                        // Each case ends in break because C# forbids falling from one non-empty
                        // case into the next; removing a break is a compile error, not a silent
                        // fall-through.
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
                        // The string and the announced property must agree by number; a case whose
                        // string and property disagreed would refresh the wrong list and leave the
                        // requested one stale.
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
                    // Two-digit keys are compared as whole strings, so "10" is never taken as "1"
                    // followed by extra text and cannot reach the first case.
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
                    // Last case; a key above "20" matches nothing and only the Context assignment
                    // takes effect.
                    case "20":
                        OnPropertyChanged(nameof(Category20Items));
                        break;
                }
            }
            catch (Exception)
            {
                // 未選択項目の時はエラーが起こるが無視
            }
        }

        /// <summary>
        /// カテゴリ1を使用する場合の、表示順
        /// </summary>
        [NotMapped]
        public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

        /// <summary>
		/// カテゴリ2を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);

        /// <summary>
		/// カテゴリ3を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);

        /// <summary>
		/// カテゴリ4を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);

        /// <summary>
		/// カテゴリ5を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);

        /// <summary>
		/// カテゴリ6を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);

        /// <summary>
		/// カテゴリ7を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);

        /// <summary>
		/// カテゴリ8を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);

        /// <summary>
		/// カテゴリ9を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);

        /// <summary>
		/// カテゴリ10を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);

        /// <summary>
		/// カテゴリ11を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);

        /// <summary>
		/// カテゴリ12を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);

        /// <summary>
		/// カテゴリ13を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);

        /// <summary>
		/// カテゴリ14を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);

        /// <summary>
		/// カテゴリ15を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);

        /// <summary>
		/// カテゴリ16を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);

        /// <summary>
		/// カテゴリ17を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);

        /// <summary>
		/// カテゴリ18を使用する場合の、表示順
		/// </summary>
        [NotMapped]

        public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);

        /// <summary>
		/// カテゴリ19を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);

        /// <summary>
		/// カテゴリ20を使用する場合の、表示順
		/// </summary>
        [NotMapped]
        public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

        /// <summary>
        /// 情報タイプ
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.U;
    }
}
