/*
 * Holds one record of kind C: an id, one hundred text slots, twenty slots each of decimal,
 * integer, boolean, date, time-span and category id, and one period slot, each mapped to a column.
 * Every column slot after Id reads its field through GetValue and writes through ValueForSet, each
 * passing its own numeric key and the entity, and stores the result with SetField. Unmapped
 * members are worked out again on every read: short forms of the texts, and combo-box lists and
 * sort orders for the category slots. Setting Date1 also updates Period1 and Base.Date, and
 * ChangeItemSourceBinding lets outside code have one category list re-read.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// C:交通費情報
    /// </summary>
    public class InfoC : InfoBase, InfoInterface, ISystemProperty
    {
        #region Properties

        /// <summary>
        /// Selection flag kept only in memory. Unlike Check1 to Check20, it skips GetValue and
        /// ValueForSet and hands the raw value straight to SetField. No key is involved, so
        /// whatever is assigned is exactly what the getter returns.
        /// </summary>
        bool _check;
        /// <summary>
        /// NotMapped keeps Check out of the column mapping, so its value is never read from or
        /// written to a table column.
        /// </summary>
        [NotMapped]
        public bool Check { get => _check; set => SetField(ref _check, value); }

        /// <summary>
        /// Key column id. It is a plain auto-property: assigning it raises no change notification
        /// and does not pass through the GetValue/ValueForSet path that every other
        /// Column-attributed member in this class uses.
        /// </summary>
        [Column("id")] public int Id { get; set; }
        /// <summary>
        /// Backing field for Text1. GetValue and ValueForSet are called on values that may be null,
        /// and this compiles only because they are extension methods (string has no such instance
        /// methods), so a null field does not throw at the call site itself. The getter never hands
        /// out this field directly; callers see whatever _text1.GetValue(600, this) yields.
        /// </summary>
        string _text1;
        /// <summary>
        /// Maps Text1 to column text1. The setter runs the incoming value through ValueForSet(600,
        /// this), passes the result to SetField, and raises a notification named TextShort1 only
        /// when SetField returns true. TextShort1 is computed from Text1 on each read and has no
        /// setter of its own, so this notification is the only signal that tells a binding to
        /// re-read it.
        /// </summary>
        [Column("text1")]
        public string Text1 { get => _text1.GetValue(600,this); set { if (SetField(ref _text1, value.ValueForSet(600, this))) { OnPropertyChanged(nameof(TextShort1)); } } }
        /// <summary>
        /// Text2 to Text100 repeat the Text1 shape exactly. Only three things move with the index
        /// N: the column text{N}, the key 599 + N passed to both GetValue and ValueForSet (Text2
        /// uses 601), and the notified name TextShort{N}. Edit a slot with all three in step,
        /// because a wrong key or a wrong nameof target still compiles.
        /// </summary>
        string _text2;
        /// <summary>
        /// SetField receives the value after ValueForSet has turned it, not the raw value the
        /// caller assigned. Any comparison SetField makes, and therefore whether the TextShort
        /// notification fires, depends on that value.
        /// </summary>
        [Column("text2")]
        public string Text2 { get => _text2.GetValue(601,this); set { if (SetField(ref _text2, value.ValueForSet(601, this))) { OnPropertyChanged(nameof(TextShort2)); } } }
        /// <summary>
        /// Order inside each text setter matters: the field is stored by SetField first, and only
        /// then is the TextShort name notified. A listener that reacts by reading TextShort3
        /// therefore already sees the new Text3.
        /// </summary>
        string _text3;
        [Column("text3")]
        public string Text3 { get => _text3.GetValue(602,this); set { if (SetField(ref _text3, value.ValueForSet(602, this))) { OnPropertyChanged(nameof(TextShort3)); } } }
        /// <summary>
        /// The Text getters do not cache: each read of Text4, including the one made indirectly by
        /// TextShort4, calls GetValue(603, this) again on the stored field.
        /// </summary>
        string _text4;
        [Column("text4")]
        public string Text4 { get => _text4.GetValue(603,this); set { if (SetField(ref _text4, value.ValueForSet(603, this))) { OnPropertyChanged(nameof(TextShort4)); } } }
        string _text5;
        [Column("text5")]
        public string Text5 { get => _text5.GetValue(604,this); set { if (SetField(ref _text5, value.ValueForSet(604, this))) { OnPropertyChanged(nameof(TextShort5)); } } }
        string _text6;
        [Column("text6")]
        public string Text6 { get => _text6.GetValue(605,this); set { if (SetField(ref _text6, value.ValueForSet(605, this))) { OnPropertyChanged(nameof(TextShort6)); } } }
        string _text7;
        [Column("text7")]
        public string Text7 { get => _text7.GetValue(606,this); set { if (SetField(ref _text7, value.ValueForSet(606, this))) { OnPropertyChanged(nameof(TextShort7)); } } }
        string _text8;
        [Column("text8")]
        public string Text8 { get => _text8.GetValue(607,this); set { if (SetField(ref _text8, value.ValueForSet(607, this))) { OnPropertyChanged(nameof(TextShort8)); } } }
        string _text9;
        [Column("text9")]
        public string Text9 { get => _text9.GetValue(608,this); set { if (SetField(ref _text9, value.ValueForSet(608, this))) { OnPropertyChanged(nameof(TextShort9)); } } }
        /// <summary>
        /// Text10 uses key 609, that is 599 + 10. Two-digit indexes keep the same naming: field
        /// _text10, column text10, notified name TextShort10.
        /// </summary>
        string _text10;
        [Column("text10")]
        public string Text10 { get => _text10.GetValue(609,this); set { if (SetField(ref _text10, value.ValueForSet(609, this))) { OnPropertyChanged(nameof(TextShort10)); } } }
        /// <summary>
        /// Keys stay strictly sequential with the index. For example, Text11 uses 610 and Text12
        /// uses 611, so skipping or reusing a number here would make two slots share a key or leave
        /// a gap.
        /// </summary>
        string _text11;
        [Column("text11")]
        public string Text11 { get => _text11.GetValue(610,this); set { if (SetField(ref _text11, value.ValueForSet(610, this))) { OnPropertyChanged(nameof(TextShort11)); } } }
        string _text12;
        [Column("text12")]
        public string Text12 { get => _text12.GetValue(611,this); set { if (SetField(ref _text12, value.ValueForSet(611, this))) { OnPropertyChanged(nameof(TextShort12)); } } }
        string _text13;
        [Column("text13")]
        public string Text13 { get => _text13.GetValue(612,this); set { if (SetField(ref _text13, value.ValueForSet(612, this))) { OnPropertyChanged(nameof(TextShort13)); } } }
        string _text14;
        [Column("text14")]
        public string Text14 { get => _text14.GetValue(613,this); set { if (SetField(ref _text14, value.ValueForSet(613, this))) { OnPropertyChanged(nameof(TextShort14)); } } }
        string _text15;
        [Column("text15")]
        public string Text15 { get => _text15.GetValue(614,this); set { if (SetField(ref _text15, value.ValueForSet(614, this))) { OnPropertyChanged(nameof(TextShort15)); } } }
        string _text16;
        [Column("text16")]
        public string Text16 { get => _text16.GetValue(615,this); set { if (SetField(ref _text16, value.ValueForSet(615, this))) { OnPropertyChanged(nameof(TextShort16)); } } }
        string _text17;
        [Column("text17")]
        public string Text17 { get => _text17.GetValue(616,this); set { if (SetField(ref _text17, value.ValueForSet(616, this))) { OnPropertyChanged(nameof(TextShort17)); } } }
        string _text18;
        [Column("text18")]
        public string Text18 { get => _text18.GetValue(617,this); set { if (SetField(ref _text18, value.ValueForSet(617, this))) { OnPropertyChanged(nameof(TextShort18)); } } }
        string _text19;
        [Column("text19")]
        public string Text19 { get => _text19.GetValue(618,this); set { if (SetField(ref _text19, value.ValueForSet(618, this))) { OnPropertyChanged(nameof(TextShort19)); } } }
        string _text20;
        [Column("text20")]
        public string Text20 { get => _text20.GetValue(619,this); set { if (SetField(ref _text20, value.ValueForSet(619, this))) { OnPropertyChanged(nameof(TextShort20)); } } }
        string _text21;
        [Column("text21")]
        public string Text21 { get => _text21.GetValue(620,this); set { if (SetField(ref _text21, value.ValueForSet(620, this))) { OnPropertyChanged(nameof(TextShort21)); } } }
        string _text22;
        [Column("text22")]
        public string Text22 { get => _text22.GetValue(621,this); set { if (SetField(ref _text22, value.ValueForSet(621, this))) { OnPropertyChanged(nameof(TextShort22)); } } }
        string _text23;
        [Column("text23")]
        public string Text23 { get => _text23.GetValue(622,this); set { if (SetField(ref _text23, value.ValueForSet(622, this))) { OnPropertyChanged(nameof(TextShort23)); } } }
        string _text24;
        [Column("text24")]
        public string Text24 { get => _text24.GetValue(623,this); set { if (SetField(ref _text24, value.ValueForSet(623, this))) { OnPropertyChanged(nameof(TextShort24)); } } }
        string _text25;
        [Column("text25")]
        public string Text25 { get => _text25.GetValue(624,this); set { if (SetField(ref _text25, value.ValueForSet(624, this))) { OnPropertyChanged(nameof(TextShort25)); } } }
        string _text26;
        [Column("text26")]
        public string Text26 { get => _text26.GetValue(625,this); set { if (SetField(ref _text26, value.ValueForSet(625, this))) { OnPropertyChanged(nameof(TextShort26)); } } }
        string _text27;
        [Column("text27")]
        public string Text27 { get => _text27.GetValue(626,this); set { if (SetField(ref _text27, value.ValueForSet(626, this))) { OnPropertyChanged(nameof(TextShort27)); } } }
        string _text28;
        [Column("text28")]
        public string Text28 { get => _text28.GetValue(627,this); set { if (SetField(ref _text28, value.ValueForSet(627, this))) { OnPropertyChanged(nameof(TextShort28)); } } }
        string _text29;
        [Column("text29")]
        public string Text29 { get => _text29.GetValue(628,this); set { if (SetField(ref _text29, value.ValueForSet(628, this))) { OnPropertyChanged(nameof(TextShort29)); } } }
        string _text30;
        [Column("text30")]
        public string Text30 { get => _text30.GetValue(629,this); set { if (SetField(ref _text30, value.ValueForSet(629, this))) { OnPropertyChanged(nameof(TextShort30)); } } }
        string _text31;
        [Column("text31")]
        public string Text31 { get => _text31.GetValue(630,this); set { if (SetField(ref _text31, value.ValueForSet(630, this))) { OnPropertyChanged(nameof(TextShort31)); } } }
        string _text32;
        [Column("text32")]
        public string Text32 { get => _text32.GetValue(631,this); set { if (SetField(ref _text32, value.ValueForSet(631, this))) { OnPropertyChanged(nameof(TextShort32)); } } }
        string _text33;
        [Column("text33")]
        public string Text33 { get => _text33.GetValue(632,this); set { if (SetField(ref _text33, value.ValueForSet(632, this))) { OnPropertyChanged(nameof(TextShort33)); } } }
        string _text34;
        [Column("text34")]
        public string Text34 { get => _text34.GetValue(633,this); set { if (SetField(ref _text34, value.ValueForSet(633, this))) { OnPropertyChanged(nameof(TextShort34)); } } }
        string _text35;
        [Column("text35")]
        public string Text35 { get => _text35.GetValue(634,this); set { if (SetField(ref _text35, value.ValueForSet(634, this))) { OnPropertyChanged(nameof(TextShort35)); } } }
        string _text36;
        [Column("text36")]
        public string Text36 { get => _text36.GetValue(635,this); set { if (SetField(ref _text36, value.ValueForSet(635, this))) { OnPropertyChanged(nameof(TextShort36)); } } }
        string _text37;
        [Column("text37")]
        public string Text37 { get => _text37.GetValue(636,this); set { if (SetField(ref _text37, value.ValueForSet(636, this))) { OnPropertyChanged(nameof(TextShort37)); } } }
        string _text38;
        [Column("text38")]
        public string Text38 { get => _text38.GetValue(637,this); set { if (SetField(ref _text38, value.ValueForSet(637, this))) { OnPropertyChanged(nameof(TextShort38)); } } }
        string _text39;
        [Column("text39")]
        public string Text39 { get => _text39.GetValue(638,this); set { if (SetField(ref _text39, value.ValueForSet(638, this))) { OnPropertyChanged(nameof(TextShort39)); } } }
        string _text40;
        [Column("text40")]
        public string Text40 { get => _text40.GetValue(639,this); set { if (SetField(ref _text40, value.ValueForSet(639, this))) { OnPropertyChanged(nameof(TextShort40)); } } }
        string _text41;
        [Column("text41")]
        public string Text41 { get => _text41.GetValue(640,this); set { if (SetField(ref _text41, value.ValueForSet(640, this))) { OnPropertyChanged(nameof(TextShort41)); } } }
        string _text42;
        [Column("text42")]
        public string Text42 { get => _text42.GetValue(641,this); set { if (SetField(ref _text42, value.ValueForSet(641, this))) { OnPropertyChanged(nameof(TextShort42)); } } }
        string _text43;
        [Column("text43")]
        public string Text43 { get => _text43.GetValue(642,this); set { if (SetField(ref _text43, value.ValueForSet(642, this))) { OnPropertyChanged(nameof(TextShort43)); } } }
        string _text44;
        [Column("text44")]
        public string Text44 { get => _text44.GetValue(643,this); set { if (SetField(ref _text44, value.ValueForSet(643, this))) { OnPropertyChanged(nameof(TextShort44)); } } }
        string _text45;
        [Column("text45")]
        public string Text45 { get => _text45.GetValue(644,this); set { if (SetField(ref _text45, value.ValueForSet(644, this))) { OnPropertyChanged(nameof(TextShort45)); } } }
        string _text46;
        [Column("text46")]
        public string Text46 { get => _text46.GetValue(645,this); set { if (SetField(ref _text46, value.ValueForSet(645, this))) { OnPropertyChanged(nameof(TextShort46)); } } }
        string _text47;
        [Column("text47")]
        public string Text47 { get => _text47.GetValue(646,this); set { if (SetField(ref _text47, value.ValueForSet(646, this))) { OnPropertyChanged(nameof(TextShort47)); } } }
        string _text48;
        [Column("text48")]
        public string Text48 { get => _text48.GetValue(647,this); set { if (SetField(ref _text48, value.ValueForSet(647, this))) { OnPropertyChanged(nameof(TextShort48)); } } }
        string _text49;
        [Column("text49")]
        public string Text49 { get => _text49.GetValue(648,this); set { if (SetField(ref _text49, value.ValueForSet(648, this))) { OnPropertyChanged(nameof(TextShort49)); } } }
        /// <summary>
        /// Text50 sits in the middle of the block with key 649 (599 + 50). Its setter notifies
        /// TextShort50 and no other name.
        /// </summary>
        string _text50;
        [Column("text50")]
        public string Text50 { get => _text50.GetValue(649,this); set { if (SetField(ref _text50, value.ValueForSet(649, this))) { OnPropertyChanged(nameof(TextShort50)); } } }
        /// <summary>
        /// Text51 uses 650. From here to Text100 the pattern is unchanged, and each setter notifies
        /// only its own TextShort partner.
        /// </summary>
        string _text51;
        [Column("text51")]
        public string Text51 { get => _text51.GetValue(650,this); set { if (SetField(ref _text51, value.ValueForSet(650, this))) { OnPropertyChanged(nameof(TextShort51)); } } }
        string _text52;
        [Column("text52")]
        public string Text52 { get => _text52.GetValue(651,this); set { if (SetField(ref _text52, value.ValueForSet(651, this))) { OnPropertyChanged(nameof(TextShort52)); } } }
        string _text53;
        [Column("text53")]
        public string Text53 { get => _text53.GetValue(652,this); set { if (SetField(ref _text53, value.ValueForSet(652, this))) { OnPropertyChanged(nameof(TextShort53)); } } }
        string _text54;
        [Column("text54")]
        public string Text54 { get => _text54.GetValue(653,this); set { if (SetField(ref _text54, value.ValueForSet(653, this))) { OnPropertyChanged(nameof(TextShort54)); } } }
        string _text55;
        [Column("text55")]
        public string Text55 { get => _text55.GetValue(654,this); set { if (SetField(ref _text55, value.ValueForSet(654, this))) { OnPropertyChanged(nameof(TextShort55)); } } }
        string _text56;
        [Column("text56")]
        public string Text56 { get => _text56.GetValue(655,this); set { if (SetField(ref _text56, value.ValueForSet(655, this))) { OnPropertyChanged(nameof(TextShort56)); } } }
        string _text57;
        [Column("text57")]
        public string Text57 { get => _text57.GetValue(656,this); set { if (SetField(ref _text57, value.ValueForSet(656, this))) { OnPropertyChanged(nameof(TextShort57)); } } }
        string _text58;
        [Column("text58")]
        public string Text58 { get => _text58.GetValue(657,this); set { if (SetField(ref _text58, value.ValueForSet(657, this))) { OnPropertyChanged(nameof(TextShort58)); } } }
        string _text59;
        [Column("text59")]
        public string Text59 { get => _text59.GetValue(658,this); set { if (SetField(ref _text59, value.ValueForSet(658, this))) { OnPropertyChanged(nameof(TextShort59)); } } }
        string _text60;
        [Column("text60")]
        public string Text60 { get => _text60.GetValue(659,this); set { if (SetField(ref _text60, value.ValueForSet(659, this))) { OnPropertyChanged(nameof(TextShort60)); } } }
        string _text61;
        [Column("text61")]
        public string Text61 { get => _text61.GetValue(660,this); set { if (SetField(ref _text61, value.ValueForSet(660, this))) { OnPropertyChanged(nameof(TextShort61)); } } }
        string _text62;
        [Column("text62")]
        public string Text62 { get => _text62.GetValue(661,this); set { if (SetField(ref _text62, value.ValueForSet(661, this))) { OnPropertyChanged(nameof(TextShort62)); } } }
        string _text63;
        [Column("text63")]
        public string Text63 { get => _text63.GetValue(662,this); set { if (SetField(ref _text63, value.ValueForSet(662, this))) { OnPropertyChanged(nameof(TextShort63)); } } }
        string _text64;
        [Column("text64")]
        public string Text64 { get => _text64.GetValue(663,this); set { if (SetField(ref _text64, value.ValueForSet(663, this))) { OnPropertyChanged(nameof(TextShort64)); } } }
        string _text65;
        [Column("text65")]
        public string Text65 { get => _text65.GetValue(664,this); set { if (SetField(ref _text65, value.ValueForSet(664, this))) { OnPropertyChanged(nameof(TextShort65)); } } }
        string _text66;
        [Column("text66")]
        public string Text66 { get => _text66.GetValue(665,this); set { if (SetField(ref _text66, value.ValueForSet(665, this))) { OnPropertyChanged(nameof(TextShort66)); } } }
        string _text67;
        [Column("text67")]
        public string Text67 { get => _text67.GetValue(666,this); set { if (SetField(ref _text67, value.ValueForSet(666, this))) { OnPropertyChanged(nameof(TextShort67)); } } }
        string _text68;
        [Column("text68")]
        public string Text68 { get => _text68.GetValue(667,this); set { if (SetField(ref _text68, value.ValueForSet(667, this))) { OnPropertyChanged(nameof(TextShort68)); } } }
        string _text69;
        [Column("text69")]
        public string Text69 { get => _text69.GetValue(668,this); set { if (SetField(ref _text69, value.ValueForSet(668, this))) { OnPropertyChanged(nameof(TextShort69)); } } }
        string _text70;
        [Column("text70")]
        public string Text70 { get => _text70.GetValue(669,this); set { if (SetField(ref _text70, value.ValueForSet(669, this))) { OnPropertyChanged(nameof(TextShort70)); } } }
        string _text71;
        [Column("text71")]
        public string Text71 { get => _text71.GetValue(670,this); set { if (SetField(ref _text71, value.ValueForSet(670, this))) { OnPropertyChanged(nameof(TextShort71)); } } }
        string _text72;
        [Column("text72")]
        public string Text72 { get => _text72.GetValue(671,this); set { if (SetField(ref _text72, value.ValueForSet(671, this))) { OnPropertyChanged(nameof(TextShort72)); } } }
        string _text73;
        [Column("text73")]
        public string Text73 { get => _text73.GetValue(672,this); set { if (SetField(ref _text73, value.ValueForSet(672, this))) { OnPropertyChanged(nameof(TextShort73)); } } }
        string _text74;
        [Column("text74")]
        public string Text74 { get => _text74.GetValue(673,this); set { if (SetField(ref _text74, value.ValueForSet(673, this))) { OnPropertyChanged(nameof(TextShort74)); } } }
        string _text75;
        [Column("text75")]
        public string Text75 { get => _text75.GetValue(674,this); set { if (SetField(ref _text75, value.ValueForSet(674, this))) { OnPropertyChanged(nameof(TextShort75)); } } }
        string _text76;
        [Column("text76")]
        public string Text76 { get => _text76.GetValue(675,this); set { if (SetField(ref _text76, value.ValueForSet(675, this))) { OnPropertyChanged(nameof(TextShort76)); } } }
        string _text77;
        [Column("text77")]
        public string Text77 { get => _text77.GetValue(676,this); set { if (SetField(ref _text77, value.ValueForSet(676, this))) { OnPropertyChanged(nameof(TextShort77)); } } }
        string _text78;
        [Column("text78")]
        public string Text78 { get => _text78.GetValue(677,this); set { if (SetField(ref _text78, value.ValueForSet(677, this))) { OnPropertyChanged(nameof(TextShort78)); } } }
        string _text79;
        [Column("text79")]
        public string Text79 { get => _text79.GetValue(678,this); set { if (SetField(ref _text79, value.ValueForSet(678, this))) { OnPropertyChanged(nameof(TextShort79)); } } }
        string _text80;
        [Column("text80")]
        public string Text80 { get => _text80.GetValue(679,this); set { if (SetField(ref _text80, value.ValueForSet(679, this))) { OnPropertyChanged(nameof(TextShort80)); } } }
        string _text81;
        [Column("text81")]
        public string Text81 { get => _text81.GetValue(680,this); set { if (SetField(ref _text81, value.ValueForSet(680, this))) { OnPropertyChanged(nameof(TextShort81)); } } }
        string _text82;
        [Column("text82")]
        public string Text82 { get => _text82.GetValue(681,this); set { if (SetField(ref _text82, value.ValueForSet(681, this))) { OnPropertyChanged(nameof(TextShort82)); } } }
        string _text83;
        [Column("text83")]
        public string Text83 { get => _text83.GetValue(682,this); set { if (SetField(ref _text83, value.ValueForSet(682, this))) { OnPropertyChanged(nameof(TextShort83)); } } }
        string _text84;
        [Column("text84")]
        public string Text84 { get => _text84.GetValue(683,this); set { if (SetField(ref _text84, value.ValueForSet(683, this))) { OnPropertyChanged(nameof(TextShort84)); } } }
        string _text85;
        [Column("text85")]
        public string Text85 { get => _text85.GetValue(684,this); set { if (SetField(ref _text85, value.ValueForSet(684, this))) { OnPropertyChanged(nameof(TextShort85)); } } }
        string _text86;
        [Column("text86")]
        public string Text86 { get => _text86.GetValue(685,this); set { if (SetField(ref _text86, value.ValueForSet(685, this))) { OnPropertyChanged(nameof(TextShort86)); } } }
        string _text87;
        [Column("text87")]
        public string Text87 { get => _text87.GetValue(686,this); set { if (SetField(ref _text87, value.ValueForSet(686, this))) { OnPropertyChanged(nameof(TextShort87)); } } }
        string _text88;
        [Column("text88")]
        public string Text88 { get => _text88.GetValue(687,this); set { if (SetField(ref _text88, value.ValueForSet(687, this))) { OnPropertyChanged(nameof(TextShort88)); } } }
        string _text89;
        [Column("text89")]
        public string Text89 { get => _text89.GetValue(688,this); set { if (SetField(ref _text89, value.ValueForSet(688, this))) { OnPropertyChanged(nameof(TextShort89)); } } }
        string _text90;
        [Column("text90")]
        public string Text90 { get => _text90.GetValue(689,this); set { if (SetField(ref _text90, value.ValueForSet(689, this))) { OnPropertyChanged(nameof(TextShort90)); } } }
        string _text91;
        [Column("text91")]
        public string Text91 { get => _text91.GetValue(690,this); set { if (SetField(ref _text91, value.ValueForSet(690, this))) { OnPropertyChanged(nameof(TextShort91)); } } }
        string _text92;
        [Column("text92")]
        public string Text92 { get => _text92.GetValue(691,this); set { if (SetField(ref _text92, value.ValueForSet(691, this))) { OnPropertyChanged(nameof(TextShort92)); } } }
        string _text93;
        [Column("text93")]
        public string Text93 { get => _text93.GetValue(692,this); set { if (SetField(ref _text93, value.ValueForSet(692, this))) { OnPropertyChanged(nameof(TextShort93)); } } }
        string _text94;
        [Column("text94")]
        public string Text94 { get => _text94.GetValue(693,this); set { if (SetField(ref _text94, value.ValueForSet(693, this))) { OnPropertyChanged(nameof(TextShort94)); } } }
        string _text95;
        [Column("text95")]
        public string Text95 { get => _text95.GetValue(694,this); set { if (SetField(ref _text95, value.ValueForSet(694, this))) { OnPropertyChanged(nameof(TextShort95)); } } }
        string _text96;
        [Column("text96")]
        public string Text96 { get => _text96.GetValue(695,this); set { if (SetField(ref _text96, value.ValueForSet(695, this))) { OnPropertyChanged(nameof(TextShort96)); } } }
        string _text97;
        [Column("text97")]
        public string Text97 { get => _text97.GetValue(696,this); set { if (SetField(ref _text97, value.ValueForSet(696, this))) { OnPropertyChanged(nameof(TextShort97)); } } }
        string _text98;
        [Column("text98")]
        public string Text98 { get => _text98.GetValue(697,this); set { if (SetField(ref _text98, value.ValueForSet(697, this))) { OnPropertyChanged(nameof(TextShort98)); } } }
        string _text99;
        [Column("text99")]
        public string Text99 { get => _text99.GetValue(698,this); set { if (SetField(ref _text99, value.ValueForSet(698, this))) { OnPropertyChanged(nameof(TextShort99)); } } }
        /// <summary>
        /// Text100 is the last text slot. Its key 699 is the top of the 600 to 699 block the texts
        /// occupy, and the decimal slots start at 700 with Num1. A text slot beyond 100 could not
        /// take 700 without colliding with Num1.
        /// </summary>
        string _text100;
        /// <summary>
        /// Column text100 and notification TextShort100 close the text block. Every TextN from 1 to
        /// 100 has exactly one matching TextShortN below.
        /// </summary>
        [Column("text100")]
        public string Text100 { get => _text100.GetValue(699,this); set { if (SetField(ref _text100, value.ValueForSet(699, this))) { OnPropertyChanged(nameof(TextShort100)); } } }
        /// <summary>
        /// Display form of Text1, computed by TermUtils.GetTextShort on every read and never stored
        /// (NotMapped). It reads the Text1 property rather than _text1, so it works on the value
        /// after GetValue. Its only change signal comes from the Text1 setter when SetField returns
        /// true. A change that skips that setter, such as writing _text1 directly, raises nothing
        /// for this name.
        /// </summary>
        [NotMapped]
        public string TextShort1 => TermUtils.GetTextShort(Text1);
        /// <summary>
        /// TextShort2 to TextShort100 follow the same rule, each over the same-numbered Text
        /// property. For example, TextShort37 reads Text37 and is announced only by the Text37
        /// setter.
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
        /// TextShort10 reads Text10 and therefore passes through GetValue(609, this) on every read
        /// before TermUtils.GetTextShort shortens it.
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
        /// TextShort50 depends on Text50 alone. Changing any other text slot leaves it unchanged
        /// and raises nothing for it.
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
        /// TextShort100 closes the derived block: one short form per text slot, numbered one to one
        /// with Text1 to Text100.
        /// </summary>
        [NotMapped]
        public string TextShort100 => TermUtils.GetTextShort(Text100);
        /// <summary>
        /// Decimal slots Num1 to Num20 map to columns num1 to num20 and use keys 700 to 719, that
        /// is 699 + N, so Num5 uses 704. Unlike the text setters, these discard SetField's result
        /// and raise nothing further, since no derived member in this class reads them. Null is a
        /// storable value.
        /// </summary>
        decimal? _num1;
        /// <summary>
        /// Num1 is key 700, the first key after the text block. Its getter and setter both pass
        /// 700, so the same key is used when the value is read and when it is written.
        /// </summary>
        [Column("num1")]
        public decimal? Num1 { get => _num1.GetValue(700,this); set => SetField(ref _num1, value.ValueForSet(700, this)); }
        decimal? _num2;
        [Column("num2")]
        public decimal? Num2 { get => _num2.GetValue(701,this); set => SetField(ref _num2, value.ValueForSet(701, this)); }
        decimal? _num3;
        [Column("num3")]
        public decimal? Num3 { get => _num3.GetValue(702,this); set => SetField(ref _num3, value.ValueForSet(702, this)); }
        decimal? _num4;
        [Column("num4")]
        public decimal? Num4 { get => _num4.GetValue(703,this); set => SetField(ref _num4, value.ValueForSet(703, this)); }
        decimal? _num5;
        [Column("num5")]
        public decimal? Num5 { get => _num5.GetValue(704,this); set => SetField(ref _num5, value.ValueForSet(704, this)); }
        decimal? _num6;
        [Column("num6")]
        public decimal? Num6 { get => _num6.GetValue(705,this); set => SetField(ref _num6, value.ValueForSet(705, this)); }
        decimal? _num7;
        [Column("num7")]
        public decimal? Num7 { get => _num7.GetValue(706,this); set => SetField(ref _num7, value.ValueForSet(706, this)); }
        decimal? _num8;
        [Column("num8")]
        public decimal? Num8 { get => _num8.GetValue(707,this); set => SetField(ref _num8, value.ValueForSet(707, this)); }
        decimal? _num9;
        [Column("num9")]
        public decimal? Num9 { get => _num9.GetValue(708,this); set => SetField(ref _num9, value.ValueForSet(708, this)); }
        /// <summary>
        /// Num10 uses key 709 (699 + 10). Num20, the last decimal slot, uses 719.
        /// </summary>
        decimal? _num10;
        [Column("num10")]
        public decimal? Num10 { get => _num10.GetValue(709,this); set => SetField(ref _num10, value.ValueForSet(709, this)); }
        decimal? _num11;
        [Column("num11")]
        public decimal? Num11 { get => _num11.GetValue(710,this); set => SetField(ref _num11, value.ValueForSet(710, this)); }
        decimal? _num12;
        [Column("num12")]
        public decimal? Num12 { get => _num12.GetValue(711,this); set => SetField(ref _num12, value.ValueForSet(711, this)); }
        decimal? _num13;
        [Column("num13")]
        public decimal? Num13 { get => _num13.GetValue(712,this); set => SetField(ref _num13, value.ValueForSet(712, this)); }
        decimal? _num14;
        [Column("num14")]
        public decimal? Num14 { get => _num14.GetValue(713,this); set => SetField(ref _num14, value.ValueForSet(713, this)); }
        decimal? _num15;
        [Column("num15")]
        public decimal? Num15 { get => _num15.GetValue(714,this); set => SetField(ref _num15, value.ValueForSet(714, this)); }
        decimal? _num16;
        [Column("num16")]
        public decimal? Num16 { get => _num16.GetValue(715,this); set => SetField(ref _num16, value.ValueForSet(715, this)); }
        decimal? _num17;
        [Column("num17")]
        public decimal? Num17 { get => _num17.GetValue(716,this); set => SetField(ref _num17, value.ValueForSet(716, this)); }
        decimal? _num18;
        [Column("num18")]
        public decimal? Num18 { get => _num18.GetValue(717,this); set => SetField(ref _num18, value.ValueForSet(717, this)); }
        decimal? _num19;
        [Column("num19")]
        public decimal? Num19 { get => _num19.GetValue(718,this); set => SetField(ref _num19, value.ValueForSet(718, this)); }
        decimal? _num20;
        [Column("num20")]
        public decimal? Num20 { get => _num20.GetValue(719,this); set => SetField(ref _num20, value.ValueForSet(719, this)); }
        /// <summary>
        /// Integer slots Int1 to Int20 map to columns int1 to int20 and use keys 720 to 739, that
        /// is 719 + N. So Int1 uses 720 and Int20 uses 739. They have the same plain shape as the
        /// decimal slots: nullable, with no follow-up notification after SetField.
        /// </summary>
        int? _int1;
        /// <summary>
        /// Int1 starts the integer block at 720, right after Num20's 719, so the integer keys do
        /// not overlap the decimal ones.
        /// </summary>
        [Column("int1")]
        public int? Int1 { get => _int1.GetValue(720,this); set => SetField(ref _int1, value.ValueForSet(720, this)); }
        int? _int2;
        [Column("int2")]
        public int? Int2 { get => _int2.GetValue(721,this); set => SetField(ref _int2, value.ValueForSet(721, this)); }
        int? _int3;
        [Column("int3")]
        public int? Int3 { get => _int3.GetValue(722,this); set => SetField(ref _int3, value.ValueForSet(722, this)); }
        int? _int4;
        [Column("int4")]
        public int? Int4 { get => _int4.GetValue(723,this); set => SetField(ref _int4, value.ValueForSet(723, this)); }
        int? _int5;
        [Column("int5")]
        public int? Int5 { get => _int5.GetValue(724,this); set => SetField(ref _int5, value.ValueForSet(724, this)); }
        int? _int6;
        [Column("int6")]
        public int? Int6 { get => _int6.GetValue(725,this); set => SetField(ref _int6, value.ValueForSet(725, this)); }
        int? _int7;
        [Column("int7")]
        public int? Int7 { get => _int7.GetValue(726,this); set => SetField(ref _int7, value.ValueForSet(726, this)); }
        int? _int8;
        [Column("int8")]
        public int? Int8 { get => _int8.GetValue(727,this); set => SetField(ref _int8, value.ValueForSet(727, this)); }
        int? _int9;
        [Column("int9")]
        public int? Int9 { get => _int9.GetValue(728,this); set => SetField(ref _int9, value.ValueForSet(728, this)); }
        int? _int10;
        [Column("int10")]
        public int? Int10 { get => _int10.GetValue(729,this); set => SetField(ref _int10, value.ValueForSet(729, this)); }
        int? _int11;
        [Column("int11")]
        public int? Int11 { get => _int11.GetValue(730,this); set => SetField(ref _int11, value.ValueForSet(730, this)); }
        int? _int12;
        [Column("int12")]
        public int? Int12 { get => _int12.GetValue(731,this); set => SetField(ref _int12, value.ValueForSet(731, this)); }
        int? _int13;
        [Column("int13")]
        public int? Int13 { get => _int13.GetValue(732,this); set => SetField(ref _int13, value.ValueForSet(732, this)); }
        int? _int14;
        [Column("int14")]
        public int? Int14 { get => _int14.GetValue(733,this); set => SetField(ref _int14, value.ValueForSet(733, this)); }
        int? _int15;
        [Column("int15")]
        public int? Int15 { get => _int15.GetValue(734,this); set => SetField(ref _int15, value.ValueForSet(734, this)); }
        int? _int16;
        [Column("int16")]
        public int? Int16 { get => _int16.GetValue(735,this); set => SetField(ref _int16, value.ValueForSet(735, this)); }
        int? _int17;
        [Column("int17")]
        public int? Int17 { get => _int17.GetValue(736,this); set => SetField(ref _int17, value.ValueForSet(736, this)); }
        int? _int18;
        [Column("int18")]
        public int? Int18 { get => _int18.GetValue(737,this); set => SetField(ref _int18, value.ValueForSet(737, this)); }
        int? _int19;
        [Column("int19")]
        public int? Int19 { get => _int19.GetValue(738,this); set => SetField(ref _int19, value.ValueForSet(738, this)); }
        int? _int20;
        [Column("int20")]
        public int? Int20 { get => _int20.GetValue(739,this); set => SetField(ref _int20, value.ValueForSet(739, this)); }
        /// <summary>
        /// Boolean slots Check1 to Check20 map to columns check1 to check20 and use keys 740 to
        /// 759, that is 739 + N. They are not nullable, so a slot never assigned holds false. They
        /// are separate from the unmapped Check flag at the top, which has no key and no column.
        /// </summary>
        bool _check1;
        /// <summary>
        /// Check1 uses key 740, and Check20 ends the block at 759.
        /// </summary>
        [Column("check1")]
        public bool Check1 { get => _check1.GetValue(740,this); set => SetField(ref _check1, value.ValueForSet(740, this)); }
        bool _check2;
        [Column("check2")]
        public bool Check2 { get => _check2.GetValue(741,this); set => SetField(ref _check2, value.ValueForSet(741, this)); }
        bool _check3;
        [Column("check3")]
        public bool Check3 { get => _check3.GetValue(742,this); set => SetField(ref _check3, value.ValueForSet(742, this)); }
        bool _check4;
        [Column("check4")]
        public bool Check4 { get => _check4.GetValue(743,this); set => SetField(ref _check4, value.ValueForSet(743, this)); }
        bool _check5;
        [Column("check5")]
        public bool Check5 { get => _check5.GetValue(744,this); set => SetField(ref _check5, value.ValueForSet(744, this)); }
        bool _check6;
        [Column("check6")]
        public bool Check6 { get => _check6.GetValue(745,this); set => SetField(ref _check6, value.ValueForSet(745, this)); }
        bool _check7;
        [Column("check7")]
        public bool Check7 { get => _check7.GetValue(746,this); set => SetField(ref _check7, value.ValueForSet(746, this)); }
        bool _check8;
        [Column("check8")]
        public bool Check8 { get => _check8.GetValue(747,this); set => SetField(ref _check8, value.ValueForSet(747, this)); }
        bool _check9;
        [Column("check9")]
        public bool Check9 { get => _check9.GetValue(748,this); set => SetField(ref _check9, value.ValueForSet(748, this)); }
        bool _check10;
        [Column("check10")]
        public bool Check10 { get => _check10.GetValue(749,this); set => SetField(ref _check10, value.ValueForSet(749, this)); }
        bool _check11;
        [Column("check11")]
        public bool Check11 { get => _check11.GetValue(750,this); set => SetField(ref _check11, value.ValueForSet(750, this)); }
        bool _check12;
        [Column("check12")]
        public bool Check12 { get => _check12.GetValue(751,this); set => SetField(ref _check12, value.ValueForSet(751, this)); }
        bool _check13;
        [Column("check13")]
        public bool Check13 { get => _check13.GetValue(752,this); set => SetField(ref _check13, value.ValueForSet(752, this)); }
        bool _check14;
        [Column("check14")]
        public bool Check14 { get => _check14.GetValue(753,this); set => SetField(ref _check14, value.ValueForSet(753, this)); }
        bool _check15;
        [Column("check15")]
        public bool Check15 { get => _check15.GetValue(754,this); set => SetField(ref _check15, value.ValueForSet(754, this)); }
        bool _check16;
        [Column("check16")]
        public bool Check16 { get => _check16.GetValue(755,this); set => SetField(ref _check16, value.ValueForSet(755, this)); }
        bool _check17;
        [Column("check17")]
        public bool Check17 { get => _check17.GetValue(756,this); set => SetField(ref _check17, value.ValueForSet(756, this)); }
        bool _check18;
        [Column("check18")]
        public bool Check18 { get => _check18.GetValue(757,this); set => SetField(ref _check18, value.ValueForSet(757, this)); }
        bool _check19;
        [Column("check19")]
        public bool Check19 { get => _check19.GetValue(758,this); set => SetField(ref _check19, value.ValueForSet(758, this)); }
        /// <summary>
        /// Check20 is the last boolean slot. Key 759 leaves 760 free for Date1.
        /// </summary>
        bool _check20;
        [Column("check20")]
        public bool Check20 { get => _check20.GetValue(759,this); set => SetField(ref _check20, value.ValueForSet(759, this)); }
        /// <summary>
        /// Backing field for Date1, the only date slot whose setter does more than store. The date
        /// slots use keys 760 to 779, that is 759 + N, so Date1 uses 760.
        /// </summary>
        DateTime? _date1;
        /// <summary>
        /// Maps Date1 to date1. When SetField returns true, the setter works out Period1 from the
        /// stored _date1 (not from the Date1 getter, so GetValue is not applied here) and, if Base
        /// is not null, copies a date into Base.Date. Assigning null sets Period1 to null and
        /// Base.Date to CreatedAt; assigning a date d sets Period1 to DateUtils.GetPeriod(d) and
        /// Base.Date to d. Period1 is assigned through its property, so its own ValueForSet(820)
        /// and SetField run too. When SetField returns false, neither is touched.
        /// </summary>
        [Column("date1")]
        public DateTime? Date1 { get => _date1.GetValue(760,this); set { if (SetField(ref _date1, value.ValueForSet(760, this))) { Period1 = _date1 == null ? null : DateUtils.GetPeriod((DateTime)_date1); if (Base != null) { Base.Date = _date1 == null ? CreatedAt : (DateTime)_date1; } } } }
        /// <summary>
        /// Date2 to Date20 are plain date slots with keys 761 to 779. Setting them changes only
        /// their own field, so Date1 alone feeds Period1 and Base.Date.
        /// </summary>
        DateTime? _date2;
        /// <summary>
        /// Date2 uses key 761. Like the other plain slots, its setter ignores SetField's result.
        /// </summary>
        [Column("date2")]
        public DateTime? Date2 { get => _date2.GetValue(761,this); set => SetField(ref _date2, value.ValueForSet(761, this)); }
        DateTime? _date3;
        [Column("date3")]
        public DateTime? Date3 { get => _date3.GetValue(762,this); set => SetField(ref _date3, value.ValueForSet(762, this)); }
        DateTime? _date4;
        [Column("date4")]
        public DateTime? Date4 { get => _date4.GetValue(763,this); set => SetField(ref _date4, value.ValueForSet(763, this)); }
        DateTime? _date5;
        [Column("date5")]
        public DateTime? Date5 { get => _date5.GetValue(764,this); set => SetField(ref _date5, value.ValueForSet(764, this)); }
        DateTime? _date6;
        [Column("date6")]
        public DateTime? Date6 { get => _date6.GetValue(765,this); set => SetField(ref _date6, value.ValueForSet(765, this)); }
        DateTime? _date7;
        [Column("date7")]
        public DateTime? Date7 { get => _date7.GetValue(766,this); set => SetField(ref _date7, value.ValueForSet(766, this)); }
        DateTime? _date8;
        [Column("date8")]
        public DateTime? Date8 { get => _date8.GetValue(767,this); set => SetField(ref _date8, value.ValueForSet(767, this)); }
        DateTime? _date9;
        [Column("date9")]
        public DateTime? Date9 { get => _date9.GetValue(768,this); set => SetField(ref _date9, value.ValueForSet(768, this)); }
        DateTime? _date10;
        [Column("date10")]
        public DateTime? Date10 { get => _date10.GetValue(769,this); set => SetField(ref _date10, value.ValueForSet(769, this)); }
        DateTime? _date11;
        [Column("date11")]
        public DateTime? Date11 { get => _date11.GetValue(770,this); set => SetField(ref _date11, value.ValueForSet(770, this)); }
        DateTime? _date12;
        [Column("date12")]
        public DateTime? Date12 { get => _date12.GetValue(771,this); set => SetField(ref _date12, value.ValueForSet(771, this)); }
        DateTime? _date13;
        [Column("date13")]
        public DateTime? Date13 { get => _date13.GetValue(772,this); set => SetField(ref _date13, value.ValueForSet(772, this)); }
        DateTime? _date14;
        [Column("date14")]
        public DateTime? Date14 { get => _date14.GetValue(773,this); set => SetField(ref _date14, value.ValueForSet(773, this)); }
        DateTime? _date15;
        [Column("date15")]
        public DateTime? Date15 { get => _date15.GetValue(774,this); set => SetField(ref _date15, value.ValueForSet(774, this)); }
        DateTime? _date16;
        [Column("date16")]
        public DateTime? Date16 { get => _date16.GetValue(775,this); set => SetField(ref _date16, value.ValueForSet(775, this)); }
        DateTime? _date17;
        [Column("date17")]
        public DateTime? Date17 { get => _date17.GetValue(776,this); set => SetField(ref _date17, value.ValueForSet(776, this)); }
        DateTime? _date18;
        [Column("date18")]
        public DateTime? Date18 { get => _date18.GetValue(777,this); set => SetField(ref _date18, value.ValueForSet(777, this)); }
        DateTime? _date19;
        [Column("date19")]
        public DateTime? Date19 { get => _date19.GetValue(778,this); set => SetField(ref _date19, value.ValueForSet(778, this)); }
        DateTime? _date20;
        [Column("date20")]
        public DateTime? Date20 { get => _date20.GetValue(779,this); set => SetField(ref _date20, value.ValueForSet(779, this)); }
        /// <summary>
        /// Time-span slots Time1 to Time20 map to columns time1 to time20 and use keys 780 to 799,
        /// that is 779 + N, so Time10 uses 789. They are nullable and plain, with no work after
        /// SetField.
        /// </summary>
        TimeSpan? _time1;
        /// <summary>
        /// Time1 opens the time block at key 780, directly after Date20's 779.
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1 { get => _time1.GetValue(780,this); set => SetField(ref _time1, value.ValueForSet(780, this)); }
        TimeSpan? _time2;
        [Column("time2")]
        public TimeSpan? Time2 { get => _time2.GetValue(781,this); set => SetField(ref _time2, value.ValueForSet(781, this)); }
        TimeSpan? _time3;
        [Column("time3")]
        public TimeSpan? Time3 { get => _time3.GetValue(782,this); set => SetField(ref _time3, value.ValueForSet(782, this)); }
        TimeSpan? _time4;
        [Column("time4")]
        public TimeSpan? Time4 { get => _time4.GetValue(783,this); set => SetField(ref _time4, value.ValueForSet(783, this)); }
        TimeSpan? _time5;
        [Column("time5")]
        public TimeSpan? Time5 { get => _time5.GetValue(784,this); set => SetField(ref _time5, value.ValueForSet(784, this)); }
        TimeSpan? _time6;
        [Column("time6")]
        public TimeSpan? Time6 { get => _time6.GetValue(785,this); set => SetField(ref _time6, value.ValueForSet(785, this)); }
        TimeSpan? _time7;
        [Column("time7")]
        public TimeSpan? Time7 { get => _time7.GetValue(786,this); set => SetField(ref _time7, value.ValueForSet(786, this)); }
        TimeSpan? _time8;
        [Column("time8")]
        public TimeSpan? Time8 { get => _time8.GetValue(787,this); set => SetField(ref _time8, value.ValueForSet(787, this)); }
        TimeSpan? _time9;
        [Column("time9")]
        public TimeSpan? Time9 { get => _time9.GetValue(788,this); set => SetField(ref _time9, value.ValueForSet(788, this)); }
        TimeSpan? _time10;
        [Column("time10")]
        public TimeSpan? Time10 { get => _time10.GetValue(789,this); set => SetField(ref _time10, value.ValueForSet(789, this)); }
        TimeSpan? _time11;
        [Column("time11")]
        public TimeSpan? Time11 { get => _time11.GetValue(790,this); set => SetField(ref _time11, value.ValueForSet(790, this)); }
        TimeSpan? _time12;
        [Column("time12")]
        public TimeSpan? Time12 { get => _time12.GetValue(791,this); set => SetField(ref _time12, value.ValueForSet(791, this)); }
        TimeSpan? _time13;
        [Column("time13")]
        public TimeSpan? Time13 { get => _time13.GetValue(792,this); set => SetField(ref _time13, value.ValueForSet(792, this)); }
        TimeSpan? _time14;
        [Column("time14")]
        public TimeSpan? Time14 { get => _time14.GetValue(793,this); set => SetField(ref _time14, value.ValueForSet(793, this)); }
        TimeSpan? _time15;
        [Column("time15")]
        public TimeSpan? Time15 { get => _time15.GetValue(794,this); set => SetField(ref _time15, value.ValueForSet(794, this)); }
        TimeSpan? _time16;
        [Column("time16")]
        public TimeSpan? Time16 { get => _time16.GetValue(795,this); set => SetField(ref _time16, value.ValueForSet(795, this)); }
        TimeSpan? _time17;
        [Column("time17")]
        public TimeSpan? Time17 { get => _time17.GetValue(796,this); set => SetField(ref _time17, value.ValueForSet(796, this)); }
        TimeSpan? _time18;
        [Column("time18")]
        public TimeSpan? Time18 { get => _time18.GetValue(797,this); set => SetField(ref _time18, value.ValueForSet(797, this)); }
        TimeSpan? _time19;
        [Column("time19")]
        public TimeSpan? Time19 { get => _time19.GetValue(798,this); set => SetField(ref _time19, value.ValueForSet(798, this)); }
        /// <summary>
        /// Time20 ends the time block at key 799, leaving 800 for the first category id.
        /// </summary>
        TimeSpan? _time20;
        [Column("time20")]
        public TimeSpan? Time20 { get => _time20.GetValue(799,this); set => SetField(ref _time20, value.ValueForSet(799, this)); }
        /// <summary>
        /// Category slot 1 is made of three members that work together: this id column cate1_id,
        /// the Category1 reference, and the unmapped Category1Items list. Category1Order further
        /// down adds a fourth. The id passes through the key path like any other column; the
        /// reference does not.
        /// </summary>
        int? _category1Id;
        /// <summary>
        /// Category1Id uses key 800. The category ids run 800 to 819, that is 799 + N, and the
        /// column names follow cate{N}_id rather than the property names.
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id { get => _category1Id.GetValue(800,this); set => SetField(ref _category1Id, value.ValueForSet(800, this)); }
        /// <summary>
        /// Backing field for the Category1 reference. It is nullable and stored as given.
        /// </summary>
        Category? _category1;
        /// <summary>
        /// Category1's setter hands the value straight to SetField, without GetValue or
        /// ValueForSet. The two setters shown here do not touch each other: assigning Category1
        /// leaves Category1Id as it was, and assigning Category1Id leaves Category1 as it was.
        /// </summary>
        public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }
        /// <summary>
        /// Choices for the category-1 combo box, built on every read by
        /// CategoryUtils.GetComboBoxItems from kind C, the slot name Category1 and this entity.
        /// Because the list is computed rather than stored, a bound control re-reads it only when a
        /// notification with this name is raised. ChangeItemSourceBinding raises it for the value
        /// "1".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category?> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category1, this);

        /// <summary>
        /// Slots 2 to 20 repeat the pattern with N in every place: column cate{N}_id, key 799 + N
        /// (Category2Id uses 801), reference Category{N}, list Category{N}Items built with
        /// CategoryNames.Category{N}, order Category{N}Order, and case "{N}" in
        /// ChangeItemSourceBinding. Adding or renumbering a slot means keeping all six in step.
        /// </summary>
        int? _category2Id;
        [Column("cate2_id")]
        public int? Category2Id { get => _category2Id.GetValue(801,this); set => SetField(ref _category2Id, value.ValueForSet(801, this)); }
        Category? _category2;
        public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }
        /// <summary>
        /// Category2Items passes CategoryNames.Category2, not Category1. Each list is built from
        /// its own slot name, so copying a slot without changing that argument would show another
        /// slot's choices.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category?> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category2, this);

        int? _category3Id;
        [Column("cate3_id")]
        public int? Category3Id { get => _category3Id.GetValue(802,this); set => SetField(ref _category3Id, value.ValueForSet(802, this)); }
        Category? _category3;
        public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category3, this);

        int? _category4Id;
        [Column("cate4_id")]
        public int? Category4Id { get => _category4Id.GetValue(803,this); set => SetField(ref _category4Id, value.ValueForSet(803, this)); }
        Category? _category4;
        public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category4, this);

        int? _category5Id;
        [Column("cate5_id")]
        public int? Category5Id { get => _category5Id.GetValue(804,this); set => SetField(ref _category5Id, value.ValueForSet(804, this)); }
        Category? _category5;
        public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category5, this);

        int? _category6Id;
        [Column("cate6_id")]
        public int? Category6Id { get => _category6Id.GetValue(805,this); set => SetField(ref _category6Id, value.ValueForSet(805, this)); }
        Category? _category6;
        public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category6, this);

        int? _category7Id;
        [Column("cate7_id")]
        public int? Category7Id { get => _category7Id.GetValue(806,this); set => SetField(ref _category7Id, value.ValueForSet(806, this)); }
        Category? _category7;
        public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category7, this);

        int? _category8Id;
        [Column("cate8_id")]
        public int? Category8Id { get => _category8Id.GetValue(807,this); set => SetField(ref _category8Id, value.ValueForSet(807, this)); }
        Category? _category8;
        public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category8, this);

        int? _category9Id;
        [Column("cate9_id")]
        public int? Category9Id { get => _category9Id.GetValue(808,this); set => SetField(ref _category9Id, value.ValueForSet(808, this)); }
        Category? _category9;
        public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category9, this);

        /// <summary>
        /// Category slot 10 uses key 809 (799 + 10). Its list is refreshed by case "10", which is
        /// compared as a whole string, so "10" never falls into case "1".
        /// </summary>
        int? _category10Id;
        [Column("cate10_id")]
        public int? Category10Id { get => _category10Id.GetValue(809,this); set => SetField(ref _category10Id, value.ValueForSet(809, this)); }
        Category? _category10;
        public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }
        /// <summary>
        /// Category10Items is built from CategoryNames.Category10 and this entity, and is re-read
        /// only after the "10" notification or a fresh binding.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category?> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category10, this);

        int? _category11Id;
        [Column("cate11_id")]
        public int? Category11Id { get => _category11Id.GetValue(810,this); set => SetField(ref _category11Id, value.ValueForSet(810, this)); }
        Category? _category11;
        public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category11, this);

        int? _category12Id;
        [Column("cate12_id")]
        public int? Category12Id { get => _category12Id.GetValue(811,this); set => SetField(ref _category12Id, value.ValueForSet(811, this)); }
        Category? _category12;
        public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category12, this);

        int? _category13Id;
        [Column("cate13_id")]
        public int? Category13Id { get => _category13Id.GetValue(812,this); set => SetField(ref _category13Id, value.ValueForSet(812, this)); }
        Category? _category13;
        public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category13, this);

        int? _category14Id;
        [Column("cate14_id")]
        public int? Category14Id { get => _category14Id.GetValue(813,this); set => SetField(ref _category14Id, value.ValueForSet(813, this)); }
        Category? _category14;
        public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category14, this);

        int? _category15Id;
        [Column("cate15_id")]
        public int? Category15Id { get => _category15Id.GetValue(814,this); set => SetField(ref _category15Id, value.ValueForSet(814, this)); }
        Category? _category15;
        public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category15, this);

        int? _category16Id;
        [Column("cate16_id")]
        public int? Category16Id { get => _category16Id.GetValue(815,this); set => SetField(ref _category16Id, value.ValueForSet(815, this)); }
        Category? _category16;
        public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category16, this);

        int? _category17Id;
        [Column("cate17_id")]
        public int? Category17Id { get => _category17Id.GetValue(816,this); set => SetField(ref _category17Id, value.ValueForSet(816, this)); }
        Category? _category17;
        public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category17, this);

        int? _category18Id;
        [Column("cate18_id")]
        public int? Category18Id { get => _category18Id.GetValue(817,this); set => SetField(ref _category18Id, value.ValueForSet(817, this)); }
        Category? _category18;
        public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category18, this);

        int? _category19Id;
        [Column("cate19_id")]
        public int? Category19Id { get => _category19Id.GetValue(818,this); set => SetField(ref _category19Id, value.ValueForSet(818, this)); }
        Category? _category19;
        public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category19, this);

        /// <summary>
        /// Category20Id is the last category id. Key 819 closes the 800 to 819 block, and Period1
        /// takes the next key, 820.
        /// </summary>
        int? _category20Id;
        [Column("cate20_id")]
        public int? Category20Id { get => _category20Id.GetValue(819,this); set => SetField(ref _category20Id, value.ValueForSet(819, this)); }
        Category? _category20;
        public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }
        [NotMapped]
        public ObservableCollection<Category?> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.C, CategoryNames.Category20, this);

        /// <summary>
        /// Backing field for Period1, column period1, key 820. Besides direct assignment, the Date1
        /// setter writes it, recomputing it from Date1 through DateUtils.GetPeriod or clearing it
        /// to null when Date1 is cleared. A value set here directly stays until Date1 next changes
        /// through its setter.
        /// </summary>
        int? _period1;
        /// <summary>
        /// Period1 follows the same GetValue/ValueForSet/SetField path as the other column slots,
        /// so the write made from the Date1 setter goes through ValueForSet(820) as well.
        /// </summary>
        [Column("period1")]
        public int? Period1 { get => _period1.GetValue(820,this); set => SetField(ref _period1, value.ValueForSet(820, this)); }


        /// <summary>
        /// Context handed in by ChangeItemSourceBinding and kept on the entity. It is a plain
        /// auto-property without change notification, written on every ChangeItemSourceBinding call
        /// and otherwise only by direct assignment.
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// プロパティのバインドするソースの再設定、カテゴリから呼ばれる
        /// </summary>
        /// <param name="tgtCategory">プロパティ可変部コード</param>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // The context assignment and the switch run inside a handler that catches Exception
            // and does nothing with it. An exception thrown while raising the notification,
            // including one from a listener, is swallowed, and the caller gets a normal return
            // with no sign of whether the refresh happened.
            try
            {
                // Context is replaced before any notification is raised. A handler that reacts by
                // re-reading a CategoryNItems property therefore reads from an entity that already
                // holds the new context. The assignment happens even when tgtCategory matches no
                // case.
                Context = context;
                // tgtCategory is matched as an exact string from "1" to "20", and each value
                // selects one category slot. Anything else, such as "0", "21", " 3", "03" or null,
                // matches no case and raises nothing. For example, "12" raises a notification for
                // Category12Items only and leaves the other nineteen lists alone.
                switch (tgtCategory)
                {
                    // Raising the notification is all that is needed. Category1Items keeps no
                    // cached value, so the next read rebuilds it through GetComboBoxItems.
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

                    // Case "10" matches only the two-character string "10", so slots 1 and 10
                    // cannot trigger each other.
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

                    // Last case. No slot exists above 20, so "21" and higher fall out of the
                    // switch with only Context updated.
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
        /// Sort order for category slot 1, worked out on each read by
        /// CategoryUtils.GetCategoryOrder from Category1Id, the slot name and this entity. It
        /// follows Category1Id rather than the Category1 reference, so setting only the reference
        /// leaves this value based on whatever Category1Id holds.
        /// </summary>
        [NotMapped]
        public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);
        /// <summary>
        /// Order properties 2 to 20 follow the same rule with their own id and slot name. For
        /// example, Category15Order reads Category15Id with CategoryNames.Category15.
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
        /// Category20Order is the last of the twenty order properties. Like the others it is
        /// unmapped and has no stored value.
        /// </summary>
        [NotMapped]
        public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
        /// <summary>
        /// Fixed kind of this record, InfoTypes.C, the same value passed to every GetComboBoxItems
        /// call above. It is get-only and unmapped, so it is set once when the object is created
        /// and never stored in a column.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.C;

        #endregion

    }
}
