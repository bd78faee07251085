/*
 * Holds one record of type A as a wide, fixed-shape row. It has 100 text, 20 decimal, 20 integer,
 * 20 boolean, 20 date, 20 time and 20 category-id columns, plus one period column, each tied to a
 * database column through attributes. Every mapped scalar except Id is read and written through
 * TermUtils, addressed by a zero-based slot number: 0 for Text1, 220 for Period1, in declaration
 * order. Setters store through SetField, and some use its result to announce derived values. The
 * TextShort, Items and Order helpers are unmapped and recomputed on each read.
 * ChangeItemSourceBinding swaps in a context and names one category list for re-reading.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity;

/// <summary>
/// SetField, OnPropertyChanged, Base and CreatedAt are used below without being declared here, so
/// they come through the inherited InfoBase or the implemented interfaces. Any change to their
/// behaviour changes every property in this class at once.
/// </summary>
public class InfoA : InfoBase, InfoInterface, ISystemProperty
{
	/// <summary>
	/// Backing store for the unmapped Check flag. It starts false, lives only in memory for this
	/// instance, and unlike Check1 to Check20 it never passes through TermUtils.
	/// </summary>
	private bool _check = false;

	/// <summary>
	/// Raw stored text for Text1 to Text100. Public reads pass these through TermUtils.GetValue, so
	/// code that reads a field directly sees the stored value rather than what the property
	/// returns. The same split holds for every numbered backing field below.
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
	/// <summary>
	/// Last text backing field; its property uses slot 99. Slot 100 is where the numeric block
	/// begins.
	/// </summary>
	private string? _text100;

	/// <summary>
	/// Backing stores for Num1 to Num20, which occupy slots 100 to 119. They are nullable, so an
	/// unset number stays distinct from zero.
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
	/// <summary>
	/// Last decimal field, slot 119 (120 - 1).
	/// </summary>
	private decimal? _num20;

	/// <summary>
	/// Backing stores for Int1 to Int20, slots 120 to 139. They are nullable like the decimals, so
	/// null and 0 are different states.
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
	/// <summary>
	/// Last integer field, slot 139.
	/// </summary>
	private int? _int20;

	/// <summary>
	/// Backing stores for Check1 to Check20, slots 140 to 159. These are plain bool, not nullable,
	/// so a fresh record holds false in each and has no separate unset state.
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
	/// <summary>
	/// Last boolean field, slot 159.
	/// </summary>
	private bool _check20;

	/// <summary>
	/// Backing stores for Date1 to Date20, slots 160 to 179. Only _date1 has side effects: its
	/// setter derives Period1 and may update Base.Date.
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
	/// <summary>
	/// Last date field, slot 179.
	/// </summary>
	private DateTime? _date20;

	/// <summary>
	/// Backing stores for Time1 to Time20, slots 180 to 199, held as nullable TimeSpan values.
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
	/// <summary>
	/// Last time field, slot 199 (200 - 1).
	/// </summary>
	private TimeSpan? _time20;

	/// <summary>
	/// Each category has a numeric id field and an object field. The ids take slots 200 to 219 and
	/// go through TermUtils. The Category objects are stored and returned as-is, with no slot.
	/// </summary>
	private int? _category1Id;
	/// <summary>
	/// Object behind the Category1 navigation property. Its setter does not write _category1Id, so
	/// the id and the object are set separately.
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
	private int? _category20Id;
	private Category? _category20;

	/// <summary>
	/// Backing store for Period1, slot 220, the last slot. It is written both through its own
	/// setter and as a side effect of a change to Date1.
	/// </summary>
	private int? _period1;

	/// <summary>
	/// Unmapped flag that goes straight to SetField with no TermUtils slot. It is never saved, and
	/// its value is lost when the record is reloaded.
	/// </summary>
	[NotMapped]
	public bool Check { get => _check; set => SetField(ref _check, value); }

	/// <summary>
	/// The only mapped scalar that is a plain auto-property. It is read and written directly, with
	/// no slot and no SetField, so assigning it raises nothing from this class.
	/// </summary>
	[Column("id")]
	public int Id { get; set; }

	/// <summary>
	/// Read-only and excluded from mapping, so the Type value is neither loaded from nor written to
	/// any column.
	/// </summary>
	[NotMapped]
	public InfoTypes Type { get; }

	/// <summary>
	/// Column text1. Each text property passes its own number minus one, so Text1 is slot 0 and
	/// Text100 is slot 99.
	/// </summary>
	[Column("text1")]
	public string? Text1
	{
		// Returns TermUtils.GetValue for the raw field, slot 0 and this record. The caller gets
		// that helper's result, which may differ from _text1 itself.
		get => TermUtils.GetValue(_text1, 1 - 1, this);
		set
		{
			// The incoming value first goes through TermUtils.ValueForSet for slot 0, and only
			// that result is handed to SetField. When SetField returns true, the TextShort1 name
			// is also passed to OnPropertyChanged, because TextShort1 is computed from Text1 and a
			// bound view would otherwise keep the old short text. An assignment for which SetField
			// returns false raises nothing extra.
			if (SetField(ref _text1, TermUtils.ValueForSet(value, 1 - 1, this))) OnPropertyChanged(nameof(TextShort1));
		}
	}

	[Column("text2")]
	public string? Text2
	{
		// Slot 1 (2 - 1). Reading Text2 and Text1 therefore asks TermUtils about different slots
		// of the same record.
		get => TermUtils.GetValue(_text2, 2 - 1, this);
		set
		{
			// Same pattern as Text1: the value is converted for slot 1, stored, and TextShort2 is
			// announced only when SetField returns true.
			if (SetField(ref _text2, TermUtils.ValueForSet(value, 2 - 1, this))) OnPropertyChanged(nameof(TextShort2));
		}
	}

	[Column("text3")]
	public string? Text3
	{
		// Slot 2. The number subtracted stays in step with the property name, so renumbering a
		// property must also change both of its slot arguments.
		get => TermUtils.GetValue(_text3, 3 - 1, this);
		set
		{
			if (SetField(ref _text3, TermUtils.ValueForSet(value, 3 - 1, this))) OnPropertyChanged(nameof(TextShort3));
		}
	}

	[Column("text4")]
	public string? Text4
	{
		get => TermUtils.GetValue(_text4, 4 - 1, this);
		set
		{
			if (SetField(ref _text4, TermUtils.ValueForSet(value, 4 - 1, this))) OnPropertyChanged(nameof(TextShort4));
		}
	}

	[Column("text5")]
	public string? Text5
	{
		get => TermUtils.GetValue(_text5, 5 - 1, this);
		set
		{
			if (SetField(ref _text5, TermUtils.ValueForSet(value, 5 - 1, this))) OnPropertyChanged(nameof(TextShort5));
		}
	}

	[Column("text6")]
	public string? Text6
	{
		get => TermUtils.GetValue(_text6, 6 - 1, this);
		set
		{
			if (SetField(ref _text6, TermUtils.ValueForSet(value, 6 - 1, this))) OnPropertyChanged(nameof(TextShort6));
		}
	}

	[Column("text7")]
	public string? Text7
	{
		get => TermUtils.GetValue(_text7, 7 - 1, this);
		set
		{
			if (SetField(ref _text7, TermUtils.ValueForSet(value, 7 - 1, this))) OnPropertyChanged(nameof(TextShort7));
		}
	}

	[Column("text8")]
	public string? Text8
	{
		get => TermUtils.GetValue(_text8, 8 - 1, this);
		set
		{
			if (SetField(ref _text8, TermUtils.ValueForSet(value, 8 - 1, this))) OnPropertyChanged(nameof(TextShort8));
		}
	}

	[Column("text9")]
	public string? Text9
	{
		get => TermUtils.GetValue(_text9, 9 - 1, this);
		set
		{
			if (SetField(ref _text9, TermUtils.ValueForSet(value, 9 - 1, this))) OnPropertyChanged(nameof(TextShort9));
		}
	}

	[Column("text10")]
	public string? Text10
	{
		// Slot 9 (10 - 1). Getter and setter must use the same slot, or a value written under one
		// slot would be read back under another.
		get => TermUtils.GetValue(_text10, 10 - 1, this);
		set
		{
			// TextShort10 is announced here, not TextShort1; the name passed must match this
			// property's number.
			if (SetField(ref _text10, TermUtils.ValueForSet(value, 10 - 1, this))) OnPropertyChanged(nameof(TextShort10));
		}
	}

	[Column("text11")]
	public string? Text11
	{
		get => TermUtils.GetValue(_text11, 11 - 1, this);
		set
		{
			if (SetField(ref _text11, TermUtils.ValueForSet(value, 11 - 1, this))) OnPropertyChanged(nameof(TextShort11));
		}
	}

	[Column("text12")]
	public string? Text12
	{
		get => TermUtils.GetValue(_text12, 12 - 1, this);
		set
		{
			if (SetField(ref _text12, TermUtils.ValueForSet(value, 12 - 1, this))) OnPropertyChanged(nameof(TextShort12));
		}
	}

	[Column("text13")]
	public string? Text13
	{
		get => TermUtils.GetValue(_text13, 13 - 1, this);
		set
		{
			if (SetField(ref _text13, TermUtils.ValueForSet(value, 13 - 1, this))) OnPropertyChanged(nameof(TextShort13));
		}
	}

	[Column("text14")]
	public string? Text14
	{
		get => TermUtils.GetValue(_text14, 14 - 1, this);
		set
		{
			if (SetField(ref _text14, TermUtils.ValueForSet(value, 14 - 1, this))) OnPropertyChanged(nameof(TextShort14));
		}
	}

	[Column("text15")]
	public string? Text15
	{
		get => TermUtils.GetValue(_text15, 15 - 1, this);
		set
		{
			if (SetField(ref _text15, TermUtils.ValueForSet(value, 15 - 1, this))) OnPropertyChanged(nameof(TextShort15));
		}
	}

	[Column("text16")]
	public string? Text16
	{
		get => TermUtils.GetValue(_text16, 16 - 1, this);
		set
		{
			if (SetField(ref _text16, TermUtils.ValueForSet(value, 16 - 1, this))) OnPropertyChanged(nameof(TextShort16));
		}
	}

	[Column("text17")]
	public string? Text17
	{
		get => TermUtils.GetValue(_text17, 17 - 1, this);
		set
		{
			if (SetField(ref _text17, TermUtils.ValueForSet(value, 17 - 1, this))) OnPropertyChanged(nameof(TextShort17));
		}
	}

	[Column("text18")]
	public string? Text18
	{
		get => TermUtils.GetValue(_text18, 18 - 1, this);
		set
		{
			if (SetField(ref _text18, TermUtils.ValueForSet(value, 18 - 1, this))) OnPropertyChanged(nameof(TextShort18));
		}
	}

	[Column("text19")]
	public string? Text19
	{
		// Slot 18 (19 - 1) for Text19.
		get => TermUtils.GetValue(_text19, 19 - 1, this);
		set
		{
			if (SetField(ref _text19, TermUtils.ValueForSet(value, 19 - 1, this))) OnPropertyChanged(nameof(TextShort19));
		}
	}

	[Column("text20")]
	public string? Text20
	{
		get => TermUtils.GetValue(_text20, 20 - 1, this);
		set
		{
			if (SetField(ref _text20, TermUtils.ValueForSet(value, 20 - 1, this))) OnPropertyChanged(nameof(TextShort20));
		}
	}

	[Column("text21")]
	public string? Text21
	{
		get => TermUtils.GetValue(_text21, 21 - 1, this);
		set
		{
			if (SetField(ref _text21, TermUtils.ValueForSet(value, 21 - 1, this))) OnPropertyChanged(nameof(TextShort21));
		}
	}

	[Column("text22")]
	public string? Text22
	{
		get => TermUtils.GetValue(_text22, 22 - 1, this);
		set
		{
			if (SetField(ref _text22, TermUtils.ValueForSet(value, 22 - 1, this))) OnPropertyChanged(nameof(TextShort22));
		}
	}

	[Column("text23")]
	public string? Text23
	{
		get => TermUtils.GetValue(_text23, 23 - 1, this);
		set
		{
			if (SetField(ref _text23, TermUtils.ValueForSet(value, 23 - 1, this))) OnPropertyChanged(nameof(TextShort23));
		}
	}

	[Column("text24")]
	public string? Text24
	{
		get => TermUtils.GetValue(_text24, 24 - 1, this);
		set
		{
			if (SetField(ref _text24, TermUtils.ValueForSet(value, 24 - 1, this))) OnPropertyChanged(nameof(TextShort24));
		}
	}

	[Column("text25")]
	public string? Text25
	{
		get => TermUtils.GetValue(_text25, 25 - 1, this);
		set
		{
			if (SetField(ref _text25, TermUtils.ValueForSet(value, 25 - 1, this))) OnPropertyChanged(nameof(TextShort25));
		}
	}

	[Column("text26")]
	public string? Text26
	{
		get => TermUtils.GetValue(_text26, 26 - 1, this);
		set
		{
			if (SetField(ref _text26, TermUtils.ValueForSet(value, 26 - 1, this))) OnPropertyChanged(nameof(TextShort26));
		}
	}

	[Column("text27")]
	public string? Text27
	{
		get => TermUtils.GetValue(_text27, 27 - 1, this);
		set
		{
			if (SetField(ref _text27, TermUtils.ValueForSet(value, 27 - 1, this))) OnPropertyChanged(nameof(TextShort27));
		}
	}

	[Column("text28")]
	public string? Text28
	{
		get => TermUtils.GetValue(_text28, 28 - 1, this);
		set
		{
			if (SetField(ref _text28, TermUtils.ValueForSet(value, 28 - 1, this))) OnPropertyChanged(nameof(TextShort28));
		}
	}

	[Column("text29")]
	public string? Text29
	{
		get => TermUtils.GetValue(_text29, 29 - 1, this);
		set
		{
			if (SetField(ref _text29, TermUtils.ValueForSet(value, 29 - 1, this))) OnPropertyChanged(nameof(TextShort29));
		}
	}

	[Column("text30")]
	public string? Text30
	{
		// Slot 29 (30 - 1) for Text30.
		get => TermUtils.GetValue(_text30, 30 - 1, this);
		set
		{
			if (SetField(ref _text30, TermUtils.ValueForSet(value, 30 - 1, this))) OnPropertyChanged(nameof(TextShort30));
		}
	}

	[Column("text31")]
	public string? Text31
	{
		get => TermUtils.GetValue(_text31, 31 - 1, this);
		set
		{
			if (SetField(ref _text31, TermUtils.ValueForSet(value, 31 - 1, this))) OnPropertyChanged(nameof(TextShort31));
		}
	}

	[Column("text32")]
	public string? Text32
	{
		get => TermUtils.GetValue(_text32, 32 - 1, this);
		set
		{
			if (SetField(ref _text32, TermUtils.ValueForSet(value, 32 - 1, this))) OnPropertyChanged(nameof(TextShort32));
		}
	}

	[Column("text33")]
	public string? Text33
	{
		get => TermUtils.GetValue(_text33, 33 - 1, this);
		set
		{
			if (SetField(ref _text33, TermUtils.ValueForSet(value, 33 - 1, this))) OnPropertyChanged(nameof(TextShort33));
		}
	}

	[Column("text34")]
	public string? Text34
	{
		get => TermUtils.GetValue(_text34, 34 - 1, this);
		set
		{
			if (SetField(ref _text34, TermUtils.ValueForSet(value, 34 - 1, this))) OnPropertyChanged(nameof(TextShort34));
		}
	}

	[Column("text35")]
	public string? Text35
	{
		get => TermUtils.GetValue(_text35, 35 - 1, this);
		set
		{
			if (SetField(ref _text35, TermUtils.ValueForSet(value, 35 - 1, this))) OnPropertyChanged(nameof(TextShort35));
		}
	}

	[Column("text36")]
	public string? Text36
	{
		get => TermUtils.GetValue(_text36, 36 - 1, this);
		set
		{
			if (SetField(ref _text36, TermUtils.ValueForSet(value, 36 - 1, this))) OnPropertyChanged(nameof(TextShort36));
		}
	}

	[Column("text37")]
	public string? Text37
	{
		get => TermUtils.GetValue(_text37, 37 - 1, this);
		set
		{
			if (SetField(ref _text37, TermUtils.ValueForSet(value, 37 - 1, this))) OnPropertyChanged(nameof(TextShort37));
		}
	}

	[Column("text38")]
	public string? Text38
	{
		get => TermUtils.GetValue(_text38, 38 - 1, this);
		set
		{
			if (SetField(ref _text38, TermUtils.ValueForSet(value, 38 - 1, this))) OnPropertyChanged(nameof(TextShort38));
		}
	}

	[Column("text39")]
	public string? Text39
	{
		get => TermUtils.GetValue(_text39, 39 - 1, this);
		set
		{
			if (SetField(ref _text39, TermUtils.ValueForSet(value, 39 - 1, this))) OnPropertyChanged(nameof(TextShort39));
		}
	}

	[Column("text40")]
	public string? Text40
	{
		get => TermUtils.GetValue(_text40, 40 - 1, this);
		set
		{
			if (SetField(ref _text40, TermUtils.ValueForSet(value, 40 - 1, this))) OnPropertyChanged(nameof(TextShort40));
		}
	}

	[Column("text41")]
	public string? Text41
	{
		get => TermUtils.GetValue(_text41, 41 - 1, this);
		set
		{
			if (SetField(ref _text41, TermUtils.ValueForSet(value, 41 - 1, this))) OnPropertyChanged(nameof(TextShort41));
		}
	}

	[Column("text42")]
	public string? Text42
	{
		get => TermUtils.GetValue(_text42, 42 - 1, this);
		set
		{
			if (SetField(ref _text42, TermUtils.ValueForSet(value, 42 - 1, this))) OnPropertyChanged(nameof(TextShort42));
		}
	}

	[Column("text43")]
	public string? Text43
	{
		get => TermUtils.GetValue(_text43, 43 - 1, this);
		set
		{
			if (SetField(ref _text43, TermUtils.ValueForSet(value, 43 - 1, this))) OnPropertyChanged(nameof(TextShort43));
		}
	}

	[Column("text44")]
	public string? Text44
	{
		get => TermUtils.GetValue(_text44, 44 - 1, this);
		set
		{
			if (SetField(ref _text44, TermUtils.ValueForSet(value, 44 - 1, this))) OnPropertyChanged(nameof(TextShort44));
		}
	}

	[Column("text45")]
	public string? Text45
	{
		get => TermUtils.GetValue(_text45, 45 - 1, this);
		set
		{
			if (SetField(ref _text45, TermUtils.ValueForSet(value, 45 - 1, this))) OnPropertyChanged(nameof(TextShort45));
		}
	}

	[Column("text46")]
	public string? Text46
	{
		get => TermUtils.GetValue(_text46, 46 - 1, this);
		set
		{
			if (SetField(ref _text46, TermUtils.ValueForSet(value, 46 - 1, this))) OnPropertyChanged(nameof(TextShort46));
		}
	}

	[Column("text47")]
	public string? Text47
	{
		get => TermUtils.GetValue(_text47, 47 - 1, this);
		set
		{
			if (SetField(ref _text47, TermUtils.ValueForSet(value, 47 - 1, this))) OnPropertyChanged(nameof(TextShort47));
		}
	}

	[Column("text48")]
	public string? Text48
	{
		get => TermUtils.GetValue(_text48, 48 - 1, this);
		set
		{
			if (SetField(ref _text48, TermUtils.ValueForSet(value, 48 - 1, this))) OnPropertyChanged(nameof(TextShort48));
		}
	}

	[Column("text49")]
	public string? Text49
	{
		get => TermUtils.GetValue(_text49, 49 - 1, this);
		set
		{
			if (SetField(ref _text49, TermUtils.ValueForSet(value, 49 - 1, this))) OnPropertyChanged(nameof(TextShort49));
		}
	}

	[Column("text50")]
	public string? Text50
	{
		// Slot 49 (50 - 1) for Text50, the midpoint of the text block.
		get => TermUtils.GetValue(_text50, 50 - 1, this);
		set
		{
			// A change to Text50 notifies TextShort50 only. The other 99 short texts are
			// unaffected, because each depends on exactly one text property.
			if (SetField(ref _text50, TermUtils.ValueForSet(value, 50 - 1, this))) OnPropertyChanged(nameof(TextShort50));
		}
	}

	[Column("text51")]
	public string? Text51
	{
		get => TermUtils.GetValue(_text51, 51 - 1, this);
		set
		{
			if (SetField(ref _text51, TermUtils.ValueForSet(value, 51 - 1, this))) OnPropertyChanged(nameof(TextShort51));
		}
	}

	[Column("text52")]
	public string? Text52
	{
		get => TermUtils.GetValue(_text52, 52 - 1, this);
		set
		{
			if (SetField(ref _text52, TermUtils.ValueForSet(value, 52 - 1, this))) OnPropertyChanged(nameof(TextShort52));
		}
	}

	[Column("text53")]
	public string? Text53
	{
		get => TermUtils.GetValue(_text53, 53 - 1, this);
		set
		{
			if (SetField(ref _text53, TermUtils.ValueForSet(value, 53 - 1, this))) OnPropertyChanged(nameof(TextShort53));
		}
	}

	[Column("text54")]
	public string? Text54
	{
		get => TermUtils.GetValue(_text54, 54 - 1, this);
		set
		{
			if (SetField(ref _text54, TermUtils.ValueForSet(value, 54 - 1, this))) OnPropertyChanged(nameof(TextShort54));
		}
	}

	[Column("text55")]
	public string? Text55
	{
		get => TermUtils.GetValue(_text55, 55 - 1, this);
		set
		{
			if (SetField(ref _text55, TermUtils.ValueForSet(value, 55 - 1, this))) OnPropertyChanged(nameof(TextShort55));
		}
	}

	[Column("text56")]
	public string? Text56
	{
		get => TermUtils.GetValue(_text56, 56 - 1, this);
		set
		{
			if (SetField(ref _text56, TermUtils.ValueForSet(value, 56 - 1, this))) OnPropertyChanged(nameof(TextShort56));
		}
	}

	[Column("text57")]
	public string? Text57
	{
		get => TermUtils.GetValue(_text57, 57 - 1, this);
		set
		{
			if (SetField(ref _text57, TermUtils.ValueForSet(value, 57 - 1, this))) OnPropertyChanged(nameof(TextShort57));
		}
	}

	[Column("text58")]
	public string? Text58
	{
		get => TermUtils.GetValue(_text58, 58 - 1, this);
		set
		{
			if (SetField(ref _text58, TermUtils.ValueForSet(value, 58 - 1, this))) OnPropertyChanged(nameof(TextShort58));
		}
	}

	[Column("text59")]
	public string? Text59
	{
		get => TermUtils.GetValue(_text59, 59 - 1, this);
		set
		{
			if (SetField(ref _text59, TermUtils.ValueForSet(value, 59 - 1, this))) OnPropertyChanged(nameof(TextShort59));
		}
	}

	[Column("text60")]
	public string? Text60
	{
		get => TermUtils.GetValue(_text60, 60 - 1, this);
		set
		{
			if (SetField(ref _text60, TermUtils.ValueForSet(value, 60 - 1, this))) OnPropertyChanged(nameof(TextShort60));
		}
	}

	[Column("text61")]
	public string? Text61
	{
		get => TermUtils.GetValue(_text61, 61 - 1, this);
		set
		{
			if (SetField(ref _text61, TermUtils.ValueForSet(value, 61 - 1, this))) OnPropertyChanged(nameof(TextShort61));
		}
	}

	[Column("text62")]
	public string? Text62
	{
		get => TermUtils.GetValue(_text62, 62 - 1, this);
		set
		{
			if (SetField(ref _text62, TermUtils.ValueForSet(value, 62 - 1, this))) OnPropertyChanged(nameof(TextShort62));
		}
	}

	[Column("text63")]
	public string? Text63
	{
		get => TermUtils.GetValue(_text63, 63 - 1, this);
		set
		{
			if (SetField(ref _text63, TermUtils.ValueForSet(value, 63 - 1, this))) OnPropertyChanged(nameof(TextShort63));
		}
	}

	[Column("text64")]
	public string? Text64
	{
		get => TermUtils.GetValue(_text64, 64 - 1, this);
		set
		{
			if (SetField(ref _text64, TermUtils.ValueForSet(value, 64 - 1, this))) OnPropertyChanged(nameof(TextShort64));
		}
	}

	[Column("text65")]
	public string? Text65
	{
		get => TermUtils.GetValue(_text65, 65 - 1, this);
		set
		{
			if (SetField(ref _text65, TermUtils.ValueForSet(value, 65 - 1, this))) OnPropertyChanged(nameof(TextShort65));
		}
	}

	[Column("text66")]
	public string? Text66
	{
		get => TermUtils.GetValue(_text66, 66 - 1, this);
		set
		{
			if (SetField(ref _text66, TermUtils.ValueForSet(value, 66 - 1, this))) OnPropertyChanged(nameof(TextShort66));
		}
	}

	[Column("text67")]
	public string? Text67
	{
		get => TermUtils.GetValue(_text67, 67 - 1, this);
		set
		{
			if (SetField(ref _text67, TermUtils.ValueForSet(value, 67 - 1, this))) OnPropertyChanged(nameof(TextShort67));
		}
	}

	[Column("text68")]
	public string? Text68
	{
		get => TermUtils.GetValue(_text68, 68 - 1, this);
		set
		{
			if (SetField(ref _text68, TermUtils.ValueForSet(value, 68 - 1, this))) OnPropertyChanged(nameof(TextShort68));
		}
	}

	[Column("text69")]
	public string? Text69
	{
		get => TermUtils.GetValue(_text69, 69 - 1, this);
		set
		{
			if (SetField(ref _text69, TermUtils.ValueForSet(value, 69 - 1, this))) OnPropertyChanged(nameof(TextShort69));
		}
	}

	[Column("text70")]
	public string? Text70
	{
		// Slot 69 (70 - 1) for Text70.
		get => TermUtils.GetValue(_text70, 70 - 1, this);
		set
		{
			if (SetField(ref _text70, TermUtils.ValueForSet(value, 70 - 1, this))) OnPropertyChanged(nameof(TextShort70));
		}
	}

	[Column("text71")]
	public string? Text71
	{
		get => TermUtils.GetValue(_text71, 71 - 1, this);
		set
		{
			if (SetField(ref _text71, TermUtils.ValueForSet(value, 71 - 1, this))) OnPropertyChanged(nameof(TextShort71));
		}
	}

	[Column("text72")]
	public string? Text72
	{
		get => TermUtils.GetValue(_text72, 72 - 1, this);
		set
		{
			if (SetField(ref _text72, TermUtils.ValueForSet(value, 72 - 1, this))) OnPropertyChanged(nameof(TextShort72));
		}
	}

	[Column("text73")]
	public string? Text73
	{
		get => TermUtils.GetValue(_text73, 73 - 1, this);
		set
		{
			if (SetField(ref _text73, TermUtils.ValueForSet(value, 73 - 1, this))) OnPropertyChanged(nameof(TextShort73));
		}
	}

	[Column("text74")]
	public string? Text74
	{
		get => TermUtils.GetValue(_text74, 74 - 1, this);
		set
		{
			if (SetField(ref _text74, TermUtils.ValueForSet(value, 74 - 1, this))) OnPropertyChanged(nameof(TextShort74));
		}
	}

	[Column("text75")]
	public string? Text75
	{
		get => TermUtils.GetValue(_text75, 75 - 1, this);
		set
		{
			if (SetField(ref _text75, TermUtils.ValueForSet(value, 75 - 1, this))) OnPropertyChanged(nameof(TextShort75));
		}
	}

	[Column("text76")]
	public string? Text76
	{
		get => TermUtils.GetValue(_text76, 76 - 1, this);
		set
		{
			if (SetField(ref _text76, TermUtils.ValueForSet(value, 76 - 1, this))) OnPropertyChanged(nameof(TextShort76));
		}
	}

	[Column("text77")]
	public string? Text77
	{
		get => TermUtils.GetValue(_text77, 77 - 1, this);
		set
		{
			if (SetField(ref _text77, TermUtils.ValueForSet(value, 77 - 1, this))) OnPropertyChanged(nameof(TextShort77));
		}
	}

	[Column("text78")]
	public string? Text78
	{
		get => TermUtils.GetValue(_text78, 78 - 1, this);
		set
		{
			if (SetField(ref _text78, TermUtils.ValueForSet(value, 78 - 1, this))) OnPropertyChanged(nameof(TextShort78));
		}
	}

	[Column("text79")]
	public string? Text79
	{
		get => TermUtils.GetValue(_text79, 79 - 1, this);
		set
		{
			if (SetField(ref _text79, TermUtils.ValueForSet(value, 79 - 1, this))) OnPropertyChanged(nameof(TextShort79));
		}
	}

	[Column("text80")]
	public string? Text80
	{
		get => TermUtils.GetValue(_text80, 80 - 1, this);
		set
		{
			if (SetField(ref _text80, TermUtils.ValueForSet(value, 80 - 1, this))) OnPropertyChanged(nameof(TextShort80));
		}
	}

	[Column("text81")]
	public string? Text81
	{
		get => TermUtils.GetValue(_text81, 81 - 1, this);
		set
		{
			if (SetField(ref _text81, TermUtils.ValueForSet(value, 81 - 1, this))) OnPropertyChanged(nameof(TextShort81));
		}
	}

	[Column("text82")]
	public string? Text82
	{
		get => TermUtils.GetValue(_text82, 82 - 1, this);
		set
		{
			if (SetField(ref _text82, TermUtils.ValueForSet(value, 82 - 1, this))) OnPropertyChanged(nameof(TextShort82));
		}
	}

	[Column("text83")]
	public string? Text83
	{
		get => TermUtils.GetValue(_text83, 83 - 1, this);
		set
		{
			if (SetField(ref _text83, TermUtils.ValueForSet(value, 83 - 1, this))) OnPropertyChanged(nameof(TextShort83));
		}
	}

	[Column("text84")]
	public string? Text84
	{
		get => TermUtils.GetValue(_text84, 84 - 1, this);
		set
		{
			if (SetField(ref _text84, TermUtils.ValueForSet(value, 84 - 1, this))) OnPropertyChanged(nameof(TextShort84));
		}
	}

	[Column("text85")]
	public string? Text85
	{
		get => TermUtils.GetValue(_text85, 85 - 1, this);
		set
		{
			if (SetField(ref _text85, TermUtils.ValueForSet(value, 85 - 1, this))) OnPropertyChanged(nameof(TextShort85));
		}
	}

	[Column("text86")]
	public string? Text86
	{
		get => TermUtils.GetValue(_text86, 86 - 1, this);
		set
		{
			if (SetField(ref _text86, TermUtils.ValueForSet(value, 86 - 1, this))) OnPropertyChanged(nameof(TextShort86));
		}
	}

	[Column("text87")]
	public string? Text87
	{
		get => TermUtils.GetValue(_text87, 87 - 1, this);
		set
		{
			if (SetField(ref _text87, TermUtils.ValueForSet(value, 87 - 1, this))) OnPropertyChanged(nameof(TextShort87));
		}
	}

	[Column("text88")]
	public string? Text88
	{
		get => TermUtils.GetValue(_text88, 88 - 1, this);
		set
		{
			if (SetField(ref _text88, TermUtils.ValueForSet(value, 88 - 1, this))) OnPropertyChanged(nameof(TextShort88));
		}
	}

	[Column("text89")]
	public string? Text89
	{
		get => TermUtils.GetValue(_text89, 89 - 1, this);
		set
		{
			if (SetField(ref _text89, TermUtils.ValueForSet(value, 89 - 1, this))) OnPropertyChanged(nameof(TextShort89));
		}
	}

	[Column("text90")]
	public string? Text90
	{
		// Slot 89 (90 - 1) for Text90.
		get => TermUtils.GetValue(_text90, 90 - 1, this);
		set
		{
			if (SetField(ref _text90, TermUtils.ValueForSet(value, 90 - 1, this))) OnPropertyChanged(nameof(TextShort90));
		}
	}

	[Column("text91")]
	public string? Text91
	{
		get => TermUtils.GetValue(_text91, 91 - 1, this);
		set
		{
			if (SetField(ref _text91, TermUtils.ValueForSet(value, 91 - 1, this))) OnPropertyChanged(nameof(TextShort91));
		}
	}

	[Column("text92")]
	public string? Text92
	{
		get => TermUtils.GetValue(_text92, 92 - 1, this);
		set
		{
			if (SetField(ref _text92, TermUtils.ValueForSet(value, 92 - 1, this))) OnPropertyChanged(nameof(TextShort92));
		}
	}

	[Column("text93")]
	public string? Text93
	{
		get => TermUtils.GetValue(_text93, 93 - 1, this);
		set
		{
			if (SetField(ref _text93, TermUtils.ValueForSet(value, 93 - 1, this))) OnPropertyChanged(nameof(TextShort93));
		}
	}

	[Column("text94")]
	public string? Text94
	{
		get => TermUtils.GetValue(_text94, 94 - 1, this);
		set
		{
			if (SetField(ref _text94, TermUtils.ValueForSet(value, 94 - 1, this))) OnPropertyChanged(nameof(TextShort94));
		}
	}

	[Column("text95")]
	public string? Text95
	{
		get => TermUtils.GetValue(_text95, 95 - 1, this);
		set
		{
			if (SetField(ref _text95, TermUtils.ValueForSet(value, 95 - 1, this))) OnPropertyChanged(nameof(TextShort95));
		}
	}

	[Column("text96")]
	public string? Text96
	{
		get => TermUtils.GetValue(_text96, 96 - 1, this);
		set
		{
			if (SetField(ref _text96, TermUtils.ValueForSet(value, 96 - 1, this))) OnPropertyChanged(nameof(TextShort96));
		}
	}

	[Column("text97")]
	public string? Text97
	{
		get => TermUtils.GetValue(_text97, 97 - 1, this);
		set
		{
			if (SetField(ref _text97, TermUtils.ValueForSet(value, 97 - 1, this))) OnPropertyChanged(nameof(TextShort97));
		}
	}

	[Column("text98")]
	public string? Text98
	{
		get => TermUtils.GetValue(_text98, 98 - 1, this);
		set
		{
			if (SetField(ref _text98, TermUtils.ValueForSet(value, 98 - 1, this))) OnPropertyChanged(nameof(TextShort98));
		}
	}

	[Column("text99")]
	public string? Text99
	{
		get => TermUtils.GetValue(_text99, 99 - 1, this);
		set
		{
			if (SetField(ref _text99, TermUtils.ValueForSet(value, 99 - 1, this))) OnPropertyChanged(nameof(TextShort99));
		}
	}

	[Column("text100")]
	public string? Text100
	{
		// Slot 99 (100 - 1), the last text slot. Num1 follows at slot 100, so the text block fills
		// slots 0 to 99 exactly.
		get => TermUtils.GetValue(_text100, 100 - 1, this);
		set
		{
			// Last text setter with a dependent notice. Adding Text101 would need a new slot, and
			// the number blocks below would have to shift.
			if (SetField(ref _text100, TermUtils.ValueForSet(value, 100 - 1, this))) OnPropertyChanged(nameof(TextShort100));
		}
	}

	/// <summary>
	/// Computed on every read by passing the Text1 property, not _text1, to TermUtils.GetTextShort,
	/// so it reflects the GetValue result. It is excluded from mapping and has no setter.
	/// </summary>
	[NotMapped]
	public string? TextShort1 => TermUtils.GetTextShort(Text1);

	/// <summary>
	/// Recomputed from Text2 on each read; nothing is cached, so reading it twice calls
	/// GetTextShort twice.
	/// </summary>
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
	/// Depends on Text10 only. Text10's setter is what names this property when the text changes.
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
	/// Short form of Text50. Like every TextShort, it is null or not as GetTextShort decides for
	/// the current Text50.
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
	/// Last short-text helper, paired with Text100 and notified from Text100's setter.
	/// </summary>
	[NotMapped]
	public string? TextShort100 => TermUtils.GetTextShort(Text100);

	/// <summary>
	/// Column num1, slot 100 (101 - 1). Numeric slots continue straight after the 100 text slots.
	/// </summary>
	[Column("num1")]
	public decimal? Num1
	{
		// Same read path as the text properties: GetValue receives the nullable decimal field,
		// slot 100 and this record.
		get => TermUtils.GetValue(_num1, 101 - 1, this);
		// No derived property depends on a number, so SetField's result is discarded and no extra
		// name is raised.
		set => SetField(ref _num1, TermUtils.ValueForSet(value, 101 - 1, this));
	}

	/// <summary>
	/// Slot 101 (102 - 1).
	/// </summary>
	[Column("num2")]
	public decimal? Num2
	{
		get => TermUtils.GetValue(_num2, 102 - 1, this);
		set => SetField(ref _num2, TermUtils.ValueForSet(value, 102 - 1, this));
	}

	[Column("num3")]
	public decimal? Num3
	{
		get => TermUtils.GetValue(_num3, 103 - 1, this);
		set => SetField(ref _num3, TermUtils.ValueForSet(value, 103 - 1, this));
	}

	[Column("num4")]
	public decimal? Num4
	{
		get => TermUtils.GetValue(_num4, 104 - 1, this);
		set => SetField(ref _num4, TermUtils.ValueForSet(value, 104 - 1, this));
	}

	[Column("num5")]
	public decimal? Num5
	{
		get => TermUtils.GetValue(_num5, 105 - 1, this);
		set => SetField(ref _num5, TermUtils.ValueForSet(value, 105 - 1, this));
	}

	[Column("num6")]
	public decimal? Num6
	{
		get => TermUtils.GetValue(_num6, 106 - 1, this);
		set => SetField(ref _num6, TermUtils.ValueForSet(value, 106 - 1, this));
	}

	[Column("num7")]
	public decimal? Num7
	{
		get => TermUtils.GetValue(_num7, 107 - 1, this);
		set => SetField(ref _num7, TermUtils.ValueForSet(value, 107 - 1, this));
	}

	[Column("num8")]
	public decimal? Num8
	{
		get => TermUtils.GetValue(_num8, 108 - 1, this);
		set => SetField(ref _num8, TermUtils.ValueForSet(value, 108 - 1, this));
	}

	[Column("num9")]
	public decimal? Num9
	{
		get => TermUtils.GetValue(_num9, 109 - 1, this);
		set => SetField(ref _num9, TermUtils.ValueForSet(value, 109 - 1, this));
	}

	[Column("num10")]
	public decimal? Num10
	{
		get => TermUtils.GetValue(_num10, 110 - 1, this);
		set => SetField(ref _num10, TermUtils.ValueForSet(value, 110 - 1, this));
	}

	/// <summary>
	/// Slot 110 (111 - 1).
	/// </summary>
	[Column("num11")]
	public decimal? Num11
	{
		get => TermUtils.GetValue(_num11, 111 - 1, this);
		set => SetField(ref _num11, TermUtils.ValueForSet(value, 111 - 1, this));
	}

	[Column("num12")]
	public decimal? Num12
	{
		get => TermUtils.GetValue(_num12, 112 - 1, this);
		set => SetField(ref _num12, TermUtils.ValueForSet(value, 112 - 1, this));
	}

	[Column("num13")]
	public decimal? Num13
	{
		get => TermUtils.GetValue(_num13, 113 - 1, this);
		set => SetField(ref _num13, TermUtils.ValueForSet(value, 113 - 1, this));
	}

	[Column("num14")]
	public decimal? Num14
	{
		get => TermUtils.GetValue(_num14, 114 - 1, this);
		set => SetField(ref _num14, TermUtils.ValueForSet(value, 114 - 1, this));
	}

	[Column("num15")]
	public decimal? Num15
	{
		get => TermUtils.GetValue(_num15, 115 - 1, this);
		set => SetField(ref _num15, TermUtils.ValueForSet(value, 115 - 1, this));
	}

	[Column("num16")]
	public decimal? Num16
	{
		get => TermUtils.GetValue(_num16, 116 - 1, this);
		set => SetField(ref _num16, TermUtils.ValueForSet(value, 116 - 1, this));
	}

	[Column("num17")]
	public decimal? Num17
	{
		get => TermUtils.GetValue(_num17, 117 - 1, this);
		set => SetField(ref _num17, TermUtils.ValueForSet(value, 117 - 1, this));
	}

	[Column("num18")]
	public decimal? Num18
	{
		get => TermUtils.GetValue(_num18, 118 - 1, this);
		set => SetField(ref _num18, TermUtils.ValueForSet(value, 118 - 1, this));
	}

	[Column("num19")]
	public decimal? Num19
	{
		get => TermUtils.GetValue(_num19, 119 - 1, this);
		set => SetField(ref _num19, TermUtils.ValueForSet(value, 119 - 1, this));
	}

	/// <summary>
	/// Column num20, slot 119, the last decimal slot.
	/// </summary>
	[Column("num20")]
	public decimal? Num20
	{
		get => TermUtils.GetValue(_num20, 120 - 1, this);
		set => SetField(ref _num20, TermUtils.ValueForSet(value, 120 - 1, this));
	}

	/// <summary>
	/// Column int1, slot 120 (121 - 1), the first slot after the twenty decimal slots 100 to 119.
	/// </summary>
	[Column("int1")]
	public int? Int1
	{
		// GetValue is called here with a nullable int field instead of a decimal or string, using
		// the same slot convention.
		get => TermUtils.GetValue(_int1, 121 - 1, this);
		// As with numbers, the setter converts for slot 120 and stores the result with no
		// dependent notice.
		set => SetField(ref _int1, TermUtils.ValueForSet(value, 121 - 1, this));
	}

	[Column("int2")]
	public int? Int2
	{
		get => TermUtils.GetValue(_int2, 122 - 1, this);
		set => SetField(ref _int2, TermUtils.ValueForSet(value, 122 - 1, this));
	}

	[Column("int3")]
	public int? Int3
	{
		get => TermUtils.GetValue(_int3, 123 - 1, this);
		set => SetField(ref _int3, TermUtils.ValueForSet(value, 123 - 1, this));
	}

	[Column("int4")]
	public int? Int4
	{
		get => TermUtils.GetValue(_int4, 124 - 1, this);
		set => SetField(ref _int4, TermUtils.ValueForSet(value, 124 - 1, this));
	}

	[Column("int5")]
	public int? Int5
	{
		get => TermUtils.GetValue(_int5, 125 - 1, this);
		set => SetField(ref _int5, TermUtils.ValueForSet(value, 125 - 1, this));
	}

	[Column("int6")]
	public int? Int6
	{
		get => TermUtils.GetValue(_int6, 126 - 1, this);
		set => SetField(ref _int6, TermUtils.ValueForSet(value, 126 - 1, this));
	}

	[Column("int7")]
	public int? Int7
	{
		get => TermUtils.GetValue(_int7, 127 - 1, this);
		set => SetField(ref _int7, TermUtils.ValueForSet(value, 127 - 1, this));
	}

	[Column("int8")]
	public int? Int8
	{
		get => TermUtils.GetValue(_int8, 128 - 1, this);
		set => SetField(ref _int8, TermUtils.ValueForSet(value, 128 - 1, this));
	}

	[Column("int9")]
	public int? Int9
	{
		get => TermUtils.GetValue(_int9, 129 - 1, this);
		set => SetField(ref _int9, TermUtils.ValueForSet(value, 129 - 1, this));
	}

	[Column("int10")]
	public int? Int10
	{
		get => TermUtils.GetValue(_int10, 130 - 1, this);
		set => SetField(ref _int10, TermUtils.ValueForSet(value, 130 - 1, this));
	}

	/// <summary>
	/// Slot 130 (131 - 1).
	/// </summary>
	[Column("int11")]
	public int? Int11
	{
		get => TermUtils.GetValue(_int11, 131 - 1, this);
		set => SetField(ref _int11, TermUtils.ValueForSet(value, 131 - 1, this));
	}

	[Column("int12")]
	public int? Int12
	{
		get => TermUtils.GetValue(_int12, 132 - 1, this);
		set => SetField(ref _int12, TermUtils.ValueForSet(value, 132 - 1, this));
	}

	[Column("int13")]
	public int? Int13
	{
		get => TermUtils.GetValue(_int13, 133 - 1, this);
		set => SetField(ref _int13, TermUtils.ValueForSet(value, 133 - 1, this));
	}

	[Column("int14")]
	public int? Int14
	{
		get => TermUtils.GetValue(_int14, 134 - 1, this);
		set => SetField(ref _int14, TermUtils.ValueForSet(value, 134 - 1, this));
	}

	[Column("int15")]
	public int? Int15
	{
		get => TermUtils.GetValue(_int15, 135 - 1, this);
		set => SetField(ref _int15, TermUtils.ValueForSet(value, 135 - 1, this));
	}

	[Column("int16")]
	public int? Int16
	{
		get => TermUtils.GetValue(_int16, 136 - 1, this);
		set => SetField(ref _int16, TermUtils.ValueForSet(value, 136 - 1, this));
	}

	[Column("int17")]
	public int? Int17
	{
		get => TermUtils.GetValue(_int17, 137 - 1, this);
		set => SetField(ref _int17, TermUtils.ValueForSet(value, 137 - 1, this));
	}

	[Column("int18")]
	public int? Int18
	{
		get => TermUtils.GetValue(_int18, 138 - 1, this);
		set => SetField(ref _int18, TermUtils.ValueForSet(value, 138 - 1, this));
	}

	[Column("int19")]
	public int? Int19
	{
		get => TermUtils.GetValue(_int19, 139 - 1, this);
		set => SetField(ref _int19, TermUtils.ValueForSet(value, 139 - 1, this));
	}

	/// <summary>
	/// Column int20, slot 139, closing the integer block.
	/// </summary>
	[Column("int20")]
	public int? Int20
	{
		get => TermUtils.GetValue(_int20, 140 - 1, this);
		set => SetField(ref _int20, TermUtils.ValueForSet(value, 140 - 1, this));
	}

	/// <summary>
	/// Column check1, slot 140 (141 - 1). Despite the similar name, this is unrelated to the
	/// unmapped Check property, which has no slot and is never saved.
	/// </summary>
	[Column("check1")]
	public bool Check1
	{
		// GetValue receives a non-nullable bool here, so this getter always yields true or false.
		get => TermUtils.GetValue(_check1, 141 - 1, this);
		// Converted for slot 140 and stored, with no dependent notice.
		set => SetField(ref _check1, TermUtils.ValueForSet(value, 141 - 1, this));
	}

	[Column("check2")]
	public bool Check2
	{
		get => TermUtils.GetValue(_check2, 142 - 1, this);
		set => SetField(ref _check2, TermUtils.ValueForSet(value, 142 - 1, this));
	}

	[Column("check3")]
	public bool Check3
	{
		get => TermUtils.GetValue(_check3, 143 - 1, this);
		set => SetField(ref _check3, TermUtils.ValueForSet(value, 143 - 1, this));
	}

	[Column("check4")]
	public bool Check4
	{
		get => TermUtils.GetValue(_check4, 144 - 1, this);
		set => SetField(ref _check4, TermUtils.ValueForSet(value, 144 - 1, this));
	}

	[Column("check5")]
	public bool Check5
	{
		get => TermUtils.GetValue(_check5, 145 - 1, this);
		set => SetField(ref _check5, TermUtils.ValueForSet(value, 145 - 1, this));
	}

	[Column("check6")]
	public bool Check6
	{
		get => TermUtils.GetValue(_check6, 146 - 1, this);
		set => SetField(ref _check6, TermUtils.ValueForSet(value, 146 - 1, this));
	}

	[Column("check7")]
	public bool Check7
	{
		get => TermUtils.GetValue(_check7, 147 - 1, this);
		set => SetField(ref _check7, TermUtils.ValueForSet(value, 147 - 1, this));
	}

	[Column("check8")]
	public bool Check8
	{
		get => TermUtils.GetValue(_check8, 148 - 1, this);
		set => SetField(ref _check8, TermUtils.ValueForSet(value, 148 - 1, this));
	}

	[Column("check9")]
	public bool Check9
	{
		get => TermUtils.GetValue(_check9, 149 - 1, this);
		set => SetField(ref _check9, TermUtils.ValueForSet(value, 149 - 1, this));
	}

	[Column("check10")]
	public bool Check10
	{
		get => TermUtils.GetValue(_check10, 150 - 1, this);
		set => SetField(ref _check10, TermUtils.ValueForSet(value, 150 - 1, this));
	}

	/// <summary>
	/// Slot 150 (151 - 1).
	/// </summary>
	[Column("check11")]
	public bool Check11
	{
		get => TermUtils.GetValue(_check11, 151 - 1, this);
		set => SetField(ref _check11, TermUtils.ValueForSet(value, 151 - 1, this));
	}

	[Column("check12")]
	public bool Check12
	{
		get => TermUtils.GetValue(_check12, 152 - 1, this);
		set => SetField(ref _check12, TermUtils.ValueForSet(value, 152 - 1, this));
	}

	[Column("check13")]
	public bool Check13
	{
		get => TermUtils.GetValue(_check13, 153 - 1, this);
		set => SetField(ref _check13, TermUtils.ValueForSet(value, 153 - 1, this));
	}

	[Column("check14")]
	public bool Check14
	{
		get => TermUtils.GetValue(_check14, 154 - 1, this);
		set => SetField(ref _check14, TermUtils.ValueForSet(value, 154 - 1, this));
	}

	[Column("check15")]
	public bool Check15
	{
		get => TermUtils.GetValue(_check15, 155 - 1, this);
		set => SetField(ref _check15, TermUtils.ValueForSet(value, 155 - 1, this));
	}

	[Column("check16")]
	public bool Check16
	{
		get => TermUtils.GetValue(_check16, 156 - 1, this);
		set => SetField(ref _check16, TermUtils.ValueForSet(value, 156 - 1, this));
	}

	[Column("check17")]
	public bool Check17
	{
		get => TermUtils.GetValue(_check17, 157 - 1, this);
		set => SetField(ref _check17, TermUtils.ValueForSet(value, 157 - 1, this));
	}

	[Column("check18")]
	public bool Check18
	{
		get => TermUtils.GetValue(_check18, 158 - 1, this);
		set => SetField(ref _check18, TermUtils.ValueForSet(value, 158 - 1, this));
	}

	[Column("check19")]
	public bool Check19
	{
		get => TermUtils.GetValue(_check19, 159 - 1, this);
		set => SetField(ref _check19, TermUtils.ValueForSet(value, 159 - 1, this));
	}

	/// <summary>
	/// Column check20, slot 159, closing the boolean block.
	/// </summary>
	[Column("check20")]
	public bool Check20
	{
		get => TermUtils.GetValue(_check20, 160 - 1, this);
		set => SetField(ref _check20, TermUtils.ValueForSet(value, 160 - 1, this));
	}

	/// <summary>
	/// Column date1, slot 160 (161 - 1). It is the one date with side effects on other state.
	/// </summary>
	[Column("date1")]
	public DateTime? Date1
	{
		// Reads go through GetValue for slot 160. The setter below bases its side effects on the
		// stored field, not on this getter.
		get => TermUtils.GetValue(_date1, 161 - 1, this);
		set
		{
			// The side effects run only when SetField returns true. Re-assigning the same date
			// leaves Period1 and Base untouched.
			if (SetField(ref _date1, TermUtils.ValueForSet(value, 161 - 1, this)))
			{
				// Period1 is derived from _date1 as stored, that is, after ValueForSet has
				// converted the incoming value, not from the raw argument. Going through the
				// Period1 property sends the derived number through slot 220 and SetField as well.
				// When _date1 ends up null, Period1 becomes null too.
				Period1 = _date1 is not null ? DateUtils.GetPeriod(_date1.Value) : null;
				// Runs after Period1 has been updated. When a Base object is attached, its Date
				// follows Date1, and CreatedAt is used instead when Date1 is cleared. When Base is
				// null, nothing is copied and the date change stands on its own.
				if (Base is not null) Base.Date = _date1 is not null ? _date1.Value : CreatedAt;
			}
		}
	}

	/// <summary>
	/// Column date2, slot 161. Dates 2 to 20 have plain setters with no derived values.
	/// </summary>
	[Column("date2")]
	public DateTime? Date2
	{
		get => TermUtils.GetValue(_date2, 162 - 1, this);
		// The SetField result is discarded here, unlike in Date1; changing Date2 never touches
		// Period1 or Base.
		set => SetField(ref _date2, TermUtils.ValueForSet(value, 162 - 1, this));
	}

	[Column("date3")]
	public DateTime? Date3
	{
		get => TermUtils.GetValue(_date3, 163 - 1, this);
		set => SetField(ref _date3, TermUtils.ValueForSet(value, 163 - 1, this));
	}

	[Column("date4")]
	public DateTime? Date4
	{
		get => TermUtils.GetValue(_date4, 164 - 1, this);
		set => SetField(ref _date4, TermUtils.ValueForSet(value, 164 - 1, this));
	}

	[Column("date5")]
	public DateTime? Date5
	{
		get => TermUtils.GetValue(_date5, 165 - 1, this);
		set => SetField(ref _date5, TermUtils.ValueForSet(value, 165 - 1, this));
	}

	[Column("date6")]
	public DateTime? Date6
	{
		get => TermUtils.GetValue(_date6, 166 - 1, this);
		set => SetField(ref _date6, TermUtils.ValueForSet(value, 166 - 1, this));
	}

	[Column("date7")]
	public DateTime? Date7
	{
		get => TermUtils.GetValue(_date7, 167 - 1, this);
		set => SetField(ref _date7, TermUtils.ValueForSet(value, 167 - 1, this));
	}

	[Column("date8")]
	public DateTime? Date8
	{
		get => TermUtils.GetValue(_date8, 168 - 1, this);
		set => SetField(ref _date8, TermUtils.ValueForSet(value, 168 - 1, this));
	}

	[Column("date9")]
	public DateTime? Date9
	{
		get => TermUtils.GetValue(_date9, 169 - 1, this);
		set => SetField(ref _date9, TermUtils.ValueForSet(value, 169 - 1, this));
	}

	[Column("date10")]
	public DateTime? Date10
	{
		get => TermUtils.GetValue(_date10, 170 - 1, this);
		set => SetField(ref _date10, TermUtils.ValueForSet(value, 170 - 1, this));
	}

	/// <summary>
	/// Slot 170 (171 - 1).
	/// </summary>
	[Column("date11")]
	public DateTime? Date11
	{
		get => TermUtils.GetValue(_date11, 171 - 1, this);
		set => SetField(ref _date11, TermUtils.ValueForSet(value, 171 - 1, this));
	}

	[Column("date12")]
	public DateTime? Date12
	{
		get => TermUtils.GetValue(_date12, 172 - 1, this);
		set => SetField(ref _date12, TermUtils.ValueForSet(value, 172 - 1, this));
	}

	[Column("date13")]
	public DateTime? Date13
	{
		get => TermUtils.GetValue(_date13, 173 - 1, this);
		set => SetField(ref _date13, TermUtils.ValueForSet(value, 173 - 1, this));
	}

	[Column("date14")]
	public DateTime? Date14
	{
		get => TermUtils.GetValue(_date14, 174 - 1, this);
		set => SetField(ref _date14, TermUtils.ValueForSet(value, 174 - 1, this));
	}

	[Column("date15")]
	public DateTime? Date15
	{
		get => TermUtils.GetValue(_date15, 175 - 1, this);
		set => SetField(ref _date15, TermUtils.ValueForSet(value, 175 - 1, this));
	}

	[Column("date16")]
	public DateTime? Date16
	{
		get => TermUtils.GetValue(_date16, 176 - 1, this);
		set => SetField(ref _date16, TermUtils.ValueForSet(value, 176 - 1, this));
	}

	[Column("date17")]
	public DateTime? Date17
	{
		get => TermUtils.GetValue(_date17, 177 - 1, this);
		set => SetField(ref _date17, TermUtils.ValueForSet(value, 177 - 1, this));
	}

	[Column("date18")]
	public DateTime? Date18
	{
		get => TermUtils.GetValue(_date18, 178 - 1, this);
		set => SetField(ref _date18, TermUtils.ValueForSet(value, 178 - 1, this));
	}

	[Column("date19")]
	public DateTime? Date19
	{
		get => TermUtils.GetValue(_date19, 179 - 1, this);
		set => SetField(ref _date19, TermUtils.ValueForSet(value, 179 - 1, this));
	}

	/// <summary>
	/// Column date20, slot 179, closing the date block.
	/// </summary>
	[Column("date20")]
	public DateTime? Date20
	{
		get => TermUtils.GetValue(_date20, 180 - 1, this);
		set => SetField(ref _date20, TermUtils.ValueForSet(value, 180 - 1, this));
	}

	/// <summary>
	/// Column time1, slot 180 (181 - 1). It holds a nullable TimeSpan, separate from any date
	/// field.
	/// </summary>
	[Column("time1")]
	public TimeSpan? Time1
	{
		get => TermUtils.GetValue(_time1, 181 - 1, this);
		// Converted for slot 180 and stored; times have no dependent properties.
		set => SetField(ref _time1, TermUtils.ValueForSet(value, 181 - 1, this));
	}

	[Column("time2")]
	public TimeSpan? Time2
	{
		get => TermUtils.GetValue(_time2, 182 - 1, this);
		set => SetField(ref _time2, TermUtils.ValueForSet(value, 182 - 1, this));
	}

	[Column("time3")]
	public TimeSpan? Time3
	{
		get => TermUtils.GetValue(_time3, 183 - 1, this);
		set => SetField(ref _time3, TermUtils.ValueForSet(value, 183 - 1, this));
	}

	[Column("time4")]
	public TimeSpan? Time4
	{
		get => TermUtils.GetValue(_time4, 184 - 1, this);
		set => SetField(ref _time4, TermUtils.ValueForSet(value, 184 - 1, this));
	}

	[Column("time5")]
	public TimeSpan? Time5
	{
		get => TermUtils.GetValue(_time5, 185 - 1, this);
		set => SetField(ref _time5, TermUtils.ValueForSet(value, 185 - 1, this));
	}

	[Column("time6")]
	public TimeSpan? Time6
	{
		get => TermUtils.GetValue(_time6, 186 - 1, this);
		set => SetField(ref _time6, TermUtils.ValueForSet(value, 186 - 1, this));
	}

	[Column("time7")]
	public TimeSpan? Time7
	{
		get => TermUtils.GetValue(_time7, 187 - 1, this);
		set => SetField(ref _time7, TermUtils.ValueForSet(value, 187 - 1, this));
	}

	[Column("time8")]
	public TimeSpan? Time8
	{
		get => TermUtils.GetValue(_time8, 188 - 1, this);
		set => SetField(ref _time8, TermUtils.ValueForSet(value, 188 - 1, this));
	}

	[Column("time9")]
	public TimeSpan? Time9
	{
		get => TermUtils.GetValue(_time9, 189 - 1, this);
		set => SetField(ref _time9, TermUtils.ValueForSet(value, 189 - 1, this));
	}

	[Column("time10")]
	public TimeSpan? Time10
	{
		get => TermUtils.GetValue(_time10, 190 - 1, this);
		set => SetField(ref _time10, TermUtils.ValueForSet(value, 190 - 1, this));
	}

	/// <summary>
	/// Slot 190 (191 - 1).
	/// </summary>
	[Column("time11")]
	public TimeSpan? Time11
	{
		get => TermUtils.GetValue(_time11, 191 - 1, this);
		set => SetField(ref _time11, TermUtils.ValueForSet(value, 191 - 1, this));
	}

	[Column("time12")]
	public TimeSpan? Time12
	{
		get => TermUtils.GetValue(_time12, 192 - 1, this);
		set => SetField(ref _time12, TermUtils.ValueForSet(value, 192 - 1, this));
	}

	[Column("time13")]
	public TimeSpan? Time13
	{
		get => TermUtils.GetValue(_time13, 193 - 1, this);
		set => SetField(ref _time13, TermUtils.ValueForSet(value, 193 - 1, this));
	}

	[Column("time14")]
	public TimeSpan? Time14
	{
		get => TermUtils.GetValue(_time14, 194 - 1, this);
		set => SetField(ref _time14, TermUtils.ValueForSet(value, 194 - 1, this));
	}

	[Column("time15")]
	public TimeSpan? Time15
	{
		get => TermUtils.GetValue(_time15, 195 - 1, this);
		set => SetField(ref _time15, TermUtils.ValueForSet(value, 195 - 1, this));
	}

	[Column("time16")]
	public TimeSpan? Time16
	{
		get => TermUtils.GetValue(_time16, 196 - 1, this);
		set => SetField(ref _time16, TermUtils.ValueForSet(value, 196 - 1, this));
	}

	[Column("time17")]
	public TimeSpan? Time17
	{
		get => TermUtils.GetValue(_time17, 197 - 1, this);
		set => SetField(ref _time17, TermUtils.ValueForSet(value, 197 - 1, this));
	}

	[Column("time18")]
	public TimeSpan? Time18
	{
		get => TermUtils.GetValue(_time18, 198 - 1, this);
		set => SetField(ref _time18, TermUtils.ValueForSet(value, 198 - 1, this));
	}

	[Column("time19")]
	public TimeSpan? Time19
	{
		get => TermUtils.GetValue(_time19, 199 - 1, this);
		set => SetField(ref _time19, TermUtils.ValueForSet(value, 199 - 1, this));
	}

	/// <summary>
	/// Column time20, slot 199, the last slot before the category ids.
	/// </summary>
	[Column("time20")]
	public TimeSpan? Time20
	{
		get => TermUtils.GetValue(_time20, 200 - 1, this);
		set => SetField(ref _time20, TermUtils.ValueForSet(value, 200 - 1, this));
	}

	/// <summary>
	/// Property Category1Id maps to column cate1_id, so the property and column names differ. It
	/// uses slot 200 (201 - 1), the first category id slot.
	/// </summary>
	[Column("cate1_id")]
	public int? Category1Id
	{
		// The id goes through TermUtils like any other scalar, while the Category1 object beside
		// it does not.
		get => TermUtils.GetValue(_category1Id, 201 - 1, this);
		// Changing the id here neither updates the Category1 object nor raises Category1Order;
		// each is read independently.
		set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 201 - 1, this));
	}

	/// <summary>
	/// Virtual navigation to the chosen category. The reference is stored and returned as-is, with
	/// no slot conversion.
	/// </summary>
	public virtual Category? Category1
	{
		get => _category1;
		// Only the object is changed through SetField; Category1Id keeps whatever value it already
		// had.
		set => SetField(ref _category1, value);
	}

	/// <summary>
	/// Built anew by CategoryUtils.GetComboBoxItems on every read, from InfoTypes.A, the Category1
	/// name and this record. A bound list re-reads it when ChangeItemSourceBinding is called with
	/// "1".
	/// </summary>
	[NotMapped]
	public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category1, this);

	/// <summary>
	/// Column cate2_id, slot 201 (202 - 1).
	/// </summary>
	[Column("cate2_id")]
	public int? Category2Id
	{
		get => TermUtils.GetValue(_category2Id, 202 - 1, this);
		set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 202 - 1, this));
	}

	public virtual Category? Category2
	{
		get => _category2;
		set => SetField(ref _category2, value);
	}

	/// <summary>
	/// Refreshed in a view when ChangeItemSourceBinding receives "2". Each Items property passes
	/// its own CategoryNames entry, so the lists stay separate.
	/// </summary>
	[NotMapped]
	public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category2, this);

	[Column("cate3_id")]
	public int? Category3Id
	{
		get => TermUtils.GetValue(_category3Id, 203 - 1, this);
		set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 203 - 1, this));
	}

	public virtual Category? Category3
	{
		get => _category3;
		set => SetField(ref _category3, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category3, this);

	/// <summary>
	/// Column cate4_id, slot 203 (204 - 1).
	/// </summary>
	[Column("cate4_id")]
	public int? Category4Id
	{
		get => TermUtils.GetValue(_category4Id, 204 - 1, this);
		set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 204 - 1, this));
	}

	public virtual Category? Category4
	{
		get => _category4;
		set => SetField(ref _category4, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category4, this);

	[Column("cate5_id")]
	public int? Category5Id
	{
		get => TermUtils.GetValue(_category5Id, 205 - 1, this);
		set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 205 - 1, this));
	}

	public virtual Category? Category5
	{
		get => _category5;
		set => SetField(ref _category5, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category5, this);

	[Column("cate6_id")]
	public int? Category6Id
	{
		get => TermUtils.GetValue(_category6Id, 206 - 1, this);
		set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 206 - 1, this));
	}

	public virtual Category? Category6
	{
		get => _category6;
		set => SetField(ref _category6, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category6, this);

	[Column("cate7_id")]
	public int? Category7Id
	{
		get => TermUtils.GetValue(_category7Id, 207 - 1, this);
		set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 207 - 1, this));
	}

	public virtual Category? Category7
	{
		get => _category7;
		set => SetField(ref _category7, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category7, this);

	[Column("cate8_id")]
	public int? Category8Id
	{
		get => TermUtils.GetValue(_category8Id, 208 - 1, this);
		set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 208 - 1, this));
	}

	public virtual Category? Category8
	{
		get => _category8;
		set => SetField(ref _category8, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category8, this);

	[Column("cate9_id")]
	public int? Category9Id
	{
		get => TermUtils.GetValue(_category9Id, 209 - 1, this);
		set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 209 - 1, this));
	}

	public virtual Category? Category9
	{
		get => _category9;
		set => SetField(ref _category9, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category9, this);

	/// <summary>
	/// Column cate10_id, slot 209 (210 - 1). Two-digit numbers keep the same "cateN_id" column
	/// shape.
	/// </summary>
	[Column("cate10_id")]
	public int? Category10Id
	{
		get => TermUtils.GetValue(_category10Id, 210 - 1, this);
		set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 210 - 1, this));
	}

	public virtual Category? Category10
	{
		get => _category10;
		set => SetField(ref _category10, value);
	}

	/// <summary>
	/// Re-read when ChangeItemSourceBinding receives the two-character string "10".
	/// </summary>
	[NotMapped]
	public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category10, this);

	[Column("cate11_id")]
	public int? Category11Id
	{
		get => TermUtils.GetValue(_category11Id, 211 - 1, this);
		set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 211 - 1, this));
	}

	public virtual Category? Category11
	{
		get => _category11;
		set => SetField(ref _category11, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category11, this);

	[Column("cate12_id")]
	public int? Category12Id
	{
		get => TermUtils.GetValue(_category12Id, 212 - 1, this);
		set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 212 - 1, this));
	}

	public virtual Category? Category12
	{
		get => _category12;
		set => SetField(ref _category12, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category12, this);

	[Column("cate13_id")]
	public int? Category13Id
	{
		get => TermUtils.GetValue(_category13Id, 213 - 1, this);
		set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 213 - 1, this));
	}

	public virtual Category? Category13
	{
		get => _category13;
		set => SetField(ref _category13, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category13, this);

	[Column("cate14_id")]
	public int? Category14Id
	{
		get => TermUtils.GetValue(_category14Id, 214 - 1, this);
		set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 214 - 1, this));
	}

	public virtual Category? Category14
	{
		get => _category14;
		set => SetField(ref _category14, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category14, this);

	/// <summary>
	/// Column cate15_id, slot 214.
	/// </summary>
	[Column("cate15_id")]
	public int? Category15Id
	{
		get => TermUtils.GetValue(_category15Id, 215 - 1, this);
		set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 215 - 1, this));
	}

	public virtual Category? Category15
	{
		get => _category15;
		set => SetField(ref _category15, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category15, this);

	[Column("cate16_id")]
	public int? Category16Id
	{
		get => TermUtils.GetValue(_category16Id, 216 - 1, this);
		set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 216 - 1, this));
	}

	public virtual Category? Category16
	{
		get => _category16;
		set => SetField(ref _category16, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category16, this);

	[Column("cate17_id")]
	public int? Category17Id
	{
		get => TermUtils.GetValue(_category17Id, 217 - 1, this);
		set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 217 - 1, this));
	}

	public virtual Category? Category17
	{
		get => _category17;
		set => SetField(ref _category17, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category17, this);

	[Column("cate18_id")]
	public int? Category18Id
	{
		get => TermUtils.GetValue(_category18Id, 218 - 1, this);
		set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 218 - 1, this));
	}

	public virtual Category? Category18
	{
		get => _category18;
		set => SetField(ref _category18, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category18, this);

	[Column("cate19_id")]
	public int? Category19Id
	{
		get => TermUtils.GetValue(_category19Id, 219 - 1, this);
		set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 219 - 1, this));
	}

	public virtual Category? Category19
	{
		get => _category19;
		set => SetField(ref _category19, value);
	}

	[NotMapped]
	public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category19, this);

	/// <summary>
	/// Column cate20_id, slot 219, the last category slot.
	/// </summary>
	[Column("cate20_id")]
	public int? Category20Id
	{
		get => TermUtils.GetValue(_category20Id, 220 - 1, this);
		set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 220 - 1, this));
	}

	/// <summary>
	/// Last navigation property. Like the other nineteen, it is stored directly with no slot.
	/// </summary>
	public virtual Category? Category20
	{
		get => _category20;
		set => SetField(ref _category20, value);
	}

	/// <summary>
	/// Re-read when ChangeItemSourceBinding receives "20", the highest key that method handles.
	/// </summary>
	[NotMapped]
	public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.A, CategoryNames.Category20, this);

	/// <summary>
	/// Column period1, slot 220 (221 - 1), the final slot. The full numbering therefore spans 221
	/// slots, 0 to 220.
	/// </summary>
	[Column("period1")]
	public int? Period1
	{
		// Read through GetValue like the other integers, so a period written by Date1 is still
		// returned through slot 220.
		get => TermUtils.GetValue(_period1, 221 - 1, this);
		// Callers can also assign Period1 directly. Such a value is overwritten the next time
		// Date1 changes to a different value.
		set => SetField(ref _period1, TermUtils.ValueForSet(value, 221 - 1, this));
	}

	/// <summary>
	/// Declared non-nullable but starts as null. It stays null until ChangeItemSourceBinding or
	/// another caller assigns a context through the public setter.
	/// </summary>
	public PrisarixEntities Context { get; set; } = null!;

	/// <summary>
	/// Takes the category number as the strings "1" to "20" and the context to use. It stores the
	/// context on this record, then passes the name of the matching CategoryNItems property to
	/// OnPropertyChanged so a bound list fetches its items again.
	/// </summary>
	public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
	{
		// Any exception thrown while assigning or notifying, including from code listening to the
		// notification, is caught and discarded. The method then returns normally, so callers
		// cannot tell whether the refresh happened.
		try
		{
			// Assigned before the notification, so any listener that reacts by reading this
			// record's properties finds the new context already in place. It is assigned even when
			// tgtCategory matches no case.
			Context = context;
			// Keys are exact strings. "01", "21", "" or null match no case: no name is raised, but
			// the context has still been replaced.
			switch (tgtCategory)
			{
				// Passing the name is what makes a binding call the Category1Items getter again,
				// which calls GetComboBoxItems afresh with this record.
				case "1": OnPropertyChanged(nameof(Category1Items)); break;
				case "2": OnPropertyChanged(nameof(Category2Items)); break;
				case "3": OnPropertyChanged(nameof(Category3Items)); break;
				case "4": OnPropertyChanged(nameof(Category4Items)); break;
				case "5": OnPropertyChanged(nameof(Category5Items)); break;
				case "6": OnPropertyChanged(nameof(Category6Items)); break;
				case "7": OnPropertyChanged(nameof(Category7Items)); break;
				case "8": OnPropertyChanged(nameof(Category8Items)); break;
				case "9": OnPropertyChanged(nameof(Category9Items)); break;
				// Key "10" refreshes Category10Items; a single "1" never reaches this case because
				// string cases match whole values only.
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
				// The last handled key. Every case raises exactly one Items name and then leaves
				// the switch.
				case "20": OnPropertyChanged(nameof(Category20Items)); break;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Computed on every read by passing Category1Id, read through slot 200 rather than the raw
	/// field, to CategoryUtils.GetCategoryOrder along with the Category1 name and this record. The
	/// result is nullable and excluded from mapping.
	/// </summary>
	[NotMapped]
	public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

	/// <summary>
	/// Uses Category2Id and the Category2 name. The number in the property name, the id and the
	/// name must all agree.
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
	/// Order for category 10, from Category10Id (slot 209) and the Category10 name.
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
	/// Last order helper, from Category20Id (slot 219) and the Category20 name. Like the others, it
	/// is recomputed on each read and never stored.
	/// </summary>
	[NotMapped]
	public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
}
