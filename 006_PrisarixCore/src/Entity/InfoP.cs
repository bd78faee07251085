/*
 * Defines a record of the P kind that keeps its data in numbered generic slots. It has one hundred
 * text slots and twenty slots each for decimals, integers, booleans, dates, times and category
 * ids, plus one period slot, and each is tied to a snake-case column by attribute. Every mapped
 * slot reads through TermUtils.GetValue and writes through TermUtils.ValueForSet, passing a fixed
 * number that rises by one per slot from 4500 to 4720 together with this instance; SetField then
 * stores the result. Text setters also raise change notices for their computed short-text twins,
 * and the Date1 setter derives Period1 and copies the date into Base. Each category slot pairs an
 * id column with a navigation property and two unmapped views obtained from CategoryUtils, a
 * combo-box list and an order. ChangeItemSourceBinding stores a context and then raises the notice
 * for one chosen list so that bound controls fetch it again.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.Json;
using Prisarix.Core.Cate;
using Prisarix.Core.Utils;
using Prisarix.Core.Interface;
using System.ComponentModel.DataAnnotations.Schema;


namespace Prisarix.Core.Entity
{
    /// <summary>
    /// SetField and OnPropertyChanged are called unqualified but are not declared in this class
    /// body, so they come through the InfoBase chain, which therefore decides how every setter
    /// below stores values and raises notices. Base and CreatedAt, used by the Date1 setter, come
    /// from the same place.
    /// </summary>
    public class InfoP: InfoBase, InfoInterface, ISystemProperty
    {
        #region FIELD

        /// <summary>
        /// Backing store for the unmapped Check flag. Unlike _check1 to _check20, its value never
        /// passes through TermUtils on either read or write.
        /// </summary>
        private bool _check;
        /// <summary>
        /// Backing stores for the one hundred text slots. Each holds the value as
        /// TermUtils.ValueForSet returned it, and reads go through TermUtils.GetValue, so the field
        /// and what the property returns are not guaranteed to be the same string.
        /// </summary>
        private String? _text1;
        private String? _text2;
        private String? _text3;
        private String? _text4;
        private String? _text5;
        private String? _text6;
        private String? _text7;
        private String? _text8;
        private String? _text9;
        /// <summary>
        /// Fields _text1 to _text100 line up one-to-one with Text1 to Text100; the property for
        /// _textN always passes 4499 + N to TermUtils, so _text10 is handled under 4509.
        /// </summary>
        private String? _text10;
        private String? _text11;
        private String? _text12;
        private String? _text13;
        private String? _text14;
        private String? _text15;
        private String? _text16;
        private String? _text17;
        private String? _text18;
        private String? _text19;
        private String? _text20;
        private String? _text21;
        private String? _text22;
        private String? _text23;
        private String? _text24;
        private String? _text25;
        private String? _text26;
        private String? _text27;
        private String? _text28;
        private String? _text29;
        private String? _text30;
        private String? _text31;
        private String? _text32;
        private String? _text33;
        private String? _text34;
        private String? _text35;
        private String? _text36;
        private String? _text37;
        private String? _text38;
        private String? _text39;
        private String? _text40;
        private String? _text41;
        private String? _text42;
        private String? _text43;
        private String? _text44;
        private String? _text45;
        private String? _text46;
        private String? _text47;
        private String? _text48;
        private String? _text49;
        /// <summary>
        /// _text50 is read and written only through Text50, which uses 4549, the midpoint of the
        /// text range 4500 to 4599.
        /// </summary>
        private String? _text50;
        private String? _text51;
        private String? _text52;
        private String? _text53;
        private String? _text54;
        private String? _text55;
        private String? _text56;
        private String? _text57;
        private String? _text58;
        private String? _text59;
        private String? _text60;
        private String? _text61;
        private String? _text62;
        private String? _text63;
        private String? _text64;
        private String? _text65;
        private String? _text66;
        private String? _text67;
        private String? _text68;
        private String? _text69;
        private String? _text70;
        private String? _text71;
        private String? _text72;
        private String? _text73;
        private String? _text74;
        private String? _text75;
        private String? _text76;
        private String? _text77;
        private String? _text78;
        private String? _text79;
        private String? _text80;
        private String? _text81;
        private String? _text82;
        private String? _text83;
        private String? _text84;
        private String? _text85;
        private String? _text86;
        private String? _text87;
        private String? _text88;
        private String? _text89;
        private String? _text90;
        private String? _text91;
        private String? _text92;
        private String? _text93;
        private String? _text94;
        private String? _text95;
        private String? _text96;
        private String? _text97;
        private String? _text98;
        private String? _text99;
        /// <summary>
        /// Last text field; Text100 uses 4599, the final number of the text block, and the decimal
        /// block starts at 4600 just after it.
        /// </summary>
        private String? _text100;
        /// <summary>
        /// Backing stores for the twenty nullable decimal slots. A null here means no value was
        /// stored, and the getter still hands that null to TermUtils.GetValue rather than returning
        /// it directly.
        /// </summary>
        private Decimal? _num1;
        private Decimal? _num2;
        private Decimal? _num3;
        private Decimal? _num4;
        private Decimal? _num5;
        private Decimal? _num6;
        private Decimal? _num7;
        private Decimal? _num8;
        private Decimal? _num9;
        private Decimal? _num10;
        private Decimal? _num11;
        private Decimal? _num12;
        private Decimal? _num13;
        private Decimal? _num14;
        private Decimal? _num15;
        private Decimal? _num16;
        private Decimal? _num17;
        private Decimal? _num18;
        private Decimal? _num19;
        private Decimal? _num20;
        /// <summary>
        /// Backing stores for the twenty nullable integer slots, handled under 4620 to 4639, the
        /// numbers directly after the decimal block.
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
        /// Backing stores for the twenty mapped boolean slots. Being non-nullable they start as
        /// false, so a new record reads as unchecked before anything is assigned, subject to what
        /// TermUtils.GetValue returns.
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
        /// Backing stores for the twenty date slots. Only _date1 has follow-up effects when set,
        /// namely Period1 and Base.Date; the other nineteen are stored and nothing else.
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
        /// Backing stores for the twenty nullable time-of-day or duration slots, handled under 4680
        /// to 4699.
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
        /// Each category slot keeps two separate fields, the id and the Category object. The
        /// setters here never copy one into the other, so after assigning only the id the object
        /// field keeps whatever it held before.
        /// </summary>
        private int? _category1Id;
        /// <summary>
        /// Navigation object for slot 1. Its property writes it without TermUtils, unlike the id
        /// beside it.
        /// </summary>
        private Category? _category1;
        private int? _category2Id;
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
        /// <summary>
        /// Last category pair; Category20Id uses 4719, and Period1 takes the next number, 4720.
        /// </summary>
        private int? _category20Id;
        private Category? _category20;
        /// <summary>
        /// Holds the period for Date1. The Date1 setter rewrites it through the Period1 property
        /// whenever SetField reports a stored change, and it can also be set directly in between.
        /// </summary>
        private int? _period1;

        #endregion


        #region PROPERTY

        /// <summary>
        /// Unmapped, so it is not persisted and never loaded. It is an in-memory flag that still
        /// raises its change notice through SetField, which makes it usable as a bindable selection
        /// mark.
        /// </summary>
        [NotMapped]
        public bool Check
        {
            get => _check;
            set => SetField(ref _check, value);
        }

        /// <summary>
        /// Key column. It is a plain auto-property, so assigning it raises no change notice and
        /// bypasses TermUtils entirely.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]

        public int Id { get; set; }

        /// <summary>
        /// Every TextN property maps to the column "textN" and follows one pattern: read through
        /// GetValue, write through ValueForSet, then raise a notice for TextShortN when SetField
        /// returns true.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text1")]

        public String? Text1
        {
            // The getter returns TermUtils.GetValue applied to the stored field, 4500 and this,
            // not the raw field. The setter uses the same 4500, so reads and writes of Text1 are
            // always handled under one number.
            get => TermUtils.GetValue<String?>(_text1, 4500, this);
            set
            {
                // The incoming value is transformed by ValueForSet before SetField sees it. The
                // TextShort1 notice is raised only when SetField returns true, so an assignment
                // that SetField treats as no change produces no extra notice.
                if (SetField(ref _text1, TermUtils.ValueForSet<String?>(value, 4500, this)))
                {
                    // TextShort1 has no field and no setter of its own, so this notice is the only
                    // signal that it must be re-read. Without it, a bound view keeps the short
                    // text computed from the old value.
                    OnPropertyChanged("TextShort1");
                }
            }
        }

        /// <summary>
        /// Column "text2"; the number for TextN is 4499 + N, so Text2 uses 4501.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text2")]

        public String? Text2
        {
            // Reads through GetValue with 4501, the same number the setter below passes to
            // ValueForSet.
            get => TermUtils.GetValue<String?>(_text2, 4501, this);
            set
            {
                if (SetField(ref _text2, TermUtils.ValueForSet<String?>(value, 4501, this)))
                {
                    // The notice names TextShort2, matching the slot number, so only the short
                    // view of this slot is refreshed.
                    OnPropertyChanged("TextShort2");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text3")]

        public String? Text3
        {
            get => TermUtils.GetValue<String?>(_text3, 4502, this);
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet<String?>(value, 4502, this)))
                {
                    OnPropertyChanged("TextShort3");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text4")]

        public String? Text4
        {
            get => TermUtils.GetValue<String?>(_text4, 4503, this);
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet<String?>(value, 4503, this)))
                {
                    OnPropertyChanged("TextShort4");
                }
            }
        }

        /// <summary>
        /// Column "text5"; 4499 + 5 gives 4504, which both accessors below use.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text5")]

        public String? Text5
        {
            get => TermUtils.GetValue<String?>(_text5, 4504, this);
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet<String?>(value, 4504, this)))
                {
                    // The notice is raised after the store, so a handler that reads TextShort5
                    // already sees the new Text5.
                    OnPropertyChanged("TextShort5");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text6")]

        public String? Text6
        {
            get => TermUtils.GetValue<String?>(_text6, 4505, this);
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet<String?>(value, 4505, this)))
                {
                    OnPropertyChanged("TextShort6");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text7")]

        public String? Text7
        {
            get => TermUtils.GetValue<String?>(_text7, 4506, this);
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet<String?>(value, 4506, this)))
                {
                    OnPropertyChanged("TextShort7");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text8")]

        public String? Text8
        {
            get => TermUtils.GetValue<String?>(_text8, 4507, this);
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet<String?>(value, 4507, this)))
                {
                    OnPropertyChanged("TextShort8");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text9")]

        public String? Text9
        {
            get => TermUtils.GetValue<String?>(_text9, 4508, this);
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet<String?>(value, 4508, this)))
                {
                    OnPropertyChanged("TextShort9");
                }
            }
        }

        /// <summary>
        /// Column "text10"; 4499 + 10 gives 4509.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text10")]

        public String? Text10
        {
            get => TermUtils.GetValue<String?>(_text10, 4509, this);
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet<String?>(value, 4509, this)))
                {
                    // Each text setter refreshes only its own short view; changing Text10 leaves
                    // TextShort1 to TextShort9 untouched.
                    OnPropertyChanged("TextShort10");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text11")]

        public String? Text11
        {
            get => TermUtils.GetValue<String?>(_text11, 4510, this);
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet<String?>(value, 4510, this)))
                {
                    OnPropertyChanged("TextShort11");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text12")]

        public String? Text12
        {
            get => TermUtils.GetValue<String?>(_text12, 4511, this);
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet<String?>(value, 4511, this)))
                {
                    OnPropertyChanged("TextShort12");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text13")]

        public String? Text13
        {
            get => TermUtils.GetValue<String?>(_text13, 4512, this);
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet<String?>(value, 4512, this)))
                {
                    OnPropertyChanged("TextShort13");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text14")]

        public String? Text14
        {
            get => TermUtils.GetValue<String?>(_text14, 4513, this);
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet<String?>(value, 4513, this)))
                {
                    OnPropertyChanged("TextShort14");
                }
            }
        }

        /// <summary>
        /// Column "text15"; Text15 uses 4514.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text15")]

        public String? Text15
        {
            get => TermUtils.GetValue<String?>(_text15, 4514, this);
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet<String?>(value, 4514, this)))
                {
                    OnPropertyChanged("TextShort15");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text16")]

        public String? Text16
        {
            get => TermUtils.GetValue<String?>(_text16, 4515, this);
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet<String?>(value, 4515, this)))
                {
                    OnPropertyChanged("TextShort16");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text17")]

        public String? Text17
        {
            get => TermUtils.GetValue<String?>(_text17, 4516, this);
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet<String?>(value, 4516, this)))
                {
                    OnPropertyChanged("TextShort17");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text18")]

        public String? Text18
        {
            get => TermUtils.GetValue<String?>(_text18, 4517, this);
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet<String?>(value, 4517, this)))
                {
                    OnPropertyChanged("TextShort18");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text19")]

        public String? Text19
        {
            get => TermUtils.GetValue<String?>(_text19, 4518, this);
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet<String?>(value, 4518, this)))
                {
                    OnPropertyChanged("TextShort19");
                }
            }
        }

        /// <summary>
        /// Column "text20"; Text20 uses 4519.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text20")]

        public String? Text20
        {
            get => TermUtils.GetValue<String?>(_text20, 4519, this);
            set
            {
                // SetField compares against the stored _text20, which holds the ValueForSet
                // output, not against the GetValue result a reader sees.
                if (SetField(ref _text20, TermUtils.ValueForSet<String?>(value, 4519, this)))
                {
                    OnPropertyChanged("TextShort20");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text21")]

        public String? Text21
        {
            get => TermUtils.GetValue<String?>(_text21, 4520, this);
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet<String?>(value, 4520, this)))
                {
                    OnPropertyChanged("TextShort21");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text22")]

        public String? Text22
        {
            get => TermUtils.GetValue<String?>(_text22, 4521, this);
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet<String?>(value, 4521, this)))
                {
                    OnPropertyChanged("TextShort22");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text23")]

        public String? Text23
        {
            get => TermUtils.GetValue<String?>(_text23, 4522, this);
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet<String?>(value, 4522, this)))
                {
                    OnPropertyChanged("TextShort23");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text24")]

        public String? Text24
        {
            get => TermUtils.GetValue<String?>(_text24, 4523, this);
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet<String?>(value, 4523, this)))
                {
                    OnPropertyChanged("TextShort24");
                }
            }
        }

        /// <summary>
        /// Column "text25"; Text25 uses 4524.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text25")]

        public String? Text25
        {
            get => TermUtils.GetValue<String?>(_text25, 4524, this);
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet<String?>(value, 4524, this)))
                {
                    OnPropertyChanged("TextShort25");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text26")]

        public String? Text26
        {
            get => TermUtils.GetValue<String?>(_text26, 4525, this);
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet<String?>(value, 4525, this)))
                {
                    OnPropertyChanged("TextShort26");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text27")]

        public String? Text27
        {
            get => TermUtils.GetValue<String?>(_text27, 4526, this);
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet<String?>(value, 4526, this)))
                {
                    OnPropertyChanged("TextShort27");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text28")]

        public String? Text28
        {
            get => TermUtils.GetValue<String?>(_text28, 4527, this);
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet<String?>(value, 4527, this)))
                {
                    OnPropertyChanged("TextShort28");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text29")]

        public String? Text29
        {
            get => TermUtils.GetValue<String?>(_text29, 4528, this);
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet<String?>(value, 4528, this)))
                {
                    OnPropertyChanged("TextShort29");
                }
            }
        }

        /// <summary>
        /// Column "text30"; Text30 uses 4529.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text30")]

        public String? Text30
        {
            get => TermUtils.GetValue<String?>(_text30, 4529, this);
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet<String?>(value, 4529, this)))
                {
                    OnPropertyChanged("TextShort30");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text31")]

        public String? Text31
        {
            get => TermUtils.GetValue<String?>(_text31, 4530, this);
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet<String?>(value, 4530, this)))
                {
                    OnPropertyChanged("TextShort31");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text32")]

        public String? Text32
        {
            get => TermUtils.GetValue<String?>(_text32, 4531, this);
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet<String?>(value, 4531, this)))
                {
                    OnPropertyChanged("TextShort32");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text33")]

        public String? Text33
        {
            get => TermUtils.GetValue<String?>(_text33, 4532, this);
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet<String?>(value, 4532, this)))
                {
                    OnPropertyChanged("TextShort33");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text34")]

        public String? Text34
        {
            get => TermUtils.GetValue<String?>(_text34, 4533, this);
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet<String?>(value, 4533, this)))
                {
                    OnPropertyChanged("TextShort34");
                }
            }
        }

        /// <summary>
        /// Column "text35"; 4499 + 35 gives 4534.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text35")]

        public String? Text35
        {
            get => TermUtils.GetValue<String?>(_text35, 4534, this);
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet<String?>(value, 4534, this)))
                {
                    OnPropertyChanged("TextShort35");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text36")]

        public String? Text36
        {
            get => TermUtils.GetValue<String?>(_text36, 4535, this);
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet<String?>(value, 4535, this)))
                {
                    OnPropertyChanged("TextShort36");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text37")]

        public String? Text37
        {
            get => TermUtils.GetValue<String?>(_text37, 4536, this);
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet<String?>(value, 4536, this)))
                {
                    OnPropertyChanged("TextShort37");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text38")]

        public String? Text38
        {
            get => TermUtils.GetValue<String?>(_text38, 4537, this);
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet<String?>(value, 4537, this)))
                {
                    OnPropertyChanged("TextShort38");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text39")]

        public String? Text39
        {
            get => TermUtils.GetValue<String?>(_text39, 4538, this);
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet<String?>(value, 4538, this)))
                {
                    OnPropertyChanged("TextShort39");
                }
            }
        }

        /// <summary>
        /// Column "text40"; Text40 uses 4539.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text40")]

        public String? Text40
        {
            get => TermUtils.GetValue<String?>(_text40, 4539, this);
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet<String?>(value, 4539, this)))
                {
                    OnPropertyChanged("TextShort40");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text41")]

        public String? Text41
        {
            get => TermUtils.GetValue<String?>(_text41, 4540, this);
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet<String?>(value, 4540, this)))
                {
                    OnPropertyChanged("TextShort41");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text42")]

        public String? Text42
        {
            get => TermUtils.GetValue<String?>(_text42, 4541, this);
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet<String?>(value, 4541, this)))
                {
                    OnPropertyChanged("TextShort42");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text43")]

        public String? Text43
        {
            get => TermUtils.GetValue<String?>(_text43, 4542, this);
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet<String?>(value, 4542, this)))
                {
                    OnPropertyChanged("TextShort43");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text44")]

        public String? Text44
        {
            get => TermUtils.GetValue<String?>(_text44, 4543, this);
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet<String?>(value, 4543, this)))
                {
                    OnPropertyChanged("TextShort44");
                }
            }
        }

        /// <summary>
        /// Column "text45"; Text45 uses 4544.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text45")]

        public String? Text45
        {
            get => TermUtils.GetValue<String?>(_text45, 4544, this);
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet<String?>(value, 4544, this)))
                {
                    OnPropertyChanged("TextShort45");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text46")]

        public String? Text46
        {
            get => TermUtils.GetValue<String?>(_text46, 4545, this);
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet<String?>(value, 4545, this)))
                {
                    OnPropertyChanged("TextShort46");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text47")]

        public String? Text47
        {
            get => TermUtils.GetValue<String?>(_text47, 4546, this);
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet<String?>(value, 4546, this)))
                {
                    OnPropertyChanged("TextShort47");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text48")]

        public String? Text48
        {
            get => TermUtils.GetValue<String?>(_text48, 4547, this);
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet<String?>(value, 4547, this)))
                {
                    OnPropertyChanged("TextShort48");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text49")]

        public String? Text49
        {
            get => TermUtils.GetValue<String?>(_text49, 4548, this);
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet<String?>(value, 4548, this)))
                {
                    OnPropertyChanged("TextShort49");
                }
            }
        }

        /// <summary>
        /// Column "text50"; Text50 uses 4549, the midpoint of the text block.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text50")]

        public String? Text50
        {
            get => TermUtils.GetValue<String?>(_text50, 4549, this);
            set
            {
                // The same three steps as Text1: transform with ValueForSet, store with SetField,
                // then raise TextShort50 only on a true result.
                if (SetField(ref _text50, TermUtils.ValueForSet<String?>(value, 4549, this)))
                {
                    OnPropertyChanged("TextShort50");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text51")]

        public String? Text51
        {
            get => TermUtils.GetValue<String?>(_text51, 4550, this);
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet<String?>(value, 4550, this)))
                {
                    OnPropertyChanged("TextShort51");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text52")]

        public String? Text52
        {
            get => TermUtils.GetValue<String?>(_text52, 4551, this);
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet<String?>(value, 4551, this)))
                {
                    OnPropertyChanged("TextShort52");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text53")]

        public String? Text53
        {
            get => TermUtils.GetValue<String?>(_text53, 4552, this);
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet<String?>(value, 4552, this)))
                {
                    OnPropertyChanged("TextShort53");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text54")]

        public String? Text54
        {
            get => TermUtils.GetValue<String?>(_text54, 4553, this);
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet<String?>(value, 4553, this)))
                {
                    OnPropertyChanged("TextShort54");
                }
            }
        }

        /// <summary>
        /// Column "text55"; 4499 + 55 gives 4554.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text55")]

        public String? Text55
        {
            get => TermUtils.GetValue<String?>(_text55, 4554, this);
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet<String?>(value, 4554, this)))
                {
                    OnPropertyChanged("TextShort55");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text56")]

        public String? Text56
        {
            get => TermUtils.GetValue<String?>(_text56, 4555, this);
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet<String?>(value, 4555, this)))
                {
                    OnPropertyChanged("TextShort56");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text57")]

        public String? Text57
        {
            get => TermUtils.GetValue<String?>(_text57, 4556, this);
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet<String?>(value, 4556, this)))
                {
                    OnPropertyChanged("TextShort57");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text58")]

        public String? Text58
        {
            get => TermUtils.GetValue<String?>(_text58, 4557, this);
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet<String?>(value, 4557, this)))
                {
                    OnPropertyChanged("TextShort58");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text59")]

        public String? Text59
        {
            get => TermUtils.GetValue<String?>(_text59, 4558, this);
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet<String?>(value, 4558, this)))
                {
                    OnPropertyChanged("TextShort59");
                }
            }
        }

        /// <summary>
        /// Column "text60"; Text60 uses 4559.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text60")]

        public String? Text60
        {
            get => TermUtils.GetValue<String?>(_text60, 4559, this);
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet<String?>(value, 4559, this)))
                {
                    OnPropertyChanged("TextShort60");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text61")]

        public String? Text61
        {
            get => TermUtils.GetValue<String?>(_text61, 4560, this);
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet<String?>(value, 4560, this)))
                {
                    OnPropertyChanged("TextShort61");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text62")]

        public String? Text62
        {
            get => TermUtils.GetValue<String?>(_text62, 4561, this);
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet<String?>(value, 4561, this)))
                {
                    OnPropertyChanged("TextShort62");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text63")]

        public String? Text63
        {
            get => TermUtils.GetValue<String?>(_text63, 4562, this);
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet<String?>(value, 4562, this)))
                {
                    OnPropertyChanged("TextShort63");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text64")]

        public String? Text64
        {
            get => TermUtils.GetValue<String?>(_text64, 4563, this);
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet<String?>(value, 4563, this)))
                {
                    OnPropertyChanged("TextShort64");
                }
            }
        }

        /// <summary>
        /// Column "text65"; Text65 uses 4564.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text65")]

        public String? Text65
        {
            get => TermUtils.GetValue<String?>(_text65, 4564, this);
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet<String?>(value, 4564, this)))
                {
                    OnPropertyChanged("TextShort65");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text66")]

        public String? Text66
        {
            get => TermUtils.GetValue<String?>(_text66, 4565, this);
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet<String?>(value, 4565, this)))
                {
                    OnPropertyChanged("TextShort66");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text67")]

        public String? Text67
        {
            get => TermUtils.GetValue<String?>(_text67, 4566, this);
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet<String?>(value, 4566, this)))
                {
                    OnPropertyChanged("TextShort67");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text68")]

        public String? Text68
        {
            get => TermUtils.GetValue<String?>(_text68, 4567, this);
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet<String?>(value, 4567, this)))
                {
                    OnPropertyChanged("TextShort68");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text69")]

        public String? Text69
        {
            get => TermUtils.GetValue<String?>(_text69, 4568, this);
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet<String?>(value, 4568, this)))
                {
                    OnPropertyChanged("TextShort69");
                }
            }
        }

        /// <summary>
        /// Column "text70"; Text70 uses 4569.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text70")]

        public String? Text70
        {
            get => TermUtils.GetValue<String?>(_text70, 4569, this);
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet<String?>(value, 4569, this)))
                {
                    OnPropertyChanged("TextShort70");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text71")]

        public String? Text71
        {
            get => TermUtils.GetValue<String?>(_text71, 4570, this);
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet<String?>(value, 4570, this)))
                {
                    OnPropertyChanged("TextShort71");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text72")]

        public String? Text72
        {
            get => TermUtils.GetValue<String?>(_text72, 4571, this);
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet<String?>(value, 4571, this)))
                {
                    OnPropertyChanged("TextShort72");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text73")]

        public String? Text73
        {
            get => TermUtils.GetValue<String?>(_text73, 4572, this);
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet<String?>(value, 4572, this)))
                {
                    OnPropertyChanged("TextShort73");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text74")]

        public String? Text74
        {
            get => TermUtils.GetValue<String?>(_text74, 4573, this);
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet<String?>(value, 4573, this)))
                {
                    OnPropertyChanged("TextShort74");
                }
            }
        }

        /// <summary>
        /// Column "text75"; Text75 uses 4574.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text75")]

        public String? Text75
        {
            get => TermUtils.GetValue<String?>(_text75, 4574, this);
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet<String?>(value, 4574, this)))
                {
                    OnPropertyChanged("TextShort75");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text76")]

        public String? Text76
        {
            get => TermUtils.GetValue<String?>(_text76, 4575, this);
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet<String?>(value, 4575, this)))
                {
                    OnPropertyChanged("TextShort76");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text77")]

        public String? Text77
        {
            get => TermUtils.GetValue<String?>(_text77, 4576, this);
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet<String?>(value, 4576, this)))
                {
                    OnPropertyChanged("TextShort77");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text78")]

        public String? Text78
        {
            get => TermUtils.GetValue<String?>(_text78, 4577, this);
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet<String?>(value, 4577, this)))
                {
                    OnPropertyChanged("TextShort78");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text79")]

        public String? Text79
        {
            get => TermUtils.GetValue<String?>(_text79, 4578, this);
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet<String?>(value, 4578, this)))
                {
                    OnPropertyChanged("TextShort79");
                }
            }
        }

        /// <summary>
        /// Column "text80"; Text80 uses 4579.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text80")]

        public String? Text80
        {
            get => TermUtils.GetValue<String?>(_text80, 4579, this);
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet<String?>(value, 4579, this)))
                {
                    OnPropertyChanged("TextShort80");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text81")]

        public String? Text81
        {
            get => TermUtils.GetValue<String?>(_text81, 4580, this);
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet<String?>(value, 4580, this)))
                {
                    OnPropertyChanged("TextShort81");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text82")]

        public String? Text82
        {
            get => TermUtils.GetValue<String?>(_text82, 4581, this);
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet<String?>(value, 4581, this)))
                {
                    OnPropertyChanged("TextShort82");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text83")]

        public String? Text83
        {
            get => TermUtils.GetValue<String?>(_text83, 4582, this);
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet<String?>(value, 4582, this)))
                {
                    OnPropertyChanged("TextShort83");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text84")]

        public String? Text84
        {
            get => TermUtils.GetValue<String?>(_text84, 4583, this);
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet<String?>(value, 4583, this)))
                {
                    OnPropertyChanged("TextShort84");
                }
            }
        }

        /// <summary>
        /// Column "text85"; Text85 uses 4584.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text85")]

        public String? Text85
        {
            get => TermUtils.GetValue<String?>(_text85, 4584, this);
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet<String?>(value, 4584, this)))
                {
                    OnPropertyChanged("TextShort85");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text86")]

        public String? Text86
        {
            get => TermUtils.GetValue<String?>(_text86, 4585, this);
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet<String?>(value, 4585, this)))
                {
                    OnPropertyChanged("TextShort86");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text87")]

        public String? Text87
        {
            get => TermUtils.GetValue<String?>(_text87, 4586, this);
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet<String?>(value, 4586, this)))
                {
                    OnPropertyChanged("TextShort87");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text88")]

        public String? Text88
        {
            get => TermUtils.GetValue<String?>(_text88, 4587, this);
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet<String?>(value, 4587, this)))
                {
                    OnPropertyChanged("TextShort88");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text89")]

        public String? Text89
        {
            get => TermUtils.GetValue<String?>(_text89, 4588, this);
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet<String?>(value, 4588, this)))
                {
                    OnPropertyChanged("TextShort89");
                }
            }
        }

        /// <summary>
        /// Column "text90"; Text90 uses 4589.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text90")]

        public String? Text90
        {
            get => TermUtils.GetValue<String?>(_text90, 4589, this);
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet<String?>(value, 4589, this)))
                {
                    OnPropertyChanged("TextShort90");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text91")]

        public String? Text91
        {
            get => TermUtils.GetValue<String?>(_text91, 4590, this);
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet<String?>(value, 4590, this)))
                {
                    OnPropertyChanged("TextShort91");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text92")]

        public String? Text92
        {
            get => TermUtils.GetValue<String?>(_text92, 4591, this);
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet<String?>(value, 4591, this)))
                {
                    OnPropertyChanged("TextShort92");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text93")]

        public String? Text93
        {
            get => TermUtils.GetValue<String?>(_text93, 4592, this);
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet<String?>(value, 4592, this)))
                {
                    OnPropertyChanged("TextShort93");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text94")]

        public String? Text94
        {
            get => TermUtils.GetValue<String?>(_text94, 4593, this);
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet<String?>(value, 4593, this)))
                {
                    OnPropertyChanged("TextShort94");
                }
            }
        }

        /// <summary>
        /// Column "text95"; Text95 uses 4594.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text95")]

        public String? Text95
        {
            get => TermUtils.GetValue<String?>(_text95, 4594, this);
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet<String?>(value, 4594, this)))
                {
                    OnPropertyChanged("TextShort95");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text96")]

        public String? Text96
        {
            get => TermUtils.GetValue<String?>(_text96, 4595, this);
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet<String?>(value, 4595, this)))
                {
                    OnPropertyChanged("TextShort96");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text97")]

        public String? Text97
        {
            get => TermUtils.GetValue<String?>(_text97, 4596, this);
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet<String?>(value, 4596, this)))
                {
                    OnPropertyChanged("TextShort97");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text98")]

        public String? Text98
        {
            get => TermUtils.GetValue<String?>(_text98, 4597, this);
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet<String?>(value, 4597, this)))
                {
                    OnPropertyChanged("TextShort98");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("text99")]

        public String? Text99
        {
            get => TermUtils.GetValue<String?>(_text99, 4598, this);
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet<String?>(value, 4598, this)))
                {
                    OnPropertyChanged("TextShort99");
                }
            }
        }

        /// <summary>
        /// Last text slot, column "text100". It uses 4599, so the text block covers exactly 4500 to
        /// 4599, one hundred numbers for one hundred slots.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text100")]

        public String? Text100
        {
            // GetValue with 4599 closes the text range; Num1 begins at 4600.
            get => TermUtils.GetValue<String?>(_text100, 4599, this);
            set
            {
                if (SetField(ref _text100, TermUtils.ValueForSet<String?>(value, 4599, this)))
                {
                    // The notice names TextShort100, so the pairing of slot and short view holds
                    // up to the last slot.
                    OnPropertyChanged("TextShort100");
                }
            }
        }


        /// <summary>
        /// Unmapped and computed on every read. It takes Text1 through its getter, so after
        /// TermUtils.GetValue, and passes that to TermUtils.GetTextShort. The declared type is
        /// non-nullable string while Text1 is nullable, so GetTextShort decides what a null or
        /// empty Text1 yields here.
        /// </summary>
        [NotMapped]
        public string TextShort1 => TermUtils.GetTextShort(Text1);


        /// <summary>
        /// Depends on Text2 only; the Text2 setter raises the notice that makes bindings read it
        /// again.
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
        /// Like every TextShortN, it holds no state, so its value can never drift from Text10. It
        /// is only recomputed when something reads it.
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


        /// <summary>
        /// Reads Text20, so whatever GetValue does for 4519 is applied before shortening.
        /// </summary>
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
        /// Each read calls GetTextShort again; a view that reads it repeatedly repeats the work.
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


        /// <summary>
        /// Refreshed by the TextShort80 notice from the Text80 setter.
        /// </summary>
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
        /// Last short view, fed by Text100, whose setter raises "TextShort100".
        /// </summary>
        [NotMapped]
        public string TextShort100 => TermUtils.GetTextShort(Text100);

        /// <summary>
        /// Decimal slots map to "num1" to "num20" and use 4599 + N, so Num1 uses 4600 and Num20
        /// uses 4619.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num1")]

        public Decimal? Num1
        {
            // A null stored value is still passed to GetValue, so a caller receives whatever
            // GetValue returns for null under 4600.
            get => TermUtils.GetValue<Decimal?>(_num1, 4600, this);
            // The result of SetField is not used here because no computed property depends on a
            // decimal slot.
            set => SetField(ref _num1, TermUtils.ValueForSet<Decimal?>(value, 4600, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num2")]

        public Decimal? Num2
        {
            get => TermUtils.GetValue<Decimal?>(_num2, 4601, this);
            set => SetField(ref _num2, TermUtils.ValueForSet<Decimal?>(value, 4601, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num3")]

        public Decimal? Num3
        {
            get => TermUtils.GetValue<Decimal?>(_num3, 4602, this);
            set => SetField(ref _num3, TermUtils.ValueForSet<Decimal?>(value, 4602, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num4")]

        public Decimal? Num4
        {
            get => TermUtils.GetValue<Decimal?>(_num4, 4603, this);
            set => SetField(ref _num4, TermUtils.ValueForSet<Decimal?>(value, 4603, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num5")]

        public Decimal? Num5
        {
            get => TermUtils.GetValue<Decimal?>(_num5, 4604, this);
            set => SetField(ref _num5, TermUtils.ValueForSet<Decimal?>(value, 4604, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num6")]

        public Decimal? Num6
        {
            get => TermUtils.GetValue<Decimal?>(_num6, 4605, this);
            set => SetField(ref _num6, TermUtils.ValueForSet<Decimal?>(value, 4605, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num7")]

        public Decimal? Num7
        {
            get => TermUtils.GetValue<Decimal?>(_num7, 4606, this);
            set => SetField(ref _num7, TermUtils.ValueForSet<Decimal?>(value, 4606, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num8")]

        public Decimal? Num8
        {
            get => TermUtils.GetValue<Decimal?>(_num8, 4607, this);
            set => SetField(ref _num8, TermUtils.ValueForSet<Decimal?>(value, 4607, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num9")]

        public Decimal? Num9
        {
            get => TermUtils.GetValue<Decimal?>(_num9, 4608, this);
            set => SetField(ref _num9, TermUtils.ValueForSet<Decimal?>(value, 4608, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num10")]

        public Decimal? Num10
        {
            // Num10 uses 4599 + 10, which gives 4609.
            get => TermUtils.GetValue<Decimal?>(_num10, 4609, this);
            set => SetField(ref _num10, TermUtils.ValueForSet<Decimal?>(value, 4609, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num11")]

        public Decimal? Num11
        {
            get => TermUtils.GetValue<Decimal?>(_num11, 4610, this);
            set => SetField(ref _num11, TermUtils.ValueForSet<Decimal?>(value, 4610, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num12")]

        public Decimal? Num12
        {
            get => TermUtils.GetValue<Decimal?>(_num12, 4611, this);
            set => SetField(ref _num12, TermUtils.ValueForSet<Decimal?>(value, 4611, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num13")]

        public Decimal? Num13
        {
            get => TermUtils.GetValue<Decimal?>(_num13, 4612, this);
            set => SetField(ref _num13, TermUtils.ValueForSet<Decimal?>(value, 4612, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num14")]

        public Decimal? Num14
        {
            get => TermUtils.GetValue<Decimal?>(_num14, 4613, this);
            set => SetField(ref _num14, TermUtils.ValueForSet<Decimal?>(value, 4613, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num15")]

        public Decimal? Num15
        {
            get => TermUtils.GetValue<Decimal?>(_num15, 4614, this);
            set => SetField(ref _num15, TermUtils.ValueForSet<Decimal?>(value, 4614, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num16")]

        public Decimal? Num16
        {
            get => TermUtils.GetValue<Decimal?>(_num16, 4615, this);
            set => SetField(ref _num16, TermUtils.ValueForSet<Decimal?>(value, 4615, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num17")]

        public Decimal? Num17
        {
            get => TermUtils.GetValue<Decimal?>(_num17, 4616, this);
            set => SetField(ref _num17, TermUtils.ValueForSet<Decimal?>(value, 4616, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num18")]

        public Decimal? Num18
        {
            get => TermUtils.GetValue<Decimal?>(_num18, 4617, this);
            set => SetField(ref _num18, TermUtils.ValueForSet<Decimal?>(value, 4617, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num19")]

        public Decimal? Num19
        {
            get => TermUtils.GetValue<Decimal?>(_num19, 4618, this);
            set => SetField(ref _num19, TermUtils.ValueForSet<Decimal?>(value, 4618, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("num20")]

        public Decimal? Num20
        {
            // Num20 uses 4619, the last decimal number; Int1 follows at 4620.
            get => TermUtils.GetValue<Decimal?>(_num20, 4619, this);
            set => SetField(ref _num20, TermUtils.ValueForSet<Decimal?>(value, 4619, this));
        }

        /// <summary>
        /// Integer slots map to "int1" to "int20" and use 4619 + N, so Int1 uses 4620 and Int20
        /// uses 4639.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int1")]

        public int? Int1
        {
            // Reads pass through GetValue with 4620, like every mapped slot, rather than returning
            // _int1 as stored.
            get => TermUtils.GetValue<int?>(_int1, 4620, this);
            set => SetField(ref _int1, TermUtils.ValueForSet<int?>(value, 4620, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int2")]

        public int? Int2
        {
            get => TermUtils.GetValue<int?>(_int2, 4621, this);
            set => SetField(ref _int2, TermUtils.ValueForSet<int?>(value, 4621, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int3")]

        public int? Int3
        {
            get => TermUtils.GetValue<int?>(_int3, 4622, this);
            set => SetField(ref _int3, TermUtils.ValueForSet<int?>(value, 4622, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int4")]

        public int? Int4
        {
            get => TermUtils.GetValue<int?>(_int4, 4623, this);
            set => SetField(ref _int4, TermUtils.ValueForSet<int?>(value, 4623, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int5")]

        public int? Int5
        {
            get => TermUtils.GetValue<int?>(_int5, 4624, this);
            set => SetField(ref _int5, TermUtils.ValueForSet<int?>(value, 4624, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int6")]

        public int? Int6
        {
            get => TermUtils.GetValue<int?>(_int6, 4625, this);
            set => SetField(ref _int6, TermUtils.ValueForSet<int?>(value, 4625, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int7")]

        public int? Int7
        {
            get => TermUtils.GetValue<int?>(_int7, 4626, this);
            set => SetField(ref _int7, TermUtils.ValueForSet<int?>(value, 4626, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int8")]

        public int? Int8
        {
            get => TermUtils.GetValue<int?>(_int8, 4627, this);
            set => SetField(ref _int8, TermUtils.ValueForSet<int?>(value, 4627, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int9")]

        public int? Int9
        {
            get => TermUtils.GetValue<int?>(_int9, 4628, this);
            set => SetField(ref _int9, TermUtils.ValueForSet<int?>(value, 4628, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int10")]

        public int? Int10
        {
            // Int10 uses 4629.
            get => TermUtils.GetValue<int?>(_int10, 4629, this);
            set => SetField(ref _int10, TermUtils.ValueForSet<int?>(value, 4629, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int11")]

        public int? Int11
        {
            get => TermUtils.GetValue<int?>(_int11, 4630, this);
            set => SetField(ref _int11, TermUtils.ValueForSet<int?>(value, 4630, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int12")]

        public int? Int12
        {
            get => TermUtils.GetValue<int?>(_int12, 4631, this);
            set => SetField(ref _int12, TermUtils.ValueForSet<int?>(value, 4631, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int13")]

        public int? Int13
        {
            get => TermUtils.GetValue<int?>(_int13, 4632, this);
            set => SetField(ref _int13, TermUtils.ValueForSet<int?>(value, 4632, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int14")]

        public int? Int14
        {
            get => TermUtils.GetValue<int?>(_int14, 4633, this);
            set => SetField(ref _int14, TermUtils.ValueForSet<int?>(value, 4633, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int15")]

        public int? Int15
        {
            get => TermUtils.GetValue<int?>(_int15, 4634, this);
            set => SetField(ref _int15, TermUtils.ValueForSet<int?>(value, 4634, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int16")]

        public int? Int16
        {
            get => TermUtils.GetValue<int?>(_int16, 4635, this);
            set => SetField(ref _int16, TermUtils.ValueForSet<int?>(value, 4635, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int17")]

        public int? Int17
        {
            get => TermUtils.GetValue<int?>(_int17, 4636, this);
            set => SetField(ref _int17, TermUtils.ValueForSet<int?>(value, 4636, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int18")]

        public int? Int18
        {
            get => TermUtils.GetValue<int?>(_int18, 4637, this);
            set => SetField(ref _int18, TermUtils.ValueForSet<int?>(value, 4637, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int19")]

        public int? Int19
        {
            get => TermUtils.GetValue<int?>(_int19, 4638, this);
            set => SetField(ref _int19, TermUtils.ValueForSet<int?>(value, 4638, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("int20")]

        public int? Int20
        {
            // Int20 uses 4639, closing the integer block.
            get => TermUtils.GetValue<int?>(_int20, 4639, this);
            set => SetField(ref _int20, TermUtils.ValueForSet<int?>(value, 4639, this));
        }

        /// <summary>
        /// Boolean slots map to "check1" to "check20" and use 4639 + N, so Check1 uses 4640 and
        /// Check20 uses 4659. Unlike the unmapped Check, these are persisted and pass through
        /// TermUtils.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check1")]

        public bool Check1
        {
            // The type argument is bool, not bool?, so GetValue must hand back a definite true or
            // false for this slot.
            get => TermUtils.GetValue<bool>(_check1, 4640, this);
            // Stored as the non-nullable bool that ValueForSet returns; there is no null state for
            // these slots.
            set => SetField(ref _check1, TermUtils.ValueForSet<bool>(value, 4640, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check2")]

        public bool Check2
        {
            get => TermUtils.GetValue<bool>(_check2, 4641, this);
            set => SetField(ref _check2, TermUtils.ValueForSet<bool>(value, 4641, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check3")]

        public bool Check3
        {
            get => TermUtils.GetValue<bool>(_check3, 4642, this);
            set => SetField(ref _check3, TermUtils.ValueForSet<bool>(value, 4642, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check4")]

        public bool Check4
        {
            get => TermUtils.GetValue<bool>(_check4, 4643, this);
            set => SetField(ref _check4, TermUtils.ValueForSet<bool>(value, 4643, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check5")]

        public bool Check5
        {
            get => TermUtils.GetValue<bool>(_check5, 4644, this);
            set => SetField(ref _check5, TermUtils.ValueForSet<bool>(value, 4644, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check6")]

        public bool Check6
        {
            get => TermUtils.GetValue<bool>(_check6, 4645, this);
            set => SetField(ref _check6, TermUtils.ValueForSet<bool>(value, 4645, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check7")]

        public bool Check7
        {
            get => TermUtils.GetValue<bool>(_check7, 4646, this);
            set => SetField(ref _check7, TermUtils.ValueForSet<bool>(value, 4646, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check8")]

        public bool Check8
        {
            get => TermUtils.GetValue<bool>(_check8, 4647, this);
            set => SetField(ref _check8, TermUtils.ValueForSet<bool>(value, 4647, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check9")]

        public bool Check9
        {
            get => TermUtils.GetValue<bool>(_check9, 4648, this);
            set => SetField(ref _check9, TermUtils.ValueForSet<bool>(value, 4648, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check10")]

        public bool Check10
        {
            // Check10 uses 4649.
            get => TermUtils.GetValue<bool>(_check10, 4649, this);
            set => SetField(ref _check10, TermUtils.ValueForSet<bool>(value, 4649, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check11")]

        public bool Check11
        {
            get => TermUtils.GetValue<bool>(_check11, 4650, this);
            set => SetField(ref _check11, TermUtils.ValueForSet<bool>(value, 4650, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check12")]

        public bool Check12
        {
            get => TermUtils.GetValue<bool>(_check12, 4651, this);
            set => SetField(ref _check12, TermUtils.ValueForSet<bool>(value, 4651, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check13")]

        public bool Check13
        {
            get => TermUtils.GetValue<bool>(_check13, 4652, this);
            set => SetField(ref _check13, TermUtils.ValueForSet<bool>(value, 4652, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check14")]

        public bool Check14
        {
            get => TermUtils.GetValue<bool>(_check14, 4653, this);
            set => SetField(ref _check14, TermUtils.ValueForSet<bool>(value, 4653, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check15")]

        public bool Check15
        {
            get => TermUtils.GetValue<bool>(_check15, 4654, this);
            set => SetField(ref _check15, TermUtils.ValueForSet<bool>(value, 4654, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check16")]

        public bool Check16
        {
            get => TermUtils.GetValue<bool>(_check16, 4655, this);
            set => SetField(ref _check16, TermUtils.ValueForSet<bool>(value, 4655, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check17")]

        public bool Check17
        {
            get => TermUtils.GetValue<bool>(_check17, 4656, this);
            set => SetField(ref _check17, TermUtils.ValueForSet<bool>(value, 4656, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check18")]

        public bool Check18
        {
            get => TermUtils.GetValue<bool>(_check18, 4657, this);
            set => SetField(ref _check18, TermUtils.ValueForSet<bool>(value, 4657, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check19")]

        public bool Check19
        {
            get => TermUtils.GetValue<bool>(_check19, 4658, this);
            set => SetField(ref _check19, TermUtils.ValueForSet<bool>(value, 4658, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("check20")]

        public bool Check20
        {
            // Check20 uses 4659, the last boolean number.
            get => TermUtils.GetValue<bool>(_check20, 4659, this);
            set => SetField(ref _check20, TermUtils.ValueForSet<bool>(value, 4659, this));
        }

        /// <summary>
        /// Date slots map to "date1" to "date20" and use 4659 + N, so Date1 uses 4660 and Date20
        /// uses 4679. Only Date1 has a custom setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date1")]

        public DateTime? Date1
        {
            // Reading Date1 applies GetValue; the setter below works with the raw field instead.
            get => TermUtils.GetValue<DateTime?>(_date1, 4660, this);
            set
            {
                // Period1 and Base.Date are updated only when SetField returns true. When it
                // returns false, both keep their current values, including a Period1 that was set
                // directly in between.
                if (SetField(ref _date1, TermUtils.ValueForSet<DateTime?>(value, 4660, this)))
                {
                    // Period1 is assigned through its property, so the derived value also passes
                    // through ValueForSet with 4720 and raises its own notice. A null date stores
                    // a null period rather than calling DateUtils.GetPeriod.
                    Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null;
                    // Uses the stored _date1, the ValueForSet output, not the Date1 getter. A null
                    // date falls back to CreatedAt. When Base is null this step is skipped, but
                    // Period1 has already been updated on the line above.
                    if (Base != null) Base.Date = _date1 != null ? _date1.Value : this.CreatedAt;
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date2")]

        public DateTime? Date2
        {
            // Date2 uses 4661 and has no follow-up: unlike Date1, it touches neither Period1 nor
            // Base.
            get => TermUtils.GetValue<DateTime?>(_date2, 4661, this);
            set => SetField(ref _date2, TermUtils.ValueForSet<DateTime?>(value, 4661, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date3")]

        public DateTime? Date3
        {
            get => TermUtils.GetValue<DateTime?>(_date3, 4662, this);
            set => SetField(ref _date3, TermUtils.ValueForSet<DateTime?>(value, 4662, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date4")]

        public DateTime? Date4
        {
            get => TermUtils.GetValue<DateTime?>(_date4, 4663, this);
            set => SetField(ref _date4, TermUtils.ValueForSet<DateTime?>(value, 4663, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date5")]

        public DateTime? Date5
        {
            get => TermUtils.GetValue<DateTime?>(_date5, 4664, this);
            set => SetField(ref _date5, TermUtils.ValueForSet<DateTime?>(value, 4664, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date6")]

        public DateTime? Date6
        {
            get => TermUtils.GetValue<DateTime?>(_date6, 4665, this);
            set => SetField(ref _date6, TermUtils.ValueForSet<DateTime?>(value, 4665, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date7")]

        public DateTime? Date7
        {
            get => TermUtils.GetValue<DateTime?>(_date7, 4666, this);
            set => SetField(ref _date7, TermUtils.ValueForSet<DateTime?>(value, 4666, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date8")]

        public DateTime? Date8
        {
            get => TermUtils.GetValue<DateTime?>(_date8, 4667, this);
            set => SetField(ref _date8, TermUtils.ValueForSet<DateTime?>(value, 4667, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date9")]

        public DateTime? Date9
        {
            get => TermUtils.GetValue<DateTime?>(_date9, 4668, this);
            set => SetField(ref _date9, TermUtils.ValueForSet<DateTime?>(value, 4668, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date10")]

        public DateTime? Date10
        {
            // Date10 uses 4669.
            get => TermUtils.GetValue<DateTime?>(_date10, 4669, this);
            set => SetField(ref _date10, TermUtils.ValueForSet<DateTime?>(value, 4669, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date11")]

        public DateTime? Date11
        {
            get => TermUtils.GetValue<DateTime?>(_date11, 4670, this);
            set => SetField(ref _date11, TermUtils.ValueForSet<DateTime?>(value, 4670, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date12")]

        public DateTime? Date12
        {
            get => TermUtils.GetValue<DateTime?>(_date12, 4671, this);
            set => SetField(ref _date12, TermUtils.ValueForSet<DateTime?>(value, 4671, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date13")]

        public DateTime? Date13
        {
            get => TermUtils.GetValue<DateTime?>(_date13, 4672, this);
            set => SetField(ref _date13, TermUtils.ValueForSet<DateTime?>(value, 4672, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date14")]

        public DateTime? Date14
        {
            get => TermUtils.GetValue<DateTime?>(_date14, 4673, this);
            set => SetField(ref _date14, TermUtils.ValueForSet<DateTime?>(value, 4673, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date15")]

        public DateTime? Date15
        {
            get => TermUtils.GetValue<DateTime?>(_date15, 4674, this);
            set => SetField(ref _date15, TermUtils.ValueForSet<DateTime?>(value, 4674, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date16")]

        public DateTime? Date16
        {
            get => TermUtils.GetValue<DateTime?>(_date16, 4675, this);
            set => SetField(ref _date16, TermUtils.ValueForSet<DateTime?>(value, 4675, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date17")]

        public DateTime? Date17
        {
            get => TermUtils.GetValue<DateTime?>(_date17, 4676, this);
            set => SetField(ref _date17, TermUtils.ValueForSet<DateTime?>(value, 4676, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date18")]

        public DateTime? Date18
        {
            get => TermUtils.GetValue<DateTime?>(_date18, 4677, this);
            set => SetField(ref _date18, TermUtils.ValueForSet<DateTime?>(value, 4677, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date19")]

        public DateTime? Date19
        {
            get => TermUtils.GetValue<DateTime?>(_date19, 4678, this);
            set => SetField(ref _date19, TermUtils.ValueForSet<DateTime?>(value, 4678, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("date20")]

        public DateTime? Date20
        {
            // Date20 uses 4679, the last date number.
            get => TermUtils.GetValue<DateTime?>(_date20, 4679, this);
            set => SetField(ref _date20, TermUtils.ValueForSet<DateTime?>(value, 4679, this));
        }

        /// <summary>
        /// Time slots map to "time1" to "time20" and use 4679 + N, so Time1 uses 4680 and Time20
        /// uses 4699. They are stored as nullable TimeSpan with no link to the date slots.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time1")]

        public TimeSpan? Time1
        {
            // Like the other slots, the getter applies GetValue with 4680 rather than returning
            // the field.
            get => TermUtils.GetValue<TimeSpan?>(_time1, 4680, this);
            set => SetField(ref _time1, TermUtils.ValueForSet<TimeSpan?>(value, 4680, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time2")]

        public TimeSpan? Time2
        {
            get => TermUtils.GetValue<TimeSpan?>(_time2, 4681, this);
            set => SetField(ref _time2, TermUtils.ValueForSet<TimeSpan?>(value, 4681, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time3")]

        public TimeSpan? Time3
        {
            get => TermUtils.GetValue<TimeSpan?>(_time3, 4682, this);
            set => SetField(ref _time3, TermUtils.ValueForSet<TimeSpan?>(value, 4682, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time4")]

        public TimeSpan? Time4
        {
            get => TermUtils.GetValue<TimeSpan?>(_time4, 4683, this);
            set => SetField(ref _time4, TermUtils.ValueForSet<TimeSpan?>(value, 4683, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time5")]

        public TimeSpan? Time5
        {
            get => TermUtils.GetValue<TimeSpan?>(_time5, 4684, this);
            set => SetField(ref _time5, TermUtils.ValueForSet<TimeSpan?>(value, 4684, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time6")]

        public TimeSpan? Time6
        {
            get => TermUtils.GetValue<TimeSpan?>(_time6, 4685, this);
            set => SetField(ref _time6, TermUtils.ValueForSet<TimeSpan?>(value, 4685, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time7")]

        public TimeSpan? Time7
        {
            get => TermUtils.GetValue<TimeSpan?>(_time7, 4686, this);
            set => SetField(ref _time7, TermUtils.ValueForSet<TimeSpan?>(value, 4686, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time8")]

        public TimeSpan? Time8
        {
            get => TermUtils.GetValue<TimeSpan?>(_time8, 4687, this);
            set => SetField(ref _time8, TermUtils.ValueForSet<TimeSpan?>(value, 4687, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time9")]

        public TimeSpan? Time9
        {
            get => TermUtils.GetValue<TimeSpan?>(_time9, 4688, this);
            set => SetField(ref _time9, TermUtils.ValueForSet<TimeSpan?>(value, 4688, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time10")]

        public TimeSpan? Time10
        {
            // Time10 uses 4689.
            get => TermUtils.GetValue<TimeSpan?>(_time10, 4689, this);
            set => SetField(ref _time10, TermUtils.ValueForSet<TimeSpan?>(value, 4689, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time11")]

        public TimeSpan? Time11
        {
            get => TermUtils.GetValue<TimeSpan?>(_time11, 4690, this);
            set => SetField(ref _time11, TermUtils.ValueForSet<TimeSpan?>(value, 4690, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time12")]

        public TimeSpan? Time12
        {
            get => TermUtils.GetValue<TimeSpan?>(_time12, 4691, this);
            set => SetField(ref _time12, TermUtils.ValueForSet<TimeSpan?>(value, 4691, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time13")]

        public TimeSpan? Time13
        {
            get => TermUtils.GetValue<TimeSpan?>(_time13, 4692, this);
            set => SetField(ref _time13, TermUtils.ValueForSet<TimeSpan?>(value, 4692, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time14")]

        public TimeSpan? Time14
        {
            get => TermUtils.GetValue<TimeSpan?>(_time14, 4693, this);
            set => SetField(ref _time14, TermUtils.ValueForSet<TimeSpan?>(value, 4693, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time15")]

        public TimeSpan? Time15
        {
            get => TermUtils.GetValue<TimeSpan?>(_time15, 4694, this);
            set => SetField(ref _time15, TermUtils.ValueForSet<TimeSpan?>(value, 4694, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time16")]

        public TimeSpan? Time16
        {
            get => TermUtils.GetValue<TimeSpan?>(_time16, 4695, this);
            set => SetField(ref _time16, TermUtils.ValueForSet<TimeSpan?>(value, 4695, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time17")]

        public TimeSpan? Time17
        {
            get => TermUtils.GetValue<TimeSpan?>(_time17, 4696, this);
            set => SetField(ref _time17, TermUtils.ValueForSet<TimeSpan?>(value, 4696, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time18")]

        public TimeSpan? Time18
        {
            get => TermUtils.GetValue<TimeSpan?>(_time18, 4697, this);
            set => SetField(ref _time18, TermUtils.ValueForSet<TimeSpan?>(value, 4697, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time19")]

        public TimeSpan? Time19
        {
            get => TermUtils.GetValue<TimeSpan?>(_time19, 4698, this);
            set => SetField(ref _time19, TermUtils.ValueForSet<TimeSpan?>(value, 4698, this));
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("time20")]

        public TimeSpan? Time20
        {
            // Time20 uses 4699, directly before the category ids begin at 4700.
            get => TermUtils.GetValue<TimeSpan?>(_time20, 4699, this);
            set => SetField(ref _time20, TermUtils.ValueForSet<TimeSpan?>(value, 4699, this));
        }

        /// <summary>
        /// The column is "cate1_id", not "category1_id", so the property name and the column name
        /// differ for every category slot. Ids use 4699 + N, so Category1Id uses 4700 and
        /// Category20Id uses 4719.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate1_id")]

        public int? Category1Id
        {
            // The id passes through GetValue with 4700; Category1Order reads this getter, so it
            // sees the transformed id.
            get => TermUtils.GetValue<int?>(_category1Id, 4700, this);
            // Stores only the id. No notice is raised here for Category1, Category1Items or
            // Category1Order, and the Category1 object is left as it was.
            set { SetField(ref _category1Id, TermUtils.ValueForSet<int?>(value, 4700, this)); }
        }

        /// <summary>
        /// Virtual, so a derived type can override it. It writes _category1 with a plain SetField
        /// and no TermUtils number, so it has no entry in the 4500 to 4720 sequence.
        /// </summary>
        public virtual Category? Category1
        {
            get => _category1;
            set => SetField(ref _category1, value);
        }

        /// <summary>
        /// Built anew on each read by CategoryUtils.GetComboBoxItems with InfoTypes.P,
        /// CategoryNames.Category1 and this instance. Nothing here caches it, so a bound control
        /// calls it again only when the "Category1Items" notice arrives, which
        /// ChangeItemSourceBinding("1") raises.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category>? Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category1, this);

        /// <summary>
        /// Column "cate2_id"; Category2Id uses 4701.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate2_id")]

        public int? Category2Id
        {
            get => TermUtils.GetValue<int?>(_category2Id, 4701, this);
            set { SetField(ref _category2Id, TermUtils.ValueForSet<int?>(value, 4701, this)); }
        }

        /// <summary>
        /// Object for slot 2, kept apart from Category2Id in the same way as slot 1.
        /// </summary>
        public virtual Category? Category2
        {
            get => _category2;
            set => SetField(ref _category2, value);
        }

        /// <summary>
        /// Refreshed for bound controls only through ChangeItemSourceBinding("2").
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category>? Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category2, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate3_id")]

        public int? Category3Id
        {
            get => TermUtils.GetValue<int?>(_category3Id, 4702, this);
            set { SetField(ref _category3Id, TermUtils.ValueForSet<int?>(value, 4702, this)); }
        }

        public virtual Category? Category3
        {
            get => _category3;
            set => SetField(ref _category3, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category3, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate4_id")]

        public int? Category4Id
        {
            get => TermUtils.GetValue<int?>(_category4Id, 4703, this);
            set { SetField(ref _category4Id, TermUtils.ValueForSet<int?>(value, 4703, this)); }
        }

        public virtual Category? Category4
        {
            get => _category4;
            set => SetField(ref _category4, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category4, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate5_id")]

        public int? Category5Id
        {
            // Category5Id uses 4704.
            get => TermUtils.GetValue<int?>(_category5Id, 4704, this);
            set { SetField(ref _category5Id, TermUtils.ValueForSet<int?>(value, 4704, this)); }
        }

        public virtual Category? Category5
        {
            get => _category5;
            set => SetField(ref _category5, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category5, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate6_id")]

        public int? Category6Id
        {
            get => TermUtils.GetValue<int?>(_category6Id, 4705, this);
            set { SetField(ref _category6Id, TermUtils.ValueForSet<int?>(value, 4705, this)); }
        }

        public virtual Category? Category6
        {
            get => _category6;
            set => SetField(ref _category6, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category6, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate7_id")]

        public int? Category7Id
        {
            get => TermUtils.GetValue<int?>(_category7Id, 4706, this);
            set { SetField(ref _category7Id, TermUtils.ValueForSet<int?>(value, 4706, this)); }
        }

        public virtual Category? Category7
        {
            get => _category7;
            set => SetField(ref _category7, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category7, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate8_id")]

        public int? Category8Id
        {
            get => TermUtils.GetValue<int?>(_category8Id, 4707, this);
            set { SetField(ref _category8Id, TermUtils.ValueForSet<int?>(value, 4707, this)); }
        }

        public virtual Category? Category8
        {
            get => _category8;
            set => SetField(ref _category8, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category8, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate9_id")]

        public int? Category9Id
        {
            get => TermUtils.GetValue<int?>(_category9Id, 4708, this);
            set { SetField(ref _category9Id, TermUtils.ValueForSet<int?>(value, 4708, this)); }
        }

        public virtual Category? Category9
        {
            get => _category9;
            set => SetField(ref _category9, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category9, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate10_id")]

        public int? Category10Id
        {
            // Category10Id uses 4709.
            get => TermUtils.GetValue<int?>(_category10Id, 4709, this);
            set { SetField(ref _category10Id, TermUtils.ValueForSet<int?>(value, 4709, this)); }
        }

        public virtual Category? Category10
        {
            get => _category10;
            set => SetField(ref _category10, value);
        }

        /// <summary>
        /// The string case "10" in ChangeItemSourceBinding raises this property's notice; a numeric
        /// 10 cannot be passed because the parameter is a string.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category>? Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category10, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate11_id")]

        public int? Category11Id
        {
            get => TermUtils.GetValue<int?>(_category11Id, 4710, this);
            set { SetField(ref _category11Id, TermUtils.ValueForSet<int?>(value, 4710, this)); }
        }

        public virtual Category? Category11
        {
            get => _category11;
            set => SetField(ref _category11, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category11, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate12_id")]

        public int? Category12Id
        {
            get => TermUtils.GetValue<int?>(_category12Id, 4711, this);
            set { SetField(ref _category12Id, TermUtils.ValueForSet<int?>(value, 4711, this)); }
        }

        public virtual Category? Category12
        {
            get => _category12;
            set => SetField(ref _category12, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category12, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate13_id")]

        public int? Category13Id
        {
            get => TermUtils.GetValue<int?>(_category13Id, 4712, this);
            set { SetField(ref _category13Id, TermUtils.ValueForSet<int?>(value, 4712, this)); }
        }

        public virtual Category? Category13
        {
            get => _category13;
            set => SetField(ref _category13, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category13, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate14_id")]

        public int? Category14Id
        {
            get => TermUtils.GetValue<int?>(_category14Id, 4713, this);
            set { SetField(ref _category14Id, TermUtils.ValueForSet<int?>(value, 4713, this)); }
        }

        public virtual Category? Category14
        {
            get => _category14;
            set => SetField(ref _category14, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category14, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate15_id")]

        public int? Category15Id
        {
            // Category15Id uses 4714.
            get => TermUtils.GetValue<int?>(_category15Id, 4714, this);
            set { SetField(ref _category15Id, TermUtils.ValueForSet<int?>(value, 4714, this)); }
        }

        public virtual Category? Category15
        {
            get => _category15;
            set => SetField(ref _category15, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category15, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate16_id")]

        public int? Category16Id
        {
            get => TermUtils.GetValue<int?>(_category16Id, 4715, this);
            set { SetField(ref _category16Id, TermUtils.ValueForSet<int?>(value, 4715, this)); }
        }

        public virtual Category? Category16
        {
            get => _category16;
            set => SetField(ref _category16, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category16, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate17_id")]

        public int? Category17Id
        {
            get => TermUtils.GetValue<int?>(_category17Id, 4716, this);
            set { SetField(ref _category17Id, TermUtils.ValueForSet<int?>(value, 4716, this)); }
        }

        public virtual Category? Category17
        {
            get => _category17;
            set => SetField(ref _category17, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category17, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate18_id")]

        public int? Category18Id
        {
            get => TermUtils.GetValue<int?>(_category18Id, 4717, this);
            set { SetField(ref _category18Id, TermUtils.ValueForSet<int?>(value, 4717, this)); }
        }

        public virtual Category? Category18
        {
            get => _category18;
            set => SetField(ref _category18, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category18, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate19_id")]

        public int? Category19Id
        {
            get => TermUtils.GetValue<int?>(_category19Id, 4718, this);
            set { SetField(ref _category19Id, TermUtils.ValueForSet<int?>(value, 4718, this)); }
        }

        public virtual Category? Category19
        {
            get => _category19;
            set => SetField(ref _category19, value);
        }

        [NotMapped]
        public ObservableCollection<Category>? Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category19, this);

        [System.ComponentModel.DataAnnotations.Schema.Column("cate20_id")]

        public int? Category20Id
        {
            // Category20Id uses 4719, the last id number.
            get => TermUtils.GetValue<int?>(_category20Id, 4719, this);
            set { SetField(ref _category20Id, TermUtils.ValueForSet<int?>(value, 4719, this)); }
        }

        public virtual Category? Category20
        {
            get => _category20;
            set => SetField(ref _category20, value);
        }

        /// <summary>
        /// Last list view; "20" is the highest case ChangeItemSourceBinding recognises.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category>? Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.P, CategoryNames.Category20, this);

        /// <summary>
        /// Column "period1", using 4720, the final number in the sequence. It is written by the
        /// Date1 setter as well as by callers, and the last write wins.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("period1")]

        public int? Period1
        {
            // A reader sees GetValue's result for 4720, which may differ from the value
            // DateUtils.GetPeriod produced when Date1 was set.
            get => TermUtils.GetValue<int?>(_period1, 4720, this);
            set => SetField(ref _period1, TermUtils.ValueForSet<int?>(value, 4720, this));
        }

        /// <summary>
        /// Assigned by ChangeItemSourceBinding before it raises a list notice, so the context is
        /// already in place when bound controls re-read the CategoryNItems properties.
        /// </summary>
        public PrisarixEntities Context { get; set; }
        /// <summary>
        /// Unmapped and get-only with an initializer, so every instance reports InfoTypes.P for its
        /// whole life. This is the same value the Items properties pass to CategoryUtils.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.P;

        #endregion


        #region メソッド

        /// <summary>
        /// Takes the slot number as text, "1" to "20", and the context to use. It stores the
        /// context, then raises the notice for the matching CategoryNItems property so that
        /// bindings call CategoryUtils.GetComboBoxItems again for that slot only.
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // Any exception from the assignment or from handlers of the notice is caught below and
            // dropped, so the caller receives no failure signal.
            try
            {
                // Assigned before the switch, so the context is replaced even when tgtCategory
                // matches no case.
                this.Context = context;
                // Matches exact strings only. For example, "7" raises "Category7Items", while
                // "07", " 7", "21" or null reach the default branch and raise nothing. A null
                // string in a C# switch goes to default rather than throwing.
                switch (tgtCategory)
                {
                    case "1":
                        OnPropertyChanged("Category1Items");
                        break;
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
                    case "20":
                        OnPropertyChanged("Category20Items");
                        break;
                    // Unknown slot text is ignored, but the context stored above stays.
                    default:
                        break;
                }
            }
            catch (Exception e)
            { }
        }

        #endregion


        #region GET, SETメソッド

        /// <summary>
        /// Unmapped and looked up on every read from the transformed Category1Id,
        /// CategoryNames.Category1 and this. No member of this class raises a notice for any
        /// CategoryNOrder property, so a view shows a new order only when it reads the property
        /// again on its own.
        /// </summary>
        [NotMapped]
        public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

        /// <summary>
        /// Uses Category2Id, so GetValue with 4701 is applied before the lookup.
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
        /// Computed from Category10Id and CategoryNames.Category10; it holds no state, so it cannot
        /// disagree with the id at the moment it is read.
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

        /// <summary>
        /// Follows Category15Id, which uses 4714.
        /// </summary>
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
        /// Last order view, built from Category20Id, which uses 4719.
        /// </summary>
        [NotMapped]
        public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

        #endregion
    }
}
