/*
 * Holds one record of the R information type as a wide, fixed row. The row has an id, one hundred
 * text columns, twenty columns each of decimals, integers, booleans, dates, time spans and
 * category ids, and a period column. Every column-mapped value except Id is read through
 * TermUtils.GetValue and written through the ValueForSet extension, each property passing its own
 * number, and every store goes through the inherited SetField. Text setters then announce a
 * derived shortened property, while the Date1 setter recomputes Period1 and copies a date onto
 * Base. Category choice lists and sort orders are not stored but computed on each read from
 * CategoryUtils and the category ids. ChangeItemSourceBinding replaces Context before telling
 * bound views to re-read one of those lists.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity {
    /// <summary>
    /// SetField, OnPropertyChanged, Base and CreatedAt are used throughout but declared elsewhere
    /// in the hierarchy. The per-property numbers form one contiguous run: text 5100 to 5199,
    /// decimals 5200 to 5219, integers 5220 to 5239, booleans 5240 to 5259, dates 5260 to 5279,
    /// time spans 5280 to 5299, category ids 5300 to 5319 and Period1 5320. No two properties share
    /// a number, so a new column needs an unused one. Both accessors of a property pass the same
    /// value.
    /// </summary>
    public class InfoR : InfoBase, InfoInterface, ISystemProperty {
        /// <summary>
        /// _check backs the NotMapped Check flag, so it is never written to or read from a column
        /// and starts false on every new instance, including one just loaded.
        /// </summary>
        private bool _check;

        [NotMapped]
        public bool Check {
            get => _check;
            set => SetField(ref _check, value);
        }

        /// <summary>
        /// Id maps to column id as a plain auto-property, so assigning it raises no notice and
        /// skips the number-based read and write handling that every other column gets.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// _text1 holds the value after ValueForSet has transformed it; code inside the class that
        /// read the field directly would skip TermUtils.GetValue and could see something different
        /// from what Text1 returns.
        /// </summary>
        private string _text1;

        /// <summary>
        /// Each TextN maps to column textN and uses the number 5099 plus N in both accessors; for
        /// Text1 that is 5100.
        /// </summary>
        [Column("text1")]
        public string Text1 {
            // The field goes to TermUtils.GetValue by value together with 5100 and this entity, so
            // the call cannot reassign _text1 through that argument; the caller receives whatever
            // GetValue returns.
            get => TermUtils.GetValue<string>(_text1, 5100, this);
            // ValueForSet is invoked in extension form on the incoming string, so assigning null
            // reaches ValueForSet rather than throwing at the call; how null is treated is decided
            // there, and SetField stores its result, not the raw value.
            set {
                // SetField takes the field by ref, which lets the inherited helper store into this
                // private field; its bool result is the only gate for the TextShort1 notice, and
                // when it is false the setter does nothing further.
                if (SetField(ref _text1, value.ValueForSet(5100, this))) {
                    // TextShort1 has no setter and is computed from Text1, so nothing else would
                    // announce that it changed; without this call a view bound to the short form
                    // keeps showing the old text after Text1 is edited.
                    OnPropertyChanged(nameof(TextShort1));
                }
            }
        }

        private string _text2;

        [Column("text2")]
        public string Text2 {
            // Text2 passes 5101 (5099 + 2) on both the read and write paths; the two literals are
            // independent, so editing one without the other breaks the pairing the rest of the
            // class keeps.
            get => TermUtils.GetValue<string>(_text2, 5101, this);
            set {
                if (SetField(ref _text2, value.ValueForSet(5101, this))) {
                    // Each setter announces the short property with its own index; a block copied
                    // to add a column must renumber this name, the column name, the field and both
                    // numbers together, or the wrong short text is refreshed.
                    OnPropertyChanged(nameof(TextShort2));
                }
            }
        }

        private string _text3;

        /// <summary>
        /// Text3 maps to column text3 with number 5102. The column name comes from the attribute,
        /// not the property name, so renaming Text3 leaves the mapped column unchanged.
        /// </summary>
        [Column("text3")]
        public string Text3 {
            get => TermUtils.GetValue<string>(_text3, 5102, this);
            set {
                // When SetField reports true, Text3's new value is already stored before
                // TextShort3 is announced, so a handler that reads TextShort3 at once goes through
                // the getter and sees the updated text.
                if (SetField(ref _text3, value.ValueForSet(5102, this))) {
                    OnPropertyChanged(nameof(TextShort3));
                }
            }
        }

        private string _text4;

        /// <summary>
        /// Text4 maps to column text4 and uses 5103 (5099 + 4) in both GetValue and ValueForSet.
        /// </summary>
        [Column("text4")]
        public string Text4 {
            get => TermUtils.GetValue<string>(_text4, 5103, this);
            set {
                if (SetField(ref _text4, value.ValueForSet(5103, this))) {
                    OnPropertyChanged(nameof(TextShort4));
                }
            }
        }

        private string _text5;

        /// <summary>
        /// Text5 uses 5104. The text numbers run without gaps from 5100 for Text1 to 5199 for
        /// Text100, and the decimal block starts right after at 5200.
        /// </summary>
        [Column("text5")]
        public string Text5 {
            get => TermUtils.GetValue<string>(_text5, 5104, this);
            set {
                if (SetField(ref _text5, value.ValueForSet(5104, this))) {
                    OnPropertyChanged(nameof(TextShort5));
                }
            }
        }

        private string _text6;

        /// <summary>
        /// Text6 uses 5105. Like every text property it passes this entity to both helpers, so they
        /// receive the whole row along with the number, not only the field.
        /// </summary>
        [Column("text6")]
        public string Text6 {
            get => TermUtils.GetValue<string>(_text6, 5105, this);
            set {
                if (SetField(ref _text6, value.ValueForSet(5105, this))) {
                    OnPropertyChanged(nameof(TextShort6));
                }
            }
        }

        private string _text7;

        [Column("text7")]
        public string Text7 {
            // Reading Text7 calls GetValue with 5106 on every access; this getter keeps no cached
            // copy, so repeated reads repeat the call.
            get => TermUtils.GetValue<string>(_text7, 5106, this);
            set {
                if (SetField(ref _text7, value.ValueForSet(5106, this))) {
                    OnPropertyChanged(nameof(TextShort7));
                }
            }
        }

        private string _text8;

        /// <summary>
        /// Text8 maps to text8 with 5107; its field _text8 is private and written only by this
        /// setter.
        /// </summary>
        [Column("text8")]
        public string Text8 {
            get => TermUtils.GetValue<string>(_text8, 5107, this);
            set {
                if (SetField(ref _text8, value.ValueForSet(5107, this))) {
                    OnPropertyChanged(nameof(TextShort8));
                }
            }
        }

        private string _text9;

        /// <summary>
        /// Text9 maps to text9 with 5108. The only processing before storage is ValueForSet; the
        /// property itself checks neither length nor content.
        /// </summary>
        [Column("text9")]
        public string Text9 {
            get => TermUtils.GetValue<string>(_text9, 5108, this);
            set {
                if (SetField(ref _text9, value.ValueForSet(5108, this))) {
                    OnPropertyChanged(nameof(TextShort9));
                }
            }
        }

        private string _text10;

        /// <summary>
        /// Text10 is the first two-digit index: column text10, number 5109, short property
        /// TextShort10. The number is 5099 + N, so its last digits run one behind the index;
        /// appending N to 51 would give 5110, which belongs to Text11.
        /// </summary>
        [Column("text10")]
        public string Text10 {
            get => TermUtils.GetValue<string>(_text10, 5109, this);
            set {
                if (SetField(ref _text10, value.ValueForSet(5109, this))) {
                    OnPropertyChanged(nameof(TextShort10));
                }
            }
        }

        private string _text11;

        /// <summary>
        /// Text11 uses 5110 (5099 + 11); a guess of 5111 taken from the index would land on
        /// Text12's number instead.
        /// </summary>
        [Column("text11")]
        public string Text11 {
            get => TermUtils.GetValue<string>(_text11, 5110, this);
            set {
                if (SetField(ref _text11, value.ValueForSet(5110, this))) {
                    OnPropertyChanged(nameof(TextShort11));
                }
            }
        }

        private string _text12;

        /// <summary>
        /// Text12 maps to text12 with 5111.
        /// </summary>
        [Column("text12")]
        public string Text12 {
            // The getter result for Text12, computed with 5111, is also what TextShort12 shortens,
            // because the short property reads Text12 rather than _text12.
            get => TermUtils.GetValue<string>(_text12, 5111, this);
            set {
                if (SetField(ref _text12, value.ValueForSet(5111, this))) {
                    OnPropertyChanged(nameof(TextShort12));
                }
            }
        }

        private string _text13;

        /// <summary>
        /// Text13 maps to text13 with 5112; reading it through the property, not the field, keeps
        /// GetValue in the path.
        /// </summary>
        [Column("text13")]
        public string Text13 {
            get => TermUtils.GetValue<string>(_text13, 5112, this);
            set {
                if (SetField(ref _text13, value.ValueForSet(5112, this))) {
                    OnPropertyChanged(nameof(TextShort13));
                }
            }
        }

        private string _text14;

        /// <summary>
        /// Text14 uses 5113; like every text setter it hands _text14 to SetField by ref, never
        /// assigning the field directly.
        /// </summary>
        [Column("text14")]
        public string Text14 {
            get => TermUtils.GetValue<string>(_text14, 5113, this);
            set {
                if (SetField(ref _text14, value.ValueForSet(5113, this))) {
                    OnPropertyChanged(nameof(TextShort14));
                }
            }
        }

        private string _text15;

        /// <summary>
        /// Text15 maps to text15 with 5114. Its private field is the only storage, and nothing else
        /// in the class writes _text15, so every change passes through this setter and its
        /// ValueForSet call.
        /// </summary>
        [Column("text15")]
        public string Text15 {
            get => TermUtils.GetValue<string>(_text15, 5114, this);
            set {
                if (SetField(ref _text15, value.ValueForSet(5114, this))) {
                    OnPropertyChanged(nameof(TextShort15));
                }
            }
        }

        private string _text16;

        /// <summary>
        /// Text16 maps to text16 with 5115; the setter's only work beyond ValueForSet and SetField
        /// is the TextShort16 notice.
        /// </summary>
        [Column("text16")]
        public string Text16 {
            get => TermUtils.GetValue<string>(_text16, 5115, this);
            set {
                if (SetField(ref _text16, value.ValueForSet(5115, this))) {
                    OnPropertyChanged(nameof(TextShort16));
                }
            }
        }

        private string _text17;

        /// <summary>
        /// Text17 uses 5116 (5099 + 17).
        /// </summary>
        [Column("text17")]
        public string Text17 {
            get => TermUtils.GetValue<string>(_text17, 5116, this);
            set {
                if (SetField(ref _text17, value.ValueForSet(5116, this))) {
                    OnPropertyChanged(nameof(TextShort17));
                }
            }
        }

        private string _text18;

        /// <summary>
        /// Text18 uses 5117; a write that SetField reports as unchanged leaves TextShort18
        /// unannounced.
        /// </summary>
        [Column("text18")]
        public string Text18 {
            get => TermUtils.GetValue<string>(_text18, 5117, this);
            set {
                if (SetField(ref _text18, value.ValueForSet(5117, this))) {
                    OnPropertyChanged(nameof(TextShort18));
                }
            }
        }

        private string _text19;

        /// <summary>
        /// Text19 maps to text19 with 5118, one below the 5119 that closes the second ten with
        /// Text20.
        /// </summary>
        [Column("text19")]
        public string Text19 {
            get => TermUtils.GetValue<string>(_text19, 5118, this);
            set {
                if (SetField(ref _text19, value.ValueForSet(5118, this))) {
                    OnPropertyChanged(nameof(TextShort19));
                }
            }
        }

        private string _text20;

        [Column("text20")]
        public string Text20 {
            // Text20 uses 5119; its getter, like all text getters, returns the generic GetValue
            // result typed as string.
            get => TermUtils.GetValue<string>(_text20, 5119, this);
            set {
                // The store happens before the notice, in that order, so handlers reacting to
                // TextShort20 never observe the previous _text20.
                if (SetField(ref _text20, value.ValueForSet(5119, this))) {
                    OnPropertyChanged(nameof(TextShort20));
                }
            }
        }

        private string _text21;

        /// <summary>
        /// Text21 maps to column text21 with 5120 (5099 + 21), so a number ending in 20 belongs to
        /// index 21, not 20.
        /// </summary>
        [Column("text21")]
        public string Text21 {
            get => TermUtils.GetValue<string>(_text21, 5120, this);
            set {
                if (SetField(ref _text21, value.ValueForSet(5120, this))) {
                    OnPropertyChanged(nameof(TextShort21));
                }
            }
        }

        private string _text22;

        /// <summary>
        /// Text22 uses 5121; its value reaches the short form only through the Text22 getter.
        /// </summary>
        [Column("text22")]
        public string Text22 {
            get => TermUtils.GetValue<string>(_text22, 5121, this);
            set {
                if (SetField(ref _text22, value.ValueForSet(5121, this))) {
                    OnPropertyChanged(nameof(TextShort22));
                }
            }
        }

        private string _text23;

        [Column("text23")]
        public string Text23 {
            get => TermUtils.GetValue<string>(_text23, 5122, this);
            set {
                if (SetField(ref _text23, value.ValueForSet(5122, this))) {
                    OnPropertyChanged(nameof(TextShort23));
                }
            }
        }

        private string _text24;

        /// <summary>
        /// Text24 maps to text24 with 5123.
        /// </summary>
        [Column("text24")]
        public string Text24 {
            get => TermUtils.GetValue<string>(_text24, 5123, this);
            set {
                if (SetField(ref _text24, value.ValueForSet(5123, this))) {
                    OnPropertyChanged(nameof(TextShort24));
                }
            }
        }

        private string _text25;

        /// <summary>
        /// Text25 uses 5124. Assigning the text it already holds still runs ValueForSet and
        /// SetField; whether that counts as a change, and so whether TextShort25 is announced, is
        /// decided by SetField's result.
        /// </summary>
        [Column("text25")]
        public string Text25 {
            get => TermUtils.GetValue<string>(_text25, 5124, this);
            set {
                if (SetField(ref _text25, value.ValueForSet(5124, this))) {
                    OnPropertyChanged(nameof(TextShort25));
                }
            }
        }

        private string _text26;

        /// <summary>
        /// Text26 uses 5125. The setter body holds no try block, so an exception from ValueForSet
        /// or SetField propagates to whoever assigned Text26.
        /// </summary>
        [Column("text26")]
        public string Text26 {
            get => TermUtils.GetValue<string>(_text26, 5125, this);
            set {
                if (SetField(ref _text26, value.ValueForSet(5125, this))) {
                    OnPropertyChanged(nameof(TextShort26));
                }
            }
        }

        private string _text27;

        [Column("text27")]
        public string Text27 {
            get => TermUtils.GetValue<string>(_text27, 5126, this);
            set {
                if (SetField(ref _text27, value.ValueForSet(5126, this))) {
                    OnPropertyChanged(nameof(TextShort27));
                }
            }
        }

        private string _text28;

        /// <summary>
        /// Text28 maps to text28 with 5127; value in the setter is the incoming string before
        /// ValueForSet transforms it.
        /// </summary>
        [Column("text28")]
        public string Text28 {
            get => TermUtils.GetValue<string>(_text28, 5127, this);
            set {
                if (SetField(ref _text28, value.ValueForSet(5127, this))) {
                    OnPropertyChanged(nameof(TextShort28));
                }
            }
        }

        private string _text29;

        [Column("text29")]
        public string Text29 {
            get => TermUtils.GetValue<string>(_text29, 5128, this);
            set {
                if (SetField(ref _text29, value.ValueForSet(5128, this))) {
                    OnPropertyChanged(nameof(TextShort29));
                }
            }
        }

        private string _text30;

        /// <summary>
        /// Text30 maps to text30 with 5129.
        /// </summary>
        [Column("text30")]
        public string Text30 {
            get => TermUtils.GetValue<string>(_text30, 5129, this);
            set {
                if (SetField(ref _text30, value.ValueForSet(5129, this))) {
                    // nameof keeps this notice tied to the TextShort30 property at compile time,
                    // so renaming that property updates or breaks this line instead of leaving a
                    // stale string behind.
                    OnPropertyChanged(nameof(TextShort30));
                }
            }
        }

        private string _text31;

        [Column("text31")]
        public string Text31 {
            get => TermUtils.GetValue<string>(_text31, 5130, this);
            set {
                if (SetField(ref _text31, value.ValueForSet(5130, this))) {
                    OnPropertyChanged(nameof(TextShort31));
                }
            }
        }

        private string _text32;

        /// <summary>
        /// Text32 uses 5131 (5099 + 32).
        /// </summary>
        [Column("text32")]
        public string Text32 {
            get => TermUtils.GetValue<string>(_text32, 5131, this);
            set {
                if (SetField(ref _text32, value.ValueForSet(5131, this))) {
                    OnPropertyChanged(nameof(TextShort32));
                }
            }
        }

        private string _text33;

        /// <summary>
        /// Text33 maps to text33 and uses 5132; its setter follows the same three steps as every
        /// text setter: transform with ValueForSet, store with SetField, then announce TextShort33
        /// if SetField returned true.
        /// </summary>
        [Column("text33")]
        public string Text33 {
            get => TermUtils.GetValue<string>(_text33, 5132, this);
            set {
                if (SetField(ref _text33, value.ValueForSet(5132, this))) {
                    OnPropertyChanged(nameof(TextShort33));
                }
            }
        }

        private string _text34;

        [Column("text34")]
        public string Text34 {
            get => TermUtils.GetValue<string>(_text34, 5133, this);
            set {
                if (SetField(ref _text34, value.ValueForSet(5133, this))) {
                    OnPropertyChanged(nameof(TextShort34));
                }
            }
        }

        private string _text35;

        /// <summary>
        /// Text35 uses 5134; the setter stores into _text35 only through SetField's ref parameter.
        /// </summary>
        [Column("text35")]
        public string Text35 {
            get => TermUtils.GetValue<string>(_text35, 5134, this);
            set {
                if (SetField(ref _text35, value.ValueForSet(5134, this))) {
                    OnPropertyChanged(nameof(TextShort35));
                }
            }
        }

        private string _text36;

        [Column("text36")]
        public string Text36 {
            get => TermUtils.GetValue<string>(_text36, 5135, this);
            set {
                if (SetField(ref _text36, value.ValueForSet(5135, this))) {
                    OnPropertyChanged(nameof(TextShort36));
                }
            }
        }

        private string _text37;

        /// <summary>
        /// Text37 maps to text37 with 5136, worked as 5099 + 37.
        /// </summary>
        [Column("text37")]
        public string Text37 {
            get => TermUtils.GetValue<string>(_text37, 5136, this);
            set {
                if (SetField(ref _text37, value.ValueForSet(5136, this))) {
                    OnPropertyChanged(nameof(TextShort37));
                }
            }
        }

        private string _text38;

        [Column("text38")]
        public string Text38 {
            get => TermUtils.GetValue<string>(_text38, 5137, this);
            set {
                if (SetField(ref _text38, value.ValueForSet(5137, this))) {
                    OnPropertyChanged(nameof(TextShort38));
                }
            }
        }

        private string _text39;

        [Column("text39")]
        public string Text39 {
            get => TermUtils.GetValue<string>(_text39, 5138, this);
            set {
                if (SetField(ref _text39, value.ValueForSet(5138, this))) {
                    OnPropertyChanged(nameof(TextShort39));
                }
            }
        }

        private string _text40;

        /// <summary>
        /// Text40 uses 5139, ending the fourth ten. The generic argument string matches the field
        /// type, so the GetValue result needs no cast.
        /// </summary>
        [Column("text40")]
        public string Text40 {
            get => TermUtils.GetValue<string>(_text40, 5139, this);
            set {
                if (SetField(ref _text40, value.ValueForSet(5139, this))) {
                    OnPropertyChanged(nameof(TextShort40));
                }
            }
        }

        private string _text41;

        [Column("text41")]
        public string Text41 {
            get => TermUtils.GetValue<string>(_text41, 5140, this);
            set {
                if (SetField(ref _text41, value.ValueForSet(5140, this))) {
                    OnPropertyChanged(nameof(TextShort41));
                }
            }
        }

        private string _text42;

        /// <summary>
        /// Text42 uses 5141; the short property it announces is TextShort42, declared at the
        /// matching position in the short block.
        /// </summary>
        [Column("text42")]
        public string Text42 {
            get => TermUtils.GetValue<string>(_text42, 5141, this);
            set {
                if (SetField(ref _text42, value.ValueForSet(5141, this))) {
                    OnPropertyChanged(nameof(TextShort42));
                }
            }
        }

        private string _text43;

        [Column("text43")]
        public string Text43 {
            get => TermUtils.GetValue<string>(_text43, 5142, this);
            set {
                if (SetField(ref _text43, value.ValueForSet(5142, this))) {
                    OnPropertyChanged(nameof(TextShort43));
                }
            }
        }

        private string _text44;

        [Column("text44")]
        public string Text44 {
            get => TermUtils.GetValue<string>(_text44, 5143, this);
            set {
                if (SetField(ref _text44, value.ValueForSet(5143, this))) {
                    OnPropertyChanged(nameof(TextShort44));
                }
            }
        }

        private string _text45;

        /// <summary>
        /// Text45 maps to text45 with 5144. Only this setter raises the TextShort45 notice; no
        /// other member of the class refers to that property.
        /// </summary>
        [Column("text45")]
        public string Text45 {
            get => TermUtils.GetValue<string>(_text45, 5144, this);
            set {
                if (SetField(ref _text45, value.ValueForSet(5144, this))) {
                    OnPropertyChanged(nameof(TextShort45));
                }
            }
        }

        private string _text46;

        [Column("text46")]
        public string Text46 {
            get => TermUtils.GetValue<string>(_text46, 5145, this);
            set {
                if (SetField(ref _text46, value.ValueForSet(5145, this))) {
                    OnPropertyChanged(nameof(TextShort46));
                }
            }
        }

        private string _text47;

        /// <summary>
        /// Text47 uses 5146. The getter supplies no default of its own; an unset field yields
        /// whatever GetValue returns for null.
        /// </summary>
        [Column("text47")]
        public string Text47 {
            get => TermUtils.GetValue<string>(_text47, 5146, this);
            set {
                if (SetField(ref _text47, value.ValueForSet(5146, this))) {
                    OnPropertyChanged(nameof(TextShort47));
                }
            }
        }

        private string _text48;

        [Column("text48")]
        public string Text48 {
            get => TermUtils.GetValue<string>(_text48, 5147, this);
            set {
                if (SetField(ref _text48, value.ValueForSet(5147, this))) {
                    OnPropertyChanged(nameof(TextShort48));
                }
            }
        }

        private string _text49;

        [Column("text49")]
        public string Text49 {
            get => TermUtils.GetValue<string>(_text49, 5148, this);
            set {
                if (SetField(ref _text49, value.ValueForSet(5148, this))) {
                    OnPropertyChanged(nameof(TextShort49));
                }
            }
        }

        private string _text50;

        /// <summary>
        /// Text50 sits at the midpoint with 5149; Text51 follows with 5150, the first number of the
        /// upper half of the text block.
        /// </summary>
        [Column("text50")]
        public string Text50 {
            get => TermUtils.GetValue<string>(_text50, 5149, this);
            set {
                if (SetField(ref _text50, value.ValueForSet(5149, this))) {
                    OnPropertyChanged(nameof(TextShort50));
                }
            }
        }

        private string _text51;

        [Column("text51")]
        public string Text51 {
            get => TermUtils.GetValue<string>(_text51, 5150, this);
            set {
                if (SetField(ref _text51, value.ValueForSet(5150, this))) {
                    OnPropertyChanged(nameof(TextShort51));
                }
            }
        }

        private string _text52;

        /// <summary>
        /// Text52 maps to text52 with 5151.
        /// </summary>
        [Column("text52")]
        public string Text52 {
            get => TermUtils.GetValue<string>(_text52, 5151, this);
            set {
                if (SetField(ref _text52, value.ValueForSet(5151, this))) {
                    OnPropertyChanged(nameof(TextShort52));
                }
            }
        }

        private string _text53;

        [Column("text53")]
        public string Text53 {
            get => TermUtils.GetValue<string>(_text53, 5152, this);
            set {
                if (SetField(ref _text53, value.ValueForSet(5152, this))) {
                    OnPropertyChanged(nameof(TextShort53));
                }
            }
        }

        private string _text54;

        [Column("text54")]
        public string Text54 {
            get => TermUtils.GetValue<string>(_text54, 5153, this);
            set {
                if (SetField(ref _text54, value.ValueForSet(5153, this))) {
                    OnPropertyChanged(nameof(TextShort54));
                }
            }
        }

        private string _text55;

        /// <summary>
        /// Text55 uses 5154; both accessors hand this entity to the helpers along with that number.
        /// </summary>
        [Column("text55")]
        public string Text55 {
            get => TermUtils.GetValue<string>(_text55, 5154, this);
            set {
                if (SetField(ref _text55, value.ValueForSet(5154, this))) {
                    OnPropertyChanged(nameof(TextShort55));
                }
            }
        }

        private string _text56;

        [Column("text56")]
        public string Text56 {
            get => TermUtils.GetValue<string>(_text56, 5155, this);
            set {
                if (SetField(ref _text56, value.ValueForSet(5155, this))) {
                    OnPropertyChanged(nameof(TextShort56));
                }
            }
        }

        private string _text57;

        /// <summary>
        /// Text57 uses 5156; its setter has the same shape as every other text setter, so a change
        /// to the pattern applies to all hundred blocks.
        /// </summary>
        [Column("text57")]
        public string Text57 {
            get => TermUtils.GetValue<string>(_text57, 5156, this);
            set {
                if (SetField(ref _text57, value.ValueForSet(5156, this))) {
                    OnPropertyChanged(nameof(TextShort57));
                }
            }
        }

        private string _text58;

        [Column("text58")]
        public string Text58 {
            get => TermUtils.GetValue<string>(_text58, 5157, this);
            set {
                if (SetField(ref _text58, value.ValueForSet(5157, this))) {
                    OnPropertyChanged(nameof(TextShort58));
                }
            }
        }

        private string _text59;

        [Column("text59")]
        public string Text59 {
            get => TermUtils.GetValue<string>(_text59, 5158, this);
            set {
                if (SetField(ref _text59, value.ValueForSet(5158, this))) {
                    OnPropertyChanged(nameof(TextShort59));
                }
            }
        }

        private string _text60;

        /// <summary>
        /// Text60 uses 5159, ending the sixth ten; reading Text60 and reading TextShort60 each
        /// cause their own GetValue call with that number.
        /// </summary>
        [Column("text60")]
        public string Text60 {
            get => TermUtils.GetValue<string>(_text60, 5159, this);
            set {
                if (SetField(ref _text60, value.ValueForSet(5159, this))) {
                    OnPropertyChanged(nameof(TextShort60));
                }
            }
        }

        private string _text61;

        [Column("text61")]
        public string Text61 {
            get => TermUtils.GetValue<string>(_text61, 5160, this);
            set {
                if (SetField(ref _text61, value.ValueForSet(5160, this))) {
                    OnPropertyChanged(nameof(TextShort61));
                }
            }
        }

        private string _text62;

        /// <summary>
        /// Text62 uses 5161 (5099 + 62).
        /// </summary>
        [Column("text62")]
        public string Text62 {
            get => TermUtils.GetValue<string>(_text62, 5161, this);
            set {
                if (SetField(ref _text62, value.ValueForSet(5161, this))) {
                    OnPropertyChanged(nameof(TextShort62));
                }
            }
        }

        private string _text63;

        [Column("text63")]
        public string Text63 {
            get => TermUtils.GetValue<string>(_text63, 5162, this);
            set {
                if (SetField(ref _text63, value.ValueForSet(5162, this))) {
                    OnPropertyChanged(nameof(TextShort63));
                }
            }
        }

        private string _text64;

        /// <summary>
        /// Text64 uses 5163; _text64 is written only here, so ValueForSet and the TextShort64
        /// notice cover every change to it.
        /// </summary>
        [Column("text64")]
        public string Text64 {
            get => TermUtils.GetValue<string>(_text64, 5163, this);
            set {
                if (SetField(ref _text64, value.ValueForSet(5163, this))) {
                    OnPropertyChanged(nameof(TextShort64));
                }
            }
        }

        private string _text65;

        [Column("text65")]
        public string Text65 {
            get => TermUtils.GetValue<string>(_text65, 5164, this);
            set {
                if (SetField(ref _text65, value.ValueForSet(5164, this))) {
                    OnPropertyChanged(nameof(TextShort65));
                }
            }
        }

        private string _text66;

        [Column("text66")]
        public string Text66 {
            get => TermUtils.GetValue<string>(_text66, 5165, this);
            set {
                if (SetField(ref _text66, value.ValueForSet(5165, this))) {
                    OnPropertyChanged(nameof(TextShort66));
                }
            }
        }

        private string _text67;

        /// <summary>
        /// Text67 maps to text67 with 5166.
        /// </summary>
        [Column("text67")]
        public string Text67 {
            get => TermUtils.GetValue<string>(_text67, 5166, this);
            set {
                if (SetField(ref _text67, value.ValueForSet(5166, this))) {
                    OnPropertyChanged(nameof(TextShort67));
                }
            }
        }

        private string _text68;

        [Column("text68")]
        public string Text68 {
            get => TermUtils.GetValue<string>(_text68, 5167, this);
            set {
                if (SetField(ref _text68, value.ValueForSet(5167, this))) {
                    OnPropertyChanged(nameof(TextShort68));
                }
            }
        }

        private string _text69;

        [Column("text69")]
        public string Text69 {
            get => TermUtils.GetValue<string>(_text69, 5168, this);
            set {
                if (SetField(ref _text69, value.ValueForSet(5168, this))) {
                    OnPropertyChanged(nameof(TextShort69));
                }
            }
        }

        private string _text70;

        /// <summary>
        /// Text70 uses 5169. Its short form TextShort70 is declared further down with the other
        /// short properties, in the same index order.
        /// </summary>
        [Column("text70")]
        public string Text70 {
            get => TermUtils.GetValue<string>(_text70, 5169, this);
            set {
                if (SetField(ref _text70, value.ValueForSet(5169, this))) {
                    OnPropertyChanged(nameof(TextShort70));
                }
            }
        }

        private string _text71;

        [Column("text71")]
        public string Text71 {
            get => TermUtils.GetValue<string>(_text71, 5170, this);
            set {
                if (SetField(ref _text71, value.ValueForSet(5170, this))) {
                    OnPropertyChanged(nameof(TextShort71));
                }
            }
        }

        private string _text72;

        /// <summary>
        /// Text72 uses 5171; null is a valid value for this string property and reaches ValueForSet
        /// in extension form.
        /// </summary>
        [Column("text72")]
        public string Text72 {
            get => TermUtils.GetValue<string>(_text72, 5171, this);
            set {
                if (SetField(ref _text72, value.ValueForSet(5171, this))) {
                    OnPropertyChanged(nameof(TextShort72));
                }
            }
        }

        private string _text73;

        [Column("text73")]
        public string Text73 {
            get => TermUtils.GetValue<string>(_text73, 5172, this);
            set {
                if (SetField(ref _text73, value.ValueForSet(5172, this))) {
                    OnPropertyChanged(nameof(TextShort73));
                }
            }
        }

        private string _text74;

        [Column("text74")]
        public string Text74 {
            get => TermUtils.GetValue<string>(_text74, 5173, this);
            set {
                if (SetField(ref _text74, value.ValueForSet(5173, this))) {
                    OnPropertyChanged(nameof(TextShort74));
                }
            }
        }

        private string _text75;

        /// <summary>
        /// Text75 maps to text75 with 5174; as a string field, _text75 is null on a new instance
        /// until something assigns it.
        /// </summary>
        [Column("text75")]
        public string Text75 {
            get => TermUtils.GetValue<string>(_text75, 5174, this);
            set {
                if (SetField(ref _text75, value.ValueForSet(5174, this))) {
                    OnPropertyChanged(nameof(TextShort75));
                }
            }
        }

        private string _text76;

        [Column("text76")]
        public string Text76 {
            get => TermUtils.GetValue<string>(_text76, 5175, this);
            set {
                if (SetField(ref _text76, value.ValueForSet(5175, this))) {
                    OnPropertyChanged(nameof(TextShort76));
                }
            }
        }

        private string _text77;

        /// <summary>
        /// Text77 uses 5176.
        /// </summary>
        [Column("text77")]
        public string Text77 {
            get => TermUtils.GetValue<string>(_text77, 5176, this);
            set {
                if (SetField(ref _text77, value.ValueForSet(5176, this))) {
                    OnPropertyChanged(nameof(TextShort77));
                }
            }
        }

        private string _text78;

        [Column("text78")]
        public string Text78 {
            get => TermUtils.GetValue<string>(_text78, 5177, this);
            set {
                if (SetField(ref _text78, value.ValueForSet(5177, this))) {
                    OnPropertyChanged(nameof(TextShort78));
                }
            }
        }

        private string _text79;

        [Column("text79")]
        public string Text79 {
            get => TermUtils.GetValue<string>(_text79, 5178, this);
            set {
                if (SetField(ref _text79, value.ValueForSet(5178, this))) {
                    OnPropertyChanged(nameof(TextShort79));
                }
            }
        }

        private string _text80;

        /// <summary>
        /// Text80 uses 5179, closing the eighth ten; the last two digits, 79, again trail the index
        /// by one.
        /// </summary>
        [Column("text80")]
        public string Text80 {
            get => TermUtils.GetValue<string>(_text80, 5179, this);
            set {
                if (SetField(ref _text80, value.ValueForSet(5179, this))) {
                    OnPropertyChanged(nameof(TextShort80));
                }
            }
        }

        private string _text81;

        [Column("text81")]
        public string Text81 {
            get => TermUtils.GetValue<string>(_text81, 5180, this);
            set {
                if (SetField(ref _text81, value.ValueForSet(5180, this))) {
                    OnPropertyChanged(nameof(TextShort81));
                }
            }
        }

        private string _text82;

        /// <summary>
        /// Text82 maps to text82 with 5181; both accessors pass the entity reference itself to the
        /// helpers.
        /// </summary>
        [Column("text82")]
        public string Text82 {
            get => TermUtils.GetValue<string>(_text82, 5181, this);
            set {
                if (SetField(ref _text82, value.ValueForSet(5181, this))) {
                    OnPropertyChanged(nameof(TextShort82));
                }
            }
        }

        private string _text83;

        [Column("text83")]
        public string Text83 {
            get => TermUtils.GetValue<string>(_text83, 5182, this);
            set {
                if (SetField(ref _text83, value.ValueForSet(5182, this))) {
                    OnPropertyChanged(nameof(TextShort83));
                }
            }
        }

        private string _text84;

        [Column("text84")]
        public string Text84 {
            get => TermUtils.GetValue<string>(_text84, 5183, this);
            set {
                if (SetField(ref _text84, value.ValueForSet(5183, this))) {
                    OnPropertyChanged(nameof(TextShort84));
                }
            }
        }

        private string _text85;

        /// <summary>
        /// Text85 uses 5184. Its getter has no null check, so whatever GetValue returns, null
        /// included, reaches callers and TextShort85 unchanged.
        /// </summary>
        [Column("text85")]
        public string Text85 {
            get => TermUtils.GetValue<string>(_text85, 5184, this);
            set {
                if (SetField(ref _text85, value.ValueForSet(5184, this))) {
                    OnPropertyChanged(nameof(TextShort85));
                }
            }
        }

        private string _text86;

        [Column("text86")]
        public string Text86 {
            get => TermUtils.GetValue<string>(_text86, 5185, this);
            set {
                if (SetField(ref _text86, value.ValueForSet(5185, this))) {
                    OnPropertyChanged(nameof(TextShort86));
                }
            }
        }

        private string _text87;

        /// <summary>
        /// Text87 uses 5186.
        /// </summary>
        [Column("text87")]
        public string Text87 {
            get => TermUtils.GetValue<string>(_text87, 5186, this);
            set {
                if (SetField(ref _text87, value.ValueForSet(5186, this))) {
                    OnPropertyChanged(nameof(TextShort87));
                }
            }
        }

        private string _text88;

        [Column("text88")]
        public string Text88 {
            get => TermUtils.GetValue<string>(_text88, 5187, this);
            set {
                if (SetField(ref _text88, value.ValueForSet(5187, this))) {
                    OnPropertyChanged(nameof(TextShort88));
                }
            }
        }

        private string _text89;

        [Column("text89")]
        public string Text89 {
            get => TermUtils.GetValue<string>(_text89, 5188, this);
            set {
                if (SetField(ref _text89, value.ValueForSet(5188, this))) {
                    OnPropertyChanged(nameof(TextShort89));
                }
            }
        }

        private string _text90;

        /// <summary>
        /// Text90 maps to text90 with 5189; the setter's if has no else, so a false from SetField
        /// ends the setter with no notice for TextShort90.
        /// </summary>
        [Column("text90")]
        public string Text90 {
            get => TermUtils.GetValue<string>(_text90, 5189, this);
            set {
                if (SetField(ref _text90, value.ValueForSet(5189, this))) {
                    OnPropertyChanged(nameof(TextShort90));
                }
            }
        }

        private string _text91;

        [Column("text91")]
        public string Text91 {
            get => TermUtils.GetValue<string>(_text91, 5190, this);
            set {
                if (SetField(ref _text91, value.ValueForSet(5190, this))) {
                    OnPropertyChanged(nameof(TextShort91));
                }
            }
        }

        private string _text92;

        /// <summary>
        /// Text92 uses 5191; neighbouring text blocks differ only in the index and in a number one
        /// apart.
        /// </summary>
        [Column("text92")]
        public string Text92 {
            get => TermUtils.GetValue<string>(_text92, 5191, this);
            set {
                if (SetField(ref _text92, value.ValueForSet(5191, this))) {
                    OnPropertyChanged(nameof(TextShort92));
                }
            }
        }

        private string _text93;

        [Column("text93")]
        public string Text93 {
            get => TermUtils.GetValue<string>(_text93, 5192, this);
            set {
                if (SetField(ref _text93, value.ValueForSet(5192, this))) {
                    OnPropertyChanged(nameof(TextShort93));
                }
            }
        }

        private string _text94;

        [Column("text94")]
        public string Text94 {
            get => TermUtils.GetValue<string>(_text94, 5193, this);
            set {
                if (SetField(ref _text94, value.ValueForSet(5193, this))) {
                    OnPropertyChanged(nameof(TextShort94));
                }
            }
        }

        private string _text95;

        /// <summary>
        /// Text95 uses 5194. The private field name, the Column name and the property name all
        /// carry the same index, and the number is the index plus 5099.
        /// </summary>
        [Column("text95")]
        public string Text95 {
            get => TermUtils.GetValue<string>(_text95, 5194, this);
            set {
                if (SetField(ref _text95, value.ValueForSet(5194, this))) {
                    OnPropertyChanged(nameof(TextShort95));
                }
            }
        }

        private string _text96;

        [Column("text96")]
        public string Text96 {
            get => TermUtils.GetValue<string>(_text96, 5195, this);
            set {
                if (SetField(ref _text96, value.ValueForSet(5195, this))) {
                    OnPropertyChanged(nameof(TextShort96));
                }
            }
        }

        private string _text97;

        /// <summary>
        /// Text97 maps to text97 with 5196.
        /// </summary>
        [Column("text97")]
        public string Text97 {
            get => TermUtils.GetValue<string>(_text97, 5196, this);
            set {
                if (SetField(ref _text97, value.ValueForSet(5196, this))) {
                    OnPropertyChanged(nameof(TextShort97));
                }
            }
        }

        private string _text98;

        [Column("text98")]
        public string Text98 {
            get => TermUtils.GetValue<string>(_text98, 5197, this);
            set {
                if (SetField(ref _text98, value.ValueForSet(5197, this))) {
                    OnPropertyChanged(nameof(TextShort98));
                }
            }
        }

        private string _text99;

        /// <summary>
        /// Text99 maps to text99 with 5198, the second-last text number.
        /// </summary>
        [Column("text99")]
        public string Text99 {
            get => TermUtils.GetValue<string>(_text99, 5198, this);
            set {
                if (SetField(ref _text99, value.ValueForSet(5198, this))) {
                    OnPropertyChanged(nameof(TextShort99));
                }
            }
        }

        /// <summary>
        /// _text100 is the last text field; its property uses 5199, the final number of the text
        /// block, so the next number, 5200, goes to Num1.
        /// </summary>
        private string _text100;

        [Column("text100")]
        public string Text100 {
            get => TermUtils.GetValue<string>(_text100, 5199, this);
            set {
                if (SetField(ref _text100, value.ValueForSet(5199, this))) {
                    // The last text setter announces TextShort100, matching the final short
                    // property at the end of the short block.
                    OnPropertyChanged(nameof(TextShort100));
                }
            }
        }

        /// <summary>
        /// TextShort1 is NotMapped and has no backing field: each read calls TermUtils.GetTextShort
        /// on the Text1 property, so the shortened form is derived from the GetValue result, never
        /// from the raw field, and is never persisted.
        /// </summary>
        [NotMapped]
        public string TextShort1 => TermUtils.GetTextShort(Text1);

        /// <summary>
        /// TextShort2 reaches bound views again only because the Text2 setter announces it; reading
        /// it directly always recomputes.
        /// </summary>
        [NotMapped]
        public string TextShort2 => TermUtils.GetTextShort(Text2);

        /// <summary>
        /// TextShort3 follows the same rule; the short block keeps one property every three lines
        /// in index order.
        /// </summary>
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
        /// TextShort10 applies the same shortening to Text10; whatever GetTextShort does with null
        /// or short input applies alike to all hundred short properties.
        /// </summary>
        [NotMapped]
        public string TextShort10 => TermUtils.GetTextShort(Text10);

        [NotMapped]
        public string TextShort11 => TermUtils.GetTextShort(Text11);

        [NotMapped]
        public string TextShort12 => TermUtils.GetTextShort(Text12);

        [NotMapped]
        public string TextShort13 => TermUtils.GetTextShort(Text13);

        /// <summary>
        /// TextShort14 reads Text14, so it reflects GetValue with 5113 before shortening.
        /// </summary>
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

        /// <summary>
        /// TextShort20 costs two calls per read: the Text20 getter's GetValue with 5119, then
        /// GetTextShort on its result.
        /// </summary>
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

        /// <summary>
        /// TextShort30 is announced only by the Text30 setter, through the nameof call there.
        /// </summary>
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

        /// <summary>
        /// TextShort40 shortens Text40, whose number is 5139.
        /// </summary>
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
        /// TextShort50 pairs with Text50 at 5149, halfway through the short block.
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

        /// <summary>
        /// TextShort60 reads Text60 through its getter, not _text60.
        /// </summary>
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

        /// <summary>
        /// TextShort70 is NotMapped, so nothing of it is written to a column.
        /// </summary>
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

        /// <summary>
        /// TextShort75 has no setter, so bindings to it are one-way; edits must go to Text75.
        /// </summary>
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

        /// <summary>
        /// TextShort80 pairs with Text80 at 5179.
        /// </summary>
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

        /// <summary>
        /// TextShort90 is refreshed only when the Text90 setter's SetField returns true.
        /// </summary>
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

        /// <summary>
        /// TextShort95 recomputes on every read from Text95.
        /// </summary>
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
        /// TextShort100 ends the short block and is announced only by the Text100 setter.
        /// </summary>
        [NotMapped]
        public string TextShort100 => TermUtils.GetTextShort(Text100);

        /// <summary>
        /// _num1 starts the typed columns: nullable decimals, so an absent value is null rather
        /// than 0, and GetValue and ValueForSet are used with decimal? as the type.
        /// </summary>
        private decimal? _num1;

        /// <summary>
        /// NumN maps to column numN with number 5199 + N; Num1 therefore uses 5200, the first
        /// number after the text block.
        /// </summary>
        [Column("num1")]
        public decimal? Num1 {
            // The getter passes decimal? as the generic type, so GetValue returns a nullable
            // decimal that callers must test for null before arithmetic.
            get => TermUtils.GetValue<decimal?>(_num1, 5200, this);
            // The numeric setters are expression-bodied, so SetField's bool result is dropped; no
            // property in this class is derived from any NumN, so there is nothing further to
            // announce.
            set => SetField(ref _num1, value.ValueForSet(5200, this));
        }

        private decimal? _num2;

        /// <summary>
        /// Num2 uses 5201 (5199 + 2) on both sides; the decimal block ends at 5219 with Num20.
        /// </summary>
        [Column("num2")]
        public decimal? Num2 {
            get => TermUtils.GetValue<decimal?>(_num2, 5201, this);
            set => SetField(ref _num2, value.ValueForSet(5201, this));
        }

        private decimal? _num3;

        /// <summary>
        /// Num3 maps to num3 with 5202.
        /// </summary>
        [Column("num3")]
        public decimal? Num3 {
            get => TermUtils.GetValue<decimal?>(_num3, 5202, this);
            set => SetField(ref _num3, value.ValueForSet(5202, this));
        }

        private decimal? _num4;

        [Column("num4")]
        public decimal? Num4 {
            get => TermUtils.GetValue<decimal?>(_num4, 5203, this);
            set => SetField(ref _num4, value.ValueForSet(5203, this));
        }

        private decimal? _num5;

        /// <summary>
        /// Num5 maps to num5 with 5204; ValueForSet is called on a decimal? here, so null is a
        /// valid input that reaches it.
        /// </summary>
        [Column("num5")]
        public decimal? Num5 {
            get => TermUtils.GetValue<decimal?>(_num5, 5204, this);
            set => SetField(ref _num5, value.ValueForSet(5204, this));
        }

        private decimal? _num6;

        [Column("num6")]
        public decimal? Num6 {
            get => TermUtils.GetValue<decimal?>(_num6, 5205, this);
            set => SetField(ref _num6, value.ValueForSet(5205, this));
        }

        private decimal? _num7;

        /// <summary>
        /// Num7 uses 5206 (5199 + 7).
        /// </summary>
        [Column("num7")]
        public decimal? Num7 {
            get => TermUtils.GetValue<decimal?>(_num7, 5206, this);
            set => SetField(ref _num7, value.ValueForSet(5206, this));
        }

        private decimal? _num8;

        [Column("num8")]
        public decimal? Num8 {
            get => TermUtils.GetValue<decimal?>(_num8, 5207, this);
            set => SetField(ref _num8, value.ValueForSet(5207, this));
        }

        private decimal? _num9;

        [Column("num9")]
        public decimal? Num9 {
            get => TermUtils.GetValue<decimal?>(_num9, 5208, this);
            set => SetField(ref _num9, value.ValueForSet(5208, this));
        }

        private decimal? _num10;

        /// <summary>
        /// Num10 uses 5209; as in the text block, the last digits trail the index by one.
        /// </summary>
        [Column("num10")]
        public decimal? Num10 {
            get => TermUtils.GetValue<decimal?>(_num10, 5209, this);
            set => SetField(ref _num10, value.ValueForSet(5209, this));
        }

        private decimal? _num11;

        [Column("num11")]
        public decimal? Num11 {
            get => TermUtils.GetValue<decimal?>(_num11, 5210, this);
            set => SetField(ref _num11, value.ValueForSet(5210, this));
        }

        private decimal? _num12;

        /// <summary>
        /// Num12 maps to num12 with 5211.
        /// </summary>
        [Column("num12")]
        public decimal? Num12 {
            get => TermUtils.GetValue<decimal?>(_num12, 5211, this);
            set => SetField(ref _num12, value.ValueForSet(5211, this));
        }

        private decimal? _num13;

        [Column("num13")]
        public decimal? Num13 {
            get => TermUtils.GetValue<decimal?>(_num13, 5212, this);
            set => SetField(ref _num13, value.ValueForSet(5212, this));
        }

        private decimal? _num14;

        [Column("num14")]
        public decimal? Num14 {
            get => TermUtils.GetValue<decimal?>(_num14, 5213, this);
            set => SetField(ref _num14, value.ValueForSet(5213, this));
        }

        private decimal? _num15;

        /// <summary>
        /// Num15 maps to num15 with 5214; each read repeats the GetValue call, as with every
        /// numbered column.
        /// </summary>
        [Column("num15")]
        public decimal? Num15 {
            get => TermUtils.GetValue<decimal?>(_num15, 5214, this);
            set => SetField(ref _num15, value.ValueForSet(5214, this));
        }

        private decimal? _num16;

        [Column("num16")]
        public decimal? Num16 {
            get => TermUtils.GetValue<decimal?>(_num16, 5215, this);
            set => SetField(ref _num16, value.ValueForSet(5215, this));
        }

        private decimal? _num17;

        /// <summary>
        /// Num17 uses 5216.
        /// </summary>
        [Column("num17")]
        public decimal? Num17 {
            get => TermUtils.GetValue<decimal?>(_num17, 5216, this);
            set => SetField(ref _num17, value.ValueForSet(5216, this));
        }

        private decimal? _num18;

        [Column("num18")]
        public decimal? Num18 {
            get => TermUtils.GetValue<decimal?>(_num18, 5217, this);
            set => SetField(ref _num18, value.ValueForSet(5217, this));
        }

        private decimal? _num19;

        [Column("num19")]
        public decimal? Num19 {
            get => TermUtils.GetValue<decimal?>(_num19, 5218, this);
            set => SetField(ref _num19, value.ValueForSet(5218, this));
        }

        private decimal? _num20;

        /// <summary>
        /// Num20 uses 5219, the last decimal number; Int1 takes 5220 next.
        /// </summary>
        [Column("num20")]
        public decimal? Num20 {
            get => TermUtils.GetValue<decimal?>(_num20, 5219, this);
            set => SetField(ref _num20, value.ValueForSet(5219, this));
        }

        /// <summary>
        /// _int1 starts the nullable integer columns, numbered 5220 to 5239; IntN uses 5219 + N.
        /// </summary>
        private int? _int1;

        [Column("int1")]
        public int? Int1 {
            // The getter asks GetValue for int?; the category id properties further down have the
            // same type but their own numbers from 5300, so the two groups differ by number, not
            // by type.
            get => TermUtils.GetValue<int?>(_int1, 5220, this);
            // As with the decimals, the setter discards SetField's result; no property here is
            // derived from an IntN value.
            set => SetField(ref _int1, value.ValueForSet(5220, this));
        }

        private int? _int2;

        /// <summary>
        /// Int2 uses 5221.
        /// </summary>
        [Column("int2")]
        public int? Int2 {
            get => TermUtils.GetValue<int?>(_int2, 5221, this);
            set => SetField(ref _int2, value.ValueForSet(5221, this));
        }

        private int? _int3;

        [Column("int3")]
        public int? Int3 {
            get => TermUtils.GetValue<int?>(_int3, 5222, this);
            set => SetField(ref _int3, value.ValueForSet(5222, this));
        }

        private int? _int4;

        [Column("int4")]
        public int? Int4 {
            get => TermUtils.GetValue<int?>(_int4, 5223, this);
            set => SetField(ref _int4, value.ValueForSet(5223, this));
        }

        private int? _int5;

        /// <summary>
        /// Int5 maps to int5 with 5224 (5219 + 5).
        /// </summary>
        [Column("int5")]
        public int? Int5 {
            get => TermUtils.GetValue<int?>(_int5, 5224, this);
            set => SetField(ref _int5, value.ValueForSet(5224, this));
        }

        private int? _int6;

        [Column("int6")]
        public int? Int6 {
            get => TermUtils.GetValue<int?>(_int6, 5225, this);
            set => SetField(ref _int6, value.ValueForSet(5225, this));
        }

        private int? _int7;

        [Column("int7")]
        public int? Int7 {
            get => TermUtils.GetValue<int?>(_int7, 5226, this);
            set => SetField(ref _int7, value.ValueForSet(5226, this));
        }

        private int? _int8;

        /// <summary>
        /// Int8 uses 5227.
        /// </summary>
        [Column("int8")]
        public int? Int8 {
            get => TermUtils.GetValue<int?>(_int8, 5227, this);
            set => SetField(ref _int8, value.ValueForSet(5227, this));
        }

        private int? _int9;

        [Column("int9")]
        public int? Int9 {
            get => TermUtils.GetValue<int?>(_int9, 5228, this);
            set => SetField(ref _int9, value.ValueForSet(5228, this));
        }

        private int? _int10;

        /// <summary>
        /// Int10 uses 5229; an unset value stays null rather than 0, so code summing these columns
        /// has to handle null.
        /// </summary>
        [Column("int10")]
        public int? Int10 {
            get => TermUtils.GetValue<int?>(_int10, 5229, this);
            set => SetField(ref _int10, value.ValueForSet(5229, this));
        }

        private int? _int11;

        [Column("int11")]
        public int? Int11 {
            get => TermUtils.GetValue<int?>(_int11, 5230, this);
            set => SetField(ref _int11, value.ValueForSet(5230, this));
        }

        private int? _int12;

        [Column("int12")]
        public int? Int12 {
            get => TermUtils.GetValue<int?>(_int12, 5231, this);
            set => SetField(ref _int12, value.ValueForSet(5231, this));
        }

        private int? _int13;

        /// <summary>
        /// Int13 maps to int13 with 5232.
        /// </summary>
        [Column("int13")]
        public int? Int13 {
            get => TermUtils.GetValue<int?>(_int13, 5232, this);
            set => SetField(ref _int13, value.ValueForSet(5232, this));
        }

        private int? _int14;

        [Column("int14")]
        public int? Int14 {
            get => TermUtils.GetValue<int?>(_int14, 5233, this);
            set => SetField(ref _int14, value.ValueForSet(5233, this));
        }

        private int? _int15;

        [Column("int15")]
        public int? Int15 {
            get => TermUtils.GetValue<int?>(_int15, 5234, this);
            set => SetField(ref _int15, value.ValueForSet(5234, this));
        }

        private int? _int16;

        /// <summary>
        /// Int16 uses 5235.
        /// </summary>
        [Column("int16")]
        public int? Int16 {
            get => TermUtils.GetValue<int?>(_int16, 5235, this);
            set => SetField(ref _int16, value.ValueForSet(5235, this));
        }

        private int? _int17;

        [Column("int17")]
        public int? Int17 {
            get => TermUtils.GetValue<int?>(_int17, 5236, this);
            set => SetField(ref _int17, value.ValueForSet(5236, this));
        }

        private int? _int18;

        [Column("int18")]
        public int? Int18 {
            get => TermUtils.GetValue<int?>(_int18, 5237, this);
            set => SetField(ref _int18, value.ValueForSet(5237, this));
        }

        private int? _int19;

        [Column("int19")]
        public int? Int19 {
            get => TermUtils.GetValue<int?>(_int19, 5238, this);
            set => SetField(ref _int19, value.ValueForSet(5238, this));
        }

        private int? _int20;

        /// <summary>
        /// Int20 uses 5239, the last integer number; the boolean block follows at 5240.
        /// </summary>
        [Column("int20")]
        public int? Int20 {
            get => TermUtils.GetValue<int?>(_int20, 5239, this);
            set => SetField(ref _int20, value.ValueForSet(5239, this));
        }

        /// <summary>
        /// _check1 is a non-nullable bool, so a new instance holds false and there is no null state
        /// as there is for the other typed columns.
        /// </summary>
        private bool _check1;

        /// <summary>
        /// CheckN maps to column checkN with number 5239 + N; Check1 uses 5240. These are separate
        /// from the unmapped Check flag at the top.
        /// </summary>
        [Column("check1")]
        public bool Check1 {
            // GetValue is called with bool as the type, so this getter hands back a plain true or
            // false; no null can come through it.
            get => TermUtils.GetValue<bool>(_check1, 5240, this);
            // SetField stores ValueForSet's output for 5240, not the assigned bool directly, and
            // its result is discarded.
            set => SetField(ref _check1, value.ValueForSet(5240, this));
        }

        private bool _check2;

        /// <summary>
        /// Check2 uses 5241.
        /// </summary>
        [Column("check2")]
        public bool Check2 {
            get => TermUtils.GetValue<bool>(_check2, 5241, this);
            set => SetField(ref _check2, value.ValueForSet(5241, this));
        }

        private bool _check3;

        [Column("check3")]
        public bool Check3 {
            get => TermUtils.GetValue<bool>(_check3, 5242, this);
            set => SetField(ref _check3, value.ValueForSet(5242, this));
        }

        private bool _check4;

        [Column("check4")]
        public bool Check4 {
            get => TermUtils.GetValue<bool>(_check4, 5243, this);
            set => SetField(ref _check4, value.ValueForSet(5243, this));
        }

        private bool _check5;

        /// <summary>
        /// Check5 maps to check5 with 5244.
        /// </summary>
        [Column("check5")]
        public bool Check5 {
            get => TermUtils.GetValue<bool>(_check5, 5244, this);
            set => SetField(ref _check5, value.ValueForSet(5244, this));
        }

        private bool _check6;

        [Column("check6")]
        public bool Check6 {
            get => TermUtils.GetValue<bool>(_check6, 5245, this);
            set => SetField(ref _check6, value.ValueForSet(5245, this));
        }

        private bool _check7;

        [Column("check7")]
        public bool Check7 {
            get => TermUtils.GetValue<bool>(_check7, 5246, this);
            set => SetField(ref _check7, value.ValueForSet(5246, this));
        }

        private bool _check8;

        [Column("check8")]
        public bool Check8 {
            get => TermUtils.GetValue<bool>(_check8, 5247, this);
            set => SetField(ref _check8, value.ValueForSet(5247, this));
        }

        private bool _check9;

        [Column("check9")]
        public bool Check9 {
            get => TermUtils.GetValue<bool>(_check9, 5248, this);
            set => SetField(ref _check9, value.ValueForSet(5248, this));
        }

        private bool _check10;

        /// <summary>
        /// Check10 uses 5249 (5239 + 10).
        /// </summary>
        [Column("check10")]
        public bool Check10 {
            get => TermUtils.GetValue<bool>(_check10, 5249, this);
            set => SetField(ref _check10, value.ValueForSet(5249, this));
        }

        private bool _check11;

        [Column("check11")]
        public bool Check11 {
            get => TermUtils.GetValue<bool>(_check11, 5250, this);
            set => SetField(ref _check11, value.ValueForSet(5250, this));
        }

        private bool _check12;

        [Column("check12")]
        public bool Check12 {
            get => TermUtils.GetValue<bool>(_check12, 5251, this);
            set => SetField(ref _check12, value.ValueForSet(5251, this));
        }

        private bool _check13;

        [Column("check13")]
        public bool Check13 {
            get => TermUtils.GetValue<bool>(_check13, 5252, this);
            set => SetField(ref _check13, value.ValueForSet(5252, this));
        }

        private bool _check14;

        [Column("check14")]
        public bool Check14 {
            get => TermUtils.GetValue<bool>(_check14, 5253, this);
            set => SetField(ref _check14, value.ValueForSet(5253, this));
        }

        private bool _check15;

        /// <summary>
        /// Check15 uses 5254.
        /// </summary>
        [Column("check15")]
        public bool Check15 {
            get => TermUtils.GetValue<bool>(_check15, 5254, this);
            set => SetField(ref _check15, value.ValueForSet(5254, this));
        }

        private bool _check16;

        [Column("check16")]
        public bool Check16 {
            get => TermUtils.GetValue<bool>(_check16, 5255, this);
            set => SetField(ref _check16, value.ValueForSet(5255, this));
        }

        private bool _check17;

        [Column("check17")]
        public bool Check17 {
            get => TermUtils.GetValue<bool>(_check17, 5256, this);
            set => SetField(ref _check17, value.ValueForSet(5256, this));
        }

        private bool _check18;

        [Column("check18")]
        public bool Check18 {
            get => TermUtils.GetValue<bool>(_check18, 5257, this);
            set => SetField(ref _check18, value.ValueForSet(5257, this));
        }

        private bool _check19;

        [Column("check19")]
        public bool Check19 {
            get => TermUtils.GetValue<bool>(_check19, 5258, this);
            set => SetField(ref _check19, value.ValueForSet(5258, this));
        }

        private bool _check20;

        /// <summary>
        /// Check20 uses 5259, the last boolean number; the date block starts at 5260.
        /// </summary>
        [Column("check20")]
        public bool Check20 {
            get => TermUtils.GetValue<bool>(_check20, 5259, this);
            set => SetField(ref _check20, value.ValueForSet(5259, this));
        }

        /// <summary>
        /// _date1 is the only date field whose changes spread to other members: Period1 and, when
        /// present, Base.Date.
        /// </summary>
        private DateTime? _date1;

        /// <summary>
        /// DateN maps to column dateN with number 5259 + N; Date1 uses 5260.
        /// </summary>
        [Column("date1")]
        public DateTime? Date1 {
            // Date1 is read through GetValue with 5260 like any other column; the extra work lives
            // only in the setter.
            get => TermUtils.GetValue<DateTime?>(_date1, 5260, this);
            set {
                // Only a true result from SetField triggers the follow-up, so the period and Base
                // are recomputed just when SetField reports a change.
                if (SetField(ref _date1, value.ValueForSet(5260, this))) {
                    // The period is computed from _date1, the value SetField just stored after
                    // ValueForSet, not from the raw argument or the Date1 getter. The
                    // null-conditional operator skips GetPeriod when the date is null, so clearing
                    // Date1 clears Period1. The assignment runs through the Period1 setter, so the
                    // period is itself passed through ValueForSet with 5320 and SetField.
                    Period1 = _date1?.GetPeriod();
                    // When Base exists it takes the new date, falling back to CreatedAt when
                    // _date1 is null. For example, clearing Date1 sets Period1 to null and
                    // Base.Date to CreatedAt, while setting a date copies that date to Base.Date.
                    // With Base null, only Period1 changes.
                    if (Base != null) Base.Date = _date1 ?? CreatedAt;
                }
            }
        }

        /// <summary>
        /// _date2 and the later date fields carry no side effects; their setters only transform and
        /// store.
        /// </summary>
        private DateTime? _date2;

        [Column("date2")]
        public DateTime? Date2 {
            get => TermUtils.GetValue<DateTime?>(_date2, 5261, this);
            // Date2 uses 5261; unlike Date1, its setter discards SetField's result, since nothing
            // else depends on it.
            set => SetField(ref _date2, value.ValueForSet(5261, this));
        }

        private DateTime? _date3;

        /// <summary>
        /// Date3 maps to date3 with 5262.
        /// </summary>
        [Column("date3")]
        public DateTime? Date3 {
            get => TermUtils.GetValue<DateTime?>(_date3, 5262, this);
            set => SetField(ref _date3, value.ValueForSet(5262, this));
        }

        private DateTime? _date4;

        [Column("date4")]
        public DateTime? Date4 {
            get => TermUtils.GetValue<DateTime?>(_date4, 5263, this);
            set => SetField(ref _date4, value.ValueForSet(5263, this));
        }

        private DateTime? _date5;

        /// <summary>
        /// Date5 uses 5264.
        /// </summary>
        [Column("date5")]
        public DateTime? Date5 {
            get => TermUtils.GetValue<DateTime?>(_date5, 5264, this);
            set => SetField(ref _date5, value.ValueForSet(5264, this));
        }

        private DateTime? _date6;

        [Column("date6")]
        public DateTime? Date6 {
            get => TermUtils.GetValue<DateTime?>(_date6, 5265, this);
            set => SetField(ref _date6, value.ValueForSet(5265, this));
        }

        private DateTime? _date7;

        [Column("date7")]
        public DateTime? Date7 {
            get => TermUtils.GetValue<DateTime?>(_date7, 5266, this);
            set => SetField(ref _date7, value.ValueForSet(5266, this));
        }

        private DateTime? _date8;

        [Column("date8")]
        public DateTime? Date8 {
            get => TermUtils.GetValue<DateTime?>(_date8, 5267, this);
            set => SetField(ref _date8, value.ValueForSet(5267, this));
        }

        private DateTime? _date9;

        [Column("date9")]
        public DateTime? Date9 {
            get => TermUtils.GetValue<DateTime?>(_date9, 5268, this);
            set => SetField(ref _date9, value.ValueForSet(5268, this));
        }

        private DateTime? _date10;

        /// <summary>
        /// Date10 maps to date10 with 5269 (5259 + 10).
        /// </summary>
        [Column("date10")]
        public DateTime? Date10 {
            get => TermUtils.GetValue<DateTime?>(_date10, 5269, this);
            set => SetField(ref _date10, value.ValueForSet(5269, this));
        }

        private DateTime? _date11;

        [Column("date11")]
        public DateTime? Date11 {
            get => TermUtils.GetValue<DateTime?>(_date11, 5270, this);
            set => SetField(ref _date11, value.ValueForSet(5270, this));
        }

        private DateTime? _date12;

        [Column("date12")]
        public DateTime? Date12 {
            get => TermUtils.GetValue<DateTime?>(_date12, 5271, this);
            set => SetField(ref _date12, value.ValueForSet(5271, this));
        }

        private DateTime? _date13;

        [Column("date13")]
        public DateTime? Date13 {
            get => TermUtils.GetValue<DateTime?>(_date13, 5272, this);
            set => SetField(ref _date13, value.ValueForSet(5272, this));
        }

        private DateTime? _date14;

        [Column("date14")]
        public DateTime? Date14 {
            get => TermUtils.GetValue<DateTime?>(_date14, 5273, this);
            set => SetField(ref _date14, value.ValueForSet(5273, this));
        }

        private DateTime? _date15;

        /// <summary>
        /// Date15 uses 5274.
        /// </summary>
        [Column("date15")]
        public DateTime? Date15 {
            get => TermUtils.GetValue<DateTime?>(_date15, 5274, this);
            set => SetField(ref _date15, value.ValueForSet(5274, this));
        }

        private DateTime? _date16;

        [Column("date16")]
        public DateTime? Date16 {
            get => TermUtils.GetValue<DateTime?>(_date16, 5275, this);
            set => SetField(ref _date16, value.ValueForSet(5275, this));
        }

        private DateTime? _date17;

        [Column("date17")]
        public DateTime? Date17 {
            get => TermUtils.GetValue<DateTime?>(_date17, 5276, this);
            set => SetField(ref _date17, value.ValueForSet(5276, this));
        }

        private DateTime? _date18;

        [Column("date18")]
        public DateTime? Date18 {
            get => TermUtils.GetValue<DateTime?>(_date18, 5277, this);
            set => SetField(ref _date18, value.ValueForSet(5277, this));
        }

        private DateTime? _date19;

        [Column("date19")]
        public DateTime? Date19 {
            get => TermUtils.GetValue<DateTime?>(_date19, 5278, this);
            set => SetField(ref _date19, value.ValueForSet(5278, this));
        }

        private DateTime? _date20;

        /// <summary>
        /// Date20 uses 5279, the last date number; time spans start at 5280.
        /// </summary>
        [Column("date20")]
        public DateTime? Date20 {
            get => TermUtils.GetValue<DateTime?>(_date20, 5279, this);
            set => SetField(ref _date20, value.ValueForSet(5279, this));
        }

        /// <summary>
        /// _time1 starts the nullable TimeSpan columns, numbered 5280 to 5299; TimeN uses 5279 + N.
        /// </summary>
        private TimeSpan? _time1;

        [Column("time1")]
        public TimeSpan? Time1 {
            // The getter passes TimeSpan? as the type; nothing in this class combines these spans
            // with the date columns.
            get => TermUtils.GetValue<TimeSpan?>(_time1, 5280, this);
            // Like the other plain typed setters, this one stores ValueForSet's output and ignores
            // whether SetField reported a change.
            set => SetField(ref _time1, value.ValueForSet(5280, this));
        }

        private TimeSpan? _time2;

        /// <summary>
        /// Time2 uses 5281.
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2 {
            get => TermUtils.GetValue<TimeSpan?>(_time2, 5281, this);
            set => SetField(ref _time2, value.ValueForSet(5281, this));
        }

        private TimeSpan? _time3;

        [Column("time3")]
        public TimeSpan? Time3 {
            get => TermUtils.GetValue<TimeSpan?>(_time3, 5282, this);
            set => SetField(ref _time3, value.ValueForSet(5282, this));
        }

        private TimeSpan? _time4;

        [Column("time4")]
        public TimeSpan? Time4 {
            get => TermUtils.GetValue<TimeSpan?>(_time4, 5283, this);
            set => SetField(ref _time4, value.ValueForSet(5283, this));
        }

        private TimeSpan? _time5;

        /// <summary>
        /// Time5 maps to time5 with 5284.
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5 {
            get => TermUtils.GetValue<TimeSpan?>(_time5, 5284, this);
            set => SetField(ref _time5, value.ValueForSet(5284, this));
        }

        private TimeSpan? _time6;

        [Column("time6")]
        public TimeSpan? Time6 {
            get => TermUtils.GetValue<TimeSpan?>(_time6, 5285, this);
            set => SetField(ref _time6, value.ValueForSet(5285, this));
        }

        private TimeSpan? _time7;

        [Column("time7")]
        public TimeSpan? Time7 {
            get => TermUtils.GetValue<TimeSpan?>(_time7, 5286, this);
            set => SetField(ref _time7, value.ValueForSet(5286, this));
        }

        private TimeSpan? _time8;

        [Column("time8")]
        public TimeSpan? Time8 {
            get => TermUtils.GetValue<TimeSpan?>(_time8, 5287, this);
            set => SetField(ref _time8, value.ValueForSet(5287, this));
        }

        private TimeSpan? _time9;

        [Column("time9")]
        public TimeSpan? Time9 {
            get => TermUtils.GetValue<TimeSpan?>(_time9, 5288, this);
            set => SetField(ref _time9, value.ValueForSet(5288, this));
        }

        private TimeSpan? _time10;

        /// <summary>
        /// Time10 maps to time10 with 5289 (5279 + 10).
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10 {
            get => TermUtils.GetValue<TimeSpan?>(_time10, 5289, this);
            set => SetField(ref _time10, value.ValueForSet(5289, this));
        }

        private TimeSpan? _time11;

        [Column("time11")]
        public TimeSpan? Time11 {
            get => TermUtils.GetValue<TimeSpan?>(_time11, 5290, this);
            set => SetField(ref _time11, value.ValueForSet(5290, this));
        }

        private TimeSpan? _time12;

        [Column("time12")]
        public TimeSpan? Time12 {
            get => TermUtils.GetValue<TimeSpan?>(_time12, 5291, this);
            set => SetField(ref _time12, value.ValueForSet(5291, this));
        }

        private TimeSpan? _time13;

        [Column("time13")]
        public TimeSpan? Time13 {
            get => TermUtils.GetValue<TimeSpan?>(_time13, 5292, this);
            set => SetField(ref _time13, value.ValueForSet(5292, this));
        }

        private TimeSpan? _time14;

        [Column("time14")]
        public TimeSpan? Time14 {
            get => TermUtils.GetValue<TimeSpan?>(_time14, 5293, this);
            set => SetField(ref _time14, value.ValueForSet(5293, this));
        }

        private TimeSpan? _time15;

        /// <summary>
        /// Time15 uses 5294.
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15 {
            get => TermUtils.GetValue<TimeSpan?>(_time15, 5294, this);
            set => SetField(ref _time15, value.ValueForSet(5294, this));
        }

        private TimeSpan? _time16;

        [Column("time16")]
        public TimeSpan? Time16 {
            get => TermUtils.GetValue<TimeSpan?>(_time16, 5295, this);
            set => SetField(ref _time16, value.ValueForSet(5295, this));
        }

        private TimeSpan? _time17;

        [Column("time17")]
        public TimeSpan? Time17 {
            get => TermUtils.GetValue<TimeSpan?>(_time17, 5296, this);
            set => SetField(ref _time17, value.ValueForSet(5296, this));
        }

        private TimeSpan? _time18;

        [Column("time18")]
        public TimeSpan? Time18 {
            get => TermUtils.GetValue<TimeSpan?>(_time18, 5297, this);
            set => SetField(ref _time18, value.ValueForSet(5297, this));
        }

        private TimeSpan? _time19;

        [Column("time19")]
        public TimeSpan? Time19 {
            get => TermUtils.GetValue<TimeSpan?>(_time19, 5298, this);
            set => SetField(ref _time19, value.ValueForSet(5298, this));
        }

        private TimeSpan? _time20;

        /// <summary>
        /// Time20 uses 5299, the last time number; the category ids begin at 5300.
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20 {
            get => TermUtils.GetValue<TimeSpan?>(_time20, 5299, this);
            set => SetField(ref _time20, value.ValueForSet(5299, this));
        }

        /// <summary>
        /// _category1Id is the stored id of the first category choice; the navigation property
        /// Category1 below has its own field, and neither setter writes the other's.
        /// </summary>
        private int? _category1Id;

        /// <summary>
        /// CategoryNId maps to column cateN_id, not categoryN_id, and uses 5299 + N; Category1Id
        /// uses 5300.
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id {
            // The id is read through GetValue with 5300, and Category1Order is computed from this
            // getter's result, not from the raw field.
            get => TermUtils.GetValue<int?>(_category1Id, 5300, this);
            // The new id passes through ValueForSet with 5300 before SetField stores it; the
            // setter adds no notice of its own for any derived category property.
            set => SetField(ref _category1Id, value.ValueForSet(5300, this));
        }

        /// <summary>
        /// _category1 holds the Category object assigned through Category1, separate from
        /// _category1Id.
        /// </summary>
        private Category _category1;

        /// <summary>
        /// Category1 has no Column attribute and bypasses TermUtils and ValueForSet, so no number
        /// applies; it is virtual, so a derived type may override its accessors.
        /// </summary>
        public virtual Category Category1 {
            get => _category1;
            // The setter stores the reference through SetField unchanged; it does not copy
            // anything from the object into Category1Id.
            set => SetField(ref _category1, value);
        }

        private int? _category2Id;

        /// <summary>
        /// Category2Id maps to cate2_id with 5301.
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id {
            get => TermUtils.GetValue<int?>(_category2Id, 5301, this);
            set => SetField(ref _category2Id, value.ValueForSet(5301, this));
        }

        private Category _category2;

        public virtual Category Category2 {
            get => _category2;
            set => SetField(ref _category2, value);
        }

        private int? _category3Id;

        /// <summary>
        /// Category3Id uses 5302.
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id {
            get => TermUtils.GetValue<int?>(_category3Id, 5302, this);
            set => SetField(ref _category3Id, value.ValueForSet(5302, this));
        }

        private Category _category3;

        public virtual Category Category3 {
            get => _category3;
            set => SetField(ref _category3, value);
        }

        private int? _category4Id;

        [Column("cate4_id")]
        public int? Category4Id {
            get => TermUtils.GetValue<int?>(_category4Id, 5303, this);
            set => SetField(ref _category4Id, value.ValueForSet(5303, this));
        }

        private Category _category4;

        public virtual Category Category4 {
            get => _category4;
            set => SetField(ref _category4, value);
        }

        private int? _category5Id;

        /// <summary>
        /// Category5Id maps to cate5_id with 5304 (5299 + 5).
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id {
            get => TermUtils.GetValue<int?>(_category5Id, 5304, this);
            set => SetField(ref _category5Id, value.ValueForSet(5304, this));
        }

        private Category _category5;

        public virtual Category Category5 {
            get => _category5;
            set => SetField(ref _category5, value);
        }

        private int? _category6Id;

        [Column("cate6_id")]
        public int? Category6Id {
            get => TermUtils.GetValue<int?>(_category6Id, 5305, this);
            set => SetField(ref _category6Id, value.ValueForSet(5305, this));
        }

        private Category _category6;

        public virtual Category Category6 {
            get => _category6;
            set => SetField(ref _category6, value);
        }

        private int? _category7Id;

        /// <summary>
        /// Category7Id uses 5306.
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id {
            get => TermUtils.GetValue<int?>(_category7Id, 5306, this);
            set => SetField(ref _category7Id, value.ValueForSet(5306, this));
        }

        private Category _category7;

        public virtual Category Category7 {
            get => _category7;
            set => SetField(ref _category7, value);
        }

        private int? _category8Id;

        [Column("cate8_id")]
        public int? Category8Id {
            get => TermUtils.GetValue<int?>(_category8Id, 5307, this);
            set => SetField(ref _category8Id, value.ValueForSet(5307, this));
        }

        private Category _category8;

        public virtual Category Category8 {
            get => _category8;
            set => SetField(ref _category8, value);
        }

        private int? _category9Id;

        [Column("cate9_id")]
        public int? Category9Id {
            get => TermUtils.GetValue<int?>(_category9Id, 5308, this);
            set => SetField(ref _category9Id, value.ValueForSet(5308, this));
        }

        private Category _category9;

        public virtual Category Category9 {
            get => _category9;
            set => SetField(ref _category9, value);
        }

        private int? _category10Id;

        /// <summary>
        /// Category10Id uses 5309 on column cate10_id.
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id {
            get => TermUtils.GetValue<int?>(_category10Id, 5309, this);
            set => SetField(ref _category10Id, value.ValueForSet(5309, this));
        }

        private Category _category10;

        /// <summary>
        /// Category10, like every navigation property here, returns its field directly, so reading
        /// it never calls GetValue.
        /// </summary>
        public virtual Category Category10 {
            get => _category10;
            set => SetField(ref _category10, value);
        }

        private int? _category11Id;

        [Column("cate11_id")]
        public int? Category11Id {
            get => TermUtils.GetValue<int?>(_category11Id, 5310, this);
            set => SetField(ref _category11Id, value.ValueForSet(5310, this));
        }

        private Category _category11;

        public virtual Category Category11 {
            get => _category11;
            set => SetField(ref _category11, value);
        }

        private int? _category12Id;

        /// <summary>
        /// Category12Id maps to cate12_id with 5311.
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id {
            get => TermUtils.GetValue<int?>(_category12Id, 5311, this);
            set => SetField(ref _category12Id, value.ValueForSet(5311, this));
        }

        private Category _category12;

        public virtual Category Category12 {
            get => _category12;
            set => SetField(ref _category12, value);
        }

        private int? _category13Id;

        [Column("cate13_id")]
        public int? Category13Id {
            get => TermUtils.GetValue<int?>(_category13Id, 5312, this);
            set => SetField(ref _category13Id, value.ValueForSet(5312, this));
        }

        private Category _category13;

        public virtual Category Category13 {
            get => _category13;
            set => SetField(ref _category13, value);
        }

        private int? _category14Id;

        [Column("cate14_id")]
        public int? Category14Id {
            get => TermUtils.GetValue<int?>(_category14Id, 5313, this);
            set => SetField(ref _category14Id, value.ValueForSet(5313, this));
        }

        private Category _category14;

        public virtual Category Category14 {
            get => _category14;
            set => SetField(ref _category14, value);
        }

        private int? _category15Id;

        /// <summary>
        /// Category15Id uses 5314.
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id {
            get => TermUtils.GetValue<int?>(_category15Id, 5314, this);
            set => SetField(ref _category15Id, value.ValueForSet(5314, this));
        }

        private Category _category15;

        public virtual Category Category15 {
            get => _category15;
            set => SetField(ref _category15, value);
        }

        private int? _category16Id;

        [Column("cate16_id")]
        public int? Category16Id {
            get => TermUtils.GetValue<int?>(_category16Id, 5315, this);
            set => SetField(ref _category16Id, value.ValueForSet(5315, this));
        }

        private Category _category16;

        public virtual Category Category16 {
            get => _category16;
            set => SetField(ref _category16, value);
        }

        private int? _category17Id;

        /// <summary>
        /// Category17Id maps to cate17_id with 5316.
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id {
            get => TermUtils.GetValue<int?>(_category17Id, 5316, this);
            set => SetField(ref _category17Id, value.ValueForSet(5316, this));
        }

        private Category _category17;

        public virtual Category Category17 {
            get => _category17;
            set => SetField(ref _category17, value);
        }

        private int? _category18Id;

        [Column("cate18_id")]
        public int? Category18Id {
            get => TermUtils.GetValue<int?>(_category18Id, 5317, this);
            set => SetField(ref _category18Id, value.ValueForSet(5317, this));
        }

        private Category _category18;

        public virtual Category Category18 {
            get => _category18;
            set => SetField(ref _category18, value);
        }

        private int? _category19Id;

        [Column("cate19_id")]
        public int? Category19Id {
            get => TermUtils.GetValue<int?>(_category19Id, 5318, this);
            set => SetField(ref _category19Id, value.ValueForSet(5318, this));
        }

        private Category _category19;

        public virtual Category Category19 {
            get => _category19;
            set => SetField(ref _category19, value);
        }

        private int? _category20Id;

        /// <summary>
        /// Category20Id uses 5319, the last category number; Period1 takes 5320 at the end of the
        /// class.
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id {
            get => TermUtils.GetValue<int?>(_category20Id, 5319, this);
            set => SetField(ref _category20Id, value.ValueForSet(5319, this));
        }

        private Category _category20;

        /// <summary>
        /// Category20 is the last navigation property; the choice lists for all twenty follow.
        /// </summary>
        public virtual Category Category20 {
            get => _category20;
            set => SetField(ref _category20, value);
        }

        /// <summary>
        /// Category1Items is NotMapped and has no field: each read calls
        /// CategoryUtils.GetComboBoxItems with the fixed type R, the Category1 name and this
        /// entity, so bound lists see whatever that call returns at the time of the read.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category1, this);

        /// <summary>
        /// Category2Items differs from Category1Items only in the name passed; the type argument
        /// InfoTypes.R matches the Type property of this class.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category2, this);

        /// <summary>
        /// Category3Items passes CategoryNames.Category3.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category3, this);

        [NotMapped]
        public ObservableCollection<Category> Category4Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category4, this);

        [NotMapped]
        public ObservableCollection<Category> Category5Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category5, this);

        /// <summary>
        /// Category6Items is evaluated again only when something re-reads it, such as after
        /// ChangeItemSourceBinding is called with "6".
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category6, this);

        [NotMapped]
        public ObservableCollection<Category> Category7Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category7, this);

        [NotMapped]
        public ObservableCollection<Category> Category8Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category8, this);

        [NotMapped]
        public ObservableCollection<Category> Category9Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category9, this);

        /// <summary>
        /// Category10Items is announced when ChangeItemSourceBinding receives "10"; the two-digit
        /// cases match whole strings, so "010" raises nothing.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category10, this);

        /// <summary>
        /// Category11Items passes CategoryNames.Category11 and this entity.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category11, this);

        [NotMapped]
        public ObservableCollection<Category> Category12Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category12, this);

        [NotMapped]
        public ObservableCollection<Category> Category13Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category13, this);

        [NotMapped]
        public ObservableCollection<Category> Category14Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category14, this);

        /// <summary>
        /// No property setter in the class announces Category15Items; only ChangeItemSourceBinding
        /// with "15" does.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category15, this);

        [NotMapped]
        public ObservableCollection<Category> Category16Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category16, this);

        [NotMapped]
        public ObservableCollection<Category> Category17Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category17, this);

        /// <summary>
        /// Category18Items is announced by the "18" case.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category18, this);

        [NotMapped]
        public ObservableCollection<Category> Category19Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category19, this);

        /// <summary>
        /// Category20Items is the last list; ChangeItemSourceBinding's switch covers "1" through
        /// "20", one case for each of these properties.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items =>
            CategoryUtils.GetComboBoxItems(InfoTypes.R, CategoryNames.Category20, this);

        /// <summary>
        /// アイテムのContextの参照先を変えるときに使う
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// アイテムのContextの参照先を切り替えます
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context) {
            // The whole body sits inside a try whose catch discards any Exception, so a failure in
            // the Context assignment or in OnPropertyChanged reaches no caller; Context may
            // already have been replaced when that happens.
            try {
                // Context is set before the notice, so a list re-read while handling it already
                // finds the new context on this entity; the assignment happens even when
                // tgtCategory matches no case.
                Context = context;
                // tgtCategory is matched as an exact string; a null, empty or unmatched value such
                // as "0", "21" or " 1" hits no case and raises nothing. For example, "12" raises a
                // notice for Category12Items only.
                switch (tgtCategory) {
                    // Each case raises a notice for exactly one list property, so refreshing
                    // several lists takes several calls.
                    case "1":
                        OnPropertyChanged(nameof(Category1Items));
                        break;
                    // Case "2" refreshes Category2Items, whose lookup uses
                    // CategoryNames.Category2.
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
                    // From "10" on the labels are two characters; the mapping stays one label per
                    // list, with no shared cases.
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
                    // The last case covers Category20Items; there is no default branch.
                    case "20":
                        OnPropertyChanged(nameof(Category20Items));
                        break;
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Category1Order is computed on each read by the GetCategoryOrder extension on the
        /// Category1Id value, which goes through GetValue with 5300 first; the category name and
        /// this entity are passed along, and the result is nullable.
        /// </summary>
        [NotMapped]
        public int? Category1Order => Category1Id.GetCategoryOrder(CategoryNames.Category1, this);

        /// <summary>
        /// Category2Order uses the Category2Id getter and CategoryNames.Category2; a null id is
        /// passed to the extension like any other value.
        /// </summary>
        [NotMapped]
        public int? Category2Order => Category2Id.GetCategoryOrder(CategoryNames.Category2, this);

        [NotMapped]
        public int? Category3Order => Category3Id.GetCategoryOrder(CategoryNames.Category3, this);

        [NotMapped]
        public int? Category4Order => Category4Id.GetCategoryOrder(CategoryNames.Category4, this);

        /// <summary>
        /// Category5Order reads Category5Id, which uses 5304.
        /// </summary>
        [NotMapped]
        public int? Category5Order => Category5Id.GetCategoryOrder(CategoryNames.Category5, this);

        [NotMapped]
        public int? Category6Order => Category6Id.GetCategoryOrder(CategoryNames.Category6, this);

        [NotMapped]
        public int? Category7Order => Category7Id.GetCategoryOrder(CategoryNames.Category7, this);

        [NotMapped]
        public int? Category8Order => Category8Id.GetCategoryOrder(CategoryNames.Category8, this);

        [NotMapped]
        public int? Category9Order => Category9Id.GetCategoryOrder(CategoryNames.Category9, this);

        /// <summary>
        /// Category10Order follows the same rule; nothing in this class stores the order, so it is
        /// recomputed on every read.
        /// </summary>
        [NotMapped]
        public int? Category10Order => Category10Id.GetCategoryOrder(CategoryNames.Category10, this);

        [NotMapped]
        public int? Category11Order => Category11Id.GetCategoryOrder(CategoryNames.Category11, this);

        [NotMapped]
        public int? Category12Order => Category12Id.GetCategoryOrder(CategoryNames.Category12, this);

        [NotMapped]
        public int? Category13Order => Category13Id.GetCategoryOrder(CategoryNames.Category13, this);

        [NotMapped]
        public int? Category14Order => Category14Id.GetCategoryOrder(CategoryNames.Category14, this);

        /// <summary>
        /// Category15Order passes CategoryNames.Category15 with the Category15Id value.
        /// </summary>
        [NotMapped]
        public int? Category15Order => Category15Id.GetCategoryOrder(CategoryNames.Category15, this);

        [NotMapped]
        public int? Category16Order => Category16Id.GetCategoryOrder(CategoryNames.Category16, this);

        [NotMapped]
        public int? Category17Order => Category17Id.GetCategoryOrder(CategoryNames.Category17, this);

        [NotMapped]
        public int? Category18Order => Category18Id.GetCategoryOrder(CategoryNames.Category18, this);

        [NotMapped]
        public int? Category19Order => Category19Id.GetCategoryOrder(CategoryNames.Category19, this);

        /// <summary>
        /// Category20Order is the last order property; no setter in the class raises a notice for
        /// any of them.
        /// </summary>
        [NotMapped]
        public int? Category20Order => Category20Id.GetCategoryOrder(CategoryNames.Category20, this);

        /// <summary>
        /// 情報種類
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.R;

        /// <summary>
        /// _period1 backs Period1, which the Date1 setter fills from GetPeriod; it is also a mapped
        /// column that can be set directly.
        /// </summary>
        private int? _period1;

        /// <summary>
        /// Period1 maps to column period1 with 5320, the one number after the category block.
        /// </summary>
        [Column("period1")]
        public int? Period1 {
            // The getter runs GetValue with 5320 like every numbered column, so the value Date1
            // stored is read back through that call.
            get => TermUtils.GetValue<int?>(_period1, 5320, this);
            // The setter passes the value through ValueForSet with 5320 before SetField; assigning
            // Period1 directly does not touch Date1.
            set => SetField(ref _period1, value.ValueForSet(5320, this));
        }
    }
}
