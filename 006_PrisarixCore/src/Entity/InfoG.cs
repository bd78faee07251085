/*
 * Holds one entity whose Type is fixed at InfoTypes.G. Its mapped data is a fixed grid of numbered
 * slots: 100 text, 20 decimal, 20 int, 20 bool, 20 date, 20 TimeSpan and 20 category ids, plus
 * Period1. Each mapped slot reads its private field through TermUtils.GetValue and writes through
 * TermUtils.ValueForSet and then SetField. Both calls use the slot's own key, and the keys run
 * contiguously from 1800 to 2020. Text setters also announce a matching TextShort property, and
 * the Date1 setter also updates Period1 and Base.Date. ChangeItemSourceBinding stores a context
 * and then re-announces one category's item list.
 */
using System;
using System.Collections.ObjectModel;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// Extends InfoBase, which supplies the SetField, OnPropertyChanged, Base and CreatedAt members
    /// used below, and implements InfoInterface and ISystemProperty. Properties with a Column
    /// attribute map to the column name given. Properties with NotMapped are computed or in-memory
    /// only and are left out of the mapping. Every TermUtils and CategoryUtils call here passes
    /// this as its last argument, so those helpers receive the whole entity, not just one value.
    /// Id, Type, Check, Context and the Category navigation properties are the members that bypass
    /// TermUtils.
    /// </summary>
    public class InfoG : InfoBase, InfoInterface, ISystemProperty
    {
        #region Properties
        /// <summary>
        /// Type is get-only and initialised to InfoTypes.G, so every instance reports the same
        /// kind. NotMapped keeps it out of the column mapping. The same InfoTypes.G value is passed
        /// to each CategoryUtils.GetComboBoxItems call further down.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public InfoTypes Type { get; } = InfoTypes.G;

        /// <summary>
        /// Backing field for the unmapped Check flag. Unlike the numbered Check1 to Check20 slots,
        /// it has no column and no TermUtils key.
        /// </summary>
        private bool _check;
        /// <summary>
        /// Check lives only in memory because of NotMapped. The setter stores through SetField and
        /// raises no named change of its own, unlike the text setters below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool Check { get => _check; set => SetField(ref _check, value); }

        #region ver 2.16

        /// <summary>
        ///  id
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// text1
        /// </summary>
        private string _text1;
        /// <summary>
        /// Text1 opens the 100 text slots, mapped to columns text1 to text100. Slot N uses key 1799
        /// + N, so Text1 passes 1800 to GetValue in its getter and to ValueForSet in its setter.
        /// The getter returns the GetValue result, not _text1 directly.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text1")]
        public string Text1 { get => TermUtils.GetValue(_text1, 1800, this);
            // The incoming value goes through TermUtils.ValueForSet with key 1800 first. SetField
            // then stores that result, not the raw value, in _text1.
            set
            {
                // SetField's bool result gates the extra notification: TextShort1 is announced
                // only when SetField returns true. TextShort1 is computed from Text1 and has no
                // setter of its own to raise the change. The name is a string literal the compiler
                // does not check, so renaming TextShort1 means editing this string too.
                if(SetField(ref _text1, TermUtils.ValueForSet(value, 1800, this)))
                    OnPropertyChanged("TextShort1");
            }
        }

        /// <summary>
        /// text2
        /// </summary>
        private string _text2;
        /// <summary>
        /// Text2 maps to column text2. Its getter and setter both pass key 1801, that is 1799 + 2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text2")]
        public string Text2
        {
            get => TermUtils.GetValue(_text2, 1801, this);
            set
            {
                if(SetField(ref _text2, TermUtils.ValueForSet(value, 1801, this)))
                    OnPropertyChanged("TextShort2");
            }
        }

        /// <summary>
        /// text3
        /// </summary>
        private string _text3;
        [System.ComponentModel.DataAnnotations.Schema.Column("text3")]
        public string Text3
        {
            get => TermUtils.GetValue(_text3, 1802, this);
            set
            {
                // TextShort3 is announced only when SetField reports a change for Text3, so the
                // computed short text is re-read only after real updates.
                if(SetField(ref _text3, TermUtils.ValueForSet(value, 1802, this)))
                    OnPropertyChanged("TextShort3");
            }
        }

        /// <summary>
        /// text4
        /// </summary>
        private string _text4;
        [System.ComponentModel.DataAnnotations.Schema.Column("text4")]
        public string Text4
        {
            get => TermUtils.GetValue(_text4, 1803, this);
            // The assigned string goes through ValueForSet under key 1803 before SetField stores
            // it in _text4.
            set
            {
                if(SetField(ref _text4, TermUtils.ValueForSet(value, 1803, this)))
                    OnPropertyChanged("TextShort4");
            }
        }

        /// <summary>
        /// text5
        /// </summary>
        private string _text5;
        /// <summary>
        /// Key 1804 (1799 + 5) must stay identical in both Text5 accessors, as it is in every text
        /// slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text5")]
        public string Text5
        {
            get => TermUtils.GetValue(_text5, 1804, this);
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 1804, this)))
                    OnPropertyChanged("TextShort5");
            }
        }

        /// <summary>
        /// text6
        /// </summary>
        private string _text6;
        /// <summary>
        /// Text6 maps to column text6. Its getter and setter both pass key 1805, that is 1799 + 6.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text6")]
        public string Text6
        {
            get => TermUtils.GetValue(_text6, 1805, this);
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 1805, this)))
                    OnPropertyChanged("TextShort6");
            }
        }

        /// <summary>
        /// text7
        /// </summary>
        private string _text7;
        [System.ComponentModel.DataAnnotations.Schema.Column("text7")]
        public string Text7
        {
            get => TermUtils.GetValue(_text7, 1806, this);
            set
            {
                // TextShort7 is announced only when SetField reports a change for Text7, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 1806, this)))
                    OnPropertyChanged("TextShort7");
            }
        }

        /// <summary>
        /// text8
        /// </summary>
        private string _text8;
        [System.ComponentModel.DataAnnotations.Schema.Column("text8")]
        public string Text8
        {
            get => TermUtils.GetValue(_text8, 1807, this);
            // The assigned string goes through ValueForSet under key 1807 before SetField stores
            // it in _text8.
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 1807, this)))
                    OnPropertyChanged("TextShort8");
            }
        }

        /// <summary>
        /// text9
        /// </summary>
        private string _text9;
        /// <summary>
        /// Key 1808 (1799 + 9) must stay identical in both Text9 accessors, as it is in every text
        /// slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text9")]
        public string Text9
        {
            get => TermUtils.GetValue(_text9, 1808, this);
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 1808, this)))
                    OnPropertyChanged("TextShort9");
            }
        }

        /// <summary>
        /// text10
        /// </summary>
        private string _text10;
        /// <summary>
        /// Text10 maps to column text10. Its getter and setter both pass key 1809, that is 1799 +
        /// 10.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text10")]
        public string Text10
        {
            get => TermUtils.GetValue(_text10, 1809, this);
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 1809, this)))
                    OnPropertyChanged("TextShort10");
            }
        }

        /// <summary>
        /// text11
        /// </summary>
        private string _text11;
        [System.ComponentModel.DataAnnotations.Schema.Column("text11")]
        public string Text11
        {
            get => TermUtils.GetValue(_text11, 1810, this);
            set
            {
                // TextShort11 is announced only when SetField reports a change for Text11, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 1810, this)))
                    OnPropertyChanged("TextShort11");
            }
        }

        /// <summary>
        /// text12
        /// </summary>
        private string _text12;
        [System.ComponentModel.DataAnnotations.Schema.Column("text12")]
        public string Text12
        {
            get => TermUtils.GetValue(_text12, 1811, this);
            // The assigned string goes through ValueForSet under key 1811 before SetField stores
            // it in _text12.
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 1811, this)))
                    OnPropertyChanged("TextShort12");
            }
        }

        /// <summary>
        /// text13
        /// </summary>
        private string _text13;
        /// <summary>
        /// Key 1812 (1799 + 13) must stay identical in both Text13 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text13")]
        public string Text13
        {
            get => TermUtils.GetValue(_text13, 1812, this);
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 1812, this)))
                    OnPropertyChanged("TextShort13");
            }
        }

        /// <summary>
        /// text14
        /// </summary>
        private string _text14;
        /// <summary>
        /// Text14 maps to column text14. Its getter and setter both pass key 1813, that is 1799 +
        /// 14.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text14")]
        public string Text14
        {
            get => TermUtils.GetValue(_text14, 1813, this);
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 1813, this)))
                    OnPropertyChanged("TextShort14");
            }
        }

        /// <summary>
        /// text15
        /// </summary>
        private string _text15;
        [System.ComponentModel.DataAnnotations.Schema.Column("text15")]
        public string Text15
        {
            get => TermUtils.GetValue(_text15, 1814, this);
            set
            {
                // TextShort15 is announced only when SetField reports a change for Text15, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 1814, this)))
                    OnPropertyChanged("TextShort15");
            }
        }

        /// <summary>
        /// text16
        /// </summary>
        private string _text16;
        [System.ComponentModel.DataAnnotations.Schema.Column("text16")]
        public string Text16
        {
            get => TermUtils.GetValue(_text16, 1815, this);
            // The assigned string goes through ValueForSet under key 1815 before SetField stores
            // it in _text16.
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 1815, this)))
                    OnPropertyChanged("TextShort16");
            }
        }

        /// <summary>
        /// text17
        /// </summary>
        private string _text17;
        /// <summary>
        /// Key 1816 (1799 + 17) must stay identical in both Text17 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text17")]
        public string Text17
        {
            get => TermUtils.GetValue(_text17, 1816, this);
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 1816, this)))
                    OnPropertyChanged("TextShort17");
            }
        }

        /// <summary>
        /// text18
        /// </summary>
        private string _text18;
        /// <summary>
        /// Text18 maps to column text18. Its getter and setter both pass key 1817, that is 1799 +
        /// 18.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text18")]
        public string Text18
        {
            get => TermUtils.GetValue(_text18, 1817, this);
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 1817, this)))
                    OnPropertyChanged("TextShort18");
            }
        }

        /// <summary>
        /// text19
        /// </summary>
        private string _text19;
        [System.ComponentModel.DataAnnotations.Schema.Column("text19")]
        public string Text19
        {
            get => TermUtils.GetValue(_text19, 1818, this);
            set
            {
                // TextShort19 is announced only when SetField reports a change for Text19, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 1818, this)))
                    OnPropertyChanged("TextShort19");
            }
        }

        /// <summary>
        /// text20
        /// </summary>
        private string _text20;
        [System.ComponentModel.DataAnnotations.Schema.Column("text20")]
        public string Text20
        {
            get => TermUtils.GetValue(_text20, 1819, this);
            // The assigned string goes through ValueForSet under key 1819 before SetField stores
            // it in _text20.
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 1819, this)))
                    OnPropertyChanged("TextShort20");
            }
        }

        /// <summary>
        /// text21
        /// </summary>
        private string _text21;
        /// <summary>
        /// Key 1820 (1799 + 21) must stay identical in both Text21 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text21")]
        public string Text21
        {
            get => TermUtils.GetValue(_text21, 1820, this);
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 1820, this)))
                    OnPropertyChanged("TextShort21");
            }
        }

        /// <summary>
        /// text22
        /// </summary>
        private string _text22;
        /// <summary>
        /// Text22 maps to column text22. Its getter and setter both pass key 1821, that is 1799 +
        /// 22.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text22")]
        public string Text22
        {
            get => TermUtils.GetValue(_text22, 1821, this);
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 1821, this)))
                    OnPropertyChanged("TextShort22");
            }
        }

        /// <summary>
        /// text23
        /// </summary>
        private string _text23;
        [System.ComponentModel.DataAnnotations.Schema.Column("text23")]
        public string Text23
        {
            get => TermUtils.GetValue(_text23, 1822, this);
            set
            {
                // TextShort23 is announced only when SetField reports a change for Text23, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 1822, this)))
                    OnPropertyChanged("TextShort23");
            }
        }

        /// <summary>
        /// text24
        /// </summary>
        private string _text24;
        [System.ComponentModel.DataAnnotations.Schema.Column("text24")]
        public string Text24
        {
            get => TermUtils.GetValue(_text24, 1823, this);
            // The assigned string goes through ValueForSet under key 1823 before SetField stores
            // it in _text24.
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 1823, this)))
                    OnPropertyChanged("TextShort24");
            }
        }

        /// <summary>
        /// text25
        /// </summary>
        private string _text25;
        /// <summary>
        /// Key 1824 (1799 + 25) must stay identical in both Text25 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text25")]
        public string Text25
        {
            get => TermUtils.GetValue(_text25, 1824, this);
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 1824, this)))
                    OnPropertyChanged("TextShort25");
            }
        }

        /// <summary>
        /// text26
        /// </summary>
        private string _text26;
        /// <summary>
        /// Text26 maps to column text26. Its getter and setter both pass key 1825, that is 1799 +
        /// 26.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text26")]
        public string Text26
        {
            get => TermUtils.GetValue(_text26, 1825, this);
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 1825, this)))
                    OnPropertyChanged("TextShort26");
            }
        }

        /// <summary>
        /// text27
        /// </summary>
        private string _text27;
        [System.ComponentModel.DataAnnotations.Schema.Column("text27")]
        public string Text27
        {
            get => TermUtils.GetValue(_text27, 1826, this);
            set
            {
                // TextShort27 is announced only when SetField reports a change for Text27, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 1826, this)))
                    OnPropertyChanged("TextShort27");
            }
        }

        /// <summary>
        /// text28
        /// </summary>
        private string _text28;
        [System.ComponentModel.DataAnnotations.Schema.Column("text28")]
        public string Text28
        {
            get => TermUtils.GetValue(_text28, 1827, this);
            // The assigned string goes through ValueForSet under key 1827 before SetField stores
            // it in _text28.
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 1827, this)))
                    OnPropertyChanged("TextShort28");
            }
        }

        /// <summary>
        /// text29
        /// </summary>
        private string _text29;
        /// <summary>
        /// Key 1828 (1799 + 29) must stay identical in both Text29 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text29")]
        public string Text29
        {
            get => TermUtils.GetValue(_text29, 1828, this);
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 1828, this)))
                    OnPropertyChanged("TextShort29");
            }
        }

        /// <summary>
        /// text30
        /// </summary>
        private string _text30;
        /// <summary>
        /// Text30 maps to column text30. Its getter and setter both pass key 1829, that is 1799 +
        /// 30.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text30")]
        public string Text30
        {
            get => TermUtils.GetValue(_text30, 1829, this);
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 1829, this)))
                    OnPropertyChanged("TextShort30");
            }
        }

        /// <summary>
        /// text31
        /// </summary>
        private string _text31;
        [System.ComponentModel.DataAnnotations.Schema.Column("text31")]
        public string Text31
        {
            get => TermUtils.GetValue(_text31, 1830, this);
            set
            {
                // TextShort31 is announced only when SetField reports a change for Text31, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 1830, this)))
                    OnPropertyChanged("TextShort31");
            }
        }

        /// <summary>
        /// text32
        /// </summary>
        private string _text32;
        [System.ComponentModel.DataAnnotations.Schema.Column("text32")]
        public string Text32
        {
            get => TermUtils.GetValue(_text32, 1831, this);
            // The assigned string goes through ValueForSet under key 1831 before SetField stores
            // it in _text32.
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 1831, this)))
                    OnPropertyChanged("TextShort32");
            }
        }

        /// <summary>
        /// text33
        /// </summary>
        private string _text33;
        /// <summary>
        /// Key 1832 (1799 + 33) must stay identical in both Text33 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text33")]
        public string Text33
        {
            get => TermUtils.GetValue(_text33, 1832, this);
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 1832, this)))
                    OnPropertyChanged("TextShort33");
            }
        }

        /// <summary>
        /// text34
        /// </summary>
        private string _text34;
        /// <summary>
        /// Text34 maps to column text34. Its getter and setter both pass key 1833, that is 1799 +
        /// 34.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text34")]
        public string Text34
        {
            get => TermUtils.GetValue(_text34, 1833, this);
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 1833, this)))
                    OnPropertyChanged("TextShort34");
            }
        }

        /// <summary>
        /// text35
        /// </summary>
        private string _text35;
        [System.ComponentModel.DataAnnotations.Schema.Column("text35")]
        public string Text35
        {
            get => TermUtils.GetValue(_text35, 1834, this);
            set
            {
                // TextShort35 is announced only when SetField reports a change for Text35, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 1834, this)))
                    OnPropertyChanged("TextShort35");
            }
        }

        /// <summary>
        /// text36
        /// </summary>
        private string _text36;
        [System.ComponentModel.DataAnnotations.Schema.Column("text36")]
        public string Text36
        {
            get => TermUtils.GetValue(_text36, 1835, this);
            // The assigned string goes through ValueForSet under key 1835 before SetField stores
            // it in _text36.
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 1835, this)))
                    OnPropertyChanged("TextShort36");
            }
        }

        /// <summary>
        /// text37
        /// </summary>
        private string _text37;
        /// <summary>
        /// Key 1836 (1799 + 37) must stay identical in both Text37 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text37")]
        public string Text37
        {
            get => TermUtils.GetValue(_text37, 1836, this);
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 1836, this)))
                    OnPropertyChanged("TextShort37");
            }
        }

        /// <summary>
        /// text38
        /// </summary>
        private string _text38;
        /// <summary>
        /// Text38 maps to column text38. Its getter and setter both pass key 1837, that is 1799 +
        /// 38.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text38")]
        public string Text38
        {
            get => TermUtils.GetValue(_text38, 1837, this);
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 1837, this)))
                    OnPropertyChanged("TextShort38");
            }
        }

        /// <summary>
        /// text39
        /// </summary>
        private string _text39;
        [System.ComponentModel.DataAnnotations.Schema.Column("text39")]
        public string Text39
        {
            get => TermUtils.GetValue(_text39, 1838, this);
            set
            {
                // TextShort39 is announced only when SetField reports a change for Text39, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 1838, this)))
                    OnPropertyChanged("TextShort39");
            }
        }

        /// <summary>
        /// text40
        /// </summary>
        private string _text40;
        [System.ComponentModel.DataAnnotations.Schema.Column("text40")]
        public string Text40
        {
            get => TermUtils.GetValue(_text40, 1839, this);
            // The assigned string goes through ValueForSet under key 1839 before SetField stores
            // it in _text40.
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 1839, this)))
                    OnPropertyChanged("TextShort40");
            }
        }

        /// <summary>
        /// text41
        /// </summary>
        private string _text41;
        /// <summary>
        /// Key 1840 (1799 + 41) must stay identical in both Text41 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text41")]
        public string Text41
        {
            get => TermUtils.GetValue(_text41, 1840, this);
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 1840, this)))
                    OnPropertyChanged("TextShort41");
            }
        }

        /// <summary>
        /// text42
        /// </summary>
        private string _text42;
        /// <summary>
        /// Text42 maps to column text42. Its getter and setter both pass key 1841, that is 1799 +
        /// 42.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text42")]
        public string Text42
        {
            get => TermUtils.GetValue(_text42, 1841, this);
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 1841, this)))
                    OnPropertyChanged("TextShort42");
            }
        }

        /// <summary>
        /// text43
        /// </summary>
        private string _text43;
        [System.ComponentModel.DataAnnotations.Schema.Column("text43")]
        public string Text43
        {
            get => TermUtils.GetValue(_text43, 1842, this);
            set
            {
                // TextShort43 is announced only when SetField reports a change for Text43, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 1842, this)))
                    OnPropertyChanged("TextShort43");
            }
        }

        /// <summary>
        /// text44
        /// </summary>
        private string _text44;
        [System.ComponentModel.DataAnnotations.Schema.Column("text44")]
        public string Text44
        {
            get => TermUtils.GetValue(_text44, 1843, this);
            // The assigned string goes through ValueForSet under key 1843 before SetField stores
            // it in _text44.
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 1843, this)))
                    OnPropertyChanged("TextShort44");
            }
        }

        /// <summary>
        /// text45
        /// </summary>
        private string _text45;
        /// <summary>
        /// Key 1844 (1799 + 45) must stay identical in both Text45 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text45")]
        public string Text45
        {
            get => TermUtils.GetValue(_text45, 1844, this);
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 1844, this)))
                    OnPropertyChanged("TextShort45");
            }
        }

        /// <summary>
        /// text46
        /// </summary>
        private string _text46;
        /// <summary>
        /// Text46 maps to column text46. Its getter and setter both pass key 1845, that is 1799 +
        /// 46.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text46")]
        public string Text46
        {
            get => TermUtils.GetValue(_text46, 1845, this);
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 1845, this)))
                    OnPropertyChanged("TextShort46");
            }
        }

        /// <summary>
        /// text47
        /// </summary>
        private string _text47;
        [System.ComponentModel.DataAnnotations.Schema.Column("text47")]
        public string Text47
        {
            get => TermUtils.GetValue(_text47, 1846, this);
            set
            {
                // TextShort47 is announced only when SetField reports a change for Text47, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 1846, this)))
                    OnPropertyChanged("TextShort47");
            }
        }

        /// <summary>
        /// text48
        /// </summary>
        private string _text48;
        [System.ComponentModel.DataAnnotations.Schema.Column("text48")]
        public string Text48
        {
            get => TermUtils.GetValue(_text48, 1847, this);
            // The assigned string goes through ValueForSet under key 1847 before SetField stores
            // it in _text48.
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 1847, this)))
                    OnPropertyChanged("TextShort48");
            }
        }

        /// <summary>
        /// text49
        /// </summary>
        private string _text49;
        /// <summary>
        /// Key 1848 (1799 + 49) must stay identical in both Text49 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text49")]
        public string Text49
        {
            get => TermUtils.GetValue(_text49, 1848, this);
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 1848, this)))
                    OnPropertyChanged("TextShort49");
            }
        }

        /// <summary>
        /// text50
        /// </summary>
        private string _text50;
        /// <summary>
        /// Text50 maps to column text50. Its getter and setter both pass key 1849, that is 1799 +
        /// 50, which is the midpoint of the text run.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text50")]
        public string Text50
        {
            get => TermUtils.GetValue(_text50, 1849, this);
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 1849, this)))
                    OnPropertyChanged("TextShort50");
            }
        }

        /// <summary>
        /// text51
        /// </summary>
        private string _text51;
        [System.ComponentModel.DataAnnotations.Schema.Column("text51")]
        public string Text51
        {
            get => TermUtils.GetValue(_text51, 1850, this);
            set
            {
                // TextShort51 is announced only when SetField reports a change for Text51, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 1850, this)))
                    OnPropertyChanged("TextShort51");
            }
        }

        /// <summary>
        /// text52
        /// </summary>
        private string _text52;
        [System.ComponentModel.DataAnnotations.Schema.Column("text52")]
        public string Text52
        {
            get => TermUtils.GetValue(_text52, 1851, this);
            // The assigned string goes through ValueForSet under key 1851 before SetField stores
            // it in _text52.
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 1851, this)))
                    OnPropertyChanged("TextShort52");
            }
        }

        /// <summary>
        /// text53
        /// </summary>
        private string _text53;
        /// <summary>
        /// Key 1852 (1799 + 53) must stay identical in both Text53 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text53")]
        public string Text53
        {
            get => TermUtils.GetValue(_text53, 1852, this);
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 1852, this)))
                    OnPropertyChanged("TextShort53");
            }
        }

        /// <summary>
        /// text54
        /// </summary>
        private string _text54;
        /// <summary>
        /// Text54 maps to column text54. Its getter and setter both pass key 1853, that is 1799 +
        /// 54.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text54")]
        public string Text54
        {
            get => TermUtils.GetValue(_text54, 1853, this);
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 1853, this)))
                    OnPropertyChanged("TextShort54");
            }
        }

        /// <summary>
        /// text55
        /// </summary>
        private string _text55;
        [System.ComponentModel.DataAnnotations.Schema.Column("text55")]
        public string Text55
        {
            get => TermUtils.GetValue(_text55, 1854, this);
            set
            {
                // TextShort55 is announced only when SetField reports a change for Text55, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 1854, this)))
                    OnPropertyChanged("TextShort55");
            }
        }

        /// <summary>
        /// text56
        /// </summary>
        private string _text56;
        [System.ComponentModel.DataAnnotations.Schema.Column("text56")]
        public string Text56
        {
            get => TermUtils.GetValue(_text56, 1855, this);
            // The assigned string goes through ValueForSet under key 1855 before SetField stores
            // it in _text56.
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 1855, this)))
                    OnPropertyChanged("TextShort56");
            }
        }

        /// <summary>
        /// text57
        /// </summary>
        private string _text57;
        /// <summary>
        /// Key 1856 (1799 + 57) must stay identical in both Text57 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text57")]
        public string Text57
        {
            get => TermUtils.GetValue(_text57, 1856, this);
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 1856, this)))
                    OnPropertyChanged("TextShort57");
            }
        }

        /// <summary>
        /// text58
        /// </summary>
        private string _text58;
        /// <summary>
        /// Text58 maps to column text58. Its getter and setter both pass key 1857, that is 1799 +
        /// 58.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text58")]
        public string Text58
        {
            get => TermUtils.GetValue(_text58, 1857, this);
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 1857, this)))
                    OnPropertyChanged("TextShort58");
            }
        }

        /// <summary>
        /// text59
        /// </summary>
        private string _text59;
        [System.ComponentModel.DataAnnotations.Schema.Column("text59")]
        public string Text59
        {
            get => TermUtils.GetValue(_text59, 1858, this);
            set
            {
                // TextShort59 is announced only when SetField reports a change for Text59, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 1858, this)))
                    OnPropertyChanged("TextShort59");
            }
        }

        /// <summary>
        /// text60
        /// </summary>
        private string _text60;
        [System.ComponentModel.DataAnnotations.Schema.Column("text60")]
        public string Text60
        {
            get => TermUtils.GetValue(_text60, 1859, this);
            // The assigned string goes through ValueForSet under key 1859 before SetField stores
            // it in _text60.
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 1859, this)))
                    OnPropertyChanged("TextShort60");
            }
        }

        /// <summary>
        /// text61
        /// </summary>
        private string _text61;
        /// <summary>
        /// Key 1860 (1799 + 61) must stay identical in both Text61 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text61")]
        public string Text61
        {
            get => TermUtils.GetValue(_text61, 1860, this);
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 1860, this)))
                    OnPropertyChanged("TextShort61");
            }
        }

        /// <summary>
        /// text62
        /// </summary>
        private string _text62;
        /// <summary>
        /// Text62 maps to column text62. Its getter and setter both pass key 1861, that is 1799 +
        /// 62.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text62")]
        public string Text62
        {
            get => TermUtils.GetValue(_text62, 1861, this);
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 1861, this)))
                    OnPropertyChanged("TextShort62");
            }
        }

        /// <summary>
        /// text63
        /// </summary>
        private string _text63;
        [System.ComponentModel.DataAnnotations.Schema.Column("text63")]
        public string Text63
        {
            get => TermUtils.GetValue(_text63, 1862, this);
            set
            {
                // TextShort63 is announced only when SetField reports a change for Text63, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 1862, this)))
                    OnPropertyChanged("TextShort63");
            }
        }

        /// <summary>
        /// text64
        /// </summary>
        private string _text64;
        [System.ComponentModel.DataAnnotations.Schema.Column("text64")]
        public string Text64
        {
            get => TermUtils.GetValue(_text64, 1863, this);
            // The assigned string goes through ValueForSet under key 1863 before SetField stores
            // it in _text64.
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 1863, this)))
                    OnPropertyChanged("TextShort64");
            }
        }

        /// <summary>
        /// text65
        /// </summary>
        private string _text65;
        /// <summary>
        /// Key 1864 (1799 + 65) must stay identical in both Text65 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text65")]
        public string Text65
        {
            get => TermUtils.GetValue(_text65, 1864, this);
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 1864, this)))
                    OnPropertyChanged("TextShort65");
            }
        }

        /// <summary>
        /// text66
        /// </summary>
        private string _text66;
        /// <summary>
        /// Text66 maps to column text66. Its getter and setter both pass key 1865, that is 1799 +
        /// 66.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text66")]
        public string Text66
        {
            get => TermUtils.GetValue(_text66, 1865, this);
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 1865, this)))
                    OnPropertyChanged("TextShort66");
            }
        }

        /// <summary>
        /// text67
        /// </summary>
        private string _text67;
        [System.ComponentModel.DataAnnotations.Schema.Column("text67")]
        public string Text67
        {
            get => TermUtils.GetValue(_text67, 1866, this);
            set
            {
                // TextShort67 is announced only when SetField reports a change for Text67, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 1866, this)))
                    OnPropertyChanged("TextShort67");
            }
        }

        /// <summary>
        /// text68
        /// </summary>
        private string _text68;
        [System.ComponentModel.DataAnnotations.Schema.Column("text68")]
        public string Text68
        {
            get => TermUtils.GetValue(_text68, 1867, this);
            // The assigned string goes through ValueForSet under key 1867 before SetField stores
            // it in _text68.
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 1867, this)))
                    OnPropertyChanged("TextShort68");
            }
        }

        /// <summary>
        /// text69
        /// </summary>
        private string _text69;
        /// <summary>
        /// Key 1868 (1799 + 69) must stay identical in both Text69 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text69")]
        public string Text69
        {
            get => TermUtils.GetValue(_text69, 1868, this);
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 1868, this)))
                    OnPropertyChanged("TextShort69");
            }
        }

        /// <summary>
        /// text70
        /// </summary>
        private string _text70;
        /// <summary>
        /// Text70 maps to column text70. Its getter and setter both pass key 1869, that is 1799 +
        /// 70.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text70")]
        public string Text70
        {
            get => TermUtils.GetValue(_text70, 1869, this);
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 1869, this)))
                    OnPropertyChanged("TextShort70");
            }
        }

        /// <summary>
        /// text71
        /// </summary>
        private string _text71;
        [System.ComponentModel.DataAnnotations.Schema.Column("text71")]
        public string Text71
        {
            get => TermUtils.GetValue(_text71, 1870, this);
            set
            {
                // TextShort71 is announced only when SetField reports a change for Text71, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 1870, this)))
                    OnPropertyChanged("TextShort71");
            }
        }

        /// <summary>
        /// text72
        /// </summary>
        private string _text72;
        [System.ComponentModel.DataAnnotations.Schema.Column("text72")]
        public string Text72
        {
            get => TermUtils.GetValue(_text72, 1871, this);
            // The assigned string goes through ValueForSet under key 1871 before SetField stores
            // it in _text72.
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 1871, this)))
                    OnPropertyChanged("TextShort72");
            }
        }

        /// <summary>
        /// text73
        /// </summary>
        private string _text73;
        /// <summary>
        /// Key 1872 (1799 + 73) must stay identical in both Text73 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text73")]
        public string Text73
        {
            get => TermUtils.GetValue(_text73, 1872, this);
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 1872, this)))
                    OnPropertyChanged("TextShort73");
            }
        }

        /// <summary>
        /// text74
        /// </summary>
        private string _text74;
        /// <summary>
        /// Text74 maps to column text74. Its getter and setter both pass key 1873, that is 1799 +
        /// 74.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text74")]
        public string Text74
        {
            get => TermUtils.GetValue(_text74, 1873, this);
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 1873, this)))
                    OnPropertyChanged("TextShort74");
            }
        }

        /// <summary>
        /// text75
        /// </summary>
        private string _text75;
        [System.ComponentModel.DataAnnotations.Schema.Column("text75")]
        public string Text75
        {
            get => TermUtils.GetValue(_text75, 1874, this);
            set
            {
                // TextShort75 is announced only when SetField reports a change for Text75, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 1874, this)))
                    OnPropertyChanged("TextShort75");
            }
        }

        /// <summary>
        /// text76
        /// </summary>
        private string _text76;
        [System.ComponentModel.DataAnnotations.Schema.Column("text76")]
        public string Text76
        {
            get => TermUtils.GetValue(_text76, 1875, this);
            // The assigned string goes through ValueForSet under key 1875 before SetField stores
            // it in _text76.
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 1875, this)))
                    OnPropertyChanged("TextShort76");
            }
        }

        /// <summary>
        /// text77
        /// </summary>
        private string _text77;
        /// <summary>
        /// Key 1876 (1799 + 77) must stay identical in both Text77 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text77")]
        public string Text77
        {
            get => TermUtils.GetValue(_text77, 1876, this);
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 1876, this)))
                    OnPropertyChanged("TextShort77");
            }
        }

        /// <summary>
        /// text78
        /// </summary>
        private string _text78;
        /// <summary>
        /// Text78 maps to column text78. Its getter and setter both pass key 1877, that is 1799 +
        /// 78.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text78")]
        public string Text78
        {
            get => TermUtils.GetValue(_text78, 1877, this);
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 1877, this)))
                    OnPropertyChanged("TextShort78");
            }
        }

        /// <summary>
        /// text79
        /// </summary>
        private string _text79;
        [System.ComponentModel.DataAnnotations.Schema.Column("text79")]
        public string Text79
        {
            get => TermUtils.GetValue(_text79, 1878, this);
            set
            {
                // TextShort79 is announced only when SetField reports a change for Text79, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 1878, this)))
                    OnPropertyChanged("TextShort79");
            }
        }

        /// <summary>
        /// text80
        /// </summary>
        private string _text80;
        [System.ComponentModel.DataAnnotations.Schema.Column("text80")]
        public string Text80
        {
            get => TermUtils.GetValue(_text80, 1879, this);
            // The assigned string goes through ValueForSet under key 1879 before SetField stores
            // it in _text80.
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 1879, this)))
                    OnPropertyChanged("TextShort80");
            }
        }

        /// <summary>
        /// text81
        /// </summary>
        private string _text81;
        /// <summary>
        /// Key 1880 (1799 + 81) must stay identical in both Text81 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text81")]
        public string Text81
        {
            get => TermUtils.GetValue(_text81, 1880, this);
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 1880, this)))
                    OnPropertyChanged("TextShort81");
            }
        }

        /// <summary>
        /// text82
        /// </summary>
        private string _text82;
        /// <summary>
        /// Text82 maps to column text82. Its getter and setter both pass key 1881, that is 1799 +
        /// 82.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text82")]
        public string Text82
        {
            get => TermUtils.GetValue(_text82, 1881, this);
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 1881, this)))
                    OnPropertyChanged("TextShort82");
            }
        }

        /// <summary>
        /// text83
        /// </summary>
        private string _text83;
        [System.ComponentModel.DataAnnotations.Schema.Column("text83")]
        public string Text83
        {
            get => TermUtils.GetValue(_text83, 1882, this);
            set
            {
                // TextShort83 is announced only when SetField reports a change for Text83, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 1882, this)))
                    OnPropertyChanged("TextShort83");
            }
        }

        /// <summary>
        /// text84
        /// </summary>
        private string _text84;
        [System.ComponentModel.DataAnnotations.Schema.Column("text84")]
        public string Text84
        {
            get => TermUtils.GetValue(_text84, 1883, this);
            // The assigned string goes through ValueForSet under key 1883 before SetField stores
            // it in _text84.
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 1883, this)))
                    OnPropertyChanged("TextShort84");
            }
        }

        /// <summary>
        /// text85
        /// </summary>
        private string _text85;
        /// <summary>
        /// Key 1884 (1799 + 85) must stay identical in both Text85 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text85")]
        public string Text85
        {
            get => TermUtils.GetValue(_text85, 1884, this);
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 1884, this)))
                    OnPropertyChanged("TextShort85");
            }
        }

        /// <summary>
        /// text86
        /// </summary>
        private string _text86;
        /// <summary>
        /// Text86 maps to column text86. Its getter and setter both pass key 1885, that is 1799 +
        /// 86.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text86")]
        public string Text86
        {
            get => TermUtils.GetValue(_text86, 1885, this);
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 1885, this)))
                    OnPropertyChanged("TextShort86");
            }
        }

        /// <summary>
        /// text87
        /// </summary>
        private string _text87;
        [System.ComponentModel.DataAnnotations.Schema.Column("text87")]
        public string Text87
        {
            get => TermUtils.GetValue(_text87, 1886, this);
            set
            {
                // TextShort87 is announced only when SetField reports a change for Text87, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 1886, this)))
                    OnPropertyChanged("TextShort87");
            }
        }

        /// <summary>
        /// text88
        /// </summary>
        private string _text88;
        [System.ComponentModel.DataAnnotations.Schema.Column("text88")]
        public string Text88
        {
            get => TermUtils.GetValue(_text88, 1887, this);
            // The assigned string goes through ValueForSet under key 1887 before SetField stores
            // it in _text88.
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 1887, this)))
                    OnPropertyChanged("TextShort88");
            }
        }

        /// <summary>
        /// text89
        /// </summary>
        private string _text89;
        /// <summary>
        /// Key 1888 (1799 + 89) must stay identical in both Text89 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text89")]
        public string Text89
        {
            get => TermUtils.GetValue(_text89, 1888, this);
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 1888, this)))
                    OnPropertyChanged("TextShort89");
            }
        }

        /// <summary>
        /// text90
        /// </summary>
        private string _text90;
        /// <summary>
        /// Text90 maps to column text90. Its getter and setter both pass key 1889, that is 1799 +
        /// 90.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text90")]
        public string Text90
        {
            get => TermUtils.GetValue(_text90, 1889, this);
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 1889, this)))
                    OnPropertyChanged("TextShort90");
            }
        }

        /// <summary>
        /// text91
        /// </summary>
        private string _text91;
        [System.ComponentModel.DataAnnotations.Schema.Column("text91")]
        public string Text91
        {
            get => TermUtils.GetValue(_text91, 1890, this);
            set
            {
                // TextShort91 is announced only when SetField reports a change for Text91, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 1890, this)))
                    OnPropertyChanged("TextShort91");
            }
        }

        /// <summary>
        /// text92
        /// </summary>
        private string _text92;
        [System.ComponentModel.DataAnnotations.Schema.Column("text92")]
        public string Text92
        {
            get => TermUtils.GetValue(_text92, 1891, this);
            // The assigned string goes through ValueForSet under key 1891 before SetField stores
            // it in _text92.
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 1891, this)))
                    OnPropertyChanged("TextShort92");
            }
        }

        /// <summary>
        /// text93
        /// </summary>
        private string _text93;
        /// <summary>
        /// Key 1892 (1799 + 93) must stay identical in both Text93 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text93")]
        public string Text93
        {
            get => TermUtils.GetValue(_text93, 1892, this);
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 1892, this)))
                    OnPropertyChanged("TextShort93");
            }
        }

        /// <summary>
        /// text94
        /// </summary>
        private string _text94;
        /// <summary>
        /// Text94 maps to column text94. Its getter and setter both pass key 1893, that is 1799 +
        /// 94.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text94")]
        public string Text94
        {
            get => TermUtils.GetValue(_text94, 1893, this);
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 1893, this)))
                    OnPropertyChanged("TextShort94");
            }
        }

        /// <summary>
        /// text95
        /// </summary>
        private string _text95;
        [System.ComponentModel.DataAnnotations.Schema.Column("text95")]
        public string Text95
        {
            get => TermUtils.GetValue(_text95, 1894, this);
            set
            {
                // TextShort95 is announced only when SetField reports a change for Text95, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 1894, this)))
                    OnPropertyChanged("TextShort95");
            }
        }

        /// <summary>
        /// text96
        /// </summary>
        private string _text96;
        [System.ComponentModel.DataAnnotations.Schema.Column("text96")]
        public string Text96
        {
            get => TermUtils.GetValue(_text96, 1895, this);
            // The assigned string goes through ValueForSet under key 1895 before SetField stores
            // it in _text96.
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 1895, this)))
                    OnPropertyChanged("TextShort96");
            }
        }

        /// <summary>
        /// text97
        /// </summary>
        private string _text97;
        /// <summary>
        /// Key 1896 (1799 + 97) must stay identical in both Text97 accessors, as it is in every
        /// text slot.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text97")]
        public string Text97
        {
            get => TermUtils.GetValue(_text97, 1896, this);
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 1896, this)))
                    OnPropertyChanged("TextShort97");
            }
        }

        /// <summary>
        /// text98
        /// </summary>
        private string _text98;
        /// <summary>
        /// Text98 maps to column text98. Its getter and setter both pass key 1897, that is 1799 +
        /// 98.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text98")]
        public string Text98
        {
            get => TermUtils.GetValue(_text98, 1897, this);
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 1897, this)))
                    OnPropertyChanged("TextShort98");
            }
        }

        /// <summary>
        /// text99
        /// </summary>
        private string _text99;
        [System.ComponentModel.DataAnnotations.Schema.Column("text99")]
        public string Text99
        {
            get => TermUtils.GetValue(_text99, 1898, this);
            set
            {
                // TextShort99 is announced only when SetField reports a change for Text99, so the
                // computed short text is re-read only after real updates.
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 1898, this)))
                    OnPropertyChanged("TextShort99");
            }
        }

        /// <summary>
        /// text100
        /// </summary>
        private string _text100;

        /// <summary>
        /// Text100 ends the text run with key 1899, the highest text key. The next key, 1900,
        /// belongs to Num1, so adding a text slot would collide with that numbering.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("text100")]
        public string Text100
        {
            get => TermUtils.GetValue(_text100, 1899, this);
            set
            {
                // As with the other 99 text setters, TextShort100 is raised only on a change that
                // SetField accepts.
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 1899, this)))
                    OnPropertyChanged("TextShort100");
            }
        }

        /// <summary>
        /// TextShort1 is recomputed on every read by TermUtils.GetTextShort from the Text1 getter.
        /// It therefore sees the value after GetValue with key 1800, not the raw _text1 field. It
        /// is unmapped, and its only change notification comes from the Text1 setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort1 => TermUtils.GetTextShort(Text1);

        /// <summary>
        /// Computed from Text2; Text2's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort2 => TermUtils.GetTextShort(Text2);

        /// <summary>
        /// Computed from Text3; Text3's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort3 => TermUtils.GetTextShort(Text3);

        /// <summary>
        /// Computed from Text4; Text4's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort4 => TermUtils.GetTextShort(Text4);

        /// <summary>
        /// Computed from Text5; Text5's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort5 => TermUtils.GetTextShort(Text5);

        /// <summary>
        /// Computed from Text6; Text6's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort6 => TermUtils.GetTextShort(Text6);

        /// <summary>
        /// Computed from Text7; Text7's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort7 => TermUtils.GetTextShort(Text7);

        /// <summary>
        /// Computed from Text8; Text8's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort8 => TermUtils.GetTextShort(Text8);

        /// <summary>
        /// Computed from Text9; Text9's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort9 => TermUtils.GetTextShort(Text9);

        /// <summary>
        /// Computed from Text10; Text10's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort10 => TermUtils.GetTextShort(Text10);

        /// <summary>
        /// Computed from Text11; Text11's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort11 => TermUtils.GetTextShort(Text11);

        /// <summary>
        /// Computed from Text12; Text12's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort12 => TermUtils.GetTextShort(Text12);

        /// <summary>
        /// Computed from Text13; Text13's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort13 => TermUtils.GetTextShort(Text13);

        /// <summary>
        /// Computed from Text14; Text14's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort14 => TermUtils.GetTextShort(Text14);

        /// <summary>
        /// Computed from Text15; Text15's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort15 => TermUtils.GetTextShort(Text15);

        /// <summary>
        /// Computed from Text16; Text16's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort16 => TermUtils.GetTextShort(Text16);

        /// <summary>
        /// Computed from Text17; Text17's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort17 => TermUtils.GetTextShort(Text17);

        /// <summary>
        /// Computed from Text18; Text18's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort18 => TermUtils.GetTextShort(Text18);

        /// <summary>
        /// Computed from Text19; Text19's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort19 => TermUtils.GetTextShort(Text19);

        /// <summary>
        /// Computed from Text20; Text20's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort20 => TermUtils.GetTextShort(Text20);

        /// <summary>
        /// Computed from Text21; Text21's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort21 => TermUtils.GetTextShort(Text21);

        /// <summary>
        /// Computed from Text22; Text22's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort22 => TermUtils.GetTextShort(Text22);

        /// <summary>
        /// Computed from Text23; Text23's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort23 => TermUtils.GetTextShort(Text23);

        /// <summary>
        /// Computed from Text24; Text24's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort24 => TermUtils.GetTextShort(Text24);

        /// <summary>
        /// Computed from Text25; Text25's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort25 => TermUtils.GetTextShort(Text25);

        /// <summary>
        /// Computed from Text26; Text26's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort26 => TermUtils.GetTextShort(Text26);

        /// <summary>
        /// Computed from Text27; Text27's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort27 => TermUtils.GetTextShort(Text27);

        /// <summary>
        /// Computed from Text28; Text28's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort28 => TermUtils.GetTextShort(Text28);

        /// <summary>
        /// Computed from Text29; Text29's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort29 => TermUtils.GetTextShort(Text29);

        /// <summary>
        /// Computed from Text30; Text30's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort30 => TermUtils.GetTextShort(Text30);

        /// <summary>
        /// Computed from Text31; Text31's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort31 => TermUtils.GetTextShort(Text31);

        /// <summary>
        /// Computed from Text32; Text32's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort32 => TermUtils.GetTextShort(Text32);

        /// <summary>
        /// Computed from Text33; Text33's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort33 => TermUtils.GetTextShort(Text33);

        /// <summary>
        /// Computed from Text34; Text34's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort34 => TermUtils.GetTextShort(Text34);

        /// <summary>
        /// Computed from Text35; Text35's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort35 => TermUtils.GetTextShort(Text35);

        /// <summary>
        /// Computed from Text36; Text36's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort36 => TermUtils.GetTextShort(Text36);

        /// <summary>
        /// Computed from Text37; Text37's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort37 => TermUtils.GetTextShort(Text37);

        /// <summary>
        /// Computed from Text38; Text38's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort38 => TermUtils.GetTextShort(Text38);

        /// <summary>
        /// Computed from Text39; Text39's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort39 => TermUtils.GetTextShort(Text39);

        /// <summary>
        /// Computed from Text40; Text40's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort40 => TermUtils.GetTextShort(Text40);

        /// <summary>
        /// Computed from Text41; Text41's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort41 => TermUtils.GetTextShort(Text41);

        /// <summary>
        /// Computed from Text42; Text42's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort42 => TermUtils.GetTextShort(Text42);

        /// <summary>
        /// Computed from Text43; Text43's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort43 => TermUtils.GetTextShort(Text43);

        /// <summary>
        /// Computed from Text44; Text44's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort44 => TermUtils.GetTextShort(Text44);

        /// <summary>
        /// Computed from Text45; Text45's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort45 => TermUtils.GetTextShort(Text45);

        /// <summary>
        /// Computed from Text46; Text46's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort46 => TermUtils.GetTextShort(Text46);

        /// <summary>
        /// Computed from Text47; Text47's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort47 => TermUtils.GetTextShort(Text47);

        /// <summary>
        /// Computed from Text48; Text48's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort48 => TermUtils.GetTextShort(Text48);

        /// <summary>
        /// Computed from Text49; Text49's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort49 => TermUtils.GetTextShort(Text49);

        /// <summary>
        /// Computed from Text50; Text50's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort50 => TermUtils.GetTextShort(Text50);

        /// <summary>
        /// Computed from Text51; Text51's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort51 => TermUtils.GetTextShort(Text51);

        /// <summary>
        /// Computed from Text52; Text52's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort52 => TermUtils.GetTextShort(Text52);

        /// <summary>
        /// Computed from Text53; Text53's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort53 => TermUtils.GetTextShort(Text53);

        /// <summary>
        /// Computed from Text54; Text54's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort54 => TermUtils.GetTextShort(Text54);

        /// <summary>
        /// Computed from Text55; Text55's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort55 => TermUtils.GetTextShort(Text55);

        /// <summary>
        /// Computed from Text56; Text56's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort56 => TermUtils.GetTextShort(Text56);

        /// <summary>
        /// Computed from Text57; Text57's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort57 => TermUtils.GetTextShort(Text57);

        /// <summary>
        /// Computed from Text58; Text58's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort58 => TermUtils.GetTextShort(Text58);

        /// <summary>
        /// Computed from Text59; Text59's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort59 => TermUtils.GetTextShort(Text59);

        /// <summary>
        /// Computed from Text60; Text60's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort60 => TermUtils.GetTextShort(Text60);

        /// <summary>
        /// Computed from Text61; Text61's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort61 => TermUtils.GetTextShort(Text61);

        /// <summary>
        /// Computed from Text62; Text62's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort62 => TermUtils.GetTextShort(Text62);

        /// <summary>
        /// Computed from Text63; Text63's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort63 => TermUtils.GetTextShort(Text63);

        /// <summary>
        /// Computed from Text64; Text64's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort64 => TermUtils.GetTextShort(Text64);

        /// <summary>
        /// Computed from Text65; Text65's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort65 => TermUtils.GetTextShort(Text65);

        /// <summary>
        /// Computed from Text66; Text66's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort66 => TermUtils.GetTextShort(Text66);

        /// <summary>
        /// Computed from Text67; Text67's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort67 => TermUtils.GetTextShort(Text67);

        /// <summary>
        /// Computed from Text68; Text68's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort68 => TermUtils.GetTextShort(Text68);

        /// <summary>
        /// Computed from Text69; Text69's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort69 => TermUtils.GetTextShort(Text69);

        /// <summary>
        /// Computed from Text70; Text70's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort70 => TermUtils.GetTextShort(Text70);

        /// <summary>
        /// Computed from Text71; Text71's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort71 => TermUtils.GetTextShort(Text71);

        /// <summary>
        /// Computed from Text72; Text72's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort72 => TermUtils.GetTextShort(Text72);

        /// <summary>
        /// Computed from Text73; Text73's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort73 => TermUtils.GetTextShort(Text73);

        /// <summary>
        /// Computed from Text74; Text74's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort74 => TermUtils.GetTextShort(Text74);

        /// <summary>
        /// Computed from Text75; Text75's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort75 => TermUtils.GetTextShort(Text75);

        /// <summary>
        /// Computed from Text76; Text76's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort76 => TermUtils.GetTextShort(Text76);

        /// <summary>
        /// Computed from Text77; Text77's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort77 => TermUtils.GetTextShort(Text77);

        /// <summary>
        /// Computed from Text78; Text78's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort78 => TermUtils.GetTextShort(Text78);

        /// <summary>
        /// Computed from Text79; Text79's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort79 => TermUtils.GetTextShort(Text79);

        /// <summary>
        /// Computed from Text80; Text80's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort80 => TermUtils.GetTextShort(Text80);

        /// <summary>
        /// Computed from Text81; Text81's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort81 => TermUtils.GetTextShort(Text81);

        /// <summary>
        /// Computed from Text82; Text82's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort82 => TermUtils.GetTextShort(Text82);

        /// <summary>
        /// Computed from Text83; Text83's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort83 => TermUtils.GetTextShort(Text83);

        /// <summary>
        /// Computed from Text84; Text84's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort84 => TermUtils.GetTextShort(Text84);

        /// <summary>
        /// Computed from Text85; Text85's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort85 => TermUtils.GetTextShort(Text85);

        /// <summary>
        /// Computed from Text86; Text86's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort86 => TermUtils.GetTextShort(Text86);

        /// <summary>
        /// Computed from Text87; Text87's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort87 => TermUtils.GetTextShort(Text87);

        /// <summary>
        /// Computed from Text88; Text88's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort88 => TermUtils.GetTextShort(Text88);

        /// <summary>
        /// Computed from Text89; Text89's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort89 => TermUtils.GetTextShort(Text89);

        /// <summary>
        /// Computed from Text90; Text90's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort90 => TermUtils.GetTextShort(Text90);

        /// <summary>
        /// Computed from Text91; Text91's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort91 => TermUtils.GetTextShort(Text91);

        /// <summary>
        /// Computed from Text92; Text92's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort92 => TermUtils.GetTextShort(Text92);

        /// <summary>
        /// Computed from Text93; Text93's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort93 => TermUtils.GetTextShort(Text93);

        /// <summary>
        /// Computed from Text94; Text94's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort94 => TermUtils.GetTextShort(Text94);

        /// <summary>
        /// Computed from Text95; Text95's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort95 => TermUtils.GetTextShort(Text95);

        /// <summary>
        /// Computed from Text96; Text96's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort96 => TermUtils.GetTextShort(Text96);

        /// <summary>
        /// Computed from Text97; Text97's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort97 => TermUtils.GetTextShort(Text97);

        /// <summary>
        /// Computed from Text98; Text98's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort98 => TermUtils.GetTextShort(Text98);

        /// <summary>
        /// Computed from Text99; Text99's setter raises its change.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort99 => TermUtils.GetTextShort(Text99);

        /// <summary>
        /// The last derived text: computed from Text100 and announced by its setter. Like the other
        /// 99, it is re-evaluated on every read rather than cached.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string TextShort100 => TermUtils.GetTextShort(Text100);

        /// <summary>
        /// num1
        /// </summary>
        private decimal? _num1;

        /// <summary>
        /// Num1 to Num20 are nullable decimal slots on columns num1 to num20. Slot N uses key 1899
        /// + N, so Num1 uses 1900 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num1")]
        public decimal? Num1
        {
            get => TermUtils.GetValue(_num1, 1900, this);
            // Unlike the text setters, this expression-bodied setter discards SetField's bool
            // result and raises no extra change. null passes straight into ValueForSet, since the
            // field type is decimal?.
            set => SetField(ref _num1, TermUtils.ValueForSet(value, 1900, this));
        }

        /// <summary>
        /// num2
        /// </summary>
        private decimal? _num2;

        /// <summary>
        /// Num2: column num2, key 1901 (1899 + 2) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num2")]
        public decimal? Num2
        {
            get => TermUtils.GetValue(_num2, 1901, this);
            set => SetField(ref _num2, TermUtils.ValueForSet(value, 1901, this));
        }

        /// <summary>
        /// num3
        /// </summary>
        private decimal? _num3;

        /// <summary>
        /// Num3: column num3, key 1902 (1899 + 3) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num3")]
        public decimal? Num3
        {
            get => TermUtils.GetValue(_num3, 1902, this);
            set => SetField(ref _num3, TermUtils.ValueForSet(value, 1902, this));
        }

        /// <summary>
        /// num4
        /// </summary>
        private decimal? _num4;

        /// <summary>
        /// Num4: column num4, key 1903 (1899 + 4) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num4")]
        public decimal? Num4
        {
            get => TermUtils.GetValue(_num4, 1903, this);
            set => SetField(ref _num4, TermUtils.ValueForSet(value, 1903, this));
        }

        /// <summary>
        /// num5
        /// </summary>
        private decimal? _num5;

        /// <summary>
        /// Num5: column num5, key 1904 (1899 + 5) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num5")]
        public decimal? Num5
        {
            get => TermUtils.GetValue(_num5, 1904, this);
            set => SetField(ref _num5, TermUtils.ValueForSet(value, 1904, this));
        }

        /// <summary>
        /// num6
        /// </summary>
        private decimal? _num6;

        /// <summary>
        /// Num6: column num6, key 1905 (1899 + 6) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num6")]
        public decimal? Num6
        {
            get => TermUtils.GetValue(_num6, 1905, this);
            set => SetField(ref _num6, TermUtils.ValueForSet(value, 1905, this));
        }

        /// <summary>
        /// num7
        /// </summary>
        private decimal? _num7;

        /// <summary>
        /// Num7: column num7, key 1906 (1899 + 7) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num7")]
        public decimal? Num7
        {
            get => TermUtils.GetValue(_num7, 1906, this);
            set => SetField(ref _num7, TermUtils.ValueForSet(value, 1906, this));
        }

        /// <summary>
        /// num8
        /// </summary>
        private decimal? _num8;

        /// <summary>
        /// Num8: column num8, key 1907 (1899 + 8) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num8")]
        public decimal? Num8
        {
            get => TermUtils.GetValue(_num8, 1907, this);
            set => SetField(ref _num8, TermUtils.ValueForSet(value, 1907, this));
        }

        /// <summary>
        /// num9
        /// </summary>
        private decimal? _num9;

        /// <summary>
        /// Num9: column num9, key 1908 (1899 + 9) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num9")]
        public decimal? Num9
        {
            get => TermUtils.GetValue(_num9, 1908, this);
            set => SetField(ref _num9, TermUtils.ValueForSet(value, 1908, this));
        }

        /// <summary>
        /// num10
        /// </summary>
        private decimal? _num10;

        /// <summary>
        /// Num10: column num10, key 1909 (1899 + 10) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num10")]
        public decimal? Num10
        {
            get => TermUtils.GetValue(_num10, 1909, this);
            set => SetField(ref _num10, TermUtils.ValueForSet(value, 1909, this));
        }

        /// <summary>
        /// num11
        /// </summary>
        private decimal? _num11;

        /// <summary>
        /// Num11: column num11, key 1910 (1899 + 11) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num11")]
        public decimal? Num11
        {
            get => TermUtils.GetValue(_num11, 1910, this);
            set => SetField(ref _num11, TermUtils.ValueForSet(value, 1910, this));
        }

        /// <summary>
        /// num12
        /// </summary>
        private decimal? _num12;

        /// <summary>
        /// Num12: column num12, key 1911 (1899 + 12) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num12")]
        public decimal? Num12
        {
            get => TermUtils.GetValue(_num12, 1911, this);
            set => SetField(ref _num12, TermUtils.ValueForSet(value, 1911, this));
        }

        /// <summary>
        /// num13
        /// </summary>
        private decimal? _num13;

        /// <summary>
        /// Num13: column num13, key 1912 (1899 + 13) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num13")]
        public decimal? Num13
        {
            get => TermUtils.GetValue(_num13, 1912, this);
            set => SetField(ref _num13, TermUtils.ValueForSet(value, 1912, this));
        }

        /// <summary>
        /// num14
        /// </summary>
        private decimal? _num14;

        /// <summary>
        /// Num14: column num14, key 1913 (1899 + 14) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num14")]
        public decimal? Num14
        {
            get => TermUtils.GetValue(_num14, 1913, this);
            set => SetField(ref _num14, TermUtils.ValueForSet(value, 1913, this));
        }

        /// <summary>
        /// num15
        /// </summary>
        private decimal? _num15;

        /// <summary>
        /// Num15: column num15, key 1914 (1899 + 15) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num15")]
        public decimal? Num15
        {
            get => TermUtils.GetValue(_num15, 1914, this);
            set => SetField(ref _num15, TermUtils.ValueForSet(value, 1914, this));
        }

        /// <summary>
        /// num16
        /// </summary>
        private decimal? _num16;

        /// <summary>
        /// Num16: column num16, key 1915 (1899 + 16) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num16")]
        public decimal? Num16
        {
            get => TermUtils.GetValue(_num16, 1915, this);
            set => SetField(ref _num16, TermUtils.ValueForSet(value, 1915, this));
        }

        /// <summary>
        /// num17
        /// </summary>
        private decimal? _num17;

        /// <summary>
        /// Num17: column num17, key 1916 (1899 + 17) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num17")]
        public decimal? Num17
        {
            get => TermUtils.GetValue(_num17, 1916, this);
            set => SetField(ref _num17, TermUtils.ValueForSet(value, 1916, this));
        }

        /// <summary>
        /// num18
        /// </summary>
        private decimal? _num18;

        /// <summary>
        /// Num18: column num18, key 1917 (1899 + 18) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num18")]
        public decimal? Num18
        {
            get => TermUtils.GetValue(_num18, 1917, this);
            set => SetField(ref _num18, TermUtils.ValueForSet(value, 1917, this));
        }

        /// <summary>
        /// num19
        /// </summary>
        private decimal? _num19;

        /// <summary>
        /// Num19: column num19, key 1918 (1899 + 19) in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num19")]
        public decimal? Num19
        {
            get => TermUtils.GetValue(_num19, 1918, this);
            set => SetField(ref _num19, TermUtils.ValueForSet(value, 1918, this));
        }

        /// <summary>
        /// num20
        /// </summary>
        private decimal? _num20;

        /// <summary>
        /// Num20 closes the decimal run at key 1919. Key 1920 starts the int slots.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("num20")]
        public decimal? Num20
        {
            get => TermUtils.GetValue(_num20, 1919, this);
            set => SetField(ref _num20, TermUtils.ValueForSet(value, 1919, this));
        }

        /// <summary>
        /// int1
        /// </summary>
        private int? _int1;

        /// <summary>
        /// Int1 to Int20 are nullable int slots on columns int1 to int20. Slot N uses key 1919 + N,
        /// so Int1 uses 1920. The setters, like the decimal ones, ignore SetField's result.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int1")]
        public int? Int1
        {
            get => TermUtils.GetValue(_int1, 1920, this);
            set => SetField(ref _int1, TermUtils.ValueForSet(value, 1920, this));
        }

        /// <summary>
        /// int2
        /// </summary>
        private int? _int2;

        /// <summary>
        /// Int2: key 1921 = 1919 + 2, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int2")]
        public int? Int2
        {
            get => TermUtils.GetValue(_int2, 1921, this);
            set => SetField(ref _int2, TermUtils.ValueForSet(value, 1921, this));
        }

        /// <summary>
        /// int3
        /// </summary>
        private int? _int3;

        /// <summary>
        /// Int3: key 1922 = 1919 + 3, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int3")]
        public int? Int3
        {
            get => TermUtils.GetValue(_int3, 1922, this);
            set => SetField(ref _int3, TermUtils.ValueForSet(value, 1922, this));
        }

        /// <summary>
        /// int4
        /// </summary>
        private int? _int4;

        /// <summary>
        /// Int4: key 1923 = 1919 + 4, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int4")]
        public int? Int4
        {
            get => TermUtils.GetValue(_int4, 1923, this);
            set => SetField(ref _int4, TermUtils.ValueForSet(value, 1923, this));
        }

        /// <summary>
        /// int5
        /// </summary>
        private int? _int5;

        /// <summary>
        /// Int5: key 1924 = 1919 + 5, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int5")]
        public int? Int5
        {
            get => TermUtils.GetValue(_int5, 1924, this);
            set => SetField(ref _int5, TermUtils.ValueForSet(value, 1924, this));
        }

        /// <summary>
        /// int6
        /// </summary>
        private int? _int6;

        /// <summary>
        /// Int6: key 1925 = 1919 + 6, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int6")]
        public int? Int6
        {
            get => TermUtils.GetValue(_int6, 1925, this);
            set => SetField(ref _int6, TermUtils.ValueForSet(value, 1925, this));
        }

        /// <summary>
        /// int7
        /// </summary>
        private int? _int7;

        /// <summary>
        /// Int7: key 1926 = 1919 + 7, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int7")]
        public int? Int7
        {
            get => TermUtils.GetValue(_int7, 1926, this);
            set => SetField(ref _int7, TermUtils.ValueForSet(value, 1926, this));
        }

        /// <summary>
        /// int8
        /// </summary>
        private int? _int8;

        /// <summary>
        /// Int8: key 1927 = 1919 + 8, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int8")]
        public int? Int8
        {
            get => TermUtils.GetValue(_int8, 1927, this);
            set => SetField(ref _int8, TermUtils.ValueForSet(value, 1927, this));
        }

        /// <summary>
        /// int9
        /// </summary>
        private int? _int9;

        /// <summary>
        /// Int9: key 1928 = 1919 + 9, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int9")]
        public int? Int9
        {
            get => TermUtils.GetValue(_int9, 1928, this);
            set => SetField(ref _int9, TermUtils.ValueForSet(value, 1928, this));
        }

        /// <summary>
        /// int10
        /// </summary>
        private int? _int10;

        /// <summary>
        /// Int10: key 1929 = 1919 + 10, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int10")]
        public int? Int10
        {
            get => TermUtils.GetValue(_int10, 1929, this);
            set => SetField(ref _int10, TermUtils.ValueForSet(value, 1929, this));
        }

        /// <summary>
        /// int11
        /// </summary>
        private int? _int11;

        /// <summary>
        /// Int11: key 1930 = 1919 + 11, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int11")]
        public int? Int11
        {
            get => TermUtils.GetValue(_int11, 1930, this);
            set => SetField(ref _int11, TermUtils.ValueForSet(value, 1930, this));
        }

        /// <summary>
        /// int12
        /// </summary>
        private int? _int12;

        /// <summary>
        /// Int12: key 1931 = 1919 + 12, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int12")]
        public int? Int12
        {
            get => TermUtils.GetValue(_int12, 1931, this);
            set => SetField(ref _int12, TermUtils.ValueForSet(value, 1931, this));
        }

        /// <summary>
        /// int13
        /// </summary>
        private int? _int13;

        /// <summary>
        /// Int13: key 1932 = 1919 + 13, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int13")]
        public int? Int13
        {
            get => TermUtils.GetValue(_int13, 1932, this);
            set => SetField(ref _int13, TermUtils.ValueForSet(value, 1932, this));
        }

        /// <summary>
        /// int14
        /// </summary>
        private int? _int14;

        /// <summary>
        /// Int14: key 1933 = 1919 + 14, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int14")]
        public int? Int14
        {
            get => TermUtils.GetValue(_int14, 1933, this);
            set => SetField(ref _int14, TermUtils.ValueForSet(value, 1933, this));
        }

        /// <summary>
        /// int15
        /// </summary>
        private int? _int15;

        /// <summary>
        /// Int15: key 1934 = 1919 + 15, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int15")]
        public int? Int15
        {
            get => TermUtils.GetValue(_int15, 1934, this);
            set => SetField(ref _int15, TermUtils.ValueForSet(value, 1934, this));
        }

        /// <summary>
        /// int16
        /// </summary>
        private int? _int16;

        /// <summary>
        /// Int16: key 1935 = 1919 + 16, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int16")]
        public int? Int16
        {
            get => TermUtils.GetValue(_int16, 1935, this);
            set => SetField(ref _int16, TermUtils.ValueForSet(value, 1935, this));
        }

        /// <summary>
        /// int17
        /// </summary>
        private int? _int17;

        /// <summary>
        /// Int17: key 1936 = 1919 + 17, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int17")]
        public int? Int17
        {
            get => TermUtils.GetValue(_int17, 1936, this);
            set => SetField(ref _int17, TermUtils.ValueForSet(value, 1936, this));
        }

        /// <summary>
        /// int18
        /// </summary>
        private int? _int18;

        /// <summary>
        /// Int18: key 1937 = 1919 + 18, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int18")]
        public int? Int18
        {
            get => TermUtils.GetValue(_int18, 1937, this);
            set => SetField(ref _int18, TermUtils.ValueForSet(value, 1937, this));
        }

        /// <summary>
        /// int19
        /// </summary>
        private int? _int19;

        /// <summary>
        /// Int19: key 1938 = 1919 + 19, shared by getter and setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int19")]
        public int? Int19
        {
            get => TermUtils.GetValue(_int19, 1938, this);
            set => SetField(ref _int19, TermUtils.ValueForSet(value, 1938, this));
        }

        /// <summary>
        /// int20
        /// </summary>
        private int? _int20;

        /// <summary>
        /// Int20 closes the int run at key 1939. Key 1940 starts the bool slots.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("int20")]
        public int? Int20
        {
            get => TermUtils.GetValue(_int20, 1939, this);
            set => SetField(ref _int20, TermUtils.ValueForSet(value, 1939, this));
        }

        /// <summary>
        /// check1
        /// </summary>
        private bool _check1;

        /// <summary>
        /// Check1 to Check20 are non-nullable bool slots, so a fresh instance holds false in each
        /// field, never null. Keys are 1939 + N, so Check1 uses 1940. Unlike the unmapped Check
        /// flag near the top, these map to columns check1 to check20.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check1")]
        public bool Check1
        {
            get => TermUtils.GetValue(_check1, 1940, this);
            set => SetField(ref _check1, TermUtils.ValueForSet(value, 1940, this));
        }

        /// <summary>
        /// check2
        /// </summary>
        private bool _check2;

        /// <summary>
        /// Check2: column check2, key 1941; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check2")]
        public bool Check2
        {
            get => TermUtils.GetValue(_check2, 1941, this);
            set => SetField(ref _check2, TermUtils.ValueForSet(value, 1941, this));
        }

        /// <summary>
        /// check3
        /// </summary>
        private bool _check3;

        /// <summary>
        /// Check3: column check3, key 1942; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check3")]
        public bool Check3
        {
            get => TermUtils.GetValue(_check3, 1942, this);
            set => SetField(ref _check3, TermUtils.ValueForSet(value, 1942, this));
        }

        /// <summary>
        /// check4
        /// </summary>
        private bool _check4;

        /// <summary>
        /// Check4: column check4, key 1943; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check4")]
        public bool Check4
        {
            get => TermUtils.GetValue(_check4, 1943, this);
            set => SetField(ref _check4, TermUtils.ValueForSet(value, 1943, this));
        }

        /// <summary>
        /// check5
        /// </summary>
        private bool _check5;

        /// <summary>
        /// Check5: column check5, key 1944; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check5")]
        public bool Check5
        {
            get => TermUtils.GetValue(_check5, 1944, this);
            set => SetField(ref _check5, TermUtils.ValueForSet(value, 1944, this));
        }

        /// <summary>
        /// check6
        /// </summary>
        private bool _check6;

        /// <summary>
        /// Check6: column check6, key 1945; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check6")]
        public bool Check6
        {
            get => TermUtils.GetValue(_check6, 1945, this);
            set => SetField(ref _check6, TermUtils.ValueForSet(value, 1945, this));
        }

        /// <summary>
        /// check7
        /// </summary>
        private bool _check7;

        /// <summary>
        /// Check7: column check7, key 1946; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check7")]
        public bool Check7
        {
            get => TermUtils.GetValue(_check7, 1946, this);
            set => SetField(ref _check7, TermUtils.ValueForSet(value, 1946, this));
        }

        /// <summary>
        /// check8
        /// </summary>
        private bool _check8;

        /// <summary>
        /// Check8: column check8, key 1947; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check8")]
        public bool Check8
        {
            get => TermUtils.GetValue(_check8, 1947, this);
            set => SetField(ref _check8, TermUtils.ValueForSet(value, 1947, this));
        }

        /// <summary>
        /// check9
        /// </summary>
        private bool _check9;

        /// <summary>
        /// Check9: column check9, key 1948; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check9")]
        public bool Check9
        {
            get => TermUtils.GetValue(_check9, 1948, this);
            set => SetField(ref _check9, TermUtils.ValueForSet(value, 1948, this));
        }

        /// <summary>
        /// check10
        /// </summary>
        private bool _check10;

        /// <summary>
        /// Check10: column check10, key 1949; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check10")]
        public bool Check10
        {
            get => TermUtils.GetValue(_check10, 1949, this);
            set => SetField(ref _check10, TermUtils.ValueForSet(value, 1949, this));
        }

        /// <summary>
        /// check11
        /// </summary>
        private bool _check11;

        /// <summary>
        /// Check11: column check11, key 1950; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check11")]
        public bool Check11
        {
            get => TermUtils.GetValue(_check11, 1950, this);
            set => SetField(ref _check11, TermUtils.ValueForSet(value, 1950, this));
        }

        /// <summary>
        /// check12
        /// </summary>
        private bool _check12;

        /// <summary>
        /// Check12: column check12, key 1951; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check12")]
        public bool Check12
        {
            get => TermUtils.GetValue(_check12, 1951, this);
            set => SetField(ref _check12, TermUtils.ValueForSet(value, 1951, this));
        }

        /// <summary>
        /// check13
        /// </summary>
        private bool _check13;

        /// <summary>
        /// Check13: column check13, key 1952; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check13")]
        public bool Check13
        {
            get => TermUtils.GetValue(_check13, 1952, this);
            set => SetField(ref _check13, TermUtils.ValueForSet(value, 1952, this));
        }

        /// <summary>
        /// check14
        /// </summary>
        private bool _check14;

        /// <summary>
        /// Check14: column check14, key 1953; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check14")]
        public bool Check14
        {
            get => TermUtils.GetValue(_check14, 1953, this);
            set => SetField(ref _check14, TermUtils.ValueForSet(value, 1953, this));
        }

        /// <summary>
        /// check15
        /// </summary>
        private bool _check15;

        /// <summary>
        /// Check15: column check15, key 1954; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check15")]
        public bool Check15
        {
            get => TermUtils.GetValue(_check15, 1954, this);
            set => SetField(ref _check15, TermUtils.ValueForSet(value, 1954, this));
        }

        /// <summary>
        /// check16
        /// </summary>
        private bool _check16;

        /// <summary>
        /// Check16: column check16, key 1955; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check16")]
        public bool Check16
        {
            get => TermUtils.GetValue(_check16, 1955, this);
            set => SetField(ref _check16, TermUtils.ValueForSet(value, 1955, this));
        }

        /// <summary>
        /// check17
        /// </summary>
        private bool _check17;

        /// <summary>
        /// Check17: column check17, key 1956; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check17")]
        public bool Check17
        {
            get => TermUtils.GetValue(_check17, 1956, this);
            set => SetField(ref _check17, TermUtils.ValueForSet(value, 1956, this));
        }

        /// <summary>
        /// check18
        /// </summary>
        private bool _check18;

        /// <summary>
        /// Check18: column check18, key 1957; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check18")]
        public bool Check18
        {
            get => TermUtils.GetValue(_check18, 1957, this);
            set => SetField(ref _check18, TermUtils.ValueForSet(value, 1957, this));
        }

        /// <summary>
        /// check19
        /// </summary>
        private bool _check19;

        /// <summary>
        /// Check19: column check19, key 1958; field starts false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check19")]
        public bool Check19
        {
            get => TermUtils.GetValue(_check19, 1958, this);
            set => SetField(ref _check19, TermUtils.ValueForSet(value, 1958, this));
        }

        /// <summary>
        /// check20
        /// </summary>
        private bool _check20;

        /// <summary>
        /// Check20 closes the bool run at key 1959. Key 1960 starts the date slots with Date1.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("check20")]
        public bool Check20
        {
            get => TermUtils.GetValue(_check20, 1959, this);
            set => SetField(ref _check20, TermUtils.ValueForSet(value, 1959, this));
        }

        /// <summary>
        /// date1
        /// </summary>
        private DateTime? _date1;

        /// <summary>
        /// Date1 uses key 1960 and is the only numbered slot whose setter changes other state.
        /// Period1 and the parent Base follow every change that SetField accepts.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date1")]
        public DateTime? Date1
        {
            get => TermUtils.GetValue(_date1, 1960, this);
            set
            {
                // SetField runs first, so _date1 already holds the ValueForSet result when the
                // follow-up steps run. Those steps read _date1, not value, so any transformation
                // applied by ValueForSet carries into Period1 and Base.Date.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 1960, this)))
                {
                    // Period1 becomes null when Date1 is cleared, and otherwise takes
                    // DateUtils.GetPeriod of the stored date. It is assigned through the Period1
                    // property, so it also passes ValueForSet with key 2020 and its own SetField.
                    Period1 = _date1 == null ? null: DateUtils.GetPeriod((DateTime)_date1);
                    // If Base is null, only Period1 is updated. Otherwise Base.Date follows Date1
                    // and falls back to CreatedAt when Date1 is cleared. For example, setting
                    // Date1 to null gives Period1 = null and Base.Date = CreatedAt.
                    if (Base != null)
                        Base.Date = _date1 == null ? CreatedAt : (DateTime)_date1;
                }
            }
        }

        /// <summary>
        /// date2
        /// </summary>
        private DateTime? _date2;

        /// <summary>
        /// Date2 to Date20 are plain nullable date slots with keys 1959 + N, so Date2 uses 1961.
        /// Unlike Date1, their setters touch nothing else.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date2")]
        public DateTime? Date2
        {
            get => TermUtils.GetValue(_date2, 1961, this);
            set => SetField(ref _date2, TermUtils.ValueForSet(value, 1961, this));
        }

        /// <summary>
        /// date3
        /// </summary>
        private DateTime? _date3;

        /// <summary>
        /// Date3: column date3, key 1962, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date3")]
        public DateTime? Date3
        {
            get => TermUtils.GetValue(_date3, 1962, this);
            set => SetField(ref _date3, TermUtils.ValueForSet(value, 1962, this));
        }

        /// <summary>
        /// date4
        /// </summary>
        private DateTime? _date4;

        /// <summary>
        /// Date4: column date4, key 1963, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date4")]
        public DateTime? Date4
        {
            get => TermUtils.GetValue(_date4, 1963, this);
            set => SetField(ref _date4, TermUtils.ValueForSet(value, 1963, this));
        }

        /// <summary>
        /// date5
        /// </summary>
        private DateTime? _date5;

        /// <summary>
        /// Date5: column date5, key 1964, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date5")]
        public DateTime? Date5
        {
            get => TermUtils.GetValue(_date5, 1964, this);
            set => SetField(ref _date5, TermUtils.ValueForSet(value, 1964, this));
        }

        /// <summary>
        /// date6
        /// </summary>
        private DateTime? _date6;

        /// <summary>
        /// Date6: column date6, key 1965, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date6")]
        public DateTime? Date6
        {
            get => TermUtils.GetValue(_date6, 1965, this);
            set => SetField(ref _date6, TermUtils.ValueForSet(value, 1965, this));
        }

        /// <summary>
        /// date7
        /// </summary>
        private DateTime? _date7;

        /// <summary>
        /// Date7: column date7, key 1966, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date7")]
        public DateTime? Date7
        {
            get => TermUtils.GetValue(_date7, 1966, this);
            set => SetField(ref _date7, TermUtils.ValueForSet(value, 1966, this));
        }

        /// <summary>
        /// date8
        /// </summary>
        private DateTime? _date8;

        /// <summary>
        /// Date8: column date8, key 1967, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date8")]
        public DateTime? Date8
        {
            get => TermUtils.GetValue(_date8, 1967, this);
            set => SetField(ref _date8, TermUtils.ValueForSet(value, 1967, this));
        }

        /// <summary>
        /// date9
        /// </summary>
        private DateTime? _date9;

        /// <summary>
        /// Date9: column date9, key 1968, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date9")]
        public DateTime? Date9
        {
            get => TermUtils.GetValue(_date9, 1968, this);
            set => SetField(ref _date9, TermUtils.ValueForSet(value, 1968, this));
        }

        /// <summary>
        /// date10
        /// </summary>
        private DateTime? _date10;

        /// <summary>
        /// Date10: column date10, key 1969, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date10")]
        public DateTime? Date10
        {
            get => TermUtils.GetValue(_date10, 1969, this);
            set => SetField(ref _date10, TermUtils.ValueForSet(value, 1969, this));
        }

        /// <summary>
        /// date11
        /// </summary>
        private DateTime? _date11;

        /// <summary>
        /// Date11: column date11, key 1970, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date11")]
        public DateTime? Date11
        {
            get => TermUtils.GetValue(_date11, 1970, this);
            set => SetField(ref _date11, TermUtils.ValueForSet(value, 1970, this));
        }

        /// <summary>
        /// date12
        /// </summary>
        private DateTime? _date12;

        /// <summary>
        /// Date12: column date12, key 1971, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date12")]
        public DateTime? Date12
        {
            get => TermUtils.GetValue(_date12, 1971, this);
            set => SetField(ref _date12, TermUtils.ValueForSet(value, 1971, this));
        }

        /// <summary>
        /// date13
        /// </summary>
        private DateTime? _date13;

        /// <summary>
        /// Date13: column date13, key 1972, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date13")]
        public DateTime? Date13
        {
            get => TermUtils.GetValue(_date13, 1972, this);
            set => SetField(ref _date13, TermUtils.ValueForSet(value, 1972, this));
        }

        /// <summary>
        /// date14
        /// </summary>
        private DateTime? _date14;

        /// <summary>
        /// Date14: column date14, key 1973, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date14")]
        public DateTime? Date14
        {
            get => TermUtils.GetValue(_date14, 1973, this);
            set => SetField(ref _date14, TermUtils.ValueForSet(value, 1973, this));
        }

        /// <summary>
        /// date15
        /// </summary>
        private DateTime? _date15;

        /// <summary>
        /// Date15: column date15, key 1974, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date15")]
        public DateTime? Date15
        {
            get => TermUtils.GetValue(_date15, 1974, this);
            set => SetField(ref _date15, TermUtils.ValueForSet(value, 1974, this));
        }

        /// <summary>
        /// date16
        /// </summary>
        private DateTime? _date16;

        /// <summary>
        /// Date16: column date16, key 1975, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date16")]
        public DateTime? Date16
        {
            get => TermUtils.GetValue(_date16, 1975, this);
            set => SetField(ref _date16, TermUtils.ValueForSet(value, 1975, this));
        }

        /// <summary>
        /// date17
        /// </summary>
        private DateTime? _date17;

        /// <summary>
        /// Date17: column date17, key 1976, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date17")]
        public DateTime? Date17
        {
            get => TermUtils.GetValue(_date17, 1976, this);
            set => SetField(ref _date17, TermUtils.ValueForSet(value, 1976, this));
        }

        /// <summary>
        /// date18
        /// </summary>
        private DateTime? _date18;

        /// <summary>
        /// Date18: column date18, key 1977, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date18")]
        public DateTime? Date18
        {
            get => TermUtils.GetValue(_date18, 1977, this);
            set => SetField(ref _date18, TermUtils.ValueForSet(value, 1977, this));
        }

        /// <summary>
        /// date19
        /// </summary>
        private DateTime? _date19;

        /// <summary>
        /// Date19: column date19, key 1978, no side effects.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date19")]
        public DateTime? Date19
        {
            get => TermUtils.GetValue(_date19, 1978, this);
            set => SetField(ref _date19, TermUtils.ValueForSet(value, 1978, this));
        }

        /// <summary>
        /// date20
        /// </summary>
        private DateTime? _date20;

        /// <summary>
        /// Date20 closes the date run at key 1979. Key 1980 starts the TimeSpan slots.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("date20")]
        public DateTime? Date20
        {
            get => TermUtils.GetValue(_date20, 1979, this);
            set => SetField(ref _date20, TermUtils.ValueForSet(value, 1979, this));
        }

        /// <summary>
        /// time1
        /// </summary>
        private TimeSpan? _time1;

        /// <summary>
        /// Time1 to Time20 hold nullable TimeSpan values in columns time1 to time20. Keys are 1979
        /// + N, so Time1 uses 1980 and Time20 uses 1999, the last key before the category ids.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time1")]
        public TimeSpan? Time1
        {
            get => TermUtils.GetValue(_time1, 1980, this);
            set => SetField(ref _time1, TermUtils.ValueForSet(value, 1980, this));
        }

        /// <summary>
        /// time2
        /// </summary>
        private TimeSpan? _time2;

        /// <summary>
        /// Time2: column time2, key 1981 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time2")]
        public TimeSpan? Time2
        {
            get => TermUtils.GetValue(_time2, 1981, this);
            set => SetField(ref _time2, TermUtils.ValueForSet(value, 1981, this));
        }

        /// <summary>
        /// time3
        /// </summary>
        private TimeSpan? _time3;

        /// <summary>
        /// Time3: column time3, key 1982 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time3")]
        public TimeSpan? Time3
        {
            get => TermUtils.GetValue(_time3, 1982, this);
            set => SetField(ref _time3, TermUtils.ValueForSet(value, 1982, this));
        }

        /// <summary>
        /// time4
        /// </summary>
        private TimeSpan? _time4;

        /// <summary>
        /// Time4: column time4, key 1983 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time4")]
        public TimeSpan? Time4
        {
            get => TermUtils.GetValue(_time4, 1983, this);
            set => SetField(ref _time4, TermUtils.ValueForSet(value, 1983, this));
        }

        /// <summary>
        /// time5
        /// </summary>
        private TimeSpan? _time5;

        /// <summary>
        /// Time5: column time5, key 1984 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time5")]
        public TimeSpan? Time5
        {
            get => TermUtils.GetValue(_time5, 1984, this);
            set => SetField(ref _time5, TermUtils.ValueForSet(value, 1984, this));
        }

        /// <summary>
        /// time6
        /// </summary>
        private TimeSpan? _time6;

        /// <summary>
        /// Time6: column time6, key 1985 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time6")]
        public TimeSpan? Time6
        {
            get => TermUtils.GetValue(_time6, 1985, this);
            set => SetField(ref _time6, TermUtils.ValueForSet(value, 1985, this));
        }

        /// <summary>
        /// time7
        /// </summary>
        private TimeSpan? _time7;

        /// <summary>
        /// Time7: column time7, key 1986 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time7")]
        public TimeSpan? Time7
        {
            get => TermUtils.GetValue(_time7, 1986, this);
            set => SetField(ref _time7, TermUtils.ValueForSet(value, 1986, this));
        }

        /// <summary>
        /// time8
        /// </summary>
        private TimeSpan? _time8;

        /// <summary>
        /// Time8: column time8, key 1987 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time8")]
        public TimeSpan? Time8
        {
            get => TermUtils.GetValue(_time8, 1987, this);
            set => SetField(ref _time8, TermUtils.ValueForSet(value, 1987, this));
        }

        /// <summary>
        /// time9
        /// </summary>
        private TimeSpan? _time9;

        /// <summary>
        /// Time9: column time9, key 1988 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time9")]
        public TimeSpan? Time9
        {
            get => TermUtils.GetValue(_time9, 1988, this);
            set => SetField(ref _time9, TermUtils.ValueForSet(value, 1988, this));
        }

        /// <summary>
        /// time10
        /// </summary>
        private TimeSpan? _time10;

        /// <summary>
        /// Time10: column time10, key 1989 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time10")]
        public TimeSpan? Time10
        {
            get => TermUtils.GetValue(_time10, 1989, this);
            set => SetField(ref _time10, TermUtils.ValueForSet(value, 1989, this));
        }

        /// <summary>
        /// time11
        /// </summary>
        private TimeSpan? _time11;

        /// <summary>
        /// Time11: column time11, key 1990 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time11")]
        public TimeSpan? Time11
        {
            get => TermUtils.GetValue(_time11, 1990, this);
            set => SetField(ref _time11, TermUtils.ValueForSet(value, 1990, this));
        }

        /// <summary>
        /// time12
        /// </summary>
        private TimeSpan? _time12;

        /// <summary>
        /// Time12: column time12, key 1991 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time12")]
        public TimeSpan? Time12
        {
            get => TermUtils.GetValue(_time12, 1991, this);
            set => SetField(ref _time12, TermUtils.ValueForSet(value, 1991, this));
        }

        /// <summary>
        /// time13
        /// </summary>
        private TimeSpan? _time13;

        /// <summary>
        /// Time13: column time13, key 1992 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time13")]
        public TimeSpan? Time13
        {
            get => TermUtils.GetValue(_time13, 1992, this);
            set => SetField(ref _time13, TermUtils.ValueForSet(value, 1992, this));
        }

        /// <summary>
        /// time14
        /// </summary>
        private TimeSpan? _time14;

        /// <summary>
        /// Time14: column time14, key 1993 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time14")]
        public TimeSpan? Time14
        {
            get => TermUtils.GetValue(_time14, 1993, this);
            set => SetField(ref _time14, TermUtils.ValueForSet(value, 1993, this));
        }

        /// <summary>
        /// time15
        /// </summary>
        private TimeSpan? _time15;

        /// <summary>
        /// Time15: column time15, key 1994 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time15")]
        public TimeSpan? Time15
        {
            get => TermUtils.GetValue(_time15, 1994, this);
            set => SetField(ref _time15, TermUtils.ValueForSet(value, 1994, this));
        }

        /// <summary>
        /// time16
        /// </summary>
        private TimeSpan? _time16;

        /// <summary>
        /// Time16: column time16, key 1995 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time16")]
        public TimeSpan? Time16
        {
            get => TermUtils.GetValue(_time16, 1995, this);
            set => SetField(ref _time16, TermUtils.ValueForSet(value, 1995, this));
        }

        /// <summary>
        /// time17
        /// </summary>
        private TimeSpan? _time17;

        /// <summary>
        /// Time17: column time17, key 1996 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time17")]
        public TimeSpan? Time17
        {
            get => TermUtils.GetValue(_time17, 1996, this);
            set => SetField(ref _time17, TermUtils.ValueForSet(value, 1996, this));
        }

        /// <summary>
        /// time18
        /// </summary>
        private TimeSpan? _time18;

        /// <summary>
        /// Time18: column time18, key 1997 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time18")]
        public TimeSpan? Time18
        {
            get => TermUtils.GetValue(_time18, 1997, this);
            set => SetField(ref _time18, TermUtils.ValueForSet(value, 1997, this));
        }

        /// <summary>
        /// time19
        /// </summary>
        private TimeSpan? _time19;

        /// <summary>
        /// Time19: column time19, key 1998 in both accessors.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time19")]
        public TimeSpan? Time19
        {
            get => TermUtils.GetValue(_time19, 1998, this);
            set => SetField(ref _time19, TermUtils.ValueForSet(value, 1998, this));
        }

        /// <summary>
        /// time20
        /// </summary>
        private TimeSpan? _time20;

        /// <summary>
        /// Time20 uses key 1999, completing the 200 keys from 1800 to 1999 for the grid slots.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("time20")]
        public TimeSpan? Time20
        {
            get => TermUtils.GetValue(_time20, 1999, this);
            set => SetField(ref _time20, TermUtils.ValueForSet(value, 1999, this));
        }

        #endregion ver 2.16

        /// <summary>
        /// Category1Id
        /// </summary>
        private int? _category1Id;

        /// <summary>
        /// Category1Id is the mapped id slot on column cate1_id and uses key 2000; category ids use
        /// 1999 + N. Its setter does not touch Category1, and nothing in this class keeps the id
        /// and the navigation object in step.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate1_id")]
        public int? Category1Id
        {
            get => TermUtils.GetValue(_category1Id, 2000, this);
            set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 2000, this));
        }

        /// <summary>
        /// Category1
        /// </summary>
        private Category _category1;

        /// <summary>
        /// Category1 is the navigation object for the same slot. It bypasses TermUtils, storing
        /// straight through SetField, and is virtual so a derived type can override it.
        /// </summary>
        public virtual Category Category1
        {
            get => _category1;
            set => SetField(ref _category1, value);
        }
        
        /// <summary>
        /// Category1Items is rebuilt by CategoryUtils.GetComboBoxItems on every read, for kind G
        /// and CategoryNames.Category1. Because it is computed, views re-read it only when
        /// ChangeItemSourceBinding("1", ...) raises its name.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category1Items  => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category1, this);

        /// <summary>
        /// Category2Id
        /// </summary>
        private int? _category2Id;

        /// <summary>
        /// Category2Id: column cate2_id, key 2001 = 1999 + 2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate2_id")]
        public int? Category2Id
        {
            get => TermUtils.GetValue(_category2Id, 2001, this);
            set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 2001, this));
    }

        /// <summary>
        /// Category2
        /// </summary>
        private Category _category2;

        /// <summary>
        /// Navigation for slot 2; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category2
        {
            get => _category2;
            set => SetField(ref _category2, value);
    }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("2", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category2, this);
    /// <summary>
    /// Category3Id
    /// </summary>
    private int? _category3Id;

        /// <summary>
        /// Category3Id: column cate3_id, key 2002 = 1999 + 3.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate3_id")]
        public int? Category3Id
        {
            get => TermUtils.GetValue(_category3Id, 2002, this);
            set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 2002, this));
    }

        /// <summary>
        /// Category3
        /// </summary>
        private Category _category3;

        /// <summary>
        /// Navigation for slot 3; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category3
        {
            get => _category3;
            set => SetField(ref _category3, value);
    }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("3", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category3, this);
    /// <summary>
    /// Category4Id
    /// </summary>
    private int? _category4Id;

        /// <summary>
        /// Category4Id: column cate4_id, key 2003 = 1999 + 4.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate4_id")]
        public int? Category4Id
        {
            get => TermUtils.GetValue(_category4Id, 2003, this);
            set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 2003, this));
    }

        /// <summary>
        /// Category4
        /// </summary>
        private Category _category4;

        /// <summary>
        /// Navigation for slot 4; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category4
        {
            get => _category4;
            set => SetField(ref _category4, value);
    }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("4", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category4, this);
    /// <summary>
    /// Category5Id
    /// </summary>
    private int? _category5Id;

        /// <summary>
        /// Category5Id: column cate5_id, key 2004 = 1999 + 5.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate5_id")]
        public int? Category5Id
        {
            get => TermUtils.GetValue(_category5Id, 2004, this);
            set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 2004, this));
    }

        /// <summary>
        /// Category5
        /// </summary>
        private Category _category5;

        /// <summary>
        /// Navigation for slot 5; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category5
        {
            get => _category5;
            set => SetField(ref _category5, value);
    }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("5", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category5, this);
    /// <summary>
    /// Category6Id
    /// </summary>
    private int? _category6Id;

        /// <summary>
        /// Category6Id: column cate6_id, key 2005 = 1999 + 6.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate6_id")]
        public int? Category6Id
        {
            get => TermUtils.GetValue(_category6Id, 2005, this);
            set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 2005, this));
    }

        /// <summary>
        /// Category6
        /// </summary>
        private Category _category6;

        /// <summary>
        /// Navigation for slot 6; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category6
        {
            get => _category6;
            set => SetField(ref _category6, value);
    }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("6", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category6, this);
    /// <summary>
    /// Category7Id
    /// </summary>
    private int? _category7Id;

        /// <summary>
        /// Category7Id: column cate7_id, key 2006 = 1999 + 7.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate7_id")]
        public int? Category7Id
        {
            get => TermUtils.GetValue(_category7Id, 2006, this);
            set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 2006, this));
    }

        /// <summary>
        /// Category7
        /// </summary>
        private Category _category7;

        /// <summary>
        /// Navigation for slot 7; plain SetField, no TermUtils key. Its item list below is raised
        /// by ChangeItemSourceBinding("7", ...).
        /// </summary>
        public virtual Category Category7
        {
            get => _category7;
            set => SetField(ref _category7, value);
    }

        /// <summary>
        /// Category7Items
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category7, this);

        
        /// <summary>
        /// Category8Id
        /// </summary>
        private int? _category8Id;

        /// <summary>
        /// Category8Id: column cate8_id, key 2007 = 1999 + 8.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate8_id")]
        public int? Category8Id
        {
            get => TermUtils.GetValue(_category8Id, 2007, this);
            set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 2007, this));
        }

        /// <summary>
        /// Category8
        /// </summary>
        private Category _category8;

        /// <summary>
        /// Navigation for slot 8; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category8
        {
            get => _category8;
            set => SetField(ref _category8, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("8", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category8, this);
        /// <summary>
        /// Category9Id
        /// </summary>
        private int? _category9Id;

        /// <summary>
        /// Category9Id: column cate9_id, key 2008 = 1999 + 9.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate9_id")]
        public int? Category9Id
        {
            get => TermUtils.GetValue(_category9Id, 2008, this);
            set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 2008, this));
        }

        /// <summary>
        /// Category9
        /// </summary>
        private Category _category9;

        /// <summary>
        /// Navigation for slot 9; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category9
        {
            get => _category9;
            set => SetField(ref _category9, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("9", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category9, this);
        /// <summary>
        /// Category10Id
        /// </summary>
        private int? _category10Id;

        /// <summary>
        /// Category10Id: column cate10_id, key 2009 = 1999 + 10.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate10_id")]
        public int? Category10Id
        {
            get => TermUtils.GetValue(_category10Id, 2009, this);
            set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 2009, this));
        }

        /// <summary>
        /// Category10
        /// </summary>
        private Category _category10;

        /// <summary>
        /// Navigation for slot 10; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category10
        {
            get => _category10;
            set => SetField(ref _category10, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("10", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category10, this);
        /// <summary>
        /// Category11Id
        /// </summary>
        private int? _category11Id;

        /// <summary>
        /// Category11Id: column cate11_id, key 2010 = 1999 + 11.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate11_id")]
        public int? Category11Id
        {
            get => TermUtils.GetValue(_category11Id, 2010, this);
            set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 2010, this));
        }

        /// <summary>
        /// Category11
        /// </summary>
        private Category _category11;

        /// <summary>
        /// Navigation for slot 11; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category11
        {
            get => _category11;
            set => SetField(ref _category11, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("11", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category11, this);
        /// <summary>
        /// Category12Id
        /// </summary>
        private int? _category12Id;

        /// <summary>
        /// Category12Id: column cate12_id, key 2011 = 1999 + 12.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate12_id")]
        public int? Category12Id
        {
            get => TermUtils.GetValue(_category12Id, 2011, this);
            set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 2011, this));
        }

        /// <summary>
        /// Category12
        /// </summary>
        private Category _category12;

        /// <summary>
        /// Navigation for slot 12; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category12
        {
            get => _category12;
            set => SetField(ref _category12, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("12", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category12, this);
        /// <summary>
        /// Category13Id
        /// </summary>
        private int? _category13Id;

        /// <summary>
        /// Category13Id: column cate13_id, key 2012 = 1999 + 13.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate13_id")]
        public int? Category13Id
        {
            get => TermUtils.GetValue(_category13Id, 2012, this);
            set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 2012, this));
        }

        /// <summary>
        /// Category13
        /// </summary>
        private Category _category13;

        /// <summary>
        /// Navigation for slot 13; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category13
        {
            get => _category13;
            set => SetField(ref _category13, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("13", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category13, this);
        /// <summary>
        /// Category14Id
        /// </summary>
        private int? _category14Id;

        /// <summary>
        /// Category14Id: column cate14_id, key 2013 = 1999 + 14.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate14_id")]
        public int? Category14Id
        {
            get => TermUtils.GetValue(_category14Id, 2013, this);
            set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 2013, this));
        }

        /// <summary>
        /// Category14
        /// </summary>
        private Category _category14;

        /// <summary>
        /// Navigation for slot 14; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category14
        {
            get => _category14;
            set => SetField(ref _category14, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("14", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category14, this);
        /// <summary>
        /// Category15Id
        /// </summary>
        private int? _category15Id;

        /// <summary>
        /// Category15Id: column cate15_id, key 2014 = 1999 + 15.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate15_id")]
        public int? Category15Id
        {
            get => TermUtils.GetValue(_category15Id, 2014, this);
            set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 2014, this));
        }

        /// <summary>
        /// Category15
        /// </summary>
        private Category _category15;

        /// <summary>
        /// Navigation for slot 15; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category15
        {
            get => _category15;
            set => SetField(ref _category15, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("15", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category15, this);
        /// <summary>
        /// Category16Id
        /// </summary>
        private int? _category16Id;

        /// <summary>
        /// Category16Id: column cate16_id, key 2015 = 1999 + 16.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate16_id")]
        public int? Category16Id
        {
            get => TermUtils.GetValue(_category16Id, 2015, this);
            set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 2015, this));
        }

        /// <summary>
        /// Category16
        /// </summary>
        private Category _category16;

        /// <summary>
        /// Navigation for slot 16; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category16
        {
            get => _category16;
            set => SetField(ref _category16, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("16", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category16, this);
        /// <summary>
        /// Category17Id
        /// </summary>
        private int? _category17Id;

        /// <summary>
        /// Category17Id: column cate17_id, key 2016 = 1999 + 17.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate17_id")]
        public int? Category17Id
        {
            get => TermUtils.GetValue(_category17Id, 2016, this);
            set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 2016, this));
        }

        /// <summary>
        /// Category17
        /// </summary>
        private Category _category17;

        /// <summary>
        /// Navigation for slot 17; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category17
        {
            get => _category17;
            set => SetField(ref _category17, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("17", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category17, this);
        /// <summary>
        /// Category18Id
        /// </summary>
        private int? _category18Id;

        /// <summary>
        /// Category18Id: column cate18_id, key 2017 = 1999 + 18.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate18_id")]
        public int? Category18Id
        {
            get => TermUtils.GetValue(_category18Id, 2017, this);
            set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 2017, this));
        }

        /// <summary>
        /// Category18
        /// </summary>
        private Category _category18;

        /// <summary>
        /// Navigation for slot 18; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category18
        {
            get => _category18;
            set => SetField(ref _category18, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("18", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category18, this);
        /// <summary>
        /// Category19Id
        /// </summary>
        private int? _category19Id;

        /// <summary>
        /// Category19Id: column cate19_id, key 2018 = 1999 + 19.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate19_id")]
        public int? Category19Id
        {
            get => TermUtils.GetValue(_category19Id, 2018, this);
            set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 2018, this));
        }

        /// <summary>
        /// Category19
        /// </summary>
        private Category _category19;

        /// <summary>
        /// Navigation for slot 19; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category19
        {
            get => _category19;
            set => SetField(ref _category19, value);
        }

        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("19", ...).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category19, this);
        /// <summary>
        /// Category20Id
        /// </summary>
        private int? _category20Id;

        /// <summary>
        /// Category20Id closes the category ids at key 2019; only Period1 uses a higher key.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cate20_id")]
        public int? Category20Id
        {
            get => TermUtils.GetValue(_category20Id, 2019, this);
            set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 2019, this));
        }

        /// <summary>
        /// Category20
        /// </summary>
        private Category _category20;

        /// <summary>
        /// Navigation for slot 20; plain SetField, no TermUtils key.
        /// </summary>
        public virtual Category Category20
        {
            get => _category20;
            set => SetField(ref _category20, value);
        }
        /// <summary>
        /// New list on each read; raised by ChangeItemSourceBinding("20", ...), the highest slot
        /// that method handles.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.G, CategoryNames.Category20, this);

        /// <summary>
        /// Period1
        /// </summary>
        private int? _period1;

        /// <summary>
        /// Period1 is mapped to column period1 with key 2020, the last key in the run. Besides
        /// direct assignment, the Date1 setter writes it, storing either null or
        /// DateUtils.GetPeriod of the new date.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("period1")]
        public int? Period1
        {
            get => TermUtils.GetValue(_period1, 2020, this);
            set => SetField(ref _period1, TermUtils.ValueForSet(value, 2020, this));
        }
        #endregion Properties

        #region Etc.
        /// <summary>
        /// Holds the PrisarixEntities instance last handed to ChangeItemSourceBinding; no other
        /// code in this class assigns it.
        /// </summary>
        public PrisarixEntities Context { get; set; }
        /// <summary>
        /// Turns a category slot number given as a string, "1" to "20", into a change notification
        /// for the matching CategoryNItems list, after storing the context. Any other string, empty
        /// included, matches no case, so only Context changes. For example, "7" raises
        /// Category7Items, whose getter then calls GetComboBoxItems with CategoryNames.Category7.
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // The empty catch swallows any exception from the assignment or from handlers run by
            // OnPropertyChanged, so callers get no signal that a refresh failed.
            try
            {
                // Context is set before the notification, so anything that reads it while handling
                // the change already sees the new instance.
                Context = context;
                // Matching is exact and ordinal on the string, so "07" or " 7" match no case and
                // raise nothing.
                switch (tgtCategory)
                {
                    case "1":
                        OnPropertyChanged("Category1Items");
                        break;
                    case "2":
                        OnPropertyChanged("Category2Items");
                        break;
                    case "3":
                        OnPropertyChanged("Category3Items");
                        break;
                    case "4":
                        OnPropertyChanged("Category4Items");
                        break;
                    case "5":
                        OnPropertyChanged("Category5Items");
                        break;
                    case "6":
                        OnPropertyChanged("Category6Items");
                        break;
                    case "7":
                        OnPropertyChanged("Category7Items");
                        break;
                    case "8":
                        OnPropertyChanged("Category8Items");
                        break;
                    case "9":
                        OnPropertyChanged("Category9Items");
                        break;
                    // Two-digit slots use their plain decimal form, "10" through "20", with no
                    // padding.
                    case "10":
                        OnPropertyChanged("Category10Items");
                        break;
                    case "11":
                        OnPropertyChanged("Category11Items");
                        break;
                    case "12":
                        OnPropertyChanged("Category12Items");
                        break;
                    case "13":
                        OnPropertyChanged("Category13Items");
                        break;
                    case "14":
                        OnPropertyChanged("Category14Items");
                        break;
                    case "15":
                        OnPropertyChanged("Category15Items");
                        break;
                    case "16":
                        OnPropertyChanged("Category16Items");
                        break;
                    case "17":
                        OnPropertyChanged("Category17Items");
                        break;
                    case "18":
                        OnPropertyChanged("Category18Items");
                        break;
                    case "19":
                        OnPropertyChanged("Category19Items");
                        break;
                    case "20":
                        OnPropertyChanged("Category20Items");
                        break;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Etc.

        #region Category Order
        /// <summary>
        /// Category1Order is computed on each read by CategoryUtils.GetCategoryOrder from the
        /// Category1Id getter and CategoryNames.Category1. It is nullable and unmapped, and nothing
        /// in this class raises a change for it when Category1Id changes.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

        /// <summary>
        /// Computed from Category2Id and CategoryNames.Category2 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);

        /// <summary>
        /// Computed from Category3Id and CategoryNames.Category3 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);

        /// <summary>
        /// Computed from Category4Id and CategoryNames.Category4 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);

        /// <summary>
        /// Computed from Category5Id and CategoryNames.Category5 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);

        /// <summary>
        /// Computed from Category6Id and CategoryNames.Category6 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);

        /// <summary>
        /// Computed from Category7Id and CategoryNames.Category7 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);

        /// <summary>
        /// Computed from Category8Id and CategoryNames.Category8 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);

        /// <summary>
        /// Computed from Category9Id and CategoryNames.Category9 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);

        /// <summary>
        /// Computed from Category10Id and CategoryNames.Category10 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);

        /// <summary>
        /// Computed from Category11Id and CategoryNames.Category11 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);

        /// <summary>
        /// Computed from Category12Id and CategoryNames.Category12 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);

        /// <summary>
        /// Computed from Category13Id and CategoryNames.Category13 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);

        /// <summary>
        /// Computed from Category14Id and CategoryNames.Category14 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);

        /// <summary>
        /// Computed from Category15Id and CategoryNames.Category15 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);

        /// <summary>
        /// Computed from Category16Id and CategoryNames.Category16 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);

        /// <summary>
        /// Computed from Category17Id and CategoryNames.Category17 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);

        /// <summary>
        /// Computed from Category18Id and CategoryNames.Category18 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);

        /// <summary>
        /// Computed from Category19Id and CategoryNames.Category19 on each read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);

        /// <summary>
        /// The last order value, computed from Category20Id. Like the others, it reads the id
        /// through its TermUtils getter, not the raw field.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
        #endregion Category Order
    }
}
