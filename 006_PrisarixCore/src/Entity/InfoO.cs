/*
 * Holds one record of the O kind of info row: an id plus fixed columns of 100 texts, 20 decimals,
 * 20 integers, 20 flags, 20 dates, 20 time spans, 20 category ids and one period. Every property
 * with a Column attribute except Id reads its field through TermUtils.GetValue and writes through
 * TermUtils.ValueForSet, each with its own numeric key and this instance, then stores via the
 * inherited SetField. The keys rise by one per property, from 4200 for Text1 to 4420 for Period1.
 * Read-only views (TextShortN, CategoryNItems, CategoryNOrder) are recomputed on every read. Side
 * effects are few: text setters announce their short form, Date1 also sets Period1 and Base.Date,
 * and ChangeItemSourceBinding stores a context and announces one category's item list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity;

/// <summary>
/// Base, CreatedAt, SetField and OnPropertyChanged are not declared in this body and are inherited.
/// SetField returns a bool that some setters here use to decide on follow-up work.
/// </summary>
public class InfoO : InfoBase, InfoInterface, ISystemProperty
{
    #region 構造体

    #region 変数

    //Checkbox
    private bool _check;

    //汎用テキスト
    private string? _text1;
    /// <summary>
    /// _text2 to _text100 have the same role as _text1: each holds the raw value of one TextN
    /// column. Within this class only the matching TextN property touches it, and always through
    /// TermUtils. Code here that wants the value callers see should read the property, not the
    /// field.
    /// </summary>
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

    //汎用数値
    private decimal? _num1;
    /// <summary>
    /// Raw decimal values for Num1 to Num20, nullable so an empty column can be told apart from
    /// zero; as with the texts, reads and writes of each go through TermUtils in its property.
    /// </summary>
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

    //汎用数値
    private int? _int1;
    /// <summary>
    /// Raw nullable ints for Int1 to Int20. They are kept apart from the decimal set, so the two
    /// groups use different key ranges: 4300 to 4319 for decimals, 4320 to 4339 for these.
    /// </summary>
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

    //汎用チェック
    private bool _check1;
    /// <summary>
    /// Raw flags for Check1 to Check20. Being plain bool, they start as false and can never be
    /// null, unlike every other column group in this class.
    /// </summary>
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

    //汎用日付
    private DateTime? _date1;
    /// <summary>
    /// Raw nullable dates for Date1 to Date20. _date1 alone is also read inside its own setter,
    /// right after SetField, to compute Period1 and Base.Date from the converted value.
    /// </summary>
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

    //汎用時間
    private TimeSpan? _time1;
    /// <summary>
    /// Raw nullable time spans for Time1 to Time20, handled like the other scalar groups with keys
    /// 4380 to 4399.
    /// </summary>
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

    //汎用カテゴリー
    private int? _category1Id;
    /// <summary>
    /// Each category slot is a pair: the nullable id field just above and this navigation object.
    /// Neither setter writes the other field, so keeping id and object consistent is left to
    /// whoever assigns them.
    /// </summary>
    private Category? _category1;
    /// <summary>
    /// Slots 2 to 20 repeat the id-plus-object pair of slot 1, and their ids use keys 4401 to 4419.
    /// </summary>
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
    private int? _category20Id;
    private Category? _category20;

    //期間
    private int? _period1;

    #endregion

    #region 列

    /// <summary>
    ///     チェック
    /// </summary>
    [NotMapped]
    public bool Check
    {
        // Unlike Check1 to Check20, this flag is returned straight from the field with no
        // TermUtils step, and NotMapped keeps it out of the column mapping, so it lives only on
        // the in-memory instance.
        get { return _check; }
        // Stored with SetField but no ValueForSet conversion and no key. Nothing else is
        // recomputed when it changes.
        set { SetField(ref _check, value); }
    }

    #region text1〜100

    /// <summary>
    ///     id
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    /// <summary>
    ///     テキスト1
    /// </summary>
    [Column("text1")]
    public string? Text1
    {
        get
        {
            // Callers never get _text1 directly. They get whatever TermUtils.GetValue returns for
            // the raw field, key 4200 and this instance, and that is recomputed on every read
            // rather than cached. TextShort1 reads this property, not the field, so it works from
            // the same processed value.
            return TermUtils.GetValue(_text1, 4200, this);
        }
        set
        {
            // The incoming value goes through ValueForSet with the same key 4200 before SetField,
            // so SetField receives the converted value, not the caller's. TextShort1 is computed
            // and never stored, so the notice raised when SetField returns true is its only
            // refresh signal. When SetField returns false, no notice is raised.
            if (SetField(ref _text1, TermUtils.ValueForSet(value, 4200, this))) OnPropertyChanged(nameof(TextShort1));
        }
    }

    /// <summary>
    ///     テキスト2
    /// </summary>
    [Column("text2")]
    public string? Text2
    {
        get
        {
            // The keys climb by one per column, so TextN uses 4199 + N. For Text2 that is 4199 + 2
            // = 4201, and the setter below must use the same number.
            return TermUtils.GetValue(_text2, 4201, this);
        }
        set
        {
            if (SetField(ref _text2, TermUtils.ValueForSet(value, 4201, this))) OnPropertyChanged(nameof(TextShort2));
        }
    }

    /// <summary>
    ///     テキスト3
    /// </summary>
    [Column("text3")]
    public string? Text3
    {
        get
        {
            return TermUtils.GetValue(_text3, 4202, this);
        }
        set
        {
            // Key 4202 for Text3, matching the getter. If this block is copied for another column,
            // both keys and the TextShort name must be changed together, or the setter converts
            // under one key while the getter reads under another.
            if (SetField(ref _text3, TermUtils.ValueForSet(value, 4202, this))) OnPropertyChanged(nameof(TextShort3));
        }
    }

    /// <summary>
    ///     テキスト4
    /// </summary>
    [Column("text4")]
    public string? Text4
    {
        get
        {
            return TermUtils.GetValue(_text4, 4203, this);
        }
        set
        {
            // The TextShort4 notice depends on SetField's result. A write that SetField does not
            // count as a change leaves bound short displays alone.
            if (SetField(ref _text4, TermUtils.ValueForSet(value, 4203, this))) OnPropertyChanged(nameof(TextShort4));
        }
    }

    /// <summary>
    ///     テキスト5
    /// </summary>
    [Column("text5")]
    public string? Text5
    {
        get
        {
            return TermUtils.GetValue(_text5, 4204, this);
        }
        set
        {
            if (SetField(ref _text5, TermUtils.ValueForSet(value, 4204, this))) OnPropertyChanged(nameof(TextShort5));
        }
    }

    /// <summary>
    ///     テキスト6
    /// </summary>
    [Column("text6")]
    public string? Text6
    {
        get
        {
            // Text6 uses 4199 + 6 = 4205. The getter does not cache; each read asks GetValue again
            // with _text6, the key and this instance.
            return TermUtils.GetValue(_text6, 4205, this);
        }
        set
        {
            if (SetField(ref _text6, TermUtils.ValueForSet(value, 4205, this))) OnPropertyChanged(nameof(TextShort6));
        }
    }

    /// <summary>
    ///     テキスト7
    /// </summary>
    [Column("text7")]
    public string? Text7
    {
        get
        {
            return TermUtils.GetValue(_text7, 4206, this);
        }
        set
        {
            if (SetField(ref _text7, TermUtils.ValueForSet(value, 4206, this))) OnPropertyChanged(nameof(TextShort7));
        }
    }

    /// <summary>
    ///     テキスト8
    /// </summary>
    [Column("text8")]
    public string? Text8
    {
        get
        {
            return TermUtils.GetValue(_text8, 4207, this);
        }
        set
        {
            // ValueForSet runs first, so what lands in _text8 and what SetField checks is the
            // converted value under key 4207, not necessarily the string the caller passed in.
            if (SetField(ref _text8, TermUtils.ValueForSet(value, 4207, this))) OnPropertyChanged(nameof(TextShort8));
        }
    }

    /// <summary>
    ///     テキスト9
    /// </summary>
    [Column("text9")]
    public string? Text9
    {
        get
        {
            return TermUtils.GetValue(_text9, 4208, this);
        }
        set
        {
            if (SetField(ref _text9, TermUtils.ValueForSet(value, 4208, this))) OnPropertyChanged(nameof(TextShort9));
        }
    }

    /// <summary>
    ///     テキスト10
    /// </summary>
    [Column("text10")]
    public string? Text10
    {
        get
        {
            // Key 4209 for Text10. TextShort10 also reaches this getter, so a short display shows
            // text derived from GetValue's result, not from the raw field.
            return TermUtils.GetValue(_text10, 4209, this);
        }
        set
        {
            if (SetField(ref _text10, TermUtils.ValueForSet(value, 4209, this))) OnPropertyChanged(nameof(TextShort10));
        }
    }

    /// <summary>
    ///     テキスト11
    /// </summary>
    [Column("text11")]
    public string? Text11
    {
        get
        {
            return TermUtils.GetValue(_text11, 4210, this);
        }
        set
        {
            if (SetField(ref _text11, TermUtils.ValueForSet(value, 4210, this))) OnPropertyChanged(nameof(TextShort11));
        }
    }

    /// <summary>
    ///     テキスト12
    /// </summary>
    [Column("text12")]
    public string? Text12
    {
        get
        {
            return TermUtils.GetValue(_text12, 4211, this);
        }
        set
        {
            // Only this setter names TextShort12. The short view cannot learn of a change made to
            // _text12 by any route other than this setter.
            if (SetField(ref _text12, TermUtils.ValueForSet(value, 4211, this))) OnPropertyChanged(nameof(TextShort12));
        }
    }

    /// <summary>
    ///     テキスト13
    /// </summary>
    [Column("text13")]
    public string? Text13
    {
        get
        {
            return TermUtils.GetValue(_text13, 4212, this);
        }
        set
        {
            if (SetField(ref _text13, TermUtils.ValueForSet(value, 4212, this))) OnPropertyChanged(nameof(TextShort13));
        }
    }

    /// <summary>
    ///     テキスト14
    /// </summary>
    [Column("text14")]
    public string? Text14
    {
        get
        {
            // Text14 reads under key 4213 (4199 + 14). The same key appears in the setter below,
            // and the two must stay equal.
            return TermUtils.GetValue(_text14, 4213, this);
        }
        set
        {
            if (SetField(ref _text14, TermUtils.ValueForSet(value, 4213, this))) OnPropertyChanged(nameof(TextShort14));
        }
    }

    /// <summary>
    ///     テキスト15
    /// </summary>
    [Column("text15")]
    public string? Text15
    {
        get
        {
            return TermUtils.GetValue(_text15, 4214, this);
        }
        set
        {
            if (SetField(ref _text15, TermUtils.ValueForSet(value, 4214, this))) OnPropertyChanged(nameof(TextShort15));
        }
    }

    /// <summary>
    ///     テキスト16
    /// </summary>
    [Column("text16")]
    public string? Text16
    {
        get
        {
            return TermUtils.GetValue(_text16, 4215, this);
        }
        set
        {
            // Key 4215 is passed to ValueForSet before storing. When SetField returns true,
            // TextShort16 is announced so that bound controls re-read it.
            if (SetField(ref _text16, TermUtils.ValueForSet(value, 4215, this))) OnPropertyChanged(nameof(TextShort16));
        }
    }

    /// <summary>
    ///     テキスト17
    /// </summary>
    [Column("text17")]
    public string? Text17
    {
        get
        {
            return TermUtils.GetValue(_text17, 4216, this);
        }
        set
        {
            if (SetField(ref _text17, TermUtils.ValueForSet(value, 4216, this))) OnPropertyChanged(nameof(TextShort17));
        }
    }

    /// <summary>
    ///     テキスト18
    /// </summary>
    [Column("text18")]
    public string? Text18
    {
        get
        {
            // Text18: 4199 + 18 = 4217. As with every TextN, a null raw field is still passed to
            // GetValue, and what comes back is whatever that call returns for null.
            return TermUtils.GetValue(_text18, 4217, this);
        }
        set
        {
            if (SetField(ref _text18, TermUtils.ValueForSet(value, 4217, this))) OnPropertyChanged(nameof(TextShort18));
        }
    }

    /// <summary>
    ///     テキスト19
    /// </summary>
    [Column("text19")]
    public string? Text19
    {
        get
        {
            return TermUtils.GetValue(_text19, 4218, this);
        }
        set
        {
            if (SetField(ref _text19, TermUtils.ValueForSet(value, 4218, this))) OnPropertyChanged(nameof(TextShort19));
        }
    }

    /// <summary>
    ///     テキスト20
    /// </summary>
    [Column("text20")]
    public string? Text20
    {
        get
        {
            return TermUtils.GetValue(_text20, 4219, this);
        }
        set
        {
            // Text20 writes under key 4219, and the TextShort20 notice fires only after a
            // successful SetField.
            if (SetField(ref _text20, TermUtils.ValueForSet(value, 4219, this))) OnPropertyChanged(nameof(TextShort20));
        }
    }

    /// <summary>
    ///     テキスト21
    /// </summary>
    [Column("text21")]
    public string? Text21
    {
        get
        {
            return TermUtils.GetValue(_text21, 4220, this);
        }
        set
        {
            if (SetField(ref _text21, TermUtils.ValueForSet(value, 4220, this))) OnPropertyChanged(nameof(TextShort21));
        }
    }

    /// <summary>
    ///     テキスト22
    /// </summary>
    [Column("text22")]
    public string? Text22
    {
        get
        {
            return TermUtils.GetValue(_text22, 4221, this);
        }
        set
        {
            if (SetField(ref _text22, TermUtils.ValueForSet(value, 4221, this))) OnPropertyChanged(nameof(TextShort22));
        }
    }

    /// <summary>
    ///     テキスト23
    /// </summary>
    [Column("text23")]
    public string? Text23
    {
        get
        {
            // Text23 reads under key 4222 (4199 + 23), following the same one-step sequence as the
            // texts before it.
            return TermUtils.GetValue(_text23, 4222, this);
        }
        set
        {
            if (SetField(ref _text23, TermUtils.ValueForSet(value, 4222, this))) OnPropertyChanged(nameof(TextShort23));
        }
    }

    /// <summary>
    ///     テキスト24
    /// </summary>
    [Column("text24")]
    public string? Text24
    {
        get
        {
            return TermUtils.GetValue(_text24, 4223, this);
        }
        set
        {
            if (SetField(ref _text24, TermUtils.ValueForSet(value, 4223, this))) OnPropertyChanged(nameof(TextShort24));
        }
    }

    /// <summary>
    ///     テキスト25
    /// </summary>
    [Column("text25")]
    public string? Text25
    {
        get
        {
            return TermUtils.GetValue(_text25, 4224, this);
        }
        set
        {
            if (SetField(ref _text25, TermUtils.ValueForSet(value, 4224, this))) OnPropertyChanged(nameof(TextShort25));
        }
    }

    /// <summary>
    ///     テキスト26
    /// </summary>
    [Column("text26")]
    public string? Text26
    {
        get
        {
            return TermUtils.GetValue(_text26, 4225, this);
        }
        set
        {
            // Key 4225 for Text26. The conversion and the short-form notice follow the same order
            // as Text1: ValueForSet, then SetField, then TextShort26 only on true.
            if (SetField(ref _text26, TermUtils.ValueForSet(value, 4225, this))) OnPropertyChanged(nameof(TextShort26));
        }
    }

    /// <summary>
    ///     テキスト27
    /// </summary>
    [Column("text27")]
    public string? Text27
    {
        get
        {
            return TermUtils.GetValue(_text27, 4226, this);
        }
        set
        {
            if (SetField(ref _text27, TermUtils.ValueForSet(value, 4226, this))) OnPropertyChanged(nameof(TextShort27));
        }
    }

    /// <summary>
    ///     テキスト28
    /// </summary>
    [Column("text28")]
    public string? Text28
    {
        get
        {
            return TermUtils.GetValue(_text28, 4227, this);
        }
        set
        {
            if (SetField(ref _text28, TermUtils.ValueForSet(value, 4227, this))) OnPropertyChanged(nameof(TextShort28));
        }
    }

    /// <summary>
    ///     テキスト29
    /// </summary>
    [Column("text29")]
    public string? Text29
    {
        get
        {
            // Text29 uses key 4228. The read passes this instance, so GetValue can depend on the
            // record as a whole, not only on _text29.
            return TermUtils.GetValue(_text29, 4228, this);
        }
        set
        {
            if (SetField(ref _text29, TermUtils.ValueForSet(value, 4228, this))) OnPropertyChanged(nameof(TextShort29));
        }
    }

    /// <summary>
    ///     テキスト30
    /// </summary>
    [Column("text30")]
    public string? Text30
    {
        get
        {
            return TermUtils.GetValue(_text30, 4229, this);
        }
        set
        {
            if (SetField(ref _text30, TermUtils.ValueForSet(value, 4229, this))) OnPropertyChanged(nameof(TextShort30));
        }
    }

    /// <summary>
    ///     テキスト31
    /// </summary>
    [Column("text31")]
    public string? Text31
    {
        get
        {
            return TermUtils.GetValue(_text31, 4230, this);
        }
        set
        {
            if (SetField(ref _text31, TermUtils.ValueForSet(value, 4230, this))) OnPropertyChanged(nameof(TextShort31));
        }
    }

    /// <summary>
    ///     テキスト32
    /// </summary>
    [Column("text32")]
    public string? Text32
    {
        get
        {
            return TermUtils.GetValue(_text32, 4231, this);
        }
        set
        {
            // Text32 stores under key 4231. Without the TextShort32 notice, a combo display bound
            // to the short form would keep the old text after an edit.
            if (SetField(ref _text32, TermUtils.ValueForSet(value, 4231, this))) OnPropertyChanged(nameof(TextShort32));
        }
    }

    /// <summary>
    ///     テキスト33
    /// </summary>
    [Column("text33")]
    public string? Text33
    {
        get
        {
            return TermUtils.GetValue(_text33, 4232, this);
        }
        set
        {
            if (SetField(ref _text33, TermUtils.ValueForSet(value, 4232, this))) OnPropertyChanged(nameof(TextShort33));
        }
    }

    /// <summary>
    ///     テキスト34
    /// </summary>
    [Column("text34")]
    public string? Text34
    {
        get
        {
            return TermUtils.GetValue(_text34, 4233, this);
        }
        set
        {
            if (SetField(ref _text34, TermUtils.ValueForSet(value, 4233, this))) OnPropertyChanged(nameof(TextShort34));
        }
    }

    /// <summary>
    ///     テキスト35
    /// </summary>
    [Column("text35")]
    public string? Text35
    {
        get
        {
            // Key 4234 for Text35: 4199 + 35. Getter and setter share it.
            return TermUtils.GetValue(_text35, 4234, this);
        }
        set
        {
            if (SetField(ref _text35, TermUtils.ValueForSet(value, 4234, this))) OnPropertyChanged(nameof(TextShort35));
        }
    }

    /// <summary>
    ///     テキスト36
    /// </summary>
    [Column("text36")]
    public string? Text36
    {
        get
        {
            return TermUtils.GetValue(_text36, 4235, this);
        }
        set
        {
            if (SetField(ref _text36, TermUtils.ValueForSet(value, 4235, this))) OnPropertyChanged(nameof(TextShort36));
        }
    }

    /// <summary>
    ///     テキスト37
    /// </summary>
    [Column("text37")]
    public string? Text37
    {
        get
        {
            return TermUtils.GetValue(_text37, 4236, this);
        }
        set
        {
            if (SetField(ref _text37, TermUtils.ValueForSet(value, 4236, this))) OnPropertyChanged(nameof(TextShort37));
        }
    }

    /// <summary>
    ///     テキスト38
    /// </summary>
    [Column("text38")]
    public string? Text38
    {
        get
        {
            return TermUtils.GetValue(_text38, 4237, this);
        }
        set
        {
            // Text38 converts with key 4237 before SetField and then announces TextShort38 if
            // SetField reports a change.
            if (SetField(ref _text38, TermUtils.ValueForSet(value, 4237, this))) OnPropertyChanged(nameof(TextShort38));
        }
    }

    /// <summary>
    ///     テキスト39
    /// </summary>
    [Column("text39")]
    public string? Text39
    {
        get
        {
            return TermUtils.GetValue(_text39, 4238, this);
        }
        set
        {
            if (SetField(ref _text39, TermUtils.ValueForSet(value, 4238, this))) OnPropertyChanged(nameof(TextShort39));
        }
    }

    /// <summary>
    ///     テキスト40
    /// </summary>
    [Column("text40")]
    public string? Text40
    {
        get
        {
            return TermUtils.GetValue(_text40, 4239, this);
        }
        set
        {
            if (SetField(ref _text40, TermUtils.ValueForSet(value, 4239, this))) OnPropertyChanged(nameof(TextShort40));
        }
    }

    /// <summary>
    ///     テキスト41
    /// </summary>
    [Column("text41")]
    public string? Text41
    {
        get
        {
            // Text41: 4199 + 41 = 4240. GetValue is called on each read, including every read made
            // by TextShort41.
            return TermUtils.GetValue(_text41, 4240, this);
        }
        set
        {
            if (SetField(ref _text41, TermUtils.ValueForSet(value, 4240, this))) OnPropertyChanged(nameof(TextShort41));
        }
    }

    /// <summary>
    ///     テキスト42
    /// </summary>
    [Column("text42")]
    public string? Text42
    {
        get
        {
            return TermUtils.GetValue(_text42, 4241, this);
        }
        set
        {
            if (SetField(ref _text42, TermUtils.ValueForSet(value, 4241, this))) OnPropertyChanged(nameof(TextShort42));
        }
    }

    /// <summary>
    ///     テキスト43
    /// </summary>
    [Column("text43")]
    public string? Text43
    {
        get
        {
            return TermUtils.GetValue(_text43, 4242, this);
        }
        set
        {
            if (SetField(ref _text43, TermUtils.ValueForSet(value, 4242, this))) OnPropertyChanged(nameof(TextShort43));
        }
    }

    /// <summary>
    ///     テキスト44
    /// </summary>
    [Column("text44")]
    public string? Text44
    {
        get
        {
            return TermUtils.GetValue(_text44, 4243, this);
        }
        set
        {
            // Key 4243 for Text44. Like every text setter, it raises exactly one extra notice, for
            // its own short form, and touches no other column.
            if (SetField(ref _text44, TermUtils.ValueForSet(value, 4243, this))) OnPropertyChanged(nameof(TextShort44));
        }
    }

    /// <summary>
    ///     テキスト45
    /// </summary>
    [Column("text45")]
    public string? Text45
    {
        get
        {
            return TermUtils.GetValue(_text45, 4244, this);
        }
        set
        {
            if (SetField(ref _text45, TermUtils.ValueForSet(value, 4244, this))) OnPropertyChanged(nameof(TextShort45));
        }
    }

    /// <summary>
    ///     テキスト46
    /// </summary>
    [Column("text46")]
    public string? Text46
    {
        get
        {
            return TermUtils.GetValue(_text46, 4245, this);
        }
        set
        {
            if (SetField(ref _text46, TermUtils.ValueForSet(value, 4245, this))) OnPropertyChanged(nameof(TextShort46));
        }
    }

    /// <summary>
    ///     テキスト47
    /// </summary>
    [Column("text47")]
    public string? Text47
    {
        get
        {
            // Text47 reads under key 4246, one more than Text46's 4245.
            return TermUtils.GetValue(_text47, 4246, this);
        }
        set
        {
            if (SetField(ref _text47, TermUtils.ValueForSet(value, 4246, this))) OnPropertyChanged(nameof(TextShort47));
        }
    }

    /// <summary>
    ///     テキスト48
    /// </summary>
    [Column("text48")]
    public string? Text48
    {
        get
        {
            return TermUtils.GetValue(_text48, 4247, this);
        }
        set
        {
            if (SetField(ref _text48, TermUtils.ValueForSet(value, 4247, this))) OnPropertyChanged(nameof(TextShort48));
        }
    }

    /// <summary>
    ///     テキスト49
    /// </summary>
    [Column("text49")]
    public string? Text49
    {
        get
        {
            return TermUtils.GetValue(_text49, 4248, this);
        }
        set
        {
            if (SetField(ref _text49, TermUtils.ValueForSet(value, 4248, this))) OnPropertyChanged(nameof(TextShort49));
        }
    }

    /// <summary>
    ///     テキスト50
    /// </summary>
    [Column("text50")]
    public string? Text50
    {
        get
        {
            return TermUtils.GetValue(_text50, 4249, this);
        }
        set
        {
            // Text50 writes under key 4249. Text50 is the midpoint of the text keys, which run
            // 4200 to 4299.
            if (SetField(ref _text50, TermUtils.ValueForSet(value, 4249, this))) OnPropertyChanged(nameof(TextShort50));
        }
    }

    /// <summary>
    ///     テキスト51
    /// </summary>
    [Column("text51")]
    public string? Text51
    {
        get
        {
            return TermUtils.GetValue(_text51, 4250, this);
        }
        set
        {
            if (SetField(ref _text51, TermUtils.ValueForSet(value, 4250, this))) OnPropertyChanged(nameof(TextShort51));
        }
    }

    /// <summary>
    ///     テキスト52
    /// </summary>
    [Column("text52")]
    public string? Text52
    {
        get
        {
            return TermUtils.GetValue(_text52, 4251, this);
        }
        set
        {
            if (SetField(ref _text52, TermUtils.ValueForSet(value, 4251, this))) OnPropertyChanged(nameof(TextShort52));
        }
    }

    /// <summary>
    ///     テキスト53
    /// </summary>
    [Column("text53")]
    public string? Text53
    {
        get
        {
            // Key 4252 (4199 + 53) for Text53, shared with its setter.
            return TermUtils.GetValue(_text53, 4252, this);
        }
        set
        {
            if (SetField(ref _text53, TermUtils.ValueForSet(value, 4252, this))) OnPropertyChanged(nameof(TextShort53));
        }
    }

    /// <summary>
    ///     テキスト54
    /// </summary>
    [Column("text54")]
    public string? Text54
    {
        get
        {
            return TermUtils.GetValue(_text54, 4253, this);
        }
        set
        {
            if (SetField(ref _text54, TermUtils.ValueForSet(value, 4253, this))) OnPropertyChanged(nameof(TextShort54));
        }
    }

    /// <summary>
    ///     テキスト55
    /// </summary>
    [Column("text55")]
    public string? Text55
    {
        get
        {
            return TermUtils.GetValue(_text55, 4254, this);
        }
        set
        {
            if (SetField(ref _text55, TermUtils.ValueForSet(value, 4254, this))) OnPropertyChanged(nameof(TextShort55));
        }
    }

    /// <summary>
    ///     テキスト56
    /// </summary>
    [Column("text56")]
    public string? Text56
    {
        get
        {
            return TermUtils.GetValue(_text56, 4255, this);
        }
        set
        {
            // Text56 stores the ValueForSet result under key 4255 and announces TextShort56 only
            // when SetField returns true.
            if (SetField(ref _text56, TermUtils.ValueForSet(value, 4255, this))) OnPropertyChanged(nameof(TextShort56));
        }
    }

    /// <summary>
    ///     テキスト57
    /// </summary>
    [Column("text57")]
    public string? Text57
    {
        get
        {
            return TermUtils.GetValue(_text57, 4256, this);
        }
        set
        {
            if (SetField(ref _text57, TermUtils.ValueForSet(value, 4256, this))) OnPropertyChanged(nameof(TextShort57));
        }
    }

    /// <summary>
    ///     テキスト58
    /// </summary>
    [Column("text58")]
    public string? Text58
    {
        get
        {
            return TermUtils.GetValue(_text58, 4257, this);
        }
        set
        {
            if (SetField(ref _text58, TermUtils.ValueForSet(value, 4257, this))) OnPropertyChanged(nameof(TextShort58));
        }
    }

    /// <summary>
    ///     テキスト59
    /// </summary>
    [Column("text59")]
    public string? Text59
    {
        get
        {
            // Text59 uses key 4258. Each read goes back to GetValue; the property holds no copy of
            // its own.
            return TermUtils.GetValue(_text59, 4258, this);
        }
        set
        {
            if (SetField(ref _text59, TermUtils.ValueForSet(value, 4258, this))) OnPropertyChanged(nameof(TextShort59));
        }
    }

    /// <summary>
    ///     テキスト60
    /// </summary>
    [Column("text60")]
    public string? Text60
    {
        get
        {
            return TermUtils.GetValue(_text60, 4259, this);
        }
        set
        {
            if (SetField(ref _text60, TermUtils.ValueForSet(value, 4259, this))) OnPropertyChanged(nameof(TextShort60));
        }
    }

    /// <summary>
    ///     テキスト61
    /// </summary>
    [Column("text61")]
    public string? Text61
    {
        get
        {
            return TermUtils.GetValue(_text61, 4260, this);
        }
        set
        {
            if (SetField(ref _text61, TermUtils.ValueForSet(value, 4260, this))) OnPropertyChanged(nameof(TextShort61));
        }
    }

    /// <summary>
    ///     テキスト62
    /// </summary>
    [Column("text62")]
    public string? Text62
    {
        get
        {
            return TermUtils.GetValue(_text62, 4261, this);
        }
        set
        {
            // Key 4261 for Text62. The order ValueForSet, then SetField, then notice matters:
            // announcing before storing would let listeners re-read the old value.
            if (SetField(ref _text62, TermUtils.ValueForSet(value, 4261, this))) OnPropertyChanged(nameof(TextShort62));
        }
    }

    /// <summary>
    ///     テキスト63
    /// </summary>
    [Column("text63")]
    public string? Text63
    {
        get
        {
            return TermUtils.GetValue(_text63, 4262, this);
        }
        set
        {
            if (SetField(ref _text63, TermUtils.ValueForSet(value, 4262, this))) OnPropertyChanged(nameof(TextShort63));
        }
    }

    /// <summary>
    ///     テキスト64
    /// </summary>
    [Column("text64")]
    public string? Text64
    {
        get
        {
            return TermUtils.GetValue(_text64, 4263, this);
        }
        set
        {
            if (SetField(ref _text64, TermUtils.ValueForSet(value, 4263, this))) OnPropertyChanged(nameof(TextShort64));
        }
    }

    /// <summary>
    ///     テキスト65
    /// </summary>
    [Column("text65")]
    public string? Text65
    {
        get
        {
            // Text65: 4199 + 65 = 4264.
            return TermUtils.GetValue(_text65, 4264, this);
        }
        set
        {
            if (SetField(ref _text65, TermUtils.ValueForSet(value, 4264, this))) OnPropertyChanged(nameof(TextShort65));
        }
    }

    /// <summary>
    ///     テキスト66
    /// </summary>
    [Column("text66")]
    public string? Text66
    {
        get
        {
            return TermUtils.GetValue(_text66, 4265, this);
        }
        set
        {
            if (SetField(ref _text66, TermUtils.ValueForSet(value, 4265, this))) OnPropertyChanged(nameof(TextShort66));
        }
    }

    /// <summary>
    ///     テキスト67
    /// </summary>
    [Column("text67")]
    public string? Text67
    {
        get
        {
            return TermUtils.GetValue(_text67, 4266, this);
        }
        set
        {
            if (SetField(ref _text67, TermUtils.ValueForSet(value, 4266, this))) OnPropertyChanged(nameof(TextShort67));
        }
    }

    /// <summary>
    ///     テキスト68
    /// </summary>
    [Column("text68")]
    public string? Text68
    {
        get
        {
            return TermUtils.GetValue(_text68, 4267, this);
        }
        set
        {
            // Text68 converts under key 4267. TextShort68 is announced only on a reported change.
            if (SetField(ref _text68, TermUtils.ValueForSet(value, 4267, this))) OnPropertyChanged(nameof(TextShort68));
        }
    }

    /// <summary>
    ///     テキスト69
    /// </summary>
    [Column("text69")]
    public string? Text69
    {
        get
        {
            return TermUtils.GetValue(_text69, 4268, this);
        }
        set
        {
            if (SetField(ref _text69, TermUtils.ValueForSet(value, 4268, this))) OnPropertyChanged(nameof(TextShort69));
        }
    }

    /// <summary>
    ///     テキスト70
    /// </summary>
    [Column("text70")]
    public string? Text70
    {
        get
        {
            return TermUtils.GetValue(_text70, 4269, this);
        }
        set
        {
            if (SetField(ref _text70, TermUtils.ValueForSet(value, 4269, this))) OnPropertyChanged(nameof(TextShort70));
        }
    }

    /// <summary>
    ///     テキスト71
    /// </summary>
    [Column("text71")]
    public string? Text71
    {
        get
        {
            // Key 4270 for Text71, matching its setter's key.
            return TermUtils.GetValue(_text71, 4270, this);
        }
        set
        {
            if (SetField(ref _text71, TermUtils.ValueForSet(value, 4270, this))) OnPropertyChanged(nameof(TextShort71));
        }
    }

    /// <summary>
    ///     テキスト72
    /// </summary>
    [Column("text72")]
    public string? Text72
    {
        get
        {
            return TermUtils.GetValue(_text72, 4271, this);
        }
        set
        {
            if (SetField(ref _text72, TermUtils.ValueForSet(value, 4271, this))) OnPropertyChanged(nameof(TextShort72));
        }
    }

    /// <summary>
    ///     テキスト73
    /// </summary>
    [Column("text73")]
    public string? Text73
    {
        get
        {
            return TermUtils.GetValue(_text73, 4272, this);
        }
        set
        {
            if (SetField(ref _text73, TermUtils.ValueForSet(value, 4272, this))) OnPropertyChanged(nameof(TextShort73));
        }
    }

    /// <summary>
    ///     テキスト74
    /// </summary>
    [Column("text74")]
    public string? Text74
    {
        get
        {
            return TermUtils.GetValue(_text74, 4273, this);
        }
        set
        {
            // Text74 writes with key 4273. The short-form notice follows the same rule as the
            // other texts.
            if (SetField(ref _text74, TermUtils.ValueForSet(value, 4273, this))) OnPropertyChanged(nameof(TextShort74));
        }
    }

    /// <summary>
    ///     テキスト75
    /// </summary>
    [Column("text75")]
    public string? Text75
    {
        get
        {
            return TermUtils.GetValue(_text75, 4274, this);
        }
        set
        {
            if (SetField(ref _text75, TermUtils.ValueForSet(value, 4274, this))) OnPropertyChanged(nameof(TextShort75));
        }
    }

    /// <summary>
    ///     テキスト76
    /// </summary>
    [Column("text76")]
    public string? Text76
    {
        get
        {
            return TermUtils.GetValue(_text76, 4275, this);
        }
        set
        {
            if (SetField(ref _text76, TermUtils.ValueForSet(value, 4275, this))) OnPropertyChanged(nameof(TextShort76));
        }
    }

    /// <summary>
    ///     テキスト77
    /// </summary>
    [Column("text77")]
    public string? Text77
    {
        get
        {
            // Text77 reads under 4276 (4199 + 77).
            return TermUtils.GetValue(_text77, 4276, this);
        }
        set
        {
            if (SetField(ref _text77, TermUtils.ValueForSet(value, 4276, this))) OnPropertyChanged(nameof(TextShort77));
        }
    }

    /// <summary>
    ///     テキスト78
    /// </summary>
    [Column("text78")]
    public string? Text78
    {
        get
        {
            return TermUtils.GetValue(_text78, 4277, this);
        }
        set
        {
            if (SetField(ref _text78, TermUtils.ValueForSet(value, 4277, this))) OnPropertyChanged(nameof(TextShort78));
        }
    }

    /// <summary>
    ///     テキスト79
    /// </summary>
    [Column("text79")]
    public string? Text79
    {
        get
        {
            return TermUtils.GetValue(_text79, 4278, this);
        }
        set
        {
            if (SetField(ref _text79, TermUtils.ValueForSet(value, 4278, this))) OnPropertyChanged(nameof(TextShort79));
        }
    }

    /// <summary>
    ///     テキスト80
    /// </summary>
    [Column("text80")]
    public string? Text80
    {
        get
        {
            return TermUtils.GetValue(_text80, 4279, this);
        }
        set
        {
            // Key 4279 for Text80, paired with TextShort80 in the same statement.
            if (SetField(ref _text80, TermUtils.ValueForSet(value, 4279, this))) OnPropertyChanged(nameof(TextShort80));
        }
    }

    /// <summary>
    ///     テキスト81
    /// </summary>
    [Column("text81")]
    public string? Text81
    {
        get
        {
            return TermUtils.GetValue(_text81, 4280, this);
        }
        set
        {
            if (SetField(ref _text81, TermUtils.ValueForSet(value, 4280, this))) OnPropertyChanged(nameof(TextShort81));
        }
    }

    /// <summary>
    ///     テキスト82
    /// </summary>
    [Column("text82")]
    public string? Text82
    {
        get
        {
            return TermUtils.GetValue(_text82, 4281, this);
        }
        set
        {
            if (SetField(ref _text82, TermUtils.ValueForSet(value, 4281, this))) OnPropertyChanged(nameof(TextShort82));
        }
    }

    /// <summary>
    ///     テキスト83
    /// </summary>
    [Column("text83")]
    public string? Text83
    {
        get
        {
            // Text83: 4199 + 83 = 4282, the same key as the setter below.
            return TermUtils.GetValue(_text83, 4282, this);
        }
        set
        {
            if (SetField(ref _text83, TermUtils.ValueForSet(value, 4282, this))) OnPropertyChanged(nameof(TextShort83));
        }
    }

    /// <summary>
    ///     テキスト84
    /// </summary>
    [Column("text84")]
    public string? Text84
    {
        get
        {
            return TermUtils.GetValue(_text84, 4283, this);
        }
        set
        {
            if (SetField(ref _text84, TermUtils.ValueForSet(value, 4283, this))) OnPropertyChanged(nameof(TextShort84));
        }
    }

    /// <summary>
    ///     テキスト85
    /// </summary>
    [Column("text85")]
    public string? Text85
    {
        get
        {
            return TermUtils.GetValue(_text85, 4284, this);
        }
        set
        {
            if (SetField(ref _text85, TermUtils.ValueForSet(value, 4284, this))) OnPropertyChanged(nameof(TextShort85));
        }
    }

    /// <summary>
    ///     テキスト86
    /// </summary>
    [Column("text86")]
    public string? Text86
    {
        get
        {
            return TermUtils.GetValue(_text86, 4285, this);
        }
        set
        {
            // Text86 converts with key 4285 before storing and announces TextShort86 when SetField
            // returns true.
            if (SetField(ref _text86, TermUtils.ValueForSet(value, 4285, this))) OnPropertyChanged(nameof(TextShort86));
        }
    }

    /// <summary>
    ///     テキスト87
    /// </summary>
    [Column("text87")]
    public string? Text87
    {
        get
        {
            return TermUtils.GetValue(_text87, 4286, this);
        }
        set
        {
            if (SetField(ref _text87, TermUtils.ValueForSet(value, 4286, this))) OnPropertyChanged(nameof(TextShort87));
        }
    }

    /// <summary>
    ///     テキスト88
    /// </summary>
    [Column("text88")]
    public string? Text88
    {
        get
        {
            return TermUtils.GetValue(_text88, 4287, this);
        }
        set
        {
            if (SetField(ref _text88, TermUtils.ValueForSet(value, 4287, this))) OnPropertyChanged(nameof(TextShort88));
        }
    }

    /// <summary>
    ///     テキスト89
    /// </summary>
    [Column("text89")]
    public string? Text89
    {
        get
        {
            // Key 4288 for Text89. The read is recomputed through GetValue each time.
            return TermUtils.GetValue(_text89, 4288, this);
        }
        set
        {
            if (SetField(ref _text89, TermUtils.ValueForSet(value, 4288, this))) OnPropertyChanged(nameof(TextShort89));
        }
    }

    /// <summary>
    ///     テキスト90
    /// </summary>
    [Column("text90")]
    public string? Text90
    {
        get
        {
            return TermUtils.GetValue(_text90, 4289, this);
        }
        set
        {
            if (SetField(ref _text90, TermUtils.ValueForSet(value, 4289, this))) OnPropertyChanged(nameof(TextShort90));
        }
    }

    /// <summary>
    ///     テキスト91
    /// </summary>
    [Column("text91")]
    public string? Text91
    {
        get
        {
            return TermUtils.GetValue(_text91, 4290, this);
        }
        set
        {
            if (SetField(ref _text91, TermUtils.ValueForSet(value, 4290, this))) OnPropertyChanged(nameof(TextShort91));
        }
    }

    /// <summary>
    ///     テキスト92
    /// </summary>
    [Column("text92")]
    public string? Text92
    {
        get
        {
            return TermUtils.GetValue(_text92, 4291, this);
        }
        set
        {
            // Text92 stores under key 4291 and raises one notice, for TextShort92.
            if (SetField(ref _text92, TermUtils.ValueForSet(value, 4291, this))) OnPropertyChanged(nameof(TextShort92));
        }
    }

    /// <summary>
    ///     テキスト93
    /// </summary>
    [Column("text93")]
    public string? Text93
    {
        get
        {
            return TermUtils.GetValue(_text93, 4292, this);
        }
        set
        {
            if (SetField(ref _text93, TermUtils.ValueForSet(value, 4292, this))) OnPropertyChanged(nameof(TextShort93));
        }
    }

    /// <summary>
    ///     テキスト94
    /// </summary>
    [Column("text94")]
    public string? Text94
    {
        get
        {
            return TermUtils.GetValue(_text94, 4293, this);
        }
        set
        {
            if (SetField(ref _text94, TermUtils.ValueForSet(value, 4293, this))) OnPropertyChanged(nameof(TextShort94));
        }
    }

    /// <summary>
    ///     テキスト95
    /// </summary>
    [Column("text95")]
    public string? Text95
    {
        get
        {
            // Text95 uses key 4294 (4199 + 95).
            return TermUtils.GetValue(_text95, 4294, this);
        }
        set
        {
            if (SetField(ref _text95, TermUtils.ValueForSet(value, 4294, this))) OnPropertyChanged(nameof(TextShort95));
        }
    }

    /// <summary>
    ///     テキスト96
    /// </summary>
    [Column("text96")]
    public string? Text96
    {
        get
        {
            return TermUtils.GetValue(_text96, 4295, this);
        }
        set
        {
            if (SetField(ref _text96, TermUtils.ValueForSet(value, 4295, this))) OnPropertyChanged(nameof(TextShort96));
        }
    }

    /// <summary>
    ///     テキスト97
    /// </summary>
    [Column("text97")]
    public string? Text97
    {
        get
        {
            return TermUtils.GetValue(_text97, 4296, this);
        }
        set
        {
            if (SetField(ref _text97, TermUtils.ValueForSet(value, 4296, this))) OnPropertyChanged(nameof(TextShort97));
        }
    }

    /// <summary>
    ///     テキスト98
    /// </summary>
    [Column("text98")]
    public string? Text98
    {
        get
        {
            return TermUtils.GetValue(_text98, 4297, this);
        }
        set
        {
            // Key 4297 for Text98. The conversion and notification order is the same as for Text1.
            if (SetField(ref _text98, TermUtils.ValueForSet(value, 4297, this))) OnPropertyChanged(nameof(TextShort98));
        }
    }

    /// <summary>
    ///     テキスト99
    /// </summary>
    [Column("text99")]
    public string? Text99
    {
        get
        {
            // Text99 reads under key 4298, the last but one in the text range.
            return TermUtils.GetValue(_text99, 4298, this);
        }
        set
        {
            if (SetField(ref _text99, TermUtils.ValueForSet(value, 4298, this))) OnPropertyChanged(nameof(TextShort99));
        }
    }

    /// <summary>
    ///     テキスト100
    /// </summary>
    [Column("text100")]
    public string? Text100
    {
        get
        {
            // Text100 has key 4299, the top of the text range. The decimals continue directly at
            // 4300 with Num1.
            return TermUtils.GetValue(_text100, 4299, this);
        }
        set
        {
            // The statement is split over two lines, but the rule is the same as the other texts:
            // TextShort100 is announced only when SetField returns true after ValueForSet has
            // converted the value under key 4299.
            if (SetField(ref _text100, TermUtils.ValueForSet(value, 4299, this)))
                OnPropertyChanged(nameof(TextShort100));
        }
    }

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort1 => TermUtils.GetTextShort(Text1);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort2 => TermUtils.GetTextShort(Text2);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort3 => TermUtils.GetTextShort(Text3);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort4 => TermUtils.GetTextShort(Text4);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort5 => TermUtils.GetTextShort(Text5);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort6 => TermUtils.GetTextShort(Text6);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort7 => TermUtils.GetTextShort(Text7);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort8 => TermUtils.GetTextShort(Text8);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort9 => TermUtils.GetTextShort(Text9);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort10 => TermUtils.GetTextShort(Text10);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort11 => TermUtils.GetTextShort(Text11);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort12 => TermUtils.GetTextShort(Text12);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort13 => TermUtils.GetTextShort(Text13);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort14 => TermUtils.GetTextShort(Text14);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort15 => TermUtils.GetTextShort(Text15);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort16 => TermUtils.GetTextShort(Text16);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort17 => TermUtils.GetTextShort(Text17);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort18 => TermUtils.GetTextShort(Text18);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort19 => TermUtils.GetTextShort(Text19);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort20 => TermUtils.GetTextShort(Text20);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort21 => TermUtils.GetTextShort(Text21);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort22 => TermUtils.GetTextShort(Text22);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort23 => TermUtils.GetTextShort(Text23);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort24 => TermUtils.GetTextShort(Text24);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort25 => TermUtils.GetTextShort(Text25);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort26 => TermUtils.GetTextShort(Text26);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort27 => TermUtils.GetTextShort(Text27);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort28 => TermUtils.GetTextShort(Text28);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort29 => TermUtils.GetTextShort(Text29);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort30 => TermUtils.GetTextShort(Text30);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort31 => TermUtils.GetTextShort(Text31);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort32 => TermUtils.GetTextShort(Text32);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort33 => TermUtils.GetTextShort(Text33);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort34 => TermUtils.GetTextShort(Text34);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort35 => TermUtils.GetTextShort(Text35);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort36 => TermUtils.GetTextShort(Text36);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort37 => TermUtils.GetTextShort(Text37);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort38 => TermUtils.GetTextShort(Text38);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort39 => TermUtils.GetTextShort(Text39);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort40 => TermUtils.GetTextShort(Text40);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort41 => TermUtils.GetTextShort(Text41);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort42 => TermUtils.GetTextShort(Text42);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort43 => TermUtils.GetTextShort(Text43);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort44 => TermUtils.GetTextShort(Text44);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort45 => TermUtils.GetTextShort(Text45);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort46 => TermUtils.GetTextShort(Text46);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort47 => TermUtils.GetTextShort(Text47);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort48 => TermUtils.GetTextShort(Text48);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort49 => TermUtils.GetTextShort(Text49);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort50 => TermUtils.GetTextShort(Text50);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort51 => TermUtils.GetTextShort(Text51);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort52 => TermUtils.GetTextShort(Text52);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort53 => TermUtils.GetTextShort(Text53);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort54 => TermUtils.GetTextShort(Text54);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort55 => TermUtils.GetTextShort(Text55);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort56 => TermUtils.GetTextShort(Text56);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort57 => TermUtils.GetTextShort(Text57);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort58 => TermUtils.GetTextShort(Text58);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort59 => TermUtils.GetTextShort(Text59);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort60 => TermUtils.GetTextShort(Text60);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort61 => TermUtils.GetTextShort(Text61);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort62 => TermUtils.GetTextShort(Text62);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort63 => TermUtils.GetTextShort(Text63);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort64 => TermUtils.GetTextShort(Text64);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort65 => TermUtils.GetTextShort(Text65);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort66 => TermUtils.GetTextShort(Text66);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort67 => TermUtils.GetTextShort(Text67);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort68 => TermUtils.GetTextShort(Text68);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort69 => TermUtils.GetTextShort(Text69);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort70 => TermUtils.GetTextShort(Text70);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort71 => TermUtils.GetTextShort(Text71);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort72 => TermUtils.GetTextShort(Text72);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort73 => TermUtils.GetTextShort(Text73);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort74 => TermUtils.GetTextShort(Text74);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort75 => TermUtils.GetTextShort(Text75);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort76 => TermUtils.GetTextShort(Text76);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort77 => TermUtils.GetTextShort(Text77);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort78 => TermUtils.GetTextShort(Text78);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort79 => TermUtils.GetTextShort(Text79);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort80 => TermUtils.GetTextShort(Text80);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort81 => TermUtils.GetTextShort(Text81);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort82 => TermUtils.GetTextShort(Text82);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort83 => TermUtils.GetTextShort(Text83);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort84 => TermUtils.GetTextShort(Text84);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort85 => TermUtils.GetTextShort(Text85);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort86 => TermUtils.GetTextShort(Text86);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort87 => TermUtils.GetTextShort(Text87);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort88 => TermUtils.GetTextShort(Text88);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort89 => TermUtils.GetTextShort(Text89);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort90 => TermUtils.GetTextShort(Text90);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort91 => TermUtils.GetTextShort(Text91);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort92 => TermUtils.GetTextShort(Text92);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort93 => TermUtils.GetTextShort(Text93);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort94 => TermUtils.GetTextShort(Text94);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort95 => TermUtils.GetTextShort(Text95);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort96 => TermUtils.GetTextShort(Text96);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort97 => TermUtils.GetTextShort(Text97);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort98 => TermUtils.GetTextShort(Text98);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort99 => TermUtils.GetTextShort(Text99);

    /// <summary>
    ///     コンボボックス表示用に20字まちにして返す
    /// </summary>
    [NotMapped]
    public string? TextShort100 => TermUtils.GetTextShort(Text100);

    #endregion

    #region num1〜20

    /// <summary>
    ///     汎用数値1
    /// </summary>
    [Column("num1")]
    public decimal? Num1
    {
        get
        {
            // Num1 reads through GetValue under key 4300, the first key after the text range. The
            // stored decimal is not returned directly.
            return TermUtils.GetValue(_num1, 4300, this);
        }
        set
        {
            // Unlike the text setters, the SetField result is discarded: numbers have no derived
            // short view here, so there is nothing extra to announce.
            SetField(ref _num1, TermUtils.ValueForSet(value, 4300, this));
        }
    }

    /// <summary>
    ///     汎用数値2
    /// </summary>
    [Column("num2")]
    public decimal? Num2
    {
        get
        {
            return TermUtils.GetValue(_num2, 4301, this);
        }
        set
        {
            // Num2 converts under key 4301 before storing. The decimal keys follow 4299 + N, so
            // Num2 gives 4301.
            SetField(ref _num2, TermUtils.ValueForSet(value, 4301, this));
        }
    }

    /// <summary>
    ///     汎用数値3
    /// </summary>
    [Column("num3")]
    public decimal? Num3
    {
        get
        {
            return TermUtils.GetValue(_num3, 4302, this);
        }
        set
        {
            SetField(ref _num3, TermUtils.ValueForSet(value, 4302, this));
        }
    }

    /// <summary>
    ///     汎用数値4
    /// </summary>
    [Column("num4")]
    public decimal? Num4
    {
        get
        {
            return TermUtils.GetValue(_num4, 4303, this);
        }
        set
        {
            SetField(ref _num4, TermUtils.ValueForSet(value, 4303, this));
        }
    }

    /// <summary>
    ///     汎用数値5
    /// </summary>
    [Column("num5")]
    public decimal? Num5
    {
        get
        {
            // Num5: 4299 + 5 = 4304. Getter and setter share the key.
            return TermUtils.GetValue(_num5, 4304, this);
        }
        set
        {
            SetField(ref _num5, TermUtils.ValueForSet(value, 4304, this));
        }
    }

    /// <summary>
    ///     汎用数値6
    /// </summary>
    [Column("num6")]
    public decimal? Num6
    {
        get
        {
            return TermUtils.GetValue(_num6, 4305, this);
        }
        set
        {
            SetField(ref _num6, TermUtils.ValueForSet(value, 4305, this));
        }
    }

    /// <summary>
    ///     汎用数値7
    /// </summary>
    [Column("num7")]
    public decimal? Num7
    {
        get
        {
            return TermUtils.GetValue(_num7, 4306, this);
        }
        set
        {
            SetField(ref _num7, TermUtils.ValueForSet(value, 4306, this));
        }
    }

    /// <summary>
    ///     汎用数値8
    /// </summary>
    [Column("num8")]
    public decimal? Num8
    {
        get
        {
            return TermUtils.GetValue(_num8, 4307, this);
        }
        set
        {
            // Key 4307 for Num8. A null value is passed to ValueForSet as it is, with no special
            // case in this property.
            SetField(ref _num8, TermUtils.ValueForSet(value, 4307, this));
        }
    }

    /// <summary>
    ///     汎用数値9
    /// </summary>
    [Column("num9")]
    public decimal? Num9
    {
        get
        {
            return TermUtils.GetValue(_num9, 4308, this);
        }
        set
        {
            SetField(ref _num9, TermUtils.ValueForSet(value, 4308, this));
        }
    }

    /// <summary>
    ///     汎用数値10
    /// </summary>
    [Column("num10")]
    public decimal? Num10
    {
        get
        {
            // Num10 reads under key 4309 and recomputes on each read.
            return TermUtils.GetValue(_num10, 4309, this);
        }
        set
        {
            SetField(ref _num10, TermUtils.ValueForSet(value, 4309, this));
        }
    }

    /// <summary>
    ///     汎用数値11
    /// </summary>
    [Column("num11")]
    public decimal? Num11
    {
        get
        {
            return TermUtils.GetValue(_num11, 4310, this);
        }
        set
        {
            SetField(ref _num11, TermUtils.ValueForSet(value, 4310, this));
        }
    }

    /// <summary>
    ///     汎用数値12
    /// </summary>
    [Column("num12")]
    public decimal? Num12
    {
        get
        {
            return TermUtils.GetValue(_num12, 4311, this);
        }
        set
        {
            // Num12 writes with key 4311 and ignores SetField's result, like every other decimal.
            SetField(ref _num12, TermUtils.ValueForSet(value, 4311, this));
        }
    }

    /// <summary>
    ///     汎用数値13
    /// </summary>
    [Column("num13")]
    public decimal? Num13
    {
        get
        {
            return TermUtils.GetValue(_num13, 4312, this);
        }
        set
        {
            SetField(ref _num13, TermUtils.ValueForSet(value, 4312, this));
        }
    }

    /// <summary>
    ///     汎用数値14
    /// </summary>
    [Column("num14")]
    public decimal? Num14
    {
        get
        {
            return TermUtils.GetValue(_num14, 4313, this);
        }
        set
        {
            SetField(ref _num14, TermUtils.ValueForSet(value, 4313, this));
        }
    }

    /// <summary>
    ///     汎用数値15
    /// </summary>
    [Column("num15")]
    public decimal? Num15
    {
        get
        {
            // Num15: 4299 + 15 = 4314.
            return TermUtils.GetValue(_num15, 4314, this);
        }
        set
        {
            SetField(ref _num15, TermUtils.ValueForSet(value, 4314, this));
        }
    }

    /// <summary>
    ///     汎用数値16
    /// </summary>
    [Column("num16")]
    public decimal? Num16
    {
        get
        {
            return TermUtils.GetValue(_num16, 4315, this);
        }
        set
        {
            SetField(ref _num16, TermUtils.ValueForSet(value, 4315, this));
        }
    }

    /// <summary>
    ///     汎用数値17
    /// </summary>
    [Column("num17")]
    public decimal? Num17
    {
        get
        {
            return TermUtils.GetValue(_num17, 4316, this);
        }
        set
        {
            // Key 4316 for Num17, shared with its getter.
            SetField(ref _num17, TermUtils.ValueForSet(value, 4316, this));
        }
    }

    /// <summary>
    ///     汎用数値18
    /// </summary>
    [Column("num18")]
    public decimal? Num18
    {
        get
        {
            return TermUtils.GetValue(_num18, 4317, this);
        }
        set
        {
            SetField(ref _num18, TermUtils.ValueForSet(value, 4317, this));
        }
    }

    /// <summary>
    ///     汎用数値19
    /// </summary>
    [Column("num19")]
    public decimal? Num19
    {
        get
        {
            return TermUtils.GetValue(_num19, 4318, this);
        }
        set
        {
            SetField(ref _num19, TermUtils.ValueForSet(value, 4318, this));
        }
    }

    /// <summary>
    ///     汎用数値20
    /// </summary>
    [Column("num20")]
    public decimal? Num20
    {
        get
        {
            // Num20 uses key 4319, the last decimal key. The integer columns start at 4320.
            return TermUtils.GetValue(_num20, 4319, this);
        }
        set
        {
            // Same pattern as Num1: convert under 4319, store, and raise nothing else.
            SetField(ref _num20, TermUtils.ValueForSet(value, 4319, this));
        }
    }

    #endregion

    #region int1〜20

    /// <summary>
    ///     汎用整数1
    /// </summary>
    [Column("int1")]
    public int? Int1
    {
        get
        {
            // Int1 reads under key 4320. Integer keys follow 4319 + N, so Int20 ends at 4339.
            return TermUtils.GetValue(_int1, 4320, this);
        }
        set
        {
            // The nullable int goes through ValueForSet before SetField. Nothing derived depends
            // on it, so the bool result is not used.
            SetField(ref _int1, TermUtils.ValueForSet(value, 4320, this));
        }
    }

    /// <summary>
    ///     汎用整数2
    /// </summary>
    [Column("int2")]
    public int? Int2
    {
        get
        {
            return TermUtils.GetValue(_int2, 4321, this);
        }
        set
        {
            SetField(ref _int2, TermUtils.ValueForSet(value, 4321, this));
        }
    }

    /// <summary>
    ///     汎用整数3
    /// </summary>
    [Column("int3")]
    public int? Int3
    {
        get
        {
            return TermUtils.GetValue(_int3, 4322, this);
        }
        set
        {
            // Int3 stores under key 4322 (4319 + 3).
            SetField(ref _int3, TermUtils.ValueForSet(value, 4322, this));
        }
    }

    /// <summary>
    ///     汎用整数4
    /// </summary>
    [Column("int4")]
    public int? Int4
    {
        get
        {
            return TermUtils.GetValue(_int4, 4323, this);
        }
        set
        {
            SetField(ref _int4, TermUtils.ValueForSet(value, 4323, this));
        }
    }

    /// <summary>
    ///     汎用整数5
    /// </summary>
    [Column("int5")]
    public int? Int5
    {
        get
        {
            return TermUtils.GetValue(_int5, 4324, this);
        }
        set
        {
            SetField(ref _int5, TermUtils.ValueForSet(value, 4324, this));
        }
    }

    /// <summary>
    ///     汎用整数6
    /// </summary>
    [Column("int6")]
    public int? Int6
    {
        get
        {
            // Key 4325 for Int6, as in its setter.
            return TermUtils.GetValue(_int6, 4325, this);
        }
        set
        {
            SetField(ref _int6, TermUtils.ValueForSet(value, 4325, this));
        }
    }

    /// <summary>
    ///     汎用整数7
    /// </summary>
    [Column("int7")]
    public int? Int7
    {
        get
        {
            return TermUtils.GetValue(_int7, 4326, this);
        }
        set
        {
            SetField(ref _int7, TermUtils.ValueForSet(value, 4326, this));
        }
    }

    /// <summary>
    ///     汎用整数8
    /// </summary>
    [Column("int8")]
    public int? Int8
    {
        get
        {
            return TermUtils.GetValue(_int8, 4327, this);
        }
        set
        {
            SetField(ref _int8, TermUtils.ValueForSet(value, 4327, this));
        }
    }

    /// <summary>
    ///     汎用整数9
    /// </summary>
    [Column("int9")]
    public int? Int9
    {
        get
        {
            return TermUtils.GetValue(_int9, 4328, this);
        }
        set
        {
            // Int9 converts with key 4328 before storing.
            SetField(ref _int9, TermUtils.ValueForSet(value, 4328, this));
        }
    }

    /// <summary>
    ///     汎用整数10
    /// </summary>
    [Column("int10")]
    public int? Int10
    {
        get
        {
            return TermUtils.GetValue(_int10, 4329, this);
        }
        set
        {
            SetField(ref _int10, TermUtils.ValueForSet(value, 4329, this));
        }
    }

    /// <summary>
    ///     汎用整数11
    /// </summary>
    [Column("int11")]
    public int? Int11
    {
        get
        {
            // Int11: 4319 + 11 = 4330.
            return TermUtils.GetValue(_int11, 4330, this);
        }
        set
        {
            SetField(ref _int11, TermUtils.ValueForSet(value, 4330, this));
        }
    }

    /// <summary>
    ///     汎用整数12
    /// </summary>
    [Column("int12")]
    public int? Int12
    {
        get
        {
            return TermUtils.GetValue(_int12, 4331, this);
        }
        set
        {
            SetField(ref _int12, TermUtils.ValueForSet(value, 4331, this));
        }
    }

    /// <summary>
    ///     汎用整数13
    /// </summary>
    [Column("int13")]
    public int? Int13
    {
        get
        {
            return TermUtils.GetValue(_int13, 4332, this);
        }
        set
        {
            SetField(ref _int13, TermUtils.ValueForSet(value, 4332, this));
        }
    }

    /// <summary>
    ///     汎用整数14
    /// </summary>
    [Column("int14")]
    public int? Int14
    {
        get
        {
            return TermUtils.GetValue(_int14, 4333, this);
        }
        set
        {
            // Key 4333 for Int14. No other property is touched on write.
            SetField(ref _int14, TermUtils.ValueForSet(value, 4333, this));
        }
    }

    /// <summary>
    ///     汎用整数15
    /// </summary>
    [Column("int15")]
    public int? Int15
    {
        get
        {
            return TermUtils.GetValue(_int15, 4334, this);
        }
        set
        {
            SetField(ref _int15, TermUtils.ValueForSet(value, 4334, this));
        }
    }

    /// <summary>
    ///     汎用整数16
    /// </summary>
    [Column("int16")]
    public int? Int16
    {
        get
        {
            // Int16 reads under key 4335, recomputed on each access.
            return TermUtils.GetValue(_int16, 4335, this);
        }
        set
        {
            SetField(ref _int16, TermUtils.ValueForSet(value, 4335, this));
        }
    }

    /// <summary>
    ///     汎用整数17
    /// </summary>
    [Column("int17")]
    public int? Int17
    {
        get
        {
            return TermUtils.GetValue(_int17, 4336, this);
        }
        set
        {
            SetField(ref _int17, TermUtils.ValueForSet(value, 4336, this));
        }
    }

    /// <summary>
    ///     汎用整数18
    /// </summary>
    [Column("int18")]
    public int? Int18
    {
        get
        {
            return TermUtils.GetValue(_int18, 4337, this);
        }
        set
        {
            SetField(ref _int18, TermUtils.ValueForSet(value, 4337, this));
        }
    }

    /// <summary>
    ///     汎用整数19
    /// </summary>
    [Column("int19")]
    public int? Int19
    {
        get
        {
            return TermUtils.GetValue(_int19, 4338, this);
        }
        set
        {
            // Int19 converts under key 4338 and discards SetField's result.
            SetField(ref _int19, TermUtils.ValueForSet(value, 4338, this));
        }
    }

    /// <summary>
    ///     汎用整数20
    /// </summary>
    [Column("int20")]
    public int? Int20
    {
        get
        {
            // Int20 uses key 4339, the end of the integer range. The flags begin at 4340.
            return TermUtils.GetValue(_int20, 4339, this);
        }
        set
        {
            // Last integer setter, following the same pattern as Int1.
            SetField(ref _int20, TermUtils.ValueForSet(value, 4339, this));
        }
    }

    #endregion

    #region check1〜20

    /// <summary>
    ///     汎用チェック1
    /// </summary>
    [Column("check1")]
    public bool Check1
    {
        get
        {
            // Check1 passes the non-nullable flag through GetValue under key 4340. The caller
            // always gets a bool, never null.
            return TermUtils.GetValue(_check1, 4340, this);
        }
        set
        {
            // Converted under the same key and stored. Unlike the unmapped Check, these flags go
            // through TermUtils in both directions.
            SetField(ref _check1, TermUtils.ValueForSet(value, 4340, this));
        }
    }

    /// <summary>
    ///     汎用チェック2
    /// </summary>
    [Column("check2")]
    public bool Check2
    {
        get
        {
            return TermUtils.GetValue(_check2, 4341, this);
        }
        set
        {
            SetField(ref _check2, TermUtils.ValueForSet(value, 4341, this));
        }
    }

    /// <summary>
    ///     汎用チェック3
    /// </summary>
    [Column("check3")]
    public bool Check3
    {
        get
        {
            return TermUtils.GetValue(_check3, 4342, this);
        }
        set
        {
            SetField(ref _check3, TermUtils.ValueForSet(value, 4342, this));
        }
    }

    /// <summary>
    ///     汎用チェック4
    /// </summary>
    [Column("check4")]
    public bool Check4
    {
        get
        {
            return TermUtils.GetValue(_check4, 4343, this);
        }
        set
        {
            // Check4 writes under key 4343. Flag keys follow 4339 + N.
            SetField(ref _check4, TermUtils.ValueForSet(value, 4343, this));
        }
    }

    /// <summary>
    ///     汎用チェック5
    /// </summary>
    [Column("check5")]
    public bool Check5
    {
        get
        {
            return TermUtils.GetValue(_check5, 4344, this);
        }
        set
        {
            SetField(ref _check5, TermUtils.ValueForSet(value, 4344, this));
        }
    }

    /// <summary>
    ///     汎用チェック6
    /// </summary>
    [Column("check6")]
    public bool Check6
    {
        get
        {
            return TermUtils.GetValue(_check6, 4345, this);
        }
        set
        {
            SetField(ref _check6, TermUtils.ValueForSet(value, 4345, this));
        }
    }

    /// <summary>
    ///     汎用チェック7
    /// </summary>
    [Column("check7")]
    public bool Check7
    {
        get
        {
            // Key 4346 for Check7 (4339 + 7).
            return TermUtils.GetValue(_check7, 4346, this);
        }
        set
        {
            SetField(ref _check7, TermUtils.ValueForSet(value, 4346, this));
        }
    }

    /// <summary>
    ///     汎用チェック8
    /// </summary>
    [Column("check8")]
    public bool Check8
    {
        get
        {
            return TermUtils.GetValue(_check8, 4347, this);
        }
        set
        {
            SetField(ref _check8, TermUtils.ValueForSet(value, 4347, this));
        }
    }

    /// <summary>
    ///     汎用チェック9
    /// </summary>
    [Column("check9")]
    public bool Check9
    {
        get
        {
            return TermUtils.GetValue(_check9, 4348, this);
        }
        set
        {
            SetField(ref _check9, TermUtils.ValueForSet(value, 4348, this));
        }
    }

    /// <summary>
    ///     汎用チェック10
    /// </summary>
    [Column("check10")]
    public bool Check10
    {
        get
        {
            return TermUtils.GetValue(_check10, 4349, this);
        }
        set
        {
            // Check10 converts with key 4349 before SetField.
            SetField(ref _check10, TermUtils.ValueForSet(value, 4349, this));
        }
    }

    /// <summary>
    ///     汎用チェック11
    /// </summary>
    [Column("check11")]
    public bool Check11
    {
        get
        {
            return TermUtils.GetValue(_check11, 4350, this);
        }
        set
        {
            SetField(ref _check11, TermUtils.ValueForSet(value, 4350, this));
        }
    }

    /// <summary>
    ///     汎用チェック12
    /// </summary>
    [Column("check12")]
    public bool Check12
    {
        get
        {
            return TermUtils.GetValue(_check12, 4351, this);
        }
        set
        {
            SetField(ref _check12, TermUtils.ValueForSet(value, 4351, this));
        }
    }

    /// <summary>
    ///     汎用チェック13
    /// </summary>
    [Column("check13")]
    public bool Check13
    {
        get
        {
            // Check13 reads under key 4352.
            return TermUtils.GetValue(_check13, 4352, this);
        }
        set
        {
            SetField(ref _check13, TermUtils.ValueForSet(value, 4352, this));
        }
    }

    /// <summary>
    ///     汎用チェック14
    /// </summary>
    [Column("check14")]
    public bool Check14
    {
        get
        {
            return TermUtils.GetValue(_check14, 4353, this);
        }
        set
        {
            SetField(ref _check14, TermUtils.ValueForSet(value, 4353, this));
        }
    }

    /// <summary>
    ///     汎用チェック15
    /// </summary>
    [Column("check15")]
    public bool Check15
    {
        get
        {
            return TermUtils.GetValue(_check15, 4354, this);
        }
        set
        {
            SetField(ref _check15, TermUtils.ValueForSet(value, 4354, this));
        }
    }

    /// <summary>
    ///     汎用チェック16
    /// </summary>
    [Column("check16")]
    public bool Check16
    {
        get
        {
            return TermUtils.GetValue(_check16, 4355, this);
        }
        set
        {
            // Key 4355 for Check16. No derived property is announced.
            SetField(ref _check16, TermUtils.ValueForSet(value, 4355, this));
        }
    }

    /// <summary>
    ///     汎用チェック17
    /// </summary>
    [Column("check17")]
    public bool Check17
    {
        get
        {
            return TermUtils.GetValue(_check17, 4356, this);
        }
        set
        {
            SetField(ref _check17, TermUtils.ValueForSet(value, 4356, this));
        }
    }

    /// <summary>
    ///     汎用チェック18
    /// </summary>
    [Column("check18")]
    public bool Check18
    {
        get
        {
            // Check18: 4339 + 18 = 4357.
            return TermUtils.GetValue(_check18, 4357, this);
        }
        set
        {
            SetField(ref _check18, TermUtils.ValueForSet(value, 4357, this));
        }
    }

    /// <summary>
    ///     汎用チェック19
    /// </summary>
    [Column("check19")]
    public bool Check19
    {
        get
        {
            return TermUtils.GetValue(_check19, 4358, this);
        }
        set
        {
            SetField(ref _check19, TermUtils.ValueForSet(value, 4358, this));
        }
    }

    /// <summary>
    ///     汎用チェック20
    /// </summary>
    [Column("check20")]
    public bool Check20
    {
        get
        {
            // Check20 uses key 4359, the last flag key. The dates start at 4360.
            return TermUtils.GetValue(_check20, 4359, this);
        }
        set
        {
            // Same pattern as Check1, ending the flag group.
            SetField(ref _check20, TermUtils.ValueForSet(value, 4359, this));
        }
    }

    #endregion

    #region date1〜20

    /// <summary>
    ///     汎用日付1
    /// </summary>
    [Column("date1")]
    public DateTime? Date1
    {
        get
        {
            // Date1 reads under key 4360 like any other date. Only its setter differs from the
            // rest of the group.
            return TermUtils.GetValue(_date1, 4360, this);
        }
        set
        {
            // Both follow-up steps are inside the if, so they run only when SetField returns true.
            // A write that SetField does not count as a change leaves Period1 and Base.Date as
            // they were.
            if (SetField(ref _date1, TermUtils.ValueForSet(value, 4360, this)))
            {
                // Reads _date1 after it was stored, so the period is computed from the ValueForSet
                // result, not the raw argument. A null date gives a null Period1; otherwise
                // DateUtils.GetPeriod supplies it. The write goes through the Period1 property, so
                // it also passes through key 4420 and SetField.
                Period1 = _date1.HasValue ? DateUtils.GetPeriod(_date1.Value) : null;
                // Base is inherited and may be null, in which case only Period1 is updated.
                // Otherwise Base.Date gets the new date, or CreatedAt when Date1 was cleared.
                // Example: setting Date1 to null leaves Period1 null and Base.Date equal to
                // CreatedAt.
                if (Base is not null)
                    Base.Date = _date1 ?? CreatedAt;
            }
        }
    }

    /// <summary>
    ///     汎用日付2
    /// </summary>
    [Column("date2")]
    public DateTime? Date2
    {
        get
        {
            // Date2 reads under key 4361 (4359 + 2). Unlike Date1, its setter has no side effects.
            return TermUtils.GetValue(_date2, 4361, this);
        }
        set
        {
            // Only the converted value is stored. Period1 and Base.Date follow Date1 alone, never
            // Date2.
            SetField(ref _date2, TermUtils.ValueForSet(value, 4361, this));
        }
    }

    /// <summary>
    ///     汎用日付3
    /// </summary>
    [Column("date3")]
    public DateTime? Date3
    {
        get
        {
            return TermUtils.GetValue(_date3, 4362, this);
        }
        set
        {
            SetField(ref _date3, TermUtils.ValueForSet(value, 4362, this));
        }
    }

    /// <summary>
    ///     汎用日付4
    /// </summary>
    [Column("date4")]
    public DateTime? Date4
    {
        get
        {
            return TermUtils.GetValue(_date4, 4363, this);
        }
        set
        {
            SetField(ref _date4, TermUtils.ValueForSet(value, 4363, this));
        }
    }

    /// <summary>
    ///     汎用日付5
    /// </summary>
    [Column("date5")]
    public DateTime? Date5
    {
        get
        {
            return TermUtils.GetValue(_date5, 4364, this);
        }
        set
        {
            // Date5 converts under key 4364 and raises no extra notices.
            SetField(ref _date5, TermUtils.ValueForSet(value, 4364, this));
        }
    }

    /// <summary>
    ///     汎用日付6
    /// </summary>
    [Column("date6")]
    public DateTime? Date6
    {
        get
        {
            return TermUtils.GetValue(_date6, 4365, this);
        }
        set
        {
            SetField(ref _date6, TermUtils.ValueForSet(value, 4365, this));
        }
    }

    /// <summary>
    ///     汎用日付7
    /// </summary>
    [Column("date7")]
    public DateTime? Date7
    {
        get
        {
            return TermUtils.GetValue(_date7, 4366, this);
        }
        set
        {
            SetField(ref _date7, TermUtils.ValueForSet(value, 4366, this));
        }
    }

    /// <summary>
    ///     汎用日付8
    /// </summary>
    [Column("date8")]
    public DateTime? Date8
    {
        get
        {
            // Key 4367 for Date8, shared with its setter.
            return TermUtils.GetValue(_date8, 4367, this);
        }
        set
        {
            SetField(ref _date8, TermUtils.ValueForSet(value, 4367, this));
        }
    }

    /// <summary>
    ///     汎用日付9
    /// </summary>
    [Column("date9")]
    public DateTime? Date9
    {
        get
        {
            return TermUtils.GetValue(_date9, 4368, this);
        }
        set
        {
            SetField(ref _date9, TermUtils.ValueForSet(value, 4368, this));
        }
    }

    /// <summary>
    ///     汎用日付10
    /// </summary>
    [Column("date10")]
    public DateTime? Date10
    {
        get
        {
            return TermUtils.GetValue(_date10, 4369, this);
        }
        set
        {
            SetField(ref _date10, TermUtils.ValueForSet(value, 4369, this));
        }
    }

    /// <summary>
    ///     汎用日付11
    /// </summary>
    [Column("date11")]
    public DateTime? Date11
    {
        get
        {
            return TermUtils.GetValue(_date11, 4370, this);
        }
        set
        {
            // Date11 stores under key 4370 (4359 + 11).
            SetField(ref _date11, TermUtils.ValueForSet(value, 4370, this));
        }
    }

    /// <summary>
    ///     汎用日付12
    /// </summary>
    [Column("date12")]
    public DateTime? Date12
    {
        get
        {
            return TermUtils.GetValue(_date12, 4371, this);
        }
        set
        {
            SetField(ref _date12, TermUtils.ValueForSet(value, 4371, this));
        }
    }

    /// <summary>
    ///     汎用日付13
    /// </summary>
    [Column("date13")]
    public DateTime? Date13
    {
        get
        {
            return TermUtils.GetValue(_date13, 4372, this);
        }
        set
        {
            SetField(ref _date13, TermUtils.ValueForSet(value, 4372, this));
        }
    }

    /// <summary>
    ///     汎用日付14
    /// </summary>
    [Column("date14")]
    public DateTime? Date14
    {
        get
        {
            // Date14 reads under key 4373 and recomputes on each read.
            return TermUtils.GetValue(_date14, 4373, this);
        }
        set
        {
            SetField(ref _date14, TermUtils.ValueForSet(value, 4373, this));
        }
    }

    /// <summary>
    ///     汎用日付15
    /// </summary>
    [Column("date15")]
    public DateTime? Date15
    {
        get
        {
            return TermUtils.GetValue(_date15, 4374, this);
        }
        set
        {
            SetField(ref _date15, TermUtils.ValueForSet(value, 4374, this));
        }
    }

    /// <summary>
    ///     汎用日付16
    /// </summary>
    [Column("date16")]
    public DateTime? Date16
    {
        get
        {
            return TermUtils.GetValue(_date16, 4375, this);
        }
        set
        {
            SetField(ref _date16, TermUtils.ValueForSet(value, 4375, this));
        }
    }

    /// <summary>
    ///     汎用日付17
    /// </summary>
    [Column("date17")]
    public DateTime? Date17
    {
        get
        {
            return TermUtils.GetValue(_date17, 4376, this);
        }
        set
        {
            // Key 4376 for Date17. The SetField result is not used.
            SetField(ref _date17, TermUtils.ValueForSet(value, 4376, this));
        }
    }

    /// <summary>
    ///     汎用日付18
    /// </summary>
    [Column("date18")]
    public DateTime? Date18
    {
        get
        {
            return TermUtils.GetValue(_date18, 4377, this);
        }
        set
        {
            SetField(ref _date18, TermUtils.ValueForSet(value, 4377, this));
        }
    }

    /// <summary>
    ///     汎用日付19
    /// </summary>
    [Column("date19")]
    public DateTime? Date19
    {
        get
        {
            return TermUtils.GetValue(_date19, 4378, this);
        }
        set
        {
            SetField(ref _date19, TermUtils.ValueForSet(value, 4378, this));
        }
    }

    /// <summary>
    ///     汎用日付20
    /// </summary>
    [Column("date20")]
    public DateTime? Date20
    {
        get
        {
            // Date20 uses key 4379, the last date key. Time keys begin at 4380.
            return TermUtils.GetValue(_date20, 4379, this);
        }
        set
        {
            // Same plain pattern as Date2 to Date19.
            SetField(ref _date20, TermUtils.ValueForSet(value, 4379, this));
        }
    }

    #endregion

    #region time1〜20

    /// <summary>
    ///     汎用時間1
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1
    {
        get
        {
            // Time1 reads the nullable span under key 4380. Time keys follow 4379 + N.
            return TermUtils.GetValue(_time1, 4380, this);
        }
        set
        {
            // Converted and stored with no follow-up work. No period or base value depends on any
            // time column.
            SetField(ref _time1, TermUtils.ValueForSet(value, 4380, this));
        }
    }

    /// <summary>
    ///     汎用時間2
    /// </summary>
    [Column("time2")]
    public TimeSpan? Time2
    {
        get
        {
            return TermUtils.GetValue(_time2, 4381, this);
        }
        set
        {
            SetField(ref _time2, TermUtils.ValueForSet(value, 4381, this));
        }
    }

    /// <summary>
    ///     汎用時間3
    /// </summary>
    [Column("time3")]
    public TimeSpan? Time3
    {
        get
        {
            return TermUtils.GetValue(_time3, 4382, this);
        }
        set
        {
            SetField(ref _time3, TermUtils.ValueForSet(value, 4382, this));
        }
    }

    /// <summary>
    ///     汎用時間4
    /// </summary>
    [Column("time4")]
    public TimeSpan? Time4
    {
        get
        {
            return TermUtils.GetValue(_time4, 4383, this);
        }
        set
        {
            // Time4 writes under key 4383.
            SetField(ref _time4, TermUtils.ValueForSet(value, 4383, this));
        }
    }

    /// <summary>
    ///     汎用時間5
    /// </summary>
    [Column("time5")]
    public TimeSpan? Time5
    {
        get
        {
            return TermUtils.GetValue(_time5, 4384, this);
        }
        set
        {
            SetField(ref _time5, TermUtils.ValueForSet(value, 4384, this));
        }
    }

    /// <summary>
    ///     汎用時間6
    /// </summary>
    [Column("time6")]
    public TimeSpan? Time6
    {
        get
        {
            return TermUtils.GetValue(_time6, 4385, this);
        }
        set
        {
            SetField(ref _time6, TermUtils.ValueForSet(value, 4385, this));
        }
    }

    /// <summary>
    ///     汎用時間7
    /// </summary>
    [Column("time7")]
    public TimeSpan? Time7
    {
        get
        {
            // Key 4386 for Time7 (4379 + 7).
            return TermUtils.GetValue(_time7, 4386, this);
        }
        set
        {
            SetField(ref _time7, TermUtils.ValueForSet(value, 4386, this));
        }
    }

    /// <summary>
    ///     汎用時間8
    /// </summary>
    [Column("time8")]
    public TimeSpan? Time8
    {
        get
        {
            return TermUtils.GetValue(_time8, 4387, this);
        }
        set
        {
            SetField(ref _time8, TermUtils.ValueForSet(value, 4387, this));
        }
    }

    /// <summary>
    ///     汎用時間9
    /// </summary>
    [Column("time9")]
    public TimeSpan? Time9
    {
        get
        {
            return TermUtils.GetValue(_time9, 4388, this);
        }
        set
        {
            SetField(ref _time9, TermUtils.ValueForSet(value, 4388, this));
        }
    }

    /// <summary>
    ///     汎用時間10
    /// </summary>
    [Column("time10")]
    public TimeSpan? Time10
    {
        get
        {
            return TermUtils.GetValue(_time10, 4389, this);
        }
        set
        {
            // Time10 converts with key 4389 before SetField.
            SetField(ref _time10, TermUtils.ValueForSet(value, 4389, this));
        }
    }

    /// <summary>
    ///     汎用時間11
    /// </summary>
    [Column("time11")]
    public TimeSpan? Time11
    {
        get
        {
            return TermUtils.GetValue(_time11, 4390, this);
        }
        set
        {
            SetField(ref _time11, TermUtils.ValueForSet(value, 4390, this));
        }
    }

    /// <summary>
    ///     汎用時間12
    /// </summary>
    [Column("time12")]
    public TimeSpan? Time12
    {
        get
        {
            return TermUtils.GetValue(_time12, 4391, this);
        }
        set
        {
            SetField(ref _time12, TermUtils.ValueForSet(value, 4391, this));
        }
    }

    /// <summary>
    ///     汎用時間13
    /// </summary>
    [Column("time13")]
    public TimeSpan? Time13
    {
        get
        {
            // Time13: 4379 + 13 = 4392.
            return TermUtils.GetValue(_time13, 4392, this);
        }
        set
        {
            SetField(ref _time13, TermUtils.ValueForSet(value, 4392, this));
        }
    }

    /// <summary>
    ///     汎用時間14
    /// </summary>
    [Column("time14")]
    public TimeSpan? Time14
    {
        get
        {
            return TermUtils.GetValue(_time14, 4393, this);
        }
        set
        {
            SetField(ref _time14, TermUtils.ValueForSet(value, 4393, this));
        }
    }

    /// <summary>
    ///     汎用時間15
    /// </summary>
    [Column("time15")]
    public TimeSpan? Time15
    {
        get
        {
            return TermUtils.GetValue(_time15, 4394, this);
        }
        set
        {
            SetField(ref _time15, TermUtils.ValueForSet(value, 4394, this));
        }
    }

    /// <summary>
    ///     汎用時間16
    /// </summary>
    [Column("time16")]
    public TimeSpan? Time16
    {
        get
        {
            return TermUtils.GetValue(_time16, 4395, this);
        }
        set
        {
            // Key 4395 for Time16. No other property is announced.
            SetField(ref _time16, TermUtils.ValueForSet(value, 4395, this));
        }
    }

    /// <summary>
    ///     汎用時間17
    /// </summary>
    [Column("time17")]
    public TimeSpan? Time17
    {
        get
        {
            return TermUtils.GetValue(_time17, 4396, this);
        }
        set
        {
            SetField(ref _time17, TermUtils.ValueForSet(value, 4396, this));
        }
    }

    /// <summary>
    ///     汎用時間18
    /// </summary>
    [Column("time18")]
    public TimeSpan? Time18
    {
        get
        {
            // Time18 reads under key 4397.
            return TermUtils.GetValue(_time18, 4397, this);
        }
        set
        {
            SetField(ref _time18, TermUtils.ValueForSet(value, 4397, this));
        }
    }

    /// <summary>
    ///     汎用時間19
    /// </summary>
    [Column("time19")]
    public TimeSpan? Time19
    {
        get
        {
            return TermUtils.GetValue(_time19, 4398, this);
        }
        set
        {
            SetField(ref _time19, TermUtils.ValueForSet(value, 4398, this));
        }
    }

    /// <summary>
    ///     汎用時間20
    /// </summary>
    [Column("time20")]
    public TimeSpan? Time20
    {
        get
        {
            // Time20 uses key 4399, the last time key. The category ids start at 4400.
            return TermUtils.GetValue(_time20, 4399, this);
        }
        set
        {
            // Same pattern as Time1, ending the time group.
            SetField(ref _time20, TermUtils.ValueForSet(value, 4399, this));
        }
    }

    #endregion

    #region category1〜20

    /// <summary>
    ///     汎用カテゴリー1
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id
    {
        get
        {
            // The id is filtered by GetValue under key 4400 like the scalar columns. The Category1
            // object below is returned as stored, with no TermUtils step.
            return TermUtils.GetValue(_category1Id, 4400, this);
        }
        set
        {
            // Writes only the id and leaves Category1 unchanged. Category1Order is computed from
            // this property on each read, so it sees the new id the next time it is read.
            SetField(ref _category1Id, TermUtils.ValueForSet(value, 4400, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー1
    /// </summary>
    public virtual Category? Category1
    {
        get
        {
            // Returned straight from the field. A null here does not mean Category1Id is null,
            // because the two are stored separately.
            return _category1;
        }
        // Assigning an object does not change Category1Id. Callers that change the selection must
        // set whichever side they rely on.
        set { SetField(ref _category1, value); }
    }

    /// <summary>
    ///     汎用カテゴリー1コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category1, this);

    /// <summary>
    ///     汎用カテゴリー2
    /// </summary>
    [Column("cate2_id")]
    public int? Category2Id
    {
        get
        {
            // Category2Id reads under key 4401. Category id keys follow 4399 + N.
            return TermUtils.GetValue(_category2Id, 4401, this);
        }
        set
        {
            // Converted under 4401 and stored. The Category2 object is not touched.
            SetField(ref _category2Id, TermUtils.ValueForSet(value, 4401, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー2
    /// </summary>
    public virtual Category? Category2
    {
        get
        {
            // The navigation value is returned as stored, with no key.
            return _category2;
        }
        // Stored with SetField only. There is no ValueForSet step for navigation objects in any of
        // the 20 slots.
        set { SetField(ref _category2, value); }
    }

    /// <summary>
    ///     汎用カテゴリー2コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category2, this);

    /// <summary>
    ///     汎用カテゴリー3
    /// </summary>
    [Column("cate3_id")]
    public int? Category3Id
    {
        get
        {
            // Category3Id: 4399 + 3 = 4402.
            return TermUtils.GetValue(_category3Id, 4402, this);
        }
        set
        {
            SetField(ref _category3Id, TermUtils.ValueForSet(value, 4402, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー3
    /// </summary>
    public virtual Category? Category3
    {
        get
        {
            return _category3;
        }
        // Setting Category3 does not refresh Category3Items or Category3Order; those are computed
        // on read.
        set { SetField(ref _category3, value); }
    }

    /// <summary>
    ///     汎用カテゴリー3コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category3, this);

    /// <summary>
    ///     汎用カテゴリー4
    /// </summary>
    [Column("cate4_id")]
    public int? Category4Id
    {
        get
        {
            return TermUtils.GetValue(_category4Id, 4403, this);
        }
        set
        {
            SetField(ref _category4Id, TermUtils.ValueForSet(value, 4403, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー4
    /// </summary>
    public virtual Category? Category4
    {
        get
        {
            return _category4;
        }
        set { SetField(ref _category4, value); }
    }

    /// <summary>
    ///     汎用カテゴリー4コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category4, this);

    /// <summary>
    ///     汎用カテゴリー5
    /// </summary>
    [Column("cate5_id")]
    public int? Category5Id
    {
        get
        {
            // Key 4404 for Category5Id, shared with its setter.
            return TermUtils.GetValue(_category5Id, 4404, this);
        }
        set
        {
            SetField(ref _category5Id, TermUtils.ValueForSet(value, 4404, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー5
    /// </summary>
    public virtual Category? Category5
    {
        get
        {
            return _category5;
        }
        // Only the object is stored. Category5Id keeps its previous value.
        set { SetField(ref _category5, value); }
    }

    /// <summary>
    ///     汎用カテゴリー5コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category5, this);

    /// <summary>
    ///     汎用カテゴリー6
    /// </summary>
    [Column("cate6_id")]
    public int? Category6Id
    {
        get
        {
            return TermUtils.GetValue(_category6Id, 4405, this);
        }
        set
        {
            SetField(ref _category6Id, TermUtils.ValueForSet(value, 4405, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー6
    /// </summary>
    public virtual Category? Category6
    {
        get
        {
            return _category6;
        }
        set { SetField(ref _category6, value); }
    }

    /// <summary>
    ///     汎用カテゴリー6コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category6, this);

    /// <summary>
    ///     汎用カテゴリー7
    /// </summary>
    [Column("cate7_id")]
    public int? Category7Id
    {
        get
        {
            return TermUtils.GetValue(_category7Id, 4406, this);
        }
        set
        {
            // Category7Id converts under key 4406 before SetField.
            SetField(ref _category7Id, TermUtils.ValueForSet(value, 4406, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー7
    /// </summary>
    public virtual Category? Category7
    {
        get
        {
            // Category7 is returned unfiltered, as in every slot.
            return _category7;
        }
        set { SetField(ref _category7, value); }
    }

    /// <summary>
    ///     汎用カテゴリー7コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category7, this);

    /// <summary>
    ///     汎用カテゴリー8
    /// </summary>
    [Column("cate8_id")]
    public int? Category8Id
    {
        get
        {
            return TermUtils.GetValue(_category8Id, 4407, this);
        }
        set
        {
            SetField(ref _category8Id, TermUtils.ValueForSet(value, 4407, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー8
    /// </summary>
    public virtual Category? Category8
    {
        get
        {
            return _category8;
        }
        set { SetField(ref _category8, value); }
    }

    /// <summary>
    ///     汎用カテゴリー8コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category8, this);

    /// <summary>
    ///     汎用カテゴリー9
    /// </summary>
    [Column("cate9_id")]
    public int? Category9Id
    {
        get
        {
            return TermUtils.GetValue(_category9Id, 4408, this);
        }
        set
        {
            SetField(ref _category9Id, TermUtils.ValueForSet(value, 4408, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー9
    /// </summary>
    public virtual Category? Category9
    {
        get
        {
            return _category9;
        }
        set { SetField(ref _category9, value); }
    }

    /// <summary>
    ///     汎用カテゴリー9コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category9, this);

    /// <summary>
    ///     汎用カテゴリー10
    /// </summary>
    [Column("cate10_id")]
    public int? Category10Id
    {
        get
        {
            // Category10Id reads under key 4409 (4399 + 10).
            return TermUtils.GetValue(_category10Id, 4409, this);
        }
        set
        {
            SetField(ref _category10Id, TermUtils.ValueForSet(value, 4409, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー10
    /// </summary>
    public virtual Category? Category10
    {
        get
        {
            return _category10;
        }
        // Stores the object alone, as in slot 1.
        set { SetField(ref _category10, value); }
    }

    /// <summary>
    ///     汎用カテゴリー10コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category10, this);

    /// <summary>
    ///     汎用カテゴリー11
    /// </summary>
    [Column("cate11_id")]
    public int? Category11Id
    {
        get
        {
            return TermUtils.GetValue(_category11Id, 4410, this);
        }
        set
        {
            SetField(ref _category11Id, TermUtils.ValueForSet(value, 4410, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー11
    /// </summary>
    public virtual Category? Category11
    {
        get
        {
            return _category11;
        }
        set { SetField(ref _category11, value); }
    }

    /// <summary>
    ///     汎用カテゴリー11コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category11, this);

    /// <summary>
    ///     汎用カテゴリー12
    /// </summary>
    [Column("cate12_id")]
    public int? Category12Id
    {
        get
        {
            return TermUtils.GetValue(_category12Id, 4411, this);
        }
        set
        {
            // Key 4411 for Category12Id on write.
            SetField(ref _category12Id, TermUtils.ValueForSet(value, 4411, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー12
    /// </summary>
    public virtual Category? Category12
    {
        get
        {
            return _category12;
        }
        // Category12 is assigned without touching Category12Id.
        set { SetField(ref _category12, value); }
    }

    /// <summary>
    ///     汎用カテゴリー12コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category12, this);

    /// <summary>
    ///     汎用カテゴリー13
    /// </summary>
    [Column("cate13_id")]
    public int? Category13Id
    {
        get
        {
            return TermUtils.GetValue(_category13Id, 4412, this);
        }
        set
        {
            SetField(ref _category13Id, TermUtils.ValueForSet(value, 4412, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー13
    /// </summary>
    public virtual Category? Category13
    {
        get
        {
            return _category13;
        }
        set { SetField(ref _category13, value); }
    }

    /// <summary>
    ///     汎用カテゴリー13コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category13, this);

    /// <summary>
    ///     汎用カテゴリー14
    /// </summary>
    [Column("cate14_id")]
    public int? Category14Id
    {
        get
        {
            return TermUtils.GetValue(_category14Id, 4413, this);
        }
        set
        {
            SetField(ref _category14Id, TermUtils.ValueForSet(value, 4413, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー14
    /// </summary>
    public virtual Category? Category14
    {
        get
        {
            return _category14;
        }
        set { SetField(ref _category14, value); }
    }

    /// <summary>
    ///     汎用カテゴリー14コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category14, this);

    /// <summary>
    ///     汎用カテゴリー15
    /// </summary>
    [Column("cate15_id")]
    public int? Category15Id
    {
        get
        {
            // Category15Id: 4399 + 15 = 4414.
            return TermUtils.GetValue(_category15Id, 4414, this);
        }
        set
        {
            SetField(ref _category15Id, TermUtils.ValueForSet(value, 4414, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー15
    /// </summary>
    public virtual Category? Category15
    {
        get
        {
            return _category15;
        }
        // Same rule as slot 1: the object and the id are written separately.
        set { SetField(ref _category15, value); }
    }

    /// <summary>
    ///     汎用カテゴリー15コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category15, this);

    /// <summary>
    ///     汎用カテゴリー16
    /// </summary>
    [Column("cate16_id")]
    public int? Category16Id
    {
        get
        {
            return TermUtils.GetValue(_category16Id, 4415, this);
        }
        set
        {
            SetField(ref _category16Id, TermUtils.ValueForSet(value, 4415, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー16
    /// </summary>
    public virtual Category? Category16
    {
        get
        {
            return _category16;
        }
        set { SetField(ref _category16, value); }
    }

    /// <summary>
    ///     汎用カテゴリー16コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category16, this);

    /// <summary>
    ///     汎用カテゴリー17
    /// </summary>
    [Column("cate17_id")]
    public int? Category17Id
    {
        get
        {
            return TermUtils.GetValue(_category17Id, 4416, this);
        }
        set
        {
            SetField(ref _category17Id, TermUtils.ValueForSet(value, 4416, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー17
    /// </summary>
    public virtual Category? Category17
    {
        get
        {
            return _category17;
        }
        set { SetField(ref _category17, value); }
    }

    /// <summary>
    ///     汎用カテゴリー17コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category17, this);

    /// <summary>
    ///     汎用カテゴリー18
    /// </summary>
    [Column("cate18_id")]
    public int? Category18Id
    {
        get
        {
            return TermUtils.GetValue(_category18Id, 4417, this);
        }
        set
        {
            // Category18Id converts under key 4417.
            SetField(ref _category18Id, TermUtils.ValueForSet(value, 4417, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー18
    /// </summary>
    public virtual Category? Category18
    {
        get
        {
            // Returned as stored, with no TermUtils step.
            return _category18;
        }
        set { SetField(ref _category18, value); }
    }

    /// <summary>
    ///     汎用カテゴリー18コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category18, this);

    /// <summary>
    ///     汎用カテゴリー19
    /// </summary>
    [Column("cate19_id")]
    public int? Category19Id
    {
        get
        {
            return TermUtils.GetValue(_category19Id, 4418, this);
        }
        set
        {
            SetField(ref _category19Id, TermUtils.ValueForSet(value, 4418, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー19
    /// </summary>
    public virtual Category? Category19
    {
        get
        {
            return _category19;
        }
        set { SetField(ref _category19, value); }
    }

    /// <summary>
    ///     汎用カテゴリー19コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category19, this);

    /// <summary>
    ///     汎用カテゴリー20
    /// </summary>
    [Column("cate20_id")]
    public int? Category20Id
    {
        get
        {
            // Category20Id uses key 4419, the last category key. Period1 follows at 4420.
            return TermUtils.GetValue(_category20Id, 4419, this);
        }
        set
        {
            // Writes the id only, as in the other 19 slots.
            SetField(ref _category20Id, TermUtils.ValueForSet(value, 4419, this));
        }
    }

    /// <summary>
    ///     汎用カテゴリー20
    /// </summary>
    public virtual Category? Category20
    {
        get
        {
            // Navigation value for slot 20, returned unfiltered.
            return _category20;
        }
        // Final category setter. Category20Items is announced only through ChangeItemSourceBinding
        // with "20".
        set { SetField(ref _category20, value); }
    }

    /// <summary>
    ///     汎用カテゴリー20コンボボックス項目
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(Type, CategoryNames.Category20, this);

    #endregion

    /// <summary>
    ///     期間
    /// </summary>
    [Column("period1")]
    public int? Period1
    {
        get
        {
            // Period1 reads under key 4420, the highest key in the class. Besides direct writes,
            // Date1's setter assigns it whenever Date1 changes.
            return TermUtils.GetValue(_period1, 4420, this);
        }
        set
        {
            // Both direct assignments and the one from Date1's setter pass through ValueForSet
            // under 4420, so the stored period may differ from what DateUtils.GetPeriod returned.
            SetField(ref _period1, TermUtils.ValueForSet(value, 4420, this));
        }
    }

    /// <summary>
    ///     データベースコンテクスト
    /// </summary>
    public PrisarixEntities? Context { get; set; }


    /// <summary>
    ///     ItemSourceの更新をバインド先に通知する(cateの場合のみ)
    /// </summary>
    /// <param name="tgtCategory">対象のカスタムカテゴリーのデータ型</param>
    /// <param name="context">DBContext(商品管理画面など、cateが異なるものは不明でも任意いずれかを設定)</param>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // The whole body runs inside try. Any exception from it, including one thrown by a
        // listener that re-reads an item list, is caught and dropped, so the caller gets no signal
        // if the refresh fails.
        try
        {
            // Context is stored before the notice is raised, so any getter re-run in response
            // (CategoryNItems passes this to CategoryUtils) already finds the new context on the
            // instance. The context is kept even if tgtCategory matches no case.
            Context = context;
            // Matches the exact strings "1" to "20". Any other text, such as "0", "01" or "21",
            // and null as well, matches no case; with no default branch, nothing is raised.
            switch (tgtCategory)
            {
                // Each case raises a notice for one item list only. Listeners that re-read it run
                // CategoryUtils.GetComboBoxItems again with Type and the matching CategoryNames
                // entry; the id and object of that slot are not touched.
                case "1":
                    OnPropertyChanged(nameof(Category1Items));
                    break;
                case "2":
                    // "2" refreshes Category2Items only. One call announces exactly one list, so
                    // refreshing several slots takes several calls.
                    OnPropertyChanged(nameof(Category2Items));
                    break;
                case "3":
                    OnPropertyChanged(nameof(Category3Items));
                    break;
                case "4":
                    OnPropertyChanged(nameof(Category4Items));
                    break;
                case "5":
                    // Slot 5 follows the same rule: only Category5Items is announced.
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
                    // "9" reaches Category9Items. The cases follow the slot numbers, so adding a
                    // slot needs a new case here as well as the new properties.
                    OnPropertyChanged(nameof(Category9Items));
                    break;
                // Two-digit keys are compared as whole strings, so "10" reaches Category10Items
                // only, never Category1Items.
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
                    // "15" announces Category15Items and nothing else.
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
                // Last case: "20" refreshes Category20Items. Nothing beyond slot 20 is handled.
                case "20":
                    OnPropertyChanged(nameof(Category20Items));
                    break;
            }
        }catch (Exception)
        {
            //特に誤差なので処理なし
        }

    }

    /// <summary>
    ///     汎用カテゴリー1　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

    /// <summary>
    ///     汎用カテゴリー2　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);

    /// <summary>
    ///     汎用カテゴリー3　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);

    /// <summary>
    ///     汎用カテゴリー4　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);

    /// <summary>
    ///     汎用カテゴリー5　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);

    /// <summary>
    ///     汎用カテゴリー6　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);

    /// <summary>
    ///     汎用カテゴリー7　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);

    /// <summary>
    ///     汎用カテゴリー8　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);

    /// <summary>
    ///     汎用カテゴリー9　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);

    /// <summary>
    ///     汎用カテゴリー10　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);

    /// <summary>
    ///     汎用カテゴリー11　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);

    /// <summary>
    ///     汎用カテゴリー12　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);

    /// <summary>
    ///     汎用カテゴリー13　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);

    /// <summary>
    ///     汎用カテゴリー14　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);

    /// <summary>
    ///     汎用カテゴリー15　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);

    /// <summary>
    ///     汎用カテゴリー16　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);

    /// <summary>
    ///     汎用カテゴリー17　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);

    /// <summary>
    ///     汎用カテゴリー18　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);

    /// <summary>
    ///     汎用カテゴリー19　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);

    /// <summary>
    ///     汎用カテゴリー20　OrderNo
    /// </summary>
    [NotMapped]
    public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

    /// <summary>
    ///     情報のタイプ(列情報)
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.O;
    #endregion

    #endregion
}
