/*
 * Represents one record of information type L as a bindable entity. It has a grid check flag, an
 * id, 100 text columns, 20 decimal columns, 20 integer columns, 20 boolean columns, 20 date
 * columns, 20 time columns, 20 category-id columns and period1, each mapped to a database column
 * by attribute. Every mapped column except id keeps its value in a private field. Reads go through
 * TermUtils.GetValue, and writes go through TermUtils.ValueForSet and then SetField. Each column
 * passes its own number, running unbroken from 3300 for text1 to 3520 for period1. Text setters
 * also notify the matching TextShort property, and the date1 setter recomputes period1 and the
 * Base date. ChangeItemSourceBinding stores a context and then notifies one CategoryNItems list,
 * chosen by a numeric string.
 */
using Prisarix.Core;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity;

/// <summary>
/// L情報
/// </summary>
public class InfoL : InfoBase, InfoInterface, ISystemProperty
{

    /// <summary>
    /// Backing field for Check, the grid's check flag. It is NotMapped and is set through SetField
    /// directly, without TermUtils, so it has no per-column number and is not part of the mapped
    /// columns.
    /// </summary>
    private bool _check;
    /// <summary>
    /// Gridコントロールで使用しています。チェック状態を示すフラグです。
    /// </summary>
    [NotMapped]
    public bool Check { get => _check; set => SetField(ref _check, value); }
    /// <summary>
    /// データベースのカラム:id に対応します。
    /// </summary>
    [Column("id")]
    public int Id { get; set; }
    /// <summary>
    /// Backing store for text1. It holds the value returned by TermUtils.ValueForSet, not the raw
    /// value the caller assigned. Code in this class that reads _text1 directly therefore skips the
    /// TermUtils.GetValue step the public getter applies.
    /// </summary>
    private string? _text1;
    /// <summary>
    /// データベースのカラム:text1 に対応します。
    /// </summary>
    [Column("text1")]
    public string? Text1
    {
        // Every read goes through TermUtils.GetValue with this instance and the number 3300. Text
        // columns use 3299 plus their index, so text1 gets 3299 + 1 = 3300 and text100 gets 3299 +
        // 100 = 3399.
        get => TermUtils.GetValue(_text1, 3300, this);
        // The setter and getter share 3300. Changing one without the other makes reads and writes
        // of text1 use different numbers.
        set
        {
            // The assigned value passes through TermUtils.ValueForSet before SetField sees it. So
            // the comparison SetField makes, and the stored value, are both based on the converted
            // value. The branch runs only when SetField returns true.
            if (SetField(ref _text1, TermUtils.ValueForSet(value, 3300, this)))
            {
                // TextShort1 has no setter and is computed from Text1, so nothing else announces
                // its change. Raising it here lets bound grid columns refresh the short form
                // together with the full text. When SetField returns false, no extra notification
                // is raised.
                OnPropertyChanged(nameof(TextShort1));
            }
        }
    }
    /// <summary>
    /// Backing field for text2. Both accessors pass 3301 (3299 + 2), and a change reported by
    /// SetField also raises a notification for TextShort2.
    /// </summary>
    private string? _text2;
    /// <summary>
    /// データベースのカラム:text2 に対応します。
    /// </summary>
    [Column("text2")]
    public string? Text2
    {
        get => TermUtils.GetValue(_text2, 3301, this);
        set
        {
            if (SetField(ref _text2, TermUtils.ValueForSet(value, 3301, this)))
            {
                OnPropertyChanged(nameof(TextShort2));
            }
        }
    }
    /// <summary>
    /// Holds text3 after TermUtils.ValueForSet. Reads use TermUtils.GetValue with 3302 (3299 + 3),
    /// the same number the setter uses.
    /// </summary>
    private string? _text3;
    /// <summary>
    /// データベースのカラム:text3 に対応します。
    /// </summary>
    [Column("text3")]
    public string? Text3
    {
        get => TermUtils.GetValue(_text3, 3302, this);
        set
        {
            if (SetField(ref _text3, TermUtils.ValueForSet(value, 3302, this)))
            {
                OnPropertyChanged(nameof(TextShort3));
            }
        }
    }
    /// <summary>
    /// Same pattern as text1, with 3303 = 3299 + 4. TextShort4 is notified only when SetField
    /// reports that _text4 changed.
    /// </summary>
    private string? _text4;
    /// <summary>
    /// データベースのカラム:text4 に対応します。
    /// </summary>
    [Column("text4")]
    public string? Text4
    {
        get => TermUtils.GetValue(_text4, 3303, this);
        set
        {
            if (SetField(ref _text4, TermUtils.ValueForSet(value, 3303, this)))
            {
                OnPropertyChanged(nameof(TextShort4));
            }
        }
    }
    /// <summary>
    /// Backing field for text5. Copying this block for a new column means updating the field name,
    /// the number in both accessors, and the TextShort name. Here they are _text5, 3304 and
    /// TextShort5.
    /// </summary>
    private string? _text5;
    /// <summary>
    /// データベースのカラム:text5 に対応します。
    /// </summary>
    [Column("text5")]
    public string? Text5
    {
        get => TermUtils.GetValue(_text5, 3304, this);
        set
        {
            if (SetField(ref _text5, TermUtils.ValueForSet(value, 3304, this)))
            {
                OnPropertyChanged(nameof(TextShort5));
            }
        }
    }
    /// <summary>
    /// Holds text6. Getter and setter both pass 3305 (3299 + 6), and TextShort6, which reads Text6
    /// through the getter, is re-announced on change.
    /// </summary>
    private string? _text6;
    /// <summary>
    /// データベースのカラム:text6 に対応します。
    /// </summary>
    [Column("text6")]
    public string? Text6
    {
        get => TermUtils.GetValue(_text6, 3305, this);
        set
        {
            if (SetField(ref _text6, TermUtils.ValueForSet(value, 3305, this)))
            {
                OnPropertyChanged(nameof(TextShort6));
            }
        }
    }
    /// <summary>
    /// Backing field for text7, numbered 3306 (3299 + 7) in both accessors. Assigning the current
    /// value again leaves TextShort7 unannounced.
    /// </summary>
    private string? _text7;
    /// <summary>
    /// データベースのカラム:text7 に対応します。
    /// </summary>
    [Column("text7")]
    public string? Text7
    {
        get => TermUtils.GetValue(_text7, 3306, this);
        set
        {
            if (SetField(ref _text7, TermUtils.ValueForSet(value, 3306, this)))
            {
                OnPropertyChanged(nameof(TextShort7));
            }
        }
    }
    /// <summary>
    /// Holds text8 as converted by TermUtils.ValueForSet with 3307 (3299 + 8). The getter applies
    /// TermUtils.GetValue with the same number.
    /// </summary>
    private string? _text8;
    /// <summary>
    /// データベースのカラム:text8 に対応します。
    /// </summary>
    [Column("text8")]
    public string? Text8
    {
        get => TermUtils.GetValue(_text8, 3307, this);
        set
        {
            if (SetField(ref _text8, TermUtils.ValueForSet(value, 3307, this)))
            {
                OnPropertyChanged(nameof(TextShort8));
            }
        }
    }
    /// <summary>
    /// Backing field for text9. It uses 3308 (3299 + 9) for reads and writes, and a change also
    /// notifies TextShort9.
    /// </summary>
    private string? _text9;
    /// <summary>
    /// データベースのカラム:text9 に対応します。
    /// </summary>
    [Column("text9")]
    public string? Text9
    {
        get => TermUtils.GetValue(_text9, 3308, this);
        set
        {
            if (SetField(ref _text9, TermUtils.ValueForSet(value, 3308, this)))
            {
                OnPropertyChanged(nameof(TextShort9));
            }
        }
    }
    /// <summary>
    /// Holds text10, numbered 3309 (3299 + 10). TextShort10 is computed from Text10, so it is
    /// notified from the setter after a real change.
    /// </summary>
    private string? _text10;
    /// <summary>
    /// データベースのカラム:text10 に対応します。
    /// </summary>
    [Column("text10")]
    public string? Text10
    {
        get => TermUtils.GetValue(_text10, 3309, this);
        set
        {
            if (SetField(ref _text10, TermUtils.ValueForSet(value, 3309, this)))
            {
                OnPropertyChanged(nameof(TextShort10));
            }
        }
    }
    /// <summary>
    /// Backing field for text11. Both TermUtils calls use 3310 (3299 + 11), and TextShort11 follows
    /// a change.
    /// </summary>
    private string? _text11;
    /// <summary>
    /// データベースのカラム:text11 に対応します。
    /// </summary>
    [Column("text11")]
    public string? Text11
    {
        get => TermUtils.GetValue(_text11, 3310, this);
        set
        {
            if (SetField(ref _text11, TermUtils.ValueForSet(value, 3310, this)))
            {
                OnPropertyChanged(nameof(TextShort11));
            }
        }
    }
    /// <summary>
    /// Holds text12 with the number 3311 (3299 + 12). The setter raises TextShort12 only when
    /// SetField reports a change.
    /// </summary>
    private string? _text12;
    /// <summary>
    /// データベースのカラム:text12 に対応します。
    /// </summary>
    [Column("text12")]
    public string? Text12
    {
        get => TermUtils.GetValue(_text12, 3311, this);
        set
        {
            if (SetField(ref _text12, TermUtils.ValueForSet(value, 3311, this)))
            {
                OnPropertyChanged(nameof(TextShort12));
            }
        }
    }
    /// <summary>
    /// Backing field for text13. The getter and setter agree on 3312 (3299 + 13), and TextShort13
    /// is refreshed on change.
    /// </summary>
    private string? _text13;
    /// <summary>
    /// データベースのカラム:text13 に対応します。
    /// </summary>
    [Column("text13")]
    public string? Text13
    {
        get => TermUtils.GetValue(_text13, 3312, this);
        set
        {
            if (SetField(ref _text13, TermUtils.ValueForSet(value, 3312, this)))
            {
                OnPropertyChanged(nameof(TextShort13));
            }
        }
    }
    /// <summary>
    /// Holds text14 after conversion with 3313 (3299 + 14). TextShort14 is re-announced when the
    /// stored value changes.
    /// </summary>
    private string? _text14;
    /// <summary>
    /// データベースのカラム:text14 に対応します。
    /// </summary>
    [Column("text14")]
    public string? Text14
    {
        get => TermUtils.GetValue(_text14, 3313, this);
        set
        {
            if (SetField(ref _text14, TermUtils.ValueForSet(value, 3313, this)))
            {
                OnPropertyChanged(nameof(TextShort14));
            }
        }
    }
    /// <summary>
    /// Backing field for text15, numbered 3314 (3299 + 15). A changed value also notifies
    /// TextShort15.
    /// </summary>
    private string? _text15;
    /// <summary>
    /// データベースのカラム:text15 に対応します。
    /// </summary>
    [Column("text15")]
    public string? Text15
    {
        get => TermUtils.GetValue(_text15, 3314, this);
        set
        {
            if (SetField(ref _text15, TermUtils.ValueForSet(value, 3314, this)))
            {
                OnPropertyChanged(nameof(TextShort15));
            }
        }
    }
    /// <summary>
    /// Holds text16. TermUtils is called with 3315 (3299 + 16) in both directions, and TextShort16
    /// follows changes.
    /// </summary>
    private string? _text16;
    /// <summary>
    /// データベースのカラム:text16 に対応します。
    /// </summary>
    [Column("text16")]
    public string? Text16
    {
        get => TermUtils.GetValue(_text16, 3315, this);
        set
        {
            if (SetField(ref _text16, TermUtils.ValueForSet(value, 3315, this)))
            {
                OnPropertyChanged(nameof(TextShort16));
            }
        }
    }
    /// <summary>
    /// Backing field for text17 with the number 3316 (3299 + 17). TextShort17 is announced only
    /// after SetField returns true.
    /// </summary>
    private string? _text17;
    /// <summary>
    /// データベースのカラム:text17 に対応します。
    /// </summary>
    [Column("text17")]
    public string? Text17
    {
        get => TermUtils.GetValue(_text17, 3316, this);
        set
        {
            if (SetField(ref _text17, TermUtils.ValueForSet(value, 3316, this)))
            {
                OnPropertyChanged(nameof(TextShort17));
            }
        }
    }
    /// <summary>
    /// Holds text18, numbered 3317 (3299 + 18) in both accessors. A change also raises TextShort18.
    /// </summary>
    private string? _text18;
    /// <summary>
    /// データベースのカラム:text18 に対応します。
    /// </summary>
    [Column("text18")]
    public string? Text18
    {
        get => TermUtils.GetValue(_text18, 3317, this);
        set
        {
            if (SetField(ref _text18, TermUtils.ValueForSet(value, 3317, this)))
            {
                OnPropertyChanged(nameof(TextShort18));
            }
        }
    }
    /// <summary>
    /// Backing field for text19. Reads and writes use 3318 (3299 + 19), and TextShort19 is
    /// refreshed on change.
    /// </summary>
    private string? _text19;
    /// <summary>
    /// データベースのカラム:text19 に対応します。
    /// </summary>
    [Column("text19")]
    public string? Text19
    {
        get => TermUtils.GetValue(_text19, 3318, this);
        set
        {
            if (SetField(ref _text19, TermUtils.ValueForSet(value, 3318, this)))
            {
                OnPropertyChanged(nameof(TextShort19));
            }
        }
    }
    /// <summary>
    /// Holds text20 with the number 3319 (3299 + 20). The setter notifies TextShort20 after a real
    /// change.
    /// </summary>
    private string? _text20;
    /// <summary>
    /// データベースのカラム:text20 に対応します。
    /// </summary>
    [Column("text20")]
    public string? Text20
    {
        get => TermUtils.GetValue(_text20, 3319, this);
        set
        {
            if (SetField(ref _text20, TermUtils.ValueForSet(value, 3319, this)))
            {
                OnPropertyChanged(nameof(TextShort20));
            }
        }
    }
    /// <summary>
    /// Backing field for text21, numbered 3320 (3299 + 21). TextShort21 follows any change SetField
    /// reports.
    /// </summary>
    private string? _text21;
    /// <summary>
    /// データベースのカラム:text21 に対応します。
    /// </summary>
    [Column("text21")]
    public string? Text21
    {
        get => TermUtils.GetValue(_text21, 3320, this);
        set
        {
            if (SetField(ref _text21, TermUtils.ValueForSet(value, 3320, this)))
            {
                OnPropertyChanged(nameof(TextShort21));
            }
        }
    }
    /// <summary>
    /// Holds text22. Both accessors pass 3321 (3299 + 22), and TextShort22 is announced on change.
    /// </summary>
    private string? _text22;
    /// <summary>
    /// データベースのカラム:text22 に対応します。
    /// </summary>
    [Column("text22")]
    public string? Text22
    {
        get => TermUtils.GetValue(_text22, 3321, this);
        set
        {
            if (SetField(ref _text22, TermUtils.ValueForSet(value, 3321, this)))
            {
                OnPropertyChanged(nameof(TextShort22));
            }
        }
    }
    /// <summary>
    /// Backing field for text23 with the number 3322 (3299 + 23). A changed value re-announces
    /// TextShort23.
    /// </summary>
    private string? _text23;
    /// <summary>
    /// データベースのカラム:text23 に対応します。
    /// </summary>
    [Column("text23")]
    public string? Text23
    {
        get => TermUtils.GetValue(_text23, 3322, this);
        set
        {
            if (SetField(ref _text23, TermUtils.ValueForSet(value, 3322, this)))
            {
                OnPropertyChanged(nameof(TextShort23));
            }
        }
    }
    /// <summary>
    /// Holds text24, numbered 3323 (3299 + 24). TextShort24 is notified only when SetField returns
    /// true.
    /// </summary>
    private string? _text24;
    /// <summary>
    /// データベースのカラム:text24 に対応します。
    /// </summary>
    [Column("text24")]
    public string? Text24
    {
        get => TermUtils.GetValue(_text24, 3323, this);
        set
        {
            if (SetField(ref _text24, TermUtils.ValueForSet(value, 3323, this)))
            {
                OnPropertyChanged(nameof(TextShort24));
            }
        }
    }
    /// <summary>
    /// Backing field for text25. TermUtils calls use 3324 (3299 + 25), and TextShort25 follows
    /// changes.
    /// </summary>
    private string? _text25;
    /// <summary>
    /// データベースのカラム:text25 に対応します。
    /// </summary>
    [Column("text25")]
    public string? Text25
    {
        get => TermUtils.GetValue(_text25, 3324, this);
        set
        {
            if (SetField(ref _text25, TermUtils.ValueForSet(value, 3324, this)))
            {
                OnPropertyChanged(nameof(TextShort25));
            }
        }
    }
    /// <summary>
    /// Holds text26 with the number 3325 (3299 + 26) in both accessors. A change also notifies
    /// TextShort26.
    /// </summary>
    private string? _text26;
    /// <summary>
    /// データベースのカラム:text26 に対応します。
    /// </summary>
    [Column("text26")]
    public string? Text26
    {
        get => TermUtils.GetValue(_text26, 3325, this);
        set
        {
            if (SetField(ref _text26, TermUtils.ValueForSet(value, 3325, this)))
            {
                OnPropertyChanged(nameof(TextShort26));
            }
        }
    }
    /// <summary>
    /// Backing field for text27, numbered 3326 (3299 + 27). TextShort27 is refreshed after a real
    /// change.
    /// </summary>
    private string? _text27;
    /// <summary>
    /// データベースのカラム:text27 に対応します。
    /// </summary>
    [Column("text27")]
    public string? Text27
    {
        get => TermUtils.GetValue(_text27, 3326, this);
        set
        {
            if (SetField(ref _text27, TermUtils.ValueForSet(value, 3326, this)))
            {
                OnPropertyChanged(nameof(TextShort27));
            }
        }
    }
    /// <summary>
    /// Holds text28. Reads and writes use 3327 (3299 + 28), and TextShort28 is announced on change.
    /// </summary>
    private string? _text28;
    /// <summary>
    /// データベースのカラム:text28 に対応します。
    /// </summary>
    [Column("text28")]
    public string? Text28
    {
        get => TermUtils.GetValue(_text28, 3327, this);
        set
        {
            if (SetField(ref _text28, TermUtils.ValueForSet(value, 3327, this)))
            {
                OnPropertyChanged(nameof(TextShort28));
            }
        }
    }
    /// <summary>
    /// Backing field for text29 with the number 3328 (3299 + 29). The setter raises TextShort29
    /// after SetField reports a change.
    /// </summary>
    private string? _text29;
    /// <summary>
    /// データベースのカラム:text29 に対応します。
    /// </summary>
    [Column("text29")]
    public string? Text29
    {
        get => TermUtils.GetValue(_text29, 3328, this);
        set
        {
            if (SetField(ref _text29, TermUtils.ValueForSet(value, 3328, this)))
            {
                OnPropertyChanged(nameof(TextShort29));
            }
        }
    }
    /// <summary>
    /// Holds text30, numbered 3329 (3299 + 30). TextShort30 follows any reported change.
    /// </summary>
    private string? _text30;
    /// <summary>
    /// データベースのカラム:text30 に対応します。
    /// </summary>
    [Column("text30")]
    public string? Text30
    {
        get => TermUtils.GetValue(_text30, 3329, this);
        set
        {
            if (SetField(ref _text30, TermUtils.ValueForSet(value, 3329, this)))
            {
                OnPropertyChanged(nameof(TextShort30));
            }
        }
    }
    /// <summary>
    /// Backing field for text31. Both TermUtils calls pass 3330 (3299 + 31), and TextShort31 is
    /// notified on change.
    /// </summary>
    private string? _text31;
    /// <summary>
    /// データベースのカラム:text31 に対応します。
    /// </summary>
    [Column("text31")]
    public string? Text31
    {
        get => TermUtils.GetValue(_text31, 3330, this);
        set
        {
            if (SetField(ref _text31, TermUtils.ValueForSet(value, 3330, this)))
            {
                OnPropertyChanged(nameof(TextShort31));
            }
        }
    }
    /// <summary>
    /// Holds text32 with the number 3331 (3299 + 32). A change re-announces TextShort32.
    /// </summary>
    private string? _text32;
    /// <summary>
    /// データベースのカラム:text32 に対応します。
    /// </summary>
    [Column("text32")]
    public string? Text32
    {
        get => TermUtils.GetValue(_text32, 3331, this);
        set
        {
            if (SetField(ref _text32, TermUtils.ValueForSet(value, 3331, this)))
            {
                OnPropertyChanged(nameof(TextShort32));
            }
        }
    }
    /// <summary>
    /// Backing field for text33, numbered 3332 (3299 + 33). TextShort33 is raised only when
    /// SetField returns true.
    /// </summary>
    private string? _text33;
    /// <summary>
    /// データベースのカラム:text33 に対応します。
    /// </summary>
    [Column("text33")]
    public string? Text33
    {
        get => TermUtils.GetValue(_text33, 3332, this);
        set
        {
            if (SetField(ref _text33, TermUtils.ValueForSet(value, 3332, this)))
            {
                OnPropertyChanged(nameof(TextShort33));
            }
        }
    }
    /// <summary>
    /// Holds text34. Getter and setter use 3333 (3299 + 34), and TextShort34 follows changes.
    /// </summary>
    private string? _text34;
    /// <summary>
    /// データベースのカラム:text34 に対応します。
    /// </summary>
    [Column("text34")]
    public string? Text34
    {
        get => TermUtils.GetValue(_text34, 3333, this);
        set
        {
            if (SetField(ref _text34, TermUtils.ValueForSet(value, 3333, this)))
            {
                OnPropertyChanged(nameof(TextShort34));
            }
        }
    }
    /// <summary>
    /// Backing field for text35 with the number 3334 (3299 + 35). A changed value also notifies
    /// TextShort35.
    /// </summary>
    private string? _text35;
    /// <summary>
    /// データベースのカラム:text35 に対応します。
    /// </summary>
    [Column("text35")]
    public string? Text35
    {
        get => TermUtils.GetValue(_text35, 3334, this);
        set
        {
            if (SetField(ref _text35, TermUtils.ValueForSet(value, 3334, this)))
            {
                OnPropertyChanged(nameof(TextShort35));
            }
        }
    }
    /// <summary>
    /// Holds text36, numbered 3335 (3299 + 36). TextShort36 is refreshed after a real change.
    /// </summary>
    private string? _text36;
    /// <summary>
    /// データベースのカラム:text36 に対応します。
    /// </summary>
    [Column("text36")]
    public string? Text36
    {
        get => TermUtils.GetValue(_text36, 3335, this);
        set
        {
            if (SetField(ref _text36, TermUtils.ValueForSet(value, 3335, this)))
            {
                OnPropertyChanged(nameof(TextShort36));
            }
        }
    }
    /// <summary>
    /// Backing field for text37. Reads and writes use 3336 (3299 + 37), and TextShort37 is
    /// announced on change.
    /// </summary>
    private string? _text37;
    /// <summary>
    /// データベースのカラム:text37 に対応します。
    /// </summary>
    [Column("text37")]
    public string? Text37
    {
        get => TermUtils.GetValue(_text37, 3336, this);
        set
        {
            if (SetField(ref _text37, TermUtils.ValueForSet(value, 3336, this)))
            {
                OnPropertyChanged(nameof(TextShort37));
            }
        }
    }
    /// <summary>
    /// Holds text38 with the number 3337 (3299 + 38). The setter notifies TextShort38 after a
    /// reported change.
    /// </summary>
    private string? _text38;
    /// <summary>
    /// データベースのカラム:text38 に対応します。
    /// </summary>
    [Column("text38")]
    public string? Text38
    {
        get => TermUtils.GetValue(_text38, 3337, this);
        set
        {
            if (SetField(ref _text38, TermUtils.ValueForSet(value, 3337, this)))
            {
                OnPropertyChanged(nameof(TextShort38));
            }
        }
    }
    /// <summary>
    /// Backing field for text39, numbered 3338 (3299 + 39). TextShort39 follows any change.
    /// </summary>
    private string? _text39;
    /// <summary>
    /// データベースのカラム:text39 に対応します。
    /// </summary>
    [Column("text39")]
    public string? Text39
    {
        get => TermUtils.GetValue(_text39, 3338, this);
        set
        {
            if (SetField(ref _text39, TermUtils.ValueForSet(value, 3338, this)))
            {
                OnPropertyChanged(nameof(TextShort39));
            }
        }
    }
    /// <summary>
    /// Holds text40. Both accessors pass 3339 (3299 + 40), and TextShort40 is re-announced on
    /// change.
    /// </summary>
    private string? _text40;
    /// <summary>
    /// データベースのカラム:text40 に対応します。
    /// </summary>
    [Column("text40")]
    public string? Text40
    {
        get => TermUtils.GetValue(_text40, 3339, this);
        set
        {
            if (SetField(ref _text40, TermUtils.ValueForSet(value, 3339, this)))
            {
                OnPropertyChanged(nameof(TextShort40));
            }
        }
    }
    /// <summary>
    /// Backing field for text41 with the number 3340 (3299 + 41). A change also raises TextShort41.
    /// </summary>
    private string? _text41;
    /// <summary>
    /// データベースのカラム:text41 に対応します。
    /// </summary>
    [Column("text41")]
    public string? Text41
    {
        get => TermUtils.GetValue(_text41, 3340, this);
        set
        {
            if (SetField(ref _text41, TermUtils.ValueForSet(value, 3340, this)))
            {
                OnPropertyChanged(nameof(TextShort41));
            }
        }
    }
    /// <summary>
    /// Holds text42, numbered 3341 (3299 + 42). TextShort42 is notified only when SetField returns
    /// true.
    /// </summary>
    private string? _text42;
    /// <summary>
    /// データベースのカラム:text42 に対応します。
    /// </summary>
    [Column("text42")]
    public string? Text42
    {
        get => TermUtils.GetValue(_text42, 3341, this);
        set
        {
            if (SetField(ref _text42, TermUtils.ValueForSet(value, 3341, this)))
            {
                OnPropertyChanged(nameof(TextShort42));
            }
        }
    }
    /// <summary>
    /// Backing field for text43. TermUtils calls use 3342 (3299 + 43), and TextShort43 follows
    /// changes.
    /// </summary>
    private string? _text43;
    /// <summary>
    /// データベースのカラム:text43 に対応します。
    /// </summary>
    [Column("text43")]
    public string? Text43
    {
        get => TermUtils.GetValue(_text43, 3342, this);
        set
        {
            if (SetField(ref _text43, TermUtils.ValueForSet(value, 3342, this)))
            {
                OnPropertyChanged(nameof(TextShort43));
            }
        }
    }
    /// <summary>
    /// Holds text44 with the number 3343 (3299 + 44). A changed value re-announces TextShort44.
    /// </summary>
    private string? _text44;
    /// <summary>
    /// データベースのカラム:text44 に対応します。
    /// </summary>
    [Column("text44")]
    public string? Text44
    {
        get => TermUtils.GetValue(_text44, 3343, this);
        set
        {
            if (SetField(ref _text44, TermUtils.ValueForSet(value, 3343, this)))
            {
                OnPropertyChanged(nameof(TextShort44));
            }
        }
    }
    /// <summary>
    /// Backing field for text45, numbered 3344 (3299 + 45). TextShort45 is refreshed after a real
    /// change.
    /// </summary>
    private string? _text45;
    /// <summary>
    /// データベースのカラム:text45 に対応します。
    /// </summary>
    [Column("text45")]
    public string? Text45
    {
        get => TermUtils.GetValue(_text45, 3344, this);
        set
        {
            if (SetField(ref _text45, TermUtils.ValueForSet(value, 3344, this)))
            {
                OnPropertyChanged(nameof(TextShort45));
            }
        }
    }
    /// <summary>
    /// Holds text46. Getter and setter agree on 3345 (3299 + 46), and TextShort46 is announced on
    /// change.
    /// </summary>
    private string? _text46;
    /// <summary>
    /// データベースのカラム:text46 に対応します。
    /// </summary>
    [Column("text46")]
    public string? Text46
    {
        get => TermUtils.GetValue(_text46, 3345, this);
        set
        {
            if (SetField(ref _text46, TermUtils.ValueForSet(value, 3345, this)))
            {
                OnPropertyChanged(nameof(TextShort46));
            }
        }
    }
    /// <summary>
    /// Backing field for text47 with the number 3346 (3299 + 47). The setter raises TextShort47
    /// after a reported change.
    /// </summary>
    private string? _text47;
    /// <summary>
    /// データベースのカラム:text47 に対応します。
    /// </summary>
    [Column("text47")]
    public string? Text47
    {
        get => TermUtils.GetValue(_text47, 3346, this);
        set
        {
            if (SetField(ref _text47, TermUtils.ValueForSet(value, 3346, this)))
            {
                OnPropertyChanged(nameof(TextShort47));
            }
        }
    }
    /// <summary>
    /// Holds text48, numbered 3347 (3299 + 48). TextShort48 follows any change SetField reports.
    /// </summary>
    private string? _text48;
    /// <summary>
    /// データベースのカラム:text48 に対応します。
    /// </summary>
    [Column("text48")]
    public string? Text48
    {
        get => TermUtils.GetValue(_text48, 3347, this);
        set
        {
            if (SetField(ref _text48, TermUtils.ValueForSet(value, 3347, this)))
            {
                OnPropertyChanged(nameof(TextShort48));
            }
        }
    }
    /// <summary>
    /// Backing field for text49. Both TermUtils calls use 3348 (3299 + 49), and TextShort49 is
    /// notified on change.
    /// </summary>
    private string? _text49;
    /// <summary>
    /// データベースのカラム:text49 に対応します。
    /// </summary>
    [Column("text49")]
    public string? Text49
    {
        get => TermUtils.GetValue(_text49, 3348, this);
        set
        {
            if (SetField(ref _text49, TermUtils.ValueForSet(value, 3348, this)))
            {
                OnPropertyChanged(nameof(TextShort49));
            }
        }
    }
    /// <summary>
    /// Holds text50 with the number 3349 (3299 + 50), the midpoint of the 3300 to 3399 text range.
    /// TextShort50 follows changes.
    /// </summary>
    private string? _text50;
    /// <summary>
    /// データベースのカラム:text50 に対応します。
    /// </summary>
    [Column("text50")]
    public string? Text50
    {
        get => TermUtils.GetValue(_text50, 3349, this);
        set
        {
            if (SetField(ref _text50, TermUtils.ValueForSet(value, 3349, this)))
            {
                OnPropertyChanged(nameof(TextShort50));
            }
        }
    }
    /// <summary>
    /// Backing field for text51, numbered 3350 (3299 + 51). A change also notifies TextShort51.
    /// </summary>
    private string? _text51;
    /// <summary>
    /// データベースのカラム:text51 に対応します。
    /// </summary>
    [Column("text51")]
    public string? Text51
    {
        get => TermUtils.GetValue(_text51, 3350, this);
        set
        {
            if (SetField(ref _text51, TermUtils.ValueForSet(value, 3350, this)))
            {
                OnPropertyChanged(nameof(TextShort51));
            }
        }
    }
    /// <summary>
    /// Holds text52. Reads and writes use 3351 (3299 + 52), and TextShort52 is refreshed on change.
    /// </summary>
    private string? _text52;
    /// <summary>
    /// データベースのカラム:text52 に対応します。
    /// </summary>
    [Column("text52")]
    public string? Text52
    {
        get => TermUtils.GetValue(_text52, 3351, this);
        set
        {
            if (SetField(ref _text52, TermUtils.ValueForSet(value, 3351, this)))
            {
                OnPropertyChanged(nameof(TextShort52));
            }
        }
    }
    /// <summary>
    /// Backing field for text53 with the number 3352 (3299 + 53). TextShort53 is announced only
    /// when SetField returns true.
    /// </summary>
    private string? _text53;
    /// <summary>
    /// データベースのカラム:text53 に対応します。
    /// </summary>
    [Column("text53")]
    public string? Text53
    {
        get => TermUtils.GetValue(_text53, 3352, this);
        set
        {
            if (SetField(ref _text53, TermUtils.ValueForSet(value, 3352, this)))
            {
                OnPropertyChanged(nameof(TextShort53));
            }
        }
    }
    /// <summary>
    /// Holds text54, numbered 3353 (3299 + 54). A changed value re-announces TextShort54.
    /// </summary>
    private string? _text54;
    /// <summary>
    /// データベースのカラム:text54 に対応します。
    /// </summary>
    [Column("text54")]
    public string? Text54
    {
        get => TermUtils.GetValue(_text54, 3353, this);
        set
        {
            if (SetField(ref _text54, TermUtils.ValueForSet(value, 3353, this)))
            {
                OnPropertyChanged(nameof(TextShort54));
            }
        }
    }
    /// <summary>
    /// Backing field for text55. Both accessors pass 3354 (3299 + 55), and TextShort55 follows
    /// changes.
    /// </summary>
    private string? _text55;
    /// <summary>
    /// データベースのカラム:text55 に対応します。
    /// </summary>
    [Column("text55")]
    public string? Text55
    {
        get => TermUtils.GetValue(_text55, 3354, this);
        set
        {
            if (SetField(ref _text55, TermUtils.ValueForSet(value, 3354, this)))
            {
                OnPropertyChanged(nameof(TextShort55));
            }
        }
    }
    /// <summary>
    /// Holds text56 with the number 3355 (3299 + 56). The setter raises TextShort56 after a real
    /// change.
    /// </summary>
    private string? _text56;
    /// <summary>
    /// データベースのカラム:text56 に対応します。
    /// </summary>
    [Column("text56")]
    public string? Text56
    {
        get => TermUtils.GetValue(_text56, 3355, this);
        set
        {
            if (SetField(ref _text56, TermUtils.ValueForSet(value, 3355, this)))
            {
                OnPropertyChanged(nameof(TextShort56));
            }
        }
    }
    /// <summary>
    /// Backing field for text57, numbered 3356 (3299 + 57). TextShort57 is notified on change.
    /// </summary>
    private string? _text57;
    /// <summary>
    /// データベースのカラム:text57 に対応します。
    /// </summary>
    [Column("text57")]
    public string? Text57
    {
        get => TermUtils.GetValue(_text57, 3356, this);
        set
        {
            if (SetField(ref _text57, TermUtils.ValueForSet(value, 3356, this)))
            {
                OnPropertyChanged(nameof(TextShort57));
            }
        }
    }
    /// <summary>
    /// Holds text58. TermUtils calls use 3357 (3299 + 58), and TextShort58 is re-announced on
    /// change.
    /// </summary>
    private string? _text58;
    /// <summary>
    /// データベースのカラム:text58 に対応します。
    /// </summary>
    [Column("text58")]
    public string? Text58
    {
        get => TermUtils.GetValue(_text58, 3357, this);
        set
        {
            if (SetField(ref _text58, TermUtils.ValueForSet(value, 3357, this)))
            {
                OnPropertyChanged(nameof(TextShort58));
            }
        }
    }
    /// <summary>
    /// Backing field for text59 with the number 3358 (3299 + 59). A change also raises TextShort59.
    /// </summary>
    private string? _text59;
    /// <summary>
    /// データベースのカラム:text59 に対応します。
    /// </summary>
    [Column("text59")]
    public string? Text59
    {
        get => TermUtils.GetValue(_text59, 3358, this);
        set
        {
            if (SetField(ref _text59, TermUtils.ValueForSet(value, 3358, this)))
            {
                OnPropertyChanged(nameof(TextShort59));
            }
        }
    }
    /// <summary>
    /// Holds text60, numbered 3359 (3299 + 60). TextShort60 follows any reported change.
    /// </summary>
    private string? _text60;
    /// <summary>
    /// データベースのカラム:text60 に対応します。
    /// </summary>
    [Column("text60")]
    public string? Text60
    {
        get => TermUtils.GetValue(_text60, 3359, this);
        set
        {
            if (SetField(ref _text60, TermUtils.ValueForSet(value, 3359, this)))
            {
                OnPropertyChanged(nameof(TextShort60));
            }
        }
    }
    /// <summary>
    /// Backing field for text61. Getter and setter use 3360 (3299 + 61), and TextShort61 is
    /// refreshed on change.
    /// </summary>
    private string? _text61;
    /// <summary>
    /// データベースのカラム:text61 に対応します。
    /// </summary>
    [Column("text61")]
    public string? Text61
    {
        get => TermUtils.GetValue(_text61, 3360, this);
        set
        {
            if (SetField(ref _text61, TermUtils.ValueForSet(value, 3360, this)))
            {
                OnPropertyChanged(nameof(TextShort61));
            }
        }
    }
    /// <summary>
    /// Holds text62 with the number 3361 (3299 + 62). TextShort62 is announced after SetField
    /// returns true.
    /// </summary>
    private string? _text62;
    /// <summary>
    /// データベースのカラム:text62 に対応します。
    /// </summary>
    [Column("text62")]
    public string? Text62
    {
        get => TermUtils.GetValue(_text62, 3361, this);
        set
        {
            if (SetField(ref _text62, TermUtils.ValueForSet(value, 3361, this)))
            {
                OnPropertyChanged(nameof(TextShort62));
            }
        }
    }
    /// <summary>
    /// Backing field for text63, numbered 3362 (3299 + 63). A changed value also notifies
    /// TextShort63.
    /// </summary>
    private string? _text63;
    /// <summary>
    /// データベースのカラム:text63 に対応します。
    /// </summary>
    [Column("text63")]
    public string? Text63
    {
        get => TermUtils.GetValue(_text63, 3362, this);
        set
        {
            if (SetField(ref _text63, TermUtils.ValueForSet(value, 3362, this)))
            {
                OnPropertyChanged(nameof(TextShort63));
            }
        }
    }
    /// <summary>
    /// Holds text64. Reads and writes use 3363 (3299 + 64), and TextShort64 follows changes.
    /// </summary>
    private string? _text64;
    /// <summary>
    /// データベースのカラム:text64 に対応します。
    /// </summary>
    [Column("text64")]
    public string? Text64
    {
        get => TermUtils.GetValue(_text64, 3363, this);
        set
        {
            if (SetField(ref _text64, TermUtils.ValueForSet(value, 3363, this)))
            {
                OnPropertyChanged(nameof(TextShort64));
            }
        }
    }
    /// <summary>
    /// Backing field for text65 with the number 3364 (3299 + 65). TextShort65 is re-announced on
    /// change.
    /// </summary>
    private string? _text65;
    /// <summary>
    /// データベースのカラム:text65 に対応します。
    /// </summary>
    [Column("text65")]
    public string? Text65
    {
        get => TermUtils.GetValue(_text65, 3364, this);
        set
        {
            if (SetField(ref _text65, TermUtils.ValueForSet(value, 3364, this)))
            {
                OnPropertyChanged(nameof(TextShort65));
            }
        }
    }
    /// <summary>
    /// Holds text66, numbered 3365 (3299 + 66). The setter raises TextShort66 after a real change.
    /// </summary>
    private string? _text66;
    /// <summary>
    /// データベースのカラム:text66 に対応します。
    /// </summary>
    [Column("text66")]
    public string? Text66
    {
        get => TermUtils.GetValue(_text66, 3365, this);
        set
        {
            if (SetField(ref _text66, TermUtils.ValueForSet(value, 3365, this)))
            {
                OnPropertyChanged(nameof(TextShort66));
            }
        }
    }
    /// <summary>
    /// Backing field for text67. Both TermUtils calls pass 3366 (3299 + 67), and TextShort67 is
    /// notified on change.
    /// </summary>
    private string? _text67;
    /// <summary>
    /// データベースのカラム:text67 に対応します。
    /// </summary>
    [Column("text67")]
    public string? Text67
    {
        get => TermUtils.GetValue(_text67, 3366, this);
        set
        {
            if (SetField(ref _text67, TermUtils.ValueForSet(value, 3366, this)))
            {
                OnPropertyChanged(nameof(TextShort67));
            }
        }
    }
    /// <summary>
    /// Holds text68 with the number 3367 (3299 + 68). TextShort68 follows any change SetField
    /// reports.
    /// </summary>
    private string? _text68;
    /// <summary>
    /// データベースのカラム:text68 に対応します。
    /// </summary>
    [Column("text68")]
    public string? Text68
    {
        get => TermUtils.GetValue(_text68, 3367, this);
        set
        {
            if (SetField(ref _text68, TermUtils.ValueForSet(value, 3367, this)))
            {
                OnPropertyChanged(nameof(TextShort68));
            }
        }
    }
    /// <summary>
    /// Backing field for text69, numbered 3368 (3299 + 69). A change also re-announces TextShort69.
    /// </summary>
    private string? _text69;
    /// <summary>
    /// データベースのカラム:text69 に対応します。
    /// </summary>
    [Column("text69")]
    public string? Text69
    {
        get => TermUtils.GetValue(_text69, 3368, this);
        set
        {
            if (SetField(ref _text69, TermUtils.ValueForSet(value, 3368, this)))
            {
                OnPropertyChanged(nameof(TextShort69));
            }
        }
    }
    /// <summary>
    /// Holds text70. Getter and setter agree on 3369 (3299 + 70), and TextShort70 is refreshed on
    /// change.
    /// </summary>
    private string? _text70;
    /// <summary>
    /// データベースのカラム:text70 に対応します。
    /// </summary>
    [Column("text70")]
    public string? Text70
    {
        get => TermUtils.GetValue(_text70, 3369, this);
        set
        {
            if (SetField(ref _text70, TermUtils.ValueForSet(value, 3369, this)))
            {
                OnPropertyChanged(nameof(TextShort70));
            }
        }
    }
    /// <summary>
    /// Backing field for text71 with the number 3370 (3299 + 71). TextShort71 is notified only when
    /// SetField returns true.
    /// </summary>
    private string? _text71;
    /// <summary>
    /// データベースのカラム:text71 に対応します。
    /// </summary>
    [Column("text71")]
    public string? Text71
    {
        get => TermUtils.GetValue(_text71, 3370, this);
        set
        {
            if (SetField(ref _text71, TermUtils.ValueForSet(value, 3370, this)))
            {
                OnPropertyChanged(nameof(TextShort71));
            }
        }
    }
    /// <summary>
    /// Holds text72, numbered 3371 (3299 + 72). A changed value raises TextShort72.
    /// </summary>
    private string? _text72;
    /// <summary>
    /// データベースのカラム:text72 に対応します。
    /// </summary>
    [Column("text72")]
    public string? Text72
    {
        get => TermUtils.GetValue(_text72, 3371, this);
        set
        {
            if (SetField(ref _text72, TermUtils.ValueForSet(value, 3371, this)))
            {
                OnPropertyChanged(nameof(TextShort72));
            }
        }
    }
    /// <summary>
    /// Backing field for text73. Reads and writes use 3372 (3299 + 73), and TextShort73 follows
    /// changes.
    /// </summary>
    private string? _text73;
    /// <summary>
    /// データベースのカラム:text73 に対応します。
    /// </summary>
    [Column("text73")]
    public string? Text73
    {
        get => TermUtils.GetValue(_text73, 3372, this);
        set
        {
            if (SetField(ref _text73, TermUtils.ValueForSet(value, 3372, this)))
            {
                OnPropertyChanged(nameof(TextShort73));
            }
        }
    }
    /// <summary>
    /// Holds text74 with the number 3373 (3299 + 74). TextShort74 is announced after a real change.
    /// </summary>
    private string? _text74;
    /// <summary>
    /// データベースのカラム:text74 に対応します。
    /// </summary>
    [Column("text74")]
    public string? Text74
    {
        get => TermUtils.GetValue(_text74, 3373, this);
        set
        {
            if (SetField(ref _text74, TermUtils.ValueForSet(value, 3373, this)))
            {
                OnPropertyChanged(nameof(TextShort74));
            }
        }
    }
    /// <summary>
    /// Backing field for text75, numbered 3374 (3299 + 75). A change also notifies TextShort75.
    /// </summary>
    private string? _text75;
    /// <summary>
    /// データベースのカラム:text75 に対応します。
    /// </summary>
    [Column("text75")]
    public string? Text75
    {
        get => TermUtils.GetValue(_text75, 3374, this);
        set
        {
            if (SetField(ref _text75, TermUtils.ValueForSet(value, 3374, this)))
            {
                OnPropertyChanged(nameof(TextShort75));
            }
        }
    }
    /// <summary>
    /// Holds text76. Both accessors pass 3375 (3299 + 76), and TextShort76 is re-announced on
    /// change.
    /// </summary>
    private string? _text76;
    /// <summary>
    /// データベースのカラム:text76 に対応します。
    /// </summary>
    [Column("text76")]
    public string? Text76
    {
        get => TermUtils.GetValue(_text76, 3375, this);
        set
        {
            if (SetField(ref _text76, TermUtils.ValueForSet(value, 3375, this)))
            {
                OnPropertyChanged(nameof(TextShort76));
            }
        }
    }
    /// <summary>
    /// Backing field for text77 with the number 3376 (3299 + 77). The setter raises TextShort77
    /// after a reported change.
    /// </summary>
    private string? _text77;
    /// <summary>
    /// データベースのカラム:text77 に対応します。
    /// </summary>
    [Column("text77")]
    public string? Text77
    {
        get => TermUtils.GetValue(_text77, 3376, this);
        set
        {
            if (SetField(ref _text77, TermUtils.ValueForSet(value, 3376, this)))
            {
                OnPropertyChanged(nameof(TextShort77));
            }
        }
    }
    /// <summary>
    /// Holds text78, numbered 3377 (3299 + 78). TextShort78 follows any change.
    /// </summary>
    private string? _text78;
    /// <summary>
    /// データベースのカラム:text78 に対応します。
    /// </summary>
    [Column("text78")]
    public string? Text78
    {
        get => TermUtils.GetValue(_text78, 3377, this);
        set
        {
            if (SetField(ref _text78, TermUtils.ValueForSet(value, 3377, this)))
            {
                OnPropertyChanged(nameof(TextShort78));
            }
        }
    }
    /// <summary>
    /// Backing field for text79. TermUtils calls use 3378 (3299 + 79), and TextShort79 is refreshed
    /// on change.
    /// </summary>
    private string? _text79;
    /// <summary>
    /// データベースのカラム:text79 に対応します。
    /// </summary>
    [Column("text79")]
    public string? Text79
    {
        get => TermUtils.GetValue(_text79, 3378, this);
        set
        {
            if (SetField(ref _text79, TermUtils.ValueForSet(value, 3378, this)))
            {
                OnPropertyChanged(nameof(TextShort79));
            }
        }
    }
    /// <summary>
    /// Holds text80 with the number 3379 (3299 + 80). TextShort80 is notified when SetField returns
    /// true.
    /// </summary>
    private string? _text80;
    /// <summary>
    /// データベースのカラム:text80 に対応します。
    /// </summary>
    [Column("text80")]
    public string? Text80
    {
        get => TermUtils.GetValue(_text80, 3379, this);
        set
        {
            if (SetField(ref _text80, TermUtils.ValueForSet(value, 3379, this)))
            {
                OnPropertyChanged(nameof(TextShort80));
            }
        }
    }
    /// <summary>
    /// Backing field for text81, numbered 3380 (3299 + 81). A changed value also announces
    /// TextShort81.
    /// </summary>
    private string? _text81;
    /// <summary>
    /// データベースのカラム:text81 に対応します。
    /// </summary>
    [Column("text81")]
    public string? Text81
    {
        get => TermUtils.GetValue(_text81, 3380, this);
        set
        {
            if (SetField(ref _text81, TermUtils.ValueForSet(value, 3380, this)))
            {
                OnPropertyChanged(nameof(TextShort81));
            }
        }
    }
    /// <summary>
    /// Holds text82. Getter and setter use 3381 (3299 + 82), and TextShort82 follows changes.
    /// </summary>
    private string? _text82;
    /// <summary>
    /// データベースのカラム:text82 に対応します。
    /// </summary>
    [Column("text82")]
    public string? Text82
    {
        get => TermUtils.GetValue(_text82, 3381, this);
        set
        {
            if (SetField(ref _text82, TermUtils.ValueForSet(value, 3381, this)))
            {
                OnPropertyChanged(nameof(TextShort82));
            }
        }
    }
    /// <summary>
    /// Backing field for text83 with the number 3382 (3299 + 83). TextShort83 is re-announced on
    /// change.
    /// </summary>
    private string? _text83;
    /// <summary>
    /// データベースのカラム:text83 に対応します。
    /// </summary>
    [Column("text83")]
    public string? Text83
    {
        get => TermUtils.GetValue(_text83, 3382, this);
        set
        {
            if (SetField(ref _text83, TermUtils.ValueForSet(value, 3382, this)))
            {
                OnPropertyChanged(nameof(TextShort83));
            }
        }
    }
    /// <summary>
    /// Holds text84, numbered 3383 (3299 + 84). A change also raises TextShort84.
    /// </summary>
    private string? _text84;
    /// <summary>
    /// データベースのカラム:text84 に対応します。
    /// </summary>
    [Column("text84")]
    public string? Text84
    {
        get => TermUtils.GetValue(_text84, 3383, this);
        set
        {
            if (SetField(ref _text84, TermUtils.ValueForSet(value, 3383, this)))
            {
                OnPropertyChanged(nameof(TextShort84));
            }
        }
    }
    /// <summary>
    /// Backing field for text85. Reads and writes use 3384 (3299 + 85), and TextShort85 is notified
    /// on change.
    /// </summary>
    private string? _text85;
    /// <summary>
    /// データベースのカラム:text85 に対応します。
    /// </summary>
    [Column("text85")]
    public string? Text85
    {
        get => TermUtils.GetValue(_text85, 3384, this);
        set
        {
            if (SetField(ref _text85, TermUtils.ValueForSet(value, 3384, this)))
            {
                OnPropertyChanged(nameof(TextShort85));
            }
        }
    }
    /// <summary>
    /// Holds text86 with the number 3385 (3299 + 86). TextShort86 follows any change SetField
    /// reports.
    /// </summary>
    private string? _text86;
    /// <summary>
    /// データベースのカラム:text86 に対応します。
    /// </summary>
    [Column("text86")]
    public string? Text86
    {
        get => TermUtils.GetValue(_text86, 3385, this);
        set
        {
            if (SetField(ref _text86, TermUtils.ValueForSet(value, 3385, this)))
            {
                OnPropertyChanged(nameof(TextShort86));
            }
        }
    }
    /// <summary>
    /// Backing field for text87, numbered 3386 (3299 + 87). The setter refreshes TextShort87 after
    /// a real change.
    /// </summary>
    private string? _text87;
    /// <summary>
    /// データベースのカラム:text87 に対応します。
    /// </summary>
    [Column("text87")]
    public string? Text87
    {
        get => TermUtils.GetValue(_text87, 3386, this);
        set
        {
            if (SetField(ref _text87, TermUtils.ValueForSet(value, 3386, this)))
            {
                OnPropertyChanged(nameof(TextShort87));
            }
        }
    }
    /// <summary>
    /// Holds text88. Both TermUtils calls pass 3387 (3299 + 88), and TextShort88 is announced on
    /// change.
    /// </summary>
    private string? _text88;
    /// <summary>
    /// データベースのカラム:text88 に対応します。
    /// </summary>
    [Column("text88")]
    public string? Text88
    {
        get => TermUtils.GetValue(_text88, 3387, this);
        set
        {
            if (SetField(ref _text88, TermUtils.ValueForSet(value, 3387, this)))
            {
                OnPropertyChanged(nameof(TextShort88));
            }
        }
    }
    /// <summary>
    /// Backing field for text89 with the number 3388 (3299 + 89). A changed value also notifies
    /// TextShort89.
    /// </summary>
    private string? _text89;
    /// <summary>
    /// データベースのカラム:text89 に対応します。
    /// </summary>
    [Column("text89")]
    public string? Text89
    {
        get => TermUtils.GetValue(_text89, 3388, this);
        set
        {
            if (SetField(ref _text89, TermUtils.ValueForSet(value, 3388, this)))
            {
                OnPropertyChanged(nameof(TextShort89));
            }
        }
    }
    /// <summary>
    /// Holds text90, numbered 3389 (3299 + 90). TextShort90 is raised only when SetField returns
    /// true.
    /// </summary>
    private string? _text90;
    /// <summary>
    /// データベースのカラム:text90 に対応します。
    /// </summary>
    [Column("text90")]
    public string? Text90
    {
        get => TermUtils.GetValue(_text90, 3389, this);
        set
        {
            if (SetField(ref _text90, TermUtils.ValueForSet(value, 3389, this)))
            {
                OnPropertyChanged(nameof(TextShort90));
            }
        }
    }
    /// <summary>
    /// Backing field for text91. Getter and setter agree on 3390 (3299 + 91), and TextShort91
    /// follows changes.
    /// </summary>
    private string? _text91;
    /// <summary>
    /// データベースのカラム:text91 に対応します。
    /// </summary>
    [Column("text91")]
    public string? Text91
    {
        get => TermUtils.GetValue(_text91, 3390, this);
        set
        {
            if (SetField(ref _text91, TermUtils.ValueForSet(value, 3390, this)))
            {
                OnPropertyChanged(nameof(TextShort91));
            }
        }
    }
    /// <summary>
    /// Holds text92 with the number 3391 (3299 + 92). TextShort92 is re-announced on change.
    /// </summary>
    private string? _text92;
    /// <summary>
    /// データベースのカラム:text92 に対応します。
    /// </summary>
    [Column("text92")]
    public string? Text92
    {
        get => TermUtils.GetValue(_text92, 3391, this);
        set
        {
            if (SetField(ref _text92, TermUtils.ValueForSet(value, 3391, this)))
            {
                OnPropertyChanged(nameof(TextShort92));
            }
        }
    }
    /// <summary>
    /// Backing field for text93, numbered 3392 (3299 + 93). A change also raises TextShort93.
    /// </summary>
    private string? _text93;
    /// <summary>
    /// データベースのカラム:text93 に対応します。
    /// </summary>
    [Column("text93")]
    public string? Text93
    {
        get => TermUtils.GetValue(_text93, 3392, this);
        set
        {
            if (SetField(ref _text93, TermUtils.ValueForSet(value, 3392, this)))
            {
                OnPropertyChanged(nameof(TextShort93));
            }
        }
    }
    /// <summary>
    /// Holds text94. Reads and writes use 3393 (3299 + 94), and TextShort94 is refreshed on change.
    /// </summary>
    private string? _text94;
    /// <summary>
    /// データベースのカラム:text94 に対応します。
    /// </summary>
    [Column("text94")]
    public string? Text94
    {
        get => TermUtils.GetValue(_text94, 3393, this);
        set
        {
            if (SetField(ref _text94, TermUtils.ValueForSet(value, 3393, this)))
            {
                OnPropertyChanged(nameof(TextShort94));
            }
        }
    }
    /// <summary>
    /// Backing field for text95 with the number 3394 (3299 + 95). TextShort95 is notified after a
    /// real change.
    /// </summary>
    private string? _text95;
    /// <summary>
    /// データベースのカラム:text95 に対応します。
    /// </summary>
    [Column("text95")]
    public string? Text95
    {
        get => TermUtils.GetValue(_text95, 3394, this);
        set
        {
            if (SetField(ref _text95, TermUtils.ValueForSet(value, 3394, this)))
            {
                OnPropertyChanged(nameof(TextShort95));
            }
        }
    }
    /// <summary>
    /// Holds text96, numbered 3395 (3299 + 96). A changed value also announces TextShort96.
    /// </summary>
    private string? _text96;
    /// <summary>
    /// データベースのカラム:text96 に対応します。
    /// </summary>
    [Column("text96")]
    public string? Text96
    {
        get => TermUtils.GetValue(_text96, 3395, this);
        set
        {
            if (SetField(ref _text96, TermUtils.ValueForSet(value, 3395, this)))
            {
                OnPropertyChanged(nameof(TextShort96));
            }
        }
    }
    /// <summary>
    /// Backing field for text97. Both accessors pass 3396 (3299 + 97), and TextShort97 follows
    /// changes.
    /// </summary>
    private string? _text97;
    /// <summary>
    /// データベースのカラム:text97 に対応します。
    /// </summary>
    [Column("text97")]
    public string? Text97
    {
        get => TermUtils.GetValue(_text97, 3396, this);
        set
        {
            if (SetField(ref _text97, TermUtils.ValueForSet(value, 3396, this)))
            {
                OnPropertyChanged(nameof(TextShort97));
            }
        }
    }
    /// <summary>
    /// Holds text98 with the number 3397 (3299 + 98). TextShort98 is re-announced when SetField
    /// returns true.
    /// </summary>
    private string? _text98;
    /// <summary>
    /// データベースのカラム:text98 に対応します。
    /// </summary>
    [Column("text98")]
    public string? Text98
    {
        get => TermUtils.GetValue(_text98, 3397, this);
        set
        {
            if (SetField(ref _text98, TermUtils.ValueForSet(value, 3397, this)))
            {
                OnPropertyChanged(nameof(TextShort98));
            }
        }
    }
    /// <summary>
    /// Backing field for text99, numbered 3398 (3299 + 99). A change also notifies TextShort99.
    /// </summary>
    private string? _text99;
    /// <summary>
    /// データベースのカラム:text99 に対応します。
    /// </summary>
    [Column("text99")]
    public string? Text99
    {
        get => TermUtils.GetValue(_text99, 3398, this);
        set
        {
            if (SetField(ref _text99, TermUtils.ValueForSet(value, 3398, this)))
            {
                OnPropertyChanged(nameof(TextShort99));
            }
        }
    }
    /// <summary>
    /// Backing field for the last text column. Its number 3399 (3299 + 100) is immediately followed
    /// by 3400 for num1, so the per-column numbers have no gap between the text and decimal blocks.
    /// </summary>
    private string? _text100;
    /// <summary>
    /// データベースのカラム:text100 に対応します。
    /// </summary>
    [Column("text100")]
    public string? Text100
    {
        // Reads of Text100 also feed TextShort100, which calls this getter rather than the field,
        // so the short form always reflects the TermUtils.GetValue result.
        get => TermUtils.GetValue(_text100, 3399, this);
        set
        {
            if (SetField(ref _text100, TermUtils.ValueForSet(value, 3399, this)))
            {
                // The last TextShort notification. Like the other ninety-nine, it fires only
                // inside the SetField branch, so reassigning an equal value does not re-evaluate
                // TextShort100 in bound views.
                OnPropertyChanged(nameof(TextShort100));
            }
        }
    }
    /// <summary>
    /// データベースのカラム:text1 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort1 => TermUtils.GetTextShort(Text1);
    /// <summary>
    /// データベースのカラム:text2 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort2 => TermUtils.GetTextShort(Text2);
    /// <summary>
    /// データベースのカラム:text3 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort3 => TermUtils.GetTextShort(Text3);
    /// <summary>
    /// データベースのカラム:text4 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort4 => TermUtils.GetTextShort(Text4);
    /// <summary>
    /// データベースのカラム:text5 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort5 => TermUtils.GetTextShort(Text5);
    /// <summary>
    /// データベースのカラム:text6 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort6 => TermUtils.GetTextShort(Text6);
    /// <summary>
    /// データベースのカラム:text7 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort7 => TermUtils.GetTextShort(Text7);
    /// <summary>
    /// データベースのカラム:text8 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort8 => TermUtils.GetTextShort(Text8);
    /// <summary>
    /// データベースのカラム:text9 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort9 => TermUtils.GetTextShort(Text9);
    /// <summary>
    /// データベースのカラム:text10 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort10 => TermUtils.GetTextShort(Text10);
    /// <summary>
    /// データベースのカラム:text11 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort11 => TermUtils.GetTextShort(Text11);
    /// <summary>
    /// データベースのカラム:text12 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort12 => TermUtils.GetTextShort(Text12);
    /// <summary>
    /// データベースのカラム:text13 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort13 => TermUtils.GetTextShort(Text13);
    /// <summary>
    /// データベースのカラム:text14 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort14 => TermUtils.GetTextShort(Text14);
    /// <summary>
    /// データベースのカラム:text15 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort15 => TermUtils.GetTextShort(Text15);
    /// <summary>
    /// データベースのカラム:text16 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort16 => TermUtils.GetTextShort(Text16);
    /// <summary>
    /// データベースのカラム:text17 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort17 => TermUtils.GetTextShort(Text17);
    /// <summary>
    /// データベースのカラム:text18 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort18 => TermUtils.GetTextShort(Text18);
    /// <summary>
    /// データベースのカラム:text19 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort19 => TermUtils.GetTextShort(Text19);
    /// <summary>
    /// データベースのカラム:text20 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort20 => TermUtils.GetTextShort(Text20);
    /// <summary>
    /// データベースのカラム:text21 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort21 => TermUtils.GetTextShort(Text21);
    /// <summary>
    /// データベースのカラム:text22 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort22 => TermUtils.GetTextShort(Text22);
    /// <summary>
    /// データベースのカラム:text23 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort23 => TermUtils.GetTextShort(Text23);
    /// <summary>
    /// データベースのカラム:text24 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort24 => TermUtils.GetTextShort(Text24);
    /// <summary>
    /// データベースのカラム:text25 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort25 => TermUtils.GetTextShort(Text25);
    /// <summary>
    /// データベースのカラム:text26 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort26 => TermUtils.GetTextShort(Text26);
    /// <summary>
    /// データベースのカラム:text27 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort27 => TermUtils.GetTextShort(Text27);
    /// <summary>
    /// データベースのカラム:text28 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort28 => TermUtils.GetTextShort(Text28);
    /// <summary>
    /// データベースのカラム:text29 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort29 => TermUtils.GetTextShort(Text29);
    /// <summary>
    /// データベースのカラム:text30 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort30 => TermUtils.GetTextShort(Text30);
    /// <summary>
    /// データベースのカラム:text31 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort31 => TermUtils.GetTextShort(Text31);
    /// <summary>
    /// データベースのカラム:text32 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort32 => TermUtils.GetTextShort(Text32);
    /// <summary>
    /// データベースのカラム:text33 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort33 => TermUtils.GetTextShort(Text33);
    /// <summary>
    /// データベースのカラム:text34 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort34 => TermUtils.GetTextShort(Text34);
    /// <summary>
    /// データベースのカラム:text35 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort35 => TermUtils.GetTextShort(Text35);
    /// <summary>
    /// データベースのカラム:text36 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort36 => TermUtils.GetTextShort(Text36);
    /// <summary>
    /// データベースのカラム:text37 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort37 => TermUtils.GetTextShort(Text37);
    /// <summary>
    /// データベースのカラム:text38 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort38 => TermUtils.GetTextShort(Text38);
    /// <summary>
    /// データベースのカラム:text39 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort39 => TermUtils.GetTextShort(Text39);
    /// <summary>
    /// データベースのカラム:text40 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort40 => TermUtils.GetTextShort(Text40);
    /// <summary>
    /// データベースのカラム:text41 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort41 => TermUtils.GetTextShort(Text41);
    /// <summary>
    /// データベースのカラム:text42 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort42 => TermUtils.GetTextShort(Text42);
    /// <summary>
    /// データベースのカラム:text43 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort43 => TermUtils.GetTextShort(Text43);
    /// <summary>
    /// データベースのカラム:text44 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort44 => TermUtils.GetTextShort(Text44);
    /// <summary>
    /// データベースのカラム:text45 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort45 => TermUtils.GetTextShort(Text45);
    /// <summary>
    /// データベースのカラム:text46 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort46 => TermUtils.GetTextShort(Text46);
    /// <summary>
    /// データベースのカラム:text47 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort47 => TermUtils.GetTextShort(Text47);
    /// <summary>
    /// データベースのカラム:text48 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort48 => TermUtils.GetTextShort(Text48);
    /// <summary>
    /// データベースのカラム:text49 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort49 => TermUtils.GetTextShort(Text49);
    /// <summary>
    /// データベースのカラム:text50 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort50 => TermUtils.GetTextShort(Text50);
    /// <summary>
    /// データベースのカラム:text51 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort51 => TermUtils.GetTextShort(Text51);
    /// <summary>
    /// データベースのカラム:text52 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort52 => TermUtils.GetTextShort(Text52);
    /// <summary>
    /// データベースのカラム:text53 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort53 => TermUtils.GetTextShort(Text53);
    /// <summary>
    /// データベースのカラム:text54 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort54 => TermUtils.GetTextShort(Text54);
    /// <summary>
    /// データベースのカラム:text55 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort55 => TermUtils.GetTextShort(Text55);
    /// <summary>
    /// データベースのカラム:text56 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort56 => TermUtils.GetTextShort(Text56);
    /// <summary>
    /// データベースのカラム:text57 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort57 => TermUtils.GetTextShort(Text57);
    /// <summary>
    /// データベースのカラム:text58 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort58 => TermUtils.GetTextShort(Text58);
    /// <summary>
    /// データベースのカラム:text59 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort59 => TermUtils.GetTextShort(Text59);
    /// <summary>
    /// データベースのカラム:text60 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort60 => TermUtils.GetTextShort(Text60);
    /// <summary>
    /// データベースのカラム:text61 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort61 => TermUtils.GetTextShort(Text61);
    /// <summary>
    /// データベースのカラム:text62 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort62 => TermUtils.GetTextShort(Text62);
    /// <summary>
    /// データベースのカラム:text63 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort63 => TermUtils.GetTextShort(Text63);
    /// <summary>
    /// データベースのカラム:text64 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort64 => TermUtils.GetTextShort(Text64);
    /// <summary>
    /// データベースのカラム:text65 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort65 => TermUtils.GetTextShort(Text65);
    /// <summary>
    /// データベースのカラム:text66 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort66 => TermUtils.GetTextShort(Text66);
    /// <summary>
    /// データベースのカラム:text67 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort67 => TermUtils.GetTextShort(Text67);
    /// <summary>
    /// データベースのカラム:text68 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort68 => TermUtils.GetTextShort(Text68);
    /// <summary>
    /// データベースのカラム:text69 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort69 => TermUtils.GetTextShort(Text69);
    /// <summary>
    /// データベースのカラム:text70 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort70 => TermUtils.GetTextShort(Text70);
    /// <summary>
    /// データベースのカラム:text71 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort71 => TermUtils.GetTextShort(Text71);
    /// <summary>
    /// データベースのカラム:text72 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort72 => TermUtils.GetTextShort(Text72);
    /// <summary>
    /// データベースのカラム:text73 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort73 => TermUtils.GetTextShort(Text73);
    /// <summary>
    /// データベースのカラム:text74 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort74 => TermUtils.GetTextShort(Text74);
    /// <summary>
    /// データベースのカラム:text75 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort75 => TermUtils.GetTextShort(Text75);
    /// <summary>
    /// データベースのカラム:text76 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort76 => TermUtils.GetTextShort(Text76);
    /// <summary>
    /// データベースのカラム:text77 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort77 => TermUtils.GetTextShort(Text77);
    /// <summary>
    /// データベースのカラム:text78 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort78 => TermUtils.GetTextShort(Text78);
    /// <summary>
    /// データベースのカラム:text79 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort79 => TermUtils.GetTextShort(Text79);
    /// <summary>
    /// データベースのカラム:text80 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort80 => TermUtils.GetTextShort(Text80);
    /// <summary>
    /// データベースのカラム:text81 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort81 => TermUtils.GetTextShort(Text81);
    /// <summary>
    /// データベースのカラム:text82 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort82 => TermUtils.GetTextShort(Text82);
    /// <summary>
    /// データベースのカラム:text83 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort83 => TermUtils.GetTextShort(Text83);
    /// <summary>
    /// データベースのカラム:text84 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort84 => TermUtils.GetTextShort(Text84);
    /// <summary>
    /// データベースのカラム:text85 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort85 => TermUtils.GetTextShort(Text85);
    /// <summary>
    /// データベースのカラム:text86 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort86 => TermUtils.GetTextShort(Text86);
    /// <summary>
    /// データベースのカラム:text87 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort87 => TermUtils.GetTextShort(Text87);
    /// <summary>
    /// データベースのカラム:text88 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort88 => TermUtils.GetTextShort(Text88);
    /// <summary>
    /// データベースのカラム:text89 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort89 => TermUtils.GetTextShort(Text89);
    /// <summary>
    /// データベースのカラム:text90 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort90 => TermUtils.GetTextShort(Text90);
    /// <summary>
    /// データベースのカラム:text91 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort91 => TermUtils.GetTextShort(Text91);
    /// <summary>
    /// データベースのカラム:text92 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort92 => TermUtils.GetTextShort(Text92);
    /// <summary>
    /// データベースのカラム:text93 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort93 => TermUtils.GetTextShort(Text93);
    /// <summary>
    /// データベースのカラム:text94 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort94 => TermUtils.GetTextShort(Text94);
    /// <summary>
    /// データベースのカラム:text95 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort95 => TermUtils.GetTextShort(Text95);
    /// <summary>
    /// データベースのカラム:text96 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort96 => TermUtils.GetTextShort(Text96);
    /// <summary>
    /// データベースのカラム:text97 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort97 => TermUtils.GetTextShort(Text97);
    /// <summary>
    /// データベースのカラム:text98 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort98 => TermUtils.GetTextShort(Text98);
    /// <summary>
    /// データベースのカラム:text99 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort99 => TermUtils.GetTextShort(Text99);
    /// <summary>
    /// データベースのカラム:text100 の先頭文字です。
    /// </summary>
    [NotMapped]
    public string? TextShort100 => TermUtils.GetTextShort(Text100);
    /// <summary>
    /// Backing field for num1, a nullable decimal that starts null on a new instance. Decimal
    /// columns use 3399 plus their index, so num1 gets 3400 and num20 gets 3419.
    /// </summary>
    private decimal? _num1;
    /// <summary>
    /// データベースのカラム:num1 に対応します。
    /// </summary>
    [Column("num1")]
    public decimal? Num1
    {
        // Reads pass through TermUtils.GetValue with 3400, the same number the setter uses.
        get => TermUtils.GetValue(_num1, 3400, this);
        // Num1 has no derived property, so the setter only converts with TermUtils.ValueForSet and
        // calls SetField. The bool result of SetField is discarded here, unlike in the text
        // setters.
        set => SetField(ref _num1, TermUtils.ValueForSet(value, 3400, this));
    }
    /// <summary>
    /// Backing field for num2, numbered 3401 (3399 + 2) in both accessors.
    /// </summary>
    private decimal? _num2;
    /// <summary>
    /// データベースのカラム:num2 に対応します。
    /// </summary>
    [Column("num2")]
    public decimal? Num2
    {
        get => TermUtils.GetValue(_num2, 3401, this);
        set => SetField(ref _num2, TermUtils.ValueForSet(value, 3401, this));
    }
    /// <summary>
    /// Holds num3 after TermUtils.ValueForSet with 3402 (3399 + 3). The getter uses the same
    /// number.
    /// </summary>
    private decimal? _num3;
    /// <summary>
    /// データベースのカラム:num3 に対応します。
    /// </summary>
    [Column("num3")]
    public decimal? Num3
    {
        get => TermUtils.GetValue(_num3, 3402, this);
        set => SetField(ref _num3, TermUtils.ValueForSet(value, 3402, this));
    }
    /// <summary>
    /// Backing field for num4, numbered 3403 (3399 + 4). No other property is notified from its
    /// setter.
    /// </summary>
    private decimal? _num4;
    /// <summary>
    /// データベースのカラム:num4 に対応します。
    /// </summary>
    [Column("num4")]
    public decimal? Num4
    {
        get => TermUtils.GetValue(_num4, 3403, this);
        set => SetField(ref _num4, TermUtils.ValueForSet(value, 3403, this));
    }
    /// <summary>
    /// Holds num5. Reads and writes use 3404 (3399 + 5).
    /// </summary>
    private decimal? _num5;
    /// <summary>
    /// データベースのカラム:num5 に対応します。
    /// </summary>
    [Column("num5")]
    public decimal? Num5
    {
        get => TermUtils.GetValue(_num5, 3404, this);
        set => SetField(ref _num5, TermUtils.ValueForSet(value, 3404, this));
    }
    /// <summary>
    /// Backing field for num6 with the number 3405 (3399 + 6). It stays null until assigned.
    /// </summary>
    private decimal? _num6;
    /// <summary>
    /// データベースのカラム:num6 に対応します。
    /// </summary>
    [Column("num6")]
    public decimal? Num6
    {
        get => TermUtils.GetValue(_num6, 3405, this);
        set => SetField(ref _num6, TermUtils.ValueForSet(value, 3405, this));
    }
    /// <summary>
    /// Holds num7, numbered 3406 (3399 + 7) in getter and setter.
    /// </summary>
    private decimal? _num7;
    /// <summary>
    /// データベースのカラム:num7 に対応します。
    /// </summary>
    [Column("num7")]
    public decimal? Num7
    {
        get => TermUtils.GetValue(_num7, 3406, this);
        set => SetField(ref _num7, TermUtils.ValueForSet(value, 3406, this));
    }
    /// <summary>
    /// Backing field for num8. TermUtils calls pass 3407 (3399 + 8).
    /// </summary>
    private decimal? _num8;
    /// <summary>
    /// データベースのカラム:num8 に対応します。
    /// </summary>
    [Column("num8")]
    public decimal? Num8
    {
        get => TermUtils.GetValue(_num8, 3407, this);
        set => SetField(ref _num8, TermUtils.ValueForSet(value, 3407, this));
    }
    /// <summary>
    /// Holds num9 with the number 3408 (3399 + 9). Only SetField's own notification follows a
    /// change.
    /// </summary>
    private decimal? _num9;
    /// <summary>
    /// データベースのカラム:num9 に対応します。
    /// </summary>
    [Column("num9")]
    public decimal? Num9
    {
        get => TermUtils.GetValue(_num9, 3408, this);
        set => SetField(ref _num9, TermUtils.ValueForSet(value, 3408, this));
    }
    /// <summary>
    /// Backing field for num10, numbered 3409 (3399 + 10).
    /// </summary>
    private decimal? _num10;
    /// <summary>
    /// データベースのカラム:num10 に対応します。
    /// </summary>
    [Column("num10")]
    public decimal? Num10
    {
        get => TermUtils.GetValue(_num10, 3409, this);
        set => SetField(ref _num10, TermUtils.ValueForSet(value, 3409, this));
    }
    /// <summary>
    /// Holds num11. Both accessors use 3410 (3399 + 11).
    /// </summary>
    private decimal? _num11;
    /// <summary>
    /// データベースのカラム:num11 に対応します。
    /// </summary>
    [Column("num11")]
    public decimal? Num11
    {
        get => TermUtils.GetValue(_num11, 3410, this);
        set => SetField(ref _num11, TermUtils.ValueForSet(value, 3410, this));
    }
    /// <summary>
    /// Backing field for num12 with the number 3411 (3399 + 12).
    /// </summary>
    private decimal? _num12;
    /// <summary>
    /// データベースのカラム:num12 に対応します。
    /// </summary>
    [Column("num12")]
    public decimal? Num12
    {
        get => TermUtils.GetValue(_num12, 3411, this);
        set => SetField(ref _num12, TermUtils.ValueForSet(value, 3411, this));
    }
    /// <summary>
    /// Holds num13, numbered 3412 (3399 + 13). The setter ignores whether SetField reported a
    /// change.
    /// </summary>
    private decimal? _num13;
    /// <summary>
    /// データベースのカラム:num13 に対応します。
    /// </summary>
    [Column("num13")]
    public decimal? Num13
    {
        get => TermUtils.GetValue(_num13, 3412, this);
        set => SetField(ref _num13, TermUtils.ValueForSet(value, 3412, this));
    }
    /// <summary>
    /// Backing field for num14. Reads and writes pass 3413 (3399 + 14).
    /// </summary>
    private decimal? _num14;
    /// <summary>
    /// データベースのカラム:num14 に対応します。
    /// </summary>
    [Column("num14")]
    public decimal? Num14
    {
        get => TermUtils.GetValue(_num14, 3413, this);
        set => SetField(ref _num14, TermUtils.ValueForSet(value, 3413, this));
    }
    /// <summary>
    /// Holds num15 with the number 3414 (3399 + 15).
    /// </summary>
    private decimal? _num15;
    /// <summary>
    /// データベースのカラム:num15 に対応します。
    /// </summary>
    [Column("num15")]
    public decimal? Num15
    {
        get => TermUtils.GetValue(_num15, 3414, this);
        set => SetField(ref _num15, TermUtils.ValueForSet(value, 3414, this));
    }
    /// <summary>
    /// Backing field for num16, numbered 3415 (3399 + 16) in both accessors.
    /// </summary>
    private decimal? _num16;
    /// <summary>
    /// データベースのカラム:num16 に対応します。
    /// </summary>
    [Column("num16")]
    public decimal? Num16
    {
        get => TermUtils.GetValue(_num16, 3415, this);
        set => SetField(ref _num16, TermUtils.ValueForSet(value, 3415, this));
    }
    /// <summary>
    /// Holds num17. TermUtils calls use 3416 (3399 + 17).
    /// </summary>
    private decimal? _num17;
    /// <summary>
    /// データベースのカラム:num17 に対応します。
    /// </summary>
    [Column("num17")]
    public decimal? Num17
    {
        get => TermUtils.GetValue(_num17, 3416, this);
        set => SetField(ref _num17, TermUtils.ValueForSet(value, 3416, this));
    }
    /// <summary>
    /// Backing field for num18 with the number 3417 (3399 + 18).
    /// </summary>
    private decimal? _num18;
    /// <summary>
    /// データベースのカラム:num18 に対応します。
    /// </summary>
    [Column("num18")]
    public decimal? Num18
    {
        get => TermUtils.GetValue(_num18, 3417, this);
        set => SetField(ref _num18, TermUtils.ValueForSet(value, 3417, this));
    }
    /// <summary>
    /// Holds num19, numbered 3418 (3399 + 19).
    /// </summary>
    private decimal? _num19;
    /// <summary>
    /// データベースのカラム:num19 に対応します。
    /// </summary>
    [Column("num19")]
    public decimal? Num19
    {
        get => TermUtils.GetValue(_num19, 3418, this);
        set => SetField(ref _num19, TermUtils.ValueForSet(value, 3418, this));
    }
    /// <summary>
    /// Backing field for num20, the last decimal column at 3419 (3399 + 20). The integer block
    /// continues at 3420.
    /// </summary>
    private decimal? _num20;
    /// <summary>
    /// データベースのカラム:num20 に対応します。
    /// </summary>
    [Column("num20")]
    public decimal? Num20
    {
        get => TermUtils.GetValue(_num20, 3419, this);
        set => SetField(ref _num20, TermUtils.ValueForSet(value, 3419, this));
    }
    /// <summary>
    /// Backing field for int1, a nullable int that starts null. Integer columns use 3419 plus their
    /// index, so int1 gets 3420 and int20 gets 3439.
    /// </summary>
    private int? _int1;
    /// <summary>
    /// データベースのカラム:int1 に対応します。
    /// </summary>
    [Column("int1")]
    public int? Int1
    {
        // Reads go through TermUtils.GetValue with 3420, matching the setter.
        get => TermUtils.GetValue(_int1, 3420, this);
        // Like the decimal setters, this only converts and stores. SetField's bool result is
        // dropped, and no derived property is notified.
        set => SetField(ref _int1, TermUtils.ValueForSet(value, 3420, this));
    }
    /// <summary>
    /// Backing field for int2, numbered 3421 (3419 + 2).
    /// </summary>
    private int? _int2;
    /// <summary>
    /// データベースのカラム:int2 に対応します。
    /// </summary>
    [Column("int2")]
    public int? Int2
    {
        get => TermUtils.GetValue(_int2, 3421, this);
        set => SetField(ref _int2, TermUtils.ValueForSet(value, 3421, this));
    }
    /// <summary>
    /// Holds int3 with the number 3422 (3419 + 3) in both accessors.
    /// </summary>
    private int? _int3;
    /// <summary>
    /// データベースのカラム:int3 に対応します。
    /// </summary>
    [Column("int3")]
    public int? Int3
    {
        get => TermUtils.GetValue(_int3, 3422, this);
        set => SetField(ref _int3, TermUtils.ValueForSet(value, 3422, this));
    }
    /// <summary>
    /// Backing field for int4, numbered 3423 (3419 + 4).
    /// </summary>
    private int? _int4;
    /// <summary>
    /// データベースのカラム:int4 に対応します。
    /// </summary>
    [Column("int4")]
    public int? Int4
    {
        get => TermUtils.GetValue(_int4, 3423, this);
        set => SetField(ref _int4, TermUtils.ValueForSet(value, 3423, this));
    }
    /// <summary>
    /// Holds int5. Reads and writes use 3424 (3419 + 5).
    /// </summary>
    private int? _int5;
    /// <summary>
    /// データベースのカラム:int5 に対応します。
    /// </summary>
    [Column("int5")]
    public int? Int5
    {
        get => TermUtils.GetValue(_int5, 3424, this);
        set => SetField(ref _int5, TermUtils.ValueForSet(value, 3424, this));
    }
    /// <summary>
    /// Backing field for int6 with the number 3425 (3419 + 6).
    /// </summary>
    private int? _int6;
    /// <summary>
    /// データベースのカラム:int6 に対応します。
    /// </summary>
    [Column("int6")]
    public int? Int6
    {
        get => TermUtils.GetValue(_int6, 3425, this);
        set => SetField(ref _int6, TermUtils.ValueForSet(value, 3425, this));
    }
    /// <summary>
    /// Holds int7, numbered 3426 (3419 + 7).
    /// </summary>
    private int? _int7;
    /// <summary>
    /// データベースのカラム:int7 に対応します。
    /// </summary>
    [Column("int7")]
    public int? Int7
    {
        get => TermUtils.GetValue(_int7, 3426, this);
        set => SetField(ref _int7, TermUtils.ValueForSet(value, 3426, this));
    }
    /// <summary>
    /// Backing field for int8. TermUtils calls pass 3427 (3419 + 8).
    /// </summary>
    private int? _int8;
    /// <summary>
    /// データベースのカラム:int8 に対応します。
    /// </summary>
    [Column("int8")]
    public int? Int8
    {
        get => TermUtils.GetValue(_int8, 3427, this);
        set => SetField(ref _int8, TermUtils.ValueForSet(value, 3427, this));
    }
    /// <summary>
    /// Holds int9 with the number 3428 (3419 + 9).
    /// </summary>
    private int? _int9;
    /// <summary>
    /// データベースのカラム:int9 に対応します。
    /// </summary>
    [Column("int9")]
    public int? Int9
    {
        get => TermUtils.GetValue(_int9, 3428, this);
        set => SetField(ref _int9, TermUtils.ValueForSet(value, 3428, this));
    }
    /// <summary>
    /// Backing field for int10, numbered 3429 (3419 + 10).
    /// </summary>
    private int? _int10;
    /// <summary>
    /// データベースのカラム:int10 に対応します。
    /// </summary>
    [Column("int10")]
    public int? Int10
    {
        get => TermUtils.GetValue(_int10, 3429, this);
        set => SetField(ref _int10, TermUtils.ValueForSet(value, 3429, this));
    }
    /// <summary>
    /// Holds int11. Both accessors use 3430 (3419 + 11).
    /// </summary>
    private int? _int11;
    /// <summary>
    /// データベースのカラム:int11 に対応します。
    /// </summary>
    [Column("int11")]
    public int? Int11
    {
        get => TermUtils.GetValue(_int11, 3430, this);
        set => SetField(ref _int11, TermUtils.ValueForSet(value, 3430, this));
    }
    /// <summary>
    /// Backing field for int12 with the number 3431 (3419 + 12).
    /// </summary>
    private int? _int12;
    /// <summary>
    /// データベースのカラム:int12 に対応します。
    /// </summary>
    [Column("int12")]
    public int? Int12
    {
        get => TermUtils.GetValue(_int12, 3431, this);
        set => SetField(ref _int12, TermUtils.ValueForSet(value, 3431, this));
    }
    /// <summary>
    /// Holds int13, numbered 3432 (3419 + 13).
    /// </summary>
    private int? _int13;
    /// <summary>
    /// データベースのカラム:int13 に対応します。
    /// </summary>
    [Column("int13")]
    public int? Int13
    {
        get => TermUtils.GetValue(_int13, 3432, this);
        set => SetField(ref _int13, TermUtils.ValueForSet(value, 3432, this));
    }
    /// <summary>
    /// Backing field for int14. Reads and writes pass 3433 (3419 + 14).
    /// </summary>
    private int? _int14;
    /// <summary>
    /// データベースのカラム:int14 に対応します。
    /// </summary>
    [Column("int14")]
    public int? Int14
    {
        get => TermUtils.GetValue(_int14, 3433, this);
        set => SetField(ref _int14, TermUtils.ValueForSet(value, 3433, this));
    }
    /// <summary>
    /// Holds int15 with the number 3434 (3419 + 15).
    /// </summary>
    private int? _int15;
    /// <summary>
    /// データベースのカラム:int15 に対応します。
    /// </summary>
    [Column("int15")]
    public int? Int15
    {
        get => TermUtils.GetValue(_int15, 3434, this);
        set => SetField(ref _int15, TermUtils.ValueForSet(value, 3434, this));
    }
    /// <summary>
    /// Backing field for int16, numbered 3435 (3419 + 16). The property named Int16 is this column,
    /// not the System.Int16 type; inside this class the name resolves to the property.
    /// </summary>
    private int? _int16;
    /// <summary>
    /// データベースのカラム:int16 に対応します。
    /// </summary>
    [Column("int16")]
    public int? Int16
    {
        get => TermUtils.GetValue(_int16, 3435, this);
        set => SetField(ref _int16, TermUtils.ValueForSet(value, 3435, this));
    }
    /// <summary>
    /// Holds int17. TermUtils calls use 3436 (3419 + 17).
    /// </summary>
    private int? _int17;
    /// <summary>
    /// データベースのカラム:int17 に対応します。
    /// </summary>
    [Column("int17")]
    public int? Int17
    {
        get => TermUtils.GetValue(_int17, 3436, this);
        set => SetField(ref _int17, TermUtils.ValueForSet(value, 3436, this));
    }
    /// <summary>
    /// Backing field for int18 with the number 3437 (3419 + 18).
    /// </summary>
    private int? _int18;
    /// <summary>
    /// データベースのカラム:int18 に対応します。
    /// </summary>
    [Column("int18")]
    public int? Int18
    {
        get => TermUtils.GetValue(_int18, 3437, this);
        set => SetField(ref _int18, TermUtils.ValueForSet(value, 3437, this));
    }
    /// <summary>
    /// Holds int19, numbered 3438 (3419 + 19).
    /// </summary>
    private int? _int19;
    /// <summary>
    /// データベースのカラム:int19 に対応します。
    /// </summary>
    [Column("int19")]
    public int? Int19
    {
        get => TermUtils.GetValue(_int19, 3438, this);
        set => SetField(ref _int19, TermUtils.ValueForSet(value, 3438, this));
    }
    /// <summary>
    /// Backing field for int20, the last integer column at 3439 (3419 + 20). Boolean columns follow
    /// at 3440.
    /// </summary>
    private int? _int20;
    /// <summary>
    /// データベースのカラム:int20 に対応します。
    /// </summary>
    [Column("int20")]
    public int? Int20
    {
        get => TermUtils.GetValue(_int20, 3439, this);
        set => SetField(ref _int20, TermUtils.ValueForSet(value, 3439, this));
    }
    /// <summary>
    /// Backing field for check1, a mapped boolean column distinct from the NotMapped Check flag.
    /// Being non-nullable, it starts false. Boolean columns use 3439 plus their index, so check1
    /// gets 3440.
    /// </summary>
    private bool _check1;
    /// <summary>
    /// データベースのカラム:check1 に対応します。
    /// </summary>
    [Column("check1")]
    public bool Check1
    {
        // The getter passes a plain bool, not a nullable one, to TermUtils.GetValue with 3440.
        get => TermUtils.GetValue(_check1, 3440, this);
        // The setter converts with the same 3440 and stores through SetField, discarding its
        // result.
        set => SetField(ref _check1, TermUtils.ValueForSet(value, 3440, this));
    }
    /// <summary>
    /// Backing field for check2, numbered 3441 (3439 + 2).
    /// </summary>
    private bool _check2;
    /// <summary>
    /// データベースのカラム:check2 に対応します。
    /// </summary>
    [Column("check2")]
    public bool Check2
    {
        get => TermUtils.GetValue(_check2, 3441, this);
        set => SetField(ref _check2, TermUtils.ValueForSet(value, 3441, this));
    }
    /// <summary>
    /// Holds check3 with the number 3442 (3439 + 3). It defaults to false.
    /// </summary>
    private bool _check3;
    /// <summary>
    /// データベースのカラム:check3 に対応します。
    /// </summary>
    [Column("check3")]
    public bool Check3
    {
        get => TermUtils.GetValue(_check3, 3442, this);
        set => SetField(ref _check3, TermUtils.ValueForSet(value, 3442, this));
    }
    /// <summary>
    /// Backing field for check4, numbered 3443 (3439 + 4).
    /// </summary>
    private bool _check4;
    /// <summary>
    /// データベースのカラム:check4 に対応します。
    /// </summary>
    [Column("check4")]
    public bool Check4
    {
        get => TermUtils.GetValue(_check4, 3443, this);
        set => SetField(ref _check4, TermUtils.ValueForSet(value, 3443, this));
    }
    /// <summary>
    /// Holds check5. Reads and writes use 3444 (3439 + 5).
    /// </summary>
    private bool _check5;
    /// <summary>
    /// データベースのカラム:check5 に対応します。
    /// </summary>
    [Column("check5")]
    public bool Check5
    {
        get => TermUtils.GetValue(_check5, 3444, this);
        set => SetField(ref _check5, TermUtils.ValueForSet(value, 3444, this));
    }
    /// <summary>
    /// Backing field for check6 with the number 3445 (3439 + 6).
    /// </summary>
    private bool _check6;
    /// <summary>
    /// データベースのカラム:check6 に対応します。
    /// </summary>
    [Column("check6")]
    public bool Check6
    {
        get => TermUtils.GetValue(_check6, 3445, this);
        set => SetField(ref _check6, TermUtils.ValueForSet(value, 3445, this));
    }
    /// <summary>
    /// Holds check7, numbered 3446 (3439 + 7).
    /// </summary>
    private bool _check7;
    /// <summary>
    /// データベースのカラム:check7 に対応します。
    /// </summary>
    [Column("check7")]
    public bool Check7
    {
        get => TermUtils.GetValue(_check7, 3446, this);
        set => SetField(ref _check7, TermUtils.ValueForSet(value, 3446, this));
    }
    /// <summary>
    /// Backing field for check8. TermUtils calls pass 3447 (3439 + 8).
    /// </summary>
    private bool _check8;
    /// <summary>
    /// データベースのカラム:check8 に対応します。
    /// </summary>
    [Column("check8")]
    public bool Check8
    {
        get => TermUtils.GetValue(_check8, 3447, this);
        set => SetField(ref _check8, TermUtils.ValueForSet(value, 3447, this));
    }
    /// <summary>
    /// Holds check9 with the number 3448 (3439 + 9).
    /// </summary>
    private bool _check9;
    /// <summary>
    /// データベースのカラム:check9 に対応します。
    /// </summary>
    [Column("check9")]
    public bool Check9
    {
        get => TermUtils.GetValue(_check9, 3448, this);
        set => SetField(ref _check9, TermUtils.ValueForSet(value, 3448, this));
    }
    /// <summary>
    /// Backing field for check10, numbered 3449 (3439 + 10).
    /// </summary>
    private bool _check10;
    /// <summary>
    /// データベースのカラム:check10 に対応します。
    /// </summary>
    [Column("check10")]
    public bool Check10
    {
        get => TermUtils.GetValue(_check10, 3449, this);
        set => SetField(ref _check10, TermUtils.ValueForSet(value, 3449, this));
    }
    /// <summary>
    /// Holds check11. Both accessors use 3450 (3439 + 11).
    /// </summary>
    private bool _check11;
    /// <summary>
    /// データベースのカラム:check11 に対応します。
    /// </summary>
    [Column("check11")]
    public bool Check11
    {
        get => TermUtils.GetValue(_check11, 3450, this);
        set => SetField(ref _check11, TermUtils.ValueForSet(value, 3450, this));
    }
    /// <summary>
    /// Backing field for check12 with the number 3451 (3439 + 12).
    /// </summary>
    private bool _check12;
    /// <summary>
    /// データベースのカラム:check12 に対応します。
    /// </summary>
    [Column("check12")]
    public bool Check12
    {
        get => TermUtils.GetValue(_check12, 3451, this);
        set => SetField(ref _check12, TermUtils.ValueForSet(value, 3451, this));
    }
    /// <summary>
    /// Holds check13, numbered 3452 (3439 + 13).
    /// </summary>
    private bool _check13;
    /// <summary>
    /// データベースのカラム:check13 に対応します。
    /// </summary>
    [Column("check13")]
    public bool Check13
    {
        get => TermUtils.GetValue(_check13, 3452, this);
        set => SetField(ref _check13, TermUtils.ValueForSet(value, 3452, this));
    }
    /// <summary>
    /// Backing field for check14. Reads and writes pass 3453 (3439 + 14).
    /// </summary>
    private bool _check14;
    /// <summary>
    /// データベースのカラム:check14 に対応します。
    /// </summary>
    [Column("check14")]
    public bool Check14
    {
        get => TermUtils.GetValue(_check14, 3453, this);
        set => SetField(ref _check14, TermUtils.ValueForSet(value, 3453, this));
    }
    /// <summary>
    /// Holds check15 with the number 3454 (3439 + 15).
    /// </summary>
    private bool _check15;
    /// <summary>
    /// データベースのカラム:check15 に対応します。
    /// </summary>
    [Column("check15")]
    public bool Check15
    {
        get => TermUtils.GetValue(_check15, 3454, this);
        set => SetField(ref _check15, TermUtils.ValueForSet(value, 3454, this));
    }
    /// <summary>
    /// Backing field for check16, numbered 3455 (3439 + 16).
    /// </summary>
    private bool _check16;
    /// <summary>
    /// データベースのカラム:check16 に対応します。
    /// </summary>
    [Column("check16")]
    public bool Check16
    {
        get => TermUtils.GetValue(_check16, 3455, this);
        set => SetField(ref _check16, TermUtils.ValueForSet(value, 3455, this));
    }
    /// <summary>
    /// Holds check17. TermUtils calls use 3456 (3439 + 17).
    /// </summary>
    private bool _check17;
    /// <summary>
    /// データベースのカラム:check17 に対応します。
    /// </summary>
    [Column("check17")]
    public bool Check17
    {
        get => TermUtils.GetValue(_check17, 3456, this);
        set => SetField(ref _check17, TermUtils.ValueForSet(value, 3456, this));
    }
    /// <summary>
    /// Backing field for check18 with the number 3457 (3439 + 18).
    /// </summary>
    private bool _check18;
    /// <summary>
    /// データベースのカラム:check18 に対応します。
    /// </summary>
    [Column("check18")]
    public bool Check18
    {
        get => TermUtils.GetValue(_check18, 3457, this);
        set => SetField(ref _check18, TermUtils.ValueForSet(value, 3457, this));
    }
    /// <summary>
    /// Holds check19, numbered 3458 (3439 + 19).
    /// </summary>
    private bool _check19;
    /// <summary>
    /// データベースのカラム:check19 に対応します。
    /// </summary>
    [Column("check19")]
    public bool Check19
    {
        get => TermUtils.GetValue(_check19, 3458, this);
        set => SetField(ref _check19, TermUtils.ValueForSet(value, 3458, this));
    }
    /// <summary>
    /// Backing field for check20, the last boolean column at 3459 (3439 + 20). Date columns start
    /// at 3460.
    /// </summary>
    private bool _check20;
    /// <summary>
    /// データベースのカラム:check20 に対応します。
    /// </summary>
    [Column("check20")]
    public bool Check20
    {
        get => TermUtils.GetValue(_check20, 3459, this);
        set => SetField(ref _check20, TermUtils.ValueForSet(value, 3459, this));
    }
    /// <summary>
    /// Backing field for date1, the only date column with side effects. Date columns use 3459 plus
    /// their index, so date1 gets 3460 and date20 gets 3479.
    /// </summary>
    private DateTime? _date1;
    /// <summary>
    /// データベースのカラム:date1 に対応します。
    /// </summary>
    [Column("date1")]
    public DateTime? Date1
    {
        // Reads go through TermUtils.GetValue with 3460, the same number the setter converts with.
        get => TermUtils.GetValue(_date1, 3460, this);
        set
        {
            // The derived updates below run only when SetField reports a change. Reassigning the
            // current date1 therefore leaves Period1 and Base.Date untouched.
            if (SetField(ref _date1, TermUtils.ValueForSet(value, 3460, this)))
            {
                // Period1 is computed from _date1, the converted stored value, not from the raw
                // value the caller passed. It is assigned through the Period1 property, so it also
                // goes through TermUtils.ValueForSet with 3520 and SetField. Clearing date1 to
                // null sets Period1 to null.
                Period1 = _date1 == null ? null : DateUtils.GetPeriod(_date1.Value);
                // The null check on Base skips this step when Base is absent. Otherwise Base.Date
                // follows date1, and falls back to CreatedAt when date1 becomes null, so Base.Date
                // is never left holding a cleared date.
                if (Base != null) Base.Date = _date1 != null ? _date1.Value : CreatedAt;
            }
        }
    }
    /// <summary>
    /// Backing field for date2, numbered 3461 (3459 + 2). Unlike date1, changing it touches neither
    /// Period1 nor Base.
    /// </summary>
    private DateTime? _date2;
    /// <summary>
    /// データベースのカラム:date2 に対応します。
    /// </summary>
    [Column("date2")]
    public DateTime? Date2
    {
        get => TermUtils.GetValue(_date2, 3461, this);
        set => SetField(ref _date2, TermUtils.ValueForSet(value, 3461, this));
    }
    /// <summary>
    /// Holds date3 with the number 3462 (3459 + 3). It starts null.
    /// </summary>
    private DateTime? _date3;
    /// <summary>
    /// データベースのカラム:date3 に対応します。
    /// </summary>
    [Column("date3")]
    public DateTime? Date3
    {
        get => TermUtils.GetValue(_date3, 3462, this);
        set => SetField(ref _date3, TermUtils.ValueForSet(value, 3462, this));
    }
    /// <summary>
    /// Backing field for date4, numbered 3463 (3459 + 4).
    /// </summary>
    private DateTime? _date4;
    /// <summary>
    /// データベースのカラム:date4 に対応します。
    /// </summary>
    [Column("date4")]
    public DateTime? Date4
    {
        get => TermUtils.GetValue(_date4, 3463, this);
        set => SetField(ref _date4, TermUtils.ValueForSet(value, 3463, this));
    }
    /// <summary>
    /// Holds date5. Reads and writes use 3464 (3459 + 5).
    /// </summary>
    private DateTime? _date5;
    /// <summary>
    /// データベースのカラム:date5 に対応します。
    /// </summary>
    [Column("date5")]
    public DateTime? Date5
    {
        get => TermUtils.GetValue(_date5, 3464, this);
        set => SetField(ref _date5, TermUtils.ValueForSet(value, 3464, this));
    }
    /// <summary>
    /// Backing field for date6 with the number 3465 (3459 + 6).
    /// </summary>
    private DateTime? _date6;
    /// <summary>
    /// データベースのカラム:date6 に対応します。
    /// </summary>
    [Column("date6")]
    public DateTime? Date6
    {
        get => TermUtils.GetValue(_date6, 3465, this);
        set => SetField(ref _date6, TermUtils.ValueForSet(value, 3465, this));
    }
    /// <summary>
    /// Holds date7, numbered 3466 (3459 + 7).
    /// </summary>
    private DateTime? _date7;
    /// <summary>
    /// データベースのカラム:date7 に対応します。
    /// </summary>
    [Column("date7")]
    public DateTime? Date7
    {
        get => TermUtils.GetValue(_date7, 3466, this);
        set => SetField(ref _date7, TermUtils.ValueForSet(value, 3466, this));
    }
    /// <summary>
    /// Backing field for date8. TermUtils calls pass 3467 (3459 + 8).
    /// </summary>
    private DateTime? _date8;
    /// <summary>
    /// データベースのカラム:date8 に対応します。
    /// </summary>
    [Column("date8")]
    public DateTime? Date8
    {
        get => TermUtils.GetValue(_date8, 3467, this);
        set => SetField(ref _date8, TermUtils.ValueForSet(value, 3467, this));
    }
    /// <summary>
    /// Holds date9 with the number 3468 (3459 + 9).
    /// </summary>
    private DateTime? _date9;
    /// <summary>
    /// データベースのカラム:date9 に対応します。
    /// </summary>
    [Column("date9")]
    public DateTime? Date9
    {
        get => TermUtils.GetValue(_date9, 3468, this);
        set => SetField(ref _date9, TermUtils.ValueForSet(value, 3468, this));
    }
    /// <summary>
    /// Backing field for date10, numbered 3469 (3459 + 10).
    /// </summary>
    private DateTime? _date10;
    /// <summary>
    /// データベースのカラム:date10 に対応します。
    /// </summary>
    [Column("date10")]
    public DateTime? Date10
    {
        get => TermUtils.GetValue(_date10, 3469, this);
        set => SetField(ref _date10, TermUtils.ValueForSet(value, 3469, this));
    }
    /// <summary>
    /// Holds date11. Both accessors use 3470 (3459 + 11).
    /// </summary>
    private DateTime? _date11;
    /// <summary>
    /// データベースのカラム:date11 に対応します。
    /// </summary>
    [Column("date11")]
    public DateTime? Date11
    {
        get => TermUtils.GetValue(_date11, 3470, this);
        set => SetField(ref _date11, TermUtils.ValueForSet(value, 3470, this));
    }
    /// <summary>
    /// Backing field for date12 with the number 3471 (3459 + 12).
    /// </summary>
    private DateTime? _date12;
    /// <summary>
    /// データベースのカラム:date12 に対応します。
    /// </summary>
    [Column("date12")]
    public DateTime? Date12
    {
        get => TermUtils.GetValue(_date12, 3471, this);
        set => SetField(ref _date12, TermUtils.ValueForSet(value, 3471, this));
    }
    /// <summary>
    /// Holds date13, numbered 3472 (3459 + 13).
    /// </summary>
    private DateTime? _date13;
    /// <summary>
    /// データベースのカラム:date13 に対応します。
    /// </summary>
    [Column("date13")]
    public DateTime? Date13
    {
        get => TermUtils.GetValue(_date13, 3472, this);
        set => SetField(ref _date13, TermUtils.ValueForSet(value, 3472, this));
    }
    /// <summary>
    /// Backing field for date14. Reads and writes pass 3473 (3459 + 14).
    /// </summary>
    private DateTime? _date14;
    /// <summary>
    /// データベースのカラム:date14 に対応します。
    /// </summary>
    [Column("date14")]
    public DateTime? Date14
    {
        get => TermUtils.GetValue(_date14, 3473, this);
        set => SetField(ref _date14, TermUtils.ValueForSet(value, 3473, this));
    }
    /// <summary>
    /// Holds date15 with the number 3474 (3459 + 15).
    /// </summary>
    private DateTime? _date15;
    /// <summary>
    /// データベースのカラム:date15 に対応します。
    /// </summary>
    [Column("date15")]
    public DateTime? Date15
    {
        get => TermUtils.GetValue(_date15, 3474, this);
        set => SetField(ref _date15, TermUtils.ValueForSet(value, 3474, this));
    }
    /// <summary>
    /// Backing field for date16, numbered 3475 (3459 + 16).
    /// </summary>
    private DateTime? _date16;
    /// <summary>
    /// データベースのカラム:date16 に対応します。
    /// </summary>
    [Column("date16")]
    public DateTime? Date16
    {
        get => TermUtils.GetValue(_date16, 3475, this);
        set => SetField(ref _date16, TermUtils.ValueForSet(value, 3475, this));
    }
    /// <summary>
    /// Holds date17. TermUtils calls use 3476 (3459 + 17).
    /// </summary>
    private DateTime? _date17;
    /// <summary>
    /// データベースのカラム:date17 に対応します。
    /// </summary>
    [Column("date17")]
    public DateTime? Date17
    {
        get => TermUtils.GetValue(_date17, 3476, this);
        set => SetField(ref _date17, TermUtils.ValueForSet(value, 3476, this));
    }
    /// <summary>
    /// Backing field for date18 with the number 3477 (3459 + 18).
    /// </summary>
    private DateTime? _date18;
    /// <summary>
    /// データベースのカラム:date18 に対応します。
    /// </summary>
    [Column("date18")]
    public DateTime? Date18
    {
        get => TermUtils.GetValue(_date18, 3477, this);
        set => SetField(ref _date18, TermUtils.ValueForSet(value, 3477, this));
    }
    /// <summary>
    /// Holds date19, numbered 3478 (3459 + 19).
    /// </summary>
    private DateTime? _date19;
    /// <summary>
    /// データベースのカラム:date19 に対応します。
    /// </summary>
    [Column("date19")]
    public DateTime? Date19
    {
        get => TermUtils.GetValue(_date19, 3478, this);
        set => SetField(ref _date19, TermUtils.ValueForSet(value, 3478, this));
    }
    /// <summary>
    /// Backing field for date20, the last date column at 3479 (3459 + 20). Time columns continue at
    /// 3480.
    /// </summary>
    private DateTime? _date20;
    /// <summary>
    /// データベースのカラム:date20 に対応します。
    /// </summary>
    [Column("date20")]
    public DateTime? Date20
    {
        get => TermUtils.GetValue(_date20, 3479, this);
        set => SetField(ref _date20, TermUtils.ValueForSet(value, 3479, this));
    }
    /// <summary>
    /// Backing field for time1, a nullable TimeSpan that starts null. Time columns use 3479 plus
    /// their index, so time1 gets 3480 and time20 gets 3499.
    /// </summary>
    private TimeSpan? _time1;
    /// <summary>
    /// データベースのカラム:time1 に対応します。
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1
    {
        // Reads pass through TermUtils.GetValue with 3480, matching the setter.
        get => TermUtils.GetValue(_time1, 3480, this);
        // Only converts and stores. SetField's result is discarded, and no other property depends
        // on time1 here.
        set => SetField(ref _time1, TermUtils.ValueForSet(value, 3480, this));
    }
    /// <summary>
    /// Backing field for time2, numbered 3481 (3479 + 2).
    /// </summary>
    private TimeSpan? _time2;
    /// <summary>
    /// データベースのカラム:time2 に対応します。
    /// </summary>
    [Column("time2")]
    public TimeSpan? Time2
    {
        get => TermUtils.GetValue(_time2, 3481, this);
        set => SetField(ref _time2, TermUtils.ValueForSet(value, 3481, this));
    }
    /// <summary>
    /// Holds time3 with the number 3482 (3479 + 3).
    /// </summary>
    private TimeSpan? _time3;
    /// <summary>
    /// データベースのカラム:time3 に対応します。
    /// </summary>
    [Column("time3")]
    public TimeSpan? Time3
    {
        get => TermUtils.GetValue(_time3, 3482, this);
        set => SetField(ref _time3, TermUtils.ValueForSet(value, 3482, this));
    }
    /// <summary>
    /// Backing field for time4, numbered 3483 (3479 + 4).
    /// </summary>
    private TimeSpan? _time4;
    /// <summary>
    /// データベースのカラム:time4 に対応します。
    /// </summary>
    [Column("time4")]
    public TimeSpan? Time4
    {
        get => TermUtils.GetValue(_time4, 3483, this);
        set => SetField(ref _time4, TermUtils.ValueForSet(value, 3483, this));
    }
    /// <summary>
    /// Holds time5. Reads and writes use 3484 (3479 + 5).
    /// </summary>
    private TimeSpan? _time5;
    /// <summary>
    /// データベースのカラム:time5 に対応します。
    /// </summary>
    [Column("time5")]
    public TimeSpan? Time5
    {
        get => TermUtils.GetValue(_time5, 3484, this);
        set => SetField(ref _time5, TermUtils.ValueForSet(value, 3484, this));
    }
    /// <summary>
    /// Backing field for time6 with the number 3485 (3479 + 6).
    /// </summary>
    private TimeSpan? _time6;
    /// <summary>
    /// データベースのカラム:time6 に対応します。
    /// </summary>
    [Column("time6")]
    public TimeSpan? Time6
    {
        get => TermUtils.GetValue(_time6, 3485, this);
        set => SetField(ref _time6, TermUtils.ValueForSet(value, 3485, this));
    }
    /// <summary>
    /// Holds time7, numbered 3486 (3479 + 7).
    /// </summary>
    private TimeSpan? _time7;
    /// <summary>
    /// データベースのカラム:time7 に対応します。
    /// </summary>
    [Column("time7")]
    public TimeSpan? Time7
    {
        get => TermUtils.GetValue(_time7, 3486, this);
        set => SetField(ref _time7, TermUtils.ValueForSet(value, 3486, this));
    }
    /// <summary>
    /// Backing field for time8. TermUtils calls pass 3487 (3479 + 8).
    /// </summary>
    private TimeSpan? _time8;
    /// <summary>
    /// データベースのカラム:time8 に対応します。
    /// </summary>
    [Column("time8")]
    public TimeSpan? Time8
    {
        get => TermUtils.GetValue(_time8, 3487, this);
        set => SetField(ref _time8, TermUtils.ValueForSet(value, 3487, this));
    }
    /// <summary>
    /// Holds time9 with the number 3488 (3479 + 9).
    /// </summary>
    private TimeSpan? _time9;
    /// <summary>
    /// データベースのカラム:time9 に対応します。
    /// </summary>
    [Column("time9")]
    public TimeSpan? Time9
    {
        get => TermUtils.GetValue(_time9, 3488, this);
        set => SetField(ref _time9, TermUtils.ValueForSet(value, 3488, this));
    }
    /// <summary>
    /// Backing field for time10, numbered 3489 (3479 + 10).
    /// </summary>
    private TimeSpan? _time10;
    /// <summary>
    /// データベースのカラム:time10 に対応します。
    /// </summary>
    [Column("time10")]
    public TimeSpan? Time10
    {
        get => TermUtils.GetValue(_time10, 3489, this);
        set => SetField(ref _time10, TermUtils.ValueForSet(value, 3489, this));
    }
    /// <summary>
    /// Holds time11. Both accessors use 3490 (3479 + 11).
    /// </summary>
    private TimeSpan? _time11;
    /// <summary>
    /// データベースのカラム:time11 に対応します。
    /// </summary>
    [Column("time11")]
    public TimeSpan? Time11
    {
        get => TermUtils.GetValue(_time11, 3490, this);
        set => SetField(ref _time11, TermUtils.ValueForSet(value, 3490, this));
    }
    /// <summary>
    /// Backing field for time12 with the number 3491 (3479 + 12).
    /// </summary>
    private TimeSpan? _time12;
    /// <summary>
    /// データベースのカラム:time12 に対応します。
    /// </summary>
    [Column("time12")]
    public TimeSpan? Time12
    {
        get => TermUtils.GetValue(_time12, 3491, this);
        set => SetField(ref _time12, TermUtils.ValueForSet(value, 3491, this));
    }
    /// <summary>
    /// Holds time13, numbered 3492 (3479 + 13).
    /// </summary>
    private TimeSpan? _time13;
    /// <summary>
    /// データベースのカラム:time13 に対応します。
    /// </summary>
    [Column("time13")]
    public TimeSpan? Time13
    {
        get => TermUtils.GetValue(_time13, 3492, this);
        set => SetField(ref _time13, TermUtils.ValueForSet(value, 3492, this));
    }
    /// <summary>
    /// Backing field for time14. Reads and writes pass 3493 (3479 + 14).
    /// </summary>
    private TimeSpan? _time14;
    /// <summary>
    /// データベースのカラム:time14 に対応します。
    /// </summary>
    [Column("time14")]
    public TimeSpan? Time14
    {
        get => TermUtils.GetValue(_time14, 3493, this);
        set => SetField(ref _time14, TermUtils.ValueForSet(value, 3493, this));
    }
    /// <summary>
    /// Holds time15 with the number 3494 (3479 + 15).
    /// </summary>
    private TimeSpan? _time15;
    /// <summary>
    /// データベースのカラム:time15 に対応します。
    /// </summary>
    [Column("time15")]
    public TimeSpan? Time15
    {
        get => TermUtils.GetValue(_time15, 3494, this);
        set => SetField(ref _time15, TermUtils.ValueForSet(value, 3494, this));
    }
    /// <summary>
    /// Backing field for time16, numbered 3495 (3479 + 16).
    /// </summary>
    private TimeSpan? _time16;
    /// <summary>
    /// データベースのカラム:time16 に対応します。
    /// </summary>
    [Column("time16")]
    public TimeSpan? Time16
    {
        get => TermUtils.GetValue(_time16, 3495, this);
        set => SetField(ref _time16, TermUtils.ValueForSet(value, 3495, this));
    }
    /// <summary>
    /// Holds time17. TermUtils calls use 3496 (3479 + 17).
    /// </summary>
    private TimeSpan? _time17;
    /// <summary>
    /// データベースのカラム:time17 に対応します。
    /// </summary>
    [Column("time17")]
    public TimeSpan? Time17
    {
        get => TermUtils.GetValue(_time17, 3496, this);
        set => SetField(ref _time17, TermUtils.ValueForSet(value, 3496, this));
    }
    /// <summary>
    /// Backing field for time18 with the number 3497 (3479 + 18).
    /// </summary>
    private TimeSpan? _time18;
    /// <summary>
    /// データベースのカラム:time18 に対応します。
    /// </summary>
    [Column("time18")]
    public TimeSpan? Time18
    {
        get => TermUtils.GetValue(_time18, 3497, this);
        set => SetField(ref _time18, TermUtils.ValueForSet(value, 3497, this));
    }
    /// <summary>
    /// Holds time19, numbered 3498 (3479 + 19).
    /// </summary>
    private TimeSpan? _time19;
    /// <summary>
    /// データベースのカラム:time19 に対応します。
    /// </summary>
    [Column("time19")]
    public TimeSpan? Time19
    {
        get => TermUtils.GetValue(_time19, 3498, this);
        set => SetField(ref _time19, TermUtils.ValueForSet(value, 3498, this));
    }
    /// <summary>
    /// Backing field for time20, the last time column at 3499 (3479 + 20). Category ids start at
    /// 3500.
    /// </summary>
    private TimeSpan? _time20;
    /// <summary>
    /// データベースのカラム:time20 に対応します。
    /// </summary>
    [Column("time20")]
    public TimeSpan? Time20
    {
        get => TermUtils.GetValue(_time20, 3499, this);
        set => SetField(ref _time20, TermUtils.ValueForSet(value, 3499, this));
    }
    /// <summary>
    /// Backing field for the cate1_id foreign-key column. Category id columns use 3499 plus their
    /// index, so cate1_id gets 3500 and cate20_id gets 3519. This setter raises nothing for
    /// Category1Order, which is computed from Category1Id.
    /// </summary>
    private int? _category1Id;
    /// <summary>
    /// データベースのカラム:cate1_id に対応します。
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id
    {
        // Reads go through TermUtils.GetValue with 3500. Category1Order reads Category1Id through
        // this getter.
        get => TermUtils.GetValue(_category1Id, 3500, this);
        // Only the id is converted and stored. This code does not touch the Category1 navigation
        // field, so the two can differ until something else reconciles them.
        set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 3500, this));
    }
    /// <summary>
    /// Navigation value for cate1. It is set through SetField without TermUtils and gets no
    /// per-column number. Assigning it here does not change Category1Id.
    /// </summary>
    private Category? _category1;
    /// <summary>
    /// テーブルのリレーション:cate1 に対応します。
    /// </summary>
    public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category1, this);
    /// <summary>
    /// Backing field for cate2_id, numbered 3501 (3499 + 2). Category2Order is not notified when it
    /// changes.
    /// </summary>
    private int? _category2Id;
    /// <summary>
    /// データベースのカラム:cate2_id に対応します。
    /// </summary>
    [Column("cate2_id")]
    public int? Category2Id
    {
        get => TermUtils.GetValue(_category2Id, 3501, this);
        set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 3501, this));
    }
    /// <summary>
    /// Navigation value for cate2. It is stored plainly and kept apart from Category2Id in this
    /// code.
    /// </summary>
    private Category? _category2;
    /// <summary>
    /// テーブルのリレーション:cate2 に対応します。
    /// </summary>
    public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category2, this);
    /// <summary>
    /// Holds cate3_id with the number 3502 (3499 + 3) in both accessors.
    /// </summary>
    private int? _category3Id;
    /// <summary>
    /// データベースのカラム:cate3_id に対応します。
    /// </summary>
    [Column("cate3_id")]
    public int? Category3Id
    {
        get => TermUtils.GetValue(_category3Id, 3502, this);
        set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 3502, this));
    }
    /// <summary>
    /// Navigation value for cate3. Setting it does not pass through TermUtils.
    /// </summary>
    private Category? _category3;
    /// <summary>
    /// テーブルのリレーション:cate3 に対応します。
    /// </summary>
    public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category3, this);
    /// <summary>
    /// Backing field for cate4_id, numbered 3503 (3499 + 4).
    /// </summary>
    private int? _category4Id;
    /// <summary>
    /// データベースのカラム:cate4_id に対応します。
    /// </summary>
    [Column("cate4_id")]
    public int? Category4Id
    {
        get => TermUtils.GetValue(_category4Id, 3503, this);
        set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 3503, this));
    }
    /// <summary>
    /// Navigation value for cate4, stored through SetField alone.
    /// </summary>
    private Category? _category4;
    /// <summary>
    /// テーブルのリレーション:cate4 に対応します。
    /// </summary>
    public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category4, this);
    /// <summary>
    /// Holds cate5_id. Reads and writes use 3504 (3499 + 5).
    /// </summary>
    private int? _category5Id;
    /// <summary>
    /// データベースのカラム:cate5_id に対応します。
    /// </summary>
    [Column("cate5_id")]
    public int? Category5Id
    {
        get => TermUtils.GetValue(_category5Id, 3504, this);
        set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 3504, this));
    }
    /// <summary>
    /// Navigation value for cate5. It is independent of Category5Id in the shown setters.
    /// </summary>
    private Category? _category5;
    /// <summary>
    /// テーブルのリレーション:cate5 に対応します。
    /// </summary>
    public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category5, this);
    /// <summary>
    /// Backing field for cate6_id with the number 3505 (3499 + 6).
    /// </summary>
    private int? _category6Id;
    /// <summary>
    /// データベースのカラム:cate6_id に対応します。
    /// </summary>
    [Column("cate6_id")]
    public int? Category6Id
    {
        get => TermUtils.GetValue(_category6Id, 3505, this);
        set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 3505, this));
    }
    /// <summary>
    /// Navigation value for cate6, set without conversion.
    /// </summary>
    private Category? _category6;
    /// <summary>
    /// テーブルのリレーション:cate6 に対応します。
    /// </summary>
    public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category6, this);
    /// <summary>
    /// Holds cate7_id, numbered 3506 (3499 + 7).
    /// </summary>
    private int? _category7Id;
    /// <summary>
    /// データベースのカラム:cate7_id に対応します。
    /// </summary>
    [Column("cate7_id")]
    public int? Category7Id
    {
        get => TermUtils.GetValue(_category7Id, 3506, this);
        set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 3506, this));
    }
    /// <summary>
    /// Navigation value for cate7, stored through SetField alone.
    /// </summary>
    private Category? _category7;
    /// <summary>
    /// テーブルのリレーション:cate7 に対応します。
    /// </summary>
    public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category7, this);
    /// <summary>
    /// Backing field for cate8_id. TermUtils calls pass 3507 (3499 + 8).
    /// </summary>
    private int? _category8Id;
    /// <summary>
    /// データベースのカラム:cate8_id に対応します。
    /// </summary>
    [Column("cate8_id")]
    public int? Category8Id
    {
        get => TermUtils.GetValue(_category8Id, 3507, this);
        set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 3507, this));
    }
    /// <summary>
    /// Navigation value for cate8. Assigning it leaves Category8Id as it was.
    /// </summary>
    private Category? _category8;
    /// <summary>
    /// テーブルのリレーション:cate8 に対応します。
    /// </summary>
    public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category8, this);
    /// <summary>
    /// Holds cate9_id with the number 3508 (3499 + 9).
    /// </summary>
    private int? _category9Id;
    /// <summary>
    /// データベースのカラム:cate9_id に対応します。
    /// </summary>
    [Column("cate9_id")]
    public int? Category9Id
    {
        get => TermUtils.GetValue(_category9Id, 3508, this);
        set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 3508, this));
    }
    /// <summary>
    /// Navigation value for cate9, set without TermUtils.
    /// </summary>
    private Category? _category9;
    /// <summary>
    /// テーブルのリレーション:cate9 に対応します。
    /// </summary>
    public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category9, this);
    /// <summary>
    /// Backing field for cate10_id, numbered 3509 (3499 + 10). Category10Items is refreshed only
    /// through ChangeItemSourceBinding with "10".
    /// </summary>
    private int? _category10Id;
    /// <summary>
    /// データベースのカラム:cate10_id に対応します。
    /// </summary>
    [Column("cate10_id")]
    public int? Category10Id
    {
        get => TermUtils.GetValue(_category10Id, 3509, this);
        set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 3509, this));
    }
    /// <summary>
    /// Navigation value for cate10, stored through SetField alone.
    /// </summary>
    private Category? _category10;
    /// <summary>
    /// テーブルのリレーション:cate10 に対応します。
    /// </summary>
    public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category10, this);
    /// <summary>
    /// Holds cate11_id. Both accessors use 3510 (3499 + 11).
    /// </summary>
    private int? _category11Id;
    /// <summary>
    /// データベースのカラム:cate11_id に対応します。
    /// </summary>
    [Column("cate11_id")]
    public int? Category11Id
    {
        get => TermUtils.GetValue(_category11Id, 3510, this);
        set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 3510, this));
    }
    /// <summary>
    /// Navigation value for cate11. It is independent of Category11Id here.
    /// </summary>
    private Category? _category11;
    /// <summary>
    /// テーブルのリレーション:cate11 に対応します。
    /// </summary>
    public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category11, this);
    /// <summary>
    /// Backing field for cate12_id with the number 3511 (3499 + 12).
    /// </summary>
    private int? _category12Id;
    /// <summary>
    /// データベースのカラム:cate12_id に対応します。
    /// </summary>
    [Column("cate12_id")]
    public int? Category12Id
    {
        get => TermUtils.GetValue(_category12Id, 3511, this);
        set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 3511, this));
    }
    /// <summary>
    /// Navigation value for cate12, set without conversion.
    /// </summary>
    private Category? _category12;
    /// <summary>
    /// テーブルのリレーション:cate12 に対応します。
    /// </summary>
    public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category12, this);
    /// <summary>
    /// Holds cate13_id, numbered 3512 (3499 + 13).
    /// </summary>
    private int? _category13Id;
    /// <summary>
    /// データベースのカラム:cate13_id に対応します。
    /// </summary>
    [Column("cate13_id")]
    public int? Category13Id
    {
        get => TermUtils.GetValue(_category13Id, 3512, this);
        set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 3512, this));
    }
    /// <summary>
    /// Navigation value for cate13, stored through SetField alone.
    /// </summary>
    private Category? _category13;
    /// <summary>
    /// テーブルのリレーション:cate13 に対応します。
    /// </summary>
    public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category13, this);
    /// <summary>
    /// Backing field for cate14_id. Reads and writes pass 3513 (3499 + 14).
    /// </summary>
    private int? _category14Id;
    /// <summary>
    /// データベースのカラム:cate14_id に対応します。
    /// </summary>
    [Column("cate14_id")]
    public int? Category14Id
    {
        get => TermUtils.GetValue(_category14Id, 3513, this);
        set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 3513, this));
    }
    /// <summary>
    /// Navigation value for cate14. Assigning it leaves Category14Id unchanged.
    /// </summary>
    private Category? _category14;
    /// <summary>
    /// テーブルのリレーション:cate14 に対応します。
    /// </summary>
    public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category14, this);
    /// <summary>
    /// Holds cate15_id with the number 3514 (3499 + 15).
    /// </summary>
    private int? _category15Id;
    /// <summary>
    /// データベースのカラム:cate15_id に対応します。
    /// </summary>
    [Column("cate15_id")]
    public int? Category15Id
    {
        get => TermUtils.GetValue(_category15Id, 3514, this);
        set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 3514, this));
    }
    /// <summary>
    /// Navigation value for cate15, set without TermUtils.
    /// </summary>
    private Category? _category15;
    /// <summary>
    /// テーブルのリレーション:cate15 に対応します。
    /// </summary>
    public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category15, this);
    /// <summary>
    /// Backing field for cate16_id, numbered 3515 (3499 + 16).
    /// </summary>
    private int? _category16Id;
    /// <summary>
    /// データベースのカラム:cate16_id に対応します。
    /// </summary>
    [Column("cate16_id")]
    public int? Category16Id
    {
        get => TermUtils.GetValue(_category16Id, 3515, this);
        set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 3515, this));
    }
    /// <summary>
    /// Navigation value for cate16, stored through SetField alone.
    /// </summary>
    private Category? _category16;
    /// <summary>
    /// テーブルのリレーション:cate16 に対応します。
    /// </summary>
    public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category16, this);
    /// <summary>
    /// Holds cate17_id. TermUtils calls use 3516 (3499 + 17).
    /// </summary>
    private int? _category17Id;
    /// <summary>
    /// データベースのカラム:cate17_id に対応します。
    /// </summary>
    [Column("cate17_id")]
    public int? Category17Id
    {
        get => TermUtils.GetValue(_category17Id, 3516, this);
        set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 3516, this));
    }
    /// <summary>
    /// Navigation value for cate17. It is independent of Category17Id in this code.
    /// </summary>
    private Category? _category17;
    /// <summary>
    /// テーブルのリレーション:cate17 に対応します。
    /// </summary>
    public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category17, this);
    /// <summary>
    /// Backing field for cate18_id with the number 3517 (3499 + 18).
    /// </summary>
    private int? _category18Id;
    /// <summary>
    /// データベースのカラム:cate18_id に対応します。
    /// </summary>
    [Column("cate18_id")]
    public int? Category18Id
    {
        get => TermUtils.GetValue(_category18Id, 3517, this);
        set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 3517, this));
    }
    /// <summary>
    /// Navigation value for cate18, set without conversion.
    /// </summary>
    private Category? _category18;
    /// <summary>
    /// テーブルのリレーション:cate18 に対応します。
    /// </summary>
    public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category18, this);
    /// <summary>
    /// Holds cate19_id, numbered 3518 (3499 + 19).
    /// </summary>
    private int? _category19Id;
    /// <summary>
    /// データベースのカラム:cate19_id に対応します。
    /// </summary>
    [Column("cate19_id")]
    public int? Category19Id
    {
        get => TermUtils.GetValue(_category19Id, 3518, this);
        set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 3518, this));
    }
    /// <summary>
    /// Navigation value for cate19, stored through SetField alone.
    /// </summary>
    private Category? _category19;
    /// <summary>
    /// テーブルのリレーション:cate19 に対応します。
    /// </summary>
    public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category19, this);
    /// <summary>
    /// Backing field for cate20_id, the last category column at 3519 (3499 + 20). Only period1
    /// follows it, at 3520.
    /// </summary>
    private int? _category20Id;
    /// <summary>
    /// データベースのカラム:cate20_id に対応します。
    /// </summary>
    [Column("cate20_id")]
    public int? Category20Id
    {
        get => TermUtils.GetValue(_category20Id, 3519, this);
        set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 3519, this));
    }
    /// <summary>
    /// Navigation value for cate20. Like the other nineteen, it bypasses TermUtils and does not
    /// update Category20Id.
    /// </summary>
    private Category? _category20;
    /// <summary>
    /// テーブルのリレーション:cate20 に対応します。
    /// </summary>
    public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }
    /// <summary>
    /// Gridコントロールの コンボボックス列 に使用されます。
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.L, CategoryNames.Category20, this);
    /// <summary>
    /// Backing field for period1, numbered 3520, the end of the unbroken 3300 to 3520 run. The
    /// date1 setter writes it through the Period1 property, but Period1 can also be assigned
    /// directly, and that path leaves date1 untouched.
    /// </summary>
    private int? _period1;
    /// <summary>
    /// データベースのカラム:period1 に対応します。
    /// </summary>
    [Column("period1")]
    public int? Period1 { get => TermUtils.GetValue(_period1, 3520, this); set => SetField(ref _period1, TermUtils.ValueForSet(value, 3520, this)); }
    /// <summary>
    /// DB操作の時のコンテキスト情報です。
    /// </summary>
    public PrisarixEntities? Context { get; set; }
    /// <summary>
    /// モデルの項目のコンボボックスの ItemSource バインディング用のプロパティがある場合、全再読み込みを依頼する。
    /// </summary>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // Any exception raised while storing the context or notifying is caught below and
        // discarded, so the caller sees no failure.
        try
        {
            // Context is stored before the notification. Code that reacts to the change, including
            // the CategoryNItems getter that receives this instance, can then read the new
            // context.
            Context = context;
            // tgtCategory selects one list by a plain decimal string from "1" to "20". A padded
            // value such as "01", an unknown number, or null falls to the default branch and
            // raises nothing, although Context has already been replaced.
            switch (tgtCategory)
            {
                // Re-announces Category1Items, so bound combo-box columns call
                // CategoryUtils.GetComboBoxItems again for CategoryNames.Category1.
                case "1": OnPropertyChanged(nameof(Category1Items)); break;
                // "2" refreshes the item list for Category2.
                case "2": OnPropertyChanged(nameof(Category2Items)); break;
                // "3" refreshes the item list for Category3.
                case "3": OnPropertyChanged(nameof(Category3Items)); break;
                // "4" refreshes the item list for Category4.
                case "4": OnPropertyChanged(nameof(Category4Items)); break;
                // "5" refreshes the item list for Category5.
                case "5": OnPropertyChanged(nameof(Category5Items)); break;
                // "6" refreshes the item list for Category6.
                case "6": OnPropertyChanged(nameof(Category6Items)); break;
                // "7" refreshes the item list for Category7.
                case "7": OnPropertyChanged(nameof(Category7Items)); break;
                // "8" refreshes the item list for Category8.
                case "8": OnPropertyChanged(nameof(Category8Items)); break;
                // "9" refreshes the item list for Category9. The match is by string, so the single
                // digit "9" does not also match "19".
                case "9": OnPropertyChanged(nameof(Category9Items)); break;
                // "10" refreshes the item list for Category10. The whole string must equal "10".
                case "10": OnPropertyChanged(nameof(Category10Items)); break;
                // "11" refreshes the item list for Category11.
                case "11": OnPropertyChanged(nameof(Category11Items)); break;
                // "12" refreshes the item list for Category12.
                case "12": OnPropertyChanged(nameof(Category12Items)); break;
                // "13" refreshes the item list for Category13.
                case "13": OnPropertyChanged(nameof(Category13Items)); break;
                // "14" refreshes the item list for Category14.
                case "14": OnPropertyChanged(nameof(Category14Items)); break;
                // "15" refreshes the item list for Category15.
                case "15": OnPropertyChanged(nameof(Category15Items)); break;
                // "16" refreshes the item list for Category16.
                case "16": OnPropertyChanged(nameof(Category16Items)); break;
                // "17" refreshes the item list for Category17.
                case "17": OnPropertyChanged(nameof(Category17Items)); break;
                // "18" refreshes the item list for Category18.
                case "18": OnPropertyChanged(nameof(Category18Items)); break;
                // "19" refreshes the item list for Category19.
                case "19": OnPropertyChanged(nameof(Category19Items)); break;
                // "20" refreshes the item list for Category20, the last of the twenty combo-box
                // lists.
                case "20": OnPropertyChanged(nameof(Category20Items)); break;
                // Strings outside "1" to "20" end here. Only one list is refreshed per call, so
                // refreshing several needs several calls, each of which replaces Context again.
                default: break;
            }
        }
        catch (Exception) { }
    }
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category2Order => CategoryUtils.GetCategoryOrder(Category2Id, CategoryNames.Category2, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category3Order => CategoryUtils.GetCategoryOrder(Category3Id, CategoryNames.Category3, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category4Order => CategoryUtils.GetCategoryOrder(Category4Id, CategoryNames.Category4, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category5Order => CategoryUtils.GetCategoryOrder(Category5Id, CategoryNames.Category5, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category6Order => CategoryUtils.GetCategoryOrder(Category6Id, CategoryNames.Category6, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category7Order => CategoryUtils.GetCategoryOrder(Category7Id, CategoryNames.Category7, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category8Order => CategoryUtils.GetCategoryOrder(Category8Id, CategoryNames.Category8, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category9Order => CategoryUtils.GetCategoryOrder(Category9Id, CategoryNames.Category9, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category10Order => CategoryUtils.GetCategoryOrder(Category10Id, CategoryNames.Category10, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category11Order => CategoryUtils.GetCategoryOrder(Category11Id, CategoryNames.Category11, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category12Order => CategoryUtils.GetCategoryOrder(Category12Id, CategoryNames.Category12, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category13Order => CategoryUtils.GetCategoryOrder(Category13Id, CategoryNames.Category13, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category14Order => CategoryUtils.GetCategoryOrder(Category14Id, CategoryNames.Category14, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category15Order => CategoryUtils.GetCategoryOrder(Category15Id, CategoryNames.Category15, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category16Order => CategoryUtils.GetCategoryOrder(Category16Id, CategoryNames.Category16, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category17Order => CategoryUtils.GetCategoryOrder(Category17Id, CategoryNames.Category17, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category18Order => CategoryUtils.GetCategoryOrder(Category18Id, CategoryNames.Category18, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category19Order => CategoryUtils.GetCategoryOrder(Category19Id, CategoryNames.Category19, this);
    /// <summary>
    /// Gridコントロールの 列に対し、並び変えを行うときに使用するプロパティです。
    /// </summary>
    [NotMapped]
    public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);
    /// <summary>
    /// 情報の種類
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.L;
}
