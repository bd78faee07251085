/*
 * Holds one record whose values Entity Framework Core maps to the columns text1 to text100, num1
 * to num20, int1 to int20, check1 to check20, date1 to date20, time1 to time20, cate1_id to
 * cate20_id and period1, and which also raises property-change notifications for bound views. Each
 * column-mapped value except Id sits in a private field. It is read through GetValue and written
 * through ValueForSet, and both calls get a fixed number for that column plus this entity.
 * SetField, inherited from the base chain, stores the written value, and its true result starts
 * any follow-up work. A changed text re-announces its short form, and a changed Date1 recomputes
 * Period1 and the Date of Base. Each of the twenty category slots pairs an id, a related Category,
 * a list of choices and an order value; ChangeItemSourceBinding stores a context and re-announces
 * one slot's list so bound controls read it again.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity;

/// <summary>
/// InfoE derives from InfoBase and implements InfoInterface and ISystemProperty. SetField,
/// OnPropertyChanged, Base and CreatedAt are used unqualified here without being declared in this
/// class, so they come through that inheritance chain. The kind of record is fixed twice: once in
/// Type and once in the InfoTypes.E argument of every Items lookup. A copy of this class for
/// another kind has to change both.
/// </summary>
public class InfoE : InfoBase, InfoInterface, ISystemProperty
{
    #region フィールド変数
    /// <summary>
    /// Backs the unmapped Check flag. Unlike the numbered check fields, it goes to SetField without
    /// passing through ValueForSet and is read back without GetValue.
    /// </summary>
    private bool _check;
    /// <summary>
    /// The hundred text fields back Text1 to Text100. The public getters never return them as they
    /// are, only what GetValue gives back for them. Code in this class that needs the stored value
    /// reads the field directly, as the Date1 setter does with its own field.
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
    /// Nullable decimals behind Num1 to Num20. A column with no value is null here, not zero, so
    /// callers that add these up must handle null.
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
    /// Nullable ints behind Int1 to Int20. They are kept apart from the decimal Num columns even
    /// though both hold numbers.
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
    /// Plain bools behind Check1 to Check20. They cannot hold null and start as false on a new
    /// instance, so a missing value and false look the same.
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
    /// Nullable dates behind Date1 to Date20. Only _date1 takes part in other updates: its setter
    /// derives Period1 and the Date of Base from it.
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
    /// Nullable TimeSpan values behind Time1 to Time20, null when no time is set.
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
    /// Each category slot keeps two fields: the nullable id that is written to a cate column, and
    /// the related Category object. This class holds them separately, and no setter here copies one
    /// into the other.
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
    /// Backs Period1. Direct assignment through Period1 fills it, and so does the Date1 setter
    /// whenever the date changes.
    /// </summary>
    private int? _period1;
    #endregion

    #region プロパティ
    /// <summary>
    /// Marked NotMapped, so it is never saved or loaded. It still raises change notifications
    /// through SetField, unlike the plain Id property below.
    /// </summary>
    [NotMapped]
    public bool Check
    {
        get => _check;
        // The true or false result of SetField is ignored, because nothing else depends on this
        // flag.
        set => SetField(ref _check, value);
    }

    /// <summary>
    /// By EF Core convention a property named Id becomes the key. It is a plain auto-property: it
    /// skips GetValue and ValueForSet, and changing it raises no notification.
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    /// <summary>
    /// Pattern for every text column: textN uses the number 1199 + N in both getter and setter.
    /// Text1 uses 1200, Text50 uses 1249 and Text100 uses 1299. Each property in this class keeps
    /// its getter and setter numbers equal and distinct from every other property.
    /// </summary>
    [Column("text1")]
    public string Text1 { get => _text1.GetValue(1200, this);
        // TextShort1 is re-announced only when SetField returns true. TextShort1 has no field of
        // its own and raises nothing itself, so without this call a view bound to the short form
        // would keep showing the old text.
        set { if (SetField(ref _text1, value.ValueForSet(1200, this))) OnPropertyChanged(nameof(TextShort1)); } }

    /// <summary>
    /// Derived on every read from the Text1 getter, so it follows GetValue's result, not the raw
    /// field. Being NotMapped, it has no column.
    /// </summary>
    [NotMapped]
    public string TextShort1 => Text1.GetTextShort();

    [Column("text2")]
    public string Text2 { get => _text2.GetValue(1201, this);
        // Text2 uses 1201, one above Text1. The numbers rise by one per column, so a slip while
        // copying a block shows up as a break in the sequence.
        set { if (SetField(ref _text2, value.ValueForSet(1201, this))) OnPropertyChanged(nameof(TextShort2)); } }

    /// <summary>
    /// Like every TextShortN, it has no setter and is refreshed only through the notification
    /// raised in Text2's setter.
    /// </summary>
    [NotMapped]
    public string TextShort2 => Text2.GetTextShort();

    [Column("text3")]
    public string Text3 { get => _text3.GetValue(1202, this);
        set { if (SetField(ref _text3, value.ValueForSet(1202, this))) OnPropertyChanged(nameof(TextShort3)); } }

    [NotMapped]
    public string TextShort3 => Text3.GetTextShort();

    [Column("text4")]
    public string Text4 { get => _text4.GetValue(1203, this);
        set { if (SetField(ref _text4, value.ValueForSet(1203, this))) OnPropertyChanged(nameof(TextShort4)); } }

    [NotMapped]
    public string TextShort4 => Text4.GetTextShort();

    [Column("text5")]
    public string Text5 { get => _text5.GetValue(1204, this);
        set { if (SetField(ref _text5, value.ValueForSet(1204, this))) OnPropertyChanged(nameof(TextShort5)); } }

    [NotMapped]
    public string TextShort5 => Text5.GetTextShort();

    [Column("text6")]
    public string Text6 { get => _text6.GetValue(1205, this);
        set { if (SetField(ref _text6, value.ValueForSet(1205, this))) OnPropertyChanged(nameof(TextShort6)); } }

    [NotMapped]
    public string TextShort6 => Text6.GetTextShort();

    [Column("text7")]
    public string Text7 { get => _text7.GetValue(1206, this);
        set { if (SetField(ref _text7, value.ValueForSet(1206, this))) OnPropertyChanged(nameof(TextShort7)); } }

    [NotMapped]
    public string TextShort7 => Text7.GetTextShort();

    [Column("text8")]
    public string Text8 { get => _text8.GetValue(1207, this);
        set { if (SetField(ref _text8, value.ValueForSet(1207, this))) OnPropertyChanged(nameof(TextShort8)); } }

    [NotMapped]
    public string TextShort8 => Text8.GetTextShort();

    [Column("text9")]
    public string Text9 { get => _text9.GetValue(1208, this);
        set { if (SetField(ref _text9, value.ValueForSet(1208, this))) OnPropertyChanged(nameof(TextShort9)); } }

    [NotMapped]
    public string TextShort9 => Text9.GetTextShort();

    /// <summary>
    /// Text10 uses 1209. Two-digit column names keep the same offset, so text10 maps to 1209, not
    /// 1210.
    /// </summary>
    [Column("text10")]
    public string Text10 { get => _text10.GetValue(1209, this);
        set { if (SetField(ref _text10, value.ValueForSet(1209, this))) OnPropertyChanged(nameof(TextShort10)); } }

    [NotMapped]
    public string TextShort10 => Text10.GetTextShort();

    [Column("text11")]
    public string Text11 { get => _text11.GetValue(1210, this);
        set { if (SetField(ref _text11, value.ValueForSet(1210, this))) OnPropertyChanged(nameof(TextShort11)); } }

    [NotMapped]
    public string TextShort11 => Text11.GetTextShort();

    [Column("text12")]
    public string Text12 { get => _text12.GetValue(1211, this);
        set { if (SetField(ref _text12, value.ValueForSet(1211, this))) OnPropertyChanged(nameof(TextShort12)); } }

    [NotMapped]
    public string TextShort12 => Text12.GetTextShort();

    [Column("text13")]
    public string Text13 { get => _text13.GetValue(1212, this);
        set { if (SetField(ref _text13, value.ValueForSet(1212, this))) OnPropertyChanged(nameof(TextShort13)); } }

    [NotMapped]
    public string TextShort13 => Text13.GetTextShort();

    [Column("text14")]
    public string Text14 { get => _text14.GetValue(1213, this);
        set { if (SetField(ref _text14, value.ValueForSet(1213, this))) OnPropertyChanged(nameof(TextShort14)); } }

    [NotMapped]
    public string TextShort14 => Text14.GetTextShort();

    [Column("text15")]
    public string Text15 { get => _text15.GetValue(1214, this);
        set { if (SetField(ref _text15, value.ValueForSet(1214, this))) OnPropertyChanged(nameof(TextShort15)); } }

    [NotMapped]
    public string TextShort15 => Text15.GetTextShort();

    [Column("text16")]
    public string Text16 { get => _text16.GetValue(1215, this);
        set { if (SetField(ref _text16, value.ValueForSet(1215, this))) OnPropertyChanged(nameof(TextShort16)); } }

    [NotMapped]
    public string TextShort16 => Text16.GetTextShort();

    [Column("text17")]
    public string Text17 { get => _text17.GetValue(1216, this);
        set { if (SetField(ref _text17, value.ValueForSet(1216, this))) OnPropertyChanged(nameof(TextShort17)); } }

    [NotMapped]
    public string TextShort17 => Text17.GetTextShort();

    [Column("text18")]
    public string Text18 { get => _text18.GetValue(1217, this);
        set { if (SetField(ref _text18, value.ValueForSet(1217, this))) OnPropertyChanged(nameof(TextShort18)); } }

    [NotMapped]
    public string TextShort18 => Text18.GetTextShort();

    [Column("text19")]
    public string Text19 { get => _text19.GetValue(1218, this);
        set { if (SetField(ref _text19, value.ValueForSet(1218, this))) OnPropertyChanged(nameof(TextShort19)); } }

    [NotMapped]
    public string TextShort19 => Text19.GetTextShort();

    [Column("text20")]
    public string Text20 { get => _text20.GetValue(1219, this);
        set { if (SetField(ref _text20, value.ValueForSet(1219, this))) OnPropertyChanged(nameof(TextShort20)); } }

    [NotMapped]
    public string TextShort20 => Text20.GetTextShort();

    [Column("text21")]
    public string Text21 { get => _text21.GetValue(1220, this);
        set { if (SetField(ref _text21, value.ValueForSet(1220, this))) OnPropertyChanged(nameof(TextShort21)); } }

    [NotMapped]
    public string TextShort21 => Text21.GetTextShort();

    [Column("text22")]
    public string Text22 { get => _text22.GetValue(1221, this);
        set { if (SetField(ref _text22, value.ValueForSet(1221, this))) OnPropertyChanged(nameof(TextShort22)); } }

    [NotMapped]
    public string TextShort22 => Text22.GetTextShort();

    [Column("text23")]
    public string Text23 { get => _text23.GetValue(1222, this);
        set { if (SetField(ref _text23, value.ValueForSet(1222, this))) OnPropertyChanged(nameof(TextShort23)); } }

    [NotMapped]
    public string TextShort23 => Text23.GetTextShort();

    [Column("text24")]
    public string Text24 { get => _text24.GetValue(1223, this);
        set { if (SetField(ref _text24, value.ValueForSet(1223, this))) OnPropertyChanged(nameof(TextShort24)); } }

    [NotMapped]
    public string TextShort24 => Text24.GetTextShort();

    [Column("text25")]
    public string Text25 { get => _text25.GetValue(1224, this);
        set { if (SetField(ref _text25, value.ValueForSet(1224, this))) OnPropertyChanged(nameof(TextShort25)); } }

    [NotMapped]
    public string TextShort25 => Text25.GetTextShort();

    [Column("text26")]
    public string Text26 { get => _text26.GetValue(1225, this);
        set { if (SetField(ref _text26, value.ValueForSet(1225, this))) OnPropertyChanged(nameof(TextShort26)); } }

    [NotMapped]
    public string TextShort26 => Text26.GetTextShort();

    [Column("text27")]
    public string Text27 { get => _text27.GetValue(1226, this);
        set { if (SetField(ref _text27, value.ValueForSet(1226, this))) OnPropertyChanged(nameof(TextShort27)); } }

    [NotMapped]
    public string TextShort27 => Text27.GetTextShort();

    [Column("text28")]
    public string Text28 { get => _text28.GetValue(1227, this);
        set { if (SetField(ref _text28, value.ValueForSet(1227, this))) OnPropertyChanged(nameof(TextShort28)); } }

    [NotMapped]
    public string TextShort28 => Text28.GetTextShort();

    [Column("text29")]
    public string Text29 { get => _text29.GetValue(1228, this);
        set { if (SetField(ref _text29, value.ValueForSet(1228, this))) OnPropertyChanged(nameof(TextShort29)); } }

    [NotMapped]
    public string TextShort29 => Text29.GetTextShort();

    [Column("text30")]
    public string Text30 { get => _text30.GetValue(1229, this);
        set { if (SetField(ref _text30, value.ValueForSet(1229, this))) OnPropertyChanged(nameof(TextShort30)); } }

    [NotMapped]
    public string TextShort30 => Text30.GetTextShort();

    [Column("text31")]
    public string Text31 { get => _text31.GetValue(1230, this);
        set { if (SetField(ref _text31, value.ValueForSet(1230, this))) OnPropertyChanged(nameof(TextShort31)); } }

    [NotMapped]
    public string TextShort31 => Text31.GetTextShort();

    [Column("text32")]
    public string Text32 { get => _text32.GetValue(1231, this);
        set { if (SetField(ref _text32, value.ValueForSet(1231, this))) OnPropertyChanged(nameof(TextShort32)); } }

    [NotMapped]
    public string TextShort32 => Text32.GetTextShort();

    [Column("text33")]
    public string Text33 { get => _text33.GetValue(1232, this);
        set { if (SetField(ref _text33, value.ValueForSet(1232, this))) OnPropertyChanged(nameof(TextShort33)); } }

    [NotMapped]
    public string TextShort33 => Text33.GetTextShort();

    [Column("text34")]
    public string Text34 { get => _text34.GetValue(1233, this);
        set { if (SetField(ref _text34, value.ValueForSet(1233, this))) OnPropertyChanged(nameof(TextShort34)); } }

    [NotMapped]
    public string TextShort34 => Text34.GetTextShort();

    [Column("text35")]
    public string Text35 { get => _text35.GetValue(1234, this);
        set { if (SetField(ref _text35, value.ValueForSet(1234, this))) OnPropertyChanged(nameof(TextShort35)); } }

    [NotMapped]
    public string TextShort35 => Text35.GetTextShort();

    [Column("text36")]
    public string Text36 { get => _text36.GetValue(1235, this);
        set { if (SetField(ref _text36, value.ValueForSet(1235, this))) OnPropertyChanged(nameof(TextShort36)); } }

    [NotMapped]
    public string TextShort36 => Text36.GetTextShort();

    [Column("text37")]
    public string Text37 { get => _text37.GetValue(1236, this);
        set { if (SetField(ref _text37, value.ValueForSet(1236, this))) OnPropertyChanged(nameof(TextShort37)); } }

    [NotMapped]
    public string TextShort37 => Text37.GetTextShort();

    [Column("text38")]
    public string Text38 { get => _text38.GetValue(1237, this);
        set { if (SetField(ref _text38, value.ValueForSet(1237, this))) OnPropertyChanged(nameof(TextShort38)); } }

    [NotMapped]
    public string TextShort38 => Text38.GetTextShort();

    [Column("text39")]
    public string Text39 { get => _text39.GetValue(1238, this);
        set { if (SetField(ref _text39, value.ValueForSet(1238, this))) OnPropertyChanged(nameof(TextShort39)); } }

    [NotMapped]
    public string TextShort39 => Text39.GetTextShort();

    [Column("text40")]
    public string Text40 { get => _text40.GetValue(1239, this);
        set { if (SetField(ref _text40, value.ValueForSet(1239, this))) OnPropertyChanged(nameof(TextShort40)); } }

    [NotMapped]
    public string TextShort40 => Text40.GetTextShort();

    [Column("text41")]
    public string Text41 { get => _text41.GetValue(1240, this);
        set { if (SetField(ref _text41, value.ValueForSet(1240, this))) OnPropertyChanged(nameof(TextShort41)); } }

    [NotMapped]
    public string TextShort41 => Text41.GetTextShort();

    [Column("text42")]
    public string Text42 { get => _text42.GetValue(1241, this);
        set { if (SetField(ref _text42, value.ValueForSet(1241, this))) OnPropertyChanged(nameof(TextShort42)); } }

    [NotMapped]
    public string TextShort42 => Text42.GetTextShort();

    [Column("text43")]
    public string Text43 { get => _text43.GetValue(1242, this);
        set { if (SetField(ref _text43, value.ValueForSet(1242, this))) OnPropertyChanged(nameof(TextShort43)); } }

    [NotMapped]
    public string TextShort43 => Text43.GetTextShort();

    [Column("text44")]
    public string Text44 { get => _text44.GetValue(1243, this);
        set { if (SetField(ref _text44, value.ValueForSet(1243, this))) OnPropertyChanged(nameof(TextShort44)); } }

    [NotMapped]
    public string TextShort44 => Text44.GetTextShort();

    [Column("text45")]
    public string Text45 { get => _text45.GetValue(1244, this);
        set { if (SetField(ref _text45, value.ValueForSet(1244, this))) OnPropertyChanged(nameof(TextShort45)); } }

    [NotMapped]
    public string TextShort45 => Text45.GetTextShort();

    [Column("text46")]
    public string Text46 { get => _text46.GetValue(1245, this);
        set { if (SetField(ref _text46, value.ValueForSet(1245, this))) OnPropertyChanged(nameof(TextShort46)); } }

    [NotMapped]
    public string TextShort46 => Text46.GetTextShort();

    [Column("text47")]
    public string Text47 { get => _text47.GetValue(1246, this);
        set { if (SetField(ref _text47, value.ValueForSet(1246, this))) OnPropertyChanged(nameof(TextShort47)); } }

    [NotMapped]
    public string TextShort47 => Text47.GetTextShort();

    [Column("text48")]
    public string Text48 { get => _text48.GetValue(1247, this);
        set { if (SetField(ref _text48, value.ValueForSet(1247, this))) OnPropertyChanged(nameof(TextShort48)); } }

    [NotMapped]
    public string TextShort48 => Text48.GetTextShort();

    [Column("text49")]
    public string Text49 { get => _text49.GetValue(1248, this);
        set { if (SetField(ref _text49, value.ValueForSet(1248, this))) OnPropertyChanged(nameof(TextShort49)); } }

    [NotMapped]
    public string TextShort49 => Text49.GetTextShort();

    /// <summary>
    /// Text50 uses 1249, which is 1199 + 50. Checking a block against this sum is the quickest way
    /// to spot a copied number that was not updated.
    /// </summary>
    [Column("text50")]
    public string Text50 { get => _text50.GetValue(1249, this);
        set { if (SetField(ref _text50, value.ValueForSet(1249, this))) OnPropertyChanged(nameof(TextShort50)); } }

    [NotMapped]
    public string TextShort50 => Text50.GetTextShort();

    [Column("text51")]
    public string Text51 { get => _text51.GetValue(1250, this);
        set { if (SetField(ref _text51, value.ValueForSet(1250, this))) OnPropertyChanged(nameof(TextShort51)); } }

    [NotMapped]
    public string TextShort51 => Text51.GetTextShort();

    [Column("text52")]
    public string Text52 { get => _text52.GetValue(1251, this);
        set { if (SetField(ref _text52, value.ValueForSet(1251, this))) OnPropertyChanged(nameof(TextShort52)); } }

    [NotMapped]
    public string TextShort52 => Text52.GetTextShort();

    [Column("text53")]
    public string Text53 { get => _text53.GetValue(1252, this);
        set { if (SetField(ref _text53, value.ValueForSet(1252, this))) OnPropertyChanged(nameof(TextShort53)); } }

    [NotMapped]
    public string TextShort53 => Text53.GetTextShort();

    [Column("text54")]
    public string Text54 { get => _text54.GetValue(1253, this);
        set { if (SetField(ref _text54, value.ValueForSet(1253, this))) OnPropertyChanged(nameof(TextShort54)); } }

    [NotMapped]
    public string TextShort54 => Text54.GetTextShort();

    [Column("text55")]
    public string Text55 { get => _text55.GetValue(1254, this);
        set { if (SetField(ref _text55, value.ValueForSet(1254, this))) OnPropertyChanged(nameof(TextShort55)); } }

    [NotMapped]
    public string TextShort55 => Text55.GetTextShort();

    [Column("text56")]
    public string Text56 { get => _text56.GetValue(1255, this);
        set { if (SetField(ref _text56, value.ValueForSet(1255, this))) OnPropertyChanged(nameof(TextShort56)); } }

    [NotMapped]
    public string TextShort56 => Text56.GetTextShort();

    [Column("text57")]
    public string Text57 { get => _text57.GetValue(1256, this);
        set { if (SetField(ref _text57, value.ValueForSet(1256, this))) OnPropertyChanged(nameof(TextShort57)); } }

    [NotMapped]
    public string TextShort57 => Text57.GetTextShort();

    [Column("text58")]
    public string Text58 { get => _text58.GetValue(1257, this);
        set { if (SetField(ref _text58, value.ValueForSet(1257, this))) OnPropertyChanged(nameof(TextShort58)); } }

    [NotMapped]
    public string TextShort58 => Text58.GetTextShort();

    [Column("text59")]
    public string Text59 { get => _text59.GetValue(1258, this);
        set { if (SetField(ref _text59, value.ValueForSet(1258, this))) OnPropertyChanged(nameof(TextShort59)); } }

    [NotMapped]
    public string TextShort59 => Text59.GetTextShort();

    [Column("text60")]
    public string Text60 { get => _text60.GetValue(1259, this);
        set { if (SetField(ref _text60, value.ValueForSet(1259, this))) OnPropertyChanged(nameof(TextShort60)); } }

    [NotMapped]
    public string TextShort60 => Text60.GetTextShort();

    [Column("text61")]
    public string Text61 { get => _text61.GetValue(1260, this);
        set { if (SetField(ref _text61, value.ValueForSet(1260, this))) OnPropertyChanged(nameof(TextShort61)); } }

    [NotMapped]
    public string TextShort61 => Text61.GetTextShort();

    [Column("text62")]
    public string Text62 { get => _text62.GetValue(1261, this);
        set { if (SetField(ref _text62, value.ValueForSet(1261, this))) OnPropertyChanged(nameof(TextShort62)); } }

    [NotMapped]
    public string TextShort62 => Text62.GetTextShort();

    [Column("text63")]
    public string Text63 { get => _text63.GetValue(1262, this);
        set { if (SetField(ref _text63, value.ValueForSet(1262, this))) OnPropertyChanged(nameof(TextShort63)); } }

    [NotMapped]
    public string TextShort63 => Text63.GetTextShort();

    [Column("text64")]
    public string Text64 { get => _text64.GetValue(1263, this);
        set { if (SetField(ref _text64, value.ValueForSet(1263, this))) OnPropertyChanged(nameof(TextShort64)); } }

    [NotMapped]
    public string TextShort64 => Text64.GetTextShort();

    [Column("text65")]
    public string Text65 { get => _text65.GetValue(1264, this);
        set { if (SetField(ref _text65, value.ValueForSet(1264, this))) OnPropertyChanged(nameof(TextShort65)); } }

    [NotMapped]
    public string TextShort65 => Text65.GetTextShort();

    [Column("text66")]
    public string Text66 { get => _text66.GetValue(1265, this);
        set { if (SetField(ref _text66, value.ValueForSet(1265, this))) OnPropertyChanged(nameof(TextShort66)); } }

    [NotMapped]
    public string TextShort66 => Text66.GetTextShort();

    [Column("text67")]
    public string Text67 { get => _text67.GetValue(1266, this);
        set { if (SetField(ref _text67, value.ValueForSet(1266, this))) OnPropertyChanged(nameof(TextShort67)); } }

    [NotMapped]
    public string TextShort67 => Text67.GetTextShort();

    [Column("text68")]
    public string Text68 { get => _text68.GetValue(1267, this);
        set { if (SetField(ref _text68, value.ValueForSet(1267, this))) OnPropertyChanged(nameof(TextShort68)); } }

    [NotMapped]
    public string TextShort68 => Text68.GetTextShort();

    [Column("text69")]
    public string Text69 { get => _text69.GetValue(1268, this);
        set { if (SetField(ref _text69, value.ValueForSet(1268, this))) OnPropertyChanged(nameof(TextShort69)); } }

    [NotMapped]
    public string TextShort69 => Text69.GetTextShort();

    [Column("text70")]
    public string Text70 { get => _text70.GetValue(1269, this);
        set { if (SetField(ref _text70, value.ValueForSet(1269, this))) OnPropertyChanged(nameof(TextShort70)); } }

    [NotMapped]
    public string TextShort70 => Text70.GetTextShort();

    [Column("text71")]
    public string Text71 { get => _text71.GetValue(1270, this);
        set { if (SetField(ref _text71, value.ValueForSet(1270, this))) OnPropertyChanged(nameof(TextShort71)); } }

    [NotMapped]
    public string TextShort71 => Text71.GetTextShort();

    [Column("text72")]
    public string Text72 { get => _text72.GetValue(1271, this);
        set { if (SetField(ref _text72, value.ValueForSet(1271, this))) OnPropertyChanged(nameof(TextShort72)); } }

    [NotMapped]
    public string TextShort72 => Text72.GetTextShort();

    [Column("text73")]
    public string Text73 { get => _text73.GetValue(1272, this);
        set { if (SetField(ref _text73, value.ValueForSet(1272, this))) OnPropertyChanged(nameof(TextShort73)); } }

    [NotMapped]
    public string TextShort73 => Text73.GetTextShort();

    [Column("text74")]
    public string Text74 { get => _text74.GetValue(1273, this);
        set { if (SetField(ref _text74, value.ValueForSet(1273, this))) OnPropertyChanged(nameof(TextShort74)); } }

    [NotMapped]
    public string TextShort74 => Text74.GetTextShort();

    [Column("text75")]
    public string Text75 { get => _text75.GetValue(1274, this);
        set { if (SetField(ref _text75, value.ValueForSet(1274, this))) OnPropertyChanged(nameof(TextShort75)); } }

    [NotMapped]
    public string TextShort75 => Text75.GetTextShort();

    [Column("text76")]
    public string Text76 { get => _text76.GetValue(1275, this);
        set { if (SetField(ref _text76, value.ValueForSet(1275, this))) OnPropertyChanged(nameof(TextShort76)); } }

    [NotMapped]
    public string TextShort76 => Text76.GetTextShort();

    [Column("text77")]
    public string Text77 { get => _text77.GetValue(1276, this);
        set { if (SetField(ref _text77, value.ValueForSet(1276, this))) OnPropertyChanged(nameof(TextShort77)); } }

    [NotMapped]
    public string TextShort77 => Text77.GetTextShort();

    [Column("text78")]
    public string Text78 { get => _text78.GetValue(1277, this);
        set { if (SetField(ref _text78, value.ValueForSet(1277, this))) OnPropertyChanged(nameof(TextShort78)); } }

    [NotMapped]
    public string TextShort78 => Text78.GetTextShort();

    [Column("text79")]
    public string Text79 { get => _text79.GetValue(1278, this);
        set { if (SetField(ref _text79, value.ValueForSet(1278, this))) OnPropertyChanged(nameof(TextShort79)); } }

    [NotMapped]
    public string TextShort79 => Text79.GetTextShort();

    [Column("text80")]
    public string Text80 { get => _text80.GetValue(1279, this);
        set { if (SetField(ref _text80, value.ValueForSet(1279, this))) OnPropertyChanged(nameof(TextShort80)); } }

    [NotMapped]
    public string TextShort80 => Text80.GetTextShort();

    [Column("text81")]
    public string Text81 { get => _text81.GetValue(1280, this);
        set { if (SetField(ref _text81, value.ValueForSet(1280, this))) OnPropertyChanged(nameof(TextShort81)); } }

    [NotMapped]
    public string TextShort81 => Text81.GetTextShort();

    [Column("text82")]
    public string Text82 { get => _text82.GetValue(1281, this);
        set { if (SetField(ref _text82, value.ValueForSet(1281, this))) OnPropertyChanged(nameof(TextShort82)); } }

    [NotMapped]
    public string TextShort82 => Text82.GetTextShort();

    [Column("text83")]
    public string Text83 { get => _text83.GetValue(1282, this);
        set { if (SetField(ref _text83, value.ValueForSet(1282, this))) OnPropertyChanged(nameof(TextShort83)); } }

    [NotMapped]
    public string TextShort83 => Text83.GetTextShort();

    [Column("text84")]
    public string Text84 { get => _text84.GetValue(1283, this);
        set { if (SetField(ref _text84, value.ValueForSet(1283, this))) OnPropertyChanged(nameof(TextShort84)); } }

    [NotMapped]
    public string TextShort84 => Text84.GetTextShort();

    [Column("text85")]
    public string Text85 { get => _text85.GetValue(1284, this);
        set { if (SetField(ref _text85, value.ValueForSet(1284, this))) OnPropertyChanged(nameof(TextShort85)); } }

    [NotMapped]
    public string TextShort85 => Text85.GetTextShort();

    [Column("text86")]
    public string Text86 { get => _text86.GetValue(1285, this);
        set { if (SetField(ref _text86, value.ValueForSet(1285, this))) OnPropertyChanged(nameof(TextShort86)); } }

    [NotMapped]
    public string TextShort86 => Text86.GetTextShort();

    [Column("text87")]
    public string Text87 { get => _text87.GetValue(1286, this);
        set { if (SetField(ref _text87, value.ValueForSet(1286, this))) OnPropertyChanged(nameof(TextShort87)); } }

    [NotMapped]
    public string TextShort87 => Text87.GetTextShort();

    [Column("text88")]
    public string Text88 { get => _text88.GetValue(1287, this);
        set { if (SetField(ref _text88, value.ValueForSet(1287, this))) OnPropertyChanged(nameof(TextShort88)); } }

    [NotMapped]
    public string TextShort88 => Text88.GetTextShort();

    [Column("text89")]
    public string Text89 { get => _text89.GetValue(1288, this);
        set { if (SetField(ref _text89, value.ValueForSet(1288, this))) OnPropertyChanged(nameof(TextShort89)); } }

    [NotMapped]
    public string TextShort89 => Text89.GetTextShort();

    [Column("text90")]
    public string Text90 { get => _text90.GetValue(1289, this);
        set { if (SetField(ref _text90, value.ValueForSet(1289, this))) OnPropertyChanged(nameof(TextShort90)); } }

    [NotMapped]
    public string TextShort90 => Text90.GetTextShort();

    [Column("text91")]
    public string Text91 { get => _text91.GetValue(1290, this);
        set { if (SetField(ref _text91, value.ValueForSet(1290, this))) OnPropertyChanged(nameof(TextShort91)); } }

    [NotMapped]
    public string TextShort91 => Text91.GetTextShort();

    [Column("text92")]
    public string Text92 { get => _text92.GetValue(1291, this);
        set { if (SetField(ref _text92, value.ValueForSet(1291, this))) OnPropertyChanged(nameof(TextShort92)); } }

    [NotMapped]
    public string TextShort92 => Text92.GetTextShort();

    [Column("text93")]
    public string Text93 { get => _text93.GetValue(1292, this);
        set { if (SetField(ref _text93, value.ValueForSet(1292, this))) OnPropertyChanged(nameof(TextShort93)); } }

    [NotMapped]
    public string TextShort93 => Text93.GetTextShort();

    [Column("text94")]
    public string Text94 { get => _text94.GetValue(1293, this);
        set { if (SetField(ref _text94, value.ValueForSet(1293, this))) OnPropertyChanged(nameof(TextShort94)); } }

    [NotMapped]
    public string TextShort94 => Text94.GetTextShort();

    [Column("text95")]
    public string Text95 { get => _text95.GetValue(1294, this);
        set { if (SetField(ref _text95, value.ValueForSet(1294, this))) OnPropertyChanged(nameof(TextShort95)); } }

    [NotMapped]
    public string TextShort95 => Text95.GetTextShort();

    [Column("text96")]
    public string Text96 { get => _text96.GetValue(1295, this);
        set { if (SetField(ref _text96, value.ValueForSet(1295, this))) OnPropertyChanged(nameof(TextShort96)); } }

    [NotMapped]
    public string TextShort96 => Text96.GetTextShort();

    [Column("text97")]
    public string Text97 { get => _text97.GetValue(1296, this);
        set { if (SetField(ref _text97, value.ValueForSet(1296, this))) OnPropertyChanged(nameof(TextShort97)); } }

    [NotMapped]
    public string TextShort97 => Text97.GetTextShort();

    [Column("text98")]
    public string Text98 { get => _text98.GetValue(1297, this);
        set { if (SetField(ref _text98, value.ValueForSet(1297, this))) OnPropertyChanged(nameof(TextShort98)); } }

    [NotMapped]
    public string TextShort98 => Text98.GetTextShort();

    [Column("text99")]
    public string Text99 { get => _text99.GetValue(1298, this);
        set { if (SetField(ref _text99, value.ValueForSet(1298, this))) OnPropertyChanged(nameof(TextShort99)); } }

    [NotMapped]
    public string TextShort99 => Text99.GetTextShort();

    /// <summary>
    /// Last text column, using 1299. The numeric block goes on at 1300, so the numbers run without
    /// gaps or overlaps from 1200 through 1420 across all columns in this class.
    /// </summary>
    [Column("text100")]
    public string Text100 { get => _text100.GetValue(1299, this);
        // The notification names TextShort100, matching the property it feeds. A copied block that
        // kept an older name here would refresh the wrong short form and leave this one stale.
        set { if (SetField(ref _text100, value.ValueForSet(1299, this))) OnPropertyChanged(nameof(TextShort100)); } }

    /// <summary>
    /// The last short form is derived from Text100 the same way as the others, through GetTextShort
    /// on the getter's result.
    /// </summary>
    [NotMapped]
    public string TextShort100 => Text100.GetTextShort();

    /// <summary>
    /// Numeric properties differ from text ones only in having no derived short form. The setter
    /// ignores SetField's result because nothing else follows from the change. NumN uses 1299 + N,
    /// so Num1 is 1300.
    /// </summary>
    [Column("num1")]
    public decimal? Num1 { get => _num1.GetValue(1300, this);
        set => SetField(ref _num1, value.ValueForSet(1300, this)); }

    [Column("num2")]
    public decimal? Num2 { get => _num2.GetValue(1301, this);
        set => SetField(ref _num2, value.ValueForSet(1301, this)); }

    [Column("num3")]
    public decimal? Num3 { get => _num3.GetValue(1302, this);
        set => SetField(ref _num3, value.ValueForSet(1302, this)); }

    [Column("num4")]
    public decimal? Num4 { get => _num4.GetValue(1303, this);
        set => SetField(ref _num4, value.ValueForSet(1303, this)); }

    [Column("num5")]
    public decimal? Num5 { get => _num5.GetValue(1304, this);
        set => SetField(ref _num5, value.ValueForSet(1304, this)); }

    [Column("num6")]
    public decimal? Num6 { get => _num6.GetValue(1305, this);
        set => SetField(ref _num6, value.ValueForSet(1305, this)); }

    [Column("num7")]
    public decimal? Num7 { get => _num7.GetValue(1306, this);
        set => SetField(ref _num7, value.ValueForSet(1306, this)); }

    [Column("num8")]
    public decimal? Num8 { get => _num8.GetValue(1307, this);
        set => SetField(ref _num8, value.ValueForSet(1307, this)); }

    [Column("num9")]
    public decimal? Num9 { get => _num9.GetValue(1308, this);
        set => SetField(ref _num9, value.ValueForSet(1308, this)); }

    /// <summary>
    /// Num10 uses 1309, which is 1299 + 10.
    /// </summary>
    [Column("num10")]
    public decimal? Num10 { get => _num10.GetValue(1309, this);
        set => SetField(ref _num10, value.ValueForSet(1309, this)); }

    [Column("num11")]
    public decimal? Num11 { get => _num11.GetValue(1310, this);
        set => SetField(ref _num11, value.ValueForSet(1310, this)); }

    [Column("num12")]
    public decimal? Num12 { get => _num12.GetValue(1311, this);
        set => SetField(ref _num12, value.ValueForSet(1311, this)); }

    [Column("num13")]
    public decimal? Num13 { get => _num13.GetValue(1312, this);
        set => SetField(ref _num13, value.ValueForSet(1312, this)); }

    [Column("num14")]
    public decimal? Num14 { get => _num14.GetValue(1313, this);
        set => SetField(ref _num14, value.ValueForSet(1313, this)); }

    [Column("num15")]
    public decimal? Num15 { get => _num15.GetValue(1314, this);
        set => SetField(ref _num15, value.ValueForSet(1314, this)); }

    [Column("num16")]
    public decimal? Num16 { get => _num16.GetValue(1315, this);
        set => SetField(ref _num16, value.ValueForSet(1315, this)); }

    [Column("num17")]
    public decimal? Num17 { get => _num17.GetValue(1316, this);
        set => SetField(ref _num17, value.ValueForSet(1316, this)); }

    [Column("num18")]
    public decimal? Num18 { get => _num18.GetValue(1317, this);
        set => SetField(ref _num18, value.ValueForSet(1317, this)); }

    [Column("num19")]
    public decimal? Num19 { get => _num19.GetValue(1318, this);
        set => SetField(ref _num19, value.ValueForSet(1318, this)); }

    /// <summary>
    /// Num20 uses 1319, the end of the decimal range. Assigning null goes through ValueForSet like
    /// any other value before it reaches the field.
    /// </summary>
    [Column("num20")]
    public decimal? Num20 { get => _num20.GetValue(1319, this);
        set => SetField(ref _num20, value.ValueForSet(1319, this)); }

    /// <summary>
    /// IntN uses 1319 + N, so Int1 is 1320 and Int20 is 1339. These hold whole numbers as nullable
    /// int, separate from the decimal Num columns.
    /// </summary>
    [Column("int1")]
    public int? Int1 { get => _int1.GetValue(1320, this);
        set => SetField(ref _int1, value.ValueForSet(1320, this)); }

    [Column("int2")]
    public int? Int2 { get => _int2.GetValue(1321, this);
        set => SetField(ref _int2, value.ValueForSet(1321, this)); }

    [Column("int3")]
    public int? Int3 { get => _int3.GetValue(1322, this);
        set => SetField(ref _int3, value.ValueForSet(1322, this)); }

    [Column("int4")]
    public int? Int4 { get => _int4.GetValue(1323, this);
        set => SetField(ref _int4, value.ValueForSet(1323, this)); }

    [Column("int5")]
    public int? Int5 { get => _int5.GetValue(1324, this);
        set => SetField(ref _int5, value.ValueForSet(1324, this)); }

    [Column("int6")]
    public int? Int6 { get => _int6.GetValue(1325, this);
        set => SetField(ref _int6, value.ValueForSet(1325, this)); }

    [Column("int7")]
    public int? Int7 { get => _int7.GetValue(1326, this);
        set => SetField(ref _int7, value.ValueForSet(1326, this)); }

    [Column("int8")]
    public int? Int8 { get => _int8.GetValue(1327, this);
        set => SetField(ref _int8, value.ValueForSet(1327, this)); }

    [Column("int9")]
    public int? Int9 { get => _int9.GetValue(1328, this);
        set => SetField(ref _int9, value.ValueForSet(1328, this)); }

    [Column("int10")]
    public int? Int10 { get => _int10.GetValue(1329, this);
        set => SetField(ref _int10, value.ValueForSet(1329, this)); }

    [Column("int11")]
    public int? Int11 { get => _int11.GetValue(1330, this);
        set => SetField(ref _int11, value.ValueForSet(1330, this)); }

    [Column("int12")]
    public int? Int12 { get => _int12.GetValue(1331, this);
        set => SetField(ref _int12, value.ValueForSet(1331, this)); }

    [Column("int13")]
    public int? Int13 { get => _int13.GetValue(1332, this);
        set => SetField(ref _int13, value.ValueForSet(1332, this)); }

    [Column("int14")]
    public int? Int14 { get => _int14.GetValue(1333, this);
        set => SetField(ref _int14, value.ValueForSet(1333, this)); }

    [Column("int15")]
    public int? Int15 { get => _int15.GetValue(1334, this);
        set => SetField(ref _int15, value.ValueForSet(1334, this)); }

    [Column("int16")]
    public int? Int16 { get => _int16.GetValue(1335, this);
        set => SetField(ref _int16, value.ValueForSet(1335, this)); }

    [Column("int17")]
    public int? Int17 { get => _int17.GetValue(1336, this);
        set => SetField(ref _int17, value.ValueForSet(1336, this)); }

    [Column("int18")]
    public int? Int18 { get => _int18.GetValue(1337, this);
        set => SetField(ref _int18, value.ValueForSet(1337, this)); }

    [Column("int19")]
    public int? Int19 { get => _int19.GetValue(1338, this);
        set => SetField(ref _int19, value.ValueForSet(1338, this)); }

    /// <summary>
    /// Int20 uses 1339. The check block starts at the next number.
    /// </summary>
    [Column("int20")]
    public int? Int20 { get => _int20.GetValue(1339, this);
        set => SetField(ref _int20, value.ValueForSet(1339, this)); }

    /// <summary>
    /// CheckN uses 1339 + N, so Check1 is 1340. The property type is bool, so whatever GetValue and
    /// ValueForSet do for these columns, the result is never null.
    /// </summary>
    [Column("check1")]
    public bool Check1 { get => _check1.GetValue(1340, this);
        set => SetField(ref _check1, value.ValueForSet(1340, this)); }

    [Column("check2")]
    public bool Check2 { get => _check2.GetValue(1341, this);
        set => SetField(ref _check2, value.ValueForSet(1341, this)); }

    [Column("check3")]
    public bool Check3 { get => _check3.GetValue(1342, this);
        set => SetField(ref _check3, value.ValueForSet(1342, this)); }

    [Column("check4")]
    public bool Check4 { get => _check4.GetValue(1343, this);
        set => SetField(ref _check4, value.ValueForSet(1343, this)); }

    [Column("check5")]
    public bool Check5 { get => _check5.GetValue(1344, this);
        set => SetField(ref _check5, value.ValueForSet(1344, this)); }

    [Column("check6")]
    public bool Check6 { get => _check6.GetValue(1345, this);
        set => SetField(ref _check6, value.ValueForSet(1345, this)); }

    [Column("check7")]
    public bool Check7 { get => _check7.GetValue(1346, this);
        set => SetField(ref _check7, value.ValueForSet(1346, this)); }

    [Column("check8")]
    public bool Check8 { get => _check8.GetValue(1347, this);
        set => SetField(ref _check8, value.ValueForSet(1347, this)); }

    [Column("check9")]
    public bool Check9 { get => _check9.GetValue(1348, this);
        set => SetField(ref _check9, value.ValueForSet(1348, this)); }

    [Column("check10")]
    public bool Check10 { get => _check10.GetValue(1349, this);
        set => SetField(ref _check10, value.ValueForSet(1349, this)); }

    [Column("check11")]
    public bool Check11 { get => _check11.GetValue(1350, this);
        set => SetField(ref _check11, value.ValueForSet(1350, this)); }

    [Column("check12")]
    public bool Check12 { get => _check12.GetValue(1351, this);
        set => SetField(ref _check12, value.ValueForSet(1351, this)); }

    [Column("check13")]
    public bool Check13 { get => _check13.GetValue(1352, this);
        set => SetField(ref _check13, value.ValueForSet(1352, this)); }

    [Column("check14")]
    public bool Check14 { get => _check14.GetValue(1353, this);
        set => SetField(ref _check14, value.ValueForSet(1353, this)); }

    [Column("check15")]
    public bool Check15 { get => _check15.GetValue(1354, this);
        set => SetField(ref _check15, value.ValueForSet(1354, this)); }

    [Column("check16")]
    public bool Check16 { get => _check16.GetValue(1355, this);
        set => SetField(ref _check16, value.ValueForSet(1355, this)); }

    [Column("check17")]
    public bool Check17 { get => _check17.GetValue(1356, this);
        set => SetField(ref _check17, value.ValueForSet(1356, this)); }

    [Column("check18")]
    public bool Check18 { get => _check18.GetValue(1357, this);
        set => SetField(ref _check18, value.ValueForSet(1357, this)); }

    [Column("check19")]
    public bool Check19 { get => _check19.GetValue(1358, this);
        set => SetField(ref _check19, value.ValueForSet(1358, this)); }

    /// <summary>
    /// Check20 uses 1359, the last of the bool columns.
    /// </summary>
    [Column("check20")]
    public bool Check20 { get => _check20.GetValue(1359, this);
        set => SetField(ref _check20, value.ValueForSet(1359, this)); }

    /// <summary>
    /// Date1 uses 1360. Its setter is the only value setter here that updates other state beyond
    /// its own field and a short form.
    /// </summary>
    [Column("date1")]
    public DateTime? Date1 { get => _date1.GetValue(1360, this);
        set
        {
            // The follow-up steps run only when SetField returns true.
            if (SetField(ref _date1, value.ValueForSet(1360, this)))
            {
                // Period1 is assigned through its property, so the value also passes ValueForSet
                // with 1420 and raises its own notification. A null date clears the period.
                // Reading _date1 after SetField makes the period follow the stored value, not the
                // raw argument and not the Date1 getter's result.
                Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null;
                // When Base exists, its Date mirrors Date1 and falls back to CreatedAt once Date1
                // is cleared. With no Base this step is skipped and only Period1 changes. For
                // example, clearing Date1 sets Period1 to null and Base.Date to CreatedAt.
                if (Base != null) Base.Date = _date1 != null ? _date1.Value : CreatedAt;
            }
        }
    }

    /// <summary>
    /// Date2 to Date20, numbers 1361 to 1379, only store their value. Unlike Date1 they touch
    /// neither Period1 nor Base.
    /// </summary>
    [Column("date2")]
    public DateTime? Date2 { get => _date2.GetValue(1361, this);
        set => SetField(ref _date2, value.ValueForSet(1361, this)); }

    [Column("date3")]
    public DateTime? Date3 { get => _date3.GetValue(1362, this);
        set => SetField(ref _date3, value.ValueForSet(1362, this)); }

    [Column("date4")]
    public DateTime? Date4 { get => _date4.GetValue(1363, this);
        set => SetField(ref _date4, value.ValueForSet(1363, this)); }

    [Column("date5")]
    public DateTime? Date5 { get => _date5.GetValue(1364, this);
        set => SetField(ref _date5, value.ValueForSet(1364, this)); }

    [Column("date6")]
    public DateTime? Date6 { get => _date6.GetValue(1365, this);
        set => SetField(ref _date6, value.ValueForSet(1365, this)); }

    [Column("date7")]
    public DateTime? Date7 { get => _date7.GetValue(1366, this);
        set => SetField(ref _date7, value.ValueForSet(1366, this)); }

    [Column("date8")]
    public DateTime? Date8 { get => _date8.GetValue(1367, this);
        set => SetField(ref _date8, value.ValueForSet(1367, this)); }

    [Column("date9")]
    public DateTime? Date9 { get => _date9.GetValue(1368, this);
        set => SetField(ref _date9, value.ValueForSet(1368, this)); }

    [Column("date10")]
    public DateTime? Date10 { get => _date10.GetValue(1369, this);
        set => SetField(ref _date10, value.ValueForSet(1369, this)); }

    [Column("date11")]
    public DateTime? Date11 { get => _date11.GetValue(1370, this);
        set => SetField(ref _date11, value.ValueForSet(1370, this)); }

    [Column("date12")]
    public DateTime? Date12 { get => _date12.GetValue(1371, this);
        set => SetField(ref _date12, value.ValueForSet(1371, this)); }

    [Column("date13")]
    public DateTime? Date13 { get => _date13.GetValue(1372, this);
        set => SetField(ref _date13, value.ValueForSet(1372, this)); }

    [Column("date14")]
    public DateTime? Date14 { get => _date14.GetValue(1373, this);
        set => SetField(ref _date14, value.ValueForSet(1373, this)); }

    [Column("date15")]
    public DateTime? Date15 { get => _date15.GetValue(1374, this);
        set => SetField(ref _date15, value.ValueForSet(1374, this)); }

    [Column("date16")]
    public DateTime? Date16 { get => _date16.GetValue(1375, this);
        set => SetField(ref _date16, value.ValueForSet(1375, this)); }

    [Column("date17")]
    public DateTime? Date17 { get => _date17.GetValue(1376, this);
        set => SetField(ref _date17, value.ValueForSet(1376, this)); }

    [Column("date18")]
    public DateTime? Date18 { get => _date18.GetValue(1377, this);
        set => SetField(ref _date18, value.ValueForSet(1377, this)); }

    [Column("date19")]
    public DateTime? Date19 { get => _date19.GetValue(1378, this);
        set => SetField(ref _date19, value.ValueForSet(1378, this)); }

    /// <summary>
    /// Date20 uses 1379. The time columns go on from 1380.
    /// </summary>
    [Column("date20")]
    public DateTime? Date20 { get => _date20.GetValue(1379, this);
        set => SetField(ref _date20, value.ValueForSet(1379, this)); }

    /// <summary>
    /// TimeN uses 1379 + N, so Time1 is 1380. Values are nullable TimeSpan, and they pass through
    /// GetValue and ValueForSet like the other columns.
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1 { get => _time1.GetValue(1380, this);
        set => SetField(ref _time1, value.ValueForSet(1380, this)); }

    [Column("time2")]
    public TimeSpan? Time2 { get => _time2.GetValue(1381, this);
        set => SetField(ref _time2, value.ValueForSet(1381, this)); }

    [Column("time3")]
    public TimeSpan? Time3 { get => _time3.GetValue(1382, this);
        set => SetField(ref _time3, value.ValueForSet(1382, this)); }

    [Column("time4")]
    public TimeSpan? Time4 { get => _time4.GetValue(1383, this);
        set => SetField(ref _time4, value.ValueForSet(1383, this)); }

    [Column("time5")]
    public TimeSpan? Time5 { get => _time5.GetValue(1384, this);
        set => SetField(ref _time5, value.ValueForSet(1384, this)); }

    [Column("time6")]
    public TimeSpan? Time6 { get => _time6.GetValue(1385, this);
        set => SetField(ref _time6, value.ValueForSet(1385, this)); }

    [Column("time7")]
    public TimeSpan? Time7 { get => _time7.GetValue(1386, this);
        set => SetField(ref _time7, value.ValueForSet(1386, this)); }

    [Column("time8")]
    public TimeSpan? Time8 { get => _time8.GetValue(1387, this);
        set => SetField(ref _time8, value.ValueForSet(1387, this)); }

    [Column("time9")]
    public TimeSpan? Time9 { get => _time9.GetValue(1388, this);
        set => SetField(ref _time9, value.ValueForSet(1388, this)); }

    [Column("time10")]
    public TimeSpan? Time10 { get => _time10.GetValue(1389, this);
        set => SetField(ref _time10, value.ValueForSet(1389, this)); }

    [Column("time11")]
    public TimeSpan? Time11 { get => _time11.GetValue(1390, this);
        set => SetField(ref _time11, value.ValueForSet(1390, this)); }

    [Column("time12")]
    public TimeSpan? Time12 { get => _time12.GetValue(1391, this);
        set => SetField(ref _time12, value.ValueForSet(1391, this)); }

    [Column("time13")]
    public TimeSpan? Time13 { get => _time13.GetValue(1392, this);
        set => SetField(ref _time13, value.ValueForSet(1392, this)); }

    [Column("time14")]
    public TimeSpan? Time14 { get => _time14.GetValue(1393, this);
        set => SetField(ref _time14, value.ValueForSet(1393, this)); }

    [Column("time15")]
    public TimeSpan? Time15 { get => _time15.GetValue(1394, this);
        set => SetField(ref _time15, value.ValueForSet(1394, this)); }

    [Column("time16")]
    public TimeSpan? Time16 { get => _time16.GetValue(1395, this);
        set => SetField(ref _time16, value.ValueForSet(1395, this)); }

    [Column("time17")]
    public TimeSpan? Time17 { get => _time17.GetValue(1396, this);
        set => SetField(ref _time17, value.ValueForSet(1396, this)); }

    [Column("time18")]
    public TimeSpan? Time18 { get => _time18.GetValue(1397, this);
        set => SetField(ref _time18, value.ValueForSet(1397, this)); }

    [Column("time19")]
    public TimeSpan? Time19 { get => _time19.GetValue(1398, this);
        set => SetField(ref _time19, value.ValueForSet(1398, this)); }

    /// <summary>
    /// Time20 uses 1399, the last number before the category ids.
    /// </summary>
    [Column("time20")]
    public TimeSpan? Time20 { get => _time20.GetValue(1399, this);
        set => SetField(ref _time20, value.ValueForSet(1399, this)); }

    /// <summary>
    /// Category ids use 1399 + N, so cate1_id is 1400 and cate20_id is 1419. The id is the value
    /// written to the column, while Category1 holds the related object.
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id { get => _category1Id.GetValue(1400, this);
        set => SetField(ref _category1Id, value.ValueForSet(1400, this)); }

    /// <summary>
    /// 大分類1
    /// </summary>
    public virtual Category Category1 {
        // The related Category skips GetValue and ValueForSet: it is returned from its field and
        // passed to SetField as given. Being virtual, it can be overridden by a runtime subclass
        // such as an EF Core lazy-loading proxy.
        get => _category1;
        // Setting the object here does not change Category1Id, and setting Category1Id does not
        // change this object.
        set => SetField(ref _category1, value);
    }

    /// <summary>
    /// NotMapped, and recomputed on every read by CategoryUtils.GetComboBoxItems with InfoTypes.E,
    /// the slot name and this entity. Nothing is cached in this class, so a bound control gets
    /// fresh choices only when it reads again, which ChangeItemSourceBinding prompts.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category1, this); }

    /// <summary>
    /// Category2Id uses 1401. The id numbers stay one below the slot number plus 1400, so slot 2
    /// uses 1401.
    /// </summary>
    [Column("cate2_id")]
    public int? Category2Id { get => _category2Id.GetValue(1401, this);
        set => SetField(ref _category2Id, value.ValueForSet(1401, this)); }

    /// <summary>
    /// 大分類2
    /// </summary>
    public virtual Category Category2 {
        get => _category2;
        set => SetField(ref _category2, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category2Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category2, this); }

    [Column("cate3_id")]
    public int? Category3Id { get => _category3Id.GetValue(1402, this);
        set => SetField(ref _category3Id, value.ValueForSet(1402, this)); }

    /// <summary>
    /// 大分類3
    /// </summary>
    public virtual Category Category3 {
        get => _category3;
        set => SetField(ref _category3, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category3Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category3, this); }

    [Column("cate4_id")]
    public int? Category4Id { get => _category4Id.GetValue(1403, this);
        set => SetField(ref _category4Id, value.ValueForSet(1403, this)); }

    /// <summary>
    /// 大分類4
    /// </summary>
    public virtual Category Category4 {
        get => _category4;
        set => SetField(ref _category4, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category4Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category4, this); }

    [Column("cate5_id")]
    public int? Category5Id { get => _category5Id.GetValue(1404, this);
        set => SetField(ref _category5Id, value.ValueForSet(1404, this)); }

    /// <summary>
    /// 大分類5
    /// </summary>
    public virtual Category Category5 {
        get => _category5;
        set => SetField(ref _category5, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category5Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category5, this); }

    [Column("cate6_id")]
    public int? Category6Id { get => _category6Id.GetValue(1405, this);
        set => SetField(ref _category6Id, value.ValueForSet(1405, this)); }

    /// <summary>
    /// 大分類6
    /// </summary>
    public virtual Category Category6 {
        get => _category6;
        set => SetField(ref _category6, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category6Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category6, this); }

    [Column("cate7_id")]
    public int? Category7Id { get => _category7Id.GetValue(1406, this);
        set => SetField(ref _category7Id, value.ValueForSet(1406, this)); }

    /// <summary>
    /// 大分類7
    /// </summary>
    public virtual Category Category7 {
        get => _category7;
        set => SetField(ref _category7, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category7Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category7, this); }

    [Column("cate8_id")]
    public int? Category8Id { get => _category8Id.GetValue(1407, this);
        set => SetField(ref _category8Id, value.ValueForSet(1407, this)); }

    /// <summary>
    /// 大分類8
    /// </summary>
    public virtual Category Category8 {
        get => _category8;
        set => SetField(ref _category8, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category8Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category8, this); }

    [Column("cate9_id")]
    public int? Category9Id { get => _category9Id.GetValue(1408, this);
        set => SetField(ref _category9Id, value.ValueForSet(1408, this)); }

    /// <summary>
    /// 大分類9
    /// </summary>
    public virtual Category Category9 {
        get => _category9;
        set => SetField(ref _category9, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category9Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category9, this); }

    [Column("cate10_id")]
    public int? Category10Id { get => _category10Id.GetValue(1409, this);
        set => SetField(ref _category10Id, value.ValueForSet(1409, this)); }

    /// <summary>
    /// 大分類10
    /// </summary>
    public virtual Category Category10 {
        get => _category10;
        set => SetField(ref _category10, value);
    }

    /// <summary>
    /// Category10Items passes CategoryNames.Category10. Across all twenty slots, the slot name is
    /// the only argument that changes in the Items and Order lookups, so a wrong name here would
    /// show another slot's choices.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category10Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category10, this); }

    [Column("cate11_id")]
    public int? Category11Id { get => _category11Id.GetValue(1410, this);
        set => SetField(ref _category11Id, value.ValueForSet(1410, this)); }

    /// <summary>
    /// 大分類11
    /// </summary>
    public virtual Category Category11 {
        get => _category11;
        set => SetField(ref _category11, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category11Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category11, this); }

    [Column("cate12_id")]
    public int? Category12Id { get => _category12Id.GetValue(1411, this);
        set => SetField(ref _category12Id, value.ValueForSet(1411, this)); }

    /// <summary>
    /// 大分類12
    /// </summary>
    public virtual Category Category12 {
        get => _category12;
        set => SetField(ref _category12, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category12Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category12, this); }

    [Column("cate13_id")]
    public int? Category13Id { get => _category13Id.GetValue(1412, this);
        set => SetField(ref _category13Id, value.ValueForSet(1412, this)); }

    /// <summary>
    /// 大分類13
    /// </summary>
    public virtual Category Category13 {
        get => _category13;
        set => SetField(ref _category13, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category13Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category13, this); }

    [Column("cate14_id")]
    public int? Category14Id { get => _category14Id.GetValue(1413, this);
        set => SetField(ref _category14Id, value.ValueForSet(1413, this)); }

    /// <summary>
    /// 大分類14
    /// </summary>
    public virtual Category Category14 {
        get => _category14;
        set => SetField(ref _category14, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category14Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category14, this); }

    [Column("cate15_id")]
    public int? Category15Id { get => _category15Id.GetValue(1414, this);
        set => SetField(ref _category15Id, value.ValueForSet(1414, this)); }

    /// <summary>
    /// 大分類15
    /// </summary>
    public virtual Category Category15 {
        get => _category15;
        set => SetField(ref _category15, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category15Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category15, this); }

    [Column("cate16_id")]
    public int? Category16Id { get => _category16Id.GetValue(1415, this);
        set => SetField(ref _category16Id, value.ValueForSet(1415, this)); }

    /// <summary>
    /// 大分類16
    /// </summary>
    public virtual Category Category16 {
        get => _category16;
        set => SetField(ref _category16, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category16Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category16, this); }

    [Column("cate17_id")]
    public int? Category17Id { get => _category17Id.GetValue(1416, this);
        set => SetField(ref _category17Id, value.ValueForSet(1416, this)); }

    /// <summary>
    /// 大分類17
    /// </summary>
    public virtual Category Category17 {
        get => _category17;
        set => SetField(ref _category17, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category17Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category17, this); }

    [Column("cate18_id")]
    public int? Category18Id { get => _category18Id.GetValue(1417, this);
        set => SetField(ref _category18Id, value.ValueForSet(1417, this)); }

    /// <summary>
    /// 大分類18
    /// </summary>
    public virtual Category Category18 {
        get => _category18;
        set => SetField(ref _category18, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category18Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category18, this); }

    [Column("cate19_id")]
    public int? Category19Id { get => _category19Id.GetValue(1418, this);
        set => SetField(ref _category19Id, value.ValueForSet(1418, this)); }

    /// <summary>
    /// 大分類19
    /// </summary>
    public virtual Category Category19 {
        get => _category19;
        set => SetField(ref _category19, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category19Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category19, this); }

    /// <summary>
    /// Category20Id uses 1419, the last id in the category range.
    /// </summary>
    [Column("cate20_id")]
    public int? Category20Id { get => _category20Id.GetValue(1419, this);
        set => SetField(ref _category20Id, value.ValueForSet(1419, this)); }

    /// <summary>
    /// 大分類20
    /// </summary>
    public virtual Category Category20 {
        // Same unfiltered getter and setter as every other slot's related object.
        get => _category20;
        set => SetField(ref _category20, value);
    }

    /// <summary>
    /// Re-announced by ChangeItemSourceBinding only when it gets the string "20".
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.E, CategoryNames.Category20, this); }

    /// <summary>
    /// Period1 uses 1420, the last number in this class. It can be set directly, but every change
    /// to Date1 that SetField accepts overwrites it, so a value set directly lasts only until the
    /// next such change.
    /// </summary>
    [Column("period1")]
    public int? Period1 { get => _period1.GetValue(1420, this);
        set => SetField(ref _period1, value.ValueForSet(1420, this)); }


    /// <summary>
    /// Plain auto-property that ChangeItemSourceBinding assigns before raising its notification.
    /// Replacing it by itself raises no notification, so it does not prompt any list to be read
    /// again.
    /// </summary>
    public PrisarixEntities Context { get; set; }
    #endregion

    #region メソッド
    /// <summary>
    /// Takes the slot number as text, "1" to "20". It stores the given context, then raises a
    /// change for that slot's Items property so bound controls fetch the list again. Any other
    /// string, including null, "0", "01" or "21", matches no case and only updates Context.
    /// </summary>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // Every exception thrown by the assignment or inside OnPropertyChanged is caught and
        // dropped. The caller gets no sign of whether the list was re-announced.
        try
        {
            // Context is set before the notification, so anything that reads this entity's Context
            // while the notification is handled already sees the new value.
            Context = context;
            // The switch compares strings, not parsed numbers: "7" re-announces Category7Items,
            // while " 7" or "7.0" re-announce nothing.
            switch (tgtCategory)
            {
                // Each case raises exactly one property name. nameof keeps that string in step
                // with the property if it is renamed.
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
                // "20" is the last case. There is no default branch, so an unknown slot falls
                // through without effect.
                case "20": OnPropertyChanged(nameof(Category20Items)); break;
            }
        } catch (Exception) { }
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// NotMapped, and computed on every read from the Category1Id getter, so it uses GetValue's
    /// result, together with the slot name and this entity. No code in this class raises a change
    /// notification for it.
    /// </summary>
    [NotMapped]
    public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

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
    /// Category10Order follows the same lookup with CategoryNames.Category10 and the Category10Id
    /// getter.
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
    /// Last order value, built from Category20Id and CategoryNames.Category20 in the same way as
    /// the others.
    /// </summary>
    [NotMapped]
    public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

    /// <summary>
    /// Getter-only and set to InfoTypes.E at construction, so it cannot change afterwards. It
    /// matches the InfoTypes.E written into every Items lookup, though those calls pass the
    /// constant, not this property.
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.E;
    #endregion
}
