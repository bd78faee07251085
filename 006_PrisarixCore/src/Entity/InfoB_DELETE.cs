/*
 * Maps one row of a wide, column-numbered table onto a change-notifying object: one hundred text
 * columns, twenty each of decimal, integer, boolean, date, time and category-id columns, plus a
 * period, audit stamps and links to Base, InfoA and InfoB rows. Each numbered column value and
 * Period1 is read through TermUtils.GetValue and written through TermUtils.ValueForSet before
 * SetField stores it, with the instance passed to both helpers. Text setters also notify their
 * TextShort twin, and the Date1 setter recomputes Period1 and writes Base.Date. Category pick
 * lists and orders are computed per read by CategoryUtils, and ChangeItemSourceBinding swaps
 * Context and then announces one refreshed list.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 使い分けが明確に分かっていないので、とりあえず二つにわけて設定しておく
    /// オブジェクトが生成されるときにContextが入ってくる前提
    /// </summary>
    public class InfoB_DELETE : NotifyBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// In-memory boolean only: NotMapped keeps it out of the table. Unlike Check1 to Check20 it
        /// skips TermUtils, so a read returns exactly the stored field. Writes still go through
        /// SetField like the other notifying properties.
        /// </summary>
        [NotMapped]
        public bool Check { get => _check; set => SetField(ref _check, value); }
        /// <summary>
        /// new() on a bool yields default(bool), so the flag starts false on every new instance.
        /// </summary>
        private bool _check = new();

        /// <summary>
        /// Mapped to the id column as a plain auto-property with no SetField call and no TermUtils
        /// step, so changing Id raises no change notification from this class.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Every TextN property follows this shape. The setter first passes the incoming value
        /// through TermUtils.ValueForSet with its TermItems key and this instance, then hands the
        /// result to SetField. Only when SetField returns true does it raise a notification for
        /// TextShort1, which has no setter of its own and is derived from Text1. The getter never
        /// returns _text1 as is but whatever TermUtils.GetValue yields for the field, the key and
        /// this instance. What a read returns is therefore decided by that helper, not by the field
        /// alone.
        /// </summary>
        [Column("text1")]
        public string? Text1 { get => TermUtils.GetValue(_text1, TermItems.Text1, this); set { if (SetField(ref _text1, TermUtils.ValueForSet(value, TermItems.Text1, this))) OnPropertyChanged(nameof(TextShort1)); } }
        /// <summary>
        /// Holds Text1 as converted by ValueForSet on write. Only the Text1 accessors touch it, so
        /// every other reader, TextShort1 included, sees the GetValue result instead.
        /// </summary>
        private string? _text1;
        /// <summary>
        /// The TermItems key in the getter, the key in the setter and the TextShort name in the
        /// notify call must all carry the same number as the property. Pairing Text2 with
        /// TermItems.Text3 or TextShort3 would still compile and would route conversions or
        /// notifications to the wrong slot.
        /// </summary>
        [Column("text2")]
        public string? Text2 { get => TermUtils.GetValue(_text2, TermItems.Text2, this); set { if (SetField(ref _text2, TermUtils.ValueForSet(value, TermItems.Text2, this))) OnPropertyChanged(nameof(TextShort2)); } }
        private string? _text2;
        [Column("text3")]
        public string? Text3 { get => TermUtils.GetValue(_text3, TermItems.Text3, this); set { if (SetField(ref _text3, TermUtils.ValueForSet(value, TermItems.Text3, this))) OnPropertyChanged(nameof(TextShort3)); } }
        private string? _text3;
        [Column("text4")]
        public string? Text4 { get => TermUtils.GetValue(_text4, TermItems.Text4, this); set { if (SetField(ref _text4, TermUtils.ValueForSet(value, TermItems.Text4, this))) OnPropertyChanged(nameof(TextShort4)); } }
        private string? _text4;
        /// <summary>
        /// The notify call names TextShort5 through nameof, so renaming TextShort5 with a
        /// refactoring tool updates this call with it. The TermItems.Text5 key is a separate member
        /// and is not renamed along with either property.
        /// </summary>
        [Column("text5")]
        public string? Text5 { get => TermUtils.GetValue(_text5, TermItems.Text5, this); set { if (SetField(ref _text5, TermUtils.ValueForSet(value, TermItems.Text5, this))) OnPropertyChanged(nameof(TextShort5)); } }
        private string? _text5;
        [Column("text6")]
        public string? Text6 { get => TermUtils.GetValue(_text6, TermItems.Text6, this); set { if (SetField(ref _text6, TermUtils.ValueForSet(value, TermItems.Text6, this))) OnPropertyChanged(nameof(TextShort6)); } }
        private string? _text6;
        [Column("text7")]
        public string? Text7 { get => TermUtils.GetValue(_text7, TermItems.Text7, this); set { if (SetField(ref _text7, TermUtils.ValueForSet(value, TermItems.Text7, this))) OnPropertyChanged(nameof(TextShort7)); } }
        private string? _text7;
        [Column("text8")]
        public string? Text8 { get => TermUtils.GetValue(_text8, TermItems.Text8, this); set { if (SetField(ref _text8, TermUtils.ValueForSet(value, TermItems.Text8, this))) OnPropertyChanged(nameof(TextShort8)); } }
        private string? _text8;
        [Column("text9")]
        public string? Text9 { get => TermUtils.GetValue(_text9, TermItems.Text9, this); set { if (SetField(ref _text9, TermUtils.ValueForSet(value, TermItems.Text9, this))) OnPropertyChanged(nameof(TextShort9)); } }
        private string? _text9;
        [Column("text10")]
        public string? Text10 { get => TermUtils.GetValue(_text10, TermItems.Text10, this); set { if (SetField(ref _text10, TermUtils.ValueForSet(value, TermItems.Text10, this))) OnPropertyChanged(nameof(TextShort10)); } }
        private string? _text10;
        [Column("text11")]
        public string? Text11 { get => TermUtils.GetValue(_text11, TermItems.Text11, this); set { if (SetField(ref _text11, TermUtils.ValueForSet(value, TermItems.Text11, this))) OnPropertyChanged(nameof(TextShort11)); } }
        private string? _text11;
        [Column("text12")]
        public string? Text12 { get => TermUtils.GetValue(_text12, TermItems.Text12, this); set { if (SetField(ref _text12, TermUtils.ValueForSet(value, TermItems.Text12, this))) OnPropertyChanged(nameof(TextShort12)); } }
        private string? _text12;
        [Column("text13")]
        public string? Text13 { get => TermUtils.GetValue(_text13, TermItems.Text13, this); set { if (SetField(ref _text13, TermUtils.ValueForSet(value, TermItems.Text13, this))) OnPropertyChanged(nameof(TextShort13)); } }
        private string? _text13;
        [Column("text14")]
        public string? Text14 { get => TermUtils.GetValue(_text14, TermItems.Text14, this); set { if (SetField(ref _text14, TermUtils.ValueForSet(value, TermItems.Text14, this))) OnPropertyChanged(nameof(TextShort14)); } }
        private string? _text14;
        [Column("text15")]
        public string? Text15 { get => TermUtils.GetValue(_text15, TermItems.Text15, this); set { if (SetField(ref _text15, TermUtils.ValueForSet(value, TermItems.Text15, this))) OnPropertyChanged(nameof(TextShort15)); } }
        private string? _text15;
        [Column("text16")]
        public string? Text16 { get => TermUtils.GetValue(_text16, TermItems.Text16, this); set { if (SetField(ref _text16, TermUtils.ValueForSet(value, TermItems.Text16, this))) OnPropertyChanged(nameof(TextShort16)); } }
        private string? _text16;
        [Column("text17")]
        public string? Text17 { get => TermUtils.GetValue(_text17, TermItems.Text17, this); set { if (SetField(ref _text17, TermUtils.ValueForSet(value, TermItems.Text17, this))) OnPropertyChanged(nameof(TextShort17)); } }
        private string? _text17;
        [Column("text18")]
        public string? Text18 { get => TermUtils.GetValue(_text18, TermItems.Text18, this); set { if (SetField(ref _text18, TermUtils.ValueForSet(value, TermItems.Text18, this))) OnPropertyChanged(nameof(TextShort18)); } }
        private string? _text18;
        [Column("text19")]
        public string? Text19 { get => TermUtils.GetValue(_text19, TermItems.Text19, this); set { if (SetField(ref _text19, TermUtils.ValueForSet(value, TermItems.Text19, this))) OnPropertyChanged(nameof(TextShort19)); } }
        private string? _text19;
        /// <summary>
        /// If SetField returns false, no TextShort20 notification is raised. The value SetField
        /// receives is already the ValueForSet result, so SetField decides on the converted value,
        /// not on the raw input.
        /// </summary>
        [Column("text20")]
        public string? Text20 { get => TermUtils.GetValue(_text20, TermItems.Text20, this); set { if (SetField(ref _text20, TermUtils.ValueForSet(value, TermItems.Text20, this))) OnPropertyChanged(nameof(TextShort20)); } }
        private string? _text20;
        [Column("text21")]
        public string? Text21 { get => TermUtils.GetValue(_text21, TermItems.Text21, this); set { if (SetField(ref _text21, TermUtils.ValueForSet(value, TermItems.Text21, this))) OnPropertyChanged(nameof(TextShort21)); } }
        private string? _text21;
        [Column("text22")]
        public string? Text22 { get => TermUtils.GetValue(_text22, TermItems.Text22, this); set { if (SetField(ref _text22, TermUtils.ValueForSet(value, TermItems.Text22, this))) OnPropertyChanged(nameof(TextShort22)); } }
        private string? _text22;
        [Column("text23")]
        public string? Text23 { get => TermUtils.GetValue(_text23, TermItems.Text23, this); set { if (SetField(ref _text23, TermUtils.ValueForSet(value, TermItems.Text23, this))) OnPropertyChanged(nameof(TextShort23)); } }
        private string? _text23;
        [Column("text24")]
        public string? Text24 { get => TermUtils.GetValue(_text24, TermItems.Text24, this); set { if (SetField(ref _text24, TermUtils.ValueForSet(value, TermItems.Text24, this))) OnPropertyChanged(nameof(TextShort24)); } }
        private string? _text24;
        [Column("text25")]
        public string? Text25 { get => TermUtils.GetValue(_text25, TermItems.Text25, this); set { if (SetField(ref _text25, TermUtils.ValueForSet(value, TermItems.Text25, this))) OnPropertyChanged(nameof(TextShort25)); } }
        private string? _text25;
        [Column("text26")]
        public string? Text26 { get => TermUtils.GetValue(_text26, TermItems.Text26, this); set { if (SetField(ref _text26, TermUtils.ValueForSet(value, TermItems.Text26, this))) OnPropertyChanged(nameof(TextShort26)); } }
        private string? _text26;
        [Column("text27")]
        public string? Text27 { get => TermUtils.GetValue(_text27, TermItems.Text27, this); set { if (SetField(ref _text27, TermUtils.ValueForSet(value, TermItems.Text27, this))) OnPropertyChanged(nameof(TextShort27)); } }
        private string? _text27;
        [Column("text28")]
        public string? Text28 { get => TermUtils.GetValue(_text28, TermItems.Text28, this); set { if (SetField(ref _text28, TermUtils.ValueForSet(value, TermItems.Text28, this))) OnPropertyChanged(nameof(TextShort28)); } }
        private string? _text28;
        [Column("text29")]
        public string? Text29 { get => TermUtils.GetValue(_text29, TermItems.Text29, this); set { if (SetField(ref _text29, TermUtils.ValueForSet(value, TermItems.Text29, this))) OnPropertyChanged(nameof(TextShort29)); } }
        private string? _text29;
        [Column("text30")]
        public string? Text30 { get => TermUtils.GetValue(_text30, TermItems.Text30, this); set { if (SetField(ref _text30, TermUtils.ValueForSet(value, TermItems.Text30, this))) OnPropertyChanged(nameof(TextShort30)); } }
        private string? _text30;
        [Column("text31")]
        public string? Text31 { get => TermUtils.GetValue(_text31, TermItems.Text31, this); set { if (SetField(ref _text31, TermUtils.ValueForSet(value, TermItems.Text31, this))) OnPropertyChanged(nameof(TextShort31)); } }
        private string? _text31;
        [Column("text32")]
        public string? Text32 { get => TermUtils.GetValue(_text32, TermItems.Text32, this); set { if (SetField(ref _text32, TermUtils.ValueForSet(value, TermItems.Text32, this))) OnPropertyChanged(nameof(TextShort32)); } }
        private string? _text32;
        [Column("text33")]
        public string? Text33 { get => TermUtils.GetValue(_text33, TermItems.Text33, this); set { if (SetField(ref _text33, TermUtils.ValueForSet(value, TermItems.Text33, this))) OnPropertyChanged(nameof(TextShort33)); } }
        private string? _text33;
        [Column("text34")]
        public string? Text34 { get => TermUtils.GetValue(_text34, TermItems.Text34, this); set { if (SetField(ref _text34, TermUtils.ValueForSet(value, TermItems.Text34, this))) OnPropertyChanged(nameof(TextShort34)); } }
        private string? _text34;
        [Column("text35")]
        public string? Text35 { get => TermUtils.GetValue(_text35, TermItems.Text35, this); set { if (SetField(ref _text35, TermUtils.ValueForSet(value, TermItems.Text35, this))) OnPropertyChanged(nameof(TextShort35)); } }
        private string? _text35;
        [Column("text36")]
        public string? Text36 { get => TermUtils.GetValue(_text36, TermItems.Text36, this); set { if (SetField(ref _text36, TermUtils.ValueForSet(value, TermItems.Text36, this))) OnPropertyChanged(nameof(TextShort36)); } }
        private string? _text36;
        [Column("text37")]
        public string? Text37 { get => TermUtils.GetValue(_text37, TermItems.Text37, this); set { if (SetField(ref _text37, TermUtils.ValueForSet(value, TermItems.Text37, this))) OnPropertyChanged(nameof(TextShort37)); } }
        private string? _text37;
        [Column("text38")]
        public string? Text38 { get => TermUtils.GetValue(_text38, TermItems.Text38, this); set { if (SetField(ref _text38, TermUtils.ValueForSet(value, TermItems.Text38, this))) OnPropertyChanged(nameof(TextShort38)); } }
        private string? _text38;
        [Column("text39")]
        public string? Text39 { get => TermUtils.GetValue(_text39, TermItems.Text39, this); set { if (SetField(ref _text39, TermUtils.ValueForSet(value, TermItems.Text39, this))) OnPropertyChanged(nameof(TextShort39)); } }
        private string? _text39;
        [Column("text40")]
        public string? Text40 { get => TermUtils.GetValue(_text40, TermItems.Text40, this); set { if (SetField(ref _text40, TermUtils.ValueForSet(value, TermItems.Text40, this))) OnPropertyChanged(nameof(TextShort40)); } }
        private string? _text40;
        [Column("text41")]
        public string? Text41 { get => TermUtils.GetValue(_text41, TermItems.Text41, this); set { if (SetField(ref _text41, TermUtils.ValueForSet(value, TermItems.Text41, this))) OnPropertyChanged(nameof(TextShort41)); } }
        private string? _text41;
        [Column("text42")]
        public string? Text42 { get => TermUtils.GetValue(_text42, TermItems.Text42, this); set { if (SetField(ref _text42, TermUtils.ValueForSet(value, TermItems.Text42, this))) OnPropertyChanged(nameof(TextShort42)); } }
        private string? _text42;
        [Column("text43")]
        public string? Text43 { get => TermUtils.GetValue(_text43, TermItems.Text43, this); set { if (SetField(ref _text43, TermUtils.ValueForSet(value, TermItems.Text43, this))) OnPropertyChanged(nameof(TextShort43)); } }
        private string? _text43;
        [Column("text44")]
        public string? Text44 { get => TermUtils.GetValue(_text44, TermItems.Text44, this); set { if (SetField(ref _text44, TermUtils.ValueForSet(value, TermItems.Text44, this))) OnPropertyChanged(nameof(TextShort44)); } }
        private string? _text44;
        [Column("text45")]
        public string? Text45 { get => TermUtils.GetValue(_text45, TermItems.Text45, this); set { if (SetField(ref _text45, TermUtils.ValueForSet(value, TermItems.Text45, this))) OnPropertyChanged(nameof(TextShort45)); } }
        private string? _text45;
        [Column("text46")]
        public string? Text46 { get => TermUtils.GetValue(_text46, TermItems.Text46, this); set { if (SetField(ref _text46, TermUtils.ValueForSet(value, TermItems.Text46, this))) OnPropertyChanged(nameof(TextShort46)); } }
        private string? _text46;
        [Column("text47")]
        public string? Text47 { get => TermUtils.GetValue(_text47, TermItems.Text47, this); set { if (SetField(ref _text47, TermUtils.ValueForSet(value, TermItems.Text47, this))) OnPropertyChanged(nameof(TextShort47)); } }
        private string? _text47;
        [Column("text48")]
        public string? Text48 { get => TermUtils.GetValue(_text48, TermItems.Text48, this); set { if (SetField(ref _text48, TermUtils.ValueForSet(value, TermItems.Text48, this))) OnPropertyChanged(nameof(TextShort48)); } }
        private string? _text48;
        [Column("text49")]
        public string? Text49 { get => TermUtils.GetValue(_text49, TermItems.Text49, this); set { if (SetField(ref _text49, TermUtils.ValueForSet(value, TermItems.Text49, this))) OnPropertyChanged(nameof(TextShort49)); } }
        private string? _text49;
        /// <summary>
        /// Columns text1 to text100 are tied to Text1 to Text100 by the Column attribute rather
        /// than by the property name. Renaming a property keeps its column as long as the attribute
        /// string is left unchanged.
        /// </summary>
        [Column("text50")]
        public string? Text50 { get => TermUtils.GetValue(_text50, TermItems.Text50, this); set { if (SetField(ref _text50, TermUtils.ValueForSet(value, TermItems.Text50, this))) OnPropertyChanged(nameof(TextShort50)); } }
        private string? _text50;
        [Column("text51")]
        public string? Text51 { get => TermUtils.GetValue(_text51, TermItems.Text51, this); set { if (SetField(ref _text51, TermUtils.ValueForSet(value, TermItems.Text51, this))) OnPropertyChanged(nameof(TextShort51)); } }
        private string? _text51;
        [Column("text52")]
        public string? Text52 { get => TermUtils.GetValue(_text52, TermItems.Text52, this); set { if (SetField(ref _text52, TermUtils.ValueForSet(value, TermItems.Text52, this))) OnPropertyChanged(nameof(TextShort52)); } }
        private string? _text52;
        [Column("text53")]
        public string? Text53 { get => TermUtils.GetValue(_text53, TermItems.Text53, this); set { if (SetField(ref _text53, TermUtils.ValueForSet(value, TermItems.Text53, this))) OnPropertyChanged(nameof(TextShort53)); } }
        private string? _text53;
        [Column("text54")]
        public string? Text54 { get => TermUtils.GetValue(_text54, TermItems.Text54, this); set { if (SetField(ref _text54, TermUtils.ValueForSet(value, TermItems.Text54, this))) OnPropertyChanged(nameof(TextShort54)); } }
        private string? _text54;
        [Column("text55")]
        public string? Text55 { get => TermUtils.GetValue(_text55, TermItems.Text55, this); set { if (SetField(ref _text55, TermUtils.ValueForSet(value, TermItems.Text55, this))) OnPropertyChanged(nameof(TextShort55)); } }
        private string? _text55;
        [Column("text56")]
        public string? Text56 { get => TermUtils.GetValue(_text56, TermItems.Text56, this); set { if (SetField(ref _text56, TermUtils.ValueForSet(value, TermItems.Text56, this))) OnPropertyChanged(nameof(TextShort56)); } }
        private string? _text56;
        [Column("text57")]
        public string? Text57 { get => TermUtils.GetValue(_text57, TermItems.Text57, this); set { if (SetField(ref _text57, TermUtils.ValueForSet(value, TermItems.Text57, this))) OnPropertyChanged(nameof(TextShort57)); } }
        private string? _text57;
        [Column("text58")]
        public string? Text58 { get => TermUtils.GetValue(_text58, TermItems.Text58, this); set { if (SetField(ref _text58, TermUtils.ValueForSet(value, TermItems.Text58, this))) OnPropertyChanged(nameof(TextShort58)); } }
        private string? _text58;
        [Column("text59")]
        public string? Text59 { get => TermUtils.GetValue(_text59, TermItems.Text59, this); set { if (SetField(ref _text59, TermUtils.ValueForSet(value, TermItems.Text59, this))) OnPropertyChanged(nameof(TextShort59)); } }
        private string? _text59;
        [Column("text60")]
        public string? Text60 { get => TermUtils.GetValue(_text60, TermItems.Text60, this); set { if (SetField(ref _text60, TermUtils.ValueForSet(value, TermItems.Text60, this))) OnPropertyChanged(nameof(TextShort60)); } }
        private string? _text60;
        [Column("text61")]
        public string? Text61 { get => TermUtils.GetValue(_text61, TermItems.Text61, this); set { if (SetField(ref _text61, TermUtils.ValueForSet(value, TermItems.Text61, this))) OnPropertyChanged(nameof(TextShort61)); } }
        private string? _text61;
        [Column("text62")]
        public string? Text62 { get => TermUtils.GetValue(_text62, TermItems.Text62, this); set { if (SetField(ref _text62, TermUtils.ValueForSet(value, TermItems.Text62, this))) OnPropertyChanged(nameof(TextShort62)); } }
        private string? _text62;
        [Column("text63")]
        public string? Text63 { get => TermUtils.GetValue(_text63, TermItems.Text63, this); set { if (SetField(ref _text63, TermUtils.ValueForSet(value, TermItems.Text63, this))) OnPropertyChanged(nameof(TextShort63)); } }
        private string? _text63;
        [Column("text64")]
        public string? Text64 { get => TermUtils.GetValue(_text64, TermItems.Text64, this); set { if (SetField(ref _text64, TermUtils.ValueForSet(value, TermItems.Text64, this))) OnPropertyChanged(nameof(TextShort64)); } }
        private string? _text64;
        [Column("text65")]
        public string? Text65 { get => TermUtils.GetValue(_text65, TermItems.Text65, this); set { if (SetField(ref _text65, TermUtils.ValueForSet(value, TermItems.Text65, this))) OnPropertyChanged(nameof(TextShort65)); } }
        private string? _text65;
        [Column("text66")]
        public string? Text66 { get => TermUtils.GetValue(_text66, TermItems.Text66, this); set { if (SetField(ref _text66, TermUtils.ValueForSet(value, TermItems.Text66, this))) OnPropertyChanged(nameof(TextShort66)); } }
        private string? _text66;
        [Column("text67")]
        public string? Text67 { get => TermUtils.GetValue(_text67, TermItems.Text67, this); set { if (SetField(ref _text67, TermUtils.ValueForSet(value, TermItems.Text67, this))) OnPropertyChanged(nameof(TextShort67)); } }
        private string? _text67;
        [Column("text68")]
        public string? Text68 { get => TermUtils.GetValue(_text68, TermItems.Text68, this); set { if (SetField(ref _text68, TermUtils.ValueForSet(value, TermItems.Text68, this))) OnPropertyChanged(nameof(TextShort68)); } }
        private string? _text68;
        [Column("text69")]
        public string? Text69 { get => TermUtils.GetValue(_text69, TermItems.Text69, this); set { if (SetField(ref _text69, TermUtils.ValueForSet(value, TermItems.Text69, this))) OnPropertyChanged(nameof(TextShort69)); } }
        private string? _text69;
        [Column("text70")]
        public string? Text70 { get => TermUtils.GetValue(_text70, TermItems.Text70, this); set { if (SetField(ref _text70, TermUtils.ValueForSet(value, TermItems.Text70, this))) OnPropertyChanged(nameof(TextShort70)); } }
        private string? _text70;
        [Column("text71")]
        public string? Text71 { get => TermUtils.GetValue(_text71, TermItems.Text71, this); set { if (SetField(ref _text71, TermUtils.ValueForSet(value, TermItems.Text71, this))) OnPropertyChanged(nameof(TextShort71)); } }
        private string? _text71;
        [Column("text72")]
        public string? Text72 { get => TermUtils.GetValue(_text72, TermItems.Text72, this); set { if (SetField(ref _text72, TermUtils.ValueForSet(value, TermItems.Text72, this))) OnPropertyChanged(nameof(TextShort72)); } }
        private string? _text72;
        [Column("text73")]
        public string? Text73 { get => TermUtils.GetValue(_text73, TermItems.Text73, this); set { if (SetField(ref _text73, TermUtils.ValueForSet(value, TermItems.Text73, this))) OnPropertyChanged(nameof(TextShort73)); } }
        private string? _text73;
        [Column("text74")]
        public string? Text74 { get => TermUtils.GetValue(_text74, TermItems.Text74, this); set { if (SetField(ref _text74, TermUtils.ValueForSet(value, TermItems.Text74, this))) OnPropertyChanged(nameof(TextShort74)); } }
        private string? _text74;
        [Column("text75")]
        public string? Text75 { get => TermUtils.GetValue(_text75, TermItems.Text75, this); set { if (SetField(ref _text75, TermUtils.ValueForSet(value, TermItems.Text75, this))) OnPropertyChanged(nameof(TextShort75)); } }
        private string? _text75;
        [Column("text76")]
        public string? Text76 { get => TermUtils.GetValue(_text76, TermItems.Text76, this); set { if (SetField(ref _text76, TermUtils.ValueForSet(value, TermItems.Text76, this))) OnPropertyChanged(nameof(TextShort76)); } }
        private string? _text76;
        [Column("text77")]
        public string? Text77 { get => TermUtils.GetValue(_text77, TermItems.Text77, this); set { if (SetField(ref _text77, TermUtils.ValueForSet(value, TermItems.Text77, this))) OnPropertyChanged(nameof(TextShort77)); } }
        private string? _text77;
        [Column("text78")]
        public string? Text78 { get => TermUtils.GetValue(_text78, TermItems.Text78, this); set { if (SetField(ref _text78, TermUtils.ValueForSet(value, TermItems.Text78, this))) OnPropertyChanged(nameof(TextShort78)); } }
        private string? _text78;
        [Column("text79")]
        public string? Text79 { get => TermUtils.GetValue(_text79, TermItems.Text79, this); set { if (SetField(ref _text79, TermUtils.ValueForSet(value, TermItems.Text79, this))) OnPropertyChanged(nameof(TextShort79)); } }
        private string? _text79;
        [Column("text80")]
        public string? Text80 { get => TermUtils.GetValue(_text80, TermItems.Text80, this); set { if (SetField(ref _text80, TermUtils.ValueForSet(value, TermItems.Text80, this))) OnPropertyChanged(nameof(TextShort80)); } }
        private string? _text80;
        [Column("text81")]
        public string? Text81 { get => TermUtils.GetValue(_text81, TermItems.Text81, this); set { if (SetField(ref _text81, TermUtils.ValueForSet(value, TermItems.Text81, this))) OnPropertyChanged(nameof(TextShort81)); } }
        private string? _text81;
        [Column("text82")]
        public string? Text82 { get => TermUtils.GetValue(_text82, TermItems.Text82, this); set { if (SetField(ref _text82, TermUtils.ValueForSet(value, TermItems.Text82, this))) OnPropertyChanged(nameof(TextShort82)); } }
        private string? _text82;
        [Column("text83")]
        public string? Text83 { get => TermUtils.GetValue(_text83, TermItems.Text83, this); set { if (SetField(ref _text83, TermUtils.ValueForSet(value, TermItems.Text83, this))) OnPropertyChanged(nameof(TextShort83)); } }
        private string? _text83;
        [Column("text84")]
        public string? Text84 { get => TermUtils.GetValue(_text84, TermItems.Text84, this); set { if (SetField(ref _text84, TermUtils.ValueForSet(value, TermItems.Text84, this))) OnPropertyChanged(nameof(TextShort84)); } }
        private string? _text84;
        [Column("text85")]
        public string? Text85 { get => TermUtils.GetValue(_text85, TermItems.Text85, this); set { if (SetField(ref _text85, TermUtils.ValueForSet(value, TermItems.Text85, this))) OnPropertyChanged(nameof(TextShort85)); } }
        private string? _text85;
        [Column("text86")]
        public string? Text86 { get => TermUtils.GetValue(_text86, TermItems.Text86, this); set { if (SetField(ref _text86, TermUtils.ValueForSet(value, TermItems.Text86, this))) OnPropertyChanged(nameof(TextShort86)); } }
        private string? _text86;
        [Column("text87")]
        public string? Text87 { get => TermUtils.GetValue(_text87, TermItems.Text87, this); set { if (SetField(ref _text87, TermUtils.ValueForSet(value, TermItems.Text87, this))) OnPropertyChanged(nameof(TextShort87)); } }
        private string? _text87;
        [Column("text88")]
        public string? Text88 { get => TermUtils.GetValue(_text88, TermItems.Text88, this); set { if (SetField(ref _text88, TermUtils.ValueForSet(value, TermItems.Text88, this))) OnPropertyChanged(nameof(TextShort88)); } }
        private string? _text88;
        [Column("text89")]
        public string? Text89 { get => TermUtils.GetValue(_text89, TermItems.Text89, this); set { if (SetField(ref _text89, TermUtils.ValueForSet(value, TermItems.Text89, this))) OnPropertyChanged(nameof(TextShort89)); } }
        private string? _text89;
        [Column("text90")]
        public string? Text90 { get => TermUtils.GetValue(_text90, TermItems.Text90, this); set { if (SetField(ref _text90, TermUtils.ValueForSet(value, TermItems.Text90, this))) OnPropertyChanged(nameof(TextShort90)); } }
        private string? _text90;
        [Column("text91")]
        public string? Text91 { get => TermUtils.GetValue(_text91, TermItems.Text91, this); set { if (SetField(ref _text91, TermUtils.ValueForSet(value, TermItems.Text91, this))) OnPropertyChanged(nameof(TextShort91)); } }
        private string? _text91;
        [Column("text92")]
        public string? Text92 { get => TermUtils.GetValue(_text92, TermItems.Text92, this); set { if (SetField(ref _text92, TermUtils.ValueForSet(value, TermItems.Text92, this))) OnPropertyChanged(nameof(TextShort92)); } }
        private string? _text92;
        [Column("text93")]
        public string? Text93 { get => TermUtils.GetValue(_text93, TermItems.Text93, this); set { if (SetField(ref _text93, TermUtils.ValueForSet(value, TermItems.Text93, this))) OnPropertyChanged(nameof(TextShort93)); } }
        private string? _text93;
        [Column("text94")]
        public string? Text94 { get => TermUtils.GetValue(_text94, TermItems.Text94, this); set { if (SetField(ref _text94, TermUtils.ValueForSet(value, TermItems.Text94, this))) OnPropertyChanged(nameof(TextShort94)); } }
        private string? _text94;
        [Column("text95")]
        public string? Text95 { get => TermUtils.GetValue(_text95, TermItems.Text95, this); set { if (SetField(ref _text95, TermUtils.ValueForSet(value, TermItems.Text95, this))) OnPropertyChanged(nameof(TextShort95)); } }
        private string? _text95;
        [Column("text96")]
        public string? Text96 { get => TermUtils.GetValue(_text96, TermItems.Text96, this); set { if (SetField(ref _text96, TermUtils.ValueForSet(value, TermItems.Text96, this))) OnPropertyChanged(nameof(TextShort96)); } }
        private string? _text96;
        [Column("text97")]
        public string? Text97 { get => TermUtils.GetValue(_text97, TermItems.Text97, this); set { if (SetField(ref _text97, TermUtils.ValueForSet(value, TermItems.Text97, this))) OnPropertyChanged(nameof(TextShort97)); } }
        private string? _text97;
        [Column("text98")]
        public string? Text98 { get => TermUtils.GetValue(_text98, TermItems.Text98, this); set { if (SetField(ref _text98, TermUtils.ValueForSet(value, TermItems.Text98, this))) OnPropertyChanged(nameof(TextShort98)); } }
        private string? _text98;
        [Column("text99")]
        public string? Text99 { get => TermUtils.GetValue(_text99, TermItems.Text99, this); set { if (SetField(ref _text99, TermUtils.ValueForSet(value, TermItems.Text99, this))) OnPropertyChanged(nameof(TextShort99)); } }
        private string? _text99;
        /// <summary>
        /// Last of the text slots, paired with TextShort100 below. Another text slot would need its
        /// own column attribute, TermItems key, backing field, TextShort property and the notify
        /// call in its setter, or its short view would never refresh.
        /// </summary>
        [Column("text100")]
        public string? Text100 { get => TermUtils.GetValue(_text100, TermItems.Text100, this); set { if (SetField(ref _text100, TermUtils.ValueForSet(value, TermItems.Text100, this))) OnPropertyChanged(nameof(TextShort100)); } }
        private string? _text100;
        /// <summary>
        /// Read-only, unmapped view computed on every read by TermUtils.GetTextShort from the Text1
        /// getter, so it reflects GetValue's output rather than _text1. It has no field of its own.
        /// In this class, only the Text1 setter raises a notification for it, and only after
        /// SetField returns true.
        /// </summary>
        [NotMapped]
        public string? TextShort1 => TermUtils.GetTextShort(Text1);
        /// <summary>
        /// Nothing here caches the shortened text, so each read calls GetTextShort again, along
        /// with the GetValue chain behind Text2. A null Text2 is handed to GetTextShort as is, with
        /// no check in this class.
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
        /// Ends the TextShort block. Each of the hundred entries depends on exactly one TextN with
        /// the same number, and NotMapped keeps all of them out of the table, so no column is
        /// expected for them.
        /// </summary>
        [NotMapped]
        public string? TextShort100 => TermUtils.GetTextShort(Text100);
        /// <summary>
        /// Decimal slots follow the text pattern without the extra notification. The setter
        /// discards SetField's result because no other property here is derived from a NumN. The
        /// type is nullable, so null can be written and is passed through ValueForSet like any
        /// other value.
        /// </summary>
        [Column("num1")]
        public decimal? Num1 { get => TermUtils.GetValue(_num1, TermItems.Num1, this); set => SetField(ref _num1, TermUtils.ValueForSet(value, TermItems.Num1, this)); }
        private decimal? _num1;
        [Column("num2")]
        public decimal? Num2 { get => TermUtils.GetValue(_num2, TermItems.Num2, this); set => SetField(ref _num2, TermUtils.ValueForSet(value, TermItems.Num2, this)); }
        private decimal? _num2;
        [Column("num3")]
        public decimal? Num3 { get => TermUtils.GetValue(_num3, TermItems.Num3, this); set => SetField(ref _num3, TermUtils.ValueForSet(value, TermItems.Num3, this)); }
        private decimal? _num3;
        [Column("num4")]
        public decimal? Num4 { get => TermUtils.GetValue(_num4, TermItems.Num4, this); set => SetField(ref _num4, TermUtils.ValueForSet(value, TermItems.Num4, this)); }
        private decimal? _num4;
        [Column("num5")]
        public decimal? Num5 { get => TermUtils.GetValue(_num5, TermItems.Num5, this); set => SetField(ref _num5, TermUtils.ValueForSet(value, TermItems.Num5, this)); }
        private decimal? _num5;
        [Column("num6")]
        public decimal? Num6 { get => TermUtils.GetValue(_num6, TermItems.Num6, this); set => SetField(ref _num6, TermUtils.ValueForSet(value, TermItems.Num6, this)); }
        private decimal? _num6;
        [Column("num7")]
        public decimal? Num7 { get => TermUtils.GetValue(_num7, TermItems.Num7, this); set => SetField(ref _num7, TermUtils.ValueForSet(value, TermItems.Num7, this)); }
        private decimal? _num7;
        [Column("num8")]
        public decimal? Num8 { get => TermUtils.GetValue(_num8, TermItems.Num8, this); set => SetField(ref _num8, TermUtils.ValueForSet(value, TermItems.Num8, this)); }
        private decimal? _num8;
        [Column("num9")]
        public decimal? Num9 { get => TermUtils.GetValue(_num9, TermItems.Num9, this); set => SetField(ref _num9, TermUtils.ValueForSet(value, TermItems.Num9, this)); }
        private decimal? _num9;
        /// <summary>
        /// decimal keeps base-10 digits exactly, so a value such as 0.1 is held without the binary
        /// rounding a double would introduce. The TermItems key must still match the slot number
        /// for both the read and the write.
        /// </summary>
        [Column("num10")]
        public decimal? Num10 { get => TermUtils.GetValue(_num10, TermItems.Num10, this); set => SetField(ref _num10, TermUtils.ValueForSet(value, TermItems.Num10, this)); }
        private decimal? _num10;
        [Column("num11")]
        public decimal? Num11 { get => TermUtils.GetValue(_num11, TermItems.Num11, this); set => SetField(ref _num11, TermUtils.ValueForSet(value, TermItems.Num11, this)); }
        private decimal? _num11;
        [Column("num12")]
        public decimal? Num12 { get => TermUtils.GetValue(_num12, TermItems.Num12, this); set => SetField(ref _num12, TermUtils.ValueForSet(value, TermItems.Num12, this)); }
        private decimal? _num12;
        [Column("num13")]
        public decimal? Num13 { get => TermUtils.GetValue(_num13, TermItems.Num13, this); set => SetField(ref _num13, TermUtils.ValueForSet(value, TermItems.Num13, this)); }
        private decimal? _num13;
        [Column("num14")]
        public decimal? Num14 { get => TermUtils.GetValue(_num14, TermItems.Num14, this); set => SetField(ref _num14, TermUtils.ValueForSet(value, TermItems.Num14, this)); }
        private decimal? _num14;
        [Column("num15")]
        public decimal? Num15 { get => TermUtils.GetValue(_num15, TermItems.Num15, this); set => SetField(ref _num15, TermUtils.ValueForSet(value, TermItems.Num15, this)); }
        private decimal? _num15;
        [Column("num16")]
        public decimal? Num16 { get => TermUtils.GetValue(_num16, TermItems.Num16, this); set => SetField(ref _num16, TermUtils.ValueForSet(value, TermItems.Num16, this)); }
        private decimal? _num16;
        [Column("num17")]
        public decimal? Num17 { get => TermUtils.GetValue(_num17, TermItems.Num17, this); set => SetField(ref _num17, TermUtils.ValueForSet(value, TermItems.Num17, this)); }
        private decimal? _num17;
        [Column("num18")]
        public decimal? Num18 { get => TermUtils.GetValue(_num18, TermItems.Num18, this); set => SetField(ref _num18, TermUtils.ValueForSet(value, TermItems.Num18, this)); }
        private decimal? _num18;
        [Column("num19")]
        public decimal? Num19 { get => TermUtils.GetValue(_num19, TermItems.Num19, this); set => SetField(ref _num19, TermUtils.ValueForSet(value, TermItems.Num19, this)); }
        private decimal? _num19;
        /// <summary>
        /// Last decimal slot. Its getter and setter both name TermItems.Num20, and the two keys in
        /// one property must stay identical, or reads and writes of num20 would be handled under
        /// different keys.
        /// </summary>
        [Column("num20")]
        public decimal? Num20 { get => TermUtils.GetValue(_num20, TermItems.Num20, this); set => SetField(ref _num20, TermUtils.ValueForSet(value, TermItems.Num20, this)); }
        private decimal? _num20;
        /// <summary>
        /// Nullable integer slots with the same shape as the decimal ones: ValueForSet before
        /// SetField on write, GetValue on read, and no dependent notification. Int1 is a free value
        /// here and is not read by any other member, unlike the CategoryNId integers further down.
        /// </summary>
        [Column("int1")]
        public int? Int1 { get => TermUtils.GetValue(_int1, TermItems.Int1, this); set => SetField(ref _int1, TermUtils.ValueForSet(value, TermItems.Int1, this)); }
        private int? _int1;
        [Column("int2")]
        public int? Int2 { get => TermUtils.GetValue(_int2, TermItems.Int2, this); set => SetField(ref _int2, TermUtils.ValueForSet(value, TermItems.Int2, this)); }
        private int? _int2;
        [Column("int3")]
        public int? Int3 { get => TermUtils.GetValue(_int3, TermItems.Int3, this); set => SetField(ref _int3, TermUtils.ValueForSet(value, TermItems.Int3, this)); }
        private int? _int3;
        [Column("int4")]
        public int? Int4 { get => TermUtils.GetValue(_int4, TermItems.Int4, this); set => SetField(ref _int4, TermUtils.ValueForSet(value, TermItems.Int4, this)); }
        private int? _int4;
        [Column("int5")]
        public int? Int5 { get => TermUtils.GetValue(_int5, TermItems.Int5, this); set => SetField(ref _int5, TermUtils.ValueForSet(value, TermItems.Int5, this)); }
        private int? _int5;
        [Column("int6")]
        public int? Int6 { get => TermUtils.GetValue(_int6, TermItems.Int6, this); set => SetField(ref _int6, TermUtils.ValueForSet(value, TermItems.Int6, this)); }
        private int? _int6;
        [Column("int7")]
        public int? Int7 { get => TermUtils.GetValue(_int7, TermItems.Int7, this); set => SetField(ref _int7, TermUtils.ValueForSet(value, TermItems.Int7, this)); }
        private int? _int7;
        [Column("int8")]
        public int? Int8 { get => TermUtils.GetValue(_int8, TermItems.Int8, this); set => SetField(ref _int8, TermUtils.ValueForSet(value, TermItems.Int8, this)); }
        private int? _int8;
        [Column("int9")]
        public int? Int9 { get => TermUtils.GetValue(_int9, TermItems.Int9, this); set => SetField(ref _int9, TermUtils.ValueForSet(value, TermItems.Int9, this)); }
        private int? _int9;
        [Column("int10")]
        public int? Int10 { get => TermUtils.GetValue(_int10, TermItems.Int10, this); set => SetField(ref _int10, TermUtils.ValueForSet(value, TermItems.Int10, this)); }
        private int? _int10;
        [Column("int11")]
        public int? Int11 { get => TermUtils.GetValue(_int11, TermItems.Int11, this); set => SetField(ref _int11, TermUtils.ValueForSet(value, TermItems.Int11, this)); }
        private int? _int11;
        [Column("int12")]
        public int? Int12 { get => TermUtils.GetValue(_int12, TermItems.Int12, this); set => SetField(ref _int12, TermUtils.ValueForSet(value, TermItems.Int12, this)); }
        private int? _int12;
        [Column("int13")]
        public int? Int13 { get => TermUtils.GetValue(_int13, TermItems.Int13, this); set => SetField(ref _int13, TermUtils.ValueForSet(value, TermItems.Int13, this)); }
        private int? _int13;
        [Column("int14")]
        public int? Int14 { get => TermUtils.GetValue(_int14, TermItems.Int14, this); set => SetField(ref _int14, TermUtils.ValueForSet(value, TermItems.Int14, this)); }
        private int? _int14;
        [Column("int15")]
        public int? Int15 { get => TermUtils.GetValue(_int15, TermItems.Int15, this); set => SetField(ref _int15, TermUtils.ValueForSet(value, TermItems.Int15, this)); }
        private int? _int15;
        [Column("int16")]
        public int? Int16 { get => TermUtils.GetValue(_int16, TermItems.Int16, this); set => SetField(ref _int16, TermUtils.ValueForSet(value, TermItems.Int16, this)); }
        private int? _int16;
        [Column("int17")]
        public int? Int17 { get => TermUtils.GetValue(_int17, TermItems.Int17, this); set => SetField(ref _int17, TermUtils.ValueForSet(value, TermItems.Int17, this)); }
        private int? _int17;
        [Column("int18")]
        public int? Int18 { get => TermUtils.GetValue(_int18, TermItems.Int18, this); set => SetField(ref _int18, TermUtils.ValueForSet(value, TermItems.Int18, this)); }
        private int? _int18;
        [Column("int19")]
        public int? Int19 { get => TermUtils.GetValue(_int19, TermItems.Int19, this); set => SetField(ref _int19, TermUtils.ValueForSet(value, TermItems.Int19, this)); }
        private int? _int19;
        /// <summary>
        /// int? keeps null apart from zero, so a cleared slot and an explicit 0 are stored as
        /// different values.
        /// </summary>
        [Column("int20")]
        public int? Int20 { get => TermUtils.GetValue(_int20, TermItems.Int20, this); set => SetField(ref _int20, TermUtils.ValueForSet(value, TermItems.Int20, this)); }
        private int? _int20;
        /// <summary>
        /// Unlike the unmapped Check flag, these twenty booleans are columns and go through
        /// TermUtils like the other slots. They are bool rather than bool?, so there is no empty
        /// state, and a new instance starts with false in every one.
        /// </summary>
        [Column("check1")]
        public bool Check1 { get => TermUtils.GetValue(_check1, TermItems.Check1, this); set => SetField(ref _check1, TermUtils.ValueForSet(value, TermItems.Check1, this)); }
        private bool _check1;
        [Column("check2")]
        public bool Check2 { get => TermUtils.GetValue(_check2, TermItems.Check2, this); set => SetField(ref _check2, TermUtils.ValueForSet(value, TermItems.Check2, this)); }
        private bool _check2;
        [Column("check3")]
        public bool Check3 { get => TermUtils.GetValue(_check3, TermItems.Check3, this); set => SetField(ref _check3, TermUtils.ValueForSet(value, TermItems.Check3, this)); }
        private bool _check3;
        [Column("check4")]
        public bool Check4 { get => TermUtils.GetValue(_check4, TermItems.Check4, this); set => SetField(ref _check4, TermUtils.ValueForSet(value, TermItems.Check4, this)); }
        private bool _check4;
        [Column("check5")]
        public bool Check5 { get => TermUtils.GetValue(_check5, TermItems.Check5, this); set => SetField(ref _check5, TermUtils.ValueForSet(value, TermItems.Check5, this)); }
        private bool _check5;
        [Column("check6")]
        public bool Check6 { get => TermUtils.GetValue(_check6, TermItems.Check6, this); set => SetField(ref _check6, TermUtils.ValueForSet(value, TermItems.Check6, this)); }
        private bool _check6;
        [Column("check7")]
        public bool Check7 { get => TermUtils.GetValue(_check7, TermItems.Check7, this); set => SetField(ref _check7, TermUtils.ValueForSet(value, TermItems.Check7, this)); }
        private bool _check7;
        [Column("check8")]
        public bool Check8 { get => TermUtils.GetValue(_check8, TermItems.Check8, this); set => SetField(ref _check8, TermUtils.ValueForSet(value, TermItems.Check8, this)); }
        private bool _check8;
        [Column("check9")]
        public bool Check9 { get => TermUtils.GetValue(_check9, TermItems.Check9, this); set => SetField(ref _check9, TermUtils.ValueForSet(value, TermItems.Check9, this)); }
        private bool _check9;
        [Column("check10")]
        public bool Check10 { get => TermUtils.GetValue(_check10, TermItems.Check10, this); set => SetField(ref _check10, TermUtils.ValueForSet(value, TermItems.Check10, this)); }
        private bool _check10;
        [Column("check11")]
        public bool Check11 { get => TermUtils.GetValue(_check11, TermItems.Check11, this); set => SetField(ref _check11, TermUtils.ValueForSet(value, TermItems.Check11, this)); }
        private bool _check11;
        [Column("check12")]
        public bool Check12 { get => TermUtils.GetValue(_check12, TermItems.Check12, this); set => SetField(ref _check12, TermUtils.ValueForSet(value, TermItems.Check12, this)); }
        private bool _check12;
        [Column("check13")]
        public bool Check13 { get => TermUtils.GetValue(_check13, TermItems.Check13, this); set => SetField(ref _check13, TermUtils.ValueForSet(value, TermItems.Check13, this)); }
        private bool _check13;
        [Column("check14")]
        public bool Check14 { get => TermUtils.GetValue(_check14, TermItems.Check14, this); set => SetField(ref _check14, TermUtils.ValueForSet(value, TermItems.Check14, this)); }
        private bool _check14;
        [Column("check15")]
        public bool Check15 { get => TermUtils.GetValue(_check15, TermItems.Check15, this); set => SetField(ref _check15, TermUtils.ValueForSet(value, TermItems.Check15, this)); }
        private bool _check15;
        [Column("check16")]
        public bool Check16 { get => TermUtils.GetValue(_check16, TermItems.Check16, this); set => SetField(ref _check16, TermUtils.ValueForSet(value, TermItems.Check16, this)); }
        private bool _check16;
        [Column("check17")]
        public bool Check17 { get => TermUtils.GetValue(_check17, TermItems.Check17, this); set => SetField(ref _check17, TermUtils.ValueForSet(value, TermItems.Check17, this)); }
        private bool _check17;
        [Column("check18")]
        public bool Check18 { get => TermUtils.GetValue(_check18, TermItems.Check18, this); set => SetField(ref _check18, TermUtils.ValueForSet(value, TermItems.Check18, this)); }
        private bool _check18;
        [Column("check19")]
        public bool Check19 { get => TermUtils.GetValue(_check19, TermItems.Check19, this); set => SetField(ref _check19, TermUtils.ValueForSet(value, TermItems.Check19, this)); }
        private bool _check19;
        [Column("check20")]
        public bool Check20 { get => TermUtils.GetValue(_check20, TermItems.Check20, this); set => SetField(ref _check20, TermUtils.ValueForSet(value, TermItems.Check20, this)); }
        private bool _check20;
        /// <summary>
        /// The only numbered slot with effects beyond its own field. When SetField returns true,
        /// the setter recomputes Period1 and overwrites Base.Date so both follow this date. Code
        /// that sets Period1 or Base.Date directly and then changes Date1 will see those values
        /// replaced.
        /// </summary>
        [Column("date1")]
        public DateTime? Date1
        {
            // Reads go through TermUtils.GetValue like every other slot. The follow-up steps in
            // the setter use _date1, not this getter, so they see the stored value rather than
            // what GetValue returns.
            get => TermUtils.GetValue(_date1, TermItems.Date1, this);
            set
            {
                // The follow-up steps run only when SetField returns true, so a write that
                // SetField rejects leaves Period1 and Base.Date untouched. SetField receives the
                // ValueForSet result, so that converted value is what lands in _date1 and feeds
                // both steps.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, TermItems.Date1, this)))
                {
                    // Period1 is derived from the stored date by DateUtils.GetPeriod and assigned
                    // through its own setter, so it also passes through TermUtils.ValueForSet
                    // under the Period1 key. Clearing Date1 to null clears Period1, because the
                    // null branch supplies null before any conversion. The cast runs only once
                    // _date1 is known to be non-null.
                    Period1 = _date1 is not null ? DateUtils.GetPeriod((DateTime)_date1) : null;
                    // Base.Date always receives a non-null DateTime here: the stored date when
                    // there is one, otherwise CreatedAt. Base starts as null!, so it must be
                    // assigned or loaded first. Without a Base, this line throws
                    // NullReferenceException after _date1 and Period1 have already changed. If
                    // CreatedAt has not been set, the fallback is default(DateTime).
                    Base.Date = _date1 == null ? CreatedAt : (DateTime)_date1;
                }
            }
        }
        private DateTime? _date1;
        /// <summary>
        /// Date2 to Date20 are plain slots with none of Date1's follow-up steps. Changing them
        /// affects neither Period1 nor Base.Date.
        /// </summary>
        [Column("date2")]
        public DateTime? Date2 { get => TermUtils.GetValue(_date2, TermItems.Date2, this); set => SetField(ref _date2, TermUtils.ValueForSet(value, TermItems.Date2, this)); }
        private DateTime? _date2;
        [Column("date3")]
        public DateTime? Date3 { get => TermUtils.GetValue(_date3, TermItems.Date3, this); set => SetField(ref _date3, TermUtils.ValueForSet(value, TermItems.Date3, this)); }
        private DateTime? _date3;
        [Column("date4")]
        public DateTime? Date4 { get => TermUtils.GetValue(_date4, TermItems.Date4, this); set => SetField(ref _date4, TermUtils.ValueForSet(value, TermItems.Date4, this)); }
        private DateTime? _date4;
        [Column("date5")]
        public DateTime? Date5 { get => TermUtils.GetValue(_date5, TermItems.Date5, this); set => SetField(ref _date5, TermUtils.ValueForSet(value, TermItems.Date5, this)); }
        private DateTime? _date5;
        [Column("date6")]
        public DateTime? Date6 { get => TermUtils.GetValue(_date6, TermItems.Date6, this); set => SetField(ref _date6, TermUtils.ValueForSet(value, TermItems.Date6, this)); }
        private DateTime? _date6;
        [Column("date7")]
        public DateTime? Date7 { get => TermUtils.GetValue(_date7, TermItems.Date7, this); set => SetField(ref _date7, TermUtils.ValueForSet(value, TermItems.Date7, this)); }
        private DateTime? _date7;
        [Column("date8")]
        public DateTime? Date8 { get => TermUtils.GetValue(_date8, TermItems.Date8, this); set => SetField(ref _date8, TermUtils.ValueForSet(value, TermItems.Date8, this)); }
        private DateTime? _date8;
        [Column("date9")]
        public DateTime? Date9 { get => TermUtils.GetValue(_date9, TermItems.Date9, this); set => SetField(ref _date9, TermUtils.ValueForSet(value, TermItems.Date9, this)); }
        private DateTime? _date9;
        [Column("date10")]
        public DateTime? Date10 { get => TermUtils.GetValue(_date10, TermItems.Date10, this); set => SetField(ref _date10, TermUtils.ValueForSet(value, TermItems.Date10, this)); }
        private DateTime? _date10;
        [Column("date11")]
        public DateTime? Date11 { get => TermUtils.GetValue(_date11, TermItems.Date11, this); set => SetField(ref _date11, TermUtils.ValueForSet(value, TermItems.Date11, this)); }
        private DateTime? _date11;
        [Column("date12")]
        public DateTime? Date12 { get => TermUtils.GetValue(_date12, TermItems.Date12, this); set => SetField(ref _date12, TermUtils.ValueForSet(value, TermItems.Date12, this)); }
        private DateTime? _date12;
        [Column("date13")]
        public DateTime? Date13 { get => TermUtils.GetValue(_date13, TermItems.Date13, this); set => SetField(ref _date13, TermUtils.ValueForSet(value, TermItems.Date13, this)); }
        private DateTime? _date13;
        [Column("date14")]
        public DateTime? Date14 { get => TermUtils.GetValue(_date14, TermItems.Date14, this); set => SetField(ref _date14, TermUtils.ValueForSet(value, TermItems.Date14, this)); }
        private DateTime? _date14;
        [Column("date15")]
        public DateTime? Date15 { get => TermUtils.GetValue(_date15, TermItems.Date15, this); set => SetField(ref _date15, TermUtils.ValueForSet(value, TermItems.Date15, this)); }
        private DateTime? _date15;
        [Column("date16")]
        public DateTime? Date16 { get => TermUtils.GetValue(_date16, TermItems.Date16, this); set => SetField(ref _date16, TermUtils.ValueForSet(value, TermItems.Date16, this)); }
        private DateTime? _date16;
        [Column("date17")]
        public DateTime? Date17 { get => TermUtils.GetValue(_date17, TermItems.Date17, this); set => SetField(ref _date17, TermUtils.ValueForSet(value, TermItems.Date17, this)); }
        private DateTime? _date17;
        [Column("date18")]
        public DateTime? Date18 { get => TermUtils.GetValue(_date18, TermItems.Date18, this); set => SetField(ref _date18, TermUtils.ValueForSet(value, TermItems.Date18, this)); }
        private DateTime? _date18;
        [Column("date19")]
        public DateTime? Date19 { get => TermUtils.GetValue(_date19, TermItems.Date19, this); set => SetField(ref _date19, TermUtils.ValueForSet(value, TermItems.Date19, this)); }
        private DateTime? _date19;
        [Column("date20")]
        public DateTime? Date20 { get => TermUtils.GetValue(_date20, TermItems.Date20, this); set => SetField(ref _date20, TermUtils.ValueForSet(value, TermItems.Date20, this)); }
        private DateTime? _date20;
        /// <summary>
        /// Nullable TimeSpan slots kept apart from the date slots. Nothing here combines a TimeN
        /// with a DateN, so the two kinds are stored and converted independently under their own
        /// TermItems keys.
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1 { get => TermUtils.GetValue(_time1, TermItems.Time1, this); set => SetField(ref _time1, TermUtils.ValueForSet(value, TermItems.Time1, this)); }
        private TimeSpan? _time1;
        [Column("time2")]
        public TimeSpan? Time2 { get => TermUtils.GetValue(_time2, TermItems.Time2, this); set => SetField(ref _time2, TermUtils.ValueForSet(value, TermItems.Time2, this)); }
        private TimeSpan? _time2;
        [Column("time3")]
        public TimeSpan? Time3 { get => TermUtils.GetValue(_time3, TermItems.Time3, this); set => SetField(ref _time3, TermUtils.ValueForSet(value, TermItems.Time3, this)); }
        private TimeSpan? _time3;
        [Column("time4")]
        public TimeSpan? Time4 { get => TermUtils.GetValue(_time4, TermItems.Time4, this); set => SetField(ref _time4, TermUtils.ValueForSet(value, TermItems.Time4, this)); }
        private TimeSpan? _time4;
        [Column("time5")]
        public TimeSpan? Time5 { get => TermUtils.GetValue(_time5, TermItems.Time5, this); set => SetField(ref _time5, TermUtils.ValueForSet(value, TermItems.Time5, this)); }
        private TimeSpan? _time5;
        [Column("time6")]
        public TimeSpan? Time6 { get => TermUtils.GetValue(_time6, TermItems.Time6, this); set => SetField(ref _time6, TermUtils.ValueForSet(value, TermItems.Time6, this)); }
        private TimeSpan? _time6;
        [Column("time7")]
        public TimeSpan? Time7 { get => TermUtils.GetValue(_time7, TermItems.Time7, this); set => SetField(ref _time7, TermUtils.ValueForSet(value, TermItems.Time7, this)); }
        private TimeSpan? _time7;
        [Column("time8")]
        public TimeSpan? Time8 { get => TermUtils.GetValue(_time8, TermItems.Time8, this); set => SetField(ref _time8, TermUtils.ValueForSet(value, TermItems.Time8, this)); }
        private TimeSpan? _time8;
        [Column("time9")]
        public TimeSpan? Time9 { get => TermUtils.GetValue(_time9, TermItems.Time9, this); set => SetField(ref _time9, TermUtils.ValueForSet(value, TermItems.Time9, this)); }
        private TimeSpan? _time9;
        [Column("time10")]
        public TimeSpan? Time10 { get => TermUtils.GetValue(_time10, TermItems.Time10, this); set => SetField(ref _time10, TermUtils.ValueForSet(value, TermItems.Time10, this)); }
        private TimeSpan? _time10;
        [Column("time11")]
        public TimeSpan? Time11 { get => TermUtils.GetValue(_time11, TermItems.Time11, this); set => SetField(ref _time11, TermUtils.ValueForSet(value, TermItems.Time11, this)); }
        private TimeSpan? _time11;
        [Column("time12")]
        public TimeSpan? Time12 { get => TermUtils.GetValue(_time12, TermItems.Time12, this); set => SetField(ref _time12, TermUtils.ValueForSet(value, TermItems.Time12, this)); }
        private TimeSpan? _time12;
        [Column("time13")]
        public TimeSpan? Time13 { get => TermUtils.GetValue(_time13, TermItems.Time13, this); set => SetField(ref _time13, TermUtils.ValueForSet(value, TermItems.Time13, this)); }
        private TimeSpan? _time13;
        [Column("time14")]
        public TimeSpan? Time14 { get => TermUtils.GetValue(_time14, TermItems.Time14, this); set => SetField(ref _time14, TermUtils.ValueForSet(value, TermItems.Time14, this)); }
        private TimeSpan? _time14;
        [Column("time15")]
        public TimeSpan? Time15 { get => TermUtils.GetValue(_time15, TermItems.Time15, this); set => SetField(ref _time15, TermUtils.ValueForSet(value, TermItems.Time15, this)); }
        private TimeSpan? _time15;
        [Column("time16")]
        public TimeSpan? Time16 { get => TermUtils.GetValue(_time16, TermItems.Time16, this); set => SetField(ref _time16, TermUtils.ValueForSet(value, TermItems.Time16, this)); }
        private TimeSpan? _time16;
        [Column("time17")]
        public TimeSpan? Time17 { get => TermUtils.GetValue(_time17, TermItems.Time17, this); set => SetField(ref _time17, TermUtils.ValueForSet(value, TermItems.Time17, this)); }
        private TimeSpan? _time17;
        [Column("time18")]
        public TimeSpan? Time18 { get => TermUtils.GetValue(_time18, TermItems.Time18, this); set => SetField(ref _time18, TermUtils.ValueForSet(value, TermItems.Time18, this)); }
        private TimeSpan? _time18;
        [Column("time19")]
        public TimeSpan? Time19 { get => TermUtils.GetValue(_time19, TermItems.Time19, this); set => SetField(ref _time19, TermUtils.ValueForSet(value, TermItems.Time19, this)); }
        private TimeSpan? _time19;
        [Column("time20")]
        public TimeSpan? Time20 { get => TermUtils.GetValue(_time20, TermItems.Time20, this); set => SetField(ref _time20, TermUtils.ValueForSet(value, TermItems.Time20, this)); }
        private TimeSpan? _time20;
        /// <summary>
        /// Integer id stored in column cate1_id and the only part of each category group that
        /// passes through TermUtils. The Category1 navigation beside it is a plain SetField
        /// property, and in this class neither one updates the other.
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id { get => TermUtils.GetValue(_category1Id, TermItems.Category1Id, this); set => SetField(ref _category1Id, TermUtils.ValueForSet(value, TermItems.Category1Id, this)); }
        private int? _category1Id;
        /// <summary>
        /// Navigation to a Category object, stored through SetField without any TermUtils step. It
        /// is virtual, so a derived type can override the accessors. Nothing in this class keeps it
        /// in step with Category1Id.
        /// </summary>
        public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }
        private Category? _category1;
        /// <summary>
        /// Pick list for the first category, rebuilt by CategoryUtils.GetComboBoxItems on every
        /// read from InfoTypes.B, the Category1 name and this instance. Nothing here stores the
        /// collection. The property has no setter, and ChangeItemSourceBinding is the only member
        /// here that raises a notification for it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category>? Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category1, this);
        /// <summary>
        /// Same pattern as the first category. The id uses TermItems.Category2Id and the item list
        /// and order use CategoryNames.Category2, so all three keys must keep the number 2 for this
        /// group to stay consistent.
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id { get => TermUtils.GetValue(_category2Id, TermItems.Category2Id, this); set => SetField(ref _category2Id, TermUtils.ValueForSet(value, TermItems.Category2Id, this)); }
        private int? _category2Id;
        public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }
        private Category? _category2;
        /// <summary>
        /// Every CategoryNItems passes InfoTypes.B whatever the instance holds, the same value the
        /// Type property at the end of the class returns.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category>? Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category2, this);
        [Column("cate3_id")]
        public int? Category3Id { get => TermUtils.GetValue(_category3Id, TermItems.Category3Id, this); set => SetField(ref _category3Id, TermUtils.ValueForSet(value, TermItems.Category3Id, this)); }
        private int? _category3Id;
        public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }
        private Category? _category3;
        [NotMapped]
        public ObservableCollection<Category>? Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category3, this);
        [Column("cate4_id")]
        public int? Category4Id { get => TermUtils.GetValue(_category4Id, TermItems.Category4Id, this); set => SetField(ref _category4Id, TermUtils.ValueForSet(value, TermItems.Category4Id, this)); }
        private int? _category4Id;
        public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }
        private Category? _category4;
        [NotMapped]
        public ObservableCollection<Category>? Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category4, this);
        [Column("cate5_id")]
        public int? Category5Id { get => TermUtils.GetValue(_category5Id, TermItems.Category5Id, this); set => SetField(ref _category5Id, TermUtils.ValueForSet(value, TermItems.Category5Id, this)); }
        private int? _category5Id;
        public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }
        private Category? _category5;
        [NotMapped]
        public ObservableCollection<Category>? Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category5, this);
        [Column("cate6_id")]
        public int? Category6Id { get => TermUtils.GetValue(_category6Id, TermItems.Category6Id, this); set => SetField(ref _category6Id, TermUtils.ValueForSet(value, TermItems.Category6Id, this)); }
        private int? _category6Id;
        public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }
        private Category? _category6;
        [NotMapped]
        public ObservableCollection<Category>? Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category6, this);
        [Column("cate7_id")]
        public int? Category7Id { get => TermUtils.GetValue(_category7Id, TermItems.Category7Id, this); set => SetField(ref _category7Id, TermUtils.ValueForSet(value, TermItems.Category7Id, this)); }
        private int? _category7Id;
        public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }
        private Category? _category7;
        [NotMapped]
        public ObservableCollection<Category>? Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category7, this);
        [Column("cate8_id")]
        public int? Category8Id { get => TermUtils.GetValue(_category8Id, TermItems.Category8Id, this); set => SetField(ref _category8Id, TermUtils.ValueForSet(value, TermItems.Category8Id, this)); }
        private int? _category8Id;
        public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }
        private Category? _category8;
        [NotMapped]
        public ObservableCollection<Category>? Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category8, this);
        [Column("cate9_id")]
        public int? Category9Id { get => TermUtils.GetValue(_category9Id, TermItems.Category9Id, this); set => SetField(ref _category9Id, TermUtils.ValueForSet(value, TermItems.Category9Id, this)); }
        private int? _category9Id;
        public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }
        private Category? _category9;
        [NotMapped]
        public ObservableCollection<Category>? Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category9, this);
        [Column("cate10_id")]
        public int? Category10Id { get => TermUtils.GetValue(_category10Id, TermItems.Category10Id, this); set => SetField(ref _category10Id, TermUtils.ValueForSet(value, TermItems.Category10Id, this)); }
        private int? _category10Id;
        public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }
        private Category? _category10;
        [NotMapped]
        public ObservableCollection<Category>? Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category10, this);
        [Column("cate11_id")]
        public int? Category11Id { get => TermUtils.GetValue(_category11Id, TermItems.Category11Id, this); set => SetField(ref _category11Id, TermUtils.ValueForSet(value, TermItems.Category11Id, this)); }
        private int? _category11Id;
        public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }
        private Category? _category11;
        [NotMapped]
        public ObservableCollection<Category>? Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category11, this);
        [Column("cate12_id")]
        public int? Category12Id { get => TermUtils.GetValue(_category12Id, TermItems.Category12Id, this); set => SetField(ref _category12Id, TermUtils.ValueForSet(value, TermItems.Category12Id, this)); }
        private int? _category12Id;
        public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }
        private Category? _category12;
        [NotMapped]
        public ObservableCollection<Category>? Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category12, this);
        [Column("cate13_id")]
        public int? Category13Id { get => TermUtils.GetValue(_category13Id, TermItems.Category13Id, this); set => SetField(ref _category13Id, TermUtils.ValueForSet(value, TermItems.Category13Id, this)); }
        private int? _category13Id;
        public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }
        private Category? _category13;
        [NotMapped]
        public ObservableCollection<Category>? Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category13, this);
        [Column("cate14_id")]
        public int? Category14Id { get => TermUtils.GetValue(_category14Id, TermItems.Category14Id, this); set => SetField(ref _category14Id, TermUtils.ValueForSet(value, TermItems.Category14Id, this)); }
        private int? _category14Id;
        public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }
        private Category? _category14;
        [NotMapped]
        public ObservableCollection<Category>? Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category14, this);
        [Column("cate15_id")]
        public int? Category15Id { get => TermUtils.GetValue(_category15Id, TermItems.Category15Id, this); set => SetField(ref _category15Id, TermUtils.ValueForSet(value, TermItems.Category15Id, this)); }
        private int? _category15Id;
        public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }
        private Category? _category15;
        [NotMapped]
        public ObservableCollection<Category>? Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category15, this);
        [Column("cate16_id")]
        public int? Category16Id { get => TermUtils.GetValue(_category16Id, TermItems.Category16Id, this); set => SetField(ref _category16Id, TermUtils.ValueForSet(value, TermItems.Category16Id, this)); }
        private int? _category16Id;
        public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }
        private Category? _category16;
        [NotMapped]
        public ObservableCollection<Category>? Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category16, this);
        [Column("cate17_id")]
        public int? Category17Id { get => TermUtils.GetValue(_category17Id, TermItems.Category17Id, this); set => SetField(ref _category17Id, TermUtils.ValueForSet(value, TermItems.Category17Id, this)); }
        private int? _category17Id;
        public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }
        private Category? _category17;
        [NotMapped]
        public ObservableCollection<Category>? Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category17, this);
        [Column("cate18_id")]
        public int? Category18Id { get => TermUtils.GetValue(_category18Id, TermItems.Category18Id, this); set => SetField(ref _category18Id, TermUtils.ValueForSet(value, TermItems.Category18Id, this)); }
        private int? _category18Id;
        public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }
        private Category? _category18;
        [NotMapped]
        public ObservableCollection<Category>? Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category18, this);
        [Column("cate19_id")]
        public int? Category19Id { get => TermUtils.GetValue(_category19Id, TermItems.Category19Id, this); set => SetField(ref _category19Id, TermUtils.ValueForSet(value, TermItems.Category19Id, this)); }
        private int? _category19Id;
        public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }
        private Category? _category19;
        [NotMapped]
        public ObservableCollection<Category>? Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category19, this);
        /// <summary>
        /// Last category slot. The twenty groups stop here, matching the twenty cases in
        /// ChangeItemSourceBinding and the twenty CategoryNOrder properties below.
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id { get => TermUtils.GetValue(_category20Id, TermItems.Category20Id, this); set => SetField(ref _category20Id, TermUtils.ValueForSet(value, TermItems.Category20Id, this)); }
        private int? _category20Id;
        public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }
        private Category? _category20;
        [NotMapped]
        public ObservableCollection<Category>? Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category20, this);
        /// <summary>
        /// PrisarixEntities object carried by the instance. It starts as null despite its
        /// non-nullable type, so it must be assigned, for example through ChangeItemSourceBinding,
        /// before anything reads it.
        /// </summary>
        public PrisarixEntities Context { get; set; } = null!;
        /// <summary>
        /// Stores the given context, then raises a change notification for exactly one
        /// CategoryNItems list chosen by tgtCategory. The number must be a decimal string from "1"
        /// to "20" with no padding or spaces. For example, ChangeItemSourceBinding("7", ctx) sets
        /// Context to ctx and notifies Category7Items only, while "07", " 7", "21" or null match no
        /// case and change only Context.
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            try
            {
                // Context is replaced before any notification so that handlers reacting to the
                // refreshed list, and any read of CategoryNItems they trigger, already see the new
                // context. It is replaced on every call, even when tgtCategory matches no case.
                Context = context;
                // Matching uses exact, case-sensitive string equality on tgtCategory. There is no
                // default branch, so an unmatched value, null included, falls through without a
                // notification.
                switch (tgtCategory)
                {
                    // Each case only raises the notification. CategoryUtils builds the list again
                    // the next time Category1Items is read.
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
                    // Highest accepted number. A twenty-first category slot would need its own
                    // case here, or its list could never be refreshed through this method.
                    case "20":
                        OnPropertyChanged(nameof(Category20Items));
                        break;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Unmapped order value computed on each read by CategoryUtils.GetCategoryOrder from the
        /// Category1Id getter, the Category1 name and this instance. No setter in this class raises
        /// a notification for it, including Category1Id's, so a bound view sees a new order only
        /// when it reads the property again.
        /// </summary>
        [NotMapped]
        public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);
        /// <summary>
        /// It receives the Category2Id getter result, not _category2Id, so it follows whatever
        /// TermUtils.GetValue returns for that slot.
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
        /// Last of the twenty order properties. Each one passes its own CategoryNId and
        /// CategoryNames entry, so the id and the name must carry the same number.
        /// </summary>
        [NotMapped]
        public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
        /// <summary>
        /// Mapped period column that the Date1 setter fills from DateUtils.GetPeriod. It also has a
        /// public setter with the usual TermUtils step, so a direct assignment stays only until the
        /// next Date1 write for which SetField returns true.
        /// </summary>
        [Column("period1")]
        public int? Period1 { get => TermUtils.GetValue(_period1, TermItems.Period1, this); set => SetField(ref _period1, TermUtils.ValueForSet(value, TermItems.Period1, this)); }
        private int? _period1;
        /// <summary>
        /// Audit stamps bypass TermUtils: reads return the field and writes go straight to
        /// SetField. Nothing in this class assigns them, so they keep their default values until
        /// other code sets them.
        /// </summary>
        [Column("updated_at")]
        public DateTime UpdatedAt { get => _updatedAt; set => SetField(ref _updatedAt, value); }
        private DateTime _updatedAt;
        /// <summary>
        /// Non-nullable int, so an unset value reads as 0 rather than null.
        /// </summary>
        [Column("updated_by")]
        public int UpdatedBy { get => _updatedBy; set => SetField(ref _updatedBy, value); }
        private int _updatedBy;
        /// <summary>
        /// Also the fallback written to Base.Date when Date1 is cleared. Set it before Date1
        /// becomes null, or Base.Date receives default(DateTime).
        /// </summary>
        [Column("created_at")]
        public DateTime CreatedAt { get => _createdAt; set => SetField(ref _createdAt, value); }
        private DateTime _createdAt;
        /// <summary>
        /// Non-nullable int that starts at 0, written through SetField without any TermUtils step.
        /// </summary>
        [Column("created_by")]
        public int CreatedBy { get => _createdBy; set => SetField(ref _createdBy, value); }
        private int _createdBy;
        /// <summary>
        /// Navigation to an Account, declared non-nullable but started with null!, so it is null
        /// until assigned or loaded. This class sets no link between it and UpdatedBy.
        /// </summary>
        public virtual Account UpdatedAccount { get; set; } = null!;
        /// <summary>
        /// Like UpdatedAccount: null until assigned or loaded, with no link to CreatedBy set in
        /// this class.
        /// </summary>
        public virtual Account CreatedAccount { get; set; } = null!;
        /// <summary>
        /// Mapped to column ex with store type jsonb, PostgreSQL's binary JSON type, and started as
        /// a new InfoExtra, so a fresh instance never has a null Ex. It is a plain auto-property,
        /// so replacing it raises no notification from this class.
        /// </summary>
        [Column("ex", TypeName = "jsonb")]
        public InfoExtra Ex { get; set; } = new();
        /// <summary>
        /// Non-nullable link id in column base1_id. As an int it is 0 on a new instance until a
        /// value is assigned or loaded.
        /// </summary>
        [Column("base1_id")]
        public int BaseId { get; set; }
        /// <summary>
        /// Navigation used by the Date1 setter and by BsDateAscend and BsDateDescend. It starts as
        /// null!, so those members throw NullReferenceException until Base is assigned or loaded.
        /// </summary>
        public virtual Base Base { get; set; } = null!;
        /// <summary>
        /// Second Base link id, in column base2_id. It is nullable, unlike BaseId, so having no
        /// value stored is allowed.
        /// </summary>
        [Column("base2_id")]
        public int? BaseManyId { get; set; }
        /// <summary>
        /// default! on a reference type leaves it null, so this non-nullable navigation stays null
        /// unless it is assigned or loaded.
        /// </summary>
        public virtual Base BaseMany { get; set; } = default!;
        /// <summary>
        /// Third Base link id, in column base3_id, nullable like BaseManyId.
        /// </summary>
        [Column("base3_id")]
        public int? BaseOneId { get; set; }
        /// <summary>
        /// Starts as null through default!, like BaseMany, and stays null until assigned or loaded.
        /// </summary>
        public virtual Base BaseOne { get; set; } = default!;
        /// <summary>
        /// The collection navigations start as null, not empty, because default! is used instead of
        /// a new list. Code that adds to InfoAs or InfoBs must create the list first unless it has
        /// been loaded.
        /// </summary>
        public virtual List<InfoA> InfoAs { get; set; } = default!;
        public virtual List<InfoB> InfoBs { get; set; } = default!;
        /// <summary>
        /// Single InfoB navigation with no id property of its own declared in this class, unlike
        /// TopInfoB, which sits beside TopInfoBId.
        /// </summary>
        public virtual InfoB OneB { get; set; } = default!;
        /// <summary>
        /// Nullable id stored in column opb_id. Null means the column holds no value for this row.
        /// </summary>
        [Column("opb_id")]
        public int? TopInfoBId { get; set; }
        /// <summary>
        /// Non-nullable in type, but started with default!, so it is null until assigned or loaded.
        /// </summary>
        public virtual InfoB TopInfoB { get; set; } = default!;
        /// <summary>
        /// Nullable id stored in column opa_id, declared beside the OneParentA navigation.
        /// </summary>
        [Column("opa_id")]
        public int? OneParentAId { get; set; }
        /// <summary>
        /// Starts as null through default!, like the other single navigations here.
        /// </summary>
        public virtual InfoA OneParentA { get; set; } = default!;
        /// <summary>
        /// Declared with no id property of its own in this class, like OneB, and null until
        /// assigned or loaded.
        /// </summary>
        public virtual InfoA TopA { get; set; } = default!;

        /// <summary>
        /// Unmapped list built on each read by sorting Base.Bs on each item's Date1 with LINQ
        /// OrderBy, then copying the result into a new List. OrderBy is stable, so items with equal
        /// dates keep their Base.Bs order, and the default comparer for DateTime? puts null dates
        /// first. For example, dates [null, d2, d1] with d1 earlier than d2 come back as [null, d1,
        /// d2]. Base must be set, since the expression dereferences it.
        /// </summary>
        [NotMapped]
        public List<InfoB> BsDateAscend => this.Base.Bs.OrderBy(x => x.Date1).ToList();
        /// <summary>
        /// Counterpart of BsDateAscend that uses OrderByDescending: latest dates come first and
        /// null dates come last. For example, [null, d2, d1] with d1 earlier than d2 becomes [d2,
        /// d1, null]. Ties keep their source order in both properties, so this list is not the
        /// exact reverse of BsDateAscend when dates repeat.
        /// </summary>
        [NotMapped]
        public List<InfoB> BsDateDescend => this.Base.Bs.OrderByDescending(x => x.Date1).ToList();

        /// <summary>
        /// Fixed kind marker set to InfoTypes.B at construction and never stored. It has no setter,
        /// so it cannot change after construction, and it matches the value every CategoryNItems
        /// passes to CategoryUtils.
        /// </summary>
        [NotMapped] public InfoTypes Type { get; } = InfoTypes.B;
    }
}
