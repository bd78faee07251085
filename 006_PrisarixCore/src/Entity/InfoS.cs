/*
 * Defines a stored record of type S with a fixed grid of generic slots: 100 text, 20 decimal, 20
 * integer, 20 boolean, 20 date, 20 time and 20 category-id columns, plus one period column and an
 * id. Every slot mapped with Column reads through TermUtils.GetValue and writes through
 * TermUtils.ValueForSet. Each slot passes its own consecutive number, from 5400 to 5620, together
 * with this instance, and then stores the result through the inherited SetField so bound views get
 * change notifications. The unmapped companions are recomputed from the slots on each read:
 * TextShortN from TextN, CategoryNItems from the combo-box helper, and CategoryNOrder from the
 * category id. Writing Date1 also recalculates Period1 and pushes a date onto Base, and
 * ChangeItemSourceBinding swaps in a context before asking a bound view to re-read one category
 * list.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using static Prisarix.Core.Cate.CategoryUtils;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// The System.ComponentModel.DataAnnotations.Schema attributes drive the table mapping. Members
    /// tagged NotMapped are computed or memory-only and stay out of the table; members tagged
    /// Column are stored under the named column. SetField, OnPropertyChanged, Base and CreatedAt
    /// are not declared here, and because the class is not partial they come from InfoBase.
    /// </summary>
    public class InfoS : InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// Backing store for Check. Unlike Check1 to Check20, it bypasses TermUtils entirely, so no
        /// term key can alter what is read or written.
        /// </summary>
        private bool _check;
        /// <summary>
        /// Check is NotMapped, so it lives only in memory and starts as false on every new
        /// instance. Its setter passes its own name to SetField explicitly, while most other
        /// setters pass only the field and the value.
        /// </summary>
        [NotMapped]
        public bool Check
        {
            get
            {
                return _check;
            }
            set
            {
                SetField(ref _check, value, nameof(Check));
            }
        }

        /// <summary>
        /// Id is a plain auto-property with no notification and no term key. It is the only mapped
        /// scalar in the class that does not go through TermUtils.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Text1 is the first of a hundred text slots. Slot N always uses term key 5399 + N, so
        /// Text1 uses 5400 and Text100 uses 5499. The getter and the setter must pass the same key,
        /// or a value written under one key would be read back under another.
        /// </summary>
        [Column("text1")]
        public string Text1
        {
            get
            {
                // The raw field is never returned directly. GetValue receives the stored value,
                // the key and this instance, and its result is what callers and bindings see, so
                // the result may differ from _text1.
                return TermUtils.GetValue<string>(_text1, 5400, this);
            }
            set
            {
                // The incoming value first goes through ValueForSet, and only that result is
                // stored. When SetField returns true, TextShort1 is notified as well, because
                // TextShort1 has no setter and a bound view would otherwise keep showing the old
                // short text.
                if (SetField(ref _text1, TermUtils.ValueForSet<string>(value, 5400, this)))
                    OnPropertyChanged(nameof(TextShort1));
            }
        }
        /// <summary>
        /// Holds the value as it was last stored, that is, after ValueForSet. The text1 column is
        /// attached to the Text1 property above, and this field is reached only through that
        /// property.
        /// </summary>
        private string _text1;

        /// <summary>
        /// Text2 stores under column text2 with key 5401 on both read and write. A stored change
        /// also raises TextShort2.
        /// </summary>
        [Column("text2")]
        public string Text2
        {
            get
            {
                return TermUtils.GetValue<string>(_text2, 5401, this);
            }
            set
            {
                if (SetField(ref _text2, TermUtils.ValueForSet<string>(value, 5401, this)))
                    OnPropertyChanged(nameof(TextShort2));
            }
        }
        private string _text2;

        /// <summary>
        /// Text3 uses key 5402, which is 5399 + 3, for GetValue and ValueForSet alike, and it
        /// notifies TextShort3 when SetField returns true.
        /// </summary>
        [Column("text3")]
        public string Text3
        {
            get
            {
                return TermUtils.GetValue<string>(_text3, 5402, this);
            }
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet<string>(value, 5402, this)))
                    OnPropertyChanged(nameof(TextShort3));
            }
        }
        private string _text3;

        /// <summary>
        /// Text4 is keyed 5403. Its setter keeps the paired TextShort4 current by raising a change
        /// for it after a successful store.
        /// </summary>
        [Column("text4")]
        public string Text4
        {
            get
            {
                return TermUtils.GetValue<string>(_text4, 5403, this);
            }
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet<string>(value, 5403, this)))
                    OnPropertyChanged(nameof(TextShort4));
            }
        }
        private string _text4;

        /// <summary>
        /// Text5 reads and writes under key 5404. Notification for TextShort5 depends on SetField
        /// returning true.
        /// </summary>
        [Column("text5")]
        public string Text5
        {
            get
            {
                return TermUtils.GetValue<string>(_text5, 5404, this);
            }
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet<string>(value, 5404, this)))
                    OnPropertyChanged(nameof(TextShort5));
            }
        }
        private string _text5;

        /// <summary>
        /// Text6 uses key 5405, and a stored change re-notifies TextShort6.
        /// </summary>
        [Column("text6")]
        public string Text6
        {
            get
            {
                return TermUtils.GetValue<string>(_text6, 5405, this);
            }
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet<string>(value, 5405, this)))
                    OnPropertyChanged(nameof(TextShort6));
            }
        }
        private string _text6;

        /// <summary>
        /// Text7 maps column text7 with key 5406. Its setter raises TextShort7 only when SetField
        /// returns true.
        /// </summary>
        [Column("text7")]
        public string Text7
        {
            get
            {
                return TermUtils.GetValue<string>(_text7, 5406, this);
            }
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet<string>(value, 5406, this)))
                    OnPropertyChanged(nameof(TextShort7));
            }
        }
        private string _text7;

        /// <summary>
        /// Text8 uses key 5407 for both directions, and TextShort8 is raised after a successful
        /// store.
        /// </summary>
        [Column("text8")]
        public string Text8
        {
            get
            {
                return TermUtils.GetValue<string>(_text8, 5407, this);
            }
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet<string>(value, 5407, this)))
                    OnPropertyChanged(nameof(TextShort8));
            }
        }
        private string _text8;

        /// <summary>
        /// Text9 is keyed 5408. When the store succeeds, its setter also notifies TextShort9.
        /// </summary>
        [Column("text9")]
        public string Text9
        {
            get
            {
                return TermUtils.GetValue<string>(_text9, 5408, this);
            }
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet<string>(value, 5408, this)))
                    OnPropertyChanged(nameof(TextShort9));
            }
        }
        private string _text9;

        /// <summary>
        /// Text10 uses key 5409, the last key in the 5400s single-digit run, and notifies
        /// TextShort10 on a stored change.
        /// </summary>
        [Column("text10")]
        public string Text10
        {
            get
            {
                return TermUtils.GetValue<string>(_text10, 5409, this);
            }
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet<string>(value, 5409, this)))
                    OnPropertyChanged(nameof(TextShort10));
            }
        }
        private string _text10;

        /// <summary>
        /// Text11 uses key 5410, which is 5399 + 11, and raises TextShort11 when SetField returns
        /// true.
        /// </summary>
        [Column("text11")]
        public string Text11
        {
            get
            {
                return TermUtils.GetValue<string>(_text11, 5410, this);
            }
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet<string>(value, 5410, this)))
                    OnPropertyChanged(nameof(TextShort11));
            }
        }
        private string _text11;

        /// <summary>
        /// Text12 reads and writes under key 5411, and a stored change re-notifies TextShort12.
        /// </summary>
        [Column("text12")]
        public string Text12
        {
            get
            {
                return TermUtils.GetValue<string>(_text12, 5411, this);
            }
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet<string>(value, 5411, this)))
                    OnPropertyChanged(nameof(TextShort12));
            }
        }
        private string _text12;

        /// <summary>
        /// Text13 maps column text13 with key 5412, paired with TextShort13.
        /// </summary>
        [Column("text13")]
        public string Text13
        {
            get
            {
                return TermUtils.GetValue<string>(_text13, 5412, this);
            }
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet<string>(value, 5412, this)))
                    OnPropertyChanged(nameof(TextShort13));
            }
        }
        private string _text13;

        /// <summary>
        /// Text14 uses key 5413, and its setter raises TextShort14 after a successful store.
        /// </summary>
        [Column("text14")]
        public string Text14
        {
            get
            {
                return TermUtils.GetValue<string>(_text14, 5413, this);
            }
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet<string>(value, 5413, this)))
                    OnPropertyChanged(nameof(TextShort14));
            }
        }
        private string _text14;

        /// <summary>
        /// Text15 is keyed 5414 and notifies TextShort15 when SetField returns true.
        /// </summary>
        [Column("text15")]
        public string Text15
        {
            get
            {
                return TermUtils.GetValue<string>(_text15, 5414, this);
            }
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet<string>(value, 5414, this)))
                    OnPropertyChanged(nameof(TextShort15));
            }
        }
        private string _text15;

        /// <summary>
        /// Text16 uses key 5415 for GetValue and ValueForSet, with TextShort16 as its notified
        /// companion.
        /// </summary>
        [Column("text16")]
        public string Text16
        {
            get
            {
                return TermUtils.GetValue<string>(_text16, 5415, this);
            }
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet<string>(value, 5415, this)))
                    OnPropertyChanged(nameof(TextShort16));
            }
        }
        private string _text16;

        /// <summary>
        /// Text17 uses key 5416, and a stored change re-notifies TextShort17.
        /// </summary>
        [Column("text17")]
        public string Text17
        {
            get
            {
                return TermUtils.GetValue<string>(_text17, 5416, this);
            }
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet<string>(value, 5416, this)))
                    OnPropertyChanged(nameof(TextShort17));
            }
        }
        private string _text17;

        /// <summary>
        /// Text18 maps column text18 under key 5417 and raises TextShort18 on change.
        /// </summary>
        [Column("text18")]
        public string Text18
        {
            get
            {
                return TermUtils.GetValue<string>(_text18, 5417, this);
            }
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet<string>(value, 5417, this)))
                    OnPropertyChanged(nameof(TextShort18));
            }
        }
        private string _text18;

        /// <summary>
        /// Text19 is keyed 5418. Its setter notifies TextShort19 only when SetField returns true.
        /// </summary>
        [Column("text19")]
        public string Text19
        {
            get
            {
                return TermUtils.GetValue<string>(_text19, 5418, this);
            }
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet<string>(value, 5418, this)))
                    OnPropertyChanged(nameof(TextShort19));
            }
        }
        private string _text19;

        /// <summary>
        /// Text20 uses key 5419 and raises TextShort20 after a successful store.
        /// </summary>
        [Column("text20")]
        public string Text20
        {
            get
            {
                return TermUtils.GetValue<string>(_text20, 5419, this);
            }
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet<string>(value, 5419, this)))
                    OnPropertyChanged(nameof(TextShort20));
            }
        }
        private string _text20;

        /// <summary>
        /// Text21 uses key 5420, which is 5399 + 21, paired with TextShort21.
        /// </summary>
        [Column("text21")]
        public string Text21
        {
            get
            {
                return TermUtils.GetValue<string>(_text21, 5420, this);
            }
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet<string>(value, 5420, this)))
                    OnPropertyChanged(nameof(TextShort21));
            }
        }
        private string _text21;

        /// <summary>
        /// Text22 reads and writes under key 5421, and a stored change also raises TextShort22.
        /// </summary>
        [Column("text22")]
        public string Text22
        {
            get
            {
                return TermUtils.GetValue<string>(_text22, 5421, this);
            }
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet<string>(value, 5421, this)))
                    OnPropertyChanged(nameof(TextShort22));
            }
        }
        private string _text22;

        /// <summary>
        /// Text23 uses key 5422 and notifies TextShort23 when SetField returns true.
        /// </summary>
        [Column("text23")]
        public string Text23
        {
            get
            {
                return TermUtils.GetValue<string>(_text23, 5422, this);
            }
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet<string>(value, 5422, this)))
                    OnPropertyChanged(nameof(TextShort23));
            }
        }
        private string _text23;

        /// <summary>
        /// Text24 is keyed 5423, with TextShort24 re-notified after each stored change.
        /// </summary>
        [Column("text24")]
        public string Text24
        {
            get
            {
                return TermUtils.GetValue<string>(_text24, 5423, this);
            }
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet<string>(value, 5423, this)))
                    OnPropertyChanged(nameof(TextShort24));
            }
        }
        private string _text24;

        /// <summary>
        /// Text25 maps column text25 with key 5424 and raises TextShort25 on change.
        /// </summary>
        [Column("text25")]
        public string Text25
        {
            get
            {
                return TermUtils.GetValue<string>(_text25, 5424, this);
            }
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet<string>(value, 5424, this)))
                    OnPropertyChanged(nameof(TextShort25));
            }
        }
        private string _text25;

        /// <summary>
        /// Text26 uses key 5425, and its setter notifies TextShort26 after a successful store.
        /// </summary>
        [Column("text26")]
        public string Text26
        {
            get
            {
                return TermUtils.GetValue<string>(_text26, 5425, this);
            }
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet<string>(value, 5425, this)))
                    OnPropertyChanged(nameof(TextShort26));
            }
        }
        private string _text26;

        /// <summary>
        /// Text27 uses key 5426 for both directions and raises TextShort27.
        /// </summary>
        [Column("text27")]
        public string Text27
        {
            get
            {
                return TermUtils.GetValue<string>(_text27, 5426, this);
            }
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet<string>(value, 5426, this)))
                    OnPropertyChanged(nameof(TextShort27));
            }
        }
        private string _text27;

        /// <summary>
        /// Text28 is keyed 5427, and a stored change re-notifies TextShort28.
        /// </summary>
        [Column("text28")]
        public string Text28
        {
            get
            {
                return TermUtils.GetValue<string>(_text28, 5427, this);
            }
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet<string>(value, 5427, this)))
                    OnPropertyChanged(nameof(TextShort28));
            }
        }
        private string _text28;

        /// <summary>
        /// Text29 uses key 5428 and notifies TextShort29 when SetField returns true.
        /// </summary>
        [Column("text29")]
        public string Text29
        {
            get
            {
                return TermUtils.GetValue<string>(_text29, 5428, this);
            }
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet<string>(value, 5428, this)))
                    OnPropertyChanged(nameof(TextShort29));
            }
        }
        private string _text29;

        /// <summary>
        /// Text30 maps column text30 under key 5429, paired with TextShort30.
        /// </summary>
        [Column("text30")]
        public string Text30
        {
            get
            {
                return TermUtils.GetValue<string>(_text30, 5429, this);
            }
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet<string>(value, 5429, this)))
                    OnPropertyChanged(nameof(TextShort30));
            }
        }
        private string _text30;

        /// <summary>
        /// Text31 uses key 5430, which is 5399 + 31, and raises TextShort31 on change.
        /// </summary>
        [Column("text31")]
        public string Text31
        {
            get
            {
                return TermUtils.GetValue<string>(_text31, 5430, this);
            }
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet<string>(value, 5430, this)))
                    OnPropertyChanged(nameof(TextShort31));
            }
        }
        private string _text31;

        /// <summary>
        /// Text32 reads and writes under key 5431, and TextShort32 is notified after a successful
        /// store.
        /// </summary>
        [Column("text32")]
        public string Text32
        {
            get
            {
                return TermUtils.GetValue<string>(_text32, 5431, this);
            }
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet<string>(value, 5431, this)))
                    OnPropertyChanged(nameof(TextShort32));
            }
        }
        private string _text32;

        /// <summary>
        /// Text33 is keyed 5432, with TextShort33 as its notified companion.
        /// </summary>
        [Column("text33")]
        public string Text33
        {
            get
            {
                return TermUtils.GetValue<string>(_text33, 5432, this);
            }
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet<string>(value, 5432, this)))
                    OnPropertyChanged(nameof(TextShort33));
            }
        }
        private string _text33;

        /// <summary>
        /// Text34 uses key 5433 and raises TextShort34 when SetField returns true.
        /// </summary>
        [Column("text34")]
        public string Text34
        {
            get
            {
                return TermUtils.GetValue<string>(_text34, 5433, this);
            }
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet<string>(value, 5433, this)))
                    OnPropertyChanged(nameof(TextShort34));
            }
        }
        private string _text34;

        /// <summary>
        /// Text35 maps column text35 with key 5434 and re-notifies TextShort35.
        /// </summary>
        [Column("text35")]
        public string Text35
        {
            get
            {
                return TermUtils.GetValue<string>(_text35, 5434, this);
            }
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet<string>(value, 5434, this)))
                    OnPropertyChanged(nameof(TextShort35));
            }
        }
        private string _text35;

        /// <summary>
        /// Text36 uses key 5435, and a stored change raises TextShort36.
        /// </summary>
        [Column("text36")]
        public string Text36
        {
            get
            {
                return TermUtils.GetValue<string>(_text36, 5435, this);
            }
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet<string>(value, 5435, this)))
                    OnPropertyChanged(nameof(TextShort36));
            }
        }
        private string _text36;

        /// <summary>
        /// Text37 uses key 5436, which is 5399 + 37, and notifies TextShort37 after a successful
        /// store.
        /// </summary>
        [Column("text37")]
        public string Text37
        {
            get
            {
                return TermUtils.GetValue<string>(_text37, 5436, this);
            }
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet<string>(value, 5436, this)))
                    OnPropertyChanged(nameof(TextShort37));
            }
        }
        private string _text37;

        /// <summary>
        /// Text38 is keyed 5437 and raises TextShort38 on change.
        /// </summary>
        [Column("text38")]
        public string Text38
        {
            get
            {
                return TermUtils.GetValue<string>(_text38, 5437, this);
            }
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet<string>(value, 5437, this)))
                    OnPropertyChanged(nameof(TextShort38));
            }
        }
        private string _text38;

        /// <summary>
        /// Text39 uses key 5438 for both directions and notifies TextShort39.
        /// </summary>
        [Column("text39")]
        public string Text39
        {
            get
            {
                return TermUtils.GetValue<string>(_text39, 5438, this);
            }
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet<string>(value, 5438, this)))
                    OnPropertyChanged(nameof(TextShort39));
            }
        }
        private string _text39;

        /// <summary>
        /// Text40 maps column text40 under key 5439, paired with TextShort40.
        /// </summary>
        [Column("text40")]
        public string Text40
        {
            get
            {
                return TermUtils.GetValue<string>(_text40, 5439, this);
            }
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet<string>(value, 5439, this)))
                    OnPropertyChanged(nameof(TextShort40));
            }
        }
        private string _text40;

        /// <summary>
        /// Text41 uses key 5440 and raises TextShort41 when SetField returns true.
        /// </summary>
        [Column("text41")]
        public string Text41
        {
            get
            {
                return TermUtils.GetValue<string>(_text41, 5440, this);
            }
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet<string>(value, 5440, this)))
                    OnPropertyChanged(nameof(TextShort41));
            }
        }
        private string _text41;

        /// <summary>
        /// Text42 reads and writes under key 5441, and a stored change re-notifies TextShort42.
        /// </summary>
        [Column("text42")]
        public string Text42
        {
            get
            {
                return TermUtils.GetValue<string>(_text42, 5441, this);
            }
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet<string>(value, 5441, this)))
                    OnPropertyChanged(nameof(TextShort42));
            }
        }
        private string _text42;

        /// <summary>
        /// Text43 is keyed 5442, with TextShort43 notified after each successful store.
        /// </summary>
        [Column("text43")]
        public string Text43
        {
            get
            {
                return TermUtils.GetValue<string>(_text43, 5442, this);
            }
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet<string>(value, 5442, this)))
                    OnPropertyChanged(nameof(TextShort43));
            }
        }
        private string _text43;

        /// <summary>
        /// Text44 uses key 5443 and raises TextShort44 on change.
        /// </summary>
        [Column("text44")]
        public string Text44
        {
            get
            {
                return TermUtils.GetValue<string>(_text44, 5443, this);
            }
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet<string>(value, 5443, this)))
                    OnPropertyChanged(nameof(TextShort44));
            }
        }
        private string _text44;

        /// <summary>
        /// Text45 maps column text45 with key 5444 and notifies TextShort45.
        /// </summary>
        [Column("text45")]
        public string Text45
        {
            get
            {
                return TermUtils.GetValue<string>(_text45, 5444, this);
            }
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet<string>(value, 5444, this)))
                    OnPropertyChanged(nameof(TextShort45));
            }
        }
        private string _text45;

        /// <summary>
        /// Text46 uses key 5445, and its setter raises TextShort46 when SetField returns true.
        /// </summary>
        [Column("text46")]
        public string Text46
        {
            get
            {
                return TermUtils.GetValue<string>(_text46, 5445, this);
            }
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet<string>(value, 5445, this)))
                    OnPropertyChanged(nameof(TextShort46));
            }
        }
        private string _text46;

        /// <summary>
        /// Text47 uses key 5446, paired with TextShort47.
        /// </summary>
        [Column("text47")]
        public string Text47
        {
            get
            {
                return TermUtils.GetValue<string>(_text47, 5446, this);
            }
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet<string>(value, 5446, this)))
                    OnPropertyChanged(nameof(TextShort47));
            }
        }
        private string _text47;

        /// <summary>
        /// Text48 is keyed 5447, and a stored change re-notifies TextShort48.
        /// </summary>
        [Column("text48")]
        public string Text48
        {
            get
            {
                return TermUtils.GetValue<string>(_text48, 5447, this);
            }
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet<string>(value, 5447, this)))
                    OnPropertyChanged(nameof(TextShort48));
            }
        }
        private string _text48;

        /// <summary>
        /// Text49 uses key 5448 and raises TextShort49 after a successful store.
        /// </summary>
        [Column("text49")]
        public string Text49
        {
            get
            {
                return TermUtils.GetValue<string>(_text49, 5448, this);
            }
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet<string>(value, 5448, this)))
                    OnPropertyChanged(nameof(TextShort49));
            }
        }
        private string _text49;

        /// <summary>
        /// Text50 maps column text50 under key 5449, the midpoint of the text range, and notifies
        /// TextShort50.
        /// </summary>
        [Column("text50")]
        public string Text50
        {
            get
            {
                return TermUtils.GetValue<string>(_text50, 5449, this);
            }
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet<string>(value, 5449, this)))
                    OnPropertyChanged(nameof(TextShort50));
            }
        }
        private string _text50;

        /// <summary>
        /// Text51 uses key 5450, which is 5399 + 51, and raises TextShort51 on change.
        /// </summary>
        [Column("text51")]
        public string Text51
        {
            get
            {
                return TermUtils.GetValue<string>(_text51, 5450, this);
            }
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet<string>(value, 5450, this)))
                    OnPropertyChanged(nameof(TextShort51));
            }
        }
        private string _text51;

        /// <summary>
        /// Text52 reads and writes under key 5451, with TextShort52 notified when SetField returns
        /// true.
        /// </summary>
        [Column("text52")]
        public string Text52
        {
            get
            {
                return TermUtils.GetValue<string>(_text52, 5451, this);
            }
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet<string>(value, 5451, this)))
                    OnPropertyChanged(nameof(TextShort52));
            }
        }
        private string _text52;

        /// <summary>
        /// Text53 is keyed 5452 and re-notifies TextShort53.
        /// </summary>
        [Column("text53")]
        public string Text53
        {
            get
            {
                return TermUtils.GetValue<string>(_text53, 5452, this);
            }
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet<string>(value, 5452, this)))
                    OnPropertyChanged(nameof(TextShort53));
            }
        }
        private string _text53;

        /// <summary>
        /// Text54 uses key 5453, and a stored change raises TextShort54.
        /// </summary>
        [Column("text54")]
        public string Text54
        {
            get
            {
                return TermUtils.GetValue<string>(_text54, 5453, this);
            }
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet<string>(value, 5453, this)))
                    OnPropertyChanged(nameof(TextShort54));
            }
        }
        private string _text54;

        /// <summary>
        /// Text55 maps column text55 with key 5454, paired with TextShort55.
        /// </summary>
        [Column("text55")]
        public string Text55
        {
            get
            {
                return TermUtils.GetValue<string>(_text55, 5454, this);
            }
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet<string>(value, 5454, this)))
                    OnPropertyChanged(nameof(TextShort55));
            }
        }
        private string _text55;

        /// <summary>
        /// Text56 uses key 5455 and notifies TextShort56 after a successful store.
        /// </summary>
        [Column("text56")]
        public string Text56
        {
            get
            {
                return TermUtils.GetValue<string>(_text56, 5455, this);
            }
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet<string>(value, 5455, this)))
                    OnPropertyChanged(nameof(TextShort56));
            }
        }
        private string _text56;

        /// <summary>
        /// Text57 uses key 5456 for both directions and raises TextShort57.
        /// </summary>
        [Column("text57")]
        public string Text57
        {
            get
            {
                return TermUtils.GetValue<string>(_text57, 5456, this);
            }
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet<string>(value, 5456, this)))
                    OnPropertyChanged(nameof(TextShort57));
            }
        }
        private string _text57;

        /// <summary>
        /// Text58 is keyed 5457, and TextShort58 is notified when SetField returns true.
        /// </summary>
        [Column("text58")]
        public string Text58
        {
            get
            {
                return TermUtils.GetValue<string>(_text58, 5457, this);
            }
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet<string>(value, 5457, this)))
                    OnPropertyChanged(nameof(TextShort58));
            }
        }
        private string _text58;

        /// <summary>
        /// Text59 uses key 5458 and re-notifies TextShort59 on change.
        /// </summary>
        [Column("text59")]
        public string Text59
        {
            get
            {
                return TermUtils.GetValue<string>(_text59, 5458, this);
            }
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet<string>(value, 5458, this)))
                    OnPropertyChanged(nameof(TextShort59));
            }
        }
        private string _text59;

        /// <summary>
        /// Text60 maps column text60 under key 5459 and raises TextShort60.
        /// </summary>
        [Column("text60")]
        public string Text60
        {
            get
            {
                return TermUtils.GetValue<string>(_text60, 5459, this);
            }
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet<string>(value, 5459, this)))
                    OnPropertyChanged(nameof(TextShort60));
            }
        }
        private string _text60;

        /// <summary>
        /// Text61 uses key 5460, which is 5399 + 61, paired with TextShort61.
        /// </summary>
        [Column("text61")]
        public string Text61
        {
            get
            {
                return TermUtils.GetValue<string>(_text61, 5460, this);
            }
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet<string>(value, 5460, this)))
                    OnPropertyChanged(nameof(TextShort61));
            }
        }
        private string _text61;

        /// <summary>
        /// Text62 reads and writes under key 5461, and a stored change notifies TextShort62.
        /// </summary>
        [Column("text62")]
        public string Text62
        {
            get
            {
                return TermUtils.GetValue<string>(_text62, 5461, this);
            }
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet<string>(value, 5461, this)))
                    OnPropertyChanged(nameof(TextShort62));
            }
        }
        private string _text62;

        /// <summary>
        /// Text63 is keyed 5462 and raises TextShort63 when SetField returns true.
        /// </summary>
        [Column("text63")]
        public string Text63
        {
            get
            {
                return TermUtils.GetValue<string>(_text63, 5462, this);
            }
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet<string>(value, 5462, this)))
                    OnPropertyChanged(nameof(TextShort63));
            }
        }
        private string _text63;

        /// <summary>
        /// Text64 uses key 5463, with TextShort64 re-notified after a successful store.
        /// </summary>
        [Column("text64")]
        public string Text64
        {
            get
            {
                return TermUtils.GetValue<string>(_text64, 5463, this);
            }
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet<string>(value, 5463, this)))
                    OnPropertyChanged(nameof(TextShort64));
            }
        }
        private string _text64;

        /// <summary>
        /// Text65 maps column text65 with key 5464 and raises TextShort65.
        /// </summary>
        [Column("text65")]
        public string Text65
        {
            get
            {
                return TermUtils.GetValue<string>(_text65, 5464, this);
            }
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet<string>(value, 5464, this)))
                    OnPropertyChanged(nameof(TextShort65));
            }
        }
        private string _text65;

        /// <summary>
        /// Text66 uses key 5465, and its setter notifies TextShort66 on change.
        /// </summary>
        [Column("text66")]
        public string Text66
        {
            get
            {
                return TermUtils.GetValue<string>(_text66, 5465, this);
            }
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet<string>(value, 5465, this)))
                    OnPropertyChanged(nameof(TextShort66));
            }
        }
        private string _text66;

        /// <summary>
        /// Text67 uses key 5466, paired with TextShort67.
        /// </summary>
        [Column("text67")]
        public string Text67
        {
            get
            {
                return TermUtils.GetValue<string>(_text67, 5466, this);
            }
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet<string>(value, 5466, this)))
                    OnPropertyChanged(nameof(TextShort67));
            }
        }
        private string _text67;

        /// <summary>
        /// Text68 is keyed 5467, and a stored change re-notifies TextShort68.
        /// </summary>
        [Column("text68")]
        public string Text68
        {
            get
            {
                return TermUtils.GetValue<string>(_text68, 5467, this);
            }
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet<string>(value, 5467, this)))
                    OnPropertyChanged(nameof(TextShort68));
            }
        }
        private string _text68;

        /// <summary>
        /// Text69 uses key 5468 and raises TextShort69 when SetField returns true.
        /// </summary>
        [Column("text69")]
        public string Text69
        {
            get
            {
                return TermUtils.GetValue<string>(_text69, 5468, this);
            }
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet<string>(value, 5468, this)))
                    OnPropertyChanged(nameof(TextShort69));
            }
        }
        private string _text69;

        /// <summary>
        /// Text70 maps column text70 under key 5469 and notifies TextShort70.
        /// </summary>
        [Column("text70")]
        public string Text70
        {
            get
            {
                return TermUtils.GetValue<string>(_text70, 5469, this);
            }
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet<string>(value, 5469, this)))
                    OnPropertyChanged(nameof(TextShort70));
            }
        }
        private string _text70;

        /// <summary>
        /// Text71 uses key 5470, which is 5399 + 71, and raises TextShort71 after a successful
        /// store.
        /// </summary>
        [Column("text71")]
        public string Text71
        {
            get
            {
                return TermUtils.GetValue<string>(_text71, 5470, this);
            }
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet<string>(value, 5470, this)))
                    OnPropertyChanged(nameof(TextShort71));
            }
        }
        private string _text71;

        /// <summary>
        /// Text72 reads and writes under key 5471, with TextShort72 as its notified companion.
        /// </summary>
        [Column("text72")]
        public string Text72
        {
            get
            {
                return TermUtils.GetValue<string>(_text72, 5471, this);
            }
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet<string>(value, 5471, this)))
                    OnPropertyChanged(nameof(TextShort72));
            }
        }
        private string _text72;

        /// <summary>
        /// Text73 is keyed 5472 and re-notifies TextShort73 on change.
        /// </summary>
        [Column("text73")]
        public string Text73
        {
            get
            {
                return TermUtils.GetValue<string>(_text73, 5472, this);
            }
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet<string>(value, 5472, this)))
                    OnPropertyChanged(nameof(TextShort73));
            }
        }
        private string _text73;

        /// <summary>
        /// Text74 uses key 5473, and a stored change raises TextShort74.
        /// </summary>
        [Column("text74")]
        public string Text74
        {
            get
            {
                return TermUtils.GetValue<string>(_text74, 5473, this);
            }
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet<string>(value, 5473, this)))
                    OnPropertyChanged(nameof(TextShort74));
            }
        }
        private string _text74;

        /// <summary>
        /// Text75 maps column text75 with key 5474 and notifies TextShort75 when SetField returns
        /// true.
        /// </summary>
        [Column("text75")]
        public string Text75
        {
            get
            {
                return TermUtils.GetValue<string>(_text75, 5474, this);
            }
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet<string>(value, 5474, this)))
                    OnPropertyChanged(nameof(TextShort75));
            }
        }
        private string _text75;

        /// <summary>
        /// Text76 uses key 5475, paired with TextShort76.
        /// </summary>
        [Column("text76")]
        public string Text76
        {
            get
            {
                return TermUtils.GetValue<string>(_text76, 5475, this);
            }
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet<string>(value, 5475, this)))
                    OnPropertyChanged(nameof(TextShort76));
            }
        }
        private string _text76;

        /// <summary>
        /// Text77 uses key 5476 for both directions and raises TextShort77.
        /// </summary>
        [Column("text77")]
        public string Text77
        {
            get
            {
                return TermUtils.GetValue<string>(_text77, 5476, this);
            }
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet<string>(value, 5476, this)))
                    OnPropertyChanged(nameof(TextShort77));
            }
        }
        private string _text77;

        /// <summary>
        /// Text78 is keyed 5477, and TextShort78 is notified after a successful store.
        /// </summary>
        [Column("text78")]
        public string Text78
        {
            get
            {
                return TermUtils.GetValue<string>(_text78, 5477, this);
            }
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet<string>(value, 5477, this)))
                    OnPropertyChanged(nameof(TextShort78));
            }
        }
        private string _text78;

        /// <summary>
        /// Text79 uses key 5478 and re-notifies TextShort79 on change.
        /// </summary>
        [Column("text79")]
        public string Text79
        {
            get
            {
                return TermUtils.GetValue<string>(_text79, 5478, this);
            }
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet<string>(value, 5478, this)))
                    OnPropertyChanged(nameof(TextShort79));
            }
        }
        private string _text79;

        /// <summary>
        /// Text80 maps column text80 under key 5479 and raises TextShort80.
        /// </summary>
        [Column("text80")]
        public string Text80
        {
            get
            {
                return TermUtils.GetValue<string>(_text80, 5479, this);
            }
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet<string>(value, 5479, this)))
                    OnPropertyChanged(nameof(TextShort80));
            }
        }
        private string _text80;

        /// <summary>
        /// Text81 uses key 5480, which is 5399 + 81, paired with TextShort81.
        /// </summary>
        [Column("text81")]
        public string Text81
        {
            get
            {
                return TermUtils.GetValue<string>(_text81, 5480, this);
            }
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet<string>(value, 5480, this)))
                    OnPropertyChanged(nameof(TextShort81));
            }
        }
        private string _text81;

        /// <summary>
        /// Text82 reads and writes under key 5481, and a stored change notifies TextShort82.
        /// </summary>
        [Column("text82")]
        public string Text82
        {
            get
            {
                return TermUtils.GetValue<string>(_text82, 5481, this);
            }
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet<string>(value, 5481, this)))
                    OnPropertyChanged(nameof(TextShort82));
            }
        }
        private string _text82;

        /// <summary>
        /// Text83 is keyed 5482 and raises TextShort83 when SetField returns true.
        /// </summary>
        [Column("text83")]
        public string Text83
        {
            get
            {
                return TermUtils.GetValue<string>(_text83, 5482, this);
            }
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet<string>(value, 5482, this)))
                    OnPropertyChanged(nameof(TextShort83));
            }
        }
        private string _text83;

        /// <summary>
        /// Text84 uses key 5483, with TextShort84 re-notified after a successful store.
        /// </summary>
        [Column("text84")]
        public string Text84
        {
            get
            {
                return TermUtils.GetValue<string>(_text84, 5483, this);
            }
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet<string>(value, 5483, this)))
                    OnPropertyChanged(nameof(TextShort84));
            }
        }
        private string _text84;

        /// <summary>
        /// Text85 maps column text85 with key 5484 and raises TextShort85.
        /// </summary>
        [Column("text85")]
        public string Text85
        {
            get
            {
                return TermUtils.GetValue<string>(_text85, 5484, this);
            }
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet<string>(value, 5484, this)))
                    OnPropertyChanged(nameof(TextShort85));
            }
        }
        private string _text85;

        /// <summary>
        /// Text86 uses key 5485, and its setter notifies TextShort86 on change.
        /// </summary>
        [Column("text86")]
        public string Text86
        {
            get
            {
                return TermUtils.GetValue<string>(_text86, 5485, this);
            }
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet<string>(value, 5485, this)))
                    OnPropertyChanged(nameof(TextShort86));
            }
        }
        private string _text86;

        /// <summary>
        /// Text87 uses key 5486, paired with TextShort87.
        /// </summary>
        [Column("text87")]
        public string Text87
        {
            get
            {
                return TermUtils.GetValue<string>(_text87, 5486, this);
            }
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet<string>(value, 5486, this)))
                    OnPropertyChanged(nameof(TextShort87));
            }
        }
        private string _text87;

        /// <summary>
        /// Text88 is keyed 5487, and a stored change re-notifies TextShort88.
        /// </summary>
        [Column("text88")]
        public string Text88
        {
            get
            {
                return TermUtils.GetValue<string>(_text88, 5487, this);
            }
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet<string>(value, 5487, this)))
                    OnPropertyChanged(nameof(TextShort88));
            }
        }
        private string _text88;

        /// <summary>
        /// Text89 uses key 5488 and raises TextShort89 when SetField returns true.
        /// </summary>
        [Column("text89")]
        public string Text89
        {
            get
            {
                return TermUtils.GetValue<string>(_text89, 5488, this);
            }
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet<string>(value, 5488, this)))
                    OnPropertyChanged(nameof(TextShort89));
            }
        }
        private string _text89;

        /// <summary>
        /// Text90 maps column text90 under key 5489 and notifies TextShort90.
        /// </summary>
        [Column("text90")]
        public string Text90
        {
            get
            {
                return TermUtils.GetValue<string>(_text90, 5489, this);
            }
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet<string>(value, 5489, this)))
                    OnPropertyChanged(nameof(TextShort90));
            }
        }
        private string _text90;

        /// <summary>
        /// Text91 uses key 5490, which is 5399 + 91, and raises TextShort91 after a successful
        /// store.
        /// </summary>
        [Column("text91")]
        public string Text91
        {
            get
            {
                return TermUtils.GetValue<string>(_text91, 5490, this);
            }
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet<string>(value, 5490, this)))
                    OnPropertyChanged(nameof(TextShort91));
            }
        }
        private string _text91;

        /// <summary>
        /// Text92 reads and writes under key 5491, with TextShort92 as its notified companion.
        /// </summary>
        [Column("text92")]
        public string Text92
        {
            get
            {
                return TermUtils.GetValue<string>(_text92, 5491, this);
            }
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet<string>(value, 5491, this)))
                    OnPropertyChanged(nameof(TextShort92));
            }
        }
        private string _text92;

        /// <summary>
        /// Text93 is keyed 5492 and re-notifies TextShort93 on change.
        /// </summary>
        [Column("text93")]
        public string Text93
        {
            get
            {
                return TermUtils.GetValue<string>(_text93, 5492, this);
            }
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet<string>(value, 5492, this)))
                    OnPropertyChanged(nameof(TextShort93));
            }
        }
        private string _text93;

        /// <summary>
        /// Text94 uses key 5493, and a stored change raises TextShort94.
        /// </summary>
        [Column("text94")]
        public string Text94
        {
            get
            {
                return TermUtils.GetValue<string>(_text94, 5493, this);
            }
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet<string>(value, 5493, this)))
                    OnPropertyChanged(nameof(TextShort94));
            }
        }
        private string _text94;

        /// <summary>
        /// Text95 maps column text95 with key 5494 and notifies TextShort95 when SetField returns
        /// true.
        /// </summary>
        [Column("text95")]
        public string Text95
        {
            get
            {
                return TermUtils.GetValue<string>(_text95, 5494, this);
            }
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet<string>(value, 5494, this)))
                    OnPropertyChanged(nameof(TextShort95));
            }
        }
        private string _text95;

        /// <summary>
        /// Text96 uses key 5495, paired with TextShort96.
        /// </summary>
        [Column("text96")]
        public string Text96
        {
            get
            {
                return TermUtils.GetValue<string>(_text96, 5495, this);
            }
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet<string>(value, 5495, this)))
                    OnPropertyChanged(nameof(TextShort96));
            }
        }
        private string _text96;

        /// <summary>
        /// Text97 uses key 5496 for both directions and raises TextShort97.
        /// </summary>
        [Column("text97")]
        public string Text97
        {
            get
            {
                return TermUtils.GetValue<string>(_text97, 5496, this);
            }
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet<string>(value, 5496, this)))
                    OnPropertyChanged(nameof(TextShort97));
            }
        }
        private string _text97;

        /// <summary>
        /// Text98 is keyed 5497, and TextShort98 is notified after a successful store.
        /// </summary>
        [Column("text98")]
        public string Text98
        {
            get
            {
                return TermUtils.GetValue<string>(_text98, 5497, this);
            }
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet<string>(value, 5497, this)))
                    OnPropertyChanged(nameof(TextShort98));
            }
        }
        private string _text98;

        /// <summary>
        /// Text99 uses key 5498 and re-notifies TextShort99 on change.
        /// </summary>
        [Column("text99")]
        public string Text99
        {
            get
            {
                return TermUtils.GetValue<string>(_text99, 5498, this);
            }
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet<string>(value, 5498, this)))
                    OnPropertyChanged(nameof(TextShort99));
            }
        }
        private string _text99;

        /// <summary>
        /// Text100 is the last text slot: column text100, key 5499, which is 5399 + 100, paired
        /// with TextShort100. The next key, 5500, starts the decimal slots.
        /// </summary>
        [Column("text100")]
        public string Text100
        {
            get
            {
                return TermUtils.GetValue<string>(_text100, 5499, this);
            }
            set
            {
                if (SetField(ref _text100, TermUtils.ValueForSet<string>(value, 5499, this)))
                    OnPropertyChanged(nameof(TextShort100));
            }
        }
        private string _text100;

        /// <summary>
        /// TextShort1 is computed, not stored. Each read runs TermUtils.GetTextShort on the Text1
        /// getter's result, so it follows the term-adjusted value rather than _text1 itself.
        /// Nothing raises it except Text1's setter, which is why that setter must notify it.
        /// </summary>
        [NotMapped]
        public string TextShort1
        {
            get { return TermUtils.GetTextShort(Text1); }
        }
        /// <summary>
        /// TextShort2 is recomputed from Text2 on every read and refreshed through Text2's setter.
        /// </summary>
        [NotMapped]
        public string TextShort2
        {
            get { return TermUtils.GetTextShort(Text2); }
        }
        /// <summary>
        /// TextShort3 is derived from the Text3 getter each time, and it has no field of its own to
        /// fall out of step.
        /// </summary>
        [NotMapped]
        public string TextShort3
        {
            get { return TermUtils.GetTextShort(Text3); }
        }
        /// <summary>
        /// TextShort4 passes Text4's read result through GetTextShort, and Text4's setter raises
        /// its change.
        /// </summary>
        [NotMapped]
        public string TextShort4
        {
            get { return TermUtils.GetTextShort(Text4); }
        }
        /// <summary>
        /// TextShort5 is read-only and derived from Text5, so it is refreshed only via Text5's
        /// setter.
        /// </summary>
        [NotMapped]
        public string TextShort5
        {
            get { return TermUtils.GetTextShort(Text5); }
        }
        /// <summary>
        /// TextShort6 is recomputed from Text6 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort6
        {
            get { return TermUtils.GetTextShort(Text6); }
        }
        /// <summary>
        /// TextShort7 is derived from Text7 and is notified when Text7 stores a change.
        /// </summary>
        [NotMapped]
        public string TextShort7
        {
            get { return TermUtils.GetTextShort(Text7); }
        }
        /// <summary>
        /// TextShort8 applies GetTextShort to the Text8 getter, so key 5407's read side shapes its
        /// input.
        /// </summary>
        [NotMapped]
        public string TextShort8
        {
            get { return TermUtils.GetTextShort(Text8); }
        }
        /// <summary>
        /// TextShort9 is recomputed from Text9, and Text9's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort9
        {
            get { return TermUtils.GetTextShort(Text9); }
        }
        /// <summary>
        /// TextShort10 is derived from Text10 on every read, with no field of its own.
        /// </summary>
        [NotMapped]
        public string TextShort10
        {
            get { return TermUtils.GetTextShort(Text10); }
        }
        /// <summary>
        /// TextShort11 passes Text11's read result through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort11
        {
            get { return TermUtils.GetTextShort(Text11); }
        }
        /// <summary>
        /// TextShort12 is recomputed from Text12 and refreshed by Text12's setter.
        /// </summary>
        [NotMapped]
        public string TextShort12
        {
            get { return TermUtils.GetTextShort(Text12); }
        }
        /// <summary>
        /// TextShort13 is derived from the Text13 getter each time.
        /// </summary>
        [NotMapped]
        public string TextShort13
        {
            get { return TermUtils.GetTextShort(Text13); }
        }
        /// <summary>
        /// TextShort14 is read-only, and a view sees a new value when Text14 stores a change.
        /// </summary>
        [NotMapped]
        public string TextShort14
        {
            get { return TermUtils.GetTextShort(Text14); }
        }
        /// <summary>
        /// TextShort15 is recomputed from Text15 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort15
        {
            get { return TermUtils.GetTextShort(Text15); }
        }
        /// <summary>
        /// TextShort16 applies GetTextShort to Text16's read result.
        /// </summary>
        [NotMapped]
        public string TextShort16
        {
            get { return TermUtils.GetTextShort(Text16); }
        }
        /// <summary>
        /// TextShort17 is derived from Text17 and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort17
        {
            get { return TermUtils.GetTextShort(Text17); }
        }
        /// <summary>
        /// TextShort18 is recomputed from Text18, with no field of its own.
        /// </summary>
        [NotMapped]
        public string TextShort18
        {
            get { return TermUtils.GetTextShort(Text18); }
        }
        /// <summary>
        /// TextShort19 is derived from the Text19 getter on every read.
        /// </summary>
        [NotMapped]
        public string TextShort19
        {
            get { return TermUtils.GetTextShort(Text19); }
        }
        /// <summary>
        /// TextShort20 passes Text20's result through GetTextShort and is refreshed by Text20's
        /// setter.
        /// </summary>
        [NotMapped]
        public string TextShort20
        {
            get { return TermUtils.GetTextShort(Text20); }
        }
        /// <summary>
        /// TextShort21 is recomputed from Text21 each time.
        /// </summary>
        [NotMapped]
        public string TextShort21
        {
            get { return TermUtils.GetTextShort(Text21); }
        }
        /// <summary>
        /// TextShort22 is derived from Text22, and Text22's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort22
        {
            get { return TermUtils.GetTextShort(Text22); }
        }
        /// <summary>
        /// TextShort23 applies GetTextShort to the Text23 getter.
        /// </summary>
        [NotMapped]
        public string TextShort23
        {
            get { return TermUtils.GetTextShort(Text23); }
        }
        /// <summary>
        /// TextShort24 is read-only and is refreshed when Text24 stores a change.
        /// </summary>
        [NotMapped]
        public string TextShort24
        {
            get { return TermUtils.GetTextShort(Text24); }
        }
        /// <summary>
        /// TextShort25 is recomputed from Text25 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort25
        {
            get { return TermUtils.GetTextShort(Text25); }
        }
        /// <summary>
        /// TextShort26 is derived from Text26's read result.
        /// </summary>
        [NotMapped]
        public string TextShort26
        {
            get { return TermUtils.GetTextShort(Text26); }
        }
        /// <summary>
        /// TextShort27 is recomputed from Text27 and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort27
        {
            get { return TermUtils.GetTextShort(Text27); }
        }
        /// <summary>
        /// TextShort28 passes the Text28 getter through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort28
        {
            get { return TermUtils.GetTextShort(Text28); }
        }
        /// <summary>
        /// TextShort29 is derived from Text29 on every read.
        /// </summary>
        [NotMapped]
        public string TextShort29
        {
            get { return TermUtils.GetTextShort(Text29); }
        }
        /// <summary>
        /// TextShort30 is recomputed from Text30, and Text30's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort30
        {
            get { return TermUtils.GetTextShort(Text30); }
        }
        /// <summary>
        /// TextShort31 applies GetTextShort to Text31's read result.
        /// </summary>
        [NotMapped]
        public string TextShort31
        {
            get { return TermUtils.GetTextShort(Text31); }
        }
        /// <summary>
        /// TextShort32 is derived from Text32, with no field of its own.
        /// </summary>
        [NotMapped]
        public string TextShort32
        {
            get { return TermUtils.GetTextShort(Text32); }
        }
        /// <summary>
        /// TextShort33 is recomputed from the Text33 getter each time.
        /// </summary>
        [NotMapped]
        public string TextShort33
        {
            get { return TermUtils.GetTextShort(Text33); }
        }
        /// <summary>
        /// TextShort34 is read-only and is refreshed via Text34's setter.
        /// </summary>
        [NotMapped]
        public string TextShort34
        {
            get { return TermUtils.GetTextShort(Text34); }
        }
        /// <summary>
        /// TextShort35 is derived from Text35 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort35
        {
            get { return TermUtils.GetTextShort(Text35); }
        }
        /// <summary>
        /// TextShort36 passes Text36 through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort36
        {
            get { return TermUtils.GetTextShort(Text36); }
        }
        /// <summary>
        /// TextShort37 is recomputed from Text37 and is notified when Text37 stores a change.
        /// </summary>
        [NotMapped]
        public string TextShort37
        {
            get { return TermUtils.GetTextShort(Text37); }
        }
        /// <summary>
        /// TextShort38 is derived from the Text38 getter.
        /// </summary>
        [NotMapped]
        public string TextShort38
        {
            get { return TermUtils.GetTextShort(Text38); }
        }
        /// <summary>
        /// TextShort39 is recomputed from Text39 on every read.
        /// </summary>
        [NotMapped]
        public string TextShort39
        {
            get { return TermUtils.GetTextShort(Text39); }
        }
        /// <summary>
        /// TextShort40 applies GetTextShort to Text40, and it is refreshed by Text40's setter.
        /// </summary>
        [NotMapped]
        public string TextShort40
        {
            get { return TermUtils.GetTextShort(Text40); }
        }
        /// <summary>
        /// TextShort41 is derived from Text41 each time.
        /// </summary>
        [NotMapped]
        public string TextShort41
        {
            get { return TermUtils.GetTextShort(Text41); }
        }
        /// <summary>
        /// TextShort42 is recomputed from Text42's read result.
        /// </summary>
        [NotMapped]
        public string TextShort42
        {
            get { return TermUtils.GetTextShort(Text42); }
        }
        /// <summary>
        /// TextShort43 is derived from Text43, and Text43's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort43
        {
            get { return TermUtils.GetTextShort(Text43); }
        }
        /// <summary>
        /// TextShort44 passes the Text44 getter through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort44
        {
            get { return TermUtils.GetTextShort(Text44); }
        }
        /// <summary>
        /// TextShort45 is read-only and is recomputed from Text45.
        /// </summary>
        [NotMapped]
        public string TextShort45
        {
            get { return TermUtils.GetTextShort(Text45); }
        }
        /// <summary>
        /// TextShort46 is derived from Text46 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort46
        {
            get { return TermUtils.GetTextShort(Text46); }
        }
        /// <summary>
        /// TextShort47 is recomputed from Text47 and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort47
        {
            get { return TermUtils.GetTextShort(Text47); }
        }
        /// <summary>
        /// TextShort48 applies GetTextShort to Text48's read result.
        /// </summary>
        [NotMapped]
        public string TextShort48
        {
            get { return TermUtils.GetTextShort(Text48); }
        }
        /// <summary>
        /// TextShort49 is derived from the Text49 getter each time.
        /// </summary>
        [NotMapped]
        public string TextShort49
        {
            get { return TermUtils.GetTextShort(Text49); }
        }
        /// <summary>
        /// TextShort50 is recomputed from Text50, and Text50's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort50
        {
            get { return TermUtils.GetTextShort(Text50); }
        }
        /// <summary>
        /// TextShort51 is derived from Text51 on every read.
        /// </summary>
        [NotMapped]
        public string TextShort51
        {
            get { return TermUtils.GetTextShort(Text51); }
        }
        /// <summary>
        /// TextShort52 passes Text52 through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort52
        {
            get { return TermUtils.GetTextShort(Text52); }
        }
        /// <summary>
        /// TextShort53 is recomputed from Text53 and is refreshed via its setter.
        /// </summary>
        [NotMapped]
        public string TextShort53
        {
            get { return TermUtils.GetTextShort(Text53); }
        }
        /// <summary>
        /// TextShort54 is derived from the Text54 getter.
        /// </summary>
        [NotMapped]
        public string TextShort54
        {
            get { return TermUtils.GetTextShort(Text54); }
        }
        /// <summary>
        /// TextShort55 is read-only and is recomputed from Text55 each time.
        /// </summary>
        [NotMapped]
        public string TextShort55
        {
            get { return TermUtils.GetTextShort(Text55); }
        }
        /// <summary>
        /// TextShort56 applies GetTextShort to Text56's read result.
        /// </summary>
        [NotMapped]
        public string TextShort56
        {
            get { return TermUtils.GetTextShort(Text56); }
        }
        /// <summary>
        /// TextShort57 is derived from Text57, and Text57's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort57
        {
            get { return TermUtils.GetTextShort(Text57); }
        }
        /// <summary>
        /// TextShort58 is recomputed from Text58 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort58
        {
            get { return TermUtils.GetTextShort(Text58); }
        }
        /// <summary>
        /// TextShort59 passes the Text59 getter through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort59
        {
            get { return TermUtils.GetTextShort(Text59); }
        }
        /// <summary>
        /// TextShort60 is derived from Text60 and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort60
        {
            get { return TermUtils.GetTextShort(Text60); }
        }
        /// <summary>
        /// TextShort61 is recomputed from Text61 every time it is read.
        /// </summary>
        [NotMapped]
        public string TextShort61
        {
            get { return TermUtils.GetTextShort(Text61); }
        }
        /// <summary>
        /// TextShort62 is derived from Text62's read result.
        /// </summary>
        [NotMapped]
        public string TextShort62
        {
            get { return TermUtils.GetTextShort(Text62); }
        }
        /// <summary>
        /// TextShort63 applies GetTextShort to Text63, and it is refreshed via Text63's setter.
        /// </summary>
        [NotMapped]
        public string TextShort63
        {
            get { return TermUtils.GetTextShort(Text63); }
        }
        /// <summary>
        /// TextShort64 is recomputed from the Text64 getter.
        /// </summary>
        [NotMapped]
        public string TextShort64
        {
            get { return TermUtils.GetTextShort(Text64); }
        }
        /// <summary>
        /// TextShort65 is read-only and is derived from Text65 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort65
        {
            get { return TermUtils.GetTextShort(Text65); }
        }
        /// <summary>
        /// TextShort66 is recomputed from Text66, and Text66's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort66
        {
            get { return TermUtils.GetTextShort(Text66); }
        }
        /// <summary>
        /// TextShort67 passes Text67 through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort67
        {
            get { return TermUtils.GetTextShort(Text67); }
        }
        /// <summary>
        /// TextShort68 is derived from Text68 each time.
        /// </summary>
        [NotMapped]
        public string TextShort68
        {
            get { return TermUtils.GetTextShort(Text68); }
        }
        /// <summary>
        /// TextShort69 is recomputed from Text69's read result and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort69
        {
            get { return TermUtils.GetTextShort(Text69); }
        }
        /// <summary>
        /// TextShort70 is derived from the Text70 getter.
        /// </summary>
        [NotMapped]
        public string TextShort70
        {
            get { return TermUtils.GetTextShort(Text70); }
        }
        /// <summary>
        /// TextShort71 applies GetTextShort to Text71 on every read.
        /// </summary>
        [NotMapped]
        public string TextShort71
        {
            get { return TermUtils.GetTextShort(Text71); }
        }
        /// <summary>
        /// TextShort72 is recomputed from Text72, and Text72's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort72
        {
            get { return TermUtils.GetTextShort(Text72); }
        }
        /// <summary>
        /// TextShort73 is derived from Text73 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort73
        {
            get { return TermUtils.GetTextShort(Text73); }
        }
        /// <summary>
        /// TextShort74 passes the Text74 getter through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort74
        {
            get { return TermUtils.GetTextShort(Text74); }
        }
        /// <summary>
        /// TextShort75 is read-only and is recomputed from Text75.
        /// </summary>
        [NotMapped]
        public string TextShort75
        {
            get { return TermUtils.GetTextShort(Text75); }
        }
        /// <summary>
        /// TextShort76 is derived from Text76 and is refreshed via its setter.
        /// </summary>
        [NotMapped]
        public string TextShort76
        {
            get { return TermUtils.GetTextShort(Text76); }
        }
        /// <summary>
        /// TextShort77 is recomputed from Text77's read result.
        /// </summary>
        [NotMapped]
        public string TextShort77
        {
            get { return TermUtils.GetTextShort(Text77); }
        }
        /// <summary>
        /// TextShort78 applies GetTextShort to Text78 each time.
        /// </summary>
        [NotMapped]
        public string TextShort78
        {
            get { return TermUtils.GetTextShort(Text78); }
        }
        /// <summary>
        /// TextShort79 is derived from Text79, and Text79's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort79
        {
            get { return TermUtils.GetTextShort(Text79); }
        }
        /// <summary>
        /// TextShort80 is recomputed from the Text80 getter on every read.
        /// </summary>
        [NotMapped]
        public string TextShort80
        {
            get { return TermUtils.GetTextShort(Text80); }
        }
        /// <summary>
        /// TextShort81 is derived from Text81 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort81
        {
            get { return TermUtils.GetTextShort(Text81); }
        }
        /// <summary>
        /// TextShort82 passes Text82 through GetTextShort and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort82
        {
            get { return TermUtils.GetTextShort(Text82); }
        }
        /// <summary>
        /// TextShort83 is recomputed from Text83.
        /// </summary>
        [NotMapped]
        public string TextShort83
        {
            get { return TermUtils.GetTextShort(Text83); }
        }
        /// <summary>
        /// TextShort84 is derived from Text84's read result.
        /// </summary>
        [NotMapped]
        public string TextShort84
        {
            get { return TermUtils.GetTextShort(Text84); }
        }
        /// <summary>
        /// TextShort85 applies GetTextShort to the Text85 getter, and Text85's setter raises its
        /// change.
        /// </summary>
        [NotMapped]
        public string TextShort85
        {
            get { return TermUtils.GetTextShort(Text85); }
        }
        /// <summary>
        /// TextShort86 is read-only and is recomputed from Text86 each time.
        /// </summary>
        [NotMapped]
        public string TextShort86
        {
            get { return TermUtils.GetTextShort(Text86); }
        }
        /// <summary>
        /// TextShort87 is derived from Text87 on every read.
        /// </summary>
        [NotMapped]
        public string TextShort87
        {
            get { return TermUtils.GetTextShort(Text87); }
        }
        /// <summary>
        /// TextShort88 is recomputed from Text88 and is refreshed via its setter.
        /// </summary>
        [NotMapped]
        public string TextShort88
        {
            get { return TermUtils.GetTextShort(Text88); }
        }
        /// <summary>
        /// TextShort89 passes Text89 through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort89
        {
            get { return TermUtils.GetTextShort(Text89); }
        }
        /// <summary>
        /// TextShort90 is derived from the Text90 getter on each read.
        /// </summary>
        [NotMapped]
        public string TextShort90
        {
            get { return TermUtils.GetTextShort(Text90); }
        }
        /// <summary>
        /// TextShort91 is recomputed from Text91, and Text91's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort91
        {
            get { return TermUtils.GetTextShort(Text91); }
        }
        /// <summary>
        /// TextShort92 is derived from Text92's read result.
        /// </summary>
        [NotMapped]
        public string TextShort92
        {
            get { return TermUtils.GetTextShort(Text92); }
        }
        /// <summary>
        /// TextShort93 applies GetTextShort to Text93 each time.
        /// </summary>
        [NotMapped]
        public string TextShort93
        {
            get { return TermUtils.GetTextShort(Text93); }
        }
        /// <summary>
        /// TextShort94 is recomputed from Text94 and is notified by its setter.
        /// </summary>
        [NotMapped]
        public string TextShort94
        {
            get { return TermUtils.GetTextShort(Text94); }
        }
        /// <summary>
        /// TextShort95 is derived from Text95 on every read.
        /// </summary>
        [NotMapped]
        public string TextShort95
        {
            get { return TermUtils.GetTextShort(Text95); }
        }
        /// <summary>
        /// TextShort96 passes the Text96 getter through GetTextShort.
        /// </summary>
        [NotMapped]
        public string TextShort96
        {
            get { return TermUtils.GetTextShort(Text96); }
        }
        /// <summary>
        /// TextShort97 is read-only and is recomputed from Text97.
        /// </summary>
        [NotMapped]
        public string TextShort97
        {
            get { return TermUtils.GetTextShort(Text97); }
        }
        /// <summary>
        /// TextShort98 is derived from Text98, and Text98's setter raises its change.
        /// </summary>
        [NotMapped]
        public string TextShort98
        {
            get { return TermUtils.GetTextShort(Text98); }
        }
        /// <summary>
        /// TextShort99 is recomputed from Text99 on each read.
        /// </summary>
        [NotMapped]
        public string TextShort99
        {
            get { return TermUtils.GetTextShort(Text99); }
        }
        /// <summary>
        /// TextShort100 is the last derived text property, computed from Text100 and refreshed by
        /// the raise in Text100's setter.
        /// </summary>
        [NotMapped]
        public string TextShort100
        {
            get { return TermUtils.GetTextShort(Text100); }
        }

        /// <summary>
        /// The decimal slots Num1 to Num20 use keys 5500 to 5519, that is 5499 + N, so Num1 is
        /// 5500. Unlike the text slots they have no derived companion, so their setters ignore
        /// SetField's result.
        /// </summary>
        [Column("num1")]
        public decimal? Num1
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num1, 5500, this);
            }
            set
            {
                // The result of SetField is discarded because no other property in this class
                // depends on Num1.
                SetField(ref _num1, TermUtils.ValueForSet<decimal?>(value, 5500, this));
            }
        }
        private decimal? _num1;

        /// <summary>
        /// Num2 reads and writes column num2 under key 5501.
        /// </summary>
        [Column("num2")]
        public decimal? Num2
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num2, 5501, this);
            }
            set
            {
                SetField(ref _num2, TermUtils.ValueForSet<decimal?>(value, 5501, this));
            }
        }
        private decimal? _num2;

        /// <summary>
        /// Num3 uses key 5502 for both GetValue and ValueForSet.
        /// </summary>
        [Column("num3")]
        public decimal? Num3
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num3, 5502, this);
            }
            set
            {
                SetField(ref _num3, TermUtils.ValueForSet<decimal?>(value, 5502, this));
            }
        }
        private decimal? _num3;

        /// <summary>
        /// Num4 is keyed 5503 and simply stores through SetField.
        /// </summary>
        [Column("num4")]
        public decimal? Num4
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num4, 5503, this);
            }
            set
            {
                SetField(ref _num4, TermUtils.ValueForSet<decimal?>(value, 5503, this));
            }
        }
        private decimal? _num4;

        /// <summary>
        /// Num5 uses key 5504, and nothing else is notified when it changes.
        /// </summary>
        [Column("num5")]
        public decimal? Num5
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num5, 5504, this);
            }
            set
            {
                SetField(ref _num5, TermUtils.ValueForSet<decimal?>(value, 5504, this));
            }
        }
        private decimal? _num5;

        /// <summary>
        /// Num6 maps column num6 with key 5505.
        /// </summary>
        [Column("num6")]
        public decimal? Num6
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num6, 5505, this);
            }
            set
            {
                SetField(ref _num6, TermUtils.ValueForSet<decimal?>(value, 5505, this));
            }
        }
        private decimal? _num6;

        /// <summary>
        /// Num7 uses key 5506, which is 5499 + 7.
        /// </summary>
        [Column("num7")]
        public decimal? Num7
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num7, 5506, this);
            }
            set
            {
                SetField(ref _num7, TermUtils.ValueForSet<decimal?>(value, 5506, this));
            }
        }
        private decimal? _num7;

        /// <summary>
        /// Num8 is keyed 5507 on read and write alike.
        /// </summary>
        [Column("num8")]
        public decimal? Num8
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num8, 5507, this);
            }
            set
            {
                SetField(ref _num8, TermUtils.ValueForSet<decimal?>(value, 5507, this));
            }
        }
        private decimal? _num8;

        /// <summary>
        /// Num9 uses key 5508 and has no derived companion.
        /// </summary>
        [Column("num9")]
        public decimal? Num9
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num9, 5508, this);
            }
            set
            {
                SetField(ref _num9, TermUtils.ValueForSet<decimal?>(value, 5508, this));
            }
        }
        private decimal? _num9;

        /// <summary>
        /// Num10 maps column num10 under key 5509.
        /// </summary>
        [Column("num10")]
        public decimal? Num10
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num10, 5509, this);
            }
            set
            {
                SetField(ref _num10, TermUtils.ValueForSet<decimal?>(value, 5509, this));
            }
        }
        private decimal? _num10;

        /// <summary>
        /// Num11 uses key 5510 for both directions.
        /// </summary>
        [Column("num11")]
        public decimal? Num11
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num11, 5510, this);
            }
            set
            {
                SetField(ref _num11, TermUtils.ValueForSet<decimal?>(value, 5510, this));
            }
        }
        private decimal? _num11;

        /// <summary>
        /// Num12 is keyed 5511 and simply stores through SetField.
        /// </summary>
        [Column("num12")]
        public decimal? Num12
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num12, 5511, this);
            }
            set
            {
                SetField(ref _num12, TermUtils.ValueForSet<decimal?>(value, 5511, this));
            }
        }
        private decimal? _num12;

        /// <summary>
        /// Num13 uses key 5512, which is 5499 + 13.
        /// </summary>
        [Column("num13")]
        public decimal? Num13
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num13, 5512, this);
            }
            set
            {
                SetField(ref _num13, TermUtils.ValueForSet<decimal?>(value, 5512, this));
            }
        }
        private decimal? _num13;

        /// <summary>
        /// Num14 maps column num14 with key 5513.
        /// </summary>
        [Column("num14")]
        public decimal? Num14
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num14, 5513, this);
            }
            set
            {
                SetField(ref _num14, TermUtils.ValueForSet<decimal?>(value, 5513, this));
            }
        }
        private decimal? _num14;

        /// <summary>
        /// Num15 uses key 5514 on read and write.
        /// </summary>
        [Column("num15")]
        public decimal? Num15
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num15, 5514, this);
            }
            set
            {
                SetField(ref _num15, TermUtils.ValueForSet<decimal?>(value, 5514, this));
            }
        }
        private decimal? _num15;

        /// <summary>
        /// Num16 is keyed 5515, and no other property is notified when it changes.
        /// </summary>
        [Column("num16")]
        public decimal? Num16
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num16, 5515, this);
            }
            set
            {
                SetField(ref _num16, TermUtils.ValueForSet<decimal?>(value, 5515, this));
            }
        }
        private decimal? _num16;

        /// <summary>
        /// Num17 uses key 5516.
        /// </summary>
        [Column("num17")]
        public decimal? Num17
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num17, 5516, this);
            }
            set
            {
                SetField(ref _num17, TermUtils.ValueForSet<decimal?>(value, 5516, this));
            }
        }
        private decimal? _num17;

        /// <summary>
        /// Num18 maps column num18 under key 5517.
        /// </summary>
        [Column("num18")]
        public decimal? Num18
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num18, 5517, this);
            }
            set
            {
                SetField(ref _num18, TermUtils.ValueForSet<decimal?>(value, 5517, this));
            }
        }
        private decimal? _num18;

        /// <summary>
        /// Num19 uses key 5518 for both GetValue and ValueForSet.
        /// </summary>
        [Column("num19")]
        public decimal? Num19
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num19, 5518, this);
            }
            set
            {
                SetField(ref _num19, TermUtils.ValueForSet<decimal?>(value, 5518, this));
            }
        }
        private decimal? _num19;

        /// <summary>
        /// Num20 closes the decimal range with key 5519, and the integer slots continue at 5520.
        /// </summary>
        [Column("num20")]
        public decimal? Num20
        {
            get
            {
                return TermUtils.GetValue<decimal?>(_num20, 5519, this);
            }
            set
            {
                SetField(ref _num20, TermUtils.ValueForSet<decimal?>(value, 5519, this));
            }
        }
        private decimal? _num20;

        /// <summary>
        /// The integer slots Int1 to Int20 continue the key sequence at 5520 to 5539, that is 5519
        /// + N, so Int1 is 5520. Like the decimals, they store without notifying any other
        /// property.
        /// </summary>
        [Column("int1")]
        public int? Int1
        {
            get
            {
                return TermUtils.GetValue<int?>(_int1, 5520, this);
            }
            set
            {
                SetField(ref _int1, TermUtils.ValueForSet<int?>(value, 5520, this));
            }
        }
        private int? _int1;

        /// <summary>
        /// Int2 maps column int2 with key 5521.
        /// </summary>
        [Column("int2")]
        public int? Int2
        {
            get
            {
                return TermUtils.GetValue<int?>(_int2, 5521, this);
            }
            set
            {
                SetField(ref _int2, TermUtils.ValueForSet<int?>(value, 5521, this));
            }
        }
        private int? _int2;

        /// <summary>
        /// Int3 uses key 5522 for both directions.
        /// </summary>
        [Column("int3")]
        public int? Int3
        {
            get
            {
                return TermUtils.GetValue<int?>(_int3, 5522, this);
            }
            set
            {
                SetField(ref _int3, TermUtils.ValueForSet<int?>(value, 5522, this));
            }
        }
        private int? _int3;

        /// <summary>
        /// Int4 is keyed 5523, which is 5519 + 4.
        /// </summary>
        [Column("int4")]
        public int? Int4
        {
            get
            {
                return TermUtils.GetValue<int?>(_int4, 5523, this);
            }
            set
            {
                SetField(ref _int4, TermUtils.ValueForSet<int?>(value, 5523, this));
            }
        }
        private int? _int4;

        /// <summary>
        /// Int5 uses key 5524 and simply stores through SetField.
        /// </summary>
        [Column("int5")]
        public int? Int5
        {
            get
            {
                return TermUtils.GetValue<int?>(_int5, 5524, this);
            }
            set
            {
                SetField(ref _int5, TermUtils.ValueForSet<int?>(value, 5524, this));
            }
        }
        private int? _int5;

        /// <summary>
        /// Int6 maps column int6 under key 5525.
        /// </summary>
        [Column("int6")]
        public int? Int6
        {
            get
            {
                return TermUtils.GetValue<int?>(_int6, 5525, this);
            }
            set
            {
                SetField(ref _int6, TermUtils.ValueForSet<int?>(value, 5525, this));
            }
        }
        private int? _int6;

        /// <summary>
        /// Int7 uses key 5526 on read and write.
        /// </summary>
        [Column("int7")]
        public int? Int7
        {
            get
            {
                return TermUtils.GetValue<int?>(_int7, 5526, this);
            }
            set
            {
                SetField(ref _int7, TermUtils.ValueForSet<int?>(value, 5526, this));
            }
        }
        private int? _int7;

        /// <summary>
        /// Int8 is keyed 5527 and has no derived companion.
        /// </summary>
        [Column("int8")]
        public int? Int8
        {
            get
            {
                return TermUtils.GetValue<int?>(_int8, 5527, this);
            }
            set
            {
                SetField(ref _int8, TermUtils.ValueForSet<int?>(value, 5527, this));
            }
        }
        private int? _int8;

        /// <summary>
        /// Int9 uses key 5528.
        /// </summary>
        [Column("int9")]
        public int? Int9
        {
            get
            {
                return TermUtils.GetValue<int?>(_int9, 5528, this);
            }
            set
            {
                SetField(ref _int9, TermUtils.ValueForSet<int?>(value, 5528, this));
            }
        }
        private int? _int9;

        /// <summary>
        /// Int10 maps column int10 with key 5529.
        /// </summary>
        [Column("int10")]
        public int? Int10
        {
            get
            {
                return TermUtils.GetValue<int?>(_int10, 5529, this);
            }
            set
            {
                SetField(ref _int10, TermUtils.ValueForSet<int?>(value, 5529, this));
            }
        }
        private int? _int10;

        /// <summary>
        /// Int11 uses key 5530 for GetValue and ValueForSet alike.
        /// </summary>
        [Column("int11")]
        public int? Int11
        {
            get
            {
                return TermUtils.GetValue<int?>(_int11, 5530, this);
            }
            set
            {
                SetField(ref _int11, TermUtils.ValueForSet<int?>(value, 5530, this));
            }
        }
        private int? _int11;

        /// <summary>
        /// Int12 is keyed 5531, which is 5519 + 12.
        /// </summary>
        [Column("int12")]
        public int? Int12
        {
            get
            {
                return TermUtils.GetValue<int?>(_int12, 5531, this);
            }
            set
            {
                SetField(ref _int12, TermUtils.ValueForSet<int?>(value, 5531, this));
            }
        }
        private int? _int12;

        /// <summary>
        /// Int13 uses key 5532, and no other property is notified when it changes.
        /// </summary>
        [Column("int13")]
        public int? Int13
        {
            get
            {
                return TermUtils.GetValue<int?>(_int13, 5532, this);
            }
            set
            {
                SetField(ref _int13, TermUtils.ValueForSet<int?>(value, 5532, this));
            }
        }
        private int? _int13;

        /// <summary>
        /// Int14 maps column int14 under key 5533.
        /// </summary>
        [Column("int14")]
        public int? Int14
        {
            get
            {
                return TermUtils.GetValue<int?>(_int14, 5533, this);
            }
            set
            {
                SetField(ref _int14, TermUtils.ValueForSet<int?>(value, 5533, this));
            }
        }
        private int? _int14;

        /// <summary>
        /// Int15 uses key 5534 for both directions.
        /// </summary>
        [Column("int15")]
        public int? Int15
        {
            get
            {
                return TermUtils.GetValue<int?>(_int15, 5534, this);
            }
            set
            {
                SetField(ref _int15, TermUtils.ValueForSet<int?>(value, 5534, this));
            }
        }
        private int? _int15;

        /// <summary>
        /// Int16 is keyed 5535 and simply stores through SetField.
        /// </summary>
        [Column("int16")]
        public int? Int16
        {
            get
            {
                return TermUtils.GetValue<int?>(_int16, 5535, this);
            }
            set
            {
                SetField(ref _int16, TermUtils.ValueForSet<int?>(value, 5535, this));
            }
        }
        private int? _int16;

        /// <summary>
        /// Int17 uses key 5536.
        /// </summary>
        [Column("int17")]
        public int? Int17
        {
            get
            {
                return TermUtils.GetValue<int?>(_int17, 5536, this);
            }
            set
            {
                SetField(ref _int17, TermUtils.ValueForSet<int?>(value, 5536, this));
            }
        }
        private int? _int17;

        /// <summary>
        /// Int18 maps column int18 with key 5537.
        /// </summary>
        [Column("int18")]
        public int? Int18
        {
            get
            {
                return TermUtils.GetValue<int?>(_int18, 5537, this);
            }
            set
            {
                SetField(ref _int18, TermUtils.ValueForSet<int?>(value, 5537, this));
            }
        }
        private int? _int18;

        /// <summary>
        /// Int19 uses key 5538 on read and write.
        /// </summary>
        [Column("int19")]
        public int? Int19
        {
            get
            {
                return TermUtils.GetValue<int?>(_int19, 5538, this);
            }
            set
            {
                SetField(ref _int19, TermUtils.ValueForSet<int?>(value, 5538, this));
            }
        }
        private int? _int19;

        /// <summary>
        /// Int20 ends the integer range at key 5539, and the boolean slots follow at 5540.
        /// </summary>
        [Column("int20")]
        public int? Int20
        {
            get
            {
                return TermUtils.GetValue<int?>(_int20, 5539, this);
            }
            set
            {
                SetField(ref _int20, TermUtils.ValueForSet<int?>(value, 5539, this));
            }
        }
        private int? _int20;

        /// <summary>
        /// The boolean slots Check1 to Check20 use keys 5540 to 5559, that is 5539 + N. Their
        /// fields cannot be null, so an untouched slot holds false before GetValue is applied, and
        /// unlike the unmapped Check they are stored columns.
        /// </summary>
        [Column("check1")]
        public bool Check1
        {
            get
            {
                return TermUtils.GetValue<bool>(_check1, 5540, this);
            }
            set
            {
                SetField(ref _check1, TermUtils.ValueForSet<bool>(value, 5540, this));
            }
        }
        private bool _check1;

        /// <summary>
        /// Check2 maps column check2 with key 5541.
        /// </summary>
        [Column("check2")]
        public bool Check2
        {
            get
            {
                return TermUtils.GetValue<bool>(_check2, 5541, this);
            }
            set
            {
                SetField(ref _check2, TermUtils.ValueForSet<bool>(value, 5541, this));
            }
        }
        private bool _check2;

        /// <summary>
        /// Check3 uses key 5542 for both directions.
        /// </summary>
        [Column("check3")]
        public bool Check3
        {
            get
            {
                return TermUtils.GetValue<bool>(_check3, 5542, this);
            }
            set
            {
                SetField(ref _check3, TermUtils.ValueForSet<bool>(value, 5542, this));
            }
        }
        private bool _check3;

        /// <summary>
        /// Check4 is keyed 5543, which is 5539 + 4.
        /// </summary>
        [Column("check4")]
        public bool Check4
        {
            get
            {
                return TermUtils.GetValue<bool>(_check4, 5543, this);
            }
            set
            {
                SetField(ref _check4, TermUtils.ValueForSet<bool>(value, 5543, this));
            }
        }
        private bool _check4;

        /// <summary>
        /// Check5 uses key 5544 and simply stores through SetField.
        /// </summary>
        [Column("check5")]
        public bool Check5
        {
            get
            {
                return TermUtils.GetValue<bool>(_check5, 5544, this);
            }
            set
            {
                SetField(ref _check5, TermUtils.ValueForSet<bool>(value, 5544, this));
            }
        }
        private bool _check5;

        /// <summary>
        /// Check6 maps column check6 under key 5545.
        /// </summary>
        [Column("check6")]
        public bool Check6
        {
            get
            {
                return TermUtils.GetValue<bool>(_check6, 5545, this);
            }
            set
            {
                SetField(ref _check6, TermUtils.ValueForSet<bool>(value, 5545, this));
            }
        }
        private bool _check6;

        /// <summary>
        /// Check7 uses key 5546 on read and write.
        /// </summary>
        [Column("check7")]
        public bool Check7
        {
            get
            {
                return TermUtils.GetValue<bool>(_check7, 5546, this);
            }
            set
            {
                SetField(ref _check7, TermUtils.ValueForSet<bool>(value, 5546, this));
            }
        }
        private bool _check7;

        /// <summary>
        /// Check8 is keyed 5547, and its field starts as false.
        /// </summary>
        [Column("check8")]
        public bool Check8
        {
            get
            {
                return TermUtils.GetValue<bool>(_check8, 5547, this);
            }
            set
            {
                SetField(ref _check8, TermUtils.ValueForSet<bool>(value, 5547, this));
            }
        }
        private bool _check8;

        /// <summary>
        /// Check9 uses key 5548.
        /// </summary>
        [Column("check9")]
        public bool Check9
        {
            get
            {
                return TermUtils.GetValue<bool>(_check9, 5548, this);
            }
            set
            {
                SetField(ref _check9, TermUtils.ValueForSet<bool>(value, 5548, this));
            }
        }
        private bool _check9;

        /// <summary>
        /// Check10 maps column check10 with key 5549.
        /// </summary>
        [Column("check10")]
        public bool Check10
        {
            get
            {
                return TermUtils.GetValue<bool>(_check10, 5549, this);
            }
            set
            {
                SetField(ref _check10, TermUtils.ValueForSet<bool>(value, 5549, this));
            }
        }
        private bool _check10;

        /// <summary>
        /// Check11 uses key 5550 for GetValue and ValueForSet alike.
        /// </summary>
        [Column("check11")]
        public bool Check11
        {
            get
            {
                return TermUtils.GetValue<bool>(_check11, 5550, this);
            }
            set
            {
                SetField(ref _check11, TermUtils.ValueForSet<bool>(value, 5550, this));
            }
        }
        private bool _check11;

        /// <summary>
        /// Check12 is keyed 5551, which is 5539 + 12.
        /// </summary>
        [Column("check12")]
        public bool Check12
        {
            get
            {
                return TermUtils.GetValue<bool>(_check12, 5551, this);
            }
            set
            {
                SetField(ref _check12, TermUtils.ValueForSet<bool>(value, 5551, this));
            }
        }
        private bool _check12;

        /// <summary>
        /// Check13 uses key 5552, and no other property is notified when it changes.
        /// </summary>
        [Column("check13")]
        public bool Check13
        {
            get
            {
                return TermUtils.GetValue<bool>(_check13, 5552, this);
            }
            set
            {
                SetField(ref _check13, TermUtils.ValueForSet<bool>(value, 5552, this));
            }
        }
        private bool _check13;

        /// <summary>
        /// Check14 maps column check14 under key 5553.
        /// </summary>
        [Column("check14")]
        public bool Check14
        {
            get
            {
                return TermUtils.GetValue<bool>(_check14, 5553, this);
            }
            set
            {
                SetField(ref _check14, TermUtils.ValueForSet<bool>(value, 5553, this));
            }
        }
        private bool _check14;

        /// <summary>
        /// Check15 uses key 5554 for both directions.
        /// </summary>
        [Column("check15")]
        public bool Check15
        {
            get
            {
                return TermUtils.GetValue<bool>(_check15, 5554, this);
            }
            set
            {
                SetField(ref _check15, TermUtils.ValueForSet<bool>(value, 5554, this));
            }
        }
        private bool _check15;

        /// <summary>
        /// Check16 is keyed 5555 and simply stores through SetField.
        /// </summary>
        [Column("check16")]
        public bool Check16
        {
            get
            {
                return TermUtils.GetValue<bool>(_check16, 5555, this);
            }
            set
            {
                SetField(ref _check16, TermUtils.ValueForSet<bool>(value, 5555, this));
            }
        }
        private bool _check16;

        /// <summary>
        /// Check17 uses key 5556.
        /// </summary>
        [Column("check17")]
        public bool Check17
        {
            get
            {
                return TermUtils.GetValue<bool>(_check17, 5556, this);
            }
            set
            {
                SetField(ref _check17, TermUtils.ValueForSet<bool>(value, 5556, this));
            }
        }
        private bool _check17;

        /// <summary>
        /// Check18 maps column check18 with key 5557.
        /// </summary>
        [Column("check18")]
        public bool Check18
        {
            get
            {
                return TermUtils.GetValue<bool>(_check18, 5557, this);
            }
            set
            {
                SetField(ref _check18, TermUtils.ValueForSet<bool>(value, 5557, this));
            }
        }
        private bool _check18;

        /// <summary>
        /// Check19 uses key 5558 on read and write.
        /// </summary>
        [Column("check19")]
        public bool Check19
        {
            get
            {
                return TermUtils.GetValue<bool>(_check19, 5558, this);
            }
            set
            {
                SetField(ref _check19, TermUtils.ValueForSet<bool>(value, 5558, this));
            }
        }
        private bool _check19;

        /// <summary>
        /// Check20 ends the boolean range at key 5559, and the date slots start at 5560.
        /// </summary>
        [Column("check20")]
        public bool Check20
        {
            get
            {
                return TermUtils.GetValue<bool>(_check20, 5559, this);
            }
            set
            {
                SetField(ref _check20, TermUtils.ValueForSet<bool>(value, 5559, this));
            }
        }
        private bool _check20;

        /// <summary>
        /// Date1 uses key 5560 and is the only date slot whose setter does more than store. It
        /// keeps Period1 and Base.Date in step with itself.
        /// </summary>
        [Column("date1")]
        public DateTime? Date1
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date1, 5560, this);
            }
            set
            {
                // Both follow-up steps run only when SetField returns true. When it returns false,
                // Period1 and Base.Date keep whatever they held before.
                if (SetField(ref _date1, TermUtils.ValueForSet<DateTime?>(value, 5560, this)))
                {
                    // The period is computed from the stored _date1, which is ValueForSet's output
                    // rather than the raw value passed in. The assignment goes through the Period1
                    // setter, so it also passes key 5620 and SetField. A null date sets Period1 to
                    // null instead of calling DateUtils.GetPeriod.
                    Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null;
                    // Base can be null, so it is checked before writing. When the date is cleared,
                    // Base.Date falls back to CreatedAt: setting Date1 to null leaves Base.Date
                    // equal to this record's CreatedAt.
                    if (Base != null)
                        Base.Date = _date1 != null ? _date1.Value : CreatedAt;
                }
            }
        }
        /// <summary>
        /// The follow-up steps read _date1 directly rather than Date1, so GetValue's read-side step
        /// is not applied to the period or to the date copied onto Base.
        /// </summary>
        private DateTime? _date1;

        /// <summary>
        /// Date2 to Date20 use keys 5561 to 5579, that is 5559 + N. Unlike Date1, they only store
        /// the value.
        /// </summary>
        [Column("date2")]
        public DateTime? Date2
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date2, 5561, this);
            }
            set
            {
                SetField(ref _date2, TermUtils.ValueForSet<DateTime?>(value, 5561, this));
            }
        }
        private DateTime? _date2;

        /// <summary>
        /// Date3 maps column date3 with key 5562.
        /// </summary>
        [Column("date3")]
        public DateTime? Date3
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date3, 5562, this);
            }
            set
            {
                SetField(ref _date3, TermUtils.ValueForSet<DateTime?>(value, 5562, this));
            }
        }
        private DateTime? _date3;

        /// <summary>
        /// Date4 uses key 5563 for both directions.
        /// </summary>
        [Column("date4")]
        public DateTime? Date4
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date4, 5563, this);
            }
            set
            {
                SetField(ref _date4, TermUtils.ValueForSet<DateTime?>(value, 5563, this));
            }
        }
        private DateTime? _date4;

        /// <summary>
        /// Date5 is keyed 5564, which is 5559 + 5.
        /// </summary>
        [Column("date5")]
        public DateTime? Date5
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date5, 5564, this);
            }
            set
            {
                SetField(ref _date5, TermUtils.ValueForSet<DateTime?>(value, 5564, this));
            }
        }
        private DateTime? _date5;

        /// <summary>
        /// Date6 uses key 5565 and leaves Period1 and Base untouched.
        /// </summary>
        [Column("date6")]
        public DateTime? Date6
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date6, 5565, this);
            }
            set
            {
                SetField(ref _date6, TermUtils.ValueForSet<DateTime?>(value, 5565, this));
            }
        }
        private DateTime? _date6;

        /// <summary>
        /// Date7 maps column date7 under key 5566.
        /// </summary>
        [Column("date7")]
        public DateTime? Date7
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date7, 5566, this);
            }
            set
            {
                SetField(ref _date7, TermUtils.ValueForSet<DateTime?>(value, 5566, this));
            }
        }
        private DateTime? _date7;

        /// <summary>
        /// Date8 uses key 5567 on read and write.
        /// </summary>
        [Column("date8")]
        public DateTime? Date8
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date8, 5567, this);
            }
            set
            {
                SetField(ref _date8, TermUtils.ValueForSet<DateTime?>(value, 5567, this));
            }
        }
        private DateTime? _date8;

        /// <summary>
        /// Date9 is keyed 5568 and simply stores through SetField.
        /// </summary>
        [Column("date9")]
        public DateTime? Date9
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date9, 5568, this);
            }
            set
            {
                SetField(ref _date9, TermUtils.ValueForSet<DateTime?>(value, 5568, this));
            }
        }
        private DateTime? _date9;

        /// <summary>
        /// Date10 uses key 5569.
        /// </summary>
        [Column("date10")]
        public DateTime? Date10
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date10, 5569, this);
            }
            set
            {
                SetField(ref _date10, TermUtils.ValueForSet<DateTime?>(value, 5569, this));
            }
        }
        private DateTime? _date10;

        /// <summary>
        /// Date11 maps column date11 with key 5570.
        /// </summary>
        [Column("date11")]
        public DateTime? Date11
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date11, 5570, this);
            }
            set
            {
                SetField(ref _date11, TermUtils.ValueForSet<DateTime?>(value, 5570, this));
            }
        }
        private DateTime? _date11;

        /// <summary>
        /// Date12 uses key 5571 for GetValue and ValueForSet alike.
        /// </summary>
        [Column("date12")]
        public DateTime? Date12
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date12, 5571, this);
            }
            set
            {
                SetField(ref _date12, TermUtils.ValueForSet<DateTime?>(value, 5571, this));
            }
        }
        private DateTime? _date12;

        /// <summary>
        /// Date13 is keyed 5572, which is 5559 + 13.
        /// </summary>
        [Column("date13")]
        public DateTime? Date13
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date13, 5572, this);
            }
            set
            {
                SetField(ref _date13, TermUtils.ValueForSet<DateTime?>(value, 5572, this));
            }
        }
        private DateTime? _date13;

        /// <summary>
        /// Date14 uses key 5573, and no other property is notified when it changes.
        /// </summary>
        [Column("date14")]
        public DateTime? Date14
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date14, 5573, this);
            }
            set
            {
                SetField(ref _date14, TermUtils.ValueForSet<DateTime?>(value, 5573, this));
            }
        }
        private DateTime? _date14;

        /// <summary>
        /// Date15 maps column date15 under key 5574.
        /// </summary>
        [Column("date15")]
        public DateTime? Date15
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date15, 5574, this);
            }
            set
            {
                SetField(ref _date15, TermUtils.ValueForSet<DateTime?>(value, 5574, this));
            }
        }
        private DateTime? _date15;

        /// <summary>
        /// Date16 uses key 5575 for both directions.
        /// </summary>
        [Column("date16")]
        public DateTime? Date16
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date16, 5575, this);
            }
            set
            {
                SetField(ref _date16, TermUtils.ValueForSet<DateTime?>(value, 5575, this));
            }
        }
        private DateTime? _date16;

        /// <summary>
        /// Date17 is keyed 5576 and simply stores through SetField.
        /// </summary>
        [Column("date17")]
        public DateTime? Date17
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date17, 5576, this);
            }
            set
            {
                SetField(ref _date17, TermUtils.ValueForSet<DateTime?>(value, 5576, this));
            }
        }
        private DateTime? _date17;

        /// <summary>
        /// Date18 uses key 5577.
        /// </summary>
        [Column("date18")]
        public DateTime? Date18
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date18, 5577, this);
            }
            set
            {
                SetField(ref _date18, TermUtils.ValueForSet<DateTime?>(value, 5577, this));
            }
        }
        private DateTime? _date18;

        /// <summary>
        /// Date19 maps column date19 with key 5578.
        /// </summary>
        [Column("date19")]
        public DateTime? Date19
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date19, 5578, this);
            }
            set
            {
                SetField(ref _date19, TermUtils.ValueForSet<DateTime?>(value, 5578, this));
            }
        }
        private DateTime? _date19;

        /// <summary>
        /// Date20 ends the date range at key 5579, and the time slots begin at 5580.
        /// </summary>
        [Column("date20")]
        public DateTime? Date20
        {
            get
            {
                return TermUtils.GetValue<DateTime?>(_date20, 5579, this);
            }
            set
            {
                SetField(ref _date20, TermUtils.ValueForSet<DateTime?>(value, 5579, this));
            }
        }
        private DateTime? _date20;

        /// <summary>
        /// The TimeSpan slots Time1 to Time20 take keys 5580 to 5599, that is 5579 + N. They are
        /// plain store-through slots with no derived companions.
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time1, 5580, this);
            }
            set
            {
                SetField(ref _time1, TermUtils.ValueForSet<TimeSpan?>(value, 5580, this));
            }
        }
        private TimeSpan? _time1;

        /// <summary>
        /// Time2 maps column time2 with key 5581.
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time2, 5581, this);
            }
            set
            {
                SetField(ref _time2, TermUtils.ValueForSet<TimeSpan?>(value, 5581, this));
            }
        }
        private TimeSpan? _time2;

        /// <summary>
        /// Time3 uses key 5582 for both directions.
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time3, 5582, this);
            }
            set
            {
                SetField(ref _time3, TermUtils.ValueForSet<TimeSpan?>(value, 5582, this));
            }
        }
        private TimeSpan? _time3;

        /// <summary>
        /// Time4 is keyed 5583, which is 5579 + 4.
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time4, 5583, this);
            }
            set
            {
                SetField(ref _time4, TermUtils.ValueForSet<TimeSpan?>(value, 5583, this));
            }
        }
        private TimeSpan? _time4;

        /// <summary>
        /// Time5 uses key 5584 and simply stores through SetField.
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time5, 5584, this);
            }
            set
            {
                SetField(ref _time5, TermUtils.ValueForSet<TimeSpan?>(value, 5584, this));
            }
        }
        private TimeSpan? _time5;

        /// <summary>
        /// Time6 maps column time6 under key 5585.
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time6, 5585, this);
            }
            set
            {
                SetField(ref _time6, TermUtils.ValueForSet<TimeSpan?>(value, 5585, this));
            }
        }
        private TimeSpan? _time6;

        /// <summary>
        /// Time7 uses key 5586 on read and write.
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time7, 5586, this);
            }
            set
            {
                SetField(ref _time7, TermUtils.ValueForSet<TimeSpan?>(value, 5586, this));
            }
        }
        private TimeSpan? _time7;

        /// <summary>
        /// Time8 is keyed 5587.
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time8, 5587, this);
            }
            set
            {
                SetField(ref _time8, TermUtils.ValueForSet<TimeSpan?>(value, 5587, this));
            }
        }
        private TimeSpan? _time8;

        /// <summary>
        /// Time9 uses key 5588, and no other property is notified when it changes.
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time9, 5588, this);
            }
            set
            {
                SetField(ref _time9, TermUtils.ValueForSet<TimeSpan?>(value, 5588, this));
            }
        }
        private TimeSpan? _time9;

        /// <summary>
        /// Time10 maps column time10 with key 5589.
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time10, 5589, this);
            }
            set
            {
                SetField(ref _time10, TermUtils.ValueForSet<TimeSpan?>(value, 5589, this));
            }
        }
        private TimeSpan? _time10;

        /// <summary>
        /// Time11 uses key 5590 for GetValue and ValueForSet alike.
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time11, 5590, this);
            }
            set
            {
                SetField(ref _time11, TermUtils.ValueForSet<TimeSpan?>(value, 5590, this));
            }
        }
        private TimeSpan? _time11;

        /// <summary>
        /// Time12 is keyed 5591, which is 5579 + 12.
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time12, 5591, this);
            }
            set
            {
                SetField(ref _time12, TermUtils.ValueForSet<TimeSpan?>(value, 5591, this));
            }
        }
        private TimeSpan? _time12;

        /// <summary>
        /// Time13 uses key 5592.
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time13, 5592, this);
            }
            set
            {
                SetField(ref _time13, TermUtils.ValueForSet<TimeSpan?>(value, 5592, this));
            }
        }
        private TimeSpan? _time13;

        /// <summary>
        /// Time14 maps column time14 under key 5593.
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time14, 5593, this);
            }
            set
            {
                SetField(ref _time14, TermUtils.ValueForSet<TimeSpan?>(value, 5593, this));
            }
        }
        private TimeSpan? _time14;

        /// <summary>
        /// Time15 uses key 5594 for both directions.
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time15, 5594, this);
            }
            set
            {
                SetField(ref _time15, TermUtils.ValueForSet<TimeSpan?>(value, 5594, this));
            }
        }
        private TimeSpan? _time15;

        /// <summary>
        /// Time16 is keyed 5595 and simply stores through SetField.
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time16, 5595, this);
            }
            set
            {
                SetField(ref _time16, TermUtils.ValueForSet<TimeSpan?>(value, 5595, this));
            }
        }
        private TimeSpan? _time16;

        /// <summary>
        /// Time17 uses key 5596.
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time17, 5596, this);
            }
            set
            {
                SetField(ref _time17, TermUtils.ValueForSet<TimeSpan?>(value, 5596, this));
            }
        }
        private TimeSpan? _time17;

        /// <summary>
        /// Time18 maps column time18 with key 5597.
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time18, 5597, this);
            }
            set
            {
                SetField(ref _time18, TermUtils.ValueForSet<TimeSpan?>(value, 5597, this));
            }
        }
        private TimeSpan? _time18;

        /// <summary>
        /// Time19 uses key 5598 on read and write.
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time19, 5598, this);
            }
            set
            {
                SetField(ref _time19, TermUtils.ValueForSet<TimeSpan?>(value, 5598, this));
            }
        }
        private TimeSpan? _time19;

        /// <summary>
        /// Time20 ends the time range at key 5599, and the category ids continue at 5600.
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20
        {
            get
            {
                return TermUtils.GetValue<TimeSpan?>(_time20, 5599, this);
            }
            set
            {
                SetField(ref _time20, TermUtils.ValueForSet<TimeSpan?>(value, 5599, this));
            }
        }
        private TimeSpan? _time20;

        /// <summary>
        /// Category1Id holds the id stored in cate1_id under key 5600. Category slot N uses 5599 +
        /// N, so Category20Id uses 5619. Each slot is a group of an id, a navigation object, an
        /// items list and an order value.
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category1Id, 5600, this);
            }
            set
            {
                SetField(ref _category1Id, TermUtils.ValueForSet<int?>(value, 5600, this));
            }
        }
        private int? _category1Id;

        /// <summary>
        /// The navigation object for slot 1 is virtual and skips TermUtils, so setting it passes no
        /// term key. Nothing in this class changes Category1Id when it is set, or the other way
        /// round.
        /// </summary>
        public virtual Category Category1
        {
            get
            {
                return _category1;
            }
            set
            {
                SetField(ref _category1, value);
            }
        }
        private Category _category1;

        /// <summary>
        /// Category1Items is rebuilt on every read by GetComboBoxItems, imported statically from
        /// CategoryUtils, with type S, the Category1 name and this instance. Calling
        /// ChangeItemSourceBinding with "1" tells a bound list to read it again.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category1, this);
            }
        }

        /// <summary>
        /// Category2Id maps cate2_id with key 5601.
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category2Id, 5601, this);
            }
            set
            {
                SetField(ref _category2Id, TermUtils.ValueForSet<int?>(value, 5601, this));
            }
        }
        private int? _category2Id;

        /// <summary>
        /// Category2 is set through SetField only and is not kept in step with Category2Id here.
        /// </summary>
        public virtual Category Category2
        {
            get
            {
                return _category2;
            }
            set
            {
                SetField(ref _category2, value);
            }
        }
        private Category _category2;

        /// <summary>
        /// Category2Items is rebuilt per read for Category2, and "2" in ChangeItemSourceBinding
        /// raises it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category2, this);
            }
        }

        /// <summary>
        /// Category3Id maps cate3_id with key 5602, which is 5599 + 3.
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category3Id, 5602, this);
            }
            set
            {
                SetField(ref _category3Id, TermUtils.ValueForSet<int?>(value, 5602, this));
            }
        }
        private int? _category3Id;

        /// <summary>
        /// Category3 is a virtual navigation object that bypasses TermUtils.
        /// </summary>
        public virtual Category Category3
        {
            get
            {
                return _category3;
            }
            set
            {
                SetField(ref _category3, value);
            }
        }
        private Category _category3;

        /// <summary>
        /// Category3Items is recomputed via GetComboBoxItems for Category3 and refreshed by "3".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category3, this);
            }
        }

        /// <summary>
        /// Category4Id maps cate4_id under key 5603.
        /// </summary>
        [Column("cate4_id")]
        public int? Category4Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category4Id, 5603, this);
            }
            set
            {
                SetField(ref _category4Id, TermUtils.ValueForSet<int?>(value, 5603, this));
            }
        }
        private int? _category4Id;

        /// <summary>
        /// Category4 stores through SetField without a term key.
        /// </summary>
        public virtual Category Category4
        {
            get
            {
                return _category4;
            }
            set
            {
                SetField(ref _category4, value);
            }
        }
        private Category _category4;

        /// <summary>
        /// Category4Items is built per read for Category4, and "4" triggers its refresh.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category4, this);
            }
        }

        /// <summary>
        /// Category5Id maps cate5_id with key 5604.
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category5Id, 5604, this);
            }
            set
            {
                SetField(ref _category5Id, TermUtils.ValueForSet<int?>(value, 5604, this));
            }
        }
        private int? _category5Id;

        /// <summary>
        /// Category5 is not kept in step with Category5Id in this class.
        /// </summary>
        public virtual Category Category5
        {
            get
            {
                return _category5;
            }
            set
            {
                SetField(ref _category5, value);
            }
        }
        private Category _category5;

        /// <summary>
        /// Category5Items is recomputed for Category5 and is raised by "5".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category5, this);
            }
        }

        /// <summary>
        /// Category6Id maps cate6_id with key 5605.
        /// </summary>
        [Column("cate6_id")]
        public int? Category6Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category6Id, 5605, this);
            }
            set
            {
                SetField(ref _category6Id, TermUtils.ValueForSet<int?>(value, 5605, this));
            }
        }
        private int? _category6Id;

        /// <summary>
        /// Category6 is a virtual navigation object that bypasses TermUtils.
        /// </summary>
        public virtual Category Category6
        {
            get
            {
                return _category6;
            }
            set
            {
                SetField(ref _category6, value);
            }
        }
        private Category _category6;

        /// <summary>
        /// Category6Items is built per read for Category6 and refreshed by "6".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category6, this);
            }
        }

        /// <summary>
        /// Category7Id maps cate7_id under key 5606, which is 5599 + 7.
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category7Id, 5606, this);
            }
            set
            {
                SetField(ref _category7Id, TermUtils.ValueForSet<int?>(value, 5606, this));
            }
        }
        private int? _category7Id;

        /// <summary>
        /// Category7 stores through SetField only.
        /// </summary>
        public virtual Category Category7
        {
            get
            {
                return _category7;
            }
            set
            {
                SetField(ref _category7, value);
            }
        }
        private Category _category7;

        /// <summary>
        /// Category7Items is recomputed for Category7, and "7" raises it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category7, this);
            }
        }

        /// <summary>
        /// Category8Id maps cate8_id with key 5607.
        /// </summary>
        [Column("cate8_id")]
        public int? Category8Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category8Id, 5607, this);
            }
            set
            {
                SetField(ref _category8Id, TermUtils.ValueForSet<int?>(value, 5607, this));
            }
        }
        private int? _category8Id;

        /// <summary>
        /// Category8 is not kept in step with Category8Id in this class.
        /// </summary>
        public virtual Category Category8
        {
            get
            {
                return _category8;
            }
            set
            {
                SetField(ref _category8, value);
            }
        }
        private Category _category8;

        /// <summary>
        /// Category8Items is built per read for Category8 and refreshed by "8".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category8, this);
            }
        }

        /// <summary>
        /// Category9Id maps cate9_id with key 5608.
        /// </summary>
        [Column("cate9_id")]
        public int? Category9Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category9Id, 5608, this);
            }
            set
            {
                SetField(ref _category9Id, TermUtils.ValueForSet<int?>(value, 5608, this));
            }
        }
        private int? _category9Id;

        /// <summary>
        /// Category9 is a virtual navigation object that skips TermUtils.
        /// </summary>
        public virtual Category Category9
        {
            get
            {
                return _category9;
            }
            set
            {
                SetField(ref _category9, value);
            }
        }
        private Category _category9;

        /// <summary>
        /// Category9Items is recomputed for Category9, and "9" triggers its refresh.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category9, this);
            }
        }

        /// <summary>
        /// Category10Id maps cate10_id under key 5609.
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category10Id, 5609, this);
            }
            set
            {
                SetField(ref _category10Id, TermUtils.ValueForSet<int?>(value, 5609, this));
            }
        }
        private int? _category10Id;

        /// <summary>
        /// Category10 stores through SetField without a term key.
        /// </summary>
        public virtual Category Category10
        {
            get
            {
                return _category10;
            }
            set
            {
                SetField(ref _category10, value);
            }
        }
        private Category _category10;

        /// <summary>
        /// Category10Items is built per read for Category10 and is raised by "10".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category10, this);
            }
        }

        /// <summary>
        /// Category11Id maps cate11_id with key 5610, which is 5599 + 11.
        /// </summary>
        [Column("cate11_id")]
        public int? Category11Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category11Id, 5610, this);
            }
            set
            {
                SetField(ref _category11Id, TermUtils.ValueForSet<int?>(value, 5610, this));
            }
        }
        private int? _category11Id;

        /// <summary>
        /// Category11 is not kept in step with Category11Id here.
        /// </summary>
        public virtual Category Category11
        {
            get
            {
                return _category11;
            }
            set
            {
                SetField(ref _category11, value);
            }
        }
        private Category _category11;

        /// <summary>
        /// Category11Items is recomputed for Category11 and refreshed by "11".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category11, this);
            }
        }

        /// <summary>
        /// Category12Id maps cate12_id with key 5611.
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category12Id, 5611, this);
            }
            set
            {
                SetField(ref _category12Id, TermUtils.ValueForSet<int?>(value, 5611, this));
            }
        }
        private int? _category12Id;

        /// <summary>
        /// Category12 is a virtual navigation object that bypasses TermUtils.
        /// </summary>
        public virtual Category Category12
        {
            get
            {
                return _category12;
            }
            set
            {
                SetField(ref _category12, value);
            }
        }
        private Category _category12;

        /// <summary>
        /// Category12Items is built per read for Category12, and "12" raises it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category12, this);
            }
        }

        /// <summary>
        /// Category13Id maps cate13_id under key 5612.
        /// </summary>
        [Column("cate13_id")]
        public int? Category13Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category13Id, 5612, this);
            }
            set
            {
                SetField(ref _category13Id, TermUtils.ValueForSet<int?>(value, 5612, this));
            }
        }
        private int? _category13Id;

        /// <summary>
        /// Category13 stores through SetField only.
        /// </summary>
        public virtual Category Category13
        {
            get
            {
                return _category13;
            }
            set
            {
                SetField(ref _category13, value);
            }
        }
        private Category _category13;

        /// <summary>
        /// Category13Items is recomputed for Category13 and refreshed by "13".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category13, this);
            }
        }

        /// <summary>
        /// Category14Id maps cate14_id with key 5613.
        /// </summary>
        [Column("cate14_id")]
        public int? Category14Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category14Id, 5613, this);
            }
            set
            {
                SetField(ref _category14Id, TermUtils.ValueForSet<int?>(value, 5613, this));
            }
        }
        private int? _category14Id;

        /// <summary>
        /// Category14 is not kept in step with Category14Id in this class.
        /// </summary>
        public virtual Category Category14
        {
            get
            {
                return _category14;
            }
            set
            {
                SetField(ref _category14, value);
            }
        }
        private Category _category14;

        /// <summary>
        /// Category14Items is built per read for Category14, and "14" triggers its refresh.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category14, this);
            }
        }

        /// <summary>
        /// Category15Id maps cate15_id with key 5614, which is 5599 + 15.
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category15Id, 5614, this);
            }
            set
            {
                SetField(ref _category15Id, TermUtils.ValueForSet<int?>(value, 5614, this));
            }
        }
        private int? _category15Id;

        /// <summary>
        /// Category15 is a virtual navigation object that skips TermUtils.
        /// </summary>
        public virtual Category Category15
        {
            get
            {
                return _category15;
            }
            set
            {
                SetField(ref _category15, value);
            }
        }
        private Category _category15;

        /// <summary>
        /// Category15Items is recomputed for Category15 and is raised by "15".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category15, this);
            }
        }

        /// <summary>
        /// Category16Id maps cate16_id under key 5615.
        /// </summary>
        [Column("cate16_id")]
        public int? Category16Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category16Id, 5615, this);
            }
            set
            {
                SetField(ref _category16Id, TermUtils.ValueForSet<int?>(value, 5615, this));
            }
        }
        private int? _category16Id;

        /// <summary>
        /// Category16 stores through SetField without a term key.
        /// </summary>
        public virtual Category Category16
        {
            get
            {
                return _category16;
            }
            set
            {
                SetField(ref _category16, value);
            }
        }
        private Category _category16;

        /// <summary>
        /// Category16Items is built per read for Category16 and refreshed by "16".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category16, this);
            }
        }

        /// <summary>
        /// Category17Id maps cate17_id with key 5616.
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category17Id, 5616, this);
            }
            set
            {
                SetField(ref _category17Id, TermUtils.ValueForSet<int?>(value, 5616, this));
            }
        }
        private int? _category17Id;

        /// <summary>
        /// Category17 is not kept in step with Category17Id here.
        /// </summary>
        public virtual Category Category17
        {
            get
            {
                return _category17;
            }
            set
            {
                SetField(ref _category17, value);
            }
        }
        private Category _category17;

        /// <summary>
        /// Category17Items is recomputed for Category17, and "17" raises it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category17, this);
            }
        }

        /// <summary>
        /// Category18Id maps cate18_id with key 5617.
        /// </summary>
        [Column("cate18_id")]
        public int? Category18Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category18Id, 5617, this);
            }
            set
            {
                SetField(ref _category18Id, TermUtils.ValueForSet<int?>(value, 5617, this));
            }
        }
        private int? _category18Id;

        /// <summary>
        /// Category18 is a virtual navigation object that bypasses TermUtils.
        /// </summary>
        public virtual Category Category18
        {
            get
            {
                return _category18;
            }
            set
            {
                SetField(ref _category18, value);
            }
        }
        private Category _category18;

        /// <summary>
        /// Category18Items is built per read for Category18 and refreshed by "18".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category18, this);
            }
        }

        /// <summary>
        /// Category19Id maps cate19_id under key 5618.
        /// </summary>
        [Column("cate19_id")]
        public int? Category19Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category19Id, 5618, this);
            }
            set
            {
                SetField(ref _category19Id, TermUtils.ValueForSet<int?>(value, 5618, this));
            }
        }
        private int? _category19Id;

        /// <summary>
        /// Category19 stores through SetField only.
        /// </summary>
        public virtual Category Category19
        {
            get
            {
                return _category19;
            }
            set
            {
                SetField(ref _category19, value);
            }
        }
        private Category _category19;

        /// <summary>
        /// Category19Items is recomputed for Category19, and "19" triggers its refresh.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category19, this);
            }
        }

        /// <summary>
        /// Category20Id is the last category slot: column cate20_id, key 5619, which is 5599 + 20.
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id
        {
            get
            {
                return TermUtils.GetValue<int?>(_category20Id, 5619, this);
            }
            set
            {
                SetField(ref _category20Id, TermUtils.ValueForSet<int?>(value, 5619, this));
            }
        }
        private int? _category20Id;

        /// <summary>
        /// Category20 is not kept in step with Category20Id in this class.
        /// </summary>
        public virtual Category Category20
        {
            get
            {
                return _category20;
            }
            set
            {
                SetField(ref _category20, value);
            }
        }
        private Category _category20;

        /// <summary>
        /// Category20Items is built per read for Category20 and is raised by "20", the highest
        /// value ChangeItemSourceBinding accepts.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items
        {
            get
            {
                return GetComboBoxItems(InfoTypes.S, CategoryNames.Category20, this);
            }
        }

        /// <summary>
        /// Period1 uses key 5620, the last in the sequence. Besides direct writes, it is
        /// overwritten each time Date1 stores a change, so a value set here by hand lasts only
        /// until the next such Date1 write.
        /// </summary>
        [Column("period1")]
        public int? Period1
        {
            get
            {
                return TermUtils.GetValue<int?>(_period1, 5620, this);
            }
            set
            {
                SetField(ref _period1, TermUtils.ValueForSet<int?>(value, 5620, this));
            }
        }
        private int? _period1;

        /// <summary>
        /// Context holds a PrisarixEntities instance. Nothing in this class reads it, and
        /// ChangeItemSourceBinding replaces it on every call.
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// Refreshes one category drop-down. tgtCategory is the slot number written as a decimal
        /// string from "1" to "20"; for example, "7" raises a change for Category7Items, so a bound
        /// control re-reads it through GetComboBoxItems.
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            try
            {
                // Context is stored before any notification, so anything that reads this instance
                // while handling the notification already sees the new context. It is stored even
                // when tgtCategory matches no case.
                Context = context;
                // Matching is an exact string comparison: "07", " 7" or "Category7" match no case
                // and do nothing beyond storing the context. A null tgtCategory also falls through
                // without raising anything.
                switch (tgtCategory)
                {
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
        /// Category1Order is computed on each read from Category1Id through
        /// CategoryUtils.GetCategoryOrder. Nothing in this class raises a change for it, not even
        /// when Category1Id changes.
        /// </summary>
        [NotMapped]
        public int? Category1Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);
            }
        }
        /// <summary>
        /// Category2Order is derived from Category2Id and the Category2 name on every read.
        /// </summary>
        [NotMapped]
        public int? Category2Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);
            }
        }
        /// <summary>
        /// Category3Order is recomputed from Category3Id, with no notification of its own.
        /// </summary>
        [NotMapped]
        public int? Category3Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);
            }
        }
        /// <summary>
        /// Category4Order passes Category4Id and the Category4 name to GetCategoryOrder.
        /// </summary>
        [NotMapped]
        public int? Category4Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);
            }
        }
        /// <summary>
        /// Category5Order is derived from Category5Id each time it is read.
        /// </summary>
        [NotMapped]
        public int? Category5Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);
            }
        }
        /// <summary>
        /// Category6Order is recomputed from Category6Id and is not raised when that id changes.
        /// </summary>
        [NotMapped]
        public int? Category6Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);
            }
        }
        /// <summary>
        /// Category7Order passes Category7Id, the Category7 name and this instance to
        /// GetCategoryOrder.
        /// </summary>
        [NotMapped]
        public int? Category7Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);
            }
        }
        /// <summary>
        /// Category8Order is derived from Category8Id on every read.
        /// </summary>
        [NotMapped]
        public int? Category8Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);
            }
        }
        /// <summary>
        /// Category9Order is recomputed from Category9Id, with no notification of its own.
        /// </summary>
        [NotMapped]
        public int? Category9Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);
            }
        }
        /// <summary>
        /// Category10Order passes Category10Id and the Category10 name to GetCategoryOrder.
        /// </summary>
        [NotMapped]
        public int? Category10Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);
            }
        }
        /// <summary>
        /// Category11Order is derived from Category11Id each time it is read.
        /// </summary>
        [NotMapped]
        public int? Category11Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);
            }
        }
        /// <summary>
        /// Category12Order is recomputed from Category12Id and is not raised when that id changes.
        /// </summary>
        [NotMapped]
        public int? Category12Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);
            }
        }
        /// <summary>
        /// Category13Order passes Category13Id to GetCategoryOrder along with the Category13 name.
        /// </summary>
        [NotMapped]
        public int? Category13Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);
            }
        }
        /// <summary>
        /// Category14Order is derived from Category14Id on every read.
        /// </summary>
        [NotMapped]
        public int? Category14Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);
            }
        }
        /// <summary>
        /// Category15Order is recomputed from Category15Id, with no notification of its own.
        /// </summary>
        [NotMapped]
        public int? Category15Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);
            }
        }
        /// <summary>
        /// Category16Order passes Category16Id and the Category16 name to GetCategoryOrder.
        /// </summary>
        [NotMapped]
        public int? Category16Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);
            }
        }
        /// <summary>
        /// Category17Order is derived from Category17Id each time it is read.
        /// </summary>
        [NotMapped]
        public int? Category17Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);
            }
        }
        /// <summary>
        /// Category18Order is recomputed from Category18Id and is not raised when that id changes.
        /// </summary>
        [NotMapped]
        public int? Category18Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);
            }
        }
        /// <summary>
        /// Category19Order passes Category19Id to GetCategoryOrder along with the Category19 name.
        /// </summary>
        [NotMapped]
        public int? Category19Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);
            }
        }
        /// <summary>
        /// Category20Order is derived from Category20Id on every read, and it is the last of the
        /// twenty computed order values.
        /// </summary>
        [NotMapped]
        public int? Category20Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
            }
        }

        /// <summary>
        /// Type is fixed at InfoTypes.S for every instance, the same value each CategoryNItems
        /// getter passes to GetComboBoxItems. It has only a getter, so it cannot change after
        /// construction, and it is NotMapped, so it is never stored.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.S;
    }
}
