/*
 * Defines InfoJ, a database-mapped record with fixed numbered slots: 100 text columns; 20 each of
 * decimal, int, bool, date and time columns; 20 category ids with their Category objects; and a
 * period column. Each property with a numbered column reads through TermUtils.GetValue and writes
 * through TermUtils.ValueForSet, using its own integer code, then stores the result with SetField.
 * Unmapped derived properties (short texts, category item lists and category orders) are computed
 * on every read. They change on screen only when a setter or ChangeItemSourceBinding raises a
 * notification for them. Setting Date1 also updates Period1 and, when Base is present, Base.Date.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity;

/// <summary>
/// The class uses SetField, OnPropertyChanged, Base and CreatedAt, none of which are declared in
/// this class. Slot codes run without gaps from 2700 for Text1 to 2920 for Period1, in declaration
/// order, and no two properties share a code. Id, Check and the CategoryN objects carry no code.
/// </summary>
public class InfoJ : InfoBase, InfoInterface, ISystemProperty
{
    /// <summary>
    /// Backing store for Check, an in-memory flag kept apart from the numbered bool columns Check1
    /// to Check20.
    /// </summary>
    private bool _check;
    /// <summary>
    /// [NotMapped] keeps Check out of the table. Its setter skips TermUtils, so it has no slot code
    /// and changes only through SetField.
    /// </summary>
    [NotMapped]
    public bool Check
    {
        get => _check;
        set => SetField(ref _check, value);
    }

    /// <summary>
    /// Plain auto-property mapped to column id. It has no slot code and does not go through
    /// SetField, so assigning it raises no change notification.
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    /// <summary>
    /// Holds the value after ValueForSet has processed it. Callers reach it only through the Text1
    /// getter, which passes it through GetValue first.
    /// </summary>
    private string? _text1;
    /// <summary>
    /// Column text1 is the first of 100 text slots. Their codes start at 2700 here and rise by one
    /// per column, up to 2799 for text100.
    /// </summary>
    [Column("text1")]
    public string? Text1
    {
        // Reads return TermUtils.GetValue(_text1, 2700, this), so bindings and TextShort1 see the
        // result of that call for the stored value and this entity.
        get => TermUtils.GetValue(_text1, 2700, this);
        set
        {
            // Order matters. ValueForSet runs first, with the same 2700 code the getter uses, then
            // SetField stores its result, and SetField's bool return gates the notification below.
            if (SetField(ref _text1, TermUtils.ValueForSet(value, 2700, this)))
            {
                // TextShort1 has no backing field and is computed from Text1 on each read. Without
                // this notice, views bound to it would keep the old short text. It is raised only
                // when SetField returns true.
                OnPropertyChanged(nameof(TextShort1));
            }
        }
    }
    private string? _text2;
    [Column("text2")]
    public string? Text2
    {
        get => TermUtils.GetValue(_text2, 2701, this);
        set
        {
            // Text2 uses code 2701 (2699 + 2); a true SetField result refreshes TextShort2.
            if (SetField(ref _text2, TermUtils.ValueForSet(value, 2701, this)))
            {
                OnPropertyChanged(nameof(TextShort2));
            }
        }
    }
    private string? _text3;
    [Column("text3")]
    public string? Text3
    {
        get => TermUtils.GetValue(_text3, 2702, this);
        set
        {
            // Getter and setter both pass 2702. They must match so that column text3 is read and
            // written under one code.
            if (SetField(ref _text3, TermUtils.ValueForSet(value, 2702, this)))
            {
                OnPropertyChanged(nameof(TextShort3));
            }
        }
    }
    private string? _text4;
    [Column("text4")]
    public string? Text4
    {
        get => TermUtils.GetValue(_text4, 2703, this);
        set
        {
            // _text4 stores what ValueForSet returns for code 2703, not the raw assigned value.
            if (SetField(ref _text4, TermUtils.ValueForSet(value, 2703, this)))
            {
                OnPropertyChanged(nameof(TextShort4));
            }
        }
    }
    private string? _text5;
    [Column("text5")]
    public string? Text5
    {
        get => TermUtils.GetValue(_text5, 2704, this);
        set
        {
            // A false SetField result skips the TextShort5 notice, so its bindings get no prompt;
            // code 2704.
            if (SetField(ref _text5, TermUtils.ValueForSet(value, 2704, this)))
            {
                OnPropertyChanged(nameof(TextShort5));
            }
        }
    }
    private string? _text6;
    [Column("text6")]
    public string? Text6
    {
        get => TermUtils.GetValue(_text6, 2705, this);
        set
        {
            // Code 2705 for column text6; Text7 continues at 2706.
            if (SetField(ref _text6, TermUtils.ValueForSet(value, 2705, this)))
            {
                OnPropertyChanged(nameof(TextShort6));
            }
        }
    }
    private string? _text7;
    [Column("text7")]
    public string? Text7
    {
        get => TermUtils.GetValue(_text7, 2706, this);
        set
        {
            // Text7 uses code 2706 (2699 + 7); a true SetField result refreshes TextShort7.
            if (SetField(ref _text7, TermUtils.ValueForSet(value, 2706, this)))
            {
                OnPropertyChanged(nameof(TextShort7));
            }
        }
    }
    private string? _text8;
    [Column("text8")]
    public string? Text8
    {
        get => TermUtils.GetValue(_text8, 2707, this);
        set
        {
            // Getter and setter both pass 2707. They must match so that column text8 is read and
            // written under one code.
            if (SetField(ref _text8, TermUtils.ValueForSet(value, 2707, this)))
            {
                OnPropertyChanged(nameof(TextShort8));
            }
        }
    }
    private string? _text9;
    [Column("text9")]
    public string? Text9
    {
        get => TermUtils.GetValue(_text9, 2708, this);
        set
        {
            // _text9 stores what ValueForSet returns for code 2708, not the raw assigned value.
            if (SetField(ref _text9, TermUtils.ValueForSet(value, 2708, this)))
            {
                OnPropertyChanged(nameof(TextShort9));
            }
        }
    }
    private string? _text10;
    [Column("text10")]
    public string? Text10
    {
        get => TermUtils.GetValue(_text10, 2709, this);
        set
        {
            // A false SetField result skips the TextShort10 notice, so its bindings get no prompt;
            // code 2709.
            if (SetField(ref _text10, TermUtils.ValueForSet(value, 2709, this)))
            {
                OnPropertyChanged(nameof(TextShort10));
            }
        }
    }
    private string? _text11;
    [Column("text11")]
    public string? Text11
    {
        get => TermUtils.GetValue(_text11, 2710, this);
        set
        {
            // Code 2710 for column text11; Text12 continues at 2711.
            if (SetField(ref _text11, TermUtils.ValueForSet(value, 2710, this)))
            {
                OnPropertyChanged(nameof(TextShort11));
            }
        }
    }
    private string? _text12;
    [Column("text12")]
    public string? Text12
    {
        get => TermUtils.GetValue(_text12, 2711, this);
        set
        {
            // Text12 uses code 2711 (2699 + 12); a true SetField result refreshes TextShort12.
            if (SetField(ref _text12, TermUtils.ValueForSet(value, 2711, this)))
            {
                OnPropertyChanged(nameof(TextShort12));
            }
        }
    }
    private string? _text13;
    [Column("text13")]
    public string? Text13
    {
        get => TermUtils.GetValue(_text13, 2712, this);
        set
        {
            // Getter and setter both pass 2712. They must match so that column text13 is read and
            // written under one code.
            if (SetField(ref _text13, TermUtils.ValueForSet(value, 2712, this)))
            {
                OnPropertyChanged(nameof(TextShort13));
            }
        }
    }
    private string? _text14;
    [Column("text14")]
    public string? Text14
    {
        get => TermUtils.GetValue(_text14, 2713, this);
        set
        {
            // _text14 stores what ValueForSet returns for code 2713, not the raw assigned value.
            if (SetField(ref _text14, TermUtils.ValueForSet(value, 2713, this)))
            {
                OnPropertyChanged(nameof(TextShort14));
            }
        }
    }
    private string? _text15;
    [Column("text15")]
    public string? Text15
    {
        get => TermUtils.GetValue(_text15, 2714, this);
        set
        {
            // A false SetField result skips the TextShort15 notice, so its bindings get no prompt;
            // code 2714.
            if (SetField(ref _text15, TermUtils.ValueForSet(value, 2714, this)))
            {
                OnPropertyChanged(nameof(TextShort15));
            }
        }
    }
    private string? _text16;
    [Column("text16")]
    public string? Text16
    {
        get => TermUtils.GetValue(_text16, 2715, this);
        set
        {
            // Code 2715 for column text16; Text17 continues at 2716.
            if (SetField(ref _text16, TermUtils.ValueForSet(value, 2715, this)))
            {
                OnPropertyChanged(nameof(TextShort16));
            }
        }
    }
    private string? _text17;
    [Column("text17")]
    public string? Text17
    {
        get => TermUtils.GetValue(_text17, 2716, this);
        set
        {
            // Text17 uses code 2716 (2699 + 17); a true SetField result refreshes TextShort17.
            if (SetField(ref _text17, TermUtils.ValueForSet(value, 2716, this)))
            {
                OnPropertyChanged(nameof(TextShort17));
            }
        }
    }
    private string? _text18;
    [Column("text18")]
    public string? Text18
    {
        get => TermUtils.GetValue(_text18, 2717, this);
        set
        {
            // Getter and setter both pass 2717. They must match so that column text18 is read and
            // written under one code.
            if (SetField(ref _text18, TermUtils.ValueForSet(value, 2717, this)))
            {
                OnPropertyChanged(nameof(TextShort18));
            }
        }
    }
    private string? _text19;
    [Column("text19")]
    public string? Text19
    {
        get => TermUtils.GetValue(_text19, 2718, this);
        set
        {
            // _text19 stores what ValueForSet returns for code 2718, not the raw assigned value.
            if (SetField(ref _text19, TermUtils.ValueForSet(value, 2718, this)))
            {
                OnPropertyChanged(nameof(TextShort19));
            }
        }
    }
    private string? _text20;
    [Column("text20")]
    public string? Text20
    {
        get => TermUtils.GetValue(_text20, 2719, this);
        set
        {
            // A false SetField result skips the TextShort20 notice, so its bindings get no prompt;
            // code 2719.
            if (SetField(ref _text20, TermUtils.ValueForSet(value, 2719, this)))
            {
                OnPropertyChanged(nameof(TextShort20));
            }
        }
    }
    private string? _text21;
    [Column("text21")]
    public string? Text21
    {
        get => TermUtils.GetValue(_text21, 2720, this);
        set
        {
            // Code 2720 for column text21; Text22 continues at 2721.
            if (SetField(ref _text21, TermUtils.ValueForSet(value, 2720, this)))
            {
                OnPropertyChanged(nameof(TextShort21));
            }
        }
    }
    private string? _text22;
    [Column("text22")]
    public string? Text22
    {
        get => TermUtils.GetValue(_text22, 2721, this);
        set
        {
            // Text22 uses code 2721 (2699 + 22); a true SetField result refreshes TextShort22.
            if (SetField(ref _text22, TermUtils.ValueForSet(value, 2721, this)))
            {
                OnPropertyChanged(nameof(TextShort22));
            }
        }
    }
    private string? _text23;
    [Column("text23")]
    public string? Text23
    {
        get => TermUtils.GetValue(_text23, 2722, this);
        set
        {
            // Getter and setter both pass 2722. They must match so that column text23 is read and
            // written under one code.
            if (SetField(ref _text23, TermUtils.ValueForSet(value, 2722, this)))
            {
                OnPropertyChanged(nameof(TextShort23));
            }
        }
    }
    private string? _text24;
    [Column("text24")]
    public string? Text24
    {
        get => TermUtils.GetValue(_text24, 2723, this);
        set
        {
            // _text24 stores what ValueForSet returns for code 2723, not the raw assigned value.
            if (SetField(ref _text24, TermUtils.ValueForSet(value, 2723, this)))
            {
                OnPropertyChanged(nameof(TextShort24));
            }
        }
    }
    private string? _text25;
    [Column("text25")]
    public string? Text25
    {
        get => TermUtils.GetValue(_text25, 2724, this);
        set
        {
            // A false SetField result skips the TextShort25 notice, so its bindings get no prompt;
            // code 2724.
            if (SetField(ref _text25, TermUtils.ValueForSet(value, 2724, this)))
            {
                OnPropertyChanged(nameof(TextShort25));
            }
        }
    }
    private string? _text26;
    [Column("text26")]
    public string? Text26
    {
        get => TermUtils.GetValue(_text26, 2725, this);
        set
        {
            // Code 2725 for column text26; Text27 continues at 2726.
            if (SetField(ref _text26, TermUtils.ValueForSet(value, 2725, this)))
            {
                OnPropertyChanged(nameof(TextShort26));
            }
        }
    }
    private string? _text27;
    [Column("text27")]
    public string? Text27
    {
        get => TermUtils.GetValue(_text27, 2726, this);
        set
        {
            // Text27 uses code 2726 (2699 + 27); a true SetField result refreshes TextShort27.
            if (SetField(ref _text27, TermUtils.ValueForSet(value, 2726, this)))
            {
                OnPropertyChanged(nameof(TextShort27));
            }
        }
    }
    private string? _text28;
    [Column("text28")]
    public string? Text28
    {
        get => TermUtils.GetValue(_text28, 2727, this);
        set
        {
            // Getter and setter both pass 2727. They must match so that column text28 is read and
            // written under one code.
            if (SetField(ref _text28, TermUtils.ValueForSet(value, 2727, this)))
            {
                OnPropertyChanged(nameof(TextShort28));
            }
        }
    }
    private string? _text29;
    [Column("text29")]
    public string? Text29
    {
        get => TermUtils.GetValue(_text29, 2728, this);
        set
        {
            // _text29 stores what ValueForSet returns for code 2728, not the raw assigned value.
            if (SetField(ref _text29, TermUtils.ValueForSet(value, 2728, this)))
            {
                OnPropertyChanged(nameof(TextShort29));
            }
        }
    }
    private string? _text30;
    [Column("text30")]
    public string? Text30
    {
        get => TermUtils.GetValue(_text30, 2729, this);
        set
        {
            // A false SetField result skips the TextShort30 notice, so its bindings get no prompt;
            // code 2729.
            if (SetField(ref _text30, TermUtils.ValueForSet(value, 2729, this)))
            {
                OnPropertyChanged(nameof(TextShort30));
            }
        }
    }
    private string? _text31;
    [Column("text31")]
    public string? Text31
    {
        get => TermUtils.GetValue(_text31, 2730, this);
        set
        {
            // Code 2730 for column text31; Text32 continues at 2731.
            if (SetField(ref _text31, TermUtils.ValueForSet(value, 2730, this)))
            {
                OnPropertyChanged(nameof(TextShort31));
            }
        }
    }
    private string? _text32;
    [Column("text32")]
    public string? Text32
    {
        get => TermUtils.GetValue(_text32, 2731, this);
        set
        {
            // Text32 uses code 2731 (2699 + 32); a true SetField result refreshes TextShort32.
            if (SetField(ref _text32, TermUtils.ValueForSet(value, 2731, this)))
            {
                OnPropertyChanged(nameof(TextShort32));
            }
        }
    }
    private string? _text33;
    [Column("text33")]
    public string? Text33
    {
        get => TermUtils.GetValue(_text33, 2732, this);
        set
        {
            // Getter and setter both pass 2732. They must match so that column text33 is read and
            // written under one code.
            if (SetField(ref _text33, TermUtils.ValueForSet(value, 2732, this)))
            {
                OnPropertyChanged(nameof(TextShort33));
            }
        }
    }
    private string? _text34;
    [Column("text34")]
    public string? Text34
    {
        get => TermUtils.GetValue(_text34, 2733, this);
        set
        {
            // _text34 stores what ValueForSet returns for code 2733, not the raw assigned value.
            if (SetField(ref _text34, TermUtils.ValueForSet(value, 2733, this)))
            {
                OnPropertyChanged(nameof(TextShort34));
            }
        }
    }
    private string? _text35;
    [Column("text35")]
    public string? Text35
    {
        get => TermUtils.GetValue(_text35, 2734, this);
        set
        {
            // A false SetField result skips the TextShort35 notice, so its bindings get no prompt;
            // code 2734.
            if (SetField(ref _text35, TermUtils.ValueForSet(value, 2734, this)))
            {
                OnPropertyChanged(nameof(TextShort35));
            }
        }
    }
    private string? _text36;
    [Column("text36")]
    public string? Text36
    {
        get => TermUtils.GetValue(_text36, 2735, this);
        set
        {
            // Code 2735 for column text36; Text37 continues at 2736.
            if (SetField(ref _text36, TermUtils.ValueForSet(value, 2735, this)))
            {
                OnPropertyChanged(nameof(TextShort36));
            }
        }
    }
    private string? _text37;
    [Column("text37")]
    public string? Text37
    {
        get => TermUtils.GetValue(_text37, 2736, this);
        set
        {
            // Text37 uses code 2736 (2699 + 37); a true SetField result refreshes TextShort37.
            if (SetField(ref _text37, TermUtils.ValueForSet(value, 2736, this)))
            {
                OnPropertyChanged(nameof(TextShort37));
            }
        }
    }
    private string? _text38;
    [Column("text38")]
    public string? Text38
    {
        get => TermUtils.GetValue(_text38, 2737, this);
        set
        {
            // Getter and setter both pass 2737. They must match so that column text38 is read and
            // written under one code.
            if (SetField(ref _text38, TermUtils.ValueForSet(value, 2737, this)))
            {
                OnPropertyChanged(nameof(TextShort38));
            }
        }
    }
    private string? _text39;
    [Column("text39")]
    public string? Text39
    {
        get => TermUtils.GetValue(_text39, 2738, this);
        set
        {
            // _text39 stores what ValueForSet returns for code 2738, not the raw assigned value.
            if (SetField(ref _text39, TermUtils.ValueForSet(value, 2738, this)))
            {
                OnPropertyChanged(nameof(TextShort39));
            }
        }
    }
    private string? _text40;
    [Column("text40")]
    public string? Text40
    {
        get => TermUtils.GetValue(_text40, 2739, this);
        set
        {
            // A false SetField result skips the TextShort40 notice, so its bindings get no prompt;
            // code 2739.
            if (SetField(ref _text40, TermUtils.ValueForSet(value, 2739, this)))
            {
                OnPropertyChanged(nameof(TextShort40));
            }
        }
    }
    private string? _text41;
    [Column("text41")]
    public string? Text41
    {
        get => TermUtils.GetValue(_text41, 2740, this);
        set
        {
            // Code 2740 for column text41; Text42 continues at 2741.
            if (SetField(ref _text41, TermUtils.ValueForSet(value, 2740, this)))
            {
                OnPropertyChanged(nameof(TextShort41));
            }
        }
    }
    private string? _text42;
    [Column("text42")]
    public string? Text42
    {
        get => TermUtils.GetValue(_text42, 2741, this);
        set
        {
            // Text42 uses code 2741 (2699 + 42); a true SetField result refreshes TextShort42.
            if (SetField(ref _text42, TermUtils.ValueForSet(value, 2741, this)))
            {
                OnPropertyChanged(nameof(TextShort42));
            }
        }
    }
    private string? _text43;
    [Column("text43")]
    public string? Text43
    {
        get => TermUtils.GetValue(_text43, 2742, this);
        set
        {
            // Getter and setter both pass 2742. They must match so that column text43 is read and
            // written under one code.
            if (SetField(ref _text43, TermUtils.ValueForSet(value, 2742, this)))
            {
                OnPropertyChanged(nameof(TextShort43));
            }
        }
    }
    private string? _text44;
    [Column("text44")]
    public string? Text44
    {
        get => TermUtils.GetValue(_text44, 2743, this);
        set
        {
            // _text44 stores what ValueForSet returns for code 2743, not the raw assigned value.
            if (SetField(ref _text44, TermUtils.ValueForSet(value, 2743, this)))
            {
                OnPropertyChanged(nameof(TextShort44));
            }
        }
    }
    private string? _text45;
    [Column("text45")]
    public string? Text45
    {
        get => TermUtils.GetValue(_text45, 2744, this);
        set
        {
            // A false SetField result skips the TextShort45 notice, so its bindings get no prompt;
            // code 2744.
            if (SetField(ref _text45, TermUtils.ValueForSet(value, 2744, this)))
            {
                OnPropertyChanged(nameof(TextShort45));
            }
        }
    }
    private string? _text46;
    [Column("text46")]
    public string? Text46
    {
        get => TermUtils.GetValue(_text46, 2745, this);
        set
        {
            // Code 2745 for column text46; Text47 continues at 2746.
            if (SetField(ref _text46, TermUtils.ValueForSet(value, 2745, this)))
            {
                OnPropertyChanged(nameof(TextShort46));
            }
        }
    }
    private string? _text47;
    [Column("text47")]
    public string? Text47
    {
        get => TermUtils.GetValue(_text47, 2746, this);
        set
        {
            // Text47 uses code 2746 (2699 + 47); a true SetField result refreshes TextShort47.
            if (SetField(ref _text47, TermUtils.ValueForSet(value, 2746, this)))
            {
                OnPropertyChanged(nameof(TextShort47));
            }
        }
    }
    private string? _text48;
    [Column("text48")]
    public string? Text48
    {
        get => TermUtils.GetValue(_text48, 2747, this);
        set
        {
            // Getter and setter both pass 2747. They must match so that column text48 is read and
            // written under one code.
            if (SetField(ref _text48, TermUtils.ValueForSet(value, 2747, this)))
            {
                OnPropertyChanged(nameof(TextShort48));
            }
        }
    }
    private string? _text49;
    [Column("text49")]
    public string? Text49
    {
        get => TermUtils.GetValue(_text49, 2748, this);
        set
        {
            // _text49 stores what ValueForSet returns for code 2748, not the raw assigned value.
            if (SetField(ref _text49, TermUtils.ValueForSet(value, 2748, this)))
            {
                OnPropertyChanged(nameof(TextShort49));
            }
        }
    }
    private string? _text50;
    [Column("text50")]
    public string? Text50
    {
        get => TermUtils.GetValue(_text50, 2749, this);
        set
        {
            // A false SetField result skips the TextShort50 notice, so its bindings get no prompt;
            // code 2749, the midpoint of the text codes.
            if (SetField(ref _text50, TermUtils.ValueForSet(value, 2749, this)))
            {
                OnPropertyChanged(nameof(TextShort50));
            }
        }
    }
    private string? _text51;
    [Column("text51")]
    public string? Text51
    {
        get => TermUtils.GetValue(_text51, 2750, this);
        set
        {
            // Code 2750 for column text51; Text52 continues at 2751.
            if (SetField(ref _text51, TermUtils.ValueForSet(value, 2750, this)))
            {
                OnPropertyChanged(nameof(TextShort51));
            }
        }
    }
    private string? _text52;
    [Column("text52")]
    public string? Text52
    {
        get => TermUtils.GetValue(_text52, 2751, this);
        set
        {
            // Text52 uses code 2751 (2699 + 52); a true SetField result refreshes TextShort52.
            if (SetField(ref _text52, TermUtils.ValueForSet(value, 2751, this)))
            {
                OnPropertyChanged(nameof(TextShort52));
            }
        }
    }
    private string? _text53;
    [Column("text53")]
    public string? Text53
    {
        get => TermUtils.GetValue(_text53, 2752, this);
        set
        {
            // Getter and setter both pass 2752. They must match so that column text53 is read and
            // written under one code.
            if (SetField(ref _text53, TermUtils.ValueForSet(value, 2752, this)))
            {
                OnPropertyChanged(nameof(TextShort53));
            }
        }
    }
    private string? _text54;
    [Column("text54")]
    public string? Text54
    {
        get => TermUtils.GetValue(_text54, 2753, this);
        set
        {
            // _text54 stores what ValueForSet returns for code 2753, not the raw assigned value.
            if (SetField(ref _text54, TermUtils.ValueForSet(value, 2753, this)))
            {
                OnPropertyChanged(nameof(TextShort54));
            }
        }
    }
    private string? _text55;
    [Column("text55")]
    public string? Text55
    {
        get => TermUtils.GetValue(_text55, 2754, this);
        set
        {
            // A false SetField result skips the TextShort55 notice, so its bindings get no prompt;
            // code 2754.
            if (SetField(ref _text55, TermUtils.ValueForSet(value, 2754, this)))
            {
                OnPropertyChanged(nameof(TextShort55));
            }
        }
    }
    private string? _text56;
    [Column("text56")]
    public string? Text56
    {
        get => TermUtils.GetValue(_text56, 2755, this);
        set
        {
            // Code 2755 for column text56; Text57 continues at 2756.
            if (SetField(ref _text56, TermUtils.ValueForSet(value, 2755, this)))
            {
                OnPropertyChanged(nameof(TextShort56));
            }
        }
    }
    private string? _text57;
    [Column("text57")]
    public string? Text57
    {
        get => TermUtils.GetValue(_text57, 2756, this);
        set
        {
            // Text57 uses code 2756 (2699 + 57); a true SetField result refreshes TextShort57.
            if (SetField(ref _text57, TermUtils.ValueForSet(value, 2756, this)))
            {
                OnPropertyChanged(nameof(TextShort57));
            }
        }
    }
    private string? _text58;
    [Column("text58")]
    public string? Text58
    {
        get => TermUtils.GetValue(_text58, 2757, this);
        set
        {
            // Getter and setter both pass 2757. They must match so that column text58 is read and
            // written under one code.
            if (SetField(ref _text58, TermUtils.ValueForSet(value, 2757, this)))
            {
                OnPropertyChanged(nameof(TextShort58));
            }
        }
    }
    private string? _text59;
    [Column("text59")]
    public string? Text59
    {
        get => TermUtils.GetValue(_text59, 2758, this);
        set
        {
            // _text59 stores what ValueForSet returns for code 2758, not the raw assigned value.
            if (SetField(ref _text59, TermUtils.ValueForSet(value, 2758, this)))
            {
                OnPropertyChanged(nameof(TextShort59));
            }
        }
    }
    private string? _text60;
    [Column("text60")]
    public string? Text60
    {
        get => TermUtils.GetValue(_text60, 2759, this);
        set
        {
            // A false SetField result skips the TextShort60 notice, so its bindings get no prompt;
            // code 2759.
            if (SetField(ref _text60, TermUtils.ValueForSet(value, 2759, this)))
            {
                OnPropertyChanged(nameof(TextShort60));
            }
        }
    }
    private string? _text61;
    [Column("text61")]
    public string? Text61
    {
        get => TermUtils.GetValue(_text61, 2760, this);
        set
        {
            // Code 2760 for column text61; Text62 continues at 2761.
            if (SetField(ref _text61, TermUtils.ValueForSet(value, 2760, this)))
            {
                OnPropertyChanged(nameof(TextShort61));
            }
        }
    }
    private string? _text62;
    [Column("text62")]
    public string? Text62
    {
        get => TermUtils.GetValue(_text62, 2761, this);
        set
        {
            // Text62 uses code 2761 (2699 + 62); a true SetField result refreshes TextShort62.
            if (SetField(ref _text62, TermUtils.ValueForSet(value, 2761, this)))
            {
                OnPropertyChanged(nameof(TextShort62));
            }
        }
    }
    private string? _text63;
    [Column("text63")]
    public string? Text63
    {
        get => TermUtils.GetValue(_text63, 2762, this);
        set
        {
            // Getter and setter both pass 2762. They must match so that column text63 is read and
            // written under one code.
            if (SetField(ref _text63, TermUtils.ValueForSet(value, 2762, this)))
            {
                OnPropertyChanged(nameof(TextShort63));
            }
        }
    }
    private string? _text64;
    [Column("text64")]
    public string? Text64
    {
        get => TermUtils.GetValue(_text64, 2763, this);
        set
        {
            // _text64 stores what ValueForSet returns for code 2763, not the raw assigned value.
            if (SetField(ref _text64, TermUtils.ValueForSet(value, 2763, this)))
            {
                OnPropertyChanged(nameof(TextShort64));
            }
        }
    }
    private string? _text65;
    [Column("text65")]
    public string? Text65
    {
        get => TermUtils.GetValue(_text65, 2764, this);
        set
        {
            // A false SetField result skips the TextShort65 notice, so its bindings get no prompt;
            // code 2764.
            if (SetField(ref _text65, TermUtils.ValueForSet(value, 2764, this)))
            {
                OnPropertyChanged(nameof(TextShort65));
            }
        }
    }
    private string? _text66;
    [Column("text66")]
    public string? Text66
    {
        get => TermUtils.GetValue(_text66, 2765, this);
        set
        {
            // Code 2765 for column text66; Text67 continues at 2766.
            if (SetField(ref _text66, TermUtils.ValueForSet(value, 2765, this)))
            {
                OnPropertyChanged(nameof(TextShort66));
            }
        }
    }
    private string? _text67;
    [Column("text67")]
    public string? Text67
    {
        get => TermUtils.GetValue(_text67, 2766, this);
        set
        {
            // Text67 uses code 2766 (2699 + 67); a true SetField result refreshes TextShort67.
            if (SetField(ref _text67, TermUtils.ValueForSet(value, 2766, this)))
            {
                OnPropertyChanged(nameof(TextShort67));
            }
        }
    }
    private string? _text68;
    [Column("text68")]
    public string? Text68
    {
        get => TermUtils.GetValue(_text68, 2767, this);
        set
        {
            // Getter and setter both pass 2767. They must match so that column text68 is read and
            // written under one code.
            if (SetField(ref _text68, TermUtils.ValueForSet(value, 2767, this)))
            {
                OnPropertyChanged(nameof(TextShort68));
            }
        }
    }
    private string? _text69;
    [Column("text69")]
    public string? Text69
    {
        get => TermUtils.GetValue(_text69, 2768, this);
        set
        {
            // _text69 stores what ValueForSet returns for code 2768, not the raw assigned value.
            if (SetField(ref _text69, TermUtils.ValueForSet(value, 2768, this)))
            {
                OnPropertyChanged(nameof(TextShort69));
            }
        }
    }
    private string? _text70;
    [Column("text70")]
    public string? Text70
    {
        get => TermUtils.GetValue(_text70, 2769, this);
        set
        {
            // A false SetField result skips the TextShort70 notice, so its bindings get no prompt;
            // code 2769.
            if (SetField(ref _text70, TermUtils.ValueForSet(value, 2769, this)))
            {
                OnPropertyChanged(nameof(TextShort70));
            }
        }
    }
    private string? _text71;
    [Column("text71")]
    public string? Text71
    {
        get => TermUtils.GetValue(_text71, 2770, this);
        set
        {
            // Code 2770 for column text71; Text72 continues at 2771.
            if (SetField(ref _text71, TermUtils.ValueForSet(value, 2770, this)))
            {
                OnPropertyChanged(nameof(TextShort71));
            }
        }
    }
    private string? _text72;
    [Column("text72")]
    public string? Text72
    {
        get => TermUtils.GetValue(_text72, 2771, this);
        set
        {
            // Text72 uses code 2771 (2699 + 72); a true SetField result refreshes TextShort72.
            if (SetField(ref _text72, TermUtils.ValueForSet(value, 2771, this)))
            {
                OnPropertyChanged(nameof(TextShort72));
            }
        }
    }
    private string? _text73;
    [Column("text73")]
    public string? Text73
    {
        get => TermUtils.GetValue(_text73, 2772, this);
        set
        {
            // Getter and setter both pass 2772. They must match so that column text73 is read and
            // written under one code.
            if (SetField(ref _text73, TermUtils.ValueForSet(value, 2772, this)))
            {
                OnPropertyChanged(nameof(TextShort73));
            }
        }
    }
    private string? _text74;
    [Column("text74")]
    public string? Text74
    {
        get => TermUtils.GetValue(_text74, 2773, this);
        set
        {
            // _text74 stores what ValueForSet returns for code 2773, not the raw assigned value.
            if (SetField(ref _text74, TermUtils.ValueForSet(value, 2773, this)))
            {
                OnPropertyChanged(nameof(TextShort74));
            }
        }
    }
    private string? _text75;
    [Column("text75")]
    public string? Text75
    {
        get => TermUtils.GetValue(_text75, 2774, this);
        set
        {
            // A false SetField result skips the TextShort75 notice, so its bindings get no prompt;
            // code 2774.
            if (SetField(ref _text75, TermUtils.ValueForSet(value, 2774, this)))
            {
                OnPropertyChanged(nameof(TextShort75));
            }
        }
    }
    private string? _text76;
    [Column("text76")]
    public string? Text76
    {
        get => TermUtils.GetValue(_text76, 2775, this);
        set
        {
            // Code 2775 for column text76; Text77 continues at 2776.
            if (SetField(ref _text76, TermUtils.ValueForSet(value, 2775, this)))
            {
                OnPropertyChanged(nameof(TextShort76));
            }
        }
    }
    private string? _text77;
    [Column("text77")]
    public string? Text77
    {
        get => TermUtils.GetValue(_text77, 2776, this);
        set
        {
            // Text77 uses code 2776 (2699 + 77); a true SetField result refreshes TextShort77.
            if (SetField(ref _text77, TermUtils.ValueForSet(value, 2776, this)))
            {
                OnPropertyChanged(nameof(TextShort77));
            }
        }
    }
    private string? _text78;
    [Column("text78")]
    public string? Text78
    {
        get => TermUtils.GetValue(_text78, 2777, this);
        set
        {
            // Getter and setter both pass 2777. They must match so that column text78 is read and
            // written under one code.
            if (SetField(ref _text78, TermUtils.ValueForSet(value, 2777, this)))
            {
                OnPropertyChanged(nameof(TextShort78));
            }
        }
    }
    private string? _text79;
    [Column("text79")]
    public string? Text79
    {
        get => TermUtils.GetValue(_text79, 2778, this);
        set
        {
            // _text79 stores what ValueForSet returns for code 2778, not the raw assigned value.
            if (SetField(ref _text79, TermUtils.ValueForSet(value, 2778, this)))
            {
                OnPropertyChanged(nameof(TextShort79));
            }
        }
    }
    private string? _text80;
    [Column("text80")]
    public string? Text80
    {
        get => TermUtils.GetValue(_text80, 2779, this);
        set
        {
            // A false SetField result skips the TextShort80 notice, so its bindings get no prompt;
            // code 2779.
            if (SetField(ref _text80, TermUtils.ValueForSet(value, 2779, this)))
            {
                OnPropertyChanged(nameof(TextShort80));
            }
        }
    }
    private string? _text81;
    [Column("text81")]
    public string? Text81
    {
        get => TermUtils.GetValue(_text81, 2780, this);
        set
        {
            // Code 2780 for column text81; Text82 continues at 2781.
            if (SetField(ref _text81, TermUtils.ValueForSet(value, 2780, this)))
            {
                OnPropertyChanged(nameof(TextShort81));
            }
        }
    }
    private string? _text82;
    [Column("text82")]
    public string? Text82
    {
        get => TermUtils.GetValue(_text82, 2781, this);
        set
        {
            // Text82 uses code 2781 (2699 + 82); a true SetField result refreshes TextShort82.
            if (SetField(ref _text82, TermUtils.ValueForSet(value, 2781, this)))
            {
                OnPropertyChanged(nameof(TextShort82));
            }
        }
    }
    private string? _text83;
    [Column("text83")]
    public string? Text83
    {
        get => TermUtils.GetValue(_text83, 2782, this);
        set
        {
            // Getter and setter both pass 2782. They must match so that column text83 is read and
            // written under one code.
            if (SetField(ref _text83, TermUtils.ValueForSet(value, 2782, this)))
            {
                OnPropertyChanged(nameof(TextShort83));
            }
        }
    }
    private string? _text84;
    [Column("text84")]
    public string? Text84
    {
        get => TermUtils.GetValue(_text84, 2783, this);
        set
        {
            // _text84 stores what ValueForSet returns for code 2783, not the raw assigned value.
            if (SetField(ref _text84, TermUtils.ValueForSet(value, 2783, this)))
            {
                OnPropertyChanged(nameof(TextShort84));
            }
        }
    }
    private string? _text85;
    [Column("text85")]
    public string? Text85
    {
        get => TermUtils.GetValue(_text85, 2784, this);
        set
        {
            // A false SetField result skips the TextShort85 notice, so its bindings get no prompt;
            // code 2784.
            if (SetField(ref _text85, TermUtils.ValueForSet(value, 2784, this)))
            {
                OnPropertyChanged(nameof(TextShort85));
            }
        }
    }
    private string? _text86;
    [Column("text86")]
    public string? Text86
    {
        get => TermUtils.GetValue(_text86, 2785, this);
        set
        {
            // Code 2785 for column text86; Text87 continues at 2786.
            if (SetField(ref _text86, TermUtils.ValueForSet(value, 2785, this)))
            {
                OnPropertyChanged(nameof(TextShort86));
            }
        }
    }
    private string? _text87;
    [Column("text87")]
    public string? Text87
    {
        get => TermUtils.GetValue(_text87, 2786, this);
        set
        {
            // Text87 uses code 2786 (2699 + 87); a true SetField result refreshes TextShort87.
            if (SetField(ref _text87, TermUtils.ValueForSet(value, 2786, this)))
            {
                OnPropertyChanged(nameof(TextShort87));
            }
        }
    }
    private string? _text88;
    [Column("text88")]
    public string? Text88
    {
        get => TermUtils.GetValue(_text88, 2787, this);
        set
        {
            // Getter and setter both pass 2787. They must match so that column text88 is read and
            // written under one code.
            if (SetField(ref _text88, TermUtils.ValueForSet(value, 2787, this)))
            {
                OnPropertyChanged(nameof(TextShort88));
            }
        }
    }
    private string? _text89;
    [Column("text89")]
    public string? Text89
    {
        get => TermUtils.GetValue(_text89, 2788, this);
        set
        {
            // _text89 stores what ValueForSet returns for code 2788, not the raw assigned value.
            if (SetField(ref _text89, TermUtils.ValueForSet(value, 2788, this)))
            {
                OnPropertyChanged(nameof(TextShort89));
            }
        }
    }
    private string? _text90;
    [Column("text90")]
    public string? Text90
    {
        get => TermUtils.GetValue(_text90, 2789, this);
        set
        {
            // A false SetField result skips the TextShort90 notice, so its bindings get no prompt;
            // code 2789.
            if (SetField(ref _text90, TermUtils.ValueForSet(value, 2789, this)))
            {
                OnPropertyChanged(nameof(TextShort90));
            }
        }
    }
    private string? _text91;
    [Column("text91")]
    public string? Text91
    {
        get => TermUtils.GetValue(_text91, 2790, this);
        set
        {
            // Code 2790 for column text91; Text92 continues at 2791.
            if (SetField(ref _text91, TermUtils.ValueForSet(value, 2790, this)))
            {
                OnPropertyChanged(nameof(TextShort91));
            }
        }
    }
    private string? _text92;
    [Column("text92")]
    public string? Text92
    {
        get => TermUtils.GetValue(_text92, 2791, this);
        set
        {
            // Text92 uses code 2791 (2699 + 92); a true SetField result refreshes TextShort92.
            if (SetField(ref _text92, TermUtils.ValueForSet(value, 2791, this)))
            {
                OnPropertyChanged(nameof(TextShort92));
            }
        }
    }
    private string? _text93;
    [Column("text93")]
    public string? Text93
    {
        get => TermUtils.GetValue(_text93, 2792, this);
        set
        {
            // Getter and setter both pass 2792. They must match so that column text93 is read and
            // written under one code.
            if (SetField(ref _text93, TermUtils.ValueForSet(value, 2792, this)))
            {
                OnPropertyChanged(nameof(TextShort93));
            }
        }
    }
    private string? _text94;
    [Column("text94")]
    public string? Text94
    {
        get => TermUtils.GetValue(_text94, 2793, this);
        set
        {
            // _text94 stores what ValueForSet returns for code 2793, not the raw assigned value.
            if (SetField(ref _text94, TermUtils.ValueForSet(value, 2793, this)))
            {
                OnPropertyChanged(nameof(TextShort94));
            }
        }
    }
    private string? _text95;
    [Column("text95")]
    public string? Text95
    {
        get => TermUtils.GetValue(_text95, 2794, this);
        set
        {
            // A false SetField result skips the TextShort95 notice, so its bindings get no prompt;
            // code 2794.
            if (SetField(ref _text95, TermUtils.ValueForSet(value, 2794, this)))
            {
                OnPropertyChanged(nameof(TextShort95));
            }
        }
    }
    private string? _text96;
    [Column("text96")]
    public string? Text96
    {
        get => TermUtils.GetValue(_text96, 2795, this);
        set
        {
            // Code 2795 for column text96; Text97 continues at 2796.
            if (SetField(ref _text96, TermUtils.ValueForSet(value, 2795, this)))
            {
                OnPropertyChanged(nameof(TextShort96));
            }
        }
    }
    private string? _text97;
    [Column("text97")]
    public string? Text97
    {
        get => TermUtils.GetValue(_text97, 2796, this);
        set
        {
            // Text97 uses code 2796 (2699 + 97); a true SetField result refreshes TextShort97.
            if (SetField(ref _text97, TermUtils.ValueForSet(value, 2796, this)))
            {
                OnPropertyChanged(nameof(TextShort97));
            }
        }
    }
    private string? _text98;
    [Column("text98")]
    public string? Text98
    {
        get => TermUtils.GetValue(_text98, 2797, this);
        set
        {
            // Getter and setter both pass 2797. They must match so that column text98 is read and
            // written under one code.
            if (SetField(ref _text98, TermUtils.ValueForSet(value, 2797, this)))
            {
                OnPropertyChanged(nameof(TextShort98));
            }
        }
    }
    private string? _text99;
    [Column("text99")]
    public string? Text99
    {
        get => TermUtils.GetValue(_text99, 2798, this);
        set
        {
            // _text99 stores what ValueForSet returns for code 2798, not the raw assigned value.
            if (SetField(ref _text99, TermUtils.ValueForSet(value, 2798, this)))
            {
                OnPropertyChanged(nameof(TextShort99));
            }
        }
    }
    private string? _text100;
    [Column("text100")]
    public string? Text100
    {
        get => TermUtils.GetValue(_text100, 2799, this);
        set
        {
            // Last text slot, code 2799 (2699 + 100). The decimal block starts directly after it
            // at 2800, so inserting a text slot would collide with Num1's code unless the later
            // codes were moved. A true SetField result refreshes TextShort100.
            if (SetField(ref _text100, TermUtils.ValueForSet(value, 2799, this)))
            {
                OnPropertyChanged(nameof(TextShort100));
            }
        }
    }
    /// <summary>
    /// Computed on every read by TermUtils.GetTextShort from the Text1 getter, not from _text1, so
    /// it works on GetValue's result. [NotMapped] keeps it out of the table, and only the Text1
    /// setter raises its change notice.
    /// </summary>
    [NotMapped]
    public string? TextShort1 => TermUtils.GetTextShort(Text1);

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

    /// <summary>
    /// Like every TextShort property, TextShort10 caches nothing. Each read calls
    /// GetTextShort(Text10) again, which in turn calls GetValue with code 2709.
    /// </summary>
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

    /// <summary>
    /// TextShort50 depends on Text50 alone. It is refreshed on screen only by the notice raised in
    /// the Text50 setter when SetField returns true.
    /// </summary>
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
    /// TextShort100 closes the 100 derived short-text properties. There is one per text slot, each
    /// paired by number with the TextN property it reads.
    /// </summary>
    [NotMapped]
    public string? TextShort100 => TermUtils.GetTextShort(Text100);

    /// <summary>
    /// Starts the 20 decimal slots. Unlike the text slots, their setters raise no extra
    /// notification, because no derived property in this class reads them.
    /// </summary>
    private decimal? _num1;
    [Column("num1")]
    public decimal? Num1
    {
        // Decimal codes continue from the text block: Num1 uses 2800, so NumN uses 2799 + N,
        // ending at 2819 for Num20.
        get => TermUtils.GetValue(_num1, 2800, this);
        // The bool result of SetField is discarded here. A value passes through ValueForSet with
        // 2800 before it is stored.
        set => SetField(ref _num1, TermUtils.ValueForSet(value, 2800, this));
    }
    private decimal? _num2;
    [Column("num2")]
    public decimal? Num2
    {
        get => TermUtils.GetValue(_num2, 2801, this);
        set => SetField(ref _num2, TermUtils.ValueForSet(value, 2801, this));
    }
    private decimal? _num3;
    [Column("num3")]
    public decimal? Num3
    {
        get => TermUtils.GetValue(_num3, 2802, this);
        set => SetField(ref _num3, TermUtils.ValueForSet(value, 2802, this));
    }
    private decimal? _num4;
    [Column("num4")]
    public decimal? Num4
    {
        get => TermUtils.GetValue(_num4, 2803, this);
        set => SetField(ref _num4, TermUtils.ValueForSet(value, 2803, this));
    }
    private decimal? _num5;
    [Column("num5")]
    public decimal? Num5
    {
        get => TermUtils.GetValue(_num5, 2804, this);
        set => SetField(ref _num5, TermUtils.ValueForSet(value, 2804, this));
    }
    private decimal? _num6;
    [Column("num6")]
    public decimal? Num6
    {
        get => TermUtils.GetValue(_num6, 2805, this);
        set => SetField(ref _num6, TermUtils.ValueForSet(value, 2805, this));
    }
    private decimal? _num7;
    [Column("num7")]
    public decimal? Num7
    {
        get => TermUtils.GetValue(_num7, 2806, this);
        set => SetField(ref _num7, TermUtils.ValueForSet(value, 2806, this));
    }
    private decimal? _num8;
    [Column("num8")]
    public decimal? Num8
    {
        get => TermUtils.GetValue(_num8, 2807, this);
        set => SetField(ref _num8, TermUtils.ValueForSet(value, 2807, this));
    }
    private decimal? _num9;
    [Column("num9")]
    public decimal? Num9
    {
        get => TermUtils.GetValue(_num9, 2808, this);
        set => SetField(ref _num9, TermUtils.ValueForSet(value, 2808, this));
    }
    private decimal? _num10;
    [Column("num10")]
    public decimal? Num10
    {
        // Num10 sits at 2809, midway through the decimal codes 2800 to 2819.
        get => TermUtils.GetValue(_num10, 2809, this);
        set => SetField(ref _num10, TermUtils.ValueForSet(value, 2809, this));
    }
    private decimal? _num11;
    [Column("num11")]
    public decimal? Num11
    {
        get => TermUtils.GetValue(_num11, 2810, this);
        set => SetField(ref _num11, TermUtils.ValueForSet(value, 2810, this));
    }
    private decimal? _num12;
    [Column("num12")]
    public decimal? Num12
    {
        get => TermUtils.GetValue(_num12, 2811, this);
        set => SetField(ref _num12, TermUtils.ValueForSet(value, 2811, this));
    }
    private decimal? _num13;
    [Column("num13")]
    public decimal? Num13
    {
        get => TermUtils.GetValue(_num13, 2812, this);
        set => SetField(ref _num13, TermUtils.ValueForSet(value, 2812, this));
    }
    private decimal? _num14;
    [Column("num14")]
    public decimal? Num14
    {
        get => TermUtils.GetValue(_num14, 2813, this);
        set => SetField(ref _num14, TermUtils.ValueForSet(value, 2813, this));
    }
    private decimal? _num15;
    [Column("num15")]
    public decimal? Num15
    {
        get => TermUtils.GetValue(_num15, 2814, this);
        set => SetField(ref _num15, TermUtils.ValueForSet(value, 2814, this));
    }
    private decimal? _num16;
    [Column("num16")]
    public decimal? Num16
    {
        get => TermUtils.GetValue(_num16, 2815, this);
        set => SetField(ref _num16, TermUtils.ValueForSet(value, 2815, this));
    }
    private decimal? _num17;
    [Column("num17")]
    public decimal? Num17
    {
        get => TermUtils.GetValue(_num17, 2816, this);
        set => SetField(ref _num17, TermUtils.ValueForSet(value, 2816, this));
    }
    private decimal? _num18;
    [Column("num18")]
    public decimal? Num18
    {
        get => TermUtils.GetValue(_num18, 2817, this);
        set => SetField(ref _num18, TermUtils.ValueForSet(value, 2817, this));
    }
    private decimal? _num19;
    [Column("num19")]
    public decimal? Num19
    {
        get => TermUtils.GetValue(_num19, 2818, this);
        set => SetField(ref _num19, TermUtils.ValueForSet(value, 2818, this));
    }
    private decimal? _num20;
    [Column("num20")]
    public decimal? Num20
    {
        // Num20 closes the decimal block at 2819; Int1 starts the int block at 2820.
        get => TermUtils.GetValue(_num20, 2819, this);
        set => SetField(ref _num20, TermUtils.ValueForSet(value, 2819, this));
    }
    /// <summary>
    /// Starts 20 nullable int slots, coded 2820 to 2839 in column order.
    /// </summary>
    private int? _int1;
    [Column("int1")]
    public int? Int1
    {
        // IntN uses 2819 + N, so Int1 gets 2820 and Int20 gets 2839. The same code is passed on
        // read and on write.
        get => TermUtils.GetValue(_int1, 2820, this);
        set => SetField(ref _int1, TermUtils.ValueForSet(value, 2820, this));
    }
    private int? _int2;
    [Column("int2")]
    public int? Int2
    {
        get => TermUtils.GetValue(_int2, 2821, this);
        set => SetField(ref _int2, TermUtils.ValueForSet(value, 2821, this));
    }
    private int? _int3;
    [Column("int3")]
    public int? Int3
    {
        get => TermUtils.GetValue(_int3, 2822, this);
        set => SetField(ref _int3, TermUtils.ValueForSet(value, 2822, this));
    }
    private int? _int4;
    [Column("int4")]
    public int? Int4
    {
        get => TermUtils.GetValue(_int4, 2823, this);
        set => SetField(ref _int4, TermUtils.ValueForSet(value, 2823, this));
    }
    private int? _int5;
    [Column("int5")]
    public int? Int5
    {
        get => TermUtils.GetValue(_int5, 2824, this);
        set => SetField(ref _int5, TermUtils.ValueForSet(value, 2824, this));
    }
    private int? _int6;
    [Column("int6")]
    public int? Int6
    {
        get => TermUtils.GetValue(_int6, 2825, this);
        set => SetField(ref _int6, TermUtils.ValueForSet(value, 2825, this));
    }
    private int? _int7;
    [Column("int7")]
    public int? Int7
    {
        get => TermUtils.GetValue(_int7, 2826, this);
        set => SetField(ref _int7, TermUtils.ValueForSet(value, 2826, this));
    }
    private int? _int8;
    [Column("int8")]
    public int? Int8
    {
        get => TermUtils.GetValue(_int8, 2827, this);
        set => SetField(ref _int8, TermUtils.ValueForSet(value, 2827, this));
    }
    private int? _int9;
    [Column("int9")]
    public int? Int9
    {
        get => TermUtils.GetValue(_int9, 2828, this);
        set => SetField(ref _int9, TermUtils.ValueForSet(value, 2828, this));
    }
    private int? _int10;
    [Column("int10")]
    public int? Int10
    {
        // Int10 takes 2829, and its getter and setter codes are equal, as in every int slot.
        get => TermUtils.GetValue(_int10, 2829, this);
        set => SetField(ref _int10, TermUtils.ValueForSet(value, 2829, this));
    }
    private int? _int11;
    [Column("int11")]
    public int? Int11
    {
        get => TermUtils.GetValue(_int11, 2830, this);
        set => SetField(ref _int11, TermUtils.ValueForSet(value, 2830, this));
    }
    private int? _int12;
    [Column("int12")]
    public int? Int12
    {
        get => TermUtils.GetValue(_int12, 2831, this);
        set => SetField(ref _int12, TermUtils.ValueForSet(value, 2831, this));
    }
    private int? _int13;
    [Column("int13")]
    public int? Int13
    {
        get => TermUtils.GetValue(_int13, 2832, this);
        set => SetField(ref _int13, TermUtils.ValueForSet(value, 2832, this));
    }
    private int? _int14;
    [Column("int14")]
    public int? Int14
    {
        get => TermUtils.GetValue(_int14, 2833, this);
        set => SetField(ref _int14, TermUtils.ValueForSet(value, 2833, this));
    }
    private int? _int15;
    [Column("int15")]
    public int? Int15
    {
        get => TermUtils.GetValue(_int15, 2834, this);
        set => SetField(ref _int15, TermUtils.ValueForSet(value, 2834, this));
    }
    private int? _int16;
    [Column("int16")]
    public int? Int16
    {
        get => TermUtils.GetValue(_int16, 2835, this);
        set => SetField(ref _int16, TermUtils.ValueForSet(value, 2835, this));
    }
    private int? _int17;
    [Column("int17")]
    public int? Int17
    {
        get => TermUtils.GetValue(_int17, 2836, this);
        set => SetField(ref _int17, TermUtils.ValueForSet(value, 2836, this));
    }
    private int? _int18;
    [Column("int18")]
    public int? Int18
    {
        get => TermUtils.GetValue(_int18, 2837, this);
        set => SetField(ref _int18, TermUtils.ValueForSet(value, 2837, this));
    }
    private int? _int19;
    [Column("int19")]
    public int? Int19
    {
        get => TermUtils.GetValue(_int19, 2838, this);
        set => SetField(ref _int19, TermUtils.ValueForSet(value, 2838, this));
    }
    private int? _int20;
    [Column("int20")]
    public int? Int20
    {
        // Last int slot, 2839; the bool columns continue at 2840.
        get => TermUtils.GetValue(_int20, 2839, this);
        set => SetField(ref _int20, TermUtils.ValueForSet(value, 2839, this));
    }

    /// <summary>
    /// A non-nullable bool, so a new entity starts with false here rather than null, unlike the
    /// other numbered slot types. It is separate from the unmapped Check flag.
    /// </summary>
    private bool _check1;
    [Column("check1")]
    public bool Check1
    {
        // CheckN uses 2839 + N, so Check1 gets 2840 and Check20 gets 2859.
        get => TermUtils.GetValue(_check1, 2840, this);
        set => SetField(ref _check1, TermUtils.ValueForSet(value, 2840, this));
    }
    private bool _check2;
    [Column("check2")]
    public bool Check2
    {
        get => TermUtils.GetValue(_check2, 2841, this);
        set => SetField(ref _check2, TermUtils.ValueForSet(value, 2841, this));
    }
    private bool _check3;
    [Column("check3")]
    public bool Check3
    {
        get => TermUtils.GetValue(_check3, 2842, this);
        set => SetField(ref _check3, TermUtils.ValueForSet(value, 2842, this));
    }
    private bool _check4;
    [Column("check4")]
    public bool Check4
    {
        get => TermUtils.GetValue(_check4, 2843, this);
        set => SetField(ref _check4, TermUtils.ValueForSet(value, 2843, this));
    }
    private bool _check5;
    [Column("check5")]
    public bool Check5
    {
        get => TermUtils.GetValue(_check5, 2844, this);
        set => SetField(ref _check5, TermUtils.ValueForSet(value, 2844, this));
    }
    private bool _check6;
    [Column("check6")]
    public bool Check6
    {
        get => TermUtils.GetValue(_check6, 2845, this);
        set => SetField(ref _check6, TermUtils.ValueForSet(value, 2845, this));
    }
    private bool _check7;
    [Column("check7")]
    public bool Check7
    {
        get => TermUtils.GetValue(_check7, 2846, this);
        set => SetField(ref _check7, TermUtils.ValueForSet(value, 2846, this));
    }
    private bool _check8;
    [Column("check8")]
    public bool Check8
    {
        get => TermUtils.GetValue(_check8, 2847, this);
        set => SetField(ref _check8, TermUtils.ValueForSet(value, 2847, this));
    }
    private bool _check9;
    [Column("check9")]
    public bool Check9
    {
        get => TermUtils.GetValue(_check9, 2848, this);
        set => SetField(ref _check9, TermUtils.ValueForSet(value, 2848, this));
    }
    private bool _check10;
    [Column("check10")]
    public bool Check10
    {
        // Check10 uses 2849.
        get => TermUtils.GetValue(_check10, 2849, this);
        set => SetField(ref _check10, TermUtils.ValueForSet(value, 2849, this));
    }
    private bool _check11;
    [Column("check11")]
    public bool Check11
    {
        get => TermUtils.GetValue(_check11, 2850, this);
        set => SetField(ref _check11, TermUtils.ValueForSet(value, 2850, this));
    }
    private bool _check12;
    [Column("check12")]
    public bool Check12
    {
        get => TermUtils.GetValue(_check12, 2851, this);
        set => SetField(ref _check12, TermUtils.ValueForSet(value, 2851, this));
    }
    private bool _check13;
    [Column("check13")]
    public bool Check13
    {
        get => TermUtils.GetValue(_check13, 2852, this);
        set => SetField(ref _check13, TermUtils.ValueForSet(value, 2852, this));
    }
    private bool _check14;
    [Column("check14")]
    public bool Check14
    {
        get => TermUtils.GetValue(_check14, 2853, this);
        set => SetField(ref _check14, TermUtils.ValueForSet(value, 2853, this));
    }
    private bool _check15;
    [Column("check15")]
    public bool Check15
    {
        get => TermUtils.GetValue(_check15, 2854, this);
        set => SetField(ref _check15, TermUtils.ValueForSet(value, 2854, this));
    }
    private bool _check16;
    [Column("check16")]
    public bool Check16
    {
        get => TermUtils.GetValue(_check16, 2855, this);
        set => SetField(ref _check16, TermUtils.ValueForSet(value, 2855, this));
    }
    private bool _check17;
    [Column("check17")]
    public bool Check17
    {
        get => TermUtils.GetValue(_check17, 2856, this);
        set => SetField(ref _check17, TermUtils.ValueForSet(value, 2856, this));
    }
    private bool _check18;
    [Column("check18")]
    public bool Check18
    {
        get => TermUtils.GetValue(_check18, 2857, this);
        set => SetField(ref _check18, TermUtils.ValueForSet(value, 2857, this));
    }
    private bool _check19;
    [Column("check19")]
    public bool Check19
    {
        get => TermUtils.GetValue(_check19, 2858, this);
        set => SetField(ref _check19, TermUtils.ValueForSet(value, 2858, this));
    }
    private bool _check20;
    [Column("check20")]
    public bool Check20
    {
        // Last bool slot, 2859; the date block starts at 2860 with Date1.
        get => TermUtils.GetValue(_check20, 2859, this);
        set => SetField(ref _check20, TermUtils.ValueForSet(value, 2859, this));
    }

    /// <summary>
    /// The one date slot with side effects: a change to it also drives Period1 and Base.Date.
    /// </summary>
    private DateTime? _date1;
    [Column("date1")]
    public DateTime? Date1
    {
        // Date1 reads through GetValue with 2860 like any other slot; its side effects live only
        // in the setter.
        get => TermUtils.GetValue(_date1, 2860, this);
        set
        {
            // Both follow-up steps run only when SetField returns true. When it returns false,
            // neither Period1 nor Base.Date is touched.
            if (SetField(ref _date1, TermUtils.ValueForSet(value, 2860, this)))
            {
                // Uses _date1, the stored result of ValueForSet, not the raw value. Assigning
                // through the Period1 property sends the period through ValueForSet with code 2920
                // and raises Period1's notification. A null date clears Period1 to null instead of
                // calling DateUtils.GetPeriod, which takes a non-null DateTime.
                Period1 = _date1 == null ? null : DateUtils.GetPeriod(_date1.Value);
                // Runs after Period1 is set. When Base is null this line is skipped, but Period1
                // has already been updated. A null Date1 falls back to CreatedAt, so Base.Date
                // always receives a value. For example, clearing Date1 sets Period1 to null and
                // Base.Date to CreatedAt.
                if (Base != null) Base.Date = _date1 == null ? CreatedAt : _date1.Value;
            }
        }
    }
    private DateTime? _date2;
    [Column("date2")]
    public DateTime? Date2
    {
        // Date2 onward are plain slots. DateN uses 2859 + N, so Date2 gets 2861, and no other
        // property depends on them.
        get => TermUtils.GetValue(_date2, 2861, this);
        // Unlike Date1, this setter ignores SetField's result because nothing else follows from a
        // Date2 change.
        set => SetField(ref _date2, TermUtils.ValueForSet(value, 2861, this));
    }
    private DateTime? _date3;
    [Column("date3")]
    public DateTime? Date3
    {
        get => TermUtils.GetValue(_date3, 2862, this);
        set => SetField(ref _date3, TermUtils.ValueForSet(value, 2862, this));
    }
    private DateTime? _date4;
    [Column("date4")]
    public DateTime? Date4
    {
        get => TermUtils.GetValue(_date4, 2863, this);
        set => SetField(ref _date4, TermUtils.ValueForSet(value, 2863, this));
    }
    private DateTime? _date5;
    [Column("date5")]
    public DateTime? Date5
    {
        get => TermUtils.GetValue(_date5, 2864, this);
        set => SetField(ref _date5, TermUtils.ValueForSet(value, 2864, this));
    }
    private DateTime? _date6;
    [Column("date6")]
    public DateTime? Date6
    {
        get => TermUtils.GetValue(_date6, 2865, this);
        set => SetField(ref _date6, TermUtils.ValueForSet(value, 2865, this));
    }
    private DateTime? _date7;
    [Column("date7")]
    public DateTime? Date7
    {
        get => TermUtils.GetValue(_date7, 2866, this);
        set => SetField(ref _date7, TermUtils.ValueForSet(value, 2866, this));
    }
    private DateTime? _date8;
    [Column("date8")]
    public DateTime? Date8
    {
        get => TermUtils.GetValue(_date8, 2867, this);
        set => SetField(ref _date8, TermUtils.ValueForSet(value, 2867, this));
    }
    private DateTime? _date9;
    [Column("date9")]
    public DateTime? Date9
    {
        get => TermUtils.GetValue(_date9, 2868, this);
        set => SetField(ref _date9, TermUtils.ValueForSet(value, 2868, this));
    }
    private DateTime? _date10;
    [Column("date10")]
    public DateTime? Date10
    {
        // Date10 uses 2869.
        get => TermUtils.GetValue(_date10, 2869, this);
        set => SetField(ref _date10, TermUtils.ValueForSet(value, 2869, this));
    }
    private DateTime? _date11;
    [Column("date11")]
    public DateTime? Date11
    {
        get => TermUtils.GetValue(_date11, 2870, this);
        set => SetField(ref _date11, TermUtils.ValueForSet(value, 2870, this));
    }
    private DateTime? _date12;
    [Column("date12")]
    public DateTime? Date12
    {
        get => TermUtils.GetValue(_date12, 2871, this);
        set => SetField(ref _date12, TermUtils.ValueForSet(value, 2871, this));
    }
    private DateTime? _date13;
    [Column("date13")]
    public DateTime? Date13
    {
        get => TermUtils.GetValue(_date13, 2872, this);
        set => SetField(ref _date13, TermUtils.ValueForSet(value, 2872, this));
    }
    private DateTime? _date14;
    [Column("date14")]
    public DateTime? Date14
    {
        get => TermUtils.GetValue(_date14, 2873, this);
        set => SetField(ref _date14, TermUtils.ValueForSet(value, 2873, this));
    }
    private DateTime? _date15;
    [Column("date15")]
    public DateTime? Date15
    {
        get => TermUtils.GetValue(_date15, 2874, this);
        set => SetField(ref _date15, TermUtils.ValueForSet(value, 2874, this));
    }
    private DateTime? _date16;
    [Column("date16")]
    public DateTime? Date16
    {
        get => TermUtils.GetValue(_date16, 2875, this);
        set => SetField(ref _date16, TermUtils.ValueForSet(value, 2875, this));
    }
    private DateTime? _date17;
    [Column("date17")]
    public DateTime? Date17
    {
        get => TermUtils.GetValue(_date17, 2876, this);
        set => SetField(ref _date17, TermUtils.ValueForSet(value, 2876, this));
    }
    private DateTime? _date18;
    [Column("date18")]
    public DateTime? Date18
    {
        get => TermUtils.GetValue(_date18, 2877, this);
        set => SetField(ref _date18, TermUtils.ValueForSet(value, 2877, this));
    }
    private DateTime? _date19;
    [Column("date19")]
    public DateTime? Date19
    {
        get => TermUtils.GetValue(_date19, 2878, this);
        set => SetField(ref _date19, TermUtils.ValueForSet(value, 2878, this));
    }
    private DateTime? _date20;
    [Column("date20")]
    public DateTime? Date20
    {
        // Last date slot, 2879; the time block continues at 2880.
        get => TermUtils.GetValue(_date20, 2879, this);
        set => SetField(ref _date20, TermUtils.ValueForSet(value, 2879, this));
    }
    /// <summary>
    /// Starts 20 nullable TimeSpan slots. They are independent of the date slots, and no date and
    /// time pair is combined in this class.
    /// </summary>
    private TimeSpan? _time1;
    [Column("time1")]
    public TimeSpan? Time1
    {
        // TimeN uses 2879 + N, so Time1 gets 2880 and Time20 gets 2899.
        get => TermUtils.GetValue(_time1, 2880, this);
        set => SetField(ref _time1, TermUtils.ValueForSet(value, 2880, this));
    }
    private TimeSpan? _time2;
    [Column("time2")]
    public TimeSpan? Time2
    {
        get => TermUtils.GetValue(_time2, 2881, this);
        set => SetField(ref _time2, TermUtils.ValueForSet(value, 2881, this));
    }
    private TimeSpan? _time3;
    [Column("time3")]
    public TimeSpan? Time3
    {
        get => TermUtils.GetValue(_time3, 2882, this);
        set => SetField(ref _time3, TermUtils.ValueForSet(value, 2882, this));
    }
    private TimeSpan? _time4;
    [Column("time4")]
    public TimeSpan? Time4
    {
        get => TermUtils.GetValue(_time4, 2883, this);
        set => SetField(ref _time4, TermUtils.ValueForSet(value, 2883, this));
    }
    private TimeSpan? _time5;
    [Column("time5")]
    public TimeSpan? Time5
    {
        get => TermUtils.GetValue(_time5, 2884, this);
        set => SetField(ref _time5, TermUtils.ValueForSet(value, 2884, this));
    }
    private TimeSpan? _time6;
    [Column("time6")]
    public TimeSpan? Time6
    {
        get => TermUtils.GetValue(_time6, 2885, this);
        set => SetField(ref _time6, TermUtils.ValueForSet(value, 2885, this));
    }
    private TimeSpan? _time7;
    [Column("time7")]
    public TimeSpan? Time7
    {
        get => TermUtils.GetValue(_time7, 2886, this);
        set => SetField(ref _time7, TermUtils.ValueForSet(value, 2886, this));
    }
    private TimeSpan? _time8;
    [Column("time8")]
    public TimeSpan? Time8
    {
        get => TermUtils.GetValue(_time8, 2887, this);
        set => SetField(ref _time8, TermUtils.ValueForSet(value, 2887, this));
    }
    private TimeSpan? _time9;
    [Column("time9")]
    public TimeSpan? Time9
    {
        get => TermUtils.GetValue(_time9, 2888, this);
        set => SetField(ref _time9, TermUtils.ValueForSet(value, 2888, this));
    }
    private TimeSpan? _time10;
    [Column("time10")]
    public TimeSpan? Time10
    {
        // Time10 uses 2889.
        get => TermUtils.GetValue(_time10, 2889, this);
        set => SetField(ref _time10, TermUtils.ValueForSet(value, 2889, this));
    }
    private TimeSpan? _time11;
    [Column("time11")]
    public TimeSpan? Time11
    {
        get => TermUtils.GetValue(_time11, 2890, this);
        set => SetField(ref _time11, TermUtils.ValueForSet(value, 2890, this));
    }
    private TimeSpan? _time12;
    [Column("time12")]
    public TimeSpan? Time12
    {
        get => TermUtils.GetValue(_time12, 2891, this);
        set => SetField(ref _time12, TermUtils.ValueForSet(value, 2891, this));
    }
    private TimeSpan? _time13;
    [Column("time13")]
    public TimeSpan? Time13
    {
        get => TermUtils.GetValue(_time13, 2892, this);
        set => SetField(ref _time13, TermUtils.ValueForSet(value, 2892, this));
    }
    private TimeSpan? _time14;
    [Column("time14")]
    public TimeSpan? Time14
    {
        get => TermUtils.GetValue(_time14, 2893, this);
        set => SetField(ref _time14, TermUtils.ValueForSet(value, 2893, this));
    }
    private TimeSpan? _time15;
    [Column("time15")]
    public TimeSpan? Time15
    {
        get => TermUtils.GetValue(_time15, 2894, this);
        set => SetField(ref _time15, TermUtils.ValueForSet(value, 2894, this));
    }
    private TimeSpan? _time16;
    [Column("time16")]
    public TimeSpan? Time16
    {
        get => TermUtils.GetValue(_time16, 2895, this);
        set => SetField(ref _time16, TermUtils.ValueForSet(value, 2895, this));
    }
    private TimeSpan? _time17;
    [Column("time17")]
    public TimeSpan? Time17
    {
        get => TermUtils.GetValue(_time17, 2896, this);
        set => SetField(ref _time17, TermUtils.ValueForSet(value, 2896, this));
    }
    private TimeSpan? _time18;
    [Column("time18")]
    public TimeSpan? Time18
    {
        get => TermUtils.GetValue(_time18, 2897, this);
        set => SetField(ref _time18, TermUtils.ValueForSet(value, 2897, this));
    }
    private TimeSpan? _time19;
    [Column("time19")]
    public TimeSpan? Time19
    {
        get => TermUtils.GetValue(_time19, 2898, this);
        set => SetField(ref _time19, TermUtils.ValueForSet(value, 2898, this));
    }
    private TimeSpan? _time20;
    [Column("time20")]
    public TimeSpan? Time20
    {
        // Last time slot, 2899; category ids continue at 2900.
        get => TermUtils.GetValue(_time20, 2899, this);
        set => SetField(ref _time20, TermUtils.ValueForSet(value, 2899, this));
    }

    /// <summary>
    /// Stored id value of column cate1_id. The matching Category object lives in _category1, a
    /// separate field.
    /// </summary>
    private int? _category1Id;
    [Column("cate1_id")]
    public int? Category1Id
    {
        // CategoryNId uses 2899 + N, so Category1Id gets 2900 and Category20Id gets 2919.
        // Category1Order reads this getter.
        get => TermUtils.GetValue(_category1Id, 2900, this);
        // Only the id goes through ValueForSet; this setter does not write _category1.
        set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 2900, this));
    }

    /// <summary>
    /// Holds the related Category object, set directly without TermUtils and with no slot code.
    /// </summary>
    private Category? _category1;
    /// <summary>
    /// virtual lets a derived type override this property. Its setter does not change Category1Id,
    /// so the id and the object are updated independently.
    /// </summary>
    public virtual Category? Category1
    {
        get => _category1;
        set => SetField(ref _category1, value);
    }

    /// <summary>
    /// Rebuilt by CategoryUtils.GetComboBoxItems on every read, for InfoTypes.J and
    /// CategoryNames.Category1, with this entity passed in. [NotMapped] keeps it out of the table,
    /// and ChangeItemSourceBinding with "1" raises its change notice.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category1, this);

    private int? _category2Id;
    [Column("cate2_id")]
    public int? Category2Id
    {
        // Category2Id uses 2901.
        get => TermUtils.GetValue(_category2Id, 2901, this);
        set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 2901, this));
    }

    private Category? _category2;
    public virtual Category? Category2
    {
        get => _category2;
        set => SetField(ref _category2, value);
    }

    /// <summary>
    /// Category2Items is recomputed per read for CategoryNames.Category2; ChangeItemSourceBinding
    /// with "2" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category2, this);

    private int? _category3Id;
    [Column("cate3_id")]
    public int? Category3Id
    {
        get => TermUtils.GetValue(_category3Id, 2902, this);
        set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 2902, this));
    }

    private Category? _category3;
    public virtual Category? Category3
    {
        get => _category3;
        set => SetField(ref _category3, value);
    }

    /// <summary>
    /// Category3Items is recomputed per read for CategoryNames.Category3; ChangeItemSourceBinding
    /// with "3" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category3, this);

    private int? _category4Id;
    [Column("cate4_id")]
    public int? Category4Id
    {
        get => TermUtils.GetValue(_category4Id, 2903, this);
        set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 2903, this));
    }

    private Category? _category4;
    public virtual Category? Category4
    {
        get => _category4;
        set => SetField(ref _category4, value);
    }

    /// <summary>
    /// Category4Items is recomputed per read for CategoryNames.Category4; ChangeItemSourceBinding
    /// with "4" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category4, this);

    private int? _category5Id;
    [Column("cate5_id")]
    public int? Category5Id
    {
        get => TermUtils.GetValue(_category5Id, 2904, this);
        set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 2904, this));
    }

    private Category? _category5;
    public virtual Category? Category5
    {
        get => _category5;
        set => SetField(ref _category5, value);
    }

    /// <summary>
    /// Category5Items is recomputed per read for CategoryNames.Category5; ChangeItemSourceBinding
    /// with "5" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category5, this);

    private int? _category6Id;
    [Column("cate6_id")]
    public int? Category6Id
    {
        // Category6Id uses 2905.
        get => TermUtils.GetValue(_category6Id, 2905, this);
        set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 2905, this));
    }

    private Category? _category6;
    public virtual Category? Category6
    {
        get => _category6;
        set => SetField(ref _category6, value);
    }

    /// <summary>
    /// Category6Items is recomputed per read for CategoryNames.Category6; ChangeItemSourceBinding
    /// with "6" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category6, this);

    private int? _category7Id;
    [Column("cate7_id")]
    public int? Category7Id
    {
        get => TermUtils.GetValue(_category7Id, 2906, this);
        set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 2906, this));
    }

    private Category? _category7;
    public virtual Category? Category7
    {
        get => _category7;
        set => SetField(ref _category7, value);
    }

    /// <summary>
    /// Category7Items is recomputed per read for CategoryNames.Category7; ChangeItemSourceBinding
    /// with "7" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category7, this);

    private int? _category8Id;
    [Column("cate8_id")]
    public int? Category8Id
    {
        get => TermUtils.GetValue(_category8Id, 2907, this);
        set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 2907, this));
    }

    private Category? _category8;
    public virtual Category? Category8
    {
        get => _category8;
        set => SetField(ref _category8, value);
    }

    /// <summary>
    /// Category8Items is recomputed per read for CategoryNames.Category8; ChangeItemSourceBinding
    /// with "8" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category8, this);

    private int? _category9Id;
    [Column("cate9_id")]
    public int? Category9Id
    {
        get => TermUtils.GetValue(_category9Id, 2908, this);
        set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 2908, this));
    }

    private Category? _category9;
    public virtual Category? Category9
    {
        get => _category9;
        set => SetField(ref _category9, value);
    }

    /// <summary>
    /// Category9Items is recomputed per read for CategoryNames.Category9; ChangeItemSourceBinding
    /// with "9" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category9, this);

    private int? _category10Id;
    [Column("cate10_id")]
    public int? Category10Id
    {
        // Category10Id uses 2909.
        get => TermUtils.GetValue(_category10Id, 2909, this);
        set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 2909, this));
    }

    private Category? _category10;
    public virtual Category? Category10
    {
        get => _category10;
        set => SetField(ref _category10, value);
    }

    /// <summary>
    /// Category10Items is recomputed per read for CategoryNames.Category10; ChangeItemSourceBinding
    /// with "10" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category10, this);

    private int? _category11Id;
    [Column("cate11_id")]
    public int? Category11Id
    {
        get => TermUtils.GetValue(_category11Id, 2910, this);
        set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 2910, this));
    }

    private Category? _category11;
    public virtual Category? Category11
    {
        get => _category11;
        set => SetField(ref _category11, value);
    }

    /// <summary>
    /// Category11Items is recomputed per read for CategoryNames.Category11; ChangeItemSourceBinding
    /// with "11" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category11, this);

    private int? _category12Id;
    [Column("cate12_id")]
    public int? Category12Id
    {
        get => TermUtils.GetValue(_category12Id, 2911, this);
        set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 2911, this));
    }

    private Category? _category12;
    public virtual Category? Category12
    {
        get => _category12;
        set => SetField(ref _category12, value);
    }

    /// <summary>
    /// Category12Items is recomputed per read for CategoryNames.Category12; ChangeItemSourceBinding
    /// with "12" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category12, this);

    private int? _category13Id;
    [Column("cate13_id")]
    public int? Category13Id
    {
        get => TermUtils.GetValue(_category13Id, 2912, this);
        set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 2912, this));
    }

    private Category? _category13;
    public virtual Category? Category13
    {
        get => _category13;
        set => SetField(ref _category13, value);
    }

    /// <summary>
    /// Category13Items is recomputed per read for CategoryNames.Category13; ChangeItemSourceBinding
    /// with "13" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category13, this);

    private int? _category14Id;
    [Column("cate14_id")]
    public int? Category14Id
    {
        get => TermUtils.GetValue(_category14Id, 2913, this);
        set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 2913, this));
    }

    private Category? _category14;
    public virtual Category? Category14
    {
        get => _category14;
        set => SetField(ref _category14, value);
    }

    /// <summary>
    /// Category14Items is recomputed per read for CategoryNames.Category14; ChangeItemSourceBinding
    /// with "14" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category14, this);

    private int? _category15Id;
    [Column("cate15_id")]
    public int? Category15Id
    {
        // Category15Id uses 2914.
        get => TermUtils.GetValue(_category15Id, 2914, this);
        set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 2914, this));
    }

    private Category? _category15;
    public virtual Category? Category15
    {
        get => _category15;
        set => SetField(ref _category15, value);
    }

    /// <summary>
    /// Category15Items is recomputed per read for CategoryNames.Category15; ChangeItemSourceBinding
    /// with "15" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category15, this);

    private int? _category16Id;
    [Column("cate16_id")]
    public int? Category16Id
    {
        get => TermUtils.GetValue(_category16Id, 2915, this);
        set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 2915, this));
    }

    private Category? _category16;
    public virtual Category? Category16
    {
        get => _category16;
        set => SetField(ref _category16, value);
    }

    /// <summary>
    /// Category16Items is recomputed per read for CategoryNames.Category16; ChangeItemSourceBinding
    /// with "16" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category16, this);

    private int? _category17Id;
    [Column("cate17_id")]
    public int? Category17Id
    {
        get => TermUtils.GetValue(_category17Id, 2916, this);
        set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 2916, this));
    }

    private Category? _category17;
    public virtual Category? Category17
    {
        get => _category17;
        set => SetField(ref _category17, value);
    }

    /// <summary>
    /// Category17Items is recomputed per read for CategoryNames.Category17; ChangeItemSourceBinding
    /// with "17" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category17, this);

    private int? _category18Id;
    [Column("cate18_id")]
    public int? Category18Id
    {
        get => TermUtils.GetValue(_category18Id, 2917, this);
        set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 2917, this));
    }

    private Category? _category18;
    public virtual Category? Category18
    {
        get => _category18;
        set => SetField(ref _category18, value);
    }

    /// <summary>
    /// Category18Items is recomputed per read for CategoryNames.Category18; ChangeItemSourceBinding
    /// with "18" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category18, this);

    private int? _category19Id;
    [Column("cate19_id")]
    public int? Category19Id
    {
        get => TermUtils.GetValue(_category19Id, 2918, this);
        set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 2918, this));
    }

    private Category? _category19;
    public virtual Category? Category19
    {
        get => _category19;
        set => SetField(ref _category19, value);
    }

    /// <summary>
    /// Category19Items is recomputed per read for CategoryNames.Category19; ChangeItemSourceBinding
    /// with "19" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category19, this);

    private int? _category20Id;
    [Column("cate20_id")]
    public int? Category20Id
    {
        // Category20Id uses 2919, the last category code.
        get => TermUtils.GetValue(_category20Id, 2919, this);
        set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 2919, this));
    }

    private Category? _category20;
    public virtual Category? Category20
    {
        get => _category20;
        set => SetField(ref _category20, value);
    }

    /// <summary>
    /// Category20Items is recomputed per read for CategoryNames.Category20; ChangeItemSourceBinding
    /// with "20" prompts views to read it again.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.J, CategoryNames.Category20, this);

    /// <summary>
    /// Written both directly through Period1 and, indirectly, by the Date1 setter.
    /// </summary>
    private int? _period1;
    [Column("period1")]
    public int? Period1
    {
        // Period1 takes code 2920, the last slot code in this class and one past Category20Id's
        // 2919.
        get => TermUtils.GetValue(_period1, 2920, this);
        // Direct assignments and the Date1 setter both go through this path, so a period derived
        // from Date1 also passes ValueForSet.
        set => SetField(ref _period1, TermUtils.ValueForSet(value, 2920, this));
    }

    /// <summary>
    /// Plain auto-property with no mapping attribute. It is set by ChangeItemSourceBinding or
    /// directly, and is not cleared anywhere in this class.
    /// </summary>
    public PrisarixEntities? Context { get; set; }

    /// <summary>
    /// Stores the given context, then raises the change notice for one CategoryNItems list chosen
    /// by tgtCategory, so views bound to that list read it again. For example, "7" raises
    /// Category7Items. Only the exact strings "1" to "20" match, so "07", " 7", "21" or null raise
    /// nothing, while Context is still replaced.
    /// </summary>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // Any exception from the assignment or from OnPropertyChanged is caught and dropped. The
        // method therefore never throws, and callers cannot tell whether the refresh happened.
        try
        {
            // Assigned before the notice, so any handler that reads this entity during
            // OnPropertyChanged already finds the new context.
            Context = context;
            // A C# string switch compares by exact ordinal equality. There is no default branch,
            // so unmatched values fall through silently.
            switch (tgtCategory)
            {
                case "1": OnPropertyChanged(nameof(Category1Items)); break;
                case "2": OnPropertyChanged(nameof(Category2Items)); break;
                case "3": OnPropertyChanged(nameof(Category3Items)); break;
                case "4": OnPropertyChanged(nameof(Category4Items)); break;
                case "5": OnPropertyChanged(nameof(Category5Items)); break;
                case "6": OnPropertyChanged(nameof(Category6Items)); break;
                case "7": OnPropertyChanged(nameof(Category7Items)); break;
                case "8": OnPropertyChanged(nameof(Category8Items)); break;
                case "9": OnPropertyChanged(nameof(Category9Items)); break;
                case "10": OnPropertyChanged(nameof(Category10Items)); break;
                case "11": OnPropertyChanged(nameof(Category11Items)); break;
                case "12": OnPropertyChanged(nameof(Category12Items)); break;
                case "13": OnPropertyChanged(nameof(Category13Items)); break;
                case "14": OnPropertyChanged(nameof(Category14Items)); break;
                case "15": OnPropertyChanged(nameof(Category15Items)); break;
                case "16": OnPropertyChanged(nameof(Category16Items)); break;
                case "17": OnPropertyChanged(nameof(Category17Items)); break;
                case "18": OnPropertyChanged(nameof(Category18Items)); break;
                case "19": OnPropertyChanged(nameof(Category19Items)); break;
                // Case "20" is the last; the cases cover the same 1 to 20 numbering as the
                // CategoryNItems properties.
                case "20": OnPropertyChanged(nameof(Category20Items)); break;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Computed on each read by CategoryUtils.GetCategoryOrder from the Category1Id getter (code
    /// 2900), the CategoryNames.Category1 key and this entity. [NotMapped] keeps it out of the
    /// table.
    /// </summary>
    [NotMapped]
    public int? Category1Order => CategoryUtils.GetCategoryOrder(Category1Id, CategoryNames.Category1, this);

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

    /// <summary>
    /// Category10Order pairs Category10Id with CategoryNames.Category10; each order property uses
    /// the id and the name with the same number.
    /// </summary>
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
    /// Category20Order closes the twenty order properties, one per category slot.
    /// </summary>
    [NotMapped]
    public int? Category20Order => CategoryUtils.GetCategoryOrder(Category20Id, CategoryNames.Category20, this);

    /// <summary>
    /// Get-only and initialized to InfoTypes.J, matching the InfoTypes.J passed to every
    /// CategoryNItems call. [NotMapped] keeps it out of the table.
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.J;
}
