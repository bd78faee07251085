/*
 * Defines InfoB, an entity for data binding whose mapped columns are id, 100 text slots, 20
 * decimal slots, 20 integer slots, 20 boolean slots, 20 date slots, 20 time slots, 20 category-id
 * slots and period1. Every numbered slot keeps its value in a private field. Reads go through
 * TermUtils.GetValue and writes through TermUtils.ValueForSet, each call carrying that slot's own
 * number from 300 to 520, and SetField then stores the result. Derived read-only values are
 * recomputed on every read from the slots and from CategoryUtils: the TextShort texts, the
 * category combo-box lists and the category orders. Because these have no setters, the text
 * setters and ChangeItemSourceBinding raise change events for them by name. Setting Date1 also
 * refills Period1 and, when Base is present, copies the date onto Base.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Utils;
using Prisarix.Core.Interface;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;
using System;

namespace Prisarix.Core.Entity
{
    public class InfoB : InfoBase, InfoInterface, ISystemProperty
    {

        #region Properties

        /// <summary>
        /// Starts false and backs the Check flag, which is NotMapped and so is not part of the
        /// stored columns, unlike Check1 to Check20 further down.
        /// </summary>
        bool _check = false;
        [NotMapped]
        public bool Check
        {
            get
            {
                return _check;
            }
            // Check is the only flag here that calls SetField directly without a TermUtils call,
            // so no slot number applies to it.
            set { SetField(ref _check, value); }
        }

        /// <summary>
        /// Id is a plain auto-property mapped to column id. It bypasses both TermUtils and
        /// SetField, so assigning it raises no change event from this class.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Holds the stored value behind Text1 and starts null. Within this class only the Text1
        /// accessors touch it, so every read and write of the text passes through TermUtils,
        /// including the read made by TextShort1.
        /// </summary>
        string _text1 = null;
        /// <summary>
        /// The Column attribute ties the property to the column name text1, so renaming the C#
        /// property would not change the mapped column. The same holds for every other Column
        /// attribute in this class.
        /// </summary>
        [Column("text1")]
        public string Text1
        {
            // The getter never returns _text1 as is. It hands the field, the number 300 and this
            // instance to TermUtils.GetValue, and that result is what callers and TextShort1 see.
            // Text1 to Text100 use 300 to 399, so TextN always passes 299 + N; for example, Text57
            // passes 356.
            get { return TermUtils.GetValue(_text1, 300, this); }
            set
            {
                // The incoming value first goes through TermUtils.ValueForSet with the same 300,
                // and SetField stores that result into _text1. The bool that SetField returns
                // decides whether the notification below runs.
                if (SetField(ref _text1, TermUtils.ValueForSet(value, 300, this)))
                {
                    // TextShort1 has no setter and is computed from Text1 on every read. Without
                    // this explicit event, a binding on TextShort1 would keep showing the old
                    // short text after Text1 changes. The event is raised only when SetField
                    // returned true.
                    OnPropertyChanged("TextShort1");
                }
            }
        }
        /// <summary>
        /// Text2 passes 301 (299 + 2) to both TermUtils calls and raises TextShort2 after SetField
        /// returns true.
        /// </summary>
        string _text2 = null;
        [Column("text2")]
        public string Text2
        {
            get { return TermUtils.GetValue(_text2, 301, this); }
            set
            {
                if (SetField(ref _text2, TermUtils.ValueForSet(value, 301, this)))
                {
                    OnPropertyChanged("TextShort2");
                }
            }
        }
        /// <summary>
        /// Text3 hands 302 to TermUtils on read and on write, and TextShort3 is announced only when
        /// SetField reports true.
        /// </summary>
        string _text3 = null;
        [Column("text3")]
        public string Text3
        {
            get { return TermUtils.GetValue(_text3, 302, this); }
            set
            {
                if (SetField(ref _text3, TermUtils.ValueForSet(value, 302, this)))
                {
                    OnPropertyChanged("TextShort3");
                }
            }
        }
        /// <summary>
        /// Backing field for Text4. Reads and writes use 303 (299 + 4), and a true result from
        /// SetField triggers the TextShort4 event.
        /// </summary>
        string _text4 = null;
        [Column("text4")]
        public string Text4
        {
            get { return TermUtils.GetValue(_text4, 303, this); }
            set
            {
                if (SetField(ref _text4, TermUtils.ValueForSet(value, 303, this)))
                {
                    OnPropertyChanged("TextShort4");
                }
            }
        }
        /// <summary>
        /// Text5 starts null. Its accessors pass 304 to TermUtils, and TextShort5 is raised after a
        /// successful store.
        /// </summary>
        string _text5 = null;
        [Column("text5")]
        public string Text5
        {
            get { return TermUtils.GetValue(_text5, 304, this); }
            set
            {
                if (SetField(ref _text5, TermUtils.ValueForSet(value, 304, this)))
                {
                    OnPropertyChanged("TextShort5");
                }
            }
        }
        /// <summary>
        /// Column text6 uses number 304 + 1 = 305 in both TermUtils calls, and its setter
        /// re-announces TextShort6.
        /// </summary>
        string _text6 = null;
        [Column("text6")]
        public string Text6
        {
            get { return TermUtils.GetValue(_text6, 305, this); }
            set
            {
                if (SetField(ref _text6, TermUtils.ValueForSet(value, 305, this)))
                {
                    OnPropertyChanged("TextShort6");
                }
            }
        }
        /// <summary>
        /// Text7 pairs with 306 (299 + 7). The TextShort7 event depends on the SetField result in
        /// its setter.
        /// </summary>
        string _text7 = null;
        [Column("text7")]
        public string Text7
        {
            get { return TermUtils.GetValue(_text7, 306, this); }
            set
            {
                if (SetField(ref _text7, TermUtils.ValueForSet(value, 306, this)))
                {
                    OnPropertyChanged("TextShort7");
                }
            }
        }
        /// <summary>
        /// Text8 passes 307 to GetValue and ValueForSet alike, then raises TextShort8 when SetField
        /// returns true.
        /// </summary>
        string _text8 = null;
        [Column("text8")]
        public string Text8
        {
            get { return TermUtils.GetValue(_text8, 307, this); }
            set
            {
                if (SetField(ref _text8, TermUtils.ValueForSet(value, 307, this)))
                {
                    OnPropertyChanged("TextShort8");
                }
            }
        }
        /// <summary>
        /// Backing field for Text9, used with 308. Its setter is the only place in this class that
        /// raises TextShort9.
        /// </summary>
        string _text9 = null;
        [Column("text9")]
        public string Text9
        {
            get { return TermUtils.GetValue(_text9, 308, this); }
            set
            {
                if (SetField(ref _text9, TermUtils.ValueForSet(value, 308, this)))
                {
                    OnPropertyChanged("TextShort9");
                }
            }
        }
        /// <summary>
        /// Text10 uses 309 (299 + 10) and raises TextShort10 after a stored change.
        /// </summary>
        string _text10 = null;
        [Column("text10")]
        public string Text10
        {
            get { return TermUtils.GetValue(_text10, 309, this); }
            set
            {
                if (SetField(ref _text10, TermUtils.ValueForSet(value, 309, this)))
                {
                    OnPropertyChanged("TextShort10");
                }
            }
        }
        /// <summary>
        /// Text11 continues the sequence with 310 for both calls. A true SetField result announces
        /// TextShort11.
        /// </summary>
        string _text11 = null;
        [Column("text11")]
        public string Text11
        {
            get { return TermUtils.GetValue(_text11, 310, this); }
            set
            {
                if (SetField(ref _text11, TermUtils.ValueForSet(value, 310, this)))
                {
                    OnPropertyChanged("TextShort11");
                }
            }
        }
        /// <summary>
        /// Column text12 uses 311. TextShort12 is refreshed through the event in this setter.
        /// </summary>
        string _text12 = null;
        [Column("text12")]
        public string Text12
        {
            get { return TermUtils.GetValue(_text12, 311, this); }
            set
            {
                if (SetField(ref _text12, TermUtils.ValueForSet(value, 311, this)))
                {
                    OnPropertyChanged("TextShort12");
                }
            }
        }
        /// <summary>
        /// Text13 passes 312 to TermUtils on both paths and raises TextShort13 when SetField
        /// returns true.
        /// </summary>
        string _text13 = null;
        [Column("text13")]
        public string Text13
        {
            get { return TermUtils.GetValue(_text13, 312, this); }
            set
            {
                if (SetField(ref _text13, TermUtils.ValueForSet(value, 312, this)))
                {
                    OnPropertyChanged("TextShort13");
                }
            }
        }
        /// <summary>
        /// Backing field for Text14, number 313 (299 + 14), with its setter notifying TextShort14.
        /// </summary>
        string _text14 = null;
        [Column("text14")]
        public string Text14
        {
            get { return TermUtils.GetValue(_text14, 313, this); }
            set
            {
                if (SetField(ref _text14, TermUtils.ValueForSet(value, 313, this)))
                {
                    OnPropertyChanged("TextShort14");
                }
            }
        }
        /// <summary>
        /// Text15 uses 314. Listeners of TextShort15 are told only when SetField reports a change.
        /// </summary>
        string _text15 = null;
        [Column("text15")]
        public string Text15
        {
            get { return TermUtils.GetValue(_text15, 314, this); }
            set
            {
                if (SetField(ref _text15, TermUtils.ValueForSet(value, 314, this)))
                {
                    OnPropertyChanged("TextShort15");
                }
            }
        }
        /// <summary>
        /// Text16 pairs with 315 in both TermUtils calls and raises TextShort16 after storing.
        /// </summary>
        string _text16 = null;
        [Column("text16")]
        public string Text16
        {
            get { return TermUtils.GetValue(_text16, 315, this); }
            set
            {
                if (SetField(ref _text16, TermUtils.ValueForSet(value, 315, this)))
                {
                    OnPropertyChanged("TextShort16");
                }
            }
        }
        /// <summary>
        /// Text17 starts null and uses 316. The conditional event keeps TextShort17 in step with
        /// it.
        /// </summary>
        string _text17 = null;
        [Column("text17")]
        public string Text17
        {
            get { return TermUtils.GetValue(_text17, 316, this); }
            set
            {
                if (SetField(ref _text17, TermUtils.ValueForSet(value, 316, this)))
                {
                    OnPropertyChanged("TextShort17");
                }
            }
        }
        /// <summary>
        /// Column text18 passes 317 (299 + 18). A true SetField result raises TextShort18.
        /// </summary>
        string _text18 = null;
        [Column("text18")]
        public string Text18
        {
            get { return TermUtils.GetValue(_text18, 317, this); }
            set
            {
                if (SetField(ref _text18, TermUtils.ValueForSet(value, 317, this)))
                {
                    OnPropertyChanged("TextShort18");
                }
            }
        }
        /// <summary>
        /// Text19 uses 318 for read and write and announces TextShort19 from its setter.
        /// </summary>
        string _text19 = null;
        [Column("text19")]
        public string Text19
        {
            get { return TermUtils.GetValue(_text19, 318, this); }
            set
            {
                if (SetField(ref _text19, TermUtils.ValueForSet(value, 318, this)))
                {
                    OnPropertyChanged("TextShort19");
                }
            }
        }
        /// <summary>
        /// Backing field for Text20, number 319. The TextShort20 event follows a successful
        /// SetField.
        /// </summary>
        string _text20 = null;
        [Column("text20")]
        public string Text20
        {
            get { return TermUtils.GetValue(_text20, 319, this); }
            set
            {
                if (SetField(ref _text20, TermUtils.ValueForSet(value, 319, this)))
                {
                    OnPropertyChanged("TextShort20");
                }
            }
        }
        /// <summary>
        /// Text21 passes 320 (299 + 21) to TermUtils and raises TextShort21 after storing.
        /// </summary>
        string _text21 = null;
        [Column("text21")]
        public string Text21
        {
            get { return TermUtils.GetValue(_text21, 320, this); }
            set
            {
                if (SetField(ref _text21, TermUtils.ValueForSet(value, 320, this)))
                {
                    OnPropertyChanged("TextShort21");
                }
            }
        }
        /// <summary>
        /// Text22 uses 321 on both paths. Its setter is what refreshes TextShort22.
        /// </summary>
        string _text22 = null;
        [Column("text22")]
        public string Text22
        {
            get { return TermUtils.GetValue(_text22, 321, this); }
            set
            {
                if (SetField(ref _text22, TermUtils.ValueForSet(value, 321, this)))
                {
                    OnPropertyChanged("TextShort22");
                }
            }
        }
        /// <summary>
        /// Text23 hands 322 to GetValue and ValueForSet and raises TextShort23 when SetField
        /// returns true.
        /// </summary>
        string _text23 = null;
        [Column("text23")]
        public string Text23
        {
            get { return TermUtils.GetValue(_text23, 322, this); }
            set
            {
                if (SetField(ref _text23, TermUtils.ValueForSet(value, 322, this)))
                {
                    OnPropertyChanged("TextShort23");
                }
            }
        }
        /// <summary>
        /// Column text24 uses 323 (299 + 24), and a stored change announces TextShort24.
        /// </summary>
        string _text24 = null;
        [Column("text24")]
        public string Text24
        {
            get { return TermUtils.GetValue(_text24, 323, this); }
            set
            {
                if (SetField(ref _text24, TermUtils.ValueForSet(value, 323, this)))
                {
                    OnPropertyChanged("TextShort24");
                }
            }
        }
        /// <summary>
        /// Text25 uses 324. TextShort25 is raised only on a true SetField result.
        /// </summary>
        string _text25 = null;
        [Column("text25")]
        public string Text25
        {
            get { return TermUtils.GetValue(_text25, 324, this); }
            set
            {
                if (SetField(ref _text25, TermUtils.ValueForSet(value, 324, this)))
                {
                    OnPropertyChanged("TextShort25");
                }
            }
        }
        /// <summary>
        /// Backing field for Text26, passed with 325 to both TermUtils calls. Its setter notifies
        /// TextShort26.
        /// </summary>
        string _text26 = null;
        [Column("text26")]
        public string Text26
        {
            get { return TermUtils.GetValue(_text26, 325, this); }
            set
            {
                if (SetField(ref _text26, TermUtils.ValueForSet(value, 325, this)))
                {
                    OnPropertyChanged("TextShort26");
                }
            }
        }
        /// <summary>
        /// Text27 pairs with 326 and raises TextShort27 after SetField succeeds.
        /// </summary>
        string _text27 = null;
        [Column("text27")]
        public string Text27
        {
            get { return TermUtils.GetValue(_text27, 326, this); }
            set
            {
                if (SetField(ref _text27, TermUtils.ValueForSet(value, 326, this)))
                {
                    OnPropertyChanged("TextShort27");
                }
            }
        }
        /// <summary>
        /// Text28 uses 327 (299 + 28) on read and write and re-announces TextShort28.
        /// </summary>
        string _text28 = null;
        [Column("text28")]
        public string Text28
        {
            get { return TermUtils.GetValue(_text28, 327, this); }
            set
            {
                if (SetField(ref _text28, TermUtils.ValueForSet(value, 327, this)))
                {
                    OnPropertyChanged("TextShort28");
                }
            }
        }
        /// <summary>
        /// Text29 starts null, uses 328, and raises TextShort29 when the store reports true.
        /// </summary>
        string _text29 = null;
        [Column("text29")]
        public string Text29
        {
            get { return TermUtils.GetValue(_text29, 328, this); }
            set
            {
                if (SetField(ref _text29, TermUtils.ValueForSet(value, 328, this)))
                {
                    OnPropertyChanged("TextShort29");
                }
            }
        }
        /// <summary>
        /// Column text30 passes 329. Its setter is the source of the TextShort30 event.
        /// </summary>
        string _text30 = null;
        [Column("text30")]
        public string Text30
        {
            get { return TermUtils.GetValue(_text30, 329, this); }
            set
            {
                if (SetField(ref _text30, TermUtils.ValueForSet(value, 329, this)))
                {
                    OnPropertyChanged("TextShort30");
                }
            }
        }
        /// <summary>
        /// Text31 uses 330 (299 + 31) and notifies TextShort31 after a stored change.
        /// </summary>
        string _text31 = null;
        [Column("text31")]
        public string Text31
        {
            get { return TermUtils.GetValue(_text31, 330, this); }
            set
            {
                if (SetField(ref _text31, TermUtils.ValueForSet(value, 330, this)))
                {
                    OnPropertyChanged("TextShort31");
                }
            }
        }
        /// <summary>
        /// Text32 hands 331 to both TermUtils calls. TextShort32 follows a true SetField result.
        /// </summary>
        string _text32 = null;
        [Column("text32")]
        public string Text32
        {
            get { return TermUtils.GetValue(_text32, 331, this); }
            set
            {
                if (SetField(ref _text32, TermUtils.ValueForSet(value, 331, this)))
                {
                    OnPropertyChanged("TextShort32");
                }
            }
        }
        /// <summary>
        /// Backing field for Text33, number 332, with the TextShort33 event raised from its setter.
        /// </summary>
        string _text33 = null;
        [Column("text33")]
        public string Text33
        {
            get { return TermUtils.GetValue(_text33, 332, this); }
            set
            {
                if (SetField(ref _text33, TermUtils.ValueForSet(value, 332, this)))
                {
                    OnPropertyChanged("TextShort33");
                }
            }
        }
        /// <summary>
        /// Text34 uses 333 and raises TextShort34 when SetField returns true.
        /// </summary>
        string _text34 = null;
        [Column("text34")]
        public string Text34
        {
            get { return TermUtils.GetValue(_text34, 333, this); }
            set
            {
                if (SetField(ref _text34, TermUtils.ValueForSet(value, 333, this)))
                {
                    OnPropertyChanged("TextShort34");
                }
            }
        }
        /// <summary>
        /// Text35 passes 334 (299 + 35) to GetValue and ValueForSet, then announces TextShort35.
        /// </summary>
        string _text35 = null;
        [Column("text35")]
        public string Text35
        {
            get { return TermUtils.GetValue(_text35, 334, this); }
            set
            {
                if (SetField(ref _text35, TermUtils.ValueForSet(value, 334, this)))
                {
                    OnPropertyChanged("TextShort35");
                }
            }
        }
        /// <summary>
        /// Column text36 uses 335. A successful store raises TextShort36.
        /// </summary>
        string _text36 = null;
        [Column("text36")]
        public string Text36
        {
            get { return TermUtils.GetValue(_text36, 335, this); }
            set
            {
                if (SetField(ref _text36, TermUtils.ValueForSet(value, 335, this)))
                {
                    OnPropertyChanged("TextShort36");
                }
            }
        }
        /// <summary>
        /// Text37 uses 336 for both calls and keeps TextShort37 current through its setter.
        /// </summary>
        string _text37 = null;
        [Column("text37")]
        public string Text37
        {
            get { return TermUtils.GetValue(_text37, 336, this); }
            set
            {
                if (SetField(ref _text37, TermUtils.ValueForSet(value, 336, this)))
                {
                    OnPropertyChanged("TextShort37");
                }
            }
        }
        /// <summary>
        /// Text38 pairs with 337 (299 + 38). TextShort38 is raised only after SetField reports
        /// true.
        /// </summary>
        string _text38 = null;
        [Column("text38")]
        public string Text38
        {
            get { return TermUtils.GetValue(_text38, 337, this); }
            set
            {
                if (SetField(ref _text38, TermUtils.ValueForSet(value, 337, this)))
                {
                    OnPropertyChanged("TextShort38");
                }
            }
        }
        /// <summary>
        /// Backing field for Text39, number 338. Its setter notifies TextShort39.
        /// </summary>
        string _text39 = null;
        [Column("text39")]
        public string Text39
        {
            get { return TermUtils.GetValue(_text39, 338, this); }
            set
            {
                if (SetField(ref _text39, TermUtils.ValueForSet(value, 338, this)))
                {
                    OnPropertyChanged("TextShort39");
                }
            }
        }
        /// <summary>
        /// Text40 uses 339, the value 299 + 40, and raises TextShort40 after storing.
        /// </summary>
        string _text40 = null;
        [Column("text40")]
        public string Text40
        {
            get { return TermUtils.GetValue(_text40, 339, this); }
            set
            {
                if (SetField(ref _text40, TermUtils.ValueForSet(value, 339, this)))
                {
                    OnPropertyChanged("TextShort40");
                }
            }
        }
        /// <summary>
        /// Text41 passes 340 on both paths. A true SetField result announces TextShort41.
        /// </summary>
        string _text41 = null;
        [Column("text41")]
        public string Text41
        {
            get { return TermUtils.GetValue(_text41, 340, this); }
            set
            {
                if (SetField(ref _text41, TermUtils.ValueForSet(value, 340, this)))
                {
                    OnPropertyChanged("TextShort41");
                }
            }
        }
        /// <summary>
        /// Text42 uses 341 and raises TextShort42 from its setter.
        /// </summary>
        string _text42 = null;
        [Column("text42")]
        public string Text42
        {
            get { return TermUtils.GetValue(_text42, 341, this); }
            set
            {
                if (SetField(ref _text42, TermUtils.ValueForSet(value, 341, this)))
                {
                    OnPropertyChanged("TextShort42");
                }
            }
        }
        /// <summary>
        /// Column text43 uses 342 (299 + 43), and TextShort43 is refreshed when a change is stored.
        /// </summary>
        string _text43 = null;
        [Column("text43")]
        public string Text43
        {
            get { return TermUtils.GetValue(_text43, 342, this); }
            set
            {
                if (SetField(ref _text43, TermUtils.ValueForSet(value, 342, this)))
                {
                    OnPropertyChanged("TextShort43");
                }
            }
        }
        /// <summary>
        /// Text44 hands 343 to TermUtils and raises TextShort44 when SetField returns true.
        /// </summary>
        string _text44 = null;
        [Column("text44")]
        public string Text44
        {
            get { return TermUtils.GetValue(_text44, 343, this); }
            set
            {
                if (SetField(ref _text44, TermUtils.ValueForSet(value, 343, this)))
                {
                    OnPropertyChanged("TextShort44");
                }
            }
        }
        /// <summary>
        /// Backing field for Text45, used with 344. Its setter notifies TextShort45.
        /// </summary>
        string _text45 = null;
        [Column("text45")]
        public string Text45
        {
            get { return TermUtils.GetValue(_text45, 344, this); }
            set
            {
                if (SetField(ref _text45, TermUtils.ValueForSet(value, 344, this)))
                {
                    OnPropertyChanged("TextShort45");
                }
            }
        }
        /// <summary>
        /// Text46 uses 345 (299 + 46) and raises TextShort46 after a successful store.
        /// </summary>
        string _text46 = null;
        [Column("text46")]
        public string Text46
        {
            get { return TermUtils.GetValue(_text46, 345, this); }
            set
            {
                if (SetField(ref _text46, TermUtils.ValueForSet(value, 345, this)))
                {
                    OnPropertyChanged("TextShort46");
                }
            }
        }
        /// <summary>
        /// Text47 passes 346 to both TermUtils calls, then announces TextShort47.
        /// </summary>
        string _text47 = null;
        [Column("text47")]
        public string Text47
        {
            get { return TermUtils.GetValue(_text47, 346, this); }
            set
            {
                if (SetField(ref _text47, TermUtils.ValueForSet(value, 346, this)))
                {
                    OnPropertyChanged("TextShort47");
                }
            }
        }
        /// <summary>
        /// Text48 uses 347. TextShort48 is told of a change only when SetField returns true.
        /// </summary>
        string _text48 = null;
        [Column("text48")]
        public string Text48
        {
            get { return TermUtils.GetValue(_text48, 347, this); }
            set
            {
                if (SetField(ref _text48, TermUtils.ValueForSet(value, 347, this)))
                {
                    OnPropertyChanged("TextShort48");
                }
            }
        }
        /// <summary>
        /// Column text49 uses 348 and raises TextShort49 from its setter.
        /// </summary>
        string _text49 = null;
        [Column("text49")]
        public string Text49
        {
            get { return TermUtils.GetValue(_text49, 348, this); }
            set
            {
                if (SetField(ref _text49, TermUtils.ValueForSet(value, 348, this)))
                {
                    OnPropertyChanged("TextShort49");
                }
            }
        }
        /// <summary>
        /// Text50 passes 349 (299 + 50), the midpoint of the text range, and raises TextShort50
        /// after storing.
        /// </summary>
        string _text50 = null;
        [Column("text50")]
        public string Text50
        {
            get { return TermUtils.GetValue(_text50, 349, this); }
            set
            {
                if (SetField(ref _text50, TermUtils.ValueForSet(value, 349, this)))
                {
                    OnPropertyChanged("TextShort50");
                }
            }
        }
        /// <summary>
        /// Text51 uses 350 on read and write and notifies TextShort51.
        /// </summary>
        string _text51 = null;
        [Column("text51")]
        public string Text51
        {
            get { return TermUtils.GetValue(_text51, 350, this); }
            set
            {
                if (SetField(ref _text51, TermUtils.ValueForSet(value, 350, this)))
                {
                    OnPropertyChanged("TextShort51");
                }
            }
        }
        /// <summary>
        /// Backing field for Text52, number 351. A true SetField result raises TextShort52.
        /// </summary>
        string _text52 = null;
        [Column("text52")]
        public string Text52
        {
            get { return TermUtils.GetValue(_text52, 351, this); }
            set
            {
                if (SetField(ref _text52, TermUtils.ValueForSet(value, 351, this)))
                {
                    OnPropertyChanged("TextShort52");
                }
            }
        }
        /// <summary>
        /// Text53 uses 352 (299 + 53) and announces TextShort53 when the store reports true.
        /// </summary>
        string _text53 = null;
        [Column("text53")]
        public string Text53
        {
            get { return TermUtils.GetValue(_text53, 352, this); }
            set
            {
                if (SetField(ref _text53, TermUtils.ValueForSet(value, 352, this)))
                {
                    OnPropertyChanged("TextShort53");
                }
            }
        }
        /// <summary>
        /// Text54 hands 353 to GetValue and ValueForSet, and its setter raises TextShort54.
        /// </summary>
        string _text54 = null;
        [Column("text54")]
        public string Text54
        {
            get { return TermUtils.GetValue(_text54, 353, this); }
            set
            {
                if (SetField(ref _text54, TermUtils.ValueForSet(value, 353, this)))
                {
                    OnPropertyChanged("TextShort54");
                }
            }
        }
        /// <summary>
        /// Text55 uses 354 and raises TextShort55 after a stored change.
        /// </summary>
        string _text55 = null;
        [Column("text55")]
        public string Text55
        {
            get { return TermUtils.GetValue(_text55, 354, this); }
            set
            {
                if (SetField(ref _text55, TermUtils.ValueForSet(value, 354, this)))
                {
                    OnPropertyChanged("TextShort55");
                }
            }
        }
        /// <summary>
        /// Column text56 passes 355 (299 + 56). TextShort56 follows a successful SetField.
        /// </summary>
        string _text56 = null;
        [Column("text56")]
        public string Text56
        {
            get { return TermUtils.GetValue(_text56, 355, this); }
            set
            {
                if (SetField(ref _text56, TermUtils.ValueForSet(value, 355, this)))
                {
                    OnPropertyChanged("TextShort56");
                }
            }
        }
        /// <summary>
        /// Text57 uses 356 on both paths and raises TextShort57 when SetField returns true.
        /// </summary>
        string _text57 = null;
        [Column("text57")]
        public string Text57
        {
            get { return TermUtils.GetValue(_text57, 356, this); }
            set
            {
                if (SetField(ref _text57, TermUtils.ValueForSet(value, 356, this)))
                {
                    OnPropertyChanged("TextShort57");
                }
            }
        }
        /// <summary>
        /// Backing field for Text58, number 357. Its setter is what refreshes TextShort58.
        /// </summary>
        string _text58 = null;
        [Column("text58")]
        public string Text58
        {
            get { return TermUtils.GetValue(_text58, 357, this); }
            set
            {
                if (SetField(ref _text58, TermUtils.ValueForSet(value, 357, this)))
                {
                    OnPropertyChanged("TextShort58");
                }
            }
        }
        /// <summary>
        /// Text59 uses 358 (299 + 59) and announces TextShort59 after storing.
        /// </summary>
        string _text59 = null;
        [Column("text59")]
        public string Text59
        {
            get { return TermUtils.GetValue(_text59, 358, this); }
            set
            {
                if (SetField(ref _text59, TermUtils.ValueForSet(value, 358, this)))
                {
                    OnPropertyChanged("TextShort59");
                }
            }
        }
        /// <summary>
        /// Text60 passes 359 to both TermUtils calls and raises TextShort60.
        /// </summary>
        string _text60 = null;
        [Column("text60")]
        public string Text60
        {
            get { return TermUtils.GetValue(_text60, 359, this); }
            set
            {
                if (SetField(ref _text60, TermUtils.ValueForSet(value, 359, this)))
                {
                    OnPropertyChanged("TextShort60");
                }
            }
        }
        /// <summary>
        /// Text61 uses 360. TextShort61 is notified only on a true SetField result.
        /// </summary>
        string _text61 = null;
        [Column("text61")]
        public string Text61
        {
            get { return TermUtils.GetValue(_text61, 360, this); }
            set
            {
                if (SetField(ref _text61, TermUtils.ValueForSet(value, 360, this)))
                {
                    OnPropertyChanged("TextShort61");
                }
            }
        }
        /// <summary>
        /// Column text62 uses 361 (299 + 62), and its setter raises TextShort62.
        /// </summary>
        string _text62 = null;
        [Column("text62")]
        public string Text62
        {
            get { return TermUtils.GetValue(_text62, 361, this); }
            set
            {
                if (SetField(ref _text62, TermUtils.ValueForSet(value, 361, this)))
                {
                    OnPropertyChanged("TextShort62");
                }
            }
        }
        /// <summary>
        /// Text63 hands 362 to TermUtils and notifies TextShort63 after a stored change.
        /// </summary>
        string _text63 = null;
        [Column("text63")]
        public string Text63
        {
            get { return TermUtils.GetValue(_text63, 362, this); }
            set
            {
                if (SetField(ref _text63, TermUtils.ValueForSet(value, 362, this)))
                {
                    OnPropertyChanged("TextShort63");
                }
            }
        }
        /// <summary>
        /// Backing field for Text64, used with 363. A successful store raises TextShort64.
        /// </summary>
        string _text64 = null;
        [Column("text64")]
        public string Text64
        {
            get { return TermUtils.GetValue(_text64, 363, this); }
            set
            {
                if (SetField(ref _text64, TermUtils.ValueForSet(value, 363, this)))
                {
                    OnPropertyChanged("TextShort64");
                }
            }
        }
        /// <summary>
        /// Text65 uses 364 (299 + 65) for both calls and announces TextShort65.
        /// </summary>
        string _text65 = null;
        [Column("text65")]
        public string Text65
        {
            get { return TermUtils.GetValue(_text65, 364, this); }
            set
            {
                if (SetField(ref _text65, TermUtils.ValueForSet(value, 364, this)))
                {
                    OnPropertyChanged("TextShort65");
                }
            }
        }
        /// <summary>
        /// Text66 passes 365. TextShort66 is raised when SetField returns true.
        /// </summary>
        string _text66 = null;
        [Column("text66")]
        public string Text66
        {
            get { return TermUtils.GetValue(_text66, 365, this); }
            set
            {
                if (SetField(ref _text66, TermUtils.ValueForSet(value, 365, this)))
                {
                    OnPropertyChanged("TextShort66");
                }
            }
        }
        /// <summary>
        /// Text67 uses 366 and raises TextShort67 from its setter.
        /// </summary>
        string _text67 = null;
        [Column("text67")]
        public string Text67
        {
            get { return TermUtils.GetValue(_text67, 366, this); }
            set
            {
                if (SetField(ref _text67, TermUtils.ValueForSet(value, 366, this)))
                {
                    OnPropertyChanged("TextShort67");
                }
            }
        }
        /// <summary>
        /// Column text68 uses 367 (299 + 68), and a true SetField result notifies TextShort68.
        /// </summary>
        string _text68 = null;
        [Column("text68")]
        public string Text68
        {
            get { return TermUtils.GetValue(_text68, 367, this); }
            set
            {
                if (SetField(ref _text68, TermUtils.ValueForSet(value, 367, this)))
                {
                    OnPropertyChanged("TextShort68");
                }
            }
        }
        /// <summary>
        /// Text69 uses 368 on read and write and raises TextShort69 after storing.
        /// </summary>
        string _text69 = null;
        [Column("text69")]
        public string Text69
        {
            get { return TermUtils.GetValue(_text69, 368, this); }
            set
            {
                if (SetField(ref _text69, TermUtils.ValueForSet(value, 368, this)))
                {
                    OnPropertyChanged("TextShort69");
                }
            }
        }
        /// <summary>
        /// Backing field for Text70, number 369. Its setter announces TextShort70.
        /// </summary>
        string _text70 = null;
        [Column("text70")]
        public string Text70
        {
            get { return TermUtils.GetValue(_text70, 369, this); }
            set
            {
                if (SetField(ref _text70, TermUtils.ValueForSet(value, 369, this)))
                {
                    OnPropertyChanged("TextShort70");
                }
            }
        }
        /// <summary>
        /// Text71 passes 370 (299 + 71) to both TermUtils calls and raises TextShort71.
        /// </summary>
        string _text71 = null;
        [Column("text71")]
        public string Text71
        {
            get { return TermUtils.GetValue(_text71, 370, this); }
            set
            {
                if (SetField(ref _text71, TermUtils.ValueForSet(value, 370, this)))
                {
                    OnPropertyChanged("TextShort71");
                }
            }
        }
        /// <summary>
        /// Text72 uses 371. TextShort72 follows a successful SetField.
        /// </summary>
        string _text72 = null;
        [Column("text72")]
        public string Text72
        {
            get { return TermUtils.GetValue(_text72, 371, this); }
            set
            {
                if (SetField(ref _text72, TermUtils.ValueForSet(value, 371, this)))
                {
                    OnPropertyChanged("TextShort72");
                }
            }
        }
        /// <summary>
        /// Text73 hands 372 to GetValue and ValueForSet and notifies TextShort73.
        /// </summary>
        string _text73 = null;
        [Column("text73")]
        public string Text73
        {
            get { return TermUtils.GetValue(_text73, 372, this); }
            set
            {
                if (SetField(ref _text73, TermUtils.ValueForSet(value, 372, this)))
                {
                    OnPropertyChanged("TextShort73");
                }
            }
        }
        /// <summary>
        /// Column text74 uses 373 (299 + 74) and raises TextShort74 when SetField returns true.
        /// </summary>
        string _text74 = null;
        [Column("text74")]
        public string Text74
        {
            get { return TermUtils.GetValue(_text74, 373, this); }
            set
            {
                if (SetField(ref _text74, TermUtils.ValueForSet(value, 373, this)))
                {
                    OnPropertyChanged("TextShort74");
                }
            }
        }
        /// <summary>
        /// Text75 uses 374 and refreshes TextShort75 through its setter.
        /// </summary>
        string _text75 = null;
        [Column("text75")]
        public string Text75
        {
            get { return TermUtils.GetValue(_text75, 374, this); }
            set
            {
                if (SetField(ref _text75, TermUtils.ValueForSet(value, 374, this)))
                {
                    OnPropertyChanged("TextShort75");
                }
            }
        }
        /// <summary>
        /// Backing field for Text76, number 375. A true store result raises TextShort76.
        /// </summary>
        string _text76 = null;
        [Column("text76")]
        public string Text76
        {
            get { return TermUtils.GetValue(_text76, 375, this); }
            set
            {
                if (SetField(ref _text76, TermUtils.ValueForSet(value, 375, this)))
                {
                    OnPropertyChanged("TextShort76");
                }
            }
        }
        /// <summary>
        /// Text77 passes 376 (299 + 77) on both paths and announces TextShort77.
        /// </summary>
        string _text77 = null;
        [Column("text77")]
        public string Text77
        {
            get { return TermUtils.GetValue(_text77, 376, this); }
            set
            {
                if (SetField(ref _text77, TermUtils.ValueForSet(value, 376, this)))
                {
                    OnPropertyChanged("TextShort77");
                }
            }
        }
        /// <summary>
        /// Text78 uses 377 and raises TextShort78 after a stored change.
        /// </summary>
        string _text78 = null;
        [Column("text78")]
        public string Text78
        {
            get { return TermUtils.GetValue(_text78, 377, this); }
            set
            {
                if (SetField(ref _text78, TermUtils.ValueForSet(value, 377, this)))
                {
                    OnPropertyChanged("TextShort78");
                }
            }
        }
        /// <summary>
        /// Text79 uses 378. Its setter notifies TextShort79 only when SetField returns true.
        /// </summary>
        string _text79 = null;
        [Column("text79")]
        public string Text79
        {
            get { return TermUtils.GetValue(_text79, 378, this); }
            set
            {
                if (SetField(ref _text79, TermUtils.ValueForSet(value, 378, this)))
                {
                    OnPropertyChanged("TextShort79");
                }
            }
        }
        /// <summary>
        /// Column text80 uses 379 (299 + 80) and raises TextShort80.
        /// </summary>
        string _text80 = null;
        [Column("text80")]
        public string Text80
        {
            get { return TermUtils.GetValue(_text80, 379, this); }
            set
            {
                if (SetField(ref _text80, TermUtils.ValueForSet(value, 379, this)))
                {
                    OnPropertyChanged("TextShort80");
                }
            }
        }
        /// <summary>
        /// Text81 hands 380 to both TermUtils calls. TextShort81 follows a successful store.
        /// </summary>
        string _text81 = null;
        [Column("text81")]
        public string Text81
        {
            get { return TermUtils.GetValue(_text81, 380, this); }
            set
            {
                if (SetField(ref _text81, TermUtils.ValueForSet(value, 380, this)))
                {
                    OnPropertyChanged("TextShort81");
                }
            }
        }
        /// <summary>
        /// Backing field for Text82, used with 381, with the TextShort82 event in its setter.
        /// </summary>
        string _text82 = null;
        [Column("text82")]
        public string Text82
        {
            get { return TermUtils.GetValue(_text82, 381, this); }
            set
            {
                if (SetField(ref _text82, TermUtils.ValueForSet(value, 381, this)))
                {
                    OnPropertyChanged("TextShort82");
                }
            }
        }
        /// <summary>
        /// Text83 uses 382 (299 + 83) and raises TextShort83 when SetField reports true.
        /// </summary>
        string _text83 = null;
        [Column("text83")]
        public string Text83
        {
            get { return TermUtils.GetValue(_text83, 382, this); }
            set
            {
                if (SetField(ref _text83, TermUtils.ValueForSet(value, 382, this)))
                {
                    OnPropertyChanged("TextShort83");
                }
            }
        }
        /// <summary>
        /// Text84 passes 383 and announces TextShort84 after storing.
        /// </summary>
        string _text84 = null;
        [Column("text84")]
        public string Text84
        {
            get { return TermUtils.GetValue(_text84, 383, this); }
            set
            {
                if (SetField(ref _text84, TermUtils.ValueForSet(value, 383, this)))
                {
                    OnPropertyChanged("TextShort84");
                }
            }
        }
        /// <summary>
        /// Text85 uses 384 for read and write and raises TextShort85.
        /// </summary>
        string _text85 = null;
        [Column("text85")]
        public string Text85
        {
            get { return TermUtils.GetValue(_text85, 384, this); }
            set
            {
                if (SetField(ref _text85, TermUtils.ValueForSet(value, 384, this)))
                {
                    OnPropertyChanged("TextShort85");
                }
            }
        }
        /// <summary>
        /// Column text86 uses 385 (299 + 86). A true SetField result notifies TextShort86.
        /// </summary>
        string _text86 = null;
        [Column("text86")]
        public string Text86
        {
            get { return TermUtils.GetValue(_text86, 385, this); }
            set
            {
                if (SetField(ref _text86, TermUtils.ValueForSet(value, 385, this)))
                {
                    OnPropertyChanged("TextShort86");
                }
            }
        }
        /// <summary>
        /// Text87 uses 386 and raises TextShort87 from its setter.
        /// </summary>
        string _text87 = null;
        [Column("text87")]
        public string Text87
        {
            get { return TermUtils.GetValue(_text87, 386, this); }
            set
            {
                if (SetField(ref _text87, TermUtils.ValueForSet(value, 386, this)))
                {
                    OnPropertyChanged("TextShort87");
                }
            }
        }
        /// <summary>
        /// Backing field for Text88, number 387. A successful store announces TextShort88.
        /// </summary>
        string _text88 = null;
        [Column("text88")]
        public string Text88
        {
            get { return TermUtils.GetValue(_text88, 387, this); }
            set
            {
                if (SetField(ref _text88, TermUtils.ValueForSet(value, 387, this)))
                {
                    OnPropertyChanged("TextShort88");
                }
            }
        }
        /// <summary>
        /// Text89 passes 388 (299 + 89) to GetValue and ValueForSet and raises TextShort89.
        /// </summary>
        string _text89 = null;
        [Column("text89")]
        public string Text89
        {
            get { return TermUtils.GetValue(_text89, 388, this); }
            set
            {
                if (SetField(ref _text89, TermUtils.ValueForSet(value, 388, this)))
                {
                    OnPropertyChanged("TextShort89");
                }
            }
        }
        /// <summary>
        /// Text90 uses 389. TextShort90 is raised only on a true SetField result.
        /// </summary>
        string _text90 = null;
        [Column("text90")]
        public string Text90
        {
            get { return TermUtils.GetValue(_text90, 389, this); }
            set
            {
                if (SetField(ref _text90, TermUtils.ValueForSet(value, 389, this)))
                {
                    OnPropertyChanged("TextShort90");
                }
            }
        }
        /// <summary>
        /// Text91 uses 390 on both paths and notifies TextShort91 after storing.
        /// </summary>
        string _text91 = null;
        [Column("text91")]
        public string Text91
        {
            get { return TermUtils.GetValue(_text91, 390, this); }
            set
            {
                if (SetField(ref _text91, TermUtils.ValueForSet(value, 390, this)))
                {
                    OnPropertyChanged("TextShort91");
                }
            }
        }
        /// <summary>
        /// Column text92 uses 391 (299 + 92), and its setter raises TextShort92.
        /// </summary>
        string _text92 = null;
        [Column("text92")]
        public string Text92
        {
            get { return TermUtils.GetValue(_text92, 391, this); }
            set
            {
                if (SetField(ref _text92, TermUtils.ValueForSet(value, 391, this)))
                {
                    OnPropertyChanged("TextShort92");
                }
            }
        }
        /// <summary>
        /// Text93 hands 392 to TermUtils and announces TextShort93 when SetField returns true.
        /// </summary>
        string _text93 = null;
        [Column("text93")]
        public string Text93
        {
            get { return TermUtils.GetValue(_text93, 392, this); }
            set
            {
                if (SetField(ref _text93, TermUtils.ValueForSet(value, 392, this)))
                {
                    OnPropertyChanged("TextShort93");
                }
            }
        }
        /// <summary>
        /// Backing field for Text94, used with 393. Its setter refreshes TextShort94.
        /// </summary>
        string _text94 = null;
        [Column("text94")]
        public string Text94
        {
            get { return TermUtils.GetValue(_text94, 393, this); }
            set
            {
                if (SetField(ref _text94, TermUtils.ValueForSet(value, 393, this)))
                {
                    OnPropertyChanged("TextShort94");
                }
            }
        }
        /// <summary>
        /// Text95 uses 394 (299 + 95) and raises TextShort95 after a stored change.
        /// </summary>
        string _text95 = null;
        [Column("text95")]
        public string Text95
        {
            get { return TermUtils.GetValue(_text95, 394, this); }
            set
            {
                if (SetField(ref _text95, TermUtils.ValueForSet(value, 394, this)))
                {
                    OnPropertyChanged("TextShort95");
                }
            }
        }
        /// <summary>
        /// Text96 passes 395 to both calls. TextShort96 follows a successful SetField.
        /// </summary>
        string _text96 = null;
        [Column("text96")]
        public string Text96
        {
            get { return TermUtils.GetValue(_text96, 395, this); }
            set
            {
                if (SetField(ref _text96, TermUtils.ValueForSet(value, 395, this)))
                {
                    OnPropertyChanged("TextShort96");
                }
            }
        }
        /// <summary>
        /// Text97 uses 396 and raises TextShort97 when the store reports true.
        /// </summary>
        string _text97 = null;
        [Column("text97")]
        public string Text97
        {
            get { return TermUtils.GetValue(_text97, 396, this); }
            set
            {
                if (SetField(ref _text97, TermUtils.ValueForSet(value, 396, this)))
                {
                    OnPropertyChanged("TextShort97");
                }
            }
        }
        /// <summary>
        /// Column text98 uses 397 (299 + 98) and notifies TextShort98.
        /// </summary>
        string _text98 = null;
        [Column("text98")]
        public string Text98
        {
            get { return TermUtils.GetValue(_text98, 397, this); }
            set
            {
                if (SetField(ref _text98, TermUtils.ValueForSet(value, 397, this)))
                {
                    OnPropertyChanged("TextShort98");
                }
            }
        }
        /// <summary>
        /// Text99 uses 398 and raises TextShort99 from its setter.
        /// </summary>
        string _text99 = null;
        [Column("text99")]
        public string Text99
        {
            get { return TermUtils.GetValue(_text99, 398, this); }
            set
            {
                if (SetField(ref _text99, TermUtils.ValueForSet(value, 398, this)))
                {
                    OnPropertyChanged("TextShort99");
                }
            }
        }
        /// <summary>
        /// Text100 closes the text range with 399 (299 + 100). The decimal slots continue at 400,
        /// so no number in the class is shared.
        /// </summary>
        string _text100 = null;
        [Column("text100")]
        public string Text100
        {
            get { return TermUtils.GetValue(_text100, 399, this); }
            set
            {
                if (SetField(ref _text100, TermUtils.ValueForSet(value, 399, this)))
                {
                    OnPropertyChanged("TextShort100");
                }
            }
        }

        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort1
        {
            // Reads Text1 through its getter, so TermUtils.GetTextShort receives the
            // TermUtils.GetValue result and not _text1 itself. Nothing is cached, and the short
            // text is recomputed on every read.
            get { return TermUtils.GetTextShort(Text1); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort2
        {
            // TextShort2 has no backing field and no change event of its own. Only the Text2
            // setter announces it, so code that writes _text2 directly would leave bindings on
            // TextShort2 stale.
            get { return TermUtils.GetTextShort(Text2); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort3
        {
            // Computed from Text3 on each read, so it also reflects whatever TermUtils.GetValue
            // returns for number 302 at that moment.
            get { return TermUtils.GetTextShort(Text3); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort4
        {
            get { return TermUtils.GetTextShort(Text4); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort5
        {
            get { return TermUtils.GetTextShort(Text5); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort6
        {
            get { return TermUtils.GetTextShort(Text6); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort7
        {
            get { return TermUtils.GetTextShort(Text7); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort8
        {
            get { return TermUtils.GetTextShort(Text8); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort9
        {
            get { return TermUtils.GetTextShort(Text9); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort10
        {
            // TextShort10 follows the same rule as the others: its value is always derived from
            // Text10 and is NotMapped, so it is never written to a column.
            get { return TermUtils.GetTextShort(Text10); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort11
        {
            get { return TermUtils.GetTextShort(Text11); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort12
        {
            get { return TermUtils.GetTextShort(Text12); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort13
        {
            get { return TermUtils.GetTextShort(Text13); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort14
        {
            get { return TermUtils.GetTextShort(Text14); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort15
        {
            get { return TermUtils.GetTextShort(Text15); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort16
        {
            get { return TermUtils.GetTextShort(Text16); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort17
        {
            get { return TermUtils.GetTextShort(Text17); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort18
        {
            get { return TermUtils.GetTextShort(Text18); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort19
        {
            get { return TermUtils.GetTextShort(Text19); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort20
        {
            // Because this reads Text20, the TermUtils.GetValue call for 319 runs every time
            // TextShort20 is read.
            get { return TermUtils.GetTextShort(Text20); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort21
        {
            get { return TermUtils.GetTextShort(Text21); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort22
        {
            get { return TermUtils.GetTextShort(Text22); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort23
        {
            get { return TermUtils.GetTextShort(Text23); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort24
        {
            get { return TermUtils.GetTextShort(Text24); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort25
        {
            get { return TermUtils.GetTextShort(Text25); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort26
        {
            get { return TermUtils.GetTextShort(Text26); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort27
        {
            get { return TermUtils.GetTextShort(Text27); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort28
        {
            get { return TermUtils.GetTextShort(Text28); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort29
        {
            get { return TermUtils.GetTextShort(Text29); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort30
        {
            // TextShort30 changes only when Text30 changes, and the Text30 setter raises this
            // name, keeping the two in step.
            get { return TermUtils.GetTextShort(Text30); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort31
        {
            get { return TermUtils.GetTextShort(Text31); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort32
        {
            get { return TermUtils.GetTextShort(Text32); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort33
        {
            get { return TermUtils.GetTextShort(Text33); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort34
        {
            get { return TermUtils.GetTextShort(Text34); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort35
        {
            get { return TermUtils.GetTextShort(Text35); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort36
        {
            get { return TermUtils.GetTextShort(Text36); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort37
        {
            get { return TermUtils.GetTextShort(Text37); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort38
        {
            get { return TermUtils.GetTextShort(Text38); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort39
        {
            get { return TermUtils.GetTextShort(Text39); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort40
        {
            get { return TermUtils.GetTextShort(Text40); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort41
        {
            get { return TermUtils.GetTextShort(Text41); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort42
        {
            get { return TermUtils.GetTextShort(Text42); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort43
        {
            get { return TermUtils.GetTextShort(Text43); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort44
        {
            get { return TermUtils.GetTextShort(Text44); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort45
        {
            get { return TermUtils.GetTextShort(Text45); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort46
        {
            get { return TermUtils.GetTextShort(Text46); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort47
        {
            get { return TermUtils.GetTextShort(Text47); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort48
        {
            get { return TermUtils.GetTextShort(Text48); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort49
        {
            get { return TermUtils.GetTextShort(Text49); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort50
        {
            // TextShort50 is derived from Text50, which passes 349 to TermUtils, and it is
            // NotMapped.
            get { return TermUtils.GetTextShort(Text50); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort51
        {
            get { return TermUtils.GetTextShort(Text51); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort52
        {
            get { return TermUtils.GetTextShort(Text52); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort53
        {
            get { return TermUtils.GetTextShort(Text53); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort54
        {
            get { return TermUtils.GetTextShort(Text54); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort55
        {
            get { return TermUtils.GetTextShort(Text55); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort56
        {
            get { return TermUtils.GetTextShort(Text56); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort57
        {
            get { return TermUtils.GetTextShort(Text57); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort58
        {
            get { return TermUtils.GetTextShort(Text58); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort59
        {
            get { return TermUtils.GetTextShort(Text59); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort60
        {
            get { return TermUtils.GetTextShort(Text60); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort61
        {
            get { return TermUtils.GetTextShort(Text61); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort62
        {
            get { return TermUtils.GetTextShort(Text62); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort63
        {
            get { return TermUtils.GetTextShort(Text63); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort64
        {
            get { return TermUtils.GetTextShort(Text64); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort65
        {
            get { return TermUtils.GetTextShort(Text65); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort66
        {
            get { return TermUtils.GetTextShort(Text66); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort67
        {
            get { return TermUtils.GetTextShort(Text67); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort68
        {
            get { return TermUtils.GetTextShort(Text68); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort69
        {
            get { return TermUtils.GetTextShort(Text69); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort70
        {
            // The event that refreshes TextShort70 comes from the Text70 setter, raised only when
            // SetField returned true there.
            get { return TermUtils.GetTextShort(Text70); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort71
        {
            get { return TermUtils.GetTextShort(Text71); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort72
        {
            get { return TermUtils.GetTextShort(Text72); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort73
        {
            get { return TermUtils.GetTextShort(Text73); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort74
        {
            get { return TermUtils.GetTextShort(Text74); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort75
        {
            get { return TermUtils.GetTextShort(Text75); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort76
        {
            get { return TermUtils.GetTextShort(Text76); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort77
        {
            get { return TermUtils.GetTextShort(Text77); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort78
        {
            get { return TermUtils.GetTextShort(Text78); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort79
        {
            get { return TermUtils.GetTextShort(Text79); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort80
        {
            get { return TermUtils.GetTextShort(Text80); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort81
        {
            get { return TermUtils.GetTextShort(Text81); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort82
        {
            get { return TermUtils.GetTextShort(Text82); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort83
        {
            get { return TermUtils.GetTextShort(Text83); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort84
        {
            get { return TermUtils.GetTextShort(Text84); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort85
        {
            get { return TermUtils.GetTextShort(Text85); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort86
        {
            get { return TermUtils.GetTextShort(Text86); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort87
        {
            get { return TermUtils.GetTextShort(Text87); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort88
        {
            get { return TermUtils.GetTextShort(Text88); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort89
        {
            get { return TermUtils.GetTextShort(Text89); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort90
        {
            // TextShort90 reads Text90 through its getter, so its value depends on both
            // TermUtils.GetValue with 389 and TermUtils.GetTextShort.
            get { return TermUtils.GetTextShort(Text90); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort91
        {
            get { return TermUtils.GetTextShort(Text91); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort92
        {
            get { return TermUtils.GetTextShort(Text92); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort93
        {
            get { return TermUtils.GetTextShort(Text93); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort94
        {
            get { return TermUtils.GetTextShort(Text94); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort95
        {
            get { return TermUtils.GetTextShort(Text95); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort96
        {
            get { return TermUtils.GetTextShort(Text96); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort97
        {
            get { return TermUtils.GetTextShort(Text97); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort98
        {
            get { return TermUtils.GetTextShort(Text98); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort99
        {
            get { return TermUtils.GetTextShort(Text99); }
        }
        /// <summary>
        /// 短い名称
        /// </summary>
        [NotMapped]
        public string TextShort100
        {
            // TextShort100 is the last derived text. Like every TextShortN, it calls
            // TermUtils.GetTextShort on TextN with the same N.
            get { return TermUtils.GetTextShort(Text100); }
        }

        /// <summary>
        /// Num1 to Num20 hold nullable decimals and pass 400 to 419, so NumN uses 399 + N; here it
        /// is 400. Unlike the text setters, these ignore the SetField result, because no property
        /// in this class is computed from a Num value.
        /// </summary>
        decimal? _num1 = null;
        [Column("num1")]
        public decimal? Num1
        {
            get { return TermUtils.GetValue(_num1, 400, this); }
            set { SetField(ref _num1, TermUtils.ValueForSet(value, 400, this)); }
        }
        /// <summary>
        /// Num2 passes 401 to both TermUtils.GetValue and TermUtils.ValueForSet, and its stored
        /// value may be null.
        /// </summary>
        decimal? _num2 = null;
        [Column("num2")]
        public decimal? Num2
        {
            get { return TermUtils.GetValue(_num2, 401, this); }
            set { SetField(ref _num2, TermUtils.ValueForSet(value, 401, this)); }
        }
        /// <summary>
        /// Num3 uses 402 (399 + 3) on read and write.
        /// </summary>
        decimal? _num3 = null;
        [Column("num3")]
        public decimal? Num3
        {
            get { return TermUtils.GetValue(_num3, 402, this); }
            set { SetField(ref _num3, TermUtils.ValueForSet(value, 402, this)); }
        }
        /// <summary>
        /// Num4 pairs with 403. Its setter raises no extra event beyond whatever SetField does.
        /// </summary>
        decimal? _num4 = null;
        [Column("num4")]
        public decimal? Num4
        {
            get { return TermUtils.GetValue(_num4, 403, this); }
            set { SetField(ref _num4, TermUtils.ValueForSet(value, 403, this)); }
        }
        /// <summary>
        /// Num5 uses 404 for both TermUtils calls and starts null.
        /// </summary>
        decimal? _num5 = null;
        [Column("num5")]
        public decimal? Num5
        {
            get { return TermUtils.GetValue(_num5, 404, this); }
            set { SetField(ref _num5, TermUtils.ValueForSet(value, 404, this)); }
        }
        /// <summary>
        /// Num6 passes 405 (399 + 6), mapped to column num6.
        /// </summary>
        decimal? _num6 = null;
        [Column("num6")]
        public decimal? Num6
        {
            get { return TermUtils.GetValue(_num6, 405, this); }
            set { SetField(ref _num6, TermUtils.ValueForSet(value, 405, this)); }
        }
        /// <summary>
        /// Num7 uses 406 on both paths.
        /// </summary>
        decimal? _num7 = null;
        [Column("num7")]
        public decimal? Num7
        {
            get { return TermUtils.GetValue(_num7, 406, this); }
            set { SetField(ref _num7, TermUtils.ValueForSet(value, 406, this)); }
        }
        /// <summary>
        /// Num8 pairs with 407 and has no dependent derived property.
        /// </summary>
        decimal? _num8 = null;
        [Column("num8")]
        public decimal? Num8
        {
            get { return TermUtils.GetValue(_num8, 407, this); }
            set { SetField(ref _num8, TermUtils.ValueForSet(value, 407, this)); }
        }
        /// <summary>
        /// Num9 uses 408 (399 + 9) for read and write.
        /// </summary>
        decimal? _num9 = null;
        [Column("num9")]
        public decimal? Num9
        {
            get { return TermUtils.GetValue(_num9, 408, this); }
            set { SetField(ref _num9, TermUtils.ValueForSet(value, 408, this)); }
        }
        /// <summary>
        /// Num10 passes 409 to both TermUtils calls.
        /// </summary>
        decimal? _num10 = null;
        [Column("num10")]
        public decimal? Num10
        {
            get { return TermUtils.GetValue(_num10, 409, this); }
            set { SetField(ref _num10, TermUtils.ValueForSet(value, 409, this)); }
        }
        /// <summary>
        /// Num11 uses 410 (399 + 11) and starts null.
        /// </summary>
        decimal? _num11 = null;
        [Column("num11")]
        public decimal? Num11
        {
            get { return TermUtils.GetValue(_num11, 410, this); }
            set { SetField(ref _num11, TermUtils.ValueForSet(value, 410, this)); }
        }
        /// <summary>
        /// Num12 pairs with 411 on read and write.
        /// </summary>
        decimal? _num12 = null;
        [Column("num12")]
        public decimal? Num12
        {
            get { return TermUtils.GetValue(_num12, 411, this); }
            set { SetField(ref _num12, TermUtils.ValueForSet(value, 411, this)); }
        }
        /// <summary>
        /// Num13 uses 412, mapped to column num13.
        /// </summary>
        decimal? _num13 = null;
        [Column("num13")]
        public decimal? Num13
        {
            get { return TermUtils.GetValue(_num13, 412, this); }
            set { SetField(ref _num13, TermUtils.ValueForSet(value, 412, this)); }
        }
        /// <summary>
        /// Num14 passes 413 (399 + 14) to both calls.
        /// </summary>
        decimal? _num14 = null;
        [Column("num14")]
        public decimal? Num14
        {
            get { return TermUtils.GetValue(_num14, 413, this); }
            set { SetField(ref _num14, TermUtils.ValueForSet(value, 413, this)); }
        }
        /// <summary>
        /// Num15 uses 414, and its setter ignores SetField's result.
        /// </summary>
        decimal? _num15 = null;
        [Column("num15")]
        public decimal? Num15
        {
            get { return TermUtils.GetValue(_num15, 414, this); }
            set { SetField(ref _num15, TermUtils.ValueForSet(value, 414, this)); }
        }
        /// <summary>
        /// Num16 pairs with 415 (399 + 16).
        /// </summary>
        decimal? _num16 = null;
        [Column("num16")]
        public decimal? Num16
        {
            get { return TermUtils.GetValue(_num16, 415, this); }
            set { SetField(ref _num16, TermUtils.ValueForSet(value, 415, this)); }
        }
        /// <summary>
        /// Num17 uses 416 on both paths.
        /// </summary>
        decimal? _num17 = null;
        [Column("num17")]
        public decimal? Num17
        {
            get { return TermUtils.GetValue(_num17, 416, this); }
            set { SetField(ref _num17, TermUtils.ValueForSet(value, 416, this)); }
        }
        /// <summary>
        /// Num18 passes 417 and starts null.
        /// </summary>
        decimal? _num18 = null;
        [Column("num18")]
        public decimal? Num18
        {
            get { return TermUtils.GetValue(_num18, 417, this); }
            set { SetField(ref _num18, TermUtils.ValueForSet(value, 417, this)); }
        }
        /// <summary>
        /// Num19 uses 418 (399 + 19) for read and write.
        /// </summary>
        decimal? _num19 = null;
        [Column("num19")]
        public decimal? Num19
        {
            get { return TermUtils.GetValue(_num19, 418, this); }
            set { SetField(ref _num19, TermUtils.ValueForSet(value, 418, this)); }
        }
        /// <summary>
        /// Num20 ends the decimal range at 419; the integer slots start at 420.
        /// </summary>
        decimal? _num20 = null;
        [Column("num20")]
        public decimal? Num20
        {
            get { return TermUtils.GetValue(_num20, 419, this); }
            set { SetField(ref _num20, TermUtils.ValueForSet(value, 419, this)); }
        }
        /// <summary>
        /// Int1 to Int20 hold nullable integers and continue the numbering, so IntN uses 419 + N:
        /// Int1 passes 420 and Int20 passes 439. As with the Num slots, the SetField result is not
        /// used.
        /// </summary>
        int? _int1 = null;
        [Column("int1")]
        public int? Int1
        {
            get { return TermUtils.GetValue(_int1, 420, this); }
            set { SetField(ref _int1, TermUtils.ValueForSet(value, 420, this)); }
        }
        /// <summary>
        /// Int2 passes 421 to both TermUtils calls.
        /// </summary>
        int? _int2 = null;
        [Column("int2")]
        public int? Int2
        {
            get { return TermUtils.GetValue(_int2, 421, this); }
            set { SetField(ref _int2, TermUtils.ValueForSet(value, 421, this)); }
        }
        /// <summary>
        /// Int3 uses 422 (419 + 3) on read and write.
        /// </summary>
        int? _int3 = null;
        [Column("int3")]
        public int? Int3
        {
            get { return TermUtils.GetValue(_int3, 422, this); }
            set { SetField(ref _int3, TermUtils.ValueForSet(value, 422, this)); }
        }
        /// <summary>
        /// Int4 pairs with 423, mapped to column int4.
        /// </summary>
        int? _int4 = null;
        [Column("int4")]
        public int? Int4
        {
            get { return TermUtils.GetValue(_int4, 423, this); }
            set { SetField(ref _int4, TermUtils.ValueForSet(value, 423, this)); }
        }
        /// <summary>
        /// Int5 uses 424 and starts null.
        /// </summary>
        int? _int5 = null;
        [Column("int5")]
        public int? Int5
        {
            get { return TermUtils.GetValue(_int5, 424, this); }
            set { SetField(ref _int5, TermUtils.ValueForSet(value, 424, this)); }
        }
        /// <summary>
        /// Int6 passes 425 (419 + 6) to both calls.
        /// </summary>
        int? _int6 = null;
        [Column("int6")]
        public int? Int6
        {
            get { return TermUtils.GetValue(_int6, 425, this); }
            set { SetField(ref _int6, TermUtils.ValueForSet(value, 425, this)); }
        }
        /// <summary>
        /// Int7 uses 426 on both paths.
        /// </summary>
        int? _int7 = null;
        [Column("int7")]
        public int? Int7
        {
            get { return TermUtils.GetValue(_int7, 426, this); }
            set { SetField(ref _int7, TermUtils.ValueForSet(value, 426, this)); }
        }
        /// <summary>
        /// Int8 pairs with 427 (419 + 8).
        /// </summary>
        int? _int8 = null;
        [Column("int8")]
        public int? Int8
        {
            get { return TermUtils.GetValue(_int8, 427, this); }
            set { SetField(ref _int8, TermUtils.ValueForSet(value, 427, this)); }
        }
        /// <summary>
        /// Int9 uses 428 for read and write.
        /// </summary>
        int? _int9 = null;
        [Column("int9")]
        public int? Int9
        {
            get { return TermUtils.GetValue(_int9, 428, this); }
            set { SetField(ref _int9, TermUtils.ValueForSet(value, 428, this)); }
        }
        /// <summary>
        /// Int10 passes 429 (419 + 10).
        /// </summary>
        int? _int10 = null;
        [Column("int10")]
        public int? Int10
        {
            get { return TermUtils.GetValue(_int10, 429, this); }
            set { SetField(ref _int10, TermUtils.ValueForSet(value, 429, this)); }
        }
        /// <summary>
        /// Int11 uses 430 and starts null.
        /// </summary>
        int? _int11 = null;
        [Column("int11")]
        public int? Int11
        {
            get { return TermUtils.GetValue(_int11, 430, this); }
            set { SetField(ref _int11, TermUtils.ValueForSet(value, 430, this)); }
        }
        /// <summary>
        /// Int12 pairs with 431 on both paths.
        /// </summary>
        int? _int12 = null;
        [Column("int12")]
        public int? Int12
        {
            get { return TermUtils.GetValue(_int12, 431, this); }
            set { SetField(ref _int12, TermUtils.ValueForSet(value, 431, this)); }
        }
        /// <summary>
        /// Int13 uses 432 (419 + 13).
        /// </summary>
        int? _int13 = null;
        [Column("int13")]
        public int? Int13
        {
            get { return TermUtils.GetValue(_int13, 432, this); }
            set { SetField(ref _int13, TermUtils.ValueForSet(value, 432, this)); }
        }
        /// <summary>
        /// Int14 passes 433 to both TermUtils calls.
        /// </summary>
        int? _int14 = null;
        [Column("int14")]
        public int? Int14
        {
            get { return TermUtils.GetValue(_int14, 433, this); }
            set { SetField(ref _int14, TermUtils.ValueForSet(value, 433, this)); }
        }
        /// <summary>
        /// Int15 uses 434, mapped to column int15.
        /// </summary>
        int? _int15 = null;
        [Column("int15")]
        public int? Int15
        {
            get { return TermUtils.GetValue(_int15, 434, this); }
            set { SetField(ref _int15, TermUtils.ValueForSet(value, 434, this)); }
        }
        /// <summary>
        /// Int16 pairs with 435 (419 + 16).
        /// </summary>
        int? _int16 = null;
        [Column("int16")]
        public int? Int16
        {
            get { return TermUtils.GetValue(_int16, 435, this); }
            set { SetField(ref _int16, TermUtils.ValueForSet(value, 435, this)); }
        }
        /// <summary>
        /// Int17 uses 436 on read and write.
        /// </summary>
        int? _int17 = null;
        [Column("int17")]
        public int? Int17
        {
            get { return TermUtils.GetValue(_int17, 436, this); }
            set { SetField(ref _int17, TermUtils.ValueForSet(value, 436, this)); }
        }
        /// <summary>
        /// Int18 passes 437 and starts null.
        /// </summary>
        int? _int18 = null;
        [Column("int18")]
        public int? Int18
        {
            get { return TermUtils.GetValue(_int18, 437, this); }
            set { SetField(ref _int18, TermUtils.ValueForSet(value, 437, this)); }
        }
        /// <summary>
        /// Int19 uses 438 (419 + 19).
        /// </summary>
        int? _int19 = null;
        [Column("int19")]
        public int? Int19
        {
            get { return TermUtils.GetValue(_int19, 438, this); }
            set { SetField(ref _int19, TermUtils.ValueForSet(value, 438, this)); }
        }
        /// <summary>
        /// Int20 ends the integer range at 439; the boolean slots follow at 440.
        /// </summary>
        int? _int20 = null;
        [Column("int20")]
        public int? Int20
        {
            get { return TermUtils.GetValue(_int20, 439, this); }
            set { SetField(ref _int20, TermUtils.ValueForSet(value, 439, this)); }
        }
        /// <summary>
        /// Check1 to Check20 are non-nullable bools that start false and use 440 to 459, so CheckN
        /// passes 439 + N. They are mapped columns, unlike the NotMapped Check flag at the top of
        /// the class, and they go through TermUtils while that flag does not.
        /// </summary>
        bool _check1 = false;
        [Column("check1")]
        public bool Check1
        {
            get { return TermUtils.GetValue(_check1, 440, this); }
            set { SetField(ref _check1, TermUtils.ValueForSet(value, 440, this)); }
        }
        /// <summary>
        /// Check2 passes 441 to both TermUtils calls and starts false.
        /// </summary>
        bool _check2 = false;
        [Column("check2")]
        public bool Check2
        {
            get { return TermUtils.GetValue(_check2, 441, this); }
            set { SetField(ref _check2, TermUtils.ValueForSet(value, 441, this)); }
        }
        /// <summary>
        /// Check3 uses 442 (439 + 3) on read and write.
        /// </summary>
        bool _check3 = false;
        [Column("check3")]
        public bool Check3
        {
            get { return TermUtils.GetValue(_check3, 442, this); }
            set { SetField(ref _check3, TermUtils.ValueForSet(value, 442, this)); }
        }
        /// <summary>
        /// Check4 pairs with 443, mapped to column check4.
        /// </summary>
        bool _check4 = false;
        [Column("check4")]
        public bool Check4
        {
            get { return TermUtils.GetValue(_check4, 443, this); }
            set { SetField(ref _check4, TermUtils.ValueForSet(value, 443, this)); }
        }
        /// <summary>
        /// Check5 uses 444 and cannot hold null.
        /// </summary>
        bool _check5 = false;
        [Column("check5")]
        public bool Check5
        {
            get { return TermUtils.GetValue(_check5, 444, this); }
            set { SetField(ref _check5, TermUtils.ValueForSet(value, 444, this)); }
        }
        /// <summary>
        /// Check6 passes 445 (439 + 6).
        /// </summary>
        bool _check6 = false;
        [Column("check6")]
        public bool Check6
        {
            get { return TermUtils.GetValue(_check6, 445, this); }
            set { SetField(ref _check6, TermUtils.ValueForSet(value, 445, this)); }
        }
        /// <summary>
        /// Check7 uses 446 on both paths.
        /// </summary>
        bool _check7 = false;
        [Column("check7")]
        public bool Check7
        {
            get { return TermUtils.GetValue(_check7, 446, this); }
            set { SetField(ref _check7, TermUtils.ValueForSet(value, 446, this)); }
        }
        /// <summary>
        /// Check8 pairs with 447 (439 + 8).
        /// </summary>
        bool _check8 = false;
        [Column("check8")]
        public bool Check8
        {
            get { return TermUtils.GetValue(_check8, 447, this); }
            set { SetField(ref _check8, TermUtils.ValueForSet(value, 447, this)); }
        }
        /// <summary>
        /// Check9 uses 448 for read and write.
        /// </summary>
        bool _check9 = false;
        [Column("check9")]
        public bool Check9
        {
            get { return TermUtils.GetValue(_check9, 448, this); }
            set { SetField(ref _check9, TermUtils.ValueForSet(value, 448, this)); }
        }
        /// <summary>
        /// Check10 passes 449 (439 + 10).
        /// </summary>
        bool _check10 = false;
        [Column("check10")]
        public bool Check10
        {
            get { return TermUtils.GetValue(_check10, 449, this); }
            set { SetField(ref _check10, TermUtils.ValueForSet(value, 449, this)); }
        }
        /// <summary>
        /// Check11 uses 450 and starts false.
        /// </summary>
        bool _check11 = false;
        [Column("check11")]
        public bool Check11
        {
            get { return TermUtils.GetValue(_check11, 450, this); }
            set { SetField(ref _check11, TermUtils.ValueForSet(value, 450, this)); }
        }
        /// <summary>
        /// Check12 pairs with 451 on both paths.
        /// </summary>
        bool _check12 = false;
        [Column("check12")]
        public bool Check12
        {
            get { return TermUtils.GetValue(_check12, 451, this); }
            set { SetField(ref _check12, TermUtils.ValueForSet(value, 451, this)); }
        }
        /// <summary>
        /// Check13 uses 452 (439 + 13).
        /// </summary>
        bool _check13 = false;
        [Column("check13")]
        public bool Check13
        {
            get { return TermUtils.GetValue(_check13, 452, this); }
            set { SetField(ref _check13, TermUtils.ValueForSet(value, 452, this)); }
        }
        /// <summary>
        /// Check14 passes 453 to both TermUtils calls.
        /// </summary>
        bool _check14 = false;
        [Column("check14")]
        public bool Check14
        {
            get { return TermUtils.GetValue(_check14, 453, this); }
            set { SetField(ref _check14, TermUtils.ValueForSet(value, 453, this)); }
        }
        /// <summary>
        /// Check15 uses 454, mapped to column check15.
        /// </summary>
        bool _check15 = false;
        [Column("check15")]
        public bool Check15
        {
            get { return TermUtils.GetValue(_check15, 454, this); }
            set { SetField(ref _check15, TermUtils.ValueForSet(value, 454, this)); }
        }
        /// <summary>
        /// Check16 pairs with 455 (439 + 16).
        /// </summary>
        bool _check16 = false;
        [Column("check16")]
        public bool Check16
        {
            get { return TermUtils.GetValue(_check16, 455, this); }
            set { SetField(ref _check16, TermUtils.ValueForSet(value, 455, this)); }
        }
        /// <summary>
        /// Check17 uses 456 on read and write.
        /// </summary>
        bool _check17 = false;
        [Column("check17")]
        public bool Check17
        {
            get { return TermUtils.GetValue(_check17, 456, this); }
            set { SetField(ref _check17, TermUtils.ValueForSet(value, 456, this)); }
        }
        /// <summary>
        /// Check18 passes 457 and starts false.
        /// </summary>
        bool _check18 = false;
        [Column("check18")]
        public bool Check18
        {
            get { return TermUtils.GetValue(_check18, 457, this); }
            set { SetField(ref _check18, TermUtils.ValueForSet(value, 457, this)); }
        }
        /// <summary>
        /// Check19 uses 458 (439 + 19).
        /// </summary>
        bool _check19 = false;
        [Column("check19")]
        public bool Check19
        {
            get { return TermUtils.GetValue(_check19, 458, this); }
            set { SetField(ref _check19, TermUtils.ValueForSet(value, 458, this)); }
        }
        /// <summary>
        /// Check20 ends the boolean range at 459; the dates follow at 460.
        /// </summary>
        bool _check20 = false;
        [Column("check20")]
        public bool Check20
        {
            get { return TermUtils.GetValue(_check20, 459, this); }
            set { SetField(ref _check20, TermUtils.ValueForSet(value, 459, this)); }
        }
        /// <summary>
        /// Date1 is the only date slot with side effects. Its setter keeps Period1 and the Base
        /// date in step with it, while Date2 to Date20 only store their value.
        /// </summary>
        DateTime? _date1 = null;
        [Column("date1")]
        public DateTime? Date1
        {
            // Date1 reads through TermUtils.GetValue with 460. Date1 to Date20 use 460 to 479, so
            // DateN passes 459 + N.
            get { return TermUtils.GetValue(_date1, 460, this); }
            set
            {
                // The follow-up steps run only when SetField returns true, so re-assigning a value
                // for which SetField returns false leaves Period1 and Base.Date untouched.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 460, this)))
                {
                    // This uses the stored _date1, the value after ValueForSet, and not the Date1
                    // getter. If _date1 holds a date d, Period1 becomes DateUtils.GetPeriod(d); if
                    // it is null, Period1 becomes null. The assignment goes through the Period1
                    // setter, so it passes through ValueForSet with 520 as well.
                    Period1 = _date1.HasValue ? DateUtils.GetPeriod(_date1.Value) : null;
                    // Base may be null, and in that case only Period1 is updated.
                    if (Base != null)
                    {
                        // When _date1 is null, Base.Date falls back to CreatedAt, so clearing
                        // Date1 gives Base the CreatedAt value rather than null.
                        Base.Date = _date1 ?? CreatedAt;
                    }
                }
            }
        }
        /// <summary>
        /// Date2 passes 461 to both TermUtils calls and, unlike Date1, changes neither Period1 nor
        /// Base.
        /// </summary>
        DateTime? _date2 = null;
        [Column("date2")]
        public DateTime? Date2
        {
            get { return TermUtils.GetValue(_date2, 461, this); }
            set { SetField(ref _date2, TermUtils.ValueForSet(value, 461, this)); }
        }
        /// <summary>
        /// Date3 uses 462 (459 + 3) on read and write.
        /// </summary>
        DateTime? _date3 = null;
        [Column("date3")]
        public DateTime? Date3
        {
            get { return TermUtils.GetValue(_date3, 462, this); }
            set { SetField(ref _date3, TermUtils.ValueForSet(value, 462, this)); }
        }
        /// <summary>
        /// Date4 pairs with 463, mapped to column date4.
        /// </summary>
        DateTime? _date4 = null;
        [Column("date4")]
        public DateTime? Date4
        {
            get { return TermUtils.GetValue(_date4, 463, this); }
            set { SetField(ref _date4, TermUtils.ValueForSet(value, 463, this)); }
        }
        /// <summary>
        /// Date5 uses 464 and starts null.
        /// </summary>
        DateTime? _date5 = null;
        [Column("date5")]
        public DateTime? Date5
        {
            get { return TermUtils.GetValue(_date5, 464, this); }
            set { SetField(ref _date5, TermUtils.ValueForSet(value, 464, this)); }
        }
        /// <summary>
        /// Date6 passes 465 (459 + 6).
        /// </summary>
        DateTime? _date6 = null;
        [Column("date6")]
        public DateTime? Date6
        {
            get { return TermUtils.GetValue(_date6, 465, this); }
            set { SetField(ref _date6, TermUtils.ValueForSet(value, 465, this)); }
        }
        /// <summary>
        /// Date7 uses 466 on both paths.
        /// </summary>
        DateTime? _date7 = null;
        [Column("date7")]
        public DateTime? Date7
        {
            get { return TermUtils.GetValue(_date7, 466, this); }
            set { SetField(ref _date7, TermUtils.ValueForSet(value, 466, this)); }
        }
        /// <summary>
        /// Date8 pairs with 467 (459 + 8).
        /// </summary>
        DateTime? _date8 = null;
        [Column("date8")]
        public DateTime? Date8
        {
            get { return TermUtils.GetValue(_date8, 467, this); }
            set { SetField(ref _date8, TermUtils.ValueForSet(value, 467, this)); }
        }
        /// <summary>
        /// Date9 uses 468 for read and write.
        /// </summary>
        DateTime? _date9 = null;
        [Column("date9")]
        public DateTime? Date9
        {
            get { return TermUtils.GetValue(_date9, 468, this); }
            set { SetField(ref _date9, TermUtils.ValueForSet(value, 468, this)); }
        }
        /// <summary>
        /// Date10 passes 469 (459 + 10).
        /// </summary>
        DateTime? _date10 = null;
        [Column("date10")]
        public DateTime? Date10
        {
            get { return TermUtils.GetValue(_date10, 469, this); }
            set { SetField(ref _date10, TermUtils.ValueForSet(value, 469, this)); }
        }
        /// <summary>
        /// Date11 uses 470 and starts null.
        /// </summary>
        DateTime? _date11 = null;
        [Column("date11")]
        public DateTime? Date11
        {
            get { return TermUtils.GetValue(_date11, 470, this); }
            set { SetField(ref _date11, TermUtils.ValueForSet(value, 470, this)); }
        }
        /// <summary>
        /// Date12 pairs with 471 on both paths.
        /// </summary>
        DateTime? _date12 = null;
        [Column("date12")]
        public DateTime? Date12
        {
            get { return TermUtils.GetValue(_date12, 471, this); }
            set { SetField(ref _date12, TermUtils.ValueForSet(value, 471, this)); }
        }
        /// <summary>
        /// Date13 uses 472 (459 + 13).
        /// </summary>
        DateTime? _date13 = null;
        [Column("date13")]
        public DateTime? Date13
        {
            get { return TermUtils.GetValue(_date13, 472, this); }
            set { SetField(ref _date13, TermUtils.ValueForSet(value, 472, this)); }
        }
        /// <summary>
        /// Date14 passes 473 to both TermUtils calls.
        /// </summary>
        DateTime? _date14 = null;
        [Column("date14")]
        public DateTime? Date14
        {
            get { return TermUtils.GetValue(_date14, 473, this); }
            set { SetField(ref _date14, TermUtils.ValueForSet(value, 473, this)); }
        }
        /// <summary>
        /// Date15 uses 474, mapped to column date15.
        /// </summary>
        DateTime? _date15 = null;
        [Column("date15")]
        public DateTime? Date15
        {
            get { return TermUtils.GetValue(_date15, 474, this); }
            set { SetField(ref _date15, TermUtils.ValueForSet(value, 474, this)); }
        }
        /// <summary>
        /// Date16 pairs with 475 (459 + 16).
        /// </summary>
        DateTime? _date16 = null;
        [Column("date16")]
        public DateTime? Date16
        {
            get { return TermUtils.GetValue(_date16, 475, this); }
            set { SetField(ref _date16, TermUtils.ValueForSet(value, 475, this)); }
        }
        /// <summary>
        /// Date17 uses 476 on read and write.
        /// </summary>
        DateTime? _date17 = null;
        [Column("date17")]
        public DateTime? Date17
        {
            get { return TermUtils.GetValue(_date17, 476, this); }
            set { SetField(ref _date17, TermUtils.ValueForSet(value, 476, this)); }
        }
        /// <summary>
        /// Date18 passes 477 and starts null.
        /// </summary>
        DateTime? _date18 = null;
        [Column("date18")]
        public DateTime? Date18
        {
            get { return TermUtils.GetValue(_date18, 477, this); }
            set { SetField(ref _date18, TermUtils.ValueForSet(value, 477, this)); }
        }
        /// <summary>
        /// Date19 uses 478 (459 + 19).
        /// </summary>
        DateTime? _date19 = null;
        [Column("date19")]
        public DateTime? Date19
        {
            get { return TermUtils.GetValue(_date19, 478, this); }
            set { SetField(ref _date19, TermUtils.ValueForSet(value, 478, this)); }
        }
        /// <summary>
        /// Date20 ends the date range at 479; the time slots follow at 480.
        /// </summary>
        DateTime? _date20 = null;
        [Column("date20")]
        public DateTime? Date20
        {
            get { return TermUtils.GetValue(_date20, 479, this); }
            set { SetField(ref _date20, TermUtils.ValueForSet(value, 479, this)); }
        }
        /// <summary>
        /// Time1 to Time20 hold nullable TimeSpan values and use 480 to 499, so TimeN passes 479 +
        /// N; here it is 480. Their setters ignore the SetField result.
        /// </summary>
        TimeSpan? _time1 = null;
        [Column("time1")]
        public TimeSpan? Time1
        {
            get { return TermUtils.GetValue(_time1, 480, this); }
            set { SetField(ref _time1, TermUtils.ValueForSet(value, 480, this)); }
        }
        /// <summary>
        /// Time2 passes 481 to both TermUtils calls.
        /// </summary>
        TimeSpan? _time2 = null;
        [Column("time2")]
        public TimeSpan? Time2
        {
            get { return TermUtils.GetValue(_time2, 481, this); }
            set { SetField(ref _time2, TermUtils.ValueForSet(value, 481, this)); }
        }
        /// <summary>
        /// Time3 uses 482 (479 + 3) on read and write.
        /// </summary>
        TimeSpan? _time3 = null;
        [Column("time3")]
        public TimeSpan? Time3
        {
            get { return TermUtils.GetValue(_time3, 482, this); }
            set { SetField(ref _time3, TermUtils.ValueForSet(value, 482, this)); }
        }
        /// <summary>
        /// Time4 pairs with 483, mapped to column time4.
        /// </summary>
        TimeSpan? _time4 = null;
        [Column("time4")]
        public TimeSpan? Time4
        {
            get { return TermUtils.GetValue(_time4, 483, this); }
            set { SetField(ref _time4, TermUtils.ValueForSet(value, 483, this)); }
        }
        /// <summary>
        /// Time5 uses 484 and starts null.
        /// </summary>
        TimeSpan? _time5 = null;
        [Column("time5")]
        public TimeSpan? Time5
        {
            get { return TermUtils.GetValue(_time5, 484, this); }
            set { SetField(ref _time5, TermUtils.ValueForSet(value, 484, this)); }
        }
        /// <summary>
        /// Time6 passes 485 (479 + 6).
        /// </summary>
        TimeSpan? _time6 = null;
        [Column("time6")]
        public TimeSpan? Time6
        {
            get { return TermUtils.GetValue(_time6, 485, this); }
            set { SetField(ref _time6, TermUtils.ValueForSet(value, 485, this)); }
        }
        /// <summary>
        /// Time7 uses 486 on both paths.
        /// </summary>
        TimeSpan? _time7 = null;
        [Column("time7")]
        public TimeSpan? Time7
        {
            get { return TermUtils.GetValue(_time7, 486, this); }
            set { SetField(ref _time7, TermUtils.ValueForSet(value, 486, this)); }
        }
        /// <summary>
        /// Time8 pairs with 487 (479 + 8).
        /// </summary>
        TimeSpan? _time8 = null;
        [Column("time8")]
        public TimeSpan? Time8
        {
            get { return TermUtils.GetValue(_time8, 487, this); }
            set { SetField(ref _time8, TermUtils.ValueForSet(value, 487, this)); }
        }
        /// <summary>
        /// Time9 uses 488 for read and write.
        /// </summary>
        TimeSpan? _time9 = null;
        [Column("time9")]
        public TimeSpan? Time9
        {
            get { return TermUtils.GetValue(_time9, 488, this); }
            set { SetField(ref _time9, TermUtils.ValueForSet(value, 488, this)); }
        }
        /// <summary>
        /// Time10 passes 489 (479 + 10).
        /// </summary>
        TimeSpan? _time10 = null;
        [Column("time10")]
        public TimeSpan? Time10
        {
            get { return TermUtils.GetValue(_time10, 489, this); }
            set { SetField(ref _time10, TermUtils.ValueForSet(value, 489, this)); }
        }
        /// <summary>
        /// Time11 uses 490 and starts null.
        /// </summary>
        TimeSpan? _time11 = null;
        [Column("time11")]
        public TimeSpan? Time11
        {
            get { return TermUtils.GetValue(_time11, 490, this); }
            set { SetField(ref _time11, TermUtils.ValueForSet(value, 490, this)); }
        }
        /// <summary>
        /// Time12 pairs with 491 on both paths.
        /// </summary>
        TimeSpan? _time12 = null;
        [Column("time12")]
        public TimeSpan? Time12
        {
            get { return TermUtils.GetValue(_time12, 491, this); }
            set { SetField(ref _time12, TermUtils.ValueForSet(value, 491, this)); }
        }
        /// <summary>
        /// Time13 uses 492 (479 + 13).
        /// </summary>
        TimeSpan? _time13 = null;
        [Column("time13")]
        public TimeSpan? Time13
        {
            get { return TermUtils.GetValue(_time13, 492, this); }
            set { SetField(ref _time13, TermUtils.ValueForSet(value, 492, this)); }
        }
        /// <summary>
        /// Time14 passes 493 to both TermUtils calls.
        /// </summary>
        TimeSpan? _time14 = null;
        [Column("time14")]
        public TimeSpan? Time14
        {
            get { return TermUtils.GetValue(_time14, 493, this); }
            set { SetField(ref _time14, TermUtils.ValueForSet(value, 493, this)); }
        }
        /// <summary>
        /// Time15 uses 494, mapped to column time15.
        /// </summary>
        TimeSpan? _time15 = null;
        [Column("time15")]
        public TimeSpan? Time15
        {
            get { return TermUtils.GetValue(_time15, 494, this); }
            set { SetField(ref _time15, TermUtils.ValueForSet(value, 494, this)); }
        }
        /// <summary>
        /// Time16 pairs with 495 (479 + 16).
        /// </summary>
        TimeSpan? _time16 = null;
        [Column("time16")]
        public TimeSpan? Time16
        {
            get { return TermUtils.GetValue(_time16, 495, this); }
            set { SetField(ref _time16, TermUtils.ValueForSet(value, 495, this)); }
        }
        /// <summary>
        /// Time17 uses 496 on read and write.
        /// </summary>
        TimeSpan? _time17 = null;
        [Column("time17")]
        public TimeSpan? Time17
        {
            get { return TermUtils.GetValue(_time17, 496, this); }
            set { SetField(ref _time17, TermUtils.ValueForSet(value, 496, this)); }
        }
        /// <summary>
        /// Time18 passes 497 and starts null.
        /// </summary>
        TimeSpan? _time18 = null;
        [Column("time18")]
        public TimeSpan? Time18
        {
            get { return TermUtils.GetValue(_time18, 497, this); }
            set { SetField(ref _time18, TermUtils.ValueForSet(value, 497, this)); }
        }
        /// <summary>
        /// Time19 uses 498 (479 + 19).
        /// </summary>
        TimeSpan? _time19 = null;
        [Column("time19")]
        public TimeSpan? Time19
        {
            get { return TermUtils.GetValue(_time19, 498, this); }
            set { SetField(ref _time19, TermUtils.ValueForSet(value, 498, this)); }
        }
        /// <summary>
        /// Time20 ends the time range at 499; the category ids follow at 500.
        /// </summary>
        TimeSpan? _time20 = null;
        [Column("time20")]
        public TimeSpan? Time20
        {
            get { return TermUtils.GetValue(_time20, 499, this); }
            set { SetField(ref _time20, TermUtils.ValueForSet(value, 499, this)); }
        }

        /// <summary>
        /// Category1Id is mapped to column cate1_id and passes 500 to TermUtils. Category1Id to
        /// Category20Id use 500 to 519, so CategoryNId passes 499 + N. The field has no initializer
        /// and so starts null.
        /// </summary>
        int? _category1Id;
        [Column("cate1_id")]
        public int? Category1Id
        {
            get { return TermUtils.GetValue(_category1Id, 500, this); }
            set { SetField(ref _category1Id, TermUtils.ValueForSet(value, 500, this)); }
        }

        /// <summary>
        /// Holds the Category1 object. Its setter calls SetField without TermUtils, and nothing in
        /// this class copies between it and Category1Id, so assigning one leaves the other as it
        /// was.
        /// </summary>
        Category _category1;
        public virtual Category Category1
        {
            get { return _category1; }
            set { SetField(ref _category1, value); }
        }


        /// <summary>
        /// Category1Items builds its list on every read by calling CategoryUtils.GetComboBoxItems
        /// with InfoTypes.B, the Category1 name and this instance; nothing is cached.
        /// ChangeItemSourceBinding with "1" raises the event that makes bindings read it again.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category1, this); }
        }
        /// <summary>
        /// Category2Id passes 501 (499 + 2) to both TermUtils calls and is mapped to cate2_id.
        /// </summary>
        int? _category2Id;
        [Column("cate2_id")]
        public int? Category2Id
        {
            get { return TermUtils.GetValue(_category2Id, 501, this); }
            set { SetField(ref _category2Id, TermUtils.ValueForSet(value, 501, this)); }
        }

        /// <summary>
        /// The Category2 object is stored apart from Category2Id and without TermUtils.
        /// </summary>
        Category _category2;
        public virtual Category Category2
        {
            get { return _category2; }
            set { SetField(ref _category2, value); }
        }


        /// <summary>
        /// Category2Items is rebuilt on each read for InfoTypes.B and the Category2 name, and it is
        /// refreshed by ChangeItemSourceBinding("2", ...).
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category2, this); }
        }
        /// <summary>
        /// Category3Id uses 502 on read and write and is mapped to cate3_id.
        /// </summary>
        int? _category3Id;
        [Column("cate3_id")]
        public int? Category3Id
        {
            get { return TermUtils.GetValue(_category3Id, 502, this); }
            set { SetField(ref _category3Id, TermUtils.ValueForSet(value, 502, this)); }
        }

        /// <summary>
        /// Category3 object, stored through SetField only and not linked to Category3Id in this
        /// class.
        /// </summary>
        Category _category3;
        public virtual Category Category3
        {
            get { return _category3; }
            set { SetField(ref _category3, value); }
        }


        /// <summary>
        /// Category3Items calls CategoryUtils.GetComboBoxItems each time it is read. The "3" case
        /// below announces it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category3, this); }
        }
        /// <summary>
        /// Category4Id passes 503 (499 + 4), mapped to cate4_id.
        /// </summary>
        int? _category4Id;
        [Column("cate4_id")]
        public int? Category4Id
        {
            get { return TermUtils.GetValue(_category4Id, 503, this); }
            set { SetField(ref _category4Id, TermUtils.ValueForSet(value, 503, this)); }
        }

        /// <summary>
        /// The Category4 object bypasses TermUtils, unlike its id.
        /// </summary>
        Category _category4;
        public virtual Category Category4
        {
            get { return _category4; }
            set { SetField(ref _category4, value); }
        }


        /// <summary>
        /// Category4Items is recomputed per read, and ChangeItemSourceBinding("4", ...) signals
        /// bindings to fetch it again.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category4, this); }
        }
        /// <summary>
        /// Category5Id uses 504 on both paths and is mapped to cate5_id.
        /// </summary>
        int? _category5Id;
        [Column("cate5_id")]
        public int? Category5Id
        {
            get { return TermUtils.GetValue(_category5Id, 504, this); }
            set { SetField(ref _category5Id, TermUtils.ValueForSet(value, 504, this)); }
        }


        /// <summary>
        /// 分類５参照用
        /// </summary>
        Category _category5;
        /// <summary>
        /// The Category5 property stores into _category5 through SetField, with no TermUtils
        /// number.
        /// </summary>
        public virtual Category Category5
        {
            get { return _category5; }
            set { SetField(ref _category5, value); }
        }


        /// <summary>
        /// Category5Items is rebuilt on each read for the Category5 name, and the "5" case
        /// refreshes it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category5, this); }
        }
        /// <summary>
        /// Category6Id passes 505 (499 + 6), mapped to cate6_id.
        /// </summary>
        int? _category6Id;
        [Column("cate6_id")]
        public int? Category6Id
        {
            get { return TermUtils.GetValue(_category6Id, 505, this); }
            set { SetField(ref _category6Id, TermUtils.ValueForSet(value, 505, this)); }
        }

        /// <summary>
        /// The Category6 object is kept apart from Category6Id.
        /// </summary>
        Category _category6;
        public virtual Category Category6
        {
            get { return _category6; }
            set { SetField(ref _category6, value); }
        }


        /// <summary>
        /// Category6Items calls GetComboBoxItems with InfoTypes.B and Category6 on every read and
        /// is announced by the "6" case.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category6, this); }
        }
        /// <summary>
        /// Category7Id uses 506 on read and write, mapped to cate7_id.
        /// </summary>
        int? _category7Id;
        [Column("cate7_id")]
        public int? Category7Id
        {
            get { return TermUtils.GetValue(_category7Id, 506, this); }
            set { SetField(ref _category7Id, TermUtils.ValueForSet(value, 506, this)); }
        }

        /// <summary>
        /// Category7 object, set without TermUtils.
        /// </summary>
        Category _category7;
        public virtual Category Category7
        {
            get { return _category7; }
            set { SetField(ref _category7, value); }
        }


        /// <summary>
        /// Category7Items is rebuilt per read. ChangeItemSourceBinding("7", ...) raises its change
        /// event.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category7, this); }
        }
        /// <summary>
        /// Category8Id passes 507 (499 + 8), mapped to cate8_id.
        /// </summary>
        int? _category8Id;
        [Column("cate8_id")]
        public int? Category8Id
        {
            get { return TermUtils.GetValue(_category8Id, 507, this); }
            set { SetField(ref _category8Id, TermUtils.ValueForSet(value, 507, this)); }
        }

        /// <summary>
        /// The Category8 object is stored independently of Category8Id.
        /// </summary>
        Category _category8;
        public virtual Category Category8
        {
            get { return _category8; }
            set { SetField(ref _category8, value); }
        }


        /// <summary>
        /// Category8Items is recomputed on each read and refreshed by the "8" case.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category8, this); }
        }
        /// <summary>
        /// Category9Id uses 508, mapped to cate9_id.
        /// </summary>
        int? _category9Id;
        [Column("cate9_id")]
        public int? Category9Id
        {
            get { return TermUtils.GetValue(_category9Id, 508, this); }
            set { SetField(ref _category9Id, TermUtils.ValueForSet(value, 508, this)); }
        }

        /// <summary>
        /// Category9 object, stored through SetField alone.
        /// </summary>
        Category _category9;
        public virtual Category Category9
        {
            get { return _category9; }
            set { SetField(ref _category9, value); }
        }


        /// <summary>
        /// Category9Items calls CategoryUtils each time it is read, and the "9" case announces it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category9, this); }
        }
        /// <summary>
        /// Category10Id passes 509 (499 + 10), mapped to cate10_id.
        /// </summary>
        int? _category10Id;
        [Column("cate10_id")]
        public int? Category10Id
        {
            get { return TermUtils.GetValue(_category10Id, 509, this); }
            set { SetField(ref _category10Id, TermUtils.ValueForSet(value, 509, this)); }
        }

        /// <summary>
        /// The Category10 object bypasses TermUtils and is not synced with Category10Id here.
        /// </summary>
        Category _category10;
        public virtual Category Category10
        {
            get { return _category10; }
            set { SetField(ref _category10, value); }
        }


        /// <summary>
        /// Category10Items is rebuilt per read and refreshed through ChangeItemSourceBinding("10",
        /// ...).
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category10, this); }
        }
        /// <summary>
        /// Category11Id uses 510 on read and write, mapped to cate11_id.
        /// </summary>
        int? _category11Id;
        [Column("cate11_id")]
        public int? Category11Id
        {
            get { return TermUtils.GetValue(_category11Id, 510, this); }
            set { SetField(ref _category11Id, TermUtils.ValueForSet(value, 510, this)); }
        }

        /// <summary>
        /// Category11 object, kept apart from its id.
        /// </summary>
        Category _category11;
        public virtual Category Category11
        {
            get { return _category11; }
            set { SetField(ref _category11, value); }
        }


        /// <summary>
        /// Category11Items is recomputed for the Category11 name on every read, and the "11" case
        /// raises it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category11, this); }
        }
        /// <summary>
        /// Category12Id passes 511 (499 + 12), mapped to cate12_id.
        /// </summary>
        int? _category12Id;
        [Column("cate12_id")]
        public int? Category12Id
        {
            get { return TermUtils.GetValue(_category12Id, 511, this); }
            set { SetField(ref _category12Id, TermUtils.ValueForSet(value, 511, this)); }
        }

        /// <summary>
        /// The Category12 object is stored without a TermUtils number.
        /// </summary>
        Category _category12;
        public virtual Category Category12
        {
            get { return _category12; }
            set { SetField(ref _category12, value); }
        }


        /// <summary>
        /// Category12Items calls GetComboBoxItems on each read and is refreshed by the "12" case.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category12, this); }
        }
        /// <summary>
        /// Category13Id uses 512, mapped to cate13_id.
        /// </summary>
        int? _category13Id;
        [Column("cate13_id")]
        public int? Category13Id
        {
            get { return TermUtils.GetValue(_category13Id, 512, this); }
            set { SetField(ref _category13Id, TermUtils.ValueForSet(value, 512, this)); }
        }

        /// <summary>
        /// Category13 object, independent of Category13Id in this class.
        /// </summary>
        Category _category13;
        public virtual Category Category13
        {
            get { return _category13; }
            set { SetField(ref _category13, value); }
        }


        /// <summary>
        /// Category13Items is rebuilt per read, and ChangeItemSourceBinding("13", ...) announces
        /// it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category13, this); }
        }
        /// <summary>
        /// Category14Id passes 513 (499 + 14), mapped to cate14_id.
        /// </summary>
        int? _category14Id;
        [Column("cate14_id")]
        public int? Category14Id
        {
            get { return TermUtils.GetValue(_category14Id, 513, this); }
            set { SetField(ref _category14Id, TermUtils.ValueForSet(value, 513, this)); }
        }

        /// <summary>
        /// The Category14 object is set through SetField only.
        /// </summary>
        Category _category14;
        public virtual Category Category14
        {
            get { return _category14; }
            set { SetField(ref _category14, value); }
        }


        /// <summary>
        /// Category14Items is recomputed on every read and refreshed by the "14" case.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category14, this); }
        }
        /// <summary>
        /// Category15Id uses 514 on read and write, mapped to cate15_id.
        /// </summary>
        int? _category15Id;
        [Column("cate15_id")]
        public int? Category15Id
        {
            get { return TermUtils.GetValue(_category15Id, 514, this); }
            set { SetField(ref _category15Id, TermUtils.ValueForSet(value, 514, this)); }
        }

        /// <summary>
        /// Category15 object, stored apart from its id.
        /// </summary>
        Category _category15;
        public virtual Category Category15
        {
            get { return _category15; }
            set { SetField(ref _category15, value); }
        }


        /// <summary>
        /// Category15Items calls CategoryUtils each read, and the "15" case raises its change
        /// event.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category15, this); }
        }
        /// <summary>
        /// Category16Id passes 515 (499 + 16), mapped to cate16_id.
        /// </summary>
        int? _category16Id;
        [Column("cate16_id")]
        public int? Category16Id
        {
            get { return TermUtils.GetValue(_category16Id, 515, this); }
            set { SetField(ref _category16Id, TermUtils.ValueForSet(value, 515, this)); }
        }

        /// <summary>
        /// The Category16 object bypasses TermUtils.
        /// </summary>
        Category _category16;
        public virtual Category Category16
        {
            get { return _category16; }
            set { SetField(ref _category16, value); }
        }


        /// <summary>
        /// Category16Items is rebuilt per read and refreshed by ChangeItemSourceBinding("16", ...).
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category16, this); }
        }
        /// <summary>
        /// Category17Id uses 516, mapped to cate17_id.
        /// </summary>
        int? _category17Id;
        [Column("cate17_id")]
        public int? Category17Id
        {
            get { return TermUtils.GetValue(_category17Id, 516, this); }
            set { SetField(ref _category17Id, TermUtils.ValueForSet(value, 516, this)); }
        }

        /// <summary>
        /// Category17 object, not linked to Category17Id here.
        /// </summary>
        Category _category17;
        public virtual Category Category17
        {
            get { return _category17; }
            set { SetField(ref _category17, value); }
        }


        /// <summary>
        /// Category17Items is recomputed for the Category17 name on each read and announced by the
        /// "17" case.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category17, this); }
        }
        /// <summary>
        /// Category18Id passes 517 (499 + 18), mapped to cate18_id.
        /// </summary>
        int? _category18Id;
        [Column("cate18_id")]
        public int? Category18Id
        {
            get { return TermUtils.GetValue(_category18Id, 517, this); }
            set { SetField(ref _category18Id, TermUtils.ValueForSet(value, 517, this)); }
        }

        /// <summary>
        /// The Category18 object is stored through SetField alone.
        /// </summary>
        Category _category18;
        public virtual Category Category18
        {
            get { return _category18; }
            set { SetField(ref _category18, value); }
        }


        /// <summary>
        /// Category18Items calls GetComboBoxItems on every read, and the "18" case refreshes it.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category18, this); }
        }
        /// <summary>
        /// Category19Id uses 518 on read and write, mapped to cate19_id.
        /// </summary>
        int? _category19Id;
        [Column("cate19_id")]
        public int? Category19Id
        {
            get { return TermUtils.GetValue(_category19Id, 518, this); }
            set { SetField(ref _category19Id, TermUtils.ValueForSet(value, 518, this)); }
        }

        /// <summary>
        /// Category19 object, kept apart from its id.
        /// </summary>
        Category _category19;
        public virtual Category Category19
        {
            get { return _category19; }
            set { SetField(ref _category19, value); }
        }


        /// <summary>
        /// Category19Items is rebuilt per read and raised by ChangeItemSourceBinding("19", ...).
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category19, this); }
        }
        /// <summary>
        /// Category20Id passes 519 (499 + 20), the last category number, mapped to cate20_id.
        /// </summary>
        int? _category20Id;
        [Column("cate20_id")]
        public int? Category20Id
        {
            get { return TermUtils.GetValue(_category20Id, 519, this); }
            set { SetField(ref _category20Id, TermUtils.ValueForSet(value, 519, this)); }
        }

        /// <summary>
        /// The Category20 object bypasses TermUtils like the other category objects.
        /// </summary>
        Category _category20;
        public virtual Category Category20
        {
            get { return _category20; }
            set { SetField(ref _category20, value); }
        }


        /// <summary>
        /// Category20Items is recomputed on each read and refreshed by the "20" case, the highest
        /// case the switch handles.
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items
        {
            get { return CategoryUtils.GetComboBoxItems(InfoTypes.B, CategoryNames.Category20, this); }
        }
        /// <summary>
        /// Period1 uses 520, the last number in the class, and maps to column period1. The Date1
        /// setter writes it from DateUtils.GetPeriod. Because it also has its own public setter,
        /// assigning Period1 directly leaves Date1 unchanged.
        /// </summary>
        int? _period1 = null;
        [Column("period1")]
        public int? Period1
        {
            get { return TermUtils.GetValue(_period1, 520, this); }
            set { SetField(ref _period1, TermUtils.ValueForSet(value, 520, this)); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Context is a plain auto-property assigned by ChangeItemSourceBinding. It raises no
        /// change event when set.
        /// </summary>
        public PrisarixEntities Context { get; set; }
        /// <summary>
        /// Stores the given context on this instance, then raises a change event for the one
        /// CategoryNItems list named by tgtCategory, so bindings re-read that list. For example,
        /// ("7", ctx) sets Context to ctx and raises Category7Items. The category lists are
        /// otherwise never announced by this class.
        /// </summary>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // Any exception thrown while assigning Context or raising the event, including one
            // from an event handler, is caught below and discarded, so the caller always returns
            // normally.
            try
            {
                // Context is assigned before the event is raised, so any handler that re-reads the
                // list finds this instance already holding the new context.
                Context = context;

                // The match is on exact strings "1" to "20". A value such as "07", "21" or an
                // empty string falls to the default and only updates Context; a null string also
                // goes to the default without throwing.
                switch (tgtCategory)
                {
                    // Each case raises exactly one list name, so refreshing several categories
                    // needs one call per category.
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
                    // Unmatched values do nothing beyond the Context assignment already done.
                    default:
                        break;
                }

            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Category1Order asks CategoryUtils.GetCategoryOrder for Category1Id, read through its
        /// getter and so after TermUtils.GetValue with 500, together with the Category1 name and
        /// this instance. Nothing in this class raises a change event for any CategoryNOrder, so a
        /// binding is not told when Category1Id changes.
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
        /// Category2Order passes Category2Id (via TermUtils with 501) and the Category2 name, and
        /// is recomputed on every read.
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
        /// Category3Order is derived from Category3Id and the Category3 name. It is NotMapped and
        /// never stored.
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
        /// Category4Order reads Category4Id through its getter, so number 503 applies before
        /// CategoryUtils runs.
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
        /// Category5Order is computed per read from Category5Id and the Category5 name.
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
        /// Category6Order depends on Category6Id (number 505) and raises no event of its own.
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
        /// Category7Order is derived from Category7Id and the Category7 name on each read.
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
        /// Category8Order passes Category8Id, read with 507, to CategoryUtils.GetCategoryOrder.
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
        /// Category9Order is recomputed from Category9Id every time it is read.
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
        /// Category10Order uses Category10Id (number 509) and the Category10 name.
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
        /// Category11Order is NotMapped and derived from Category11Id per read.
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
        /// Category12Order passes Category12Id, read with 511, and this instance to CategoryUtils.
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
        /// Category13Order is computed from Category13Id and the Category13 name.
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
        /// Category14Order reads Category14Id through TermUtils with 513 before the lookup.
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
        /// Category15Order is derived per read from Category15Id.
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
        /// Category16Order uses Category16Id (number 515) and raises no change event.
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
        /// Category17Order is recomputed from Category17Id and the Category17 name on each read.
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
        /// Category18Order passes Category18Id, read with 517, to GetCategoryOrder.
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
        /// Category19Order is derived from Category19Id every time it is read.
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
        /// Category20Order is the last order property, computed from Category20Id (number 519) and
        /// the Category20 name.
        /// </summary>
        [NotMapped]
        public int? Category20Order
        {
            get
            {
                return CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
            }

        }
        #endregion

        /// <summary>
        /// Type is get-only and fixed to InfoTypes.B, the same value passed to every
        /// GetComboBoxItems call above. It is NotMapped, so it is not stored in a column.
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.B;

        /// <summary>
        /// The constructor does nothing, so a new instance has only the field initializers: null
        /// for the nullable slots and strings, false for the bools, and no Context until
        /// ChangeItemSourceBinding sets one.
        /// </summary>
        public InfoB()
        {
        }

    }
}
