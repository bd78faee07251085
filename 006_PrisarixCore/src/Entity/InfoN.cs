/*
 * Holds one record whose values sit in numbered slots: 100 text, 20 decimal, 20 integer, 20 check,
 * 20 date, 20 time and 20 category slots, plus a period derived from the first date. Data
 * annotations map each slot to a database column. Every slot property except Id and the Category
 * objects reads through TermUtils.GetValue and writes through TermUtils.ValueForSet, each with its
 * own number from 3900 to 4120. Changes go through the inherited SetField and OnPropertyChanged,
 * which lets views bind to the object. Text setters also announce their TextShort partner, and the
 * Date1 setter rewrites Period1 and Base.Date. Each category slot also exposes a combo-box list,
 * refreshed on demand by ChangeItemSourceBinding, and a sort order, both built by CategoryUtils.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Utils;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using System.ComponentModel.DataAnnotations;

#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8618
namespace Prisarix.Core.Entity
{/// <summary>
	/// Number型
	/// </summary>
	public class InfoN : InfoBase, InfoInterface, ISystemProperty
	{

		/// <summary>
		/// Backs the unmapped Check property only, so it is never loaded or saved; it is separate
		/// from _check1 to _check20, which are columns.
		/// </summary>
		private bool _check;

		/// <summary>
		/// Raw storage for Text1 to Text10, columns text1 to text10. Each is paired with the number
		/// 3899 plus its index, so _text1 goes with 3900 and _text10 with 3909, in both the getter
		/// and ValueForSet.
		/// </summary>
		private string _text1, _text2, _text3, _text4, _text5, _text6, _text7, _text8, _text9, _text10;
		/// <summary>
		/// Storage for Text11 to Text20; following the same rule, _text11 pairs with 3910 and
		/// _text20 with 3919.
		/// </summary>
		private string _text11, _text12, _text13, _text14, _text15, _text16, _text17, _text18, _text19, _text20;
		/// <summary>
		/// Storage for Text21 to Text30, paired with 3920 to 3929; for example, _text25 is read and
		/// written with 3924.
		/// </summary>
		private string _text21, _text22, _text23, _text24, _text25, _text26, _text27, _text28, _text29, _text30;
		/// <summary>
		/// Storage for Text31 to Text40, paired with 3930 to 3939 in order.
		/// </summary>
		private string _text31, _text32, _text33, _text34, _text35, _text36, _text37, _text38, _text39, _text40;
		/// <summary>
		/// Storage for Text41 to Text50, paired with 3940 to 3949; _text50 uses 3949, and the
		/// decimal block starts right after it at 4000.
		/// </summary>
		private string _text41, _text42, _text43, _text44, _text45, _text46, _text47, _text48, _text49, _text50;
		/// <summary>
		/// Storage for Text51 to Text60, paired with 3950 to 3959.
		/// </summary>
		private string _text51, _text52, _text53, _text54, _text55, _text56, _text57, _text58, _text59, _text60;
		/// <summary>
		/// Storage for Text61 to Text70, paired with 3960 to 3969.
		/// </summary>
		private string _text61, _text62, _text63, _text64, _text65, _text66, _text67, _text68, _text69, _text70;
		/// <summary>
		/// Storage for Text71 to Text80, paired with 3970 to 3979.
		/// </summary>
		private string _text71, _text72, _text73, _text74, _text75, _text76, _text77, _text78, _text79, _text80;
		/// <summary>
		/// Storage for Text81 to Text90, paired with 3980 to 3989.
		/// </summary>
		private string _text81, _text82, _text83, _text84, _text85, _text86, _text87, _text88, _text89, _text90;
		/// <summary>
		/// Storage for Text91 to Text100; _text100 pairs with 3999, the last text number, so text
		/// numbers span 3900 to 3999 with no gaps.
		/// </summary>
		private string _text91, _text92, _text93, _text94, _text95, _text96, _text97, _text98, _text99, _text100;
		/// <summary>
		/// Nullable decimals behind Num1 to Num10, columns num1 to num10, paired with 4000 to 4009.
		/// Null stays distinct from zero.
		/// </summary>
		private decimal? _num1, _num2, _num3, _num4, _num5, _num6, _num7, _num8, _num9, _num10;
		/// <summary>
		/// Decimals behind Num11 to Num20, paired with 4010 to 4019.
		/// </summary>
		private decimal? _num11, _num12, _num13, _num14, _num15, _num16, _num17, _num18, _num19, _num20;
		/// <summary>
		/// Nullable ints behind Int1 to Int10, columns int1 to int10, paired with 4020 to 4029.
		/// They continue the numbering straight after the decimals, although their summaries reuse
		/// the decimal labels.
		/// </summary>
		private int? _int1, _int2, _int3, _int4, _int5, _int6, _int7, _int8, _int9, _int10;
		/// <summary>
		/// Ints behind Int11 to Int20, paired with 4030 to 4039.
		/// </summary>
		private int? _int11, _int12, _int13, _int14, _int15, _int16, _int17, _int18, _int19, _int20;
		/// <summary>
		/// Non-nullable flags behind Check1 to Check10, columns check1 to check10, paired with 4040
		/// to 4049. Being plain bool, a new instance starts them at false, not null.
		/// </summary>
		private bool _check1, _check2, _check3, _check4, _check5, _check6, _check7, _check8, _check9, _check10;
		/// <summary>
		/// Flags behind Check11 to Check20, paired with 4050 to 4059.
		/// </summary>
		private bool _check11, _check12, _check13, _check14, _check15, _check16, _check17, _check18, _check19, _check20;
		/// <summary>
		/// Nullable dates behind Date1 to Date10, paired with 4060 to 4069. _date1 is the only slot
		/// with side effects: the Date1 setter recomputes Period1 from it and copies it, or
		/// CreatedAt when it is null, into Base.Date.
		/// </summary>
		private DateTime? _date1, _date2, _date3, _date4, _date5, _date6, _date7, _date8, _date9, _date10;
		/// <summary>
		/// Dates behind Date11 to Date20, paired with 4070 to 4079, with no side effects.
		/// </summary>
		private DateTime? _date11, _date12, _date13, _date14, _date15, _date16, _date17, _date18, _date19, _date20;
		/// <summary>
		/// Nullable TimeSpans behind Time1 to Time10, columns time1 to time10, paired with 4080 to
		/// 4089.
		/// </summary>
		private TimeSpan? _time1, _time2, _time3, _time4, _time5, _time6, _time7, _time8, _time9, _time10;
		/// <summary>
		/// TimeSpans behind Time11 to Time20, paired with 4090 to 4099.
		/// </summary>
		private TimeSpan? _time11, _time12, _time13, _time14, _time15, _time16, _time17, _time18, _time19, _time20;
		/// <summary>
		/// Foreign-key values behind Category1Id to Category10Id, columns cate1_id to cate10_id,
		/// paired with 4100 to 4109. The matching Order properties read them back through the
		/// property getters.
		/// </summary>
		private int? _category1Id, _category2Id, _category3Id, _category4Id, _category5Id, _category6Id, _category7Id, _category8Id, _category9Id, _category10Id;
		/// <summary>
		/// Keys behind Category11Id to Category20Id, paired with 4110 to 4119.
		/// </summary>
		private int? _category11Id, _category12Id, _category13Id, _category14Id, _category15Id, _category16Id, _category17Id, _category18Id, _category19Id, _category20Id;
		/// <summary>
		/// Backing for the Category1 to Category10 objects. These bypass TermUtils, and nothing
		/// here keeps them in step with the Id fields above.
		/// </summary>
		private Category _category1, _category2, _category3, _category4, _category5, _category6, _category7, _category8, _category9, _category10;
		/// <summary>
		/// Backing for the Category11 to Category20 objects, handled the same way as the first ten.
		/// </summary>
		private Category _category11, _category12, _category13, _category14, _category15, _category16, _category17, _category18, _category19, _category20;
		/// <summary>
		/// Backing for Period1, paired with 4120, the last slot number. Besides direct assignment,
		/// it is written whenever a changed Date1 is stored: it gets DateUtils.GetPeriod of the new
		/// date, or null when the date is cleared.
		/// </summary>
		private int? _period1;

		/// <summary>
		/// NotMapped keeps this flag out of the database mapping, so its value lives only as long
		/// as the instance.
		/// </summary>
		[NotMapped]
		public bool Check
		{
			// Returns the field directly, without TermUtils, unlike the mapped CheckN properties.
			get { return _check; }
			// Goes through SetField only, so change notification still works for bindings while
			// the value skips TermUtils.ValueForSet.
			set { SetField(ref _check, value); }
		}

		#region Properties
		/// <summary>
		/// Fixed at InfoTypes.N and read-only. It is excluded from mapping, and the same constant
		/// is passed to CategoryUtils.GetComboBoxItems for every category slot.
		/// </summary>
		[NotMapped]
		public InfoTypes Type { get; } = InfoTypes.N;

		/// <summary>
		/// ID
		/// </summary>
		[Column("id")]
		public int Id { get; set; }

		/// <summary>
		/// テキスト1
		/// </summary>
		[Column("text1")]
		public string Text1 { get => TermUtils.GetValue(_text1, 3900, this); set { if (SetField(ref _text1, TermUtils.ValueForSet(value, 3900, this)))OnPropertyChanged(nameof(TextShort1)); } }
		/// <summary>
		/// Recomputed on each read from the Text1 property rather than _text1, so GetTextShort
		/// receives whatever TermUtils.GetValue returns for 3900. Nothing is stored. Text1's setter
		/// raises this name's notification only when SetField returns true, so bindings refresh
		/// together with the full text.
		/// </summary>
		[NotMapped] public string TextShort1 => TermUtils.GetTextShort(Text1);

		/// <summary>
		/// テキスト2
		/// </summary>
		[Column("text2")]
		public string Text2 { get => TermUtils.GetValue(_text2, 3901, this); set { if (SetField(ref _text2, TermUtils.ValueForSet(value, 3901, this)))OnPropertyChanged(nameof(TextShort2)); } }
		/// <summary>
		/// Built from Text2, which has already passed GetValue with 3901; it is refreshed by the
		/// extra notification in Text2's setter.
		/// </summary>
		[NotMapped] public string TextShort2 => TermUtils.GetTextShort(Text2);

		/// <summary>
		/// テキスト3
		/// </summary>
		[Column("text3")]
		public string Text3 { get => TermUtils.GetValue(_text3, 3902, this); set { if (SetField(ref _text3, TermUtils.ValueForSet(value, 3902, this)))OnPropertyChanged(nameof(TextShort3)); } }
		/// <summary>
		/// Built from Text3 after GetValue with 3902; the nameof in Text3's setter must keep naming
		/// this property for bound views to update.
		/// </summary>
		[NotMapped] public string TextShort3 => TermUtils.GetTextShort(Text3);

		/// <summary>
		/// テキスト4
		/// </summary>
		[Column("text4")]
		public string Text4 { get => TermUtils.GetValue(_text4, 3903, this); set { if (SetField(ref _text4, TermUtils.ValueForSet(value, 3903, this)))OnPropertyChanged(nameof(TextShort4)); } }
		/// <summary>
		/// Derived from Text4, which uses number 3903, and is announced whenever Text4's SetField
		/// call reports true.
		/// </summary>
		[NotMapped] public string TextShort4 => TermUtils.GetTextShort(Text4);

		/// <summary>
		/// テキスト5
		/// </summary>
		[Column("text5")]
		public string Text5 { get => TermUtils.GetValue(_text5, 3904, this); set { if (SetField(ref _text5, TermUtils.ValueForSet(value, 3904, this)))OnPropertyChanged(nameof(TextShort5)); } }
		/// <summary>
		/// Derived from Text5, which uses 3904; since it is NotMapped and has no setter, it is
		/// never written back to a column.
		/// </summary>
		[NotMapped] public string TextShort5 => TermUtils.GetTextShort(Text5);

		/// <summary>
		/// テキスト6
		/// </summary>
		[Column("text6")]
		public string Text6 { get => TermUtils.GetValue(_text6, 3905, this); set { if (SetField(ref _text6, TermUtils.ValueForSet(value, 3905, this)))OnPropertyChanged(nameof(TextShort6)); } }
		/// <summary>
		/// Reads Text6, which uses 3905; the shortening logic lives in TermUtils.GetTextShort and
		/// is not repeated here.
		/// </summary>
		[NotMapped] public string TextShort6 => TermUtils.GetTextShort(Text6);

		/// <summary>
		/// テキスト7
		/// </summary>
		[Column("text7")]
		public string Text7 { get => TermUtils.GetValue(_text7, 3906, this); set { if (SetField(ref _text7, TermUtils.ValueForSet(value, 3906, this)))OnPropertyChanged(nameof(TextShort7)); } }
		/// <summary>
		/// Reads Text7, which uses 3906; it changes only through Text7, whose setter raises the
		/// notification for it.
		/// </summary>
		[NotMapped] public string TextShort7 => TermUtils.GetTextShort(Text7);

		/// <summary>
		/// テキスト8
		/// </summary>
		[Column("text8")]
		public string Text8 { get => TermUtils.GetValue(_text8, 3907, this); set { if (SetField(ref _text8, TermUtils.ValueForSet(value, 3907, this)))OnPropertyChanged(nameof(TextShort8)); } }
		/// <summary>
		/// Reads Text8, which uses 3907; the value is recomputed on every access, so nothing can go
		/// stale inside the object.
		/// </summary>
		[NotMapped] public string TextShort8 => TermUtils.GetTextShort(Text8);

		/// <summary>
		/// テキスト9
		/// </summary>
		[Column("text9")]
		public string Text9 { get => TermUtils.GetValue(_text9, 3908, this); set { if (SetField(ref _text9, TermUtils.ValueForSet(value, 3908, this)))OnPropertyChanged(nameof(TextShort9)); } }
		/// <summary>
		/// Reads Text9, which uses 3908, and is announced by Text9's setter after a successful
		/// SetField.
		/// </summary>
		[NotMapped] public string TextShort9 => TermUtils.GetTextShort(Text9);

		/// <summary>
		/// テキスト10
		/// </summary>
		[Column("text10")]
		public string Text10 { get => TermUtils.GetValue(_text10, 3909, this); set { if (SetField(ref _text10, TermUtils.ValueForSet(value, 3909, this)))OnPropertyChanged(nameof(TextShort10)); } }
		/// <summary>
		/// Reads Text10, which uses 3909; like the others, it has no backing field.
		/// </summary>
		[NotMapped] public string TextShort10 => TermUtils.GetTextShort(Text10);

		/// <summary>
		/// テキスト11
		/// </summary>
		[Column("text11")]
		public string Text11 { get => TermUtils.GetValue(_text11, 3910, this); set { if (SetField(ref _text11, TermUtils.ValueForSet(value, 3910, this)))OnPropertyChanged(nameof(TextShort11)); } }
		/// <summary>
		/// Follows Text11, which uses 3910; it is refreshed through the OnPropertyChanged in
		/// Text11's setter.
		/// </summary>
		[NotMapped] public string TextShort11 => TermUtils.GetTextShort(Text11);

		/// <summary>
		/// テキスト12
		/// </summary>
		[Column("text12")]
		public string Text12 { get => TermUtils.GetValue(_text12, 3911, this); set { if (SetField(ref _text12, TermUtils.ValueForSet(value, 3911, this)))OnPropertyChanged(nameof(TextShort12)); } }
		/// <summary>
		/// Follows Text12, which uses 3911.
		/// </summary>
		[NotMapped] public string TextShort12 => TermUtils.GetTextShort(Text12);

		/// <summary>
		/// テキスト13
		/// </summary>
		[Column("text13")]
		public string Text13 { get => TermUtils.GetValue(_text13, 3912, this); set { if (SetField(ref _text13, TermUtils.ValueForSet(value, 3912, this)))OnPropertyChanged(nameof(TextShort13)); } }
		/// <summary>
		/// Follows Text13, which uses 3912; if Text13's setter drops its extra OnPropertyChanged,
		/// bound views keep showing the old short text.
		/// </summary>
		[NotMapped] public string TextShort13 => TermUtils.GetTextShort(Text13);

		/// <summary>
		/// テキスト14
		/// </summary>
		[Column("text14")]
		public string Text14 { get => TermUtils.GetValue(_text14, 3913, this); set { if (SetField(ref _text14, TermUtils.ValueForSet(value, 3913, this)))OnPropertyChanged(nameof(TextShort14)); } }
		/// <summary>
		/// Follows Text14, which uses 3913.
		/// </summary>
		[NotMapped] public string TextShort14 => TermUtils.GetTextShort(Text14);

		/// <summary>
		/// テキスト15
		/// </summary>
		[Column("text15")]
		public string Text15 { get => TermUtils.GetValue(_text15, 3914, this); set { if (SetField(ref _text15, TermUtils.ValueForSet(value, 3914, this)))OnPropertyChanged(nameof(TextShort15)); } }
		/// <summary>
		/// Follows Text15, which uses 3914; GetTextShort gets the post-GetValue string, not the raw
		/// field.
		/// </summary>
		[NotMapped] public string TextShort15 => TermUtils.GetTextShort(Text15);

		/// <summary>
		/// テキスト16
		/// </summary>
		[Column("text16")]
		public string Text16 { get => TermUtils.GetValue(_text16, 3915, this); set { if (SetField(ref _text16, TermUtils.ValueForSet(value, 3915, this)))OnPropertyChanged(nameof(TextShort16)); } }
		/// <summary>
		/// Follows Text16, which uses 3915.
		/// </summary>
		[NotMapped] public string TextShort16 => TermUtils.GetTextShort(Text16);

		/// <summary>
		/// テキスト17
		/// </summary>
		[Column("text17")]
		public string Text17 { get => TermUtils.GetValue(_text17, 3916, this); set { if (SetField(ref _text17, TermUtils.ValueForSet(value, 3916, this)))OnPropertyChanged(nameof(TextShort17)); } }
		/// <summary>
		/// Follows Text17, which uses 3916, and is announced together with Text17.
		/// </summary>
		[NotMapped] public string TextShort17 => TermUtils.GetTextShort(Text17);

		/// <summary>
		/// テキスト18
		/// </summary>
		[Column("text18")]
		public string Text18 { get => TermUtils.GetValue(_text18, 3917, this); set { if (SetField(ref _text18, TermUtils.ValueForSet(value, 3917, this)))OnPropertyChanged(nameof(TextShort18)); } }
		/// <summary>
		/// Follows Text18, which uses 3917.
		/// </summary>
		[NotMapped] public string TextShort18 => TermUtils.GetTextShort(Text18);

		/// <summary>
		/// テキスト19
		/// </summary>
		[Column("text19")]
		public string Text19 { get => TermUtils.GetValue(_text19, 3918, this); set { if (SetField(ref _text19, TermUtils.ValueForSet(value, 3918, this)))OnPropertyChanged(nameof(TextShort19)); } }
		/// <summary>
		/// Follows Text19, which uses 3918; it is excluded from mapping by NotMapped.
		/// </summary>
		[NotMapped] public string TextShort19 => TermUtils.GetTextShort(Text19);

		/// <summary>
		/// テキスト20
		/// </summary>
		[Column("text20")]
		public string Text20 { get => TermUtils.GetValue(_text20, 3919, this); set { if (SetField(ref _text20, TermUtils.ValueForSet(value, 3919, this)))OnPropertyChanged(nameof(TextShort20)); } }
		/// <summary>
		/// Follows Text20, which uses 3919.
		/// </summary>
		[NotMapped] public string TextShort20 => TermUtils.GetTextShort(Text20);

		/// <summary>
		/// テキスト21
		/// </summary>
		[Column("text21")]
		public string Text21 { get => TermUtils.GetValue(_text21, 3920, this); set { if (SetField(ref _text21, TermUtils.ValueForSet(value, 3920, this)))OnPropertyChanged(nameof(TextShort21)); } }
		/// <summary>
		/// Shortened view of Text21, which uses 3920; it is refreshed by the Text21 setter.
		/// </summary>
		[NotMapped] public string TextShort21 => TermUtils.GetTextShort(Text21);

		/// <summary>
		/// テキスト22
		/// </summary>
		[Column("text22")]
		public string Text22 { get => TermUtils.GetValue(_text22, 3921, this); set { if (SetField(ref _text22, TermUtils.ValueForSet(value, 3921, this)))OnPropertyChanged(nameof(TextShort22)); } }
		/// <summary>
		/// Shortened view of Text22, which uses 3921.
		/// </summary>
		[NotMapped] public string TextShort22 => TermUtils.GetTextShort(Text22);

		/// <summary>
		/// テキスト23
		/// </summary>
		[Column("text23")]
		public string Text23 { get => TermUtils.GetValue(_text23, 3922, this); set { if (SetField(ref _text23, TermUtils.ValueForSet(value, 3922, this)))OnPropertyChanged(nameof(TextShort23)); } }
		/// <summary>
		/// Shortened view of Text23, which uses 3922; it is computed per read.
		/// </summary>
		[NotMapped] public string TextShort23 => TermUtils.GetTextShort(Text23);

		/// <summary>
		/// テキスト24
		/// </summary>
		[Column("text24")]
		public string Text24 { get => TermUtils.GetValue(_text24, 3923, this); set { if (SetField(ref _text24, TermUtils.ValueForSet(value, 3923, this)))OnPropertyChanged(nameof(TextShort24)); } }
		/// <summary>
		/// Shortened view of Text24, which uses 3923.
		/// </summary>
		[NotMapped] public string TextShort24 => TermUtils.GetTextShort(Text24);

		/// <summary>
		/// テキスト25
		/// </summary>
		[Column("text25")]
		public string Text25 { get => TermUtils.GetValue(_text25, 3924, this); set { if (SetField(ref _text25, TermUtils.ValueForSet(value, 3924, this)))OnPropertyChanged(nameof(TextShort25)); } }
		/// <summary>
		/// Shortened view of Text25, which uses 3924, and is announced when Text25's SetField
		/// returns true.
		/// </summary>
		[NotMapped] public string TextShort25 => TermUtils.GetTextShort(Text25);

		/// <summary>
		/// テキスト26
		/// </summary>
		[Column("text26")]
		public string Text26 { get => TermUtils.GetValue(_text26, 3925, this); set { if (SetField(ref _text26, TermUtils.ValueForSet(value, 3925, this)))OnPropertyChanged(nameof(TextShort26)); } }
		/// <summary>
		/// Shortened view of Text26, which uses 3925.
		/// </summary>
		[NotMapped] public string TextShort26 => TermUtils.GetTextShort(Text26);

		/// <summary>
		/// テキスト27
		/// </summary>
		[Column("text27")]
		public string Text27 { get => TermUtils.GetValue(_text27, 3926, this); set { if (SetField(ref _text27, TermUtils.ValueForSet(value, 3926, this)))OnPropertyChanged(nameof(TextShort27)); } }
		/// <summary>
		/// Shortened view of Text27, which uses 3926; it is read-only and unmapped.
		/// </summary>
		[NotMapped] public string TextShort27 => TermUtils.GetTextShort(Text27);

		/// <summary>
		/// テキスト28
		/// </summary>
		[Column("text28")]
		public string Text28 { get => TermUtils.GetValue(_text28, 3927, this); set { if (SetField(ref _text28, TermUtils.ValueForSet(value, 3927, this)))OnPropertyChanged(nameof(TextShort28)); } }
		/// <summary>
		/// Shortened view of Text28, which uses 3927.
		/// </summary>
		[NotMapped] public string TextShort28 => TermUtils.GetTextShort(Text28);

		/// <summary>
		/// テキスト29
		/// </summary>
		[Column("text29")]
		public string Text29 { get => TermUtils.GetValue(_text29, 3928, this); set { if (SetField(ref _text29, TermUtils.ValueForSet(value, 3928, this)))OnPropertyChanged(nameof(TextShort29)); } }
		/// <summary>
		/// Shortened view of Text29, which uses 3928.
		/// </summary>
		[NotMapped] public string TextShort29 => TermUtils.GetTextShort(Text29);

		/// <summary>
		/// テキスト30
		/// </summary>
		[Column("text30")]
		public string Text30 { get => TermUtils.GetValue(_text30, 3929, this); set { if (SetField(ref _text30, TermUtils.ValueForSet(value, 3929, this)))OnPropertyChanged(nameof(TextShort30)); } }
		/// <summary>
		/// Shortened view of Text30, which uses 3929; the pattern continues unchanged through
		/// Text100.
		/// </summary>
		[NotMapped] public string TextShort30 => TermUtils.GetTextShort(Text30);

		/// <summary>
		/// テキスト31
		/// </summary>
		[Column("text31")]
		public string Text31 { get => TermUtils.GetValue(_text31, 3930, this); set { if (SetField(ref _text31, TermUtils.ValueForSet(value, 3930, this)))OnPropertyChanged(nameof(TextShort31)); } }
		/// <summary>
		/// Tied to Text31, which uses 3930; Text31's setter raises this name after storing.
		/// </summary>
		[NotMapped] public string TextShort31 => TermUtils.GetTextShort(Text31);

		/// <summary>
		/// テキスト32
		/// </summary>
		[Column("text32")]
		public string Text32 { get => TermUtils.GetValue(_text32, 3931, this); set { if (SetField(ref _text32, TermUtils.ValueForSet(value, 3931, this)))OnPropertyChanged(nameof(TextShort32)); } }
		/// <summary>
		/// Tied to Text32, which uses 3931.
		/// </summary>
		[NotMapped] public string TextShort32 => TermUtils.GetTextShort(Text32);

		/// <summary>
		/// テキスト33
		/// </summary>
		[Column("text33")]
		public string Text33 { get => TermUtils.GetValue(_text33, 3932, this); set { if (SetField(ref _text33, TermUtils.ValueForSet(value, 3932, this)))OnPropertyChanged(nameof(TextShort33)); } }
		/// <summary>
		/// Tied to Text33, which uses 3932, and is recomputed on access.
		/// </summary>
		[NotMapped] public string TextShort33 => TermUtils.GetTextShort(Text33);

		/// <summary>
		/// テキスト34
		/// </summary>
		[Column("text34")]
		public string Text34 { get => TermUtils.GetValue(_text34, 3933, this); set { if (SetField(ref _text34, TermUtils.ValueForSet(value, 3933, this)))OnPropertyChanged(nameof(TextShort34)); } }
		/// <summary>
		/// Tied to Text34, which uses 3933.
		/// </summary>
		[NotMapped] public string TextShort34 => TermUtils.GetTextShort(Text34);

		/// <summary>
		/// テキスト35
		/// </summary>
		[Column("text35")]
		public string Text35 { get => TermUtils.GetValue(_text35, 3934, this); set { if (SetField(ref _text35, TermUtils.ValueForSet(value, 3934, this)))OnPropertyChanged(nameof(TextShort35)); } }
		/// <summary>
		/// Tied to Text35, which uses 3934; it is never persisted.
		/// </summary>
		[NotMapped] public string TextShort35 => TermUtils.GetTextShort(Text35);

		/// <summary>
		/// テキスト36
		/// </summary>
		[Column("text36")]
		public string Text36 { get => TermUtils.GetValue(_text36, 3935, this); set { if (SetField(ref _text36, TermUtils.ValueForSet(value, 3935, this)))OnPropertyChanged(nameof(TextShort36)); } }
		/// <summary>
		/// Tied to Text36, which uses 3935.
		/// </summary>
		[NotMapped] public string TextShort36 => TermUtils.GetTextShort(Text36);

		/// <summary>
		/// テキスト37
		/// </summary>
		[Column("text37")]
		public string Text37 { get => TermUtils.GetValue(_text37, 3936, this); set { if (SetField(ref _text37, TermUtils.ValueForSet(value, 3936, this)))OnPropertyChanged(nameof(TextShort37)); } }
		/// <summary>
		/// Tied to Text37, which uses 3936, and is announced by its text setter.
		/// </summary>
		[NotMapped] public string TextShort37 => TermUtils.GetTextShort(Text37);

		/// <summary>
		/// テキスト38
		/// </summary>
		[Column("text38")]
		public string Text38 { get => TermUtils.GetValue(_text38, 3937, this); set { if (SetField(ref _text38, TermUtils.ValueForSet(value, 3937, this)))OnPropertyChanged(nameof(TextShort38)); } }
		/// <summary>
		/// Tied to Text38, which uses 3937.
		/// </summary>
		[NotMapped] public string TextShort38 => TermUtils.GetTextShort(Text38);

		/// <summary>
		/// テキスト39
		/// </summary>
		[Column("text39")]
		public string Text39 { get => TermUtils.GetValue(_text39, 3938, this); set { if (SetField(ref _text39, TermUtils.ValueForSet(value, 3938, this)))OnPropertyChanged(nameof(TextShort39)); } }
		/// <summary>
		/// Tied to Text39, which uses 3938.
		/// </summary>
		[NotMapped] public string TextShort39 => TermUtils.GetTextShort(Text39);

		/// <summary>
		/// テキスト40
		/// </summary>
		[Column("text40")]
		public string Text40 { get => TermUtils.GetValue(_text40, 3939, this); set { if (SetField(ref _text40, TermUtils.ValueForSet(value, 3939, this)))OnPropertyChanged(nameof(TextShort40)); } }
		/// <summary>
		/// Tied to Text40, which uses 3939; GetTextShort sees the GetValue result.
		/// </summary>
		[NotMapped] public string TextShort40 => TermUtils.GetTextShort(Text40);

		/// <summary>
		/// テキスト41
		/// </summary>
		[Column("text41")]
		public string Text41 { get => TermUtils.GetValue(_text41, 3940, this); set { if (SetField(ref _text41, TermUtils.ValueForSet(value, 3940, this)))OnPropertyChanged(nameof(TextShort41)); } }
		/// <summary>
		/// Mirrors Text41, which uses 3940, in shortened form; it is refreshed from Text41's
		/// setter.
		/// </summary>
		[NotMapped] public string TextShort41 => TermUtils.GetTextShort(Text41);

		/// <summary>
		/// テキスト42
		/// </summary>
		[Column("text42")]
		public string Text42 { get => TermUtils.GetValue(_text42, 3941, this); set { if (SetField(ref _text42, TermUtils.ValueForSet(value, 3941, this)))OnPropertyChanged(nameof(TextShort42)); } }
		/// <summary>
		/// Mirrors Text42, which uses 3941.
		/// </summary>
		[NotMapped] public string TextShort42 => TermUtils.GetTextShort(Text42);

		/// <summary>
		/// テキスト43
		/// </summary>
		[Column("text43")]
		public string Text43 { get => TermUtils.GetValue(_text43, 3942, this); set { if (SetField(ref _text43, TermUtils.ValueForSet(value, 3942, this)))OnPropertyChanged(nameof(TextShort43)); } }
		/// <summary>
		/// Mirrors Text43, which uses 3942.
		/// </summary>
		[NotMapped] public string TextShort43 => TermUtils.GetTextShort(Text43);

		/// <summary>
		/// テキスト44
		/// </summary>
		[Column("text44")]
		public string Text44 { get => TermUtils.GetValue(_text44, 3943, this); set { if (SetField(ref _text44, TermUtils.ValueForSet(value, 3943, this)))OnPropertyChanged(nameof(TextShort44)); } }
		/// <summary>
		/// Mirrors Text44, which uses 3943; it has no field of its own.
		/// </summary>
		[NotMapped] public string TextShort44 => TermUtils.GetTextShort(Text44);

		/// <summary>
		/// テキスト45
		/// </summary>
		[Column("text45")]
		public string Text45 { get => TermUtils.GetValue(_text45, 3944, this); set { if (SetField(ref _text45, TermUtils.ValueForSet(value, 3944, this)))OnPropertyChanged(nameof(TextShort45)); } }
		/// <summary>
		/// Mirrors Text45, which uses 3944.
		/// </summary>
		[NotMapped] public string TextShort45 => TermUtils.GetTextShort(Text45);

		/// <summary>
		/// テキスト46
		/// </summary>
		[Column("text46")]
		public string Text46 { get => TermUtils.GetValue(_text46, 3945, this); set { if (SetField(ref _text46, TermUtils.ValueForSet(value, 3945, this)))OnPropertyChanged(nameof(TextShort46)); } }
		/// <summary>
		/// Mirrors Text46, which uses 3945, and is announced when Text46 changes.
		/// </summary>
		[NotMapped] public string TextShort46 => TermUtils.GetTextShort(Text46);

		/// <summary>
		/// テキスト47
		/// </summary>
		[Column("text47")]
		public string Text47 { get => TermUtils.GetValue(_text47, 3946, this); set { if (SetField(ref _text47, TermUtils.ValueForSet(value, 3946, this)))OnPropertyChanged(nameof(TextShort47)); } }
		/// <summary>
		/// Mirrors Text47, which uses 3946.
		/// </summary>
		[NotMapped] public string TextShort47 => TermUtils.GetTextShort(Text47);

		/// <summary>
		/// テキスト48
		/// </summary>
		[Column("text48")]
		public string Text48 { get => TermUtils.GetValue(_text48, 3947, this); set { if (SetField(ref _text48, TermUtils.ValueForSet(value, 3947, this)))OnPropertyChanged(nameof(TextShort48)); } }
		/// <summary>
		/// Mirrors Text48, which uses 3947; it is unmapped.
		/// </summary>
		[NotMapped] public string TextShort48 => TermUtils.GetTextShort(Text48);

		/// <summary>
		/// テキスト49
		/// </summary>
		[Column("text49")]
		public string Text49 { get => TermUtils.GetValue(_text49, 3948, this); set { if (SetField(ref _text49, TermUtils.ValueForSet(value, 3948, this)))OnPropertyChanged(nameof(TextShort49)); } }
		/// <summary>
		/// Mirrors Text49, which uses 3948.
		/// </summary>
		[NotMapped] public string TextShort49 => TermUtils.GetTextShort(Text49);

		/// <summary>
		/// テキスト50
		/// </summary>
		[Column("text50")]
		public string Text50 { get => TermUtils.GetValue(_text50, 3949, this); set { if (SetField(ref _text50, TermUtils.ValueForSet(value, 3949, this)))OnPropertyChanged(nameof(TextShort50)); } }
		/// <summary>
		/// Mirrors Text50, which uses 3949, the midpoint of the text block.
		/// </summary>
		[NotMapped] public string TextShort50 => TermUtils.GetTextShort(Text50);

		/// <summary>
		/// テキスト51
		/// </summary>
		[Column("text51")]
		public string Text51 { get => TermUtils.GetValue(_text51, 3950, this); set { if (SetField(ref _text51, TermUtils.ValueForSet(value, 3950, this)))OnPropertyChanged(nameof(TextShort51)); } }
		/// <summary>
		/// Short form of Text51, which uses 3950; Text51's setter triggers its refresh.
		/// </summary>
		[NotMapped] public string TextShort51 => TermUtils.GetTextShort(Text51);

		/// <summary>
		/// テキスト52
		/// </summary>
		[Column("text52")]
		public string Text52 { get => TermUtils.GetValue(_text52, 3951, this); set { if (SetField(ref _text52, TermUtils.ValueForSet(value, 3951, this)))OnPropertyChanged(nameof(TextShort52)); } }
		/// <summary>
		/// Short form of Text52, which uses 3951.
		/// </summary>
		[NotMapped] public string TextShort52 => TermUtils.GetTextShort(Text52);

		/// <summary>
		/// テキスト53
		/// </summary>
		[Column("text53")]
		public string Text53 { get => TermUtils.GetValue(_text53, 3952, this); set { if (SetField(ref _text53, TermUtils.ValueForSet(value, 3952, this)))OnPropertyChanged(nameof(TextShort53)); } }
		/// <summary>
		/// Short form of Text53, which uses 3952.
		/// </summary>
		[NotMapped] public string TextShort53 => TermUtils.GetTextShort(Text53);

		/// <summary>
		/// テキスト54
		/// </summary>
		[Column("text54")]
		public string Text54 { get => TermUtils.GetValue(_text54, 3953, this); set { if (SetField(ref _text54, TermUtils.ValueForSet(value, 3953, this)))OnPropertyChanged(nameof(TextShort54)); } }
		/// <summary>
		/// Short form of Text54, which uses 3953; it is evaluated on each get.
		/// </summary>
		[NotMapped] public string TextShort54 => TermUtils.GetTextShort(Text54);

		/// <summary>
		/// テキスト55
		/// </summary>
		[Column("text55")]
		public string Text55 { get => TermUtils.GetValue(_text55, 3954, this); set { if (SetField(ref _text55, TermUtils.ValueForSet(value, 3954, this)))OnPropertyChanged(nameof(TextShort55)); } }
		/// <summary>
		/// Short form of Text55, which uses 3954.
		/// </summary>
		[NotMapped] public string TextShort55 => TermUtils.GetTextShort(Text55);

		/// <summary>
		/// テキスト56
		/// </summary>
		[Column("text56")]
		public string Text56 { get => TermUtils.GetValue(_text56, 3955, this); set { if (SetField(ref _text56, TermUtils.ValueForSet(value, 3955, this)))OnPropertyChanged(nameof(TextShort56)); } }
		/// <summary>
		/// Short form of Text56, which uses 3955.
		/// </summary>
		[NotMapped] public string TextShort56 => TermUtils.GetTextShort(Text56);

		/// <summary>
		/// テキスト57
		/// </summary>
		[Column("text57")]
		public string Text57 { get => TermUtils.GetValue(_text57, 3956, this); set { if (SetField(ref _text57, TermUtils.ValueForSet(value, 3956, this)))OnPropertyChanged(nameof(TextShort57)); } }
		/// <summary>
		/// Short form of Text57, which uses 3956, and is announced alongside it.
		/// </summary>
		[NotMapped] public string TextShort57 => TermUtils.GetTextShort(Text57);

		/// <summary>
		/// テキスト58
		/// </summary>
		[Column("text58")]
		public string Text58 { get => TermUtils.GetValue(_text58, 3957, this); set { if (SetField(ref _text58, TermUtils.ValueForSet(value, 3957, this)))OnPropertyChanged(nameof(TextShort58)); } }
		/// <summary>
		/// Short form of Text58, which uses 3957.
		/// </summary>
		[NotMapped] public string TextShort58 => TermUtils.GetTextShort(Text58);

		/// <summary>
		/// テキスト59
		/// </summary>
		[Column("text59")]
		public string Text59 { get => TermUtils.GetValue(_text59, 3958, this); set { if (SetField(ref _text59, TermUtils.ValueForSet(value, 3958, this)))OnPropertyChanged(nameof(TextShort59)); } }
		/// <summary>
		/// Short form of Text59, which uses 3958.
		/// </summary>
		[NotMapped] public string TextShort59 => TermUtils.GetTextShort(Text59);

		/// <summary>
		/// テキスト60
		/// </summary>
		[Column("text60")]
		public string Text60 { get => TermUtils.GetValue(_text60, 3959, this); set { if (SetField(ref _text60, TermUtils.ValueForSet(value, 3959, this)))OnPropertyChanged(nameof(TextShort60)); } }
		/// <summary>
		/// Short form of Text60, which uses 3959; it is not stored.
		/// </summary>
		[NotMapped] public string TextShort60 => TermUtils.GetTextShort(Text60);

		/// <summary>
		/// テキスト61
		/// </summary>
		[Column("text61")]
		public string Text61 { get => TermUtils.GetValue(_text61, 3960, this); set { if (SetField(ref _text61, TermUtils.ValueForSet(value, 3960, this)))OnPropertyChanged(nameof(TextShort61)); } }
		/// <summary>
		/// From Text61, which uses 3960; it is refreshed by the setter's nameof notification.
		/// </summary>
		[NotMapped] public string TextShort61 => TermUtils.GetTextShort(Text61);

		/// <summary>
		/// テキスト62
		/// </summary>
		[Column("text62")]
		public string Text62 { get => TermUtils.GetValue(_text62, 3961, this); set { if (SetField(ref _text62, TermUtils.ValueForSet(value, 3961, this)))OnPropertyChanged(nameof(TextShort62)); } }
		/// <summary>
		/// From Text62, which uses 3961.
		/// </summary>
		[NotMapped] public string TextShort62 => TermUtils.GetTextShort(Text62);

		/// <summary>
		/// テキスト63
		/// </summary>
		[Column("text63")]
		public string Text63 { get => TermUtils.GetValue(_text63, 3962, this); set { if (SetField(ref _text63, TermUtils.ValueForSet(value, 3962, this)))OnPropertyChanged(nameof(TextShort63)); } }
		/// <summary>
		/// From Text63, which uses 3962.
		/// </summary>
		[NotMapped] public string TextShort63 => TermUtils.GetTextShort(Text63);

		/// <summary>
		/// テキスト64
		/// </summary>
		[Column("text64")]
		public string Text64 { get => TermUtils.GetValue(_text64, 3963, this); set { if (SetField(ref _text64, TermUtils.ValueForSet(value, 3963, this)))OnPropertyChanged(nameof(TextShort64)); } }
		/// <summary>
		/// From Text64, which uses 3963, and is recomputed each read.
		/// </summary>
		[NotMapped] public string TextShort64 => TermUtils.GetTextShort(Text64);

		/// <summary>
		/// テキスト65
		/// </summary>
		[Column("text65")]
		public string Text65 { get => TermUtils.GetValue(_text65, 3964, this); set { if (SetField(ref _text65, TermUtils.ValueForSet(value, 3964, this)))OnPropertyChanged(nameof(TextShort65)); } }
		/// <summary>
		/// From Text65, which uses 3964.
		/// </summary>
		[NotMapped] public string TextShort65 => TermUtils.GetTextShort(Text65);

		/// <summary>
		/// テキスト66
		/// </summary>
		[Column("text66")]
		public string Text66 { get => TermUtils.GetValue(_text66, 3965, this); set { if (SetField(ref _text66, TermUtils.ValueForSet(value, 3965, this)))OnPropertyChanged(nameof(TextShort66)); } }
		/// <summary>
		/// From Text66, which uses 3965.
		/// </summary>
		[NotMapped] public string TextShort66 => TermUtils.GetTextShort(Text66);

		/// <summary>
		/// テキスト67
		/// </summary>
		[Column("text67")]
		public string Text67 { get => TermUtils.GetValue(_text67, 3966, this); set { if (SetField(ref _text67, TermUtils.ValueForSet(value, 3966, this)))OnPropertyChanged(nameof(TextShort67)); } }
		/// <summary>
		/// From Text67, which uses 3966; it is unmapped.
		/// </summary>
		[NotMapped] public string TextShort67 => TermUtils.GetTextShort(Text67);

		/// <summary>
		/// テキスト68
		/// </summary>
		[Column("text68")]
		public string Text68 { get => TermUtils.GetValue(_text68, 3967, this); set { if (SetField(ref _text68, TermUtils.ValueForSet(value, 3967, this)))OnPropertyChanged(nameof(TextShort68)); } }
		/// <summary>
		/// From Text68, which uses 3967.
		/// </summary>
		[NotMapped] public string TextShort68 => TermUtils.GetTextShort(Text68);

		/// <summary>
		/// テキスト69
		/// </summary>
		[Column("text69")]
		public string Text69 { get => TermUtils.GetValue(_text69, 3968, this); set { if (SetField(ref _text69, TermUtils.ValueForSet(value, 3968, this)))OnPropertyChanged(nameof(TextShort69)); } }
		/// <summary>
		/// From Text69, which uses 3968.
		/// </summary>
		[NotMapped] public string TextShort69 => TermUtils.GetTextShort(Text69);

		/// <summary>
		/// テキスト70
		/// </summary>
		[Column("text70")]
		public string Text70 { get => TermUtils.GetValue(_text70, 3969, this); set { if (SetField(ref _text70, TermUtils.ValueForSet(value, 3969, this)))OnPropertyChanged(nameof(TextShort70)); } }
		/// <summary>
		/// From Text70, which uses 3969, and is announced by Text70.
		/// </summary>
		[NotMapped] public string TextShort70 => TermUtils.GetTextShort(Text70);

		/// <summary>
		/// テキスト71
		/// </summary>
		[Column("text71")]
		public string Text71 { get => TermUtils.GetValue(_text71, 3970, this); set { if (SetField(ref _text71, TermUtils.ValueForSet(value, 3970, this)))OnPropertyChanged(nameof(TextShort71)); } }
		/// <summary>
		/// Depends on Text71, which uses 3970; it updates when Text71's SetField succeeds.
		/// </summary>
		[NotMapped] public string TextShort71 => TermUtils.GetTextShort(Text71);

		/// <summary>
		/// テキスト72
		/// </summary>
		[Column("text72")]
		public string Text72 { get => TermUtils.GetValue(_text72, 3971, this); set { if (SetField(ref _text72, TermUtils.ValueForSet(value, 3971, this)))OnPropertyChanged(nameof(TextShort72)); } }
		/// <summary>
		/// Depends on Text72, which uses 3971.
		/// </summary>
		[NotMapped] public string TextShort72 => TermUtils.GetTextShort(Text72);

		/// <summary>
		/// テキスト73
		/// </summary>
		[Column("text73")]
		public string Text73 { get => TermUtils.GetValue(_text73, 3972, this); set { if (SetField(ref _text73, TermUtils.ValueForSet(value, 3972, this)))OnPropertyChanged(nameof(TextShort73)); } }
		/// <summary>
		/// Depends on Text73, which uses 3972.
		/// </summary>
		[NotMapped] public string TextShort73 => TermUtils.GetTextShort(Text73);

		/// <summary>
		/// テキスト74
		/// </summary>
		[Column("text74")]
		public string Text74 { get => TermUtils.GetValue(_text74, 3973, this); set { if (SetField(ref _text74, TermUtils.ValueForSet(value, 3973, this)))OnPropertyChanged(nameof(TextShort74)); } }
		/// <summary>
		/// Depends on Text74, which uses 3973, and is derived on access.
		/// </summary>
		[NotMapped] public string TextShort74 => TermUtils.GetTextShort(Text74);

		/// <summary>
		/// テキスト75
		/// </summary>
		[Column("text75")]
		public string Text75 { get => TermUtils.GetValue(_text75, 3974, this); set { if (SetField(ref _text75, TermUtils.ValueForSet(value, 3974, this)))OnPropertyChanged(nameof(TextShort75)); } }
		/// <summary>
		/// Depends on Text75, which uses 3974.
		/// </summary>
		[NotMapped] public string TextShort75 => TermUtils.GetTextShort(Text75);

		/// <summary>
		/// テキスト76
		/// </summary>
		[Column("text76")]
		public string Text76 { get => TermUtils.GetValue(_text76, 3975, this); set { if (SetField(ref _text76, TermUtils.ValueForSet(value, 3975, this)))OnPropertyChanged(nameof(TextShort76)); } }
		/// <summary>
		/// Depends on Text76, which uses 3975.
		/// </summary>
		[NotMapped] public string TextShort76 => TermUtils.GetTextShort(Text76);

		/// <summary>
		/// テキスト77
		/// </summary>
		[Column("text77")]
		public string Text77 { get => TermUtils.GetValue(_text77, 3976, this); set { if (SetField(ref _text77, TermUtils.ValueForSet(value, 3976, this)))OnPropertyChanged(nameof(TextShort77)); } }
		/// <summary>
		/// Depends on Text77, which uses 3976; it has no column.
		/// </summary>
		[NotMapped] public string TextShort77 => TermUtils.GetTextShort(Text77);

		/// <summary>
		/// テキスト78
		/// </summary>
		[Column("text78")]
		public string Text78 { get => TermUtils.GetValue(_text78, 3977, this); set { if (SetField(ref _text78, TermUtils.ValueForSet(value, 3977, this)))OnPropertyChanged(nameof(TextShort78)); } }
		/// <summary>
		/// Depends on Text78, which uses 3977.
		/// </summary>
		[NotMapped] public string TextShort78 => TermUtils.GetTextShort(Text78);

		/// <summary>
		/// テキスト79
		/// </summary>
		[Column("text79")]
		public string Text79 { get => TermUtils.GetValue(_text79, 3978, this); set { if (SetField(ref _text79, TermUtils.ValueForSet(value, 3978, this)))OnPropertyChanged(nameof(TextShort79)); } }
		/// <summary>
		/// Depends on Text79, which uses 3978.
		/// </summary>
		[NotMapped] public string TextShort79 => TermUtils.GetTextShort(Text79);

		/// <summary>
		/// テキスト80
		/// </summary>
		[Column("text80")]
		public string Text80 { get => TermUtils.GetValue(_text80, 3979, this); set { if (SetField(ref _text80, TermUtils.ValueForSet(value, 3979, this)))OnPropertyChanged(nameof(TextShort80)); } }
		/// <summary>
		/// Depends on Text80, which uses 3979, and is refreshed from its setter.
		/// </summary>
		[NotMapped] public string TextShort80 => TermUtils.GetTextShort(Text80);

		/// <summary>
		/// テキスト81
		/// </summary>
		[Column("text81")]
		public string Text81 { get => TermUtils.GetValue(_text81, 3980, this); set { if (SetField(ref _text81, TermUtils.ValueForSet(value, 3980, this)))OnPropertyChanged(nameof(TextShort81)); } }
		/// <summary>
		/// Computed from Text81, which uses 3980; it is announced when Text81 stores a value.
		/// </summary>
		[NotMapped] public string TextShort81 => TermUtils.GetTextShort(Text81);

		/// <summary>
		/// テキスト82
		/// </summary>
		[Column("text82")]
		public string Text82 { get => TermUtils.GetValue(_text82, 3981, this); set { if (SetField(ref _text82, TermUtils.ValueForSet(value, 3981, this)))OnPropertyChanged(nameof(TextShort82)); } }
		/// <summary>
		/// Computed from Text82, which uses 3981.
		/// </summary>
		[NotMapped] public string TextShort82 => TermUtils.GetTextShort(Text82);

		/// <summary>
		/// テキスト83
		/// </summary>
		[Column("text83")]
		public string Text83 { get => TermUtils.GetValue(_text83, 3982, this); set { if (SetField(ref _text83, TermUtils.ValueForSet(value, 3982, this)))OnPropertyChanged(nameof(TextShort83)); } }
		/// <summary>
		/// Computed from Text83, which uses 3982.
		/// </summary>
		[NotMapped] public string TextShort83 => TermUtils.GetTextShort(Text83);

		/// <summary>
		/// テキスト84
		/// </summary>
		[Column("text84")]
		public string Text84 { get => TermUtils.GetValue(_text84, 3983, this); set { if (SetField(ref _text84, TermUtils.ValueForSet(value, 3983, this)))OnPropertyChanged(nameof(TextShort84)); } }
		/// <summary>
		/// Computed from Text84, which uses 3983, on every read.
		/// </summary>
		[NotMapped] public string TextShort84 => TermUtils.GetTextShort(Text84);

		/// <summary>
		/// テキスト85
		/// </summary>
		[Column("text85")]
		public string Text85 { get => TermUtils.GetValue(_text85, 3984, this); set { if (SetField(ref _text85, TermUtils.ValueForSet(value, 3984, this)))OnPropertyChanged(nameof(TextShort85)); } }
		/// <summary>
		/// Computed from Text85, which uses 3984.
		/// </summary>
		[NotMapped] public string TextShort85 => TermUtils.GetTextShort(Text85);

		/// <summary>
		/// テキスト86
		/// </summary>
		[Column("text86")]
		public string Text86 { get => TermUtils.GetValue(_text86, 3985, this); set { if (SetField(ref _text86, TermUtils.ValueForSet(value, 3985, this)))OnPropertyChanged(nameof(TextShort86)); } }
		/// <summary>
		/// Computed from Text86, which uses 3985.
		/// </summary>
		[NotMapped] public string TextShort86 => TermUtils.GetTextShort(Text86);

		/// <summary>
		/// テキスト87
		/// </summary>
		[Column("text87")]
		public string Text87 { get => TermUtils.GetValue(_text87, 3986, this); set { if (SetField(ref _text87, TermUtils.ValueForSet(value, 3986, this)))OnPropertyChanged(nameof(TextShort87)); } }
		/// <summary>
		/// Computed from Text87, which uses 3986; it is unmapped.
		/// </summary>
		[NotMapped] public string TextShort87 => TermUtils.GetTextShort(Text87);

		/// <summary>
		/// テキスト88
		/// </summary>
		[Column("text88")]
		public string Text88 { get => TermUtils.GetValue(_text88, 3987, this); set { if (SetField(ref _text88, TermUtils.ValueForSet(value, 3987, this)))OnPropertyChanged(nameof(TextShort88)); } }
		/// <summary>
		/// Computed from Text88, which uses 3987.
		/// </summary>
		[NotMapped] public string TextShort88 => TermUtils.GetTextShort(Text88);

		/// <summary>
		/// テキスト89
		/// </summary>
		[Column("text89")]
		public string Text89 { get => TermUtils.GetValue(_text89, 3988, this); set { if (SetField(ref _text89, TermUtils.ValueForSet(value, 3988, this)))OnPropertyChanged(nameof(TextShort89)); } }
		/// <summary>
		/// Computed from Text89, which uses 3988.
		/// </summary>
		[NotMapped] public string TextShort89 => TermUtils.GetTextShort(Text89);

		/// <summary>
		/// テキスト90
		/// </summary>
		[Column("text90")]
		public string Text90 { get => TermUtils.GetValue(_text90, 3989, this); set { if (SetField(ref _text90, TermUtils.ValueForSet(value, 3989, this)))OnPropertyChanged(nameof(TextShort90)); } }
		/// <summary>
		/// Computed from Text90, which uses 3989, and is refreshed by Text90.
		/// </summary>
		[NotMapped] public string TextShort90 => TermUtils.GetTextShort(Text90);

		/// <summary>
		/// テキスト91
		/// </summary>
		[Column("text91")]
		public string Text91 { get => TermUtils.GetValue(_text91, 3990, this); set { if (SetField(ref _text91, TermUtils.ValueForSet(value, 3990, this)))OnPropertyChanged(nameof(TextShort91)); } }
		/// <summary>
		/// Based on Text91, which uses 3990; Text91's setter raises its change.
		/// </summary>
		[NotMapped] public string TextShort91 => TermUtils.GetTextShort(Text91);

		/// <summary>
		/// テキスト92
		/// </summary>
		[Column("text92")]
		public string Text92 { get => TermUtils.GetValue(_text92, 3991, this); set { if (SetField(ref _text92, TermUtils.ValueForSet(value, 3991, this)))OnPropertyChanged(nameof(TextShort92)); } }
		/// <summary>
		/// Based on Text92, which uses 3991.
		/// </summary>
		[NotMapped] public string TextShort92 => TermUtils.GetTextShort(Text92);

		/// <summary>
		/// テキスト93
		/// </summary>
		[Column("text93")]
		public string Text93 { get => TermUtils.GetValue(_text93, 3992, this); set { if (SetField(ref _text93, TermUtils.ValueForSet(value, 3992, this)))OnPropertyChanged(nameof(TextShort93)); } }
		/// <summary>
		/// Based on Text93, which uses 3992.
		/// </summary>
		[NotMapped] public string TextShort93 => TermUtils.GetTextShort(Text93);

		/// <summary>
		/// テキスト94
		/// </summary>
		[Column("text94")]
		public string Text94 { get => TermUtils.GetValue(_text94, 3993, this); set { if (SetField(ref _text94, TermUtils.ValueForSet(value, 3993, this)))OnPropertyChanged(nameof(TextShort94)); } }
		/// <summary>
		/// Based on Text94, which uses 3993, and is recomputed per access.
		/// </summary>
		[NotMapped] public string TextShort94 => TermUtils.GetTextShort(Text94);

		/// <summary>
		/// テキスト95
		/// </summary>
		[Column("text95")]
		public string Text95 { get => TermUtils.GetValue(_text95, 3994, this); set { if (SetField(ref _text95, TermUtils.ValueForSet(value, 3994, this)))OnPropertyChanged(nameof(TextShort95)); } }
		/// <summary>
		/// Based on Text95, which uses 3994.
		/// </summary>
		[NotMapped] public string TextShort95 => TermUtils.GetTextShort(Text95);

		/// <summary>
		/// テキスト96
		/// </summary>
		[Column("text96")]
		public string Text96 { get => TermUtils.GetValue(_text96, 3995, this); set { if (SetField(ref _text96, TermUtils.ValueForSet(value, 3995, this)))OnPropertyChanged(nameof(TextShort96)); } }
		/// <summary>
		/// Based on Text96, which uses 3995.
		/// </summary>
		[NotMapped] public string TextShort96 => TermUtils.GetTextShort(Text96);

		/// <summary>
		/// テキスト97
		/// </summary>
		[Column("text97")]
		public string Text97 { get => TermUtils.GetValue(_text97, 3996, this); set { if (SetField(ref _text97, TermUtils.ValueForSet(value, 3996, this)))OnPropertyChanged(nameof(TextShort97)); } }
		/// <summary>
		/// Based on Text97, which uses 3996; it is never saved.
		/// </summary>
		[NotMapped] public string TextShort97 => TermUtils.GetTextShort(Text97);

		/// <summary>
		/// テキスト98
		/// </summary>
		[Column("text98")]
		public string Text98 { get => TermUtils.GetValue(_text98, 3997, this); set { if (SetField(ref _text98, TermUtils.ValueForSet(value, 3997, this)))OnPropertyChanged(nameof(TextShort98)); } }
		/// <summary>
		/// Based on Text98, which uses 3997.
		/// </summary>
		[NotMapped] public string TextShort98 => TermUtils.GetTextShort(Text98);

		/// <summary>
		/// テキスト99
		/// </summary>
		[Column("text99")]
		public string Text99 { get => TermUtils.GetValue(_text99, 3998, this); set { if (SetField(ref _text99, TermUtils.ValueForSet(value, 3998, this)))OnPropertyChanged(nameof(TextShort99)); } }
		/// <summary>
		/// Based on Text99, which uses 3998.
		/// </summary>
		[NotMapped] public string TextShort99 => TermUtils.GetTextShort(Text99);

		/// <summary>
		/// テキスト100
		/// </summary>
		[Column("text100")]
		public string Text100 { get => TermUtils.GetValue(_text100, 3999, this); set { if (SetField(ref _text100, TermUtils.ValueForSet(value, 3999, this)))OnPropertyChanged(nameof(TextShort100)); } }
		/// <summary>
		/// Based on Text100, which uses 3999, the last text slot. After this come the decimal
		/// slots, whose setters raise no extra notifications.
		/// </summary>
		[NotMapped] public string TextShort100 => TermUtils.GetTextShort(Text100);

		/// <summary>
		/// 数値1
		/// </summary>
		[Column("num1")]
		public decimal? Num1 { get => TermUtils.GetValue(_num1, 4000, this); set => SetField(ref _num1, TermUtils.ValueForSet(value, 4000, this)); }

		/// <summary>
		/// 数値2
		/// </summary>
		[Column("num2")]
		public decimal? Num2 { get => TermUtils.GetValue(_num2, 4001, this); set => SetField(ref _num2, TermUtils.ValueForSet(value, 4001, this)); }

		/// <summary>
		/// 数値3
		/// </summary>
		[Column("num3")]
		public decimal? Num3 { get => TermUtils.GetValue(_num3, 4002, this); set => SetField(ref _num3, TermUtils.ValueForSet(value, 4002, this)); }

		/// <summary>
		/// 数値4
		/// </summary>
		[Column("num4")]
		public decimal? Num4 { get => TermUtils.GetValue(_num4, 4003, this); set => SetField(ref _num4, TermUtils.ValueForSet(value, 4003, this)); }

		/// <summary>
		/// 数値5
		/// </summary>
		[Column("num5")]
		public decimal? Num5 { get => TermUtils.GetValue(_num5, 4004, this); set => SetField(ref _num5, TermUtils.ValueForSet(value, 4004, this)); }

		/// <summary>
		/// 数値6
		/// </summary>
		[Column("num6")]
		public decimal? Num6 { get => TermUtils.GetValue(_num6, 4005, this); set => SetField(ref _num6, TermUtils.ValueForSet(value, 4005, this)); }

		/// <summary>
		/// 数値7
		/// </summary>
		[Column("num7")]
		public decimal? Num7 { get => TermUtils.GetValue(_num7, 4006, this); set => SetField(ref _num7, TermUtils.ValueForSet(value, 4006, this)); }

		/// <summary>
		/// 数値8
		/// </summary>
		[Column("num8")]
		public decimal? Num8 { get => TermUtils.GetValue(_num8, 4007, this); set => SetField(ref _num8, TermUtils.ValueForSet(value, 4007, this)); }

		/// <summary>
		/// 数値9
		/// </summary>
		[Column("num9")]
		public decimal? Num9 { get => TermUtils.GetValue(_num9, 4008, this); set => SetField(ref _num9, TermUtils.ValueForSet(value, 4008, this)); }

		/// <summary>
		/// 数値10
		/// </summary>
		[Column("num10")]
		public decimal? Num10 { get => TermUtils.GetValue(_num10, 4009, this); set => SetField(ref _num10, TermUtils.ValueForSet(value, 4009, this)); }

		/// <summary>
		/// 数値11
		/// </summary>
		[Column("num11")]
		public decimal? Num11 { get => TermUtils.GetValue(_num11, 4010, this); set => SetField(ref _num11, TermUtils.ValueForSet(value, 4010, this)); }

		/// <summary>
		/// 数値12
		/// </summary>
		[Column("num12")]
		public decimal? Num12 { get => TermUtils.GetValue(_num12, 4011, this); set => SetField(ref _num12, TermUtils.ValueForSet(value, 4011, this)); }

		/// <summary>
		/// 数値13
		/// </summary>
		[Column("num13")]
		public decimal? Num13 { get => TermUtils.GetValue(_num13, 4012, this); set => SetField(ref _num13, TermUtils.ValueForSet(value, 4012, this)); }

		/// <summary>
		/// 数値14
		/// </summary>
		[Column("num14")]
		public decimal? Num14 { get => TermUtils.GetValue(_num14, 4013, this); set => SetField(ref _num14, TermUtils.ValueForSet(value, 4013, this)); }

		/// <summary>
		/// 数値15
		/// </summary>
		[Column("num15")]
		public decimal? Num15 { get => TermUtils.GetValue(_num15, 4014, this); set => SetField(ref _num15, TermUtils.ValueForSet(value, 4014, this)); }

		/// <summary>
		/// 数値16
		/// </summary>
		[Column("num16")]
		public decimal? Num16 { get => TermUtils.GetValue(_num16, 4015, this); set => SetField(ref _num16, TermUtils.ValueForSet(value, 4015, this)); }

		/// <summary>
		/// 数値17
		/// </summary>
		[Column("num17")]
		public decimal? Num17 { get => TermUtils.GetValue(_num17, 4016, this); set => SetField(ref _num17, TermUtils.ValueForSet(value, 4016, this)); }

		/// <summary>
		/// 数値18
		/// </summary>
		[Column("num18")]
		public decimal? Num18 { get => TermUtils.GetValue(_num18, 4017, this); set => SetField(ref _num18, TermUtils.ValueForSet(value, 4017, this)); }

		/// <summary>
		/// 数値19
		/// </summary>
		[Column("num19")]
		public decimal? Num19 { get => TermUtils.GetValue(_num19, 4018, this); set => SetField(ref _num19, TermUtils.ValueForSet(value, 4018, this)); }

		/// <summary>
		/// 数値20
		/// </summary>
		[Column("num20")]
		public decimal? Num20 { get => TermUtils.GetValue(_num20, 4019, this); set => SetField(ref _num20, TermUtils.ValueForSet(value, 4019, this)); }

		/// <summary>
		/// 数値1
		/// </summary>
		[Column("int1")]
		public int? Int1 { get => TermUtils.GetValue(_int1, 4020, this); set => SetField(ref _int1, TermUtils.ValueForSet(value, 4020, this)); }

		/// <summary>
		/// 数値2
		/// </summary>
		[Column("int2")]
		public int? Int2 { get => TermUtils.GetValue(_int2, 4021, this); set => SetField(ref _int2, TermUtils.ValueForSet(value, 4021, this)); }

		/// <summary>
		/// 数値3
		/// </summary>
		[Column("int3")]
		public int? Int3 { get => TermUtils.GetValue(_int3, 4022, this); set => SetField(ref _int3, TermUtils.ValueForSet(value, 4022, this)); }

		/// <summary>
		/// 数値4
		/// </summary>
		[Column("int4")]
		public int? Int4 { get => TermUtils.GetValue(_int4, 4023, this); set => SetField(ref _int4, TermUtils.ValueForSet(value, 4023, this)); }

		/// <summary>
		/// 数値5
		/// </summary>
		[Column("int5")]
		public int? Int5 { get => TermUtils.GetValue(_int5, 4024, this); set => SetField(ref _int5, TermUtils.ValueForSet(value, 4024, this)); }

		/// <summary>
		/// 数値6
		/// </summary>
		[Column("int6")]
		public int? Int6 { get => TermUtils.GetValue(_int6, 4025, this); set => SetField(ref _int6, TermUtils.ValueForSet(value, 4025, this)); }

		/// <summary>
		/// 数値7
		/// </summary>
		[Column("int7")]
		public int? Int7 { get => TermUtils.GetValue(_int7, 4026, this); set => SetField(ref _int7, TermUtils.ValueForSet(value, 4026, this)); }

		/// <summary>
		/// 数値8
		/// </summary>
		[Column("int8")]
		public int? Int8 { get => TermUtils.GetValue(_int8, 4027, this); set => SetField(ref _int8, TermUtils.ValueForSet(value, 4027, this)); }

		/// <summary>
		/// 数値9
		/// </summary>
		[Column("int9")]
		public int? Int9 { get => TermUtils.GetValue(_int9, 4028, this); set => SetField(ref _int9, TermUtils.ValueForSet(value, 4028, this)); }

		/// <summary>
		/// 数値10
		/// </summary>
		[Column("int10")]
		public int? Int10 { get => TermUtils.GetValue(_int10, 4029, this); set => SetField(ref _int10, TermUtils.ValueForSet(value, 4029, this)); }

		/// <summary>
		/// 数値11
		/// </summary>
		[Column("int11")]
		public int? Int11 { get => TermUtils.GetValue(_int11, 4030, this); set => SetField(ref _int11, TermUtils.ValueForSet(value, 4030, this)); }

		/// <summary>
		/// 数値12
		/// </summary>
		[Column("int12")]
		public int? Int12 { get => TermUtils.GetValue(_int12, 4031, this); set => SetField(ref _int12, TermUtils.ValueForSet(value, 4031, this)); }

		/// <summary>
		/// 数値13
		/// </summary>
		[Column("int13")]
		public int? Int13 { get => TermUtils.GetValue(_int13, 4032, this); set => SetField(ref _int13, TermUtils.ValueForSet(value, 4032, this)); }

		/// <summary>
		/// 数値14
		/// </summary>
		[Column("int14")]
		public int? Int14 { get => TermUtils.GetValue(_int14, 4033, this); set => SetField(ref _int14, TermUtils.ValueForSet(value, 4033, this)); }

		/// <summary>
		/// 数値15
		/// </summary>
		[Column("int15")]
		public int? Int15 { get => TermUtils.GetValue(_int15, 4034, this); set => SetField(ref _int15, TermUtils.ValueForSet(value, 4034, this)); }

		/// <summary>
		/// 数値16
		/// </summary>
		[Column("int16")]
		public int? Int16 { get => TermUtils.GetValue(_int16, 4035, this); set => SetField(ref _int16, TermUtils.ValueForSet(value, 4035, this)); }

		/// <summary>
		/// 数値17
		/// </summary>
		[Column("int17")]
		public int? Int17 { get => TermUtils.GetValue(_int17, 4036, this); set => SetField(ref _int17, TermUtils.ValueForSet(value, 4036, this)); }

		/// <summary>
		/// 数値18
		/// </summary>
		[Column("int18")]
		public int? Int18 { get => TermUtils.GetValue(_int18, 4037, this); set => SetField(ref _int18, TermUtils.ValueForSet(value, 4037, this)); }

		/// <summary>
		/// 数値19
		/// </summary>
		[Column("int19")]
		public int? Int19 { get => TermUtils.GetValue(_int19, 4038, this); set => SetField(ref _int19, TermUtils.ValueForSet(value, 4038, this)); }

		/// <summary>
		/// 数値20
		/// </summary>
		[Column("int20")]
		public int? Int20 { get => TermUtils.GetValue(_int20, 4039, this); set => SetField(ref _int20, TermUtils.ValueForSet(value, 4039, this)); }

		/// <summary>
		/// チェック1
		/// </summary>
		[Column("check1")]
		public bool Check1 { get => TermUtils.GetValue(_check1, 4040, this); set => SetField(ref _check1, TermUtils.ValueForSet(value, 4040, this)); }

		/// <summary>
		/// チェック2
		/// </summary>
		[Column("check2")]
		public bool Check2 { get => TermUtils.GetValue(_check2, 4041, this); set => SetField(ref _check2, TermUtils.ValueForSet(value, 4041, this)); }

		/// <summary>
		/// チェック3
		/// </summary>
		[Column("check3")]
		public bool Check3 { get => TermUtils.GetValue(_check3, 4042, this); set => SetField(ref _check3, TermUtils.ValueForSet(value, 4042, this)); }

		/// <summary>
		/// チェック4
		/// </summary>
		[Column("check4")]
		public bool Check4 { get => TermUtils.GetValue(_check4, 4043, this); set => SetField(ref _check4, TermUtils.ValueForSet(value, 4043, this)); }

		/// <summary>
		/// チェック5
		/// </summary>
		[Column("check5")]
		public bool Check5 { get => TermUtils.GetValue(_check5, 4044, this); set => SetField(ref _check5, TermUtils.ValueForSet(value, 4044, this)); }

		/// <summary>
		/// チェック6
		/// </summary>
		[Column("check6")]
		public bool Check6 { get => TermUtils.GetValue(_check6, 4045, this); set => SetField(ref _check6, TermUtils.ValueForSet(value, 4045, this)); }

		/// <summary>
		/// チェック7
		/// </summary>
		[Column("check7")]
		public bool Check7 { get => TermUtils.GetValue(_check7, 4046, this); set => SetField(ref _check7, TermUtils.ValueForSet(value, 4046, this)); }

		/// <summary>
		/// チェック8
		/// </summary>
		[Column("check8")]
		public bool Check8 { get => TermUtils.GetValue(_check8, 4047, this); set => SetField(ref _check8, TermUtils.ValueForSet(value, 4047, this)); }

		/// <summary>
		/// チェック9
		/// </summary>
		[Column("check9")]
		public bool Check9 { get => TermUtils.GetValue(_check9, 4048, this); set => SetField(ref _check9, TermUtils.ValueForSet(value, 4048, this)); }

		/// <summary>
		/// チェック10
		/// </summary>
		[Column("check10")]
		public bool Check10 { get => TermUtils.GetValue(_check10, 4049, this); set => SetField(ref _check10, TermUtils.ValueForSet(value, 4049, this)); }

		/// <summary>
		/// チェック11
		/// </summary>
		[Column("check11")]
		public bool Check11 { get => TermUtils.GetValue(_check11, 4050, this); set => SetField(ref _check11, TermUtils.ValueForSet(value, 4050, this)); }

		/// <summary>
		/// チェック12
		/// </summary>
		[Column("check12")]
		public bool Check12 { get => TermUtils.GetValue(_check12, 4051, this); set => SetField(ref _check12, TermUtils.ValueForSet(value, 4051, this)); }

		/// <summary>
		/// チェック13
		/// </summary>
		[Column("check13")]
		public bool Check13 { get => TermUtils.GetValue(_check13, 4052, this); set => SetField(ref _check13, TermUtils.ValueForSet(value, 4052, this)); }

		/// <summary>
		/// チェック14
		/// </summary>
		[Column("check14")]
		public bool Check14 { get => TermUtils.GetValue(_check14, 4053, this); set => SetField(ref _check14, TermUtils.ValueForSet(value, 4053, this)); }

		/// <summary>
		/// チェック15
		/// </summary>
		[Column("check15")]
		public bool Check15 { get => TermUtils.GetValue(_check15, 4054, this); set => SetField(ref _check15, TermUtils.ValueForSet(value, 4054, this)); }

		/// <summary>
		/// チェック16
		/// </summary>
		[Column("check16")]
		public bool Check16 { get => TermUtils.GetValue(_check16, 4055, this); set => SetField(ref _check16, TermUtils.ValueForSet(value, 4055, this)); }

		/// <summary>
		/// チェック17
		/// </summary>
		[Column("check17")]
		public bool Check17 { get => TermUtils.GetValue(_check17, 4056, this); set => SetField(ref _check17, TermUtils.ValueForSet(value, 4056, this)); }

		/// <summary>
		/// チェック18
		/// </summary>
		[Column("check18")]
		public bool Check18 { get => TermUtils.GetValue(_check18, 4057, this); set => SetField(ref _check18, TermUtils.ValueForSet(value, 4057, this)); }

		/// <summary>
		/// チェック19
		/// </summary>
		[Column("check19")]
		public bool Check19 { get => TermUtils.GetValue(_check19, 4058, this); set => SetField(ref _check19, TermUtils.ValueForSet(value, 4058, this)); }

		/// <summary>
		/// チェック20
		/// </summary>
		[Column("check20")]
		public bool Check20 { get => TermUtils.GetValue(_check20, 4059, this); set => SetField(ref _check20, TermUtils.ValueForSet(value, 4059, this)); }

		/// <summary>
		/// 日付1
		/// </summary>
		[Column("date1")]
		public DateTime? Date1 { get => TermUtils.GetValue(_date1, 4060, this); set { if (SetField(ref _date1, TermUtils.ValueForSet(value, 4060, this))) { Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null; if(Base!=null) Base.Date = _date1 != null ? _date1.Value : CreatedAt; } } }

		/// <summary>
		/// 日付2
		/// </summary>
		[Column("date2")]
		public DateTime? Date2 { get => TermUtils.GetValue(_date2, 4061, this); set => SetField(ref _date2, TermUtils.ValueForSet(value, 4061, this)); }

		/// <summary>
		/// 日付3
		/// </summary>
		[Column("date3")]
		public DateTime? Date3 { get => TermUtils.GetValue(_date3, 4062, this); set => SetField(ref _date3, TermUtils.ValueForSet(value, 4062, this)); }

		/// <summary>
		/// 日付4
		/// </summary>
		[Column("date4")]
		public DateTime? Date4 { get => TermUtils.GetValue(_date4, 4063, this); set => SetField(ref _date4, TermUtils.ValueForSet(value, 4063, this)); }

		/// <summary>
		/// 日付5
		/// </summary>
		[Column("date5")]
		public DateTime? Date5 { get => TermUtils.GetValue(_date5, 4064, this); set => SetField(ref _date5, TermUtils.ValueForSet(value, 4064, this)); }

		/// <summary>
		/// 日付6
		/// </summary>
		[Column("date6")]
		public DateTime? Date6 { get => TermUtils.GetValue(_date6, 4065, this); set => SetField(ref _date6, TermUtils.ValueForSet(value, 4065, this)); }

		/// <summary>
		/// 日付7
		/// </summary>
		[Column("date7")]
		public DateTime? Date7 { get => TermUtils.GetValue(_date7, 4066, this); set => SetField(ref _date7, TermUtils.ValueForSet(value, 4066, this)); }

		/// <summary>
		/// 日付8
		/// </summary>
		[Column("date8")]
		public DateTime? Date8 { get => TermUtils.GetValue(_date8, 4067, this); set => SetField(ref _date8, TermUtils.ValueForSet(value, 4067, this)); }

		/// <summary>
		/// 日付9
		/// </summary>
		[Column("date9")]
		public DateTime? Date9 { get => TermUtils.GetValue(_date9, 4068, this); set => SetField(ref _date9, TermUtils.ValueForSet(value, 4068, this)); }

		/// <summary>
		/// 日付10
		/// </summary>
		[Column("date10")]
		public DateTime? Date10 { get => TermUtils.GetValue(_date10, 4069, this); set => SetField(ref _date10, TermUtils.ValueForSet(value, 4069, this)); }

		/// <summary>
		/// 日付11
		/// </summary>
		[Column("date11")]
		public DateTime? Date11 { get => TermUtils.GetValue(_date11, 4070, this); set => SetField(ref _date11, TermUtils.ValueForSet(value, 4070, this)); }

		/// <summary>
		/// 日付12
		/// </summary>
		[Column("date12")]
		public DateTime? Date12 { get => TermUtils.GetValue(_date12, 4071, this); set => SetField(ref _date12, TermUtils.ValueForSet(value, 4071, this)); }

		/// <summary>
		/// 日付13
		/// </summary>
		[Column("date13")]
		public DateTime? Date13 { get => TermUtils.GetValue(_date13, 4072, this); set => SetField(ref _date13, TermUtils.ValueForSet(value, 4072, this)); }

		/// <summary>
		/// 日付14
		/// </summary>
		[Column("date14")]
		public DateTime? Date14 { get => TermUtils.GetValue(_date14, 4073, this); set => SetField(ref _date14, TermUtils.ValueForSet(value, 4073, this)); }

		/// <summary>
		/// 日付15
		/// </summary>
		[Column("date15")]
		public DateTime? Date15 { get => TermUtils.GetValue(_date15, 4074, this); set => SetField(ref _date15, TermUtils.ValueForSet(value, 4074, this)); }

		/// <summary>
		/// 日付16
		/// </summary>
		[Column("date16")]
		public DateTime? Date16 { get => TermUtils.GetValue(_date16, 4075, this); set => SetField(ref _date16, TermUtils.ValueForSet(value, 4075, this)); }

		/// <summary>
		/// 日付17
		/// </summary>
		[Column("date17")]
		public DateTime? Date17 { get => TermUtils.GetValue(_date17, 4076, this); set => SetField(ref _date17, TermUtils.ValueForSet(value, 4076, this)); }

		/// <summary>
		/// 日付18
		/// </summary>
		[Column("date18")]
		public DateTime? Date18 { get => TermUtils.GetValue(_date18, 4077, this); set => SetField(ref _date18, TermUtils.ValueForSet(value, 4077, this)); }

		/// <summary>
		/// 日付19
		/// </summary>
		[Column("date19")]
		public DateTime? Date19 { get => TermUtils.GetValue(_date19, 4078, this); set => SetField(ref _date19, TermUtils.ValueForSet(value, 4078, this)); }

		/// <summary>
		/// 日付20
		/// </summary>
		[Column("date20")]
		public DateTime? Date20 { get => TermUtils.GetValue(_date20, 4079, this); set => SetField(ref _date20, TermUtils.ValueForSet(value, 4079, this)); }
		/// <summary>
		/// 時間1
		/// </summary>
		[Column("time1")]
		public TimeSpan? Time1 { get => TermUtils.GetValue(_time1, 4080, this); set => SetField(ref _time1, TermUtils.ValueForSet(value, 4080, this)); }

		/// <summary>
		/// 時間2
		/// </summary>
		[Column("time2")]
		public TimeSpan? Time2 { get => TermUtils.GetValue(_time2, 4081, this); set => SetField(ref _time2, TermUtils.ValueForSet(value, 4081, this)); }

		/// <summary>
		/// 時間3
		/// </summary>
		[Column("time3")]
		public TimeSpan? Time3 { get => TermUtils.GetValue(_time3, 4082, this); set => SetField(ref _time3, TermUtils.ValueForSet(value, 4082, this)); }

		/// <summary>
		/// 時間4
		/// </summary>
		[Column("time4")]
		public TimeSpan? Time4 { get => TermUtils.GetValue(_time4, 4083, this); set => SetField(ref _time4, TermUtils.ValueForSet(value, 4083, this)); }

		/// <summary>
		/// 時間5
		/// </summary>
		[Column("time5")]
		public TimeSpan? Time5 { get => TermUtils.GetValue(_time5, 4084, this); set => SetField(ref _time5, TermUtils.ValueForSet(value, 4084, this)); }

		/// <summary>
		/// 時間6
		/// </summary>
		[Column("time6")]
		public TimeSpan? Time6 { get => TermUtils.GetValue(_time6, 4085, this); set => SetField(ref _time6, TermUtils.ValueForSet(value, 4085, this)); }

		/// <summary>
		/// 時間7
		/// </summary>
		[Column("time7")]
		public TimeSpan? Time7 { get => TermUtils.GetValue(_time7, 4086, this); set => SetField(ref _time7, TermUtils.ValueForSet(value, 4086, this)); }

		/// <summary>
		/// 時間8
		/// </summary>
		[Column("time8")]
		public TimeSpan? Time8 { get => TermUtils.GetValue(_time8, 4087, this); set => SetField(ref _time8, TermUtils.ValueForSet(value, 4087, this)); }

		/// <summary>
		/// 時間9
		/// </summary>
		[Column("time9")]
		public TimeSpan? Time9 { get => TermUtils.GetValue(_time9, 4088, this); set => SetField(ref _time9, TermUtils.ValueForSet(value, 4088, this)); }

		/// <summary>
		/// 時間10
		/// </summary>
		[Column("time10")]
		public TimeSpan? Time10 { get => TermUtils.GetValue(_time10, 4089, this); set => SetField(ref _time10, TermUtils.ValueForSet(value, 4089, this)); }

		/// <summary>
		/// 時間11
		/// </summary>
		[Column("time11")]
		public TimeSpan? Time11 { get => TermUtils.GetValue(_time11, 4090, this); set => SetField(ref _time11, TermUtils.ValueForSet(value, 4090, this)); }

		/// <summary>
		/// 時間12
		/// </summary>
		[Column("time12")]
		public TimeSpan? Time12 { get => TermUtils.GetValue(_time12, 4091, this); set => SetField(ref _time12, TermUtils.ValueForSet(value, 4091, this)); }

		/// <summary>
		/// 時間13
		/// </summary>
		[Column("time13")]
		public TimeSpan? Time13 { get => TermUtils.GetValue(_time13, 4092, this); set => SetField(ref _time13, TermUtils.ValueForSet(value, 4092, this)); }

		/// <summary>
		/// 時間14
		/// </summary>
		[Column("time14")]
		public TimeSpan? Time14 { get => TermUtils.GetValue(_time14, 4093, this); set => SetField(ref _time14, TermUtils.ValueForSet(value, 4093, this)); }

		/// <summary>
		/// 時間15
		/// </summary>
		[Column("time15")]
		public TimeSpan? Time15 { get => TermUtils.GetValue(_time15, 4094, this); set => SetField(ref _time15, TermUtils.ValueForSet(value, 4094, this)); }

		/// <summary>
		/// 時間16
		/// </summary>
		[Column("time16")]
		public TimeSpan? Time16 { get => TermUtils.GetValue(_time16, 4095, this); set => SetField(ref _time16, TermUtils.ValueForSet(value, 4095, this)); }

		/// <summary>
		/// 時間17
		/// </summary>
		[Column("time17")]
		public TimeSpan? Time17 { get => TermUtils.GetValue(_time17, 4096, this); set => SetField(ref _time17, TermUtils.ValueForSet(value, 4096, this)); }

		/// <summary>
		/// 時間18
		/// </summary>
		[Column("time18")]
		public TimeSpan? Time18 { get => TermUtils.GetValue(_time18, 4097, this); set => SetField(ref _time18, TermUtils.ValueForSet(value, 4097, this)); }

		/// <summary>
		/// 時間19
		/// </summary>
		[Column("time19")]
		public TimeSpan? Time19 { get => TermUtils.GetValue(_time19, 4098, this); set => SetField(ref _time19, TermUtils.ValueForSet(value, 4098, this)); }

		/// <summary>
		/// 時間20
		/// </summary>
		[Column("time20")]
		public TimeSpan? Time20 { get => TermUtils.GetValue(_time20, 4099, this); set => SetField(ref _time20, TermUtils.ValueForSet(value, 4099, this)); }
		/// <summary>
		/// カテゴリ1
		/// </summary>
		[Column("cate1_id")]
		public int? Category1Id { get => TermUtils.GetValue(_category1Id, 4100, this); set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 4100, this)); }
		/// <summary>
		/// Object for slot 1. Its setter uses SetField without TermUtils, and assigning it leaves
		/// Category1Id (number 4100) untouched, as the Id setter leaves this object untouched.
		/// </summary>
		public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }

		/// <summary>
		/// Recomputed on every get with no cache: each read calls CategoryUtils.GetComboBoxItems
		/// for InfoTypes.N and slot 1, passing this. ChangeItemSourceBinding("1", ...) makes bound
		/// controls read it again.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category1Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category1, this); }

		/// <summary>
		/// カテゴリ2
		/// </summary>
		[Column("cate2_id")]
		public int? Category2Id { get => TermUtils.GetValue(_category2Id, 4101, this); set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 4101, this)); }
		/// <summary>
		/// Object for slot 2, independent of Category2Id (4101) in this class.
		/// </summary>
		public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }

		/// <summary>
		/// Slot 2's list, rebuilt per read and refreshed by ChangeItemSourceBinding with "2".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category2Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category2, this); }

		/// <summary>
		/// カテゴリ3
		/// </summary>
		[Column("cate3_id")]
		public int? Category3Id { get => TermUtils.GetValue(_category3Id, 4102, this); set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 4102, this)); }
		/// <summary>
		/// Object for slot 3, not synchronised here with Category3Id (4102).
		/// </summary>
		public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }

		/// <summary>
		/// Slot 3's list, re-read by bindings after ChangeItemSourceBinding("3", ...).
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category3Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category3, this); }

		/// <summary>
		/// カテゴリ4
		/// </summary>
		[Column("cate4_id")]
		public int? Category4Id { get => TermUtils.GetValue(_category4Id, 4103, this); set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 4103, this)); }
		/// <summary>
		/// Object for slot 4, paired by name with Category4Id (4103).
		/// </summary>
		public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }

		/// <summary>
		/// Slot 4's list from GetComboBoxItems, refreshed by the "4" case.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category4Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category4, this); }

		/// <summary>
		/// カテゴリ5
		/// </summary>
		[Column("cate5_id")]
		public int? Category5Id { get => TermUtils.GetValue(_category5Id, 4104, this); set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 4104, this)); }
		/// <summary>
		/// Object for slot 5; setting it goes through SetField only.
		/// </summary>
		public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }

		/// <summary>
		/// Slot 5's list, refreshed by the "5" case.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category5Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category5, this); }

		/// <summary>
		/// カテゴリ6
		/// </summary>
		[Column("cate6_id")]
		public int? Category6Id { get => TermUtils.GetValue(_category6Id, 4105, this); set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 4105, this)); }
		/// <summary>
		/// Object for slot 6, alongside Category6Id (4105).
		/// </summary>
		public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }

		/// <summary>
		/// Slot 6's list, which ChangeItemSourceBinding("6", ...) signals.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category6Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category6, this); }

		/// <summary>
		/// カテゴリ7
		/// </summary>
		[Column("cate7_id")]
		public int? Category7Id { get => TermUtils.GetValue(_category7Id, 4106, this); set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 4106, this)); }
		/// <summary>
		/// Object for slot 7, alongside Category7Id (4106).
		/// </summary>
		public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }

		/// <summary>
		/// Slot 7's list, signalled by the "7" case.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category7Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category7, this); }

		/// <summary>
		/// カテゴリ8
		/// </summary>
		[Column("cate8_id")]
		public int? Category8Id { get => TermUtils.GetValue(_category8Id, 4107, this); set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 4107, this)); }
		/// <summary>
		/// Object for slot 8, alongside Category8Id (4107).
		/// </summary>
		public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }

		/// <summary>
		/// Slot 8's list, signalled by the "8" case.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category8Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category8, this); }

		/// <summary>
		/// カテゴリ9
		/// </summary>
		[Column("cate9_id")]
		public int? Category9Id { get => TermUtils.GetValue(_category9Id, 4108, this); set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 4108, this)); }
		/// <summary>
		/// Object for slot 9, alongside Category9Id (4108).
		/// </summary>
		public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }

		/// <summary>
		/// Slot 9's list, signalled by the "9" case.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category9Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category9, this); }

		/// <summary>
		/// カテゴリ10
		/// </summary>
		[Column("cate10_id")]
		public int? Category10Id { get => TermUtils.GetValue(_category10Id, 4109, this); set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 4109, this)); }
		/// <summary>
		/// Object for slot 10, alongside Category10Id (4109).
		/// </summary>
		public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }

		/// <summary>
		/// Slot 10's list, signalled when tgtCategory is exactly "10".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category10Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category10, this); }

		/// <summary>
		/// カテゴリ11
		/// </summary>
		[Column("cate11_id")]
		public int? Category11Id { get => TermUtils.GetValue(_category11Id, 4110, this); set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 4110, this)); }
		/// <summary>
		/// Object for slot 11, alongside Category11Id (4110).
		/// </summary>
		public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }

		/// <summary>
		/// Slot 11's list, signalled by "11".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category11Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category11, this); }

		/// <summary>
		/// カテゴリ12
		/// </summary>
		[Column("cate12_id")]
		public int? Category12Id { get => TermUtils.GetValue(_category12Id, 4111, this); set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 4111, this)); }
		/// <summary>
		/// Object for slot 12, alongside Category12Id (4111).
		/// </summary>
		public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }

		/// <summary>
		/// Slot 12's list, signalled by "12".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category12Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category12, this); }

		/// <summary>
		/// カテゴリ13
		/// </summary>
		[Column("cate13_id")]
		public int? Category13Id { get => TermUtils.GetValue(_category13Id, 4112, this); set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 4112, this)); }
		/// <summary>
		/// Object for slot 13, alongside Category13Id (4112).
		/// </summary>
		public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }

		/// <summary>
		/// Slot 13's list, signalled by "13".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category13Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category13, this); }

		/// <summary>
		/// カテゴリ14
		/// </summary>
		[Column("cate14_id")]
		public int? Category14Id { get => TermUtils.GetValue(_category14Id, 4113, this); set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 4113, this)); }
		/// <summary>
		/// Object for slot 14, alongside Category14Id (4113).
		/// </summary>
		public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }

		/// <summary>
		/// Slot 14's list, signalled by "14".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category14Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category14, this); }

		/// <summary>
		/// カテゴリ15
		/// </summary>
		[Column("cate15_id")]
		public int? Category15Id { get => TermUtils.GetValue(_category15Id, 4114, this); set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 4114, this)); }
		/// <summary>
		/// Object for slot 15, alongside Category15Id (4114).
		/// </summary>
		public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }

		/// <summary>
		/// Slot 15's list, signalled by "15".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category15Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category15, this); }

		/// <summary>
		/// カテゴリ16
		/// </summary>
		[Column("cate16_id")]
		public int? Category16Id { get => TermUtils.GetValue(_category16Id, 4115, this); set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 4115, this)); }
		/// <summary>
		/// Object for slot 16, alongside Category16Id (4115).
		/// </summary>
		public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }

		/// <summary>
		/// Slot 16's list, signalled by "16".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category16Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category16, this); }

		/// <summary>
		/// カテゴリ17
		/// </summary>
		[Column("cate17_id")]
		public int? Category17Id { get => TermUtils.GetValue(_category17Id, 4116, this); set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 4116, this)); }
		/// <summary>
		/// Object for slot 17, alongside Category17Id (4116).
		/// </summary>
		public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }

		/// <summary>
		/// Slot 17's list, signalled by "17".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category17Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category17, this); }

		/// <summary>
		/// カテゴリ18
		/// </summary>
		[Column("cate18_id")]
		public int? Category18Id { get => TermUtils.GetValue(_category18Id, 4117, this); set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 4117, this)); }
		/// <summary>
		/// Object for slot 18, alongside Category18Id (4117).
		/// </summary>
		public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }

		/// <summary>
		/// Slot 18's list, signalled by "18".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category18Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category18, this); }

		/// <summary>
		/// カテゴリ19
		/// </summary>
		[Column("cate19_id")]
		public int? Category19Id { get => TermUtils.GetValue(_category19Id, 4118, this); set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 4118, this)); }
		/// <summary>
		/// Object for slot 19, alongside Category19Id (4118).
		/// </summary>
		public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }

		/// <summary>
		/// Slot 19's list, signalled by "19".
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category19Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category19, this); }

		/// <summary>
		/// カテゴリ20
		/// </summary>
		[Column("cate20_id")]
		public int? Category20Id { get => TermUtils.GetValue(_category20Id, 4119, this); set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 4119, this)); }
		/// <summary>
		/// Object for slot 20, alongside Category20Id (4119), the last category number.
		/// </summary>
		public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }

		/// <summary>
		/// Slot 20's list, signalled by "20", the highest value ChangeItemSourceBinding handles.
		/// </summary>
		[NotMapped]
		public ObservableCollection<Category> Category20Items { get => CategoryUtils.GetComboBoxItems(InfoTypes.N, CategoryNames.Category20, this); }

		/// <summary>
		/// 年月1
		/// </summary>
		[Column("period1")]
		public int? Period1 { get => TermUtils.GetValue(_period1, 4120, this); set => SetField(ref _period1, TermUtils.ValueForSet(value, 4120, this)); }
		#endregion
		/// <summary>
		/// Assigned by ChangeItemSourceBinding before it raises any notification. This class never
		/// reads it back, and it keeps the last context passed in until the next call.
		/// </summary>
		public PrisarixEntities? Context { get; set; }

		/// <summary>
		/// Points the item at a context and prompts bindings to re-read one category list. For
		/// example, ChangeItemSourceBinding("7", ctx) sets Context to ctx and then raises
		/// PropertyChanged for Category7Items. The bound control reads that getter again, which
		/// calls GetComboBoxItems(InfoTypes.N, CategoryNames.Category7, this) afresh.
		/// </summary>
		public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
		{
			// Exceptions from the assignment, the notification or PropertyChanged handlers run
			// during it are caught below, so the caller never sees one.
			try
			{
				// Set first so that anything reading this instance during the notification,
				// including the Items getter that receives this, already finds the new context.
				// Reversing the order would expose the previous one.
				Context = context;
				// Matching is on the exact text of the slot number. Values such as "01", " 1", "0"
				// or "21" hit no case and there is no default, so only Context changes.
				switch (tgtCategory)
				{
					// Slot numbers are strings, so callers pass "1", not 1.
					case "1":
						// Raising the name is enough to refresh, because Category1Items has no
						// cache; the binding's re-read rebuilds the list.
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
					// The first two-digit case; "10" must be passed exactly, with no padding.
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
					// The last handled slot; anything above it is ignored apart from the Context
					// assignment.
					case "20":
						OnPropertyChanged(nameof(Category20Items));
						break;
				}
			}
			catch (Exception)
			{

			}
		}

		#region CategoryOrder
		/// <summary>
		/// Sort key for slot 1, computed on each read from Category1Id by
		/// CategoryUtils.GetCategoryOrder with this. It is unmapped and has no stored value. No
		/// setter in this class raises a change notification for it.
		/// </summary>
		[NotMapped]
		public int? Category1Order { get { return CategoryUtils.GetCategoryOrder(Category1Id,CategoryNames.Category1 ,this); } }
		/// <summary>
		/// Order for slot 2, looked up from Category2Id on every read.
		/// </summary>
		[NotMapped] public int? Category2Order { get { return CategoryUtils.GetCategoryOrder(Category2Id,CategoryNames.Category2 ,this); } }
		/// <summary>
		/// Order for slot 3, derived from Category3Id.
		/// </summary>
		[NotMapped] public int? Category3Order { get { return CategoryUtils.GetCategoryOrder(Category3Id,CategoryNames.Category3 ,this); } }
		/// <summary>
		/// Order for slot 4, derived from Category4Id.
		/// </summary>
		[NotMapped] public int? Category4Order { get { return CategoryUtils.GetCategoryOrder(Category4Id,CategoryNames.Category4 ,this); } }
		/// <summary>
		/// Order for slot 5, derived from Category5Id, which already passed GetValue with 4104.
		/// </summary>
		[NotMapped] public int? Category5Order { get { return CategoryUtils.GetCategoryOrder(Category5Id,CategoryNames.Category5 ,this); } }
		/// <summary>
		/// Order for slot 6, derived from Category6Id.
		/// </summary>
		[NotMapped] public int? Category6Order { get { return CategoryUtils.GetCategoryOrder(Category6Id,CategoryNames.Category6 ,this); } }
		/// <summary>
		/// Order for slot 7, derived from Category7Id.
		/// </summary>
		[NotMapped] public int? Category7Order { get { return CategoryUtils.GetCategoryOrder(Category7Id,CategoryNames.Category7 ,this); } }
		/// <summary>
		/// Order for slot 8, derived from Category8Id.
		/// </summary>
		[NotMapped] public int? Category8Order { get { return CategoryUtils.GetCategoryOrder(Category8Id,CategoryNames.Category8 ,this); } }
		/// <summary>
		/// Order for slot 9, derived from Category9Id.
		/// </summary>
		[NotMapped] public int? Category9Order { get { return CategoryUtils.GetCategoryOrder(Category9Id,CategoryNames.Category9 ,this); } }
		/// <summary>
		/// Order for slot 10, derived from Category10Id via the 4109 getter.
		/// </summary>
		[NotMapped] public int? Category10Order { get { return CategoryUtils.GetCategoryOrder(Category10Id,CategoryNames.Category10 ,this); } }
		/// <summary>
		/// Order for slot 11, derived from Category11Id.
		/// </summary>
		[NotMapped] public int? Category11Order { get { return CategoryUtils.GetCategoryOrder(Category11Id,CategoryNames.Category11 ,this); } }
		/// <summary>
		/// Order for slot 12, derived from Category12Id.
		/// </summary>
		[NotMapped] public int? Category12Order { get { return CategoryUtils.GetCategoryOrder(Category12Id,CategoryNames.Category12 ,this); } }
		/// <summary>
		/// Order for slot 13, derived from Category13Id.
		/// </summary>
		[NotMapped] public int? Category13Order { get { return CategoryUtils.GetCategoryOrder(Category13Id,CategoryNames.Category13 ,this); } }
		/// <summary>
		/// Order for slot 14, derived from Category14Id.
		/// </summary>
		[NotMapped] public int? Category14Order { get { return CategoryUtils.GetCategoryOrder(Category14Id,CategoryNames.Category14 ,this); } }
		/// <summary>
		/// Order for slot 15, derived from Category15Id via 4114.
		/// </summary>
		[NotMapped] public int? Category15Order { get { return CategoryUtils.GetCategoryOrder(Category15Id,CategoryNames.Category15 ,this); } }
		/// <summary>
		/// Order for slot 16, derived from Category16Id.
		/// </summary>
		[NotMapped] public int? Category16Order { get { return CategoryUtils.GetCategoryOrder(Category16Id,CategoryNames.Category16 ,this); } }
		/// <summary>
		/// Order for slot 17, derived from Category17Id.
		/// </summary>
		[NotMapped] public int? Category17Order { get { return CategoryUtils.GetCategoryOrder(Category17Id,CategoryNames.Category17 ,this); } }
		/// <summary>
		/// Order for slot 18, derived from Category18Id.
		/// </summary>
		[NotMapped] public int? Category18Order { get { return CategoryUtils.GetCategoryOrder(Category18Id,CategoryNames.Category18 ,this); } }
		/// <summary>
		/// Order for slot 19, derived from Category19Id.
		/// </summary>
		[NotMapped] public int? Category19Order { get { return CategoryUtils.GetCategoryOrder(Category19Id,CategoryNames.Category19 ,this); } }
		/// <summary>
		/// Order for slot 20, derived from Category20Id via 4119; like the other nineteen, it reads
		/// the Id rather than the Category20 object.
		/// </summary>
		[NotMapped] public int? Category20Order { get { return CategoryUtils.GetCategoryOrder(Category20Id,CategoryNames.Category20 ,this); } }
		#endregion



	}
}
