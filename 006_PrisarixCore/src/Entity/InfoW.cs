/*
 * Holds one record of kind W as a fixed grid of numbered slots: 100 texts, 20 decimals, 20
 * integers, 20 flags, 20 dates, 20 times, 20 category ids and one period, each mapped to its own
 * column. Each of these slots reads its backing field through TermUtils.GetValue and writes
 * through TermUtils.ValueForSet, passing a slot number unique within the class and the owning
 * instance. The inherited SetField then stores the result, and its bool return gates any follow-up
 * work. Text setters follow up by notifying the computed TextShortN, and the Date1 setter
 * recomputes Period1 and updates Base.Date. Category item lists and sort orders are computed on
 * each read through CategoryUtils, and ChangeItemSourceBinding stores a Context before it asks
 * bindings to re-read one category's item list.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Prisarix.Core.Entity;

/// <summary>
/// 取引先情報
/// </summary>
public class InfoW : InfoBase, InfoInterface, ISystemProperty
{

    /// <summary>
    /// Backing value for the Check flag. Unlike Check1 to Check20, it bypasses TermUtils, so reads
    /// and writes go straight to this field.
    /// </summary>
    private bool _check;
    /// <summary>
    /// NotMapped keeps Check out of the column mapping, so the flag lives only in memory and starts
    /// false on every new instance.
    /// </summary>
    [NotMapped]
    public bool Check { get => _check; set => SetField(ref _check, value); }

    /// <summary>
    /// ID
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    /// <summary>
    /// テキスト１
    /// </summary>
    private string? _text1;

    /// <summary>
    /// テキスト１
    /// </summary>
    [Column("text1")]
    public string? Text1
    {
        // Reads go through TermUtils.GetValue with this slot's number and the owning instance, so
        // callers get that method's result rather than _text1 itself. Text slot n uses 6599 + n,
        // here 6599 + 1 = 6600. The setter below must use the same number, or a value would be
        // written under one number and read back under another.
        get => TermUtils.GetValue(_text1, 6600, this);
        // The incoming text is first passed through TermUtils.ValueForSet, so what lands in _text1
        // is that method's output, which may differ from what the caller assigned.
        set
        {
            // SetField's bool result decides whether the dependent short form is refreshed. When
            // it returns false, nothing further happens in this setter.
            if (SetField(ref _text1, TermUtils.ValueForSet(value, 6600, this)))
            {
                // TextShort1 has no backing field and is computed from Text1 on each read.
                // Bindings to it refresh only when this notification is raised, so without it a
                // stale short text would stay on screen after Text1 changes.
                OnPropertyChanged(nameof(TextShort1));
            }
        }

    }

    /// <summary>
    /// テキスト２
    /// </summary>
    private string? _text2;

    /// <summary>
    /// テキスト２
    /// </summary>
    [Column("text2")]
    public string? Text2
    {
        // 6601 = 6599 + 2. This getter runs again every time TextShort2 is read, because that
        // property is computed from Text2.
        get => TermUtils.GetValue(_text2, 6601, this);
        set
        {
            // Only a true result from SetField raises the TextShort2 notification, so reassigning
            // a value that SetField treats as unchanged leaves the short form silent.
            if (SetField(ref _text2, TermUtils.ValueForSet(value, 6601, this)))
            {
                OnPropertyChanged(nameof(TextShort2));
            }
        }
    }

    /// <summary>
    /// テキスト３
    /// </summary>
    private string? _text3;

    /// <summary>
    /// テキスト３
    /// </summary>
    [Column("text3")]
    public string? Text3
    {
        // 6602 = 6599 + 3. A null _text3 is handed to GetValue as is, so what a reader sees for an
        // empty slot is decided by TermUtils, not by this class.
        get => TermUtils.GetValue(_text3, 6602, this);
        set
        {
            // ValueForSet runs before SetField, so SetField compares against the transformed
            // value, not the raw assignment.
            if (SetField(ref _text3, TermUtils.ValueForSet(value, 6602, this)))
            {
                OnPropertyChanged(nameof(TextShort3));
            }
        }
    }

    /// <summary>
    /// テキスト４
    /// </summary>
    private string? _text4;

    /// <summary>
    /// テキスト４
    /// </summary>
    [Column("text4")]
    public string? Text4
    {
        // Slot number 6603 (6599 + 4). The getter and the setter both hand TermUtils this instance
        // alongside the number.
        get => TermUtils.GetValue(_text4, 6603, this);
        set
        {
            if (SetField(ref _text4, TermUtils.ValueForSet(value, 6603, this)))
            {
                // Raised only after _text4 has been updated, so a handler that reads TextShort4
                // gets the short form of the new text.
                OnPropertyChanged(nameof(TextShort4));
            }
        }
    }

    /// <summary>
    /// テキスト５
    /// </summary>
    private string? _text5;

    /// <summary>
    /// テキスト５
    /// </summary>
    [Column("text5")]
    public string? Text5
    {
        // 6604 = 6599 + 5. Numbers 6600 to 6699 cover Text1 to Text100 without gaps, and 6700
        // onward already belongs to the numeric slots, so a new text slot would need a number
        // outside both runs.
        get => TermUtils.GetValue(_text5, 6604, this);
        set
        {
            // This branch adds a notification only for TextShort5; no line here raises one named
            // Text5.
            if (SetField(ref _text5, TermUtils.ValueForSet(value, 6604, this)))
            {
                OnPropertyChanged(nameof(TextShort5));
            }
        }
    }

    /// <summary>
    /// テキスト６
    /// </summary>
    private string? _text6;

    /// <summary>
    /// テキスト６
    /// </summary>
    [Column("text6")]
    public string? Text6
    {
        // 6605 = 6599 + 6. The getter reads the field _text6, not the property Text6, so it cannot
        // recurse into itself.
        get => TermUtils.GetValue(_text6, 6605, this);
        set
        {
            // If SetField reports no change, a bound TextShort6 keeps its last value, which still
            // matches because Text6 did not change either.
            if (SetField(ref _text6, TermUtils.ValueForSet(value, 6605, this)))
            {
                OnPropertyChanged(nameof(TextShort6));
            }
        }
    }

    /// <summary>
    /// テキスト７
    /// </summary>
    private string? _text7;

    /// <summary>
    /// テキスト７
    /// </summary>
    [Column("text7")]
    public string? Text7
    {
        // Uses 6606 (6599 + 7). Reusing a neighbour's number here, such as 6605, would make Text7
        // share TermUtils handling with Text6.
        get => TermUtils.GetValue(_text7, 6606, this);
        set
        {
            // The ref argument lets SetField write _text7 directly, so the public Text7 setter is
            // not entered a second time.
            if (SetField(ref _text7, TermUtils.ValueForSet(value, 6606, this)))
            {
                OnPropertyChanged(nameof(TextShort7));
            }
        }
    }

    /// <summary>
    /// テキスト８
    /// </summary>
    private string? _text8;

    /// <summary>
    /// テキスト８
    /// </summary>
    [Column("text8")]
    public string? Text8
    {
        // 6607 = 6599 + 8. GetValue receives _text8 by value, so a read cannot reassign the field.
        get => TermUtils.GetValue(_text8, 6607, this);
        set
        {
            // TextShort8 is derived through the getter, so after this notification it shows
            // GetValue applied to the newly stored value, not the raw assignment.
            if (SetField(ref _text8, TermUtils.ValueForSet(value, 6607, this)))
            {
                OnPropertyChanged(nameof(TextShort8));
            }
        }
    }

    /// <summary>
    /// テキスト９
    /// </summary>
    private string? _text9;

    /// <summary>
    /// テキスト９
    /// </summary>
    [Column("text9")]
    public string? Text9
    {
        // 6608 = 6599 + 9. The result is what the column-mapped property Text9 exposes to any
        // reader of the instance.
        get => TermUtils.GetValue(_text9, 6608, this);
        set
        {
            // A setter call whose transformed value SetField rejects leaves both _text9 and
            // TextShort9 untouched.
            if (SetField(ref _text9, TermUtils.ValueForSet(value, 6608, this)))
            {
                OnPropertyChanged(nameof(TextShort9));
            }
        }
    }

    /// <summary>
    /// テキスト１０
    /// </summary>
    private string? _text10;

    /// <summary>
    /// テキスト１０
    /// </summary>
    [Column("text10")]
    public string? Text10
    {
        // 6609 = 6599 + 10. The number grows by one per slot, so Text10 sits ten places into the
        // text run.
        get => TermUtils.GetValue(_text10, 6609, this);
        set
        {
            // TextShort10 is refreshed only from here; nothing else in the class names it in a
            // notification.
            if (SetField(ref _text10, TermUtils.ValueForSet(value, 6609, this)))
            {
                OnPropertyChanged(nameof(TextShort10));
            }
        }
    }

    /// <summary>
    /// テキスト１１
    /// </summary>
    private string? _text11;

    /// <summary>
    /// テキスト１１
    /// </summary>
    [Column("text11")]
    public string? Text11
    {
        // 6610 = 6599 + 11.
        get => TermUtils.GetValue(_text11, 6610, this);
        set
        {
            // Same gate as the other text slots: ValueForSet with 6610, then SetField, then the
            // short-form notification only on a true result.
            if (SetField(ref _text11, TermUtils.ValueForSet(value, 6610, this)))
            {
                OnPropertyChanged(nameof(TextShort11));
            }
        }
    }

    /// <summary>
    /// テキスト１２
    /// </summary>
    private string? _text12;

    /// <summary>
    /// テキスト１２
    /// </summary>
    [Column("text12")]
    public string? Text12
    {
        // 6611 = 6599 + 12. Getter and setter carry the same number, so a value written through
        // ValueForSet is read back through GetValue under the same key.
        get => TermUtils.GetValue(_text12, 6611, this);
        set
        {
            // The transformed value, not the assigned one, decides whether TextShort12 is
            // notified.
            if (SetField(ref _text12, TermUtils.ValueForSet(value, 6611, this)))
            {
                OnPropertyChanged(nameof(TextShort12));
            }
        }
    }

    /// <summary>
    /// テキスト１３
    /// </summary>
    private string? _text13;

    /// <summary>
    /// テキスト１３
    /// </summary>
    [Column("text13")]
    public string? Text13
    {
        // 6612 = 6599 + 13.
        get => TermUtils.GetValue(_text13, 6612, this);
        set
        {
            // Assigning null still goes through ValueForSet with 6612 before SetField sees it.
            if (SetField(ref _text13, TermUtils.ValueForSet(value, 6612, this)))
            {
                OnPropertyChanged(nameof(TextShort13));
            }
        }
    }

    /// <summary>
    /// テキスト１４
    /// </summary>
    private string? _text14;

    /// <summary>
    /// テキスト１４
    /// </summary>
    [Column("text14")]
    public string? Text14
    {
        // 6613 = 6599 + 14. This getter is also the input of TextShort14 below.
        get => TermUtils.GetValue(_text14, 6613, this);
        set
        {
            // When SetField returns true, the follow-up notification names TextShort14 by nameof,
            // so renaming that property keeps this call in step.
            if (SetField(ref _text14, TermUtils.ValueForSet(value, 6613, this)))
            {
                OnPropertyChanged(nameof(TextShort14));
            }
        }
    }

    /// <summary>
    /// テキスト１５
    /// </summary>
    private string? _text15;

    /// <summary>
    /// テキスト１５
    /// </summary>
    [Column("text15")]
    public string? Text15
    {
        // 6614 = 6599 + 15.
        get => TermUtils.GetValue(_text15, 6614, this);
        set
        {
            // A false result from SetField skips the TextShort15 notification entirely.
            if (SetField(ref _text15, TermUtils.ValueForSet(value, 6614, this)))
            {
                OnPropertyChanged(nameof(TextShort15));
            }
        }
    }

    /// <summary>
    /// テキスト１６
    /// </summary>
    private string? _text16;

    /// <summary>
    /// テキスト１６
    /// </summary>
    [Column("text16")]
    public string? Text16
    {
        // 6615 = 6599 + 16. The first sixteen text slots therefore span 6600 to 6615.
        get => TermUtils.GetValue(_text16, 6615, this);
        set
        {
            // The order matters: the field is stored before TextShort16 is announced, so listeners
            // read the new value.
            if (SetField(ref _text16, TermUtils.ValueForSet(value, 6615, this)))
            {
                OnPropertyChanged(nameof(TextShort16));
            }
        }
    }

    /// <summary>
    /// テキスト１７
    /// </summary>
    private string? _text17;

    /// <summary>
    /// テキスト１７
    /// </summary>
    [Column("text17")]
    public string? Text17
    {
        // 6616 = 6599 + 17.
        get => TermUtils.GetValue(_text17, 6616, this);
        set
        {
            // ValueForSet receives this instance, so any decision it makes can depend on the
            // record being edited, not only on the value.
            if (SetField(ref _text17, TermUtils.ValueForSet(value, 6616, this)))
            {
                OnPropertyChanged(nameof(TextShort17));
            }
        }
    }

    /// <summary>
    /// テキスト１８
    /// </summary>
    private string? _text18;

    /// <summary>
    /// テキスト１８
    /// </summary>
    [Column("text18")]
    public string? Text18
    {
        // 6617 = 6599 + 18. A read returns whatever GetValue yields for the stored _text18.
        get => TermUtils.GetValue(_text18, 6617, this);
        set
        {
            // Only this branch connects Text18 to its short form; removing it would leave
            // TextShort18 bindings stale.
            if (SetField(ref _text18, TermUtils.ValueForSet(value, 6617, this)))
            {
                OnPropertyChanged(nameof(TextShort18));
            }
        }
    }

    /// <summary>
    /// テキスト１９
    /// </summary>
    private string? _text19;

    /// <summary>
    /// テキスト１９
    /// </summary>
    [Column("text19")]
    public string? Text19
    {
        // 6618 = 6599 + 19.
        get => TermUtils.GetValue(_text19, 6618, this);
        set
        {
            // The notification for TextShort19 depends on SetField's result, not on whether the
            // caller's value differed.
            if (SetField(ref _text19, TermUtils.ValueForSet(value, 6618, this)))
            {
                OnPropertyChanged(nameof(TextShort19));
            }
        }
    }

    /// <summary>
    /// テキスト２０
    /// </summary>
    private string? _text20;

    /// <summary>
    /// テキスト２０
    /// </summary>
    [Column("text20")]
    public string? Text20
    {
        // 6619 = 6599 + 20.
        get => TermUtils.GetValue(_text20, 6619, this);
        set
        {
            // Follows the same three steps as Text1: transform, store, then notify TextShort20 on
            // change.
            if (SetField(ref _text20, TermUtils.ValueForSet(value, 6619, this)))
            {
                OnPropertyChanged(nameof(TextShort20));
            }
        }
    }

    /// <summary>
    /// テキスト２１
    /// </summary>
    private string? _text21;

    /// <summary>
    /// テキスト２１
    /// </summary>
    [Column("text21")]
    public string? Text21
    {
        // 6620 = 6599 + 21. The number keeps its place 21 steps from the start of the text run.
        get => TermUtils.GetValue(_text21, 6620, this);
        set
        {
            // TextShort21 is read through Text21, so this notification makes a view re-run
            // GetValue and then GetTextShort.
            if (SetField(ref _text21, TermUtils.ValueForSet(value, 6620, this)))
            {
                OnPropertyChanged(nameof(TextShort21));
            }
        }
    }

    /// <summary>
    /// テキスト２２
    /// </summary>
    private string? _text22;

    /// <summary>
    /// テキスト２２
    /// </summary>
    [Column("text22")]
    public string? Text22
    {
        // 6621 = 6599 + 22.
        get => TermUtils.GetValue(_text22, 6621, this);
        set
        {
            // An unchanged assignment does not trigger a TextShort22 refresh.
            if (SetField(ref _text22, TermUtils.ValueForSet(value, 6621, this)))
            {
                OnPropertyChanged(nameof(TextShort22));
            }
        }
    }

    /// <summary>
    /// テキスト２３
    /// </summary>
    private string? _text23;

    /// <summary>
    /// テキスト２３
    /// </summary>
    [Column("text23")]
    public string? Text23
    {
        // 6622 = 6599 + 23. Reading Text23 never writes _text23, because the field is passed to
        // GetValue by value.
        get => TermUtils.GetValue(_text23, 6622, this);
        set
        {
            // Stores ValueForSet's output under 6622 and announces TextShort23 only when that
            // store took effect.
            if (SetField(ref _text23, TermUtils.ValueForSet(value, 6622, this)))
            {
                OnPropertyChanged(nameof(TextShort23));
            }
        }
    }

    /// <summary>
    /// テキスト２４
    /// </summary>
    private string? _text24;

    /// <summary>
    /// テキスト２４
    /// </summary>
    [Column("text24")]
    public string? Text24
    {
        // 6623 = 6599 + 24.
        get => TermUtils.GetValue(_text24, 6623, this);
        set
        {
            // For Text24, TextShort24 is the only derived property in the class, so it is the only
            // extra name notified.
            if (SetField(ref _text24, TermUtils.ValueForSet(value, 6623, this)))
            {
                OnPropertyChanged(nameof(TextShort24));
            }
        }
    }

    /// <summary>
    /// テキスト２５
    /// </summary>
    private string? _text25;

    /// <summary>
    /// テキスト２５
    /// </summary>
    [Column("text25")]
    public string? Text25
    {
        // 6624 = 6599 + 25. Slots one quarter of the way through the text run sit at 6624.
        get => TermUtils.GetValue(_text25, 6624, this);
        set
        {
            // Skips the TextShort25 notification whenever SetField returns false.
            if (SetField(ref _text25, TermUtils.ValueForSet(value, 6624, this)))
            {
                OnPropertyChanged(nameof(TextShort25));
            }
        }
    }

    /// <summary>
    /// テキスト２６
    /// </summary>
    private string? _text26;

    /// <summary>
    /// テキスト２６
    /// </summary>
    [Column("text26")]
    public string? Text26
    {
        // 6625 = 6599 + 26.
        get => TermUtils.GetValue(_text26, 6625, this);
        set
        {
            // The assigned value goes through ValueForSet first, so TextShort26 is derived from
            // the transformed text.
            if (SetField(ref _text26, TermUtils.ValueForSet(value, 6625, this)))
            {
                OnPropertyChanged(nameof(TextShort26));
            }
        }
    }

    /// <summary>
    /// テキスト２７
    /// </summary>
    private string? _text27;

    /// <summary>
    /// テキスト２７
    /// </summary>
    [Column("text27")]
    public string? Text27
    {
        // 6626 = 6599 + 27.
        get => TermUtils.GetValue(_text27, 6626, this);
        set
        {
            // A true result is required before TextShort27 is announced.
            if (SetField(ref _text27, TermUtils.ValueForSet(value, 6626, this)))
            {
                OnPropertyChanged(nameof(TextShort27));
            }
        }
    }

    /// <summary>
    /// テキスト２８
    /// </summary>
    private string? _text28;

    /// <summary>
    /// テキスト２８
    /// </summary>
    [Column("text28")]
    public string? Text28
    {
        // 6627 = 6599 + 28. This is the value the text28 column mapping exposes to readers.
        get => TermUtils.GetValue(_text28, 6627, this);
        set
        {
            // Transform with 6627, store, then notify TextShort28 only on change.
            if (SetField(ref _text28, TermUtils.ValueForSet(value, 6627, this)))
            {
                OnPropertyChanged(nameof(TextShort28));
            }
        }
    }

    /// <summary>
    /// テキスト２９
    /// </summary>
    private string? _text29;

    /// <summary>
    /// テキスト２９
    /// </summary>
    [Column("text29")]
    public string? Text29
    {
        // 6628 = 6599 + 29.
        get => TermUtils.GetValue(_text29, 6628, this);
        set
        {
            // Bindings on TextShort29 depend on this branch to learn that Text29 moved.
            if (SetField(ref _text29, TermUtils.ValueForSet(value, 6628, this)))
            {
                OnPropertyChanged(nameof(TextShort29));
            }
        }
    }

    /// <summary>
    /// テキスト３０
    /// </summary>
    private string? _text30;

    /// <summary>
    /// テキスト３０
    /// </summary>
    [Column("text30")]
    public string? Text30
    {
        // 6629 = 6599 + 30.
        get => TermUtils.GetValue(_text30, 6629, this);
        set
        {
            // The setter does not notify TextShort30 when the stored value stays the same.
            if (SetField(ref _text30, TermUtils.ValueForSet(value, 6629, this)))
            {
                OnPropertyChanged(nameof(TextShort30));
            }
        }
    }

    /// <summary>
    /// テキスト３１
    /// </summary>
    private string? _text31;

    /// <summary>
    /// テキスト３１
    /// </summary>
    [Column("text31")]
    public string? Text31
    {
        // 6630 = 6599 + 31.
        get => TermUtils.GetValue(_text31, 6630, this);
        set
        {
            // Same gate as the other text slots, keyed by 6630.
            if (SetField(ref _text31, TermUtils.ValueForSet(value, 6630, this)))
            {
                OnPropertyChanged(nameof(TextShort31));
            }
        }
    }

    /// <summary>
    /// テキスト３２
    /// </summary>
    private string? _text32;

    /// <summary>
    /// テキスト３２
    /// </summary>
    [Column("text32")]
    public string? Text32
    {
        // 6631 = 6599 + 32. A mismatch with the setter's number would split reads and writes
        // across two keys.
        get => TermUtils.GetValue(_text32, 6631, this);
        set
        {
            // The short-form refresh for TextShort32 runs only inside this branch.
            if (SetField(ref _text32, TermUtils.ValueForSet(value, 6631, this)))
            {
                OnPropertyChanged(nameof(TextShort32));
            }
        }
    }

    /// <summary>
    /// テキスト３３
    /// </summary>
    private string? _text33;

    /// <summary>
    /// テキスト３３
    /// </summary>
    [Column("text33")]
    public string? Text33
    {
        // 6632 = 6599 + 33.
        get => TermUtils.GetValue(_text33, 6632, this);
        set
        {
            // ValueForSet sees the assigned value and this instance before SetField decides
            // whether anything changed.
            if (SetField(ref _text33, TermUtils.ValueForSet(value, 6632, this)))
            {
                OnPropertyChanged(nameof(TextShort33));
            }
        }
    }

    /// <summary>
    /// テキスト３４
    /// </summary>
    private string? _text34;

    /// <summary>
    /// テキスト３４
    /// </summary>
    [Column("text34")]
    public string? Text34
    {
        // 6633 = 6599 + 34.
        get => TermUtils.GetValue(_text34, 6633, this);
        set
        {
            // Raises the TextShort34 notification after the store, never before it.
            if (SetField(ref _text34, TermUtils.ValueForSet(value, 6633, this)))
            {
                OnPropertyChanged(nameof(TextShort34));
            }
        }
    }

    /// <summary>
    /// テキスト３５
    /// </summary>
    private string? _text35;

    /// <summary>
    /// テキスト３５
    /// </summary>
    [Column("text35")]
    public string? Text35
    {
        // 6634 = 6599 + 35.
        get => TermUtils.GetValue(_text35, 6634, this);
        set
        {
            // A value that ValueForSet maps to the current content leaves TextShort35 untouched.
            if (SetField(ref _text35, TermUtils.ValueForSet(value, 6634, this)))
            {
                OnPropertyChanged(nameof(TextShort35));
            }
        }
    }

    /// <summary>
    /// テキスト３６
    /// </summary>
    private string? _text36;

    /// <summary>
    /// テキスト３６
    /// </summary>
    [Column("text36")]
    public string? Text36
    {
        // 6635 = 6599 + 36.
        get => TermUtils.GetValue(_text36, 6635, this);
        set
        {
            // Keyed by 6635 on both sides, matching the getter above.
            if (SetField(ref _text36, TermUtils.ValueForSet(value, 6635, this)))
            {
                OnPropertyChanged(nameof(TextShort36));
            }
        }
    }

    /// <summary>
    /// テキスト３７
    /// </summary>
    private string? _text37;

    /// <summary>
    /// テキスト３７
    /// </summary>
    [Column("text37")]
    public string? Text37
    {
        // 6636 = 6599 + 37. Every text slot follows this offset, which makes a wrong number easy
        // to spot by subtraction.
        get => TermUtils.GetValue(_text37, 6636, this);
        set
        {
            // TextShort37 refreshes only when SetField returns true here.
            if (SetField(ref _text37, TermUtils.ValueForSet(value, 6636, this)))
            {
                OnPropertyChanged(nameof(TextShort37));
            }
        }
    }

    /// <summary>
    /// テキスト３８
    /// </summary>
    private string? _text38;

    /// <summary>
    /// テキスト３８
    /// </summary>
    [Column("text38")]
    public string? Text38
    {
        // 6637 = 6599 + 38.
        get => TermUtils.GetValue(_text38, 6637, this);
        set
        {
            // Stores the transformed text and then announces TextShort38.
            if (SetField(ref _text38, TermUtils.ValueForSet(value, 6637, this)))
            {
                OnPropertyChanged(nameof(TextShort38));
            }
        }
    }

    /// <summary>
    /// テキスト３９
    /// </summary>
    private string? _text39;

    /// <summary>
    /// テキスト３９
    /// </summary>
    [Column("text39")]
    public string? Text39
    {
        // 6638 = 6599 + 39.
        get => TermUtils.GetValue(_text39, 6638, this);
        set
        {
            // An unchanged Text39 does not re-announce TextShort39.
            if (SetField(ref _text39, TermUtils.ValueForSet(value, 6638, this)))
            {
                OnPropertyChanged(nameof(TextShort39));
            }
        }
    }

    /// <summary>
    /// テキスト４０
    /// </summary>
    private string? _text40;

    /// <summary>
    /// テキスト４０
    /// </summary>
    [Column("text40")]
    public string? Text40
    {
        // 6639 = 6599 + 40. Slot 40 lands at 6639, 39 numbers past the first text slot's 6600.
        get => TermUtils.GetValue(_text40, 6639, this);
        set
        {
            // As with the other text setters, the TextShort40 notification is tied to a successful
            // store.
            if (SetField(ref _text40, TermUtils.ValueForSet(value, 6639, this)))
            {
                OnPropertyChanged(nameof(TextShort40));
            }
        }
    }

    /// <summary>
    /// テキスト４１
    /// </summary>
    private string? _text41;

    /// <summary>
    /// テキスト４１
    /// </summary>
    [Column("text41")]
    public string? Text41
    {
        // 6640 = 6599 + 41.
        get => TermUtils.GetValue(_text41, 6640, this);
        set
        {
            // Keyed by 6640, the same number the getter uses.
            if (SetField(ref _text41, TermUtils.ValueForSet(value, 6640, this)))
            {
                OnPropertyChanged(nameof(TextShort41));
            }
        }
    }

    /// <summary>
    /// テキスト４２
    /// </summary>
    private string? _text42;

    /// <summary>
    /// テキスト４２
    /// </summary>
    [Column("text42")]
    public string? Text42
    {
        // 6641 = 6599 + 42.
        get => TermUtils.GetValue(_text42, 6641, this);
        set
        {
            // Without this branch, TextShort42 would never be re-read by a binding after an edit.
            if (SetField(ref _text42, TermUtils.ValueForSet(value, 6641, this)))
            {
                OnPropertyChanged(nameof(TextShort42));
            }
        }
    }

    /// <summary>
    /// テキスト４３
    /// </summary>
    private string? _text43;

    /// <summary>
    /// テキスト４３
    /// </summary>
    [Column("text43")]
    public string? Text43
    {
        // 6642 = 6599 + 43.
        get => TermUtils.GetValue(_text43, 6642, this);
        set
        {
            // A false SetField result ends the setter with no further notification.
            if (SetField(ref _text43, TermUtils.ValueForSet(value, 6642, this)))
            {
                OnPropertyChanged(nameof(TextShort43));
            }
        }
    }

    /// <summary>
    /// テキスト４４
    /// </summary>
    private string? _text44;

    /// <summary>
    /// テキスト４４
    /// </summary>
    [Column("text44")]
    public string? Text44
    {
        // 6643 = 6599 + 44.
        get => TermUtils.GetValue(_text44, 6643, this);
        set
        {
            // The transformation runs before the comparison, so TextShort44 follows the stored
            // value.
            if (SetField(ref _text44, TermUtils.ValueForSet(value, 6643, this)))
            {
                OnPropertyChanged(nameof(TextShort44));
            }
        }
    }

    /// <summary>
    /// テキスト４５
    /// </summary>
    private string? _text45;

    /// <summary>
    /// テキスト４５
    /// </summary>
    [Column("text45")]
    public string? Text45
    {
        // 6644 = 6599 + 45.
        get => TermUtils.GetValue(_text45, 6644, this);
        set
        {
            // Same transform, store and notify sequence as the other text slots, keyed by 6644.
            if (SetField(ref _text45, TermUtils.ValueForSet(value, 6644, this)))
            {
                OnPropertyChanged(nameof(TextShort45));
            }
        }
    }

    /// <summary>
    /// テキスト４６
    /// </summary>
    private string? _text46;

    /// <summary>
    /// テキスト４６
    /// </summary>
    [Column("text46")]
    public string? Text46
    {
        // 6645 = 6599 + 46.
        get => TermUtils.GetValue(_text46, 6645, this);
        set
        {
            // TextShort46 is announced only when _text46 actually received a new value.
            if (SetField(ref _text46, TermUtils.ValueForSet(value, 6645, this)))
            {
                OnPropertyChanged(nameof(TextShort46));
            }
        }
    }

    /// <summary>
    /// テキスト４７
    /// </summary>
    private string? _text47;

    /// <summary>
    /// テキスト４７
    /// </summary>
    [Column("text47")]
    public string? Text47
    {
        // 6646 = 6599 + 47.
        get => TermUtils.GetValue(_text47, 6646, this);
        set
        {
            // Passes this instance to ValueForSet together with 6646.
            if (SetField(ref _text47, TermUtils.ValueForSet(value, 6646, this)))
            {
                OnPropertyChanged(nameof(TextShort47));
            }
        }
    }

    /// <summary>
    /// テキスト４８
    /// </summary>
    private string? _text48;

    /// <summary>
    /// テキスト４８
    /// </summary>
    [Column("text48")]
    public string? Text48
    {
        // 6647 = 6599 + 48.
        get => TermUtils.GetValue(_text48, 6647, this);
        set
        {
            // Notifies TextShort48 only on a true SetField result.
            if (SetField(ref _text48, TermUtils.ValueForSet(value, 6647, this)))
            {
                OnPropertyChanged(nameof(TextShort48));
            }
        }
    }

    /// <summary>
    /// テキスト４９
    /// </summary>
    private string? _text49;

    /// <summary>
    /// テキスト４９
    /// </summary>
    [Column("text49")]
    public string? Text49
    {
        // 6648 = 6599 + 49.
        get => TermUtils.GetValue(_text49, 6648, this);
        set
        {
            // Keyed by 6648 on the write side, matching the read side.
            if (SetField(ref _text49, TermUtils.ValueForSet(value, 6648, this)))
            {
                OnPropertyChanged(nameof(TextShort49));
            }
        }
    }

    /// <summary>
    /// テキスト５０
    /// </summary>
    private string? _text50;

    /// <summary>
    /// テキスト５０
    /// </summary>
    [Column("text50")]
    public string? Text50
    {
        // 6649 = 6599 + 50, the midpoint of the text run.
        get => TermUtils.GetValue(_text50, 6649, this);
        set
        {
            // The TextShort50 refresh depends on this branch alone.
            if (SetField(ref _text50, TermUtils.ValueForSet(value, 6649, this)))
            {
                OnPropertyChanged(nameof(TextShort50));
            }
        }
    }

    /// <summary>
    /// テキスト５１
    /// </summary>
    private string? _text51;

    /// <summary>
    /// テキスト５１
    /// </summary>
    [Column("text51")]
    public string? Text51
    {
        // 6650 = 6599 + 51.
        get => TermUtils.GetValue(_text51, 6650, this);
        set
        {
            // Assigning the same value twice raises the TextShort51 notification at most once,
            // provided SetField reports the second assignment as unchanged.
            if (SetField(ref _text51, TermUtils.ValueForSet(value, 6650, this)))
            {
                OnPropertyChanged(nameof(TextShort51));
            }
        }
    }

    /// <summary>
    /// テキスト５２
    /// </summary>
    private string? _text52;

    /// <summary>
    /// テキスト５２
    /// </summary>
    [Column("text52")]
    public string? Text52
    {
        // 6651 = 6599 + 52.
        get => TermUtils.GetValue(_text52, 6651, this);
        set
        {
            // Stores through SetField and notifies TextShort52 when that store reports a change.
            if (SetField(ref _text52, TermUtils.ValueForSet(value, 6651, this)))
            {
                OnPropertyChanged(nameof(TextShort52));
            }
        }
    }

    /// <summary>
    /// テキスト５３
    /// </summary>
    private string? _text53;

    /// <summary>
    /// テキスト５３
    /// </summary>
    [Column("text53")]
    public string? Text53
    {
        // 6652 = 6599 + 53.
        get => TermUtils.GetValue(_text53, 6652, this);
        set
        {
            // The short form TextShort53 is recomputed by readers after this notification.
            if (SetField(ref _text53, TermUtils.ValueForSet(value, 6652, this)))
            {
                OnPropertyChanged(nameof(TextShort53));
            }
        }
    }

    /// <summary>
    /// テキスト５４
    /// </summary>
    private string? _text54;

    /// <summary>
    /// テキスト５４
    /// </summary>
    [Column("text54")]
    public string? Text54
    {
        // 6653 = 6599 + 54.
        get => TermUtils.GetValue(_text54, 6653, this);
        set
        {
            // Keyed by 6653, the same as the getter.
            if (SetField(ref _text54, TermUtils.ValueForSet(value, 6653, this)))
            {
                OnPropertyChanged(nameof(TextShort54));
            }
        }
    }

    /// <summary>
    /// テキスト５５
    /// </summary>
    private string? _text55;

    /// <summary>
    /// テキスト５５
    /// </summary>
    [Column("text55")]
    public string? Text55
    {
        // 6654 = 6599 + 55.
        get => TermUtils.GetValue(_text55, 6654, this);
        set
        {
            // No TextShort55 notification when SetField returns false.
            if (SetField(ref _text55, TermUtils.ValueForSet(value, 6654, this)))
            {
                OnPropertyChanged(nameof(TextShort55));
            }
        }
    }

    /// <summary>
    /// テキスト５６
    /// </summary>
    private string? _text56;

    /// <summary>
    /// テキスト５６
    /// </summary>
    [Column("text56")]
    public string? Text56
    {
        // 6655 = 6599 + 56.
        get => TermUtils.GetValue(_text56, 6655, this);
        set
        {
            // ValueForSet's output, not the assigned text, is what SetField compares and stores.
            if (SetField(ref _text56, TermUtils.ValueForSet(value, 6655, this)))
            {
                OnPropertyChanged(nameof(TextShort56));
            }
        }
    }

    /// <summary>
    /// テキスト５７
    /// </summary>
    private string? _text57;

    /// <summary>
    /// テキスト５７
    /// </summary>
    [Column("text57")]
    public string? Text57
    {
        // 6656 = 6599 + 57.
        get => TermUtils.GetValue(_text57, 6656, this);
        set
        {
            // TextShort57 is refreshed here and nowhere else in the class.
            if (SetField(ref _text57, TermUtils.ValueForSet(value, 6656, this)))
            {
                OnPropertyChanged(nameof(TextShort57));
            }
        }
    }

    /// <summary>
    /// テキスト５８
    /// </summary>
    private string? _text58;

    /// <summary>
    /// テキスト５８
    /// </summary>
    [Column("text58")]
    public string? Text58
    {
        // 6657 = 6599 + 58.
        get => TermUtils.GetValue(_text58, 6657, this);
        set
        {
            // Transform with 6657, store, then announce TextShort58 on change.
            if (SetField(ref _text58, TermUtils.ValueForSet(value, 6657, this)))
            {
                OnPropertyChanged(nameof(TextShort58));
            }
        }
    }

    /// <summary>
    /// テキスト５９
    /// </summary>
    private string? _text59;

    /// <summary>
    /// テキスト５９
    /// </summary>
    [Column("text59")]
    public string? Text59
    {
        // 6658 = 6599 + 59.
        get => TermUtils.GetValue(_text59, 6658, this);
        set
        {
            // An unchanged Text59 leaves bindings on TextShort59 as they are.
            if (SetField(ref _text59, TermUtils.ValueForSet(value, 6658, this)))
            {
                OnPropertyChanged(nameof(TextShort59));
            }
        }
    }

    /// <summary>
    /// テキスト６０
    /// </summary>
    private string? _text60;

    /// <summary>
    /// テキスト６０
    /// </summary>
    [Column("text60")]
    public string? Text60
    {
        // 6659 = 6599 + 60.
        get => TermUtils.GetValue(_text60, 6659, this);
        set
        {
            // Keyed by 6659 on both sides.
            if (SetField(ref _text60, TermUtils.ValueForSet(value, 6659, this)))
            {
                OnPropertyChanged(nameof(TextShort60));
            }
        }
    }

    /// <summary>
    /// テキスト６１
    /// </summary>
    private string? _text61;

    /// <summary>
    /// テキスト６１
    /// </summary>
    [Column("text61")]
    public string? Text61
    {
        // 6660 = 6599 + 61.
        get => TermUtils.GetValue(_text61, 6660, this);
        set
        {
            // TextShort61 is notified only after a successful store.
            if (SetField(ref _text61, TermUtils.ValueForSet(value, 6660, this)))
            {
                OnPropertyChanged(nameof(TextShort61));
            }
        }
    }

    /// <summary>
    /// テキスト６２
    /// </summary>
    private string? _text62;

    /// <summary>
    /// テキスト６２
    /// </summary>
    [Column("text62")]
    public string? Text62
    {
        // 6661 = 6599 + 62.
        get => TermUtils.GetValue(_text62, 6661, this);
        set
        {
            // Same three-step setter as Text1, keyed by 6661.
            if (SetField(ref _text62, TermUtils.ValueForSet(value, 6661, this)))
            {
                OnPropertyChanged(nameof(TextShort62));
            }
        }
    }

    /// <summary>
    /// テキスト６３
    /// </summary>
    private string? _text63;

    /// <summary>
    /// テキスト６３
    /// </summary>
    [Column("text63")]
    public string? Text63
    {
        // 6662 = 6599 + 63.
        get => TermUtils.GetValue(_text63, 6662, this);
        set
        {
            // A false SetField result leaves TextShort63 silent.
            if (SetField(ref _text63, TermUtils.ValueForSet(value, 6662, this)))
            {
                OnPropertyChanged(nameof(TextShort63));
            }
        }
    }

    /// <summary>
    /// テキスト６４
    /// </summary>
    private string? _text64;

    /// <summary>
    /// テキスト６４
    /// </summary>
    [Column("text64")]
    public string? Text64
    {
        // 6663 = 6599 + 64.
        get => TermUtils.GetValue(_text64, 6663, this);
        set
        {
            // TextShort64 is computed from Text64, so it needs this explicit notification.
            if (SetField(ref _text64, TermUtils.ValueForSet(value, 6663, this)))
            {
                OnPropertyChanged(nameof(TextShort64));
            }
        }
    }

    /// <summary>
    /// テキスト６５
    /// </summary>
    private string? _text65;

    /// <summary>
    /// テキスト６５
    /// </summary>
    [Column("text65")]
    public string? Text65
    {
        // 6664 = 6599 + 65.
        get => TermUtils.GetValue(_text65, 6664, this);
        set
        {
            // Keyed by 6664, matching the getter.
            if (SetField(ref _text65, TermUtils.ValueForSet(value, 6664, this)))
            {
                OnPropertyChanged(nameof(TextShort65));
            }
        }
    }

    /// <summary>
    /// テキスト６６
    /// </summary>
    private string? _text66;

    /// <summary>
    /// テキスト６６
    /// </summary>
    [Column("text66")]
    public string? Text66
    {
        // 6665 = 6599 + 66.
        get => TermUtils.GetValue(_text66, 6665, this);
        set
        {
            // Announces TextShort66 only when the stored value changed.
            if (SetField(ref _text66, TermUtils.ValueForSet(value, 6665, this)))
            {
                OnPropertyChanged(nameof(TextShort66));
            }
        }
    }

    /// <summary>
    /// テキスト６７
    /// </summary>
    private string? _text67;

    /// <summary>
    /// テキスト６７
    /// </summary>
    [Column("text67")]
    public string? Text67
    {
        // 6666 = 6599 + 67.
        get => TermUtils.GetValue(_text67, 6666, this);
        set
        {
            // ValueForSet with 6666 runs before the change check.
            if (SetField(ref _text67, TermUtils.ValueForSet(value, 6666, this)))
            {
                OnPropertyChanged(nameof(TextShort67));
            }
        }
    }

    /// <summary>
    /// テキスト６８
    /// </summary>
    private string? _text68;

    /// <summary>
    /// テキスト６８
    /// </summary>
    [Column("text68")]
    public string? Text68
    {
        // 6667 = 6599 + 68.
        get => TermUtils.GetValue(_text68, 6667, this);
        set
        {
            // TextShort68 refreshes through this branch alone.
            if (SetField(ref _text68, TermUtils.ValueForSet(value, 6667, this)))
            {
                OnPropertyChanged(nameof(TextShort68));
            }
        }
    }

    /// <summary>
    /// テキスト６９
    /// </summary>
    private string? _text69;

    /// <summary>
    /// テキスト６９
    /// </summary>
    [Column("text69")]
    public string? Text69
    {
        // 6668 = 6599 + 69.
        get => TermUtils.GetValue(_text69, 6668, this);
        set
        {
            // No notification for TextShort69 on an unchanged value.
            if (SetField(ref _text69, TermUtils.ValueForSet(value, 6668, this)))
            {
                OnPropertyChanged(nameof(TextShort69));
            }
        }
    }

    /// <summary>
    /// テキスト７０
    /// </summary>
    private string? _text70;

    /// <summary>
    /// テキスト７０
    /// </summary>
    [Column("text70")]
    public string? Text70
    {
        // 6669 = 6599 + 70.
        get => TermUtils.GetValue(_text70, 6669, this);
        set
        {
            // Keyed by 6669, the same as the getter.
            if (SetField(ref _text70, TermUtils.ValueForSet(value, 6669, this)))
            {
                OnPropertyChanged(nameof(TextShort70));
            }
        }
    }

    /// <summary>
    /// テキスト７１
    /// </summary>
    private string? _text71;

    /// <summary>
    /// テキスト７１
    /// </summary>
    [Column("text71")]
    public string? Text71
    {
        // 6670 = 6599 + 71.
        get => TermUtils.GetValue(_text71, 6670, this);
        set
        {
            // Transform, store, then notify TextShort71 on change.
            if (SetField(ref _text71, TermUtils.ValueForSet(value, 6670, this)))
            {
                OnPropertyChanged(nameof(TextShort71));
            }
        }
    }

    /// <summary>
    /// テキスト７２
    /// </summary>
    private string? _text72;

    /// <summary>
    /// テキスト７２
    /// </summary>
    [Column("text72")]
    public string? Text72
    {
        // 6671 = 6599 + 72.
        get => TermUtils.GetValue(_text72, 6671, this);
        set
        {
            // A false result skips the TextShort72 notification.
            if (SetField(ref _text72, TermUtils.ValueForSet(value, 6671, this)))
            {
                OnPropertyChanged(nameof(TextShort72));
            }
        }
    }

    /// <summary>
    /// テキスト７３
    /// </summary>
    private string? _text73;

    /// <summary>
    /// テキスト７３
    /// </summary>
    [Column("text73")]
    public string? Text73
    {
        // 6672 = 6599 + 73.
        get => TermUtils.GetValue(_text73, 6672, this);
        set
        {
            // TextShort73 reflects the transformed, stored text after this notification.
            if (SetField(ref _text73, TermUtils.ValueForSet(value, 6672, this)))
            {
                OnPropertyChanged(nameof(TextShort73));
            }
        }
    }

    /// <summary>
    /// テキスト７４
    /// </summary>
    private string? _text74;

    /// <summary>
    /// テキスト７４
    /// </summary>
    [Column("text74")]
    public string? Text74
    {
        // 6673 = 6599 + 74.
        get => TermUtils.GetValue(_text74, 6673, this);
        set
        {
            // Keyed by 6673 on both sides.
            if (SetField(ref _text74, TermUtils.ValueForSet(value, 6673, this)))
            {
                OnPropertyChanged(nameof(TextShort74));
            }
        }
    }

    /// <summary>
    /// テキスト７５
    /// </summary>
    private string? _text75;

    /// <summary>
    /// テキスト７５
    /// </summary>
    [Column("text75")]
    public string? Text75
    {
        // 6674 = 6599 + 75, three quarters of the way through the text run.
        get => TermUtils.GetValue(_text75, 6674, this);
        set
        {
            // TextShort75 is announced only after a successful store.
            if (SetField(ref _text75, TermUtils.ValueForSet(value, 6674, this)))
            {
                OnPropertyChanged(nameof(TextShort75));
            }
        }
    }

    /// <summary>
    /// テキスト７６
    /// </summary>
    private string? _text76;

    /// <summary>
    /// テキスト７６
    /// </summary>
    [Column("text76")]
    public string? Text76
    {
        // 6675 = 6599 + 76.
        get => TermUtils.GetValue(_text76, 6675, this);
        set
        {
            // Same gate as the other text slots, keyed by 6675.
            if (SetField(ref _text76, TermUtils.ValueForSet(value, 6675, this)))
            {
                OnPropertyChanged(nameof(TextShort76));
            }
        }
    }

    /// <summary>
    /// テキスト７７
    /// </summary>
    private string? _text77;

    /// <summary>
    /// テキスト７７
    /// </summary>
    [Column("text77")]
    public string? Text77
    {
        // 6676 = 6599 + 77.
        get => TermUtils.GetValue(_text77, 6676, this);
        set
        {
            // No TextShort77 notification when SetField returns false.
            if (SetField(ref _text77, TermUtils.ValueForSet(value, 6676, this)))
            {
                OnPropertyChanged(nameof(TextShort77));
            }
        }
    }

    /// <summary>
    /// テキスト７８
    /// </summary>
    private string? _text78;

    /// <summary>
    /// テキスト７８
    /// </summary>
    [Column("text78")]
    public string? Text78
    {
        // 6677 = 6599 + 78.
        get => TermUtils.GetValue(_text78, 6677, this);
        set
        {
            // TextShort78 refreshes only through this branch.
            if (SetField(ref _text78, TermUtils.ValueForSet(value, 6677, this)))
            {
                OnPropertyChanged(nameof(TextShort78));
            }
        }
    }

    /// <summary>
    /// テキスト７９
    /// </summary>
    private string? _text79;

    /// <summary>
    /// テキスト７９
    /// </summary>
    [Column("text79")]
    public string? Text79
    {
        // 6678 = 6599 + 79.
        get => TermUtils.GetValue(_text79, 6678, this);
        set
        {
            // Keyed by 6678, matching the getter.
            if (SetField(ref _text79, TermUtils.ValueForSet(value, 6678, this)))
            {
                OnPropertyChanged(nameof(TextShort79));
            }
        }
    }

    /// <summary>
    /// テキスト８０
    /// </summary>
    private string? _text80;

    /// <summary>
    /// テキスト８０
    /// </summary>
    [Column("text80")]
    public string? Text80
    {
        // 6679 = 6599 + 80.
        get => TermUtils.GetValue(_text80, 6679, this);
        set
        {
            // Transform with 6679, store, then announce TextShort80 on change.
            if (SetField(ref _text80, TermUtils.ValueForSet(value, 6679, this)))
            {
                OnPropertyChanged(nameof(TextShort80));
            }
        }
    }

    /// <summary>
    /// テキスト８１
    /// </summary>
    private string? _text81;

    /// <summary>
    /// テキスト８１
    /// </summary>
    [Column("text81")]
    public string? Text81
    {
        // 6680 = 6599 + 81.
        get => TermUtils.GetValue(_text81, 6680, this);
        set
        {
            // An unchanged Text81 leaves TextShort81 bindings as they are.
            if (SetField(ref _text81, TermUtils.ValueForSet(value, 6680, this)))
            {
                OnPropertyChanged(nameof(TextShort81));
            }
        }
    }

    /// <summary>
    /// テキスト８２
    /// </summary>
    private string? _text82;

    /// <summary>
    /// テキスト８２
    /// </summary>
    [Column("text82")]
    public string? Text82
    {
        // 6681 = 6599 + 82.
        get => TermUtils.GetValue(_text82, 6681, this);
        set
        {
            // TextShort82 is notified only on a true SetField result.
            if (SetField(ref _text82, TermUtils.ValueForSet(value, 6681, this)))
            {
                OnPropertyChanged(nameof(TextShort82));
            }
        }
    }

    /// <summary>
    /// テキスト８３
    /// </summary>
    private string? _text83;

    /// <summary>
    /// テキスト８３
    /// </summary>
    [Column("text83")]
    public string? Text83
    {
        // 6682 = 6599 + 83.
        get => TermUtils.GetValue(_text83, 6682, this);
        set
        {
            // Keyed by 6682 on both sides.
            if (SetField(ref _text83, TermUtils.ValueForSet(value, 6682, this)))
            {
                OnPropertyChanged(nameof(TextShort83));
            }
        }
    }

    /// <summary>
    /// テキスト８４
    /// </summary>
    private string? _text84;

    /// <summary>
    /// テキスト８４
    /// </summary>
    [Column("text84")]
    public string? Text84
    {
        // 6683 = 6599 + 84.
        get => TermUtils.GetValue(_text84, 6683, this);
        set
        {
            // Same transform, store and notify sequence, keyed by 6683.
            if (SetField(ref _text84, TermUtils.ValueForSet(value, 6683, this)))
            {
                OnPropertyChanged(nameof(TextShort84));
            }
        }
    }

    /// <summary>
    /// テキスト８５
    /// </summary>
    private string? _text85;

    /// <summary>
    /// テキスト８５
    /// </summary>
    [Column("text85")]
    public string? Text85
    {
        // 6684 = 6599 + 85.
        get => TermUtils.GetValue(_text85, 6684, this);
        set
        {
            // A false result skips the TextShort85 notification.
            if (SetField(ref _text85, TermUtils.ValueForSet(value, 6684, this)))
            {
                OnPropertyChanged(nameof(TextShort85));
            }
        }
    }

    /// <summary>
    /// テキスト８６
    /// </summary>
    private string? _text86;

    /// <summary>
    /// テキスト８６
    /// </summary>
    [Column("text86")]
    public string? Text86
    {
        // 6685 = 6599 + 86.
        get => TermUtils.GetValue(_text86, 6685, this);
        set
        {
            // TextShort86 depends on this branch to refresh.
            if (SetField(ref _text86, TermUtils.ValueForSet(value, 6685, this)))
            {
                OnPropertyChanged(nameof(TextShort86));
            }
        }
    }

    /// <summary>
    /// テキスト８７
    /// </summary>
    private string? _text87;

    /// <summary>
    /// テキスト８７
    /// </summary>
    [Column("text87")]
    public string? Text87
    {
        // 6686 = 6599 + 87.
        get => TermUtils.GetValue(_text87, 6686, this);
        set
        {
            // Keyed by 6686, matching the getter.
            if (SetField(ref _text87, TermUtils.ValueForSet(value, 6686, this)))
            {
                OnPropertyChanged(nameof(TextShort87));
            }
        }
    }

    /// <summary>
    /// テキスト８８
    /// </summary>
    private string? _text88;

    /// <summary>
    /// テキスト８８
    /// </summary>
    [Column("text88")]
    public string? Text88
    {
        // 6687 = 6599 + 88.
        get => TermUtils.GetValue(_text88, 6687, this);
        set
        {
            // Announces TextShort88 only after a successful store.
            if (SetField(ref _text88, TermUtils.ValueForSet(value, 6687, this)))
            {
                OnPropertyChanged(nameof(TextShort88));
            }
        }
    }

    /// <summary>
    /// テキスト８９
    /// </summary>
    private string? _text89;

    /// <summary>
    /// テキスト８９
    /// </summary>
    [Column("text89")]
    public string? Text89
    {
        // 6688 = 6599 + 89.
        get => TermUtils.GetValue(_text89, 6688, this);
        set
        {
            // An unchanged value leaves TextShort89 silent.
            if (SetField(ref _text89, TermUtils.ValueForSet(value, 6688, this)))
            {
                OnPropertyChanged(nameof(TextShort89));
            }
        }
    }

    /// <summary>
    /// テキスト９０
    /// </summary>
    private string? _text90;

    /// <summary>
    /// テキスト９０
    /// </summary>
    [Column("text90")]
    public string? Text90
    {
        // 6689 = 6599 + 90.
        get => TermUtils.GetValue(_text90, 6689, this);
        set
        {
            // Transform with 6689, store, then notify TextShort90.
            if (SetField(ref _text90, TermUtils.ValueForSet(value, 6689, this)))
            {
                OnPropertyChanged(nameof(TextShort90));
            }
        }
    }

    /// <summary>
    /// テキスト９１
    /// </summary>
    private string? _text91;

    /// <summary>
    /// テキスト９１
    /// </summary>
    [Column("text91")]
    public string? Text91
    {
        // 6690 = 6599 + 91.
        get => TermUtils.GetValue(_text91, 6690, this);
        set
        {
            // Keyed by 6690 on both sides.
            if (SetField(ref _text91, TermUtils.ValueForSet(value, 6690, this)))
            {
                OnPropertyChanged(nameof(TextShort91));
            }
        }
    }

    /// <summary>
    /// テキスト９２
    /// </summary>
    private string? _text92;

    /// <summary>
    /// テキスト９２
    /// </summary>
    [Column("text92")]
    public string? Text92
    {
        // 6691 = 6599 + 92.
        get => TermUtils.GetValue(_text92, 6691, this);
        set
        {
            // TextShort92 refreshes only through this branch.
            if (SetField(ref _text92, TermUtils.ValueForSet(value, 6691, this)))
            {
                OnPropertyChanged(nameof(TextShort92));
            }
        }
    }

    /// <summary>
    /// テキスト９３
    /// </summary>
    private string? _text93;

    /// <summary>
    /// テキスト９３
    /// </summary>
    [Column("text93")]
    public string? Text93
    {
        // 6692 = 6599 + 93.
        get => TermUtils.GetValue(_text93, 6692, this);
        set
        {
            // A false SetField result skips the TextShort93 notification.
            if (SetField(ref _text93, TermUtils.ValueForSet(value, 6692, this)))
            {
                OnPropertyChanged(nameof(TextShort93));
            }
        }
    }

    /// <summary>
    /// テキスト９４
    /// </summary>
    private string? _text94;

    /// <summary>
    /// テキスト９４
    /// </summary>
    [Column("text94")]
    public string? Text94
    {
        // 6693 = 6599 + 94.
        get => TermUtils.GetValue(_text94, 6693, this);
        set
        {
            // Keyed by 6693, matching the getter.
            if (SetField(ref _text94, TermUtils.ValueForSet(value, 6693, this)))
            {
                OnPropertyChanged(nameof(TextShort94));
            }
        }
    }

    /// <summary>
    /// テキスト９５
    /// </summary>
    private string? _text95;

    /// <summary>
    /// テキスト９５
    /// </summary>
    [Column("text95")]
    public string? Text95
    {
        // 6694 = 6599 + 95.
        get => TermUtils.GetValue(_text95, 6694, this);
        set
        {
            // TextShort95 is announced only after a successful store.
            if (SetField(ref _text95, TermUtils.ValueForSet(value, 6694, this)))
            {
                OnPropertyChanged(nameof(TextShort95));
            }
        }
    }

    /// <summary>
    /// テキスト９６
    /// </summary>
    private string? _text96;

    /// <summary>
    /// テキスト９６
    /// </summary>
    [Column("text96")]
    public string? Text96
    {
        // 6695 = 6599 + 96.
        get => TermUtils.GetValue(_text96, 6695, this);
        set
        {
            // Same gate as the other text slots, keyed by 6695.
            if (SetField(ref _text96, TermUtils.ValueForSet(value, 6695, this)))
            {
                OnPropertyChanged(nameof(TextShort96));
            }
        }
    }

    /// <summary>
    /// テキスト９７
    /// </summary>
    private string? _text97;

    /// <summary>
    /// テキスト９７
    /// </summary>
    [Column("text97")]
    public string? Text97
    {
        // 6696 = 6599 + 97.
        get => TermUtils.GetValue(_text97, 6696, this);
        set
        {
            // An unchanged Text97 leaves TextShort97 untouched.
            if (SetField(ref _text97, TermUtils.ValueForSet(value, 6696, this)))
            {
                OnPropertyChanged(nameof(TextShort97));
            }
        }
    }

    /// <summary>
    /// テキスト９８
    /// </summary>
    private string? _text98;

    /// <summary>
    /// テキスト９８
    /// </summary>
    [Column("text98")]
    public string? Text98
    {
        // 6697 = 6599 + 98.
        get => TermUtils.GetValue(_text98, 6697, this);
        set
        {
            // Keyed by 6697 on both sides.
            if (SetField(ref _text98, TermUtils.ValueForSet(value, 6697, this)))
            {
                OnPropertyChanged(nameof(TextShort98));
            }
        }
    }

    /// <summary>
    /// テキスト９９
    /// </summary>
    private string? _text99;

    /// <summary>
    /// テキスト９９
    /// </summary>
    [Column("text99")]
    public string? Text99
    {
        // 6698 = 6599 + 99.
        get => TermUtils.GetValue(_text99, 6698, this);
        set
        {
            // TextShort99 is notified only on a true SetField result.
            if (SetField(ref _text99, TermUtils.ValueForSet(value, 6698, this)))
            {
                OnPropertyChanged(nameof(TextShort99));
            }
        }
    }

    /// <summary>
    /// テキスト１００
    /// </summary>
    private string? _text100;

    /// <summary>
    /// テキスト１００
    /// </summary>
    [Column("text100")]
    public string? Text100
    {
        // 6699 = 6599 + 100, the last number of the text run. The numeric slots continue at 6700.
        get => TermUtils.GetValue(_text100, 6699, this);
        set
        {
            // Transform with 6699, store, then announce TextShort100 on change.
            if (SetField(ref _text100, TermUtils.ValueForSet(value, 6699, this)))
            {
                OnPropertyChanged(nameof(TextShort100));
            }
        }
    }


    //以下、テキストのショート表記

    /// <summary>
    /// テキスト１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort1 => TermUtils.GetTextShort(Text1);

    /// <summary>
    /// テキスト２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort2 => TermUtils.GetTextShort(Text2);

    /// <summary>
    /// テキスト３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort3 => TermUtils.GetTextShort(Text3);

    /// <summary>
    /// テキスト４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort4 => TermUtils.GetTextShort(Text4);

    /// <summary>
    /// テキスト５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort5 => TermUtils.GetTextShort(Text5);

    /// <summary>
    /// テキスト６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort6 => TermUtils.GetTextShort(Text6);

    /// <summary>
    /// テキスト７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort7 => TermUtils.GetTextShort(Text7);

    /// <summary>
    /// テキスト８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort8 => TermUtils.GetTextShort(Text8);

    /// <summary>
    /// テキスト９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort9 => TermUtils.GetTextShort(Text9);

    /// <summary>
    /// テキスト１０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort10 => TermUtils.GetTextShort(Text10);

    /// <summary>
    /// テキスト１１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort11 => TermUtils.GetTextShort(Text11);

    /// <summary>
    /// テキスト１２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort12 => TermUtils.GetTextShort(Text12);

    /// <summary>
    /// テキスト１３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort13 => TermUtils.GetTextShort(Text13);

    /// <summary>
    /// テキスト１４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort14 => TermUtils.GetTextShort(Text14);

    /// <summary>
    /// テキスト１５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort15 => TermUtils.GetTextShort(Text15);

    /// <summary>
    /// テキスト１６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort16 => TermUtils.GetTextShort(Text16);

    /// <summary>
    /// テキスト１７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort17 => TermUtils.GetTextShort(Text17);

    /// <summary>
    /// テキスト１８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort18 => TermUtils.GetTextShort(Text18);

    /// <summary>
    /// テキスト１９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort19 => TermUtils.GetTextShort(Text19);

    /// <summary>
    /// テキスト２０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort20 => TermUtils.GetTextShort(Text20);

    /// <summary>
    /// テキスト２１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort21 => TermUtils.GetTextShort(Text21);

    /// <summary>
    /// テキスト２２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort22 => TermUtils.GetTextShort(Text22);

    /// <summary>
    /// テキスト２３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort23 => TermUtils.GetTextShort(Text23);

    /// <summary>
    /// テキスト２４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort24 => TermUtils.GetTextShort(Text24);

    /// <summary>
    /// テキスト２５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort25 => TermUtils.GetTextShort(Text25);

    /// <summary>
    /// テキスト２６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort26 => TermUtils.GetTextShort(Text26);

    /// <summary>
    /// テキスト２７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort27 => TermUtils.GetTextShort(Text27);

    /// <summary>
    /// テキスト２８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort28 => TermUtils.GetTextShort(Text28);

    /// <summary>
    /// テキスト２９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort29 => TermUtils.GetTextShort(Text29);

    /// <summary>
    /// テキスト３０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort30 => TermUtils.GetTextShort(Text30);

    /// <summary>
    /// テキスト３１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort31 => TermUtils.GetTextShort(Text31);

    /// <summary>
    /// テキスト３２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort32 => TermUtils.GetTextShort(Text32);

    /// <summary>
    /// テキスト３３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort33 => TermUtils.GetTextShort(Text33);

    /// <summary>
    /// テキスト３４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort34 => TermUtils.GetTextShort(Text34);

    /// <summary>
    /// テキスト３５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort35 => TermUtils.GetTextShort(Text35);

    /// <summary>
    /// テキスト３６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort36 => TermUtils.GetTextShort(Text36);

    /// <summary>
    /// テキスト３７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort37 => TermUtils.GetTextShort(Text37);

    /// <summary>
    /// テキスト３８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort38 => TermUtils.GetTextShort(Text38);

    /// <summary>
    /// テキスト３９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort39 => TermUtils.GetTextShort(Text39);

    /// <summary>
    /// テキスト４０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort40 => TermUtils.GetTextShort(Text40);

    /// <summary>
    /// テキスト４１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort41 => TermUtils.GetTextShort(Text41);

    /// <summary>
    /// テキスト４２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort42 => TermUtils.GetTextShort(Text42);

    /// <summary>
    /// テキスト４３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort43 => TermUtils.GetTextShort(Text43);

    /// <summary>
    /// テキスト４４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort44 => TermUtils.GetTextShort(Text44);

    /// <summary>
    /// テキスト４５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort45 => TermUtils.GetTextShort(Text45);

    /// <summary>
    /// テキスト４６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort46 => TermUtils.GetTextShort(Text46);

    /// <summary>
    /// テキスト４７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort47 => TermUtils.GetTextShort(Text47);

    /// <summary>
    /// テキスト４８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort48 => TermUtils.GetTextShort(Text48);

    /// <summary>
    /// テキスト４９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort49 => TermUtils.GetTextShort(Text49);

    /// <summary>
    /// テキスト５０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort50 => TermUtils.GetTextShort(Text50);

    /// <summary>
    /// テキスト５１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort51 => TermUtils.GetTextShort(Text51);

    /// <summary>
    /// テキスト５２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort52 => TermUtils.GetTextShort(Text52);

    /// <summary>
    /// テキスト５３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort53 => TermUtils.GetTextShort(Text53);

    /// <summary>
    /// テキスト５４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort54 => TermUtils.GetTextShort(Text54);

    /// <summary>
    /// テキスト５５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort55 => TermUtils.GetTextShort(Text55);

    /// <summary>
    /// テキスト５６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort56 => TermUtils.GetTextShort(Text56);

    /// <summary>
    /// テキスト５７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort57 => TermUtils.GetTextShort(Text57);

    /// <summary>
    /// テキスト５８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort58 => TermUtils.GetTextShort(Text58);

    /// <summary>
    /// テキスト５９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort59 => TermUtils.GetTextShort(Text59);

    /// <summary>
    /// テキスト６０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort60 => TermUtils.GetTextShort(Text60);

    /// <summary>
    /// テキスト６１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort61 => TermUtils.GetTextShort(Text61);

    /// <summary>
    /// テキスト６２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort62 => TermUtils.GetTextShort(Text62);

    /// <summary>
    /// テキスト６３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort63 => TermUtils.GetTextShort(Text63);

    /// <summary>
    /// テキスト６４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort64 => TermUtils.GetTextShort(Text64);

    /// <summary>
    /// テキスト６５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort65 => TermUtils.GetTextShort(Text65);

    /// <summary>
    /// テキスト６６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort66 => TermUtils.GetTextShort(Text66);

    /// <summary>
    /// テキスト６７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort67 => TermUtils.GetTextShort(Text67);

    /// <summary>
    /// テキスト６８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort68 => TermUtils.GetTextShort(Text68);

    /// <summary>
    /// テキスト６９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort69 => TermUtils.GetTextShort(Text69);

    /// <summary>
    /// テキスト７０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort70 => TermUtils.GetTextShort(Text70);

    /// <summary>
    /// テキスト７１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort71 => TermUtils.GetTextShort(Text71);

    /// <summary>
    /// テキスト７２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort72 => TermUtils.GetTextShort(Text72);

    /// <summary>
    /// テキスト７３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort73 => TermUtils.GetTextShort(Text73);

    /// <summary>
    /// テキスト７４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort74 => TermUtils.GetTextShort(Text74);

    /// <summary>
    /// テキスト７５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort75 => TermUtils.GetTextShort(Text75);

    /// <summary>
    /// テキスト７６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort76 => TermUtils.GetTextShort(Text76);

    /// <summary>
    /// テキスト７７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort77 => TermUtils.GetTextShort(Text77);

    /// <summary>
    /// テキスト７８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort78 => TermUtils.GetTextShort(Text78);

    /// <summary>
    /// テキスト７９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort79 => TermUtils.GetTextShort(Text79);

    /// <summary>
    /// テキスト８０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort80 => TermUtils.GetTextShort(Text80);

    /// <summary>
    /// テキスト８１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort81 => TermUtils.GetTextShort(Text81);

    /// <summary>
    /// テキスト８２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort82 => TermUtils.GetTextShort(Text82);

    /// <summary>
    /// テキスト８３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort83 => TermUtils.GetTextShort(Text83);

    /// <summary>
    /// テキスト８４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort84 => TermUtils.GetTextShort(Text84);

    /// <summary>
    /// テキスト８５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort85 => TermUtils.GetTextShort(Text85);

    /// <summary>
    /// テキスト８６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort86 => TermUtils.GetTextShort(Text86);

    /// <summary>
    /// テキスト８７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort87 => TermUtils.GetTextShort(Text87);

    /// <summary>
    /// テキスト８８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort88 => TermUtils.GetTextShort(Text88);

    /// <summary>
    /// テキスト８９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort89 => TermUtils.GetTextShort(Text89);

    /// <summary>
    /// テキスト９０ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort90 => TermUtils.GetTextShort(Text90);

    /// <summary>
    /// テキスト９１ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort91 => TermUtils.GetTextShort(Text91);

    /// <summary>
    /// テキスト９２ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort92 => TermUtils.GetTextShort(Text92);

    /// <summary>
    /// テキスト９３ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort93 => TermUtils.GetTextShort(Text93);

    /// <summary>
    /// テキスト９４ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort94 => TermUtils.GetTextShort(Text94);

    /// <summary>
    /// テキスト９５ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort95 => TermUtils.GetTextShort(Text95);

    /// <summary>
    /// テキスト９６ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort96 => TermUtils.GetTextShort(Text96);

    /// <summary>
    /// テキスト９７ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort97 => TermUtils.GetTextShort(Text97);

    /// <summary>
    /// テキスト９８ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort98 => TermUtils.GetTextShort(Text98);

    /// <summary>
    /// テキスト９９ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort99 => TermUtils.GetTextShort(Text99);

    /// <summary>
    /// テキスト１００ ショート
    /// </summary>
    [NotMapped]
    public string? TextShort100 => TermUtils.GetTextShort(Text100);

    /// <summary>
    /// 数値１
    /// </summary>
    private decimal? _num1;

    /// <summary>
    /// 数値１
    /// </summary>
    [Column("num1")]
    public decimal? Num1
    {
        // Numeric slot n uses 6699 + n, so Num1 takes 6700, right after Text100's 6699.
        get => TermUtils.GetValue(_num1, 6700, this);
        // SetField's result is discarded here, because nothing in this class is derived from Num1.
        set => SetField(ref _num1, TermUtils.ValueForSet(value, 6700, this));
    }

    /// <summary>
    /// 数値２
    /// </summary>
    private decimal? _num2;

    /// <summary>
    /// 数値２
    /// </summary>
    [Column("num2")]
    public decimal? Num2
    {
        // 6701 = 6699 + 2. A null _num2 goes to GetValue unchanged.
        get => TermUtils.GetValue(_num2, 6701, this);
        // Stores ValueForSet's output, so a decimal read back may differ from the one assigned.
        set => SetField(ref _num2, TermUtils.ValueForSet(value, 6701, this));
    }

    /// <summary>
    /// 数値３
    /// </summary>
    private decimal? _num3;

    /// <summary>
    /// 数値３
    /// </summary>
    [Column("num3")]
    public decimal? Num3
    {
        // 6702 = 6699 + 3.
        get => TermUtils.GetValue(_num3, 6702, this);
        set => SetField(ref _num3, TermUtils.ValueForSet(value, 6702, this));
    }

    /// <summary>
    /// 数値４
    /// </summary>
    private decimal? _num4;

    /// <summary>
    /// 数値４
    /// </summary>
    [Column("num4")]
    public decimal? Num4
    {
        // 6703 = 6699 + 4.
        get => TermUtils.GetValue(_num4, 6703, this);
        set => SetField(ref _num4, TermUtils.ValueForSet(value, 6703, this));
    }

    /// <summary>
    /// 数値５
    /// </summary>
    private decimal? _num5;

    /// <summary>
    /// 数値５
    /// </summary>
    [Column("num5")]
    public decimal? Num5
    {
        // 6704 = 6699 + 5.
        get => TermUtils.GetValue(_num5, 6704, this);
        set => SetField(ref _num5, TermUtils.ValueForSet(value, 6704, this));
    }

    /// <summary>
    /// 数値６
    /// </summary>
    private decimal? _num6;

    /// <summary>
    /// 数値６
    /// </summary>
    [Column("num6")]
    public decimal? Num6
    {
        // 6705 = 6699 + 6.
        get => TermUtils.GetValue(_num6, 6705, this);
        set => SetField(ref _num6, TermUtils.ValueForSet(value, 6705, this));
    }

    /// <summary>
    /// 数値７
    /// </summary>
    private decimal? _num7;

    /// <summary>
    /// 数値７
    /// </summary>
    [Column("num7")]
    public decimal? Num7
    {
        // 6706 = 6699 + 7.
        get => TermUtils.GetValue(_num7, 6706, this);
        set => SetField(ref _num7, TermUtils.ValueForSet(value, 6706, this));
    }

    /// <summary>
    /// 数値８
    /// </summary>
    private decimal? _num8;

    /// <summary>
    /// 数値８
    /// </summary>
    [Column("num8")]
    public decimal? Num8
    {
        // 6707 = 6699 + 8.
        get => TermUtils.GetValue(_num8, 6707, this);
        set => SetField(ref _num8, TermUtils.ValueForSet(value, 6707, this));
    }

    /// <summary>
    /// 数値９
    /// </summary>
    private decimal? _num9;

    /// <summary>
    /// 数値９
    /// </summary>
    [Column("num9")]
    public decimal? Num9
    {
        // 6708 = 6699 + 9.
        get => TermUtils.GetValue(_num9, 6708, this);
        set => SetField(ref _num9, TermUtils.ValueForSet(value, 6708, this));
    }

    /// <summary>
    /// 数値１０
    /// </summary>
    private decimal? _num10;

    /// <summary>
    /// 数値１０
    /// </summary>
    [Column("num10")]
    public decimal? Num10
    {
        // 6709 = 6699 + 10.
        get => TermUtils.GetValue(_num10, 6709, this);
        set => SetField(ref _num10, TermUtils.ValueForSet(value, 6709, this));
    }

    /// <summary>
    /// 数値１１
    /// </summary>
    private decimal? _num11;

    /// <summary>
    /// 数値１１
    /// </summary>
    [Column("num11")]
    public decimal? Num11
    {
        // 6710 = 6699 + 11.
        get => TermUtils.GetValue(_num11, 6710, this);
        set => SetField(ref _num11, TermUtils.ValueForSet(value, 6710, this));
    }

    /// <summary>
    /// 数値１２
    /// </summary>
    private decimal? _num12;

    /// <summary>
    /// 数値１２
    /// </summary>
    [Column("num12")]
    public decimal? Num12
    {
        // 6711 = 6699 + 12.
        get => TermUtils.GetValue(_num12, 6711, this);
        set => SetField(ref _num12, TermUtils.ValueForSet(value, 6711, this));
    }

    /// <summary>
    /// 数値１３
    /// </summary>
    private decimal? _num13;

    /// <summary>
    /// 数値１３
    /// </summary>
    [Column("num13")]
    public decimal? Num13
    {
        // 6712 = 6699 + 13.
        get => TermUtils.GetValue(_num13, 6712, this);
        set => SetField(ref _num13, TermUtils.ValueForSet(value, 6712, this));
    }

    /// <summary>
    /// 数値１４
    /// </summary>
    private decimal? _num14;

    /// <summary>
    /// 数値１４
    /// </summary>
    [Column("num14")]
    public decimal? Num14
    {
        // 6713 = 6699 + 14.
        get => TermUtils.GetValue(_num14, 6713, this);
        set => SetField(ref _num14, TermUtils.ValueForSet(value, 6713, this));
    }

    /// <summary>
    /// 数値１５
    /// </summary>
    private decimal? _num15;

    /// <summary>
    /// 数値１５
    /// </summary>
    [Column("num15")]
    public decimal? Num15
    {
        // 6714 = 6699 + 15.
        get => TermUtils.GetValue(_num15, 6714, this);
        set => SetField(ref _num15, TermUtils.ValueForSet(value, 6714, this));
    }

    /// <summary>
    /// 数値１６
    /// </summary>
    private decimal? _num16;

    /// <summary>
    /// 数値１６
    /// </summary>
    [Column("num16")]
    public decimal? Num16
    {
        // 6715 = 6699 + 16.
        get => TermUtils.GetValue(_num16, 6715, this);
        set => SetField(ref _num16, TermUtils.ValueForSet(value, 6715, this));
    }

    /// <summary>
    /// 数値１７
    /// </summary>
    private decimal? _num17;

    /// <summary>
    /// 数値１７
    /// </summary>
    [Column("num17")]
    public decimal? Num17
    {
        // 6716 = 6699 + 17.
        get => TermUtils.GetValue(_num17, 6716, this);
        set => SetField(ref _num17, TermUtils.ValueForSet(value, 6716, this));
    }

    /// <summary>
    /// 数値１８
    /// </summary>
    private decimal? _num18;

    /// <summary>
    /// 数値１８
    /// </summary>
    [Column("num18")]
    public decimal? Num18
    {
        // 6717 = 6699 + 18.
        get => TermUtils.GetValue(_num18, 6717, this);
        set => SetField(ref _num18, TermUtils.ValueForSet(value, 6717, this));
    }

    /// <summary>
    /// 数値１９
    /// </summary>
    private decimal? _num19;

    /// <summary>
    /// 数値１９
    /// </summary>
    [Column("num19")]
    public decimal? Num19
    {
        // 6718 = 6699 + 19.
        get => TermUtils.GetValue(_num19, 6718, this);
        set => SetField(ref _num19, TermUtils.ValueForSet(value, 6718, this));
    }

    /// <summary>
    /// 数値２０
    /// </summary>
    private decimal? _num20;

    /// <summary>
    /// 数値２０
    /// </summary>
    [Column("num20")]
    public decimal? Num20
    {
        // 6719 = 6699 + 20, closing the numeric run. The integer slots start at 6720.
        get => TermUtils.GetValue(_num20, 6719, this);
        // Keyed by 6719, the same number as the getter.
        set => SetField(ref _num20, TermUtils.ValueForSet(value, 6719, this));
    }

    /// <summary>
    /// 整数１
    /// </summary>
    private int? _int1;

    /// <summary>
    /// 整数１
    /// </summary>
    [Column("int1")]
    public int? Int1
    {
        // Integer slot n uses 6719 + n, so Int1 takes 6720.
        get => TermUtils.GetValue(_int1, 6720, this);
        // Like the numeric slots, this setter ignores SetField's result, because no derived
        // property depends on Int1.
        set => SetField(ref _int1, TermUtils.ValueForSet(value, 6720, this));
    }

    /// <summary>
    /// 整数２
    /// </summary>
    private int? _int2;

    /// <summary>
    /// 整数２
    /// </summary>
    [Column("int2")]
    public int? Int2
    {
        // 6721 = 6719 + 2.
        get => TermUtils.GetValue(_int2, 6721, this);
        set => SetField(ref _int2, TermUtils.ValueForSet(value, 6721, this));
    }

    /// <summary>
    /// 整数３
    /// </summary>
    private int? _int3;

    /// <summary>
    /// 整数３
    /// </summary>
    [Column("int3")]
    public int? Int3
    {
        // 6722 = 6719 + 3.
        get => TermUtils.GetValue(_int3, 6722, this);
        set => SetField(ref _int3, TermUtils.ValueForSet(value, 6722, this));
    }

    /// <summary>
    /// 整数４
    /// </summary>
    private int? _int4;

    /// <summary>
    /// 整数４
    /// </summary>
    [Column("int4")]
    public int? Int4
    {
        // 6723 = 6719 + 4.
        get => TermUtils.GetValue(_int4, 6723, this);
        set => SetField(ref _int4, TermUtils.ValueForSet(value, 6723, this));
    }

    /// <summary>
    /// 整数５
    /// </summary>
    private int? _int5;

    /// <summary>
    /// 整数５
    /// </summary>
    [Column("int5")]
    public int? Int5
    {
        // 6724 = 6719 + 5.
        get => TermUtils.GetValue(_int5, 6724, this);
        set => SetField(ref _int5, TermUtils.ValueForSet(value, 6724, this));
    }

    /// <summary>
    /// 整数６
    /// </summary>
    private int? _int6;

    /// <summary>
    /// 整数６
    /// </summary>
    [Column("int6")]
    public int? Int6
    {
        // 6725 = 6719 + 6.
        get => TermUtils.GetValue(_int6, 6725, this);
        set => SetField(ref _int6, TermUtils.ValueForSet(value, 6725, this));
    }

    /// <summary>
    /// 整数７
    /// </summary>
    private int? _int7;

    /// <summary>
    /// 整数７
    /// </summary>
    [Column("int7")]
    public int? Int7
    {
        // 6726 = 6719 + 7.
        get => TermUtils.GetValue(_int7, 6726, this);
        set => SetField(ref _int7, TermUtils.ValueForSet(value, 6726, this));
    }

    /// <summary>
    /// 整数８
    /// </summary>
    private int? _int8;

    /// <summary>
    /// 整数８
    /// </summary>
    [Column("int8")]
    public int? Int8
    {
        // 6727 = 6719 + 8.
        get => TermUtils.GetValue(_int8, 6727, this);
        set => SetField(ref _int8, TermUtils.ValueForSet(value, 6727, this));
    }

    /// <summary>
    /// 整数９
    /// </summary>
    private int? _int9;

    /// <summary>
    /// 整数９
    /// </summary>
    [Column("int9")]
    public int? Int9
    {
        // 6728 = 6719 + 9.
        get => TermUtils.GetValue(_int9, 6728, this);
        set => SetField(ref _int9, TermUtils.ValueForSet(value, 6728, this));
    }

    /// <summary>
    /// 整数１０
    /// </summary>
    private int? _int10;

    /// <summary>
    /// 整数１０
    /// </summary>
    [Column("int10")]
    public int? Int10
    {
        // 6729 = 6719 + 10.
        get => TermUtils.GetValue(_int10, 6729, this);
        set => SetField(ref _int10, TermUtils.ValueForSet(value, 6729, this));
    }

    /// <summary>
    /// 整数１１
    /// </summary>
    private int? _int11;

    /// <summary>
    /// 整数１１
    /// </summary>
    [Column("int11")]
    public int? Int11
    {
        // 6730 = 6719 + 11.
        get => TermUtils.GetValue(_int11, 6730, this);
        set => SetField(ref _int11, TermUtils.ValueForSet(value, 6730, this));
    }

    /// <summary>
    /// 整数１２
    /// </summary>
    private int? _int12;

    /// <summary>
    /// 整数１２
    /// </summary>
    [Column("int12")]
    public int? Int12
    {
        // 6731 = 6719 + 12.
        get => TermUtils.GetValue(_int12, 6731, this);
        set => SetField(ref _int12, TermUtils.ValueForSet(value, 6731, this));
    }

    /// <summary>
    /// 整数１３
    /// </summary>
    private int? _int13;

    /// <summary>
    /// 整数１３
    /// </summary>
    [Column("int13")]
    public int? Int13
    {
        // 6732 = 6719 + 13.
        get => TermUtils.GetValue(_int13, 6732, this);
        set => SetField(ref _int13, TermUtils.ValueForSet(value, 6732, this));
    }

    /// <summary>
    /// 整数１４
    /// </summary>
    private int? _int14;

    /// <summary>
    /// 整数１４
    /// </summary>
    [Column("int14")]
    public int? Int14
    {
        // 6733 = 6719 + 14.
        get => TermUtils.GetValue(_int14, 6733, this);
        set => SetField(ref _int14, TermUtils.ValueForSet(value, 6733, this));
    }

    /// <summary>
    /// 整数１５
    /// </summary>
    private int? _int15;

    /// <summary>
    /// 整数１５
    /// </summary>
    [Column("int15")]
    public int? Int15
    {
        // 6734 = 6719 + 15.
        get => TermUtils.GetValue(_int15, 6734, this);
        set => SetField(ref _int15, TermUtils.ValueForSet(value, 6734, this));
    }

    /// <summary>
    /// 整数１６
    /// </summary>
    private int? _int16;

    /// <summary>
    /// 整数１６
    /// </summary>
    [Column("int16")]
    public int? Int16
    {
        // 6735 = 6719 + 16. The property is named Int16 but holds an int?, not a System.Int16.
        get => TermUtils.GetValue(_int16, 6735, this);
        set => SetField(ref _int16, TermUtils.ValueForSet(value, 6735, this));
    }

    /// <summary>
    /// 整数１７
    /// </summary>
    private int? _int17;

    /// <summary>
    /// 整数１７
    /// </summary>
    [Column("int17")]
    public int? Int17
    {
        // 6736 = 6719 + 17.
        get => TermUtils.GetValue(_int17, 6736, this);
        set => SetField(ref _int17, TermUtils.ValueForSet(value, 6736, this));
    }

    /// <summary>
    /// 整数１８
    /// </summary>
    private int? _int18;

    /// <summary>
    /// 整数１８
    /// </summary>
    [Column("int18")]
    public int? Int18
    {
        // 6737 = 6719 + 18.
        get => TermUtils.GetValue(_int18, 6737, this);
        set => SetField(ref _int18, TermUtils.ValueForSet(value, 6737, this));
    }

    /// <summary>
    /// 整数１９
    /// </summary>
    private int? _int19;

    /// <summary>
    /// 整数１９
    /// </summary>
    [Column("int19")]
    public int? Int19
    {
        // 6738 = 6719 + 19.
        get => TermUtils.GetValue(_int19, 6738, this);
        set => SetField(ref _int19, TermUtils.ValueForSet(value, 6738, this));
    }

    /// <summary>
    /// 整数２０
    /// </summary>
    private int? _int20;

    /// <summary>
    /// 整数２０
    /// </summary>
    [Column("int20")]
    public int? Int20
    {
        // 6739 = 6719 + 20, the last integer slot.
        get => TermUtils.GetValue(_int20, 6739, this);
        set => SetField(ref _int20, TermUtils.ValueForSet(value, 6739, this));
    }

    /// <summary>
    /// 選択１
    /// </summary>
    private bool _check1;

    /// <summary>
    /// 選択１
    /// </summary>
    [Column("check1")]
    public bool Check1
    {
        // Flag slot n uses 6739 + n, so Check1 takes 6740. The field is a non-nullable bool, so an
        // untouched flag starts as false before GetValue sees it.
        get => TermUtils.GetValue(_check1, 6740, this);
        // Unlike the unmapped Check flag, this one passes through ValueForSet and maps to the
        // check1 column.
        set => SetField(ref _check1, TermUtils.ValueForSet(value, 6740, this));
    }

    /// <summary>
    /// 選択２
    /// </summary>
    private bool _check2;

    /// <summary>
    /// 選択２
    /// </summary>
    [Column("check2")]
    public bool Check2
    {
        // 6741 = 6739 + 2.
        get => TermUtils.GetValue(_check2, 6741, this);
        set => SetField(ref _check2, TermUtils.ValueForSet(value, 6741, this));
    }

    /// <summary>
    /// 選択３
    /// </summary>
    private bool _check3;

    /// <summary>
    /// 選択３
    /// </summary>
    [Column("check3")]
    public bool Check3
    {
        // 6742 = 6739 + 3.
        get => TermUtils.GetValue(_check3, 6742, this);
        set => SetField(ref _check3, TermUtils.ValueForSet(value, 6742, this));
    }

    /// <summary>
    /// 選択４
    /// </summary>
    private bool _check4;

    /// <summary>
    /// 選択４
    /// </summary>
    [Column("check4")]
    public bool Check4
    {
        // 6743 = 6739 + 4.
        get => TermUtils.GetValue(_check4, 6743, this);
        set => SetField(ref _check4, TermUtils.ValueForSet(value, 6743, this));
    }

    /// <summary>
    /// 選択５
    /// </summary>
    private bool _check5;

    /// <summary>
    /// 選択５
    /// </summary>
    [Column("check5")]
    public bool Check5
    {
        // 6744 = 6739 + 5.
        get => TermUtils.GetValue(_check5, 6744, this);
        set => SetField(ref _check5, TermUtils.ValueForSet(value, 6744, this));
    }

    /// <summary>
    /// 選択６
    /// </summary>
    private bool _check6;

    /// <summary>
    /// 選択６
    /// </summary>
    [Column("check6")]
    public bool Check6
    {
        // 6745 = 6739 + 6.
        get => TermUtils.GetValue(_check6, 6745, this);
        set => SetField(ref _check6, TermUtils.ValueForSet(value, 6745, this));
    }

    /// <summary>
    /// 選択７
    /// </summary>
    private bool _check7;

    /// <summary>
    /// 選択７
    /// </summary>
    [Column("check7")]
    public bool Check7
    {
        // 6746 = 6739 + 7.
        get => TermUtils.GetValue(_check7, 6746, this);
        set => SetField(ref _check7, TermUtils.ValueForSet(value, 6746, this));
    }

    /// <summary>
    /// 選択８
    /// </summary>
    private bool _check8;

    /// <summary>
    /// 選択８
    /// </summary>
    [Column("check8")]
    public bool Check8
    {
        // 6747 = 6739 + 8.
        get => TermUtils.GetValue(_check8, 6747, this);
        set => SetField(ref _check8, TermUtils.ValueForSet(value, 6747, this));
    }

    /// <summary>
    /// 選択９
    /// </summary>
    private bool _check9;

    /// <summary>
    /// 選択９
    /// </summary>
    [Column("check9")]
    public bool Check9
    {
        // 6748 = 6739 + 9.
        get => TermUtils.GetValue(_check9, 6748, this);
        set => SetField(ref _check9, TermUtils.ValueForSet(value, 6748, this));
    }

    /// <summary>
    /// 選択１０
    /// </summary>
    private bool _check10;

    /// <summary>
    /// 選択１０
    /// </summary>
    [Column("check10")]
    public bool Check10
    {
        // 6749 = 6739 + 10.
        get => TermUtils.GetValue(_check10, 6749, this);
        set => SetField(ref _check10, TermUtils.ValueForSet(value, 6749, this));
    }

    /// <summary>
    /// 選択１１
    /// </summary>
    private bool _check11;

    /// <summary>
    /// 選択１１
    /// </summary>
    [Column("check11")]
    public bool Check11
    {
        // 6750 = 6739 + 11.
        get => TermUtils.GetValue(_check11, 6750, this);
        set => SetField(ref _check11, TermUtils.ValueForSet(value, 6750, this));
    }

    /// <summary>
    /// 選択１２
    /// </summary>
    private bool _check12;

    /// <summary>
    /// 選択１２
    /// </summary>
    [Column("check12")]
    public bool Check12
    {
        // 6751 = 6739 + 12.
        get => TermUtils.GetValue(_check12, 6751, this);
        set => SetField(ref _check12, TermUtils.ValueForSet(value, 6751, this));
    }

    /// <summary>
    /// 選択１３
    /// </summary>
    private bool _check13;

    /// <summary>
    /// 選択１３
    /// </summary>
    [Column("check13")]
    public bool Check13
    {
        // 6752 = 6739 + 13.
        get => TermUtils.GetValue(_check13, 6752, this);
        set => SetField(ref _check13, TermUtils.ValueForSet(value, 6752, this));
    }

    /// <summary>
    /// 選択１４
    /// </summary>
    private bool _check14;

    /// <summary>
    /// 選択１４
    /// </summary>
    [Column("check14")]
    public bool Check14
    {
        // 6753 = 6739 + 14.
        get => TermUtils.GetValue(_check14, 6753, this);
        set => SetField(ref _check14, TermUtils.ValueForSet(value, 6753, this));
    }

    /// <summary>
    /// 選択１５
    /// </summary>
    private bool _check15;

    /// <summary>
    /// 選択１５
    /// </summary>
    [Column("check15")]
    public bool Check15
    {
        // 6754 = 6739 + 15.
        get => TermUtils.GetValue(_check15, 6754, this);
        set => SetField(ref _check15, TermUtils.ValueForSet(value, 6754, this));
    }

    /// <summary>
    /// 選択１６
    /// </summary>
    private bool _check16;

    /// <summary>
    /// 選択１６
    /// </summary>
    [Column("check16")]
    public bool Check16
    {
        // 6755 = 6739 + 16.
        get => TermUtils.GetValue(_check16, 6755, this);
        set => SetField(ref _check16, TermUtils.ValueForSet(value, 6755, this));
    }

    /// <summary>
    /// 選択１７
    /// </summary>
    private bool _check17;

    /// <summary>
    /// 選択１７
    /// </summary>
    [Column("check17")]
    public bool Check17
    {
        // 6756 = 6739 + 17.
        get => TermUtils.GetValue(_check17, 6756, this);
        set => SetField(ref _check17, TermUtils.ValueForSet(value, 6756, this));
    }

    /// <summary>
    /// 選択１８
    /// </summary>
    private bool _check18;

    /// <summary>
    /// 選択１８
    /// </summary>
    [Column("check18")]
    public bool Check18
    {
        // 6757 = 6739 + 18.
        get => TermUtils.GetValue(_check18, 6757, this);
        set => SetField(ref _check18, TermUtils.ValueForSet(value, 6757, this));
    }

    /// <summary>
    /// 選択１９
    /// </summary>
    private bool _check19;

    /// <summary>
    /// 選択１９
    /// </summary>
    [Column("check19")]
    public bool Check19
    {
        // 6758 = 6739 + 19.
        get => TermUtils.GetValue(_check19, 6758, this);
        set => SetField(ref _check19, TermUtils.ValueForSet(value, 6758, this));
    }

    /// <summary>
    /// 選択２０
    /// </summary>
    private bool _check20;

    /// <summary>
    /// 選択２０
    /// </summary>
    [Column("check20")]
    public bool Check20
    {
        // 6759 = 6739 + 20, the last flag slot. The date slots start at 6760.
        get => TermUtils.GetValue(_check20, 6759, this);
        set => SetField(ref _check20, TermUtils.ValueForSet(value, 6759, this));
    }


    /// <summary>
    /// 日付１
    /// </summary>
    private DateTime? _date1;
    /// <summary>
    /// 日付１
    /// </summary>
    [Column("date1")]
    public DateTime? Date1
    {
        // Date slot n uses 6759 + n, so Date1 takes 6760.
        get => TermUtils.GetValue(_date1, 6760, this);
        // Date1 is the only date slot with side effects: a real change also recomputes Period1 and
        // updates Base.Date. Base and CreatedAt are not declared in this class.
        set
        {
            // Both follow-up steps sit inside this branch, so an unchanged or rejected date leaves
            // Period1 and Base.Date as they were.
            if (SetField(ref _date1, TermUtils.ValueForSet(value, 6760, this)))
            {
                // Reads _date1 after SetField has stored the transformed value, so the period is
                // derived from what was saved, and a null date sets Period1 to null. The
                // assignment goes through the Period1 setter, so the result is also passed through
                // ValueForSet with 6820.
                Period1 = _date1 != null ? DateUtils.GetPeriod(_date1.Value) : null;

                // The Base update is skipped when Base is null, so Date1 can change without a
                // linked Base.
                if (Base != null)
                {
                    // A cleared date makes Base.Date fall back to CreatedAt instead of staying at
                    // the old date. For example, setting Date1 to null on a record created on day
                    // D sets Base.Date to D, while setting it to day E sets Base.Date to E.
                    Base.Date = _date1 != null ? _date1.Value : CreatedAt;
                }
            }
        }
    }
    /// <summary>
    /// 日付２
    /// </summary>
    private DateTime? _date2;
    /// <summary>
    /// 日付２
    /// </summary>
    [Column("date2")]
    public DateTime? Date2
    {
        // 6761 = 6759 + 2. Unlike Date1, this slot drives no other property.
        get => TermUtils.GetValue(_date2, 6761, this);
        set
        {
            // SetField's result is not used, because nothing depends on Date2.
            SetField(ref _date2, TermUtils.ValueForSet(value, 6761, this));
        }
    }
    /// <summary>
    /// 日付３
    /// </summary>
    private DateTime? _date3;
    /// <summary>
    /// 日付３
    /// </summary>
    [Column("date3")]
    public DateTime? Date3
    {
        // 6762 = 6759 + 3.
        get => TermUtils.GetValue(_date3, 6762, this);
        set
        {
            SetField(ref _date3, TermUtils.ValueForSet(value, 6762, this));
        }
    }
    /// <summary>
    /// 日付４
    /// </summary>
    private DateTime? _date4;
    /// <summary>
    /// 日付４
    /// </summary>
    [Column("date4")]
    public DateTime? Date4
    {
        // 6763 = 6759 + 4.
        get => TermUtils.GetValue(_date4, 6763, this);
        set
        {
            SetField(ref _date4, TermUtils.ValueForSet(value, 6763, this));
        }
    }
    /// <summary>
    /// 日付５
    /// </summary>
    private DateTime? _date5;
    /// <summary>
    /// 日付５
    /// </summary>
    [Column("date5")]
    public DateTime? Date5
    {
        // 6764 = 6759 + 5.
        get => TermUtils.GetValue(_date5, 6764, this);
        set
        {
            SetField(ref _date5, TermUtils.ValueForSet(value, 6764, this));
        }
    }
    /// <summary>
    /// 日付６
    /// </summary>
    private DateTime? _date6;
    /// <summary>
    /// 日付６
    /// </summary>
    [Column("date6")]
    public DateTime? Date6
    {
        // 6765 = 6759 + 6.
        get => TermUtils.GetValue(_date6, 6765, this);
        set
        {
            SetField(ref _date6, TermUtils.ValueForSet(value, 6765, this));
        }
    }
    /// <summary>
    /// 日付７
    /// </summary>
    private DateTime? _date7;
    /// <summary>
    /// 日付７
    /// </summary>
    [Column("date7")]
    public DateTime? Date7
    {
        // 6766 = 6759 + 7.
        get => TermUtils.GetValue(_date7, 6766, this);
        set
        {
            SetField(ref _date7, TermUtils.ValueForSet(value, 6766, this));
        }
    }
    /// <summary>
    /// 日付８
    /// </summary>
    private DateTime? _date8;
    /// <summary>
    /// 日付８
    /// </summary>
    [Column("date8")]
    public DateTime? Date8
    {
        // 6767 = 6759 + 8.
        get => TermUtils.GetValue(_date8, 6767, this);
        set
        {
            SetField(ref _date8, TermUtils.ValueForSet(value, 6767, this));
        }
    }
    /// <summary>
    /// 日付９
    /// </summary>
    private DateTime? _date9;
    /// <summary>
    /// 日付９
    /// </summary>
    [Column("date9")]
    public DateTime? Date9
    {
        // 6768 = 6759 + 9.
        get => TermUtils.GetValue(_date9, 6768, this);
        set
        {
            SetField(ref _date9, TermUtils.ValueForSet(value, 6768, this));
        }
    }
    /// <summary>
    /// 日付１０
    /// </summary>
    private DateTime? _date10;
    /// <summary>
    /// 日付１０
    /// </summary>
    [Column("date10")]
    public DateTime? Date10
    {
        // 6769 = 6759 + 10.
        get => TermUtils.GetValue(_date10, 6769, this);
        set
        {
            SetField(ref _date10, TermUtils.ValueForSet(value, 6769, this));
        }
    }
    /// <summary>
    /// 日付１１
    /// </summary>
    private DateTime? _date11;
    /// <summary>
    /// 日付１１
    /// </summary>
    [Column("date11")]
    public DateTime? Date11
    {
        // 6770 = 6759 + 11.
        get => TermUtils.GetValue(_date11, 6770, this);
        set
        {
            SetField(ref _date11, TermUtils.ValueForSet(value, 6770, this));
        }
    }
    /// <summary>
    /// 日付１２
    /// </summary>
    private DateTime? _date12;
    /// <summary>
    /// 日付１２
    /// </summary>
    [Column("date12")]
    public DateTime? Date12
    {
        // 6771 = 6759 + 12.
        get => TermUtils.GetValue(_date12, 6771, this);
        set
        {
            SetField(ref _date12, TermUtils.ValueForSet(value, 6771, this));
        }
    }
    /// <summary>
    /// 日付１３
    /// </summary>
    private DateTime? _date13;
    /// <summary>
    /// 日付１３
    /// </summary>
    [Column("date13")]
    public DateTime? Date13
    {
        // 6772 = 6759 + 13.
        get => TermUtils.GetValue(_date13, 6772, this);
        set
        {
            SetField(ref _date13, TermUtils.ValueForSet(value, 6772, this));
        }
    }
    /// <summary>
    /// 日付１４
    /// </summary>
    private DateTime? _date14;
    /// <summary>
    /// 日付１４
    /// </summary>
    [Column("date14")]
    public DateTime? Date14
    {
        // 6773 = 6759 + 14.
        get => TermUtils.GetValue(_date14, 6773, this);
        set
        {
            SetField(ref _date14, TermUtils.ValueForSet(value, 6773, this));
        }
    }
    /// <summary>
    /// 日付１５
    /// </summary>
    private DateTime? _date15;
    /// <summary>
    /// 日付１５
    /// </summary>
    [Column("date15")]
    public DateTime? Date15
    {
        // 6774 = 6759 + 15.
        get => TermUtils.GetValue(_date15, 6774, this);
        set
        {
            SetField(ref _date15, TermUtils.ValueForSet(value, 6774, this));
        }
    }
    /// <summary>
    /// 日付１６
    /// </summary>
    private DateTime? _date16;
    /// <summary>
    /// 日付１６
    /// </summary>
    [Column("date16")]
    public DateTime? Date16
    {
        // 6775 = 6759 + 16.
        get => TermUtils.GetValue(_date16, 6775, this);
        set
        {
            SetField(ref _date16, TermUtils.ValueForSet(value, 6775, this));
        }
    }
    /// <summary>
    /// 日付１７
    /// </summary>
    private DateTime? _date17;
    /// <summary>
    /// 日付１７
    /// </summary>
    [Column("date17")]
    public DateTime? Date17
    {
        // 6776 = 6759 + 17.
        get => TermUtils.GetValue(_date17, 6776, this);
        set
        {
            SetField(ref _date17, TermUtils.ValueForSet(value, 6776, this));
        }
    }
    /// <summary>
    /// 日付１８
    /// </summary>
    private DateTime? _date18;
    /// <summary>
    /// 日付１８
    /// </summary>
    [Column("date18")]
    public DateTime? Date18
    {
        // 6777 = 6759 + 18.
        get => TermUtils.GetValue(_date18, 6777, this);
        set
        {
            SetField(ref _date18, TermUtils.ValueForSet(value, 6777, this));
        }
    }
    /// <summary>
    /// 日付１９
    /// </summary>
    private DateTime? _date19;
    /// <summary>
    /// 日付１９
    /// </summary>
    [Column("date19")]
    public DateTime? Date19
    {
        // 6778 = 6759 + 19.
        get => TermUtils.GetValue(_date19, 6778, this);
        set
        {
            SetField(ref _date19, TermUtils.ValueForSet(value, 6778, this));
        }
    }
    /// <summary>
    /// 日付２０
    /// </summary>
    private DateTime? _date20;
    /// <summary>
    /// 日付２０
    /// </summary>
    [Column("date20")]
    public DateTime? Date20
    {
        // 6779 = 6759 + 20, the last date slot. The time slots start at 6780.
        get => TermUtils.GetValue(_date20, 6779, this);
        set
        {
            SetField(ref _date20, TermUtils.ValueForSet(value, 6779, this));
        }
    }

    /// <summary>
    /// 時間１
    /// </summary>
    private TimeSpan? _time1;

    /// <summary>
    /// 時間１
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1
    {
        // Time slot n uses 6779 + n, so Time1 takes 6780. The value is a nullable TimeSpan.
        get => TermUtils.GetValue(_time1, 6780, this);
        // No derived property depends on Time1, so SetField's result is ignored.
        set => SetField(ref _time1, TermUtils.ValueForSet(value, 6780, this));
    }

    /// <summary>
    /// 時間２
    /// </summary>
    private TimeSpan? _time2;

    /// <summary>
    /// 時間２
    /// </summary>
    [Column("time2")]
    public TimeSpan? Time2
    {
        // 6781 = 6779 + 2.
        get => TermUtils.GetValue(_time2, 6781, this);
        set => SetField(ref _time2, TermUtils.ValueForSet(value, 6781, this));
    }

    /// <summary>
    /// 時間３
    /// </summary>
    private TimeSpan? _time3;

    /// <summary>
    /// 時間３
    /// </summary>
    [Column("time3")]
    public TimeSpan? Time3
    {
        // 6782 = 6779 + 3.
        get => TermUtils.GetValue(_time3, 6782, this);
        set => SetField(ref _time3, TermUtils.ValueForSet(value, 6782, this));
    }

    /// <summary>
    /// 時間４
    /// </summary>
    private TimeSpan? _time4;

    /// <summary>
    /// 時間４
    /// </summary>
    [Column("time4")]
    public TimeSpan? Time4
    {
        // 6783 = 6779 + 4.
        get => TermUtils.GetValue(_time4, 6783, this);
        set => SetField(ref _time4, TermUtils.ValueForSet(value, 6783, this));
    }

    /// <summary>
    /// 時間５
    /// </summary>
    private TimeSpan? _time5;

    /// <summary>
    /// 時間５
    /// </summary>
    [Column("time5")]
    public TimeSpan? Time5
    {
        // 6784 = 6779 + 5.
        get => TermUtils.GetValue(_time5, 6784, this);
        set => SetField(ref _time5, TermUtils.ValueForSet(value, 6784, this));
    }

    /// <summary>
    /// 時間６
    /// </summary>
    private TimeSpan? _time6;

    /// <summary>
    /// 時間６
    /// </summary>
    [Column("time6")]
    public TimeSpan? Time6
    {
        // 6785 = 6779 + 6.
        get => TermUtils.GetValue(_time6, 6785, this);
        set => SetField(ref _time6, TermUtils.ValueForSet(value, 6785, this));
    }

    /// <summary>
    /// 時間７
    /// </summary>
    private TimeSpan? _time7;

    /// <summary>
    /// 時間７
    /// </summary>
    [Column("time7")]
    public TimeSpan? Time7
    {
        // 6786 = 6779 + 7.
        get => TermUtils.GetValue(_time7, 6786, this);
        set => SetField(ref _time7, TermUtils.ValueForSet(value, 6786, this));
    }

    /// <summary>
    /// 時間８
    /// </summary>
    private TimeSpan? _time8;

    /// <summary>
    /// 時間８
    /// </summary>
    [Column("time8")]
    public TimeSpan? Time8
    {
        // 6787 = 6779 + 8.
        get => TermUtils.GetValue(_time8, 6787, this);
        set => SetField(ref _time8, TermUtils.ValueForSet(value, 6787, this));
    }

    /// <summary>
    /// 時間９
    /// </summary>
    private TimeSpan? _time9;

    /// <summary>
    /// 時間９
    /// </summary>
    [Column("time9")]
    public TimeSpan? Time9
    {
        // 6788 = 6779 + 9.
        get => TermUtils.GetValue(_time9, 6788, this);
        set => SetField(ref _time9, TermUtils.ValueForSet(value, 6788, this));
    }

    /// <summary>
    /// 時間１０
    /// </summary>
    private TimeSpan? _time10;

    /// <summary>
    /// 時間１０
    /// </summary>
    [Column("time10")]
    public TimeSpan? Time10
    {
        // 6789 = 6779 + 10.
        get => TermUtils.GetValue(_time10, 6789, this);
        set => SetField(ref _time10, TermUtils.ValueForSet(value, 6789, this));
    }

    /// <summary>
    /// 時間１１
    /// </summary>
    private TimeSpan? _time11;

    /// <summary>
    /// 時間１１
    /// </summary>
    [Column("time11")]
    public TimeSpan? Time11
    {
        // 6790 = 6779 + 11.
        get => TermUtils.GetValue(_time11, 6790, this);
        set => SetField(ref _time11, TermUtils.ValueForSet(value, 6790, this));
    }

    /// <summary>
    /// 時間１２
    /// </summary>
    private TimeSpan? _time12;

    /// <summary>
    /// 時間１２
    /// </summary>
    [Column("time12")]
    public TimeSpan? Time12
    {
        // 6791 = 6779 + 12.
        get => TermUtils.GetValue(_time12, 6791, this);
        set => SetField(ref _time12, TermUtils.ValueForSet(value, 6791, this));
    }

    /// <summary>
    /// 時間１３
    /// </summary>
    private TimeSpan? _time13;

    /// <summary>
    /// 時間１３
    /// </summary>
    [Column("time13")]
    public TimeSpan? Time13
    {
        // 6792 = 6779 + 13.
        get => TermUtils.GetValue(_time13, 6792, this);
        set => SetField(ref _time13, TermUtils.ValueForSet(value, 6792, this));
    }

    /// <summary>
    /// 時間１４
    /// </summary>
    private TimeSpan? _time14;

    /// <summary>
    /// 時間１４
    /// </summary>
    [Column("time14")]
    public TimeSpan? Time14
    {
        // 6793 = 6779 + 14.
        get => TermUtils.GetValue(_time14, 6793, this);
        set => SetField(ref _time14, TermUtils.ValueForSet(value, 6793, this));
    }

    /// <summary>
    /// 時間１５
    /// </summary>
    private TimeSpan? _time15;

    /// <summary>
    /// 時間１５
    /// </summary>
    [Column("time15")]
    public TimeSpan? Time15
    {
        // 6794 = 6779 + 15.
        get => TermUtils.GetValue(_time15, 6794, this);
        set => SetField(ref _time15, TermUtils.ValueForSet(value, 6794, this));
    }

    /// <summary>
    /// 時間１６
    /// </summary>
    private TimeSpan? _time16;

    /// <summary>
    /// 時間１６
    /// </summary>
    [Column("time16")]
    public TimeSpan? Time16
    {
        // 6795 = 6779 + 16.
        get => TermUtils.GetValue(_time16, 6795, this);
        set => SetField(ref _time16, TermUtils.ValueForSet(value, 6795, this));
    }

    /// <summary>
    /// 時間１７
    /// </summary>
    private TimeSpan? _time17;

    /// <summary>
    /// 時間１７
    /// </summary>
    [Column("time17")]
    public TimeSpan? Time17
    {
        // 6796 = 6779 + 17.
        get => TermUtils.GetValue(_time17, 6796, this);
        set => SetField(ref _time17, TermUtils.ValueForSet(value, 6796, this));
    }

    /// <summary>
    /// 時間１８
    /// </summary>
    private TimeSpan? _time18;

    /// <summary>
    /// 時間１８
    /// </summary>
    [Column("time18")]
    public TimeSpan? Time18
    {
        // 6797 = 6779 + 18.
        get => TermUtils.GetValue(_time18, 6797, this);
        set => SetField(ref _time18, TermUtils.ValueForSet(value, 6797, this));
    }

    /// <summary>
    /// 時間１９
    /// </summary>
    private TimeSpan? _time19;

    /// <summary>
    /// 時間１９
    /// </summary>
    [Column("time19")]
    public TimeSpan? Time19
    {
        // 6798 = 6779 + 19.
        get => TermUtils.GetValue(_time19, 6798, this);
        set => SetField(ref _time19, TermUtils.ValueForSet(value, 6798, this));
    }

    /// <summary>
    /// 時間２０
    /// </summary>
    private TimeSpan? _time20;

    /// <summary>
    /// 時間２０
    /// </summary>
    [Column("time20")]
    public TimeSpan? Time20
    {
        // 6799 = 6779 + 20, the last time slot. The category ids start at 6800.
        get => TermUtils.GetValue(_time20, 6799, this);
        set => SetField(ref _time20, TermUtils.ValueForSet(value, 6799, this));
    }

    /// <summary>
    /// カテゴリ１ID
    /// </summary>
    private int? _category1Id;

    /// <summary>
    /// カテゴリ１ID
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id
    {
        // Category id slot n uses 6799 + n, so Category1Id takes 6800. Category1Order reads this
        // getter, so whatever GetValue returns here also drives the order lookup.
        get => TermUtils.GetValue(_category1Id, 6800, this);
        // Only the id is stored. The Category1 object below is neither loaded nor replaced by this
        // setter.
        set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 6800, this));
    }

    /// <summary>
    /// カテゴリ１
    /// </summary>
    private Category? _category1;
    /// <summary>
    /// Object for category slot 1, kept apart from Category1Id. Assigning an object here does not
    /// change the id within this class.
    /// </summary>
    public virtual Category? Category1
    {
        // Returns the field directly, without TermUtils, unlike the id above.
        get => _category1;
        // Stored through SetField with no transformation and no slot number.
        set => SetField(ref _category1, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category1, this);


    /// <summary>
    /// カテゴリ２ID
    /// </summary>
    private int? _category2Id;

    /// <summary>
    /// カテゴリ２ID
    /// </summary>
    [Column("cate2_id")]
    public int? Category2Id
    {
        // 6801 = 6799 + 2. Category2Order is computed from this result.
        get => TermUtils.GetValue(_category2Id, 6801, this);
        set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 6801, this));
    }

    /// <summary>
    /// カテゴリ２
    /// </summary>
    private Category? _category2;
    /// <summary>
    /// Object for category slot 2. Setting it leaves Category2Id unchanged in this class.
    /// </summary>
    public virtual Category? Category2
    {
        get => _category2;
        set => SetField(ref _category2, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ２プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category2, this);

    /// <summary>
    /// カテゴリ３ID
    /// </summary>
    private int? _category3Id;

    /// <summary>
    /// カテゴリ３ID
    /// </summary>
    [Column("cate3_id")]
    public int? Category3Id
    {
        // 6802 = 6799 + 3.
        get => TermUtils.GetValue(_category3Id, 6802, this);
        set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 6802, this));
    }

    /// <summary>
    /// カテゴリ３
    /// </summary>
    private Category? _category3;
    /// <summary>
    /// Object for category slot 3, independent of Category3Id here.
    /// </summary>
    public virtual Category? Category3
    {
        get => _category3;
        set => SetField(ref _category3, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ３プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category3, this);

    /// <summary>
    /// カテゴリ４ID
    /// </summary>
    private int? _category4Id;

    /// <summary>
    /// カテゴリ４ID
    /// </summary>
    [Column("cate4_id")]
    public int? Category4Id
    {
        // 6803 = 6799 + 4.
        get => TermUtils.GetValue(_category4Id, 6803, this);
        set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 6803, this));
    }

    /// <summary>
    /// カテゴリ４
    /// </summary>
    private Category? _category4;
    /// <summary>
    /// Object for category slot 4, with no TermUtils step on either accessor.
    /// </summary>
    public virtual Category? Category4
    {
        get => _category4;
        set => SetField(ref _category4, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ４プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category4, this);

    /// <summary>
    /// カテゴリ５ID
    /// </summary>
    private int? _category5Id;

    /// <summary>
    /// カテゴリ５ID
    /// </summary>
    [Column("cate5_id")]
    public int? Category5Id
    {
        // 6804 = 6799 + 5.
        get => TermUtils.GetValue(_category5Id, 6804, this);
        set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 6804, this));
    }

    /// <summary>
    /// カテゴリ５
    /// </summary>
    private Category? _category5;
    /// <summary>
    /// Object for category slot 5, stored as assigned.
    /// </summary>
    public virtual Category? Category5
    {
        get => _category5;
        set => SetField(ref _category5, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ５プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category5, this);

    /// <summary>
    /// カテゴリ６ID
    /// </summary>
    private int? _category6Id;

    /// <summary>
    /// カテゴリ６ID
    /// </summary>
    [Column("cate6_id")]
    public int? Category6Id
    {
        // 6805 = 6799 + 6.
        get => TermUtils.GetValue(_category6Id, 6805, this);
        set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 6805, this));
    }

    /// <summary>
    /// カテゴリ６
    /// </summary>
    private Category? _category6;
    /// <summary>
    /// Object for category slot 6, separate from its id.
    /// </summary>
    public virtual Category? Category6
    {
        get => _category6;
        set => SetField(ref _category6, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ６プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category6, this);

    /// <summary>
    /// カテゴリ７ID
    /// </summary>
    private int? _category7Id;

    /// <summary>
    /// カテゴリ７ID
    /// </summary>
    [Column("cate7_id")]
    public int? Category7Id
    {
        // 6806 = 6799 + 7.
        get => TermUtils.GetValue(_category7Id, 6806, this);
        set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 6806, this));
    }

    /// <summary>
    /// カテゴリ７
    /// </summary>
    private Category? _category7;
    /// <summary>
    /// Object for category slot 7, stored without transformation.
    /// </summary>
    public virtual Category? Category7
    {
        get => _category7;
        set => SetField(ref _category7, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ７プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category7, this);

    /// <summary>
    /// カテゴリ８ID
    /// </summary>
    private int? _category8Id;

    /// <summary>
    /// カテゴリ８ID
    /// </summary>
    [Column("cate8_id")]
    public int? Category8Id
    {
        // 6807 = 6799 + 8.
        get => TermUtils.GetValue(_category8Id, 6807, this);
        set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 6807, this));
    }

    /// <summary>
    /// カテゴリ８
    /// </summary>
    private Category? _category8;
    /// <summary>
    /// Object for category slot 8, independent of Category8Id here.
    /// </summary>
    public virtual Category? Category8
    {
        get => _category8;
        set => SetField(ref _category8, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ８プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category8, this);

    /// <summary>
    /// カテゴリ９ID
    /// </summary>
    private int? _category9Id;

    /// <summary>
    /// カテゴリ９ID
    /// </summary>
    [Column("cate9_id")]
    public int? Category9Id
    {
        // 6808 = 6799 + 9.
        get => TermUtils.GetValue(_category9Id, 6808, this);
        set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 6808, this));
    }

    /// <summary>
    /// カテゴリ９
    /// </summary>
    private Category? _category9;
    /// <summary>
    /// Object for category slot 9, stored as assigned.
    /// </summary>
    public virtual Category? Category9
    {
        get => _category9;
        set => SetField(ref _category9, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ９プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category9, this);


    /// <summary>
    /// カテゴリ１０ID
    /// </summary>
    private int? _category10Id;

    /// <summary>
    /// カテゴリ１０ID
    /// </summary>
    [Column("cate10_id")]
    public int? Category10Id
    {
        // 6809 = 6799 + 10.
        get => TermUtils.GetValue(_category10Id, 6809, this);
        set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 6809, this));
    }

    /// <summary>
    /// カテゴリ１０
    /// </summary>
    private Category? _category10;
    /// <summary>
    /// Object for category slot 10, separate from its id.
    /// </summary>
    public virtual Category? Category10
    {
        get => _category10;
        set => SetField(ref _category10, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１０プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category10, this);

    /// <summary>
    /// カテゴリ１１ID
    /// </summary>
    private int? _category11Id;

    /// <summary>
    /// カテゴリ１１ID
    /// </summary>
    [Column("cate11_id")]
    public int? Category11Id
    {
        // 6810 = 6799 + 11.
        get => TermUtils.GetValue(_category11Id, 6810, this);
        set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 6810, this));
    }

    /// <summary>
    /// カテゴリ１１
    /// </summary>
    private Category? _category11;
    /// <summary>
    /// Object for category slot 11, with no TermUtils step.
    /// </summary>
    public virtual Category? Category11
    {
        get => _category11;
        set => SetField(ref _category11, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１１プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category11, this);

    /// <summary>
    /// カテゴリ１２ID
    /// </summary>
    private int? _category12Id;

    /// <summary>
    /// カテゴリ１２ID
    /// </summary>
    [Column("cate12_id")]
    public int? Category12Id
    {
        // 6811 = 6799 + 12.
        get => TermUtils.GetValue(_category12Id, 6811, this);
        set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 6811, this));
    }

    /// <summary>
    /// カテゴリ１２
    /// </summary>
    private Category? _category12;
    /// <summary>
    /// Object for category slot 12, stored as assigned.
    /// </summary>
    public virtual Category? Category12
    {
        get => _category12;
        set => SetField(ref _category12, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１２プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category12, this);

    /// <summary>
    /// カテゴリ１３ID
    /// </summary>
    private int? _category13Id;

    /// <summary>
    /// カテゴリ１３ID
    /// </summary>
    [Column("cate13_id")]
    public int? Category13Id
    {
        // 6812 = 6799 + 13.
        get => TermUtils.GetValue(_category13Id, 6812, this);
        set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 6812, this));
    }

    /// <summary>
    /// カテゴリ１３
    /// </summary>
    private Category? _category13;
    /// <summary>
    /// Object for category slot 13, independent of its id.
    /// </summary>
    public virtual Category? Category13
    {
        get => _category13;
        set => SetField(ref _category13, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１３プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category13, this);

    /// <summary>
    /// カテゴリ１４ID
    /// </summary>
    private int? _category14Id;

    /// <summary>
    /// カテゴリ１４ID
    /// </summary>
    [Column("cate14_id")]
    public int? Category14Id
    {
        // 6813 = 6799 + 14.
        get => TermUtils.GetValue(_category14Id, 6813, this);
        set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 6813, this));
    }

    /// <summary>
    /// カテゴリ１４
    /// </summary>
    private Category? _category14;
    /// <summary>
    /// Object for category slot 14, stored without transformation.
    /// </summary>
    public virtual Category? Category14
    {
        get => _category14;
        set => SetField(ref _category14, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１４プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category14, this);

    /// <summary>
    /// カテゴリ１５ID
    /// </summary>
    private int? _category15Id;

    /// <summary>
    /// カテゴリ１５ID
    /// </summary>
    [Column("cate15_id")]
    public int? Category15Id
    {
        // 6814 = 6799 + 15.
        get => TermUtils.GetValue(_category15Id, 6814, this);
        set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 6814, this));
    }

    /// <summary>
    /// カテゴリ１５
    /// </summary>
    private Category? _category15;
    /// <summary>
    /// Object for category slot 15, separate from Category15Id.
    /// </summary>
    public virtual Category? Category15
    {
        get => _category15;
        set => SetField(ref _category15, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１５プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category15, this);

    /// <summary>
    /// カテゴリ１６ID
    /// </summary>
    private int? _category16Id;

    /// <summary>
    /// カテゴリ１６ID
    /// </summary>
    [Column("cate16_id")]
    public int? Category16Id
    {
        // 6815 = 6799 + 16.
        get => TermUtils.GetValue(_category16Id, 6815, this);
        set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 6815, this));
    }

    /// <summary>
    /// カテゴリ１６
    /// </summary>
    private Category? _category16;
    /// <summary>
    /// Object for category slot 16, stored as assigned.
    /// </summary>
    public virtual Category? Category16
    {
        get => _category16;
        set => SetField(ref _category16, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１６プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category16, this);

    /// <summary>
    /// カテゴリ１７ID
    /// </summary>
    private int? _category17Id;

    /// <summary>
    /// カテゴリ１７ID
    /// </summary>
    [Column("cate17_id")]
    public int? Category17Id
    {
        // 6816 = 6799 + 17.
        get => TermUtils.GetValue(_category17Id, 6816, this);
        set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 6816, this));
    }

    /// <summary>
    /// カテゴリ１７
    /// </summary>
    private Category? _category17;
    /// <summary>
    /// Object for category slot 17, independent of its id.
    /// </summary>
    public virtual Category? Category17
    {
        get => _category17;
        set => SetField(ref _category17, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１７プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category17, this);

    /// <summary>
    /// カテゴリ１８ID
    /// </summary>
    private int? _category18Id;

    /// <summary>
    /// カテゴリ１８ID
    /// </summary>
    [Column("cate18_id")]
    public int? Category18Id
    {
        // 6817 = 6799 + 18.
        get => TermUtils.GetValue(_category18Id, 6817, this);
        set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 6817, this));
    }

    /// <summary>
    /// カテゴリ１８
    /// </summary>
    private Category? _category18;
    /// <summary>
    /// Object for category slot 18, with no TermUtils step.
    /// </summary>
    public virtual Category? Category18
    {
        get => _category18;
        set => SetField(ref _category18, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１８プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category18, this);

    /// <summary>
    /// カテゴリ１９ID
    /// </summary>
    private int? _category19Id;

    /// <summary>
    /// カテゴリ１９ID
    /// </summary>
    [Column("cate19_id")]
    public int? Category19Id
    {
        // 6818 = 6799 + 19.
        get => TermUtils.GetValue(_category19Id, 6818, this);
        set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 6818, this));
    }

    /// <summary>
    /// カテゴリ１９
    /// </summary>
    private Category? _category19;
    /// <summary>
    /// Object for category slot 19, stored as assigned.
    /// </summary>
    public virtual Category? Category19
    {
        get => _category19;
        set => SetField(ref _category19, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ１９プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category19, this);

    /// <summary>
    /// カテゴリ２０ID
    /// </summary>
    private int? _category20Id;

    /// <summary>
    /// カテゴリ２０ID
    /// </summary>
    [Column("cate20_id")]
    public int? Category20Id
    {
        // 6819 = 6799 + 20, the last category id. Period1 follows at 6820.
        get => TermUtils.GetValue(_category20Id, 6819, this);
        set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 6819, this));
    }

    /// <summary>
    /// カテゴリ２０
    /// </summary>
    private Category? _category20;
    /// <summary>
    /// Object for category slot 20, separate from Category20Id.
    /// </summary>
    public virtual Category? Category20
    {
        get => _category20;
        set => SetField(ref _category20, value);
    }

    /// <summary>
    /// メニュー表示用カテゴリ２０プロパティ
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.W, CategoryNames.Category20, this);

    /// <summary>
    /// 期間１
    /// </summary>
    private int? _period1;

    /// <summary>
    /// 期間１
    /// </summary>
    [Column("period1")]
    public int? Period1
    {
        // Uses 6820, the number right after the last category id.
        get => TermUtils.GetValue(_period1, 6820, this);
        // Written by the Date1 setter as well as by callers, so an assignment here can be
        // overwritten the next time Date1 really changes.
        set => SetField(ref _period1, TermUtils.ValueForSet(value, 6820, this));
    }

    /// <summary>
    /// Context参照
    /// </summary>
    public PrisarixEntities? Context { get; set; } = null!;

    ////--------------  メニュー表示用カテゴリプロパティ設定   ---------------

    /// <summary>
    /// メニュー表示用カテゴリプロパティ設定
    /// </summary>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // Any exception raised inside the body, including one thrown by a handler reacting to the
        // notification, is caught and dropped, so the caller gets no sign that the refresh failed.
        try
        {
            // Context is stored before any notification, so code that reads it from this instance
            // while bindings re-query the items sees the new value. It is replaced even when
            // tgtCategory matches no case.
            Context = context;

            // tgtCategory is matched as whole text, "1" to "20". Any other string, such as "01", "
            // 1" or null, matches no case, and only the Context assignment takes effect.
            switch (tgtCategory)
            {
                // For example, calling this with "1" and a context ctx sets Context to ctx and
                // announces Category1Items. A combo box bound to that property then reads it
                // again, which calls CategoryUtils.GetComboBoxItems anew.
                case "1":
                    // Category1Items has no backing field, so raising its name is the only way
                    // here to make a bound view fetch it again.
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
                // String cases compare whole values, so "10" reaches this case and never the one
                // for "1".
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
                // "20" is the last key, matching the twenty category slots. A larger number falls
                // through with no notification.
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
    /// カテゴリ１プロパティ
    /// </summary>
    [NotMapped]
    public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

    /// <summary>
    /// カテゴリ２プロパティ
    /// </summary>
    [NotMapped]
    public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);

    /// <summary>
    /// カテゴリ３プロパティ
    /// </summary>
    [NotMapped]
    public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);

    /// <summary>
    /// カテゴリ４プロパティ
    /// </summary>
    [NotMapped]
    public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);

    /// <summary>
    /// カテゴリ５プロパティ
    /// </summary>
    [NotMapped]
    public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);

    /// <summary>
    /// カテゴリ６プロパティ
    /// </summary>
    [NotMapped]
    public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);

    /// <summary>
    /// カテゴリ７プロパティ
    /// </summary>
    [NotMapped]
    public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);

    /// <summary>
    /// カテゴリ８プロパティ
    /// </summary>
    [NotMapped]
    public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);

    /// <summary>
    /// カテゴリ９プロパティ
    /// </summary>
    [NotMapped]
    public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);

    /// <summary>
    /// カテゴリ１０プロパティ
    /// </summary>
    [NotMapped]
    public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);

    /// <summary>
    /// カテゴリ１１プロパティ
    /// </summary>
    [NotMapped]
    public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);

    /// <summary>
    /// カテゴリ１２プロパティ
    /// </summary>
    [NotMapped]
    public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);

    /// <summary>
    /// カテゴリ１３プロパティ
    /// </summary>
    [NotMapped]
    public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);

    /// <summary>
    /// カテゴリ１４プロパティ
    /// </summary>
    [NotMapped]
    public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);

    /// <summary>
    /// カテゴリ１５プロパティ
    /// </summary>
    [NotMapped]
    public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);

    /// <summary>
    /// カテゴリ１６プロパティ
    /// </summary>
    [NotMapped]
    public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);

    /// <summary>
    /// カテゴリ１７プロパティ
    /// </summary>
    [NotMapped]
    public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);

    /// <summary>
    /// カテゴリ１８プロパティ
    /// </summary>
    [NotMapped]
    public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);

    /// <summary>
    /// カテゴリ１９プロパティ
    /// </summary>
    [NotMapped]
    public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);

    /// <summary>
    /// カテゴリ２０プロパティ
    /// </summary>
    [NotMapped]
    public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

    /// <summary>
    /// 情報種別
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.W;

}
