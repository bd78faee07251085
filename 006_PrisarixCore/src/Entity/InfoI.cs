/*
 * Defines a wide, fixed-shape record of kind InfoTypes.I. Its columns are 100 strings, 20 each of
 * decimal, int, bool, DateTime and TimeSpan values, 20 category id and navigation pairs, and one
 * period value. Every property with a Column attribute except Id reads its private field through
 * the GetValue<T> extension and writes through ValueForSet<T> and then the inherited SetField.
 * Each passes its own number from one unbroken run, 2400 up to 2620. The unmapped TextShortN,
 * CategoryNItems and CategoryNOrder values are recomputed on every read. Text setters and
 * ChangeItemSourceBinding announce changes to those values, and the Date1 setter also rewrites
 * Period1 and Base.Date.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity;

public class InfoI : InfoBase, InfoInterface, ISystemProperty
{
    /// <summary>
    /// _check backs the unmapped Check flag. Unlike _check1 to _check20, it never passes through
    /// GetValue or ValueForSet, so Check returns exactly what was last stored by SetField.
    /// </summary>
    private bool _check;

    /// <summary>
    /// Type has no setter and is initialised to InfoTypes.I, so every instance reports the same
    /// kind. NotMapped keeps it out of the table. The same InfoTypes.I value is passed to
    /// CategoryUtils for every category item list further down.
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.I;

    /// <summary>
    /// The text fields _text1 to _text100 start as null. Each is read only in its TextN getter,
    /// which returns GetValue's result rather than the field itself. Each is written only by
    /// SetField in its TextN setter.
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
    /// The nullable decimal fields _num1 to _num20 start as null, so a column that has never been
    /// set stays distinct from an explicit zero.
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
    /// _int1 to _int20 are nullable and start as null. They back Int1 to Int20, which use the
    /// numbers 2520 to 2539.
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
    /// _check1 to _check20 are non-nullable bool and start as false. Unlike the other banks, they
    /// have no unset state, and GetValue&lt;bool&gt; and ValueForSet&lt;bool&gt; always receive a
    /// plain true or false.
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
    /// _date1 to _date20 start as null. Only _date1 has effects beyond its own storage, through the
    /// extra steps in the Date1 setter.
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
    /// _time1 to _time20 hold nullable TimeSpan values and start as null. Their properties use the
    /// numbers 2580 to 2599.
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
    /// Each category slot has two fields: a nullable id and a navigation object. Nothing in this
    /// class copies one into the other. For example, after only Category3Id is assigned, _category3
    /// keeps whatever object it held before.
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
    /// _period1 is written by the Period1 setter. That setter is reached by direct assignment and
    /// also from the Date1 setter, which derives Period1 from _date1.
    /// </summary>
    private int? _period1;

    /// <summary>
    /// Check is a notifying flag kept out of the table. It goes straight to SetField with no number
    /// and no GetValue or ValueForSet step.
    /// </summary>
    [NotMapped]
    public bool Check
    {
        get => _check;
        set => SetField(ref _check, value);
    }


    /// <summary>
    /// Id is a plain auto-property mapped to column id. It raises no change notification and skips
    /// GetValue, unlike the numbered columns.
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    /// <summary>
    /// Text1 uses the number 2400 in both its getter and its setter. Throughout the text bank,
    /// TextN uses 2399 + N; for example, Text37 uses 2436. Changing only one side would give
    /// GetValue and ValueForSet different numbers for the same field.
    /// </summary>
    [Column("text1")]
    public string Text1
    {
        // Returns GetValue's result for the current field value, the number 2400 and this entity,
        // not the bare field. TextShort1 also reads through this getter, so it sees the same
        // result.
        get => _text1.GetValue<string>(2400, this);
        set
        {
            // SetField stores ValueForSet's result, not the incoming value. SetField's bool result
            // gates the extra notification. TextShort1 has no setter, so this line is the only
            // place its change is announced when Text1 is written.
            if (SetField(ref _text1, value.ValueForSet<string>(2400, this)))
                OnPropertyChanged(nameof(TextShort1));
        }
    }

    [Column("text2")]
    public string Text2
    {
        // Text2's getter hands GetValue the number 2401, one above Text1's, matching the number
        // its setter passes to ValueForSet.
        get => _text2.GetValue<string>(2401, this);
        set
        {
            // If SetField returns false here, TextShort2 gets no notification, so a view bound to
            // TextShort2 keeps its previous text.
            if (SetField(ref _text2, value.ValueForSet<string>(2401, this)))
                OnPropertyChanged(nameof(TextShort2));
        }
    }

    [Column("text3")]
    public string Text3
    {
        get => _text3.GetValue<string>(2402, this);
        set
        {
            if (SetField(ref _text3, value.ValueForSet<string>(2402, this)))
                OnPropertyChanged(nameof(TextShort3));
        }
    }

    [Column("text4")]
    public string Text4
    {
        get => _text4.GetValue<string>(2403, this);
        set
        {
            // nameof(TextShort4) is checked at compile time. Renaming TextShort4 without updating
            // this line fails the build instead of sending a stale property name.
            if (SetField(ref _text4, value.ValueForSet<string>(2403, this)))
                OnPropertyChanged(nameof(TextShort4));
        }
    }

    [Column("text5")]
    public string Text5
    {
        get => _text5.GetValue<string>(2404, this);
        set
        {
            // Each text setter names its own TextShortN, here TextShort5. A copied block needs the
            // field, the number and the nameof target all changed together, or a different derived
            // value would be announced.
            if (SetField(ref _text5, value.ValueForSet<string>(2404, this)))
                OnPropertyChanged(nameof(TextShort5));
        }
    }

    [Column("text6")]
    public string Text6
    {
        get => _text6.GetValue<string>(2405, this);
        set
        {
            if (SetField(ref _text6, value.ValueForSet<string>(2405, this)))
                OnPropertyChanged(nameof(TextShort6));
        }
    }

    [Column("text7")]
    public string Text7
    {
        get => _text7.GetValue<string>(2406, this);
        set
        {
            if (SetField(ref _text7, value.ValueForSet<string>(2406, this)))
                OnPropertyChanged(nameof(TextShort7));
        }
    }

    [Column("text8")]
    public string Text8
    {
        get => _text8.GetValue<string>(2407, this);
        set
        {
            if (SetField(ref _text8, value.ValueForSet<string>(2407, this)))
                OnPropertyChanged(nameof(TextShort8));
        }
    }

    [Column("text9")]
    public string Text9
    {
        get => _text9.GetValue<string>(2408, this);
        set
        {
            if (SetField(ref _text9, value.ValueForSet<string>(2408, this)))
                OnPropertyChanged(nameof(TextShort9));
        }
    }

    /// <summary>
    /// Text10 uses 2409, which is 2399 + 10. The number is one below 2400 + N because the run
    /// starts at 2400 with Text1, not 2401.
    /// </summary>
    [Column("text10")]
    public string Text10
    {
        get => _text10.GetValue<string>(2409, this);
        set
        {
            if (SetField(ref _text10, value.ValueForSet<string>(2409, this)))
                OnPropertyChanged(nameof(TextShort10));
        }
    }

    [Column("text11")]
    public string Text11
    {
        get => _text11.GetValue<string>(2410, this);
        set
        {
            if (SetField(ref _text11, value.ValueForSet<string>(2410, this)))
                OnPropertyChanged(nameof(TextShort11));
        }
    }

    [Column("text12")]
    public string Text12
    {
        get => _text12.GetValue<string>(2411, this);
        set
        {
            if (SetField(ref _text12, value.ValueForSet<string>(2411, this)))
                OnPropertyChanged(nameof(TextShort12));
        }
    }

    [Column("text13")]
    public string Text13
    {
        get => _text13.GetValue<string>(2412, this);
        set
        {
            if (SetField(ref _text13, value.ValueForSet<string>(2412, this)))
                OnPropertyChanged(nameof(TextShort13));
        }
    }

    [Column("text14")]
    public string Text14
    {
        get => _text14.GetValue<string>(2413, this);
        set
        {
            // The setter for Text14 (number 2413) follows the common pattern: ValueForSet
            // transforms the value, SetField stores it, and a true result announces TextShort14.
            if (SetField(ref _text14, value.ValueForSet<string>(2413, this)))
                OnPropertyChanged(nameof(TextShort14));
        }
    }

    [Column("text15")]
    public string Text15
    {
        get => _text15.GetValue<string>(2414, this);
        set
        {
            if (SetField(ref _text15, value.ValueForSet<string>(2414, this)))
                OnPropertyChanged(nameof(TextShort15));
        }
    }

    [Column("text16")]
    public string Text16
    {
        get => _text16.GetValue<string>(2415, this);
        set
        {
            if (SetField(ref _text16, value.ValueForSet<string>(2415, this)))
                OnPropertyChanged(nameof(TextShort16));
        }
    }

    [Column("text17")]
    public string Text17
    {
        get => _text17.GetValue<string>(2416, this);
        set
        {
            if (SetField(ref _text17, value.ValueForSet<string>(2416, this)))
                OnPropertyChanged(nameof(TextShort17));
        }
    }

    [Column("text18")]
    public string Text18
    {
        get => _text18.GetValue<string>(2417, this);
        set
        {
            if (SetField(ref _text18, value.ValueForSet<string>(2417, this)))
                OnPropertyChanged(nameof(TextShort18));
        }
    }

    [Column("text19")]
    public string Text19
    {
        get => _text19.GetValue<string>(2418, this);
        set
        {
            if (SetField(ref _text19, value.ValueForSet<string>(2418, this)))
                OnPropertyChanged(nameof(TextShort19));
        }
    }

    /// <summary>
    /// At Text20 the number is 2419. The text bank continues with one number per property and no
    /// gaps up to Text100.
    /// </summary>
    [Column("text20")]
    public string Text20
    {
        get => _text20.GetValue<string>(2419, this);
        set
        {
            if (SetField(ref _text20, value.ValueForSet<string>(2419, this)))
                OnPropertyChanged(nameof(TextShort20));
        }
    }

    [Column("text21")]
    public string Text21
    {
        get => _text21.GetValue<string>(2420, this);
        set
        {
            if (SetField(ref _text21, value.ValueForSet<string>(2420, this)))
                OnPropertyChanged(nameof(TextShort21));
        }
    }

    [Column("text22")]
    public string Text22
    {
        get => _text22.GetValue<string>(2421, this);
        set
        {
            if (SetField(ref _text22, value.ValueForSet<string>(2421, this)))
                OnPropertyChanged(nameof(TextShort22));
        }
    }

    [Column("text23")]
    public string Text23
    {
        get => _text23.GetValue<string>(2422, this);
        set
        {
            if (SetField(ref _text23, value.ValueForSet<string>(2422, this)))
                OnPropertyChanged(nameof(TextShort23));
        }
    }

    [Column("text24")]
    public string Text24
    {
        get => _text24.GetValue<string>(2423, this);
        set
        {
            if (SetField(ref _text24, value.ValueForSet<string>(2423, this)))
                OnPropertyChanged(nameof(TextShort24));
        }
    }

    [Column("text25")]
    public string Text25
    {
        get => _text25.GetValue<string>(2424, this);
        set
        {
            // Text25's setter passes 2424 to ValueForSet. Only the returned value reaches _text25,
            // so what is stored can differ from what the caller assigned.
            if (SetField(ref _text25, value.ValueForSet<string>(2424, this)))
                OnPropertyChanged(nameof(TextShort25));
        }
    }

    [Column("text26")]
    public string Text26
    {
        get => _text26.GetValue<string>(2425, this);
        set
        {
            if (SetField(ref _text26, value.ValueForSet<string>(2425, this)))
                OnPropertyChanged(nameof(TextShort26));
        }
    }

    [Column("text27")]
    public string Text27
    {
        get => _text27.GetValue<string>(2426, this);
        set
        {
            if (SetField(ref _text27, value.ValueForSet<string>(2426, this)))
                OnPropertyChanged(nameof(TextShort27));
        }
    }

    [Column("text28")]
    public string Text28
    {
        get => _text28.GetValue<string>(2427, this);
        set
        {
            if (SetField(ref _text28, value.ValueForSet<string>(2427, this)))
                OnPropertyChanged(nameof(TextShort28));
        }
    }

    [Column("text29")]
    public string Text29
    {
        get => _text29.GetValue<string>(2428, this);
        set
        {
            if (SetField(ref _text29, value.ValueForSet<string>(2428, this)))
                OnPropertyChanged(nameof(TextShort29));
        }
    }

    /// <summary>
    /// Text30 pairs with 2429 and announces TextShort30. As with every text setter, a false result
    /// from SetField sends no TextShort notification.
    /// </summary>
    [Column("text30")]
    public string Text30
    {
        get => _text30.GetValue<string>(2429, this);
        set
        {
            if (SetField(ref _text30, value.ValueForSet<string>(2429, this)))
                OnPropertyChanged(nameof(TextShort30));
        }
    }

    [Column("text31")]
    public string Text31
    {
        get => _text31.GetValue<string>(2430, this);
        set
        {
            if (SetField(ref _text31, value.ValueForSet<string>(2430, this)))
                OnPropertyChanged(nameof(TextShort31));
        }
    }

    [Column("text32")]
    public string Text32
    {
        get => _text32.GetValue<string>(2431, this);
        set
        {
            if (SetField(ref _text32, value.ValueForSet<string>(2431, this)))
                OnPropertyChanged(nameof(TextShort32));
        }
    }

    [Column("text33")]
    public string Text33
    {
        get => _text33.GetValue<string>(2432, this);
        set
        {
            if (SetField(ref _text33, value.ValueForSet<string>(2432, this)))
                OnPropertyChanged(nameof(TextShort33));
        }
    }

    [Column("text34")]
    public string Text34
    {
        get => _text34.GetValue<string>(2433, this);
        set
        {
            if (SetField(ref _text34, value.ValueForSet<string>(2433, this)))
                OnPropertyChanged(nameof(TextShort34));
        }
    }

    [Column("text35")]
    public string Text35
    {
        get => _text35.GetValue<string>(2434, this);
        set
        {
            // For Text35, the column name text35 and the number 2434 are separate links. The
            // Column attribute ties the property to the table, and the number is only what
            // GetValue and ValueForSet receive.
            if (SetField(ref _text35, value.ValueForSet<string>(2434, this)))
                OnPropertyChanged(nameof(TextShort35));
        }
    }

    [Column("text36")]
    public string Text36
    {
        get => _text36.GetValue<string>(2435, this);
        set
        {
            if (SetField(ref _text36, value.ValueForSet<string>(2435, this)))
                OnPropertyChanged(nameof(TextShort36));
        }
    }

    [Column("text37")]
    public string Text37
    {
        get => _text37.GetValue<string>(2436, this);
        set
        {
            if (SetField(ref _text37, value.ValueForSet<string>(2436, this)))
                OnPropertyChanged(nameof(TextShort37));
        }
    }

    [Column("text38")]
    public string Text38
    {
        get => _text38.GetValue<string>(2437, this);
        set
        {
            if (SetField(ref _text38, value.ValueForSet<string>(2437, this)))
                OnPropertyChanged(nameof(TextShort38));
        }
    }

    [Column("text39")]
    public string Text39
    {
        get => _text39.GetValue<string>(2438, this);
        set
        {
            if (SetField(ref _text39, value.ValueForSet<string>(2438, this)))
                OnPropertyChanged(nameof(TextShort39));
        }
    }

    /// <summary>
    /// Text40 uses 2439 in both its getter and its setter. Its column name text40 is independent of
    /// that number.
    /// </summary>
    [Column("text40")]
    public string Text40
    {
        get => _text40.GetValue<string>(2439, this);
        set
        {
            if (SetField(ref _text40, value.ValueForSet<string>(2439, this)))
                OnPropertyChanged(nameof(TextShort40));
        }
    }

    [Column("text41")]
    public string Text41
    {
        get => _text41.GetValue<string>(2440, this);
        set
        {
            if (SetField(ref _text41, value.ValueForSet<string>(2440, this)))
                OnPropertyChanged(nameof(TextShort41));
        }
    }

    [Column("text42")]
    public string Text42
    {
        get => _text42.GetValue<string>(2441, this);
        set
        {
            if (SetField(ref _text42, value.ValueForSet<string>(2441, this)))
                OnPropertyChanged(nameof(TextShort42));
        }
    }

    [Column("text43")]
    public string Text43
    {
        get => _text43.GetValue<string>(2442, this);
        set
        {
            if (SetField(ref _text43, value.ValueForSet<string>(2442, this)))
                OnPropertyChanged(nameof(TextShort43));
        }
    }

    [Column("text44")]
    public string Text44
    {
        get => _text44.GetValue<string>(2443, this);
        set
        {
            if (SetField(ref _text44, value.ValueForSet<string>(2443, this)))
                OnPropertyChanged(nameof(TextShort44));
        }
    }

    [Column("text45")]
    public string Text45
    {
        get => _text45.GetValue<string>(2444, this);
        set
        {
            // Text45 (2444) is written and read exactly like its neighbours. No text setter
            // touches any field other than its own.
            if (SetField(ref _text45, value.ValueForSet<string>(2444, this)))
                OnPropertyChanged(nameof(TextShort45));
        }
    }

    [Column("text46")]
    public string Text46
    {
        get => _text46.GetValue<string>(2445, this);
        set
        {
            if (SetField(ref _text46, value.ValueForSet<string>(2445, this)))
                OnPropertyChanged(nameof(TextShort46));
        }
    }

    [Column("text47")]
    public string Text47
    {
        get => _text47.GetValue<string>(2446, this);
        set
        {
            if (SetField(ref _text47, value.ValueForSet<string>(2446, this)))
                OnPropertyChanged(nameof(TextShort47));
        }
    }

    [Column("text48")]
    public string Text48
    {
        get => _text48.GetValue<string>(2447, this);
        set
        {
            if (SetField(ref _text48, value.ValueForSet<string>(2447, this)))
                OnPropertyChanged(nameof(TextShort48));
        }
    }

    [Column("text49")]
    public string Text49
    {
        get => _text49.GetValue<string>(2448, this);
        set
        {
            if (SetField(ref _text49, value.ValueForSet<string>(2448, this)))
                OnPropertyChanged(nameof(TextShort49));
        }
    }

    /// <summary>
    /// Text50 uses 2449, the middle of the text run. An assigned value is first handed to
    /// ValueForSet with that number, and only the result reaches _text50.
    /// </summary>
    [Column("text50")]
    public string Text50
    {
        get => _text50.GetValue<string>(2449, this);
        set
        {
            if (SetField(ref _text50, value.ValueForSet<string>(2449, this)))
                OnPropertyChanged(nameof(TextShort50));
        }
    }

    [Column("text51")]
    public string Text51
    {
        get => _text51.GetValue<string>(2450, this);
        set
        {
            if (SetField(ref _text51, value.ValueForSet<string>(2450, this)))
                OnPropertyChanged(nameof(TextShort51));
        }
    }

    [Column("text52")]
    public string Text52
    {
        get => _text52.GetValue<string>(2451, this);
        set
        {
            if (SetField(ref _text52, value.ValueForSet<string>(2451, this)))
                OnPropertyChanged(nameof(TextShort52));
        }
    }

    [Column("text53")]
    public string Text53
    {
        get => _text53.GetValue<string>(2452, this);
        set
        {
            if (SetField(ref _text53, value.ValueForSet<string>(2452, this)))
                OnPropertyChanged(nameof(TextShort53));
        }
    }

    [Column("text54")]
    public string Text54
    {
        get => _text54.GetValue<string>(2453, this);
        set
        {
            if (SetField(ref _text54, value.ValueForSet<string>(2453, this)))
                OnPropertyChanged(nameof(TextShort54));
        }
    }

    [Column("text55")]
    public string Text55
    {
        get => _text55.GetValue<string>(2454, this);
        set
        {
            // Text55's getter and setter both pass this entity along with 2454, so GetValue and
            // ValueForSet see the whole record, not just the single field.
            if (SetField(ref _text55, value.ValueForSet<string>(2454, this)))
                OnPropertyChanged(nameof(TextShort55));
        }
    }

    [Column("text56")]
    public string Text56
    {
        get => _text56.GetValue<string>(2455, this);
        set
        {
            if (SetField(ref _text56, value.ValueForSet<string>(2455, this)))
                OnPropertyChanged(nameof(TextShort56));
        }
    }

    [Column("text57")]
    public string Text57
    {
        get => _text57.GetValue<string>(2456, this);
        set
        {
            if (SetField(ref _text57, value.ValueForSet<string>(2456, this)))
                OnPropertyChanged(nameof(TextShort57));
        }
    }

    [Column("text58")]
    public string Text58
    {
        get => _text58.GetValue<string>(2457, this);
        set
        {
            if (SetField(ref _text58, value.ValueForSet<string>(2457, this)))
                OnPropertyChanged(nameof(TextShort58));
        }
    }

    [Column("text59")]
    public string Text59
    {
        get => _text59.GetValue<string>(2458, this);
        set
        {
            if (SetField(ref _text59, value.ValueForSet<string>(2458, this)))
                OnPropertyChanged(nameof(TextShort59));
        }
    }

    /// <summary>
    /// Text60 uses 2459. Like all text properties, its setter announces both the change reported by
    /// SetField and the matching TextShort60.
    /// </summary>
    [Column("text60")]
    public string Text60
    {
        get => _text60.GetValue<string>(2459, this);
        set
        {
            if (SetField(ref _text60, value.ValueForSet<string>(2459, this)))
                OnPropertyChanged(nameof(TextShort60));
        }
    }

    [Column("text61")]
    public string Text61
    {
        get => _text61.GetValue<string>(2460, this);
        set
        {
            if (SetField(ref _text61, value.ValueForSet<string>(2460, this)))
                OnPropertyChanged(nameof(TextShort61));
        }
    }

    [Column("text62")]
    public string Text62
    {
        get => _text62.GetValue<string>(2461, this);
        set
        {
            if (SetField(ref _text62, value.ValueForSet<string>(2461, this)))
                OnPropertyChanged(nameof(TextShort62));
        }
    }

    [Column("text63")]
    public string Text63
    {
        get => _text63.GetValue<string>(2462, this);
        set
        {
            if (SetField(ref _text63, value.ValueForSet<string>(2462, this)))
                OnPropertyChanged(nameof(TextShort63));
        }
    }

    [Column("text64")]
    public string Text64
    {
        get => _text64.GetValue<string>(2463, this);
        set
        {
            if (SetField(ref _text64, value.ValueForSet<string>(2463, this)))
                OnPropertyChanged(nameof(TextShort64));
        }
    }

    [Column("text65")]
    public string Text65
    {
        get => _text65.GetValue<string>(2464, this);
        set
        {
            // Text65 (2464) has a plain string field, so an unassigned Text65 starts from null
            // before GetValue is applied.
            if (SetField(ref _text65, value.ValueForSet<string>(2464, this)))
                OnPropertyChanged(nameof(TextShort65));
        }
    }

    [Column("text66")]
    public string Text66
    {
        get => _text66.GetValue<string>(2465, this);
        set
        {
            if (SetField(ref _text66, value.ValueForSet<string>(2465, this)))
                OnPropertyChanged(nameof(TextShort66));
        }
    }

    [Column("text67")]
    public string Text67
    {
        get => _text67.GetValue<string>(2466, this);
        set
        {
            if (SetField(ref _text67, value.ValueForSet<string>(2466, this)))
                OnPropertyChanged(nameof(TextShort67));
        }
    }

    [Column("text68")]
    public string Text68
    {
        get => _text68.GetValue<string>(2467, this);
        set
        {
            if (SetField(ref _text68, value.ValueForSet<string>(2467, this)))
                OnPropertyChanged(nameof(TextShort68));
        }
    }

    [Column("text69")]
    public string Text69
    {
        get => _text69.GetValue<string>(2468, this);
        set
        {
            if (SetField(ref _text69, value.ValueForSet<string>(2468, this)))
                OnPropertyChanged(nameof(TextShort69));
        }
    }

    /// <summary>
    /// Text70 uses 2469 and announces TextShort70. The two notifications are sent in order: first
    /// whatever SetField raises, then TextShort70.
    /// </summary>
    [Column("text70")]
    public string Text70
    {
        get => _text70.GetValue<string>(2469, this);
        set
        {
            if (SetField(ref _text70, value.ValueForSet<string>(2469, this)))
                OnPropertyChanged(nameof(TextShort70));
        }
    }

    [Column("text71")]
    public string Text71
    {
        get => _text71.GetValue<string>(2470, this);
        set
        {
            if (SetField(ref _text71, value.ValueForSet<string>(2470, this)))
                OnPropertyChanged(nameof(TextShort71));
        }
    }

    [Column("text72")]
    public string Text72
    {
        get => _text72.GetValue<string>(2471, this);
        set
        {
            if (SetField(ref _text72, value.ValueForSet<string>(2471, this)))
                OnPropertyChanged(nameof(TextShort72));
        }
    }

    [Column("text73")]
    public string Text73
    {
        get => _text73.GetValue<string>(2472, this);
        set
        {
            if (SetField(ref _text73, value.ValueForSet<string>(2472, this)))
                OnPropertyChanged(nameof(TextShort73));
        }
    }

    [Column("text74")]
    public string Text74
    {
        get => _text74.GetValue<string>(2473, this);
        set
        {
            if (SetField(ref _text74, value.ValueForSet<string>(2473, this)))
                OnPropertyChanged(nameof(TextShort74));
        }
    }

    [Column("text75")]
    public string Text75
    {
        get => _text75.GetValue<string>(2474, this);
        set
        {
            // Text75 follows the pattern with 2474. Nothing about its ordering depends on the
            // other text columns.
            if (SetField(ref _text75, value.ValueForSet<string>(2474, this)))
                OnPropertyChanged(nameof(TextShort75));
        }
    }

    [Column("text76")]
    public string Text76
    {
        get => _text76.GetValue<string>(2475, this);
        set
        {
            if (SetField(ref _text76, value.ValueForSet<string>(2475, this)))
                OnPropertyChanged(nameof(TextShort76));
        }
    }

    [Column("text77")]
    public string Text77
    {
        get => _text77.GetValue<string>(2476, this);
        set
        {
            if (SetField(ref _text77, value.ValueForSet<string>(2476, this)))
                OnPropertyChanged(nameof(TextShort77));
        }
    }

    [Column("text78")]
    public string Text78
    {
        get => _text78.GetValue<string>(2477, this);
        set
        {
            if (SetField(ref _text78, value.ValueForSet<string>(2477, this)))
                OnPropertyChanged(nameof(TextShort78));
        }
    }

    [Column("text79")]
    public string Text79
    {
        get => _text79.GetValue<string>(2478, this);
        set
        {
            if (SetField(ref _text79, value.ValueForSet<string>(2478, this)))
                OnPropertyChanged(nameof(TextShort79));
        }
    }

    /// <summary>
    /// Text80 uses 2479. The getter and setter numbers must stay equal, as they do for every TextN.
    /// </summary>
    [Column("text80")]
    public string Text80
    {
        get => _text80.GetValue<string>(2479, this);
        set
        {
            if (SetField(ref _text80, value.ValueForSet<string>(2479, this)))
                OnPropertyChanged(nameof(TextShort80));
        }
    }

    [Column("text81")]
    public string Text81
    {
        get => _text81.GetValue<string>(2480, this);
        set
        {
            if (SetField(ref _text81, value.ValueForSet<string>(2480, this)))
                OnPropertyChanged(nameof(TextShort81));
        }
    }

    [Column("text82")]
    public string Text82
    {
        get => _text82.GetValue<string>(2481, this);
        set
        {
            if (SetField(ref _text82, value.ValueForSet<string>(2481, this)))
                OnPropertyChanged(nameof(TextShort82));
        }
    }

    [Column("text83")]
    public string Text83
    {
        get => _text83.GetValue<string>(2482, this);
        set
        {
            if (SetField(ref _text83, value.ValueForSet<string>(2482, this)))
                OnPropertyChanged(nameof(TextShort83));
        }
    }

    [Column("text84")]
    public string Text84
    {
        get => _text84.GetValue<string>(2483, this);
        set
        {
            if (SetField(ref _text84, value.ValueForSet<string>(2483, this)))
                OnPropertyChanged(nameof(TextShort84));
        }
    }

    [Column("text85")]
    public string Text85
    {
        get => _text85.GetValue<string>(2484, this);
        set
        {
            // Text85 passes 2484. The setter body runs SetField only once, so a single assignment
            // triggers at most one TextShort85 notification.
            if (SetField(ref _text85, value.ValueForSet<string>(2484, this)))
                OnPropertyChanged(nameof(TextShort85));
        }
    }

    [Column("text86")]
    public string Text86
    {
        get => _text86.GetValue<string>(2485, this);
        set
        {
            if (SetField(ref _text86, value.ValueForSet<string>(2485, this)))
                OnPropertyChanged(nameof(TextShort86));
        }
    }

    [Column("text87")]
    public string Text87
    {
        get => _text87.GetValue<string>(2486, this);
        set
        {
            if (SetField(ref _text87, value.ValueForSet<string>(2486, this)))
                OnPropertyChanged(nameof(TextShort87));
        }
    }

    [Column("text88")]
    public string Text88
    {
        get => _text88.GetValue<string>(2487, this);
        set
        {
            if (SetField(ref _text88, value.ValueForSet<string>(2487, this)))
                OnPropertyChanged(nameof(TextShort88));
        }
    }

    [Column("text89")]
    public string Text89
    {
        get => _text89.GetValue<string>(2488, this);
        set
        {
            if (SetField(ref _text89, value.ValueForSet<string>(2488, this)))
                OnPropertyChanged(nameof(TextShort89));
        }
    }

    /// <summary>
    /// Text90 uses 2489 and announces TextShort90 on success.
    /// </summary>
    [Column("text90")]
    public string Text90
    {
        get => _text90.GetValue<string>(2489, this);
        set
        {
            if (SetField(ref _text90, value.ValueForSet<string>(2489, this)))
                OnPropertyChanged(nameof(TextShort90));
        }
    }

    [Column("text91")]
    public string Text91
    {
        get => _text91.GetValue<string>(2490, this);
        set
        {
            if (SetField(ref _text91, value.ValueForSet<string>(2490, this)))
                OnPropertyChanged(nameof(TextShort91));
        }
    }

    [Column("text92")]
    public string Text92
    {
        get => _text92.GetValue<string>(2491, this);
        set
        {
            if (SetField(ref _text92, value.ValueForSet<string>(2491, this)))
                OnPropertyChanged(nameof(TextShort92));
        }
    }

    [Column("text93")]
    public string Text93
    {
        get => _text93.GetValue<string>(2492, this);
        set
        {
            if (SetField(ref _text93, value.ValueForSet<string>(2492, this)))
                OnPropertyChanged(nameof(TextShort93));
        }
    }

    [Column("text94")]
    public string Text94
    {
        get => _text94.GetValue<string>(2493, this);
        set
        {
            if (SetField(ref _text94, value.ValueForSet<string>(2493, this)))
                OnPropertyChanged(nameof(TextShort94));
        }
    }

    [Column("text95")]
    public string Text95
    {
        get => _text95.GetValue<string>(2494, this);
        set
        {
            // Text95 uses 2494. Five more text properties follow before the run moves on to the
            // decimal columns.
            if (SetField(ref _text95, value.ValueForSet<string>(2494, this)))
                OnPropertyChanged(nameof(TextShort95));
        }
    }

    [Column("text96")]
    public string Text96
    {
        get => _text96.GetValue<string>(2495, this);
        set
        {
            if (SetField(ref _text96, value.ValueForSet<string>(2495, this)))
                OnPropertyChanged(nameof(TextShort96));
        }
    }

    [Column("text97")]
    public string Text97
    {
        get => _text97.GetValue<string>(2496, this);
        set
        {
            if (SetField(ref _text97, value.ValueForSet<string>(2496, this)))
                OnPropertyChanged(nameof(TextShort97));
        }
    }

    [Column("text98")]
    public string Text98
    {
        get => _text98.GetValue<string>(2497, this);
        set
        {
            if (SetField(ref _text98, value.ValueForSet<string>(2497, this)))
                OnPropertyChanged(nameof(TextShort98));
        }
    }

    [Column("text99")]
    public string Text99
    {
        get => _text99.GetValue<string>(2498, this);
        set
        {
            if (SetField(ref _text99, value.ValueForSet<string>(2498, this)))
                OnPropertyChanged(nameof(TextShort99));
        }
    }

    /// <summary>
    /// Text100 closes the text run at 2499, and the decimal bank starts at 2500 with Num1. A new
    /// text property here would need a number not already held by Num1 or a later column.
    /// </summary>
    [Column("text100")]
    public string Text100
    {
        get => _text100.GetValue<string>(2499, this);
        set
        {
            // This is the last text setter that announces a derived property. Among the later
            // setters, only Date1 does anything beyond SetField.
            if (SetField(ref _text100, value.ValueForSet<string>(2499, this)))
                OnPropertyChanged(nameof(TextShort100));
        }
    }

    /// <summary>
    /// Recomputed on every read by applying GetTextShort to the Text1 getter's result, so it
    /// reflects GetValue's output. It is unmapped, and a bound view refreshes it only through the
    /// notification raised by Text1's setter.
    /// </summary>
    [NotMapped]
    public string TextShort1 => Text1.GetTextShort();

    /// <summary>
    /// TextShort2 depends only on Text2, and only Text2's setter announces it.
    /// </summary>
    [NotMapped]
    public string TextShort2 => Text2.GetTextShort();

    [NotMapped]
    public string TextShort3 => Text3.GetTextShort();

    [NotMapped]
    public string TextShort4 => Text4.GetTextShort();

    [NotMapped]
    public string TextShort5 => Text5.GetTextShort();

    [NotMapped]
    public string TextShort6 => Text6.GetTextShort();

    [NotMapped]
    public string TextShort7 => Text7.GetTextShort();

    [NotMapped]
    public string TextShort8 => Text8.GetTextShort();

    [NotMapped]
    public string TextShort9 => Text9.GetTextShort();

    [NotMapped]
    public string TextShort10 => Text10.GetTextShort();

    [NotMapped]
    public string TextShort11 => Text11.GetTextShort();

    [NotMapped]
    public string TextShort12 => Text12.GetTextShort();

    [NotMapped]
    public string TextShort13 => Text13.GetTextShort();

    [NotMapped]
    public string TextShort14 => Text14.GetTextShort();

    [NotMapped]
    public string TextShort15 => Text15.GetTextShort();

    [NotMapped]
    public string TextShort16 => Text16.GetTextShort();

    [NotMapped]
    public string TextShort17 => Text17.GetTextShort();

    [NotMapped]
    public string TextShort18 => Text18.GetTextShort();

    [NotMapped]
    public string TextShort19 => Text19.GetTextShort();

    [NotMapped]
    public string TextShort20 => Text20.GetTextShort();

    [NotMapped]
    public string TextShort21 => Text21.GetTextShort();

    [NotMapped]
    public string TextShort22 => Text22.GetTextShort();

    [NotMapped]
    public string TextShort23 => Text23.GetTextShort();

    [NotMapped]
    public string TextShort24 => Text24.GetTextShort();

    [NotMapped]
    public string TextShort25 => Text25.GetTextShort();

    [NotMapped]
    public string TextShort26 => Text26.GetTextShort();

    [NotMapped]
    public string TextShort27 => Text27.GetTextShort();

    [NotMapped]
    public string TextShort28 => Text28.GetTextShort();

    [NotMapped]
    public string TextShort29 => Text29.GetTextShort();

    [NotMapped]
    public string TextShort30 => Text30.GetTextShort();

    [NotMapped]
    public string TextShort31 => Text31.GetTextShort();

    [NotMapped]
    public string TextShort32 => Text32.GetTextShort();

    [NotMapped]
    public string TextShort33 => Text33.GetTextShort();

    [NotMapped]
    public string TextShort34 => Text34.GetTextShort();

    [NotMapped]
    public string TextShort35 => Text35.GetTextShort();

    [NotMapped]
    public string TextShort36 => Text36.GetTextShort();

    [NotMapped]
    public string TextShort37 => Text37.GetTextShort();

    [NotMapped]
    public string TextShort38 => Text38.GetTextShort();

    [NotMapped]
    public string TextShort39 => Text39.GetTextShort();

    [NotMapped]
    public string TextShort40 => Text40.GetTextShort();

    [NotMapped]
    public string TextShort41 => Text41.GetTextShort();

    [NotMapped]
    public string TextShort42 => Text42.GetTextShort();

    [NotMapped]
    public string TextShort43 => Text43.GetTextShort();

    [NotMapped]
    public string TextShort44 => Text44.GetTextShort();

    [NotMapped]
    public string TextShort45 => Text45.GetTextShort();

    [NotMapped]
    public string TextShort46 => Text46.GetTextShort();

    [NotMapped]
    public string TextShort47 => Text47.GetTextShort();

    [NotMapped]
    public string TextShort48 => Text48.GetTextShort();

    [NotMapped]
    public string TextShort49 => Text49.GetTextShort();

    /// <summary>
    /// TextShort50 is computed from Text50's getter on every access. Nothing is cached, so repeated
    /// reads call GetTextShort again each time.
    /// </summary>
    [NotMapped]
    public string TextShort50 => Text50.GetTextShort();

    [NotMapped]
    public string TextShort51 => Text51.GetTextShort();

    [NotMapped]
    public string TextShort52 => Text52.GetTextShort();

    [NotMapped]
    public string TextShort53 => Text53.GetTextShort();

    [NotMapped]
    public string TextShort54 => Text54.GetTextShort();

    [NotMapped]
    public string TextShort55 => Text55.GetTextShort();

    [NotMapped]
    public string TextShort56 => Text56.GetTextShort();

    [NotMapped]
    public string TextShort57 => Text57.GetTextShort();

    [NotMapped]
    public string TextShort58 => Text58.GetTextShort();

    [NotMapped]
    public string TextShort59 => Text59.GetTextShort();

    [NotMapped]
    public string TextShort60 => Text60.GetTextShort();

    [NotMapped]
    public string TextShort61 => Text61.GetTextShort();

    [NotMapped]
    public string TextShort62 => Text62.GetTextShort();

    [NotMapped]
    public string TextShort63 => Text63.GetTextShort();

    [NotMapped]
    public string TextShort64 => Text64.GetTextShort();

    [NotMapped]
    public string TextShort65 => Text65.GetTextShort();

    [NotMapped]
    public string TextShort66 => Text66.GetTextShort();

    [NotMapped]
    public string TextShort67 => Text67.GetTextShort();

    [NotMapped]
    public string TextShort68 => Text68.GetTextShort();

    [NotMapped]
    public string TextShort69 => Text69.GetTextShort();

    [NotMapped]
    public string TextShort70 => Text70.GetTextShort();

    [NotMapped]
    public string TextShort71 => Text71.GetTextShort();

    [NotMapped]
    public string TextShort72 => Text72.GetTextShort();

    [NotMapped]
    public string TextShort73 => Text73.GetTextShort();

    [NotMapped]
    public string TextShort74 => Text74.GetTextShort();

    [NotMapped]
    public string TextShort75 => Text75.GetTextShort();

    [NotMapped]
    public string TextShort76 => Text76.GetTextShort();

    [NotMapped]
    public string TextShort77 => Text77.GetTextShort();

    [NotMapped]
    public string TextShort78 => Text78.GetTextShort();

    [NotMapped]
    public string TextShort79 => Text79.GetTextShort();

    [NotMapped]
    public string TextShort80 => Text80.GetTextShort();

    [NotMapped]
    public string TextShort81 => Text81.GetTextShort();

    [NotMapped]
    public string TextShort82 => Text82.GetTextShort();

    [NotMapped]
    public string TextShort83 => Text83.GetTextShort();

    [NotMapped]
    public string TextShort84 => Text84.GetTextShort();

    [NotMapped]
    public string TextShort85 => Text85.GetTextShort();

    [NotMapped]
    public string TextShort86 => Text86.GetTextShort();

    [NotMapped]
    public string TextShort87 => Text87.GetTextShort();

    [NotMapped]
    public string TextShort88 => Text88.GetTextShort();

    [NotMapped]
    public string TextShort89 => Text89.GetTextShort();

    [NotMapped]
    public string TextShort90 => Text90.GetTextShort();

    [NotMapped]
    public string TextShort91 => Text91.GetTextShort();

    [NotMapped]
    public string TextShort92 => Text92.GetTextShort();

    [NotMapped]
    public string TextShort93 => Text93.GetTextShort();

    [NotMapped]
    public string TextShort94 => Text94.GetTextShort();

    [NotMapped]
    public string TextShort95 => Text95.GetTextShort();

    [NotMapped]
    public string TextShort96 => Text96.GetTextShort();

    [NotMapped]
    public string TextShort97 => Text97.GetTextShort();

    [NotMapped]
    public string TextShort98 => Text98.GetTextShort();

    [NotMapped]
    public string TextShort99 => Text99.GetTextShort();

    /// <summary>
    /// TextShort100 is the last derived text property. GetTextShort is an extension call, so a null
    /// Text100 does not throw at the call site. What it returns for null is decided by
    /// GetTextShort.
    /// </summary>
    [NotMapped]
    public string TextShort100 => Text100.GetTextShort();

    /// <summary>
    /// Num1 starts the decimal run at 2500, and Num20 ends it at 2519.
    /// </summary>
    [Column("num1")]
    public decimal? Num1
    {
        // The getter passes the nullable field itself, so GetValue<decimal?> receives null when
        // Num1 has never been set.
        get => _num1.GetValue<decimal?>(2500, this);
        // Unlike the text setters, this setter discards SetField's bool result, because no derived
        // property here is built from a decimal column.
        set => SetField(ref _num1, value.ValueForSet<decimal?>(2500, this));
    }

    [Column("num2")]
    public decimal? Num2
    {
        get => _num2.GetValue<decimal?>(2501, this);
        set => SetField(ref _num2, value.ValueForSet<decimal?>(2501, this));
    }

    [Column("num3")]
    public decimal? Num3
    {
        get => _num3.GetValue<decimal?>(2502, this);
        set => SetField(ref _num3, value.ValueForSet<decimal?>(2502, this));
    }

    [Column("num4")]
    public decimal? Num4
    {
        get => _num4.GetValue<decimal?>(2503, this);
        set => SetField(ref _num4, value.ValueForSet<decimal?>(2503, this));
    }

    [Column("num5")]
    public decimal? Num5
    {
        get => _num5.GetValue<decimal?>(2504, this);
        set => SetField(ref _num5, value.ValueForSet<decimal?>(2504, this));
    }

    [Column("num6")]
    public decimal? Num6
    {
        get => _num6.GetValue<decimal?>(2505, this);
        set => SetField(ref _num6, value.ValueForSet<decimal?>(2505, this));
    }

    [Column("num7")]
    public decimal? Num7
    {
        get => _num7.GetValue<decimal?>(2506, this);
        set => SetField(ref _num7, value.ValueForSet<decimal?>(2506, this));
    }

    [Column("num8")]
    public decimal? Num8
    {
        get => _num8.GetValue<decimal?>(2507, this);
        set => SetField(ref _num8, value.ValueForSet<decimal?>(2507, this));
    }

    [Column("num9")]
    public decimal? Num9
    {
        get => _num9.GetValue<decimal?>(2508, this);
        set => SetField(ref _num9, value.ValueForSet<decimal?>(2508, this));
    }

    [Column("num10")]
    public decimal? Num10
    {
        get => _num10.GetValue<decimal?>(2509, this);
        set => SetField(ref _num10, value.ValueForSet<decimal?>(2509, this));
    }

    [Column("num11")]
    public decimal? Num11
    {
        get => _num11.GetValue<decimal?>(2510, this);
        set => SetField(ref _num11, value.ValueForSet<decimal?>(2510, this));
    }

    [Column("num12")]
    public decimal? Num12
    {
        get => _num12.GetValue<decimal?>(2511, this);
        set => SetField(ref _num12, value.ValueForSet<decimal?>(2511, this));
    }

    [Column("num13")]
    public decimal? Num13
    {
        get => _num13.GetValue<decimal?>(2512, this);
        set => SetField(ref _num13, value.ValueForSet<decimal?>(2512, this));
    }

    [Column("num14")]
    public decimal? Num14
    {
        get => _num14.GetValue<decimal?>(2513, this);
        set => SetField(ref _num14, value.ValueForSet<decimal?>(2513, this));
    }

    [Column("num15")]
    public decimal? Num15
    {
        get => _num15.GetValue<decimal?>(2514, this);
        set => SetField(ref _num15, value.ValueForSet<decimal?>(2514, this));
    }

    [Column("num16")]
    public decimal? Num16
    {
        get => _num16.GetValue<decimal?>(2515, this);
        set => SetField(ref _num16, value.ValueForSet<decimal?>(2515, this));
    }

    [Column("num17")]
    public decimal? Num17
    {
        get => _num17.GetValue<decimal?>(2516, this);
        set => SetField(ref _num17, value.ValueForSet<decimal?>(2516, this));
    }

    [Column("num18")]
    public decimal? Num18
    {
        get => _num18.GetValue<decimal?>(2517, this);
        set => SetField(ref _num18, value.ValueForSet<decimal?>(2517, this));
    }

    [Column("num19")]
    public decimal? Num19
    {
        get => _num19.GetValue<decimal?>(2518, this);
        set => SetField(ref _num19, value.ValueForSet<decimal?>(2518, this));
    }

    /// <summary>
    /// Num20 closes the decimal bank at 2519. Int1 continues at 2520.
    /// </summary>
    [Column("num20")]
    public decimal? Num20
    {
        get => _num20.GetValue<decimal?>(2519, this);
        set => SetField(ref _num20, value.ValueForSet<decimal?>(2519, this));
    }

    /// <summary>
    /// Int1 to Int20 use 2520 to 2539 and are shaped like the decimal properties. Each getter and
    /// setter pair shares one number.
    /// </summary>
    [Column("int1")]
    public int? Int1
    {
        get => _int1.GetValue<int?>(2520, this);
        // Stores ValueForSet<int?>'s result through SetField. Null stays a possible stored value
        // because the field is int?.
        set => SetField(ref _int1, value.ValueForSet<int?>(2520, this));
    }

    [Column("int2")]
    public int? Int2
    {
        get => _int2.GetValue<int?>(2521, this);
        set => SetField(ref _int2, value.ValueForSet<int?>(2521, this));
    }

    [Column("int3")]
    public int? Int3
    {
        get => _int3.GetValue<int?>(2522, this);
        set => SetField(ref _int3, value.ValueForSet<int?>(2522, this));
    }

    [Column("int4")]
    public int? Int4
    {
        get => _int4.GetValue<int?>(2523, this);
        set => SetField(ref _int4, value.ValueForSet<int?>(2523, this));
    }

    [Column("int5")]
    public int? Int5
    {
        get => _int5.GetValue<int?>(2524, this);
        set => SetField(ref _int5, value.ValueForSet<int?>(2524, this));
    }

    [Column("int6")]
    public int? Int6
    {
        get => _int6.GetValue<int?>(2525, this);
        set => SetField(ref _int6, value.ValueForSet<int?>(2525, this));
    }

    [Column("int7")]
    public int? Int7
    {
        get => _int7.GetValue<int?>(2526, this);
        set => SetField(ref _int7, value.ValueForSet<int?>(2526, this));
    }

    [Column("int8")]
    public int? Int8
    {
        get => _int8.GetValue<int?>(2527, this);
        set => SetField(ref _int8, value.ValueForSet<int?>(2527, this));
    }

    [Column("int9")]
    public int? Int9
    {
        get => _int9.GetValue<int?>(2528, this);
        set => SetField(ref _int9, value.ValueForSet<int?>(2528, this));
    }

    [Column("int10")]
    public int? Int10
    {
        get => _int10.GetValue<int?>(2529, this);
        set => SetField(ref _int10, value.ValueForSet<int?>(2529, this));
    }

    [Column("int11")]
    public int? Int11
    {
        get => _int11.GetValue<int?>(2530, this);
        set => SetField(ref _int11, value.ValueForSet<int?>(2530, this));
    }

    [Column("int12")]
    public int? Int12
    {
        get => _int12.GetValue<int?>(2531, this);
        set => SetField(ref _int12, value.ValueForSet<int?>(2531, this));
    }

    [Column("int13")]
    public int? Int13
    {
        get => _int13.GetValue<int?>(2532, this);
        set => SetField(ref _int13, value.ValueForSet<int?>(2532, this));
    }

    [Column("int14")]
    public int? Int14
    {
        get => _int14.GetValue<int?>(2533, this);
        set => SetField(ref _int14, value.ValueForSet<int?>(2533, this));
    }

    [Column("int15")]
    public int? Int15
    {
        get => _int15.GetValue<int?>(2534, this);
        set => SetField(ref _int15, value.ValueForSet<int?>(2534, this));
    }

    [Column("int16")]
    public int? Int16
    {
        get => _int16.GetValue<int?>(2535, this);
        set => SetField(ref _int16, value.ValueForSet<int?>(2535, this));
    }

    [Column("int17")]
    public int? Int17
    {
        get => _int17.GetValue<int?>(2536, this);
        set => SetField(ref _int17, value.ValueForSet<int?>(2536, this));
    }

    [Column("int18")]
    public int? Int18
    {
        get => _int18.GetValue<int?>(2537, this);
        set => SetField(ref _int18, value.ValueForSet<int?>(2537, this));
    }

    [Column("int19")]
    public int? Int19
    {
        get => _int19.GetValue<int?>(2538, this);
        set => SetField(ref _int19, value.ValueForSet<int?>(2538, this));
    }

    /// <summary>
    /// Int20 ends the int run at 2539, and the bool columns continue at 2540.
    /// </summary>
    [Column("int20")]
    public int? Int20
    {
        get => _int20.GetValue<int?>(2539, this);
        set => SetField(ref _int20, value.ValueForSet<int?>(2539, this));
    }

    /// <summary>
    /// Check1 maps column check1 with the number 2540. It is separate from the unmapped Check
    /// property above despite the similar name.
    /// </summary>
    [Column("check1")]
    public bool Check1
    {
        // GetValue<bool> is called on a non-nullable bool, so this getter always yields true or
        // false, never null.
        get => _check1.GetValue<bool>(2540, this);
        set => SetField(ref _check1, value.ValueForSet<bool>(2540, this));
    }

    [Column("check2")]
    public bool Check2
    {
        get => _check2.GetValue<bool>(2541, this);
        set => SetField(ref _check2, value.ValueForSet<bool>(2541, this));
    }

    [Column("check3")]
    public bool Check3
    {
        get => _check3.GetValue<bool>(2542, this);
        set => SetField(ref _check3, value.ValueForSet<bool>(2542, this));
    }

    [Column("check4")]
    public bool Check4
    {
        get => _check4.GetValue<bool>(2543, this);
        set => SetField(ref _check4, value.ValueForSet<bool>(2543, this));
    }

    [Column("check5")]
    public bool Check5
    {
        get => _check5.GetValue<bool>(2544, this);
        set => SetField(ref _check5, value.ValueForSet<bool>(2544, this));
    }

    [Column("check6")]
    public bool Check6
    {
        get => _check6.GetValue<bool>(2545, this);
        set => SetField(ref _check6, value.ValueForSet<bool>(2545, this));
    }

    [Column("check7")]
    public bool Check7
    {
        get => _check7.GetValue<bool>(2546, this);
        set => SetField(ref _check7, value.ValueForSet<bool>(2546, this));
    }

    [Column("check8")]
    public bool Check8
    {
        get => _check8.GetValue<bool>(2547, this);
        set => SetField(ref _check8, value.ValueForSet<bool>(2547, this));
    }

    [Column("check9")]
    public bool Check9
    {
        get => _check9.GetValue<bool>(2548, this);
        set => SetField(ref _check9, value.ValueForSet<bool>(2548, this));
    }

    [Column("check10")]
    public bool Check10
    {
        get => _check10.GetValue<bool>(2549, this);
        set => SetField(ref _check10, value.ValueForSet<bool>(2549, this));
    }

    [Column("check11")]
    public bool Check11
    {
        get => _check11.GetValue<bool>(2550, this);
        set => SetField(ref _check11, value.ValueForSet<bool>(2550, this));
    }

    [Column("check12")]
    public bool Check12
    {
        get => _check12.GetValue<bool>(2551, this);
        set => SetField(ref _check12, value.ValueForSet<bool>(2551, this));
    }

    [Column("check13")]
    public bool Check13
    {
        get => _check13.GetValue<bool>(2552, this);
        set => SetField(ref _check13, value.ValueForSet<bool>(2552, this));
    }

    [Column("check14")]
    public bool Check14
    {
        get => _check14.GetValue<bool>(2553, this);
        set => SetField(ref _check14, value.ValueForSet<bool>(2553, this));
    }

    [Column("check15")]
    public bool Check15
    {
        get => _check15.GetValue<bool>(2554, this);
        set => SetField(ref _check15, value.ValueForSet<bool>(2554, this));
    }

    [Column("check16")]
    public bool Check16
    {
        get => _check16.GetValue<bool>(2555, this);
        set => SetField(ref _check16, value.ValueForSet<bool>(2555, this));
    }

    [Column("check17")]
    public bool Check17
    {
        get => _check17.GetValue<bool>(2556, this);
        set => SetField(ref _check17, value.ValueForSet<bool>(2556, this));
    }

    [Column("check18")]
    public bool Check18
    {
        get => _check18.GetValue<bool>(2557, this);
        set => SetField(ref _check18, value.ValueForSet<bool>(2557, this));
    }

    [Column("check19")]
    public bool Check19
    {
        get => _check19.GetValue<bool>(2558, this);
        set => SetField(ref _check19, value.ValueForSet<bool>(2558, this));
    }

    [Column("check20")]
    public bool Check20
    {
        // Check20 closes the bool run at 2559.
        get => _check20.GetValue<bool>(2559, this);
        set => SetField(ref _check20, value.ValueForSet<bool>(2559, this));
    }

    /// <summary>
    /// Date1 (number 2560) is the only one of these setters that does more than call SetField. When
    /// SetField returns true, it derives Period1 from the new date and copies the date onto Base.
    /// </summary>
    [Column("date1")]
    public DateTime? Date1
    {
        get => _date1.GetValue<DateTime?>(2560, this);
        set
        {
            // Both follow-up steps run only when SetField returns true. Assigning a value for
            // which SetField returns false leaves Period1 and Base.Date untouched.
            if (SetField(ref _date1, value.ValueForSet<DateTime?>(2560, this)))
            {
                // Reads the stored field _date1, which holds ValueForSet's result, not the
                // incoming value. A null date gives a null Period1 without calling GetPeriod. The
                // assignment goes through the Period1 setter, so ValueForSet with 2620 and
                // SetField run for it as well.
                Period1 = _date1?.GetPeriod();
                // Skipped when Base is null. A null date falls back to CreatedAt; for example,
                // clearing Date1 sets Period1 to null and Base.Date to CreatedAt. This line runs
                // after the Period1 setter has returned.
                if (Base != null) Base.Date = _date1 ?? CreatedAt;
            }
        }
    }

    /// <summary>
    /// Date2 to Date20 (2561 to 2579) only store through SetField. Only Date1 feeds Period1 and
    /// Base.Date.
    /// </summary>
    [Column("date2")]
    public DateTime? Date2
    {
        // Date2's getter uses the same GetValue<DateTime?> call as Date1's, with 2561. Reading
        // Date1 does not run the Period1 logic, since that logic lives only in Date1's setter.
        get => _date2.GetValue<DateTime?>(2561, this);
        set => SetField(ref _date2, value.ValueForSet<DateTime?>(2561, this));
    }

    [Column("date3")]
    public DateTime? Date3
    {
        get => _date3.GetValue<DateTime?>(2562, this);
        set => SetField(ref _date3, value.ValueForSet<DateTime?>(2562, this));
    }

    [Column("date4")]
    public DateTime? Date4
    {
        get => _date4.GetValue<DateTime?>(2563, this);
        set => SetField(ref _date4, value.ValueForSet<DateTime?>(2563, this));
    }

    [Column("date5")]
    public DateTime? Date5
    {
        get => _date5.GetValue<DateTime?>(2564, this);
        set => SetField(ref _date5, value.ValueForSet<DateTime?>(2564, this));
    }

    [Column("date6")]
    public DateTime? Date6
    {
        get => _date6.GetValue<DateTime?>(2565, this);
        set => SetField(ref _date6, value.ValueForSet<DateTime?>(2565, this));
    }

    [Column("date7")]
    public DateTime? Date7
    {
        get => _date7.GetValue<DateTime?>(2566, this);
        set => SetField(ref _date7, value.ValueForSet<DateTime?>(2566, this));
    }

    [Column("date8")]
    public DateTime? Date8
    {
        get => _date8.GetValue<DateTime?>(2567, this);
        set => SetField(ref _date8, value.ValueForSet<DateTime?>(2567, this));
    }

    [Column("date9")]
    public DateTime? Date9
    {
        get => _date9.GetValue<DateTime?>(2568, this);
        set => SetField(ref _date9, value.ValueForSet<DateTime?>(2568, this));
    }

    [Column("date10")]
    public DateTime? Date10
    {
        get => _date10.GetValue<DateTime?>(2569, this);
        set => SetField(ref _date10, value.ValueForSet<DateTime?>(2569, this));
    }

    [Column("date11")]
    public DateTime? Date11
    {
        get => _date11.GetValue<DateTime?>(2570, this);
        set => SetField(ref _date11, value.ValueForSet<DateTime?>(2570, this));
    }

    [Column("date12")]
    public DateTime? Date12
    {
        get => _date12.GetValue<DateTime?>(2571, this);
        set => SetField(ref _date12, value.ValueForSet<DateTime?>(2571, this));
    }

    [Column("date13")]
    public DateTime? Date13
    {
        get => _date13.GetValue<DateTime?>(2572, this);
        set => SetField(ref _date13, value.ValueForSet<DateTime?>(2572, this));
    }

    [Column("date14")]
    public DateTime? Date14
    {
        get => _date14.GetValue<DateTime?>(2573, this);
        set => SetField(ref _date14, value.ValueForSet<DateTime?>(2573, this));
    }

    [Column("date15")]
    public DateTime? Date15
    {
        get => _date15.GetValue<DateTime?>(2574, this);
        set => SetField(ref _date15, value.ValueForSet<DateTime?>(2574, this));
    }

    [Column("date16")]
    public DateTime? Date16
    {
        get => _date16.GetValue<DateTime?>(2575, this);
        set => SetField(ref _date16, value.ValueForSet<DateTime?>(2575, this));
    }

    [Column("date17")]
    public DateTime? Date17
    {
        get => _date17.GetValue<DateTime?>(2576, this);
        set => SetField(ref _date17, value.ValueForSet<DateTime?>(2576, this));
    }

    [Column("date18")]
    public DateTime? Date18
    {
        get => _date18.GetValue<DateTime?>(2577, this);
        set => SetField(ref _date18, value.ValueForSet<DateTime?>(2577, this));
    }

    [Column("date19")]
    public DateTime? Date19
    {
        get => _date19.GetValue<DateTime?>(2578, this);
        set => SetField(ref _date19, value.ValueForSet<DateTime?>(2578, this));
    }

    [Column("date20")]
    public DateTime? Date20
    {
        get => _date20.GetValue<DateTime?>(2579, this);
        set => SetField(ref _date20, value.ValueForSet<DateTime?>(2579, this));
    }

    /// <summary>
    /// Time1 to Time20 use 2580 to 2599 and behave like the int and decimal banks, storing
    /// ValueForSet's result through SetField.
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1
    {
        get => _time1.GetValue<TimeSpan?>(2580, this);
        set => SetField(ref _time1, value.ValueForSet<TimeSpan?>(2580, this));
    }

    [Column("time2")]
    public TimeSpan? Time2
    {
        get => _time2.GetValue<TimeSpan?>(2581, this);
        set => SetField(ref _time2, value.ValueForSet<TimeSpan?>(2581, this));
    }

    [Column("time3")]
    public TimeSpan? Time3
    {
        get => _time3.GetValue<TimeSpan?>(2582, this);
        set => SetField(ref _time3, value.ValueForSet<TimeSpan?>(2582, this));
    }

    [Column("time4")]
    public TimeSpan? Time4
    {
        get => _time4.GetValue<TimeSpan?>(2583, this);
        set => SetField(ref _time4, value.ValueForSet<TimeSpan?>(2583, this));
    }

    [Column("time5")]
    public TimeSpan? Time5
    {
        get => _time5.GetValue<TimeSpan?>(2584, this);
        set => SetField(ref _time5, value.ValueForSet<TimeSpan?>(2584, this));
    }

    [Column("time6")]
    public TimeSpan? Time6
    {
        get => _time6.GetValue<TimeSpan?>(2585, this);
        set => SetField(ref _time6, value.ValueForSet<TimeSpan?>(2585, this));
    }

    [Column("time7")]
    public TimeSpan? Time7
    {
        get => _time7.GetValue<TimeSpan?>(2586, this);
        set => SetField(ref _time7, value.ValueForSet<TimeSpan?>(2586, this));
    }

    [Column("time8")]
    public TimeSpan? Time8
    {
        get => _time8.GetValue<TimeSpan?>(2587, this);
        set => SetField(ref _time8, value.ValueForSet<TimeSpan?>(2587, this));
    }

    [Column("time9")]
    public TimeSpan? Time9
    {
        get => _time9.GetValue<TimeSpan?>(2588, this);
        set => SetField(ref _time9, value.ValueForSet<TimeSpan?>(2588, this));
    }

    [Column("time10")]
    public TimeSpan? Time10
    {
        get => _time10.GetValue<TimeSpan?>(2589, this);
        set => SetField(ref _time10, value.ValueForSet<TimeSpan?>(2589, this));
    }

    [Column("time11")]
    public TimeSpan? Time11
    {
        get => _time11.GetValue<TimeSpan?>(2590, this);
        set => SetField(ref _time11, value.ValueForSet<TimeSpan?>(2590, this));
    }

    [Column("time12")]
    public TimeSpan? Time12
    {
        get => _time12.GetValue<TimeSpan?>(2591, this);
        set => SetField(ref _time12, value.ValueForSet<TimeSpan?>(2591, this));
    }

    [Column("time13")]
    public TimeSpan? Time13
    {
        get => _time13.GetValue<TimeSpan?>(2592, this);
        set => SetField(ref _time13, value.ValueForSet<TimeSpan?>(2592, this));
    }

    [Column("time14")]
    public TimeSpan? Time14
    {
        get => _time14.GetValue<TimeSpan?>(2593, this);
        set => SetField(ref _time14, value.ValueForSet<TimeSpan?>(2593, this));
    }

    [Column("time15")]
    public TimeSpan? Time15
    {
        get => _time15.GetValue<TimeSpan?>(2594, this);
        set => SetField(ref _time15, value.ValueForSet<TimeSpan?>(2594, this));
    }

    [Column("time16")]
    public TimeSpan? Time16
    {
        get => _time16.GetValue<TimeSpan?>(2595, this);
        set => SetField(ref _time16, value.ValueForSet<TimeSpan?>(2595, this));
    }

    [Column("time17")]
    public TimeSpan? Time17
    {
        get => _time17.GetValue<TimeSpan?>(2596, this);
        set => SetField(ref _time17, value.ValueForSet<TimeSpan?>(2596, this));
    }

    [Column("time18")]
    public TimeSpan? Time18
    {
        get => _time18.GetValue<TimeSpan?>(2597, this);
        set => SetField(ref _time18, value.ValueForSet<TimeSpan?>(2597, this));
    }

    [Column("time19")]
    public TimeSpan? Time19
    {
        get => _time19.GetValue<TimeSpan?>(2598, this);
        set => SetField(ref _time19, value.ValueForSet<TimeSpan?>(2598, this));
    }

    [Column("time20")]
    public TimeSpan? Time20
    {
        get => _time20.GetValue<TimeSpan?>(2599, this);
        // Time20 closes the TimeSpan run at 2599, and Category1Id continues at 2600.
        set => SetField(ref _time20, value.ValueForSet<TimeSpan?>(2599, this));
    }

    /// <summary>
    /// Category1Id uses 2600 and maps column cate1_id. Column names switch to the cate prefix here,
    /// while property names keep Category.
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id
    {
        get => _category1Id.GetValue<int?>(2600, this);
        // Writing the id goes through ValueForSet like any other column. It does not touch
        // Category1 and raises no notification for Category1Order.
        set => SetField(ref _category1Id, value.ValueForSet<int?>(2600, this));
    }

    /// <summary>
    /// Category1 is the navigation object for the same slot. It is virtual, which lets an Entity
    /// Framework proxy override it. It bypasses GetValue and ValueForSet and passes the assigned
    /// object straight to SetField.
    /// </summary>
    public virtual Category Category1
    {
        get => _category1;
        set => SetField(ref _category1, value);
    }

    /// <summary>
    /// Built on every read by CategoryUtils.GetComboBoxItems with kind I, slot Category1 and this
    /// entity. Nothing here caches the collection, and views are told to re-read it only when
    /// ChangeItemSourceBinding is called with "1".
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category1, this);

    /// <summary>
    /// Category2Id (2601) to Category20Id (2619) repeat this pattern, one number per slot in order.
    /// </summary>
    [Column("cate2_id")]
    public int? Category2Id
    {
        get => _category2Id.GetValue<int?>(2601, this);
        set => SetField(ref _category2Id, value.ValueForSet<int?>(2601, this));
    }

    public virtual Category Category2
    {
        get => _category2;
        set => SetField(ref _category2, value);
    }

    /// <summary>
    /// Category2Items is refreshed in views only by ChangeItemSourceBinding with "2". The string
    /// key in the switch and the slot number here must match.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category2, this);

    [Column("cate3_id")]
    public int? Category3Id
    {
        get => _category3Id.GetValue<int?>(2602, this);
        set => SetField(ref _category3Id, value.ValueForSet<int?>(2602, this));
    }

    public virtual Category Category3
    {
        get => _category3;
        set => SetField(ref _category3, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category3, this);

    [Column("cate4_id")]
    public int? Category4Id
    {
        get => _category4Id.GetValue<int?>(2603, this);
        set => SetField(ref _category4Id, value.ValueForSet<int?>(2603, this));
    }

    public virtual Category Category4
    {
        get => _category4;
        set => SetField(ref _category4, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category4, this);

    [Column("cate5_id")]
    public int? Category5Id
    {
        get => _category5Id.GetValue<int?>(2604, this);
        set => SetField(ref _category5Id, value.ValueForSet<int?>(2604, this));
    }

    public virtual Category Category5
    {
        get => _category5;
        set => SetField(ref _category5, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category5, this);

    [Column("cate6_id")]
    public int? Category6Id
    {
        get => _category6Id.GetValue<int?>(2605, this);
        set => SetField(ref _category6Id, value.ValueForSet<int?>(2605, this));
    }

    public virtual Category Category6
    {
        get => _category6;
        set => SetField(ref _category6, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category6, this);

    [Column("cate7_id")]
    public int? Category7Id
    {
        get => _category7Id.GetValue<int?>(2606, this);
        set => SetField(ref _category7Id, value.ValueForSet<int?>(2606, this));
    }

    public virtual Category Category7
    {
        get => _category7;
        set => SetField(ref _category7, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category7, this);

    [Column("cate8_id")]
    public int? Category8Id
    {
        get => _category8Id.GetValue<int?>(2607, this);
        set => SetField(ref _category8Id, value.ValueForSet<int?>(2607, this));
    }

    public virtual Category Category8
    {
        get => _category8;
        set => SetField(ref _category8, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category8, this);

    [Column("cate9_id")]
    public int? Category9Id
    {
        get => _category9Id.GetValue<int?>(2608, this);
        set => SetField(ref _category9Id, value.ValueForSet<int?>(2608, this));
    }

    public virtual Category Category9
    {
        get => _category9;
        set => SetField(ref _category9, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category9, this);

    [Column("cate10_id")]
    public int? Category10Id
    {
        get => _category10Id.GetValue<int?>(2609, this);
        set => SetField(ref _category10Id, value.ValueForSet<int?>(2609, this));
    }

    public virtual Category Category10
    {
        get => _category10;
        set => SetField(ref _category10, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category10, this);

    [Column("cate11_id")]
    public int? Category11Id
    {
        get => _category11Id.GetValue<int?>(2610, this);
        set => SetField(ref _category11Id, value.ValueForSet<int?>(2610, this));
    }

    public virtual Category Category11
    {
        get => _category11;
        set => SetField(ref _category11, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category11, this);

    [Column("cate12_id")]
    public int? Category12Id
    {
        get => _category12Id.GetValue<int?>(2611, this);
        set => SetField(ref _category12Id, value.ValueForSet<int?>(2611, this));
    }

    public virtual Category Category12
    {
        get => _category12;
        set => SetField(ref _category12, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category12, this);

    [Column("cate13_id")]
    public int? Category13Id
    {
        get => _category13Id.GetValue<int?>(2612, this);
        set => SetField(ref _category13Id, value.ValueForSet<int?>(2612, this));
    }

    public virtual Category Category13
    {
        get => _category13;
        set => SetField(ref _category13, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category13, this);

    [Column("cate14_id")]
    public int? Category14Id
    {
        get => _category14Id.GetValue<int?>(2613, this);
        set => SetField(ref _category14Id, value.ValueForSet<int?>(2613, this));
    }

    public virtual Category Category14
    {
        get => _category14;
        set => SetField(ref _category14, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category14, this);

    [Column("cate15_id")]
    public int? Category15Id
    {
        get => _category15Id.GetValue<int?>(2614, this);
        set => SetField(ref _category15Id, value.ValueForSet<int?>(2614, this));
    }

    public virtual Category Category15
    {
        get => _category15;
        set => SetField(ref _category15, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category15, this);

    [Column("cate16_id")]
    public int? Category16Id
    {
        get => _category16Id.GetValue<int?>(2615, this);
        set => SetField(ref _category16Id, value.ValueForSet<int?>(2615, this));
    }

    public virtual Category Category16
    {
        get => _category16;
        set => SetField(ref _category16, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category16, this);

    [Column("cate17_id")]
    public int? Category17Id
    {
        get => _category17Id.GetValue<int?>(2616, this);
        set => SetField(ref _category17Id, value.ValueForSet<int?>(2616, this));
    }

    public virtual Category Category17
    {
        get => _category17;
        set => SetField(ref _category17, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category17, this);

    [Column("cate18_id")]
    public int? Category18Id
    {
        get => _category18Id.GetValue<int?>(2617, this);
        set => SetField(ref _category18Id, value.ValueForSet<int?>(2617, this));
    }

    public virtual Category Category18
    {
        get => _category18;
        set => SetField(ref _category18, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category18, this);

    [Column("cate19_id")]
    public int? Category19Id
    {
        get => _category19Id.GetValue<int?>(2618, this);
        set => SetField(ref _category19Id, value.ValueForSet<int?>(2618, this));
    }

    public virtual Category Category19
    {
        get => _category19;
        set => SetField(ref _category19, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category19, this);

    /// <summary>
    /// Category20Id takes 2619, the last number in the category range.
    /// </summary>
    [Column("cate20_id")]
    public int? Category20Id
    {
        get => _category20Id.GetValue<int?>(2619, this);
        set => SetField(ref _category20Id, value.ValueForSet<int?>(2619, this));
    }

    /// <summary>
    /// Like the other navigation properties, Category20 is not kept in step with Category20Id by
    /// any code in this class.
    /// </summary>
    public virtual Category Category20
    {
        get => _category20;
        set => SetField(ref _category20, value);
    }

    /// <summary>
    /// The last item list, answered by the "20" case in ChangeItemSourceBinding.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.I, CategoryNames.Category20, this);

    /// <summary>
    /// Period1 closes the numbered run at 2620. Besides direct writes, it is assigned by the Date1
    /// setter. A direct write is not reflected back into Date1, so the two can hold unrelated
    /// values.
    /// </summary>
    [Column("period1")]
    public int? Period1
    {
        get => _period1.GetValue<int?>(2620, this);
        set => SetField(ref _period1, value.ValueForSet<int?>(2620, this));
    }

    /// <summary>
    /// Context has no change notification and no NotMapped attribute. ChangeItemSourceBinding
    /// overwrites it on every call, before raising any notification.
    /// </summary>
    public PrisarixEntities Context { get; set; }

    /// <summary>
    /// Stores the given context, then raises one notification for the CategoryNItems list that
    /// matches tgtCategory, so bound views re-read that list and GetComboBoxItems runs again. Only
    /// the strings "1" to "20" select a list. Any other value, including null, "01" or "21", only
    /// sets Context.
    /// </summary>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // Any exception thrown by the assignment or by handlers of the notification is caught and
        // discarded, so the caller gets a normal return and cannot tell from this method whether
        // the notification completed.
        try
        {
            // Assigned first, so a handler that re-reads CategoryNItems during the notification
            // already finds the new context on this entity.
            Context = context;
            
            // The match is exact string equality, not a numeric comparison, so " 1" or "1.0" fall
            // through to default.
            switch (tgtCategory)
            {
                // Case "1" refreshes Category1Items only. Each case raises exactly one
                // notification and then breaks.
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
                // "10" is its own label, not a prefix match, so a key of "1" never refreshes
                // Category10Items.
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
                // "20" is the highest key handled. No single call refreshes more than one list.
                case "20":
                    OnPropertyChanged(nameof(Category20Items));
                    break;
                // Unknown keys do nothing beyond the Context assignment above.
                default:
                    break;
            }
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Recomputed on every read from the Category1Id getter through CategoryUtils.GetCategoryOrder.
    /// It is unmapped, and nothing in this class announces it, so a view bound to it is not told
    /// when Category1Id changes.
    /// </summary>
    [NotMapped] public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);
    /// <summary>
    /// Category2Order reads Category2Id through its getter, so it works from GetValue's result for
    /// 2601 rather than the raw field.
    /// </summary>
    [NotMapped] public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);
    [NotMapped] public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);
    [NotMapped] public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);
    [NotMapped] public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);
    [NotMapped] public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);
    [NotMapped] public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);
    [NotMapped] public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);
    [NotMapped] public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);
    [NotMapped] public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);
    [NotMapped] public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);
    [NotMapped] public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);
    [NotMapped] public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);
    [NotMapped] public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);
    [NotMapped] public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);
    [NotMapped] public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);
    [NotMapped] public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);
    [NotMapped] public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);
    [NotMapped] public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);
    /// <summary>
    /// Category20Order ends the list. Each order property pairs its own id with the matching
    /// CategoryNames member; pairing Category20Id with another member would look up a different
    /// slot.
    /// </summary>
    [NotMapped] public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
}
