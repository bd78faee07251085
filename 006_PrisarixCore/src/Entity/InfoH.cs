/*
 * Holds one row of a wide record: an id, a hundred text columns, twenty each of decimal, integer,
 * boolean, date, time and category-id columns, and one period column, all mapped through Column
 * attributes, plus unmapped helpers for display. Except for the id, every mapped value goes
 * through TermUtils in both directions. Getters return TermUtils.GetValue of the backing field, a
 * per-property key and this instance, and setters store TermUtils.ValueForSet of the incoming
 * value with the same key through SetField. The keys run without gaps from 2100 for Text1 to 2320
 * for Period1. Text setters also announce their TextShort partner, and the Date1 setter keeps
 * Period1 and Base.Date in step. ChangeItemSourceBinding stores a context and then announces one
 * CategoryNItems list, which CategoryUtils rebuilds on each read.
 */
#pragma warning disable 8625
#pragma warning disable 8629

using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 情報_支援_テーブル
    /// </summary>
    public class InfoH : InfoBase, InfoInterface, ISystemProperty
    {
        #region チェック

        /// <summary>
        /// チェック
        /// </summary>
        [NotMapped]
        public bool Check
        {
            // The selection flag lives only in memory. The getter hands back _check as stored,
            // with none of the TermUtils processing the mapped columns get, and NotMapped keeps it
            // out of the table.
            get { return _check; }
            set
            {
                // SetField stores the flag without any ValueForSet conversion or key. The getter
                // therefore returns exactly what SetField left in _check, unlike Check1 to
                // Check20, whose reads and writes both pass through TermUtils.
                SetField(ref _check, value);
            }
        }
        /// <summary>
        /// Backing store for the in-memory selection flag. It starts false on a new instance, as
        /// any bool field does, and because the property is NotMapped it takes no part in loading
        /// or saving the row.
        /// </summary>
        private bool _check;
        #endregion

        /// <summary>
        /// ID_情報_支援
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Text1
        /// </summary>
        [Column("text1")]
        public string? Text1
        {
            // Text1 reads through TermUtils.GetValue with key 2100 and this instance, so callers
            // and bindings see what that helper makes of _text1 rather than the raw field. Every
            // TextN uses key 2099 + N, so Text1 gets 2100 and Text100 gets 2199.
            get { return TermUtils.GetValue<string?>(_text1, 2100, this); }
            // Writes first pass through TermUtils.ValueForSet with the same key 2100, and only
            // then does SetField see them. _text1 therefore holds that helper's result, not
            // necessarily the argument the caller passed.
            set
            {
                // TextShort1 is computed from Text1 and has no setter, so nothing else in this
                // class announces that it changed. Raising its notice here, and only when SetField
                // returns true, keeps a bound short form in step with the full text. When SetField
                // returns false, no TextShort1 notice is raised.
                if (SetField(ref _text1, TermUtils.ValueForSet(value, 2100, this)))
                    OnPropertyChanged("TextShort1");
            }
        }
        /// <summary>
        /// Raw stored value for Text1. Code inside the class that reads this field directly
        /// bypasses the GetValue processing that the public getter applies on every read.
        /// </summary>
        private string? _text1;

        /// <summary>
        /// Text2
        /// </summary>
        [Column("text2")]
        public string? Text2
        {
            // Text2 uses key 2101, one above Text1's 2100, following the 2099 + N rule. The getter
            // and setter here share that key. Changing it in only one of the two would send reads
            // and writes through TermUtils under different keys.
            get { return TermUtils.GetValue<string?>(_text2, 2101, this); }
            set
            {
                // The notice name is the literal "TextShort2", not a compile-checked reference. It
                // has to match the computed property's name exactly, or a bound TextShort2 would
                // keep showing the old short form after Text2 changes.
                if (SetField(ref _text2, TermUtils.ValueForSet(value, 2101, this)))
                    OnPropertyChanged("TextShort2");
            }
        }
        /// <summary>
        /// Holds whatever ValueForSet returned for key 2101 on the last write SetField accepted.
        /// The public getter runs it through GetValue again on each read.
        /// </summary>
        private string? _text2;

        /// <summary>
        /// Text3
        /// </summary>
        [Column("text3")]
        public string? Text3
        {
            // Text3 uses key 2102, that is 2099 + 3. GetValue also receives this instance as its
            // third argument, so the helper has the whole record available, not only _text3.
            get { return TermUtils.GetValue<string?>(_text3, 2102, this); }
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet(value, 2102, this)))
                    OnPropertyChanged("TextShort3");
            }
        }
        private string? _text3;

        /// <summary>
        /// Text4
        /// </summary>
        [Column("text4")]
        public string? Text4
        {
            // Text4 reads with key 2103 and maps to column text4. The column name comes from the
            // attribute, so renaming the property would not by itself change which column is
            // loaded or saved.
            get { return TermUtils.GetValue<string?>(_text4, 2103, this); }
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet(value, 2103, this)))
                    OnPropertyChanged("TextShort4");
            }
        }
        private string? _text4;

        /// <summary>
        /// Text5
        /// </summary>
        [Column("text5")]
        public string? Text5
        {
            // Text5 uses key 2104. Reading TextShort5 calls this getter too, so the short form is
            // built from the GetValue result and not from _text5 directly.
            get { return TermUtils.GetValue<string?>(_text5, 2104, this); }
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 2104, this)))
                    OnPropertyChanged("TextShort5");
            }
        }
        private string? _text5;

        /// <summary>
        /// Text6
        /// </summary>
        [Column("text6")]
        public string? Text6
        {
            // Text6 uses key 2105. Within this class that key appears only in this getter and the
            // matching setter; the sixth decimal column uses 2205, a hundred higher.
            get { return TermUtils.GetValue<string?>(_text6, 2105, this); }
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 2105, this)))
                    OnPropertyChanged("TextShort6");
            }
        }
        private string? _text6;

        /// <summary>
        /// Text7
        /// </summary>
        [Column("text7")]
        public string? Text7
        {
            get { return TermUtils.GetValue<string?>(_text7, 2106, this); }
            set
            {
                // Key 2106 goes to ValueForSet before SetField runs. The TextShort7 notice that
                // follows depends on SetField returning true.
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 2106, this)))
                    OnPropertyChanged("TextShort7");
            }
        }
        private string? _text7;

        /// <summary>
        /// Text8
        /// </summary>
        [Column("text8")]
        public string? Text8
        {
            // Counting from the 2099 base, Text8 is 2107, Text9 is 2108 and Text10 is 2109. Up to
            // Text100 at 2199, the key's last two digits are always one less than the property's
            // number.
            get { return TermUtils.GetValue<string?>(_text8, 2107, this); }
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 2107, this)))
                    OnPropertyChanged("TextShort8");
            }
        }
        private string? _text8;

        /// <summary>
        /// Text9
        /// </summary>
        [Column("text9")]
        public string? Text9
        {
            // Text9 reads with key 2108. Like every text property, it is nullable, so GetValue is
            // called with string? and null can come back from the getter.
            get { return TermUtils.GetValue<string?>(_text9, 2108, this); }
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 2108, this)))
                    OnPropertyChanged("TextShort9");
            }
        }
        private string? _text9;

        /// <summary>
        /// Text10
        /// </summary>
        [Column("text10")]
        public string? Text10
        {
            // Text10 takes key 2109, not 2110; 2110 belongs to Text11. Copying a block and bumping
            // only the number in the name would put two properties on one key.
            get { return TermUtils.GetValue<string?>(_text10, 2109, this); }
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 2109, this)))
                    OnPropertyChanged("TextShort10");
            }
        }
        private string? _text10;

        /// <summary>
        /// Text11
        /// </summary>
        [Column("text11")]
        public string? Text11
        {
            // Text11 reads with key 2110. Its setter raises the literal "TextShort11", the
            // unmapped property that TermUtils.GetTextShort builds from Text11.
            get { return TermUtils.GetValue<string?>(_text11, 2110, this); }
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 2110, this)))
                    OnPropertyChanged("TextShort11");
            }
        }
        private string? _text11;

        /// <summary>
        /// Text12
        /// </summary>
        [Column("text12")]
        public string? Text12
        {
            // Text12 uses key 2111. Both the Column name text12 and the notice name TextShort12
            // carry the same number as the property, while the key is offset by 2099.
            get { return TermUtils.GetValue<string?>(_text12, 2111, this); }
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 2111, this)))
                    OnPropertyChanged("TextShort12");
            }
        }
        private string? _text12;

        /// <summary>
        /// Text13
        /// </summary>
        [Column("text13")]
        public string? Text13
        {
            get { return TermUtils.GetValue<string?>(_text13, 2112, this); }
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 2112, this)))
                    OnPropertyChanged("TextShort13");
            }
        }
        private string? _text13;

        /// <summary>
        /// Text14
        /// </summary>
        [Column("text14")]
        public string? Text14
        {
            // Text14 uses key 2113. Reads never touch TextShort14, but a successful write here is
            // the only place in this class that announces it.
            get { return TermUtils.GetValue<string?>(_text14, 2113, this); }
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 2113, this)))
                    OnPropertyChanged("TextShort14");
            }
        }
        private string? _text14;

        /// <summary>
        /// Text15
        /// </summary>
        [Column("text15")]
        public string? Text15
        {
            get { return TermUtils.GetValue<string?>(_text15, 2114, this); }
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 2114, this)))
                    OnPropertyChanged("TextShort15");
            }
        }
        private string? _text15;

        /// <summary>
        /// Text16
        /// </summary>
        [Column("text16")]
        public string? Text16
        {
            get { return TermUtils.GetValue<string?>(_text16, 2115, this); }
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 2115, this)))
                    OnPropertyChanged("TextShort16");
            }
        }
        private string? _text16;

        /// <summary>
        /// Text17
        /// </summary>
        [Column("text17")]
        public string? Text17
        {
            // Text17 uses key 2116, which is 2099 + 17.
            get { return TermUtils.GetValue<string?>(_text17, 2116, this); }
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 2116, this)))
                    OnPropertyChanged("TextShort17");
            }
        }
        private string? _text17;

        /// <summary>
        /// Text18
        /// </summary>
        [Column("text18")]
        public string? Text18
        {
            get { return TermUtils.GetValue<string?>(_text18, 2117, this); }
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 2117, this)))
                    OnPropertyChanged("TextShort18");
            }
        }
        private string? _text18;

        /// <summary>
        /// Text19
        /// </summary>
        [Column("text19")]
        public string? Text19
        {
            get { return TermUtils.GetValue<string?>(_text19, 2118, this); }
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 2118, this)))
                    OnPropertyChanged("TextShort19");
            }
        }
        private string? _text19;

        /// <summary>
        /// Text20
        /// </summary>
        [Column("text20")]
        public string? Text20
        {
            // Text20 reads with key 2119, so the keys for Text1 to Text20 fill 2100 to 2119 with
            // no gaps.
            get { return TermUtils.GetValue<string?>(_text20, 2119, this); }
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 2119, this)))
                    OnPropertyChanged("TextShort20");
            }
        }
        private string? _text20;

        /// <summary>
        /// Text21
        /// </summary>
        [Column("text21")]
        public string? Text21
        {
            get { return TermUtils.GetValue<string?>(_text21, 2120, this); }
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 2120, this)))
                    OnPropertyChanged("TextShort21");
            }
        }
        private string? _text21;

        /// <summary>
        /// Text22
        /// </summary>
        [Column("text22")]
        public string? Text22
        {
            get { return TermUtils.GetValue<string?>(_text22, 2121, this); }
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 2121, this)))
                    OnPropertyChanged("TextShort22");
            }
        }
        private string? _text22;

        /// <summary>
        /// Text23
        /// </summary>
        [Column("text23")]
        public string? Text23
        {
            // Text23 uses key 2122. The getter returns the helper's result typed as string?, the
            // same declared type as the backing field.
            get { return TermUtils.GetValue<string?>(_text23, 2122, this); }
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 2122, this)))
                    OnPropertyChanged("TextShort23");
            }
        }
        private string? _text23;

        /// <summary>
        /// Text24
        /// </summary>
        [Column("text24")]
        public string? Text24
        {
            get { return TermUtils.GetValue<string?>(_text24, 2123, this); }
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 2123, this)))
                    OnPropertyChanged("TextShort24");
            }
        }
        private string? _text24;

        /// <summary>
        /// Text25
        /// </summary>
        [Column("text25")]
        public string? Text25
        {
            get { return TermUtils.GetValue<string?>(_text25, 2124, this); }
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 2124, this)))
                    OnPropertyChanged("TextShort25");
            }
        }
        private string? _text25;

        /// <summary>
        /// Text26
        /// </summary>
        [Column("text26")]
        public string? Text26
        {
            // Text26 uses key 2125. Its setter, like the others, raises its TextShort notice after
            // SetField, so listeners see the stored value when they re-read the short form.
            get { return TermUtils.GetValue<string?>(_text26, 2125, this); }
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 2125, this)))
                    OnPropertyChanged("TextShort26");
            }
        }
        private string? _text26;

        /// <summary>
        /// Text27
        /// </summary>
        [Column("text27")]
        public string? Text27
        {
            get { return TermUtils.GetValue<string?>(_text27, 2126, this); }
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 2126, this)))
                    OnPropertyChanged("TextShort27");
            }
        }
        private string? _text27;

        /// <summary>
        /// Text28
        /// </summary>
        [Column("text28")]
        public string? Text28
        {
            get { return TermUtils.GetValue<string?>(_text28, 2127, this); }
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 2127, this)))
                    OnPropertyChanged("TextShort28");
            }
        }
        private string? _text28;

        /// <summary>
        /// Text29
        /// </summary>
        [Column("text29")]
        public string? Text29
        {
            // Text29 uses key 2128, that is 2099 + 29.
            get { return TermUtils.GetValue<string?>(_text29, 2128, this); }
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 2128, this)))
                    OnPropertyChanged("TextShort29");
            }
        }
        private string? _text29;

        /// <summary>
        /// Text30
        /// </summary>
        [Column("text30")]
        public string? Text30
        {
            get { return TermUtils.GetValue<string?>(_text30, 2129, this); }
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 2129, this)))
                    OnPropertyChanged("TextShort30");
            }
        }
        private string? _text30;

        /// <summary>
        /// Text31
        /// </summary>
        [Column("text31")]
        public string? Text31
        {
            get { return TermUtils.GetValue<string?>(_text31, 2130, this); }
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 2130, this)))
                    OnPropertyChanged("TextShort31");
            }
        }
        private string? _text31;

        /// <summary>
        /// Text32
        /// </summary>
        [Column("text32")]
        public string? Text32
        {
            // Text32 uses key 2131. GetValue receives _text32 by value, so the helper cannot
            // replace the stored field while it is read.
            get { return TermUtils.GetValue<string?>(_text32, 2131, this); }
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 2131, this)))
                    OnPropertyChanged("TextShort32");
            }
        }
        private string? _text32;

        /// <summary>
        /// Text33
        /// </summary>
        [Column("text33")]
        public string? Text33
        {
            get { return TermUtils.GetValue<string?>(_text33, 2132, this); }
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 2132, this)))
                    OnPropertyChanged("TextShort33");
            }
        }
        private string? _text33;

        /// <summary>
        /// Text34
        /// </summary>
        [Column("text34")]
        public string? Text34
        {
            get { return TermUtils.GetValue<string?>(_text34, 2133, this); }
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 2133, this)))
                    OnPropertyChanged("TextShort34");
            }
        }
        private string? _text34;

        /// <summary>
        /// Text35
        /// </summary>
        [Column("text35")]
        public string? Text35
        {
            // Text35 uses key 2134, computed as 2099 + 35.
            get { return TermUtils.GetValue<string?>(_text35, 2134, this); }
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 2134, this)))
                    OnPropertyChanged("TextShort35");
            }
        }
        private string? _text35;

        /// <summary>
        /// Text36
        /// </summary>
        [Column("text36")]
        public string? Text36
        {
            get { return TermUtils.GetValue<string?>(_text36, 2135, this); }
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 2135, this)))
                    OnPropertyChanged("TextShort36");
            }
        }
        private string? _text36;

        /// <summary>
        /// Text37
        /// </summary>
        [Column("text37")]
        public string? Text37
        {
            get { return TermUtils.GetValue<string?>(_text37, 2136, this); }
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 2136, this)))
                    OnPropertyChanged("TextShort37");
            }
        }
        private string? _text37;

        /// <summary>
        /// Text38
        /// </summary>
        [Column("text38")]
        public string? Text38
        {
            // Text38 uses key 2137. The setter passes key 2137 as well, keeping the pair aligned.
            get { return TermUtils.GetValue<string?>(_text38, 2137, this); }
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 2137, this)))
                    OnPropertyChanged("TextShort38");
            }
        }
        private string? _text38;

        /// <summary>
        /// Text39
        /// </summary>
        [Column("text39")]
        public string? Text39
        {
            get { return TermUtils.GetValue<string?>(_text39, 2138, this); }
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 2138, this)))
                    OnPropertyChanged("TextShort39");
            }
        }
        private string? _text39;

        /// <summary>
        /// Text40
        /// </summary>
        [Column("text40")]
        public string? Text40
        {
            get { return TermUtils.GetValue<string?>(_text40, 2139, this); }
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 2139, this)))
                    OnPropertyChanged("TextShort40");
            }
        }
        private string? _text40;

        /// <summary>
        /// Text41
        /// </summary>
        [Column("text41")]
        public string? Text41
        {
            // Text41 uses key 2140, which is 2099 + 41.
            get { return TermUtils.GetValue<string?>(_text41, 2140, this); }
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 2140, this)))
                    OnPropertyChanged("TextShort41");
            }
        }
        private string? _text41;

        /// <summary>
        /// Text42
        /// </summary>
        [Column("text42")]
        public string? Text42
        {
            get { return TermUtils.GetValue<string?>(_text42, 2141, this); }
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 2141, this)))
                    OnPropertyChanged("TextShort42");
            }
        }
        private string? _text42;

        /// <summary>
        /// Text43
        /// </summary>
        [Column("text43")]
        public string? Text43
        {
            get { return TermUtils.GetValue<string?>(_text43, 2142, this); }
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 2142, this)))
                    OnPropertyChanged("TextShort43");
            }
        }
        private string? _text43;

        /// <summary>
        /// Text44
        /// </summary>
        [Column("text44")]
        public string? Text44
        {
            // Text44 uses key 2143. A null written through the setter still goes through
            // ValueForSet before SetField decides whether anything is stored.
            get { return TermUtils.GetValue<string?>(_text44, 2143, this); }
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 2143, this)))
                    OnPropertyChanged("TextShort44");
            }
        }
        private string? _text44;

        /// <summary>
        /// Text45
        /// </summary>
        [Column("text45")]
        public string? Text45
        {
            get { return TermUtils.GetValue<string?>(_text45, 2144, this); }
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 2144, this)))
                    OnPropertyChanged("TextShort45");
            }
        }
        private string? _text45;

        /// <summary>
        /// Text46
        /// </summary>
        [Column("text46")]
        public string? Text46
        {
            get { return TermUtils.GetValue<string?>(_text46, 2145, this); }
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 2145, this)))
                    OnPropertyChanged("TextShort46");
            }
        }
        private string? _text46;

        /// <summary>
        /// Text47
        /// </summary>
        [Column("text47")]
        public string? Text47
        {
            // Text47 uses key 2146, which is 2099 + 47.
            get { return TermUtils.GetValue<string?>(_text47, 2146, this); }
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 2146, this)))
                    OnPropertyChanged("TextShort47");
            }
        }
        private string? _text47;

        /// <summary>
        /// Text48
        /// </summary>
        [Column("text48")]
        public string? Text48
        {
            get { return TermUtils.GetValue<string?>(_text48, 2147, this); }
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 2147, this)))
                    OnPropertyChanged("TextShort48");
            }
        }
        private string? _text48;

        /// <summary>
        /// Text49
        /// </summary>
        [Column("text49")]
        public string? Text49
        {
            get { return TermUtils.GetValue<string?>(_text49, 2148, this); }
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 2148, this)))
                    OnPropertyChanged("TextShort49");
            }
        }
        private string? _text49;

        /// <summary>
        /// Text50
        /// </summary>
        [Column("text50")]
        public string? Text50
        {
            // Text50 uses key 2149, closing the first fifty text keys from 2100 to 2149. Text51
            // continues at 2150.
            get { return TermUtils.GetValue<string?>(_text50, 2149, this); }
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 2149, this)))
                    OnPropertyChanged("TextShort50");
            }
        }
        private string? _text50;

        /// <summary>
        /// Text51
        /// </summary>
        [Column("text51")]
        public string? Text51
        {
            get { return TermUtils.GetValue<string?>(_text51, 2150, this); }
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 2150, this)))
                    OnPropertyChanged("TextShort51");
            }
        }
        private string? _text51;

        /// <summary>
        /// Text52
        /// </summary>
        [Column("text52")]
        public string? Text52
        {
            get { return TermUtils.GetValue<string?>(_text52, 2151, this); }
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 2151, this)))
                    OnPropertyChanged("TextShort52");
            }
        }
        private string? _text52;

        /// <summary>
        /// Text53
        /// </summary>
        [Column("text53")]
        public string? Text53
        {
            // Text53 uses key 2152, which is 2099 + 53.
            get { return TermUtils.GetValue<string?>(_text53, 2152, this); }
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 2152, this)))
                    OnPropertyChanged("TextShort53");
            }
        }
        private string? _text53;

        /// <summary>
        /// Text54
        /// </summary>
        [Column("text54")]
        public string? Text54
        {
            get { return TermUtils.GetValue<string?>(_text54, 2153, this); }
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 2153, this)))
                    OnPropertyChanged("TextShort54");
            }
        }
        private string? _text54;

        /// <summary>
        /// Text55
        /// </summary>
        [Column("text55")]
        public string? Text55
        {
            get { return TermUtils.GetValue<string?>(_text55, 2154, this); }
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 2154, this)))
                    OnPropertyChanged("TextShort55");
            }
        }
        private string? _text55;

        /// <summary>
        /// Text56
        /// </summary>
        [Column("text56")]
        public string? Text56
        {
            // Text56 uses key 2155. Its TextShort56 partner has no backing field, so it is
            // recomputed from this getter on each read.
            get { return TermUtils.GetValue<string?>(_text56, 2155, this); }
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 2155, this)))
                    OnPropertyChanged("TextShort56");
            }
        }
        private string? _text56;

        /// <summary>
        /// Text57
        /// </summary>
        [Column("text57")]
        public string? Text57
        {
            get { return TermUtils.GetValue<string?>(_text57, 2156, this); }
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 2156, this)))
                    OnPropertyChanged("TextShort57");
            }
        }
        private string? _text57;

        /// <summary>
        /// Text58
        /// </summary>
        [Column("text58")]
        public string? Text58
        {
            get { return TermUtils.GetValue<string?>(_text58, 2157, this); }
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 2157, this)))
                    OnPropertyChanged("TextShort58");
            }
        }
        private string? _text58;

        /// <summary>
        /// Text59
        /// </summary>
        [Column("text59")]
        public string? Text59
        {
            // Text59 uses key 2158, which is 2099 + 59.
            get { return TermUtils.GetValue<string?>(_text59, 2158, this); }
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 2158, this)))
                    OnPropertyChanged("TextShort59");
            }
        }
        private string? _text59;

        /// <summary>
        /// Text60
        /// </summary>
        [Column("text60")]
        public string? Text60
        {
            get { return TermUtils.GetValue<string?>(_text60, 2159, this); }
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 2159, this)))
                    OnPropertyChanged("TextShort60");
            }
        }
        private string? _text60;

        /// <summary>
        /// Text61
        /// </summary>
        [Column("text61")]
        public string? Text61
        {
            get { return TermUtils.GetValue<string?>(_text61, 2160, this); }
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 2160, this)))
                    OnPropertyChanged("TextShort61");
            }
        }
        private string? _text61;

        /// <summary>
        /// Text62
        /// </summary>
        [Column("text62")]
        public string? Text62
        {
            // Text62 uses key 2161, which is 2099 + 62.
            get { return TermUtils.GetValue<string?>(_text62, 2161, this); }
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 2161, this)))
                    OnPropertyChanged("TextShort62");
            }
        }
        private string? _text62;

        /// <summary>
        /// Text63
        /// </summary>
        [Column("text63")]
        public string? Text63
        {
            get { return TermUtils.GetValue<string?>(_text63, 2162, this); }
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 2162, this)))
                    OnPropertyChanged("TextShort63");
            }
        }
        private string? _text63;

        /// <summary>
        /// Text64
        /// </summary>
        [Column("text64")]
        public string? Text64
        {
            get { return TermUtils.GetValue<string?>(_text64, 2163, this); }
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 2163, this)))
                    OnPropertyChanged("TextShort64");
            }
        }
        private string? _text64;

        /// <summary>
        /// Text65
        /// </summary>
        [Column("text65")]
        public string? Text65
        {
            // Text65 uses key 2164. The getter keeps no local state between calls, so each read
            // starts fresh from _text65.
            get { return TermUtils.GetValue<string?>(_text65, 2164, this); }
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 2164, this)))
                    OnPropertyChanged("TextShort65");
            }
        }
        private string? _text65;

        /// <summary>
        /// Text66
        /// </summary>
        [Column("text66")]
        public string? Text66
        {
            get { return TermUtils.GetValue<string?>(_text66, 2165, this); }
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 2165, this)))
                    OnPropertyChanged("TextShort66");
            }
        }
        private string? _text66;

        /// <summary>
        /// Text67
        /// </summary>
        [Column("text67")]
        public string? Text67
        {
            get { return TermUtils.GetValue<string?>(_text67, 2166, this); }
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 2166, this)))
                    OnPropertyChanged("TextShort67");
            }
        }
        private string? _text67;

        /// <summary>
        /// Text68
        /// </summary>
        [Column("text68")]
        public string? Text68
        {
            // Text68 uses key 2167, which is 2099 + 68.
            get { return TermUtils.GetValue<string?>(_text68, 2167, this); }
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 2167, this)))
                    OnPropertyChanged("TextShort68");
            }
        }
        private string? _text68;

        /// <summary>
        /// Text69
        /// </summary>
        [Column("text69")]
        public string? Text69
        {
            get { return TermUtils.GetValue<string?>(_text69, 2168, this); }
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 2168, this)))
                    OnPropertyChanged("TextShort69");
            }
        }
        private string? _text69;

        /// <summary>
        /// Text70
        /// </summary>
        [Column("text70")]
        public string? Text70
        {
            get { return TermUtils.GetValue<string?>(_text70, 2169, this); }
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 2169, this)))
                    OnPropertyChanged("TextShort70");
            }
        }
        private string? _text70;

        /// <summary>
        /// Text71
        /// </summary>
        [Column("text71")]
        public string? Text71
        {
            // Text71 uses key 2170, which is 2099 + 71.
            get { return TermUtils.GetValue<string?>(_text71, 2170, this); }
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 2170, this)))
                    OnPropertyChanged("TextShort71");
            }
        }
        private string? _text71;

        /// <summary>
        /// Text72
        /// </summary>
        [Column("text72")]
        public string? Text72
        {
            get { return TermUtils.GetValue<string?>(_text72, 2171, this); }
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 2171, this)))
                    OnPropertyChanged("TextShort72");
            }
        }
        private string? _text72;

        /// <summary>
        /// Text73
        /// </summary>
        [Column("text73")]
        public string? Text73
        {
            get { return TermUtils.GetValue<string?>(_text73, 2172, this); }
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 2172, this)))
                    OnPropertyChanged("TextShort73");
            }
        }
        private string? _text73;

        /// <summary>
        /// Text74
        /// </summary>
        [Column("text74")]
        public string? Text74
        {
            // Text74 uses key 2173. The setter raises "TextShort74", whose number matches this
            // property, not this key.
            get { return TermUtils.GetValue<string?>(_text74, 2173, this); }
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 2173, this)))
                    OnPropertyChanged("TextShort74");
            }
        }
        private string? _text74;

        /// <summary>
        /// Text75
        /// </summary>
        [Column("text75")]
        public string? Text75
        {
            get { return TermUtils.GetValue<string?>(_text75, 2174, this); }
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 2174, this)))
                    OnPropertyChanged("TextShort75");
            }
        }
        private string? _text75;

        /// <summary>
        /// Text76
        /// </summary>
        [Column("text76")]
        public string? Text76
        {
            get { return TermUtils.GetValue<string?>(_text76, 2175, this); }
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 2175, this)))
                    OnPropertyChanged("TextShort76");
            }
        }
        private string? _text76;

        /// <summary>
        /// Text77
        /// </summary>
        [Column("text77")]
        public string? Text77
        {
            // Text77 uses key 2176, which is 2099 + 77.
            get { return TermUtils.GetValue<string?>(_text77, 2176, this); }
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 2176, this)))
                    OnPropertyChanged("TextShort77");
            }
        }
        private string? _text77;

        /// <summary>
        /// Text78
        /// </summary>
        [Column("text78")]
        public string? Text78
        {
            get { return TermUtils.GetValue<string?>(_text78, 2177, this); }
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 2177, this)))
                    OnPropertyChanged("TextShort78");
            }
        }
        private string? _text78;

        /// <summary>
        /// Text79
        /// </summary>
        [Column("text79")]
        public string? Text79
        {
            get { return TermUtils.GetValue<string?>(_text79, 2178, this); }
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 2178, this)))
                    OnPropertyChanged("TextShort79");
            }
        }
        private string? _text79;

        /// <summary>
        /// Text80
        /// </summary>
        [Column("text80")]
        public string? Text80
        {
            // Text80 uses key 2179, which is 2099 + 80.
            get { return TermUtils.GetValue<string?>(_text80, 2179, this); }
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 2179, this)))
                    OnPropertyChanged("TextShort80");
            }
        }
        private string? _text80;

        /// <summary>
        /// Text81
        /// </summary>
        [Column("text81")]
        public string? Text81
        {
            get { return TermUtils.GetValue<string?>(_text81, 2180, this); }
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 2180, this)))
                    OnPropertyChanged("TextShort81");
            }
        }
        private string? _text81;

        /// <summary>
        /// Text82
        /// </summary>
        [Column("text82")]
        public string? Text82
        {
            get { return TermUtils.GetValue<string?>(_text82, 2181, this); }
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 2181, this)))
                    OnPropertyChanged("TextShort82");
            }
        }
        private string? _text82;

        /// <summary>
        /// Text83
        /// </summary>
        [Column("text83")]
        public string? Text83
        {
            // Text83 uses key 2182, which is 2099 + 83.
            get { return TermUtils.GetValue<string?>(_text83, 2182, this); }
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 2182, this)))
                    OnPropertyChanged("TextShort83");
            }
        }
        private string? _text83;

        /// <summary>
        /// Text84
        /// </summary>
        [Column("text84")]
        public string? Text84
        {
            get { return TermUtils.GetValue<string?>(_text84, 2183, this); }
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 2183, this)))
                    OnPropertyChanged("TextShort84");
            }
        }
        private string? _text84;

        /// <summary>
        /// Text85
        /// </summary>
        [Column("text85")]
        public string? Text85
        {
            get { return TermUtils.GetValue<string?>(_text85, 2184, this); }
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 2184, this)))
                    OnPropertyChanged("TextShort85");
            }
        }
        private string? _text85;

        /// <summary>
        /// Text86
        /// </summary>
        [Column("text86")]
        public string? Text86
        {
            // Text86 uses key 2185, which is 2099 + 86.
            get { return TermUtils.GetValue<string?>(_text86, 2185, this); }
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 2185, this)))
                    OnPropertyChanged("TextShort86");
            }
        }
        private string? _text86;

        /// <summary>
        /// Text87
        /// </summary>
        [Column("text87")]
        public string? Text87
        {
            get { return TermUtils.GetValue<string?>(_text87, 2186, this); }
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 2186, this)))
                    OnPropertyChanged("TextShort87");
            }
        }
        private string? _text87;

        /// <summary>
        /// Text88
        /// </summary>
        [Column("text88")]
        public string? Text88
        {
            get { return TermUtils.GetValue<string?>(_text88, 2187, this); }
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 2187, this)))
                    OnPropertyChanged("TextShort88");
            }
        }
        private string? _text88;

        /// <summary>
        /// Text89
        /// </summary>
        [Column("text89")]
        public string? Text89
        {
            // Text89 uses key 2188, which is 2099 + 89.
            get { return TermUtils.GetValue<string?>(_text89, 2188, this); }
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 2188, this)))
                    OnPropertyChanged("TextShort89");
            }
        }
        private string? _text89;

        /// <summary>
        /// Text90
        /// </summary>
        [Column("text90")]
        public string? Text90
        {
            get { return TermUtils.GetValue<string?>(_text90, 2189, this); }
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 2189, this)))
                    OnPropertyChanged("TextShort90");
            }
        }
        private string? _text90;

        /// <summary>
        /// Text91
        /// </summary>
        [Column("text91")]
        public string? Text91
        {
            get { return TermUtils.GetValue<string?>(_text91, 2190, this); }
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 2190, this)))
                    OnPropertyChanged("TextShort91");
            }
        }
        private string? _text91;

        /// <summary>
        /// Text92
        /// </summary>
        [Column("text92")]
        public string? Text92
        {
            // Text92 uses key 2191, which is 2099 + 92.
            get { return TermUtils.GetValue<string?>(_text92, 2191, this); }
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 2191, this)))
                    OnPropertyChanged("TextShort92");
            }
        }
        private string? _text92;

        /// <summary>
        /// Text93
        /// </summary>
        [Column("text93")]
        public string? Text93
        {
            get { return TermUtils.GetValue<string?>(_text93, 2192, this); }
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 2192, this)))
                    OnPropertyChanged("TextShort93");
            }
        }
        private string? _text93;

        /// <summary>
        /// Text94
        /// </summary>
        [Column("text94")]
        public string? Text94
        {
            get { return TermUtils.GetValue<string?>(_text94, 2193, this); }
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 2193, this)))
                    OnPropertyChanged("TextShort94");
            }
        }
        private string? _text94;

        /// <summary>
        /// Text95
        /// </summary>
        [Column("text95")]
        public string? Text95
        {
            // Text95 uses key 2194, which is 2099 + 95.
            get { return TermUtils.GetValue<string?>(_text95, 2194, this); }
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 2194, this)))
                    OnPropertyChanged("TextShort95");
            }
        }
        private string? _text95;

        /// <summary>
        /// Text96
        /// </summary>
        [Column("text96")]
        public string? Text96
        {
            get { return TermUtils.GetValue<string?>(_text96, 2195, this); }
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 2195, this)))
                    OnPropertyChanged("TextShort96");
            }
        }
        private string? _text96;

        /// <summary>
        /// Text97
        /// </summary>
        [Column("text97")]
        public string? Text97
        {
            get { return TermUtils.GetValue<string?>(_text97, 2196, this); }
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 2196, this)))
                    OnPropertyChanged("TextShort97");
            }
        }
        private string? _text97;

        /// <summary>
        /// Text98
        /// </summary>
        [Column("text98")]
        public string? Text98
        {
            // Text98 uses key 2197, which is 2099 + 98.
            get { return TermUtils.GetValue<string?>(_text98, 2197, this); }
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 2197, this)))
                    OnPropertyChanged("TextShort98");
            }
        }
        private string? _text98;

        /// <summary>
        /// Text99
        /// </summary>
        [Column("text99")]
        public string? Text99
        {
            get { return TermUtils.GetValue<string?>(_text99, 2198, this); }
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 2198, this)))
                    OnPropertyChanged("TextShort99");
            }
        }
        private string? _text99;

        /// <summary>
        /// Text100
        /// </summary>
        [Column("text100")]
        public string? Text100
        {
            // Text100 uses key 2199, the last text key. 2200 goes to Num1, so a new text column
            // added after this one would collide with it under the same numbering.
            get { return TermUtils.GetValue<string?>(_text100, 2199, this); }
            set
            {
                // The setter for the last text column raises "TextShort100", the last of the
                // hundred computed short-form properties, which is declared just below the backing
                // field.
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 2199, this)))
                    OnPropertyChanged("TextShort100");
            }
        }
        /// <summary>
        /// Final text backing field. Together with _text1 to _text99, it makes up the hundred text
        /// values this record stores.
        /// </summary>
        private string? _text100;

        /// <summary>
        /// TextShort1
        /// </summary>
        [NotMapped]
        public string? TextShort1 { get { return TermUtils.GetTextShort(Text1); } }

        /// <summary>
        /// TextShort2
        /// </summary>
        [NotMapped]
        public string? TextShort2 { get { return TermUtils.GetTextShort(Text2); } }

        /// <summary>
        /// TextShort3
        /// </summary>
        [NotMapped]
        public string? TextShort3 { get { return TermUtils.GetTextShort(Text3); } }

        /// <summary>
        /// TextShort4
        /// </summary>
        [NotMapped]
        public string? TextShort4 { get { return TermUtils.GetTextShort(Text4); } }

        /// <summary>
        /// TextShort5
        /// </summary>
        [NotMapped]
        public string? TextShort5 { get { return TermUtils.GetTextShort(Text5); } }

        /// <summary>
        /// TextShort6
        /// </summary>
        [NotMapped]
        public string? TextShort6 { get { return TermUtils.GetTextShort(Text6); } }

        /// <summary>
        /// TextShort7
        /// </summary>
        [NotMapped]
        public string? TextShort7 { get { return TermUtils.GetTextShort(Text7); } }

        /// <summary>
        /// TextShort8
        /// </summary>
        [NotMapped]
        public string? TextShort8 { get { return TermUtils.GetTextShort(Text8); } }

        /// <summary>
        /// TextShort9
        /// </summary>
        [NotMapped]
        public string? TextShort9 { get { return TermUtils.GetTextShort(Text9); } }

        /// <summary>
        /// TextShort10
        /// </summary>
        [NotMapped]
        public string? TextShort10 { get { return TermUtils.GetTextShort(Text10); } }

        /// <summary>
        /// TextShort11
        /// </summary>
        [NotMapped]
        public string? TextShort11 { get { return TermUtils.GetTextShort(Text11); } }

        /// <summary>
        /// TextShort12
        /// </summary>
        [NotMapped]
        public string? TextShort12 { get { return TermUtils.GetTextShort(Text12); } }

        /// <summary>
        /// TextShort13
        /// </summary>
        [NotMapped]
        public string? TextShort13 { get { return TermUtils.GetTextShort(Text13); } }

        /// <summary>
        /// TextShort14
        /// </summary>
        [NotMapped]
        public string? TextShort14 { get { return TermUtils.GetTextShort(Text14); } }

        /// <summary>
        /// TextShort15
        /// </summary>
        [NotMapped]
        public string? TextShort15 { get { return TermUtils.GetTextShort(Text15); } }

        /// <summary>
        /// TextShort16
        /// </summary>
        [NotMapped]
        public string? TextShort16 { get { return TermUtils.GetTextShort(Text16); } }

        /// <summary>
        /// TextShort17
        /// </summary>
        [NotMapped]
        public string? TextShort17 { get { return TermUtils.GetTextShort(Text17); } }

        /// <summary>
        /// TextShort18
        /// </summary>
        [NotMapped]
        public string? TextShort18 { get { return TermUtils.GetTextShort(Text18); } }

        /// <summary>
        /// TextShort19
        /// </summary>
        [NotMapped]
        public string? TextShort19 { get { return TermUtils.GetTextShort(Text19); } }

        /// <summary>
        /// TextShort20
        /// </summary>
        [NotMapped]
        public string? TextShort20 { get { return TermUtils.GetTextShort(Text20); } }

        /// <summary>
        /// TextShort21
        /// </summary>
        [NotMapped]
        public string? TextShort21 { get { return TermUtils.GetTextShort(Text21); } }

        /// <summary>
        /// TextShort22
        /// </summary>
        [NotMapped]
        public string? TextShort22 { get { return TermUtils.GetTextShort(Text22); } }

        /// <summary>
        /// TextShort23
        /// </summary>
        [NotMapped]
        public string? TextShort23 { get { return TermUtils.GetTextShort(Text23); } }

        /// <summary>
        /// TextShort24
        /// </summary>
        [NotMapped]
        public string? TextShort24 { get { return TermUtils.GetTextShort(Text24); } }

        /// <summary>
        /// TextShort25
        /// </summary>
        [NotMapped]
        public string? TextShort25 { get { return TermUtils.GetTextShort(Text25); } }

        /// <summary>
        /// TextShort26
        /// </summary>
        [NotMapped]
        public string? TextShort26 { get { return TermUtils.GetTextShort(Text26); } }

        /// <summary>
        /// TextShort27
        /// </summary>
        [NotMapped]
        public string? TextShort27 { get { return TermUtils.GetTextShort(Text27); } }

        /// <summary>
        /// TextShort28
        /// </summary>
        [NotMapped]
        public string? TextShort28 { get { return TermUtils.GetTextShort(Text28); } }

        /// <summary>
        /// TextShort29
        /// </summary>
        [NotMapped]
        public string? TextShort29 { get { return TermUtils.GetTextShort(Text29); } }

        /// <summary>
        /// TextShort30
        /// </summary>
        [NotMapped]
        public string? TextShort30 { get { return TermUtils.GetTextShort(Text30); } }

        /// <summary>
        /// TextShort31
        /// </summary>
        [NotMapped]
        public string? TextShort31 { get { return TermUtils.GetTextShort(Text31); } }

        /// <summary>
        /// TextShort32
        /// </summary>
        [NotMapped]
        public string? TextShort32 { get { return TermUtils.GetTextShort(Text32); } }

        /// <summary>
        /// TextShort33
        /// </summary>
        [NotMapped]
        public string? TextShort33 { get { return TermUtils.GetTextShort(Text33); } }

        /// <summary>
        /// TextShort34
        /// </summary>
        [NotMapped]
        public string? TextShort34 { get { return TermUtils.GetTextShort(Text34); } }

        /// <summary>
        /// TextShort35
        /// </summary>
        [NotMapped]
        public string? TextShort35 { get { return TermUtils.GetTextShort(Text35); } }

        /// <summary>
        /// TextShort36
        /// </summary>
        [NotMapped]
        public string? TextShort36 { get { return TermUtils.GetTextShort(Text36); } }

        /// <summary>
        /// TextShort37
        /// </summary>
        [NotMapped]
        public string? TextShort37 { get { return TermUtils.GetTextShort(Text37); } }

        /// <summary>
        /// TextShort38
        /// </summary>
        [NotMapped]
        public string? TextShort38 { get { return TermUtils.GetTextShort(Text38); } }

        /// <summary>
        /// TextShort39
        /// </summary>
        [NotMapped]
        public string? TextShort39 { get { return TermUtils.GetTextShort(Text39); } }

        /// <summary>
        /// TextShort40
        /// </summary>
        [NotMapped]
        public string? TextShort40 { get { return TermUtils.GetTextShort(Text40); } }

        /// <summary>
        /// TextShort41
        /// </summary>
        [NotMapped]
        public string? TextShort41 { get { return TermUtils.GetTextShort(Text41); } }

        /// <summary>
        /// TextShort42
        /// </summary>
        [NotMapped]
        public string? TextShort42 { get { return TermUtils.GetTextShort(Text42); } }

        /// <summary>
        /// TextShort43
        /// </summary>
        [NotMapped]
        public string? TextShort43 { get { return TermUtils.GetTextShort(Text43); } }

        /// <summary>
        /// TextShort44
        /// </summary>
        [NotMapped]
        public string? TextShort44 { get { return TermUtils.GetTextShort(Text44); } }

        /// <summary>
        /// TextShort45
        /// </summary>
        [NotMapped]
        public string? TextShort45 { get { return TermUtils.GetTextShort(Text45); } }

        /// <summary>
        /// TextShort46
        /// </summary>
        [NotMapped]
        public string? TextShort46 { get { return TermUtils.GetTextShort(Text46); } }

        /// <summary>
        /// TextShort47
        /// </summary>
        [NotMapped]
        public string? TextShort47 { get { return TermUtils.GetTextShort(Text47); } }

        /// <summary>
        /// TextShort48
        /// </summary>
        [NotMapped]
        public string? TextShort48 { get { return TermUtils.GetTextShort(Text48); } }

        /// <summary>
        /// TextShort49
        /// </summary>
        [NotMapped]
        public string? TextShort49 { get { return TermUtils.GetTextShort(Text49); } }

        /// <summary>
        /// TextShort50
        /// </summary>
        [NotMapped]
        public string? TextShort50 { get { return TermUtils.GetTextShort(Text50); } }

        /// <summary>
        /// TextShort51
        /// </summary>
        [NotMapped]
        public string? TextShort51 { get { return TermUtils.GetTextShort(Text51); } }

        /// <summary>
        /// TextShort52
        /// </summary>
        [NotMapped]
        public string? TextShort52 { get { return TermUtils.GetTextShort(Text52); } }

        /// <summary>
        /// TextShort53
        /// </summary>
        [NotMapped]
        public string? TextShort53 { get { return TermUtils.GetTextShort(Text53); } }

        /// <summary>
        /// TextShort54
        /// </summary>
        [NotMapped]
        public string? TextShort54 { get { return TermUtils.GetTextShort(Text54); } }

        /// <summary>
        /// TextShort55
        /// </summary>
        [NotMapped]
        public string? TextShort55 { get { return TermUtils.GetTextShort(Text55); } }

        /// <summary>
        /// TextShort56
        /// </summary>
        [NotMapped]
        public string? TextShort56 { get { return TermUtils.GetTextShort(Text56); } }

        /// <summary>
        /// TextShort57
        /// </summary>
        [NotMapped]
        public string? TextShort57 { get { return TermUtils.GetTextShort(Text57); } }

        /// <summary>
        /// TextShort58
        /// </summary>
        [NotMapped]
        public string? TextShort58 { get { return TermUtils.GetTextShort(Text58); } }

        /// <summary>
        /// TextShort59
        /// </summary>
        [NotMapped]
        public string? TextShort59 { get { return TermUtils.GetTextShort(Text59); } }

        /// <summary>
        /// TextShort60
        /// </summary>
        [NotMapped]
        public string? TextShort60 { get { return TermUtils.GetTextShort(Text60); } }

        /// <summary>
        /// TextShort61
        /// </summary>
        [NotMapped]
        public string? TextShort61 { get { return TermUtils.GetTextShort(Text61); } }

        /// <summary>
        /// TextShort62
        /// </summary>
        [NotMapped]
        public string? TextShort62 { get { return TermUtils.GetTextShort(Text62); } }

        /// <summary>
        /// TextShort63
        /// </summary>
        [NotMapped]
        public string? TextShort63 { get { return TermUtils.GetTextShort(Text63); } }

        /// <summary>
        /// TextShort64
        /// </summary>
        [NotMapped]
        public string? TextShort64 { get { return TermUtils.GetTextShort(Text64); } }

        /// <summary>
        /// TextShort65
        /// </summary>
        [NotMapped]
        public string? TextShort65 { get { return TermUtils.GetTextShort(Text65); } }

        /// <summary>
        /// TextShort66
        /// </summary>
        [NotMapped]
        public string? TextShort66 { get { return TermUtils.GetTextShort(Text66); } }

        /// <summary>
        /// TextShort67
        /// </summary>
        [NotMapped]
        public string? TextShort67 { get { return TermUtils.GetTextShort(Text67); } }

        /// <summary>
        /// TextShort68
        /// </summary>
        [NotMapped]
        public string? TextShort68 { get { return TermUtils.GetTextShort(Text68); } }

        /// <summary>
        /// TextShort69
        /// </summary>
        [NotMapped]
        public string? TextShort69 { get { return TermUtils.GetTextShort(Text69); } }

        /// <summary>
        /// TextShort70
        /// </summary>
        [NotMapped]
        public string? TextShort70 { get { return TermUtils.GetTextShort(Text70); } }

        /// <summary>
        /// TextShort71
        /// </summary>
        [NotMapped]
        public string? TextShort71 { get { return TermUtils.GetTextShort(Text71); } }

        /// <summary>
        /// TextShort72
        /// </summary>
        [NotMapped]
        public string? TextShort72 { get { return TermUtils.GetTextShort(Text72); } }

        /// <summary>
        /// TextShort73
        /// </summary>
        [NotMapped]
        public string? TextShort73 { get { return TermUtils.GetTextShort(Text73); } }

        /// <summary>
        /// TextShort74
        /// </summary>
        [NotMapped]
        public string? TextShort74 { get { return TermUtils.GetTextShort(Text74); } }

        /// <summary>
        /// TextShort75
        /// </summary>
        [NotMapped]
        public string? TextShort75 { get { return TermUtils.GetTextShort(Text75); } }

        /// <summary>
        /// TextShort76
        /// </summary>
        [NotMapped]
        public string? TextShort76 { get { return TermUtils.GetTextShort(Text76); } }

        /// <summary>
        /// TextShort77
        /// </summary>
        [NotMapped]
        public string? TextShort77 { get { return TermUtils.GetTextShort(Text77); } }

        /// <summary>
        /// TextShort78
        /// </summary>
        [NotMapped]
        public string? TextShort78 { get { return TermUtils.GetTextShort(Text78); } }

        /// <summary>
        /// TextShort79
        /// </summary>
        [NotMapped]
        public string? TextShort79 { get { return TermUtils.GetTextShort(Text79); } }

        /// <summary>
        /// TextShort80
        /// </summary>
        [NotMapped]
        public string? TextShort80 { get { return TermUtils.GetTextShort(Text80); } }

        /// <summary>
        /// TextShort81
        /// </summary>
        [NotMapped]
        public string? TextShort81 { get { return TermUtils.GetTextShort(Text81); } }

        /// <summary>
        /// TextShort82
        /// </summary>
        [NotMapped]
        public string? TextShort82 { get { return TermUtils.GetTextShort(Text82); } }

        /// <summary>
        /// TextShort83
        /// </summary>
        [NotMapped]
        public string? TextShort83 { get { return TermUtils.GetTextShort(Text83); } }

        /// <summary>
        /// TextShort84
        /// </summary>
        [NotMapped]
        public string? TextShort84 { get { return TermUtils.GetTextShort(Text84); } }

        /// <summary>
        /// TextShort85
        /// </summary>
        [NotMapped]
        public string? TextShort85 { get { return TermUtils.GetTextShort(Text85); } }

        /// <summary>
        /// TextShort86
        /// </summary>
        [NotMapped]
        public string? TextShort86 { get { return TermUtils.GetTextShort(Text86); } }

        /// <summary>
        /// TextShort87
        /// </summary>
        [NotMapped]
        public string? TextShort87 { get { return TermUtils.GetTextShort(Text87); } }

        /// <summary>
        /// TextShort88
        /// </summary>
        [NotMapped]
        public string? TextShort88 { get { return TermUtils.GetTextShort(Text88); } }

        /// <summary>
        /// TextShort89
        /// </summary>
        [NotMapped]
        public string? TextShort89 { get { return TermUtils.GetTextShort(Text89); } }

        /// <summary>
        /// TextShort90
        /// </summary>
        [NotMapped]
        public string? TextShort90 { get { return TermUtils.GetTextShort(Text90); } }

        /// <summary>
        /// TextShort91
        /// </summary>
        [NotMapped]
        public string? TextShort91 { get { return TermUtils.GetTextShort(Text91); } }

        /// <summary>
        /// TextShort92
        /// </summary>
        [NotMapped]
        public string? TextShort92 { get { return TermUtils.GetTextShort(Text92); } }

        /// <summary>
        /// TextShort93
        /// </summary>
        [NotMapped]
        public string? TextShort93 { get { return TermUtils.GetTextShort(Text93); } }

        /// <summary>
        /// TextShort94
        /// </summary>
        [NotMapped]
        public string? TextShort94 { get { return TermUtils.GetTextShort(Text94); } }

        /// <summary>
        /// TextShort95
        /// </summary>
        [NotMapped]
        public string? TextShort95 { get { return TermUtils.GetTextShort(Text95); } }

        /// <summary>
        /// TextShort96
        /// </summary>
        [NotMapped]
        public string? TextShort96 { get { return TermUtils.GetTextShort(Text96); } }

        /// <summary>
        /// TextShort97
        /// </summary>
        [NotMapped]
        public string? TextShort97 { get { return TermUtils.GetTextShort(Text97); } }

        /// <summary>
        /// TextShort98
        /// </summary>
        [NotMapped]
        public string? TextShort98 { get { return TermUtils.GetTextShort(Text98); } }

        /// <summary>
        /// TextShort99
        /// </summary>
        [NotMapped]
        public string? TextShort99 { get { return TermUtils.GetTextShort(Text99); } }

        /// <summary>
        /// TextShort100
        /// </summary>
        [NotMapped]
        public string? TextShort100 { get { return TermUtils.GetTextShort(Text100); } }

        /// <summary>
        /// Num1
        /// </summary>
        [Column("num1")]
        public decimal? Num1
        {
            // The decimal columns follow the text pattern with decimal?. Num1 takes key 2200,
            // directly after Text100's 2199, and NumN uses 2199 + N up to 2219 for Num20.
            get { return TermUtils.GetValue<decimal?>(_num1, 2200, this); }
            set
            {
                // Nothing in this class is computed from Num1, so the setter raises no extra
                // notice, and SetField's return value is not used.
                SetField(ref _num1, TermUtils.ValueForSet(value, 2200, this));
            }
        }
        /// <summary>
        /// Null here stands for an absent numeric value. GetValue is called with decimal?, so null
        /// can reach callers through the getter.
        /// </summary>
        private decimal? _num1;

        /// <summary>
        /// Num2
        /// </summary>
        [Column("num2")]
        public decimal? Num2
        {
            // Num2 uses key 2201. The same key goes to ValueForSet in the setter below.
            get { return TermUtils.GetValue<decimal?>(_num2, 2201, this); }
            set
            {
                SetField(ref _num2, TermUtils.ValueForSet(value, 2201, this));
            }
        }
        private decimal? _num2;

        /// <summary>
        /// Num3
        /// </summary>
        [Column("num3")]
        public decimal? Num3
        {
            get { return TermUtils.GetValue<decimal?>(_num3, 2202, this); }
            set
            {
                SetField(ref _num3, TermUtils.ValueForSet(value, 2202, this));
            }
        }
        private decimal? _num3;

        /// <summary>
        /// Num4
        /// </summary>
        [Column("num4")]
        public decimal? Num4
        {
            // Num4 uses key 2203, which is 2199 + 4.
            get { return TermUtils.GetValue<decimal?>(_num4, 2203, this); }
            set
            {
                SetField(ref _num4, TermUtils.ValueForSet(value, 2203, this));
            }
        }
        private decimal? _num4;

        /// <summary>
        /// Num5
        /// </summary>
        [Column("num5")]
        public decimal? Num5
        {
            get { return TermUtils.GetValue<decimal?>(_num5, 2204, this); }
            set
            {
                SetField(ref _num5, TermUtils.ValueForSet(value, 2204, this));
            }
        }
        private decimal? _num5;

        /// <summary>
        /// Num6
        /// </summary>
        [Column("num6")]
        public decimal? Num6
        {
            // Num6 uses key 2205. The text column with the same number, Text6, uses 2105, exactly
            // a hundred lower.
            get { return TermUtils.GetValue<decimal?>(_num6, 2205, this); }
            set
            {
                SetField(ref _num6, TermUtils.ValueForSet(value, 2205, this));
            }
        }
        private decimal? _num6;

        /// <summary>
        /// Num7
        /// </summary>
        [Column("num7")]
        public decimal? Num7
        {
            get { return TermUtils.GetValue<decimal?>(_num7, 2206, this); }
            set
            {
                SetField(ref _num7, TermUtils.ValueForSet(value, 2206, this));
            }
        }
        private decimal? _num7;

        /// <summary>
        /// Num8
        /// </summary>
        [Column("num8")]
        public decimal? Num8
        {
            get { return TermUtils.GetValue<decimal?>(_num8, 2207, this); }
            set
            {
                SetField(ref _num8, TermUtils.ValueForSet(value, 2207, this));
            }
        }
        private decimal? _num8;

        /// <summary>
        /// Num9
        /// </summary>
        [Column("num9")]
        public decimal? Num9
        {
            get { return TermUtils.GetValue<decimal?>(_num9, 2208, this); }
            set
            {
                SetField(ref _num9, TermUtils.ValueForSet(value, 2208, this));
            }
        }
        private decimal? _num9;

        /// <summary>
        /// Num10
        /// </summary>
        [Column("num10")]
        public decimal? Num10
        {
            // Num10 uses key 2209, not 2210; 2210 belongs to Num11.
            get { return TermUtils.GetValue<decimal?>(_num10, 2209, this); }
            set
            {
                SetField(ref _num10, TermUtils.ValueForSet(value, 2209, this));
            }
        }
        private decimal? _num10;

        /// <summary>
        /// Num11
        /// </summary>
        [Column("num11")]
        public decimal? Num11
        {
            get { return TermUtils.GetValue<decimal?>(_num11, 2210, this); }
            set
            {
                SetField(ref _num11, TermUtils.ValueForSet(value, 2210, this));
            }
        }
        private decimal? _num11;

        /// <summary>
        /// Num12
        /// </summary>
        [Column("num12")]
        public decimal? Num12
        {
            get { return TermUtils.GetValue<decimal?>(_num12, 2211, this); }
            set
            {
                SetField(ref _num12, TermUtils.ValueForSet(value, 2211, this));
            }
        }
        private decimal? _num12;

        /// <summary>
        /// Num13
        /// </summary>
        [Column("num13")]
        public decimal? Num13
        {
            get { return TermUtils.GetValue<decimal?>(_num13, 2212, this); }
            set
            {
                SetField(ref _num13, TermUtils.ValueForSet(value, 2212, this));
            }
        }
        private decimal? _num13;

        /// <summary>
        /// Num14
        /// </summary>
        [Column("num14")]
        public decimal? Num14
        {
            get { return TermUtils.GetValue<decimal?>(_num14, 2213, this); }
            set
            {
                SetField(ref _num14, TermUtils.ValueForSet(value, 2213, this));
            }
        }
        private decimal? _num14;

        /// <summary>
        /// Num15
        /// </summary>
        [Column("num15")]
        public decimal? Num15
        {
            // Num15 uses key 2214, which is 2199 + 15.
            get { return TermUtils.GetValue<decimal?>(_num15, 2214, this); }
            set
            {
                SetField(ref _num15, TermUtils.ValueForSet(value, 2214, this));
            }
        }
        private decimal? _num15;

        /// <summary>
        /// Num16
        /// </summary>
        [Column("num16")]
        public decimal? Num16
        {
            get { return TermUtils.GetValue<decimal?>(_num16, 2215, this); }
            set
            {
                SetField(ref _num16, TermUtils.ValueForSet(value, 2215, this));
            }
        }
        private decimal? _num16;

        /// <summary>
        /// Num17
        /// </summary>
        [Column("num17")]
        public decimal? Num17
        {
            get { return TermUtils.GetValue<decimal?>(_num17, 2216, this); }
            set
            {
                SetField(ref _num17, TermUtils.ValueForSet(value, 2216, this));
            }
        }
        private decimal? _num17;

        /// <summary>
        /// Num18
        /// </summary>
        [Column("num18")]
        public decimal? Num18
        {
            get { return TermUtils.GetValue<decimal?>(_num18, 2217, this); }
            set
            {
                SetField(ref _num18, TermUtils.ValueForSet(value, 2217, this));
            }
        }
        private decimal? _num18;

        /// <summary>
        /// Num19
        /// </summary>
        [Column("num19")]
        public decimal? Num19
        {
            get { return TermUtils.GetValue<decimal?>(_num19, 2218, this); }
            set
            {
                SetField(ref _num19, TermUtils.ValueForSet(value, 2218, this));
            }
        }
        private decimal? _num19;

        /// <summary>
        /// Num20
        /// </summary>
        [Column("num20")]
        public decimal? Num20
        {
            // Num20 uses key 2219, the last decimal key. The next key, 2220, starts the integer
            // columns.
            get { return TermUtils.GetValue<decimal?>(_num20, 2219, this); }
            set
            {
                // The setter for the last decimal column stores through SetField only, like the
                // nineteen before it.
                SetField(ref _num20, TermUtils.ValueForSet(value, 2219, this));
            }
        }
        private decimal? _num20;

        /// <summary>
        /// Int1
        /// </summary>
        [Column("int1")]
        public int? Int1
        {
            // The integer columns continue the sequence: Int1 has key 2220, right after Num20's
            // 2219. IntN uses 2219 + N, ending at 2239 for Int20.
            get { return TermUtils.GetValue<int?>(_int1, 2220, this); }
            set
            {
                // ValueForSet gets key 2220, matching the getter. Its result goes straight into
                // SetField for _int1, and no follow-up notice is raised.
                SetField(ref _int1, TermUtils.ValueForSet(value, 2220, this));
            }
        }
        /// <summary>
        /// Nullable int backing field; null means no value was stored for this column.
        /// </summary>
        private int? _int1;

        /// <summary>
        /// Int2
        /// </summary>
        [Column("int2")]
        public int? Int2
        {
            get { return TermUtils.GetValue<int?>(_int2, 2221, this); }
            set
            {
                SetField(ref _int2, TermUtils.ValueForSet(value, 2221, this));
            }
        }
        private int? _int2;

        /// <summary>
        /// Int3
        /// </summary>
        [Column("int3")]
        public int? Int3
        {
            // Int3 uses key 2222, which is 2219 + 3.
            get { return TermUtils.GetValue<int?>(_int3, 2222, this); }
            set
            {
                SetField(ref _int3, TermUtils.ValueForSet(value, 2222, this));
            }
        }
        private int? _int3;

        /// <summary>
        /// Int4
        /// </summary>
        [Column("int4")]
        public int? Int4
        {
            get { return TermUtils.GetValue<int?>(_int4, 2223, this); }
            set
            {
                SetField(ref _int4, TermUtils.ValueForSet(value, 2223, this));
            }
        }
        private int? _int4;

        /// <summary>
        /// Int5
        /// </summary>
        [Column("int5")]
        public int? Int5
        {
            get { return TermUtils.GetValue<int?>(_int5, 2224, this); }
            set
            {
                SetField(ref _int5, TermUtils.ValueForSet(value, 2224, this));
            }
        }
        private int? _int5;

        /// <summary>
        /// Int6
        /// </summary>
        [Column("int6")]
        public int? Int6
        {
            get { return TermUtils.GetValue<int?>(_int6, 2225, this); }
            set
            {
                SetField(ref _int6, TermUtils.ValueForSet(value, 2225, this));
            }
        }
        private int? _int6;

        /// <summary>
        /// Int7
        /// </summary>
        [Column("int7")]
        public int? Int7
        {
            get { return TermUtils.GetValue<int?>(_int7, 2226, this); }
            set
            {
                SetField(ref _int7, TermUtils.ValueForSet(value, 2226, this));
            }
        }
        private int? _int7;

        /// <summary>
        /// Int8
        /// </summary>
        [Column("int8")]
        public int? Int8
        {
            get { return TermUtils.GetValue<int?>(_int8, 2227, this); }
            set
            {
                SetField(ref _int8, TermUtils.ValueForSet(value, 2227, this));
            }
        }
        private int? _int8;

        /// <summary>
        /// Int9
        /// </summary>
        [Column("int9")]
        public int? Int9
        {
            get { return TermUtils.GetValue<int?>(_int9, 2228, this); }
            set
            {
                SetField(ref _int9, TermUtils.ValueForSet(value, 2228, this));
            }
        }
        private int? _int9;

        /// <summary>
        /// Int10
        /// </summary>
        [Column("int10")]
        public int? Int10
        {
            // Int10 uses key 2229, which is 2219 + 10.
            get { return TermUtils.GetValue<int?>(_int10, 2229, this); }
            set
            {
                SetField(ref _int10, TermUtils.ValueForSet(value, 2229, this));
            }
        }
        private int? _int10;

        /// <summary>
        /// Int11
        /// </summary>
        [Column("int11")]
        public int? Int11
        {
            get { return TermUtils.GetValue<int?>(_int11, 2230, this); }
            set
            {
                SetField(ref _int11, TermUtils.ValueForSet(value, 2230, this));
            }
        }
        private int? _int11;

        /// <summary>
        /// Int12
        /// </summary>
        [Column("int12")]
        public int? Int12
        {
            get { return TermUtils.GetValue<int?>(_int12, 2231, this); }
            set
            {
                SetField(ref _int12, TermUtils.ValueForSet(value, 2231, this));
            }
        }
        private int? _int12;

        /// <summary>
        /// Int13
        /// </summary>
        [Column("int13")]
        public int? Int13
        {
            get { return TermUtils.GetValue<int?>(_int13, 2232, this); }
            set
            {
                SetField(ref _int13, TermUtils.ValueForSet(value, 2232, this));
            }
        }
        private int? _int13;

        /// <summary>
        /// Int14
        /// </summary>
        [Column("int14")]
        public int? Int14
        {
            get { return TermUtils.GetValue<int?>(_int14, 2233, this); }
            set
            {
                SetField(ref _int14, TermUtils.ValueForSet(value, 2233, this));
            }
        }
        private int? _int14;

        /// <summary>
        /// Int15
        /// </summary>
        [Column("int15")]
        public int? Int15
        {
            // Int15 uses key 2234, which is 2219 + 15.
            get { return TermUtils.GetValue<int?>(_int15, 2234, this); }
            set
            {
                SetField(ref _int15, TermUtils.ValueForSet(value, 2234, this));
            }
        }
        private int? _int15;

        /// <summary>
        /// Int16
        /// </summary>
        [Column("int16")]
        public int? Int16
        {
            get { return TermUtils.GetValue<int?>(_int16, 2235, this); }
            set
            {
                SetField(ref _int16, TermUtils.ValueForSet(value, 2235, this));
            }
        }
        private int? _int16;

        /// <summary>
        /// Int17
        /// </summary>
        [Column("int17")]
        public int? Int17
        {
            get { return TermUtils.GetValue<int?>(_int17, 2236, this); }
            set
            {
                SetField(ref _int17, TermUtils.ValueForSet(value, 2236, this));
            }
        }
        private int? _int17;

        /// <summary>
        /// Int18
        /// </summary>
        [Column("int18")]
        public int? Int18
        {
            get { return TermUtils.GetValue<int?>(_int18, 2237, this); }
            set
            {
                SetField(ref _int18, TermUtils.ValueForSet(value, 2237, this));
            }
        }
        private int? _int18;

        /// <summary>
        /// Int19
        /// </summary>
        [Column("int19")]
        public int? Int19
        {
            get { return TermUtils.GetValue<int?>(_int19, 2238, this); }
            set
            {
                SetField(ref _int19, TermUtils.ValueForSet(value, 2238, this));
            }
        }
        private int? _int19;

        /// <summary>
        /// Int20
        /// </summary>
        [Column("int20")]
        public int? Int20
        {
            // Int20 uses key 2239, the last integer key. Check1 continues at 2240.
            get { return TermUtils.GetValue<int?>(_int20, 2239, this); }
            set
            {
                // The setter stores the last integer column with no side effects on other
                // properties.
                SetField(ref _int20, TermUtils.ValueForSet(value, 2239, this));
            }
        }
        private int? _int20;

        /// <summary>
        /// Check1
        /// </summary>
        [Column("check1")]
        public bool Check1
        {
            // Check1 is a stored boolean, unlike the in-memory Check flag above. It reads through
            // GetValue<bool> with key 2240, and CheckN uses 2239 + N up to 2259.
            get { return TermUtils.GetValue<bool>(_check1, 2240, this); }
            set
            {
                // The value and key 2240 go through ValueForSet, then SetField. No other property
                // depends on Check1, so nothing more is announced.
                SetField(ref _check1, TermUtils.ValueForSet(value, 2240, this));
            }
        }
        /// <summary>
        /// Plain bool rather than bool?, so this field has no null state; a new instance starts
        /// with false.
        /// </summary>
        private bool _check1;

        /// <summary>
        /// Check2
        /// </summary>
        [Column("check2")]
        public bool Check2
        {
            get { return TermUtils.GetValue<bool>(_check2, 2241, this); }
            set
            {
                SetField(ref _check2, TermUtils.ValueForSet(value, 2241, this));
            }
        }
        private bool _check2;

        /// <summary>
        /// Check3
        /// </summary>
        [Column("check3")]
        public bool Check3
        {
            // Check3 uses key 2242, which is 2239 + 3.
            get { return TermUtils.GetValue<bool>(_check3, 2242, this); }
            set
            {
                SetField(ref _check3, TermUtils.ValueForSet(value, 2242, this));
            }
        }
        private bool _check3;

        /// <summary>
        /// Check4
        /// </summary>
        [Column("check4")]
        public bool Check4
        {
            get { return TermUtils.GetValue<bool>(_check4, 2243, this); }
            set
            {
                SetField(ref _check4, TermUtils.ValueForSet(value, 2243, this));
            }
        }
        private bool _check4;

        /// <summary>
        /// Check5
        /// </summary>
        [Column("check5")]
        public bool Check5
        {
            get { return TermUtils.GetValue<bool>(_check5, 2244, this); }
            set
            {
                SetField(ref _check5, TermUtils.ValueForSet(value, 2244, this));
            }
        }
        private bool _check5;

        /// <summary>
        /// Check6
        /// </summary>
        [Column("check6")]
        public bool Check6
        {
            get { return TermUtils.GetValue<bool>(_check6, 2245, this); }
            set
            {
                SetField(ref _check6, TermUtils.ValueForSet(value, 2245, this));
            }
        }
        private bool _check6;

        /// <summary>
        /// Check7
        /// </summary>
        [Column("check7")]
        public bool Check7
        {
            get { return TermUtils.GetValue<bool>(_check7, 2246, this); }
            set
            {
                SetField(ref _check7, TermUtils.ValueForSet(value, 2246, this));
            }
        }
        private bool _check7;

        /// <summary>
        /// Check8
        /// </summary>
        [Column("check8")]
        public bool Check8
        {
            get { return TermUtils.GetValue<bool>(_check8, 2247, this); }
            set
            {
                SetField(ref _check8, TermUtils.ValueForSet(value, 2247, this));
            }
        }
        private bool _check8;

        /// <summary>
        /// Check9
        /// </summary>
        [Column("check9")]
        public bool Check9
        {
            get { return TermUtils.GetValue<bool>(_check9, 2248, this); }
            set
            {
                SetField(ref _check9, TermUtils.ValueForSet(value, 2248, this));
            }
        }
        private bool _check9;

        /// <summary>
        /// Check10
        /// </summary>
        [Column("check10")]
        public bool Check10
        {
            // Check10 uses key 2249, which is 2239 + 10.
            get { return TermUtils.GetValue<bool>(_check10, 2249, this); }
            set
            {
                SetField(ref _check10, TermUtils.ValueForSet(value, 2249, this));
            }
        }
        private bool _check10;

        /// <summary>
        /// Check11
        /// </summary>
        [Column("check11")]
        public bool Check11
        {
            get { return TermUtils.GetValue<bool>(_check11, 2250, this); }
            set
            {
                SetField(ref _check11, TermUtils.ValueForSet(value, 2250, this));
            }
        }
        private bool _check11;

        /// <summary>
        /// Check12
        /// </summary>
        [Column("check12")]
        public bool Check12
        {
            get { return TermUtils.GetValue<bool>(_check12, 2251, this); }
            set
            {
                SetField(ref _check12, TermUtils.ValueForSet(value, 2251, this));
            }
        }
        private bool _check12;

        /// <summary>
        /// Check13
        /// </summary>
        [Column("check13")]
        public bool Check13
        {
            get { return TermUtils.GetValue<bool>(_check13, 2252, this); }
            set
            {
                SetField(ref _check13, TermUtils.ValueForSet(value, 2252, this));
            }
        }
        private bool _check13;

        /// <summary>
        /// Check14
        /// </summary>
        [Column("check14")]
        public bool Check14
        {
            get { return TermUtils.GetValue<bool>(_check14, 2253, this); }
            set
            {
                SetField(ref _check14, TermUtils.ValueForSet(value, 2253, this));
            }
        }
        private bool _check14;

        /// <summary>
        /// Check15
        /// </summary>
        [Column("check15")]
        public bool Check15
        {
            // Check15 uses key 2254, which is 2239 + 15.
            get { return TermUtils.GetValue<bool>(_check15, 2254, this); }
            set
            {
                SetField(ref _check15, TermUtils.ValueForSet(value, 2254, this));
            }
        }
        private bool _check15;

        /// <summary>
        /// Check16
        /// </summary>
        [Column("check16")]
        public bool Check16
        {
            get { return TermUtils.GetValue<bool>(_check16, 2255, this); }
            set
            {
                SetField(ref _check16, TermUtils.ValueForSet(value, 2255, this));
            }
        }
        private bool _check16;

        /// <summary>
        /// Check17
        /// </summary>
        [Column("check17")]
        public bool Check17
        {
            get { return TermUtils.GetValue<bool>(_check17, 2256, this); }
            set
            {
                SetField(ref _check17, TermUtils.ValueForSet(value, 2256, this));
            }
        }
        private bool _check17;

        /// <summary>
        /// Check18
        /// </summary>
        [Column("check18")]
        public bool Check18
        {
            get { return TermUtils.GetValue<bool>(_check18, 2257, this); }
            set
            {
                SetField(ref _check18, TermUtils.ValueForSet(value, 2257, this));
            }
        }
        private bool _check18;

        /// <summary>
        /// Check19
        /// </summary>
        [Column("check19")]
        public bool Check19
        {
            get { return TermUtils.GetValue<bool>(_check19, 2258, this); }
            set
            {
                SetField(ref _check19, TermUtils.ValueForSet(value, 2258, this));
            }
        }
        private bool _check19;

        /// <summary>
        /// Check20
        /// </summary>
        [Column("check20")]
        public bool Check20
        {
            // Check20 uses key 2259, the last boolean key. The date keys begin at 2260.
            get { return TermUtils.GetValue<bool>(_check20, 2259, this); }
            set
            {
                // The setter for the last stored flag only stores the value and raises nothing
                // further.
                SetField(ref _check20, TermUtils.ValueForSet(value, 2259, this));
            }
        }
        private bool _check20;

        /// <summary>
        /// Date1
        /// </summary>
        [Column("date1")]
        public DateTime? Date1
        {
            // Date1 reads with key 2260, as DateN uses 2259 + N. Its setter is the only date
            // setter in this class with side effects on other values.
            get { return TermUtils.GetValue<DateTime?>(_date1, 2260, this); }
            set
            {
                // The follow-up work inside the block runs only when SetField returns true. When
                // it returns false, Period1 and Base.Date stay as they are.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 2260, this)))
                {
                    // Period1 is recomputed from the stored _date1, the ValueForSet result, not
                    // from the Date1 getter. It is assigned through the Period1 property, so that
                    // value also gets its own ValueForSet pass with key 2320. Clearing Date1 to
                    // null clears Period1 to null.
                    Period1 = _date1 is not null ? DateUtils.GetPeriod(_date1.Value) : null;
                    // Base.Date follows Date1 only while Base is set. If Date1 becomes null,
                    // Base.Date falls back to CreatedAt instead of being cleared. With Base null,
                    // only Period1 changes, and nothing here brings Base.Date up to date later
                    // once Base is assigned.
                    if (Base is not null)
                        Base.Date = _date1 is not null ? _date1.Value : CreatedAt;
                }
            }
        }
        /// <summary>
        /// Backing store that the setter above reads directly for the period and Base.Date updates
        /// after SetField has stored the converted value.
        /// </summary>
        private DateTime? _date1;

        /// <summary>
        /// Date2
        /// </summary>
        [Column("date2")]
        public DateTime? Date2
        {
            // Date2 through Date20 only store their value. Setting them changes neither Period1
            // nor Base.Date, which follow Date1 alone. Date2 uses key 2261.
            get { return TermUtils.GetValue<DateTime?>(_date2, 2261, this); }
            set
            {
                // The setter passes key 2261 to ValueForSet, the same key the getter uses.
                SetField(ref _date2, TermUtils.ValueForSet(value, 2261, this));
            }
        }
        private DateTime? _date2;

        /// <summary>
        /// Date3
        /// </summary>
        [Column("date3")]
        public DateTime? Date3
        {
            get { return TermUtils.GetValue<DateTime?>(_date3, 2262, this); }
            set
            {
                SetField(ref _date3, TermUtils.ValueForSet(value, 2262, this));
            }
        }
        private DateTime? _date3;

        /// <summary>
        /// Date4
        /// </summary>
        [Column("date4")]
        public DateTime? Date4
        {
            get { return TermUtils.GetValue<DateTime?>(_date4, 2263, this); }
            set
            {
                SetField(ref _date4, TermUtils.ValueForSet(value, 2263, this));
            }
        }
        private DateTime? _date4;

        /// <summary>
        /// Date5
        /// </summary>
        [Column("date5")]
        public DateTime? Date5
        {
            get { return TermUtils.GetValue<DateTime?>(_date5, 2264, this); }
            set
            {
                SetField(ref _date5, TermUtils.ValueForSet(value, 2264, this));
            }
        }
        private DateTime? _date5;

        /// <summary>
        /// Date6
        /// </summary>
        [Column("date6")]
        public DateTime? Date6
        {
            get { return TermUtils.GetValue<DateTime?>(_date6, 2265, this); }
            set
            {
                SetField(ref _date6, TermUtils.ValueForSet(value, 2265, this));
            }
        }
        private DateTime? _date6;

        /// <summary>
        /// Date7
        /// </summary>
        [Column("date7")]
        public DateTime? Date7
        {
            get { return TermUtils.GetValue<DateTime?>(_date7, 2266, this); }
            set
            {
                SetField(ref _date7, TermUtils.ValueForSet(value, 2266, this));
            }
        }
        private DateTime? _date7;

        /// <summary>
        /// Date8
        /// </summary>
        [Column("date8")]
        public DateTime? Date8
        {
            get { return TermUtils.GetValue<DateTime?>(_date8, 2267, this); }
            set
            {
                SetField(ref _date8, TermUtils.ValueForSet(value, 2267, this));
            }
        }
        private DateTime? _date8;

        /// <summary>
        /// Date9
        /// </summary>
        [Column("date9")]
        public DateTime? Date9
        {
            get { return TermUtils.GetValue<DateTime?>(_date9, 2268, this); }
            set
            {
                SetField(ref _date9, TermUtils.ValueForSet(value, 2268, this));
            }
        }
        private DateTime? _date9;

        /// <summary>
        /// Date10
        /// </summary>
        [Column("date10")]
        public DateTime? Date10
        {
            // Date10 uses key 2269, which is 2259 + 10.
            get { return TermUtils.GetValue<DateTime?>(_date10, 2269, this); }
            set
            {
                SetField(ref _date10, TermUtils.ValueForSet(value, 2269, this));
            }
        }
        private DateTime? _date10;

        /// <summary>
        /// Date11
        /// </summary>
        [Column("date11")]
        public DateTime? Date11
        {
            get { return TermUtils.GetValue<DateTime?>(_date11, 2270, this); }
            set
            {
                SetField(ref _date11, TermUtils.ValueForSet(value, 2270, this));
            }
        }
        private DateTime? _date11;

        /// <summary>
        /// Date12
        /// </summary>
        [Column("date12")]
        public DateTime? Date12
        {
            get { return TermUtils.GetValue<DateTime?>(_date12, 2271, this); }
            set
            {
                SetField(ref _date12, TermUtils.ValueForSet(value, 2271, this));
            }
        }
        private DateTime? _date12;

        /// <summary>
        /// Date13
        /// </summary>
        [Column("date13")]
        public DateTime? Date13
        {
            get { return TermUtils.GetValue<DateTime?>(_date13, 2272, this); }
            set
            {
                SetField(ref _date13, TermUtils.ValueForSet(value, 2272, this));
            }
        }
        private DateTime? _date13;

        /// <summary>
        /// Date14
        /// </summary>
        [Column("date14")]
        public DateTime? Date14
        {
            get { return TermUtils.GetValue<DateTime?>(_date14, 2273, this); }
            set
            {
                SetField(ref _date14, TermUtils.ValueForSet(value, 2273, this));
            }
        }
        private DateTime? _date14;

        /// <summary>
        /// Date15
        /// </summary>
        [Column("date15")]
        public DateTime? Date15
        {
            get { return TermUtils.GetValue<DateTime?>(_date15, 2274, this); }
            set
            {
                SetField(ref _date15, TermUtils.ValueForSet(value, 2274, this));
            }
        }
        private DateTime? _date15;

        /// <summary>
        /// Date16
        /// </summary>
        [Column("date16")]
        public DateTime? Date16
        {
            get { return TermUtils.GetValue<DateTime?>(_date16, 2275, this); }
            set
            {
                SetField(ref _date16, TermUtils.ValueForSet(value, 2275, this));
            }
        }
        private DateTime? _date16;

        /// <summary>
        /// Date17
        /// </summary>
        [Column("date17")]
        public DateTime? Date17
        {
            get { return TermUtils.GetValue<DateTime?>(_date17, 2276, this); }
            set
            {
                SetField(ref _date17, TermUtils.ValueForSet(value, 2276, this));
            }
        }
        private DateTime? _date17;

        /// <summary>
        /// Date18
        /// </summary>
        [Column("date18")]
        public DateTime? Date18
        {
            get { return TermUtils.GetValue<DateTime?>(_date18, 2277, this); }
            set
            {
                SetField(ref _date18, TermUtils.ValueForSet(value, 2277, this));
            }
        }
        private DateTime? _date18;

        /// <summary>
        /// Date19
        /// </summary>
        [Column("date19")]
        public DateTime? Date19
        {
            get { return TermUtils.GetValue<DateTime?>(_date19, 2278, this); }
            set
            {
                SetField(ref _date19, TermUtils.ValueForSet(value, 2278, this));
            }
        }
        private DateTime? _date19;

        /// <summary>
        /// Date20
        /// </summary>
        [Column("date20")]
        public DateTime? Date20
        {
            // Date20 uses key 2279, the last date key. The time columns start at 2280.
            get { return TermUtils.GetValue<DateTime?>(_date20, 2279, this); }
            set
            {
                // The setter for the last date column stores the value without touching the period
                // or the related Base.
                SetField(ref _date20, TermUtils.ValueForSet(value, 2279, this));
            }
        }
        private DateTime? _date20;

        /// <summary>
        /// Time1
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1
        {
            // Time values are nullable TimeSpan. Time1 uses key 2280 and TimeN uses 2279 + N,
            // ending with Time20 at 2299, just before the category ids begin at 2300.
            get { return TermUtils.GetValue<TimeSpan?>(_time1, 2280, this); }
            set
            {
                // No follow-up work after storing: no period or other derived value is tied to any
                // time column in this class.
                SetField(ref _time1, TermUtils.ValueForSet(value, 2280, this));
            }
        }
        /// <summary>
        /// Nullable TimeSpan backing field; null means no time is stored.
        /// </summary>
        private TimeSpan? _time1;

        /// <summary>
        /// Time2
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2
        {
            // Time2 uses key 2281, which is 2279 + 2.
            get { return TermUtils.GetValue<TimeSpan?>(_time2, 2281, this); }
            set
            {
                SetField(ref _time2, TermUtils.ValueForSet(value, 2281, this));
            }
        }
        private TimeSpan? _time2;

        /// <summary>
        /// Time3
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time3, 2282, this); }
            set
            {
                SetField(ref _time3, TermUtils.ValueForSet(value, 2282, this));
            }
        }
        private TimeSpan? _time3;

        /// <summary>
        /// Time4
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time4, 2283, this); }
            set
            {
                SetField(ref _time4, TermUtils.ValueForSet(value, 2283, this));
            }
        }
        private TimeSpan? _time4;

        /// <summary>
        /// Time5
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time5, 2284, this); }
            set
            {
                SetField(ref _time5, TermUtils.ValueForSet(value, 2284, this));
            }
        }
        private TimeSpan? _time5;

        /// <summary>
        /// Time6
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time6, 2285, this); }
            set
            {
                SetField(ref _time6, TermUtils.ValueForSet(value, 2285, this));
            }
        }
        private TimeSpan? _time6;

        /// <summary>
        /// Time7
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time7, 2286, this); }
            set
            {
                SetField(ref _time7, TermUtils.ValueForSet(value, 2286, this));
            }
        }
        private TimeSpan? _time7;

        /// <summary>
        /// Time8
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time8, 2287, this); }
            set
            {
                SetField(ref _time8, TermUtils.ValueForSet(value, 2287, this));
            }
        }
        private TimeSpan? _time8;

        /// <summary>
        /// Time9
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time9, 2288, this); }
            set
            {
                SetField(ref _time9, TermUtils.ValueForSet(value, 2288, this));
            }
        }
        private TimeSpan? _time9;

        /// <summary>
        /// Time10
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10
        {
            // Time10 uses key 2289, which is 2279 + 10.
            get { return TermUtils.GetValue<TimeSpan?>(_time10, 2289, this); }
            set
            {
                SetField(ref _time10, TermUtils.ValueForSet(value, 2289, this));
            }
        }
        private TimeSpan? _time10;

        /// <summary>
        /// Time11
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time11, 2290, this); }
            set
            {
                SetField(ref _time11, TermUtils.ValueForSet(value, 2290, this));
            }
        }
        private TimeSpan? _time11;

        /// <summary>
        /// Time12
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time12, 2291, this); }
            set
            {
                SetField(ref _time12, TermUtils.ValueForSet(value, 2291, this));
            }
        }
        private TimeSpan? _time12;

        /// <summary>
        /// Time13
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time13, 2292, this); }
            set
            {
                SetField(ref _time13, TermUtils.ValueForSet(value, 2292, this));
            }
        }
        private TimeSpan? _time13;

        /// <summary>
        /// Time14
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time14, 2293, this); }
            set
            {
                SetField(ref _time14, TermUtils.ValueForSet(value, 2293, this));
            }
        }
        private TimeSpan? _time14;

        /// <summary>
        /// Time15
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15
        {
            // Time15 uses key 2294, which is 2279 + 15.
            get { return TermUtils.GetValue<TimeSpan?>(_time15, 2294, this); }
            set
            {
                SetField(ref _time15, TermUtils.ValueForSet(value, 2294, this));
            }
        }
        private TimeSpan? _time15;

        /// <summary>
        /// Time16
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time16, 2295, this); }
            set
            {
                SetField(ref _time16, TermUtils.ValueForSet(value, 2295, this));
            }
        }
        private TimeSpan? _time16;

        /// <summary>
        /// Time17
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time17, 2296, this); }
            set
            {
                SetField(ref _time17, TermUtils.ValueForSet(value, 2296, this));
            }
        }
        private TimeSpan? _time17;

        /// <summary>
        /// Time18
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time18, 2297, this); }
            set
            {
                SetField(ref _time18, TermUtils.ValueForSet(value, 2297, this));
            }
        }
        private TimeSpan? _time18;

        /// <summary>
        /// Time19
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19
        {
            get { return TermUtils.GetValue<TimeSpan?>(_time19, 2298, this); }
            set
            {
                SetField(ref _time19, TermUtils.ValueForSet(value, 2298, this));
            }
        }
        private TimeSpan? _time19;

        /// <summary>
        /// Time20
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20
        {
            // Time20 uses key 2299, the last time key.
            get { return TermUtils.GetValue<TimeSpan?>(_time20, 2299, this); }
            set
            {
                // The setter for the last time column passes key 2299 on the write side as well.
                SetField(ref _time20, TermUtils.ValueForSet(value, 2299, this));
            }
        }
        private TimeSpan? _time20;

        /// <summary>
        /// Category1_id
        /// </summary>
        [Column("cate1_id")]
        public Int32? Category1Id
        {
            // The stored foreign-key value reads through GetValue with key 2300, and CategoryNId
            // uses 2299 + N, so Category20Id ends at 2319. It maps to column cate1_id, whose name
            // does not match the property name.
            get { return TermUtils.GetValue<Int32?>(_category1Id, 2300, this); }
            set
            {
                // Only the id is written here; Category1 is not reassigned. After a change, the id
                // and the navigation object held in _category1 can disagree until something else
                // sets Category1.
                SetField(ref _category1Id, TermUtils.ValueForSet(value, 2300, this));
            }
        }
        /// <summary>
        /// Nullable id; null means no first category is chosen for this record.
        /// </summary>
        private Int32? _category1Id;

        /// <summary>
        /// Category1
        /// </summary>
        public virtual Category? Category1
        {
            // The navigation object is returned as stored, with no TermUtils processing and no
            // key, unlike its id.
            get { return _category1; }
            set
            {
                // Setting Category1 does not write Category1Id in this class; the two are kept by
                // separate setters.
                SetField(ref _category1, value);
            }
        }
        /// <summary>
        /// Holds the Category object for the first slot. The property carries no Column attribute,
        /// unlike the id beside it.
        /// </summary>
        private Category? _category1;

        /// <summary>
        /// Category1Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items
        {
            // Each read calls CategoryUtils.GetComboBoxItems with record type H, the first
            // category slot and this instance; nothing is cached here. A bound list therefore
            // refreshes only when it re-reads after a Category1Items notice, such as the one
            // ChangeItemSourceBinding raises for "1".
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category1, this); }
        }

        /// <summary>
        /// Category2_id
        /// </summary>
        [Column("cate2_id")]
        public Int32? Category2Id
        {
            // Category2Id uses key 2301, which is 2299 + 2, and maps to column cate2_id.
            get { return TermUtils.GetValue<Int32?>(_category2Id, 2301, this); }
            set
            {
                SetField(ref _category2Id, TermUtils.ValueForSet(value, 2301, this));
            }
        }
        private Int32? _category2Id;

        /// <summary>
        /// Category2
        /// </summary>
        public virtual Category? Category2
        {
            // Returned without processing, exactly like Category1. The id for this slot is
            // processed separately through key 2301.
            get { return _category2; }
            set
            {
                SetField(ref _category2, value);
            }
        }
        private Category? _category2;

        /// <summary>
        /// Category2Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items
        {
            // Built fresh on each read from the second slot's name, with the same record type H
            // and this instance as the first slot's list.
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category2, this); }
        }

        /// <summary>
        /// Category3_id
        /// </summary>
        [Column("cate3_id")]
        public Int32? Category3Id
        {
            // Category3Id uses key 2302, which is 2299 + 3.
            get { return TermUtils.GetValue<Int32?>(_category3Id, 2302, this); }
            set
            {
                SetField(ref _category3Id, TermUtils.ValueForSet(value, 2302, this));
            }
        }
        private Int32? _category3Id;

        /// <summary>
        /// Category3
        /// </summary>
        public virtual Category? Category3
        {
            get { return _category3; }
            set
            {
                SetField(ref _category3, value);
            }
        }
        private Category? _category3;

        /// <summary>
        /// Category3Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items
        {
            // Third slot's list. ChangeItemSourceBinding announces it for the string "3".
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category3, this); }
        }

        /// <summary>
        /// Category4_id
        /// </summary>
        [Column("cate4_id")]
        public Int32? Category4Id
        {
            get { return TermUtils.GetValue<Int32?>(_category4Id, 2303, this); }
            set
            {
                SetField(ref _category4Id, TermUtils.ValueForSet(value, 2303, this));
            }
        }
        private Int32? _category4Id;

        /// <summary>
        /// Category4
        /// </summary>
        public virtual Category? Category4
        {
            get { return _category4; }
            set
            {
                SetField(ref _category4, value);
            }
        }
        private Category? _category4;

        /// <summary>
        /// Category4Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category4, this); }
        }

        /// <summary>
        /// Category5_id
        /// </summary>
        [Column("cate5_id")]
        public Int32? Category5Id
        {
            // Category5Id uses key 2304, which is 2299 + 5.
            get { return TermUtils.GetValue<Int32?>(_category5Id, 2304, this); }
            set
            {
                SetField(ref _category5Id, TermUtils.ValueForSet(value, 2304, this));
            }
        }
        private Int32? _category5Id;

        /// <summary>
        /// Category5
        /// </summary>
        public virtual Category? Category5
        {
            get { return _category5; }
            set
            {
                SetField(ref _category5, value);
            }
        }
        private Category? _category5;

        /// <summary>
        /// Category5Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items
        {
            // Fifth slot's list, rebuilt by CategoryUtils whenever a binding reads it.
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category5, this); }
        }

        /// <summary>
        /// Category6_id
        /// </summary>
        [Column("cate6_id")]
        public Int32? Category6Id
        {
            get { return TermUtils.GetValue<Int32?>(_category6Id, 2305, this); }
            set
            {
                SetField(ref _category6Id, TermUtils.ValueForSet(value, 2305, this));
            }
        }
        private Int32? _category6Id;

        /// <summary>
        /// Category6
        /// </summary>
        public virtual Category? Category6
        {
            get { return _category6; }
            set
            {
                SetField(ref _category6, value);
            }
        }
        private Category? _category6;

        /// <summary>
        /// Category6Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category6, this); }
        }

        /// <summary>
        /// Category7_id
        /// </summary>
        [Column("cate7_id")]
        public Int32? Category7Id
        {
            get { return TermUtils.GetValue<Int32?>(_category7Id, 2306, this); }
            set
            {
                SetField(ref _category7Id, TermUtils.ValueForSet(value, 2306, this));
            }
        }
        private Int32? _category7Id;

        /// <summary>
        /// Category7
        /// </summary>
        public virtual Category? Category7
        {
            get { return _category7; }
            set
            {
                SetField(ref _category7, value);
            }
        }
        private Category? _category7;

        /// <summary>
        /// Category7Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category7, this); }
        }

        /// <summary>
        /// Category8_id
        /// </summary>
        [Column("cate8_id")]
        public Int32? Category8Id
        {
            get { return TermUtils.GetValue<Int32?>(_category8Id, 2307, this); }
            set
            {
                SetField(ref _category8Id, TermUtils.ValueForSet(value, 2307, this));
            }
        }
        private Int32? _category8Id;

        /// <summary>
        /// Category8
        /// </summary>
        public virtual Category? Category8
        {
            get { return _category8; }
            set
            {
                SetField(ref _category8, value);
            }
        }
        private Category? _category8;

        /// <summary>
        /// Category8Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category8, this); }
        }

        /// <summary>
        /// Category9_id
        /// </summary>
        [Column("cate9_id")]
        public Int32? Category9Id
        {
            get { return TermUtils.GetValue<Int32?>(_category9Id, 2308, this); }
            set
            {
                SetField(ref _category9Id, TermUtils.ValueForSet(value, 2308, this));
            }
        }
        private Int32? _category9Id;

        /// <summary>
        /// Category9
        /// </summary>
        public virtual Category? Category9
        {
            get { return _category9; }
            set
            {
                SetField(ref _category9, value);
            }
        }
        private Category? _category9;

        /// <summary>
        /// Category9Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category9, this); }
        }

        /// <summary>
        /// Category10_id
        /// </summary>
        [Column("cate10_id")]
        public Int32? Category10Id
        {
            // Category10Id uses key 2309, not 2310; 2310 belongs to Category11Id.
            get { return TermUtils.GetValue<Int32?>(_category10Id, 2309, this); }
            set
            {
                SetField(ref _category10Id, TermUtils.ValueForSet(value, 2309, this));
            }
        }
        private Int32? _category10Id;

        /// <summary>
        /// Category10
        /// </summary>
        public virtual Category? Category10
        {
            get { return _category10; }
            set
            {
                SetField(ref _category10, value);
            }
        }
        private Category? _category10;

        /// <summary>
        /// Category10Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items
        {
            // Tenth slot's list. Its refresh is triggered by the exact string "10", which the
            // switch treats separately from "1".
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category10, this); }
        }

        /// <summary>
        /// Category11_id
        /// </summary>
        [Column("cate11_id")]
        public Int32? Category11Id
        {
            get { return TermUtils.GetValue<Int32?>(_category11Id, 2310, this); }
            set
            {
                SetField(ref _category11Id, TermUtils.ValueForSet(value, 2310, this));
            }
        }
        private Int32? _category11Id;

        /// <summary>
        /// Category11
        /// </summary>
        public virtual Category? Category11
        {
            get { return _category11; }
            set
            {
                SetField(ref _category11, value);
            }
        }
        private Category? _category11;

        /// <summary>
        /// Category11Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category11, this); }
        }

        /// <summary>
        /// Category12_id
        /// </summary>
        [Column("cate12_id")]
        public Int32? Category12Id
        {
            get { return TermUtils.GetValue<Int32?>(_category12Id, 2311, this); }
            set
            {
                SetField(ref _category12Id, TermUtils.ValueForSet(value, 2311, this));
            }
        }
        private Int32? _category12Id;

        /// <summary>
        /// Category12
        /// </summary>
        public virtual Category? Category12
        {
            get { return _category12; }
            set
            {
                SetField(ref _category12, value);
            }
        }
        private Category? _category12;

        /// <summary>
        /// Category12Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category12, this); }
        }

        /// <summary>
        /// Category13_id
        /// </summary>
        [Column("cate13_id")]
        public Int32? Category13Id
        {
            get { return TermUtils.GetValue<Int32?>(_category13Id, 2312, this); }
            set
            {
                SetField(ref _category13Id, TermUtils.ValueForSet(value, 2312, this));
            }
        }
        private Int32? _category13Id;

        /// <summary>
        /// Category13
        /// </summary>
        public virtual Category? Category13
        {
            get { return _category13; }
            set
            {
                SetField(ref _category13, value);
            }
        }
        private Category? _category13;

        /// <summary>
        /// Category13Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category13, this); }
        }

        /// <summary>
        /// Category14_id
        /// </summary>
        [Column("cate14_id")]
        public Int32? Category14Id
        {
            get { return TermUtils.GetValue<Int32?>(_category14Id, 2313, this); }
            set
            {
                SetField(ref _category14Id, TermUtils.ValueForSet(value, 2313, this));
            }
        }
        private Int32? _category14Id;

        /// <summary>
        /// Category14
        /// </summary>
        public virtual Category? Category14
        {
            get { return _category14; }
            set
            {
                SetField(ref _category14, value);
            }
        }
        private Category? _category14;

        /// <summary>
        /// Category14Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category14, this); }
        }

        /// <summary>
        /// Category15_id
        /// </summary>
        [Column("cate15_id")]
        public Int32? Category15Id
        {
            // Category15Id uses key 2314, which is 2299 + 15.
            get { return TermUtils.GetValue<Int32?>(_category15Id, 2314, this); }
            set
            {
                SetField(ref _category15Id, TermUtils.ValueForSet(value, 2314, this));
            }
        }
        private Int32? _category15Id;

        /// <summary>
        /// Category15
        /// </summary>
        public virtual Category? Category15
        {
            get { return _category15; }
            set
            {
                SetField(ref _category15, value);
            }
        }
        private Category? _category15;

        /// <summary>
        /// Category15Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items
        {
            // Fifteenth slot's list, requested with CategoryNames.Category15 and record type H.
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category15, this); }
        }

        /// <summary>
        /// Category16_id
        /// </summary>
        [Column("cate16_id")]
        public Int32? Category16Id
        {
            get { return TermUtils.GetValue<Int32?>(_category16Id, 2315, this); }
            set
            {
                SetField(ref _category16Id, TermUtils.ValueForSet(value, 2315, this));
            }
        }
        private Int32? _category16Id;

        /// <summary>
        /// Category16
        /// </summary>
        public virtual Category? Category16
        {
            get { return _category16; }
            set
            {
                SetField(ref _category16, value);
            }
        }
        private Category? _category16;

        /// <summary>
        /// Category16Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category16, this); }
        }

        /// <summary>
        /// Category17_id
        /// </summary>
        [Column("cate17_id")]
        public Int32? Category17Id
        {
            get { return TermUtils.GetValue<Int32?>(_category17Id, 2316, this); }
            set
            {
                SetField(ref _category17Id, TermUtils.ValueForSet(value, 2316, this));
            }
        }
        private Int32? _category17Id;

        /// <summary>
        /// Category17
        /// </summary>
        public virtual Category? Category17
        {
            get { return _category17; }
            set
            {
                SetField(ref _category17, value);
            }
        }
        private Category? _category17;

        /// <summary>
        /// Category17Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category17, this); }
        }

        /// <summary>
        /// Category18_id
        /// </summary>
        [Column("cate18_id")]
        public Int32? Category18Id
        {
            get { return TermUtils.GetValue<Int32?>(_category18Id, 2317, this); }
            set
            {
                SetField(ref _category18Id, TermUtils.ValueForSet(value, 2317, this));
            }
        }
        private Int32? _category18Id;

        /// <summary>
        /// Category18
        /// </summary>
        public virtual Category? Category18
        {
            get { return _category18; }
            set
            {
                SetField(ref _category18, value);
            }
        }
        private Category? _category18;

        /// <summary>
        /// Category18Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category18, this); }
        }

        /// <summary>
        /// Category19_id
        /// </summary>
        [Column("cate19_id")]
        public Int32? Category19Id
        {
            get { return TermUtils.GetValue<Int32?>(_category19Id, 2318, this); }
            set
            {
                SetField(ref _category19Id, TermUtils.ValueForSet(value, 2318, this));
            }
        }
        private Int32? _category19Id;

        /// <summary>
        /// Category19
        /// </summary>
        public virtual Category? Category19
        {
            get { return _category19; }
            set
            {
                SetField(ref _category19, value);
            }
        }
        private Category? _category19;

        /// <summary>
        /// Category19Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category19, this); }
        }

        /// <summary>
        /// Category20_id
        /// </summary>
        [Column("cate20_id")]
        public Int32? Category20Id
        {
            // Category20Id uses key 2319, the last category key. The only key after it is
            // Period1's 2320.
            get { return TermUtils.GetValue<Int32?>(_category20Id, 2319, this); }
            set
            {
                // Writing the last category id leaves Category20 and Category20Order unannounced
                // by this class.
                SetField(ref _category20Id, TermUtils.ValueForSet(value, 2319, this));
            }
        }
        private Int32? _category20Id;

        /// <summary>
        /// Category20
        /// </summary>
        public virtual Category? Category20
        {
            // The last navigation object is returned as stored, with no TermUtils processing.
            get { return _category20; }
            set
            {
                // SetField stores the new Category20 without changing Category20Id.
                SetField(ref _category20, value);
            }
        }
        private Category? _category20;

        /// <summary>
        /// Category20Items
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items
        {
            // The last list. ChangeItemSourceBinding refreshes it for "20", the highest slot the
            // switch accepts.
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.H, CategoryNames.Category20, this); }
        }

        /// <summary>
        /// Period1
        /// </summary>
        [Column("period1")]
        public int? Period1
        {
            // Period1 has its own column and key 2320, the last in the sequence. The Date1 setter
            // fills it from DateUtils.GetPeriod, but it can also be assigned directly, and nothing
            // here checks a direct assignment against Date1.
            get { return TermUtils.GetValue<int?>(_period1, 2320, this); }
            set
            {
                // Reached both from outside and from Date1's setter. In the second case, the
                // incoming value is already DateUtils.GetPeriod(_date1.Value) or null.
                SetField(ref _period1, TermUtils.ValueForSet(value, 2320, this));
            }
        }
        /// <summary>
        /// Nullable period; it becomes null whenever Date1 is cleared through its setter.
        /// </summary>
        private int? _period1;
        #region

        /// <summary>
        /// PrisarixEntities
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// ComboBox の左辺値的なやつ。
        /// </summary>
        /// <param name="tgtCategory"></param>
        /// <param name="context"></param>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {

            // All the work runs inside a try whose catch discards any exception. A failure thrown
            // by a notice handler does not reach the caller; the method just returns.
            try
            {
                // The context is stored before any notice goes out, so listeners reacting to the
                // CategoryNItems notice already find the new Context on this record. It is
                // replaced even when tgtCategory matches no case.
                Context = context;
                // tgtCategory is compared as exact text, and "1" to "20" each pick one list.
                // Values such as "01", " 1", "21" or "Category1" match no case, and a null string
                // also reaches default, so only Context changes.
                switch (tgtCategory)
                {
                    // Slot 1: announces Category1Items so that bound lists fetch it again through
                    // CategoryUtils.
                    case "1":
                        OnPropertyChanged("Category1Items");
                        // Each case raises exactly one notice and stops, so one call never
                        // refreshes more than one slot's list.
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
                    // Two-digit slots are matched as whole strings, "10" here, so "1" and "10"
                    // stay distinct and never share a case.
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
                    // Slot 20 is the highest. No Category21Items exists, and "21" falls to
                    // default.
                    case "20":
                        OnPropertyChanged("Category20Items");
                        break;
                    // Unknown slot strings raise nothing. Context has already been replaced above,
                    // so that part of the call still takes effect.
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// カテゴリ1順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category1Order
        {
            // The order is looked up from Category1Id as its getter returns it, so the GetValue
            // step with key 2300 happens before CategoryUtils.GetCategoryOrder sees the id. The
            // lookup is repeated on every read.
            get { return CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this); }
        }

        /// <summary>
        /// カテゴリ2順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category2Order
        {
            // The string "Category2Order" is never raised in this class. A view bound to this
            // order sees a new Category2Id reflected only when it re-reads for some other reason.
            get { return CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this); }
        }

        /// <summary>
        /// カテゴリ3順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category3Order
        {
            // Third slot's order, taken from Category3Id after its key 2302 processing, with
            // CategoryNames.Category3 naming the slot.
            get { return CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this); }
        }

        /// <summary>
        /// カテゴリ4順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category4Order
        {
            // Fourth slot's order, taken from Category4Id and CategoryNames.Category4 with this
            // record.
            get { return CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this); }
        }

        /// <summary>
        /// カテゴリ5順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category5Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this); }
        }

        /// <summary>
        /// カテゴリ6順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category6Order
        {
            // Sixth slot's order. A null Category6Id is passed on to CategoryUtils unchanged, and
            // its nullable int result is returned as is.
            get { return CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this); }
        }

        /// <summary>
        /// カテゴリ7順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category7Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this); }
        }

        /// <summary>
        /// カテゴリ8順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category8Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this); }
        }

        /// <summary>
        /// カテゴリ9順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category9Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this); }
        }

        /// <summary>
        /// カテゴリ10順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category10Order
        {
            // Tenth slot's order, using the getter value of Category10Id (key 2309) rather than
            // the raw field.
            get { return CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this); }
        }

        /// <summary>
        /// カテゴリ11順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category11Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this); }
        }

        /// <summary>
        /// カテゴリ12順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category12Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this); }
        }

        /// <summary>
        /// カテゴリ13順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category13Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this); }
        }

        /// <summary>
        /// カテゴリ14順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category14Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this); }
        }

        /// <summary>
        /// カテゴリ15順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category15Order
        {
            // Fifteenth slot's order, read through Category15Id and CategoryNames.Category15.
            get { return CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this); }
        }

        /// <summary>
        /// カテゴリ16順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category16Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this); }
        }

        /// <summary>
        /// カテゴリ17順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category17Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this); }
        }

        /// <summary>
        /// カテゴリ18順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category18Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this); }
        }

        /// <summary>
        /// カテゴリ19順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category19Order
        {
            get { return CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this); }
        }

        /// <summary>
        /// カテゴリ20順番の取得。
        /// </summary>
        [NotMapped]
        public int? Category20Order
        {
            // Last slot's order, read from Category20Id after its key 2319 processing. Like the
            // other orders, it has no setter and no cached value.
            get { return CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this); }
        }
        #endregion
        #region 実装

        /// <summary>
        /// Type
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.H;

        #endregion

    }
}
