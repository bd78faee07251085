/*
 * Holds one record of information type V as a flat set of fixed slots: 100 text, 20 decimal, 20
 * integer, 20 check, 20 date, 20 time-span and 20 category slots, plus an id and a period. Every
 * numbered TextN, NumN, IntN, CheckN, DateN, TimeN and CategoryNId property, and Period1, works
 * the same way. Its getter passes the backing field through TermUtils.GetValue, and its setter
 * passes the incoming value through TermUtils.ValueForSet before SetField stores it. Both calls
 * carry the slot's own number, running from 6300 for Text1 to 6520 for Period1. NotMapped members
 * are recomputed on every read from the mapped getters: shortened texts, category combo-box lists
 * and category orders. Only Date1 has side effects, and ChangeItemSourceBinding stores a context
 * before it announces which category list to re-read.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity
{
    // InfoV: 情報 - Entityクラス
	public class InfoV : InfoBase, InfoInterface, ISystemProperty
	{
        // SelectedItemを保持する場所
        private bool _check = new bool();
        /// <summary>
        /// All 100 text backing fields start null. The TextN getters only hand them out through
        /// TermUtils.GetValue, so a raw field and what callers see can differ. The TextShortN
        /// properties have no fields of their own and are derived from the getters, not from these
        /// fields.
        /// </summary>
        private string? _text1 = null;
        private string? _text2 = null;
        private string? _text3 = null;
        private string? _text4 = null;
        private string? _text5 = null;
        private string? _text6 = null;
        private string? _text7 = null;
        private string? _text8 = null;
        private string? _text9 = null;
        private string? _text10 = null;
        private string? _text11 = null;
        private string? _text12 = null;
        private string? _text13 = null;
        private string? _text14 = null;
        private string? _text15 = null;
        private string? _text16 = null;
        private string? _text17 = null;
        private string? _text18 = null;
        private string? _text19 = null;
        private string? _text20 = null;
        private string? _text21 = null;
        private string? _text22 = null;
        private string? _text23 = null;
        private string? _text24 = null;
        private string? _text25 = null;
        private string? _text26 = null;
        private string? _text27 = null;
        private string? _text28 = null;
        private string? _text29 = null;
        private string? _text30 = null;
        private string? _text31 = null;
        private string? _text32 = null;
        private string? _text33 = null;
        private string? _text34 = null;
        private string? _text35 = null;
        private string? _text36 = null;
        private string? _text37 = null;
        private string? _text38 = null;
        private string? _text39 = null;
        private string? _text40 = null;
        private string? _text41 = null;
        private string? _text42 = null;
        private string? _text43 = null;
        private string? _text44 = null;
        private string? _text45 = null;
        private string? _text46 = null;
        private string? _text47 = null;
        private string? _text48 = null;
        private string? _text49 = null;
        private string? _text50 = null;
        private string? _text51 = null;
        private string? _text52 = null;
        private string? _text53 = null;
        private string? _text54 = null;
        private string? _text55 = null;
        private string? _text56 = null;
        private string? _text57 = null;
        private string? _text58 = null;
        private string? _text59 = null;
        private string? _text60 = null;
        private string? _text61 = null;
        private string? _text62 = null;
        private string? _text63 = null;
        private string? _text64 = null;
        private string? _text65 = null;
        private string? _text66 = null;
        private string? _text67 = null;
        private string? _text68 = null;
        private string? _text69 = null;
        private string? _text70 = null;
        private string? _text71 = null;
        private string? _text72 = null;
        private string? _text73 = null;
        private string? _text74 = null;
        private string? _text75 = null;
        private string? _text76 = null;
        private string? _text77 = null;
        private string? _text78 = null;
        private string? _text79 = null;
        private string? _text80 = null;
        private string? _text81 = null;
        private string? _text82 = null;
        private string? _text83 = null;
        private string? _text84 = null;
        private string? _text85 = null;
        private string? _text86 = null;
        private string? _text87 = null;
        private string? _text88 = null;
        private string? _text89 = null;
        private string? _text90 = null;
        private string? _text91 = null;
        private string? _text92 = null;
        private string? _text93 = null;
        private string? _text94 = null;
        private string? _text95 = null;
        private string? _text96 = null;
        private string? _text97 = null;
        private string? _text98 = null;
        private string? _text99 = null;
        private string? _text100 = null;
        /// <summary>
        /// The decimal slots Num1 to Num20 start null. Their properties use TermUtils numbers 6400
        /// to 6419 and announce no dependent property.
        /// </summary>
        private decimal? _num1 = null;
        private decimal? _num2 = null;
        private decimal? _num3 = null;
        private decimal? _num4 = null;
        private decimal? _num5 = null;
        private decimal? _num6 = null;
        private decimal? _num7 = null;
        private decimal? _num8 = null;
        private decimal? _num9 = null;
        private decimal? _num10 = null;
        private decimal? _num11 = null;
        private decimal? _num12 = null;
        private decimal? _num13 = null;
        private decimal? _num14 = null;
        private decimal? _num15 = null;
        private decimal? _num16 = null;
        private decimal? _num17 = null;
        private decimal? _num18 = null;
        private decimal? _num19 = null;
        private decimal? _num20 = null;
        /// <summary>
        /// The integer slots Int1 to Int20 start null and use TermUtils numbers 6420 to 6439.
        /// </summary>
        private int? _int1 = null;
        private int? _int2 = null;
        private int? _int3 = null;
        private int? _int4 = null;
        private int? _int5 = null;
        private int? _int6 = null;
        private int? _int7 = null;
        private int? _int8 = null;
        private int? _int9 = null;
        private int? _int10 = null;
        private int? _int11 = null;
        private int? _int12 = null;
        private int? _int13 = null;
        private int? _int14 = null;
        private int? _int15 = null;
        private int? _int16 = null;
        private int? _int17 = null;
        private int? _int18 = null;
        private int? _int19 = null;
        private int? _int20 = null;
        /// <summary>
        /// These twenty check slots are plain bool, so unlike every other numbered slot they cannot
        /// hold null. new bool() is false, so each starts unchecked. They use TermUtils numbers
        /// 6440 to 6459.
        /// </summary>
        private bool _check1 = new bool();
        private bool _check2 = new bool();
        private bool _check3 = new bool();
        private bool _check4 = new bool();
        private bool _check5 = new bool();
        private bool _check6 = new bool();
        private bool _check7 = new bool();
        private bool _check8 = new bool();
        private bool _check9 = new bool();
        private bool _check10 = new bool();
        private bool _check11 = new bool();
        private bool _check12 = new bool();
        private bool _check13 = new bool();
        private bool _check14 = new bool();
        private bool _check15 = new bool();
        private bool _check16 = new bool();
        private bool _check17 = new bool();
        private bool _check18 = new bool();
        private bool _check19 = new bool();
        private bool _check20 = new bool();
        /// <summary>
        /// The date slots start null. Only _date1 has follow-up logic: the Date1 setter reads this
        /// field right after storing it to derive Period1 and the base record's date.
        /// </summary>
        private System.DateTime? _date1 = null;
        private System.DateTime? _date2 = null;
        private System.DateTime? _date3 = null;
        private System.DateTime? _date4 = null;
        private System.DateTime? _date5 = null;
        private System.DateTime? _date6 = null;
        private System.DateTime? _date7 = null;
        private System.DateTime? _date8 = null;
        private System.DateTime? _date9 = null;
        private System.DateTime? _date10 = null;
        private System.DateTime? _date11 = null;
        private System.DateTime? _date12 = null;
        private System.DateTime? _date13 = null;
        private System.DateTime? _date14 = null;
        private System.DateTime? _date15 = null;
        private System.DateTime? _date16 = null;
        private System.DateTime? _date17 = null;
        private System.DateTime? _date18 = null;
        private System.DateTime? _date19 = null;
        private System.DateTime? _date20 = null;
        /// <summary>
        /// The time-span slots Time1 to Time20 start null and use TermUtils numbers 6480 to 6499.
        /// </summary>
        private System.TimeSpan? _time1 = null;
        private System.TimeSpan? _time2 = null;
        private System.TimeSpan? _time3 = null;
        private System.TimeSpan? _time4 = null;
        private System.TimeSpan? _time5 = null;
        private System.TimeSpan? _time6 = null;
        private System.TimeSpan? _time7 = null;
        private System.TimeSpan? _time8 = null;
        private System.TimeSpan? _time9 = null;
        private System.TimeSpan? _time10 = null;
        private System.TimeSpan? _time11 = null;
        private System.TimeSpan? _time12 = null;
        private System.TimeSpan? _time13 = null;
        private System.TimeSpan? _time14 = null;
        private System.TimeSpan? _time15 = null;
        private System.TimeSpan? _time16 = null;
        private System.TimeSpan? _time17 = null;
        private System.TimeSpan? _time18 = null;
        private System.TimeSpan? _time19 = null;
        private System.TimeSpan? _time20 = null;
        /// <summary>
        /// Each category slot has two fields. The nullable id is mapped to a cateN_id column and
        /// goes through TermUtils with numbers 6500 to 6519. The Category object is stored by
        /// SetField alone. Neither setter writes the other field, so changing one leaves the other
        /// as it was.
        /// </summary>
        private int? _category1Id = null;
        private Category? _category1 = null;
        private int? _category2Id = null;
        private Category? _category2 = null;
        private int? _category3Id = null;
        private Category? _category3 = null;
        private int? _category4Id = null;
        private Category? _category4 = null;
        private int? _category5Id = null;
        private Category? _category5 = null;
        private int? _category6Id = null;
        private Category? _category6 = null;
        private int? _category7Id = null;
        private Category? _category7 = null;
        private int? _category8Id = null;
        private Category? _category8 = null;
        private int? _category9Id = null;
        private Category? _category9 = null;
        private int? _category10Id = null;
        private Category? _category10 = null;
        private int? _category11Id = null;
        private Category? _category11 = null;
        private int? _category12Id = null;
        private Category? _category12 = null;
        private int? _category13Id = null;
        private Category? _category13 = null;
        private int? _category14Id = null;
        private Category? _category14 = null;
        private int? _category15Id = null;
        private Category? _category15 = null;
        private int? _category16Id = null;
        private Category? _category16 = null;
        private int? _category17Id = null;
        private Category? _category17 = null;
        private int? _category18Id = null;
        private Category? _category18 = null;
        private int? _category19Id = null;
        private Category? _category19 = null;
        private int? _category20Id = null;
        private Category? _category20 = null;
        /// <summary>
        /// Backing field for Period1. Besides direct assignment, it is written by the Date1 setter
        /// whenever the stored date changes.
        /// </summary>
        private int? _period1 = null;


        #region InfoTypes

        /// <summary>
        /// 情報タイプ
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.V;

        #endregion

        #region SelectedItem 対応
        /// <summary>
        /// SelectedItemのバインディング対応チェックボックス
        /// </summary>
        [NotMapped]
        public bool Check
        {
            // This selection flag bypasses TermUtils entirely. Being NotMapped, it is not stored
            // with the record, so a newly created entity always starts with it false.
            get => _check;
            // SetField stores the flag so a checkbox bound to the selected item can follow it. The
            // mapped Check1 to Check20 slots are separate fields and are never touched here.
            set => SetField(ref _check, value);
        }
        #endregion

        #region ID
        /// <summary>
        /// ID
        /// </summary>
        [Column("id")]
        public int Id { get; set; }
        #endregion

        #region Text

        /// <summary>
        /// Text1
        /// </summary>
        [Column("text1")]
        public string? Text1
        {
            // The raw _text1 value is never handed out directly. TermUtils.GetValue receives it
            // together with this slot's number 6300 and the entity itself, and what it returns is
            // what callers, bindings and TextShort1 see.
            get => TermUtils.GetValue<string?>(_text1, 6300, this);
            // The setter runs three steps in order. ValueForSet converts the incoming value with
            // the same number 6300 the getter uses. SetField stores that converted value in
            // _text1. Only when SetField returns true is TextShort1 announced.
            set
            {
                // TextShort1 has no backing field and is computed from Text1 on every read.
                // Without this extra notification, a bound short-text display would keep showing
                // the old text after Text1 changes.
                if (SetField(ref _text1, TermUtils.ValueForSet(value, 6300, this)))
                    OnPropertyChanged(nameof(TextShort1));
            }
        }

        /// <summary>
        /// Text2
        /// </summary>
        [Column("text2")]
        public string? Text2
        {
            // Text2 repeats the Text1 steps with number 6301. Every text slot N uses 6299 + N, so
            // Text2 gets 6301 and Text100 gets 6399.
            get => TermUtils.GetValue<string?>(_text2, 6301, this);
            set
            {
                if (SetField(ref _text2, TermUtils.ValueForSet(value, 6301, this)))
                    OnPropertyChanged(nameof(TextShort2));
            }
        }

        /// <summary>
        /// Text3
        /// </summary>
        [Column("text3")]
        public string? Text3
        {
            // Number 6302 appears in both the Text3 getter and setter. Keeping the two equal keeps
            // reads and writes of this slot under one TermUtils number.
            get => TermUtils.GetValue<string?>(_text3, 6302, this);
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet(value, 6302, this)))
                    OnPropertyChanged(nameof(TextShort3));
            }
        }

        /// <summary>
        /// Text4
        /// </summary>
        [Column("text4")]
        public string? Text4
        {
            // Text4 maps to column text4 and uses 6303. The value TextShort4 shortens is what this
            // getter returns, not the raw _text4 field.
            get => TermUtils.GetValue<string?>(_text4, 6303, this);
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet(value, 6303, this)))
                    OnPropertyChanged(nameof(TextShort4));
            }
        }

        /// <summary>
        /// Text5
        /// </summary>
        [Column("text5")]
        public string? Text5
        {
            // Text5 uses number 6304. A null assignment takes the same path as text, through
            // ValueForSet and SetField, so TextShort5 is announced if the stored value becomes
            // null.
            get => TermUtils.GetValue<string?>(_text5, 6304, this);
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 6304, this)))
                    OnPropertyChanged(nameof(TextShort5));
            }
        }

        /// <summary>
        /// Text6
        /// </summary>
        [Column("text6")]
        public string? Text6
        {
            // Text6 uses 6305 in both calls. The notification names TextShort6 through nameof, so
            // renaming that property keeps the notification pointing at it.
            get => TermUtils.GetValue<string?>(_text6, 6305, this);
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 6305, this)))
                    OnPropertyChanged(nameof(TextShort6));
            }
        }

        /// <summary>
        /// Text7
        /// </summary>
        [Column("text7")]
        public string? Text7
        {
            // Text7 uses number 6306. When SetField returns false, TextShort7 gets no
            // notification, so a bound short text refreshes only after an actual store.
            get => TermUtils.GetValue<string?>(_text7, 6306, this);
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 6306, this)))
                    OnPropertyChanged(nameof(TextShort7));
            }
        }

        /// <summary>
        /// Text8
        /// </summary>
        [Column("text8")]
        public string? Text8
        {
            // Text8 uses 6307. Copying this block for another slot means changing the field, the
            // number in both calls and the TextShort name together.
            get => TermUtils.GetValue<string?>(_text8, 6307, this);
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 6307, this)))
                    OnPropertyChanged(nameof(TextShort8));
            }
        }

        /// <summary>
        /// Text9
        /// </summary>
        [Column("text9")]
        public string? Text9
        {
            // Text9 is number 6308 (6299 + 9). The setter stores into _text9 and announces
            // TextShort9, never a neighbouring slot.
            get => TermUtils.GetValue<string?>(_text9, 6308, this);
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 6308, this)))
                    OnPropertyChanged(nameof(TextShort9));
            }
        }

        /// <summary>
        /// Text10
        /// </summary>
        [Column("text10")]
        public string? Text10
        {
            // Text10 uses number 6309 and maps to column text10. Its short form TextShort10 is
            // NotMapped, so it is computed on read and never stored.
            get => TermUtils.GetValue<string?>(_text10, 6309, this);
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 6309, this)))
                    OnPropertyChanged(nameof(TextShort10));
            }
        }

        /// <summary>
        /// Text11
        /// </summary>
        [Column("text11")]
        public string? Text11
        {
            // Text11 uses 6310. What SetField stores in _text11 is the value ValueForSet returns,
            // not the caller's raw value.
            get => TermUtils.GetValue<string?>(_text11, 6310, this);
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 6310, this)))
                    OnPropertyChanged(nameof(TextShort11));
            }
        }

        /// <summary>
        /// Text12
        /// </summary>
        [Column("text12")]
        public string? Text12
        {
            // Text12 uses number 6311. Reading Text12 and reading TextShort12 both call GetValue
            // with 6311, the second one through this getter.
            get => TermUtils.GetValue<string?>(_text12, 6311, this);
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 6311, this)))
                    OnPropertyChanged(nameof(TextShort12));
            }
        }

        /// <summary>
        /// Text13
        /// </summary>
        [Column("text13")]
        public string? Text13
        {
            // Text13 is number 6312. TextShort13 is announced after the new value is stored, so a
            // handler that reads TextShort13 sees the new text.
            get => TermUtils.GetValue<string?>(_text13, 6312, this);
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 6312, this)))
                    OnPropertyChanged(nameof(TextShort13));
            }
        }

        /// <summary>
        /// Text14
        /// </summary>
        [Column("text14")]
        public string? Text14
        {
            // Text14 uses 6313 in both calls. Changing only one of them would send reads and
            // writes of this slot to TermUtils under different numbers.
            get => TermUtils.GetValue<string?>(_text14, 6313, this);
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 6313, this)))
                    OnPropertyChanged(nameof(TextShort14));
            }
        }

        /// <summary>
        /// Text15
        /// </summary>
        [Column("text15")]
        public string? Text15
        {
            // Text15 uses number 6314 and column text15. Like every text slot, its backing field
            // starts null.
            get => TermUtils.GetValue<string?>(_text15, 6314, this);
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 6314, this)))
                    OnPropertyChanged(nameof(TextShort15));
            }
        }

        /// <summary>
        /// Text16
        /// </summary>
        [Column("text16")]
        public string? Text16
        {
            // Text16 uses 6315 (6299 + 16). TextShort16 is the only dependent property this setter
            // announces.
            get => TermUtils.GetValue<string?>(_text16, 6315, this);
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 6315, this)))
                    OnPropertyChanged(nameof(TextShort16));
            }
        }

        /// <summary>
        /// Text17
        /// </summary>
        [Column("text17")]
        public string? Text17
        {
            // Text17 uses number 6316. Assigning a value still runs ValueForSet first, and only
            // SetField's result decides whether TextShort17 is announced.
            get => TermUtils.GetValue<string?>(_text17, 6316, this);
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 6316, this)))
                    OnPropertyChanged(nameof(TextShort17));
            }
        }

        /// <summary>
        /// Text18
        /// </summary>
        [Column("text18")]
        public string? Text18
        {
            // Text18 uses 6317. The getter passes the entity itself to GetValue along with _text18
            // and the number.
            get => TermUtils.GetValue<string?>(_text18, 6317, this);
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 6317, this)))
                    OnPropertyChanged(nameof(TextShort18));
            }
        }

        /// <summary>
        /// Text19
        /// </summary>
        [Column("text19")]
        public string? Text19
        {
            // Text19 uses number 6318, maps to column text19 and pairs with TextShort19.
            get => TermUtils.GetValue<string?>(_text19, 6318, this);
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 6318, this)))
                    OnPropertyChanged(nameof(TextShort19));
            }
        }

        /// <summary>
        /// Text20
        /// </summary>
        [Column("text20")]
        public string? Text20
        {
            // Text20 is number 6319, the twentieth of the 100 consecutive text numbers 6300 to
            // 6399.
            get => TermUtils.GetValue<string?>(_text20, 6319, this);
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 6319, this)))
                    OnPropertyChanged(nameof(TextShort20));
            }
        }

        /// <summary>
        /// Text21
        /// </summary>
        [Column("text21")]
        public string? Text21
        {
            // Text21 uses 6320 in getter and setter and announces TextShort21 only when the store
            // changes _text21.
            get => TermUtils.GetValue<string?>(_text21, 6320, this);
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 6320, this)))
                    OnPropertyChanged(nameof(TextShort21));
            }
        }

        /// <summary>
        /// Text22
        /// </summary>
        [Column("text22")]
        public string? Text22
        {
            // Text22 uses number 6321. The if around SetField is what ties the short-form
            // notification to an actual store.
            get => TermUtils.GetValue<string?>(_text22, 6321, this);
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 6321, this)))
                    OnPropertyChanged(nameof(TextShort22));
            }
        }

        /// <summary>
        /// Text23
        /// </summary>
        [Column("text23")]
        public string? Text23
        {
            // Text23 is number 6322 (6299 + 23), column text23, with TextShort23 as its derived
            // display value.
            get => TermUtils.GetValue<string?>(_text23, 6322, this);
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 6322, this)))
                    OnPropertyChanged(nameof(TextShort23));
            }
        }

        /// <summary>
        /// Text24
        /// </summary>
        [Column("text24")]
        public string? Text24
        {
            // Text24 uses 6323. TextShort24 has no field of its own and calls this getter each
            // time it is read.
            get => TermUtils.GetValue<string?>(_text24, 6323, this);
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 6323, this)))
                    OnPropertyChanged(nameof(TextShort24));
            }
        }

        /// <summary>
        /// Text25
        /// </summary>
        [Column("text25")]
        public string? Text25
        {
            // Text25 uses number 6324 and follows the same order as Text1: read through GetValue,
            // convert through ValueForSet, store with SetField, then announce TextShort25.
            get => TermUtils.GetValue<string?>(_text25, 6324, this);
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 6324, this)))
                    OnPropertyChanged(nameof(TextShort25));
            }
        }

        /// <summary>
        /// Text26
        /// </summary>
        [Column("text26")]
        public string? Text26
        {
            // Text26 uses 6325 for both reading and writing, and column text26 for storage.
            get => TermUtils.GetValue<string?>(_text26, 6325, this);
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 6325, this)))
                    OnPropertyChanged(nameof(TextShort26));
            }
        }

        /// <summary>
        /// Text27
        /// </summary>
        [Column("text27")]
        public string? Text27
        {
            // Text27 uses number 6326. A null in _text27 still passes through GetValue before
            // reaching callers.
            get => TermUtils.GetValue<string?>(_text27, 6326, this);
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 6326, this)))
                    OnPropertyChanged(nameof(TextShort27));
            }
        }

        /// <summary>
        /// Text28
        /// </summary>
        [Column("text28")]
        public string? Text28
        {
            // Text28 is number 6327 and maps to column text28. Its setter announces TextShort28.
            get => TermUtils.GetValue<string?>(_text28, 6327, this);
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 6327, this)))
                    OnPropertyChanged(nameof(TextShort28));
            }
        }

        /// <summary>
        /// Text29
        /// </summary>
        [Column("text29")]
        public string? Text29
        {
            // Text29 uses 6328. The setter announces TextShort29 only after _text29 holds the
            // converted value.
            get => TermUtils.GetValue<string?>(_text29, 6328, this);
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 6328, this)))
                    OnPropertyChanged(nameof(TextShort29));
            }
        }

        /// <summary>
        /// Text30
        /// </summary>
        [Column("text30")]
        public string? Text30
        {
            // Text30 uses number 6329 (6299 + 30). The getter and setter agree on it, as in every
            // text slot.
            get => TermUtils.GetValue<string?>(_text30, 6329, this);
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 6329, this)))
                    OnPropertyChanged(nameof(TextShort30));
            }
        }

        /// <summary>
        /// Text31
        /// </summary>
        [Column("text31")]
        public string? Text31
        {
            // Text31 uses 6330. TextShort31 is computed from this getter through
            // TermUtils.GetTextShort, so it inherits whatever GetValue returns.
            get => TermUtils.GetValue<string?>(_text31, 6330, this);
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 6330, this)))
                    OnPropertyChanged(nameof(TextShort31));
            }
        }

        /// <summary>
        /// Text32
        /// </summary>
        [Column("text32")]
        public string? Text32
        {
            // Text32 uses number 6331 and column text32. The TextShort32 notification depends on
            // SetField returning true.
            get => TermUtils.GetValue<string?>(_text32, 6331, this);
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 6331, this)))
                    OnPropertyChanged(nameof(TextShort32));
            }
        }

        /// <summary>
        /// Text33
        /// </summary>
        [Column("text33")]
        public string? Text33
        {
            // Text33 is number 6332. Like the other text setters, it announces nothing besides
            // TextShort33.
            get => TermUtils.GetValue<string?>(_text33, 6332, this);
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 6332, this)))
                    OnPropertyChanged(nameof(TextShort33));
            }
        }

        /// <summary>
        /// Text34
        /// </summary>
        [Column("text34")]
        public string? Text34
        {
            // Text34 uses 6333 in both directions. Its short form is TextShort34.
            get => TermUtils.GetValue<string?>(_text34, 6333, this);
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 6333, this)))
                    OnPropertyChanged(nameof(TextShort34));
            }
        }

        /// <summary>
        /// Text35
        /// </summary>
        [Column("text35")]
        public string? Text35
        {
            // Text35 uses number 6334 (6299 + 35) and maps to column text35.
            get => TermUtils.GetValue<string?>(_text35, 6334, this);
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 6334, this)))
                    OnPropertyChanged(nameof(TextShort35));
            }
        }

        /// <summary>
        /// Text36
        /// </summary>
        [Column("text36")]
        public string? Text36
        {
            // Text36 uses 6335. A value is converted by ValueForSet before it reaches _text36,
            // never stored raw.
            get => TermUtils.GetValue<string?>(_text36, 6335, this);
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 6335, this)))
                    OnPropertyChanged(nameof(TextShort36));
            }
        }

        /// <summary>
        /// Text37
        /// </summary>
        [Column("text37")]
        public string? Text37
        {
            // Text37 is number 6336. Its pair TextShort37 is refreshed for bindings only through
            // the notification in this setter.
            get => TermUtils.GetValue<string?>(_text37, 6336, this);
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 6336, this)))
                    OnPropertyChanged(nameof(TextShort37));
            }
        }

        /// <summary>
        /// Text38
        /// </summary>
        [Column("text38")]
        public string? Text38
        {
            // Text38 uses 6337, column text38, and the same GetValue and ValueForSet pairing as
            // the other text slots.
            get => TermUtils.GetValue<string?>(_text38, 6337, this);
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 6337, this)))
                    OnPropertyChanged(nameof(TextShort38));
            }
        }

        /// <summary>
        /// Text39
        /// </summary>
        [Column("text39")]
        public string? Text39
        {
            // Text39 uses number 6338. When SetField returns false, TextShort39 stays unannounced.
            get => TermUtils.GetValue<string?>(_text39, 6338, this);
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 6338, this)))
                    OnPropertyChanged(nameof(TextShort39));
            }
        }

        /// <summary>
        /// Text40
        /// </summary>
        [Column("text40")]
        public string? Text40
        {
            // Text40 is number 6339, the fortieth text slot, 6299 + 40.
            get => TermUtils.GetValue<string?>(_text40, 6339, this);
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 6339, this)))
                    OnPropertyChanged(nameof(TextShort40));
            }
        }

        /// <summary>
        /// Text41
        /// </summary>
        [Column("text41")]
        public string? Text41
        {
            // Text41 uses 6340. The entity itself is passed to both TermUtils calls along with the
            // number.
            get => TermUtils.GetValue<string?>(_text41, 6340, this);
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 6340, this)))
                    OnPropertyChanged(nameof(TextShort41));
            }
        }

        /// <summary>
        /// Text42
        /// </summary>
        [Column("text42")]
        public string? Text42
        {
            // Text42 uses number 6341 and maps to column text42. It announces TextShort42 when the
            // stored value changes.
            get => TermUtils.GetValue<string?>(_text42, 6341, this);
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 6341, this)))
                    OnPropertyChanged(nameof(TextShort42));
            }
        }

        /// <summary>
        /// Text43
        /// </summary>
        [Column("text43")]
        public string? Text43
        {
            // Text43 is number 6342. Its backing field _text43 starts null until assigned or
            // loaded.
            get => TermUtils.GetValue<string?>(_text43, 6342, this);
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 6342, this)))
                    OnPropertyChanged(nameof(TextShort43));
            }
        }

        /// <summary>
        /// Text44
        /// </summary>
        [Column("text44")]
        public string? Text44
        {
            // Text44 uses 6343 in getter and setter. TextShort44 reads back through this getter.
            get => TermUtils.GetValue<string?>(_text44, 6343, this);
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 6343, this)))
                    OnPropertyChanged(nameof(TextShort44));
            }
        }

        /// <summary>
        /// Text45
        /// </summary>
        [Column("text45")]
        public string? Text45
        {
            // Text45 uses number 6344 (6299 + 45), column text45.
            get => TermUtils.GetValue<string?>(_text45, 6344, this);
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 6344, this)))
                    OnPropertyChanged(nameof(TextShort45));
            }
        }

        /// <summary>
        /// Text46
        /// </summary>
        [Column("text46")]
        public string? Text46
        {
            // Text46 uses 6345. Only the converted value from ValueForSet reaches _text46.
            get => TermUtils.GetValue<string?>(_text46, 6345, this);
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 6345, this)))
                    OnPropertyChanged(nameof(TextShort46));
            }
        }

        /// <summary>
        /// Text47
        /// </summary>
        [Column("text47")]
        public string? Text47
        {
            // Text47 is number 6346. The nameof reference ties the notification to TextShort47 by
            // name.
            get => TermUtils.GetValue<string?>(_text47, 6346, this);
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 6346, this)))
                    OnPropertyChanged(nameof(TextShort47));
            }
        }

        /// <summary>
        /// Text48
        /// </summary>
        [Column("text48")]
        public string? Text48
        {
            // Text48 uses 6347 and maps to column text48. Its setter announces TextShort48.
            get => TermUtils.GetValue<string?>(_text48, 6347, this);
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 6347, this)))
                    OnPropertyChanged(nameof(TextShort48));
            }
        }

        /// <summary>
        /// Text49
        /// </summary>
        [Column("text49")]
        public string? Text49
        {
            // Text49 uses number 6348. Reads and writes both go through TermUtils with this one
            // number.
            get => TermUtils.GetValue<string?>(_text49, 6348, this);
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 6348, this)))
                    OnPropertyChanged(nameof(TextShort49));
            }
        }

        /// <summary>
        /// Text50
        /// </summary>
        [Column("text50")]
        public string? Text50
        {
            // Text50 is number 6349, halfway through the text block's 6300 to 6399 range.
            get => TermUtils.GetValue<string?>(_text50, 6349, this);
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 6349, this)))
                    OnPropertyChanged(nameof(TextShort50));
            }
        }

        /// <summary>
        /// Text51
        /// </summary>
        [Column("text51")]
        public string? Text51
        {
            // Text51 uses 6350. TextShort51 is derived from this getter on each read.
            get => TermUtils.GetValue<string?>(_text51, 6350, this);
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 6350, this)))
                    OnPropertyChanged(nameof(TextShort51));
            }
        }

        /// <summary>
        /// Text52
        /// </summary>
        [Column("text52")]
        public string? Text52
        {
            // Text52 uses number 6351 and column text52, with the same three-step setter as Text1.
            get => TermUtils.GetValue<string?>(_text52, 6351, this);
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 6351, this)))
                    OnPropertyChanged(nameof(TextShort52));
            }
        }

        /// <summary>
        /// Text53
        /// </summary>
        [Column("text53")]
        public string? Text53
        {
            // Text53 is number 6352 (6299 + 53). It announces TextShort53 only on a change.
            get => TermUtils.GetValue<string?>(_text53, 6352, this);
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 6352, this)))
                    OnPropertyChanged(nameof(TextShort53));
            }
        }

        /// <summary>
        /// Text54
        /// </summary>
        [Column("text54")]
        public string? Text54
        {
            // Text54 uses 6353. A null from the caller passes through ValueForSet like any string.
            get => TermUtils.GetValue<string?>(_text54, 6353, this);
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 6353, this)))
                    OnPropertyChanged(nameof(TextShort54));
            }
        }

        /// <summary>
        /// Text55
        /// </summary>
        [Column("text55")]
        public string? Text55
        {
            // Text55 uses number 6354 and maps to column text55.
            get => TermUtils.GetValue<string?>(_text55, 6354, this);
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 6354, this)))
                    OnPropertyChanged(nameof(TextShort55));
            }
        }

        /// <summary>
        /// Text56
        /// </summary>
        [Column("text56")]
        public string? Text56
        {
            // Text56 is number 6355. The setter touches only _text56 and TextShort56.
            get => TermUtils.GetValue<string?>(_text56, 6355, this);
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 6355, this)))
                    OnPropertyChanged(nameof(TextShort56));
            }
        }

        /// <summary>
        /// Text57
        /// </summary>
        [Column("text57")]
        public string? Text57
        {
            // Text57 uses 6356 in both calls. Its short form is TextShort57.
            get => TermUtils.GetValue<string?>(_text57, 6356, this);
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 6356, this)))
                    OnPropertyChanged(nameof(TextShort57));
            }
        }

        /// <summary>
        /// Text58
        /// </summary>
        [Column("text58")]
        public string? Text58
        {
            // Text58 uses number 6357. GetValue receives _text58, the number and this entity.
            get => TermUtils.GetValue<string?>(_text58, 6357, this);
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 6357, this)))
                    OnPropertyChanged(nameof(TextShort58));
            }
        }

        /// <summary>
        /// Text59
        /// </summary>
        [Column("text59")]
        public string? Text59
        {
            // Text59 is number 6358 and maps to column text59.
            get => TermUtils.GetValue<string?>(_text59, 6358, this);
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 6358, this)))
                    OnPropertyChanged(nameof(TextShort59));
            }
        }

        /// <summary>
        /// Text60
        /// </summary>
        [Column("text60")]
        public string? Text60
        {
            // Text60 uses 6359 (6299 + 60). It announces TextShort60 when SetField reports a
            // change.
            get => TermUtils.GetValue<string?>(_text60, 6359, this);
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 6359, this)))
                    OnPropertyChanged(nameof(TextShort60));
            }
        }

        /// <summary>
        /// Text61
        /// </summary>
        [Column("text61")]
        public string? Text61
        {
            // Text61 uses number 6360. The value stored in _text61 is whatever ValueForSet
            // returns.
            get => TermUtils.GetValue<string?>(_text61, 6360, this);
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 6360, this)))
                    OnPropertyChanged(nameof(TextShort61));
            }
        }

        /// <summary>
        /// Text62
        /// </summary>
        [Column("text62")]
        public string? Text62
        {
            // Text62 is number 6361, column text62, paired with TextShort62.
            get => TermUtils.GetValue<string?>(_text62, 6361, this);
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 6361, this)))
                    OnPropertyChanged(nameof(TextShort62));
            }
        }

        /// <summary>
        /// Text63
        /// </summary>
        [Column("text63")]
        public string? Text63
        {
            // Text63 uses 6362. TextShort63 is recomputed from this getter on each read.
            get => TermUtils.GetValue<string?>(_text63, 6362, this);
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 6362, this)))
                    OnPropertyChanged(nameof(TextShort63));
            }
        }

        /// <summary>
        /// Text64
        /// </summary>
        [Column("text64")]
        public string? Text64
        {
            // Text64 uses number 6363 in both the getter and the setter.
            get => TermUtils.GetValue<string?>(_text64, 6363, this);
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 6363, this)))
                    OnPropertyChanged(nameof(TextShort64));
            }
        }

        /// <summary>
        /// Text65
        /// </summary>
        [Column("text65")]
        public string? Text65
        {
            // Text65 is number 6364 (6299 + 65) and maps to column text65.
            get => TermUtils.GetValue<string?>(_text65, 6364, this);
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 6364, this)))
                    OnPropertyChanged(nameof(TextShort65));
            }
        }

        /// <summary>
        /// Text66
        /// </summary>
        [Column("text66")]
        public string? Text66
        {
            // Text66 uses 6365. No notification reaches TextShort66 if SetField returns false.
            get => TermUtils.GetValue<string?>(_text66, 6365, this);
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 6365, this)))
                    OnPropertyChanged(nameof(TextShort66));
            }
        }

        /// <summary>
        /// Text67
        /// </summary>
        [Column("text67")]
        public string? Text67
        {
            // Text67 uses number 6366. The setter converts, stores, then announces TextShort67, in
            // that order.
            get => TermUtils.GetValue<string?>(_text67, 6366, this);
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 6366, this)))
                    OnPropertyChanged(nameof(TextShort67));
            }
        }

        /// <summary>
        /// Text68
        /// </summary>
        [Column("text68")]
        public string? Text68
        {
            // Text68 is number 6367 and maps to column text68.
            get => TermUtils.GetValue<string?>(_text68, 6367, this);
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 6367, this)))
                    OnPropertyChanged(nameof(TextShort68));
            }
        }

        /// <summary>
        /// Text69
        /// </summary>
        [Column("text69")]
        public string? Text69
        {
            // Text69 uses 6368. Its backing field _text69 starts null.
            get => TermUtils.GetValue<string?>(_text69, 6368, this);
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 6368, this)))
                    OnPropertyChanged(nameof(TextShort69));
            }
        }

        /// <summary>
        /// Text70
        /// </summary>
        [Column("text70")]
        public string? Text70
        {
            // Text70 uses number 6369 (6299 + 70). TextShort70 is its derived short form.
            get => TermUtils.GetValue<string?>(_text70, 6369, this);
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 6369, this)))
                    OnPropertyChanged(nameof(TextShort70));
            }
        }

        /// <summary>
        /// Text71
        /// </summary>
        [Column("text71")]
        public string? Text71
        {
            // Text71 is number 6370. The getter hands _text71 to GetValue rather than returning it
            // directly.
            get => TermUtils.GetValue<string?>(_text71, 6370, this);
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 6370, this)))
                    OnPropertyChanged(nameof(TextShort71));
            }
        }

        /// <summary>
        /// Text72
        /// </summary>
        [Column("text72")]
        public string? Text72
        {
            // Text72 uses 6371 and column text72, announcing TextShort72 on change.
            get => TermUtils.GetValue<string?>(_text72, 6371, this);
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 6371, this)))
                    OnPropertyChanged(nameof(TextShort72));
            }
        }

        /// <summary>
        /// Text73
        /// </summary>
        [Column("text73")]
        public string? Text73
        {
            // Text73 uses number 6372 in both TermUtils calls.
            get => TermUtils.GetValue<string?>(_text73, 6372, this);
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 6372, this)))
                    OnPropertyChanged(nameof(TextShort73));
            }
        }

        /// <summary>
        /// Text74
        /// </summary>
        [Column("text74")]
        public string? Text74
        {
            // Text74 is number 6373. TextShort74 has no field and is computed from this getter.
            get => TermUtils.GetValue<string?>(_text74, 6373, this);
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 6373, this)))
                    OnPropertyChanged(nameof(TextShort74));
            }
        }

        /// <summary>
        /// Text75
        /// </summary>
        [Column("text75")]
        public string? Text75
        {
            // Text75 uses 6374 (6299 + 75) and maps to column text75.
            get => TermUtils.GetValue<string?>(_text75, 6374, this);
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 6374, this)))
                    OnPropertyChanged(nameof(TextShort75));
            }
        }

        /// <summary>
        /// Text76
        /// </summary>
        [Column("text76")]
        public string? Text76
        {
            // Text76 uses number 6375. A null store is announced to TextShort76 like any other
            // change.
            get => TermUtils.GetValue<string?>(_text76, 6375, this);
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 6375, this)))
                    OnPropertyChanged(nameof(TextShort76));
            }
        }

        /// <summary>
        /// Text77
        /// </summary>
        [Column("text77")]
        public string? Text77
        {
            // Text77 is number 6376. Only _text77 and TextShort77 are affected by this setter.
            get => TermUtils.GetValue<string?>(_text77, 6376, this);
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 6376, this)))
                    OnPropertyChanged(nameof(TextShort77));
            }
        }

        /// <summary>
        /// Text78
        /// </summary>
        [Column("text78")]
        public string? Text78
        {
            // Text78 uses 6377 and column text78.
            get => TermUtils.GetValue<string?>(_text78, 6377, this);
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 6377, this)))
                    OnPropertyChanged(nameof(TextShort78));
            }
        }

        /// <summary>
        /// Text79
        /// </summary>
        [Column("text79")]
        public string? Text79
        {
            // Text79 uses number 6378, the same number in getter and setter.
            get => TermUtils.GetValue<string?>(_text79, 6378, this);
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 6378, this)))
                    OnPropertyChanged(nameof(TextShort79));
            }
        }

        /// <summary>
        /// Text80
        /// </summary>
        [Column("text80")]
        public string? Text80
        {
            // Text80 is number 6379 (6299 + 80). It announces TextShort80 when the stored value
            // changes.
            get => TermUtils.GetValue<string?>(_text80, 6379, this);
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 6379, this)))
                    OnPropertyChanged(nameof(TextShort80));
            }
        }

        /// <summary>
        /// Text81
        /// </summary>
        [Column("text81")]
        public string? Text81
        {
            // Text81 uses 6380. ValueForSet's result, not the raw input, goes into _text81.
            get => TermUtils.GetValue<string?>(_text81, 6380, this);
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 6380, this)))
                    OnPropertyChanged(nameof(TextShort81));
            }
        }

        /// <summary>
        /// Text82
        /// </summary>
        [Column("text82")]
        public string? Text82
        {
            // Text82 uses number 6381 and maps to column text82.
            get => TermUtils.GetValue<string?>(_text82, 6381, this);
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 6381, this)))
                    OnPropertyChanged(nameof(TextShort82));
            }
        }

        /// <summary>
        /// Text83
        /// </summary>
        [Column("text83")]
        public string? Text83
        {
            // Text83 is number 6382. TextShort83 is refreshed for bindings through this setter's
            // notification.
            get => TermUtils.GetValue<string?>(_text83, 6382, this);
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 6382, this)))
                    OnPropertyChanged(nameof(TextShort83));
            }
        }

        /// <summary>
        /// Text84
        /// </summary>
        [Column("text84")]
        public string? Text84
        {
            // Text84 uses 6383 for both reading and writing.
            get => TermUtils.GetValue<string?>(_text84, 6383, this);
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 6383, this)))
                    OnPropertyChanged(nameof(TextShort84));
            }
        }

        /// <summary>
        /// Text85
        /// </summary>
        [Column("text85")]
        public string? Text85
        {
            // Text85 uses number 6384 (6299 + 85) and column text85.
            get => TermUtils.GetValue<string?>(_text85, 6384, this);
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 6384, this)))
                    OnPropertyChanged(nameof(TextShort85));
            }
        }

        /// <summary>
        /// Text86
        /// </summary>
        [Column("text86")]
        public string? Text86
        {
            // Text86 is number 6385. Its short form TextShort86 is derived on each read.
            get => TermUtils.GetValue<string?>(_text86, 6385, this);
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 6385, this)))
                    OnPropertyChanged(nameof(TextShort86));
            }
        }

        /// <summary>
        /// Text87
        /// </summary>
        [Column("text87")]
        public string? Text87
        {
            // Text87 uses 6386. SetField's result decides whether TextShort87 is announced.
            get => TermUtils.GetValue<string?>(_text87, 6386, this);
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 6386, this)))
                    OnPropertyChanged(nameof(TextShort87));
            }
        }

        /// <summary>
        /// Text88
        /// </summary>
        [Column("text88")]
        public string? Text88
        {
            // Text88 uses number 6387 and maps to column text88.
            get => TermUtils.GetValue<string?>(_text88, 6387, this);
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 6387, this)))
                    OnPropertyChanged(nameof(TextShort88));
            }
        }

        /// <summary>
        /// Text89
        /// </summary>
        [Column("text89")]
        public string? Text89
        {
            // Text89 is number 6388. The getter passes _text89, the number and this entity to
            // GetValue.
            get => TermUtils.GetValue<string?>(_text89, 6388, this);
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 6388, this)))
                    OnPropertyChanged(nameof(TextShort89));
            }
        }

        /// <summary>
        /// Text90
        /// </summary>
        [Column("text90")]
        public string? Text90
        {
            // Text90 uses 6389 (6299 + 90). It announces TextShort90 on change.
            get => TermUtils.GetValue<string?>(_text90, 6389, this);
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 6389, this)))
                    OnPropertyChanged(nameof(TextShort90));
            }
        }

        /// <summary>
        /// Text91
        /// </summary>
        [Column("text91")]
        public string? Text91
        {
            // Text91 uses number 6390, the same in both TermUtils calls.
            get => TermUtils.GetValue<string?>(_text91, 6390, this);
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 6390, this)))
                    OnPropertyChanged(nameof(TextShort91));
            }
        }

        /// <summary>
        /// Text92
        /// </summary>
        [Column("text92")]
        public string? Text92
        {
            // Text92 is number 6391 and maps to column text92.
            get => TermUtils.GetValue<string?>(_text92, 6391, this);
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 6391, this)))
                    OnPropertyChanged(nameof(TextShort92));
            }
        }

        /// <summary>
        /// Text93
        /// </summary>
        [Column("text93")]
        public string? Text93
        {
            // Text93 uses 6392. TextShort93 has no field of its own.
            get => TermUtils.GetValue<string?>(_text93, 6392, this);
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 6392, this)))
                    OnPropertyChanged(nameof(TextShort93));
            }
        }

        /// <summary>
        /// Text94
        /// </summary>
        [Column("text94")]
        public string? Text94
        {
            // Text94 uses number 6393. Only a change reported by SetField announces TextShort94.
            get => TermUtils.GetValue<string?>(_text94, 6393, this);
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 6393, this)))
                    OnPropertyChanged(nameof(TextShort94));
            }
        }

        /// <summary>
        /// Text95
        /// </summary>
        [Column("text95")]
        public string? Text95
        {
            // Text95 is number 6394 (6299 + 95) and maps to column text95.
            get => TermUtils.GetValue<string?>(_text95, 6394, this);
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 6394, this)))
                    OnPropertyChanged(nameof(TextShort95));
            }
        }

        /// <summary>
        /// Text96
        /// </summary>
        [Column("text96")]
        public string? Text96
        {
            // Text96 uses 6395. Its stored value is the ValueForSet result.
            get => TermUtils.GetValue<string?>(_text96, 6395, this);
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 6395, this)))
                    OnPropertyChanged(nameof(TextShort96));
            }
        }

        /// <summary>
        /// Text97
        /// </summary>
        [Column("text97")]
        public string? Text97
        {
            // Text97 uses number 6396 and announces TextShort97 on change.
            get => TermUtils.GetValue<string?>(_text97, 6396, this);
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 6396, this)))
                    OnPropertyChanged(nameof(TextShort97));
            }
        }

        /// <summary>
        /// Text98
        /// </summary>
        [Column("text98")]
        public string? Text98
        {
            // Text98 is number 6397 and maps to column text98.
            get => TermUtils.GetValue<string?>(_text98, 6397, this);
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 6397, this)))
                    OnPropertyChanged(nameof(TextShort98));
            }
        }

        /// <summary>
        /// Text99
        /// </summary>
        [Column("text99")]
        public string? Text99
        {
            // Text99 uses 6398, paired with TextShort99.
            get => TermUtils.GetValue<string?>(_text99, 6398, this);
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 6398, this)))
                    OnPropertyChanged(nameof(TextShort99));
            }
        }

        /// <summary>
        /// Text100
        /// </summary>
        [Column("text100")]
        public string? Text100
        {
            // Text100 is the last text slot, number 6399 (6299 + 100). Num1 continues the sequence
            // at 6400.
            get => TermUtils.GetValue<string?>(_text100, 6399, this);
            set
            {
                // As for every text slot, TextShort100 is announced only after _text100 has
                // actually changed.
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 6399, this)))
                    OnPropertyChanged(nameof(TextShort100));
            }
        }


        /// <summary>
        /// TextShort1
        /// </summary>
        [NotMapped]
        public string? TextShort1 => TermUtils.GetTextShort(Text1);

        /// <summary>
        /// TextShort2
        /// </summary>
        [NotMapped]
        public string? TextShort2 => TermUtils.GetTextShort(Text2);

        /// <summary>
        /// TextShort3
        /// </summary>
        [NotMapped]
        public string? TextShort3 => TermUtils.GetTextShort(Text3);

        /// <summary>
        /// TextShort4
        /// </summary>
        [NotMapped]
        public string? TextShort4 => TermUtils.GetTextShort(Text4);

        /// <summary>
        /// TextShort5
        /// </summary>
        [NotMapped]
        public string? TextShort5 => TermUtils.GetTextShort(Text5);

        /// <summary>
        /// TextShort6
        /// </summary>
        [NotMapped]
        public string? TextShort6 => TermUtils.GetTextShort(Text6);

        /// <summary>
        /// TextShort7
        /// </summary>
        [NotMapped]
        public string? TextShort7 => TermUtils.GetTextShort(Text7);

        /// <summary>
        /// TextShort8
        /// </summary>
        [NotMapped]
        public string? TextShort8 => TermUtils.GetTextShort(Text8);

        /// <summary>
        /// TextShort9
        /// </summary>
        [NotMapped]
        public string? TextShort9 => TermUtils.GetTextShort(Text9);

        /// <summary>
        /// TextShort10
        /// </summary>
        [NotMapped]
        public string? TextShort10 => TermUtils.GetTextShort(Text10);

        /// <summary>
        /// TextShort11
        /// </summary>
        [NotMapped]
        public string? TextShort11 => TermUtils.GetTextShort(Text11);

        /// <summary>
        /// TextShort12
        /// </summary>
        [NotMapped]
        public string? TextShort12 => TermUtils.GetTextShort(Text12);

        /// <summary>
        /// TextShort13
        /// </summary>
        [NotMapped]
        public string? TextShort13 => TermUtils.GetTextShort(Text13);

        /// <summary>
        /// TextShort14
        /// </summary>
        [NotMapped]
        public string? TextShort14 => TermUtils.GetTextShort(Text14);

        /// <summary>
        /// TextShort15
        /// </summary>
        [NotMapped]
        public string? TextShort15 => TermUtils.GetTextShort(Text15);

        /// <summary>
        /// TextShort16
        /// </summary>
        [NotMapped]
        public string? TextShort16 => TermUtils.GetTextShort(Text16);

        /// <summary>
        /// TextShort17
        /// </summary>
        [NotMapped]
        public string? TextShort17 => TermUtils.GetTextShort(Text17);

        /// <summary>
        /// TextShort18
        /// </summary>
        [NotMapped]
        public string? TextShort18 => TermUtils.GetTextShort(Text18);

        /// <summary>
        /// TextShort19
        /// </summary>
        [NotMapped]
        public string? TextShort19 => TermUtils.GetTextShort(Text19);

        /// <summary>
        /// TextShort20
        /// </summary>
        [NotMapped]
        public string? TextShort20 => TermUtils.GetTextShort(Text20);

        /// <summary>
        /// TextShort21
        /// </summary>
        [NotMapped]
        public string? TextShort21 => TermUtils.GetTextShort(Text21);

        /// <summary>
        /// TextShort22
        /// </summary>
        [NotMapped]
        public string? TextShort22 => TermUtils.GetTextShort(Text22);

        /// <summary>
        /// TextShort23
        /// </summary>
        [NotMapped]
        public string? TextShort23 => TermUtils.GetTextShort(Text23);

        /// <summary>
        /// TextShort24
        /// </summary>
        [NotMapped]
        public string? TextShort24 => TermUtils.GetTextShort(Text24);

        /// <summary>
        /// TextShort25
        /// </summary>
        [NotMapped]
        public string? TextShort25 => TermUtils.GetTextShort(Text25);

        /// <summary>
        /// TextShort26
        /// </summary>
        [NotMapped]
        public string? TextShort26 => TermUtils.GetTextShort(Text26);

        /// <summary>
        /// TextShort27
        /// </summary>
        [NotMapped]
        public string? TextShort27 => TermUtils.GetTextShort(Text27);

        /// <summary>
        /// TextShort28
        /// </summary>
        [NotMapped]
        public string? TextShort28 => TermUtils.GetTextShort(Text28);

        /// <summary>
        /// TextShort29
        /// </summary>
        [NotMapped]
        public string? TextShort29 => TermUtils.GetTextShort(Text29);

        /// <summary>
        /// TextShort30
        /// </summary>
        [NotMapped]
        public string? TextShort30 => TermUtils.GetTextShort(Text30);

        /// <summary>
        /// TextShort31
        /// </summary>
        [NotMapped]
        public string? TextShort31 => TermUtils.GetTextShort(Text31);

        /// <summary>
        /// TextShort32
        /// </summary>
        [NotMapped]
        public string? TextShort32 => TermUtils.GetTextShort(Text32);

        /// <summary>
        /// TextShort33
        /// </summary>
        [NotMapped]
        public string? TextShort33 => TermUtils.GetTextShort(Text33);

        /// <summary>
        /// TextShort34
        /// </summary>
        [NotMapped]
        public string? TextShort34 => TermUtils.GetTextShort(Text34);

        /// <summary>
        /// TextShort35
        /// </summary>
        [NotMapped]
        public string? TextShort35 => TermUtils.GetTextShort(Text35);

        /// <summary>
        /// TextShort36
        /// </summary>
        [NotMapped]
        public string? TextShort36 => TermUtils.GetTextShort(Text36);

        /// <summary>
        /// TextShort37
        /// </summary>
        [NotMapped]
        public string? TextShort37 => TermUtils.GetTextShort(Text37);

        /// <summary>
        /// TextShort38
        /// </summary>
        [NotMapped]
        public string? TextShort38 => TermUtils.GetTextShort(Text38);

        /// <summary>
        /// TextShort39
        /// </summary>
        [NotMapped]
        public string? TextShort39 => TermUtils.GetTextShort(Text39);

        /// <summary>
        /// TextShort40
        /// </summary>
        [NotMapped]
        public string? TextShort40 => TermUtils.GetTextShort(Text40);

        /// <summary>
        /// TextShort41
        /// </summary>
        [NotMapped]
        public string? TextShort41 => TermUtils.GetTextShort(Text41);

        /// <summary>
        /// TextShort42
        /// </summary>
        [NotMapped]
        public string? TextShort42 => TermUtils.GetTextShort(Text42);

        /// <summary>
        /// TextShort43
        /// </summary>
        [NotMapped]
        public string? TextShort43 => TermUtils.GetTextShort(Text43);

        /// <summary>
        /// TextShort44
        /// </summary>
        [NotMapped]
        public string? TextShort44 => TermUtils.GetTextShort(Text44);

        /// <summary>
        /// TextShort45
        /// </summary>
        [NotMapped]
        public string? TextShort45 => TermUtils.GetTextShort(Text45);

        /// <summary>
        /// TextShort46
        /// </summary>
        [NotMapped]
        public string? TextShort46 => TermUtils.GetTextShort(Text46);

        /// <summary>
        /// TextShort47
        /// </summary>
        [NotMapped]
        public string? TextShort47 => TermUtils.GetTextShort(Text47);

        /// <summary>
        /// TextShort48
        /// </summary>
        [NotMapped]
        public string? TextShort48 => TermUtils.GetTextShort(Text48);

        /// <summary>
        /// TextShort49
        /// </summary>
        [NotMapped]
        public string? TextShort49 => TermUtils.GetTextShort(Text49);

        /// <summary>
        /// TextShort50
        /// </summary>
        [NotMapped]
        public string? TextShort50 => TermUtils.GetTextShort(Text50);

        /// <summary>
        /// TextShort51
        /// </summary>
        [NotMapped]
        public string? TextShort51 => TermUtils.GetTextShort(Text51);

        /// <summary>
        /// TextShort52
        /// </summary>
        [NotMapped]
        public string? TextShort52 => TermUtils.GetTextShort(Text52);

        /// <summary>
        /// TextShort53
        /// </summary>
        [NotMapped]
        public string? TextShort53 => TermUtils.GetTextShort(Text53);

        /// <summary>
        /// TextShort54
        /// </summary>
        [NotMapped]
        public string? TextShort54 => TermUtils.GetTextShort(Text54);

        /// <summary>
        /// TextShort55
        /// </summary>
        [NotMapped]
        public string? TextShort55 => TermUtils.GetTextShort(Text55);

        /// <summary>
        /// TextShort56
        /// </summary>
        [NotMapped]
        public string? TextShort56 => TermUtils.GetTextShort(Text56);

        /// <summary>
        /// TextShort57
        /// </summary>
        [NotMapped]
        public string? TextShort57 => TermUtils.GetTextShort(Text57);

        /// <summary>
        /// TextShort58
        /// </summary>
        [NotMapped]
        public string? TextShort58 => TermUtils.GetTextShort(Text58);

        /// <summary>
        /// TextShort59
        /// </summary>
        [NotMapped]
        public string? TextShort59 => TermUtils.GetTextShort(Text59);

        /// <summary>
        /// TextShort60
        /// </summary>
        [NotMapped]
        public string? TextShort60 => TermUtils.GetTextShort(Text60);

        /// <summary>
        /// TextShort61
        /// </summary>
        [NotMapped]
        public string? TextShort61 => TermUtils.GetTextShort(Text61);

        /// <summary>
        /// TextShort62
        /// </summary>
        [NotMapped]
        public string? TextShort62 => TermUtils.GetTextShort(Text62);

        /// <summary>
        /// TextShort63
        /// </summary>
        [NotMapped]
        public string? TextShort63 => TermUtils.GetTextShort(Text63);

        /// <summary>
        /// TextShort64
        /// </summary>
        [NotMapped]
        public string? TextShort64 => TermUtils.GetTextShort(Text64);

        /// <summary>
        /// TextShort65
        /// </summary>
        [NotMapped]
        public string? TextShort65 => TermUtils.GetTextShort(Text65);

        /// <summary>
        /// TextShort66
        /// </summary>
        [NotMapped]
        public string? TextShort66 => TermUtils.GetTextShort(Text66);

        /// <summary>
        /// TextShort67
        /// </summary>
        [NotMapped]
        public string? TextShort67 => TermUtils.GetTextShort(Text67);

        /// <summary>
        /// TextShort68
        /// </summary>
        [NotMapped]
        public string? TextShort68 => TermUtils.GetTextShort(Text68);

        /// <summary>
        /// TextShort69
        /// </summary>
        [NotMapped]
        public string? TextShort69 => TermUtils.GetTextShort(Text69);

        /// <summary>
        /// TextShort70
        /// </summary>
        [NotMapped]
        public string? TextShort70 => TermUtils.GetTextShort(Text70);

        /// <summary>
        /// TextShort71
        /// </summary>
        [NotMapped]
        public string? TextShort71 => TermUtils.GetTextShort(Text71);

        /// <summary>
        /// TextShort72
        /// </summary>
        [NotMapped]
        public string? TextShort72 => TermUtils.GetTextShort(Text72);

        /// <summary>
        /// TextShort73
        /// </summary>
        [NotMapped]
        public string? TextShort73 => TermUtils.GetTextShort(Text73);

        /// <summary>
        /// TextShort74
        /// </summary>
        [NotMapped]
        public string? TextShort74 => TermUtils.GetTextShort(Text74);

        /// <summary>
        /// TextShort75
        /// </summary>
        [NotMapped]
        public string? TextShort75 => TermUtils.GetTextShort(Text75);

        /// <summary>
        /// TextShort76
        /// </summary>
        [NotMapped]
        public string? TextShort76 => TermUtils.GetTextShort(Text76);

        /// <summary>
        /// TextShort77
        /// </summary>
        [NotMapped]
        public string? TextShort77 => TermUtils.GetTextShort(Text77);

        /// <summary>
        /// TextShort78
        /// </summary>
        [NotMapped]
        public string? TextShort78 => TermUtils.GetTextShort(Text78);

        /// <summary>
        /// TextShort79
        /// </summary>
        [NotMapped]
        public string? TextShort79 => TermUtils.GetTextShort(Text79);

        /// <summary>
        /// TextShort80
        /// </summary>
        [NotMapped]
        public string? TextShort80 => TermUtils.GetTextShort(Text80);

        /// <summary>
        /// TextShort81
        /// </summary>
        [NotMapped]
        public string? TextShort81 => TermUtils.GetTextShort(Text81);

        /// <summary>
        /// TextShort82
        /// </summary>
        [NotMapped]
        public string? TextShort82 => TermUtils.GetTextShort(Text82);

        /// <summary>
        /// TextShort83
        /// </summary>
        [NotMapped]
        public string? TextShort83 => TermUtils.GetTextShort(Text83);

        /// <summary>
        /// TextShort84
        /// </summary>
        [NotMapped]
        public string? TextShort84 => TermUtils.GetTextShort(Text84);

        /// <summary>
        /// TextShort85
        /// </summary>
        [NotMapped]
        public string? TextShort85 => TermUtils.GetTextShort(Text85);

        /// <summary>
        /// TextShort86
        /// </summary>
        [NotMapped]
        public string? TextShort86 => TermUtils.GetTextShort(Text86);

        /// <summary>
        /// TextShort87
        /// </summary>
        [NotMapped]
        public string? TextShort87 => TermUtils.GetTextShort(Text87);

        /// <summary>
        /// TextShort88
        /// </summary>
        [NotMapped]
        public string? TextShort88 => TermUtils.GetTextShort(Text88);

        /// <summary>
        /// TextShort89
        /// </summary>
        [NotMapped]
        public string? TextShort89 => TermUtils.GetTextShort(Text89);

        /// <summary>
        /// TextShort90
        /// </summary>
        [NotMapped]
        public string? TextShort90 => TermUtils.GetTextShort(Text90);

        /// <summary>
        /// TextShort91
        /// </summary>
        [NotMapped]
        public string? TextShort91 => TermUtils.GetTextShort(Text91);

        /// <summary>
        /// TextShort92
        /// </summary>
        [NotMapped]
        public string? TextShort92 => TermUtils.GetTextShort(Text92);

        /// <summary>
        /// TextShort93
        /// </summary>
        [NotMapped]
        public string? TextShort93 => TermUtils.GetTextShort(Text93);

        /// <summary>
        /// TextShort94
        /// </summary>
        [NotMapped]
        public string? TextShort94 => TermUtils.GetTextShort(Text94);

        /// <summary>
        /// TextShort95
        /// </summary>
        [NotMapped]
        public string? TextShort95 => TermUtils.GetTextShort(Text95);

        /// <summary>
        /// TextShort96
        /// </summary>
        [NotMapped]
        public string? TextShort96 => TermUtils.GetTextShort(Text96);

        /// <summary>
        /// TextShort97
        /// </summary>
        [NotMapped]
        public string? TextShort97 => TermUtils.GetTextShort(Text97);

        /// <summary>
        /// TextShort98
        /// </summary>
        [NotMapped]
        public string? TextShort98 => TermUtils.GetTextShort(Text98);

        /// <summary>
        /// TextShort99
        /// </summary>
        [NotMapped]
        public string? TextShort99 => TermUtils.GetTextShort(Text99);

        /// <summary>
        /// TextShort100
        /// </summary>
        [NotMapped]
        public string? TextShort100 => TermUtils.GetTextShort(Text100);

        #endregion

        #region Num
        /// <summary>
        /// Num1
        /// </summary>
        [Column("num1")]
        public decimal? Num1
        {
            // Num1 reads through GetValue<decimal?> with number 6400, the first number after the
            // text block. A null field goes through the same call as a value.
            get => TermUtils.GetValue<decimal?>(_num1, 6400, this);
            // The numeric setters store the ValueForSet result with SetField and announce nothing
            // else, because no NotMapped property in this class is derived from a Num slot.
            set => SetField(ref _num1, TermUtils.ValueForSet(value, 6400, this));
        }

        /// <summary>
        /// Num2
        /// </summary>
        [Column("num2")]
        public decimal? Num2
        {
            // Num2 uses 6401 in both the getter and the setter, and column num2.
            get => TermUtils.GetValue<decimal?>(_num2, 6401, this);
            set => SetField(ref _num2, TermUtils.ValueForSet(value, 6401, this));
        }

        /// <summary>
        /// Num3
        /// </summary>
        [Column("num3")]
        public decimal? Num3
        {
            // Num3 uses number 6402. Every Num slot N uses 6399 + N.
            get => TermUtils.GetValue<decimal?>(_num3, 6402, this);
            set => SetField(ref _num3, TermUtils.ValueForSet(value, 6402, this));
        }

        /// <summary>
        /// Num4
        /// </summary>
        [Column("num4")]
        public decimal? Num4
        {
            // Num4 uses 6403. A null decimal passes through both TermUtils calls like any value.
            get => TermUtils.GetValue<decimal?>(_num4, 6403, this);
            set => SetField(ref _num4, TermUtils.ValueForSet(value, 6403, this));
        }

        /// <summary>
        /// Num5
        /// </summary>
        [Column("num5")]
        public decimal? Num5
        {
            // Num5 uses number 6404 and maps to column num5.
            get => TermUtils.GetValue<decimal?>(_num5, 6404, this);
            set => SetField(ref _num5, TermUtils.ValueForSet(value, 6404, this));
        }

        /// <summary>
        /// Num6
        /// </summary>
        [Column("num6")]
        public decimal? Num6
        {
            // Num6 uses 6405. SetField receives the converted value, not the raw input.
            get => TermUtils.GetValue<decimal?>(_num6, 6405, this);
            set => SetField(ref _num6, TermUtils.ValueForSet(value, 6405, this));
        }

        /// <summary>
        /// Num7
        /// </summary>
        [Column("num7")]
        public decimal? Num7
        {
            // Num7 uses number 6406, the same in both calls.
            get => TermUtils.GetValue<decimal?>(_num7, 6406, this);
            set => SetField(ref _num7, TermUtils.ValueForSet(value, 6406, this));
        }

        /// <summary>
        /// Num8
        /// </summary>
        [Column("num8")]
        public decimal? Num8
        {
            // Num8 uses 6407 and column num8.
            get => TermUtils.GetValue<decimal?>(_num8, 6407, this);
            set => SetField(ref _num8, TermUtils.ValueForSet(value, 6407, this));
        }

        /// <summary>
        /// Num9
        /// </summary>
        [Column("num9")]
        public decimal? Num9
        {
            // Num9 uses number 6408 (6399 + 9).
            get => TermUtils.GetValue<decimal?>(_num9, 6408, this);
            set => SetField(ref _num9, TermUtils.ValueForSet(value, 6408, this));
        }

        /// <summary>
        /// Num10
        /// </summary>
        [Column("num10")]
        public decimal? Num10
        {
            // Num10 uses 6409. It has no derived display property to announce.
            get => TermUtils.GetValue<decimal?>(_num10, 6409, this);
            set => SetField(ref _num10, TermUtils.ValueForSet(value, 6409, this));
        }

        /// <summary>
        /// Num11
        /// </summary>
        [Column("num11")]
        public decimal? Num11
        {
            // Num11 uses number 6410 and maps to column num11.
            get => TermUtils.GetValue<decimal?>(_num11, 6410, this);
            set => SetField(ref _num11, TermUtils.ValueForSet(value, 6410, this));
        }

        /// <summary>
        /// Num12
        /// </summary>
        [Column("num12")]
        public decimal? Num12
        {
            // Num12 uses 6411 for both reading and writing.
            get => TermUtils.GetValue<decimal?>(_num12, 6411, this);
            set => SetField(ref _num12, TermUtils.ValueForSet(value, 6411, this));
        }

        /// <summary>
        /// Num13
        /// </summary>
        [Column("num13")]
        public decimal? Num13
        {
            // Num13 uses number 6412. Its field starts null.
            get => TermUtils.GetValue<decimal?>(_num13, 6412, this);
            set => SetField(ref _num13, TermUtils.ValueForSet(value, 6412, this));
        }

        /// <summary>
        /// Num14
        /// </summary>
        [Column("num14")]
        public decimal? Num14
        {
            // Num14 uses 6413 and column num14.
            get => TermUtils.GetValue<decimal?>(_num14, 6413, this);
            set => SetField(ref _num14, TermUtils.ValueForSet(value, 6413, this));
        }

        /// <summary>
        /// Num15
        /// </summary>
        [Column("num15")]
        public decimal? Num15
        {
            // Num15 uses number 6414 (6399 + 15).
            get => TermUtils.GetValue<decimal?>(_num15, 6414, this);
            set => SetField(ref _num15, TermUtils.ValueForSet(value, 6414, this));
        }

        /// <summary>
        /// Num16
        /// </summary>
        [Column("num16")]
        public decimal? Num16
        {
            // Num16 uses 6415 in both TermUtils calls.
            get => TermUtils.GetValue<decimal?>(_num16, 6415, this);
            set => SetField(ref _num16, TermUtils.ValueForSet(value, 6415, this));
        }

        /// <summary>
        /// Num17
        /// </summary>
        [Column("num17")]
        public decimal? Num17
        {
            // Num17 uses number 6416 and maps to column num17.
            get => TermUtils.GetValue<decimal?>(_num17, 6416, this);
            set => SetField(ref _num17, TermUtils.ValueForSet(value, 6416, this));
        }

        /// <summary>
        /// Num18
        /// </summary>
        [Column("num18")]
        public decimal? Num18
        {
            // Num18 uses 6417. The getter passes this entity along with the field.
            get => TermUtils.GetValue<decimal?>(_num18, 6417, this);
            set => SetField(ref _num18, TermUtils.ValueForSet(value, 6417, this));
        }

        /// <summary>
        /// Num19
        /// </summary>
        [Column("num19")]
        public decimal? Num19
        {
            // Num19 uses number 6418.
            get => TermUtils.GetValue<decimal?>(_num19, 6418, this);
            set => SetField(ref _num19, TermUtils.ValueForSet(value, 6418, this));
        }

        /// <summary>
        /// Num20
        /// </summary>
        [Column("num20")]
        public decimal? Num20
        {
            // Num20 is the last decimal slot, number 6419. Int1 continues the sequence at 6420.
            get => TermUtils.GetValue<decimal?>(_num20, 6419, this);
            set => SetField(ref _num20, TermUtils.ValueForSet(value, 6419, this));
        }

        #endregion

        #region Int
        /// <summary>
        /// Int1
        /// </summary>
        [Column("int1")]
        public int? Int1
        {
            // Int1 uses number 6420, twenty past Num1's 6400, with GetValue and ValueForSet typed
            // to int?.
            get => TermUtils.GetValue<int?>(_int1, 6420, this);
            // As with the decimal slots, no property here is derived from an Int slot, so SetField
            // is the whole of the setter.
            set => SetField(ref _int1, TermUtils.ValueForSet(value, 6420, this));
        }

        /// <summary>
        /// Int2
        /// </summary>
        [Column("int2")]
        public int? Int2
        {
            // Int2 uses 6421. Every Int slot N uses 6419 + N.
            get => TermUtils.GetValue<int?>(_int2, 6421, this);
            set => SetField(ref _int2, TermUtils.ValueForSet(value, 6421, this));
        }

        /// <summary>
        /// Int3
        /// </summary>
        [Column("int3")]
        public int? Int3
        {
            // Int3 uses number 6422 and column int3.
            get => TermUtils.GetValue<int?>(_int3, 6422, this);
            set => SetField(ref _int3, TermUtils.ValueForSet(value, 6422, this));
        }

        /// <summary>
        /// Int4
        /// </summary>
        [Column("int4")]
        public int? Int4
        {
            // Int4 uses 6423 in both the getter and the setter.
            get => TermUtils.GetValue<int?>(_int4, 6423, this);
            set => SetField(ref _int4, TermUtils.ValueForSet(value, 6423, this));
        }

        /// <summary>
        /// Int5
        /// </summary>
        [Column("int5")]
        public int? Int5
        {
            // Int5 uses number 6424. A null integer passes through both calls.
            get => TermUtils.GetValue<int?>(_int5, 6424, this);
            set => SetField(ref _int5, TermUtils.ValueForSet(value, 6424, this));
        }

        /// <summary>
        /// Int6
        /// </summary>
        [Column("int6")]
        public int? Int6
        {
            // Int6 uses 6425 and maps to column int6.
            get => TermUtils.GetValue<int?>(_int6, 6425, this);
            set => SetField(ref _int6, TermUtils.ValueForSet(value, 6425, this));
        }

        /// <summary>
        /// Int7
        /// </summary>
        [Column("int7")]
        public int? Int7
        {
            // Int7 uses number 6426 (6419 + 7).
            get => TermUtils.GetValue<int?>(_int7, 6426, this);
            set => SetField(ref _int7, TermUtils.ValueForSet(value, 6426, this));
        }

        /// <summary>
        /// Int8
        /// </summary>
        [Column("int8")]
        public int? Int8
        {
            // Int8 uses 6427. Only the converted value is stored.
            get => TermUtils.GetValue<int?>(_int8, 6427, this);
            set => SetField(ref _int8, TermUtils.ValueForSet(value, 6427, this));
        }

        /// <summary>
        /// Int9
        /// </summary>
        [Column("int9")]
        public int? Int9
        {
            // Int9 uses number 6428 and column int9.
            get => TermUtils.GetValue<int?>(_int9, 6428, this);
            set => SetField(ref _int9, TermUtils.ValueForSet(value, 6428, this));
        }

        /// <summary>
        /// Int10
        /// </summary>
        [Column("int10")]
        public int? Int10
        {
            // Int10 uses 6429, the same in both calls.
            get => TermUtils.GetValue<int?>(_int10, 6429, this);
            set => SetField(ref _int10, TermUtils.ValueForSet(value, 6429, this));
        }

        /// <summary>
        /// Int11
        /// </summary>
        [Column("int11")]
        public int? Int11
        {
            // Int11 uses number 6430.
            get => TermUtils.GetValue<int?>(_int11, 6430, this);
            set => SetField(ref _int11, TermUtils.ValueForSet(value, 6430, this));
        }

        /// <summary>
        /// Int12
        /// </summary>
        [Column("int12")]
        public int? Int12
        {
            // Int12 uses 6431 and maps to column int12.
            get => TermUtils.GetValue<int?>(_int12, 6431, this);
            set => SetField(ref _int12, TermUtils.ValueForSet(value, 6431, this));
        }

        /// <summary>
        /// Int13
        /// </summary>
        [Column("int13")]
        public int? Int13
        {
            // Int13 uses number 6432 (6419 + 13).
            get => TermUtils.GetValue<int?>(_int13, 6432, this);
            set => SetField(ref _int13, TermUtils.ValueForSet(value, 6432, this));
        }

        /// <summary>
        /// Int14
        /// </summary>
        [Column("int14")]
        public int? Int14
        {
            // Int14 uses 6433. Its field starts null.
            get => TermUtils.GetValue<int?>(_int14, 6433, this);
            set => SetField(ref _int14, TermUtils.ValueForSet(value, 6433, this));
        }

        /// <summary>
        /// Int15
        /// </summary>
        [Column("int15")]
        public int? Int15
        {
            // Int15 uses number 6434 and column int15.
            get => TermUtils.GetValue<int?>(_int15, 6434, this);
            set => SetField(ref _int15, TermUtils.ValueForSet(value, 6434, this));
        }

        /// <summary>
        /// Int16
        /// </summary>
        [Column("int16")]
        public int? Int16
        {
            // Int16 uses 6435 in getter and setter.
            get => TermUtils.GetValue<int?>(_int16, 6435, this);
            set => SetField(ref _int16, TermUtils.ValueForSet(value, 6435, this));
        }

        /// <summary>
        /// Int17
        /// </summary>
        [Column("int17")]
        public int? Int17
        {
            // Int17 uses number 6436.
            get => TermUtils.GetValue<int?>(_int17, 6436, this);
            set => SetField(ref _int17, TermUtils.ValueForSet(value, 6436, this));
        }

        /// <summary>
        /// Int18
        /// </summary>
        [Column("int18")]
        public int? Int18
        {
            // Int18 uses 6437 and maps to column int18.
            get => TermUtils.GetValue<int?>(_int18, 6437, this);
            set => SetField(ref _int18, TermUtils.ValueForSet(value, 6437, this));
        }

        /// <summary>
        /// Int19
        /// </summary>
        [Column("int19")]
        public int? Int19
        {
            // Int19 uses number 6438 (6419 + 19).
            get => TermUtils.GetValue<int?>(_int19, 6438, this);
            set => SetField(ref _int19, TermUtils.ValueForSet(value, 6438, this));
        }

        /// <summary>
        /// Int20
        /// </summary>
        [Column("int20")]
        public int? Int20
        {
            // Int20 is the last integer slot, number 6439. Check1 continues the sequence at 6440.
            get => TermUtils.GetValue<int?>(_int20, 6439, this);
            set => SetField(ref _int20, TermUtils.ValueForSet(value, 6439, this));
        }

        #endregion

        #region Check
        /// <summary>
        /// Check1
        /// </summary>
        [Column("check1")]
        public bool Check1
        {
            // Check1 uses GetValue<bool> with 6440. Because the type is not nullable, the getter
            // and ValueForSet always yield true or false, never null.
            get => TermUtils.GetValue<bool>(_check1, 6440, this);
            // This setter uses SetField alone. These mapped check slots are separate from the
            // NotMapped Check selection flag, which bypasses TermUtils.
            set => SetField(ref _check1, TermUtils.ValueForSet(value, 6440, this));
        }

        /// <summary>
        /// Check2
        /// </summary>
        [Column("check2")]
        public bool Check2
        {
            // Check2 uses 6441. Every Check slot N uses 6439 + N.
            get => TermUtils.GetValue<bool>(_check2, 6441, this);
            set => SetField(ref _check2, TermUtils.ValueForSet(value, 6441, this));
        }

        /// <summary>
        /// Check3
        /// </summary>
        [Column("check3")]
        public bool Check3
        {
            // Check3 uses number 6442 and column check3.
            get => TermUtils.GetValue<bool>(_check3, 6442, this);
            set => SetField(ref _check3, TermUtils.ValueForSet(value, 6442, this));
        }

        /// <summary>
        /// Check4
        /// </summary>
        [Column("check4")]
        public bool Check4
        {
            // Check4 uses 6443 in both calls and starts false.
            get => TermUtils.GetValue<bool>(_check4, 6443, this);
            set => SetField(ref _check4, TermUtils.ValueForSet(value, 6443, this));
        }

        /// <summary>
        /// Check5
        /// </summary>
        [Column("check5")]
        public bool Check5
        {
            // Check5 uses number 6444.
            get => TermUtils.GetValue<bool>(_check5, 6444, this);
            set => SetField(ref _check5, TermUtils.ValueForSet(value, 6444, this));
        }

        /// <summary>
        /// Check6
        /// </summary>
        [Column("check6")]
        public bool Check6
        {
            // Check6 uses 6445 and maps to column check6.
            get => TermUtils.GetValue<bool>(_check6, 6445, this);
            set => SetField(ref _check6, TermUtils.ValueForSet(value, 6445, this));
        }

        /// <summary>
        /// Check7
        /// </summary>
        [Column("check7")]
        public bool Check7
        {
            // Check7 uses number 6446 (6439 + 7).
            get => TermUtils.GetValue<bool>(_check7, 6446, this);
            set => SetField(ref _check7, TermUtils.ValueForSet(value, 6446, this));
        }

        /// <summary>
        /// Check8
        /// </summary>
        [Column("check8")]
        public bool Check8
        {
            // Check8 uses 6447. The converted bool is what SetField stores.
            get => TermUtils.GetValue<bool>(_check8, 6447, this);
            set => SetField(ref _check8, TermUtils.ValueForSet(value, 6447, this));
        }

        /// <summary>
        /// Check9
        /// </summary>
        [Column("check9")]
        public bool Check9
        {
            // Check9 uses number 6448 and column check9.
            get => TermUtils.GetValue<bool>(_check9, 6448, this);
            set => SetField(ref _check9, TermUtils.ValueForSet(value, 6448, this));
        }

        /// <summary>
        /// Check10
        /// </summary>
        [Column("check10")]
        public bool Check10
        {
            // Check10 uses 6449 for both reading and writing.
            get => TermUtils.GetValue<bool>(_check10, 6449, this);
            set => SetField(ref _check10, TermUtils.ValueForSet(value, 6449, this));
        }

        /// <summary>
        /// Check11
        /// </summary>
        [Column("check11")]
        public bool Check11
        {
            // Check11 uses number 6450.
            get => TermUtils.GetValue<bool>(_check11, 6450, this);
            set => SetField(ref _check11, TermUtils.ValueForSet(value, 6450, this));
        }

        /// <summary>
        /// Check12
        /// </summary>
        [Column("check12")]
        public bool Check12
        {
            // Check12 uses 6451 and maps to column check12.
            get => TermUtils.GetValue<bool>(_check12, 6451, this);
            set => SetField(ref _check12, TermUtils.ValueForSet(value, 6451, this));
        }

        /// <summary>
        /// Check13
        /// </summary>
        [Column("check13")]
        public bool Check13
        {
            // Check13 uses number 6452 (6439 + 13).
            get => TermUtils.GetValue<bool>(_check13, 6452, this);
            set => SetField(ref _check13, TermUtils.ValueForSet(value, 6452, this));
        }

        /// <summary>
        /// Check14
        /// </summary>
        [Column("check14")]
        public bool Check14
        {
            // Check14 uses 6453 and starts false like every check slot.
            get => TermUtils.GetValue<bool>(_check14, 6453, this);
            set => SetField(ref _check14, TermUtils.ValueForSet(value, 6453, this));
        }

        /// <summary>
        /// Check15
        /// </summary>
        [Column("check15")]
        public bool Check15
        {
            // Check15 uses number 6454 and column check15.
            get => TermUtils.GetValue<bool>(_check15, 6454, this);
            set => SetField(ref _check15, TermUtils.ValueForSet(value, 6454, this));
        }

        /// <summary>
        /// Check16
        /// </summary>
        [Column("check16")]
        public bool Check16
        {
            // Check16 uses 6455 in both calls.
            get => TermUtils.GetValue<bool>(_check16, 6455, this);
            set => SetField(ref _check16, TermUtils.ValueForSet(value, 6455, this));
        }

        /// <summary>
        /// Check17
        /// </summary>
        [Column("check17")]
        public bool Check17
        {
            // Check17 uses number 6456.
            get => TermUtils.GetValue<bool>(_check17, 6456, this);
            set => SetField(ref _check17, TermUtils.ValueForSet(value, 6456, this));
        }

        /// <summary>
        /// Check18
        /// </summary>
        [Column("check18")]
        public bool Check18
        {
            // Check18 uses 6457 and maps to column check18.
            get => TermUtils.GetValue<bool>(_check18, 6457, this);
            set => SetField(ref _check18, TermUtils.ValueForSet(value, 6457, this));
        }

        /// <summary>
        /// Check19
        /// </summary>
        [Column("check19")]
        public bool Check19
        {
            // Check19 uses number 6458 (6439 + 19).
            get => TermUtils.GetValue<bool>(_check19, 6458, this);
            set => SetField(ref _check19, TermUtils.ValueForSet(value, 6458, this));
        }

        /// <summary>
        /// Check20
        /// </summary>
        [Column("check20")]
        public bool Check20
        {
            // Check20 is the last check slot, number 6459. Date1 continues the sequence at 6460.
            get => TermUtils.GetValue<bool>(_check20, 6459, this);
            set => SetField(ref _check20, TermUtils.ValueForSet(value, 6459, this));
        }

        #endregion

        #region Date
        /// <summary>
        /// Date1
        /// </summary>
        [Column("date1")]
        public System.DateTime? Date1
        {
            // Date1 reads like the other date slots, through GetValue with number 6460. Only its
            // setter carries side effects.
            get => TermUtils.GetValue<System.DateTime?>(_date1, 6460, this);
            // The setter converts with ValueForSet using 6460, stores the result in _date1, and
            // only then refreshes Period1 and the base record's date, and only if SetField reports
            // a change. An assignment that leaves the field unchanged leaves both untouched.
            set
            {
                // Everything after SetField reads _date1, the converted value just stored, rather
                // than the Date1 getter. The derived values therefore follow what was stored, not
                // what GetValue would return.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 6460, this)))
                {
                    // Period1 is assigned through its property, so the computed period itself
                    // passes ValueForSet with 6520 and SetField. A non-null date gives
                    // DateUtils.GetPeriod of that date. A null date sets Period1 to null rather
                    // than keeping the previous period. The not null arm only runs when a value
                    // exists, so .Value is reached only with a date present.
                    Period1 = _date1 switch
                    {
                        not null => DateUtils.GetPeriod(_date1!.Value),
                        _        => null
                    };

                    // When the entity has a Base object, Base.Date mirrors Date1 and falls back to
                    // CreatedAt when Date1 is cleared. For example, setting Date1 to null gives
                    // Period1 = null and Base.Date = CreatedAt. With no Base, Period1 is still
                    // updated and no date is copied. Period1 is assigned first, so a handler
                    // reacting to it still sees the old Base.Date.
                    if (Base != null)
                        Base.Date = _date1 ?? CreatedAt;
                }
            }
        }

        /// <summary>
        /// Date2
        /// </summary>
        [Column("date2")]
        public System.DateTime? Date2
        {
            // Date2 to Date20 are plain date slots with numbers 6461 to 6479. Unlike Date1,
            // changing them touches neither Period1 nor Base.Date.
            get => TermUtils.GetValue<System.DateTime?>(_date2, 6461, this);
            // Only SetField runs here, with no period or base-date follow-up.
            set => SetField(ref _date2, TermUtils.ValueForSet(value, 6461, this));
        }

        /// <summary>
        /// Date3
        /// </summary>
        [Column("date3")]
        public System.DateTime? Date3
        {
            // Date3 uses 6462. Every date slot N uses 6459 + N.
            get => TermUtils.GetValue<System.DateTime?>(_date3, 6462, this);
            set => SetField(ref _date3, TermUtils.ValueForSet(value, 6462, this));
        }

        /// <summary>
        /// Date4
        /// </summary>
        [Column("date4")]
        public System.DateTime? Date4
        {
            // Date4 uses number 6463 and column date4.
            get => TermUtils.GetValue<System.DateTime?>(_date4, 6463, this);
            set => SetField(ref _date4, TermUtils.ValueForSet(value, 6463, this));
        }

        /// <summary>
        /// Date5
        /// </summary>
        [Column("date5")]
        public System.DateTime? Date5
        {
            // Date5 uses 6464. A null date passes through both TermUtils calls.
            get => TermUtils.GetValue<System.DateTime?>(_date5, 6464, this);
            set => SetField(ref _date5, TermUtils.ValueForSet(value, 6464, this));
        }

        /// <summary>
        /// Date6
        /// </summary>
        [Column("date6")]
        public System.DateTime? Date6
        {
            // Date6 uses number 6465 in getter and setter.
            get => TermUtils.GetValue<System.DateTime?>(_date6, 6465, this);
            set => SetField(ref _date6, TermUtils.ValueForSet(value, 6465, this));
        }

        /// <summary>
        /// Date7
        /// </summary>
        [Column("date7")]
        public System.DateTime? Date7
        {
            // Date7 uses 6466 and maps to column date7.
            get => TermUtils.GetValue<System.DateTime?>(_date7, 6466, this);
            set => SetField(ref _date7, TermUtils.ValueForSet(value, 6466, this));
        }

        /// <summary>
        /// Date8
        /// </summary>
        [Column("date8")]
        public System.DateTime? Date8
        {
            // Date8 uses number 6467 (6459 + 8).
            get => TermUtils.GetValue<System.DateTime?>(_date8, 6467, this);
            set => SetField(ref _date8, TermUtils.ValueForSet(value, 6467, this));
        }

        /// <summary>
        /// Date9
        /// </summary>
        [Column("date9")]
        public System.DateTime? Date9
        {
            // Date9 uses 6468. Its field starts null.
            get => TermUtils.GetValue<System.DateTime?>(_date9, 6468, this);
            set => SetField(ref _date9, TermUtils.ValueForSet(value, 6468, this));
        }

        /// <summary>
        /// Date10
        /// </summary>
        [Column("date10")]
        public System.DateTime? Date10
        {
            // Date10 uses number 6469 and column date10.
            get => TermUtils.GetValue<System.DateTime?>(_date10, 6469, this);
            set => SetField(ref _date10, TermUtils.ValueForSet(value, 6469, this));
        }

        /// <summary>
        /// Date11
        /// </summary>
        [Column("date11")]
        public System.DateTime? Date11
        {
            // Date11 uses 6470 for both reading and writing.
            get => TermUtils.GetValue<System.DateTime?>(_date11, 6470, this);
            set => SetField(ref _date11, TermUtils.ValueForSet(value, 6470, this));
        }

        /// <summary>
        /// Date12
        /// </summary>
        [Column("date12")]
        public System.DateTime? Date12
        {
            // Date12 uses number 6471.
            get => TermUtils.GetValue<System.DateTime?>(_date12, 6471, this);
            set => SetField(ref _date12, TermUtils.ValueForSet(value, 6471, this));
        }

        /// <summary>
        /// Date13
        /// </summary>
        [Column("date13")]
        public System.DateTime? Date13
        {
            // Date13 uses 6472 and maps to column date13.
            get => TermUtils.GetValue<System.DateTime?>(_date13, 6472, this);
            set => SetField(ref _date13, TermUtils.ValueForSet(value, 6472, this));
        }

        /// <summary>
        /// Date14
        /// </summary>
        [Column("date14")]
        public System.DateTime? Date14
        {
            // Date14 uses number 6473 (6459 + 14).
            get => TermUtils.GetValue<System.DateTime?>(_date14, 6473, this);
            set => SetField(ref _date14, TermUtils.ValueForSet(value, 6473, this));
        }

        /// <summary>
        /// Date15
        /// </summary>
        [Column("date15")]
        public System.DateTime? Date15
        {
            // Date15 uses 6474. Only the converted value is stored.
            get => TermUtils.GetValue<System.DateTime?>(_date15, 6474, this);
            set => SetField(ref _date15, TermUtils.ValueForSet(value, 6474, this));
        }

        /// <summary>
        /// Date16
        /// </summary>
        [Column("date16")]
        public System.DateTime? Date16
        {
            // Date16 uses number 6475 and column date16.
            get => TermUtils.GetValue<System.DateTime?>(_date16, 6475, this);
            set => SetField(ref _date16, TermUtils.ValueForSet(value, 6475, this));
        }

        /// <summary>
        /// Date17
        /// </summary>
        [Column("date17")]
        public System.DateTime? Date17
        {
            // Date17 uses 6476 in both calls.
            get => TermUtils.GetValue<System.DateTime?>(_date17, 6476, this);
            set => SetField(ref _date17, TermUtils.ValueForSet(value, 6476, this));
        }

        /// <summary>
        /// Date18
        /// </summary>
        [Column("date18")]
        public System.DateTime? Date18
        {
            // Date18 uses number 6477.
            get => TermUtils.GetValue<System.DateTime?>(_date18, 6477, this);
            set => SetField(ref _date18, TermUtils.ValueForSet(value, 6477, this));
        }

        /// <summary>
        /// Date19
        /// </summary>
        [Column("date19")]
        public System.DateTime? Date19
        {
            // Date19 uses 6478 and maps to column date19.
            get => TermUtils.GetValue<System.DateTime?>(_date19, 6478, this);
            set => SetField(ref _date19, TermUtils.ValueForSet(value, 6478, this));
        }

        /// <summary>
        /// Date20
        /// </summary>
        [Column("date20")]
        public System.DateTime? Date20
        {
            // Date20 is the last date slot, number 6479. Time1 continues the sequence at 6480.
            get => TermUtils.GetValue<System.DateTime?>(_date20, 6479, this);
            set => SetField(ref _date20, TermUtils.ValueForSet(value, 6479, this));
        }

        #endregion

        #region TimeSpan
        /// <summary>
        /// Time1
        /// </summary>
        [Column("time1")]
        public System.TimeSpan? Time1
        {
            // Time1 uses 6480 with TimeSpan? values. A null passes through both TermUtils calls
            // like any other value.
            get => TermUtils.GetValue<System.TimeSpan?>(_time1, 6480, this);
            // As with the numeric slots, no property is derived from a time slot, so SetField is
            // the whole of the setter.
            set => SetField(ref _time1, TermUtils.ValueForSet(value, 6480, this));
        }

        /// <summary>
        /// Time2
        /// </summary>
        [Column("time2")]
        public System.TimeSpan? Time2
        {
            // Time2 uses 6481. Every time slot N uses 6479 + N.
            get => TermUtils.GetValue<System.TimeSpan?>(_time2, 6481, this);
            set => SetField(ref _time2, TermUtils.ValueForSet(value, 6481, this));
        }

        /// <summary>
        /// Time3
        /// </summary>
        [Column("time3")]
        public System.TimeSpan? Time3
        {
            // Time3 uses number 6482 and column time3.
            get => TermUtils.GetValue<System.TimeSpan?>(_time3, 6482, this);
            set => SetField(ref _time3, TermUtils.ValueForSet(value, 6482, this));
        }

        /// <summary>
        /// Time4
        /// </summary>
        [Column("time4")]
        public System.TimeSpan? Time4
        {
            // Time4 uses 6483 in getter and setter.
            get => TermUtils.GetValue<System.TimeSpan?>(_time4, 6483, this);
            set => SetField(ref _time4, TermUtils.ValueForSet(value, 6483, this));
        }

        /// <summary>
        /// Time5
        /// </summary>
        [Column("time5")]
        public System.TimeSpan? Time5
        {
            // Time5 uses number 6484.
            get => TermUtils.GetValue<System.TimeSpan?>(_time5, 6484, this);
            set => SetField(ref _time5, TermUtils.ValueForSet(value, 6484, this));
        }

        /// <summary>
        /// Time6
        /// </summary>
        [Column("time6")]
        public System.TimeSpan? Time6
        {
            // Time6 uses 6485 and maps to column time6.
            get => TermUtils.GetValue<System.TimeSpan?>(_time6, 6485, this);
            set => SetField(ref _time6, TermUtils.ValueForSet(value, 6485, this));
        }

        /// <summary>
        /// Time7
        /// </summary>
        [Column("time7")]
        public System.TimeSpan? Time7
        {
            // Time7 uses number 6486 (6479 + 7).
            get => TermUtils.GetValue<System.TimeSpan?>(_time7, 6486, this);
            set => SetField(ref _time7, TermUtils.ValueForSet(value, 6486, this));
        }

        /// <summary>
        /// Time8
        /// </summary>
        [Column("time8")]
        public System.TimeSpan? Time8
        {
            // Time8 uses 6487. Its field starts null.
            get => TermUtils.GetValue<System.TimeSpan?>(_time8, 6487, this);
            set => SetField(ref _time8, TermUtils.ValueForSet(value, 6487, this));
        }

        /// <summary>
        /// Time9
        /// </summary>
        [Column("time9")]
        public System.TimeSpan? Time9
        {
            // Time9 uses number 6488 and column time9.
            get => TermUtils.GetValue<System.TimeSpan?>(_time9, 6488, this);
            set => SetField(ref _time9, TermUtils.ValueForSet(value, 6488, this));
        }

        /// <summary>
        /// Time10
        /// </summary>
        [Column("time10")]
        public System.TimeSpan? Time10
        {
            // Time10 uses 6489 for both reading and writing.
            get => TermUtils.GetValue<System.TimeSpan?>(_time10, 6489, this);
            set => SetField(ref _time10, TermUtils.ValueForSet(value, 6489, this));
        }

        /// <summary>
        /// Time11
        /// </summary>
        [Column("time11")]
        public System.TimeSpan? Time11
        {
            // Time11 uses number 6490.
            get => TermUtils.GetValue<System.TimeSpan?>(_time11, 6490, this);
            set => SetField(ref _time11, TermUtils.ValueForSet(value, 6490, this));
        }

        /// <summary>
        /// Time12
        /// </summary>
        [Column("time12")]
        public System.TimeSpan? Time12
        {
            // Time12 uses 6491 and maps to column time12.
            get => TermUtils.GetValue<System.TimeSpan?>(_time12, 6491, this);
            set => SetField(ref _time12, TermUtils.ValueForSet(value, 6491, this));
        }

        /// <summary>
        /// Time13
        /// </summary>
        [Column("time13")]
        public System.TimeSpan? Time13
        {
            // Time13 uses number 6492 (6479 + 13).
            get => TermUtils.GetValue<System.TimeSpan?>(_time13, 6492, this);
            set => SetField(ref _time13, TermUtils.ValueForSet(value, 6492, this));
        }

        /// <summary>
        /// Time14
        /// </summary>
        [Column("time14")]
        public System.TimeSpan? Time14
        {
            // Time14 uses 6493. Only the converted value is stored.
            get => TermUtils.GetValue<System.TimeSpan?>(_time14, 6493, this);
            set => SetField(ref _time14, TermUtils.ValueForSet(value, 6493, this));
        }

        /// <summary>
        /// Time15
        /// </summary>
        [Column("time15")]
        public System.TimeSpan? Time15
        {
            // Time15 uses number 6494 and column time15.
            get => TermUtils.GetValue<System.TimeSpan?>(_time15, 6494, this);
            set => SetField(ref _time15, TermUtils.ValueForSet(value, 6494, this));
        }

        /// <summary>
        /// Time16
        /// </summary>
        [Column("time16")]
        public System.TimeSpan? Time16
        {
            // Time16 uses 6495 in both calls.
            get => TermUtils.GetValue<System.TimeSpan?>(_time16, 6495, this);
            set => SetField(ref _time16, TermUtils.ValueForSet(value, 6495, this));
        }

        /// <summary>
        /// Time17
        /// </summary>
        [Column("time17")]
        public System.TimeSpan? Time17
        {
            // Time17 uses number 6496.
            get => TermUtils.GetValue<System.TimeSpan?>(_time17, 6496, this);
            set => SetField(ref _time17, TermUtils.ValueForSet(value, 6496, this));
        }

        /// <summary>
        /// Time18
        /// </summary>
        [Column("time18")]
        public System.TimeSpan? Time18
        {
            // Time18 uses 6497 and maps to column time18.
            get => TermUtils.GetValue<System.TimeSpan?>(_time18, 6497, this);
            set => SetField(ref _time18, TermUtils.ValueForSet(value, 6497, this));
        }

        /// <summary>
        /// Time19
        /// </summary>
        [Column("time19")]
        public System.TimeSpan? Time19
        {
            // Time19 uses number 6498 (6479 + 19).
            get => TermUtils.GetValue<System.TimeSpan?>(_time19, 6498, this);
            set => SetField(ref _time19, TermUtils.ValueForSet(value, 6498, this));
        }

        /// <summary>
        /// Time20
        /// </summary>
        [Column("time20")]
        public System.TimeSpan? Time20
        {
            // Time20 is the last time slot, number 6499. Category1Id continues the sequence at
            // 6500.
            get => TermUtils.GetValue<System.TimeSpan?>(_time20, 6499, this);
            set => SetField(ref _time20, TermUtils.ValueForSet(value, 6499, this));
        }

        #endregion

        #region Category

        /// <summary>
        /// Cate1_Id
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id
        {
            // Category1Id maps to column cate1_id, a name that differs from the property, and uses
            // number 6500. Category1Order is computed from this getter, but the setter raises no
            // notification for it.
            get => TermUtils.GetValue<int?>(_category1Id, 6500, this);
            // The Category1 object is set through SetField only, without TermUtils. Category1Items
            // calls CategoryUtils.GetComboBoxItems with InfoTypes.V, the Category1 slot name and
            // this entity on every read. ChangeItemSourceBinding with "1" tells bindings to read
            // it again.
            set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 6500, this));
        }

        /// <summary>
        /// Cate1
        /// </summary>
        public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }

        /// <summary>
        /// Cate1Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category1, this);

        /// <summary>
        /// Cate2_Id
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id
        {
            // Category2Id uses 6501 and column cate2_id. Every category id N uses 6499 + N.
            get => TermUtils.GetValue<int?>(_category2Id, 6501, this);
            // Storing a new id leaves Category2 and Category2Items as they were. Refreshing the
            // list goes through ChangeItemSourceBinding with "2".
            set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 6501, this));
        }

        /// <summary>
        /// Cate2
        /// </summary>
        public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }

        /// <summary>
        /// Cate2Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category2, this);

        /// <summary>
        /// Cate3_Id
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id
        {
            // Category3Id uses number 6502 and column cate3_id. Category3Order reads this getter.
            get => TermUtils.GetValue<int?>(_category3Id, 6502, this);
            set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 6502, this));
        }

        /// <summary>
        /// Cate3
        /// </summary>
        public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }

        /// <summary>
        /// Cate3Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category3, this);

        /// <summary>
        /// Cate4_Id
        /// </summary>
        [Column("cate4_id")]
        public int? Category4Id
        {
            // Category4Id uses 6503. Its Category4 object is stored separately without TermUtils.
            get => TermUtils.GetValue<int?>(_category4Id, 6503, this);
            set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 6503, this));
        }

        /// <summary>
        /// Cate4
        /// </summary>
        public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }

        /// <summary>
        /// Cate4Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category4, this);

        /// <summary>
        /// Cate5_Id
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id
        {
            // Category5Id uses number 6504 and maps to cate5_id.
            get => TermUtils.GetValue<int?>(_category5Id, 6504, this);
            set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 6504, this));
        }

        /// <summary>
        /// Cate5
        /// </summary>
        public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }

        /// <summary>
        /// Cate5Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category5, this);

        /// <summary>
        /// Cate6_Id
        /// </summary>
        [Column("cate6_id")]
        public int? Category6Id
        {
            // Category6Id uses 6505. Category6Items is rebuilt on each read, passing slot name
            // Category6.
            get => TermUtils.GetValue<int?>(_category6Id, 6505, this);
            set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 6505, this));
        }

        /// <summary>
        /// Cate6
        /// </summary>
        public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }

        /// <summary>
        /// Cate6Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category6, this);

        /// <summary>
        /// Cate7_Id
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id
        {
            // Category7Id uses number 6506 (6499 + 7) and column cate7_id.
            get => TermUtils.GetValue<int?>(_category7Id, 6506, this);
            set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 6506, this));
        }

        /// <summary>
        /// Cate7
        /// </summary>
        public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }

        /// <summary>
        /// Cate7Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category7, this);

        /// <summary>
        /// Cate8_Id
        /// </summary>
        [Column("cate8_id")]
        public int? Category8Id
        {
            // Category8Id uses 6507 in getter and setter.
            get => TermUtils.GetValue<int?>(_category8Id, 6507, this);
            set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 6507, this));
        }

        /// <summary>
        /// Cate8
        /// </summary>
        public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }

        /// <summary>
        /// Cate8Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category8, this);

        /// <summary>
        /// Cate9_Id
        /// </summary>
        [Column("cate9_id")]
        public int? Category9Id
        {
            // Category9Id uses number 6508. Its list refreshes through ChangeItemSourceBinding
            // with "9".
            get => TermUtils.GetValue<int?>(_category9Id, 6508, this);
            set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 6508, this));
        }

        /// <summary>
        /// Cate9
        /// </summary>
        public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }

        /// <summary>
        /// Cate9Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category9, this);

        /// <summary>
        /// Cate10_Id
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id
        {
            // Category10Id uses 6509 and column cate10_id.
            get => TermUtils.GetValue<int?>(_category10Id, 6509, this);
            set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 6509, this));
        }

        /// <summary>
        /// Cate10
        /// </summary>
        public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }

        /// <summary>
        /// Cate10Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category10, this);

        /// <summary>
        /// Cate11_Id
        /// </summary>
        [Column("cate11_id")]
        public int? Category11Id
        {
            // Category11Id uses number 6510. Category11Order is derived from this getter.
            get => TermUtils.GetValue<int?>(_category11Id, 6510, this);
            set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 6510, this));
        }

        /// <summary>
        /// Cate11
        /// </summary>
        public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }

        /// <summary>
        /// Cate11Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category11, this);

        /// <summary>
        /// Cate12_Id
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id
        {
            // Category12Id uses 6511, and the navigation property Category12 is kept in a separate
            // field.
            get => TermUtils.GetValue<int?>(_category12Id, 6511, this);
            set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 6511, this));
        }

        /// <summary>
        /// Cate12
        /// </summary>
        public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }

        /// <summary>
        /// Cate12Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category12, this);

        /// <summary>
        /// Cate13_Id
        /// </summary>
        [Column("cate13_id")]
        public int? Category13Id
        {
            // Category13Id uses number 6512 (6499 + 13) and column cate13_id.
            get => TermUtils.GetValue<int?>(_category13Id, 6512, this);
            set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 6512, this));
        }

        /// <summary>
        /// Cate13
        /// </summary>
        public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }

        /// <summary>
        /// Cate13Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category13, this);

        /// <summary>
        /// Cate14_Id
        /// </summary>
        [Column("cate14_id")]
        public int? Category14Id
        {
            // Category14Id uses 6513 for both reading and writing.
            get => TermUtils.GetValue<int?>(_category14Id, 6513, this);
            set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 6513, this));
        }

        /// <summary>
        /// Cate14
        /// </summary>
        public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }

        /// <summary>
        /// Cate14Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category14, this);

        /// <summary>
        /// Cate15_Id
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id
        {
            // Category15Id uses number 6514. Its list refreshes through ChangeItemSourceBinding
            // with "15".
            get => TermUtils.GetValue<int?>(_category15Id, 6514, this);
            set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 6514, this));
        }

        /// <summary>
        /// Cate15
        /// </summary>
        public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }

        /// <summary>
        /// Cate15Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category15, this);

        /// <summary>
        /// Cate16_Id
        /// </summary>
        [Column("cate16_id")]
        public int? Category16Id
        {
            // Category16Id uses 6515 and maps to cate16_id.
            get => TermUtils.GetValue<int?>(_category16Id, 6515, this);
            set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 6515, this));
        }

        /// <summary>
        /// Cate16
        /// </summary>
        public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }

        /// <summary>
        /// Cate16Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category16, this);

        /// <summary>
        /// Cate17_Id
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id
        {
            // Category17Id uses number 6516. Category17Items passes InfoTypes.V and slot name
            // Category17.
            get => TermUtils.GetValue<int?>(_category17Id, 6516, this);
            set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 6516, this));
        }

        /// <summary>
        /// Cate17
        /// </summary>
        public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }

        /// <summary>
        /// Cate17Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category17, this);

        /// <summary>
        /// Cate18_Id
        /// </summary>
        [Column("cate18_id")]
        public int? Category18Id
        {
            // Category18Id uses 6517 and column cate18_id.
            get => TermUtils.GetValue<int?>(_category18Id, 6517, this);
            set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 6517, this));
        }

        /// <summary>
        /// Cate18
        /// </summary>
        public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }

        /// <summary>
        /// Cate18Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category18, this);

        /// <summary>
        /// Cate19_Id
        /// </summary>
        [Column("cate19_id")]
        public int? Category19Id
        {
            // Category19Id uses number 6518 (6499 + 19).
            get => TermUtils.GetValue<int?>(_category19Id, 6518, this);
            set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 6518, this));
        }

        /// <summary>
        /// Cate19
        /// </summary>
        public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }

        /// <summary>
        /// Cate19Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category19, this);

        /// <summary>
        /// Cate20_Id
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id
        {
            // Category20Id is the last category id, number 6519. Period1 follows at 6520.
            get => TermUtils.GetValue<int?>(_category20Id, 6519, this);
            set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 6519, this));
        }

        /// <summary>
        /// Cate20
        /// </summary>
        public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }

        /// <summary>
        /// Cate20Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items
            => CategoryUtils.GetComboBoxItems(InfoTypes.V, CategoryNames.Category20, this);

        /// <summary>
        /// Context
        /// </summary>
        public PrisarixEntities? Context { get; set; }

        /// <summary>
        /// CategoryチェンジTarget
        /// </summary>
        /// <param name="tgtCategory"></param>
        /// <param name="context"></param>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // The method re-announces one CategoryNItems list so that bound combo boxes re-read
            // it. Any exception raised while storing the context or notifying, including one from
            // a handler that re-reads the list, ends in the empty catch and does not reach the
            // caller.
            try
            {
                // Context is assigned before any notification. A handler that re-reads the list
                // during the notification therefore already finds the new context on this entity.
                // The context stays set even when the slot string matches no case.
                Context = context;

                // The slot is matched as an exact string from "1" to "20". For example,
                // ChangeItemSourceBinding("3", ctx) stores ctx and announces Category3Items, while
                // "03", " 3", "21" or null match no case and announce nothing.
                switch (tgtCategory)
                {
                    // Slot "1" refreshes only Category1Items; the other nineteen lists keep what
                    // their bindings last read.
                    case "1":
                        // The nameof form ties the announced name to the property, so a rename
                        // keeps the notification pointing at the right list.
                        OnPropertyChanged(nameof(Category1Items));
                        // Each case raises exactly one notification and then leaves the switch.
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
                    // Slot "6" announces Category6Items only.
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
                    // Slot "10" is matched as the two-character string, not as a number.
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
                    // Slot "20" is the highest accepted; larger numbers fall outside every case.
                    case "20":
                        // This announces Category20Items, which is recomputed through
                        // CategoryUtils the next time a binding reads it.
                        OnPropertyChanged(nameof(Category20Items));
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region CategoryOrder
        /// <summary>
        /// Category1Order
        /// </summary>
        [NotMapped]
        public int? Category1Order =>
            CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

        /// <summary>
        /// Category2Order
        /// </summary>
        [NotMapped]
        public int? Category2Order =>
            CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);

        /// <summary>
        /// Category3Order
        /// </summary>
        [NotMapped]
        public int? Category3Order =>
            CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);

        /// <summary>
        /// Category4Order
        /// </summary>
        [NotMapped]
        public int? Category4Order =>
            CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);

        /// <summary>
        /// Category5Order
        /// </summary>
        [NotMapped]
        public int? Category5Order =>
            CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);

        /// <summary>
        /// Category6Order
        /// </summary>
        [NotMapped]
        public int? Category6Order =>
            CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);

        /// <summary>
        /// Category7Order
        /// </summary>
        [NotMapped]
        public int? Category7Order =>
            CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);

        /// <summary>
        /// Category8Order
        /// </summary>
        [NotMapped]
        public int? Category8Order =>
            CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);

        /// <summary>
        /// Category9Order
        /// </summary>
        [NotMapped]
        public int? Category9Order =>
            CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);

        /// <summary>
        /// Category10Order
        /// </summary>
        [NotMapped]
        public int? Category10Order =>
            CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);

        /// <summary>
        /// Category11Order
        /// </summary>
        [NotMapped]
        public int? Category11Order =>
            CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);

        /// <summary>
        /// Category12Order
        /// </summary>
        [NotMapped]
        public int? Category12Order =>
            CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);

        /// <summary>
        /// Category13Order
        /// </summary>
        [NotMapped]
        public int? Category13Order =>
            CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);

        /// <summary>
        /// Category14Order
        /// </summary>
        [NotMapped]
        public int? Category14Order =>
            CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);

        /// <summary>
        /// Category15Order
        /// </summary>
        [NotMapped]
        public int? Category15Order =>
            CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);

        /// <summary>
        /// Category16Order
        /// </summary>
        [NotMapped]
        public int? Category16Order =>
            CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);

        /// <summary>
        /// Category17Order
        /// </summary>
        [NotMapped]
        public int? Category17Order =>
            CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);

        /// <summary>
        /// Category18Order
        /// </summary>
        [NotMapped]
        public int? Category18Order =>
            CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);

        /// <summary>
        /// Category19Order
        /// </summary>
        [NotMapped]
        public int? Category19Order =>
            CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);

        /// <summary>
        /// Category20Order
        /// </summary>
        [NotMapped]
        public int? Category20Order =>
            CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
        #endregion

        #region Period

        /// <summary>
        /// Date1から求めるPeriod
        /// </summary>
        [Column("period1")]
        public int? Period1
        {
            // Period1 maps to column period1 and uses number 6520, directly after Category20Id's
            // 6519. The class's numbered range therefore runs from 6300 to 6520 without gaps.
            get => TermUtils.GetValue<int?>(_period1, 6520, this);
            // Date1 writes here on every change, so a period from DateUtils.GetPeriod still passes
            // ValueForSet before it is stored. Period1 can also be assigned directly, and nothing
            // here updates Date1 in return. A direct assignment therefore stays until Date1 next
            // changes.
            set => SetField(ref _period1, TermUtils.ValueForSet(value, 6520, this));
        }

        #endregion
    }
}
