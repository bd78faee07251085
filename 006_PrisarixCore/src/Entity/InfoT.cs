/*
 * Holds one record of InfoTypes.T data as a bindable entity with a fixed grid of slots: 100 text,
 * 20 decimal, 20 integer, 20 boolean, 20 date, 20 time and 20 category-id slots, plus Period1.
 * Each slot is mapped to a column by attribute and reads and writes its backing field through
 * TermUtils.GetValue and TermUtils.ValueForSet with its own numeric key; the keys run upward from
 * 5700 in declaration order and end at 5920 for Period1. Every setter stores through the inherited
 * SetField. The text setters also announce their TextShort partner, and the Date1 setter
 * recomputes Period1 and copies the date into Base. Members marked NotMapped (Check, the
 * TextShort, CategoryItems and CategoryOrder groups, and Type) are computed or held in memory
 * only, and ChangeItemSourceBinding stores a context and then raises one CategoryNItems notice so
 * bound lists are re-read.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// SetField, OnPropertyChanged, Base and CreatedAt are used throughout without being declared
    /// in this class, so they are inherited. Every slot property below depends on them and on
    /// TermUtils, and the slot keys are plain integer literals that must stay unique per member.
    /// </summary>
    public class InfoT : InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// 選択チェックフラグ
        /// </summary>
        private bool _check = false;
        /// <summary>
        /// 選択チェックフラグ
        /// </summary>
        [NotMapped]
        public bool Check { get { return _check; } set { SetField(ref _check, value); } }

        /// <summary>
        /// Id is a plain auto-property with no TermUtils key and no change notice, unlike every
        /// slot below, so what is assigned is exactly what is read back.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        #region テキスト値

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text1;
        /// <summary>
        /// Text1 to Text100 share one shape: column textN, field _textN, and key 5699 plus N in
        /// both accessors, so Text1 uses 5700 and Text100 uses 5799. A new slot needs an unused
        /// key, and the same key in getter and setter.
        /// </summary>
        [Column("text1")]
        public string? Text1
        {
            // The getter returns _text1 passed through TermUtils.GetValue with key 5700 and this
            // instance, so callers can see a value other than the raw field; TextShort1 also reads
            // through this getter and not the field.
            get { return TermUtils.GetValue(_text1, 5700, this); }
            // The incoming value first goes through TermUtils.ValueForSet with the same key 5700,
            // and it is that result, not the raw assignment, that SetField receives and stores in
            // _text1.
            set
            {
                // SetField is given the name Text1 explicitly, and its boolean result gates the
                // follow-up notice, so nothing further runs when it returns false.
                if (SetField(ref _text1, TermUtils.ValueForSet(value, 5700, this), nameof(Text1)))
                {
                    // TextShort1 has no setter and no state and is recomputed on every read, so
                    // this notice is the only thing that tells bindings to re-read it after Text1
                    // changes; without it the short display stays stale.
                    OnPropertyChanged(nameof(TextShort1));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text2;
        [Column("text2")]
        public string? Text2
        {
            // Key 5701 is Text1's 5700 plus one; Text2's getter and setter must both keep 5701, or
            // the two accessors stop applying the same key to this field.
            get { return TermUtils.GetValue(_text2, 5701, this); }
            set
            {
                if (SetField(ref _text2, TermUtils.ValueForSet(value, 5701, this), nameof(Text2)))
                {
                    // Runs only after SetField reports true for Text2, which keeps TextShort2 in
                    // step with what _text2 now holds.
                    OnPropertyChanged(nameof(TextShort2));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text3;
        [Column("text3")]
        public string? Text3
        {
            get { return TermUtils.GetValue(_text3, 5702, this); }
            set
            {
                // The value handed to SetField for Text3 is already the ValueForSet result for key
                // 5702, so SetField sees that result rather than the raw input.
                if (SetField(ref _text3, TermUtils.ValueForSet(value, 5702, this), nameof(Text3)))
                {
                    OnPropertyChanged(nameof(TextShort3));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text4;
        /// <summary>
        /// Text4 maps to column text4 and uses key 5703 in both accessors; TextShort4 is the only
        /// dependent member it announces.
        /// </summary>
        [Column("text4")]
        public string? Text4
        {
            get { return TermUtils.GetValue(_text4, 5703, this); }
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet(value, 5703, this), nameof(Text4)))
                {
                    OnPropertyChanged(nameof(TextShort4));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text5;
        [Column("text5")]
        public string? Text5
        {
            get { return TermUtils.GetValue(_text5, 5704, this); }
            set
            {
                // nameof(Text5) ties the name given to SetField to the property itself, so a
                // rename stays consistent, unlike the string literals used in
                // ChangeItemSourceBinding.
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 5704, this), nameof(Text5)))
                {
                    OnPropertyChanged(nameof(TextShort5));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text6;
        [Column("text6")]
        public string? Text6
        {
            // Reads _text6 through key 5705; since TextShort6 calls this getter, both present the
            // GetValue result rather than the stored field.
            get { return TermUtils.GetValue(_text6, 5705, this); }
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 5705, this), nameof(Text6)))
                {
                    OnPropertyChanged(nameof(TextShort6));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text7;
        [Column("text7")]
        public string? Text7
        {
            get { return TermUtils.GetValue(_text7, 5706, this); }
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 5706, this), nameof(Text7)))
                {
                    // A second write of the same text raises the TextShort7 notice again only if
                    // SetField returns true for that write.
                    OnPropertyChanged(nameof(TextShort7));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text8;
        [Column("text8")]
        public string? Text8
        {
            // Key 5707 sits between Text7's 5706 and Text9's 5708; the text block stays contiguous
            // from 5700 to 5799 with no gaps.
            get { return TermUtils.GetValue(_text8, 5707, this); }
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 5707, this), nameof(Text8)))
                {
                    OnPropertyChanged(nameof(TextShort8));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text9;
        [Column("text9")]
        public string? Text9
        {
            get { return TermUtils.GetValue(_text9, 5708, this); }
            set
            {
                // Null is allowed for Text9, since both field and property are nullable; it goes
                // through ValueForSet with key 5708 and then SetField like any other text.
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 5708, this), nameof(Text9)))
                {
                    OnPropertyChanged(nameof(TextShort9));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text10;
        /// <summary>
        /// Text10 uses key 5709, not 5710, because the block starts at 5700 for Text1: key equals
        /// 5699 plus the slot number, so 5699 + 10 = 5709.
        /// </summary>
        [Column("text10")]
        public string? Text10
        {
            get { return TermUtils.GetValue(_text10, 5709, this); }
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 5709, this), nameof(Text10)))
                {
                    OnPropertyChanged(nameof(TextShort10));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text11;
        [Column("text11")]
        public string? Text11
        {
            get { return TermUtils.GetValue(_text11, 5710, this); }
            set
            {
                // For Text11, key 5710 is used in ValueForSet here and in GetValue in the getter;
                // editing only one of the two breaks that pairing.
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 5710, this), nameof(Text11)))
                {
                    OnPropertyChanged(nameof(TextShort11));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text12;
        [Column("text12")]
        public string? Text12
        {
            get { return TermUtils.GetValue(_text12, 5711, this); }
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 5711, this), nameof(Text12)))
                {
                    // Announces TextShort12 rather than Text12; Text12's own name was already
                    // handed to SetField in the condition above.
                    OnPropertyChanged(nameof(TextShort12));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text13;
        [Column("text13")]
        public string? Text13
        {
            // Key 5712 belongs to Text13 alone; no other member in this class passes 5712 to
            // TermUtils.
            get { return TermUtils.GetValue(_text13, 5712, this); }
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 5712, this), nameof(Text13)))
                {
                    OnPropertyChanged(nameof(TextShort13));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text14;
        /// <summary>
        /// Text14 is bound to the lower-case column text14 by this attribute and uses key 5713;
        /// renaming the property does not change the mapped column while the attribute stays.
        /// </summary>
        [Column("text14")]
        public string? Text14
        {
            get { return TermUtils.GetValue(_text14, 5713, this); }
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 5713, this), nameof(Text14)))
                {
                    OnPropertyChanged(nameof(TextShort14));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text15;
        [Column("text15")]
        public string? Text15
        {
            get { return TermUtils.GetValue(_text15, 5714, this); }
            set
            {
                // _text15 can end up different from the value assigned, because it is
                // ValueForSet's result for key 5714 that reaches SetField.
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 5714, this), nameof(Text15)))
                {
                    OnPropertyChanged(nameof(TextShort15));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text16;
        [Column("text16")]
        public string? Text16
        {
            get { return TermUtils.GetValue(_text16, 5715, this); }
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 5715, this), nameof(Text16)))
                {
                    // Without this notice a view showing TextShort16 keeps the old shortened text
                    // after Text16 changes, because TextShort16 holds nothing and raises nothing
                    // itself.
                    OnPropertyChanged(nameof(TextShort16));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text17;
        [Column("text17")]
        public string? Text17
        {
            // Reading Text17 runs TermUtils.GetValue with key 5716 on every call; this class
            // caches nothing between reads.
            get { return TermUtils.GetValue(_text17, 5716, this); }
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 5716, this), nameof(Text17)))
                {
                    OnPropertyChanged(nameof(TextShort17));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text18;
        /// <summary>
        /// Text18 uses key 5717 and follows the same getter, setter and TextShort18 notice shape as
        /// Text1, only shifted by seventeen keys.
        /// </summary>
        [Column("text18")]
        public string? Text18
        {
            get { return TermUtils.GetValue(_text18, 5717, this); }
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 5717, this), nameof(Text18)))
                {
                    OnPropertyChanged(nameof(TextShort18));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text19;
        [Column("text19")]
        public string? Text19
        {
            get { return TermUtils.GetValue(_text19, 5718, this); }
            set
            {
                // Text19's setter touches only _text19 and TextShort19; no other slot is read or
                // written here, key 5718 applies to this field alone.
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 5718, this), nameof(Text19)))
                {
                    OnPropertyChanged(nameof(TextShort19));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text20;
        /// <summary>
        /// Text20 closes the first fifth of the text block; its key 5719 is nineteen above Text1's
        /// 5700.
        /// </summary>
        [Column("text20")]
        public string? Text20
        {
            get { return TermUtils.GetValue(_text20, 5719, this); }
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 5719, this), nameof(Text20)))
                {
                    OnPropertyChanged(nameof(TextShort20));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text21;
        [Column("text21")]
        public string? Text21
        {
            // Key 5720 is a plain literal, so copying this block for a new slot means changing the
            // key by hand in both accessors as well as the field and names.
            get { return TermUtils.GetValue(_text21, 5720, this); }
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 5720, this), nameof(Text21)))
                {
                    OnPropertyChanged(nameof(TextShort21));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text22;
        [Column("text22")]
        public string? Text22
        {
            get { return TermUtils.GetValue(_text22, 5721, this); }
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 5721, this), nameof(Text22)))
                {
                    // Only TextShort22 is announced, because it is the only computed member of
                    // this class that reads Text22.
                    OnPropertyChanged(nameof(TextShort22));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text23;
        /// <summary>
        /// Text22's successor Text23 uses key 5722 in both accessors and column text23 in the
        /// database mapping.
        /// </summary>
        [Column("text23")]
        public string? Text23
        {
            get { return TermUtils.GetValue(_text23, 5722, this); }
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 5722, this), nameof(Text23)))
                {
                    OnPropertyChanged(nameof(TextShort23));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text24;
        [Column("text24")]
        public string? Text24
        {
            get { return TermUtils.GetValue(_text24, 5723, this); }
            set
            {
                // If SetField returns false for Text24 this block is skipped, so TextShort24
                // bindings are not asked to refresh for an unchanged value.
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 5723, this), nameof(Text24)))
                {
                    OnPropertyChanged(nameof(TextShort24));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text25;
        [Column("text25")]
        public string? Text25
        {
            // Key 5724 for Text25 follows the rule 5699 + 25; GetValue receives this instance
            // together with it.
            get { return TermUtils.GetValue(_text25, 5724, this); }
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 5724, this), nameof(Text25)))
                {
                    OnPropertyChanged(nameof(TextShort25));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text26;
        [Column("text26")]
        public string? Text26
        {
            // TextShort26 shows whatever this getter returns for key 5725, including null when the
            // getter yields null.
            get { return TermUtils.GetValue(_text26, 5725, this); }
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 5725, this), nameof(Text26)))
                {
                    OnPropertyChanged(nameof(TextShort26));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text27;
        [Column("text27")]
        public string? Text27
        {
            get { return TermUtils.GetValue(_text27, 5726, this); }
            set
            {
                // The order is fixed: ValueForSet, then SetField, then the TextShort27 notice; the
                // notice comes last so a handler reading TextShort27 already sees the stored text.
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 5726, this), nameof(Text27)))
                {
                    OnPropertyChanged(nameof(TextShort27));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text28;
        /// <summary>
        /// Text28 uses key 5727, one below Text29's 5728 and one above Text27's 5726.
        /// </summary>
        [Column("text28")]
        public string? Text28
        {
            get { return TermUtils.GetValue(_text28, 5727, this); }
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 5727, this), nameof(Text28)))
                {
                    OnPropertyChanged(nameof(TextShort28));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text29;
        [Column("text29")]
        public string? Text29
        {
            get { return TermUtils.GetValue(_text29, 5728, this); }
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 5728, this), nameof(Text29)))
                {
                    // Raised after _text29 already holds the new value, so a handler that re-reads
                    // TextShort29 gets the updated short form.
                    OnPropertyChanged(nameof(TextShort29));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text30;
        /// <summary>
        /// Text30 pairs column text30 with key 5729; both accessors must agree on 5729.
        /// </summary>
        [Column("text30")]
        public string? Text30
        {
            get { return TermUtils.GetValue(_text30, 5729, this); }
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 5729, this), nameof(Text30)))
                {
                    OnPropertyChanged(nameof(TextShort30));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text31;
        [Column("text31")]
        public string? Text31
        {
            // Key 5730 for Text31; the getter also passes this instance to TermUtils.GetValue
            // alongside the key.
            get { return TermUtils.GetValue(_text31, 5730, this); }
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 5730, this), nameof(Text31)))
                {
                    OnPropertyChanged(nameof(TextShort31));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text32;
        [Column("text32")]
        public string? Text32
        {
            get { return TermUtils.GetValue(_text32, 5731, this); }
            set
            {
                // For Text32 SetField is named with nameof(Text32), while the follow-up notice
                // names TextShort32; the two names serve different properties.
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 5731, this), nameof(Text32)))
                {
                    OnPropertyChanged(nameof(TextShort32));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text33;
        /// <summary>
        /// Text33 is keyed 5732, which is 5699 plus 33, and mapped to column text33.
        /// </summary>
        [Column("text33")]
        public string? Text33
        {
            get { return TermUtils.GetValue(_text33, 5732, this); }
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 5732, this), nameof(Text33)))
                {
                    OnPropertyChanged(nameof(TextShort33));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text34;
        [Column("text34")]
        public string? Text34
        {
            get { return TermUtils.GetValue(_text34, 5733, this); }
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 5733, this), nameof(Text34)))
                {
                    // This is the only place in this class that announces TextShort34, so any
                    // change to Text34 made other than through this setter leaves TextShort34
                    // un-announced.
                    OnPropertyChanged(nameof(TextShort34));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text35;
        [Column("text35")]
        public string? Text35
        {
            // Key 5734 is read here and again in the setter below; both must stay 5734 for Text35.
            get { return TermUtils.GetValue(_text35, 5734, this); }
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 5734, this), nameof(Text35)))
                {
                    OnPropertyChanged(nameof(TextShort35));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text36;
        [Column("text36")]
        public string? Text36
        {
            get { return TermUtils.GetValue(_text36, 5735, this); }
            set
            {
                // SetField both stores Text36's value and, through its result, decides whether
                // TextShort36 is announced.
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 5735, this), nameof(Text36)))
                {
                    OnPropertyChanged(nameof(TextShort36));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text37;
        /// <summary>
        /// Text37's key is 5736; following the 5699-plus-N rule, the next slot Text38 takes 5737.
        /// </summary>
        [Column("text37")]
        public string? Text37
        {
            get { return TermUtils.GetValue(_text37, 5736, this); }
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 5736, this), nameof(Text37)))
                {
                    OnPropertyChanged(nameof(TextShort37));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text38;
        [Column("text38")]
        public string? Text38
        {
            get { return TermUtils.GetValue(_text38, 5737, this); }
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 5737, this), nameof(Text38)))
                {
                    // Raised once for each change of Text38 that SetField accepts; rejected writes
                    // raise no TextShort38 notice.
                    OnPropertyChanged(nameof(TextShort38));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text39;
        [Column("text39")]
        public string? Text39
        {
            // Text39 reads _text39 through key 5738 instead of returning the field directly.
            get { return TermUtils.GetValue(_text39, 5738, this); }
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 5738, this), nameof(Text39)))
                {
                    OnPropertyChanged(nameof(TextShort39));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text40;
        /// <summary>
        /// Text40 completes the second fifth of the text block at key 5739.
        /// </summary>
        [Column("text40")]
        public string? Text40
        {
            get { return TermUtils.GetValue(_text40, 5739, this); }
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 5739, this), nameof(Text40)))
                {
                    OnPropertyChanged(nameof(TextShort40));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text41;
        [Column("text41")]
        public string? Text41
        {
            get { return TermUtils.GetValue(_text41, 5740, this); }
            set
            {
                // Key 5740 is applied to the incoming Text41 value by ValueForSet before SetField
                // runs.
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 5740, this), nameof(Text41)))
                {
                    OnPropertyChanged(nameof(TextShort41));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text42;
        [Column("text42")]
        public string? Text42
        {
            get { return TermUtils.GetValue(_text42, 5741, this); }
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 5741, this), nameof(Text42)))
                {
                    // TextShort42 is announced only here, after SetField has accepted a new
                    // Text42.
                    OnPropertyChanged(nameof(TextShort42));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text43;
        [Column("text43")]
        public string? Text43
        {
            // Text43 returns _text43 through GetValue with key 5742; the raw field is never handed
            // out.
            get { return TermUtils.GetValue(_text43, 5742, this); }
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 5742, this), nameof(Text43)))
                {
                    OnPropertyChanged(nameof(TextShort43));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text44;
        /// <summary>
        /// Text44 is stored in column text44 and keyed 5743 in both accessors.
        /// </summary>
        [Column("text44")]
        public string? Text44
        {
            get { return TermUtils.GetValue(_text44, 5743, this); }
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 5743, this), nameof(Text44)))
                {
                    OnPropertyChanged(nameof(TextShort44));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text45;
        [Column("text45")]
        public string? Text45
        {
            get { return TermUtils.GetValue(_text45, 5744, this); }
            set
            {
                // Assigning Text45 runs ValueForSet with key 5744, then SetField with the name
                // Text45, then the TextShort45 notice if that returned true.
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 5744, this), nameof(Text45)))
                {
                    OnPropertyChanged(nameof(TextShort45));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text46;
        [Column("text46")]
        public string? Text46
        {
            get { return TermUtils.GetValue(_text46, 5745, this); }
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 5745, this), nameof(Text46)))
                {
                    // Keeps TextShort46 current; without this line the shortened display of Text46
                    // lags behind the stored value.
                    OnPropertyChanged(nameof(TextShort46));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text47;
        [Column("text47")]
        public string? Text47
        {
            // Key 5746 for Text47, read back through GetValue on every access.
            get { return TermUtils.GetValue(_text47, 5746, this); }
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 5746, this), nameof(Text47)))
                {
                    OnPropertyChanged(nameof(TextShort47));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text48;
        /// <summary>
        /// Text48 ties together column text48, key 5747 and the dependent TextShort48.
        /// </summary>
        [Column("text48")]
        public string? Text48
        {
            get { return TermUtils.GetValue(_text48, 5747, this); }
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 5747, this), nameof(Text48)))
                {
                    OnPropertyChanged(nameof(TextShort48));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text49;
        [Column("text49")]
        public string? Text49
        {
            get { return TermUtils.GetValue(_text49, 5748, this); }
            set
            {
                // Text49's setter itself checks nothing about length or content; whatever
                // ValueForSet returns for key 5748 is what SetField gets.
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 5748, this), nameof(Text49)))
                {
                    OnPropertyChanged(nameof(TextShort49));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text50;
        [Column("text50")]
        public string? Text50
        {
            // Text50 ends the first half of the block; its key 5749 is 5699 plus 50.
            get { return TermUtils.GetValue(_text50, 5749, this); }
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 5749, this), nameof(Text50)))
                {
                    OnPropertyChanged(nameof(TextShort50));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text51;
        /// <summary>
        /// Text51 starts the second half of the text block at key 5750.
        /// </summary>
        [Column("text51")]
        public string? Text51
        {
            get { return TermUtils.GetValue(_text51, 5750, this); }
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 5750, this), nameof(Text51)))
                {
                    OnPropertyChanged(nameof(TextShort51));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text52;
        [Column("text52")]
        public string? Text52
        {
            get { return TermUtils.GetValue(_text52, 5751, this); }
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 5751, this), nameof(Text52)))
                {
                    // Announces TextShort52 only after the change to Text52 is stored.
                    OnPropertyChanged(nameof(TextShort52));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text53;
        [Column("text53")]
        public string? Text53
        {
            // Key 5752 is Text53's; it lies between Text52's 5751 and Text54's 5753.
            get { return TermUtils.GetValue(_text53, 5752, this); }
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 5752, this), nameof(Text53)))
                {
                    OnPropertyChanged(nameof(TextShort53));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text54;
        [Column("text54")]
        public string? Text54
        {
            get { return TermUtils.GetValue(_text54, 5753, this); }
            set
            {
                // SetField's boolean result for Text54 is the only gate for the TextShort54
                // notice.
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 5753, this), nameof(Text54)))
                {
                    OnPropertyChanged(nameof(TextShort54));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text55;
        /// <summary>
        /// Text55 maps to column text55 with key 5754.
        /// </summary>
        [Column("text55")]
        public string? Text55
        {
            get { return TermUtils.GetValue(_text55, 5754, this); }
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 5754, this), nameof(Text55)))
                {
                    OnPropertyChanged(nameof(TextShort55));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text56;
        [Column("text56")]
        public string? Text56
        {
            get { return TermUtils.GetValue(_text56, 5755, this); }
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 5755, this), nameof(Text56)))
                {
                    // Only changes to Text56 accepted by SetField reach this notice for
                    // TextShort56.
                    OnPropertyChanged(nameof(TextShort56));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text57;
        [Column("text57")]
        public string? Text57
        {
            // Text57's getter applies key 5756 and this instance to _text57.
            get { return TermUtils.GetValue(_text57, 5756, this); }
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 5756, this), nameof(Text57)))
                {
                    OnPropertyChanged(nameof(TextShort57));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text58;
        /// <summary>
        /// Text58 uses key 5757, which is 5699 plus 58.
        /// </summary>
        [Column("text58")]
        public string? Text58
        {
            get { return TermUtils.GetValue(_text58, 5757, this); }
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 5757, this), nameof(Text58)))
                {
                    OnPropertyChanged(nameof(TextShort58));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text59;
        [Column("text59")]
        public string? Text59
        {
            get { return TermUtils.GetValue(_text59, 5758, this); }
            set
            {
                // For Text59 the input first goes through ValueForSet with key 5758, so the stored
                // value can differ from the input.
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 5758, this), nameof(Text59)))
                {
                    OnPropertyChanged(nameof(TextShort59));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text60;
        /// <summary>
        /// Text60 finishes the third fifth of the text block at key 5759.
        /// </summary>
        [Column("text60")]
        public string? Text60
        {
            get { return TermUtils.GetValue(_text60, 5759, this); }
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 5759, this), nameof(Text60)))
                {
                    OnPropertyChanged(nameof(TextShort60));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text61;
        [Column("text61")]
        public string? Text61
        {
            get { return TermUtils.GetValue(_text61, 5760, this); }
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 5760, this), nameof(Text61)))
                {
                    // TextShort61 is refreshed here after Text61 changes, since it has no notice
                    // of its own.
                    OnPropertyChanged(nameof(TextShort61));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text62;
        [Column("text62")]
        public string? Text62
        {
            // Key 5761 is Text62's, applied by GetValue to _text62 on each read.
            get { return TermUtils.GetValue(_text62, 5761, this); }
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 5761, this), nameof(Text62)))
                {
                    OnPropertyChanged(nameof(TextShort62));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text63;
        /// <summary>
        /// Text63 is mapped to column text63 and keyed 5762.
        /// </summary>
        [Column("text63")]
        public string? Text63
        {
            get { return TermUtils.GetValue(_text63, 5762, this); }
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 5762, this), nameof(Text63)))
                {
                    OnPropertyChanged(nameof(TextShort63));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text64;
        [Column("text64")]
        public string? Text64
        {
            get { return TermUtils.GetValue(_text64, 5763, this); }
            set
            {
                // Text64's setter stores ValueForSet's result for key 5763 through SetField and
                // reacts only to a true result.
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 5763, this), nameof(Text64)))
                {
                    OnPropertyChanged(nameof(TextShort64));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text65;
        [Column("text65")]
        public string? Text65
        {
            get { return TermUtils.GetValue(_text65, 5764, this); }
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 5764, this), nameof(Text65)))
                {
                    // Notifies TextShort65 once Text65 has a new stored value.
                    OnPropertyChanged(nameof(TextShort65));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text66;
        [Column("text66")]
        public string? Text66
        {
            // Text66 is read through key 5765; TextShort66 inherits whatever this returns.
            get { return TermUtils.GetValue(_text66, 5765, this); }
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 5765, this), nameof(Text66)))
                {
                    OnPropertyChanged(nameof(TextShort66));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text67;
        /// <summary>
        /// Text67 uses key 5766, that is 5699 plus 67.
        /// </summary>
        [Column("text67")]
        public string? Text67
        {
            get { return TermUtils.GetValue(_text67, 5766, this); }
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 5766, this), nameof(Text67)))
                {
                    OnPropertyChanged(nameof(TextShort67));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text68;
        [Column("text68")]
        public string? Text68
        {
            get { return TermUtils.GetValue(_text68, 5767, this); }
            set
            {
                // SetField is told the name Text68 explicitly, and its result decides whether
                // TextShort68 is announced.
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 5767, this), nameof(Text68)))
                {
                    OnPropertyChanged(nameof(TextShort68));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text69;
        [Column("text69")]
        public string? Text69
        {
            get { return TermUtils.GetValue(_text69, 5768, this); }
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 5768, this), nameof(Text69)))
                {
                    // TextShort69 follows Text69 only through this notice.
                    OnPropertyChanged(nameof(TextShort69));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text70;
        /// <summary>
        /// Text70 maps to text70 and uses key 5769 in both accessors.
        /// </summary>
        [Column("text70")]
        public string? Text70
        {
            get { return TermUtils.GetValue(_text70, 5769, this); }
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 5769, this), nameof(Text70)))
                {
                    OnPropertyChanged(nameof(TextShort70));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text71;
        [Column("text71")]
        public string? Text71
        {
            // Key 5770 for Text71, the first key of the 5770s.
            get { return TermUtils.GetValue(_text71, 5770, this); }
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 5770, this), nameof(Text71)))
                {
                    OnPropertyChanged(nameof(TextShort71));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text72;
        [Column("text72")]
        public string? Text72
        {
            get { return TermUtils.GetValue(_text72, 5771, this); }
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 5771, this), nameof(Text72)))
                {
                    // Announces TextShort72 after Text72's value is stored.
                    OnPropertyChanged(nameof(TextShort72));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text73;
        /// <summary>
        /// Text73 pairs with key 5772.
        /// </summary>
        [Column("text73")]
        public string? Text73
        {
            get { return TermUtils.GetValue(_text73, 5772, this); }
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 5772, this), nameof(Text73)))
                {
                    OnPropertyChanged(nameof(TextShort73));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text74;
        [Column("text74")]
        public string? Text74
        {
            get { return TermUtils.GetValue(_text74, 5773, this); }
            set
            {
                // Text74 passes key 5773 to ValueForSet and its own name to SetField.
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 5773, this), nameof(Text74)))
                {
                    OnPropertyChanged(nameof(TextShort74));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text75;
        [Column("text75")]
        public string? Text75
        {
            // Key 5774 for Text75, applied to _text75 on each read.
            get { return TermUtils.GetValue(_text75, 5774, this); }
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 5774, this), nameof(Text75)))
                {
                    OnPropertyChanged(nameof(TextShort75));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text76;
        [Column("text76")]
        public string? Text76
        {
            get { return TermUtils.GetValue(_text76, 5775, this); }
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 5775, this), nameof(Text76)))
                {
                    // TextShort76 is announced on accepted changes of Text76 only.
                    OnPropertyChanged(nameof(TextShort76));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text77;
        /// <summary>
        /// Text76's neighbour Text77 uses key 5776.
        /// </summary>
        [Column("text77")]
        public string? Text77
        {
            get { return TermUtils.GetValue(_text77, 5776, this); }
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 5776, this), nameof(Text77)))
                {
                    OnPropertyChanged(nameof(TextShort77));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text78;
        [Column("text78")]
        public string? Text78
        {
            get { return TermUtils.GetValue(_text78, 5777, this); }
            set
            {
                // Setting Text78 goes through key 5777 before SetField stores it.
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 5777, this), nameof(Text78)))
                {
                    OnPropertyChanged(nameof(TextShort78));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text79;
        [Column("text79")]
        public string? Text79
        {
            // Key 5778 for Text79.
            get { return TermUtils.GetValue(_text79, 5778, this); }
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 5778, this), nameof(Text79)))
                {
                    OnPropertyChanged(nameof(TextShort79));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text80;
        /// <summary>
        /// Text80 completes the fourth fifth of the text block at key 5779.
        /// </summary>
        [Column("text80")]
        public string? Text80
        {
            get { return TermUtils.GetValue(_text80, 5779, this); }
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 5779, this), nameof(Text80)))
                {
                    OnPropertyChanged(nameof(TextShort80));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text81;
        [Column("text81")]
        public string? Text81
        {
            get { return TermUtils.GetValue(_text81, 5780, this); }
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 5780, this), nameof(Text81)))
                {
                    // Refreshes TextShort81 after a change to Text81.
                    OnPropertyChanged(nameof(TextShort81));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text82;
        [Column("text82")]
        public string? Text82
        {
            // Text82 reads through key 5781.
            get { return TermUtils.GetValue(_text82, 5781, this); }
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 5781, this), nameof(Text82)))
                {
                    OnPropertyChanged(nameof(TextShort82));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text83;
        /// <summary>
        /// Text83 maps to text83 and uses key 5782.
        /// </summary>
        [Column("text83")]
        public string? Text83
        {
            get { return TermUtils.GetValue(_text83, 5782, this); }
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 5782, this), nameof(Text83)))
                {
                    OnPropertyChanged(nameof(TextShort83));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text84;
        [Column("text84")]
        public string? Text84
        {
            get { return TermUtils.GetValue(_text84, 5783, this); }
            set
            {
                // Text84's setter applies key 5783 and announces TextShort84 only if SetField
                // returns true.
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 5783, this), nameof(Text84)))
                {
                    OnPropertyChanged(nameof(TextShort84));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text85;
        [Column("text85")]
        public string? Text85
        {
            // Key 5784 for Text85, which is 5699 plus 85.
            get { return TermUtils.GetValue(_text85, 5784, this); }
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 5784, this), nameof(Text85)))
                {
                    OnPropertyChanged(nameof(TextShort85));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text86;
        [Column("text86")]
        public string? Text86
        {
            get { return TermUtils.GetValue(_text86, 5785, this); }
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 5785, this), nameof(Text86)))
                {
                    // TextShort86 notice for accepted changes to Text86.
                    OnPropertyChanged(nameof(TextShort86));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text87;
        /// <summary>
        /// Text87 uses key 5786.
        /// </summary>
        [Column("text87")]
        public string? Text87
        {
            get { return TermUtils.GetValue(_text87, 5786, this); }
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 5786, this), nameof(Text87)))
                {
                    OnPropertyChanged(nameof(TextShort87));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text88;
        [Column("text88")]
        public string? Text88
        {
            get { return TermUtils.GetValue(_text88, 5787, this); }
            set
            {
                // Text88 applies key 5787 before storing through SetField.
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 5787, this), nameof(Text88)))
                {
                    OnPropertyChanged(nameof(TextShort88));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text89;
        [Column("text89")]
        public string? Text89
        {
            // Key 5788 for Text89.
            get { return TermUtils.GetValue(_text89, 5788, this); }
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 5788, this), nameof(Text89)))
                {
                    OnPropertyChanged(nameof(TextShort89));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text90;
        /// <summary>
        /// Text90 pairs column text90 with key 5789.
        /// </summary>
        [Column("text90")]
        public string? Text90
        {
            get { return TermUtils.GetValue(_text90, 5789, this); }
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 5789, this), nameof(Text90)))
                {
                    OnPropertyChanged(nameof(TextShort90));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text91;
        [Column("text91")]
        public string? Text91
        {
            get { return TermUtils.GetValue(_text91, 5790, this); }
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 5790, this), nameof(Text91)))
                {
                    // TextShort91 is re-read by bindings only because of this notice.
                    OnPropertyChanged(nameof(TextShort91));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text92;
        [Column("text92")]
        public string? Text92
        {
            // Key 5791 for Text92.
            get { return TermUtils.GetValue(_text92, 5791, this); }
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 5791, this), nameof(Text92)))
                {
                    OnPropertyChanged(nameof(TextShort92));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text93;
        /// <summary>
        /// Text93 pairs with key 5792.
        /// </summary>
        [Column("text93")]
        public string? Text93
        {
            get { return TermUtils.GetValue(_text93, 5792, this); }
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 5792, this), nameof(Text93)))
                {
                    OnPropertyChanged(nameof(TextShort93));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text94;
        [Column("text94")]
        public string? Text94
        {
            get { return TermUtils.GetValue(_text94, 5793, this); }
            set
            {
                // Text94 stores the ValueForSet result for key 5793.
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 5793, this), nameof(Text94)))
                {
                    OnPropertyChanged(nameof(TextShort94));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text95;
        [Column("text95")]
        public string? Text95
        {
            // Key 5794 for Text95.
            get { return TermUtils.GetValue(_text95, 5794, this); }
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 5794, this), nameof(Text95)))
                {
                    OnPropertyChanged(nameof(TextShort95));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text96;
        [Column("text96")]
        public string? Text96
        {
            get { return TermUtils.GetValue(_text96, 5795, this); }
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 5795, this), nameof(Text96)))
                {
                    // Refreshes TextShort96 after Text96 changes.
                    OnPropertyChanged(nameof(TextShort96));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text97;
        /// <summary>
        /// Text97 uses key 5796.
        /// </summary>
        [Column("text97")]
        public string? Text97
        {
            get { return TermUtils.GetValue(_text97, 5796, this); }
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 5796, this), nameof(Text97)))
                {
                    OnPropertyChanged(nameof(TextShort97));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text98;
        [Column("text98")]
        public string? Text98
        {
            get { return TermUtils.GetValue(_text98, 5797, this); }
            set
            {
                // Text98 applies key 5797 in the setter, the same key its getter uses.
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 5797, this), nameof(Text98)))
                {
                    OnPropertyChanged(nameof(TextShort98));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text99;
        [Column("text99")]
        public string? Text99
        {
            // Key 5798 for Text99.
            get { return TermUtils.GetValue(_text99, 5798, this); }
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 5798, this), nameof(Text99)))
                {
                    OnPropertyChanged(nameof(TextShort99));
                }
            }
        }

        /// <summary>
        /// テキスト値格納用
        /// </summary>
        private string? _text100;
        /// <summary>
        /// Text100 is the last text slot; its key 5799 is the top of the text range, and Num1
        /// continues at 5800.
        /// </summary>
        [Column("text100")]
        public string? Text100
        {
            get { return TermUtils.GetValue(_text100, 5799, this); }
            set
            {
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 5799, this), nameof(Text100)))
                {
                    OnPropertyChanged(nameof(TextShort100));
                }
            }
        }

        #endregion テキスト値

        #region テキスト短縮表示

        /// <summary>
        /// TextShort1 is computed from the Text1 getter on every read, so it reflects the GetValue
        /// result for key 5700 rather than _text1. It is NotMapped, has no setter and raises
        /// nothing, so it relies on Text1's setter to announce it.
        /// </summary>
        [NotMapped]
        public string? TextShort1 { get { return TermUtils.GetTextShort(Text1); } }

        /// <summary>
        /// Reads the Text2 property, not _text2, so TermUtils.GetValue with key 5701 runs before
        /// GetTextShort sees the text.
        /// </summary>
        [NotMapped]
        public string? TextShort2 { get { return TermUtils.GetTextShort(Text2); } }

        [NotMapped]
        public string? TextShort3 { get { return TermUtils.GetTextShort(Text3); } }

        [NotMapped]
        public string? TextShort4 { get { return TermUtils.GetTextShort(Text4); } }

        /// <summary>
        /// TextShort5 is announced by Text5's setter; a change that bypasses that setter is not
        /// reflected in bound views until they re-read.
        /// </summary>
        [NotMapped]
        public string? TextShort5 { get { return TermUtils.GetTextShort(Text5); } }

        [NotMapped]
        public string? TextShort6 { get { return TermUtils.GetTextShort(Text6); } }

        [NotMapped]
        public string? TextShort7 { get { return TermUtils.GetTextShort(Text7); } }

        [NotMapped]
        public string? TextShort8 { get { return TermUtils.GetTextShort(Text8); } }

        [NotMapped]
        public string? TextShort9 { get { return TermUtils.GetTextShort(Text9); } }

        /// <summary>
        /// TextShortN always reads TextN of the same index: TextShort10 reads Text10, whose key is
        /// 5709.
        /// </summary>
        [NotMapped]
        public string? TextShort10 { get { return TermUtils.GetTextShort(Text10); } }

        [NotMapped]
        public string? TextShort11 { get { return TermUtils.GetTextShort(Text11); } }

        [NotMapped]
        public string? TextShort12 { get { return TermUtils.GetTextShort(Text12); } }

        [NotMapped]
        public string? TextShort13 { get { return TermUtils.GetTextShort(Text13); } }

        [NotMapped]
        public string? TextShort14 { get { return TermUtils.GetTextShort(Text14); } }

        [NotMapped]
        public string? TextShort15 { get { return TermUtils.GetTextShort(Text15); } }

        [NotMapped]
        public string? TextShort16 { get { return TermUtils.GetTextShort(Text16); } }

        [NotMapped]
        public string? TextShort17 { get { return TermUtils.GetTextShort(Text17); } }

        [NotMapped]
        public string? TextShort18 { get { return TermUtils.GetTextShort(Text18); } }

        [NotMapped]
        public string? TextShort19 { get { return TermUtils.GetTextShort(Text19); } }

        /// <summary>
        /// Null from Text20 is passed to GetTextShort as it stands; this property adds no null
        /// handling of its own.
        /// </summary>
        [NotMapped]
        public string? TextShort20 { get { return TermUtils.GetTextShort(Text20); } }

        [NotMapped]
        public string? TextShort21 { get { return TermUtils.GetTextShort(Text21); } }

        [NotMapped]
        public string? TextShort22 { get { return TermUtils.GetTextShort(Text22); } }

        [NotMapped]
        public string? TextShort23 { get { return TermUtils.GetTextShort(Text23); } }

        [NotMapped]
        public string? TextShort24 { get { return TermUtils.GetTextShort(Text24); } }

        [NotMapped]
        public string? TextShort25 { get { return TermUtils.GetTextShort(Text25); } }

        [NotMapped]
        public string? TextShort26 { get { return TermUtils.GetTextShort(Text26); } }

        [NotMapped]
        public string? TextShort27 { get { return TermUtils.GetTextShort(Text27); } }

        [NotMapped]
        public string? TextShort28 { get { return TermUtils.GetTextShort(Text28); } }

        [NotMapped]
        public string? TextShort29 { get { return TermUtils.GetTextShort(Text29); } }

        [NotMapped]
        public string? TextShort30 { get { return TermUtils.GetTextShort(Text30); } }

        [NotMapped]
        public string? TextShort31 { get { return TermUtils.GetTextShort(Text31); } }

        [NotMapped]
        public string? TextShort32 { get { return TermUtils.GetTextShort(Text32); } }

        [NotMapped]
        public string? TextShort33 { get { return TermUtils.GetTextShort(Text33); } }

        [NotMapped]
        public string? TextShort34 { get { return TermUtils.GetTextShort(Text34); } }

        [NotMapped]
        public string? TextShort35 { get { return TermUtils.GetTextShort(Text35); } }

        [NotMapped]
        public string? TextShort36 { get { return TermUtils.GetTextShort(Text36); } }

        [NotMapped]
        public string? TextShort37 { get { return TermUtils.GetTextShort(Text37); } }

        [NotMapped]
        public string? TextShort38 { get { return TermUtils.GetTextShort(Text38); } }

        [NotMapped]
        public string? TextShort39 { get { return TermUtils.GetTextShort(Text39); } }

        [NotMapped]
        public string? TextShort40 { get { return TermUtils.GetTextShort(Text40); } }

        [NotMapped]
        public string? TextShort41 { get { return TermUtils.GetTextShort(Text41); } }

        [NotMapped]
        public string? TextShort42 { get { return TermUtils.GetTextShort(Text42); } }

        [NotMapped]
        public string? TextShort43 { get { return TermUtils.GetTextShort(Text43); } }

        [NotMapped]
        public string? TextShort44 { get { return TermUtils.GetTextShort(Text44); } }

        [NotMapped]
        public string? TextShort45 { get { return TermUtils.GetTextShort(Text45); } }

        [NotMapped]
        public string? TextShort46 { get { return TermUtils.GetTextShort(Text46); } }

        [NotMapped]
        public string? TextShort47 { get { return TermUtils.GetTextShort(Text47); } }

        [NotMapped]
        public string? TextShort48 { get { return TermUtils.GetTextShort(Text48); } }

        [NotMapped]
        public string? TextShort49 { get { return TermUtils.GetTextShort(Text49); } }

        /// <summary>
        /// TextShort50 pairs with Text50 and key 5749; each read calls GetTextShort afresh.
        /// </summary>
        [NotMapped]
        public string? TextShort50 { get { return TermUtils.GetTextShort(Text50); } }

        [NotMapped]
        public string? TextShort51 { get { return TermUtils.GetTextShort(Text51); } }

        [NotMapped]
        public string? TextShort52 { get { return TermUtils.GetTextShort(Text52); } }

        [NotMapped]
        public string? TextShort53 { get { return TermUtils.GetTextShort(Text53); } }

        [NotMapped]
        public string? TextShort54 { get { return TermUtils.GetTextShort(Text54); } }

        [NotMapped]
        public string? TextShort55 { get { return TermUtils.GetTextShort(Text55); } }

        [NotMapped]
        public string? TextShort56 { get { return TermUtils.GetTextShort(Text56); } }

        [NotMapped]
        public string? TextShort57 { get { return TermUtils.GetTextShort(Text57); } }

        [NotMapped]
        public string? TextShort58 { get { return TermUtils.GetTextShort(Text58); } }

        [NotMapped]
        public string? TextShort59 { get { return TermUtils.GetTextShort(Text59); } }

        [NotMapped]
        public string? TextShort60 { get { return TermUtils.GetTextShort(Text60); } }

        [NotMapped]
        public string? TextShort61 { get { return TermUtils.GetTextShort(Text61); } }

        [NotMapped]
        public string? TextShort62 { get { return TermUtils.GetTextShort(Text62); } }

        [NotMapped]
        public string? TextShort63 { get { return TermUtils.GetTextShort(Text63); } }

        [NotMapped]
        public string? TextShort64 { get { return TermUtils.GetTextShort(Text64); } }

        [NotMapped]
        public string? TextShort65 { get { return TermUtils.GetTextShort(Text65); } }

        [NotMapped]
        public string? TextShort66 { get { return TermUtils.GetTextShort(Text66); } }

        /// <summary>
        /// Whatever Text67's getter returns for key 5766 is what gets shortened here.
        /// </summary>
        [NotMapped]
        public string? TextShort67 { get { return TermUtils.GetTextShort(Text67); } }

        [NotMapped]
        public string? TextShort68 { get { return TermUtils.GetTextShort(Text68); } }

        [NotMapped]
        public string? TextShort69 { get { return TermUtils.GetTextShort(Text69); } }

        [NotMapped]
        public string? TextShort70 { get { return TermUtils.GetTextShort(Text70); } }

        [NotMapped]
        public string? TextShort71 { get { return TermUtils.GetTextShort(Text71); } }

        [NotMapped]
        public string? TextShort72 { get { return TermUtils.GetTextShort(Text72); } }

        [NotMapped]
        public string? TextShort73 { get { return TermUtils.GetTextShort(Text73); } }

        [NotMapped]
        public string? TextShort74 { get { return TermUtils.GetTextShort(Text74); } }

        [NotMapped]
        public string? TextShort75 { get { return TermUtils.GetTextShort(Text75); } }

        [NotMapped]
        public string? TextShort76 { get { return TermUtils.GetTextShort(Text76); } }

        [NotMapped]
        public string? TextShort77 { get { return TermUtils.GetTextShort(Text77); } }

        [NotMapped]
        public string? TextShort78 { get { return TermUtils.GetTextShort(Text78); } }

        [NotMapped]
        public string? TextShort79 { get { return TermUtils.GetTextShort(Text79); } }

        [NotMapped]
        public string? TextShort80 { get { return TermUtils.GetTextShort(Text80); } }

        [NotMapped]
        public string? TextShort81 { get { return TermUtils.GetTextShort(Text81); } }

        [NotMapped]
        public string? TextShort82 { get { return TermUtils.GetTextShort(Text82); } }

        [NotMapped]
        public string? TextShort83 { get { return TermUtils.GetTextShort(Text83); } }

        [NotMapped]
        public string? TextShort84 { get { return TermUtils.GetTextShort(Text84); } }

        [NotMapped]
        public string? TextShort85 { get { return TermUtils.GetTextShort(Text85); } }

        [NotMapped]
        public string? TextShort86 { get { return TermUtils.GetTextShort(Text86); } }

        [NotMapped]
        public string? TextShort87 { get { return TermUtils.GetTextShort(Text87); } }

        [NotMapped]
        public string? TextShort88 { get { return TermUtils.GetTextShort(Text88); } }

        [NotMapped]
        public string? TextShort89 { get { return TermUtils.GetTextShort(Text89); } }

        [NotMapped]
        public string? TextShort90 { get { return TermUtils.GetTextShort(Text90); } }

        [NotMapped]
        public string? TextShort91 { get { return TermUtils.GetTextShort(Text91); } }

        [NotMapped]
        public string? TextShort92 { get { return TermUtils.GetTextShort(Text92); } }

        [NotMapped]
        public string? TextShort93 { get { return TermUtils.GetTextShort(Text93); } }

        [NotMapped]
        public string? TextShort94 { get { return TermUtils.GetTextShort(Text94); } }

        [NotMapped]
        public string? TextShort95 { get { return TermUtils.GetTextShort(Text95); } }

        [NotMapped]
        public string? TextShort96 { get { return TermUtils.GetTextShort(Text96); } }

        [NotMapped]
        public string? TextShort97 { get { return TermUtils.GetTextShort(Text97); } }

        [NotMapped]
        public string? TextShort98 { get { return TermUtils.GetTextShort(Text98); } }

        [NotMapped]
        public string? TextShort99 { get { return TermUtils.GetTextShort(Text99); } }

        /// <summary>
        /// TextShort100 is the last of the group and pairs with Text100, key 5799.
        /// </summary>
        [NotMapped]
        public string? TextShort100 { get { return TermUtils.GetTextShort(Text100); } }

        #endregion テキスト短縮表示

        #region 数値値

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num1;
        /// <summary>
        /// Num1 starts the decimal block at key 5800, so NumN uses 5799 plus N. Unlike the text
        /// setters, these setters ignore SetField's result and announce no dependent member.
        /// </summary>
        [Column("num1")]
        public decimal? Num1 { get { return TermUtils.GetValue(_num1, 5800, this); } set { SetField(ref _num1, TermUtils.ValueForSet(value, 5800, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num2;
        /// <summary>
        /// Num2 uses key 5801 in both accessors; null is allowed and goes through ValueForSet like
        /// any value.
        /// </summary>
        [Column("num2")]
        public decimal? Num2 { get { return TermUtils.GetValue(_num2, 5801, this); } set { SetField(ref _num2, TermUtils.ValueForSet(value, 5801, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num3;
        /// <summary>
        /// Num3 is keyed 5802.
        /// </summary>
        [Column("num3")]
        public decimal? Num3 { get { return TermUtils.GetValue(_num3, 5802, this); } set { SetField(ref _num3, TermUtils.ValueForSet(value, 5802, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num4;
        /// <summary>
        /// Num4 reads and writes through key 5803.
        /// </summary>
        [Column("num4")]
        public decimal? Num4 { get { return TermUtils.GetValue(_num4, 5803, this); } set { SetField(ref _num4, TermUtils.ValueForSet(value, 5803, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num5;
        /// <summary>
        /// Num5 uses key 5804, which is 5799 plus 5.
        /// </summary>
        [Column("num5")]
        public decimal? Num5 { get { return TermUtils.GetValue(_num5, 5804, this); } set { SetField(ref _num5, TermUtils.ValueForSet(value, 5804, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num6;
        /// <summary>
        /// Num6 is keyed 5805.
        /// </summary>
        [Column("num6")]
        public decimal? Num6 { get { return TermUtils.GetValue(_num6, 5805, this); } set { SetField(ref _num6, TermUtils.ValueForSet(value, 5805, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num7;
        /// <summary>
        /// Num7 uses key 5806; no TextShort-style partner exists for numeric slots.
        /// </summary>
        [Column("num7")]
        public decimal? Num7 { get { return TermUtils.GetValue(_num7, 5806, this); } set { SetField(ref _num7, TermUtils.ValueForSet(value, 5806, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num8;
        /// <summary>
        /// Num8 is keyed 5807.
        /// </summary>
        [Column("num8")]
        public decimal? Num8 { get { return TermUtils.GetValue(_num8, 5807, this); } set { SetField(ref _num8, TermUtils.ValueForSet(value, 5807, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num9;
        /// <summary>
        /// Num9 uses key 5808.
        /// </summary>
        [Column("num9")]
        public decimal? Num9 { get { return TermUtils.GetValue(_num9, 5808, this); } set { SetField(ref _num9, TermUtils.ValueForSet(value, 5808, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num10;
        /// <summary>
        /// Num10 is keyed 5809, halfway through the decimal block.
        /// </summary>
        [Column("num10")]
        public decimal? Num10 { get { return TermUtils.GetValue(_num10, 5809, this); } set { SetField(ref _num10, TermUtils.ValueForSet(value, 5809, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num11;
        /// <summary>
        /// Num11 uses key 5810.
        /// </summary>
        [Column("num11")]
        public decimal? Num11 { get { return TermUtils.GetValue(_num11, 5810, this); } set { SetField(ref _num11, TermUtils.ValueForSet(value, 5810, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num12;
        /// <summary>
        /// Num12 is keyed 5811.
        /// </summary>
        [Column("num12")]
        public decimal? Num12 { get { return TermUtils.GetValue(_num12, 5811, this); } set { SetField(ref _num12, TermUtils.ValueForSet(value, 5811, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num13;
        /// <summary>
        /// Num13 uses key 5812.
        /// </summary>
        [Column("num13")]
        public decimal? Num13 { get { return TermUtils.GetValue(_num13, 5812, this); } set { SetField(ref _num13, TermUtils.ValueForSet(value, 5812, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num14;
        /// <summary>
        /// Num14 is keyed 5813.
        /// </summary>
        [Column("num14")]
        public decimal? Num14 { get { return TermUtils.GetValue(_num14, 5813, this); } set { SetField(ref _num14, TermUtils.ValueForSet(value, 5813, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num15;
        /// <summary>
        /// Num15 uses key 5814.
        /// </summary>
        [Column("num15")]
        public decimal? Num15 { get { return TermUtils.GetValue(_num15, 5814, this); } set { SetField(ref _num15, TermUtils.ValueForSet(value, 5814, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num16;
        /// <summary>
        /// Num16 is keyed 5815.
        /// </summary>
        [Column("num16")]
        public decimal? Num16 { get { return TermUtils.GetValue(_num16, 5815, this); } set { SetField(ref _num16, TermUtils.ValueForSet(value, 5815, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num17;
        /// <summary>
        /// Num17 uses key 5816.
        /// </summary>
        [Column("num17")]
        public decimal? Num17 { get { return TermUtils.GetValue(_num17, 5816, this); } set { SetField(ref _num17, TermUtils.ValueForSet(value, 5816, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num18;
        /// <summary>
        /// Num18 is keyed 5817.
        /// </summary>
        [Column("num18")]
        public decimal? Num18 { get { return TermUtils.GetValue(_num18, 5817, this); } set { SetField(ref _num18, TermUtils.ValueForSet(value, 5817, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num19;
        /// <summary>
        /// Num19 uses key 5818.
        /// </summary>
        [Column("num19")]
        public decimal? Num19 { get { return TermUtils.GetValue(_num19, 5818, this); } set { SetField(ref _num19, TermUtils.ValueForSet(value, 5818, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private decimal? _num20;
        /// <summary>
        /// Num20 is the last decimal slot at key 5819; Int1 continues at 5820.
        /// </summary>
        [Column("num20")]
        public decimal? Num20 { get { return TermUtils.GetValue(_num20, 5819, this); } set { SetField(ref _num20, TermUtils.ValueForSet(value, 5819, this)); } }

        #endregion 数値値

        #region 数値(整数)値

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int1;
        /// <summary>
        /// Int1 starts the integer block at key 5820, so IntN uses 5819 plus N; null is passed
        /// through ValueForSet and SetField like any other value.
        /// </summary>
        [Column("int1")]
        public int? Int1 { get { return TermUtils.GetValue(_int1, 5820, this); } set { SetField(ref _int1, TermUtils.ValueForSet(value, 5820, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int2;
        /// <summary>
        /// Int2 uses key 5821.
        /// </summary>
        [Column("int2")]
        public int? Int2 { get { return TermUtils.GetValue(_int2, 5821, this); } set { SetField(ref _int2, TermUtils.ValueForSet(value, 5821, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int3;
        /// <summary>
        /// Int3 is keyed 5822.
        /// </summary>
        [Column("int3")]
        public int? Int3 { get { return TermUtils.GetValue(_int3, 5822, this); } set { SetField(ref _int3, TermUtils.ValueForSet(value, 5822, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int4;
        /// <summary>
        /// Int4 uses key 5823.
        /// </summary>
        [Column("int4")]
        public int? Int4 { get { return TermUtils.GetValue(_int4, 5823, this); } set { SetField(ref _int4, TermUtils.ValueForSet(value, 5823, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int5;
        /// <summary>
        /// Int5 is keyed 5824.
        /// </summary>
        [Column("int5")]
        public int? Int5 { get { return TermUtils.GetValue(_int5, 5824, this); } set { SetField(ref _int5, TermUtils.ValueForSet(value, 5824, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int6;
        /// <summary>
        /// Int6 uses key 5825.
        /// </summary>
        [Column("int6")]
        public int? Int6 { get { return TermUtils.GetValue(_int6, 5825, this); } set { SetField(ref _int6, TermUtils.ValueForSet(value, 5825, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int7;
        /// <summary>
        /// Int7 is keyed 5826.
        /// </summary>
        [Column("int7")]
        public int? Int7 { get { return TermUtils.GetValue(_int7, 5826, this); } set { SetField(ref _int7, TermUtils.ValueForSet(value, 5826, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int8;
        /// <summary>
        /// Int8 uses key 5827.
        /// </summary>
        [Column("int8")]
        public int? Int8 { get { return TermUtils.GetValue(_int8, 5827, this); } set { SetField(ref _int8, TermUtils.ValueForSet(value, 5827, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int9;
        /// <summary>
        /// Int9 is keyed 5828.
        /// </summary>
        [Column("int9")]
        public int? Int9 { get { return TermUtils.GetValue(_int9, 5828, this); } set { SetField(ref _int9, TermUtils.ValueForSet(value, 5828, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int10;
        /// <summary>
        /// Int10 uses key 5829, 5819 plus 10.
        /// </summary>
        [Column("int10")]
        public int? Int10 { get { return TermUtils.GetValue(_int10, 5829, this); } set { SetField(ref _int10, TermUtils.ValueForSet(value, 5829, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int11;
        /// <summary>
        /// Int11 is keyed 5830.
        /// </summary>
        [Column("int11")]
        public int? Int11 { get { return TermUtils.GetValue(_int11, 5830, this); } set { SetField(ref _int11, TermUtils.ValueForSet(value, 5830, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int12;
        /// <summary>
        /// Int12 uses key 5831.
        /// </summary>
        [Column("int12")]
        public int? Int12 { get { return TermUtils.GetValue(_int12, 5831, this); } set { SetField(ref _int12, TermUtils.ValueForSet(value, 5831, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int13;
        /// <summary>
        /// Int13 is keyed 5832.
        /// </summary>
        [Column("int13")]
        public int? Int13 { get { return TermUtils.GetValue(_int13, 5832, this); } set { SetField(ref _int13, TermUtils.ValueForSet(value, 5832, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int14;
        /// <summary>
        /// Int14 uses key 5833.
        /// </summary>
        [Column("int14")]
        public int? Int14 { get { return TermUtils.GetValue(_int14, 5833, this); } set { SetField(ref _int14, TermUtils.ValueForSet(value, 5833, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int15;
        /// <summary>
        /// Int15 is keyed 5834.
        /// </summary>
        [Column("int15")]
        public int? Int15 { get { return TermUtils.GetValue(_int15, 5834, this); } set { SetField(ref _int15, TermUtils.ValueForSet(value, 5834, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int16;
        /// <summary>
        /// Int16 uses key 5835; the property name only shares its spelling with System.Int16, and
        /// its type is int?.
        /// </summary>
        [Column("int16")]
        public int? Int16 { get { return TermUtils.GetValue(_int16, 5835, this); } set { SetField(ref _int16, TermUtils.ValueForSet(value, 5835, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int17;
        /// <summary>
        /// Int17 is keyed 5836.
        /// </summary>
        [Column("int17")]
        public int? Int17 { get { return TermUtils.GetValue(_int17, 5836, this); } set { SetField(ref _int17, TermUtils.ValueForSet(value, 5836, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int18;
        /// <summary>
        /// Int18 uses key 5837.
        /// </summary>
        [Column("int18")]
        public int? Int18 { get { return TermUtils.GetValue(_int18, 5837, this); } set { SetField(ref _int18, TermUtils.ValueForSet(value, 5837, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int19;
        /// <summary>
        /// Int19 is keyed 5838.
        /// </summary>
        [Column("int19")]
        public int? Int19 { get { return TermUtils.GetValue(_int19, 5838, this); } set { SetField(ref _int19, TermUtils.ValueForSet(value, 5838, this)); } }

        /// <summary>
        /// 数値値格納用
        /// </summary>
        private int? _int20;
        /// <summary>
        /// Int20 is the last integer slot at key 5839; Check1 continues at 5840.
        /// </summary>
        [Column("int20")]
        public int? Int20 { get { return TermUtils.GetValue(_int20, 5839, this); } set { SetField(ref _int20, TermUtils.ValueForSet(value, 5839, this)); } }

        #endregion 数値(整数)値

        #region チェック値

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check1 = false;
        /// <summary>
        /// Check1 starts the boolean block at key 5840, so CheckN uses 5839 plus N. These slots are
        /// non-nullable and start false, and Check1 is stored in column check1, unlike the
        /// NotMapped Check flag at the top of the class.
        /// </summary>
        [Column("check1")]
        public bool Check1 { get { return TermUtils.GetValue(_check1, 5840, this); } set { SetField(ref _check1, TermUtils.ValueForSet(value, 5840, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check2 = false;
        /// <summary>
        /// Check2 uses key 5841; the field begins false before any value is loaded or set.
        /// </summary>
        [Column("check2")]
        public bool Check2 { get { return TermUtils.GetValue(_check2, 5841, this); } set { SetField(ref _check2, TermUtils.ValueForSet(value, 5841, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check3 = false;
        /// <summary>
        /// Check3 is keyed 5842.
        /// </summary>
        [Column("check3")]
        public bool Check3 { get { return TermUtils.GetValue(_check3, 5842, this); } set { SetField(ref _check3, TermUtils.ValueForSet(value, 5842, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check4 = false;
        /// <summary>
        /// Check4 uses key 5843.
        /// </summary>
        [Column("check4")]
        public bool Check4 { get { return TermUtils.GetValue(_check4, 5843, this); } set { SetField(ref _check4, TermUtils.ValueForSet(value, 5843, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check5 = false;
        /// <summary>
        /// Check5 is keyed 5844.
        /// </summary>
        [Column("check5")]
        public bool Check5 { get { return TermUtils.GetValue(_check5, 5844, this); } set { SetField(ref _check5, TermUtils.ValueForSet(value, 5844, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check6 = false;
        /// <summary>
        /// Check6 uses key 5845.
        /// </summary>
        [Column("check6")]
        public bool Check6 { get { return TermUtils.GetValue(_check6, 5845, this); } set { SetField(ref _check6, TermUtils.ValueForSet(value, 5845, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check7 = false;
        /// <summary>
        /// Check7 is keyed 5846.
        /// </summary>
        [Column("check7")]
        public bool Check7 { get { return TermUtils.GetValue(_check7, 5846, this); } set { SetField(ref _check7, TermUtils.ValueForSet(value, 5846, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check8 = false;
        /// <summary>
        /// Check8 uses key 5847.
        /// </summary>
        [Column("check8")]
        public bool Check8 { get { return TermUtils.GetValue(_check8, 5847, this); } set { SetField(ref _check8, TermUtils.ValueForSet(value, 5847, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check9 = false;
        /// <summary>
        /// Check9 is keyed 5848.
        /// </summary>
        [Column("check9")]
        public bool Check9 { get { return TermUtils.GetValue(_check9, 5848, this); } set { SetField(ref _check9, TermUtils.ValueForSet(value, 5848, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check10 = false;
        /// <summary>
        /// Check10 uses key 5849, 5839 plus 10.
        /// </summary>
        [Column("check10")]
        public bool Check10 { get { return TermUtils.GetValue(_check10, 5849, this); } set { SetField(ref _check10, TermUtils.ValueForSet(value, 5849, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check11 = false;
        /// <summary>
        /// Check11 is keyed 5850.
        /// </summary>
        [Column("check11")]
        public bool Check11 { get { return TermUtils.GetValue(_check11, 5850, this); } set { SetField(ref _check11, TermUtils.ValueForSet(value, 5850, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check12 = false;
        /// <summary>
        /// Check12 uses key 5851.
        /// </summary>
        [Column("check12")]
        public bool Check12 { get { return TermUtils.GetValue(_check12, 5851, this); } set { SetField(ref _check12, TermUtils.ValueForSet(value, 5851, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check13 = false;
        /// <summary>
        /// Check13 is keyed 5852.
        /// </summary>
        [Column("check13")]
        public bool Check13 { get { return TermUtils.GetValue(_check13, 5852, this); } set { SetField(ref _check13, TermUtils.ValueForSet(value, 5852, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check14 = false;
        /// <summary>
        /// Check14 uses key 5853.
        /// </summary>
        [Column("check14")]
        public bool Check14 { get { return TermUtils.GetValue(_check14, 5853, this); } set { SetField(ref _check14, TermUtils.ValueForSet(value, 5853, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check15 = false;
        /// <summary>
        /// Check15 is keyed 5854.
        /// </summary>
        [Column("check15")]
        public bool Check15 { get { return TermUtils.GetValue(_check15, 5854, this); } set { SetField(ref _check15, TermUtils.ValueForSet(value, 5854, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check16 = false;
        /// <summary>
        /// Check16 uses key 5855.
        /// </summary>
        [Column("check16")]
        public bool Check16 { get { return TermUtils.GetValue(_check16, 5855, this); } set { SetField(ref _check16, TermUtils.ValueForSet(value, 5855, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check17 = false;
        /// <summary>
        /// Check17 is keyed 5856.
        /// </summary>
        [Column("check17")]
        public bool Check17 { get { return TermUtils.GetValue(_check17, 5856, this); } set { SetField(ref _check17, TermUtils.ValueForSet(value, 5856, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check18 = false;
        /// <summary>
        /// Check18 uses key 5857.
        /// </summary>
        [Column("check18")]
        public bool Check18 { get { return TermUtils.GetValue(_check18, 5857, this); } set { SetField(ref _check18, TermUtils.ValueForSet(value, 5857, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check19 = false;
        /// <summary>
        /// Check19 is keyed 5858.
        /// </summary>
        [Column("check19")]
        public bool Check19 { get { return TermUtils.GetValue(_check19, 5858, this); } set { SetField(ref _check19, TermUtils.ValueForSet(value, 5858, this)); } }

        /// <summary>
        /// チェック値格納用
        /// </summary>
        private bool _check20 = false;
        /// <summary>
        /// Check20 is the last boolean slot at key 5859; Date1 continues at 5860.
        /// </summary>
        [Column("check20")]
        public bool Check20 { get { return TermUtils.GetValue(_check20, 5859, this); } set { SetField(ref _check20, TermUtils.ValueForSet(value, 5859, this)); } }

        #endregion チェック値

        #region 日付値

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date1;
        /// <summary>
        /// Date1 opens the date block at key 5860 and is the only date slot whose setter does more
        /// than store: an accepted change also recomputes Period1 and, when Base exists, Base.Date.
        /// Date2 to Date20 only store.
        /// </summary>
        [Column("date1")]
        public DateTime? Date1 { 
            get 
            { 
                // Reads through key 5860 like the other slots; the side effects in the setter use
                // _date1, the stored field, not this getter.
                return TermUtils.GetValue(_date1, 5860, this);
            } 
            // Period1 and Base.Date are refreshed only when SetField returns true, so writing the
            // value Date1 already holds leaves both as they were. Setting Date1 to null makes
            // Period1 null and sets Base.Date to CreatedAt, and when Base is null only Period1 is
            // updated. Period1 is assigned through its property, so its own ValueForSet with key
            // 5920 also applies.
            set 
            {
                // ViewModelで日付変更時に期間を再計算させるためSetFieldを考慮（ValueForSetで入力値と異なる場合はSetFieldを実行）
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 5860, this)))
                {
                    // 当該日付の期間を計算して格納
                    Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null;
                    // データユーティリティで同一フィールド一括更新するため値更新
                    if (Base != null) Base.Date = _date1 != null ? _date1.Value : this.CreatedAt;
                }
            }
        }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date2;
        /// <summary>
        /// Date2 uses key 5861 and, unlike Date1, changes nothing else when set.
        /// </summary>
        [Column("date2")]
        public DateTime? Date2 { get { return TermUtils.GetValue(_date2, 5861, this); } set { SetField(ref _date2, TermUtils.ValueForSet(value, 5861, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date3;
        /// <summary>
        /// Date3 is keyed 5862.
        /// </summary>
        [Column("date3")]
        public DateTime? Date3 { get { return TermUtils.GetValue(_date3, 5862, this); } set { SetField(ref _date3, TermUtils.ValueForSet(value, 5862, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date4;
        /// <summary>
        /// Date4 uses key 5863.
        /// </summary>
        [Column("date4")]
        public DateTime? Date4 { get { return TermUtils.GetValue(_date4, 5863, this); } set { SetField(ref _date4, TermUtils.ValueForSet(value, 5863, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date5;
        /// <summary>
        /// Date5 is keyed 5864.
        /// </summary>
        [Column("date5")]
        public DateTime? Date5 { get { return TermUtils.GetValue(_date5, 5864, this); } set { SetField(ref _date5, TermUtils.ValueForSet(value, 5864, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date6;
        /// <summary>
        /// Date6 uses key 5865.
        /// </summary>
        [Column("date6")]
        public DateTime? Date6 { get { return TermUtils.GetValue(_date6, 5865, this); } set { SetField(ref _date6, TermUtils.ValueForSet(value, 5865, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date7;
        /// <summary>
        /// Date7 is keyed 5866.
        /// </summary>
        [Column("date7")]
        public DateTime? Date7 { get { return TermUtils.GetValue(_date7, 5866, this); } set { SetField(ref _date7, TermUtils.ValueForSet(value, 5866, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date8;
        /// <summary>
        /// Date8 uses key 5867.
        /// </summary>
        [Column("date8")]
        public DateTime? Date8 { get { return TermUtils.GetValue(_date8, 5867, this); } set { SetField(ref _date8, TermUtils.ValueForSet(value, 5867, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date9;
        /// <summary>
        /// Date9 is keyed 5868.
        /// </summary>
        [Column("date9")]
        public DateTime? Date9 { get { return TermUtils.GetValue(_date9, 5868, this); } set { SetField(ref _date9, TermUtils.ValueForSet(value, 5868, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date10;
        /// <summary>
        /// Date10 uses key 5869, 5859 plus 10.
        /// </summary>
        [Column("date10")]
        public DateTime? Date10 { get { return TermUtils.GetValue(_date10, 5869, this); } set { SetField(ref _date10, TermUtils.ValueForSet(value, 5869, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date11;
        /// <summary>
        /// Date11 is keyed 5870.
        /// </summary>
        [Column("date11")]
        public DateTime? Date11 { get { return TermUtils.GetValue(_date11, 5870, this); } set { SetField(ref _date11, TermUtils.ValueForSet(value, 5870, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date12;
        /// <summary>
        /// Date12 uses key 5871.
        /// </summary>
        [Column("date12")]
        public DateTime? Date12 { get { return TermUtils.GetValue(_date12, 5871, this); } set { SetField(ref _date12, TermUtils.ValueForSet(value, 5871, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date13;
        /// <summary>
        /// Date13 is keyed 5872.
        /// </summary>
        [Column("date13")]
        public DateTime? Date13 { get { return TermUtils.GetValue(_date13, 5872, this); } set { SetField(ref _date13, TermUtils.ValueForSet(value, 5872, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date14;
        /// <summary>
        /// Date14 uses key 5873.
        /// </summary>
        [Column("date14")]
        public DateTime? Date14 { get { return TermUtils.GetValue(_date14, 5873, this); } set { SetField(ref _date14, TermUtils.ValueForSet(value, 5873, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date15;
        /// <summary>
        /// Date15 is keyed 5874.
        /// </summary>
        [Column("date15")]
        public DateTime? Date15 { get { return TermUtils.GetValue(_date15, 5874, this); } set { SetField(ref _date15, TermUtils.ValueForSet(value, 5874, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date16;
        /// <summary>
        /// Date16 uses key 5875.
        /// </summary>
        [Column("date16")]
        public DateTime? Date16 { get { return TermUtils.GetValue(_date16, 5875, this); } set { SetField(ref _date16, TermUtils.ValueForSet(value, 5875, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date17;
        /// <summary>
        /// Date17 is keyed 5876.
        /// </summary>
        [Column("date17")]
        public DateTime? Date17 { get { return TermUtils.GetValue(_date17, 5876, this); } set { SetField(ref _date17, TermUtils.ValueForSet(value, 5876, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date18;
        /// <summary>
        /// Date18 uses key 5877.
        /// </summary>
        [Column("date18")]
        public DateTime? Date18 { get { return TermUtils.GetValue(_date18, 5877, this); } set { SetField(ref _date18, TermUtils.ValueForSet(value, 5877, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date19;
        /// <summary>
        /// Date19 is keyed 5878.
        /// </summary>
        [Column("date19")]
        public DateTime? Date19 { get { return TermUtils.GetValue(_date19, 5878, this); } set { SetField(ref _date19, TermUtils.ValueForSet(value, 5878, this)); } }

        /// <summary>
        /// 日付値格納用
        /// </summary>
        private DateTime? _date20;
        /// <summary>
        /// Date20 is the last date slot at key 5879; Time1 continues at 5880.
        /// </summary>
        [Column("date20")]
        public DateTime? Date20 { get { return TermUtils.GetValue(_date20, 5879, this); } set { SetField(ref _date20, TermUtils.ValueForSet(value, 5879, this)); } }

        #endregion 日付値

        #region 時刻値

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time1;
        /// <summary>
        /// Time1 starts the time block at key 5880, so TimeN uses 5879 plus N; the values are
        /// nullable TimeSpan and have no link to the date slots in this class.
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1 { get { return TermUtils.GetValue(_time1, 5880, this); } set { SetField(ref _time1, TermUtils.ValueForSet(value, 5880, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time2;
        /// <summary>
        /// Time2 uses key 5881.
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2 { get { return TermUtils.GetValue(_time2, 5881, this); } set { SetField(ref _time2, TermUtils.ValueForSet(value, 5881, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time3;
        /// <summary>
        /// Time3 is keyed 5882.
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3 { get { return TermUtils.GetValue(_time3, 5882, this); } set { SetField(ref _time3, TermUtils.ValueForSet(value, 5882, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time4;
        /// <summary>
        /// Time4 uses key 5883.
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4 { get { return TermUtils.GetValue(_time4, 5883, this); } set { SetField(ref _time4, TermUtils.ValueForSet(value, 5883, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time5;
        /// <summary>
        /// Time5 is keyed 5884.
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5 { get { return TermUtils.GetValue(_time5, 5884, this); } set { SetField(ref _time5, TermUtils.ValueForSet(value, 5884, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time6;
        /// <summary>
        /// Time6 uses key 5885.
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6 { get { return TermUtils.GetValue(_time6, 5885, this); } set { SetField(ref _time6, TermUtils.ValueForSet(value, 5885, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time7;
        /// <summary>
        /// Time7 is keyed 5886.
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7 { get { return TermUtils.GetValue(_time7, 5886, this); } set { SetField(ref _time7, TermUtils.ValueForSet(value, 5886, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time8;
        /// <summary>
        /// Time8 uses key 5887.
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8 { get { return TermUtils.GetValue(_time8, 5887, this); } set { SetField(ref _time8, TermUtils.ValueForSet(value, 5887, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time9;
        /// <summary>
        /// Time9 is keyed 5888.
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9 { get { return TermUtils.GetValue(_time9, 5888, this); } set { SetField(ref _time9, TermUtils.ValueForSet(value, 5888, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time10;
        /// <summary>
        /// Time10 uses key 5889, 5879 plus 10.
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10 { get { return TermUtils.GetValue(_time10, 5889, this); } set { SetField(ref _time10, TermUtils.ValueForSet(value, 5889, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time11;
        /// <summary>
        /// Time11 is keyed 5890.
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11 { get { return TermUtils.GetValue(_time11, 5890, this); } set { SetField(ref _time11, TermUtils.ValueForSet(value, 5890, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time12;
        /// <summary>
        /// Time12 uses key 5891.
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12 { get { return TermUtils.GetValue(_time12, 5891, this); } set { SetField(ref _time12, TermUtils.ValueForSet(value, 5891, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time13;
        /// <summary>
        /// Time13 is keyed 5892.
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13 { get { return TermUtils.GetValue(_time13, 5892, this); } set { SetField(ref _time13, TermUtils.ValueForSet(value, 5892, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time14;
        /// <summary>
        /// Time14 uses key 5893.
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14 { get { return TermUtils.GetValue(_time14, 5893, this); } set { SetField(ref _time14, TermUtils.ValueForSet(value, 5893, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time15;
        /// <summary>
        /// Time15 is keyed 5894.
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15 { get { return TermUtils.GetValue(_time15, 5894, this); } set { SetField(ref _time15, TermUtils.ValueForSet(value, 5894, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time16;
        /// <summary>
        /// Time16 uses key 5895.
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16 { get { return TermUtils.GetValue(_time16, 5895, this); } set { SetField(ref _time16, TermUtils.ValueForSet(value, 5895, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time17;
        /// <summary>
        /// Time17 is keyed 5896.
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17 { get { return TermUtils.GetValue(_time17, 5896, this); } set { SetField(ref _time17, TermUtils.ValueForSet(value, 5896, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time18;
        /// <summary>
        /// Time18 uses key 5897.
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18 { get { return TermUtils.GetValue(_time18, 5897, this); } set { SetField(ref _time18, TermUtils.ValueForSet(value, 5897, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time19;
        /// <summary>
        /// Time19 is keyed 5898.
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19 { get { return TermUtils.GetValue(_time19, 5898, this); } set { SetField(ref _time19, TermUtils.ValueForSet(value, 5898, this)); } }

        /// <summary>
        /// 時刻値格納用
        /// </summary>
        private TimeSpan? _time20;
        /// <summary>
        /// Time20 is the last time slot at key 5899; Category1Id continues at 5900.
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20 { get { return TermUtils.GetValue(_time20, 5899, this); } set { SetField(ref _time20, TermUtils.ValueForSet(value, 5899, this)); } }

        #endregion 時刻値

        #region カテゴリー

        /// <summary>
        /// 分類１カテゴリー格納用
        /// </summary>
        private int? _category1Id;
        /// <summary>
        /// Category1Id starts the category block at key 5900, so CategoryNId uses 5899 plus N, and
        /// it is mapped to cate1_id. Category1Order reads this getter, but this setter raises no
        /// notice for Category1Order.
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id { get { return TermUtils.GetValue(_category1Id, 5900, this); } set { SetField(ref _category1Id, TermUtils.ValueForSet(value, 5900, this)); } }

        /// <summary>
        /// 分類１カテゴリー格納用
        /// </summary>
        private Category _category1;
        /// <summary>
        /// The navigation object is stored through SetField with no TermUtils key, and nothing in
        /// this class sets Category1 from Category1Id or the reverse, so setting one leaves the
        /// other as it was.
        /// </summary>
        public virtual Category Category1 { get { return _category1; } set { SetField(ref _category1, value); } }

        /// <summary>
        /// 分類１カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category1, this); } }

        /// <summary>
        /// 分類２カテゴリー格納用
        /// </summary>
        private int? _category2Id;
        /// <summary>
        /// Category2Id uses key 5901 and column cate2_id.
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id { get { return TermUtils.GetValue(_category2Id, 5901, this); } set { SetField(ref _category2Id, TermUtils.ValueForSet(value, 5901, this)); } }

        /// <summary>
        /// 分類２カテゴリー格納用
        /// </summary>
        private Category _category2;
        /// <summary>
        /// Category2 is stored as given, independent of Category2Id within this class.
        /// </summary>
        public virtual Category Category2 { get { return _category2; } set { SetField(ref _category2, value); } }

        /// <summary>
        /// 分類２カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category2, this); } }

        /// <summary>
        /// 分類３カテゴリー格納用
        /// </summary>
        private int? _category3Id;
        /// <summary>
        /// Category3Id is keyed 5902.
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id { get { return TermUtils.GetValue(_category3Id, 5902, this); } set { SetField(ref _category3Id, TermUtils.ValueForSet(value, 5902, this)); } }

        /// <summary>
        /// 分類３カテゴリー格納用
        /// </summary>
        private Category _category3;
        /// <summary>
        /// Category3 bypasses TermUtils, unlike Category3Id.
        /// </summary>
        public virtual Category Category3 { get { return _category3; } set { SetField(ref _category3, value); } }

        /// <summary>
        /// 分類３カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category3, this); } }

        /// <summary>
        /// 分類４カテゴリー格納用
        /// </summary>
        private int? _category4Id;
        /// <summary>
        /// Category4Id uses key 5903.
        /// </summary>
        [Column("cate4_id")]
        public int? Category4Id { get { return TermUtils.GetValue(_category4Id, 5903, this); } set { SetField(ref _category4Id, TermUtils.ValueForSet(value, 5903, this)); } }

        /// <summary>
        /// 分類４カテゴリー格納用
        /// </summary>
        private Category _category4;
        /// <summary>
        /// Category4 is stored through SetField as given, with no key.
        /// </summary>
        public virtual Category Category4 { get { return _category4; } set { SetField(ref _category4, value); } }

        /// <summary>
        /// 分類４カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category4, this); } }

        /// <summary>
        /// 分類５カテゴリー格納用
        /// </summary>
        private int? _category5Id;
        /// <summary>
        /// Category5Id is keyed 5904.
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id { get { return TermUtils.GetValue(_category5Id, 5904, this); } set { SetField(ref _category5Id, TermUtils.ValueForSet(value, 5904, this)); } }

        /// <summary>
        /// 分類５カテゴリー格納用
        /// </summary>
        private Category _category5;
        /// <summary>
        /// Category5 and Category5Id are set separately; neither setter touches the other.
        /// </summary>
        public virtual Category Category5 { get { return _category5; } set { SetField(ref _category5, value); } }

        /// <summary>
        /// 分類５カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category5, this); } }

        /// <summary>
        /// 分類６カテゴリー格納用
        /// </summary>
        private int? _category6Id;
        /// <summary>
        /// Category6Id uses key 5905.
        /// </summary>
        [Column("cate6_id")]
        public int? Category6Id { get { return TermUtils.GetValue(_category6Id, 5905, this); } set { SetField(ref _category6Id, TermUtils.ValueForSet(value, 5905, this)); } }

        /// <summary>
        /// 分類６カテゴリー格納用
        /// </summary>
        private Category _category6;
        /// <summary>
        /// Category6 is held as given, with no TermUtils call.
        /// </summary>
        public virtual Category Category6 { get { return _category6; } set { SetField(ref _category6, value); } }

        /// <summary>
        /// 分類６カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category6, this); } }

        /// <summary>
        /// 分類７カテゴリー格納用
        /// </summary>
        private int? _category7Id;
        /// <summary>
        /// Category7Id is keyed 5906.
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id { get { return TermUtils.GetValue(_category7Id, 5906, this); } set { SetField(ref _category7Id, TermUtils.ValueForSet(value, 5906, this)); } }

        /// <summary>
        /// 分類７カテゴリー格納用
        /// </summary>
        private Category _category7;
        /// <summary>
        /// Category7 is stored directly, independent of Category7Id.
        /// </summary>
        public virtual Category Category7 { get { return _category7; } set { SetField(ref _category7, value); } }

        /// <summary>
        /// 分類７カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category7, this); } }

        /// <summary>
        /// 分類８カテゴリー格納用
        /// </summary>
        private int? _category8Id;
        /// <summary>
        /// Category8Id uses key 5907.
        /// </summary>
        [Column("cate8_id")]
        public int? Category8Id { get { return TermUtils.GetValue(_category8Id, 5907, this); } set { SetField(ref _category8Id, TermUtils.ValueForSet(value, 5907, this)); } }

        /// <summary>
        /// 分類８カテゴリー格納用
        /// </summary>
        private Category _category8;
        /// <summary>
        /// Category8 bypasses TermUtils.
        /// </summary>
        public virtual Category Category8 { get { return _category8; } set { SetField(ref _category8, value); } }

        /// <summary>
        /// 分類８カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category8, this); } }

        /// <summary>
        /// 分類９カテゴリー格納用
        /// </summary>
        private int? _category9Id;
        /// <summary>
        /// Category9Id is keyed 5908.
        /// </summary>
        [Column("cate9_id")]
        public int? Category9Id { get { return TermUtils.GetValue(_category9Id, 5908, this); } set { SetField(ref _category9Id, TermUtils.ValueForSet(value, 5908, this)); } }

        /// <summary>
        /// 分類９カテゴリー格納用
        /// </summary>
        private Category _category9;
        /// <summary>
        /// Category9 is stored as given by SetField.
        /// </summary>
        public virtual Category Category9 { get { return _category9; } set { SetField(ref _category9, value); } }

        /// <summary>
        /// 分類９カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category9, this); } }

        /// <summary>
        /// 分類１０カテゴリー格納用
        /// </summary>
        private int? _category10Id;
        /// <summary>
        /// Category10Id uses key 5909, 5899 plus 10, and column cate10_id.
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id { get { return TermUtils.GetValue(_category10Id, 5909, this); } set { SetField(ref _category10Id, TermUtils.ValueForSet(value, 5909, this)); } }

        /// <summary>
        /// 分類１０カテゴリー格納用
        /// </summary>
        private Category _category10;
        /// <summary>
        /// Category10 is independent of Category10Id within this class.
        /// </summary>
        public virtual Category Category10 { get { return _category10; } set { SetField(ref _category10, value); } }

        /// <summary>
        /// 分類１０カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category10, this); } }

        /// <summary>
        /// 分類１１カテゴリー格納用
        /// </summary>
        private int? _category11Id;
        /// <summary>
        /// Category11Id is keyed 5910.
        /// </summary>
        [Column("cate11_id")]
        public int? Category11Id { get { return TermUtils.GetValue(_category11Id, 5910, this); } set { SetField(ref _category11Id, TermUtils.ValueForSet(value, 5910, this)); } }

        /// <summary>
        /// 分類１１カテゴリー格納用
        /// </summary>
        private Category _category11;
        /// <summary>
        /// Category11 is stored directly.
        /// </summary>
        public virtual Category Category11 { get { return _category11; } set { SetField(ref _category11, value); } }

        /// <summary>
        /// 分類１１カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category11, this); } }

        /// <summary>
        /// 分類１２カテゴリー格納用
        /// </summary>
        private int? _category12Id;
        /// <summary>
        /// Category12Id uses key 5911.
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id { get { return TermUtils.GetValue(_category12Id, 5911, this); } set { SetField(ref _category12Id, TermUtils.ValueForSet(value, 5911, this)); } }

        /// <summary>
        /// 分類１２カテゴリー格納用
        /// </summary>
        private Category _category12;
        /// <summary>
        /// Category12 bypasses TermUtils.
        /// </summary>
        public virtual Category Category12 { get { return _category12; } set { SetField(ref _category12, value); } }

        /// <summary>
        /// 分類１２カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category12, this); } }

        /// <summary>
        /// 分類１３カテゴリー格納用
        /// </summary>
        private int? _category13Id;
        /// <summary>
        /// Category13Id is keyed 5912.
        /// </summary>
        [Column("cate13_id")]
        public int? Category13Id { get { return TermUtils.GetValue(_category13Id, 5912, this); } set { SetField(ref _category13Id, TermUtils.ValueForSet(value, 5912, this)); } }

        /// <summary>
        /// 分類１３カテゴリー格納用
        /// </summary>
        private Category _category13;
        /// <summary>
        /// Category13 is held as given.
        /// </summary>
        public virtual Category Category13 { get { return _category13; } set { SetField(ref _category13, value); } }

        /// <summary>
        /// 分類１３カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category13, this); } }

        /// <summary>
        /// 分類１４カテゴリー格納用
        /// </summary>
        private int? _category14Id;
        /// <summary>
        /// Category14Id uses key 5913.
        /// </summary>
        [Column("cate14_id")]
        public int? Category14Id { get { return TermUtils.GetValue(_category14Id, 5913, this); } set { SetField(ref _category14Id, TermUtils.ValueForSet(value, 5913, this)); } }

        /// <summary>
        /// 分類１４カテゴリー格納用
        /// </summary>
        private Category _category14;
        /// <summary>
        /// Category14 is stored directly, without a key.
        /// </summary>
        public virtual Category Category14 { get { return _category14; } set { SetField(ref _category14, value); } }

        /// <summary>
        /// 分類１４カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category14, this); } }

        /// <summary>
        /// 分類１５カテゴリー格納用
        /// </summary>
        private int? _category15Id;
        /// <summary>
        /// Category15Id is keyed 5914.
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id { get { return TermUtils.GetValue(_category15Id, 5914, this); } set { SetField(ref _category15Id, TermUtils.ValueForSet(value, 5914, this)); } }

        /// <summary>
        /// 分類１５カテゴリー格納用
        /// </summary>
        private Category _category15;
        /// <summary>
        /// Category15 is independent of Category15Id here.
        /// </summary>
        public virtual Category Category15 { get { return _category15; } set { SetField(ref _category15, value); } }

        /// <summary>
        /// 分類１５カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category15, this); } }

        /// <summary>
        /// 分類１６カテゴリー格納用
        /// </summary>
        private int? _category16Id;
        /// <summary>
        /// Category16Id uses key 5915.
        /// </summary>
        [Column("cate16_id")]
        public int? Category16Id { get { return TermUtils.GetValue(_category16Id, 5915, this); } set { SetField(ref _category16Id, TermUtils.ValueForSet(value, 5915, this)); } }

        /// <summary>
        /// 分類１６カテゴリー格納用
        /// </summary>
        private Category _category16;
        /// <summary>
        /// Category16 bypasses TermUtils.
        /// </summary>
        public virtual Category Category16 { get { return _category16; } set { SetField(ref _category16, value); } }

        /// <summary>
        /// 分類１６カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category16, this); } }

        /// <summary>
        /// 分類１７カテゴリー格納用
        /// </summary>
        private int? _category17Id;
        /// <summary>
        /// Category17Id is keyed 5916.
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id { get { return TermUtils.GetValue(_category17Id, 5916, this); } set { SetField(ref _category17Id, TermUtils.ValueForSet(value, 5916, this)); } }

        /// <summary>
        /// 分類１７カテゴリー格納用
        /// </summary>
        private Category _category17;
        /// <summary>
        /// Category17 is stored as given.
        /// </summary>
        public virtual Category Category17 { get { return _category17; } set { SetField(ref _category17, value); } }

        /// <summary>
        /// 分類１７カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category17, this); } }

        /// <summary>
        /// 分類１８カテゴリー格納用
        /// </summary>
        private int? _category18Id;
        /// <summary>
        /// Category18Id uses key 5917.
        /// </summary>
        [Column("cate18_id")]
        public int? Category18Id { get { return TermUtils.GetValue(_category18Id, 5917, this); } set { SetField(ref _category18Id, TermUtils.ValueForSet(value, 5917, this)); } }

        /// <summary>
        /// 分類１８カテゴリー格納用
        /// </summary>
        private Category _category18;
        /// <summary>
        /// Category18 is stored directly.
        /// </summary>
        public virtual Category Category18 { get { return _category18; } set { SetField(ref _category18, value); } }

        /// <summary>
        /// 分類１８カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category18, this); } }

        /// <summary>
        /// 分類１９カテゴリー格納用
        /// </summary>
        private int? _category19Id;
        /// <summary>
        /// Category19Id is keyed 5918.
        /// </summary>
        [Column("cate19_id")]
        public int? Category19Id { get { return TermUtils.GetValue(_category19Id, 5918, this); } set { SetField(ref _category19Id, TermUtils.ValueForSet(value, 5918, this)); } }

        /// <summary>
        /// 分類１９カテゴリー格納用
        /// </summary>
        private Category _category19;
        /// <summary>
        /// Category19 bypasses TermUtils.
        /// </summary>
        public virtual Category Category19 { get { return _category19; } set { SetField(ref _category19, value); } }

        /// <summary>
        /// 分類１９カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category19, this); } }

        /// <summary>
        /// 分類２０カテゴリー格納用
        /// </summary>
        private int? _category20Id;
        /// <summary>
        /// Category20Id is the last category slot at key 5919; Period1 follows at 5920.
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id { get { return TermUtils.GetValue(_category20Id, 5919, this); } set { SetField(ref _category20Id, TermUtils.ValueForSet(value, 5919, this)); } }

        /// <summary>
        /// 分類２０カテゴリー格納用
        /// </summary>
        private Category _category20;
        /// <summary>
        /// Category20 is stored as given, independent of Category20Id.
        /// </summary>
        public virtual Category Category20 { get { return _category20; } set { SetField(ref _category20, value); } }

        /// <summary>
        /// 分類２０カテゴリーComboBox ItmesSource用
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items { get { return CategoryUtils.GetComboBoxItems(InfoTypes.T, CategoryNames.Category20, this); } }

        #endregion カテゴリー

        #region period
        /// <summary>
        /// period1格納用
        /// </summary>
        private int? _period1;
        /// <summary>
        /// period1
        /// </summary>
        [Column("period1")]
        public int? Period1 { get { return TermUtils.GetValue(_period1, 5920, this); } set { SetField(ref _period1, TermUtils.ValueForSet(value, 5920, this)); } }
        #endregion period

        /// <summary>
        /// データベースコンテキスト
        /// </summary>
        public PrisarixEntities Context { get; set; } = null;

        /// <summary>
        /// 分類カテゴリーのComboBox ItmesSource バインド値を変更する
        /// </summary>
        /// <param name="tgtCategory"></param>
        public void ChangeItemSourceBinding(string? tgtCategory, PrisarixEntities context)
        {
            try
            {
                // Context is stored before any notice is raised, so a getter run in response, such
                // as a CategoryNItems getter that receives this instance, can already reach the
                // new context. It is replaced even when tgtCategory matches no case.
                this.Context = context;
                // Matching is on the exact string, so only "1" to "20" select a list; null, "0",
                // "21" or "01" fall through to default and refresh nothing.
                switch (tgtCategory)
                {
                    // Example: tgtCategory "1" raises the notice for Category1Items, making
                    // bindings call CategoryUtils.GetComboBoxItems again for Category1.
                    case "1":
                        // The names here are string literals rather than nameof, so renaming a
                        // CategoryNItems property requires the matching literal here to change as
                        // well, or the notice no longer reaches that property.
                        OnPropertyChanged("Category1Items");
                        break;
                    // "2" refreshes Category2Items; each case raises exactly one notice and then
                    // leaves the switch.
                    case "2":
                        OnPropertyChanged("Category2Items");
                        break;
                    // "3" refreshes Category3Items.
                    case "3":
                        OnPropertyChanged("Category3Items");
                        break;
                    // "4" refreshes Category4Items.
                    case "4":
                        OnPropertyChanged("Category4Items");
                        break;
                    // "5" refreshes Category5Items.
                    case "5":
                        OnPropertyChanged("Category5Items");
                        break;
                    // "6" refreshes Category6Items.
                    case "6":
                        OnPropertyChanged("Category6Items");
                        break;
                    // "7" refreshes Category7Items.
                    case "7":
                        OnPropertyChanged("Category7Items");
                        break;
                    // "8" refreshes Category8Items.
                    case "8":
                        OnPropertyChanged("Category8Items");
                        break;
                    // "9" refreshes Category9Items.
                    case "9":
                        OnPropertyChanged("Category9Items");
                        break;
                    // Two-character values start here; "10" matches only this exact text, not
                    // "010" or "10 ".
                    case "10":
                        OnPropertyChanged("Category10Items");
                        break;
                    // "11" refreshes Category11Items.
                    case "11":
                        OnPropertyChanged("Category11Items");
                        break;
                    // "12" refreshes Category12Items.
                    case "12":
                        OnPropertyChanged("Category12Items");
                        break;
                    // "13" refreshes Category13Items.
                    case "13":
                        OnPropertyChanged("Category13Items");
                        break;
                    // "14" refreshes Category14Items.
                    case "14":
                        OnPropertyChanged("Category14Items");
                        break;
                    // "15" refreshes Category15Items.
                    case "15":
                        OnPropertyChanged("Category15Items");
                        break;
                    // "16" refreshes Category16Items.
                    case "16":
                        OnPropertyChanged("Category16Items");
                        break;
                    // "17" refreshes Category17Items.
                    case "17":
                        OnPropertyChanged("Category17Items");
                        break;
                    // "18" refreshes Category18Items.
                    case "18":
                        OnPropertyChanged("Category18Items");
                        break;
                    // "19" refreshes Category19Items.
                    case "19":
                        OnPropertyChanged("Category19Items");
                        break;
                    // "20" is the highest index handled, matching the twenty category slots.
                    case "20":
                        OnPropertyChanged("Category20Items");
                        break;
                    // Any other value, null included, raises no notice; only the Context
                    // assignment above has taken effect.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // 無視
            }
       }

        #region カテゴリー分類順序
        /// <summary>
        /// カテゴリー分類1順序
        /// </summary>
        [NotMapped]
        public int? Category1Order { get { return CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this); } }

        /// <summary>
        /// カテゴリー分類2順序
        /// </summary>
        [NotMapped]
        public int? Category2Order { get { return CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this); } }

        /// <summary>
        /// カテゴリー分類3順序
        /// </summary>
        [NotMapped]
        public int? Category3Order { get { return CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this); } }

        /// <summary>
        /// カテゴリー分類4順序
        /// </summary>
        [NotMapped]
        public int? Category4Order { get { return CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this); } }

        /// <summary>
        /// カテゴリー分類5順序
        /// </summary>
        [NotMapped]
        public int? Category5Order { get { return CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this); } }

        /// <summary>
        /// カテゴリー分類6順序
        /// </summary>
        [NotMapped]
        public int? Category6Order { get { return CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this); } }

        /// <summary>
        /// カテゴリー分類7順序
        /// </summary>
        [NotMapped]
        public int? Category7Order { get { return CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this); } }

        /// <summary>
        /// カテゴリー分類8順序
        /// </summary>
        [NotMapped]
        public int? Category8Order { get { return CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this); } }

        /// <summary>
        /// カテゴリー分類9順序
        /// </summary>
        [NotMapped]
        public int? Category9Order { get { return CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this); } }

        /// <summary>
        /// カテゴリー分類10順序
        /// </summary>
        [NotMapped]
        public int? Category10Order { get { return CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this); } }

        /// <summary>
        /// カテゴリー分類11順序
        /// </summary>
        [NotMapped]
        public int? Category11Order { get { return CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this); } }

        /// <summary>
        /// カテゴリー分類12順序
        /// </summary>
        [NotMapped]
        public int? Category12Order { get { return CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this); } }

        /// <summary>
        /// カテゴリー分類13順序
        /// </summary>
        [NotMapped]
        public int? Category13Order { get { return CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this); } }

        /// <summary>
        /// カテゴリー分類14順序
        /// </summary>
        [NotMapped]
        public int? Category14Order { get { return CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this); } }

        /// <summary>
        /// カテゴリー分類15順序
        /// </summary>
        [NotMapped]
        public int? Category15Order { get { return CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this); } }

        /// <summary>
        /// カテゴリー分類16順序
        /// </summary>
        [NotMapped]
        public int? Category16Order { get { return CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this); } }

        /// <summary>
        /// カテゴリー分類17順序
        /// </summary>
        [NotMapped]
        public int? Category17Order { get { return CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this); } }

        /// <summary>
        /// カテゴリー分類18順序
        /// </summary>
        [NotMapped]
        public int? Category18Order { get { return CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this); } }

        /// <summary>
        /// カテゴリー分類19順序
        /// </summary>
        [NotMapped]
        public int? Category19Order { get { return CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this); } }

        /// <summary>
        /// カテゴリー分類20順序
        /// </summary>
        [NotMapped]
        public int? Category20Order { get { return CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this); } }
        #endregion カテゴリー分類順序

        /// <summary>
        /// Type is fixed to InfoTypes.T when the object is built and has no setter; the
        /// CategoryNItems getters pass the same InfoTypes.T literal rather than reading this
        /// property.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.T;

    }
}
